/*
 * Shows one checkbox per horse of a race, pre-ticked from each horse's scratched flag, and on OK
 * copies every tick back to its horse by position; Cancel changes nothing.
 */
namespace App.Printing
{
	using System;
	using System.Windows.Forms;
	using MIROLIX.Common.Types;

	/// <summary>
	/// Lists the horses of a race, ticked when scratched; OK scratches the ticked horses and
	/// un-scratches the others.
	/// </summary>
	public class ScratchHorsesDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label promptLabel;
		private System.Windows.Forms.CheckedListBox horsesListBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		private Race race;

		public ScratchHorsesDialog()
		{
			InitializeComponent();
		}

		public Race Race
		{
			get { return race; }
			set
			{
				race = value;
				horsesListBox.Items.Clear();
				foreach (Horse horse in race.Horses)
				{
					// Items are added in the order of race.Horses, so item i is horse i, which
					// okButton_Click relies on.
					horsesListBox.Items.Add(string.Format("{0}  {1}", horse.ProgramNumber, horse.Name), horse.IsScratched);
				}
				Text = string.Format("Scratch Horses: {0} Race {1}", race.Track.FullName, race.RaceNumber);
			}
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			// With no race set nothing is written, and the OK button's DialogResult still closes
			// the dialog.
			if (race != null)
			{
				for (int i = 0; i < race.Horses.Count; i++)
				{
					race.Horses[i].IsScratched = horsesListBox.GetItemChecked(i);
				}
			}
		}

		#region Designer generated code
		private void InitializeComponent()
		{
			this.promptLabel = new System.Windows.Forms.Label();
			this.horsesListBox = new System.Windows.Forms.CheckedListBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// promptLabel
			// 
			this.promptLabel.AutoSize = true;
			this.promptLabel.Location = new System.Drawing.Point(12, 9);
			this.promptLabel.Name = "promptLabel";
			this.promptLabel.Text = "Tick the horses that are scratched:";
			// 
			// horsesListBox
			// 
			this.horsesListBox.CheckOnClick = true;
			this.horsesListBox.Location = new System.Drawing.Point(12, 28);
			this.horsesListBox.Name = "horsesListBox";
			this.horsesListBox.Size = new System.Drawing.Size(280, 214);
			this.horsesListBox.TabIndex = 0;
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(136, 250);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(217, 250);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			// 
			// ScratchHorsesDialog
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(304, 285);
			this.Controls.Add(this.promptLabel);
			this.Controls.Add(this.horsesListBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ScratchHorsesDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Scratch Horses";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
