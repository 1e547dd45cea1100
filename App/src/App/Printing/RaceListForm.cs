/*
 * Fills a details list with one row per downloaded track (full name, Yes when featured, and file
 * name) and then shows itself modally.
 */
namespace App.Printing
{
	using System;
	using System.Windows.Forms;
	using RemoteTrack = App.Printing.TrackCatalog.RemoteTrack;

	/// <summary>
	/// Shows the tracks just downloaded: track, featured mark and file.
	/// </summary>
	public class RaceListForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView racesListView;
		private System.Windows.Forms.ColumnHeader trackColumn;
		private System.Windows.Forms.ColumnHeader featuredColumn;
		private System.Windows.Forms.ColumnHeader fileColumn;
		private System.Windows.Forms.Button okButton;

		public RaceListForm()
		{
			InitializeComponent();
		}

		public DialogResult ShowRaces(IWin32Window owner, RemoteTrack[] races)
		{
			racesListView.Items.Clear();
			foreach (RemoteTrack race in races)
			{
				// The file is the text after the URL's last slash. A URL without a slash shows
				// whole, because LastIndexOf gives -1, plus one is 0.
				racesListView.Items.Add(new ListViewItem(new string[] {
					race.Track.FullName,
					race.IsFeatured ? "Yes" : string.Empty,
					race.Url.Substring(race.Url.LastIndexOf('/') + 1) }));
			}
			return ShowDialog(owner);
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.racesListView = new System.Windows.Forms.ListView();
			this.trackColumn = new System.Windows.Forms.ColumnHeader();
			this.featuredColumn = new System.Windows.Forms.ColumnHeader();
			this.fileColumn = new System.Windows.Forms.ColumnHeader();
			this.okButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// racesListView
			// 
			this.racesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.trackColumn, this.featuredColumn, this.fileColumn });
			this.racesListView.FullRowSelect = true;
			this.racesListView.Location = new System.Drawing.Point(12, 12);
			this.racesListView.Name = "racesListView";
			this.racesListView.Size = new System.Drawing.Size(360, 180);
			this.racesListView.TabIndex = 0;
			this.racesListView.View = System.Windows.Forms.View.Details;
			this.trackColumn.Text = "Track";
			this.trackColumn.Width = 150;
			this.featuredColumn.Text = "Featured";
			this.featuredColumn.Width = 60;
			this.fileColumn.Text = "File";
			this.fileColumn.Width = 130;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(297, 200);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			// 
			// RaceListForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.okButton;
			this.ClientSize = new System.Drawing.Size(384, 235);
			this.Controls.Add(this.racesListView);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RaceListForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Downloaded Past Performances";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
