// Stand-in for the viewer's installer, which can't be had. It leaves what an install leaves in
// the current user's registry and home: the program's key (DataDirectory, DBPath), the filters key
// (FiltersExportDirectory, ResultChartDirectory), the key the credential store and the flags
// read (no credential in it), the horse views' settings key under the number the hidden-string
// stand-in gives, and the folders, each value ending in a path separator. No licence,
// subscription or credential data is written. Values already set are kept.
using System;
using System.IO;
using App.Printing;
using Microsoft.Win32;

namespace Installer
{
	static class Program
	{
		static void Main()
		{
			string root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "ElteBex Files");
			using (RegistryKey main = Registry.CurrentUser.CreateSubKey(@"Software\VallaLio\ElteBex"))
			{
				Set(main, "DataDirectory", Folder(root, "Data Files"));
				Set(main, "DBPath", Path.Combine(root, "PTDaily2.db"));
			}
			using (RegistryKey filters = Registry.CurrentUser.CreateSubKey(@"Software\VallaLio\ElteBex\Filters"))
			{
				Set(filters, "FiltersExportDirectory", Folder(root, "Exported Data"));
				Set(filters, "ResultChartDirectory", Folder(root, "Result Charts"));
			}
			Registry.CurrentUser.CreateSubKey("Software\\Dart\\DART Timing Professional").Close();
			Registry.CurrentUser.CreateSubKey(StringTable.Get(20978)).Close();
			Console.WriteLine("Installed for {0}: folders under {1}", Environment.UserName, root);
		}

		static string Folder(string root, string name)
		{
			return Directory.CreateDirectory(Path.Combine(root, name)).FullName + Path.DirectorySeparatorChar;
		}

		static void Set(RegistryKey key, string name, string value)
		{
			if (key.GetValue(name) == null)
			{
				key.SetValue(name, value);
			}
		}
	}
}
