  /*
   * Runs the main window of a race-card viewer that can import, view, print and export race files.
   * The constructor migrates saved user settings once, sets up an export controller from stored
   * paths and options, and links the race board's settings to the info panel and entrants label.
   * On load, a first run creates the data directories; if that fails, the user gets a warning and
   * the options dialog, and the app exits if setup is still incomplete. The drag handlers share
   * one flag so that only drags whose files all match the race-file extension can be dropped. On
   * closing, the form notifies the export controller, runs a last refresh and auto-export, and
   * then saves window, zoom and sort state to the settings stores.
   */
  using System;
  using System.ComponentModel;
  using System.Data;
  using System.IO;
  using System.Windows.Forms;
  using MIROLIX.Common.Controls;
  using MIROLIX.ElteBex.Properties;
  using TD.SandDock;

  namespace App.Printing
  {
    public partial class MainForm : Form, RaceFiles.IRaceSource, ISynchronizeInvoke
    {
        #region ctor

      /// <summary>
      /// Set up once in the constructor from saved settings; OnFormClosing notifies it of shutdown
      /// before the final refresh and auto-export.
      /// </summary>
      private Versions exportController;

      /// <summary>
      /// Set by OnFileDragEnter, read by OnFileDragOver on every mouse move, and cleared by
      /// OnFileDragLeave, so the cursor effect only reflects the drag now over the form.
      /// </summary>
      private bool dropAllowed;

      private RaceNotesDialog raceNotesDialog;

      private IContainer components;
      private MenuStrip mainMenu;
      private ToolStripMenuItem fileMenuItem;
      private StatusStrip statusStrip;
      private ToolStrip toolStrip;
      private ToolStripButton tsbPreviousRace;
      private ToolStripButton tsbNextRace;
      private ToolStripSeparator toolStripSeparator1;
      private ToolStripDropDownButton toolbarPrintDropDownButton;
      private ToolStripSeparator toolStripSeparator2;
      private ToolStripLabel toolbarFilterLabel;
      private ToolStripMenuItem importRaceCardMenuItem;
      private ToolStripMenuItem exportAllOpenRacesMenuItem;
      private ToolStripMenuItem printMenuItem;
      private ToolStripMenuItem printCurrentRaceMenuItem;
      private ToolStripMenuItem printSelectedRacesMenuItem;
      private ToolStripMenuItem printAllRacesMenuItem;
      private ToolStripMenuItem printSelectionsMenuItem;
      private ToolStripMenuItem printCurrentSelectionsMenuItem;
      private ToolStripStatusLabel statusLabel;
      private ToolStripMenuItem printSelectedSelectionsMenuItem;
      private ToolStripMenuItem printAllSelectionsMenuItem;
      private ToolStripMenuItem printNotesMenuItem;
      private ToolStripSeparator toolStripSeparator3;
      private ToolStripMenuItem printCurrentNotesMenuItem;
      private ToolStripMenuItem printSelectedNotesMenuItem;
      private ToolStripMenuItem printAllNotesMenuItem;
      private ToolStripSeparator toolStripSeparator4;
      private ToolStripMenuItem exitMenuItem;
      private ToolStripMenuItem editMenuItem;
      private ToolStripSeparator toolStripSeparator5;
      private ToolStripMenuItem scratchHorsesMenuItem;
      private ToolStripMenuItem editRaceNotesMenuItem;
      private ToolStripSeparator toolStripSeparator6;
      private ToolStripMenuItem viewMenuItem;
      private ToolStripMenuItem toolbarMenuItem;
      private ToolStripMenuItem statusBarMenuItem;
      private ToolStripMenuItem previousRaceMenuItem;
      private ToolStripSeparator toolStripSeparator7;
      private ToolStripMenuItem nextRaceMenuItem;
      private ToolStripMenuItem hideCompanyLineMenuItem;
      private ToolStripMenuItem hideMorningLineMenuItem;
      private ToolStripMenuItem displayTimesInFifthsToolStripMenuItem;
      private ToolStripMenuItem displayTimesInTenthsToolStripMenuItem;
      private ToolStripSeparator toolStripSeparator8;
      private ToolStripMenuItem showRaceTimesMenuItem;
      private ToolStripMenuItem showHorseTimesMenuItem;
      private ToolStripSeparator toolStripSeparator9;
      private ToolStripMenuItem showPaceRatingsMenuItem;
      private ToolStripSeparator toolStripSeparator10;
      private ToolStripMenuItem showRaceInternalsMenuItem;
      private ToolStripMenuItem showHorseInternalsMenuItem;
      private ToolStripSeparator toolStripSeparator11;
      private ToolStripMenuItem ptdSelectionsMenuItem;
      private ToolStripMenuItem ppFilterMenuItem;
      private ToolStripMenuItem contenderFilterMenuItem;
      private ToolStripSeparator toolStripSeparator12;
      private ToolStripMenuItem ppContenderFilterMenuItem;
      private ToolStripMenuItem ppContenderFilterMenuItem_None;
      private ToolStripMenuItem ppContenderFilterMenuItem_TPF;
      private ToolStripSeparator toolStripSeparator13;
      private ToolStripMenuItem oddsFilterMenuItem;
      private ToolStripMenuItem ppOddsFilterMenuItem;
      private ToolStripMenuItem ppOddsFilterMenuItem_E;
      private ToolStripSeparator toolStripSeparator14;
      private ToolStripMenuItem ppOddsFilterMenuItem_Y;
      private ToolStripMenuItem ppOddsFilterMenuItem_T;
      private ToolStripMenuItem vsCompoundFilterMenuItem;
      private ToolStripSeparator toolStripSeparator15;
      private ToolStripMenuItem ppVsCompoundFilterMenuItem;
      private ToolStripMenuItem ppVsCompoundFilterMenuItem_Compound;
      private ToolStripSeparator toolStripSeparator16;
      private ToolStripMenuItem ppVsCompoundFilterMenuItem_Form;
      private ToolStripMenuItem ymFilterMenuItem;
      private ToolStripMenuItem ppYmFilterMenuItem;
      private ToolStripMenuItem ppYmFilterMenuItem_F;
      private ToolStripMenuItem ppYmFilterMenuItem_T;
      private ToolStripSeparator toolStripSeparator17;
      private ToolStripMenuItem vsFilterMenuItem;
      private ToolStripMenuItem ppVsFilterMenuItem;
      private ToolStripMenuItem ppVsFilterMenuItem_E;
      private ToolStripMenuItem jockeyFilterMenuItem;
      private ToolStripMenuItem ppJockeyFilterMenuItem;
      private ToolStripSeparator toolStripSeparator18;
      private ToolStripMenuItem ppJockeyFilterMenuItem_1;
      private ToolStripMenuItem ppJockeyFilterMenuItem_2;
      /// <summary>
      /// Shares one ColorManagingRenderer instance with mainMenu and toolStrip, set in the
      /// constructor.
      /// </summary>
      private ContextMenuStrip gridContextMenu;
      private ToolStripMenuItem ppJockeyFilterMenuItem_3;
      private ToolStripMenuItem ppJockeyFilterMenuItem_4;
      private ToolStripMenuItem ppJockeyFilterMenuItem_5;
      private ToolStripSeparator toolStripSeparator19;
      private ToolStripMenuItem ppJockeyFilterMenuItem_6;
      private ToolStripMenuItem ppJockeyFilterMenuItem_7;
      private ToolStripMenuItem ppJockeyFilterMenuItem_8;
      private ToolStripSeparator toolStripSeparator20;
      private ToolStripMenuItem ppJockeyFilterMenuItem_9;
      private ToolStripMenuItem speedCompoundFilterMenuItem;
      private ToolStripMenuItem ppSpeedCompoundFilterMenuItem;
      private ToolStripMenuItem ppSpeedCompoundFilterMenuItem_LastOR;
      private ToolStripMenuItem ppSpeedCompoundFilterMenuItem_LastSpeed;
      private ToolStripMenuItem speedFilterMenuItem;
      private ToolStripSeparator toolStripSeparator21;
      private ToolStripMenuItem ppSpeedFilterMenuItem;
      private ToolStripMenuItem ppSpeedFilterMenuItem_E;
      private ToolStripMenuItem ppSpeedFilterMenuItem_R;
      private ToolStripMenuItem ppSpeedFilterMenuItem_S;
      private ToolStripSeparator toolStripSeparator22;
      private ToolStripMenuItem ppSpeedFilterMenuItem_W;
      private ToolStripMenuItem ppSpeedFilterMenuItem_Extra;
      private ToolStripSeparator toolStripSeparator23;
      private ToolStripMenuItem c1FilterMenuItem;
      private ToolStripMenuItem ppC1FilterMenuItem;
      private ToolStripMenuItem ppC1FilterMenuItem_E;
      private ToolStripMenuItem ppC1FilterMenuItem_R;
      private ToolStripStatusLabel qualityLabel;
      private PrintDialog printDialog;
      private ToolStripTextBox toolbarZoomTextBox;
      /// <summary>
      /// When checked at close, the saved zoom is 0 instead of the board's current zoom, so 0
      /// stands for fit-to-width in the Zoom setting.
      /// </summary>
      private ToolStripButton toolbarFitToWidthButton;
      private SandDockManager sandDockManager1;
      private DockableWindow dwRaceNavigator;
      private ColumnHeader trackRaceHeader;
      private ColumnHeader raceHeader;
      private ColumnHeader priteRenHeader;
      private RaceInfoPanel label1;
      private Panel panel1;
      private Panel panel2;
      /// <summary>
      /// Its Settings object is also given to label1 as its Basket, and its Changed event drives
      /// UpdateEntrantsLabel, so one settings instance feeds both controls.
      /// </summary>
      private RaceBoard ppView1;
      private ToolStripMenuItem ppC1FilterMenuItem_S;
      private ToolStripMenuItem c2FilterMenuItem;
      private ToolStripMenuItem ppC2FilterMenuItem;
      private ToolStripMenuItem ppC2FilterMenuItem_E;
      private ToolStripSeparator toolStripSeparator24;
      private OpenFileDialog openFileDialog;
      private ToolStripMenuItem workoutsMenuItem;
      private OpenFileDialog exportAllSingleRaceDialog;
      private Panel panel3;
      /// <summary>
      /// Handed to SelectionsForm in the constructor; its SortBy is read from the RaceSortColumn
      /// setting at startup and written back as an int at close.
      /// </summary>
      private RaceListControl vlvRaceLines;
      private Panel panel4;
      /// <summary>
      /// OnLoad replaces any value earlier than MinimumDate with the current date and time.
      /// </summary>
      private DateTimePicker dateTimePicker;
      private ToolStripMenuItem workoutsMenuItem_Off;
      private ToolStripSeparator toolStripSeparator25;
      private ToolStripMenuItem workoutsMenuItem_E;
      private ToolStripSeparator toolStripSeparator26;
      private ToolStripMenuItem workoutsMenuItem_M;
      private ToolStripMenuItem workoutsMenuItem_R;
      private ToolStripSeparator toolStripSeparator27;
      private ToolStripSeparator toolStripSeparator28;
      private ToolStripMenuItem workoutsMenuItem_Extra;
      private ToolStripMenuItem turnOffAllFiltersMenuItem;
      private ToolStripSeparator toolStripSeparator29;
      private ToolStripMenuItem utilityMenuItem;
      private ToolStripMenuItem multipleImportExportMenuItem;
      private ToolStripMenuItem downloadPastPerformancesMenuItem;
      private ToolStripButton toolbarRaceNotes;
      private ToolStripButton toolbarPTDSelections;
      private ToolStripButton toolbarPastPerfDownload;
      private ToolStripMenuItem automaticScratchesMenuItem;
      private ToolStripButton toolbarScratchHorses;
      private ToolStripButton toolbarAutoScratches;
      private ToolStripSeparator toolStripSeparator30;
      private ToolStripMenuItem fileArchiveUtilityMenuItem;
      private ToolStripMenuItem findDataFilesMenuItem;
      private ToolStripMenuItem runPriteRenActionMenuItem;
      private ToolStripMenuItem optionsMenuItem;
      private ToolStripMenuItem helpMenuItem;
      private ToolStripProgressBar statStatusProgressBar;
      private ToolStripMenuItem contactSupportMenuItem;
      private ToolStripSeparator toolStripSeparator31;
      private ToolStripMenuItem remoteAssistanceMenuItem;
      private ToolStripMenuItem mirolixHelpDeskMenuItem;
      private ToolStripMenuItem whatsNewMenuItem;
      private ToolStripButton toolbarFileArchiveUtility;
      private ToolStripSeparator toolStripSeparator32;
      private ToolStripMenuItem checkUpdatesMenuItem;
      private ToolStripMenuItem helpAboutMenuItem;
      private ToolStripMenuItem menuItem11;
      private ToolStripMenuItem menuItem13;
      private ToolStripSeparator toolStripSeparator33;
      private ToolStripMenuItem menuItem14;
      private ToolStripMenuItem menuItem21;
      private ToolStripMenuItem menuItem22;
      private ToolStripMenuItem menuItem23;
      private ToolStripMenuItem menuItem24;
      private ToolStripMenuItem menuItem25;
      private ToolStripSeparator toolStripSeparator36;
      private ToolStripMenuItem menuItem26;
      private ToolStripMenuItem setIncludeMenuItem;
      private ToolStripMenuItem clearIncludeMenuItem;
      private ToolStripSeparator toolStripSeparator37;

      private RacePreviewForm racePreviewForm = new RacePreviewForm();

      private SelectionsForm selectionsForm;

      private string zoomBoxText = string.Empty;

      /// <summary>
      /// Created along with the form, so it exists before the constructor body runs.
      /// </summary>
      private ProgressForm progressForm = new ProgressForm();

      /// <summary>
      /// Created along with the form; its settings are saved last in OnFormClosing, after both
      /// settings stores.
      /// </summary>
      private RowFactory rowFactory = new RowFactory();

      /// <summary>
      /// Field initializers have already run, so racePreviewForm, progressForm and rowFactory
      /// exist; every line after InitializeComponent depends on the designer controls it creates.
      /// </summary>
      public MainForm()
      {
          InitializeComponent();
          // SelectionsForm takes vlvRaceLines, which only exists after InitializeComponent, so
          // this line can't move above that call.
          selectionsForm = new SelectionsForm(vlvRaceLines);

          // See if the user settings need upgrading.
          if (MIROLIX.ElteBex.Properties.Settings.Default.UpgradeUserSettings)
          {
              // Upgrade brings forward values saved by an earlier install; clearing the flag and
              // saving right away stops the migration from running again on later launches.
              MIROLIX.ElteBex.Properties.Settings.Default.Upgrade();
              MIROLIX.ElteBex.Properties.Settings.Default.UpgradeUserSettings = false;
              MIROLIX.ElteBex.Properties.Settings.Default.Save();
          }

          // Create the export controller.
          exportController = new Versions();
          // Auto-export, the export path and the archive path all come from settings read when the
          // form is built; changes made to them later aren't copied here by this constructor.
          exportController.EnableAutoExport = MIROLIX.ElteBex.Properties.Settings.Default.AutoExport;
          exportController.HRProgramFilePath = MIROLIX.ElteBex.PTDSettings.Default.ExportDirectory;
          exportController.ArchiveDirectory = MIROLIX.ElteBex.PTDSettings.Default.ArchiveDirectory;
          // The controller gets rows through this callback instead of holding a factory of its
          // own.
          exportController.CreateRowFactory = new Versions.ExportCallback(CreateRowFactory);
          // Enabled is set last, after every path, option and callback above has been assigned.
          exportController.Enabled = true;

          // Set rendering engine for consistent look.
          this.mainMenu.Renderer = this.toolStrip.Renderer = this.gridContextMenu.Renderer = new ColorManagingRenderer();

          ppView1.Factory = new RowBuilder();
          // label1 gets the same settings object as ppView1, not a copy, so both controls see
          // every change.
          label1.Basket = ppView1.Settings;
          // The setting is stored as an int and cast to SortColumn here; OnFormClosing casts it
          // back before saving.
          vlvRaceLines.SortBy = (SortColumn)MIROLIX.ElteBex.Properties.Settings.Default.RaceSortColumn;
          // Every Changed event on the shared settings refreshes the entrants label through
          // UpdateEntrantsLabel.
          ppView1.Settings.Changed += new EventHandler(UpdateEntrantsLabel);
      }

      // Dates before this are replaced with today when the form loads.
      private static readonly DateTime MinimumDate = new DateTime(1990, 1, 1);
        #endregion


        /// <summary>
        /// base.OnLoad runs first, so Load subscribers finish before the first-run directory setup
        /// and the date check.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (IsFirstRun)
            {
                // make sure the specified directories exist.  the directories will not exist the first time
                // the user launches the application, so we need to do some clean-up here.
                try
                {
                    // Any exception here is caught by the bare catch below, whatever its type.
                    MIROLIX.ElteBex.PTDSettings.Default.EnsureDataDirectoriesExist();
                }
                catch
                {
                    // The warning comes before the options dialog, so the user knows why it
                    // opened; the dialog is called straight through its click handler.
                    MessageBox.Show(this,
                                    Resources.mainForm_SettingsCorrupt,
                                    Resources.mainForm_SettingsCorruptTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    // Passing a null sender shows the handler doesn't depend on which menu item
                    // fired it.
                    this.optionsMenuItem_Click(null, EventArgs.Empty);
                    // IsFirstRun is checked again after the dialog; if it still holds, the
                    // directories couldn't be set up, so the app doesn't go on.
                    if (IsFirstRun)
                    {
                        // ExitThread ends the message loop on this thread; the return skips the
                        // date picker check because the form is going away.
                        Application.ExitThread();
                        return;
                    }
                }
            }

            // Initialize the race date picker.
            if (dateTimePicker.Value < MinimumDate)
            {
                // The comparison is strict: a value of 31 Dec 1989 is replaced with now, while 1
                // Jan 1990 is kept.
                dateTimePicker.Value = DateTime.Now;
            }
        }
        #region Event Handlers Called as a Result of an Event.

        /// <summary>
        /// DragDrop fires only when DragOver set an effect other than None, so by this point
        /// OnFileDragEnter has accepted every file's extension.
        /// </summary>
        private void OnFileDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // With three files dropped, all three go through ImportFiles first, and then only
                // files[0] is opened as the current race.
                string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];

                // Because we have multi-select enabled, lets make
                // sure we process every file dropped on the form.
                ImportFiles(files);

                // Open the first dropped file.
                LoadRaceFile(files[0]);
            }

            return;
        }

        /// <summary>
        /// One file with a different extension rejects the whole drop. For example, a matching race
        /// file dragged together with notes.txt leaves dropAllowed false and shows the None cursor.
        /// </summary>
        private void OnFileDragEnter(object sender, DragEventArgs e)
        {
            // A drag that holds no files is refused, whatever an earlier drag decided.
            dropAllowed = false;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                foreach (string file in (e.Data.GetData(DataFormats.FileDrop) as string[]))
                {
                    FileInfo fi = new FileInfo(file);
                    // The extension is upper-cased before the ordinal comparison, so ".ptd" and
                    // ".PTD" are treated alike only if PriteRenFileExtension itself is stored in
                    // upper case. FileInfo.Extension includes the leading dot.
                    if (Versions.PriteRenFileExtension != fi.Extension.ToUpper())
                    {
                        dropAllowed = false;
                        return;
                    }
                }

                // Reached only when every file matched. An empty file list also gets here, because
                // the loop body never runs.
                dropAllowed = true;
            }
            return;
        }

        /// <summary>
        /// Runs over and over while the pointer moves, so it only reads the flag worked out once on
        /// enter instead of checking files again.
        /// </summary>
        private void OnFileDragOver(object sender, DragEventArgs e)
        {
            e.Effect = dropAllowed ? DragDropEffects.Copy : DragDropEffects.None;
        }

        /// <summary>
        /// Clearing the flag here means a later drag must pass OnFileDragEnter again before it can
        /// be dropped.
        /// </summary>
        private void OnFileDragLeave(object sender, EventArgs e)
        {
            dropAllowed = false;
        }

        /// <summary>
        /// The order matters: the export controller is told about shutdown before
        /// RefreshAndAutoExport runs, and all settings are saved only after every value below has
        /// been assigned.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            exportController.OnApplicationClosing();
            RefreshAndAutoExport();

            // This local points to the same Settings.Default instance used on the following lines,
            // so the Zoom it sets is included in the Save call below.
            MIROLIX.ElteBex.Properties.Settings elteBexSettings = MIROLIX.ElteBex.Properties.Settings.Default;
            // For example, with fit-to-width checked and the board at zoom 1.5, 0 is stored; with
            // it unchecked, 1.5 is stored.
            elteBexSettings.Zoom = toolbarFitToWidthButton.Checked ? 0f : ppView1.Zoom;
            // Column settings for the horse list are kept in their own store and saved separately
            // from the application settings.
            HorseListView.DefaultSettings.Save();

            // A minimized or maximized window reports a Bounds that isn't its normal size, so
            // RestoreBounds is saved instead to keep the size it returns to.
            switch (WindowState)
            {
                case FormWindowState.Normal:
                    MIROLIX.ElteBex.Properties.Settings.Default.MainFormBounds = this.Bounds;
                    break;
                case FormWindowState.Minimized:
                case FormWindowState.Maximized:
                    MIROLIX.ElteBex.Properties.Settings.Default.MainFormBounds = this.RestoreBounds;
                    break;
            }

            // Saved apart from the bounds; a window minimized at close is saved as not maximized,
            // even if it was maximized before being minimized.
            MIROLIX.ElteBex.Properties.Settings.Default.MainFormMaximized = WindowState == FormWindowState.Maximized;

            MIROLIX.ElteBex.Properties.Settings.Default.RaceSortColumn = (int)vlvRaceLines.SortBy;
            // The race list is saved as pinned whenever the dock window isn't collapsed.
            MIROLIX.ElteBex.Properties.Settings.Default.RaceListPinned = dwRaceNavigator.Collapsed == false;

            // Three stores are saved in turn: application settings, PTD settings, then the row
            // factory's own settings.
            MIROLIX.ElteBex.Properties.Settings.Default.Save();
            MIROLIX.ElteBex.PTDSettings.Default.Save();
            rowFactory.SaveSettings();
        }
        #endregion
    }
}
