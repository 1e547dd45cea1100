using Microsoft.Win32;

namespace App.Printing
{
	/// <summary>
	/// Checks at start-up, before the main form reads its settings, that the program is installed:
	/// the settings need the program's registry key and the filters key under it, as PTDSettings
	/// reads them. A missing key ends the start with a LaunchException.
	/// </summary>
	internal class StartupChecker
	{
		public void Run()
		{
			CheckKey(MIROLIX.ElteBex.App.MainRegistryKey, "ElteBex is not currently installed.");
			CheckKey(MIROLIX.ElteBex.Filters.App.FiltersRegistryKey, "The DataFiltersAddOn is not currently installed.");
		}

		private static void CheckKey(string name, string message)
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey(name);
			if (key == null)
			{
				throw new LaunchException(message);
			}
			key.Close();
		}
	}
}
