/*
 * Drives the main viewer window in the folders of an ArchiveWorld. The MainWindow fixture sets up
 * registry values, clears the saved login, resets Settings and writes the sample race files with
 * their dates changed to today. Start then creates MainForm, opens files unless it is a first run,
 * shows the window and pumps messages through Loaded. Tests reach private controls and handlers
 * through Views by name. Answering deals with the modal forms that menu clicks open by polling on
 * a timer. Dispose closes the form if one is open and disposes the world, and Settings are reset
 * when a fixture is built, so each test starts from the defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using App.Printing;
using Microsoft.Win32;
using MIROLIX.Common.Comparison;
using MIROLIX.Common.Controls;
using MIROLIX.Common.Types;
using MIROLIX.ElteBex;
using Xunit;
using Settings = MIROLIX.ElteBex.Properties.Settings;

namespace Tests
{
	/// <summary>
	/// The viewer as Launcher starts it, in the folders of an ArchiveWorld with the keys the
	/// installer makes, on the sample race files copied to today's date (the day the window opens
	/// on); the saved preferences start from their defaults.
	/// </summary>
	public sealed class MainWindow : IDisposable
	{
		/// <summary>
		/// Computed once per test run, so the files written and the dates asserted agree even if
		/// the clock passes midnight during the run.
		/// </summary>
		public static readonly DateTime Today = DateTime.Now.Date;
		public readonly ArchiveWorld World = new ArchiveWorld();
		public MainForm Form;

		public MainWindow()
		{
			// The key is created and closed at once, which leaves it in place for the window to
			// find.
			Registry.CurrentUser.CreateSubKey(StringTable.Get(20978)).Close();
			World.Registry.SetValue("Software\\Dart\\DART Timing Professional", "UniqueFingerprint", new byte[0]);
			CredentialStore.ClearCredentials();
			Settings.Default.Reset();
			// As an earlier start leaves it: the upgrade from a previous version has been done.
			Settings.Default.UpgradeUserSettings = false;
			// The underscore pads the two-letter SA code to the four-character width of the file
			// name; the archive-path test relies on this padding.
			RaceFiles(Today, "VAQU", "VSA_");
		}

		/// <summary>The sample files of the named tracks, moved to another day.</summary>
		public void RaceFiles(DateTime date, params string[] tracks)
		{
			foreach(var track in tracks) {
				// The sample's own date appears in slash and dash forms; both are rewritten, so
				// the race data agrees with the file name's date.
				var text = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples", track + "260102.PTD2"))
					.Replace("01/02/2026", date.ToString("MM/dd/yyyy")).Replace("01-02-2026", date.ToString("MM-dd-yyyy"));
				// File names are the track code, the yyMMdd date and the PTD2 extension.
				File.WriteAllText(World.Archive + track + date.ToString("yyMMdd") + ".PTD2", text);
			}
		}

		public MainForm Start()
		{
			Form = new MainForm();
			if(!Form.IsFirstRun) {
				// An empty array opens no extra paths; the window then works from its own date.
				Form.OpenFiles(new string[0]);
			}
			Form.Show();
			// Called before returning, so a test sees the races already listed.
			Loaded();
			return Form;
		}

		/// <summary>Waits for the date's files to be read and handed to the window.</summary>
		public void Loaded()
		{
			Field<Versions>("exportController").OnApplicationClosing();
			// Ten fixed DoEvents passes let the messages queued by the load run. The loop waits on
			// no condition.
			for(int i = 0; i < 10; i++) {
				Application.DoEvents();
			}
		}

		public T Field<T>(string name)
		{
			return Views.Field<T>(Form, name);
		}

		public void Click(string item)
		{
			Field<ToolStripItem>(item).PerformClick();
		}

		/// <summary>
		/// Looked up on every access, so it follows whichever Form is current after a restart.
		/// </summary>
		public RaceListControl Races { get { return Field<RaceListControl>("vlvRaceLines"); } }

		public void Close()
		{
			Form.Close();
			Form.Dispose();
			// Setting Form to null lets Dispose skip a second close, and lets a test call Start
			// again.
			Form = null;
		}

		/// <summary>
		/// Runs an action that opens modal forms, handing each to the answer as it shows; returns
		/// their captions.
		/// </summary>
		public static List<string> Answering(Action act, Action<Form> answer)
		{
			var seen = new List<Form>();
			ExceptionDispatchInfo error = null;
			var timer = new Timer { Interval = 50 };
			timer.Tick += delegate {
				// Only modal, visible forms that have not been handled yet are taken, so the main
				// window and non-modal dialogs are left alone.
				foreach(var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !seen.Contains(f)).ToArray()) {
					seen.Add(form);
					// The answer must close the form or press one of its buttons; otherwise the
					// modal loop never ends and act never returns.
					try { answer(form); }
					catch(Exception e) { error = error ?? ExceptionDispatchInfo.Capture(e); form.Close(); }
				}
			};
			timer.Start();
			// act runs on the UI thread; the modal loop it enters keeps the timer ticking.
			try { act(); }
			finally { timer.Dispose(); }
			if(error != null) error.Throw();
			return seen.Select(f => f.Text).ToList();
		}

		public static void Press(Form form, DialogResult result)
		{
			// The search covers top-level controls and their direct children only. A button
			// matches on its DialogResult or on its text without ampersands, such as "Cancel";
			// First throws if no button matches.
			form.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<Button>()
				.First(b => b.DialogResult == result || b.Text.Replace("&", "") == result.ToString()).PerformClick();
		}

		public void Dispose()
		{
			if(Form != null) {
				Close();
			}
			World.Dispose();
		}
	}

	public class MainWindowTests
	{
		[Fact]
		public void StartRestoresTheSavedWindowAndShowsTheDaysFirstRace()
		{
			using(var window = new MainWindow()) {
				// These settings are changed before Start, so the window reads them as it opens.
				Settings.Default.ShowToolbar = false;
				Settings.Default.RaceListPinned = false;
				Settings.Default.Zoom = 1.5f;
				Settings.Default.MainFormBounds = new System.Drawing.Rectangle(0, 0, 700, 500);
				var form = window.Start();
				Assert.False(window.Field<ToolStrip>("toolStrip").Visible);
				Assert.True(window.Field<StatusStrip>("statusStrip").Visible);
				Assert.True(window.Field<TD.SandDock.DockableWindow>("dwRaceNavigator").Collapsed);
				Assert.Equal(1.5f, window.Field<RaceBoard>("ppView1").Zoom);
				Assert.Equal(new System.Drawing.Size(700, 500), form.Size);
				Assert.Equal(new[] { "File", "Edit", "View", "PP Filters", "Utility", "Help" },
					window.Field<MenuStrip>("mainMenu").Items.Cast<ToolStripItem>().Select(i => i.Text.Replace("&", "")));

				// Listing the first race selects it, and the board's horse layout stops the load
				// there (hidden strings); the info panel and the preview follow the selection.
				var race = window.Races.SelectedItem;
				// A race key is the track, the date in MM/dd/yyyy form and the two-digit race
				// number, joined by colons.
				Assert.Equal("AQU:" + MainWindow.Today.ToString("MM/dd/yyyy") + ":01", race.GetKey());
				Assert.Same(race, window.Field<RaceInfoPanel>("label1").Race);
				Assert.Same(race, window.Field<RacePreviewForm>("racePreviewForm").Race);
			}
		}

		[Fact]
		public void AFirstRunMakesTheFoldersAndNoInstallIsALaunchFault()
		{
			using(var window = new MainWindow()) {
				Directory.Delete(window.World.Export, true);
				// Start runs with the export folder deleted; the next assertion shows that opening
				// the window makes the folder again.
				Assert.True(window.Start().IsFirstRun == false);
				Assert.True(Directory.Exists(window.World.Export));
				window.Close();

				// Removing the Filters subkey is enough to make StartupChecker throw
				// LaunchException.
				using(var filters = Registry.CurrentUser.OpenSubKey(@"Software\VallaLio\ElteBex", true)) {
					filters.DeleteSubKeyTree("Filters");
				}
				Assert.Throws<LaunchException>(() => new StartupChecker().Run());

				// Resetting the preferences after a failed start cleans the folder that is there
				// and passes over the one that is not.
				var config = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ZALVARIX Config Data", "ElteBex"));
				PTDSettings.ResetPtdPreferences();
				Assert.False(Directory.Exists(config.FullName));
			}
		}

		[Fact]
		public void PickingADateLoadsItsRaceFiles()
		{
			using(var window = new MainWindow()) {
				var yesterday = MainWindow.Today.AddDays(-1);
				// Yesterday gets only the SA file, so picking that date should list one race and
				// set the progress maximum to one.
				window.RaceFiles(yesterday, "VSA_");
				window.Start();
				window.Field<DateTimePicker>("dateTimePicker").Value = yesterday;
				window.Loaded();
				Assert.Equal(1, window.Field<ToolStripProgressBar>("statStatusProgressBar").Maximum);
				Assert.Equal(new[] { "SA" }, window.Races.Items.Cast<Race>().Select(r => r.Track.Abbreviation));
				Assert.Equal("Loading races: 100 %", window.Field<ToolStripStatusLabel>("statusLabel").Text);
			}
		}

		[Fact]
		public void ADropIsTakenOnlyWhenEveryFileIsARaceFile()
		{
			using(var window = new MainWindow()) {
				var form = window.Start();
				Assert.True(form.AllowDrop);
				// The first drop has two race files with differently cased extensions and is
				// accepted; the second contains a text file and is refused.
				foreach(var files in new[] { new[] { "a.PTD2", "b.ptd2" }, new[] { "a.PTD2", "notes.txt" } }) {
					var data = new DataObject(DataFormats.FileDrop, files);
					var e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
					Views.Call(form, "OnFileDragEnter", form, e);
					Views.Call(form, "OnFileDragOver", form, e);
					// files[1] tells the two drops apart: Copy for the all-PTD2 drop, None for the
					// other.
					Assert.Equal(files[1] == "b.ptd2" ? DragDropEffects.Copy : DragDropEffects.None, e.Effect);
				}
			}
		}

		[Fact]
		public void ArchiveFilePathsPadATwoLetterTrack()
		{
			using(var window = new MainWindow()) {
				// With the AQU file gone, only the padded SA path should come back.
				File.Delete(window.World.Archive + "VAQU" + MainWindow.Today.ToString("yyMMdd") + ".PTD2");
				window.Start();
				var paths = (string[])typeof(MainForm).GetMethod("GetArchiveFilePaths", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(window.Form, null);
				// The method returns the archive path joined to the file name with a forward
				// slash.
				Assert.Equal(new[] { window.World.Archive + "/VSA_" + MainWindow.Today.ToString("yyMMdd") + ".PTD2" }, paths);
				Assert.True(File.Exists(paths[0]));
			}
		}

		[Fact]
		public void ViewMenuTogglesBarsTimesAndFilters()
		{
			using(var window = new MainWindow()) {
				window.Start();
				window.Click("toolbarMenuItem");
				window.Click("statusBarMenuItem");
				// Each menu item toggles both its setting and the visibility of its bar.
				Assert.False(Settings.Default.ShowToolbar || Settings.Default.ShowStatusBar);
				Assert.False(window.Field<ToolStrip>("toolStrip").Visible || window.Field<StatusStrip>("statusStrip").Visible);

				window.Click("displayTimesInTenthsToolStripMenuItem");
				Assert.Equal(TimesMode.Tenths, HorseListView.DefaultSettings.TimesDisplayMode);
				window.Click("showRaceTimesMenuItem");
				Assert.Equal(RatingsMode.RaceTimes, HorseListView.DefaultSettings.RatingsDisplayMode);

				var board = window.Field<RaceBoard>("ppView1");
				window.Click("ppC2FilterMenuItem_E");
				window.Click("ppJockeyFilterMenuItem_2");
				// Sorting by type name makes the check independent of the order in which the
				// filters were added.
				Assert.Equal(new[] { typeof(RecentDateFilter), typeof(SamePersonFilter) }, board.Settings.Cast<ILineFilter>().Select(f => f.GetType()).OrderBy(t => t.Name));
				window.Click("turnOffAllFiltersMenuItem");
				Assert.Empty(board.Settings.Cast<ILineFilter>());

				// The frame around the board shows whether the board has the focus.
				Views.Call(window.Form, "SetHighlightOnEnter", board, EventArgs.Empty);
				Assert.Equal(System.Drawing.SystemColors.Highlight, window.Field<Panel>("panel4").BackColor);
			}
		}

		[Fact]
		public void TheZoomBoxTakesAPercentageAndFitTogglesBack()
		{
			using(var window = new MainWindow()) {
				window.Start();
				var box = window.Field<ToolStripTextBox>("toolbarZoomTextBox");
				var board = window.Field<RaceBoard>("ppView1");
				// Each text is parsed the way the expected value is built. For example, " 80 % "
				// is trimmed to "80 %", loses the percent sign to become "80 ", parses as 80 and
				// gives a zoom of 0.8.
				foreach(var text in new[] { "150", "150%", " 80 % " }) {
					// The box text is cached before each edit, so ApplyZoomFromTextBox has a value
					// to restore when the new text is not a number.
					Views.Call(window.Form, "CacheZoomBoxText", box, EventArgs.Empty);
					box.Text = text;
					Views.Call(window.Form, "ApplyZoomFromTextBox", box, EventArgs.Empty);
					Assert.Equal(float.Parse(text.Trim().TrimEnd('%')) / 100f, board.Zoom);
				}
				Views.Call(window.Form, "CacheZoomBoxText", box, EventArgs.Empty);
				var shown = box.Text;
				// "big" is not a percentage, so the box returns to its cached text and the zoom
				// stays at 0.8.
				box.Text = "big";
				Views.Call(window.Form, "ApplyZoomFromTextBox", box, EventArgs.Empty);
				Assert.Equal(shown, box.Text);
				Assert.Equal(0.8f, board.Zoom);

				// Fit sets the board to the zoom that fits its width, and keeps it when turned off.
				var fit = window.Field<ToolStripButton>("toolbarFitToWidthButton");
				fit.PerformClick();
				Assert.True(fit.Checked);
				var fitted = board.Zoom;
				// This relies on the window's width giving a fitting zoom other than 80%.
				Assert.NotEqual(0.8f, fitted);
				// Leaving the box unchanged keeps the fit.
				Views.Call(window.Form, "CacheZoomBoxText", box, EventArgs.Empty);
				Views.Call(window.Form, "ApplyZoomFromTextBox", box, EventArgs.Empty);
				Assert.True(fit.Checked);
				Assert.Equal(fitted, board.Zoom);
				fit.PerformClick();
				Assert.False(fit.Checked);
				Assert.Equal(fitted, board.Zoom);
			}
		}

		[Fact]
		public void TurningWorkoutsOffShowsNone()
		{
			using(var window = new MainWindow()) {
				window.Start();
				// Without a race on the board the view is rebuilt without the hidden layout.
				window.Field<RaceBoard>("ppView1").CurrentRace = null;
				window.Click("workoutsMenuItem_Off");
				Assert.Equal(0, HorseListView.DefaultSettings.WorkoutsVisible);
			}
		}

		[Fact]
		public void PrintingTheSelectionsAsksForAPrinter()
		{
			using(var window = new MainWindow()) {
				window.Start();
				PrintDialog dialog = window.Field<PrintDialog>("printDialog");
				string document = null;
				// The print dialog is answered by reading the document name it was given and then
				// pressing Cancel, so nothing is printed.
				var seen = MainWindow.Answering(() => window.Click("menuItem21"), form => {
					document = dialog.Document.DocumentName;
					MainWindow.Press(form, DialogResult.Cancel);
				});
				Assert.Equal(new[] { "Print" }, seen);
				Assert.Equal(string.Format("Selections for Aqueduct Race 1, {0:d}", MainWindow.Today), document);

				// With no race selected there is no current race to print, and all races take
				// the date of the races listed.
				window.Races.SelectedIndex = -1;
				// An empty list means no modal form opened when nothing is selected.
				Assert.Empty(MainWindow.Answering(() => window.Click("printCurrentRaceMenuItem"), form => form.Close()));
				seen = MainWindow.Answering(() => window.Click("printAllRacesMenuItem"), form => {
					document = dialog.Document.DocumentName;
					MainWindow.Press(form, DialogResult.Cancel);
				});
				Assert.Equal(new[] { "Print" }, seen);
				Assert.Equal(string.Format("All Races, {0:d}", MainWindow.Today), document);
			}
		}

		[Fact]
		public void NotesScratchesAndAutomaticScratchesEditTheSelectedRace()
		{
			using(var window = new MainWindow()) {
				window.Start();
				var race = window.Races.SelectedItem;
				window.Field<RaceBoard>("ppView1").CurrentRace = null;

				window.Click("editRaceNotesMenuItem");
				var notes = window.Field<RaceNotesDialog>("raceNotesDialog");
				// The notes dialog is modeless, so Answering would pass over it; the test works on
				// it directly.
				Assert.True(notes.Visible && !notes.Modal);
				Views.Field<TextBox>(notes, "notesEditTB").Text = "watch the rail";
				// A click on the '#' header leaves the rows in the race's order, so a remark
				// reaches the horse of its row.
				var horses = Views.Field<DataGridView>(notes, "horsesDGV");
				for(int i = 0; i < 2; i++) {
					Views.Call(horses, "OnColumnHeaderMouseClick", new DataGridViewCellMouseEventArgs(0, -1, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
				}
				// Column 1 holds the horse's name and column 2 its remark; editing the cell
				// updates that horse in the race.
				var name = (string)horses.Rows[0].Cells[1].Value;
				horses.Rows[0].Cells[2].Value = "fast";
				Assert.Equal("fast", race.Horses[name].Remarks);
				notes.Close();
				// The notes text becomes the race title once the dialog closes.
				Assert.Equal("watch the rail", race.Title);

				MainWindow.Answering(() => window.Click("scratchHorsesMenuItem"), form => {
					// Row 1 in the scratch list is the horse expected to be scratched below.
					Views.Field<CheckedListBox>(form, "horsesListBox").SetItemChecked(1, true);
					MainWindow.Press(form, DialogResult.OK);
				});
				Assert.True(race.Horses["Quick Study"].IsScratched);

				var entries = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "entries");
				Directory.CreateDirectory(entries);
				// The entries file is named for AQU with today's yyyyMMdd date; its line holds a
				// program number and a horse name.
				File.WriteAllText(Path.Combine(entries, "AQU" + MainWindow.Today.ToString("yyyyMMdd") + ".txt"), "1 Night Owl\n");
				try {
					MainWindow.Answering(() => window.Click("automaticScratchesMenuItem"), form => {
						var ok = Views.Field<Button>(form, "btnOk");
						var wait = new Timer { Interval = 50 };
						// OK is enabled only later, so a second timer polls for it and disposes
						// itself before clicking, so the click happens only once.
						wait.Tick += delegate { if(ok.Enabled) { wait.Dispose(); ok.PerformClick(); } };
						wait.Start();
					});
				}
				finally {
					// Deleted in finally, so the entries folder does not outlast the test.
					Directory.Delete(entries, true);
				}
				Assert.True(race.Horses["Night Owl"].IsScratched);
			}
		}

		[Fact]
		public void ExportRunActionAndReimportUseTheFolders()
		{
			using(var window = new MainWindow()) {
				window.Start();
				window.Field<ToolStripMenuItem>("exportAllOpenRacesMenuItem").Enabled = true;
				window.Click("exportAllOpenRacesMenuItem");
				// An export file name is "pill_", the track, an underscore and the yyyyMMdd date
				// with a .dat extension.
				Assert.Contains("pill_AQU_" + MainWindow.Today.ToString("yyyyMMdd") + ".dat", Directory.GetFiles(window.World.Export).Select(Path.GetFileName));

				// The value starts empty, and the run action is expected to fill it with the
				// export folder.
				window.World.Registry.SetValue("Software\\Dart\\DART Timing Professional", "Helper_7z", "");
				MainWindow.Answering(() => window.Click("runPriteRenActionMenuItem"), form => form.Close());
				using(var key = Registry.CurrentUser.OpenSubKey("Software\\Dart\\DART Timing Professional")) {
					Assert.Equal(window.World.Export, key.GetValue("Helper_7z"));
				}

				MainWindow.Answering(() => window.Click("findDataFilesMenuItem"), form => MainWindow.Press(form, DialogResult.Yes));
				// After the search is confirmed with Yes, the database should hold three race
				// rows.
				Assert.Equal(3, DataUtilityWorld.Count(window.World.Registry.PtdDb, "SELECT COUNT(*) FROM Races"));
			}
		}

		[Fact]
		public void OptionsCarryTheFoldersAndTheLogin()
		{
			using(var window = new MainWindow()) {
				window.Start();
				var other = Directory.CreateDirectory(Path.Combine(window.World.Registry.Root, "other")).FullName;
				MainWindow.Answering(() => window.Click("optionsMenuItem"), form => {
					Assert.Equal(window.World.Export, Views.Field<TextBox>(form, "exportDirectoryTextBox").Text);
					Views.Field<TextBox>(form, "exportDirectoryTextBox").Text = other;
					Views.Field<CheckBox>(form, "overrideCredentialsCheckBox").Checked = true;
					// With the override box ticked and no login typed, OK stays disabled until
					// both fields are filled.
					Assert.False(Views.Field<Button>(form, "okButton").Enabled);
					Views.Field<TextBox>(form, "userNameTextBox").Text = "ann";
					Views.Field<MaskedTextBox>(form, "passwordTextBox").Text = "1234";
					MainWindow.Press(form, DialogResult.OK);
				});
				try {
					Assert.Equal(other, PTDSettings.Default.ExportDirectory);
					Assert.Equal(other, window.Field<Versions>("exportController").ExportDirectory);
					Assert.Equal("ann", CredentialStore.UserName);
				}
				finally {
					// Cleared in finally, so the login saved here does not carry over into later
					// tests.
					CredentialStore.ClearCredentials();
				}
			}
		}

		[Fact]
		public void HelpShowsTheUpdateCheckAndAbout()
		{
			using(var window = new MainWindow()) {
				window.Start();
				string about = null;
				// Both clicks run inside one Answering, so the two dialogs' captions are recorded
				// in the order they open.
				var seen = MainWindow.Answering(() => { window.Click("checkUpdatesMenuItem"); window.Click("helpAboutMenuItem"); }, form => {
					if(form is AboutDialog) {
						// The About labels are joined with bars, so their order and content can be
						// checked with a single string.
						about = string.Join("|", form.Controls.OfType<Label>().Select(l => l.Text));
					}
					form.Close();
				});
				Assert.Equal(new[] { "MIROLIX Update Notification", "About ElteBex" }, seen);
				Assert.StartsWith("ElteBex|Version ", about);
				Assert.EndsWith("|VallaLio, Inc", about);
			}
		}

		[Fact]
		public void ClosingSavesTheWindowAndEditsForTheNextStart()
		{
			using(var window = new MainWindow()) {
				window.Start();
				window.Races.SelectedItem.Title = "watch the rail";
				window.Click("toolbarMenuItem");
				window.Field<TD.SandDock.DockableWindow>("dwRaceNavigator").Collapsed = true;
				window.Field<RaceBoard>("ppView1").Zoom = 1.25f;
				// Closing the window writes the zoom and pin state back to Settings.
				window.Close();
				Assert.Equal(1.25f, Settings.Default.Zoom);
				Assert.False(Settings.Default.RaceListPinned);

				// Reload replaces the in-memory values with the saved ones, so the restart reads
				// what was actually stored.
				Settings.Default.Reload();
				window.Start();
				Assert.False(window.Field<ToolStrip>("toolStrip").Visible);
				Assert.True(window.Field<TD.SandDock.DockableWindow>("dwRaceNavigator").Collapsed);
				Assert.Equal(1.25f, window.Field<RaceBoard>("ppView1").Zoom);
				Assert.Equal("watch the rail", window.Races.SelectedItem.Title);
			}
		}
	}
}
