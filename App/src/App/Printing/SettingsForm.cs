/*
 * Runs an options dialog with four tabs of settings. On Load it copies values from
 * HorseListView.DefaultSettings, a credential store, the application's Settings.Default and a
 * registry value under the current user into the controls. The OK handler writes those same values
 * back to the same places. The directory, user name and password boxes are checked as their text
 * changes, and each check goes through SetError, which keeps the OK button disabled while any
 * error is still open. The public properties let the caller read and set the other check boxes,
 * both directories and the retention choice, none of which this form saves itself.
 */
namespace App.Printing {
    using System;
    using System.IO;
    using System.Windows.Forms;
    using System.Collections.Generic;
    using MIROLIX.Common.Controls;
    using MIROLIX.ElteBex;
    using System.ComponentModel;
    using System.Drawing;
    using System.Data;
    using System.Data.SQLite;
    using Microsoft.Win32;
    
    
    public class SettingsForm : System.Windows.Forms.Form {
        
        /// <summary>
        /// Owns the error provider and tool tip, so disposing it in Dispose releases both.
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        private System.Windows.Forms.Button cancelButton;
        
        private System.Windows.Forms.Button okButton;
        
        private System.Windows.Forms.TabPage generalTabPage;
        
        private System.Windows.Forms.TabControl optionsTabControl;
        
        private System.Windows.Forms.CheckBox startupCheckBox;
        
        private System.Windows.Forms.TabPage retentionTabPage;
        
        private System.Windows.Forms.CheckBox autoRefreshCheckBox;
        
        private System.Windows.Forms.CheckBox showHeadersCheckBox;
        
        private System.Windows.Forms.Button archiveBrowseButton;
        
        private System.Windows.Forms.TextBox archiveDirectoryTextBox;
        
        private System.Windows.Forms.Label archiveDirectoryLabel;
        
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        
        private System.Windows.Forms.ErrorProvider errorProvider;
        
        private System.Windows.Forms.TabPage displayTabPage;
        
        private System.Windows.Forms.GroupBox layoffGroupBox;
        
        private System.Windows.Forms.Label longLayoffDaysLabel;
        
        private System.Windows.Forms.NumericUpDown longLayoffNumericUpDown;
        
        private System.Windows.Forms.Label longLayoffLabel;
        
        private System.Windows.Forms.Label layoffDaysLabel;
        
        private System.Windows.Forms.NumericUpDown layoffNumericUpDown;
        
        private System.Windows.Forms.Label layoffLabel;
        
        private System.Windows.Forms.Label displayOrderLabel;
        
        private System.Windows.Forms.ComboBox displayOrderComboBox;
        
        private System.Windows.Forms.Label optionLabel;
        
        private System.Windows.Forms.ComboBox optionComboBox;
        
        private System.Windows.Forms.CheckBox notifyOnUpdateCheckBox;
        
        private System.Windows.Forms.TabPage priteRenTabPage;
        
        private System.Windows.Forms.GroupBox credentialsGroupBox;
        
        private System.Windows.Forms.MaskedTextBox passwordTextBox;
        
        private System.Windows.Forms.TextBox userNameTextBox;
        
        private System.Windows.Forms.Label passwordLabel;
        
        private System.Windows.Forms.Label userNameLabel;
        
        private System.Windows.Forms.CheckBox overrideCredentialsCheckBox;
        
        private System.Windows.Forms.Label archiveDirectoryHintLabel;
        
        private System.Windows.Forms.Label exportDirectoryHintLabel;
        
        private System.Windows.Forms.Label exportDirectoryLabel;
        
        private System.Windows.Forms.TextBox exportDirectoryTextBox;
        
        private System.Windows.Forms.Button exportBrowseButton;
        
        private System.Windows.Forms.ToolTip toolTip;
        
        private System.Windows.Forms.CheckBox embedWorkoutsCheckBox;
        
        private System.Windows.Forms.CheckBox breedingUnderHorseCheckBox;
        
        private System.Windows.Forms.CheckBox hideExtraCommentLineCheckBox;
        
        private System.Windows.Forms.GroupBox dataSyncGroupBox;
        
        private System.Windows.Forms.RadioButton allTracksRadioButton;
        
        private System.Windows.Forms.RadioButton singleTrackRadioButton;
        
        private System.Windows.Forms.GroupBox syncModeGroupBox;
        
        private System.Windows.Forms.CheckBox specificBuildsCheckBox;
        
        /// <summary>
        /// Holds one entry for each control that currently has an error, keyed by the control.
        /// SetError removes an entry once it is cleared, so Count is the number of open errors and
        /// OK is enabled only when Count is zero.
        /// </summary>
        private readonly System.Collections.Generic.Dictionary<System.Windows.Forms.Control, string> errors = new System.Collections.Generic.Dictionary<System.Windows.Forms.Control, string>();

        public SettingsForm() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Maps to the check box on the Retention tab; the caller does any saving.
        /// </summary>
        public bool ShowHeaders {
            get {
                return this.showHeadersCheckBox.Checked;
            }
            set {
                this.showHeadersCheckBox.Checked = value;
            }
        }
        
        public bool AutoRefresh {
            get {
                return this.autoRefreshCheckBox.Checked;
            }
            set {
                this.autoRefreshCheckBox.Checked = value;
            }
        }
        
        /// <summary>
        /// Trims in both directions, so "  C:\Data " becomes "C:\Data". A null value in the setter
        /// throws. Setting the text fires TextChanged, which checks the directory again.
        /// </summary>
        public string ArchiveDirectory {
            get {
                return this.archiveDirectoryTextBox.Text.Trim();
            }
            set {
                this.archiveDirectoryTextBox.Text = value.Trim();
            }
        }
        
