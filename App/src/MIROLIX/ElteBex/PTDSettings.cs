/*
 * Loads the archive, export and result chart folder paths from two registry keys under the current
 * user when an instance is built, and exposes one shared instance through Default. The static
 * constructor builds that instance; a ConfigurationLoadException is shown to the user, and one
 * that is not recoverable aborts the current thread. Save writes paths back to the same keys.
 * ResetPtdPreferences deletes the ElteBex folders found under two parent folders in the local
 * application data folder.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.IO;
using App.Printing;

namespace MIROLIX.ElteBex
{
	class PTDSettings : MIROLIX.ElteBex.Properties.Settings
	{
		/// <summary>
		/// Stays null when the static constructor catches a recoverable ConfigurationLoadException,
		/// so Default then returns null.
		/// </summary>
		private static PTDSettings _defaultSettings;
		
		private string m_archiveDirectory = string.Empty;
		private string m_exportDirectory = string.Empty;
		private string m_resultChartDirectory = string.Empty;

		static PTDSettings()
		{
			try
			{
				_defaultSettings = new PTDSettings();
			}
			catch (ConfigurationLoadException ex)
			{
				ex.ShowMessage();

				if (!ex.IsRecoverable)
				{
					Thread.CurrentThread.Abort();
				}
			}
		}

		/// <summary>
		/// The main key is read first. If it is missing, the constructor throws before the filters
		/// key is opened. If the filters key is missing, the archive path is read but the instance
		/// is never returned.
		/// </summary>
		internal PTDSettings()
		{
			// Find Data File Directories in Registry
			Microsoft.Win32.RegistryKey mainKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(App.MainRegistryKey);
			if (mainKey == null)
			{
				throw new LaunchException("ElteBex is not currently installed.");
			}
			m_archiveDirectory = mainKey.GetValue("DataDirectory", string.Empty) as string;
			mainKey.Close();

			Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Filters.App.FiltersRegistryKey);
			if (subKey == null)
			{
				throw new RegistryDataException("The DataFiltersAddOn is not currently installed.", false);
			}
			m_exportDirectory = subKey.GetValue("FiltersExportDirectory", string.Empty) as string;
			m_resultChartDirectory = subKey.GetValue("ResultChartDirectory", string.Empty) as string;
			subKey.Close();
		}

		/// <summary>
		/// Creates the archive and export folders when they are absent. The result chart folder is
		/// not checked here.
		/// </summary>
		internal void EnsureDataDirectoriesExist()
		{
			if (m_archiveDirectory.Trim().Length == 0 || !Directory.Exists(m_archiveDirectory))
			{
				Directory.CreateDirectory(m_archiveDirectory);
			}
			if (m_exportDirectory.Trim().Length == 0 || !Directory.Exists(m_exportDirectory))
			{
				Directory.CreateDirectory(m_exportDirectory);
			}
		}

		/// <summary>
		/// Returns the Default settings class instance.
		/// </summary>
		internal static PTDSettings Default
		{
			get {return _defaultSettings;}
		}

		public string ArchiveDirectory
		{
			get
			{
				return m_archiveDirectory;
			}
			set
			{
				m_archiveDirectory = value;
			}
		}

		public string ExportDirectory
		{
			get
			{
				return m_exportDirectory;
			}
			set
			{
				m_exportDirectory = value;
			}
		}

		public string ResultChartDirectory
		{
			get
			{
				return m_resultChartDirectory;
			}
			set
			{
				m_resultChartDirectory = value;
			}
		}

		/// <summary>
		/// Both keys are opened writable. A key that no longer exists is skipped without error.
		/// ResultChartDirectory is not written, so a value set through its property is not stored
		/// by Save.
		/// </summary>
		public void Save()
		{
			Microsoft.Win32.RegistryKey mainKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(App.MainRegistryKey, true);
			if (mainKey != null)
			{
				mainKey.SetValue("DataDirectory", m_archiveDirectory);
				mainKey.Close();
			}

			Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(Filters.App.FiltersRegistryKey, true);
			if (subKey != null)
			{
				subKey.SetValue("FiltersExportDirectory", m_exportDirectory);
				subKey.Close();
			}
		}

		/// <summary>
		/// Cleans out the directories where PTDData and PTDConfigData(and any co-related child directories) reside.
		/// </summary>
		public static void ResetPtdPreferences()
		{
			// Both parent folders sit under the local application data folder. Only their direct
			// "ElteBex" children are removed.
			DirectoryInfo[] directoryInfos = new DirectoryInfo[] { new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"ZALVARIX Data")), new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"ZALVARIX Config Data")) };
			foreach (DirectoryInfo parentDirectoryInfo in directoryInfos)
			{
				// TopDirectoryOnly matches only direct children named ElteBex. Delete(true) then
				// removes each one with all of its contents.
				foreach (DirectoryInfo childInfo in EnumerateDirectories(parentDirectoryInfo, @"ElteBex", SearchOption.TopDirectoryOnly))
				{
					childInfo.Delete(true);
				}
			}
		}

		/// <summary>
		/// A parent folder that does not exist has no directories, so the reset goes on with the
		/// other one.
		/// </summary>
		private static IEnumerable<DirectoryInfo> EnumerateDirectories(DirectoryInfo info, string searchPattern, SearchOption searchOption)
		{
			// The search pattern and search option are checked before the parent's existence, so a
			// bad argument throws even for a missing folder.
			if (searchPattern == null)
			{
				throw new ArgumentNullException("searchPattern");
			}
			if (searchOption != SearchOption.TopDirectoryOnly && searchOption != SearchOption.AllDirectories)
			{
				throw new ArgumentOutOfRangeException("searchOption", "searchOption must be a valid SearchOption value");
			}
			return info.Exists ? info.GetDirectories(searchPattern, searchOption) : new DirectoryInfo[0];
		}
	}
}
