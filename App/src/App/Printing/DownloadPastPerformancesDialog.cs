/*
 * Lists the date's remote tracks in a checked list on load and whenever the date changes while the
 * dialog is visible. Download walks the checked indices and saves each track into TargetDirectory
 * with the held credential, asking for a login when none is held or the server rejects it. Each
 * success is collected for Results. A caller may preset Credential, and it keeps any login entered
 * here. The dialog closes with OK unless a login prompt is cancelled.
 */
namespace App.Printing
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Net;
	using System.Windows.Forms;
	using RemoteTrack = App.Printing.TrackCatalog.RemoteTrack;

	/// <summary>
	/// Lists the tracks the download server has for a date and downloads the ticked ones into the
	/// target folder, asking for a login when none is saved or the server refuses it.
	/// </summary>
	public class DownloadPastPerformancesDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label dateLabel;
		private System.Windows.Forms.DateTimePicker datePicker;
		private System.Windows.Forms.CheckedListBox tracksListBox;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.Button downloadButton;
		private System.Windows.Forms.Button cancelButton;

		private TrackCatalog catalog = new TrackCatalog();
		/// <summary>
		/// Parallel to tracksListBox.Items: row i of the list box is tracks[i], and
		/// downloadButton_Click relies on that.
		/// </summary>
		private List<RemoteTrack> tracks = new List<RemoteTrack>();
		private List<RemoteTrack> results = new List<RemoteTrack>();
		private DirectoryInfo targetDirectory;
		private NetworkCredential credential;

		public DownloadPastPerformancesDialog()
		{
			InitializeComponent();
		}

		public DateTime Date
		{
			get { return datePicker.Value.Date; }
			set { datePicker.Value = value.Date; }
		}

		public DirectoryInfo TargetDirectory
		{
			get { return targetDirectory; }
			set { targetDirectory = value; }
		}

		/// <summary>
		/// The login used for downloads; null when none is saved, and then the user is asked.
		/// </summary>
		public NetworkCredential Credential
		{
			get { return credential; }
			set { credential = value; }
		}

		/// <summary>
		/// The tracks downloaded.
		/// </summary>
		public RemoteTrack[] Results
		{
			get { return results.ToArray(); }
		}

		private void ListTracks()
		{
			tracks.Clear();
			tracksListBox.Items.Clear();
			statusLabel.Text = string.Empty;
			RemoteTrack[] remoteTracks = null;
			try
			{
				remoteTracks = catalog.GetRemoteTracksForDate(Date);
			}
			catch (TrackDownloadException ex)
			{
				ex.Report();
				return;
			}
			catch (ContentException ex)
			{
				ex.Report();
				return;
			}

			// A null listing without an exception is shown as refused in the status label rather
			// than in a message box.
			if (remoteTracks == null)
			{
				statusLabel.Text = string.Format("The listing for {0:d} was refused.", Date);
				return;
			}
			foreach (RemoteTrack track in remoteTracks)
			{
				tracks.Add(track);
				tracksListBox.Items.Add(string.Format("{0}{1}", track.Track.FullName, track.IsFeatured ? " (featured)" : string.Empty));
			}
		}

		/// <summary>
		/// Asks for the user name and PIN; false when the user cancels.
		/// </summary>
		private bool AskLogin()
		{
			using (LoginForm login = new LoginForm())
			{
				if (login.ShowWithBanner(this, false) != DialogResult.OK)
					return false;
				credential = new NetworkCredential(login.UserName, login.Password);
				return true;
			}
		}

		private void DownloadPastPerformancesDialog_Load(object sender, EventArgs e)
		{
			ListTracks();
		}

		private void datePicker_ValueChanged(object sender, EventArgs e)
		{
			// Setting Date before the dialog is shown also raises ValueChanged. The Visible check
			// leaves the first listing to the Load handler.
			if (Visible)
				ListTracks();
		}

		private void downloadButton_Click(object sender, EventArgs e)
		{
			foreach (int index in tracksListBox.CheckedIndices)
			{
				RemoteTrack track = tracks[index];
				// Retries the same track until it downloads or fails. A rejected login clears the
				// credential so the next pass asks again. Cancelling that prompt abandons the
				// remaining checked tracks and leaves DialogResult unset.
				while (true)
				{
					if (credential == null && !AskLogin())
						return;
					try
					{
						track.Download(credential.UserName, credential.Password, targetDirectory.FullName);
						results.Add(track);
						break;
					}
					catch (InvalidLoginException)
					{
						credential = null;
					}
					catch (TrackDownloadException ex)
					{
						ex.Report();
						break;
					}
					catch (FileWriteException ex)
					{
						ex.Report();
						break;
					}
				}
			}
			DialogResult = DialogResult.OK;
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.dateLabel = new System.Windows.Forms.Label();
			this.datePicker = new System.Windows.Forms.DateTimePicker();
			this.tracksListBox = new System.Windows.Forms.CheckedListBox();
			this.statusLabel = new System.Windows.Forms.Label();
			this.downloadButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// dateLabel
			// 
			this.dateLabel.AutoSize = true;
			this.dateLabel.Location = new System.Drawing.Point(12, 15);
			this.dateLabel.Name = "dateLabel";
			this.dateLabel.Text = "Date:";
			// 
			// datePicker
			// 
			this.datePicker.Location = new System.Drawing.Point(60, 12);
			this.datePicker.Name = "datePicker";
			this.datePicker.Size = new System.Drawing.Size(220, 20);
			this.datePicker.TabIndex = 0;
			this.datePicker.ValueChanged += new System.EventHandler(this.datePicker_ValueChanged);
			// 
			// tracksListBox
			// 
			this.tracksListBox.CheckOnClick = true;
			this.tracksListBox.Location = new System.Drawing.Point(12, 42);
			this.tracksListBox.Name = "tracksListBox";
			this.tracksListBox.Size = new System.Drawing.Size(320, 169);
			this.tracksListBox.TabIndex = 1;
			// 
			// statusLabel
			// 
			this.statusLabel.Location = new System.Drawing.Point(12, 218);
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.Size = new System.Drawing.Size(320, 17);
			// 
			// downloadButton
			// 
			this.downloadButton.Location = new System.Drawing.Point(176, 240);
			this.downloadButton.Name = "downloadButton";
			this.downloadButton.Size = new System.Drawing.Size(75, 23);
			this.downloadButton.TabIndex = 2;
			this.downloadButton.Text = "&Download";
			this.downloadButton.Click += new System.EventHandler(this.downloadButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(257, 240);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			// 
			// DownloadPastPerformancesDialog
			// 
			this.AcceptButton = this.downloadButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(344, 275);
			this.Controls.Add(this.dateLabel);
			this.Controls.Add(this.datePicker);
			this.Controls.Add(this.tracksListBox);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.downloadButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadPastPerformancesDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Download Past Performances";
			this.Load += new System.EventHandler(this.DownloadPastPerformancesDialog_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
