using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using App.Printing;
using Divelements.WizardFramework;
using ICSharpCode.SharpZipLib.Zip;
using MIROLIX.ElteBex;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The archive, export and result-chart folders of PTDSettings under a temporary folder, in
	/// the registry as the installer writes them (ending in a separator) and in the settings.
	/// </summary>
	public sealed class ArchiveWorld : IDisposable
	{
		public readonly DataUtilityWorld Registry = new DataUtilityWorld();
		public string Archive { get { return Folder("archive"); } }
		public string Export { get { return Folder("export-data"); } }
		public string Charts { get { return Folder("charts"); } }

		public ArchiveWorld()
		{
			// Folder appends a separator, so each registry value ends in one, as the summary above
			// describes.
			Registry.SetValue(MIROLIX.ElteBex.App.MainRegistryKey, "DataDirectory", Archive);
			Registry.SetValue(MIROLIX.ElteBex.Filters.App.FiltersRegistryKey, "FiltersExportDirectory", Export);
			Registry.SetValue(MIROLIX.ElteBex.Filters.App.FiltersRegistryKey, "ResultChartDirectory", Charts);
			PTDSettings.Default.ArchiveDirectory = Archive;
			PTDSettings.Default.ExportDirectory = Export;
			PTDSettings.Default.ResultChartDirectory = Charts;
		}

		string Folder(string name)
		{
			// CreateDirectory returns the existing folder on later calls, so every property read
			// gives the same path. The trailing separator lets Touch join folder and name by plain
			// concatenation.
			return Directory.CreateDirectory(Path.Combine(Registry.Root, name)).FullName + Path.DirectorySeparatorChar;
		}

		public string Touch(string folder, string name)
		{
			// Each file's content is its own name, so a restored file can be checked against its
			// path.
			File.WriteAllText(folder + name, name);
			return folder + name;
		}

		public string Zip { get { return Path.Combine(Registry.Root, "out.zip"); } }

		public void Dispose()
		{
			Registry.Dispose();
		}
	}

	public class ArchiveWizardTests
	{
		static readonly DateTime Day = new DateTime(2026, 1, 2);

		/// <summary>Shows the wizard as MainForm does and runs the steps once it is up.</summary>
		static DialogResult Run(Action<ArchiveExportWizard> steps)
		{
			using(var form = new ArchiveExportWizard()) {
				DownloadTests.Run(form, () => steps(form));
				return form.DialogResult;
			}
		}

		static Wizard Wizard(ArchiveExportWizard form)
		{
			return Views.Field<Wizard>(form, "wizard");
		}

		static Button Button(ArchiveExportWizard form, string text)
		{
			// Single throws when no button, or more than one, has the text, so a renamed wizard
			// button fails the test here.
			return Wizard(form).Controls.OfType<Button>().Single(b => b.Text == text);
		}

		static void Next(ArchiveExportWizard form)
		{
			Button(form, "Next >").PerformClick();
		}

		static string Page(ArchiveExportWizard form)
		{
			return Wizard(form).SelectedPage.Name;
		}

		/// <summary>From the introduction through the date range and sections, ticking the named boxes.</summary>
		static void ToSections(ArchiveExportWizard form, string radio, DateTime first, DateTime last, params string[] boxes)
		{
			// The pages run introduction, action choice, date range, then sections, one Next each.
			Next(form);
			Views.Field<RadioButton>(form, radio).Checked = true;
			Next(form);
			Views.Field<DateTimePicker>(form, "datePickerStart").Value = first;
			Views.Field<DateTimePicker>(form, "datePickerEnd").Value = last;
			Next(form);
			foreach(var box in boxes) {
				Views.Field<CheckBox>(form, box).Checked = true;
			}
		}

		static string Archive(ArchiveWorld world, DateTime first, DateTime last)
		{
			string log = null;
			var result = Run(form => {
				ToSections(form, "radioArchive", first, last, "checkPTDArchives", "checkExportedFiles", "checkResultCharts");
				Next(form);
				Views.Field<TextBox>(form, "textOutputFile").Text = world.Zip;
				Next(form);
				// The Next from the output page starts the work. Only the following Next reaches
				// the finish page, so the log is read after it.
				Assert.Equal("progressPage", Page(form));
				Next(form);
				log = Views.Field<RichTextBox>(form, "outputRecords").Text;
				Assert.Equal("finishPage", Page(form));
				Button(form, "Finish").PerformClick();
			});
			Assert.Equal(DialogResult.OK, result);
			return log;
		}

		static string[] Entries(string zip)
		{
			using(var file = new ZipFile(zip)) {
				// Sorted by name so the comparison does not depend on the zip's entry order.
				return file.Cast<ZipEntry>().Select(e => e.Name).OrderBy(n => n).ToArray();
			}
		}

		[Fact]
		public void ArchiveZipsTheRangesFilesThenDeletesThem()
		{
			using(var world = new ArchiveWorld()) {
				var race = world.Touch(world.Archive, "PTD20260102a.txt");
				var later = world.Touch(world.Archive, "PTD20260105a.txt");
				var export = world.Touch(world.Export, "Export_AQU_20260103.mirolix");
				var chart = world.Touch(world.Charts, "20260102AQU.csv");
				// The range is two days. The export dated the second day is zipped, and the PTD
				// file dated three days past the start stays.
				var log = Archive(world, Day, Day.AddDays(1));
				// Every entry goes under Results with a backslash, whatever folder it came from.
				Assert.Equal(new[] { @"Results\20260102AQU.csv", @"Results\Export_AQU_20260103.mirolix", @"Results\PTD20260102a.txt" }, Entries(world.Zip));
				Assert.False(File.Exists(race) || File.Exists(export) || File.Exists(chart));
				Assert.True(File.Exists(later));
				Assert.Contains("Archiving PTD20260102a.txt... done", log);
				Assert.Contains("Archiving 20260102AQU.csv... done", log);
			}
		}

		[Fact]
		public void CopyDeletesTheRangesFilesLoggingEach()
		{
			using(var world = new ArchiveWorld()) {
				var race = world.Touch(world.Archive, "PTD20260102a.txt");
				var chart = world.Touch(world.Charts, "20260102AQU.csv");
				string log = null;
				Run(form => {
					// Copy has no output page: the Next after the sections goes straight to
					// progress.
					ToSections(form, "radioExportCopy", Day, Day, "checkPTDArchives");
					Next(form);
					Assert.Equal("progressPage", Page(form));
					Next(form);
					log = Views.Field<RichTextBox>(form, "outputRecords").Text;
				});
				Assert.False(File.Exists(race));
				// Only PTD archives are ticked, so the chart stays although its date is in range.
				Assert.True(File.Exists(chart));
				// The delete log names the full path, while the archive log names only the file.
				Assert.Contains("Deleting " + race + "... done", log);
			}
		}

		[Fact]
		public void ExtractPutsEachKnownEntryInItsFolderAndSkipsTheRest()
		{
			using(var world = new ArchiveWorld()) {
				using(var zip = ZipFile.Create(world.Zip)) {
					zip.BeginUpdate();
					// The chart entry sits at the zip root, so entries are routed by name, not by
					// folder. notes.txt matches no known name.
					foreach(var name in new[] { "Results/PTD20260102a.txt", "Results/Export_AQU_20260102.mirolix", "20260102AQU.csv", "Results/notes.txt" }) {
						zip.Add(new StaticDataSource(name), name);
					}
					zip.CommitUpdate();
				}
				Run(form => {
					Next(form);
					Views.Field<RadioButton>(form, "radioExtract").Checked = true;
					Next(form);
					Assert.Equal("extractionArgumentPage", Page(form));
					Views.Field<TextBox>(form, "textExtractionArchiveFile").Text = world.Zip;
					Next(form);
					Next(form);
				});
				// The content proves the entry's bytes were written: each entry holds its own
				// name.
				Assert.Equal("Results/PTD20260102a.txt", File.ReadAllText(world.Archive + "PTD20260102a.txt"));
				Assert.True(File.Exists(world.Export + "Export_AQU_20260102.mirolix"));
				Assert.True(File.Exists(world.Charts + "20260102AQU.csv"));
				Assert.Empty(new[] { world.Archive, world.Export, world.Charts }.SelectMany(d => Directory.GetFiles(d, "notes.txt")));
			}
		}

		[Fact]
		public void NextWaitsForTheChoicesAndBackAndCancelMove()
		{
			using(var world = new ArchiveWorld()) {
				var result = Run(form => {
					ToSections(form, "radioArchive", Day, Day);
					// With no section ticked, Next stays disabled.
					Assert.False(Button(form, "Next >").Enabled);
					Views.Field<CheckBox>(form, "checkResultCharts").Checked = true;
					Next(form);
					Assert.Equal("outputPage", Page(form));
					// Next stays disabled while the output file's folder does not exist. Once the
					// folder exists, a file not yet made is accepted.
					Views.Field<TextBox>(form, "textOutputFile").Text = Path.Combine(world.Registry.Root, "missing", "out.zip");
					Assert.False(Button(form, "Next >").Enabled);
					Views.Field<TextBox>(form, "textOutputFile").Text = world.Zip;
					Assert.True(Button(form, "Next >").Enabled);
					// Back from the output page returns to the sections. Two more Backs reach the
					// action choice.
					Button(form, "< Back").PerformClick();
					Assert.Equal("sectionsPage", Page(form));
					Button(form, "< Back").PerformClick();
					Button(form, "< Back").PerformClick();
					Views.Field<RadioButton>(form, "radioExtract").Checked = true;
					Next(form);
					Views.Field<TextBox>(form, "textExtractionArchiveFile").Text = Path.Combine(world.Registry.Root, "missing", "in.zip");
					Assert.False(Button(form, "Next >").Enabled);
					// the folder is there, the archive is not
					Views.Field<TextBox>(form, "textExtractionArchiveFile").Text = Path.Combine(world.Registry.Root, "in.zip");
					Assert.False(Button(form, "Next >").Enabled);
					// An empty file is enough to enable Next. Its contents are not read before
					// leaving the page.
					File.WriteAllBytes(world.Zip, new byte[0]);
					Views.Field<TextBox>(form, "textExtractionArchiveFile").Text = world.Zip;
					Next(form);
					Button(form, "< Back").PerformClick();
					Assert.Equal("extractionArgumentPage", Page(form));
					Button(form, "Cancel").PerformClick();
				});
				Assert.Equal(DialogResult.Cancel, result);
			}
		}

		[Fact]
		public void AnArchiveExtractsBackToTheFoldersItCameFrom()
		{
			using(var world = new ArchiveWorld()) {
				var files = new[] {
					world.Touch(world.Archive, "PTD20260102a.txt"),
					world.Touch(world.Export, "Export_AQU_20260102.mirolix"),
					world.Touch(world.Charts, "20260103AQU.csv"),
				};
				// The second run adds to the same zip rather than replacing it.
				Archive(world, Day, Day);
				Archive(world, Day.AddDays(1), Day.AddDays(1));
				// Two entries come from the first day's PTD and export files, and one from the
				// chart dated the next day.
				Assert.Equal(3, Entries(world.Zip).Length);
				Assert.False(files.Any(File.Exists));
				Run(form => {
					Next(form);
					Views.Field<RadioButton>(form, "radioExtract").Checked = true;
					Next(form);
					Views.Field<TextBox>(form, "textExtractionArchiveFile").Text = world.Zip;
					Next(form);
					Next(form);
				});
				foreach(var file in files) {
					// Touch wrote each file's name as its content, so matching text shows the file
					// went back to its own folder.
					Assert.Equal(Path.GetFileName(file), File.ReadAllText(file));
				}
			}
		}

		/// <summary>An entry's content, its own name.</summary>
		class StaticDataSource : IStaticDataSource
		{
			readonly string text;
			public StaticDataSource(string text) { this.text = text; }
			/// <summary>
			/// Returns a new stream on each call, so the library can read the source more than
			/// once.
			/// </summary>
			public Stream GetSource() { return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(text)); }
		}
	}
}