        public string ExportDirectory {
            get {
                return this.exportDirectoryTextBox.Text.Trim();
            }
            set {
                this.exportDirectoryTextBox.Text = value.Trim();
            }
        }
        
        public bool StartupEnabled {
            get {
                return this.startupCheckBox.Checked;
            }
            set {
                this.startupCheckBox.Checked = value;
            }
        }
        
        /// <summary>
        /// Shifts the value by one so that the first item, "Disabled", maps to -1 and "Today" maps
        /// to 0. Setting -1 selects index 0, and a value that leads to an index past the last item
        /// throws.
        /// </summary>
        public int OptionIndex {
            get {
                return (this.optionComboBox.SelectedIndex - 1);
            }
            set {
                this.optionComboBox.SelectedIndex = (value + 1);
            }
        }
        
        public bool NotifyOnUpdate {
            get {
                return this.notifyOnUpdateCheckBox.Checked;
            }
            set {
                this.notifyOnUpdateCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Each stored value must fit its control: a layoff outside 1 to 180 or a long layoff
        /// outside 1 to 730 makes NumericUpDown.Value throw, and a display order outside the two
        /// combo items throws too.
        /// </summary>
        private void SettingsForm_Load(object sender, System.EventArgs e) {
            this.layoffNumericUpDown.Value = ((decimal)(HorseListView.DefaultSettings.Layoff));
            this.longLayoffNumericUpDown.Value = ((decimal)(HorseListView.DefaultSettings.LongLayoff));
            this.embedWorkoutsCheckBox.Checked = (HorseListView.DefaultSettings.WorkoutDisplayMode == MIROLIX.Common.Controls.WorkoutDisplayMode.Embedded);
            this.hideExtraCommentLineCheckBox.Checked = HorseListView.DefaultSettings.HideExtraCommentLine;
            this.displayOrderComboBox.SelectedIndex = ((int)(HorseListView.DefaultSettings.HorseDisplayOrder));
            // Any stored value other than 1 unchecks the box, and OK saves it back as 0, so a
            // stored 2 becomes 0.
            this.breedingUnderHorseCheckBox.Checked = (HorseListView.DefaultSettings.BreedingDataLocation == 1);
            // The check box starts unchecked, so checking it here fires CheckedChanged while both
            // text boxes are still empty, which flags both. The two Text assignments then fire
            // TextChanged, which clears each flag again if the stored value isn't blank.
            this.overrideCredentialsCheckBox.Checked = CredentialStore.HasCredentials;
            if (this.overrideCredentialsCheckBox.Checked) {
                this.userNameTextBox.Text = CredentialStore.UserName;
                this.passwordTextBox.Text = CredentialStore.Password;
            }
            // The saved string is compared, ignoring case, with one string table entry. Any other
            // value, including an empty one, selects the single-track option.
            if (MIROLIX.ElteBex.Properties.Settings.Default.InitialDownloadDate.Equals(StringTable.GetString(6901), System.StringComparison.InvariantCultureIgnoreCase)) {
                this.allTracksRadioButton.Checked = true;
            }
            else {
                this.singleTrackRadioButton.Checked = true;
            }
            // When the value is missing, GetValue falls back to 1, so the box starts checked. The
            // cast needs a DWORD value.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringTable.GetString(20978));
            this.specificBuildsCheckBox.Checked = (((int)(key.GetValue(StringTable.GetString(21045), 1))) != 0);
            key.Close();
        }

        /// <summary>
        /// The OK button has DialogResult.OK, so the form closes after this handler returns. The
        /// handler does no validation of its own, because SetError has already disabled the button
        /// while any error is open.
        /// </summary>
        private void okButton_Click(object sender, System.EventArgs e) {
            HorseListView.DefaultSettings.Layoff = ((int)(this.layoffNumericUpDown.Value));
            HorseListView.DefaultSettings.LongLayoff = ((int)(this.longLayoffNumericUpDown.Value));
            if (this.embedWorkoutsCheckBox.Checked) {
                HorseListView.DefaultSettings.WorkoutDisplayMode = MIROLIX.Common.Controls.WorkoutDisplayMode.Embedded;
            }
            else {
                HorseListView.DefaultSettings.WorkoutDisplayMode = MIROLIX.Common.Controls.WorkoutDisplayMode.Normal;
            }
            // The combo index is cast straight to the enum, so the item order has to match the
            // enum's underlying values.
            HorseListView.DefaultSettings.HorseDisplayOrder = ((MIROLIX.Common.Controls.DisplayOrder)(this.displayOrderComboBox.SelectedIndex));
            HorseListView.DefaultSettings.BreedingDataLocation = (this.breedingUnderHorseCheckBox.Checked ? 1 : 0);
            HorseListView.DefaultSettings.HideExtraCommentLine = this.hideExtraCommentLineCheckBox.Checked;
            if (this.overrideCredentialsCheckBox.Checked) {
                // Both fields are saved as typed, without trimming. Unchecking the box removes any
                // stored credentials.
                CredentialStore.SaveCredentials(this.userNameTextBox.Text, this.passwordTextBox.Text);
            }
            else {
                CredentialStore.ClearCredentials();
            }
            // The two string table entries are the only values written here, and Load treats only
            // the first one as "all tracks".
            MIROLIX.ElteBex.Properties.Settings.Default.InitialDownloadDate = (this.allTracksRadioButton.Checked ? StringTable.GetString(6901) : StringTable.GetString(21078));
            HorseListView.DefaultSettings.Save();
            // Opens the key for writing, and an int passed to SetValue is stored as a DWORD, so
            // Load can read it back with its int cast.
            Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringTable.GetString(20978), true);
            key.SetValue(StringTable.GetString(21045), (this.specificBuildsCheckBox.Checked ? 1 : 0));
            key.Close();
        }

        /// <summary>
        /// Starts the dialog at the typed path if it exists, otherwise at the stored default
        /// archive directory. Copying the chosen path into the box fires TextChanged, so the path
        /// is checked again.
        /// </summary>
        private void archiveBrowseButton_Click(object sender, System.EventArgs e) {
            string path = this.archiveDirectoryTextBox.Text;
            if (!System.IO.Directory.Exists(path)) {
                path = MIROLIX.ElteBex.PTDSettings.Default.ArchiveDirectory;
            }
            this.folderBrowserDialog.SelectedPath = path;
            this.folderBrowserDialog.Description = StringTable.GetString(21095);
            if ((this.folderBrowserDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)) {
                this.archiveDirectoryTextBox.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Directory.Exists returns false for empty text as well as for paths that don't exist, so
        /// a blank box counts as an error. The tool tip shows the whole path, since it may be wider
        /// than the box.
        /// </summary>
        private void archiveDirectoryTextBox_TextChanged(object sender, System.EventArgs e) {
            if (System.IO.Directory.Exists(this.archiveDirectoryTextBox.Text)) {
                this.SetError(this.archiveDirectoryTextBox, null);
            }
            else {
                this.SetError(this.archiveDirectoryTextBox, StringResources.Lookup(StringTable.GetString(21162)));
            }
            this.toolTip.SetToolTip(this.archiveDirectoryTextBox, this.archiveDirectoryTextBox.Text);
        }

        /// <summary>
        /// Stores the message first, then drops the entry when the message is null. For example,
        /// with a bad archive path and an empty user name Count is 2, and fixing only the path
        /// leaves Count at 1 with OK still disabled. Any non-null message disables OK at once.
        /// </summary>
        private void SetError(System.Windows.Forms.Control control, string message) {
            this.errors[control] = message;
            this.errorProvider.SetError(control, message);
            if ((message != null)) {
                this.okButton.Enabled = false;
            }
            else {
                this.errors.Remove(control);
                this.okButton.Enabled = (this.errors.Count == 0);
            }
        }

        /// <summary>
        /// Enables or disables both labels and both text boxes together with the check box.
        /// </summary>
        private void overrideCredentialsCheckBox_CheckedChanged(object sender, System.EventArgs e) {
            System.Windows.Forms.Label label = this.userNameLabel;
            System.Windows.Forms.TextBox textBox = this.userNameTextBox;
            bool labelEnabled;
            bool textBoxEnabled;
            // This chained assignment sets Enabled on the password label, the password box, the
            // user name box and the user name label to the Checked state.
            this.passwordLabel.Enabled = (textBoxEnabled = this.passwordTextBox.Enabled = this.overrideCredentialsCheckBox.Checked);
            textBox.Enabled = (labelEnabled = textBoxEnabled);
            label.Enabled = labelEnabled;
            if (this.overrideCredentialsCheckBox.Checked) {
                // Only blank fields are flagged, and whitespace counts as blank. A field that
                // already has text keeps whatever error state it had.
                if ((this.userNameTextBox.Text.Trim().Length == 0)) {
                    this.SetError(this.userNameTextBox, StringTable.GetString(21203));
                }
                if ((this.passwordTextBox.Text.Trim().Length == 0)) {
                    this.SetError(this.passwordTextBox, StringTable.GetString(21256));
                }
            }
            else {
                // Clears both errors so that fields which are disabled and not used can't keep OK
                // disabled.
                this.SetError(this.userNameTextBox, null);
                this.SetError(this.passwordTextBox, null);
            }
        }

        /// <summary>
        /// Runs whenever the text changes, whatever the override box is set to, and trims first, so
        /// "   " is treated as empty.
        /// </summary>
        private void userNameTextBox_TextChanged(object sender, System.EventArgs e) {
            if ((this.userNameTextBox.Text.Trim().Length == 0)) {
                this.SetError(this.userNameTextBox, StringTable.GetString(21203));
            }
            else {
                this.SetError(this.userNameTextBox, null);
            }
        }

        private void passwordTextBox_TextChanged(object sender, System.EventArgs e) {
            if ((this.passwordTextBox.Text.Trim().Length == 0)) {
                this.SetError(this.passwordTextBox, StringTable.GetString(21256));
            }
            else {
                this.SetError(this.passwordTextBox, null);
            }
        }

        /// <summary>
        /// Same check as for the archive directory, using the same message from the string table.
        /// </summary>
        private void exportDirectoryTextBox_TextChanged(object sender, System.EventArgs e) {
            if (System.IO.Directory.Exists(this.exportDirectoryTextBox.Text)) {
                this.SetError(this.exportDirectoryTextBox, null);
            }
            else {
                this.SetError(this.exportDirectoryTextBox, StringResources.Lookup(StringTable.GetString(21162)));
            }
            this.toolTip.SetToolTip(this.exportDirectoryTextBox, this.exportDirectoryTextBox.Text);
        }

        /// <summary>
        /// Uses the shared folder dialog with the stored default export directory as the fallback
        /// and a description for export.
        /// </summary>
        private void exportBrowseButton_Click(object sender, System.EventArgs e) {
            string path = this.exportDirectoryTextBox.Text;
            if (!System.IO.Directory.Exists(path)) {
                path = MIROLIX.ElteBex.PTDSettings.Default.ExportDirectory;
            }
            this.folderBrowserDialog.SelectedPath = path;
            this.folderBrowserDialog.Description = StringTable.GetString(21307);
            if ((this.folderBrowserDialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)) {
                this.exportDirectoryTextBox.Text = this.folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Disposing the components container also releases the error provider and tool tip it
        /// owns.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if ((this.components != null)) {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out every control and hooks up the event handlers. The designer puts an
        /// error icon on both directory boxes at the start, but that icon doesn't go through
        /// SetError, so it doesn't disable OK until a TextChanged event records the error. The
        /// layoff spinners are limited to 1 to 180 and 1 to 730.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.generalTabPage = new System.Windows.Forms.TabPage();
            this.exportBrowseButton = new System.Windows.Forms.Button();
            this.exportDirectoryHintLabel = new System.Windows.Forms.Label();
            this.exportDirectoryLabel = new System.Windows.Forms.Label();
            this.exportDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.archiveDirectoryHintLabel = new System.Windows.Forms.Label();
            this.archiveBrowseButton = new System.Windows.Forms.Button();
            this.archiveDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.archiveDirectoryLabel = new System.Windows.Forms.Label();
            this.startupCheckBox = new System.Windows.Forms.CheckBox();
            this.optionsTabControl = new System.Windows.Forms.TabControl();
            this.displayTabPage = new System.Windows.Forms.TabPage();
            this.hideExtraCommentLineCheckBox = new System.Windows.Forms.CheckBox();
            this.breedingUnderHorseCheckBox = new System.Windows.Forms.CheckBox();
            this.embedWorkoutsCheckBox = new System.Windows.Forms.CheckBox();
            this.layoffGroupBox = new System.Windows.Forms.GroupBox();
            this.longLayoffDaysLabel = new System.Windows.Forms.Label();
            this.longLayoffNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.longLayoffLabel = new System.Windows.Forms.Label();
            this.layoffDaysLabel = new System.Windows.Forms.Label();
            this.layoffNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.layoffLabel = new System.Windows.Forms.Label();
            this.displayOrderLabel = new System.Windows.Forms.Label();
            this.displayOrderComboBox = new System.Windows.Forms.ComboBox();
            this.retentionTabPage = new System.Windows.Forms.TabPage();
            this.notifyOnUpdateCheckBox = new System.Windows.Forms.CheckBox();
            this.optionLabel = new System.Windows.Forms.Label();
            this.optionComboBox = new System.Windows.Forms.ComboBox();
            this.autoRefreshCheckBox = new System.Windows.Forms.CheckBox();
            this.showHeadersCheckBox = new System.Windows.Forms.CheckBox();
            this.priteRenTabPage = new System.Windows.Forms.TabPage();
            this.dataSyncGroupBox = new System.Windows.Forms.GroupBox();
            this.singleTrackRadioButton = new System.Windows.Forms.RadioButton();
            this.allTracksRadioButton = new System.Windows.Forms.RadioButton();
            this.credentialsGroupBox = new System.Windows.Forms.GroupBox();
            this.passwordTextBox = new System.Windows.Forms.MaskedTextBox();
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.overrideCredentialsCheckBox = new System.Windows.Forms.CheckBox();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.syncModeGroupBox = new System.Windows.Forms.GroupBox();
            this.specificBuildsCheckBox = new System.Windows.Forms.CheckBox();
            this.generalTabPage.SuspendLayout();
            this.optionsTabControl.SuspendLayout();
            this.displayTabPage.SuspendLayout();
            this.layoffGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.longLayoffNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoffNumericUpDown)).BeginInit();
            this.retentionTabPage.SuspendLayout();
            this.priteRenTabPage.SuspendLayout();
            this.dataSyncGroupBox.SuspendLayout();
            this.credentialsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.syncModeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(482, 371);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(401, 371);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // generalTabPage
            // 
            this.generalTabPage.Controls.Add(this.exportBrowseButton);
            this.generalTabPage.Controls.Add(this.exportDirectoryHintLabel);
            this.generalTabPage.Controls.Add(this.exportDirectoryLabel);
            this.generalTabPage.Controls.Add(this.exportDirectoryTextBox);
            this.generalTabPage.Controls.Add(this.archiveDirectoryHintLabel);
            this.generalTabPage.Controls.Add(this.archiveBrowseButton);
            this.generalTabPage.Controls.Add(this.archiveDirectoryTextBox);
            this.generalTabPage.Controls.Add(this.archiveDirectoryLabel);
            this.generalTabPage.Controls.Add(this.startupCheckBox);
            this.generalTabPage.Location = new System.Drawing.Point(4, 22);
            this.generalTabPage.Name = "generalTabPage";
            this.generalTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.generalTabPage.Size = new System.Drawing.Size(540, 327);
            this.generalTabPage.TabIndex = 0;
            this.generalTabPage.Text = "General";
            this.generalTabPage.UseVisualStyleBackColor = true;
            // 
            // exportBrowseButton
            // 
            this.exportBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.exportBrowseButton.Location = new System.Drawing.Point(507, 66);
            this.exportBrowseButton.Name = "exportBrowseButton";
            this.exportBrowseButton.Size = new System.Drawing.Size(27, 23);
            this.exportBrowseButton.TabIndex = 3;
            this.exportBrowseButton.Text = "...";
            this.exportBrowseButton.UseVisualStyleBackColor = true;
            this.exportBrowseButton.Click += new System.EventHandler(this.exportBrowseButton_Click);
            // 
            // exportDirectoryHintLabel
            // 
            this.exportDirectoryHintLabel.AutoSize = true;
            this.exportDirectoryHintLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.exportDirectoryHintLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.exportDirectoryHintLabel.Location = new System.Drawing.Point(108, 92);
            this.exportDirectoryHintLabel.Name = "exportDirectoryHintLabel";
            this.exportDirectoryHintLabel.Size = new System.Drawing.Size(269, 13);
            this.exportDirectoryHintLabel.TabIndex = 14;
            this.exportDirectoryHintLabel.Text = "All data downloaded from the PriteRen server will be stored here.";
            // 
            // exportDirectoryLabel
            // 
            this.exportDirectoryLabel.AutoSize = true;
            this.exportDirectoryLabel.Location = new System.Drawing.Point(19, 71);
            this.exportDirectoryLabel.Name = "exportDirectoryLabel";
            this.exportDirectoryLabel.Size = new System.Drawing.Size(74, 13);
            this.exportDirectoryLabel.TabIndex = 13;
            this.exportDirectoryLabel.Text = "Export Directory";
            // 
            // exportDirectoryTextBox
            // 
            this.exportDirectoryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorProvider.SetError(this.exportDirectoryTextBox, "Invalid Directory");
            this.errorProvider.SetIconAlignment(this.exportDirectoryTextBox, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.exportDirectoryTextBox.Location = new System.Drawing.Point(108, 68);
            this.exportDirectoryTextBox.Name = "exportDirectoryTextBox";
            this.exportDirectoryTextBox.Size = new System.Drawing.Size(393, 21);
            this.exportDirectoryTextBox.TabIndex = 2;
            this.exportDirectoryTextBox.TextChanged += new System.EventHandler(this.exportDirectoryTextBox_TextChanged);
            // 
            // archiveDirectoryHintLabel
            // 
            this.archiveDirectoryHintLabel.AutoSize = true;
            this.archiveDirectoryHintLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.archiveDirectoryHintLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.archiveDirectoryHintLabel.Location = new System.Drawing.Point(108, 39);
            this.archiveDirectoryHintLabel.Name = "archiveDirectoryHintLabel";
            this.archiveDirectoryHintLabel.Size = new System.Drawing.Size(227, 13);
            this.archiveDirectoryHintLabel.TabIndex = 11;
            this.archiveDirectoryHintLabel.Text = "All archived tracks will be stored here by date folder.";
            // 
            // archiveBrowseButton
            // 
            this.archiveBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.archiveBrowseButton.Location = new System.Drawing.Point(507, 14);
            this.archiveBrowseButton.Name = "archiveBrowseButton";
            this.archiveBrowseButton.Size = new System.Drawing.Size(27, 23);
            this.archiveBrowseButton.TabIndex = 1;
            this.archiveBrowseButton.Text = "...";
            this.archiveBrowseButton.UseVisualStyleBackColor = true;
            this.archiveBrowseButton.Click += new System.EventHandler(this.archiveBrowseButton_Click);
            // 
            // archiveDirectoryTextBox
            // 
            this.archiveDirectoryTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.errorProvider.SetError(this.archiveDirectoryTextBox, "Invalid Directory");
            this.errorProvider.SetIconAlignment(this.archiveDirectoryTextBox, System.Windows.Forms.ErrorIconAlignment.MiddleLeft);
            this.archiveDirectoryTextBox.Location = new System.Drawing.Point(108, 15);
            this.archiveDirectoryTextBox.Name = "archiveDirectoryTextBox";
            this.archiveDirectoryTextBox.Size = new System.Drawing.Size(393, 21);
            this.archiveDirectoryTextBox.TabIndex = 0;
            this.archiveDirectoryTextBox.TextChanged += new System.EventHandler(this.archiveDirectoryTextBox_TextChanged);
            // 
            // archiveDirectoryLabel
            // 
            this.archiveDirectoryLabel.AutoSize = true;
            this.archiveDirectoryLabel.Location = new System.Drawing.Point(6, 18);
            this.archiveDirectoryLabel.Name = "archiveDirectoryLabel";
            this.archiveDirectoryLabel.Size = new System.Drawing.Size(87, 13);
            this.archiveDirectoryLabel.TabIndex = 8;
            this.archiveDirectoryLabel.Text = "Archive Directory:";
            // 
            // startupCheckBox
            // 
            this.startupCheckBox.AutoSize = true;
            this.startupCheckBox.Checked = true;
            this.startupCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.startupCheckBox.Location = new System.Drawing.Point(6, 130);
            this.startupCheckBox.Name = "startupCheckBox";
            this.startupCheckBox.Size = new System.Drawing.Size(188, 17);
            this.startupCheckBox.TabIndex = 4;
            this.startupCheckBox.Text = "Append track code to file";
            this.startupCheckBox.UseVisualStyleBackColor = true;
            // 
            // optionsTabControl
            // 
            this.optionsTabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsTabControl.Controls.Add(this.generalTabPage);
            this.optionsTabControl.Controls.Add(this.displayTabPage);
            this.optionsTabControl.Controls.Add(this.retentionTabPage);
            this.optionsTabControl.Controls.Add(this.priteRenTabPage);
            this.optionsTabControl.Location = new System.Drawing.Point(12, 12);
            this.optionsTabControl.Name = "optionsTabControl";
            this.optionsTabControl.SelectedIndex = 0;
            this.optionsTabControl.Size = new System.Drawing.Size(548, 353);
            this.optionsTabControl.TabIndex = 0;
            // 
            // displayTabPage
            // 
            this.displayTabPage.Controls.Add(this.hideExtraCommentLineCheckBox);
            this.displayTabPage.Controls.Add(this.breedingUnderHorseCheckBox);
            this.displayTabPage.Controls.Add(this.embedWorkoutsCheckBox);
            this.displayTabPage.Controls.Add(this.layoffGroupBox);
            this.displayTabPage.Controls.Add(this.displayOrderLabel);
            this.displayTabPage.Controls.Add(this.displayOrderComboBox);
            this.displayTabPage.Location = new System.Drawing.Point(4, 22);
            this.displayTabPage.Name = "displayTabPage";
            this.displayTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.displayTabPage.Size = new System.Drawing.Size(540, 327);
            this.displayTabPage.TabIndex = 2;
            this.displayTabPage.Text = "Display";
            this.displayTabPage.UseVisualStyleBackColor = true;
            // 
            // hideExtraCommentLineCheckBox
            // 
            this.hideExtraCommentLineCheckBox.AutoSize = true;
            this.hideExtraCommentLineCheckBox.Location = new System.Drawing.Point(9, 181);
            this.hideExtraCommentLineCheckBox.Name = "hideExtraCommentLineCheckBox";
            this.hideExtraCommentLineCheckBox.Size = new System.Drawing.Size(250, 17);
            this.hideExtraCommentLineCheckBox.TabIndex = 13;
            this.hideExtraCommentLineCheckBox.Text = "Hide extra comment line in exotics";
            this.hideExtraCommentLineCheckBox.UseVisualStyleBackColor = true;
            // 
            // breedingUnderHorseCheckBox
            // 
            this.breedingUnderHorseCheckBox.AutoSize = true;
            this.breedingUnderHorseCheckBox.Location = new System.Drawing.Point(9, 158);
            this.breedingUnderHorseCheckBox.Name = "breedingUnderHorseCheckBox";
            this.breedingUnderHorseCheckBox.Size = new System.Drawing.Size(250, 17);
            this.breedingUnderHorseCheckBox.TabIndex = 12;
            this.breedingUnderHorseCheckBox.Text = "Display breeding under horse for old past posts";
            this.breedingUnderHorseCheckBox.UseVisualStyleBackColor = true;
            // 
            // embedWorkoutsCheckBox
            // 
            this.embedWorkoutsCheckBox.AutoSize = true;
            this.embedWorkoutsCheckBox.Location = new System.Drawing.Point(9, 135);
            this.embedWorkoutsCheckBox.Name = "embedWorkoutsCheckBox";
            this.embedWorkoutsCheckBox.Size = new System.Drawing.Size(229, 17);
            this.embedWorkoutsCheckBox.TabIndex = 11;
            this.embedWorkoutsCheckBox.Text = "Force workout times to be embedded in comments";
            this.embedWorkoutsCheckBox.UseVisualStyleBackColor = true;
            // 
            // layoffGroupBox
            // 
            this.layoffGroupBox.Controls.Add(this.longLayoffDaysLabel);
            this.layoffGroupBox.Controls.Add(this.longLayoffNumericUpDown);
            this.layoffGroupBox.Controls.Add(this.longLayoffLabel);
            this.layoffGroupBox.Controls.Add(this.layoffDaysLabel);
            this.layoffGroupBox.Controls.Add(this.layoffNumericUpDown);
            this.layoffGroupBox.Controls.Add(this.layoffLabel);
            this.layoffGroupBox.Location = new System.Drawing.Point(9, 42);
            this.layoffGroupBox.Name = "layoffGroupBox";
            this.layoffGroupBox.Size = new System.Drawing.Size(270, 87);
            this.layoffGroupBox.TabIndex = 10;
            this.layoffGroupBox.TabStop = false;
            this.layoffGroupBox.Text = "Layoffs";
            // 
            // longLayoffDaysLabel
            // 
            this.longLayoffDaysLabel.AutoSize = true;
            this.longLayoffDaysLabel.Location = new System.Drawing.Point(141, 54);
            this.longLayoffDaysLabel.Name = "longLayoffDaysLabel";
            this.longLayoffDaysLabel.Size = new System.Drawing.Size(70, 13);
            this.longLayoffDaysLabel.TabIndex = 5;
            this.longLayoffDaysLabel.Text = "days";
            // 
            // longLayoffNumericUpDown
            // 
            this.longLayoffNumericUpDown.Location = new System.Drawing.Point(94, 52);
            this.longLayoffNumericUpDown.Maximum = new decimal(new int[] {
            730,
            0,
            0,
            0});
            this.longLayoffNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.longLayoffNumericUpDown.Name = "longLayoffNumericUpDown";
            this.longLayoffNumericUpDown.Size = new System.Drawing.Size(41, 21);
            this.longLayoffNumericUpDown.TabIndex = 2;
            this.longLayoffNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // longLayoffLabel
            // 
            this.longLayoffLabel.AutoSize = true;
            this.longLayoffLabel.Location = new System.Drawing.Point(12, 55);
            this.longLayoffLabel.Name = "longLayoffLabel";
            this.longLayoffLabel.Size = new System.Drawing.Size(70, 13);
            this.longLayoffLabel.TabIndex = 3;
            this.longLayoffLabel.Text = "Long Layoff >";
            // 
            // layoffDaysLabel
            // 
            this.layoffDaysLabel.AutoSize = true;
            this.layoffDaysLabel.Location = new System.Drawing.Point(141, 27);
            this.layoffDaysLabel.Name = "layoffDaysLabel";
            this.layoffDaysLabel.Size = new System.Drawing.Size(70, 13);
            this.layoffDaysLabel.TabIndex = 2;
            this.layoffDaysLabel.Text = "days";
            // 
            // layoffNumericUpDown
            // 
            this.layoffNumericUpDown.Location = new System.Drawing.Point(94, 25);
            this.layoffNumericUpDown.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
            this.layoffNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.layoffNumericUpDown.Name = "layoffNumericUpDown";
            this.layoffNumericUpDown.Size = new System.Drawing.Size(41, 21);
            this.layoffNumericUpDown.TabIndex = 1;
            this.layoffNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // layoffLabel
            // 
            this.layoffLabel.AutoSize = true;
            this.layoffLabel.Location = new System.Drawing.Point(12, 27);
            this.layoffLabel.Name = "layoffLabel";
            this.layoffLabel.Size = new System.Drawing.Size(47, 13);
            this.layoffLabel.TabIndex = 0;
            this.layoffLabel.Text = "Medium Layoff >";
            // 
            // displayOrderLabel
            // 
            this.displayOrderLabel.AutoSize = true;
            this.displayOrderLabel.Location = new System.Drawing.Point(6, 18);
            this.displayOrderLabel.Name = "displayOrderLabel";
            this.displayOrderLabel.Size = new System.Drawing.Size(91, 13);
            this.displayOrderLabel.TabIndex = 9;
            this.displayOrderLabel.Text = "Horse Display Order";
            // 
            // displayOrderComboBox
            // 
            this.displayOrderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.displayOrderComboBox.FormattingEnabled = true;
            this.displayOrderComboBox.Items.AddRange(new object[] {
            "Numerical",
            "Alphabetical"});
            this.displayOrderComboBox.Location = new System.Drawing.Point(103, 15);
            this.displayOrderComboBox.Name = "displayOrderComboBox";
            this.displayOrderComboBox.Size = new System.Drawing.Size(176, 21);
            this.displayOrderComboBox.TabIndex = 0;
            // 
            // retentionTabPage
            // 
            this.retentionTabPage.Controls.Add(this.notifyOnUpdateCheckBox);
            this.retentionTabPage.Controls.Add(this.optionLabel);
            this.retentionTabPage.Controls.Add(this.optionComboBox);
            this.retentionTabPage.Controls.Add(this.autoRefreshCheckBox);
            this.retentionTabPage.Controls.Add(this.showHeadersCheckBox);
            this.retentionTabPage.Location = new System.Drawing.Point(4, 22);
            this.retentionTabPage.Name = "retentionTabPage";
            this.retentionTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.retentionTabPage.Size = new System.Drawing.Size(540, 327);
            this.retentionTabPage.TabIndex = 1;
            this.retentionTabPage.Text = "Retention";
            this.retentionTabPage.UseVisualStyleBackColor = true;
            // 
            // notifyOnUpdateCheckBox
            // 
            this.notifyOnUpdateCheckBox.AutoSize = true;
            this.notifyOnUpdateCheckBox.Checked = true;
            this.notifyOnUpdateCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.notifyOnUpdateCheckBox.Location = new System.Drawing.Point(9, 103);
            this.notifyOnUpdateCheckBox.Name = "notifyOnUpdateCheckBox";
            this.notifyOnUpdateCheckBox.Size = new System.Drawing.Size(95, 17);
            this.notifyOnUpdateCheckBox.TabIndex = 3;
            this.notifyOnUpdateCheckBox.Text = "Delete expired archives";
            this.notifyOnUpdateCheckBox.UseVisualStyleBackColor = true;
            // 
            // optionLabel
            // 
            this.optionLabel.AutoSize = true;
            this.optionLabel.Location = new System.Drawing.Point(6, 18);
            this.optionLabel.Name = "optionLabel";
            this.optionLabel.Size = new System.Drawing.Size(54, 13);
            this.optionLabel.TabIndex = 8;
            this.optionLabel.Text = "Retention";
            // 
            // optionComboBox
            // 
            this.optionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.optionComboBox.FormattingEnabled = true;
            this.optionComboBox.Items.AddRange(new object[] {
            "Disabled",
            "Today",
            "Within 7 days",
            "Within 14 days"});
            this.optionComboBox.Location = new System.Drawing.Point(66, 15);
            this.optionComboBox.Name = "optionComboBox";
            this.optionComboBox.Size = new System.Drawing.Size(134, 21);
            this.optionComboBox.TabIndex = 0;
            // 
            // autoRefreshCheckBox
            // 
            this.autoRefreshCheckBox.AutoSize = true;
            this.autoRefreshCheckBox.Checked = true;
            this.autoRefreshCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.autoRefreshCheckBox.Location = new System.Drawing.Point(9, 80);
            this.autoRefreshCheckBox.Name = "autoRefreshCheckBox";
            this.autoRefreshCheckBox.Size = new System.Drawing.Size(127, 17);
            this.autoRefreshCheckBox.TabIndex = 2;
            this.autoRefreshCheckBox.Text = "Automatically backup database";
            this.autoRefreshCheckBox.UseVisualStyleBackColor = true;
            // 
            // showHeadersCheckBox
            // 
            this.showHeadersCheckBox.AutoSize = true;
            this.showHeadersCheckBox.Checked = true;
            this.showHeadersCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showHeadersCheckBox.Location = new System.Drawing.Point(9, 57);
            this.showHeadersCheckBox.Name = "showHeadersCheckBox";
            this.showHeadersCheckBox.Size = new System.Drawing.Size(145, 17);
            this.showHeadersCheckBox.TabIndex = 1;
            this.showHeadersCheckBox.Text = "Automatically cleanup working files";
            this.showHeadersCheckBox.UseVisualStyleBackColor = true;
            // 
            // priteRenTabPage
            // 
            this.priteRenTabPage.Controls.Add(this.syncModeGroupBox);
            this.priteRenTabPage.Controls.Add(this.dataSyncGroupBox);
            this.priteRenTabPage.Controls.Add(this.credentialsGroupBox);
            this.priteRenTabPage.Location = new System.Drawing.Point(4, 22);
            this.priteRenTabPage.Name = "priteRenTabPage";
            this.priteRenTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.priteRenTabPage.Size = new System.Drawing.Size(540, 327);
            this.priteRenTabPage.TabIndex = 3;
            this.priteRenTabPage.Text = "PriteRen";
            this.priteRenTabPage.UseVisualStyleBackColor = true;
            // 
            // dataSyncGroupBox
            // 
            this.dataSyncGroupBox.Controls.Add(this.singleTrackRadioButton);
            this.dataSyncGroupBox.Controls.Add(this.allTracksRadioButton);
            this.dataSyncGroupBox.Location = new System.Drawing.Point(6, 144);
            this.dataSyncGroupBox.Name = "dataSyncGroupBox";
            this.dataSyncGroupBox.Size = new System.Drawing.Size(289, 74);
            this.dataSyncGroupBox.TabIndex = 1;
            this.dataSyncGroupBox.TabStop = false;
            this.dataSyncGroupBox.Text = "Data Sync";
            // 
            // singleTrackRadioButton
            // 
            this.singleTrackRadioButton.AutoSize = true;
            this.singleTrackRadioButton.Location = new System.Drawing.Point(9, 43);
            this.singleTrackRadioButton.Name = "singleTrackRadioButton";
            this.singleTrackRadioButton.Size = new System.Drawing.Size(223, 17);
            this.singleTrackRadioButton.TabIndex = 1;
            this.singleTrackRadioButton.TabStop = true;
            this.singleTrackRadioButton.Text = "Single track using default start date";
            this.singleTrackRadioButton.UseVisualStyleBackColor = true;
            // 
            // allTracksRadioButton
            // 
            this.allTracksRadioButton.AutoSize = true;
            this.allTracksRadioButton.Location = new System.Drawing.Point(9, 20);
            this.allTracksRadioButton.Name = "allTracksRadioButton";
            this.allTracksRadioButton.Size = new System.Drawing.Size(171, 17);
            this.allTracksRadioButton.TabIndex = 0;
            this.allTracksRadioButton.TabStop = true;
            this.allTracksRadioButton.Text = "All tracks using latest post";
            this.allTracksRadioButton.UseVisualStyleBackColor = true;
            // 
            // credentialsGroupBox
            // 
            this.credentialsGroupBox.Controls.Add(this.passwordTextBox);
            this.credentialsGroupBox.Controls.Add(this.userNameTextBox);
            this.credentialsGroupBox.Controls.Add(this.passwordLabel);
            this.credentialsGroupBox.Controls.Add(this.userNameLabel);
            this.credentialsGroupBox.Controls.Add(this.overrideCredentialsCheckBox);
            this.credentialsGroupBox.Location = new System.Drawing.Point(6, 15);
            this.credentialsGroupBox.Name = "credentialsGroupBox";
            this.credentialsGroupBox.Size = new System.Drawing.Size(289, 123);
            this.credentialsGroupBox.TabIndex = 0;
            this.credentialsGroupBox.TabStop = false;
            this.credentialsGroupBox.Text = "Credentials";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Enabled = false;
            this.passwordTextBox.Location = new System.Drawing.Point(110, 73);
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(152, 21);
            this.passwordTextBox.TabIndex = 2;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.TextChanged += new System.EventHandler(this.passwordTextBox_TextChanged);
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Enabled = false;
            this.userNameTextBox.Location = new System.Drawing.Point(110, 47);
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(152, 21);
            this.userNameTextBox.TabIndex = 1;
            this.userNameTextBox.TextChanged += new System.EventHandler(this.userNameTextBox_TextChanged);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Enabled = false;
            this.passwordLabel.Location = new System.Drawing.Point(26, 76);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(57, 13);
            this.passwordLabel.TabIndex = 2;
            this.passwordLabel.Text = "Password";
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Enabled = false;
            this.userNameLabel.Location = new System.Drawing.Point(26, 50);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(63, 13);
            this.userNameLabel.TabIndex = 1;
            this.userNameLabel.Text = "User Name";
            // 
            // overrideCredentialsCheckBox
            // 
            this.overrideCredentialsCheckBox.AutoSize = true;
            this.overrideCredentialsCheckBox.Location = new System.Drawing.Point(9, 20);
            this.overrideCredentialsCheckBox.Name = "overrideCredentialsCheckBox";
            this.overrideCredentialsCheckBox.Size = new System.Drawing.Size(217, 17);
            this.overrideCredentialsCheckBox.TabIndex = 0;
            this.overrideCredentialsCheckBox.Text = "Override default credentials";
            this.overrideCredentialsCheckBox.UseVisualStyleBackColor = true;
            this.overrideCredentialsCheckBox.CheckedChanged += new System.EventHandler(this.overrideCredentialsCheckBox_CheckedChanged);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Select Location";
            // 
            // errorProvider
            // 
            this.errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorProvider.ContainerControl = this;
            // 
            // toolTip
            // 
            this.toolTip.AutomaticDelay = 250;
            // 
            // syncModeGroupBox
            // 
            this.syncModeGroupBox.Controls.Add(this.specificBuildsCheckBox);
            this.syncModeGroupBox.Location = new System.Drawing.Point(6, 224);
            this.syncModeGroupBox.Name = "syncModeGroupBox";
            this.syncModeGroupBox.Size = new System.Drawing.Size(289, 52);
            this.syncModeGroupBox.TabIndex = 4;
            this.syncModeGroupBox.TabStop = false;
            this.syncModeGroupBox.Text = "Data Sync Mode";
            // 
            // specificBuildsCheckBox
            // 
            this.specificBuildsCheckBox.AutoSize = true;
            this.specificBuildsCheckBox.Location = new System.Drawing.Point(9, 20);
            this.specificBuildsCheckBox.Name = "specificBuildsCheckBox";
            this.specificBuildsCheckBox.Size = new System.Drawing.Size(225, 17);
            this.specificBuildsCheckBox.TabIndex = 0;
            this.specificBuildsCheckBox.Text = "Use specific ElteBex builds";
            this.specificBuildsCheckBox.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(572, 406);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.optionsTabControl);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Options";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            this.optionsTabControl.ResumeLayout(false);
            this.displayTabPage.ResumeLayout(false);
            this.displayTabPage.PerformLayout();
            this.layoffGroupBox.ResumeLayout(false);
            this.layoffGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.longLayoffNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoffNumericUpDown)).EndInit();
            this.retentionTabPage.ResumeLayout(false);
            this.retentionTabPage.PerformLayout();
            this.priteRenTabPage.ResumeLayout(false);
            this.dataSyncGroupBox.ResumeLayout(false);
            this.dataSyncGroupBox.PerformLayout();
            this.credentialsGroupBox.ResumeLayout(false);
            this.credentialsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.syncModeGroupBox.ResumeLayout(false);
            this.syncModeGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
