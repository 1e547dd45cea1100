  using System;
  using System.ComponentModel;
  using System.Data;
  using System.IO;
  using System.Windows.Forms;
  using MIROLIX.Common.Controls;
  using TD.SandDock;

  namespace App.Printing
  {
    public partial class MainForm : Form, RaceFiles.IRaceSource, ISynchronizeInvoke
    {
        #region ctor

      private Versions exportController;

      private bool dropAllowed;

      private RaceNotesDialog raceNotesDialog;

      private IContainer components;
      private MenuStrip mainMenu;
      private ToolStripMenuItem toolStripMenuItem1;
      private StatusStrip statusStrip;
      private ToolStrip toolStrip;
      private ToolStripButton toolStripButton1;
      private ToolStripButton toolStripButton2;
      private ToolStripSeparator toolStripSeparator1;
      private ToolStripDropDownButton toolStripDropDownButton1;
      private ToolStripSeparator toolStripSeparator2;
      private ToolStripLabel toolStripLabel1;
      private ToolStripMenuItem toolStripMenuItem2;
      private ToolStripMenuItem toolStripMenuItem3;
      private ToolStripMenuItem toolStripMenuItem4;
      private ToolStripMenuItem toolStripMenuItem5;
      private ToolStripMenuItem toolStripMenuItem6;
      private ToolStripMenuItem toolStripMenuItem7;
      private ToolStripMenuItem toolStripMenuItem8;
      private ToolStripMenuItem toolStripMenuItem9;
      private ToolStripStatusLabel toolStripStatusLabel1;
      private ToolStripMenuItem toolStripMenuItem10;
      private ToolStripMenuItem toolStripMenuItem11;
      private ToolStripMenuItem toolStripMenuItem12;
      private ToolStripSeparator toolStripSeparator3;
      private ToolStripMenuItem toolStripMenuItem13;
      private ToolStripMenuItem toolStripMenuItem14;
      private ToolStripMenuItem toolStripMenuItem15;
      private ToolStripSeparator toolStripSeparator4;
      private ToolStripMenuItem toolStripMenuItem16;
      private ToolStripMenuItem toolStripMenuItem17;
      private ToolStripSeparator toolStripSeparator5;
      private ToolStripMenuItem toolStripMenuItem18;
      private ToolStripMenuItem toolStripMenuItem19;
      private ToolStripSeparator toolStripSeparator6;
      private ToolStripMenuItem toolStripMenuItem20;
      private ToolStripMenuItem toolStripMenuItem21;
      private ToolStripMenuItem toolStripMenuItem22;
      private ToolStripMenuItem toolStripMenuItem23;
      private ToolStripSeparator toolStripSeparator7;
      private ToolStripMenuItem toolStripMenuItem24;
      private ToolStripMenuItem toolStripMenuItem25;
      private ToolStripMenuItem toolStripMenuItem26;
      private ToolStripMenuItem toolStripMenuItem27;
      private ToolStripMenuItem toolStripMenuItem28;
      private ToolStripSeparator toolStripSeparator8;
      private ToolStripMenuItem toolStripMenuItem29;
      private ToolStripMenuItem toolStripMenuItem30;
      private ToolStripSeparator toolStripSeparator9;
      private ToolStripMenuItem toolStripMenuItem31;
      private ToolStripSeparator toolStripSeparator10;
      private ToolStripMenuItem toolStripMenuItem32;
      private ToolStripMenuItem toolStripMenuItem33;
      private ToolStripSeparator toolStripSeparator11;
      private ToolStripMenuItem toolStripMenuItem34;
      private ToolStripMenuItem toolStripMenuItem35;
      private ToolStripMenuItem toolStripMenuItem36;
      private ToolStripSeparator toolStripSeparator12;
      private ToolStripMenuItem toolStripMenuItem37;
      private ToolStripMenuItem toolStripMenuItem38;
      private ToolStripMenuItem toolStripMenuItem39;
      private ToolStripSeparator toolStripSeparator13;
      private ToolStripMenuItem toolStripMenuItem40;
      private ToolStripMenuItem toolStripMenuItem41;
      private ToolStripMenuItem toolStripMenuItem42;
      private ToolStripSeparator toolStripSeparator14;
      private ToolStripMenuItem toolStripMenuItem43;
      private ToolStripMenuItem toolStripMenuItem44;
      private ToolStripMenuItem toolStripMenuItem45;
      private ToolStripSeparator toolStripSeparator15;
      private ToolStripMenuItem toolStripMenuItem46;
      private ToolStripMenuItem toolStripMenuItem47;
      private ToolStripSeparator toolStripSeparator16;
      private ToolStripMenuItem toolStripMenuItem48;
      private ToolStripMenuItem toolStripMenuItem49;
      private ToolStripMenuItem toolStripMenuItem50;
      private ToolStripMenuItem toolStripMenuItem51;
      private ToolStripMenuItem toolStripMenuItem52;
      private ToolStripSeparator toolStripSeparator17;
      private ToolStripMenuItem toolStripMenuItem53;
      private ToolStripMenuItem toolStripMenuItem54;
      private ToolStripMenuItem toolStripMenuItem55;
      private ToolStripMenuItem toolStripMenuItem56;
      private ToolStripMenuItem toolStripMenuItem57;
      private ToolStripSeparator toolStripSeparator18;
      private ToolStripMenuItem toolStripMenuItem58;
      private ToolStripMenuItem toolStripMenuItem59;
      private ContextMenuStrip gridContextMenu;
      private ToolStripMenuItem toolStripMenuItem60;
      private ToolStripMenuItem toolStripMenuItem61;
      private ToolStripMenuItem toolStripMenuItem62;
      private ToolStripSeparator toolStripSeparator19;
      private ToolStripMenuItem toolStripMenuItem63;
      private ToolStripMenuItem toolStripMenuItem64;
      private ToolStripMenuItem toolStripMenuItem65;
      private ToolStripSeparator toolStripSeparator20;
      private ToolStripMenuItem toolStripMenuItem66;
      private ToolStripMenuItem toolStripMenuItem67;
      private ToolStripMenuItem toolStripMenuItem68;
      private ToolStripMenuItem toolStripMenuItem69;
      private ToolStripMenuItem toolStripMenuItem70;
      private ToolStripMenuItem toolStripMenuItem71;
      private ToolStripSeparator toolStripSeparator21;
      private ToolStripMenuItem toolStripMenuItem72;
      private ToolStripMenuItem toolStripMenuItem73;
      private ToolStripMenuItem toolStripMenuItem74;
      private ToolStripMenuItem toolStripMenuItem75;
      private ToolStripSeparator toolStripSeparator22;
      private ToolStripMenuItem toolStripMenuItem76;
      private ToolStripMenuItem toolStripMenuItem77;
      private ToolStripSeparator toolStripSeparator23;
      private ToolStripMenuItem toolStripMenuItem78;
      private ToolStripMenuItem toolStripMenuItem79;
      private ToolStripMenuItem toolStripMenuItem80;
      private ToolStripMenuItem toolStripMenuItem81;
      private ToolStripStatusLabel toolStripStatusLabel2;
      private PrintDialog printDialog;
      private ToolStripTextBox toolStripTextBox1;
      private ToolStripButton fitButton;
      private SandDockManager sandDockManager;
      private DockableWindow raceListWindow;
      private ColumnHeader columnHeader1;
      private ColumnHeader columnHeader2;
      private ColumnHeader columnHeader3;
      private RaceInfoPanel raceInfoPanel;
      private Panel panel1;
      private Panel panel2;
      private RaceBoard raceBoard;
      private ToolStripMenuItem toolStripMenuItem82;
      private ToolStripMenuItem toolStripMenuItem83;
      private ToolStripMenuItem toolStripMenuItem84;
      private ToolStripMenuItem toolStripMenuItem85;
      private ToolStripSeparator toolStripSeparator24;
      private OpenFileDialog openFileDialog;
      private ToolStripMenuItem toolStripMenuItem86;
      private OpenFileDialog openFileDialog2;
      private Panel panel3;
      private RaceListControl raceList;
      private Panel panel4;
      private DateTimePicker dateTimePicker;
      private ToolStripMenuItem toolStripMenuItem87;
      private ToolStripSeparator toolStripSeparator25;
      private ToolStripMenuItem toolStripMenuItem88;
      private ToolStripSeparator toolStripSeparator26;
      private ToolStripMenuItem toolStripMenuItem89;
      private ToolStripMenuItem toolStripMenuItem90;
      private ToolStripSeparator toolStripSeparator27;
      private ToolStripSeparator toolStripSeparator28;
      private ToolStripMenuItem toolStripMenuItem91;
      private ToolStripMenuItem toolStripMenuItem92;
      private ToolStripSeparator toolStripSeparator29;
      private ToolStripMenuItem toolStripMenuItem93;
      private ToolStripMenuItem toolStripMenuItem94;
      private ToolStripMenuItem toolStripMenuItem95;
      private ToolStripButton toolStripButton3;
      private ToolStripButton toolStripButton4;
      private ToolStripButton toolStripButton5;
      private ToolStripMenuItem toolStripMenuItem96;
      private ToolStripButton toolStripButton6;
      private ToolStripButton toolStripButton7;
      private ToolStripSeparator toolStripSeparator30;
      private ToolStripMenuItem toolStripMenuItem97;
      private ToolStripMenuItem toolStripMenuItem98;
      private ToolStripMenuItem toolStripMenuItem99;
      private ToolStripMenuItem toolStripMenuItem100;
      private ToolStripMenuItem toolStripMenuItem101;
      private ToolStripProgressBar progressBar;
      private ToolStripMenuItem toolStripMenuItem102;
      private ToolStripSeparator toolStripSeparator31;
      private ToolStripMenuItem toolStripMenuItem103;
      private ToolStripMenuItem toolStripMenuItem104;
      private ToolStripMenuItem toolStripMenuItem105;
      private ToolStripButton toolStripButton8;
      private ToolStripSeparator toolStripSeparator32;
      private ToolStripMenuItem toolStripMenuItem106;
      private ToolStripMenuItem toolStripMenuItem107;
      private ToolStripMenuItem toolStripMenuItem108;
      private ToolStripMenuItem toolStripMenuItem109;
      private ToolStripSeparator toolStripSeparator33;
      private ToolStripMenuItem toolStripMenuItem110;
      private ToolStripMenuItem toolStripMenuItem111;
      private ToolStripMenuItem toolStripMenuItem112;
      private ToolStripMenuItem toolStripMenuItem113;
      private ToolStripMenuItem toolStripMenuItem114;
      private ToolStripMenuItem toolStripMenuItem115;
      private ToolStripSeparator toolStripSeparator34;
      private ToolStripMenuItem toolStripMenuItem116;
      private ToolStripMenuItem toolStripMenuItem117;
      private ToolStripMenuItem toolStripMenuItem118;
      private ToolStripSeparator toolStripSeparator35;

      private RacePreviewForm racePreviewForm = new RacePreviewForm();

      private string statusText = string.Empty;

      private ProgressForm progressForm = new ProgressForm();

      private RowFactory rowFactory = new RowFactory();

      /// <summary>
      /// Builds the main window, migrates user settings from a previous install when flagged,
      /// configures the export controller from saved settings, and wires the race board, info panel
      /// and race list together. InitializeComponent must run first because every later step
      /// touches designer-created controls.
      /// </summary>
      public MainForm()
      {
          InitializeComponent();

          // See if the user settings need upgrading.
          if (MIROLIX.ElteBex.Properties.Settings.Default.UpgradeUserSettings)
          {
              // Upgrade copies values saved by a previous install into the current settings;
              // clearing the flag and saving at once keeps the copy from running again on every
              // later start.
              MIROLIX.ElteBex.Properties.Settings.Default.Upgrade();
              MIROLIX.ElteBex.Properties.Settings.Default.UpgradeUserSettings = false;
              MIROLIX.ElteBex.Properties.Settings.Default.Save();
          }

          // Create the export controller.
          exportController = new Versions();
          // The export controller takes its auto-export switch and both directories from saved
          // settings, so changing them in the options dialog only affects a new controller unless
          // they are pushed to this one as well.
          exportController.EnableAutoExport = MIROLIX.ElteBex.Properties.Settings.Default.AutoExport;
          exportController.HRProgramFilePath = MIROLIX.ElteBex.PTDSettings.Default.ExportDirectory;
          exportController.ArchiveDirectory = MIROLIX.ElteBex.PTDSettings.Default.ArchiveDirectory;
          // The controller calls back into this form when it needs a settings form, which ties its
          // lifetime to this window.
          exportController.CreateSettingsForm = new Versions.ExportCallback(CreateSettingsForm);
          // Enabled is set last, after every property has its value, so the controller never runs
          // with a partial configuration.
          exportController.Enabled = true;

          // Set rendering engine for consistent look.
          this.mainMenu.Renderer = this.toolStrip.Renderer = this.gridContextMenu.Renderer = new ColorManagingRenderer();

          raceBoard.Factory = new RowBuilder();
          // The info panel shares the race board's Settings object rather than a copy, so changes
          // made in one are seen by the other.
          raceInfoPanel.Basket = raceBoard.Settings;
          // The saved integer is cast straight to SortColumn; OnFormClosing writes it back with
          // the opposite cast, so the enum's numeric values must stay stable for stored settings
          // to keep meaning the same column.
          raceList.SortBy = (SortColumn)MIROLIX.ElteBex.Properties.Settings.Default.RaceSortColumn;
          // Keeps the entrants label in step with every change to the board's settings.
          raceBoard.Settings.Changed += new EventHandler(UpdateEntrantsLabel);
      }

      // Dates before this are replaced with today when the form loads.
      private static readonly DateTime MinimumDate = new DateTime(1990, 1, 1);
        #endregion


        /// <summary>
        /// Runs the first-run directory check and sets a usable race date. If the data directories
        /// cannot be created, the user is sent to the options dialog; if the run still counts as a
        /// first run afterwards, the application exits instead of starting without its directories.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The base call comes first so Load handlers and the form's own setup finish before
            // any dialog opens over it.
            base.OnLoad(e);

            if (IsFirstRun)
            {
                // make sure the specified directories exist.  the directories will not exist the first time
                // the user launches the application, so we need to do some clean-up here.
                try
                {
                    MIROLIX.ElteBex.PTDSettings.Default.EnsureDataDirectoriesExist();
                }
                catch
                {
                    DialogResult result =
                        MessageBox.Show(this,
                                        Resources.mainForm_SettingsCorrupt,
                                        Resources.mainForm_SettingsCorruptTitle,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning);
                    // Opens the options dialog directly with a null sender, so the handler must
                    // not rely on its sender argument.
                    this.optionsMenuItem_Click(null, EventArgs.Empty);
                    // IsFirstRun is checked again because the options dialog may have corrected
                    // the settings; only if it still holds is startup abandoned.
                    if (IsFirstRun)
                    {
                        Application.ExitThread();
                        // Return skips the date setup, because the message loop is already
                        // shutting down.
                        return;
                    }
                }
            }

            // Initialize the race date picker.
            if (dateTimePicker.Value < MinimumDate)
            {
                // The picker may hold an unset or stale value, such as its minimum; any date
                // before MinimumDate is replaced with today.
                dateTimePicker.Value = DateTime.Now;
            }
        }
        #region Event Handlers Called as a Result of an Event.

        /// <summary>
        /// Imports every dropped file, then opens only the first one. OnFileDragEnter only allows a
        /// drop when every file has the race-file extension.
        /// </summary>
        private void OnFileDragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // The drop data comes from outside the process; "as" turns any payload that is not
                // a string array into null instead of throwing.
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
        /// Decides once, when the drag enters, whether a drop will be accepted; OnFileDragOver then
        /// only reads the cached answer. One file with another extension rejects the whole set.
        /// </summary>
        private void OnFileDragEnter(object sender, DragEventArgs e)
        {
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
                        // Returns at the first mismatch, leaving the whole drop refused.
                        dropAllowed = false;
                        return;
                    }
                }

                dropAllowed = true;
            }
            return;
        }

        private void OnFileDragOver(object sender, DragEventArgs e)
        {
            // DragOver fires again and again while the cursor moves, so it only reads the flag set
            // on entry instead of checking the files each time.
            e.Effect = dropAllowed ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void OnFileDragLeave(object sender, EventArgs e)
        {
            // Cleared on leave so a rejected or abandoned drag never leaves a stale "allowed"
            // state for the next drag.
            dropAllowed = false;
        }

        /// <summary>
        /// Saves export state and every piece of persisted layout on close. The controller is told
        /// about the close before the final refresh and auto-export, and all values are set before
        /// the Save calls at the end.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            exportController.OnApplicationClosing();
            RefreshAndAutoExport();

            MIROLIX.ElteBex.Properties.Settings elteBexSettings = MIROLIX.ElteBex.Properties.Settings.Default;
            // A zoom of 0 stands for "fit to window"; a non-zero value is the board's explicit
            // zoom factor.
            elteBexSettings.Zoom = fitButton.Checked ? 0f : raceBoard.Zoom;
            HorseListView.DefaultSettings.Save();

            switch (WindowState)
            {
                case FormWindowState.Normal:
                    // In the normal state Bounds is the real on-screen rectangle.
                    MIROLIX.ElteBex.Properties.Settings.Default.MainFormBounds = this.Bounds;
                    break;
                case FormWindowState.Minimized:
                case FormWindowState.Maximized:
                    // When minimized or maximized, Bounds is not the size the user picked;
                    // RestoreBounds holds the normal-state rectangle, so restoring a maximized
                    // window later does not bring back a full-screen-sized normal window.
                    MIROLIX.ElteBex.Properties.Settings.Default.MainFormBounds = this.RestoreBounds;
                    break;
            }

            // Saved separately from the bounds so a maximized window can be restored maximized,
            // with the normal-state rectangle still ready for un-maximizing. A minimized window is
            // saved as not maximized.
            MIROLIX.ElteBex.Properties.Settings.Default.MainFormMaximized = WindowState == FormWindowState.Maximized;

            MIROLIX.ElteBex.Properties.Settings.Default.RaceSortColumn = (int)raceList.SortBy;
            // The race list counts as pinned when its dock window is not collapsed.
            MIROLIX.ElteBex.Properties.Settings.Default.RaceListPinned = raceListWindow.Collapsed == false;

            // Both settings stores and the row factory's settings are saved separately; each Save
            // only persists its own store.
            MIROLIX.ElteBex.Properties.Settings.Default.Save();
            MIROLIX.ElteBex.PTDSettings.Default.Save();
            rowFactory.SaveSettings();
        }
        #endregion
    }
}
