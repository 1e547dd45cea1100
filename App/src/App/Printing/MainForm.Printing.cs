/*
 * Handles printing for the main window: race selections, race notes and race sheets, along with
 * the race list's status text, selection, load progress and menu states. Each print helper builds
 * a PrintDocument with zero margins and attaches it to the shared printDialog. Only when the
 * dialog returns OK does it pass the races to a document class that prints them. Menu handlers
 * build a RaceCollection from the selected, enabled or listed races and a date-based title, then
 * call these helpers. LoadRaces advances a progress bar on each call and re-sorts the list once
 * the bar reaches its maximum.
 */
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
using MIROLIX.Common.Data;
using MIROLIX.Common.Controls;
using MIROLIX.ElteBex.Events;
using MIROLIX.ElteBex.Properties;

namespace App.Printing {
	public partial class MainForm : Form, RaceFiles.IRaceSource, ISynchronizeInvoke {
		#region Printing
		/// <summary>
		/// The dialog edits the same PrintDocument that RacePrinter later receives, so the printer
		/// chosen there is the one used; on Cancel nothing is created or printed.
		/// </summary>
		private void PrintSelections(RaceCollection races, string title, bool byTrack) {
			Application.DoEvents();
			PrintDocument document = new PrintDocument();
			document.DocumentName = title;
			document.DefaultPageSettings.Margins = new Margins(0, 0, 0, 0);
			printDialog.Document = document;

			DialogResult result = printDialog.ShowDialog(this);
			if(result == DialogResult.OK) {
				// Repaints the form where the modal dialog covered it before the print job starts.
				this.Refresh();
				RacePrinter job = new RacePrinter(races, document, byTrack);
				job.Print();
			}
		}

