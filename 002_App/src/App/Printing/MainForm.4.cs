using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Resources;
using System.Data.SQLite;
using System.Xml.Serialization;
using System.Diagnostics;

using MIROLIX.Common;
using MIROLIX.Common.Types;
using MIROLIX.Common.Interfaces;
using MIROLIX.Common.Data;
using MIROLIX.Common.Controls;
using MIROLIX.ElteBex.Events;
using MIROLIX.ElteBex.Properties;

namespace App.Printing {
	public partial class MainForm : Form, RaceFiles.IRaceSource, ISynchronizeInvoke {
		#region Printing
		/// <summary>
		/// Shows the print dialog and prints only when the user confirms; a cancelled dialog prints
		/// nothing. Margins are zeroed so the printer class controls the whole page layout.
		/// </summary>
		private void PrintSelections(RaceCollection races, string title, bool byTrack) {
			Application.DoEvents();
			PrintDocument document = new PrintDocument();
			document.DocumentName = title;
			document.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
			printDialog.Document = document;

			DialogResult result = printDialog.ShowDialog(this);
			if(result == DialogResult.OK) {
				// Repaints the form so the area under the closed dialog is redrawn before the
				// print job holds the UI thread.
				this.Refresh();
				RacePrinter job = new RacePrinter(races, document, byTrack);
				job.Print();
			}
		}

		private void PrintRaceNotes(RaceCollection races, string title, bool byTrack) {
			Application.DoEvents();
			PrintDocument document = new PrintDocument();
			document.DocumentName = title;
			document.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
			printDialog.Document = document;

			DialogResult result = printDialog.ShowDialog(this);
			if(result == DialogResult.OK) {
				this.Refresh();
				RaceListDocument job = new RaceListDocument(races, document, byTrack);
				job.Print();
			}
		}

		/// <summary>
		/// Prints full race sheets, with the sections chosen by the print settings. The wait cursor
		/// is reset after the dialog whether or not the user printed.
		/// </summary>
		private void PrintNonContenders(RaceCollection races, string title) {
			this.Cursor = Cursors.AppStarting;
			Application.DoEvents();
			PrintDocument document = new PrintDocument();
			document.DocumentName = title;
			document.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
			printDialog.Document = document;

			DialogResult result = printDialog.ShowDialog(this);
			if(result == DialogResult.OK) {
				Application.DoEvents();
				PrintZoom printSize = PrintZoom.Normal;
				// Maps the stored PrintSize setting to a zoom: 1 is Large, 2 is Largest, -1 is
				// Small; any other value, including 0, keeps Normal.
				switch(Settings.Default.PrintSize) {
					case 1:
						printSize = PrintZoom.Large;
						break;
					case -1:
						printSize = PrintZoom.Small;
						break;
					case 2:
						printSize = PrintZoom.Largest;
						break;
				}

				this.Refresh();
				// The grid's non-contender and scratched checks are passed in so the sheet
				// reflects the marks currently shown in the grid.
				RaceSheetDocument job =
					new RaceSheetDocument(races, printDialog.Document,
									  raceGrid.IsNonContender,
									  raceGrid.IsScratched,
									  printSize) {
										  ShowHorses = Settings.Default.PrintNonContenders,
										  ShowSummary = Settings.Default.PrintSelections,
										  ShowRaceDetail = Settings.Default.PrintRaceNotes
									  };
				job.LoadRaces(races);
				job.Print();
				Application.DoEvents();
			}
			this.Cursor = Cursors.Default;
			Application.DoEvents();
		}
		#endregion

