using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace App.Printing
{
	public class SplashForm : System.Windows.Forms.Form
	{
		// Class members.
		private System.Threading.Thread _splashThread;

		// Designer code.
		private System.ComponentModel.IContainer components;

		#region Constructor
		/// <summary>
		/// Creates an instance of the SplashForm class.
		/// </summary>
		public SplashForm()
		{
			// Call the designer initialization routines.
			InitializeComponent();

			// Create a thread to run the splash form.
			_splashThread = new Thread(new ThreadStart(this.runSplashThread));
		}
		#endregion

		#region EventHandlers
		/// <summary>
		/// The thread is started when the form loads. It can be started only once, so the form
		/// cannot be loaded a second time.
		/// </summary>
		private void SplashForm_Load(object sender, System.EventArgs e)
		{
			_splashThread.Start();
		}
		#endregion

		#region Methods
		/// <summary>
		/// This thread only sleeps for 2.5 seconds. Callers can join LoadingThread to keep the
		/// splash visible for at least that long.
		/// </summary>
		private void runSplashThread()
		{
			Thread.Sleep(2500);
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns the splash thread used internally.
		/// </summary>
		public System.Threading.Thread LoadingThread
		{
			get {return _splashThread;}
		}
		#endregion

		#region Drawing
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			// The form has no border style, so a one-pixel grey frame is drawn here. The -1
			// offsets keep the right and bottom lines inside the client area. For example, a form
			// 740 pixels wide draws its right edge at x = 739.
			base.OnPaintBackground (e);
			// Set up the border pen to draw with.
			using (Pen borderPen = new Pen(Color.FromArgb(102, 102, 102)))
			{
				// Paint the background.
				e.Graphics.DrawLine(borderPen, 0, 0, this.Width - 1, 0);
				e.Graphics.DrawLine(borderPen, 0, 0, 0, this.Height - 1);
				e.Graphics.DrawLine(borderPen, 0, this.Height - 1, this.Width - 1, this.Height - 1);
				e.Graphics.DrawLine(borderPen, this.Width - 1, 0, this.Width - 1, this.Height - 1);
			}
		}
		#endregion

		#region Designer Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SplashForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = global::MIROLIX.ElteBex.Properties.Resources.priteren_daily2;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.ClientSize = new System.Drawing.Size(740, 546);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SplashForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashForm";
			this.Load += new System.EventHandler(this.SplashForm_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
