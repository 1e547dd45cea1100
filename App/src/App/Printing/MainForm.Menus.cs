/*
 * Menu and toolbar handlers for the main form. On load, the window is restored from saved
 * settings. Other handlers export or print the races in vlvRaceLines, and switch view options kept
 * in Settings.Default and HorseListView.DefaultSettings, refreshing ppView1 afterwards. Still
 * others run the download, import, options and about dialogs, and read the zoom text box. Most
 * handlers act on the race list's current selection. Each DropDownOpened handler sets its menu's
 * Enabled and Checked states just before the menu shows, and CacheZoomBoxText must run before
 * ApplyZoomFromTextBox so that a change can be detected or undone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;
using TD.SandDock;
using MIROLIX.Common.Controls;
using MIROLIX.Common.Comparison;
using MIROLIX.Common.Types;
using MIROLIX.ElteBex;
using MIROLIX.ElteBex.Properties;
using RemoteTrack = App.Printing.TrackCatalog.RemoteTrack;

namespace App.Printing {
  public partial class MainForm : Form, RaceFiles.IRaceSource, ISynchronizeInvoke {
    // Load Event Handler

    private void LoadWindowState(object sender, EventArgs e) {
      // The saved bounds come from the last session. Screen.FromPoint returns the nearest screen
      // even for a point outside every screen, so the Contains test is what catches a saved
      // location that is now off-screen, and it moves the window to the origin.
      Rectangle bounds = MIROLIX.ElteBex.Properties.Settings.Default.MainFormBounds;
      Screen screen = Screen.FromPoint(bounds.Location);
      if (screen == null || !screen.Bounds.Contains(bounds.Location)) {
        bounds.Location = Point.Empty;
      }
      // A zero width or height means there is no usable saved size. Both are then replaced by the
      // primary working area, so a saved 0 x 600 becomes the full working area.
      if (bounds.Width == 0 || bounds.Height == 0) {
        bounds.Width = Screen.PrimaryScreen.WorkingArea.Width;
        bounds.Height = Screen.PrimaryScreen.WorkingArea.Height;
      }
      Location = bounds.Location;
      // When maximized, the saved size is not applied; only the location set above is.
      if (MIROLIX.ElteBex.Properties.Settings.Default.MainFormMaximized) {
        WindowState = FormWindowState.Maximized;
      } else {
        Width = bounds.Width;
        Height = bounds.Height;
      }

      InitializePPFilterMenuItems();

      if (MIROLIX.ElteBex.Properties.Settings.Default.ShowToolbar == false) {
        toolStrip.Visible = false;
      }
      if (MIROLIX.ElteBex.Properties.Settings.Default.ShowStatusBar == false) {
        statusStrip.Visible = false;
      }

      // A stored zoom of 0 selects fit-to-width mode; any other value is passed to ApplyPercentage
      // as it is.
      if (MIROLIX.ElteBex.Properties.Settings.Default.Zoom == 0) {
        ToggleFitToWidth(this, EventArgs.Empty);
      }
      else {
        ApplyPercentage(MIROLIX.ElteBex.Properties.Settings.Default.Zoom);
      }

      dwRaceNavigator.Collapsed = !MIROLIX.ElteBex.Properties.Settings.Default.RaceListPinned;

      // Focus goes to the pp view when races are listed, otherwise to the navigator if it is open;
      // with neither, the form's default focus is kept.
      if (vlvRaceLines.ListedItems.Count > 0) {
        this.ActiveControl = ppView1;
      }
      else if (dwRaceNavigator.IsOpen) {
        this.ActiveControl = dwRaceNavigator;
      }

      if (RegistryFlags.IsEnabled) {
        CheckForUpdates(true);
      }
    }

    // Export Event Handler

    private void exitMenuItem_Click(object sender, EventArgs e) {
      // Close shuts this form, and Application.Exit then ends the message loop for every form
      // still open, such as selectionsForm.
      Close();
      System.Windows.Forms.Application.Exit();
    }

    private void exportAllOpenRacesMenuItem_Click(object sender, EventArgs e) {
      // DoEvents lets pending paint messages run, so the closed menu is redrawn before the longer
      // work starts; the other handlers use it the same way.
      System.Windows.Forms.Application.DoEvents();
      RefreshAndAutoExport();
      progressForm.Text = Resources.ExportProgressDialog;
      progressForm.TitleLabel.Text = Resources.DetailLabelComplete;

      // This gives one archive path per distinct track among the listed races.
      string[] files = GetArchiveFilePaths();
      exportController.ExportData(files, this);
      progressForm.Hide();
    }

    private string[] GetArchiveFilePaths() {
      // The dictionary only records tracks already seen, so the first race met for each track sets
      // the date in that track's filename. Example: three races at two tracks give two paths, each
      // dated from the first race of its track in Items order.
      Dictionary<Track, string> map = new Dictionary<Track, string>();
      List<string> filesList = new List<string>();

      foreach (Race race in vlvRaceLines.Items) {
        if (!map.ContainsKey(race.Track)) {
          string abbrev = race.Track.Abbreviation;
          // Two-letter abbreviations go through an extra format before the filename is built;
          // other lengths are used as they are.
          if (abbrev.Length == 2) {
            abbrev = String.Format(Resources.ReportFilename_TwoLetterTrackFormat, abbrev);
          }
          string filename = String.Format(Resources.ReportFileNameFormat,
            PTDSettings.Default.ArchiveDirectory, abbrev, race.Date);
          map[race.Track] = filename;
          filesList.Add(filename);
        }
      }

      return filesList.ToArray();
    }

    // File Event Handler

    private void fileMenuItem_DropDownOpened(object sender, EventArgs e) {
      // Both items are enabled only when Items is non-null and holds at least one race.
      exportAllOpenRacesMenuItem.Enabled = printMenuItem.Enabled = vlvRaceLines.Items != null && vlvRaceLines.Items.Count > 0;
    }

    private void importRaceCardMenuItem_Click(object sender, EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
      exportAllSingleRaceDialog.InitialDirectory = PTDSettings.Default.ArchiveDirectory;
      if (DialogResult.OK == exportAllSingleRaceDialog.ShowDialog(this)) {
        // Every chosen file is imported, but only the first one is loaded into the view.
        ImportFiles(exportAllSingleRaceDialog.FileNames);
        LoadRaceFile(exportAllSingleRaceDialog.FileNames[0]);
      }
    }

    private void printCurrentRaceMenuItem_Click(object sender, EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
      Race race = vlvRaceLines.SelectedItem;
      // A selected race is required here. With no selection there is no current race to print.
      if (race == null) {
        return;
      }
      string reportName = String.Format(Resources.PriteRenFirstRacePrintTitle, race.Track.FullName, race.RaceNumber, race.Date);
      RaceCollection reportRaces = new RaceCollection();
      reportRaces.Add(race);
      PrintNonContenders(reportRaces, reportName);
    }

    private void printSelectedRacesMenuItem_Click(object sender, EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
      Race race = vlvRaceLines.SelectedItem ?? vlvRaceLines.ListedItems[0];
      // The selected race, or with none the first listed one, only supplies the date for the
      // title. The printed set is every listed race that is enabled.
      string reportName = String.Format(Resources.BestBetsPrintTitle, race.Date);
      RaceCollection races = GetListedRaces();
      RaceCollection reportRaces = new RaceCollection();
      // Disabled races are left out, so the collection can reach PrintNonContenders empty when no
      // listed race is enabled.
      foreach (Race r in races) {
        if (r.IsEnabled) {
          reportRaces.Add(r);
        }
      }
      PrintNonContenders(reportRaces, reportName);
    }

    private void printAllRacesMenuItem_Click(object sender, EventArgs e) {
      // Like the other print handlers, this takes the title date from the selected race, or with
      // none from the first listed one; all listed races are printed.
      Race race = vlvRaceLines.SelectedItem ?? vlvRaceLines.ListedItems[0];
      string reportName = String.Format(Resources.PriteRenCardsPrintTitle, race.Date);
      RaceCollection reportRaces = GetListedRaces();
      PrintNonContenders(reportRaces, reportName);
    }

    // Picks Event Handler

    private void UpdateMenuEnabledState(object sender, EventArgs e) {
      // Race notes and scratches need a selected race; PTD selections need only HasRaceData.
      editRaceNotesMenuItem.Enabled = toolbarRaceNotes.Enabled =
        vlvRaceLines.SelectedItem != null;
      ptdSelectionsMenuItem.Enabled = toolbarPTDSelections.Enabled = HasRaceData;
      scratchHorsesMenuItem.Enabled = vlvRaceLines.SelectedItem != null;
    }

    private void editRaceNotesMenuItem_Click(object sender, EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
      // The dialog is reused while its window handle exists; once it has been closed and its
      // handle is gone, a new dialog is made. Show is modeless, so the list refresh below runs at
      // once, not after the dialog closes.
      if (raceNotesDialog == null || !raceNotesDialog.IsHandleCreated) {
        raceNotesDialog = new RaceNotesDialog();
      }
      raceNotesDialog.CurrentRace = vlvRaceLines.SelectedItem;
      raceNotesDialog.Show(this);
      vlvRaceLines.Refresh();
    }

    private void editToolStripMenuItem_DropDownOpened(object sender, EventArgs e) {
      // Both items are enabled whenever any race is selected; the click handlers do their own
      // bounds checks.
      previousRaceMenuItem.Enabled = nextRaceMenuItem.Enabled =
        vlvRaceLines.SelectedIndex >= 0;
    }

    private void scratchHorsesMenuItem_Click(object sender, EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
      // With no selected race the dialog still opens, with its Race left unset.
      ScratchHorsesDialog dlg = new ScratchHorsesDialog();
      Race race = vlvRaceLines.SelectedItem;
      if (race != null) {
        dlg.Race = race;
      }
      if (DialogResult.OK == dlg.ShowDialog(this)) {
        // Only on OK is the view rebuilt with SetRace, repainted, and the selection counts
        // recounted.
        ppView1.SetRace();
        ppView1.Refresh();
        selectionsForm.RefreshRaceCounts();
      }
    }

    // View Event Handler

    private void toolbarMenuItem_Click(object sender, EventArgs e) {
      // The setting is flipped first and the strip's visibility then follows it, so the two stay
      // in step.
      MIROLIX.ElteBex.Properties.Settings.Default.ShowToolbar = !MIROLIX.ElteBex.Properties.Settings.Default.ShowToolbar;
      toolStrip.Visible = MIROLIX.ElteBex.Properties.Settings.Default.ShowToolbar;
    }

    private void statusBarMenuItem_Click(object sender, EventArgs e) {
      MIROLIX.ElteBex.Properties.Settings.Default.ShowStatusBar = !MIROLIX.ElteBex.Properties.Settings.Default.ShowStatusBar;
      statusStrip.Visible = MIROLIX.ElteBex.Properties.Settings.Default.ShowStatusBar;
    }

    private void viewMenuItem_DropDownOpened(object sender, EventArgs e) {
      // Check marks are read again from the live state each time the menu opens. Each ratings item
      // is checked only when its mode is the current RatingsDisplayMode, so at most one of them is
      // checked.
      this.statusBarMenuItem.Checked = statusStrip.Visible;
      this.toolbarMenuItem.Checked = toolStrip.Visible;
      this.hideCompanyLineMenuItem.Checked = !HorseListView.DefaultSettings.ShowCompanyLine;
      this.hideMorningLineMenuItem.Checked = !HorseListView.DefaultSettings.ShowMLOdds;
      this.showPaceRatingsMenuItem.Checked = HorseListView.DefaultSettings.RatingsDisplayMode == RatingsMode.HorseRatings;
      this.showHorseTimesMenuItem.Checked = HorseListView.DefaultSettings.RatingsDisplayMode == RatingsMode.HorseTimes;
      this.showRaceTimesMenuItem.Checked = HorseListView.DefaultSettings.RatingsDisplayMode == RatingsMode.RaceTimes;
      this.showRaceInternalsMenuItem.Checked = HorseListView.DefaultSettings.RatingsDisplayMode == RatingsMode.RaceInternals;
      this.showHorseInternalsMenuItem.Checked = HorseListView.DefaultSettings.RatingsDisplayMode == RatingsMode.HorseInternals;
      this.displayTimesInFifthsToolStripMenuItem.Checked = HorseListView.DefaultSettings.TimesDisplayMode == TimesMode.Fifths;
      this.displayTimesInTenthsToolStripMenuItem.Checked = HorseListView.DefaultSettings.TimesDisplayMode == TimesMode.Tenths;
    }

    private void previousRaceMenuItem_Click(object sender, EventArgs e) {
      // At the first race nothing happens; the index never goes below 0.
      if (vlvRaceLines.SelectedIndex > 0) {
        vlvRaceLines.SelectedIndex = vlvRaceLines.SelectedIndex - 1;
      }
    }

    private void nextRaceMenuItem_Click(object sender, EventArgs e) {
      // The index only moves while a next listed race exists. With no selection (-1) and a
      // non-empty list, it moves to index 0.
      if (vlvRaceLines.SelectedIndex + 1 < vlvRaceLines.ListedItems.Count) {
        vlvRaceLines.SelectedIndex = vlvRaceLines.SelectedIndex + 1;
      }
    }

    private void hideCompanyLineMenuItem_Click(object sender, EventArgs e) {
      HorseListView.DefaultSettings.ShowCompanyLine = !HorseListView.DefaultSettings.ShowCompanyLine;
      this.ppView1.Refresh();
    }

    private void hideMorningLineMenuItem_Click(object sender, EventArgs e) {
      HorseListView.DefaultSettings.ShowMLOdds = !HorseListView.DefaultSettings.ShowMLOdds;
      this.ppView1.Refresh();
    }

    private void ptdSelectionsMenuItem_Click(object sender, EventArgs e) {
      selectionsForm.Show();
      selectionsForm.BringToFront();
    }

    private void ppFilterMenuItem_Click(object sender, EventArgs e) {
      // An item whose Tag is an ILineFilter adds that filter; otherwise the Tag is taken as a
      // category name and that category is cleared.
      ToolStripMenuItem item = sender as ToolStripMenuItem;
      ILineFilter ppFilter = item.Tag as ILineFilter;
      if (ppFilter != null) {
        this.ppView1.Settings.Add(ppFilter);
      }
      else {
        this.ppView1.Settings.Clear(item.Tag as string);
      }
      this.ppView1.Refresh();
    }

    private void ppFilterMenuItem_DropDownOpened(object sender, EventArgs e) {
      // Items tagged with a string are checked when their category has some filter set. Filter
      // items are checked when theirs is the filter stored for its category. Separators and items
      // with a null Tag are skipped.
      foreach (var obj in (sender as ToolStripMenuItem).DropDownItems) {
        ToolStripMenuItem item = obj as ToolStripMenuItem;
        if (item != null) {
          if (item.Tag is string) {
            item.Checked = !this.ppView1.Settings.IsClear(item.Tag as string);
          }
          else if (item.Tag != null) {
            ILineFilter filter = item.Tag as ILineFilter;
            item.Checked = this.ppView1.Settings[filter.Category] == filter;
          }
        }
      }
    }

    private void turnOffAllFiltersMenuItem_Click(object sender, EventArgs e) {
      this.ppView1.Settings.Clear();
      this.ppView1.Refresh();
    }

    // Workouts Event Handlers

    private void workoutsMenuItem_DropDownOpened(object sender, EventArgs e) {
      // Any count above 6 checks Extra. Counts not listed here, such as 3, check no item.
      this.workoutsMenuItem_Extra.Checked =
        HorseListView.DefaultSettings.WorkoutsVisible > 6;
      this.workoutsMenuItem_Off.Checked =
        HorseListView.DefaultSettings.WorkoutsVisible == 0;
      this.workoutsMenuItem_E.Checked =
        HorseListView.DefaultSettings.WorkoutsVisible == 2;
      this.workoutsMenuItem_M.Checked =
        HorseListView.DefaultSettings.WorkoutsVisible == 4;
      this.workoutsMenuItem_R.Checked =
        HorseListView.DefaultSettings.WorkoutsVisible == 6;
    }

    private void workoutsMenuItem_Click(object sender, EventArgs e) {
      // Each workout item's Tag holds its count as a string; Turn Off holds "0", no workouts.
      int visible = int.Parse(
        (sender as ToolStripMenuItem).Tag as string);
      // The new count goes into the shared defaults, and then the view is rebuilt with SetRace and
      // repainted.
      HorseListView.DefaultSettings.WorkoutsVisible = visible;
      this.ppView1.SetRace();
      this.ppView1.Refresh();
    }

    // Tools Event Handler

    private void downloadPastPerformancesMenuItem_Click(object sender, EventArgs e) {

      // The AppStarting cursor stays up while the dialog is open and is set back to Default at the
      // end.
      this.Cursor = Cursors.AppStarting;
      System.Windows.Forms.Application.DoEvents();
      DownloadPastPerformancesDialog downloadDlg = new DownloadPastPerformancesDialog();
      // When the saved initial date setting matches Resources.Today, ignoring case, today's date
      // is used; otherwise the date picker's value is used.
      if (MIROLIX.ElteBex.Properties.Settings.Default.InitialDownloadDate.Equals(
          Resources.Today, StringComparison.InvariantCultureIgnoreCase)) {
        downloadDlg.Date = DateTime.Now.Date;
      }
      else {
        downloadDlg.Date = dateTimePicker.Value;
      }
      downloadDlg.TargetDirectory = new System.IO.DirectoryInfo(exportController.ArchiveDirectory);
      // Stored credentials are filled in ahead of time only when they exist.
      if (CredentialStore.HasCredentials) {
        downloadDlg.Credential = new System.Net.NetworkCredential(
          CredentialStore.UserName, CredentialStore.Password);
      }
      if (DialogResult.OK == downloadDlg.ShowDialog(this)) {
        RemoteTrack[] results = downloadDlg.Results;
        if (results.Length > 0) {
          RaceListForm raceListForm = new RaceListForm();
          raceListForm.ShowRaces(this, results);
        }
        // For the date already in the picker the races are reloaded directly; for another date the
        // picker is moved to that date instead.
        if (downloadDlg.Date == dateTimePicker.Value) {
          this.ReloadRaces(this, EventArgs.Empty);
        }
        else {
          dateTimePicker.Value = downloadDlg.Date;
        }
      }
      this.Cursor = Cursors.Default;
      System.Windows.Forms.Application.DoEvents();
    }

    private void multipleImportExportMenuItem_Click(object sender, EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
      openFileDialog.InitialDirectory = PTDSettings.Default.ArchiveDirectory;
      if (DialogResult.OK == openFileDialog.ShowDialog(this)) {
        // Files are imported after RefreshAndAutoExport. The explicit export below runs only when
        // AutoExport is off.
        RefreshAndAutoExport();
        ImportFiles(openFileDialog.FileNames);
        if (MIROLIX.ElteBex.Properties.Settings.Default.AutoExport == false) {
          progressForm.Text = Resources.ExportProgressDialog;
          progressForm.TitleLabel.Text = Resources.DetailLabelComplete;
          exportController.ExportData(openFileDialog.FileNames, this);
        }
        progressForm.Hide();
      }
    }

    private void optionsMenuItem_Click(object sender, EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
      SettingsForm dlg = new SettingsForm();
      // The dialog's property names differ from the settings they edit, for example StartupEnabled
      // with AutoExport and NotifyOnUpdate with PrintRaceNotes. The pairs written back on OK must
      // match these.
      dlg.ShowHeaders = MIROLIX.ElteBex.Properties.Settings.Default.PrintSelections;
      dlg.AutoRefresh = MIROLIX.ElteBex.Properties.Settings.Default.PrintNonContenders;
      dlg.ArchiveDirectory = PTDSettings.Default.ArchiveDirectory;
      dlg.ExportDirectory = PTDSettings.Default.ExportDirectory;
      dlg.OptionIndex = MIROLIX.ElteBex.Properties.Settings.Default.PrintSize;
      dlg.StartupEnabled = MIROLIX.ElteBex.Properties.Settings.Default.AutoExport;
      dlg.NotifyOnUpdate = MIROLIX.ElteBex.Properties.Settings.Default.PrintRaceNotes;
      if (DialogResult.OK == dlg.ShowDialog(this)) {
        MIROLIX.ElteBex.Properties.Settings.Default.PrintSelections = dlg.ShowHeaders;
        MIROLIX.ElteBex.Properties.Settings.Default.PrintNonContenders = dlg.AutoRefresh;
        PTDSettings.Default.ArchiveDirectory = dlg.ArchiveDirectory;
        PTDSettings.Default.ExportDirectory = dlg.ExportDirectory;
        MIROLIX.ElteBex.Properties.Settings.Default.PrintSize = dlg.OptionIndex;
        // AutoExport goes both into the settings and onto exportController, so the running
        // controller matches the saved value.
        MIROLIX.ElteBex.Properties.Settings.Default.AutoExport =
          exportController.AutoExport = dlg.StartupEnabled;
        MIROLIX.ElteBex.Properties.Settings.Default.PrintRaceNotes = dlg.NotifyOnUpdate;
        exportController.ArchiveDirectory = dlg.ArchiveDirectory;
        exportController.ExportDirectory = dlg.ExportDirectory;
        // Only Settings.Default is saved here; the PTDSettings values set above are not saved by
        // this method.
        MIROLIX.ElteBex.Properties.Settings.Default.Save();
        this.ppView1.Refresh();
      }
    }

    // Help Event Handlers

    private void helpAboutMenuItem_Click(object sender, EventArgs e) {
      System.Windows.Forms.Application.DoEvents();
      AboutDialog aboutDialog = new AboutDialog();
      aboutDialog.ShowDialog(this);
    }

    // Private Event Handlers

    private void CacheZoomBoxText(object sender, EventArgs e) {
      // The text is cached so that ApplyZoomFromTextBox can tell whether the user changed it and
      // can put it back if the new text is rejected.
      zoomBoxText = toolbarZoomTextBox.Text;
    }

    private void ApplyZoomFromTextBox(object sender, EventArgs e) {
      // Unchanged text does nothing, so fit-to-width stays as it is.
      if (toolbarZoomTextBox.Text != zoomBoxText) {
        string search = Resources.PressLineNumbers;
        toolbarFitToWidthButton.Checked = false;
        if (Regex.IsMatch(toolbarZoomTextBox.Text, search)) {
          // The text is split on the resource pattern, and the part after the first match is read
          // as a number and divided by 100. Example: a part of "150" gives 1.5. The cap of 1600 %
          // is 16 once divided.
          string[] parts = Regex.Split(toolbarZoomTextBox.Text, search);
          float zoom = float.Parse(parts[1]) / 100f;
          // Values above the cap are clamped, so 2000 becomes 16.
          if (zoom > 16f) {
            zoom = 16f;
          }
          ApplyPercentage(zoom);
        }
        else {
          // Text that does not match the pattern is replaced by the cached text, and no zoom is
          // applied.
          toolbarZoomTextBox.Text = zoomBoxText;
        }
      }
    }

  }

}