		/// <summary>
		/// Rewrites the filter caption and keeps a valid selection: the previous race is reselected
		/// if it is still listed, otherwise the first listed race is selected.
		/// </summary>
		private void UpdateSelectedRaceDisplay() {
			this.Cursor = Cursors.AppStarting;
			Race race = races.SelectedItem;

			if(races.ListedItems.Count == 0) {
				lblraceTrackDate.Text = string.Format(StringResources.Lookup("FilteredByDate"), dateTimePicker.Value);
			} else {
				lblraceTrackDate.Text = string.Format(StringResources.Lookup("FilteredSomething"), 
					races.ListedItems.Count);
			}

			// With nothing listed no index is set, only the menu states are refreshed, since index
			// 0 would not exist.
			if(races.ListedItems.Count == 0) {
				UpdateMenuStates(this, EventArgs.Empty);
			} else if(race != null) {
				int raceIndex = races.ListedItems.IndexOf(race);
				// IndexOf returns -1 when the old selection has been filtered out, so selection
				// falls back to the first race.
				races.SelectedIndex = raceIndex == -1 ? 0 : raceIndex;
			} else {
				races.SelectedIndex = 0;
			}
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// The toggle is refreshed only once its window handle exists, since updating it before
		/// then would touch an uncreated control.
		/// </summary>
		private void RefreshAndAutoExport() {
			if(exportToggle != null) {
				if(exportToggle.IsHandleCreated) {
					exportToggle.UpdateState();
				}
			}
			if(races.Items != null) {
				if(races.Items.Count > 0) {
					// Every race row shares one dataset, so the first race's table is enough to
					// reach it; the count check avoids indexing an empty list.
					EventLogUpdater.UpdateEventLogs(races.Items[0].Row.Table.DataSet as RacingDataSet);
				}
			}
			if(Settings.Default.AutoExport) {
				string[] files = this.GetArchiveFilePaths();
				exportController.Export(files, null);
			}
		}

		/// <summary>
		/// The date is set first so the listed races reflect that day before the track is looked
		/// up; a track not listed gives index -1.
		/// </summary>
		internal void SelectRace(RaceFiles.RaceFileHeader selection) {
			dateTimePicker.Value = selection.RaceDate;
			races.SelectedIndex =
				races.ListedItems.IndexOf(selection.TrackAbbreviation);
		}

		#region Printing

		private void printAllSelectionsMenuItem_Click(object sender, EventArgs e) {
			Application.DoEvents();
			// Nothing is printed when no race is selected, since the title needs the selected
			// race's date.
			if(races.SelectedIndex >= 0) {
				RaceCollection coll = GetListedRaces();
				string title = string.Format(Resources.SelectionsForTrackRace,
								 (DateTime)races.SelectedItem.Date);
				// Grouping by track is used only when the list is sorted by track and race.
				bool byTrack = races.SortColumn == SortColumn.TrackRace;
				PrintSelections(coll, title, byTrack);
			}
		}

		private void printCurrentSelectionsMenuItem_Click(object sender, EventArgs e) {
			if(races.SelectedIndex >= 0) {
				RaceCollection coll = new RaceCollection();
				coll.AddRace(races.SelectedItem);
				string title = string.Format(Resources.CurrentTrackSelections,
								 races.SelectedItem.Track.FullName,
								 races.SelectedItem.RaceNumber,
								 (DateTime)races.SelectedItem.Date);
				PrintSelections(coll, title, false);
			}
		}

		/// <summary>
		/// Prints only the races marked enabled among those listed; the selection is needed just
		/// for the title date.
		/// </summary>
		private void printSelectedSelectionsMenuItem_Click(object sender, EventArgs e) {
			if(races.SelectedIndex >= 0) {
				RaceCollection coll = new RaceCollection();
				foreach(Race race in races.ListedItems) {
					if(race.IsEnabled) {
						coll.AddRace(race);
					}
				}
				string title = string.Format(Resources.SelectedFieldsForDate,
								 (DateTime)races.SelectedItem.Date);
				PrintSelections(coll, title, false);
			}
		}

		#endregion

		/// <summary>
		/// Called once per completed load batch: each call advances the progress bar by one, so the
		/// bar's Maximum must already equal the number of batches expected, or the final branch
		/// never runs.
		/// </summary>
		public void LoadRaces(RaceFiles.RaceLoadingCompleteEventArgs e) {
			ToolStripProgressBar progressBar = tsspbProgress;
			progressBar.Value += 1;
			tsspbProgress.Visible = true;
			// The percentage comes from the bar itself, e.g. Value 3 of Maximum 8 gives 37.5; the
			// float casts keep it from truncating to 37 by integer division.
			this.lblraceTrackDate.Text = string.Format(Resources.LoadingRatings,
				(float)(100 * tsspbProgress.Value) /
				(float)tsspbProgress.Maximum);
			// Pumps the message queue so the label and bar repaint before the batch's races are
			// added.
			Application.DoEvents();

			foreach(Race race in e.LoadedRaces) {
				this.races.AddRace(race);
			}

			// Finishing work runs only when the last batch arrives; until then races stay in
			// arrival order and unsorted.
			if(tsspbProgress.Value == tsspbProgress.Maximum) {
				// The selection is captured before sorting because sorting reorders the list, and
				// it is restored by object, not by its old index.
				Race selectedRace = this.races.SelectedItem;
				this.races.SortCurrentColumn();
				if(selectedRace != null) {
					this.races.SelectedIndex = this.races.FilteredItems.IndexOf(selectedRace);
				}
				tsspbProgress.Visible = false;
				this.lblraceTrackDate.Text = string.Format(StringResources.Lookup("FilteredSomething"),
					races.ListedItems.Count);
				// Both buttons share one condition, enabled only while the selection is not the
				// last listed race.
				this.tsbPrevious.Enabled = this.tsbNext.Enabled = races.SelectedIndex < races.ListedItems.Count - 1;
				this.Cursor = Cursors.Default;
				Application.DoEvents();
			}
		}

		#region Progress
		/// <summary>
		/// Resets the value first when it exceeds the new maximum, so setting a smaller maximum
		/// does not leave the value out of range. Current is clamped to maximum, and the form hides
		/// once the subtask is complete.
		/// </summary>
		public void ShowSubtaskProgress(int current, int maximum) {
			if(progressForm.ProgressValue > maximum)
				progressForm.ProgressValue = 0;

			progressForm.Text = Resources.SubtaskProgressCaption;
			progressForm.MessageLabel.Text = Resources.SubtaskProgressMessage;
			progressForm.ProgressMaximum = maximum;
			progressForm.ProgressValue = Math.Min(current, maximum);
			if(current >= maximum)
				progressForm.Hide();
		}

		/// <summary>
		/// Same rules as subtask progress, with the overall task captions.
		/// </summary>
		public void ShowTaskProgress(int current, int maximum) {
			if(progressForm.ProgressValue > maximum)
				progressForm.ProgressValue = 0;

			progressForm.Text = Resources.TaskProgressCaption;
			progressForm.MessageLabel.Text = Resources.TaskProgressMessage;
			progressForm.ProgressMaximum = maximum;
			progressForm.ProgressValue = Math.Min(current, maximum);
			if(current >= maximum)
				progressForm.Hide();
		}
		#endregion

		private void fileArchiveUtilityMenuItem_Click(object sender, EventArgs e) {
			Application.DoEvents();
			ArchiveExportWizard utility = new ArchiveExportWizard();
			DialogResult result = utility.ShowDialog(this);
		}

		private RowFactory CreateSettingsForm() {
			return new RowFactory();
		}

		private void displayTimesInFifthsToolStripMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.TimesDisplayMode = TimesMode.Fifths;
			raceGrid.Refresh();
		}

		private void displayTimesInTenthsToolStripMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.TimesDisplayMode = TimesMode.Tenths;
			raceGrid.Refresh();
		}

		private void showPaceRatingsMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.RatingsDisplayMode = RatingsMode.HorseRatings;
			raceGrid.Refresh();
		}

		private void showRaceTimesMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.RatingsDisplayMode = RatingsMode.RaceTimes;
			raceGrid.Refresh();
		}

		private void showRaceInternalsMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.RatingsDisplayMode = RatingsMode.RaceInternals;
			raceGrid.Refresh();
		}

		private void showHorseTimesMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.RatingsDisplayMode = RatingsMode.HorseTimes;
			raceGrid.Refresh();
		}

		private void showHorseInternalsMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.RatingsDisplayMode = RatingsMode.HorseInternals;
			raceGrid.Refresh();
		}

		private void FocusGrid(object sender, EventArgs e) {
			this.ActiveControl = raceGrid;
		}

		#region Automatic scratches

		/// <summary>
		/// After scratches are confirmed the grid is resorted and the summary recalculated so
		/// scratched horses show correctly before export.
		/// </summary>
		private void automaticScratchesMenuItem_Click(object sender, EventArgs e) {
			this.Cursor = Cursors.AppStarting;
			Application.DoEvents();
			RaceSelectionForm scratchForm = new RaceSelectionForm();
			scratchForm.Races = races.Items;
			DialogResult result = scratchForm.ShowDialog(this);

			if(result == DialogResult.OK) {
				raceGrid.Sort();
				raceGrid.Refresh();
				summaryGrid.UpdateGrid();

				if(Settings.Default.AutoExport) {
					// Export runs twice here: once inside RefreshAndAutoExport without a progress
					// target, and once more with this form as its target.
					this.RefreshAndAutoExport();
					string[] files = this.GetArchiveFilePaths();
					exportController.Export(files, this);
				}
			}
			this.Cursor = Cursors.Default;
			Application.DoEvents();
		}

		#endregion

		private void printCurrentNotesMenuItem_Click(object sender, EventArgs e) {
			if(races.SelectedIndex >= 0) {
				RaceCollection coll = new RaceCollection();
				coll.AddRace(races.SelectedItem);
				string title = string.Format("Race Notes for {0} {1} {2}",
								 races.SelectedItem.Track.FullName,
								 races.SelectedItem.RaceNumber,
								 (DateTime)races.SelectedItem.Date);
				PrintRaceNotes(coll, title, false);
			}
		}

		private void printSelectedNotesMenuItem_Click(object sender, EventArgs e) {
			if(races.SelectedIndex >= 0) {
				RaceCollection coll = new RaceCollection();
				foreach(Race race in races.ListedItems) {
					if(race.IsEnabled) {
						coll.AddRace(race);
					}
				}
				string title = string.Format("Race Notes for Selected Tracks at Fields for {0}",
								 (DateTime)races.SelectedItem.Date);
				PrintRaceNotes(coll, title, false);
			}
		}

		private void printAllNotesMenuItem_Click(object sender, EventArgs e) {
			Application.DoEvents();
			if(races.SelectedIndex >= 0) {
				RaceCollection coll = GetListedRaces();
				string title = string.Format("Race Notes for {0}",
								 (DateTime)races.SelectedItem.Date);
				bool byTrack = races.SortColumn == SortColumn.TrackRace;
				PrintRaceNotes(coll, title, byTrack);
			}
		}

		private void SetHighlight(bool active) {
			if(active)
				panel1.BackColor = SystemColors.Highlight;
			else
				panel1.BackColor = SystemColors.InactiveBorder;
		}

		private void ClearHighlight(object sender, EventArgs e) { SetHighlight(false); }

		private void SetHighlightOnEnter(object sender, EventArgs e) { SetHighlight(true); }

		private void whatsNewMenuItem_Click(object sender, EventArgs e) {
			Application.DoEvents();
			var process = Process.Start(Resources.WhatsNewUrl);
		}

		private void UpdateRaceMenuItems(object sender, EventArgs e) {
			currentRaceMenuItem.Enabled = races.SelectedItem != null;
			allRacesMenuItem.Enabled = races.ListedItems.Count > 0;
			raceCardMenuItem.Enabled = HasRaceData;
		}

		private void printSelectionsMenuItem_DropDownOpening(object sender, EventArgs e) {
			printSelectedSelectionsMenuItem.Enabled = races.SelectedItem != null;
			printAllSelectionsMenuItem.Enabled = races.ListedItems.Count > 0;
			printTraditionalCardMenuItem.Enabled = HasRaceData;
		}

		private void printNotesMenuItem_DropDownOpening(object sender, EventArgs e) {
			printSelectedNotesMenuItem.Enabled = races.SelectedItem != null;
			printAllNotesMenuItem.Enabled = races.ListedItems.Count > 0;
			uploadRaceNotesMenuItem.Enabled = HasRaceData;
		}

		/// <summary>
		/// Chained assignments set several items from one condition each: selection present, races
		/// listed, and race data loaded.
		/// </summary>
		private void UpdatePrintMenuItems(object sender, EventArgs e) {
			ToolStripMenuItem m = uploadRaceCardMenuItem;
			bool enabled;
			this.downloadRaceResultsMenuItem.Enabled = enabled = viewPriteRensMenuItem.Enabled = races.SelectedItem != null;
			m.Enabled = enabled;
			ToolStripMenuItem m2 = printCardMenuItem;
			this.printAllSelectionsButton.Enabled = enabled = this.printSelectionsMenuItem.Enabled = races.ListedItems.Count > 0;
			m2.Enabled = enabled;
			ToolStripMenuItem m3 = uploadNotesMenuItem;
			this.printAllNotesButton.Enabled = enabled = this.printNotesMenuItem.Enabled = HasRaceData;
			m3.Enabled = enabled;
		}
	}
}
