/*
 * Tests race files on disk. Sample .PTD2 files are copied into a DataUtilityWorld's data folder,
 * and a Versions controller reads the race files for a date from there. The controller hands each
 * loaded collection to a RaceSource and reports progress to it. The tests check the file reader, a
 * load of a whole date, the export to five .dat files per race file, user edits saved to the
 * database and restored on a later load, and folder archiving. Load calls BeginOpenRaceDate and
 * then OnApplicationClosing, and the tests read the source's lists only after both calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Printing;
using MIROLIX.Common.Data;
using MIROLIX.Common.Types;
using MIROLIX.ElteBex.Data.SQLite;
using MIROLIX.ElteBex.Events;
using Xunit;

namespace Tests
{
	/// <summary>
	/// A window's part in a load and an export: it keeps what the controller hands it, and runs
	/// the calls made through ISynchronizeInvoke at once.
	/// </summary>
	sealed class RaceSource : RaceFiles.IRaceSource, ISynchronizeInvoke
	{
		/// <summary>
		/// Gets one entry per LoadRaces call, which for a date means one per race file read.
		/// </summary>
		public readonly List<RaceCollection> Loads = new List<RaceCollection>();
		public readonly List<string> Progress = new List<string>();

		public void LoadRaces(RaceFiles.RaceLoadingCompleteEventArgs e) { Loads.Add(e.LoadedRaces); }
		public void ShowTaskProgress(int current, int maximum) { Progress.Add("task " + current + "/" + maximum); }
		public void ShowSubtaskProgress(int current, int maximum) { Progress.Add("subtask " + current + "/" + maximum); }
		/// <summary>
		/// Reports true, so a caller that checks it goes through Invoke or BeginInvoke; both run
		/// the delegate at once on the calling thread.
		/// </summary>
		public bool InvokeRequired { get { return true; } }
		/// <summary>
		/// Runs the delegate before returning and returns no IAsyncResult, so EndInvoke has nothing
		/// to wait for.
		/// </summary>
		public IAsyncResult BeginInvoke(Delegate method, object[] args) { method.DynamicInvoke(args); return null; }
		public object EndInvoke(IAsyncResult result) { return null; }
		public object Invoke(Delegate method, object[] args) { return method.DynamicInvoke(args); }

		/// <summary>
		/// Flattens every loaded collection into one array, in load order.
		/// </summary>
		public Race[] Races { get { return Loads.SelectMany(l => l.Cast<Race>()).ToArray(); } }
	}

	public class RaceFileTests
	{
		static readonly DateTime Day = new DateTime(2026, 1, 2);
		/// <summary>
		/// Names carry the track (with "SA_" for Santa Anita) and the date as yymmdd.
		/// </summary>
		const string Aqu = "VAQU260102.PTD2", Sa = "VSA_260102.PTD2";

		static string Sample(string name)
		{
			// The samples folder sits next to the test assembly.
			return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples", name);
		}

		/// <summary>The sample files in the world's data folder, and a controller that loads from it.</summary>
		internal static Versions Controller(DataUtilityWorld world)
		{
			// File.Copy throws if a name already exists, so this runs once per world.
			foreach(var name in new[] { Aqu, Sa }) {
				File.Copy(Sample(name), Path.Combine(world.DataDir, name));
			}
			return new Versions { ArchiveDirectory = world.DataDir, ExportDirectory = world.ExportDir, Enabled = true };
		}

		internal static RaceSource Load(Versions controller)
		{
			var source = new RaceSource();
			// Day is the date in both sample names.
			controller.BeginOpenRaceDate(Day, source);
			controller.OnApplicationClosing();
			return source;
		}

		static string[][] Lines(string path)
		{
			// One string array per line, split on '|' the same way the Records helpers model.
			return File.ReadAllLines(path).Select(l => l.Split('|')).ToArray();
		}

		[Fact]
		public void TheSampleHoldsItsRacesHorsesLinesAndWorkouts()
		{
			var reader = new RaceFileReader(Sample(Aqu));
			var header = new RaceFiles.RaceFileHeader(reader, Sample(Aqu));
			Assert.Equal(Day, header.RaceDate);
			Assert.Equal("AQU", header.TrackAbbreviation);

			// Races come back in race number order, each with its horses, lines and workouts
			// attached.
			var races = reader.ReadRaces(new RacingDataSet()).Cast<Race>().ToArray();
			Assert.Equal(new short[] { 1, 2 }, races.Select(r => r.RaceNumber));
			Assert.Equal(new DateTime(2026, 1, 2, 13, 30, 0), races[1].RaceDateTime);
			Assert.Equal("1m", races[1].RaceDistance.ToString());
			Assert.Equal("Bold Runner", races[0].Grade);
			Assert.Equal("Exacta 1-2 $24.40, Trifecta 1-2-3 $88.00", races[0].Notes);
			Assert.Equal(new[] { "Bold Runner", "Quick Study", "Night Owl" }, races[0].Horses.Cast<Horse>().Select(h => h.Name));
			Assert.All(races.SelectMany(r => r.Horses.Cast<Horse>()), h => {
				Assert.Equal(2, h.PPLines.Count);
				Assert.Single(h.Workouts.Cast<Workout>());
				Assert.Same(h, h.Workouts[0].Horse);
			});
			// The sample marks Late Entry as scratched.
			Horse late = races[1].Horses["Late Entry"];
			Assert.Same(races[1], late.Race);
			Assert.True(late.IsScratched);
			// stats come from the first line, finished second
			Assert.Equal(3.5f * 18, (float)late[MIROLIX.Common.Resources.C.FIELD_CONFIDENCE]);

			// Reads the record that follows the races. Its Pill holds six non-empty lines and its
			// Bullets text starts with the horse, the date and the track.
			var record = reader.ReadRecord();
			Assert.Equal(6, record.Pill.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length);
			Assert.StartsWith("Bold Runner|01-02-2026|AQU|", record.Bullets);
		}

		[Fact]
		public void AFileThatIsNoRaceFileRaisesApplicationFaultAndLoadsEmpty()
		{
			using(var world = new DataUtilityWorld()) {
				var controller = Controller(world);
				var junk = Path.Combine(world.DataDir, "VBEL260102.PTD2");
				File.WriteAllText(junk, "not a race file\n");
				// The fault carries the path it failed on; a missing file raises the same type.
				var fault = Assert.Throws<ApplicationFault>(() => new RaceFileReader(junk));
				Assert.Equal(junk, fault.ItemName);
				Assert.Throws<ApplicationFault>(() => new RaceFileReader(Path.Combine(world.DataDir, "missing.PTD2")));

				// The junk file sits beside the two samples. There are three loads but only the
				// samples' three races, so the junk file loads as an empty collection.
				var source = Load(controller);
				Assert.Equal(3, source.Loads.Count);
				Assert.Equal(3, source.Races.Length);
			}
		}

		[Fact]
		public void OpeningADateLoadsEachOfItsFilesOnce()
		{
			using(var world = new DataUtilityWorld()) {
				var controller = Controller(world);
				var source = new RaceSource();
				// ItemCount is the number of race files found for the date.
				Assert.Equal(2, controller.BeginOpenRaceDate(Day, source).ItemCount);
				controller.OnApplicationClosing();
				// One collection of two AQU races and one of a single SA race; the order of the
				// loads is not asserted.
				Assert.Equal(new[] { 2, 1 }, source.Loads.Select(l => l.Count).OrderByDescending(n => n));
				Assert.Equal(new[] { "AQU:01/02/2026:01", "AQU:01/02/2026:02", "SA:01/02/2026:01" }, source.Races.Select(r => r.GetKey()).OrderBy(k => k));
				Assert.All(source.Races, r => Assert.NotEmpty(r.Horses.Cast<Horse>()));
				// one data set for the whole date
				Assert.Single(source.Races.Select(r => r.Row.Table.DataSet).Distinct());

				// No files for the next day gives 0, and a disabled controller opens nothing for a
				// day that has files.
				Assert.Equal(0, controller.BeginOpenRaceDate(Day.AddDays(1), source).ItemCount);
				controller.Enabled = false;
				Assert.Equal(0, controller.BeginOpenRaceDate(Day, source).ItemCount);
			}
		}

		[Fact]
		public void ExportWritesFiveFilesPerRaceFileCutToTheSchemaWithScratches()
		{
			using(var world = new DataUtilityWorld()) {
				var controller = Controller(world);
				var loaded = Load(controller).Races;
				// A scratch made by hand before the event logs are written must show in the
				// export.
				loaded.Single(r => r.RaceNumber == 1 && r.Track.Abbreviation == "AQU").Horses["Quick Study"].IsScratched = true;
				EventLogUpdater.UpdateEventLogs(loaded[0].Row.Table.DataSet as RacingDataSet);

				var source = new RaceSource();
				controller.Export(new[] { Path.Combine(world.DataDir, Aqu), Path.Combine(world.DataDir, Sa) }, source);
				// "SA_" becomes "SA0" in the export names, and the date is written as yyyyMMdd.
				Assert.Equal(new[] { "bd_AQU_20260102.dat", "bd_SA0_20260102.dat", "dr_AQU_20260102.dat", "dr_SA0_20260102.dat",
					"fts_AQU_20260102.dat", "fts_SA0_20260102.dat", "pill_AQU_20260102.dat", "pill_SA0_20260102.dat",
					"su_AQU_20260102.dat", "su_SA0_20260102.dat" }, Directory.GetFiles(world.ExportDir).Select(Path.GetFileName).OrderBy(n => n));
				// Each race file reports two subtask steps, then one task step.
				Assert.Equal(new[] { "subtask 1/2", "subtask 2/2", "task 1/2", "subtask 1/2", "subtask 2/2", "task 2/2" }, source.Progress);

				string Export(string name) { return Path.Combine(world.ExportDir, name); }
				var bullets = Lines(Export("bd_AQU_20260102.dat"));
				Assert.All(bullets, l => Assert.Equal(24, l.Length));
				// The three last columns of a bullets row hold the track's time zone name, the
				// offset and a fixed code.
				Assert.Equal(new[] { "Eastern", "-500", "b23" }, bullets[0].Skip(21));
				Assert.Equal(new[] { "Pacific", "-800", "b23" }, Lines(Export("bd_SA0_20260102.dat"))[0].Skip(21));
				Assert.All(Lines(Export("fts_AQU_20260102.dat")), l => Assert.Equal(10, l.Length));
				Assert.All(Lines(Export("su_AQU_20260102.dat")), l => Assert.Equal(6, l.Length));

				var pill = Lines(Export("pill_AQU_20260102.dat"));
				Assert.All(pill, l => Assert.Equal(9, l.Length));
				// Column 8 is "1" for scratched horses: Quick Study was scratched by hand and Late
				// Entry in the file.
				Assert.Equal(new[] { "Quick Study", "Late Entry" }, pill.Where(l => l[8] == "1").Select(l => l[4]));
				Assert.Equal(2, File.ReadAllLines(Export("dr_AQU_20260102.dat")).Length);
			}
		}

		[Fact]
		public void ExportSchemaCountsByTheLatestVersionNotAfterTheFiles()
		{
			var schema = new ExportSchema();
			// A newer version than the schema knows gets the latest count (24), while an older
			// release gets its own (22). A table the schema does not know, or the fts table at
			// version 20, comes back as int.MaxValue, which leaves rows uncut.
			Assert.Equal(24, schema.GetColumnCount("Pps.bullets", new Version(31, 0)));
			Assert.Equal(22, schema.GetColumnCount("Pps.bullets", Versions.Releases.SurfaceCodeAdded));
			Assert.Equal(9, schema.GetColumnCount("Pps.pill", Versions.Releases.Version30));
			Assert.Equal(int.MaxValue, schema.GetColumnCount("Pps.fts", new Version(20, 0)));
			Assert.Equal(int.MaxValue, schema.GetColumnCount("Pps.other", Versions.Releases.Version30));
		}

		[Fact]
		public void SavedEditsComeBackAfterANewLoadUntilTheDataUtilityClearsThem()
		{
			using(var world = new DataUtilityWorld()) {
				var controller = Controller(world);
				var race = Load(controller).Races.Single(r => r.GetKey() == "AQU:01/02/2026:01");
				race.IsEnabled = false;
				race.Title = "watch the rail";
				race.Horses["Night Owl"].IsContender = true;
				race.Horses["Night Owl"].Remarks = "drew outside";
				race.Horses["Bold Runner"].IsScratched = true;
				// Writes the edits to the database that the next load reads them from.
				new RowFactory().SaveSettings();

				var again = Load(controller).Races.Single(r => r.GetKey() == "AQU:01/02/2026:01");
				Assert.False(again.IsEnabled);
				Assert.Equal("watch the rail", again.Title);
				Assert.True(again.Horses["Night Owl"].IsContender);
				Assert.Equal("drew outside", again.Horses["Night Owl"].Remarks);
				Assert.True(again.Horses["Bold Runner"].IsScratched);
				// Only the edits survive; Quick Study keeps its unscratched state.
				Assert.False(again.Horses["Quick Study"].IsScratched);
				// The three races of the date have rows in the database.
				Assert.Equal(3, DataUtilityWorld.Count(world.PtdDb, "SELECT COUNT(*) FROM Races WHERE date = '2026-01-02'"));

				using(var form = DataUtilityTests.Open(Day)) {
					Assert.Equal("AQU", DataUtilityTests.Field<ComboBox>(form, "cmbTrack").SelectedItem);
					// Clearing AQU removes its races from the database and deletes its race file,
					// while all three runner rows remain.
					DataUtilityTests.Click(form, "btnClear_Click");
				}
				Assert.Equal(0, DataUtilityWorld.Count(world.PtdDb, "SELECT COUNT(*) FROM Races WHERE track = 'AQU'"));
				Assert.Equal(3, DataUtilityWorld.Count(world.PtdDb, "SELECT COUNT(*) FROM Runners"));
				Assert.False(File.Exists(Path.Combine(world.DataDir, Aqu)));
			}
		}

		[Fact]
		public void ArchivingAFolderImportsEveryRaceFile()
		{
			using(var world = new DataUtilityWorld()) {
				Controller(world);
				// Imports every race file in the folder: three races with nine runners, and the
				// file's scratch is kept.
				new ArchiveProcessor().ArchiveDiskDirectory(world.DataDir);
				Assert.Equal(3, DataUtilityWorld.Count(world.PtdDb, "SELECT COUNT(*) FROM Races"));
				Assert.Equal(9, DataUtilityWorld.Count(world.PtdDb, "SELECT COUNT(*) FROM Runners"));
				// The scratch written in the sample file survives the import.
				Assert.Equal(1, DataUtilityWorld.Count(world.PtdDb, "SELECT COUNT(*) FROM Runners WHERE name = 'Late Entry' AND scratched = 1"));
			}
		}
	}
}
