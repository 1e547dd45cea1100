/*
 * Lets a user pick a race date and a track, then removes that card from up to three SQLite
 * databases, a PTD2 data file folder and an export folder, and separately resets per-user settings
 * folders. The constructor opens whichever databases exist and gathers directories, and setting
 * the date picker then fills the track list through ReloadTracks and GetDistinctTracks. The three
 * connections stay open for the form's life, are shared by the listing and delete methods, and are
 * closed in OnClosing. btnClear_Click runs the chosen delete methods and reloads the list, while
 * the configuration tab works on its own through btnResetPreferences_Click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using Newtonsoft.Json.Linq;
using MIROLIX.IO;

namespace MIROLIX.BlackMagic.DataUtility
{
	/// <summary>
	/// Form that removes one track's card for a date from the ValueCapper, Black Magic and Post
	/// Time Daily databases, PTD2 data files and export files. It can also reset each program's
	/// saved preferences.
	/// </summary>
	public class DataUtility : System.Windows.Forms.Form
	{
		/// <summary>
		/// Path segments joined under the local application data folder: the ValueCapper database
		/// is AppDataCompanyFolder, AppDataValueCapperFolder, Data and then ValueCapperDBFileName,
		/// and its settings live in a Config folder beside Data.
		/// </summary>
		static readonly string AppDataCompanyFolder = "VallaLio";
		static readonly string AppDataValueCapperFolder = "ValueCapper";
		static readonly string AppDataDataFolder = "Data";
		static readonly string ValueCapperDBFileName = "mirolix.db";
		/// <summary>
		/// Opened once in the constructor and kept open. Null means the database file was not
		/// found, and every method that uses these fields checks for null first.
		/// </summary>
		SqliteConnection m_ptdDB;
		SqliteConnection m_blamDB;
		SqliteConnection m_vcDB;
		/// <summary>
		/// Set only at construction. Later code reads the panels' Visible properties instead.
		/// </summary>
		bool ptdOptionsVisible;
		bool blamOptionsVisible;
		bool vcOptionsVisible;
		/// <summary>
		/// Filled once by FindDataDirectories, with the settings or default entry first and then
		/// any registry entry. They are not rebuilt after a preferences reset.
		/// </summary>
		readonly List<string> PTD2FilesDirectories = new List<string>();
		readonly List<string> ExportedFilesDirectories = new List<string>();

		public DataUtility()
		{
			// Must run first, because the lines below set properties on the panels and the date
			// picker it creates.
			InitializeComponent();

			// A missing database leaves its connection null and hides its panel. An unopenable
			// database throws, which aborts form construction.
			ptdOptionsVisible = OpenPtdDatabase();
			blamOptionsVisible = OpenBlamDatabase();
			vcOptionsVisible = OpenVCDatabase();

			panelPtd.Visible = ptdOptionsVisible;
			// Two of the prefs panels follow their database panels, so a reset for those programs
			// is offered only when that database was found. The third prefs panel has no
			// visibility rule.
			panelBlam.Visible = panelBlamPrefs.Visible = blamOptionsVisible;
			panelVC.Visible = panelVCPrefs.Visible = vcOptionsVisible;

			FindDataDirectories();
			// This runs after the databases and directories are set up, because any ValueChanged
			// it raises reloads the track list from them.
			dtpDate.Value = DateTime.Now;
		}

		/// <summary>
		/// Returns true only with an open connection. A missing registry key or a missing file
		/// gives false, and a failed open throws.
		/// </summary>
		bool OpenPtdDatabase()
		{
			var hKey = Registry.CurrentUser.OpenSubKey(@"Software\VallaLio\ElteBex");
			if(hKey == null) {
				return false;
			}
			// With no DBPath value, a bare file name is used and resolved against the current
			// directory.
			var dbPath = hKey.GetValue("DBPath", "PTDaily2.db") as string;
			hKey.Close();
			// If DBPath holds a non-string value, the as cast yields null and File.Exists(null)
			// returns false, so the database counts as missing.
			if(!File.Exists(dbPath)) {
				m_ptdDB = null;
				return false;
			}
			m_ptdDB = new SqliteConnection { ConnectionString = "Data Source=" + dbPath };
			try {
				m_ptdDB.Open();
			} catch(SqliteException) {
				throw new ApplicationException("Failed to open " + dbPath);
			}

			return true;
		}

		/// <summary>
		/// Same steps as OpenPtdDatabase, with its own registry key and default file name.
		/// </summary>
		bool OpenBlamDatabase()
		{
			var hKey = Registry.CurrentUser.OpenSubKey(@"Software\VallaLio\BlackMagic");
			if(hKey == null) {
				return false;
			}
			var dbPath = hKey.GetValue("DBPath", "BM.db") as string;
			hKey.Close();
			if(!File.Exists(dbPath)) {
				m_blamDB = null;
				return false;
			}
			m_blamDB = new SqliteConnection { ConnectionString = "Data Source=" + dbPath };
			try {
				m_blamDB.Open();
			} catch(SqliteException) {
				throw new ApplicationException("Failed to open " + dbPath);
			}

			return true;
		}

		/// <summary>
		/// The path is fixed under the local application data folder with no registry lookup, so
		/// only the file's existence decides.
		/// </summary>
		bool OpenVCDatabase()
		{
			string dbPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppDataCompanyFolder);
			dbPath = Path.Combine(dbPath, AppDataValueCapperFolder);
			dbPath = Path.Combine(dbPath, AppDataDataFolder);
			dbPath = Path.Combine(dbPath, ValueCapperDBFileName);
			if(!File.Exists(dbPath)) {
				m_vcDB = null;
				return false;
			}
			m_vcDB = new SqliteConnection();
			m_vcDB.ConnectionString = "Data Source=" + dbPath;
			try {
				m_vcDB.Open();
			} catch(SqliteException) {
				throw new ApplicationException("Failed to open " + dbPath);
			}

			return true;
		}

		/// <summary>
		/// Gathers candidate directories for PTD2 data files and export files. Entries that don't
		/// exist are skipped when listing tracks.
		/// </summary>
		void FindDataDirectories()
		{
			var appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
			var file = Path.Combine(appDataPath, AppDataCompanyFolder, AppDataValueCapperFolder, "Config", "folders.settings");
			// When the settings file exists it replaces the default document folders. The registry
			// values below are added in either case, so the lists may hold several, empty or null
			// entries.
			if(File.Exists(file)) {
				// Malformed JSON makes Parse throw, and the exception escapes the constructor. A
				// missing token casts to null and adds a null entry. Directory.Exists returns
				// false for null or empty paths, so the listing skips such entries.
				var json = JObject.Parse(File.ReadAllText(file));
				PTD2FilesDirectories.Add((string)json.SelectToken("Providers.PTD.Archive"));
				ExportedFilesDirectories.Add((string)json.SelectToken("Providers.PTD.Export"));
			} else {
				var documents = new Folder("$(MyDocuments)/ElteBex Files/Data Files");
				var exports = new Folder("$(MyDocuments)/ElteBex Files/Exported Data");
				PTD2FilesDirectories.Add(documents.FullPath);
				ExportedFilesDirectories.Add(exports.FullPath);
			}
			RegistryKey hKey = Registry.CurrentUser.OpenSubKey(@"Software\VallaLio\ElteBex");
			if(hKey != null) {
				PTD2FilesDirectories.Add(hKey.GetValue("DataDirectory", string.Empty) as string);
				hKey.Close();
			}
			hKey = Registry.CurrentUser.OpenSubKey(@"Software\VallaLio\Common");
			if(hKey != null) {
				ExportedFilesDirectories.Add(hKey.GetValue("ExportedDataDirectory", string.Empty) as string);
				hKey.Close();
			}
		}

		/// <summary>
		/// Closes whichever connections were opened. A null connection means that database was
		/// never found.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			if(m_vcDB != null && m_vcDB.State == ConnectionState.Open) {
				m_vcDB.Close();
			}
			if(m_blamDB != null && m_blamDB.State == ConnectionState.Open) {
				m_blamDB.Close();
			}
			if(m_ptdDB != null && m_ptdDB.State == ConnectionState.Open) {
				m_ptdDB.Close();
			}
		}
		
		private void dtpDate_ValueChanged(object sender, EventArgs e)
		{
			ReloadTracks();
		}

		void ReloadTracks()
		{
			// Read before Clear, because clearing the items also drops the selection.
			var track = cmbTrack.SelectedItem as string;
			cmbTrack.Items.Clear();
			var date = dtpDate.Value;
			foreach(var t in GetDistinctTracks(date.Date)) {
				cmbTrack.Items.Add(t);
			}
			// Keeps the previous track if it is still listed, otherwise falls back to the first
			// one. An empty list leaves nothing selected.
			int index = -1;
			if((track != null) && (track.Length > 0)) {
				index = cmbTrack.Items.IndexOf(track);
				// For example, if "XY" was selected before and the new list is "AB" and "CD",
				// IndexOf gives -1 and index becomes 0, so "AB" is selected.
				if(index < 0 && cmbTrack.Items.Count > 0) {
					index = 0;
				}
			} else {
				if(cmbTrack.Items.Count > 0) {
					index = 0;
				}
			}
			if(index >= 0) {
				cmbTrack.SelectedIndex = index;
			}
			// Runs last so the enabled state reflects the new item count.
			EnableControls();
		}

		/// <summary>
		/// Clearing needs at least one track for the date and at least one removal option checked.
		/// </summary>
		void EnableControls()
		{
			var enabled = (cmbTrack.Items.Count > 0);

			// Only Enabled changes. Checked states survive, so a box left checked counts again
			// once tracks appear.
			chkRemoveVC.Enabled = chkRemoveBlam.Enabled = chkRemovePtdDB.Enabled = chkRemovePTD2.Enabled = chkRemoveExports.Enabled = enabled;
			btnClear.Enabled = (enabled && (chkRemoveVC.Checked || chkRemoveBlam.Checked || chkRemovePtdDB.Checked || chkRemovePTD2.Checked || chkRemoveExports.Checked));
		}
		
		void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}
		
		void btnClear_Click(object sender, EventArgs e)
		{
			// btnClear is enabled only when the list has items, and ReloadTracks selects one of
			// them in that case.
			var track = cmbTrack.SelectedItem as string;

			// Checkboxes start checked, so the panel's visibility is tested too. This keeps a
			// hidden source from being touched.
			if(panelVC.Visible && chkRemoveVC.Checked) {
				DeleteCardFromValueCapperDB(track, dtpDate.Value.Date);
			}
			if(panelBlam.Visible && chkRemoveBlam.Checked) {
				DeleteCardFromBlamDB(track, dtpDate.Value.Date);
			}
			if(panelPtd.Visible && chkRemovePtdDB.Checked) {
				DeleteCardFromPtdDB(track, dtpDate.Value.Date);
			}
			// The file options have no visibility test, because their panels are never hidden.
			if(chkRemovePTD2.Checked) {
				DeletePTD2File(track, dtpDate.Value.Date);
			}
			if(chkRemoveExports.Checked) {
				DeletePTD2ExportFiles(track, dtpDate.Value.Date);
			}
			// A track that no source still holds drops out of the list, and the selection falls
			// back to the first remaining track.
			ReloadTracks();
		}

		/// <summary>
		/// Merges the tracks that have data for the date across every database and file directory,
		/// sorted by name.
		/// </summary>
		internal IEnumerable<string> GetDistinctTracks(DateTime raceDate)
		{
			// Used as a sorted set. The same track found in several sources appears only once, and
			// the values are unused.
			var tracks = new SortedDictionary<string, object>();

			if(m_ptdDB != null) {
				using(var command = m_ptdDB.CreateCommand()) {
					// Dates in this table are matched by their "yyyy-MM-dd" prefix, so any
					// time-of-day suffix still matches.
					command.CommandText = "SELECT DISTINCT(track) FROM Races WHERE date LIKE $datePattern";
					command.Parameters.Add(new SqliteParameter("$datePattern", raceDate.ToString("yyyy-MM-dd") + "%"));
					using(var reader = command.ExecuteReader()) {
						while(reader.Read()) {
							tracks[reader.GetString(0)] = null;
						}
					}
				}
			}

			if(m_blamDB != null) {
				using(var command = m_blamDB.CreateCommand()) {
					command.CommandText = "SELECT DISTINCT(track) FROM BMRaces WHERE date LIKE $datePattern";
					command.Parameters.Add(new SqliteParameter("$datePattern", raceDate.ToString("yyyy-MM-dd") + "%"));
					using(var reader = command.ExecuteReader()) {
						while(reader.Read()) {
							tracks[reader.GetString(0)] = null;
						}
					}
				}
			}

			if(m_vcDB != null) {
				using(var command = m_vcDB.CreateCommand()) {
					// The ValueCapper table is compared by exact date equality, not by prefix.
					command.CommandText = "SELECT DISTINCT(track) FROM Races WHERE date = $raceDate";
					// The date is bound as a DateTime with the time of day removed, rather than as
					// a text pattern like the two queries above.
					command.Parameters.Add(new SqliteParameter("$raceDate", raceDate.Date));
					using(var reader = command.ExecuteReader()) {
						while(reader.Read()) {
							tracks[reader.GetString(0)] = null;
						}
					}
				}
			}

			foreach(var d in PTD2FilesDirectories) {
				if(!Directory.Exists(d)) {
					continue;
				}
				var directory = new DirectoryInfo(d);
				// The date goes into the pattern as yyMMdd and '*' covers the track slot, so one
				// call finds every track's file for that date.
				var files = directory.GetFiles(string.Format("V*{0:yyMMdd}.PTD2", raceDate));
				foreach(var file in files) {
					// PTD2 names are "V", a three-character track slot, then yyMMdd. A two-letter
					// track fills the slot with a trailing '_'. For example, "VXY_" plus the date
					// gives "XY".
					var trackName = file.Name.Substring(1, 3);
					// The pattern guarantees "V" plus six date digits, so Substring(1, 3) and
					// trackName[2] are always in range.
					if(trackName[2] == '_') {
						trackName = trackName.Substring(0, 2);
					}
					tracks[trackName] = null;
				}
			}

			foreach(var d in ExportedFilesDirectories) {
				if(!Directory.Exists(d)) {
					continue;
				}
				var directory = new DirectoryInfo(d);
				// Export names are "E", the track, MMdd and then an extension made of "R" plus the
				// two-digit year.
				var files = directory.GetFiles(string.Format("E*{0:MMdd}.R{0:yy}", raceDate));
				foreach(var file in files) {
					var trackName = file.Name.Substring(1, 3);
					// A two-letter track may also appear without the '_' pad, so the month's first
					// digit (0 or 1) sits in the third position. For example, "EXY1" plus the rest
					// of the date gives "XY".
					if(trackName[2] == '_' || trackName[2] == '0' || trackName[2] == '1') {
						trackName = trackName.Substring(0, 2);
					}
					tracks[trackName] = null;
				}
			}

			// Keys come out in the dictionary's order, which uses the default culture-aware string
			// comparer.
			return tracks.Keys;
		}

		/// <summary>
		/// Deletes bets, exotic results, runners and then races for the card. It does nothing when
		/// the Black Magic database is not open.
		/// </summary>
		internal void DeleteCardFromBlamDB(string trackId, DateTime raceDate)
		{
			if(m_blamDB != null) {
				// This text is spliced into each child DELETE as an IN subquery. It uses the same
				// $trackID and $datePattern parameters as the final statement.
				var sub = "SELECT id FROM BMRaces WHERE track = $trackID AND date LIKE $datePattern";
				// One command carries every parameter, and the parameters stay bound while
				// CommandText changes, so each statement sees the same track and pattern.
				using(var command = m_blamDB.CreateCommand()) {
					command.Parameters.Add(new SqliteParameter("$trackID", trackId));
					command.Parameters.Add(new SqliteParameter("$raceDate", raceDate));
					command.Parameters.Add(new SqliteParameter("$datePattern", raceDate.ToString("yyyy-MM-dd") + "%"));
					// The child tables are cleared before BMRaces because each subquery finds race
					// ids by selecting from BMRaces. If the races were deleted first, the subquery
					// would match nothing and the child rows would stay behind.
					command.CommandText = string.Format("DELETE FROM Bets WHERE race_id IN ({0})", sub);
					// No transaction is opened, so each statement commits on its own. A failure
					// partway leaves the tables cleared by earlier statements still cleared.
					command.ExecuteNonQuery();
					command.CommandText = string.Format("DELETE FROM ExoticResults WHERE race_id IN ({0})", sub);
					command.ExecuteNonQuery();
					command.CommandText = string.Format("DELETE FROM BMRunners WHERE race_id IN ({0})", sub);
					command.ExecuteNonQuery();
					command.CommandText = "DELETE FROM BMRaces WHERE track = $trackID AND date LIKE $datePattern";
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Same shape as DeleteCardFromBlamDB for the PTD database. It clears Runners and then
		/// Races matched by track and date prefix, and does nothing when that connection is null.
		/// </summary>
		internal void DeleteCardFromPtdDB(string trackId, DateTime raceDate)
		{
			if(m_ptdDB != null) {
				var sub = "SELECT id FROM Races WHERE track = $trackID AND date LIKE $datePattern";
				using(var command = m_ptdDB.CreateCommand()) {
					command.Parameters.Add(new SqliteParameter("$trackID", trackId));
					command.Parameters.Add(new SqliteParameter("$raceDate", raceDate));
					command.Parameters.Add(new SqliteParameter("$datePattern", raceDate.ToString("yyyy-MM-dd") + "%"));
					// Runners go first because the subquery reads race ids from Races, which are
					// deleted on the next statement.
					command.CommandText = string.Format("DELETE FROM Runners WHERE race_id IN ({0})", sub);
					command.ExecuteNonQuery();
					command.CommandText = "DELETE FROM Races WHERE track = $trackID AND date LIKE $datePattern";
					command.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Runners and races here are keyed directly by track and date, so no race-id subquery is
		/// needed.
		/// </summary>
		internal void DeleteCardFromValueCapperDB(string trackId, DateTime raceDate)
		{
			if(m_vcDB != null) {
				using(var command = m_vcDB.CreateCommand()) {
					command.Parameters.Add(new SqliteParameter("$trackId", trackId));
					command.Parameters.Add(new SqliteParameter("$raceDate", raceDate));
					// Matching is by exact date equality, the same rule the listing query uses for
					// this database.
					command.CommandText = "DELETE FROM Runners WHERE track = $trackId AND date = $raceDate";
					command.ExecuteNonQuery();
					command.CommandText = "DELETE FROM Races WHERE track = $trackId AND date = $raceDate";
					command.ExecuteNonQuery();
				}
			}
		}

		void DeletePTD2File(string trackID, DateTime raceDate)
		{
			// Pads a two-letter track to the three-character slot used in PTD2 file names, for
			// example "XY" becomes "XY_".
			if(trackID.Length == 2) {
				trackID += "_";
			}
			// Each entry gives the full name "<dir><separator>V<track><yyMMdd>.PTD2". A directory
			// that doesn't exist simply fails the File.Exists test.
			foreach(var d in PTD2FilesDirectories) {
				var file = string.Format("{0}{1}V{2}{3:yyMMdd}.PTD2", d, Path.DirectorySeparatorChar, trackID, raceDate);
				if(File.Exists(file)) {
					File.Delete(file);
				}
			}
		}

		/// <summary>
		/// Directories that don't exist are skipped. Files are matched with the same
		/// three-character track slot used for PTD2 names and, for a two-letter track, also
		/// without the '_' pad, as the listing accepts both.
		/// </summary>
		void DeletePTD2ExportFiles(string trackID, DateTime raceDate)
		{
			// For example, "XY" tries "XY_" and then "XY", while "ABC" tries only "ABC".
			var trackIDs = trackID.Length == 2 ? new[] { trackID + "_", trackID } : new[] { trackID };
			foreach(var d in ExportedFilesDirectories) {
				if(!Directory.Exists(d)) {
					continue;
				}
				// The wildcard before the year matches every export extension for this card, so
				// all matching files are removed at once.
				foreach(var id in trackIDs) {
					// The pattern is "E<id><MMdd>.*<yy>". GetFiles returns full paths, which
					// File.Delete takes directly.
					foreach(var file in Directory.GetFiles(d, string.Format("E{0}{1:MMdd}.*{1:yy}", id, raceDate))) {
						File.Delete(file);
					}
				}
			}
		}

		/// <summary>
		/// Recursively deletes every Black Magic per-user settings folder under either company
		/// folder. The program falls back to defaults when these are gone.
		/// </summary>
		void ResetBlamPreferences()
		{
			// Both candidate folders sit under the local application data folder. Only top-level
			// subfolders whose names match the prefix are deleted.
			var directories = new DirectoryInfo[] {
				new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VallaLio,_Inc")),
				new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RenreLia,_Inc")),
			};
			foreach(var directory in directories) {
				if(!directory.Exists) {
					continue;
				}
				var sub = directory.EnumerateDirectories("BlackMagic.exe_StrongName_*", SearchOption.TopDirectoryOnly);
				foreach(var subDirectory in sub) {
					// Delete(true) removes the folder with all its contents. An exception here
					// stops the loop and leaves any later folders in place.
					subDirectory.Delete(true);
				}
			}
		}

		void ResetPtdPreferences()
		{
			// Same as ResetBlamPreferences, with a different executable-name prefix.
			var directories = new DirectoryInfo[] {
				new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "VallaLio,_Inc")),
				new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "RenreLia,_Inc")),
			};
			foreach(var directory in directories) {
				if(!directory.Exists) {
					continue;
				}
				var sub = directory.EnumerateDirectories("ElteBex.exe_*", SearchOption.TopDirectoryOnly);
				foreach(var subDirectory in sub) {
					subDirectory.Delete(true);
				}
			}
		}

		/// <summary>
		/// Deletes the whole ValueCapper Config folder, including folders.settings, which
		/// FindDataDirectories reads.
		/// </summary>
		void ResetVCPreferences()
		{
			var directory = new DirectoryInfo(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
				AppDataCompanyFolder, AppDataValueCapperFolder, "Config"));
			if(directory.Exists) {
				// The directory lists were gathered at construction, so they keep their current
				// entries until the form is opened again. At that point the defaults apply,
				// because folders.settings is gone.
				directory.Delete(true);
			}
		}

		/// <summary>
		/// Shared by both database checkboxes that attach it.
		/// </summary>
		void chkRemoveDB_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		void checkRemovePtdDB_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		void chkRemovePTD2_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		void chkRemoveExports_CheckedChanged(object sender, EventArgs e)
		{
			EnableControls();
		}

		void chkVCPrefs_CheckedChanged(object sender, EventArgs e)
		{
			// All three prefs handlers compute the same test: the reset button is enabled while
			// any of the boxes is checked.
			btnResetPreferences.Enabled = (chkVCPrefs.Checked || chkBlamPrefs.Checked || chkPtdPrefs.Checked);
		}

		void chkBlamPrefs_CheckedChanged(object sender, EventArgs e)
		{
			btnResetPreferences.Enabled = (chkVCPrefs.Checked || chkBlamPrefs.Checked || chkPtdPrefs.Checked);
		}

		void chkPtdPrefs_CheckedChanged(object sender, EventArgs e)
		{
			btnResetPreferences.Enabled = (chkVCPrefs.Checked || chkBlamPrefs.Checked || chkPtdPrefs.Checked);
		}

		/// <summary>
		/// Each program is reset independently, and the message is shown whichever boxes were
		/// checked.
		/// </summary>
		void btnResetPreferences_Click(object sender, EventArgs e)
		{
			// Resets run in this order. An exception in one skips the rest, and the message is not
			// shown.
			if(chkVCPrefs.Checked) {
				ResetVCPreferences();
			}
			if(chkBlamPrefs.Checked) {
				ResetBlamPreferences();
			}
			if(chkPtdPrefs.Checked) {
				ResetPtdPreferences();
			}
			System.Windows.Forms.MessageBox.Show(this, "Program configuration files have been reset.", "Configuration",
				System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
			// Unchecking all three raises their CheckedChanged handlers, which disable the reset
			// button again.
			chkBlamPrefs.Checked = false;
			chkVCPrefs.Checked = false;
			chkPtdPrefs.Checked = false;
		}

		protected override void Dispose(bool disposing)
		{
			// components is disposed only when set. base.Dispose then releases the form and its
			// child controls.
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Control fields, created, laid out and wired in InitializeComponent.
		/// </summary>
		IContainer components;
		System.Windows.Forms.Label label1;
		System.Windows.Forms.Label label2;
		System.Windows.Forms.DateTimePicker dtpDate;
		System.Windows.Forms.ComboBox cmbTrack;
		System.Windows.Forms.Button btnClear;
		System.Windows.Forms.Button btnCancel;
		System.Windows.Forms.Label label3;
		System.Windows.Forms.CheckBox chkRemoveBlam;
		System.Windows.Forms.CheckBox chkRemovePTD2;
		System.Windows.Forms.CheckBox chkRemoveExports;
		System.Windows.Forms.GroupBox groupBox1;
		System.Windows.Forms.GroupBox groupBox2;
		System.Windows.Forms.Label label4;
		System.Windows.Forms.Label label5;
		System.Windows.Forms.Panel panelBlam;
		System.Windows.Forms.Panel panelDataFile;
		System.Windows.Forms.Panel panelExportedFiles;
		System.Windows.Forms.Panel panelVC;
		System.Windows.Forms.Label label6;
		System.Windows.Forms.CheckBox chkRemoveVC;
		System.Windows.Forms.TabControl tabControl1;
		System.Windows.Forms.TabPage tabPage1;
		System.Windows.Forms.TabPage tabPage2;
		System.Windows.Forms.Panel panel1;
		System.Windows.Forms.Label label7;
		System.Windows.Forms.CheckBox chkRemoveVCConfig;
		System.Windows.Forms.Panel panelVCPrefs;
		System.Windows.Forms.Label label8;
		System.Windows.Forms.CheckBox chkVCPrefs;
		System.Windows.Forms.Panel panelBlamPrefs;
		System.Windows.Forms.Label label9;
		System.Windows.Forms.CheckBox chkBlamPrefs;
		System.Windows.Forms.Button btnResetPreferences;
		/// <summary>
		/// panelPtd is shown or hidden by the constructor together with its database. panel2 holds
		/// the third prefs checkbox and is not tied to any database.
		/// </summary>
		System.Windows.Forms.Panel panelPtd;
		System.Windows.Forms.Label label10;
		System.Windows.Forms.CheckBox chkRemovePtdDB;
		System.Windows.Forms.Panel panel2;
		System.Windows.Forms.Label label11;
		System.Windows.Forms.CheckBox chkPtdPrefs;

		/// <summary>
		/// Builds the two tabs with layout suspended, then resumes it. The panels use Dock = Top,
		/// so hiding one moves the panels below it up. Each checkbox's Checked default is set
		/// before its CheckedChanged handler is attached, so EnableControls doesn't run during
		/// setup. CancelButton is btnCancel, so pressing Escape clicks it and its handler closes
		/// the form.
		/// </summary>
		void InitializeComponent()
		{
			var hintFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, 0);
			var hintColor = System.Drawing.SystemColors.ControlDarkDark;

			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.dtpDate = new System.Windows.Forms.DateTimePicker();
			this.cmbTrack = new System.Windows.Forms.ComboBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.chkRemoveBlam = new System.Windows.Forms.CheckBox();
			this.chkRemovePTD2 = new System.Windows.Forms.CheckBox();
			this.chkRemoveExports = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.panelExportedFiles = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.panelDataFile = new System.Windows.Forms.Panel();
			this.label4 = new System.Windows.Forms.Label();
			this.panelPtd = new System.Windows.Forms.Panel();
			this.label10 = new System.Windows.Forms.Label();
			this.chkRemovePtdDB = new System.Windows.Forms.CheckBox();
			this.panelBlam = new System.Windows.Forms.Panel();
			this.panelVC = new System.Windows.Forms.Panel();
			this.label6 = new System.Windows.Forms.Label();
			this.chkRemoveVC = new System.Windows.Forms.CheckBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.btnResetPreferences = new System.Windows.Forms.Button();
			this.panelBlamPrefs = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.chkBlamPrefs = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panelVCPrefs = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.chkVCPrefs = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.chkRemoveVCConfig = new System.Windows.Forms.CheckBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.label11 = new System.Windows.Forms.Label();
			this.chkPtdPrefs = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.panelExportedFiles.SuspendLayout();
			this.panelDataFile.SuspendLayout();
			this.panelPtd.SuspendLayout();
			this.panelBlam.SuspendLayout();
			this.panelVC.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panelBlamPrefs.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panelVCPrefs.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// label1
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(11, 23);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(61, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Race Date:";
			// label2
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(11, 52);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(37, 13);
			this.label2.TabIndex = 1;
			this.label2.Text = "Track:";
			// dtpDate
			this.dtpDate.CustomFormat = "ddd, MMM d, yyyy";
			this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpDate.Location = new System.Drawing.Point(101, 23);
			this.dtpDate.Name = "dtpDate";
			this.dtpDate.Size = new System.Drawing.Size(162, 21);
			this.dtpDate.TabIndex = 2;
			this.dtpDate.ValueChanged += new EventHandler(this.dtpDate_ValueChanged);
			// cmbTrack
			this.cmbTrack.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTrack.FormattingEnabled = true;
			this.cmbTrack.Location = new System.Drawing.Point(101, 49);
			this.cmbTrack.Name = "cmbTrack";
			this.cmbTrack.Size = new System.Drawing.Size(162, 21);
			this.cmbTrack.TabIndex = 3;
			// btnClear
			this.btnClear.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnClear.Location = new System.Drawing.Point(155, 430);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(75, 23);
			this.btnClear.TabIndex = 4;
			this.btnClear.Text = "Clear Info";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new EventHandler(this.btnClear_Click);
			// btnCancel
			this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(171, 510);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Exit";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// label3
			this.label3.Font = hintFont;
			this.label3.ForeColor = hintColor;
			this.label3.Location = new System.Drawing.Point(30, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(324, 44);
			this.label3.TabIndex = 6;
			this.label3.Text = "Removes all race-related information for this card from Black Magic's internal database. This includes any bets you may have entered for the affected races.";
			// chkRemoveBlam
			this.chkRemoveBlam.AutoSize = true;
			this.chkRemoveBlam.Checked = true;
			this.chkRemoveBlam.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRemoveBlam.Location = new System.Drawing.Point(14, 3);
			this.chkRemoveBlam.Name = "chkRemoveBlam";
			this.chkRemoveBlam.Size = new System.Drawing.Size(195, 17);
			this.chkRemoveBlam.TabIndex = 7;
			this.chkRemoveBlam.Text = "Remove from Black Magic database";
			this.chkRemoveBlam.UseVisualStyleBackColor = true;
			this.chkRemoveBlam.CheckedChanged += new EventHandler(this.chkRemoveDB_CheckedChanged);
			// chkRemovePTD2
			this.chkRemovePTD2.AutoSize = true;
			this.chkRemovePTD2.Checked = true;
			this.chkRemovePTD2.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRemovePTD2.Location = new System.Drawing.Point(14, 3);
			this.chkRemovePTD2.Name = "chkRemovePTD2";
			this.chkRemovePTD2.Size = new System.Drawing.Size(135, 17);
			this.chkRemovePTD2.TabIndex = 8;
			this.chkRemovePTD2.Text = "Remove PTD2 data file";
			this.chkRemovePTD2.UseVisualStyleBackColor = true;
			this.chkRemovePTD2.CheckedChanged += new EventHandler(this.chkRemovePTD2_CheckedChanged);
			// chkRemoveExports
			this.chkRemoveExports.AutoSize = true;
			this.chkRemoveExports.Checked = true;
			this.chkRemoveExports.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRemoveExports.Location = new System.Drawing.Point(14, 3);
			this.chkRemoveExports.Name = "chkRemoveExports";
			this.chkRemoveExports.Size = new System.Drawing.Size(159, 17);
			this.chkRemoveExports.TabIndex = 9;
			this.chkRemoveExports.Text = "Remove exported data files";
			this.chkRemoveExports.UseVisualStyleBackColor = true;
			this.chkRemoveExports.CheckedChanged += new EventHandler(this.chkRemoveExports_CheckedChanged);
			// groupBox1
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.dtpDate);
			this.groupBox1.Controls.Add(this.cmbTrack);
			this.groupBox1.Location = new System.Drawing.Point(6, 6);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(370, 81);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Race card";
			// groupBox2
			this.groupBox2.Controls.Add(this.panelExportedFiles);
			this.groupBox2.Controls.Add(this.panelDataFile);
			this.groupBox2.Controls.Add(this.panelPtd);
			this.groupBox2.Controls.Add(this.panelBlam);
			this.groupBox2.Controls.Add(this.panelVC);
			this.groupBox2.Location = new System.Drawing.Point(6, 93);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(370, 317);
			this.groupBox2.TabIndex = 11;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Options";
			// panelExportedFiles
			this.panelExportedFiles.Controls.Add(this.label5);
			this.panelExportedFiles.Controls.Add(this.chkRemoveExports);
			this.panelExportedFiles.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelExportedFiles.Location = new System.Drawing.Point(3, 257);
			this.panelExportedFiles.Name = "panelExportedFiles";
			this.panelExportedFiles.Size = new System.Drawing.Size(364, 56);
			this.panelExportedFiles.TabIndex = 12;
			// label5
			this.label5.Font = hintFont;
			this.label5.ForeColor = hintColor;
			this.label5.Location = new System.Drawing.Point(30, 23);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(299, 29);
			this.label5.TabIndex = 11;
			this.label5.Text = "Removes the 5 comma-delimited export files associated with this race card.";
			// panelDataFile
			this.panelDataFile.Controls.Add(this.chkRemovePTD2);
			this.panelDataFile.Controls.Add(this.label4);
			this.panelDataFile.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelDataFile.Location = new System.Drawing.Point(3, 215);
			this.panelDataFile.Name = "panelDataFile";
			this.panelDataFile.Size = new System.Drawing.Size(364, 42);
			this.panelDataFile.TabIndex = 11;
			// label4
			this.label4.Font = hintFont;
			this.label4.ForeColor = hintColor;
			this.label4.Location = new System.Drawing.Point(30, 23);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(324, 16);
			this.label4.TabIndex = 10;
			this.label4.Text = "Removes the PTD2 data file for this race card.";
			// panelPtd
			this.panelPtd.Controls.Add(this.label10);
			this.panelPtd.Controls.Add(this.chkRemovePtdDB);
			this.panelPtd.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelPtd.Location = new System.Drawing.Point(3, 157);
			this.panelPtd.Name = "panelPtd";
			this.panelPtd.Size = new System.Drawing.Size(364, 58);
			this.panelPtd.TabIndex = 14;
			// label10
			this.label10.Font = hintFont;
			this.label10.ForeColor = hintColor;
			this.label10.Location = new System.Drawing.Point(30, 23);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(324, 30);
			this.label10.TabIndex = 6;
			this.label10.Text = "Removes all race-related information for this card from ElteBex's internal database.";
			// chkRemovePtdDB
			this.chkRemovePtdDB.AutoSize = true;
			this.chkRemovePtdDB.Checked = true;
			this.chkRemovePtdDB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRemovePtdDB.Location = new System.Drawing.Point(14, 3);
			this.chkRemovePtdDB.Name = "chkRemovePtdDB";
			this.chkRemovePtdDB.Size = new System.Drawing.Size(213, 17);
			this.chkRemovePtdDB.TabIndex = 7;
			this.chkRemovePtdDB.Text = "Remove from ElteBex database";
			this.chkRemovePtdDB.UseVisualStyleBackColor = true;
			this.chkRemovePtdDB.CheckedChanged += new EventHandler(this.checkRemovePtdDB_CheckedChanged);
			// panelBlam
			this.panelBlam.Controls.Add(this.label3);
			this.panelBlam.Controls.Add(this.chkRemoveBlam);
			this.panelBlam.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBlam.Location = new System.Drawing.Point(3, 87);
			this.panelBlam.Name = "panelBlam";
			this.panelBlam.Size = new System.Drawing.Size(364, 70);
			this.panelBlam.TabIndex = 12;
			// panelVC
			this.panelVC.Controls.Add(this.label6);
			this.panelVC.Controls.Add(this.chkRemoveVC);
			this.panelVC.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelVC.Location = new System.Drawing.Point(3, 17);
			this.panelVC.Name = "panelVC";
			this.panelVC.Size = new System.Drawing.Size(364, 70);
			this.panelVC.TabIndex = 13;
			// label6
			this.label6.Font = hintFont;
			this.label6.ForeColor = hintColor;
			this.label6.Location = new System.Drawing.Point(30, 23);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(324, 44);
			this.label6.TabIndex = 6;
			this.label6.Text = "Removes all race-related information for this card from ValueCapper's internal database. This will NOT delete any bets you may have entered for the affected races.";
			// chkRemoveVC
			this.chkRemoveVC.AutoSize = true;
			this.chkRemoveVC.Checked = true;
			this.chkRemoveVC.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRemoveVC.Location = new System.Drawing.Point(14, 3);
			this.chkRemoveVC.Name = "chkRemoveVC";
			this.chkRemoveVC.Size = new System.Drawing.Size(202, 17);
			this.chkRemoveVC.TabIndex = 7;
			this.chkRemoveVC.Text = "Remove from ValueCapper database";
			this.chkRemoveVC.UseVisualStyleBackColor = true;
			this.chkRemoveVC.CheckedChanged += new EventHandler(this.chkRemoveDB_CheckedChanged);
			// tabControl1
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(393, 485);
			this.tabControl1.TabIndex = 12;
			// tabPage1
			this.tabPage1.Controls.Add(this.groupBox1);
			this.tabPage1.Controls.Add(this.groupBox2);
			this.tabPage1.Controls.Add(this.btnClear);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(385, 459);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "Data";
			this.tabPage1.UseVisualStyleBackColor = true;
			// tabPage2
			this.tabPage2.Controls.Add(this.panel2);
			this.tabPage2.Controls.Add(this.btnResetPreferences);
			this.tabPage2.Controls.Add(this.panelBlamPrefs);
			this.tabPage2.Controls.Add(this.panel1);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3, 12, 3, 12);
			this.tabPage2.Size = new System.Drawing.Size(385, 459);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Configuration";
			this.tabPage2.UseVisualStyleBackColor = true;
			// btnResetPreferences
			this.btnResetPreferences.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.btnResetPreferences.Enabled = false;
			this.btnResetPreferences.Location = new System.Drawing.Point(135, 372);
			this.btnResetPreferences.Name = "btnResetPreferences";
			this.btnResetPreferences.Size = new System.Drawing.Size(114, 23);
			this.btnResetPreferences.TabIndex = 17;
			this.btnResetPreferences.Text = "Reset Preferences";
			this.btnResetPreferences.UseVisualStyleBackColor = true;
			this.btnResetPreferences.Click += new EventHandler(this.btnResetPreferences_Click);
			// panelBlamPrefs
			this.panelBlamPrefs.Controls.Add(this.label9);
			this.panelBlamPrefs.Controls.Add(this.chkBlamPrefs);
			this.panelBlamPrefs.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelBlamPrefs.Location = new System.Drawing.Point(3, 69);
			this.panelBlamPrefs.Name = "panelBlamPrefs";
			this.panelBlamPrefs.Size = new System.Drawing.Size(379, 49);
			this.panelBlamPrefs.TabIndex = 16;
			// label9
			this.label9.Font = hintFont;
			this.label9.ForeColor = hintColor;
			this.label9.Location = new System.Drawing.Point(30, 23);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(324, 21);
			this.label9.TabIndex = 6;
			this.label9.Text = "Resets all Black Magic preferences to their factory default values.";
			// chkBlamPrefs
			this.chkBlamPrefs.AutoSize = true;
			this.chkBlamPrefs.Location = new System.Drawing.Point(14, 3);
			this.chkBlamPrefs.Name = "chkBlamPrefs";
			this.chkBlamPrefs.Size = new System.Drawing.Size(185, 17);
			this.chkBlamPrefs.TabIndex = 7;
			this.chkBlamPrefs.Text = "Reset all Black Magic preferences";
			this.chkBlamPrefs.UseVisualStyleBackColor = true;
			this.chkBlamPrefs.CheckedChanged += new EventHandler(this.chkBlamPrefs_CheckedChanged);
			// panel1
			this.panel1.Controls.Add(this.panelVCPrefs);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.chkRemoveVCConfig);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(3, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(379, 57);
			this.panel1.TabIndex = 14;
			// panelVCPrefs
			this.panelVCPrefs.Controls.Add(this.label8);
			this.panelVCPrefs.Controls.Add(this.chkVCPrefs);
			this.panelVCPrefs.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelVCPrefs.Location = new System.Drawing.Point(0, 0);
			this.panelVCPrefs.Name = "panelVCPrefs";
			this.panelVCPrefs.Size = new System.Drawing.Size(379, 57);
			this.panelVCPrefs.TabIndex = 15;
			// label8
			this.label8.Font = hintFont;
			this.label8.ForeColor = hintColor;
			this.label8.Location = new System.Drawing.Point(30, 23);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(324, 30);
			this.label8.TabIndex = 6;
			this.label8.Text = "Resets all ValueCapper preferences to their factory default values.";
			// chkVCPrefs
			this.chkVCPrefs.AutoSize = true;
			this.chkVCPrefs.Location = new System.Drawing.Point(14, 3);
			this.chkVCPrefs.Name = "chkVCPrefs";
			this.chkVCPrefs.Size = new System.Drawing.Size(192, 17);
			this.chkVCPrefs.TabIndex = 7;
			this.chkVCPrefs.Text = "Reset all ValueCapper preferences";
			this.chkVCPrefs.UseVisualStyleBackColor = true;
			this.chkVCPrefs.CheckedChanged += new EventHandler(this.chkVCPrefs_CheckedChanged);
			// label7
			this.label7.Font = hintFont;
			this.label7.ForeColor = hintColor;
			this.label7.Location = new System.Drawing.Point(30, 23);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(324, 30);
			this.label7.TabIndex = 6;
			this.label7.Text = "Resets all ValueCapper preferences to their factory default values.";
			// chkRemoveVCConfig
			this.chkRemoveVCConfig.AutoSize = true;
			this.chkRemoveVCConfig.Checked = true;
			this.chkRemoveVCConfig.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRemoveVCConfig.Location = new System.Drawing.Point(14, 3);
			this.chkRemoveVCConfig.Name = "chkRemoveVCConfig";
			this.chkRemoveVCConfig.Size = new System.Drawing.Size(192, 17);
			this.chkRemoveVCConfig.TabIndex = 7;
			this.chkRemoveVCConfig.Text = "Reset all ValueCapper preferences";
			this.chkRemoveVCConfig.UseVisualStyleBackColor = true;
			// panel2
			this.panel2.Controls.Add(this.label11);
			this.panel2.Controls.Add(this.chkPtdPrefs);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(3, 118);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(379, 49);
			this.panel2.TabIndex = 18;
			// label11
			this.label11.Font = hintFont;
			this.label11.ForeColor = hintColor;
			this.label11.Location = new System.Drawing.Point(30, 23);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(324, 21);
			this.label11.TabIndex = 6;
			this.label11.Text = "Resets all ElteBex preferences to their factory default values.";
			// chkPtdPrefs
			this.chkPtdPrefs.AutoSize = true;
			this.chkPtdPrefs.Location = new System.Drawing.Point(14, 3);
			this.chkPtdPrefs.Name = "chkPtdPrefs";
			this.chkPtdPrefs.Size = new System.Drawing.Size(203, 17);
			this.chkPtdPrefs.TabIndex = 7;
			this.chkPtdPrefs.Text = "Reset all ElteBex preferences";
			this.chkPtdPrefs.UseVisualStyleBackColor = true;
			this.chkPtdPrefs.CheckedChanged += new EventHandler(this.chkPtdPrefs_CheckedChanged);
			// DataUtility
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(416, 545);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnCancel);
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DataUtility";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "MIROLIX Data Utility";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.panelExportedFiles.ResumeLayout(false);
			this.panelExportedFiles.PerformLayout();
			this.panelDataFile.ResumeLayout(false);
			this.panelDataFile.PerformLayout();
			this.panelPtd.ResumeLayout(false);
			this.panelPtd.PerformLayout();
			this.panelBlam.ResumeLayout(false);
			this.panelBlam.PerformLayout();
			this.panelVC.ResumeLayout(false);
			this.panelVC.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.panelBlamPrefs.ResumeLayout(false);
			this.panelBlamPrefs.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panelVCPrefs.ResumeLayout(false);
			this.panelVCPrefs.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
