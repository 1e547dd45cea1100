/*
 * Shows one row per race listed by the RaceListControl, with counts of running, scratched and
 * contending horses. The list is rebuilt from scratch each time the form becomes visible or
 * RefreshRaceCounts is called. A close by the user hides the form instead of closing it.
 */
namespace App.Printing
{
	using System;
	using System.Windows.Forms;
	using MIROLIX.Common.Types;

	/// <summary>
	/// The selections window: a modeless list of the listed races with their runners, scratched
	/// horses and contenders, counted again on RefreshRaceCounts and whenever it is shown. Closing
	/// it only hides it, so the main window can show it again.
	/// </summary>
	public class SelectionsForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView racesListView;
		private System.Windows.Forms.ColumnHeader raceColumn;
		private System.Windows.Forms.ColumnHeader runnersColumn;
		private System.Windows.Forms.ColumnHeader scratchedColumn;
		private System.Windows.Forms.ColumnHeader contendersColumn;

		private RaceListControl raceList;

		public SelectionsForm(RaceListControl raceList)
		{
			this.raceList = raceList;
			InitializeComponent();
		}

		public void RefreshRaceCounts()
		{
			racesListView.Items.Clear();
			foreach (Race race in raceList.ListedItems)
			{
				int runners = 0, scratched = 0, contenders = 0;
				foreach (Horse horse in race.Horses)
				{
					// Each horse counts either as a runner or as scratched, so runners plus
					// scratched equals the field size.
					if (horse.IsScratched)
						scratched++;
					else
						runners++;
					// Contenders count only horses still running: with 8 horses, 2 scratched and 3
					// contenders of which 1 is scratched, the row shows 6, 2 and 2.
					if (!horse.IsScratched && horse.IsContender)
						contenders++;
				}
				racesListView.Items.Add(new ListViewItem(new string[] {
					string.Format("{0} {1}", race.Track.Abbreviation, race.RaceNumber),
					runners.ToString(), scratched.ToString(), contenders.ToString() }));
			}
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			if (Visible)
				RefreshRaceCounts();
			base.OnVisibleChanged(e);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Only a close by the user becomes a hide; a close for any other reason still closes
			// the form.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.racesListView = new System.Windows.Forms.ListView();
			this.raceColumn = new System.Windows.Forms.ColumnHeader();
			this.runnersColumn = new System.Windows.Forms.ColumnHeader();
			this.scratchedColumn = new System.Windows.Forms.ColumnHeader();
			this.contendersColumn = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// racesListView
			// 
			this.racesListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.raceColumn, this.runnersColumn, this.scratchedColumn, this.contendersColumn });
			this.racesListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.racesListView.FullRowSelect = true;
			this.racesListView.Name = "racesListView";
			this.racesListView.View = System.Windows.Forms.View.Details;
			this.raceColumn.Text = "Race";
			this.raceColumn.Width = 90;
			this.runnersColumn.Text = "Runners";
			this.scratchedColumn.Text = "Scratched";
			this.contendersColumn.Text = "Contenders";
			this.contendersColumn.Width = 70;
			// 
			// SelectionsForm
			// 
			this.ClientSize = new System.Drawing.Size(300, 320);
			this.Controls.Add(this.racesListView);
			this.Name = "SelectionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PTD Selections";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
