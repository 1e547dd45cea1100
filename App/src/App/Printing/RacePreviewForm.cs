/*
 * Shows a race drawn by RaceSheet on the form's surface, with the form's height sized to the
 * race's horse count. Assigning a different Race rebuilds the sheet through UpdateLayout, and
 * OnPaint then draws it in millimetre page units. Closing and Escape both hide the form rather
 * than dispose it, so the same instance can be shown again.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MIROLIX.Common;
using MIROLIX.Common.Types;

namespace App.Printing
{
    /// <summary>
    /// provides view for breakpoint
    /// </summary>
    public class RacePreviewForm : Form
    {
        Race _ptRace = null;
        RaceSheet _prevRacePrinter;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// constructor
        /// </summary>
        public RacePreviewForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// this gets set once we know the breakpoint of current race.
        /// </summary>
        public Race Race
        {
            get { return _ptRace; }
            set
            {
                // The check is by reference, so assigning the same Race object again does not
                // rebuild the sheet; call UpdateLayout directly to pick up changes made inside
                // that object.
                if (!ReferenceEquals(_ptRace, value))
                {
                    _ptRace = value;
                    UpdateLayout();
                }
            }
        }

        /// <summary>
        /// reset previous race printer from scratch
        /// </summary>
        public void UpdateLayout()
        {
            if (_ptRace == null)
            {
                _prevRacePrinter = null;
                // With no race, the form drops back to its base client height of 146 pixels and
                // OnPaint clears the surface.
                this.ClientSize = new Size(ClientSize.Width, 146);
            }
            else
            {
                _prevRacePrinter = new RaceSheet(_ptRace);
                // determine size of images
                PointF[] mirolix = { new PointF(0, 4f) };
                Graphics gfx = this.CreateGraphics();
                gfx.PageUnit = GraphicsUnit.Millimeter;
                gfx.TransformPoints(System.Drawing.Drawing2D.CoordinateSpace.Device, System.Drawing.Drawing2D.CoordinateSpace.Page, mirolix);
                gfx.Dispose();
                this.ClientSize = new Size(ClientSize.Width, 146
                    + (int)((mirolix[0].Y) * (_prevRacePrinter.HorseCount - 3)));
            }
            this.Refresh();
        }

        /// <summary>
        /// paint method
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics gfx = e.Graphics;
            gfx.PageUnit = GraphicsUnit.Millimeter;
            if (_prevRacePrinter == null)
            {
                e.Graphics.FillRectangle(SystemBrushes.Window, this.ClientRectangle);
            }
            else
            {
                // Because PageUnit is millimetres, this shifts the drawing 1 mm right and 2 mm
                // down from the client origin.
                e.Graphics.TranslateTransform(1f, 2f);
                PrintElement.PrintContext printJobData = new PrintElement.PrintContext(e.Graphics, false);
                _prevRacePrinter.Draw(printJobData);
            }

        }

        /// <summary>
        /// catch closing
        /// </summary>
        private void RacePreviewForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close keeps the form and its sheet alive for reuse; only hiding
            // happens.
            e.Cancel = true;
            this.Hide();
        }

        /// <summary>
        /// keydown event
        /// </summary>
        private void RacePreviewForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Hide();
            }
        }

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

        public static SizeF PreviewSize = new SizeF(189, 42);
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // RacePreviewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(777, 171);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BreakpointView";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Previous Race Preview";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RacePreviewForm_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RacePreviewForm_KeyDown);
            this.ResumeLayout(false);
        }
    }
}
