using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using MIROLIX.BlackMagic.DataUtility;
using MIROLIX.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Makes the three databases, the data and export folders and the registry values the data
	/// utility reads, under a temporary folder that is also the local application data folder;
	/// puts back the registry as it was.
	/// </summary>
	public sealed class DataUtilityWorld : IDisposable
	{
		/// <summary>
		/// A fresh folder per world, so leftovers of an earlier run never meet this one's databases
		/// or files.
		/// </summary>
		public readonly string Root = Path.Combine(Path.GetTempPath(), "du-" + Guid.NewGuid().ToString("N"));
		public string PtdDb { get { return Path.Combine(Root, "ptd.db"); } }
		public string BlamDb { get { return Path.Combine(Root, "bm.db"); } }
		public string VcDb { get { return Path.Combine(Root, "VallaLio", "ValueCapper", "Data", "mirolix.db"); } }
		public string DataDir { get { return Path.Combine(Root, "data"); } }
		public string ExportDir { get { return Path.Combine(Root, "export"); } }
		/// <summary>
		/// Read once when the world is made, so that Dispose can put back whatever was there
		/// before, including no value at all.
		/// </summary>
		readonly string oldXdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
		readonly List<Action> restore = new List<Action>();

		public DataUtilityWorld()
		{
			// Creating the third database's folder also creates Root and every folder above it, so
			// the data and export folders can be made inside it next.
			Directory.CreateDirectory(Path.GetDirectoryName(VcDb));
			Directory.CreateDirectory(DataDir);
			Directory.CreateDirectory(ExportDir);
			// This must be set before any form opens, or the program reads the real user folder.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Root);
			SetValue(@"Software\VallaLio\ElteBex", "DBPath", PtdDb);
			SetValue(@"Software\VallaLio\ElteBex", "DataDirectory", DataDir);
			SetValue(@"Software\VallaLio\BlackMagic", "DBPath", BlamDb);
			SetValue(@"Software\VallaLio\Common", "ExportedDataDirectory", ExportDir);
		}

		/// <summary>
		/// Records the value as it was, then overwrites it. A null old value means the name was
		/// absent, so the restore removes it again.
		/// </summary>
		public void SetValue(string key, string name, object value)
		{
			using(var k = Registry.CurrentUser.CreateSubKey(key)) {
				var old = k.GetValue(name);
				restore.Add(() => {
					using(var r = Registry.CurrentUser.CreateSubKey(key)) {
						// Passing false makes the delete quiet when the name is already gone.
						if(old == null) r.DeleteValue(name, false); else r.SetValue(name, old);
					}
				});
				k.SetValue(name, value);
			}
		}

		/// <summary>
		/// Runs every statement in the text, so one call can create the tables and fill them.
		/// Opening the connection creates the database file when it does not exist.
		/// </summary>
		public static void Sql(string db, string sql)
		{
			using(var c = new SqliteConnection("Data Source=" + db)) {
				c.Open();
				using(var cmd = c.CreateCommand()) {
					cmd.CommandText = sql;
					cmd.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// SQLite returns COUNT(*) as a 64-bit integer, which is why the result is cast to long. A
		/// query returning any other type throws on the cast.
		/// </summary>
		public static long Count(string db, string sql)
		{
			using(var c = new SqliteConnection("Data Source=" + db)) {
				c.Open();
				using(var cmd = c.CreateCommand()) {
					cmd.CommandText = sql;
					return (long)cmd.ExecuteScalar();
				}
			}
		}

		/// <summary>Databases holding one card at AQU and one at SA on 2026-01-02, the SA card of the third one at another time of day.</summary>
		public void MakeDatabases()
		{
			// The day's AQU race carries a time of day and still counts as on the day. The rows
			// with id 2 are on the next day and must survive a clear: Races 2 → 1 and Runners 3 →
			// 1.
			Sql(PtdDb, "CREATE TABLE Races (id INTEGER, track TEXT, date TEXT); CREATE TABLE Runners (race_id INTEGER);" +
				"INSERT INTO Races VALUES (1, 'AQU', '2026-01-02T13:00:00'), (2, 'AQU', '2026-01-03'); INSERT INTO Runners VALUES (1), (1), (2);");
			// BEL is listed only through this database. Bets and ExoticResults hold rows for the
			// AQU race only, so a clear leaves both tables empty.
			Sql(BlamDb, "CREATE TABLE BMRaces (id INTEGER, track TEXT, date TEXT); CREATE TABLE BMRunners (race_id INTEGER);" +
				"CREATE TABLE Bets (race_id INTEGER); CREATE TABLE ExoticResults (race_id INTEGER);" +
				"INSERT INTO BMRaces VALUES (1, 'AQU', '2026-01-02 00:00:00'), (2, 'BEL', '2026-01-02'); INSERT INTO BMRunners VALUES (1), (2);" +
				"INSERT INTO Bets VALUES (1); INSERT INTO ExoticResults VALUES (1);");
			// SA is stored at another time of day, so a clear of the day leaves it: Races 2 → 1
			// and Runners 1 → 0.
			Sql(VcDb, "CREATE TABLE Races (track TEXT, date TEXT); CREATE TABLE Runners (track TEXT, date TEXT);" +
				"INSERT INTO Races VALUES ('AQU', '2026-01-02 00:00:00'), ('SA', '2026-01-02 13:00:00'); INSERT INTO Runners VALUES ('AQU', '2026-01-02 00:00:00');");
		}

		public void Touch(string dir, string name)
		{
			File.WriteAllText(Path.Combine(dir, name), "x");
		}

		public void Dispose()
		{
			// The restores run in reverse order, so a name set twice ends with the value it had
			// before the first set.
			restore.Reverse();
			restore.ForEach(a => a());
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", oldXdg);
			// Pooled connections keep the database files open. They are released here so the
			// folder can be deleted.
			SqliteConnection.ClearAllPools();
			// A folder that cannot be deleted is left behind rather than failing the test.
			try { Directory.Delete(Root, true); } catch(IOException) { }
		}
	}

	public class DataUtilityTests
	{
		/// <summary>
		/// The day the databases and the file names hold, written "260102" in data file names and
		/// "0102" in export file names.
		/// </summary>
		static readonly DateTime Day = new DateTime(2026, 1, 2);

		internal static T Field<T>(DataUtility form, string name)
		{
			// GetField returns null for an unknown name, so a misspelt field fails here as a
			// NullReferenceException.
			return (T)typeof(DataUtility).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		internal static void Click(DataUtility form, string handler)
		{
			// The private handler is called directly, with the form as sender. Anything it throws
			// arrives wrapped in a TargetInvocationException.
			typeof(DataUtility).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { form, EventArgs.Empty });
		}

		internal static DataUtility Open(DateTime date)
		{
			var form = new DataUtility();
			form.Show();
			Field<DateTimePicker>(form, "dtpDate").Value = date;
			return form;
		}

		static string[] Tracks(DataUtility form)
		{
			return Field<ComboBox>(form, "cmbTrack").Items.Cast<string>().ToArray();
		}

		[Fact]
		public void DateListsEveryTrackOnceSorted()
		{
			using(var world = new DataUtilityWorld()) {
				world.MakeDatabases();
				// Data files pad a two-letter track with '_'. The CD file is for the next day, so
				// it is never listed.
				world.Touch(world.DataDir, "VXY_260102.PTD2");
				world.Touch(world.DataDir, "VCD_260103.PTD2");
				// Export files may pad a two-letter track or not, and three-letter tracks fill the
				// slot. Each track is listed once, whichever sources hold it.
				world.Touch(world.ExportDir, "EGP_0102.R26");
				world.Touch(world.ExportDir, "EMN0102.R26");
				world.Touch(world.ExportDir, "EBEL0102.R26");
				using(var form = Open(Day)) {
					// SA stands in the third database at another time of day: it is matched exactly there.
					Assert.Equal(new[] { "AQU", "BEL", "GP", "MN", "XY" }, Tracks(form));
					Assert.Equal("AQU", Field<ComboBox>(form, "cmbTrack").SelectedItem);
				}
			}
		}

		[Fact]
		public void MissingDatabaseHidesItsPanelAndListsTheRest()
		{
			using(var world = new DataUtilityWorld()) {
				world.MakeDatabases();
				// BEL was only in this database, so with the database gone only AQU is left.
				File.Delete(world.BlamDb);
				using(var form = Open(Day)) {
					Assert.False(Field<Panel>(form, "panelBlam").Visible);
					Assert.True(Field<Panel>(form, "panelPtd").Visible);
					Assert.Equal(new[] { "AQU" }, Tracks(form));
				}
			}
		}

		[Fact]
		public void ClearRemovesTheCardEverywhere()
		{
			using(var world = new DataUtilityWorld()) {
				world.MakeDatabases();
				world.Touch(world.DataDir, "VAQU260102.PTD2");
				// The next day's file must stay after the clear.
				world.Touch(world.DataDir, "VAQU260103.PTD2");
				foreach(var ext in new[] { "R26", "H26", "P26" }) {
					world.Touch(world.ExportDir, "EAQU0102." + ext);
				}
				using(var form = Open(Day)) {
					Click(form, "btnClear_Click");
					Assert.Equal(new[] { "BEL" }, Tracks(form));
				}
				Assert.Equal(1, DataUtilityWorld.Count(world.PtdDb, "SELECT COUNT(*) FROM Races"));
				Assert.Equal(1, DataUtilityWorld.Count(world.PtdDb, "SELECT COUNT(*) FROM Runners"));
				Assert.Equal(1, DataUtilityWorld.Count(world.BlamDb, "SELECT COUNT(*) FROM BMRaces"));
				Assert.Equal(1, DataUtilityWorld.Count(world.BlamDb, "SELECT COUNT(*) FROM BMRunners"));
				Assert.Equal(0, DataUtilityWorld.Count(world.BlamDb, "SELECT COUNT(*) FROM Bets") + DataUtilityWorld.Count(world.BlamDb, "SELECT COUNT(*) FROM ExoticResults"));
				Assert.Equal(1, DataUtilityWorld.Count(world.VcDb, "SELECT COUNT(*) FROM Races"));
				Assert.Equal(0, DataUtilityWorld.Count(world.VcDb, "SELECT COUNT(*) FROM Runners"));
				Assert.Equal(new[] { "VAQU260103.PTD2" }, Directory.GetFiles(world.DataDir).Select(Path.GetFileName));
				Assert.Empty(Directory.GetFiles(world.ExportDir));
			}
		}

		[Fact]
		public void ClearOfATwoLetterTrackFindsItsPaddedFiles()
		{
			using(var world = new DataUtilityWorld()) {
				world.Touch(world.DataDir, "VXY_260102.PTD2");
				world.Touch(world.ExportDir, "EXY_0102.R26");
				using(var form = Open(Day)) {
					Assert.Equal(new[] { "XY" }, Tracks(form));
					Click(form, "btnClear_Click");
					Assert.Empty(Tracks(form));
				}
				Assert.Empty(Directory.GetFiles(world.DataDir));
				Assert.Empty(Directory.GetFiles(world.ExportDir));
			}
		}

		[Fact]
		public void ClearOfATwoLetterTrackRemovesItsUnpaddedExportFiles()
		{
			using(var world = new DataUtilityWorld()) {
				world.Touch(world.ExportDir, "EMN0102.R26");
				world.Touch(world.ExportDir, "EMN0102.H26");
				using(var form = Open(Day)) {
					Assert.Equal(new[] { "MN" }, Tracks(form));
					Click(form, "btnClear_Click");
					Assert.Empty(Tracks(form));
				}
				Assert.Empty(Directory.GetFiles(world.ExportDir));
			}
		}

		[Fact]
		public void ResetDeletesTheCheckedProgramsSettings()
		{
			using(var world = new DataUtilityWorld()) {
				var company = Path.Combine(world.Root, "VallaLio,_Inc");
				// The layout .NET uses for per-user settings: the company folder, the exe name
				// with its evidence type and hash, then the version. The reset must remove the
				// whole exe folder, not only the version folder.
				var ptd = Directory.CreateDirectory(Path.Combine(company, "ElteBex.exe_Url_abc", "1.0.0.0")).Parent;
				// The BlackMagic box stays unchecked, so this folder must survive the reset.
				var blam = Directory.CreateDirectory(Path.Combine(company, "BlackMagic.exe_StrongName_abc"));
				var config = Directory.CreateDirectory(Path.Combine(world.Root, "VallaLio", "ValueCapper", "Config"));
				using(var form = Open(Day)) {
					Field<CheckBox>(form, "chkPtdPrefs").Checked = true;
					Field<CheckBox>(form, "chkVCPrefs").Checked = true;
					// closes the message box the reset shows
					var timer = new Timer { Interval = 200 };
					timer.Tick += (s, e) => {
						foreach(var f in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList()) {
							f.Close();
						}
					};
					timer.Start();
					Click(form, "btnResetPreferences_Click");
					timer.Dispose();
					Assert.False(Field<CheckBox>(form, "chkPtdPrefs").Checked || Field<CheckBox>(form, "chkVCPrefs").Checked);
					Assert.False(Field<Button>(form, "btnResetPreferences").Enabled);
				}
				Assert.False(ptd.Exists || config.Exists);
				Assert.True(blam.Exists);
			}
		}

		[Fact]
		public void FoldersKeepTheDocumentsPlaceholderAndCompareAcrossSlashStyles()
		{
			var documents = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			// A path under Documents is written with the $(MyDocuments) placeholder, and spaces
			// and parentheses pass through unchanged. FullPath expands the placeholder again.
			var folder = new Folder(documents + "/Race Files (old)/2026");
			Assert.Equal("$(MyDocuments)/Race Files (old)/2026", folder.ToString());
			Assert.Equal(Path.Combine(documents, "Race Files (old)", "2026"), folder.FullPath);
			// For HashSet lookup, Equals and GetHashCode must both treat '\' and '/' alike.
			Assert.Contains(new Folder(@"data\export"), new HashSet<Folder> { new Folder("data/export") });
		}

		[Fact]
		public void ClearAndResetAreEnabledByTheirOptions()
		{
			using(var world = new DataUtilityWorld()) {
				world.MakeDatabases();
				using(var form = Open(Day)) {
					var clear = Field<Button>(form, "btnClear");
					Assert.True(clear.Enabled);
					foreach(var name in new[] { "chkRemoveBlam", "chkRemovePtdDB", "chkRemovePTD2", "chkRemoveExports" }) {
						Field<CheckBox>(form, name).Checked = false;
					}
					Assert.True(clear.Enabled);
					// Clear stays enabled while any remove option is checked, and turns off only
					// when all five are clear.
					Field<CheckBox>(form, "chkRemoveVC").Checked = false;
					Assert.False(clear.Enabled);
					Field<CheckBox>(form, "chkRemovePTD2").Checked = true;
					// Five days on there is nothing to clear, so Clear stays off even with an
					// option checked.
					Field<DateTimePicker>(form, "dtpDate").Value = Day.AddDays(5);
					Assert.False(clear.Enabled);

					var reset = Field<Button>(form, "btnResetPreferences");
					// Reset stays off until some program's preferences are checked.
					Assert.False(reset.Enabled);
					Field<CheckBox>(form, "chkBlamPrefs").Checked = true;
					Assert.True(reset.Enabled);
				}
			}
		}
	}
}
