using System;
using System.Drawing;
using System.Windows.Forms;

namespace App.Printing
{
	/// <summary>
	/// Basic splash form providing textual updates of what's happening at bootup.
	/// </summary>
	internal class ProgressForm : System.Windows.Forms.Form, IOrderedItem
	{
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Creates a new ProgressForm.
		/// </summary>
		public ProgressForm()
		{
			InitializeComponent();
		}

		private void ProgressForm_Activated(object sender, EventArgs e)
		{
			// Attempt to reduce caption lag
			Application.DoEvents();
		}

		#region IOrderedItem Members

		/// <summary>
		/// Sets the progress to zero and then hides the splash screen.
		/// </summary>
		public void Reorder()
		{
			// The bar is reset before hiding, so the next time the form is shown it starts from an
			// empty bar.
			this.progressBar.Value = 0;
			this.Hide();
		}

		/// <summary>
		/// Sets the maximum step count for the progress bar
		/// </summary>
		public int SortKey
		{
			get { return this.progressBar.Maximum; }
			set
			{
				this.progressBar.Maximum = value;
				// The form is shown only for a positive maximum. Setting zero or less leaves its
				// visibility unchanged.
				if (value > 0)
					this.Show();
			}
		}

		/// <summary>
		/// Gets or sets the current step for the progress bar.
		/// </summary>
		public int GroupKey
		{
			get
			{
				return this.progressBar.Value;
			}
			set
			{
                // Set SortKey first. ProgressBar throws ArgumentOutOfRangeException for a value
                // outside 0..Maximum.
                this.progressBar.Value = value;
                // Zero shows "Starting..." instead of a percentage. Otherwise the step is scaled
                // by SortKey: step 3 of 12 reads "25%".
                if (value == 0)
                { this.progressLabel.Text = "Starting..."; }
                else
                { this.progressLabel.Text = $"{(value * 100f) / SortKey}%"; }
				// Refresh repaints at once, so the label updates while the UI thread stays busy
				// with startup work.
				this.Refresh();
			}
		}

		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		private ProgressBar progressBar;
		private Label progressLabel;
		public Label TitleLabel;
		private void InitializeComponent()
		{
			this.TitleLabel = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.progressLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// TitleLabel
			// 
			this.TitleLabel.AutoSize = true;
			this.TitleLabel.Location = new System.Drawing.Point(12, 9);
			this.TitleLabel.Name = "lblBootMessage";
			this.TitleLabel.Size = new System.Drawing.Size(59, 13);
			this.TitleLabel.TabIndex = 0;
			this.TitleLabel.Text = "Starting...";
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(15, 25);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(306, 23);
			this.progressBar.TabIndex = 1;
			// 
			// progressLabel
			// 
			this.progressLabel.AutoSize = true;
			this.progressLabel.Location = new System.Drawing.Point(149, 65);
			this.progressLabel.Name = "progressLabel";
			this.progressLabel.Size = new System.Drawing.Size(27, 13);
			this.progressLabel.TabIndex = 2;
			this.progressLabel.Text = "0%";
			this.progressLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// ProgressForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(333, 103);
			this.ControlBox = false;
			this.Controls.Add(this.progressLabel);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.TitleLabel);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Activated += new System.EventHandler(this.ProgressForm_Activated);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
