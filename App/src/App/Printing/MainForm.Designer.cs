using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using MIROLIX.Common.Controls;
using TD.SandDock;

namespace App.Printing
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Builds the main window's controls; event wiring here sets runtime behavior.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DockContainer dockContainer1 = new DockContainer();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.dwRaceNavigator = new TD.SandDock.DockableWindow();
            this.panel1 = new System.Windows.Forms.Panel();
            this.vlvRaceLines = new RaceListControl();
            this.panel2 = new System.Windows.Forms.Panel();
            this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.sandDockManager1 = new TD.SandDock.SandDockManager();
            this.trackRaceHeader = new System.Windows.Forms.ColumnHeader();
            this.raceHeader = new System.Windows.Forms.ColumnHeader();
            this.priteRenHeader = new System.Windows.Forms.ColumnHeader();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importRaceCardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportAllOpenRacesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printCurrentRaceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printSelectedRacesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printAllRacesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printSelectionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printCurrentSelectionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printSelectedSelectionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printAllSelectionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printNotesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printCurrentNotesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printSelectedNotesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printAllNotesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.scratchHorsesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editRaceNotesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.previousRaceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextRaceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.hideCompanyLineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hideMorningLineMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.displayTimesInFifthsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayTimesInTenthsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.showRaceTimesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHorseTimesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showPaceRatingsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showRaceInternalsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showHorseInternalsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.ptdSelectionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contenderFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppContenderFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.ppContenderFilterMenuItem_None = new System.Windows.Forms.ToolStripMenuItem();
            this.ppContenderFilterMenuItem_TPF = new System.Windows.Forms.ToolStripMenuItem();
            this.oddsFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppOddsFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.ppOddsFilterMenuItem_E = new System.Windows.Forms.ToolStripMenuItem();
            this.ppOddsFilterMenuItem_Y = new System.Windows.Forms.ToolStripMenuItem();
            this.ppOddsFilterMenuItem_T = new System.Windows.Forms.ToolStripMenuItem();
            this.vsCompoundFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppVsCompoundFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.ppVsCompoundFilterMenuItem_Compound = new System.Windows.Forms.ToolStripMenuItem();
            this.ppVsCompoundFilterMenuItem_Form = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.ymFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppYmFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.ppYmFilterMenuItem_F = new System.Windows.Forms.ToolStripMenuItem();
            this.ppYmFilterMenuItem_T = new System.Windows.Forms.ToolStripMenuItem();
            this.vsFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppVsFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.ppVsFilterMenuItem_E = new System.Windows.Forms.ToolStripMenuItem();
            this.jockeyFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppJockeyFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.ppJockeyFilterMenuItem_1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ppJockeyFilterMenuItem_2 = new System.Windows.Forms.ToolStripMenuItem();
            this.ppJockeyFilterMenuItem_3 = new System.Windows.Forms.ToolStripMenuItem();
            this.ppJockeyFilterMenuItem_4 = new System.Windows.Forms.ToolStripMenuItem();
            this.ppJockeyFilterMenuItem_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.ppJockeyFilterMenuItem_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.ppJockeyFilterMenuItem_7 = new System.Windows.Forms.ToolStripMenuItem();
            this.ppJockeyFilterMenuItem_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.ppJockeyFilterMenuItem_9 = new System.Windows.Forms.ToolStripMenuItem();
            this.speedCompoundFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppSpeedCompoundFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
            this.ppSpeedCompoundFilterMenuItem_LastOR = new System.Windows.Forms.ToolStripMenuItem();
            this.ppSpeedCompoundFilterMenuItem_LastSpeed = new System.Windows.Forms.ToolStripMenuItem();
            this.speedFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppSpeedFilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.ppSpeedFilterMenuItem_E = new System.Windows.Forms.ToolStripMenuItem();
            this.ppSpeedFilterMenuItem_R = new System.Windows.Forms.ToolStripMenuItem();
            this.ppSpeedFilterMenuItem_S = new System.Windows.Forms.ToolStripMenuItem();
            this.ppSpeedFilterMenuItem_W = new System.Windows.Forms.ToolStripMenuItem();
            this.ppSpeedFilterMenuItem_Extra = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.c1FilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppC1FilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.ppC1FilterMenuItem_E = new System.Windows.Forms.ToolStripMenuItem();
            this.ppC1FilterMenuItem_R = new System.Windows.Forms.ToolStripMenuItem();
            this.ppC1FilterMenuItem_S = new System.Windows.Forms.ToolStripMenuItem();
            this.c2FilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ppC2FilterMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            this.ppC2FilterMenuItem_E = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.workoutsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.workoutsMenuItem_Off = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator37 = new System.Windows.Forms.ToolStripSeparator();
            this.workoutsMenuItem_E = new System.Windows.Forms.ToolStripMenuItem();
            this.workoutsMenuItem_M = new System.Windows.Forms.ToolStripMenuItem();
            this.workoutsMenuItem_R = new System.Windows.Forms.ToolStripMenuItem();
            this.workoutsMenuItem_Extra = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.turnOffAllFiltersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.utilityMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.multipleImportExportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.downloadPastPerformancesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.automaticScratchesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator30 = new System.Windows.Forms.ToolStripSeparator();
            this.fileArchiveUtilityMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findDataFilesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runPriteRenActionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator31 = new System.Windows.Forms.ToolStripSeparator();
            this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contactSupportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.remoteAssistanceMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mirolixHelpDeskMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.whatsNewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.checkUpdatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.helpAboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statStatusProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.qualityLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.tsbPreviousRace = new System.Windows.Forms.ToolStripButton();
            this.tsbNextRace = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarPrintDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.menuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem21 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem22 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem23 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItem24 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem25 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItem26 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarRaceNotes = new System.Windows.Forms.ToolStripButton();
            this.toolbarPTDSelections = new System.Windows.Forms.ToolStripButton();
            this.toolbarPastPerfDownload = new System.Windows.Forms.ToolStripButton();
            this.toolbarScratchHorses = new System.Windows.Forms.ToolStripButton();
            this.toolbarAutoScratches = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarFileArchiveUtility = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.toolbarFilterLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolbarZoomTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.toolbarFitToWidthButton = new System.Windows.Forms.ToolStripButton();
            this.gridContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.setIncludeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearIncludeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.ppView1 = new RaceBoard(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.exportAllSingleRaceDialog = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new RaceInfoPanel();
            dockContainer1.SuspendLayout();
            this.dwRaceNavigator.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.mainMenu.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.gridContextMenu.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockContainer1
            // 
            dockContainer1.Controls.Add(this.dwRaceNavigator);
            dockContainer1.Dock = System.Windows.Forms.DockStyle.Left;
            dockContainer1.LayoutSystem = new TD.SandDock.SplitLayoutSystem(185, 513, System.Windows.Forms.Orientation.Horizontal, new TD.SandDock.LayoutSystemBase[] {
                        new TD.SandDock.ControlLayoutSystem(185, 513, new TD.SandDock.DockControl[] {
                                this.dwRaceNavigator}, this.dwRaceNavigator)});
            dockContainer1.Location = new System.Drawing.Point(0, 73);
            dockContainer1.Manager = this.sandDockManager1;
            dockContainer1.Name = "dockContainer1";
            dockContainer1.Size = new System.Drawing.Size(189, 513);
            dockContainer1.TabIndex = 3;
            // 
            // dwRaceNavigator
            // 
            this.dwRaceNavigator.AllowClose = false;
            this.dwRaceNavigator.AllowDockBottom = false;
            this.dwRaceNavigator.AllowDockTop = false;
            this.dwRaceNavigator.AllowFloat = false;
            this.dwRaceNavigator.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.dwRaceNavigator.BorderStyle = TD.SandDock.Rendering.BorderStyle.Flat;
            this.dwRaceNavigator.Controls.Add(this.panel1);
            this.dwRaceNavigator.Controls.Add(this.panel2);
            this.dwRaceNavigator.Guid = new System.Guid("600d9c0b-bd0f-4eed-87e6-e79ed67b489a");
            this.dwRaceNavigator.Location = new System.Drawing.Point(0, 23);
            this.dwRaceNavigator.Name = "dwRaceNavigator";
            this.dwRaceNavigator.ShowOptions = false;
            this.dwRaceNavigator.Size = new System.Drawing.Size(185, 466);
            this.dwRaceNavigator.TabIndex = 0;
            this.dwRaceNavigator.Text = "Race Navigator";
            this.dwRaceNavigator.AutoHidePopupClosed += new System.EventHandler(this.FocusGrid);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.vlvRaceLines);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(1, 30);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.panel1.Size = new System.Drawing.Size(183, 435);
            this.panel1.TabIndex = 15;
            // 
            // vlvRaceLines
            // 
            this.vlvRaceLines.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vlvRaceLines.Filter = null;
            this.vlvRaceLines.Location = new System.Drawing.Point(2, 0);
            this.vlvRaceLines.MinimumSize = new System.Drawing.Size(150, 150);
            this.vlvRaceLines.Name = "vlvRaceLines";
            this.vlvRaceLines.SelectedIndex = -1;
            this.vlvRaceLines.Size = new System.Drawing.Size(179, 435);
            this.vlvRaceLines.SortBy = MIROLIX.Common.Controls.SortColumn.TrackRace;
            this.vlvRaceLines.TabIndex = 14;
            this.vlvRaceLines.TabStop = false;
            this.vlvRaceLines.NotesMarkerClicked += new System.EventHandler(this.OnEditRaceNotesClick);
            this.vlvRaceLines.SelectedRaceChanged += new System.EventHandler(this.UpdateMenuStates);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.dateTimePicker);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(1, 1);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(2, 2, 2, 0);
            this.panel2.Size = new System.Drawing.Size(183, 29);
            this.panel2.TabIndex = 14;
            // 
            // dateTimePicker
            // 
            this.dateTimePicker.CustomFormat = "MM/dd/yyyy";
            this.dateTimePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker.Location = new System.Drawing.Point(2, 2);
            this.dateTimePicker.Name = "dpRaceDateSelect";
            this.dateTimePicker.Size = new System.Drawing.Size(179, 21);
            this.dateTimePicker.TabIndex = 13;
            this.dateTimePicker.Value = new System.DateTime(1980, 1, 1, 0, 0, 0, 0);
            this.dateTimePicker.ValueChanged += new System.EventHandler(this.ReloadRaces);
            // 
            // sandDockManager1
            // 
            this.sandDockManager1.DockSystemContainer = this;
            this.sandDockManager1.OwnerForm = this;
            // 
            // trackRaceHeader
            // 
            this.trackRaceHeader.Text = ".";
            this.trackRaceHeader.Width = 20;
            // 
            // raceHeader
            // 
            this.raceHeader.Text = "Race";
            this.raceHeader.Width = 74;
            // 
            // priteRenHeader
            // 
            this.priteRenHeader.Text = "PT";
            this.priteRenHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.priteRenHeader.Width = 63;
            // 
            // mainMenu
            // 
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.editMenuItem,
            this.viewMenuItem,
            this.ppFilterMenuItem,
            this.utilityMenuItem,
            this.helpMenuItem});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mnuMenu";
            this.mainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.mainMenu.Size = new System.Drawing.Size(883, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "mnuMenu";
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importRaceCardMenuItem,
            this.exportAllOpenRacesMenuItem,
            this.toolStripSeparator3,
            this.printMenuItem,
            this.printSelectionsMenuItem,
            this.printNotesMenuItem,
            this.toolStripSeparator6,
            this.exitMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileMenuItem.Text = "&File";
            this.fileMenuItem.DropDownOpened += new System.EventHandler(this.fileMenuItem_DropDownOpened);
            // 
            // importRaceCardMenuItem
            // 
            this.importRaceCardMenuItem.Name = "importRaceCardMenuItem";
            this.importRaceCardMenuItem.Size = new System.Drawing.Size(200, 22);
            this.importRaceCardMenuItem.Text = "&Import Race Card...";
            this.importRaceCardMenuItem.Click += new System.EventHandler(this.importRaceCardMenuItem_Click);
            // 
            // exportAllOpenRacesMenuItem
            // 
            this.exportAllOpenRacesMenuItem.Enabled = false;
            this.exportAllOpenRacesMenuItem.Name = "exportAllOpenRacesMenuItem";
            this.exportAllOpenRacesMenuItem.Size = new System.Drawing.Size(200, 22);
            this.exportAllOpenRacesMenuItem.Text = "E&xport All Open Races...";
            this.exportAllOpenRacesMenuItem.Click += new System.EventHandler(this.exportAllOpenRacesMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(197, 6);
            // 
            // printMenuItem
            // 
            this.printMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printCurrentRaceMenuItem,
            this.printSelectedRacesMenuItem,
            this.printAllRacesMenuItem});
            this.printMenuItem.Enabled = false;
            this.printMenuItem.Name = "printMenuItem";
            this.printMenuItem.Size = new System.Drawing.Size(200, 22);
            this.printMenuItem.Text = "&Print";
            this.printMenuItem.DropDownOpened += new System.EventHandler(this.UpdateRaceMenuItems);
            // 
            // printCurrentRaceMenuItem
            // 
            this.printCurrentRaceMenuItem.Name = "printCurrentRaceMenuItem";
            this.printCurrentRaceMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printCurrentRaceMenuItem.Size = new System.Drawing.Size(194, 22);
            this.printCurrentRaceMenuItem.Text = "Print &Current Race";
            this.printCurrentRaceMenuItem.Click += new System.EventHandler(this.printCurrentRaceMenuItem_Click);
            // 
            // printSelectedRacesMenuItem
            // 
            this.printSelectedRacesMenuItem.Name = "printSelectedRacesMenuItem";
            this.printSelectedRacesMenuItem.Size = new System.Drawing.Size(194, 22);
            this.printSelectedRacesMenuItem.Text = "Print &Selected Races";
            this.printSelectedRacesMenuItem.Click += new System.EventHandler(this.printSelectedRacesMenuItem_Click);
            // 
            // printAllRacesMenuItem
            // 
            this.printAllRacesMenuItem.Name = "printAllRacesMenuItem";
            this.printAllRacesMenuItem.Size = new System.Drawing.Size(194, 22);
            this.printAllRacesMenuItem.Text = "Print &All Races";
            this.printAllRacesMenuItem.Click += new System.EventHandler(this.printAllRacesMenuItem_Click);
            // 
            // printSelectionsMenuItem
            // 
            this.printSelectionsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printCurrentSelectionsMenuItem,
            this.printSelectedSelectionsMenuItem,
            this.printAllSelectionsMenuItem});
            this.printSelectionsMenuItem.Enabled = false;
            this.printSelectionsMenuItem.Name = "printSelectionsMenuItem";
            this.printSelectionsMenuItem.Size = new System.Drawing.Size(200, 22);
            this.printSelectionsMenuItem.Text = "Print PTD &Selections";
            this.printSelectionsMenuItem.DropDownOpening += new System.EventHandler(this.printSelectionsMenuItem_DropDownOpening);
            // 
            // printCurrentSelectionsMenuItem
            // 
            this.printCurrentSelectionsMenuItem.Name = "printCurrentSelectionsMenuItem";
            this.printCurrentSelectionsMenuItem.Size = new System.Drawing.Size(207, 22);
            this.printCurrentSelectionsMenuItem.Text = "Print &Current Race";
            this.printCurrentSelectionsMenuItem.Click += new System.EventHandler(this.printCurrentSelectionsMenuItem_Click);
            // 
            // printSelectedSelectionsMenuItem
            // 
            this.printSelectedSelectionsMenuItem.Name = "printSelectedSelectionsMenuItem";
            this.printSelectedSelectionsMenuItem.Size = new System.Drawing.Size(207, 22);
            this.printSelectedSelectionsMenuItem.Text = "Print &Selected Races";
            this.printSelectedSelectionsMenuItem.Click += new System.EventHandler(this.printSelectedSelectionsMenuItem_Click);
            // 
            // printAllSelectionsMenuItem
            // 
            this.printAllSelectionsMenuItem.Name = "printAllSelectionsMenuItem";
            this.printAllSelectionsMenuItem.Size = new System.Drawing.Size(207, 22);
            this.printAllSelectionsMenuItem.Text = "Print &All Races";
            this.printAllSelectionsMenuItem.Click += new System.EventHandler(this.printAllSelectionsMenuItem_Click);
            // 
            // printNotesMenuItem
            // 
            this.printNotesMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.printCurrentNotesMenuItem,
            this.printSelectedNotesMenuItem,
            this.printAllNotesMenuItem});
            this.printNotesMenuItem.Enabled = false;
            this.printNotesMenuItem.Name = "printNotesMenuItem";
            this.printNotesMenuItem.Size = new System.Drawing.Size(200, 22);
            this.printNotesMenuItem.Text = "Print PTD &Notes";
            this.printNotesMenuItem.DropDownOpening += new System.EventHandler(this.printNotesMenuItem_DropDownOpening);
            // 
            // printCurrentNotesMenuItem
            // 
            this.printCurrentNotesMenuItem.Name = "printCurrentNotesMenuItem";
            this.printCurrentNotesMenuItem.Size = new System.Drawing.Size(207, 22);
            this.printCurrentNotesMenuItem.Text = "Print &Current Race";
            this.printCurrentNotesMenuItem.Click += new System.EventHandler(this.printCurrentNotesMenuItem_Click);
            // 
            // printSelectedNotesMenuItem
            // 
            this.printSelectedNotesMenuItem.Name = "printSelectedNotesMenuItem";
            this.printSelectedNotesMenuItem.Size = new System.Drawing.Size(207, 22);
            this.printSelectedNotesMenuItem.Text = "Print &Selected Races";
            this.printSelectedNotesMenuItem.Click += new System.EventHandler(this.printSelectedNotesMenuItem_Click);
            // 
            // printAllNotesMenuItem
            // 
            this.printAllNotesMenuItem.Name = "printAllNotesMenuItem";
            this.printAllNotesMenuItem.Size = new System.Drawing.Size(207, 22);
            this.printAllNotesMenuItem.Text = "Print &All Races";
            this.printAllNotesMenuItem.Click += new System.EventHandler(this.printAllNotesMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(197, 6);
            // 
            // exitMenuItem
            // 
            this.exitMenuItem.Name = "exitMenuItem";
            this.exitMenuItem.Size = new System.Drawing.Size(200, 22);
            this.exitMenuItem.Text = "E&xit";
            this.exitMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // editMenuItem
            // 
            this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.scratchHorsesMenuItem,
            this.editRaceNotesMenuItem});
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editMenuItem.Text = "&Edit";
            this.editMenuItem.DropDownOpened += new System.EventHandler(this.editToolStripMenuItem_DropDownOpened);
            // 
            // scratchHorsesMenuItem
            // 
            this.scratchHorsesMenuItem.Name = "scratchHorsesMenuItem";
            this.scratchHorsesMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.S)));
            this.scratchHorsesMenuItem.Size = new System.Drawing.Size(242, 22);
            this.scratchHorsesMenuItem.Text = "&Scratch/Un-Scratch Horses";
            this.scratchHorsesMenuItem.Click += new System.EventHandler(this.scratchHorsesMenuItem_Click);
            // 
            // editRaceNotesMenuItem
            // 
            this.editRaceNotesMenuItem.Name = "editRaceNotesMenuItem";
            this.editRaceNotesMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.editRaceNotesMenuItem.Size = new System.Drawing.Size(242, 22);
            this.editRaceNotesMenuItem.Text = "Edit Race &Notes";
            this.editRaceNotesMenuItem.Click += new System.EventHandler(this.editRaceNotesMenuItem_Click);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolbarMenuItem,
            this.statusBarMenuItem,
            this.toolStripSeparator4,
            this.previousRaceMenuItem,
            this.nextRaceMenuItem,
            this.toolStripSeparator1,
            this.hideCompanyLineMenuItem,
            this.hideMorningLineMenuItem,
            this.toolStripSeparator9,
            this.displayTimesInFifthsToolStripMenuItem,
            this.displayTimesInTenthsToolStripMenuItem,
            this.toolStripSeparator10,
            this.showRaceTimesMenuItem,
            this.showHorseTimesMenuItem,
            this.showPaceRatingsMenuItem,
            this.showRaceInternalsMenuItem,
            this.showHorseInternalsMenuItem,
            this.toolStripSeparator16,
            this.ptdSelectionsMenuItem});
            this.viewMenuItem.Name = "viewMenuItem";
            this.viewMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewMenuItem.Text = "&View";
            this.viewMenuItem.DropDownOpened += new System.EventHandler(this.viewMenuItem_DropDownOpened);
            // 
            // toolbarMenuItem
            // 
            this.toolbarMenuItem.Checked = true;
            this.toolbarMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolbarMenuItem.Name = "toolbarMenuItem";
            this.toolbarMenuItem.Size = new System.Drawing.Size(308, 22);
            this.toolbarMenuItem.Text = "Toolbar";
            this.toolbarMenuItem.Click += new System.EventHandler(this.toolbarMenuItem_Click);
            // 
            // statusBarMenuItem
            // 
            this.statusBarMenuItem.Checked = true;
            this.statusBarMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBarMenuItem.Name = "statusBarMenuItem";
            this.statusBarMenuItem.Size = new System.Drawing.Size(308, 22);
            this.statusBarMenuItem.Text = "Status Bar";
            this.statusBarMenuItem.Click += new System.EventHandler(this.statusBarMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(305, 6);
            // 
            // previousRaceMenuItem
            // 
            this.previousRaceMenuItem.Enabled = false;
            this.previousRaceMenuItem.Name = "previousRaceMenuItem";
            this.previousRaceMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Left)));
            this.previousRaceMenuItem.Size = new System.Drawing.Size(308, 22);
            this.previousRaceMenuItem.Text = "Previous Race";
            this.previousRaceMenuItem.Click += new System.EventHandler(this.previousRaceMenuItem_Click);
            // 
            // nextRaceMenuItem
            // 
            this.nextRaceMenuItem.Enabled = false;
            this.nextRaceMenuItem.Name = "nextRaceMenuItem";
            this.nextRaceMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Alt | System.Windows.Forms.Keys.Right)));
            this.nextRaceMenuItem.Size = new System.Drawing.Size(308, 22);
            this.nextRaceMenuItem.Text = "Next Race";
            this.nextRaceMenuItem.Click += new System.EventHandler(this.nextRaceMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(305, 6);
            // 
            // hideCompanyLineMenuItem
            // 
            this.hideCompanyLineMenuItem.Name = "hideCompanyLineMenuItem";
            this.hideCompanyLineMenuItem.Size = new System.Drawing.Size(308, 22);
            this.hideCompanyLineMenuItem.Text = "Hide Company Line Odds";
            this.hideCompanyLineMenuItem.Click += new System.EventHandler(this.hideCompanyLineMenuItem_Click);
            // 
            // hideMorningLineMenuItem
            // 
            this.hideMorningLineMenuItem.Name = "hideMorningLineMenuItem";
            this.hideMorningLineMenuItem.Size = new System.Drawing.Size(308, 22);
            this.hideMorningLineMenuItem.Text = "Hide Morning Line Odds";
            this.hideMorningLineMenuItem.Click += new System.EventHandler(this.hideMorningLineMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(305, 6);
            // 
            // displayTimesInFifthsToolStripMenuItem
            // 
            this.displayTimesInFifthsToolStripMenuItem.Name = "displayTimesInFifthsToolStripMenuItem";
            this.displayTimesInFifthsToolStripMenuItem.Size = new System.Drawing.Size(308, 22);
            this.displayTimesInFifthsToolStripMenuItem.Text = "Display Times to Hundreths (SS.hh)";
            this.displayTimesInFifthsToolStripMenuItem.Click += new System.EventHandler(this.displayTimesInFifthsToolStripMenuItem_Click);
            // 
            // displayTimesInTenthsToolStripMenuItem
            // 
            this.displayTimesInTenthsToolStripMenuItem.Name = "displayTimesInTenthsToolStripMenuItem";
            this.displayTimesInTenthsToolStripMenuItem.Size = new System.Drawing.Size(308, 22);
            this.displayTimesInTenthsToolStripMenuItem.Text = "Display Times to Fifths (:S:F:F:F)";
            this.displayTimesInTenthsToolStripMenuItem.Click += new System.EventHandler(this.displayTimesInTenthsToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(305, 6);
            // 
            // showRaceTimesMenuItem
            // 
            this.showRaceTimesMenuItem.Name = "showRaceTimesMenuItem";
            this.showRaceTimesMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                            | System.Windows.Forms.Keys.R)));
            this.showRaceTimesMenuItem.Size = new System.Drawing.Size(308, 22);
            this.showRaceTimesMenuItem.Text = "Show Race Times";
            this.showRaceTimesMenuItem.Click += new System.EventHandler(this.showRaceTimesMenuItem_Click);
            // 
            // showHorseTimesMenuItem
            // 
            this.showHorseTimesMenuItem.Name = "showHorseTimesMenuItem";
            this.showHorseTimesMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                            | System.Windows.Forms.Keys.H)));
            this.showHorseTimesMenuItem.Size = new System.Drawing.Size(308, 22);
            this.showHorseTimesMenuItem.Text = "Show Horse Times";
            this.showHorseTimesMenuItem.Click += new System.EventHandler(this.showHorseTimesMenuItem_Click);
            // 
            // showPaceRatingsMenuItem
            // 
            this.showPaceRatingsMenuItem.Name = "showPaceRatingsMenuItem";
            this.showPaceRatingsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                            | System.Windows.Forms.Keys.P)));
            this.showPaceRatingsMenuItem.Size = new System.Drawing.Size(308, 22);
            this.showPaceRatingsMenuItem.Text = "Show Pace Ratings";
            this.showPaceRatingsMenuItem.Click += new System.EventHandler(this.showPaceRatingsMenuItem_Click);
            // 
            // showRaceInternalsMenuItem
            // 
            this.showRaceInternalsMenuItem.Name = "showRaceInternalsMenuItem";
            this.showRaceInternalsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                            | System.Windows.Forms.Keys.N)));
            this.showRaceInternalsMenuItem.Size = new System.Drawing.Size(308, 22);
            this.showRaceInternalsMenuItem.Text = "Show Race Internals";
            this.showRaceInternalsMenuItem.Click += new System.EventHandler(this.showRaceInternalsMenuItem_Click);
            // 
            // showHorseInternalsMenuItem
            // 
            this.showHorseInternalsMenuItem.Name = "showHorseInternalsMenuItem";
            this.showHorseInternalsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                            | System.Windows.Forms.Keys.I)));
            this.showHorseInternalsMenuItem.Size = new System.Drawing.Size(308, 22);
            this.showHorseInternalsMenuItem.Text = "Show Horse Internals";
            this.showHorseInternalsMenuItem.Click += new System.EventHandler(this.showHorseInternalsMenuItem_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(305, 6);
            // 
            // ptdSelectionsMenuItem
            // 
            this.ptdSelectionsMenuItem.Name = "ptdSelectionsMenuItem";
            this.ptdSelectionsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                            | System.Windows.Forms.Keys.C)));
            this.ptdSelectionsMenuItem.Size = new System.Drawing.Size(308, 22);
            this.ptdSelectionsMenuItem.Text = "Show PTD Selections";
            this.ptdSelectionsMenuItem.Click += new System.EventHandler(this.ptdSelectionsMenuItem_Click);
            // 
            // ppFilterMenuItem
            // 
            this.ppFilterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contenderFilterMenuItem,
            this.oddsFilterMenuItem,
            this.vsCompoundFilterMenuItem,
            this.toolStripSeparator17,
            this.ymFilterMenuItem,
            this.vsFilterMenuItem,
            this.jockeyFilterMenuItem,
            this.speedCompoundFilterMenuItem,
            this.speedFilterMenuItem,
            this.toolStripSeparator18,
            this.c1FilterMenuItem,
            this.c2FilterMenuItem,
            this.toolStripSeparator19,
            this.workoutsMenuItem,
            this.toolStripSeparator5,
            this.turnOffAllFiltersMenuItem});
            this.ppFilterMenuItem.Name = "ppFilterMenuItem";
            this.ppFilterMenuItem.Size = new System.Drawing.Size(78, 20);
            this.ppFilterMenuItem.Text = "&PP Filters";
            // 
            // contenderFilterMenuItem
            // 
            this.contenderFilterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ppContenderFilterMenuItem,
            this.toolStripSeparator8,
            this.ppContenderFilterMenuItem_None,
            this.ppContenderFilterMenuItem_TPF});
            this.contenderFilterMenuItem.Name = "contenderFilterMenuItem";
            this.contenderFilterMenuItem.Size = new System.Drawing.Size(212, 22);
            this.contenderFilterMenuItem.Tag = "cfm";
            this.contenderFilterMenuItem.Text = "Contenders";
            this.contenderFilterMenuItem.DropDownOpened += new System.EventHandler(this.ppFilterMenuItem_DropDownOpened);
            // 
            // ppContenderFilterMenuItem
            // 
            this.ppContenderFilterMenuItem.Name = "ppContenderFilterMenuItem";
            this.ppContenderFilterMenuItem.Size = new System.Drawing.Size(179, 22);
            this.ppContenderFilterMenuItem.Tag = "cfm";
            this.ppContenderFilterMenuItem.Text = "Turn Off";
            this.ppContenderFilterMenuItem.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(176, 6);
            // 
            // ppContenderFilterMenuItem_None
            // 
            this.ppContenderFilterMenuItem_None.Name = "ppContenderFilterMenuItem_None";
            this.ppContenderFilterMenuItem_None.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.ppContenderFilterMenuItem_None.Size = new System.Drawing.Size(179, 22);
            this.ppContenderFilterMenuItem_None.Text = "Show All Horses";
            this.ppContenderFilterMenuItem_None.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppContenderFilterMenuItem_TPF
            // 
            this.ppContenderFilterMenuItem_TPF.Name = "ppContenderFilterMenuItem_TPF";
            this.ppContenderFilterMenuItem_TPF.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
            this.ppContenderFilterMenuItem_TPF.Size = new System.Drawing.Size(179, 22);
            this.ppContenderFilterMenuItem_TPF.Text = "Show TPForm";
            this.ppContenderFilterMenuItem_TPF.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // oddsFilterMenuItem
            // 
            this.oddsFilterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ppOddsFilterMenuItem,
            this.toolStripSeparator21,
            this.ppOddsFilterMenuItem_E,
            this.ppOddsFilterMenuItem_Y,
            this.ppOddsFilterMenuItem_T});
            this.oddsFilterMenuItem.Name = "oddsFilterMenuItem";
            this.oddsFilterMenuItem.Size = new System.Drawing.Size(212, 22);
            this.oddsFilterMenuItem.Tag = "sofm";
            this.oddsFilterMenuItem.Text = "Odds";
            this.oddsFilterMenuItem.DropDownOpened += new System.EventHandler(this.ppFilterMenuItem_DropDownOpened);
            // 
            // ppOddsFilterMenuItem
            // 
            this.ppOddsFilterMenuItem.Name = "ppOddsFilterMenuItem";
            this.ppOddsFilterMenuItem.Size = new System.Drawing.Size(234, 22);
            this.ppOddsFilterMenuItem.Tag = "sofm";
            this.ppOddsFilterMenuItem.Text = "Turn Off";
            this.ppOddsFilterMenuItem.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(231, 6);
            // 
            // ppOddsFilterMenuItem_E
            // 
            this.ppOddsFilterMenuItem_E.Name = "ppOddsFilterMenuItem_E";
            this.ppOddsFilterMenuItem_E.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
            this.ppOddsFilterMenuItem_E.Size = new System.Drawing.Size(234, 22);
            this.ppOddsFilterMenuItem_E.Text = "Economy";
            this.ppOddsFilterMenuItem_E.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppOddsFilterMenuItem_Y
            // 
            this.ppOddsFilterMenuItem_Y.Name = "ppOddsFilterMenuItem_Y";
            this.ppOddsFilterMenuItem_Y.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.ppOddsFilterMenuItem_Y.Size = new System.Drawing.Size(234, 22);
            this.ppOddsFilterMenuItem_Y.Text = "Last Year";
            this.ppOddsFilterMenuItem_Y.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppOddsFilterMenuItem_T
            // 
            this.ppOddsFilterMenuItem_T.Name = "ppOddsFilterMenuItem_T";
            this.ppOddsFilterMenuItem_T.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Y)));
            this.ppOddsFilterMenuItem_T.Size = new System.Drawing.Size(234, 22);
            this.ppOddsFilterMenuItem_T.Text = "This Year";
            this.ppOddsFilterMenuItem_T.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // vsCompoundFilterMenuItem
            // 
            this.vsCompoundFilterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ppVsCompoundFilterMenuItem,
            this.toolStripSeparator26,
            this.ppVsCompoundFilterMenuItem_Compound,
            this.ppVsCompoundFilterMenuItem_Form});
            this.vsCompoundFilterMenuItem.Name = "vsCompoundFilterMenuItem";
            this.vsCompoundFilterMenuItem.Size = new System.Drawing.Size(212, 22);
            this.vsCompoundFilterMenuItem.Tag = "svcm";
            this.vsCompoundFilterMenuItem.Text = "Speed vs. Form Compound";
            this.vsCompoundFilterMenuItem.DropDownOpened += new System.EventHandler(this.ppFilterMenuItem_DropDownOpened);
            // 
            // ppVsCompoundFilterMenuItem
            // 
            this.ppVsCompoundFilterMenuItem.Name = "ppVsCompoundFilterMenuItem";
            this.ppVsCompoundFilterMenuItem.Size = new System.Drawing.Size(124, 22);
            this.ppVsCompoundFilterMenuItem.Tag = "svcm";
            this.ppVsCompoundFilterMenuItem.Text = "Turn Off";
            this.ppVsCompoundFilterMenuItem.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "ppVsCompoundFilterMenuItem_Both";
            this.toolStripSeparator26.Size = new System.Drawing.Size(121, 6);
            // 
            // ppVsCompoundFilterMenuItem_Compound
            // 
            this.ppVsCompoundFilterMenuItem_Compound.Name = "ppVsCompoundFilterMenuItem_Compound";
            this.ppVsCompoundFilterMenuItem_Compound.Size = new System.Drawing.Size(124, 22);
            this.ppVsCompoundFilterMenuItem_Compound.Text = "Both";
            this.ppVsCompoundFilterMenuItem_Compound.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppVsCompoundFilterMenuItem_Form
            // 
            this.ppVsCompoundFilterMenuItem_Form.Name = "ppVsCompoundFilterMenuItem_Form";
            this.ppVsCompoundFilterMenuItem_Form.Size = new System.Drawing.Size(124, 22);
            this.ppVsCompoundFilterMenuItem_Form.Text = "Last 3 Races";
            this.ppVsCompoundFilterMenuItem_Form.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(209, 6);
            // 
            // ymFilterMenuItem
            // 
            this.ymFilterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ppYmFilterMenuItem,
            this.toolStripSeparator7,
            this.ppYmFilterMenuItem_F,
            this.ppYmFilterMenuItem_T});
            this.ymFilterMenuItem.Name = "ymFilterMenuItem";
            this.ymFilterMenuItem.Size = new System.Drawing.Size(212, 22);
            this.ymFilterMenuItem.Tag = "ymfm";
            this.ymFilterMenuItem.Text = "Y Multiplier";
            this.ymFilterMenuItem.DropDownOpened += new System.EventHandler(this.ppFilterMenuItem_DropDownOpened);
            // 
            // ppYmFilterMenuItem
            // 
            this.ppYmFilterMenuItem.Name = "ppYmFilterMenuItem";
            this.ppYmFilterMenuItem.Size = new System.Drawing.Size(357, 22);
            this.ppYmFilterMenuItem.Tag = "ymfm";
            this.ppYmFilterMenuItem.Text = "Turn Off";
            this.ppYmFilterMenuItem.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(354, 6);
            // 
            // ppYmFilterMenuItem_F
            // 
            this.ppYmFilterMenuItem_F.Name = "ppYmFilterMenuItem_F";
            this.ppYmFilterMenuItem_F.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.ppYmFilterMenuItem_F.Size = new System.Drawing.Size(357, 22);
            this.ppYmFilterMenuItem_F.Text = "Form";
            this.ppYmFilterMenuItem_F.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppYmFilterMenuItem_T
            // 
            this.ppYmFilterMenuItem_T.Name = "ppYmFilterMenuItem_T";
            this.ppYmFilterMenuItem_T.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.ppYmFilterMenuItem_T.Size = new System.Drawing.Size(357, 22);
            this.ppYmFilterMenuItem_T.Text = "Turf";
            this.ppYmFilterMenuItem_T.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // vsFilterMenuItem
            // 
            this.vsFilterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ppVsFilterMenuItem,
            this.toolStripSeparator24,
            this.ppVsFilterMenuItem_E});
            this.vsFilterMenuItem.Name = "vsFilterMenuItem";
            this.vsFilterMenuItem.Size = new System.Drawing.Size(212, 22);
            this.vsFilterMenuItem.Tag = "svm";
            this.vsFilterMenuItem.Text = "Speed vs. Form";
            this.vsFilterMenuItem.DropDownOpened += new System.EventHandler(this.ppFilterMenuItem_DropDownOpened);
            // 
            // ppVsFilterMenuItem
            // 
            this.ppVsFilterMenuItem.Name = "ppVsFilterMenuItem";
            this.ppVsFilterMenuItem.Size = new System.Drawing.Size(160, 22);
            this.ppVsFilterMenuItem.Tag = "svm";
            this.ppVsFilterMenuItem.Text = "Turn Off";
            this.ppVsFilterMenuItem.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(157, 6);
            // 
            // ppVsFilterMenuItem_E
            // 
            this.ppVsFilterMenuItem_E.Name = "ppVsFilterMenuItem_E";
            this.ppVsFilterMenuItem_E.Size = new System.Drawing.Size(160, 22);
            this.ppVsFilterMenuItem_E.Text = "Economy";
            this.ppVsFilterMenuItem_E.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // jockeyFilterMenuItem
            // 
            this.jockeyFilterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ppJockeyFilterMenuItem,
            this.toolStripSeparator27,
            this.ppJockeyFilterMenuItem_1,
            this.ppJockeyFilterMenuItem_2,
            this.ppJockeyFilterMenuItem_3,
            this.ppJockeyFilterMenuItem_4,
            this.ppJockeyFilterMenuItem_5,
            this.toolStripSeparator28,
            this.ppJockeyFilterMenuItem_6,
            this.ppJockeyFilterMenuItem_7,
            this.ppJockeyFilterMenuItem_8,
            this.ppJockeyFilterMenuItem_9});
            this.jockeyFilterMenuItem.Name = "jockeyFilterMenuItem";
            this.jockeyFilterMenuItem.Size = new System.Drawing.Size(212, 22);
            this.jockeyFilterMenuItem.Tag = "jfm";
            this.jockeyFilterMenuItem.Text = "Jockeys";
            this.jockeyFilterMenuItem.DropDownOpened += new System.EventHandler(this.ppFilterMenuItem_DropDownOpened);
            // 
            // ppJockeyFilterMenuItem
            // 
            this.ppJockeyFilterMenuItem.Name = "ppJockeyFilterMenuItem";
            this.ppJockeyFilterMenuItem.Size = new System.Drawing.Size(237, 22);
            this.ppJockeyFilterMenuItem.Tag = "jfm";
            this.ppJockeyFilterMenuItem.Text = "Turn Off";
            this.ppJockeyFilterMenuItem.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator9";
            this.toolStripSeparator27.Size = new System.Drawing.Size(234, 6);
            // 
            // ppJockeyFilterMenuItem_1
            // 
            this.ppJockeyFilterMenuItem_1.Name = "ppJockeyFilterMenuItem_1";
            this.ppJockeyFilterMenuItem_1.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D1)));
            this.ppJockeyFilterMenuItem_1.Size = new System.Drawing.Size(237, 22);
            this.ppJockeyFilterMenuItem_1.Text = "Same Jockey and Trainer";
            this.ppJockeyFilterMenuItem_1.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppJockeyFilterMenuItem_2
            // 
            this.ppJockeyFilterMenuItem_2.Name = "ppJockeyFilterMenuItem_2";
            this.ppJockeyFilterMenuItem_2.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D3)));
            this.ppJockeyFilterMenuItem_2.Size = new System.Drawing.Size(237, 22);
            this.ppJockeyFilterMenuItem_2.Text = "Jockey and Trainer Change";
            this.ppJockeyFilterMenuItem_2.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppJockeyFilterMenuItem_3
            // 
            this.ppJockeyFilterMenuItem_3.Name = "ppJockeyFilterMenuItem_3";
            this.ppJockeyFilterMenuItem_3.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D4)));
            this.ppJockeyFilterMenuItem_3.Size = new System.Drawing.Size(237, 22);
            this.ppJockeyFilterMenuItem_3.Text = "Same Trainer Change";
            this.ppJockeyFilterMenuItem_3.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppJockeyFilterMenuItem_4
            // 
            this.ppJockeyFilterMenuItem_4.Name = "ppJockeyFilterMenuItem_4";
            this.ppJockeyFilterMenuItem_4.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D6)));
            this.ppJockeyFilterMenuItem_4.Size = new System.Drawing.Size(237, 22);
            this.ppJockeyFilterMenuItem_4.Text = "Same Jockey Change";
            this.ppJockeyFilterMenuItem_4.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppJockeyFilterMenuItem_5
            // 
            this.ppJockeyFilterMenuItem_5.Name = "ppJockeyFilterMenuItem_5";
            this.ppJockeyFilterMenuItem_5.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D9)));
            this.ppJockeyFilterMenuItem_5.Size = new System.Drawing.Size(237, 22);
            this.ppJockeyFilterMenuItem_5.Text = "Flat Bet With Trainer Change";
            this.ppJockeyFilterMenuItem_5.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = StringTable.Get(14081);
            this.toolStripSeparator28.Size = new System.Drawing.Size(234, 6);
            // 
            // ppJockeyFilterMenuItem_6
            // 
            this.ppJockeyFilterMenuItem_6.Name = StringTable.Get(14122);
            this.ppJockeyFilterMenuItem_6.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                            | System.Windows.Forms.Keys.D1)));
            this.ppJockeyFilterMenuItem_6.Size = new System.Drawing.Size(237, 22);
            this.ppJockeyFilterMenuItem_6.Text = StringTable.Get(14155);
            this.ppJockeyFilterMenuItem_6.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppJockeyFilterMenuItem_7
            // 
            this.ppJockeyFilterMenuItem_7.Name = StringTable.Get(14186);
            this.ppJockeyFilterMenuItem_7.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                            | System.Windows.Forms.Keys.D2)));
            this.ppJockeyFilterMenuItem_7.Size = new System.Drawing.Size(237, 22);
            this.ppJockeyFilterMenuItem_7.Text = StringTable.Get(14223);
            this.ppJockeyFilterMenuItem_7.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppJockeyFilterMenuItem_8
            // 
            this.ppJockeyFilterMenuItem_8.Name = StringTable.Get(14260);
            this.ppJockeyFilterMenuItem_8.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                            | System.Windows.Forms.Keys.D3)));
            this.ppJockeyFilterMenuItem_8.Size = new System.Drawing.Size(237, 22);
            this.ppJockeyFilterMenuItem_8.Text = StringTable.Get(14297);
            this.ppJockeyFilterMenuItem_8.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppJockeyFilterMenuItem_9
            // 
            this.ppJockeyFilterMenuItem_9.Name = StringTable.Get(14334);
            this.ppJockeyFilterMenuItem_9.ShortcutKeys = ((System.Windows.Forms.Keys)(((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift)
                            | System.Windows.Forms.Keys.D4)));
            this.ppJockeyFilterMenuItem_9.Size = new System.Drawing.Size(237, 22);
            this.ppJockeyFilterMenuItem_9.Text = StringTable.Get(14371);
            this.ppJockeyFilterMenuItem_9.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // speedCompoundFilterMenuItem
            // 
            this.speedCompoundFilterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ppSpeedCompoundFilterMenuItem,
            this.toolStripSeparator36,
            this.ppSpeedCompoundFilterMenuItem_LastOR,
            this.ppSpeedCompoundFilterMenuItem_LastSpeed});
            this.speedCompoundFilterMenuItem.Name = "speedCompoundFilterMenuItem";
            this.speedCompoundFilterMenuItem.Size = new System.Drawing.Size(212, 22);
            this.speedCompoundFilterMenuItem.Tag = "secm";
            this.speedCompoundFilterMenuItem.Text = "Speed Compound";
            this.speedCompoundFilterMenuItem.DropDownOpened += new System.EventHandler(this.ppFilterMenuItem_DropDownOpened);
            // 
            // ppSpeedCompoundFilterMenuItem
            // 
            this.ppSpeedCompoundFilterMenuItem.Name = "ppSpeedCompoundFilterMenuItem";
            this.ppSpeedCompoundFilterMenuItem.Size = new System.Drawing.Size(179, 22);
            this.ppSpeedCompoundFilterMenuItem.Tag = "secm";
            this.ppSpeedCompoundFilterMenuItem.Text = "Turn Off";
            this.ppSpeedCompoundFilterMenuItem.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator36
            // 
            this.toolStripSeparator36.Name = "toolStripSeparator19";
            this.toolStripSeparator36.Size = new System.Drawing.Size(176, 6);
            // 
            // ppSpeedCompoundFilterMenuItem_LastOR
            // 
            this.ppSpeedCompoundFilterMenuItem_LastOR.Name = "ppSpeedCompoundFilterMenuItem_LastOR";
            this.ppSpeedCompoundFilterMenuItem_LastOR.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.ppSpeedCompoundFilterMenuItem_LastOR.Size = new System.Drawing.Size(179, 22);
            this.ppSpeedCompoundFilterMenuItem_LastOR.Text = "Speed Compound";
            this.ppSpeedCompoundFilterMenuItem_LastOR.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppSpeedCompoundFilterMenuItem_LastSpeed
            // 
            this.ppSpeedCompoundFilterMenuItem_LastSpeed.Name = "ppSpeedCompoundFilterMenuItem_LastSpeed";
            this.ppSpeedCompoundFilterMenuItem_LastSpeed.Size = new System.Drawing.Size(179, 22);
            this.ppSpeedCompoundFilterMenuItem_LastSpeed.Text = "Last Speed Fig";
            this.ppSpeedCompoundFilterMenuItem_LastSpeed.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // speedFilterMenuItem
            // 
            this.speedFilterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ppSpeedFilterMenuItem,
            this.toolStripSeparator22,
            this.ppSpeedFilterMenuItem_E,
            this.ppSpeedFilterMenuItem_R,
            this.ppSpeedFilterMenuItem_S,
            this.ppSpeedFilterMenuItem_W,
            this.ppSpeedFilterMenuItem_Extra});
            this.speedFilterMenuItem.Name = "speedFilterMenuItem";
            this.speedFilterMenuItem.Size = new System.Drawing.Size(212, 22);
            this.speedFilterMenuItem.Tag = "sefm";
            this.speedFilterMenuItem.Text = "Speed";
            this.speedFilterMenuItem.DropDownOpened += new System.EventHandler(this.ppFilterMenuItem_DropDownOpened);
            // 
            // ppSpeedFilterMenuItem
            // 
            this.ppSpeedFilterMenuItem.Name = "ppSpeedFilterMenuItem";
            this.ppSpeedFilterMenuItem.Size = new System.Drawing.Size(179, 22);
            this.ppSpeedFilterMenuItem.Tag = "sefm";
            this.ppSpeedFilterMenuItem.Text = "Turn Off";
            this.ppSpeedFilterMenuItem.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(176, 6);
            // 
            // ppSpeedFilterMenuItem_E
            // 
            this.ppSpeedFilterMenuItem_E.Name = "ppSpeedFilterMenuItem_E";
            this.ppSpeedFilterMenuItem_E.Size = new System.Drawing.Size(179, 22);
            this.ppSpeedFilterMenuItem_E.Text = "Economy";
            this.ppSpeedFilterMenuItem_E.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppSpeedFilterMenuItem_R
            // 
            this.ppSpeedFilterMenuItem_R.Name = "ppSpeedFilterMenuItem_R";
            this.ppSpeedFilterMenuItem_R.Size = new System.Drawing.Size(179, 22);
            this.ppSpeedFilterMenuItem_R.Text = "Recent";
            this.ppSpeedFilterMenuItem_R.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppSpeedFilterMenuItem_S
            // 
            this.ppSpeedFilterMenuItem_S.Name = "ppSpeedFilterMenuItem_S";
            this.ppSpeedFilterMenuItem_S.Size = new System.Drawing.Size(179, 22);
            this.ppSpeedFilterMenuItem_S.Text = "Season";
            this.ppSpeedFilterMenuItem_S.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppSpeedFilterMenuItem_W
            // 
            this.ppSpeedFilterMenuItem_W.Name = "ppSpeedFilterMenuItem_W";
            this.ppSpeedFilterMenuItem_W.Size = new System.Drawing.Size(179, 22);
            this.ppSpeedFilterMenuItem_W.Text = "Weighted Average";
            this.ppSpeedFilterMenuItem_W.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppSpeedFilterMenuItem_Extra
            // 
            this.ppSpeedFilterMenuItem_Extra.Name = StringTable.Get(15115);
            this.ppSpeedFilterMenuItem_Extra.Size = new System.Drawing.Size(179, 22);
            this.ppSpeedFilterMenuItem_Extra.Text = StringTable.Get(15160);
            this.ppSpeedFilterMenuItem_Extra.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(209, 6);
            // 
            // c1FilterMenuItem
            // 
            this.c1FilterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ppC1FilterMenuItem,
            this.toolStripSeparator25,
            this.ppC1FilterMenuItem_E,
            this.ppC1FilterMenuItem_R,
            this.ppC1FilterMenuItem_S});
            this.c1FilterMenuItem.Name = "c1FilterMenuItem";
            this.c1FilterMenuItem.Size = new System.Drawing.Size(212, 22);
            this.c1FilterMenuItem.Tag = "c1fm";
            this.c1FilterMenuItem.Text = "Class 1";
            this.c1FilterMenuItem.DropDownOpened += new System.EventHandler(this.ppFilterMenuItem_DropDownOpened);
            // 
            // ppC1FilterMenuItem
            // 
            this.ppC1FilterMenuItem.Name = "ppC1FilterMenuItem";
            this.ppC1FilterMenuItem.Size = new System.Drawing.Size(140, 22);
            this.ppC1FilterMenuItem.Tag = "c1fm";
            this.ppC1FilterMenuItem.Text = "Turn Off";
            this.ppC1FilterMenuItem.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(137, 6);
            // 
            // ppC1FilterMenuItem_E
            // 
            this.ppC1FilterMenuItem_E.Name = "ppC1FilterMenuItem_E";
            this.ppC1FilterMenuItem_E.Size = new System.Drawing.Size(140, 22);
            this.ppC1FilterMenuItem_E.Text = "Economy";
            this.ppC1FilterMenuItem_E.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppC1FilterMenuItem_R
            // 
            this.ppC1FilterMenuItem_R.Name = "ppC1FilterMenuItem_R";
            this.ppC1FilterMenuItem_R.Size = new System.Drawing.Size(140, 22);
            this.ppC1FilterMenuItem_R.Text = "Recent";
            this.ppC1FilterMenuItem_R.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // ppC1FilterMenuItem_S
            // 
            this.ppC1FilterMenuItem_S.Name = "ppC1FilterMenuItem_S";
            this.ppC1FilterMenuItem_S.Size = new System.Drawing.Size(140, 22);
            this.ppC1FilterMenuItem_S.Text = "Season";
            this.ppC1FilterMenuItem_S.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // c2FilterMenuItem
            // 
            this.c2FilterMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ppC2FilterMenuItem,
            this.toolStripSeparator32,
            this.ppC2FilterMenuItem_E});
            this.c2FilterMenuItem.Name = "c2FilterMenuItem";
            this.c2FilterMenuItem.Size = new System.Drawing.Size(212, 22);
            this.c2FilterMenuItem.Tag = "c2fm";
            this.c2FilterMenuItem.Text = "Class 2";
            this.c2FilterMenuItem.DropDownOpened += new System.EventHandler(this.ppFilterMenuItem_DropDownOpened);
            // 
            // ppC2FilterMenuItem
            // 
            this.ppC2FilterMenuItem.Name = "ppC2FilterMenuItem";
            this.ppC2FilterMenuItem.Size = new System.Drawing.Size(230, 22);
            this.ppC2FilterMenuItem.Tag = "c2fm";
            this.ppC2FilterMenuItem.Text = "Turn Off";
            this.ppC2FilterMenuItem.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator32
            // 
            this.toolStripSeparator32.Name = "toolStripSeparator32";
            this.toolStripSeparator32.Size = new System.Drawing.Size(227, 6);
            // 
            // ppC2FilterMenuItem_E
            // 
            this.ppC2FilterMenuItem_E.Name = "ppC2FilterMenuItem_E";
            this.ppC2FilterMenuItem_E.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.J)));
            this.ppC2FilterMenuItem_E.Size = new System.Drawing.Size(230, 22);
            this.ppC2FilterMenuItem_E.Text = "Economy";
            this.ppC2FilterMenuItem_E.Click += new System.EventHandler(this.ppFilterMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(209, 6);
            // 
            // workoutsMenuItem
            // 
            this.workoutsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.workoutsMenuItem_Off,
            this.toolStripSeparator37,
            this.workoutsMenuItem_E,
            this.workoutsMenuItem_M,
            this.workoutsMenuItem_R,
            this.workoutsMenuItem_Extra});
            this.workoutsMenuItem.Name = "workoutsMenuItem";
            this.workoutsMenuItem.Size = new System.Drawing.Size(212, 22);
            this.workoutsMenuItem.Text = "Workouts";
            this.workoutsMenuItem.DropDownOpened += new System.EventHandler(this.workoutsMenuItem_DropDownOpened);
            // 
            // workoutsMenuItem_Off
            // 
            this.workoutsMenuItem_Off.Name = "workoutsMenuItem_Off";
            this.workoutsMenuItem_Off.Size = new System.Drawing.Size(153, 22);
            this.workoutsMenuItem_Off.Tag = "0";
            this.workoutsMenuItem_Off.Text = "Turn Off";
            this.workoutsMenuItem_Off.Click += new System.EventHandler(this.workoutsMenuItem_Click);
            // 
            // toolStripSeparator37
            // 
            this.toolStripSeparator37.Name = "toolStripSeparator12";
            this.toolStripSeparator37.Size = new System.Drawing.Size(150, 6);
            // 
            // workoutsMenuItem_E
            // 
            this.workoutsMenuItem_E.Name = "workoutsMenuItem_E";
            this.workoutsMenuItem_E.Size = new System.Drawing.Size(153, 22);
            this.workoutsMenuItem_E.Tag = StringTable.Get(15981);
            this.workoutsMenuItem_E.Text = "Economy";
            this.workoutsMenuItem_E.Click += new System.EventHandler(this.workoutsMenuItem_Click);
            // 
            // workoutsMenuItem_M
            // 
            this.workoutsMenuItem_M.Name = "workoutsMenuItem_M";
            this.workoutsMenuItem_M.Size = new System.Drawing.Size(153, 22);
            this.workoutsMenuItem_M.Tag = StringTable.Get(16056);
            this.workoutsMenuItem_M.Text = "Middle";
            this.workoutsMenuItem_M.Click += new System.EventHandler(this.workoutsMenuItem_Click);
            // 
            // workoutsMenuItem_R
            // 
            this.workoutsMenuItem_R.Name = "workoutsMenuItem_R";
            this.workoutsMenuItem_R.Size = new System.Drawing.Size(153, 22);
            this.workoutsMenuItem_R.Tag = StringTable.Get(16127);
            this.workoutsMenuItem_R.Text = "Recent";
            this.workoutsMenuItem_R.Click += new System.EventHandler(this.workoutsMenuItem_Click);
            // 
            // workoutsMenuItem_Extra
            // 
            this.workoutsMenuItem_Extra.Name = StringTable.Get(16155);
            this.workoutsMenuItem_Extra.Size = new System.Drawing.Size(153, 22);
            this.workoutsMenuItem_Extra.Tag = StringTable.Get(16198);
            this.workoutsMenuItem_Extra.Text = StringTable.Get(16201);
            this.workoutsMenuItem_Extra.Click += new System.EventHandler(this.workoutsMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(209, 6);
            // 
            // turnOffAllFiltersMenuItem
            // 
            this.turnOffAllFiltersMenuItem.Name = "turnOffAllFiltersMenuItem";
            this.turnOffAllFiltersMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.turnOffAllFiltersMenuItem.Size = new System.Drawing.Size(212, 22);
            this.turnOffAllFiltersMenuItem.Text = "Turn Off &All Filters";
            this.turnOffAllFiltersMenuItem.Click += new System.EventHandler(this.turnOffAllFiltersMenuItem_Click);
            // 
            // utilityMenuItem
            // 
            this.utilityMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.multipleImportExportMenuItem,
            this.toolStripSeparator29,
            this.downloadPastPerformancesMenuItem,
            this.automaticScratchesMenuItem,
            this.toolStripSeparator30,
            this.fileArchiveUtilityMenuItem,
            this.findDataFilesMenuItem,
            this.runPriteRenActionMenuItem,
            this.toolStripSeparator31,
            this.optionsMenuItem});
            this.utilityMenuItem.Name = "utilityMenuItem";
            this.utilityMenuItem.Size = new System.Drawing.Size(47, 20);
            this.utilityMenuItem.Text = "&Utility";
            // 
            // multipleImportExportMenuItem
            // 
            this.multipleImportExportMenuItem.Name = "multipleImportExportMenuItem";
            this.multipleImportExportMenuItem.Size = new System.Drawing.Size(250, 22);
            this.multipleImportExportMenuItem.Text = "&Multiple PriteRen Operations...";
            this.multipleImportExportMenuItem.Click += new System.EventHandler(this.multipleImportExportMenuItem_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = StringTable.Get(16511);
            this.toolStripSeparator29.Size = new System.Drawing.Size(247, 6);
            // 
            // downloadPastPerformancesMenuItem
            // 
            this.downloadPastPerformancesMenuItem.Name = "downloadPastPerformancesMenuItem";
            this.downloadPastPerformancesMenuItem.Size = new System.Drawing.Size(250, 22);
            this.downloadPastPerformancesMenuItem.Text = "&Download Past Performances...";
            this.downloadPastPerformancesMenuItem.Click += new System.EventHandler(this.downloadPastPerformancesMenuItem_Click);
            // 
            // automaticScratchesMenuItem
            // 
            this.automaticScratchesMenuItem.Name = "automaticScratchesMenuItem";
            this.automaticScratchesMenuItem.Size = new System.Drawing.Size(250, 22);
            this.automaticScratchesMenuItem.Text = "Automatically Scratch Horses...";
            this.automaticScratchesMenuItem.Click += new System.EventHandler(this.automaticScratchesMenuItem_Click);
            // 
            // toolStripSeparator30
            // 
            this.toolStripSeparator30.Name = "toolStripSeparator8";
            this.toolStripSeparator30.Size = new System.Drawing.Size(247, 6);
            // 
            // fileArchiveUtilityMenuItem
            // 
            this.fileArchiveUtilityMenuItem.Name = "fileArchiveUtilityMenuItem";
            this.fileArchiveUtilityMenuItem.Size = new System.Drawing.Size(250, 22);
            this.fileArchiveUtilityMenuItem.Text = "&File Archive Utility...";
            this.fileArchiveUtilityMenuItem.Click += new System.EventHandler(this.fileArchiveUtilityMenuItem_Click);
            // 
            // findDataFilesMenuItem
            // 
            this.findDataFilesMenuItem.Name = "findDataFilesMenuItem";
            this.findDataFilesMenuItem.Size = new System.Drawing.Size(250, 22);
            this.findDataFilesMenuItem.Text = "Find &Data Files & PriteRen Files...";
            this.findDataFilesMenuItem.Click += new System.EventHandler(this.findDataFilesMenuItem_Click);
            // 
            // runPriteRenActionMenuItem
            // 
            this.runPriteRenActionMenuItem.Name = "runPriteRenActionMenuItem";
            this.runPriteRenActionMenuItem.Size = new System.Drawing.Size(250, 22);
            this.runPriteRenActionMenuItem.Text = "&Run Action...";
            this.runPriteRenActionMenuItem.Click += new System.EventHandler(this.ExportMenuItem_Click);
            // 
            // toolStripSeparator31
            // 
            this.toolStripSeparator31.Name = StringTable.Get(17139);
            this.toolStripSeparator31.Size = new System.Drawing.Size(247, 6);
            // 
            // optionsMenuItem
            // 
            this.optionsMenuItem.Name = "optionsMenuItem";
            this.optionsMenuItem.Size = new System.Drawing.Size(250, 22);
            this.optionsMenuItem.Text = "Option&s...";
            this.optionsMenuItem.Click += new System.EventHandler(this.optionsMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.remoteAssistanceMenuItem,
            this.contactSupportMenuItem,
            this.toolStripSeparator12,
            this.mirolixHelpDeskMenuItem,
            this.whatsNewMenuItem,
            this.toolStripSeparator13,
            this.checkUpdatesMenuItem,
            this.toolStripSeparator11,
            this.helpAboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpMenuItem.Text = "&Help";
            // 
            // contactSupportMenuItem
            // 
            this.contactSupportMenuItem.Name = "contactSupportMenuItem";
            this.contactSupportMenuItem.Size = new System.Drawing.Size(254, 22);
            this.contactSupportMenuItem.Text = "Contact PriteRen Software Support";
            this.contactSupportMenuItem.Click += new System.EventHandler(this.contactSupportMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(251, 6);
            // 
            // remoteAssistanceMenuItem
            // 
            this.remoteAssistanceMenuItem.Name = "remoteAssistanceMenuItem";
            this.remoteAssistanceMenuItem.Size = new System.Drawing.Size(220, 22);
            this.remoteAssistanceMenuItem.Text = "&Remote Assistance VPN...";
            this.remoteAssistanceMenuItem.Click += new System.EventHandler(this.remoteAssistanceMenuItem_Click);
            // 
            // mirolixHelpDeskMenuItem
            // 
            this.mirolixHelpDeskMenuItem.Name = "mirolixHelpDeskMenuItem";
            this.mirolixHelpDeskMenuItem.Size = new System.Drawing.Size(254, 22);
            this.mirolixHelpDeskMenuItem.Text = "PTD &Help Desk Website";
            this.mirolixHelpDeskMenuItem.Click += new System.EventHandler(this.mirolixHelpDeskMenuItem_Click);
            // 
            // whatsNewMenuItem
            // 
            this.whatsNewMenuItem.Name = "whatsNewMenuItem";
            this.whatsNewMenuItem.Size = new System.Drawing.Size(254, 22);
            this.whatsNewMenuItem.Text = "What\'s New";
            this.whatsNewMenuItem.Click += new System.EventHandler(this.whatsNewMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(251, 6);
            // 
            // checkUpdatesMenuItem
            // 
            this.checkUpdatesMenuItem.Name = "checkUpdatesMenuItem";
            this.checkUpdatesMenuItem.Size = new System.Drawing.Size(254, 22);
            this.checkUpdatesMenuItem.Text = "Check for &Updates";
            this.checkUpdatesMenuItem.Click += new System.EventHandler(this.checkUpdatesMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(251, 6);
            // 
            // helpAboutMenuItem
            // 
            this.helpAboutMenuItem.Name = "helpAboutMenuItem";
            this.helpAboutMenuItem.Size = new System.Drawing.Size(254, 22);
            this.helpAboutMenuItem.Text = "&About ElteBex...";
            this.helpAboutMenuItem.Click += new System.EventHandler(this.helpAboutMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statStatusProgressBar,
            this.statusLabel,
            this.qualityLabel});
            this.statusStrip.Location = new System.Drawing.Point(0, 586);
            this.statusStrip.Name = "mnuStatusStrip";
            this.statusStrip.Size = new System.Drawing.Size(883, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "mnuStatusStrip";
            // 
            // statStatusProgressBar
            // 
            this.statStatusProgressBar.Name = "statStatusProgressBar";
            this.statStatusProgressBar.Size = new System.Drawing.Size(100, 16);
            this.statStatusProgressBar.Visible = false;
            // 
            // statusLabel
            // 
            this.statusLabel.AutoSize = false;
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(300, 17);
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // qualityLabel
            // 
            this.qualityLabel.Enabled = false;
            this.qualityLabel.Name = "qualityLabel";
            this.qualityLabel.Size = new System.Drawing.Size(568, 17);
            this.qualityLabel.Spring = true;
            this.qualityLabel.Text = "Contenders:";
            this.qualityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStrip
            // 
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbPreviousRace,
            this.tsbNextRace,
            this.toolStripSeparator15,
            this.toolbarPrintDropDownButton,
            this.toolStripSeparator23,
            this.toolbarRaceNotes,
            this.toolbarPTDSelections,
            this.toolbarPastPerfDownload,
            this.toolbarScratchHorses,
            this.toolbarAutoScratches,
            this.toolStripSeparator20,
            this.toolbarFileArchiveUtility,
            this.toolStripSeparator14,
            this.toolbarFilterLabel,
            this.toolbarZoomTextBox,
            this.toolbarFitToWidthButton});
            this.toolStrip.Location = new System.Drawing.Point(0, 24);
            this.toolStrip.Name = "mnuToolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolStrip.Size = new System.Drawing.Size(883, 49);
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "mnuToolStrip";
            // 
            // tsbPreviousRace
            // 
            this.tsbPreviousRace.Enabled = false;
            this.tsbPreviousRace.Image = ((System.Drawing.Image)(resources.GetObject("tsbPreviousRace.Image")));
            this.tsbPreviousRace.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsbPreviousRace.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbPreviousRace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbPreviousRace.Margin = new System.Windows.Forms.Padding(4, 1, 0, 2);
            this.tsbPreviousRace.Name = "tsbPreviousRace";
            this.tsbPreviousRace.Size = new System.Drawing.Size(108, 46);
            this.tsbPreviousRace.Text = "Previous Race";
            this.tsbPreviousRace.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsbPreviousRace.Click += new System.EventHandler(this.previousRaceMenuItem_Click);
            // 
            // tsbNextRace
            // 
            this.tsbNextRace.Enabled = false;
            this.tsbNextRace.Image = ((System.Drawing.Image)(resources.GetObject("tsbNextRace.Image")));
            this.tsbNextRace.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsbNextRace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbNextRace.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.tsbNextRace.Name = "tsbNextRace";
            this.tsbNextRace.Size = new System.Drawing.Size(87, 46);
            this.tsbNextRace.Text = "Next Race";
            this.tsbNextRace.Click += new System.EventHandler(this.nextRaceMenuItem_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(6, 49);
            // 
            // toolbarPrintDropDownButton
            // 
            this.toolbarPrintDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItem11,
            this.menuItem13,
            this.menuItem14,
            this.toolStripSeparator2,
            this.menuItem21,
            this.menuItem22,
            this.menuItem23,
            this.toolStripSeparator33,
            this.menuItem24,
            this.menuItem25,
            this.menuItem26});
            this.toolbarPrintDropDownButton.Enabled = false;
            this.toolbarPrintDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("toolbarPrintDropDownButton.Image")));
            this.toolbarPrintDropDownButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolbarPrintDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarPrintDropDownButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolbarPrintDropDownButton.Name = "toolbarPrintDropDownButton";
            this.toolbarPrintDropDownButton.Size = new System.Drawing.Size(69, 46);
            this.toolbarPrintDropDownButton.Text = "Race";
            this.toolbarPrintDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolbarPrintDropDownButton.ToolTipText = "&Print";
            this.toolbarPrintDropDownButton.DropDownOpened += new System.EventHandler(this.UpdatePrintMenuItems);
            // 
            // _printContextMenu1
            // 
            this.menuItem11.Name = "_printContextMenu1";
            this.menuItem11.Size = new System.Drawing.Size(268, 22);
            this.menuItem11.Text = "Print Current Race";
            this.menuItem11.Click += new System.EventHandler(this.printCurrentRaceMenuItem_Click);
            // 
            // _printContextMenu2
            // 
            this.menuItem13.Name = "_printContextMenu2";
            this.menuItem13.Size = new System.Drawing.Size(268, 22);
            this.menuItem13.Text = "Print Selected Races";
            this.menuItem13.Click += new System.EventHandler(this.printSelectedRacesMenuItem_Click);
            // 
            // _printContextMenu3
            // 
            this.menuItem14.Name = "_printContextMenu3";
            this.menuItem14.Size = new System.Drawing.Size(268, 22);
            this.menuItem14.Text = "Print All Races";
            this.menuItem14.Click += new System.EventHandler(this.printAllRacesMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(265, 6);
            // 
            // _printPTDWinnersContextMenu1
            // 
            this.menuItem21.Name = "_printPTDWinnersContextMenu1";
            this.menuItem21.Size = new System.Drawing.Size(268, 22);
            this.menuItem21.Text = "Print Current Selections";
            this.menuItem21.Click += new System.EventHandler(this.printCurrentSelectionsMenuItem_Click);
            // 
            // _printPTDWinnersContextMenu2
            // 
            this.menuItem22.Name = "_printPTDWinnersContextMenu2";
            this.menuItem22.Size = new System.Drawing.Size(268, 22);
            this.menuItem22.Text = "Print Selected Selections";
            this.menuItem22.Click += new System.EventHandler(this.printSelectedSelectionsMenuItem_Click);
            // 
            // _printPTDWinnersContextMenu3
            // 
            this.menuItem23.Name = "_printPTDWinnersContextMenu3";
            this.menuItem23.Size = new System.Drawing.Size(268, 22);
            this.menuItem23.Text = "Print All Selections";
            this.menuItem23.Click += new System.EventHandler(this.printAllSelectionsMenuItem_Click);
            // 
            // toolStripSeparator33
            // 
            this.toolStripSeparator33.Name = "toolStripSeparator22";
            this.toolStripSeparator33.Size = new System.Drawing.Size(265, 6);
            // 
            // _printNotesContextMenu1
            // 
            this.menuItem24.Name = "_printNotesContextMenu1";
            this.menuItem24.Size = new System.Drawing.Size(268, 22);
            this.menuItem24.Text = "Print Current Notes";
            this.menuItem24.Click += new System.EventHandler(this.printCurrentNotesMenuItem_Click);
            // 
            // _printNotesContextMenu2
            // 
            this.menuItem25.Name = "_printNotesContextMenu2";
            this.menuItem25.Size = new System.Drawing.Size(268, 22);
            this.menuItem25.Text = "Print Selected Notes";
            this.menuItem25.Click += new System.EventHandler(this.printSelectedNotesMenuItem_Click);
            // 
            // _printNotesContextMenu3
            // 
            this.menuItem26.Name = "_printNotesContextMenu3";
            this.menuItem26.Size = new System.Drawing.Size(268, 22);
            this.menuItem26.Text = "Print All Notes";
            this.menuItem26.Click += new System.EventHandler(this.printAllNotesMenuItem_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(6, 49);
            // 
            // toolbarRaceNotes
            // 
            this.toolbarRaceNotes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarRaceNotes.Image = global::MIROLIX.ElteBex.Properties.Resources.racenotes;
            this.toolbarRaceNotes.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolbarRaceNotes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarRaceNotes.Name = "toolbarRaceNotes";
            this.toolbarRaceNotes.Size = new System.Drawing.Size(44, 46);
            this.toolbarRaceNotes.ToolTipText = "Race Notes";
            this.toolbarRaceNotes.Click += new System.EventHandler(this.editRaceNotesMenuItem_Click);
            // 
            // toolbarPTDSelections
            // 
            this.toolbarPTDSelections.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarPTDSelections.Image = ((System.Drawing.Image)(resources.GetObject("toolbarPTDSelections.Image")));
            this.toolbarPTDSelections.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolbarPTDSelections.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarPTDSelections.Name = "toolbarPTDSelections";
            this.toolbarPTDSelections.Size = new System.Drawing.Size(44, 46);
            this.toolbarPTDSelections.Text = "PTD Selections";
            this.toolbarPTDSelections.Click += new System.EventHandler(this.ptdSelectionsMenuItem_Click);
            // 
            // toolbarPastPerfDownload
            // 
            this.toolbarPastPerfDownload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarPastPerfDownload.Image = global::MIROLIX.ElteBex.Properties.Resources.download;
            this.toolbarPastPerfDownload.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolbarPastPerfDownload.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarPastPerfDownload.Name = "toolbarPastPerfDownload";
            this.toolbarPastPerfDownload.Size = new System.Drawing.Size(44, 46);
            this.toolbarPastPerfDownload.Text = "Past Perf Download";
            this.toolbarPastPerfDownload.Click += new System.EventHandler(this.downloadPastPerformancesMenuItem_Click);
            // 
            // toolbarScratchHorses
            // 
            this.toolbarScratchHorses.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarScratchHorses.Image = global::MIROLIX.ElteBex.Properties.Resources.scratch;
            this.toolbarScratchHorses.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolbarScratchHorses.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarScratchHorses.Name = "toolbarScratchHorses";
            this.toolbarScratchHorses.Size = new System.Drawing.Size(44, 46);
            this.toolbarScratchHorses.Text = "Scratch Horses";
            this.toolbarScratchHorses.Click += new System.EventHandler(this.scratchHorsesMenuItem_Click);
            // 
            // toolbarAutoScratches
            // 
            this.toolbarAutoScratches.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarAutoScratches.Image = global::MIROLIX.ElteBex.Properties.Resources.autoscratch;
            this.toolbarAutoScratches.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolbarAutoScratches.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarAutoScratches.Name = "toolbarAutoScratches";
            this.toolbarAutoScratches.Size = new System.Drawing.Size(44, 46);
            this.toolbarAutoScratches.Text = "Auto-Scratches";
            this.toolbarAutoScratches.Click += new System.EventHandler(this.automaticScratchesMenuItem_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolbarAutoScratches";
            this.toolStripSeparator20.Size = new System.Drawing.Size(6, 49);
            // 
            // toolbarFileArchiveUtility
            // 
            this.toolbarFileArchiveUtility.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolbarFileArchiveUtility.Image = global::MIROLIX.ElteBex.Properties.Resources.filearchive;
            this.toolbarFileArchiveUtility.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.toolbarFileArchiveUtility.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarFileArchiveUtility.Name = "toolbarFileArchiveUtility";
            this.toolbarFileArchiveUtility.Size = new System.Drawing.Size(44, 46);
            this.toolbarFileArchiveUtility.Text = "File Archive";
            this.toolbarFileArchiveUtility.ToolTipText = "File Archive Utility";
            this.toolbarFileArchiveUtility.Click += new System.EventHandler(this.fileArchiveUtilityMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 49);
            // 
            // toolbarFilterLabel
            // 
            this.toolbarFilterLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolbarFilterLabel.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolbarFilterLabel.Name = "toolbarFilterLabel";
            this.toolbarFilterLabel.Size = new System.Drawing.Size(37, 46);
            this.toolbarFilterLabel.Text = "Filter:";
            // 
            // toolbarZoomTextBox
            // 
            this.toolbarZoomTextBox.AutoSize = false;
            this.toolbarZoomTextBox.Name = "toolbarZoomTextBox";
            this.toolbarZoomTextBox.Size = new System.Drawing.Size(45, 31);
            this.toolbarZoomTextBox.Text = "1";
            this.toolbarZoomTextBox.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.toolbarZoomTextBox.Leave += new System.EventHandler(this.ApplyZoomFromTextBox);
            this.toolbarZoomTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnEditorKeyDown);
            this.toolbarZoomTextBox.Enter += new System.EventHandler(this.CacheZoomBoxText);
            // 
            // toolbarFitToWidthButton
            // 
            this.toolbarFitToWidthButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolbarFitToWidthButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.toolbarFitToWidthButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolbarFitToWidthButton.Margin = new System.Windows.Forms.Padding(2, 1, 0, 2);
            this.toolbarFitToWidthButton.Name = "toolbarFitToWidthButton";
            this.toolbarFitToWidthButton.Size = new System.Drawing.Size(59, 46);
            this.toolbarFitToWidthButton.Text = "Clear";
            this.toolbarFitToWidthButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.toolbarFitToWidthButton.ToolTipText = "Clear";
            this.toolbarFitToWidthButton.Click += new System.EventHandler(this.ToggleFitToWidth);
            // 
            // gridContextMenu
            // 
            this.gridContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.setIncludeMenuItem,
            this.clearIncludeMenuItem});
            this.gridContextMenu.Name = "contextMenuReferenceView";
            this.gridContextMenu.Size = new System.Drawing.Size(131, 48);
            this.gridContextMenu.Opened += new System.EventHandler(this.PrepareContextMenu);
            // 
            // setIncludeMenuItem
            // 
            this.setIncludeMenuItem.Name = "setIncludeMenuItem";
            this.setIncludeMenuItem.Size = new System.Drawing.Size(130, 22);
            this.setIncludeMenuItem.Text = "Set &Include";
            this.setIncludeMenuItem.Click += new System.EventHandler(this.scratchedContextMenuItem_Click);
            // 
            // clearIncludeMenuItem
            // 
            this.clearIncludeMenuItem.Name = "clearIncludeMenuItem";
            this.clearIncludeMenuItem.Size = new System.Drawing.Size(130, 22);
            this.clearIncludeMenuItem.Text = "&Clear Include";
            this.clearIncludeMenuItem.Click += new System.EventHandler(this.contenderContextMenuButtonItem_Activate);
            // 
            // printDialog
            // 
            this.printDialog.UseEXDialog = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.panel3.Controls.Add(this.panel4);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(189, 109);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.panel3.Size = new System.Drawing.Size(694, 477);
            this.panel3.TabIndex = 15;
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.panel4.Controls.Add(this.ppView1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(4, 3);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(2);
            this.panel4.Size = new System.Drawing.Size(686, 471);
            this.panel4.TabIndex = 0;
            // 
            // ppView1
            // 
            this.ppView1.BackColor = System.Drawing.SystemColors.Window;
            this.ppView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ppView1.Location = new System.Drawing.Point(2, 2);
            this.ppView1.Mode = RaceBoard.DisplayMode.Normal;
            this.ppView1.Name = "ppView1";
            this.ppView1.CurrentRace = null;
            this.ppView1.Size = new System.Drawing.Size(682, 467);
            this.ppView1.TabIndex = 0;
            this.ppView1.Text = "Contenders:";
            this.ppView1.Zoom = 0.9049479F;
            this.ppView1.ItemMouseLeave += new ItemEventHandler(this.ppView_DrawableItemMouseLeave);
            this.ppView1.ItemMouseEnter += new ItemEventHandler(this.ppView_DrawableItemMouseEnter);
            this.ppView1.Resize += new System.EventHandler(this.RefreshPercentageLabel);
            this.ppView1.Leave += new System.EventHandler(this.ClearHighlight);
            this.ppView1.Enter += new System.EventHandler(this.SetHighlightOnEnter);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "PriteRen Image (*.png)|*.png|All Files (*.*)|*.*";
            this.openFileDialog.Multiselect = true;
            this.openFileDialog.RestoreDirectory = true;
            this.openFileDialog.Title = StringTable.Get(20785);
            // 
            // exportAllSingleRaceDialog
            // 
            this.exportAllSingleRaceDialog.Filter = "PriteRen Image (*.png)|*.png|All Files (*.*)|*.*";
            this.exportAllSingleRaceDialog.Multiselect = true;
            this.exportAllSingleRaceDialog.RestoreDirectory = true;
            this.exportAllSingleRaceDialog.Title = "Select Directory and Prefix to Save All Open Race Charts To";
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Top;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(189, 73);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(1, 0, 7, 0);
            this.label1.Basket = null;
            this.label1.Race = null;
            this.label1.Size = new System.Drawing.Size(694, 36);
            this.label1.TabIndex = 14;
            this.label1.TabStop = false;
            // 
            // PriteRenView
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(883, 608);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.label1);
            this.Controls.Add(dockContainer1);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.mainMenu);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MainMenuStrip = this.mainMenu;
            this.Name = "PriteRenView";
            this.Text = "ElteBex";
            this.AllowDrop = true;
            this.Load += new System.EventHandler(this.LoadWindowState);
            this.DragLeave += new System.EventHandler(this.OnFileDragLeave);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnFileDragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnFileDragEnter);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.DragOver += new System.Windows.Forms.DragEventHandler(this.OnFileDragOver);
            dockContainer1.ResumeLayout(false);
            this.dwRaceNavigator.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.gridContextMenu.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
