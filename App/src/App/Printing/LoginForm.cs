/*
 * Shows a modal dialog that collects a username and PIN, optionally topped by a locked-account
 * banner. Each field's error is recorded in the error provider, and the post button is enabled
 * only while neither field has one. Pressing post closes the dialog with OK after optionally
 * saving the credentials. Callers then read UserName and Password.
 */
namespace App.Printing
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class LoginForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button postButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.PictureBox iconPictureBox;
		private System.Windows.Forms.MaskedTextBox pinTextBox;
		private System.Windows.Forms.TextBox userNameTextBox;
		private System.Windows.Forms.Label pinLabel;
		private System.Windows.Forms.Label userNameLabel;
		private System.Windows.Forms.CheckBox saveCredentialsCheckBox;
		private System.Windows.Forms.Label promptLabel;
		private System.Windows.Forms.ErrorProvider errorProvider;
		private System.Windows.Forms.Panel loginPanel;
		private System.Windows.Forms.Panel lockedPanel;
		private System.Windows.Forms.Label lockedDetailLabel;
		private System.Windows.Forms.Label lockedTitleLabel;
		private System.Windows.Forms.Label noAccountLabel;
		private System.Windows.Forms.LinkLabel forgotLinkLabel;

		public LoginForm()
		{

			InitializeComponent();
			iconPictureBox.Image = SystemIcons.Question.ToBitmap();

		}
		/// <summary>
		/// When the banner is hidden, the form shrinks by the banner's height so the top-docked
		/// login panel fills it without a gap, e.g. a client height of 251 minus 55 gives 196.
		/// </summary>
		public DialogResult ShowWithBanner( IWin32Window owner, bool showLockedBanner)
		{			
			lockedPanel.Visible = showLockedBanner;

			if (!showLockedBanner)
				this.Height -= lockedPanel.Height;

			return base.ShowDialog(owner);
		}

		/// <summary>
		/// A null message clears this control's error. Posting is re-enabled only when both fields'
		/// errors are empty, so fixing one field cannot unlock the button while the other still has
		/// an error.
		/// </summary>
		private void SetValidationError(Control control, string message)
		{
			errorProvider.SetError(control, message);

			if (message != null)
			{
				postButton.Enabled = false;
			}
			else
			{
				string pinError = errorProvider.GetError(pinTextBox);
				string userNameError = errorProvider.GetError(userNameTextBox);

				if (pinError.Length == 0)
					if (userNameError.Length == 0)
						postButton.Enabled = true;
			}
		}

		/// <summary>
		/// Runs before the OK result closes the dialog, so credentials are saved only on posting
		/// with the box ticked.
		/// </summary>
		private void postButton_Click(object sender, EventArgs e)
		{
			if (saveCredentialsCheckBox.Checked)
				CredentialStore.SaveCredentials(userNameTextBox.Text, pinTextBox.Text);
		}

		/// <summary>
		/// Untrimmed text, meant to be read after the dialog returns.
		/// </summary>
		public string UserName
		{
			get { return userNameTextBox.Text; }
		}

		public string Password
		{
			get { return pinTextBox.Text; }
		}

		private void userNameTextBox_TextChanged(object sender, EventArgs e)
		{
			// Whitespace-only input counts as empty.
			if (userNameTextBox.Text.Trim().Length == 0)
				SetValidationError(userNameTextBox, StringTable.GetString(21203));
			else
				SetValidationError(userNameTextBox, null);
		}

		private void pinTextBox_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
		{
			if (pinTextBox.Text.Trim().Length == 0)
				SetValidationError(pinTextBox, StringTable.GetString(21256));
			else
				SetValidationError(pinTextBox, null);
		}
		private void forgotLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			System.Diagnostics.Process.Start(StringTable.GetString(45503));
		}
		#region Designer generated code
		protected override void Dispose(bool disposing)
		{

			// The container owns the error provider, so disposing it releases that too.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.postButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.iconPictureBox = new System.Windows.Forms.PictureBox();
			this.pinTextBox = new System.Windows.Forms.MaskedTextBox();
			this.userNameTextBox = new System.Windows.Forms.TextBox();
			this.pinLabel = new System.Windows.Forms.Label();
			this.userNameLabel = new System.Windows.Forms.Label();
			this.saveCredentialsCheckBox = new System.Windows.Forms.CheckBox();
			this.promptLabel = new System.Windows.Forms.Label();
			this.errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.lockedPanel = new System.Windows.Forms.Panel();
			this.lockedDetailLabel = new System.Windows.Forms.Label();
			this.lockedTitleLabel = new System.Windows.Forms.Label();
			this.loginPanel = new System.Windows.Forms.Panel();
			this.forgotLinkLabel = new System.Windows.Forms.LinkLabel();
			this.noAccountLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
			this.lockedPanel.SuspendLayout();
			this.loginPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// postButton
			// 
			this.postButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.postButton.Enabled = false;
			this.postButton.Location = new System.Drawing.Point(118, 160);
			this.postButton.Name = "postButton";
			this.postButton.Size = new System.Drawing.Size(75, 23);
			this.postButton.TabIndex = 3;
			this.postButton.Text = "&Post";
			this.postButton.UseVisualStyleBackColor = true;
			this.postButton.Click += new System.EventHandler(this.postButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(199, 160);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// iconPictureBox
			// 
			this.iconPictureBox.Location = new System.Drawing.Point(16, 12);
			this.iconPictureBox.Name = "iconPictureBox";
			this.iconPictureBox.Size = new System.Drawing.Size(40, 33);
			this.iconPictureBox.TabIndex = 4;
			this.iconPictureBox.TabStop = false;
			// 
			// pinTextBox
			// 
			this.pinTextBox.Location = new System.Drawing.Point(131, 66);
			this.pinTextBox.Name = "pinTextBox";
			this.pinTextBox.Size = new System.Drawing.Size(237, 20);
			this.pinTextBox.TabIndex = 1;
			this.pinTextBox.UseSystemPasswordChar = true;
			this.pinTextBox.MaskInputRejected += new System.Windows.Forms.MaskInputRejectedEventHandler(this.pinTextBox_MaskInputRejected);
			// 
			// userNameTextBox
			// 
			this.userNameTextBox.Location = new System.Drawing.Point(131, 40);
			this.userNameTextBox.Name = "userNameTextBox";
			this.userNameTextBox.Size = new System.Drawing.Size(237, 20);
			this.userNameTextBox.TabIndex = 0;
			this.userNameTextBox.TextChanged += new System.EventHandler(this.userNameTextBox_TextChanged);
			// 
			// pinLabel
			// 
			this.pinLabel.AutoSize = true;
			this.pinLabel.Location = new System.Drawing.Point(62, 69);
			this.pinLabel.Name = "pinLabel";
			this.pinLabel.Size = new System.Drawing.Size(56, 13);
			this.pinLabel.TabIndex = 7;
			this.pinLabel.Text = "PIN";
			// 
			// userNameLabel
			// 
			this.userNameLabel.AutoSize = true;
			this.userNameLabel.Location = new System.Drawing.Point(62, 43);
			this.userNameLabel.Name = "userNameLabel";
			this.userNameLabel.Size = new System.Drawing.Size(63, 13);
			this.userNameLabel.TabIndex = 6;
			this.userNameLabel.Text = "Username";
			// 
			// saveCredentialsCheckBox
			// 
			this.saveCredentialsCheckBox.AutoSize = true;
			this.saveCredentialsCheckBox.Location = new System.Drawing.Point(137, 93);
			this.saveCredentialsCheckBox.Name = "saveCredentialsCheckBox";
			this.saveCredentialsCheckBox.Size = new System.Drawing.Size(214, 17);
			this.saveCredentialsCheckBox.TabIndex = 2;
			this.saveCredentialsCheckBox.Text = "Save my username and PIN in this menu";
			this.saveCredentialsCheckBox.UseVisualStyleBackColor = true;
			// 
			// promptLabel
			// 
			this.promptLabel.AutoSize = true;
			this.promptLabel.Location = new System.Drawing.Point(62, 12);
			this.promptLabel.Name = "promptLabel";
			this.promptLabel.Size = new System.Drawing.Size(306, 13);
			this.promptLabel.TabIndex = 10;
			this.promptLabel.Text = "Please enter your username and PIN";
			// 
			// errorProvider
			// 
			this.errorProvider.ContainerControl = this;
			// 
			// lockedPanel
			// 
			this.lockedPanel.BackColor = System.Drawing.Color.White;
			this.lockedPanel.Controls.Add(this.lockedDetailLabel);
			this.lockedPanel.Controls.Add(this.lockedTitleLabel);
			this.lockedPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.lockedPanel.Location = new System.Drawing.Point(0, 0);
			this.lockedPanel.Name = "lockedPanel";
			this.lockedPanel.Size = new System.Drawing.Size(393, 55);
			this.lockedPanel.TabIndex = 11;
			this.lockedPanel.Visible = false;
			// 
			// lockedDetailLabel
			// 
			this.lockedDetailLabel.AutoSize = true;
			this.lockedDetailLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lockedDetailLabel.Location = new System.Drawing.Point(39, 26);
			this.lockedDetailLabel.Name = "lockedDetailLabel";
			this.lockedDetailLabel.Size = new System.Drawing.Size(315, 13);
			this.lockedDetailLabel.TabIndex = 1;
			this.lockedDetailLabel.Text = "You have exceeded the maximum number of PIN tries.";
			// 
			// lockedTitleLabel
			// 
			this.lockedTitleLabel.AutoSize = true;
			this.lockedTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lockedTitleLabel.ForeColor = System.Drawing.Color.Red;
			this.lockedTitleLabel.Location = new System.Drawing.Point(42, 9);
			this.lockedTitleLabel.Name = "lockedTitleLabel";
			this.lockedTitleLabel.Size = new System.Drawing.Size(309, 13);
			this.lockedTitleLabel.TabIndex = 0;
			this.lockedTitleLabel.Text = "This account has been locked and can not be used to priteren.";
			// 
			// loginPanel
			// 
			this.loginPanel.Controls.Add(this.forgotLinkLabel);
			this.loginPanel.Controls.Add(this.noAccountLabel);
			this.loginPanel.Controls.Add(this.cancelButton);
			this.loginPanel.Controls.Add(this.postButton);
			this.loginPanel.Controls.Add(this.promptLabel);
			this.loginPanel.Controls.Add(this.iconPictureBox);
			this.loginPanel.Controls.Add(this.pinTextBox);
			this.loginPanel.Controls.Add(this.saveCredentialsCheckBox);
			this.loginPanel.Controls.Add(this.userNameTextBox);
			this.loginPanel.Controls.Add(this.userNameLabel);
			this.loginPanel.Controls.Add(this.pinLabel);
			this.loginPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.loginPanel.Location = new System.Drawing.Point(0, 55);
			this.loginPanel.Name = "loginPanel";
			this.loginPanel.Size = new System.Drawing.Size(393, 194);
			this.loginPanel.TabIndex = 12;
			// 
			// forgotLinkLabel
			// 
			this.forgotLinkLabel.AutoSize = true;
			this.forgotLinkLabel.Location = new System.Drawing.Point(219, 129);
			this.forgotLinkLabel.Name = "forgotLinkLabel";
			this.forgotLinkLabel.Size = new System.Drawing.Size(138, 13);
			this.forgotLinkLabel.TabIndex = 12;
			this.forgotLinkLabel.TabStop = true;
			this.forgotLinkLabel.Text = "Forgot your username or PIN?";
			this.forgotLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.forgotLinkLabel_LinkClicked);
			// 
			// noAccountLabel
			// 
			this.noAccountLabel.AutoSize = true;
			this.noAccountLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.noAccountLabel.Location = new System.Drawing.Point(35, 129);
			this.noAccountLabel.Name = "noAccountLabel";
			this.noAccountLabel.Size = new System.Drawing.Size(178, 13);
			this.noAccountLabel.TabIndex = 11;
			this.noAccountLabel.Text = "Don\'t have a username or PIN?";
			// 
			// LoginForm
			// 
			this.AcceptButton = this.postButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(393, 251);
			this.Controls.Add(this.loginPanel);
			this.Controls.Add(this.lockedPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LoginForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Northwind Labs";
			((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
			this.lockedPanel.ResumeLayout(false);
			this.lockedPanel.PerformLayout();
			this.loginPanel.ResumeLayout(false);
			this.loginPanel.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

	}

}