		/// <summary>
		/// Same dialog flow as PrintSelections, but RaceListDocument does the printing.
		/// </summary>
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
		/// Prints race sheets, showing the AppStarting cursor from the start until the dialog is
		/// closed or printing ends, whichever comes later.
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
				// Maps the stored PrintSize setting to a zoom: 1 is Large, -1 is Small and 2 is
				// Largest; any other value, such as 0, keeps Normal.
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
				// The three section flags come from user settings, so the printed sheet's horses,
				// summary and race detail follow the current preferences.
				RaceSheetDocument job =
					new RaceSheetDocument(races, printDialog.Document,
									  ppView1.Factory,
									  ppView1.Settings,
									  printSize) {
										  ShowHorses = Settings.Default.PrintNonContenders,
										  ShowSummary = Settings.Default.PrintSelections,
										  ShowRaceDetail = Settings.Default.PrintRaceNotes
									  };
				job.LoadRaces(races);
				job.Print();
				Application.DoEvents();
			}
			// Reached after both OK and Cancel, so the cursor is restored either way.
			this.Cursor = Cursors.Default;
			Application.DoEvents();
		}
		#endregion

		private void UpdateSelectedRaceDisplay() {
			this.Cursor = Cursors.AppStarting;
			Race race = vlvRaceLines.SelectedItem;

			// With an empty list the status shows the date filter from dateTimePicker; otherwise
			// it shows how many races are listed.
			if(vlvRaceLines.ListedItems.Count == 0) {
				statusLabel.Text = string.Format(StringResources.Lookup("FilteredByDate"), dateTimePicker.Value);
			} else {
				statusLabel.Text = string.Format(StringResources.Lookup("FilteredSomething"), 
					vlvRaceLines.ListedItems.Count);
			}

			// Keeps the previously selected race if it is still listed, otherwise falls back to
			// the first one. For example, a race now at index 3 stays selected at 3, while a race
			// filtered out gives IndexOf -1 and selection 0. An empty list only refreshes the menu
			// states.
			if(vlvRaceLines.ListedItems.Count == 0) {
				UpdateMenuStates(this, EventArgs.Empty);
			} else if(race != null) {
				int raceIndex = vlvRaceLines.ListedItems.IndexOf(race);
				vlvRaceLines.SelectedIndex = raceIndex == -1 ? 0 : raceIndex;
			} else {
				vlvRaceLines.SelectedIndex = 0;
			}
			this.Cursor = Cursors.Default;
		}

		private void RefreshAndAutoExport() {
			// Notes are saved only if the notes dialog's window handle exists.
			if(raceNotesDialog != null) {
				if(raceNotesDialog.IsHandleCreated) {
					raceNotesDialog.SaveNotes();
				}
			}
			if(vlvRaceLines.Items != null) {
				if(vlvRaceLines.Items.Count > 0) {
					// Event logs are updated from the DataSet behind the first item's row; the
					// "as" cast yields null if that DataSet is not a RacingDataSet.
					EventLogUpdater.UpdateEventLogs(vlvRaceLines.Items[0].Row.Table.DataSet as RacingDataSet);
				}
			}
			if(Settings.Default.AutoExport) {
				string[] files = this.GetArchiveFilePaths();
				exportController.Export(files, null);
			}
		}

		internal void SelectRace(RaceFiles.RaceFileHeader selection) {
			// The date is set first, then the race is found in the listed items by the header's
			// track abbreviation.
			dateTimePicker.Value = selection.RaceDate;
			vlvRaceLines.SelectedIndex =
				vlvRaceLines.ListedItems.IndexOf(selection.TrackAbbreviation);
		}

		#region Printing

		private void printAllSelectionsMenuItem_Click(object sender, EventArgs e) {
			Application.DoEvents();
			// A selected race is required even though every listed race is printed, because the
			// title takes its date from the selected race.
			if(vlvRaceLines.SelectedIndex >= 0) {
				RaceCollection coll = GetListedRaces();
				string title = string.Format(Resources.SelectionsForTrackRace,
								 (DateTime)vlvRaceLines.SelectedItem.Date);
				// Grouping by track is used only when the list is sorted by track and race.
				bool byTrack = vlvRaceLines.SortBy == SortColumn.TrackRace;
				PrintSelections(coll, title, byTrack);
			}
		}

		private void printCurrentSelectionsMenuItem_Click(object sender, EventArgs e) {
			if(vlvRaceLines.SelectedIndex >= 0) {
				RaceCollection coll = new RaceCollection();
				coll.AddRace(vlvRaceLines.SelectedItem);
				string title = string.Format(Resources.CurrentTrackSelections,
								 vlvRaceLines.SelectedItem.Track.FullName,
								 vlvRaceLines.SelectedItem.RaceNumber,
								 (DateTime)vlvRaceLines.SelectedItem.Date);
				PrintSelections(coll, title, false);
			}
		}

		private void printSelectedSelectionsMenuItem_Click(object sender, EventArgs e) {
			if(vlvRaceLines.SelectedIndex >= 0) {
				RaceCollection coll = new RaceCollection();
				// Only enabled races among those listed are collected, so the collection can be
				// empty when none is enabled.
				foreach(Race race in vlvRaceLines.ListedItems) {
					if(race.IsEnabled) {
						coll.AddRace(race);
					}
				}
				string title = string.Format(Resources.SelectedFieldsForDate,
								 (DateTime)vlvRaceLines.SelectedItem.Date);
				PrintSelections(coll, title, false);
			}
		}

		#endregion

		public void LoadRaces(RaceFiles.RaceLoadingCompleteEventArgs e) {
			ToolStripProgressBar progressBar = statStatusProgressBar;
			// Each call counts as one step. For example, with Maximum 4 the first call sets Value
			// to 1 and the status shows 25.
			progressBar.Value += 1;
			statStatusProgressBar.Visible = true;
			this.statusLabel.Text = string.Format(Resources.LoadingRatings,
				(float)(100 * statStatusProgressBar.Value) /
				(float)statStatusProgressBar.Maximum);
			Application.DoEvents();

			foreach(Race race in e.LoadedRaces) {
				this.vlvRaceLines.AddRace(race);
			}

			// On the last step the selected race is captured before ApplySort, because sorting can
			// change its position; it is then looked up again in FilteredItems.
			if(statStatusProgressBar.Value == statStatusProgressBar.Maximum) {
				Race selectedRace = this.vlvRaceLines.SelectedItem;
				this.vlvRaceLines.ApplySort();
				if(selectedRace != null) {
					this.vlvRaceLines.SelectedIndex = this.vlvRaceLines.FilteredItems.IndexOf(selectedRace);
				}
				statStatusProgressBar.Visible = false;
				this.statusLabel.Text = string.Format(StringResources.Lookup("FilteredSomething"),
					vlvRaceLines.ListedItems.Count);
				// Previous is enabled past the first listed race, Next before the last one.
				this.tsbPreviousRace.Enabled = vlvRaceLines.SelectedIndex > 0;
				this.tsbNextRace.Enabled = vlvRaceLines.SelectedIndex < vlvRaceLines.ListedItems.Count - 1;
				this.Cursor = Cursors.Default;
				Application.DoEvents();
			}
		}

		#region Progress
		public void ShowSubtaskProgress(int current, int maximum) {
			// SortKey holds the maximum and GroupKey the current position. A position left over
			// from a larger run is reset first, then the current value is clamped; for example,
			// current 7 with maximum 5 stores 5 and hides the form.
			if(progressForm.GroupKey > maximum)
				progressForm.GroupKey = 0;

			progressForm.Text = Resources.SubtaskProgressCaption;
			progressForm.TitleLabel.Text = Resources.SubtaskProgressMessage;
			progressForm.SortKey = maximum;
			progressForm.GroupKey = Math.Min(current, maximum);
			if(current >= maximum)
				progressForm.Hide();
		}

		/// <summary>
		/// Same logic as ShowSubtaskProgress, with the task caption and message.
		/// </summary>
		public void ShowTaskProgress(int current, int maximum) {
			if(progressForm.GroupKey > maximum)
				progressForm.GroupKey = 0;

			progressForm.Text = Resources.TaskProgressCaption;
			progressForm.TitleLabel.Text = Resources.TaskProgressMessage;
			progressForm.SortKey = maximum;
			progressForm.GroupKey = Math.Min(current, maximum);
			if(current >= maximum)
				progressForm.Hide();
		}
		#endregion

		private void fileArchiveUtilityMenuItem_Click(object sender, EventArgs e) {
			Application.DoEvents();
			ArchiveExportWizard utility = new ArchiveExportWizard();
			utility.ShowDialog(this);
		}

		private RowFactory CreateRowFactory() {
			return new RowFactory();
		}

		/// <summary>
		/// Changes the type-level default settings shared by HorseListView, then repaints ppView1
		/// so it shows the new mode.
		/// </summary>
		private void displayTimesInFifthsToolStripMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.TimesDisplayMode = TimesMode.Fifths;
			ppView1.Refresh();
		}

		private void displayTimesInTenthsToolStripMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.TimesDisplayMode = TimesMode.Tenths;
			ppView1.Refresh();
		}

		/// <summary>
		/// The handlers below each pick one ratings mode in the shared defaults and repaint
		/// ppView1.
		/// </summary>
		private void showPaceRatingsMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.RatingsDisplayMode = RatingsMode.HorseRatings;
			ppView1.Refresh();
		}

		private void showRaceTimesMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.RatingsDisplayMode = RatingsMode.RaceTimes;
			ppView1.Refresh();
		}

		private void showRaceInternalsMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.RatingsDisplayMode = RatingsMode.RaceInternals;
			ppView1.Refresh();
		}

		private void showHorseTimesMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.RatingsDisplayMode = RatingsMode.HorseTimes;
			ppView1.Refresh();
		}

		private void showHorseInternalsMenuItem_Click(object sender, EventArgs e) {
			HorseListView.DefaultSettings.RatingsDisplayMode = RatingsMode.HorseInternals;
			ppView1.Refresh();
		}

		private void FocusGrid(object sender, EventArgs e) {
			this.ActiveControl = ppView1;
		}

		#region Automatic scratches

		private void automaticScratchesMenuItem_Click(object sender, EventArgs e) {
			this.Cursor = Cursors.AppStarting;
			Application.DoEvents();
			RaceSelectionForm scratchForm = new RaceSelectionForm();
			// All loaded races are passed to the selection form, not only those currently listed.
			scratchForm.Races = vlvRaceLines.Items;
			DialogResult result = scratchForm.ShowDialog(this);

			// After scratches are applied, the view reloads its race and the selection form's
			// counts are refreshed.
			if(result == DialogResult.OK) {
				ppView1.SetRace();
				ppView1.Refresh();
				selectionsForm.RefreshRaceCounts();

				if(Settings.Default.AutoExport) {
					// RefreshAndAutoExport saves notes, updates event logs and runs its own export
					// with a null second argument; the export that follows passes this form.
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
			if(vlvRaceLines.SelectedIndex >= 0) {
				RaceCollection coll = new RaceCollection();
				coll.AddRace(vlvRaceLines.SelectedItem);
				string title = string.Format("Race Notes for {0} {1} {2}",
								 vlvRaceLines.SelectedItem.Track.FullName,
								 vlvRaceLines.SelectedItem.RaceNumber,
								 (DateTime)vlvRaceLines.SelectedItem.Date);
				PrintRaceNotes(coll, title, false);
			}
		}

		/// <summary>
		/// Same collection of enabled listed races as printSelectedSelectionsMenuItem_Click, but
		/// printed as notes with a literal title.
		/// </summary>
		private void printSelectedNotesMenuItem_Click(object sender, EventArgs e) {
			if(vlvRaceLines.SelectedIndex >= 0) {
				RaceCollection coll = new RaceCollection();
				foreach(Race race in vlvRaceLines.ListedItems) {
					if(race.IsEnabled) {
						coll.AddRace(race);
					}
				}
				string title = string.Format("Race Notes for Selected Tracks at Fields for {0}",
								 (DateTime)vlvRaceLines.SelectedItem.Date);
				PrintRaceNotes(coll, title, false);
			}
		}

		/// <summary>
		/// Prints every listed race's notes, grouped by track only when the list is sorted by track
		/// and race.
		/// </summary>
		private void printAllNotesMenuItem_Click(object sender, EventArgs e) {
			Application.DoEvents();
			if(vlvRaceLines.SelectedIndex >= 0) {
				RaceCollection coll = GetListedRaces();
				string title = string.Format("Race Notes for {0}",
								 (DateTime)vlvRaceLines.SelectedItem.Date);
				bool byTrack = vlvRaceLines.SortBy == SortColumn.TrackRace;
				PrintRaceNotes(coll, title, byTrack);
			}
		}

		/// <summary>
		/// Shows whether the panel's area is active by switching panel4 between the system
		/// highlight and inactive border colours.
		/// </summary>
		private void SetHighlight(bool active) {
			if(active)
				panel4.BackColor = SystemColors.Highlight;
			else
				panel4.BackColor = SystemColors.InactiveBorder;
		}

		private void ClearHighlight(object sender, EventArgs e) { SetHighlight(false); }

		private void SetHighlightOnEnter(object sender, EventArgs e) { SetHighlight(true); }

		private void whatsNewMenuItem_Click(object sender, EventArgs e) {
			Application.DoEvents();
			Process.Start(Resources.WhatsNewUrl);
		}

		/// <summary>
		/// Menu states are recomputed from the current selection, listed count and HasRaceData each
		/// time this handler runs.
		/// </summary>
		private void UpdateRaceMenuItems(object sender, EventArgs e) {
			printCurrentRaceMenuItem.Enabled = vlvRaceLines.SelectedItem != null;
			printAllRacesMenuItem.Enabled = vlvRaceLines.ListedItems.Count > 0;
			printSelectedRacesMenuItem.Enabled = HasRaceData;
		}

		/// <summary>
		/// Runs as the dropdown opens, so the items reflect the list at that moment.
		/// </summary>
		private void printSelectionsMenuItem_DropDownOpening(object sender, EventArgs e) {
			printSelectedSelectionsMenuItem.Enabled = vlvRaceLines.SelectedItem != null;
			printAllSelectionsMenuItem.Enabled = vlvRaceLines.ListedItems.Count > 0;
			printCurrentSelectionsMenuItem.Enabled = HasRaceData;
		}

		private void printNotesMenuItem_DropDownOpening(object sender, EventArgs e) {
			printSelectedNotesMenuItem.Enabled = vlvRaceLines.SelectedItem != null;
			printAllNotesMenuItem.Enabled = vlvRaceLines.ListedItems.Count > 0;
			printCurrentNotesMenuItem.Enabled = HasRaceData;
		}

		private void UpdatePrintMenuItems(object sender, EventArgs e) {
			bool enabled;
			// Chained assignment: menuItem21 gets the selection test, then menuItem24 and enabled
			// take the same value, and menuItem11 copies it. The two lines after it apply the same
			// pattern to the listed count and to HasRaceData.
			this.menuItem24.Enabled = enabled = menuItem21.Enabled = vlvRaceLines.SelectedItem != null;
			menuItem11.Enabled = enabled;
			this.menuItem23.Enabled = enabled = this.printSelectionsMenuItem.Enabled = vlvRaceLines.ListedItems.Count > 0;
			menuItem14.Enabled = enabled;
			this.menuItem25.Enabled = enabled = this.printNotesMenuItem.Enabled = HasRaceData;
			menuItem13.Enabled = enabled;
		}
	}
}
