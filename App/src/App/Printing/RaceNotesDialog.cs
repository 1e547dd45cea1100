/*
 * Lets the user edit a race's free-text notes, which are kept in the race's Title, and each
 * horse's Remarks in a grid. Assigning CurrentRace first writes the textbox back to the previous
 * race and then refills the textbox and grid from the new one. Edits in the grid's notes column go
 * straight to the matching horse, found by row index. SaveNotes runs again when the form closes,
 * whether by the OK button, Escape or the window, so the textbox text reaches the current race.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace App.Printing
{
    public class RaceNotesDialog : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox notesEditTB;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cancelBTN;
        private System.Windows.Forms.DataGridView horsesDGV;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn pgmNumColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn horseNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn notesColumn;

        public RaceNotesDialog()
        {
            InitializeComponent();

        }

        private MIROLIX.Common.Types.Race race;

        public MIROLIX.Common.Types.Race CurrentRace
        {
            get { return race;  }
            set
            {
                // Reassigning the same race does nothing, so unsaved textbox edits are not
                // reloaded over. A different race first gets the old race's text saved into its
                // Title, and only then is the form loaded from the new race.
                if (value != race)
                {
                    SaveNotes();
                    race = value;
                    LoadRace();

                }

            }
        }

        private void LoadRace()
        {
            // Clearing first means a null race leaves an empty grid and textbox.
            horsesDGV.Rows.Clear();
            notesEditTB.Text = string.Empty;

            if (race != null)
            {
                notesEditTB.Text =
                race.Title;

                foreach (MIROLIX.Common.Types.Horse h in race.Horses)
                {
                    // Adds one row per horse in race.Horses order, with scratched horses included,
                    // so grid row N matches race.Horses[N]. The cell-change handler depends on
                    // this one-to-one mapping.
                    horsesDGV.Rows.Add(new object[]
                    {
                        h.ProgramNumber,
                        h.Name,
                        h.Remarks
                    });

                }

            }
        }

        //--------------------------------------------------------------------
        private class HorseBindingList :
            BindingList<HorseRow>
        {
            public HorseBindingList(MIROLIX.Common.Types.Race race)
            {
                foreach (MIROLIX.Common.Types.Horse horse in 
                         race.Horses)
                    if (!horse.IsScratched)
                        this.Items.Add(new HorseRow(horse));

            }
        }

        // Because if we just bind to the race horse objects
        // we can't manage a better name property
        private class HorseRow
        {
            private MIROLIX.Common.Types.Horse horse;

            public HorseRow(MIROLIX.Common.Types.Horse h)
            {
                horse = h;

            }
            public string Name
            {
                get { return horse.Name; }
            }
            public string Notes
            {
                get { return horse.Remarks; }
                set { horse.Remarks = value; }
            }
        }

        //--------------------------------------------------------------------
        private void RaceNotesDialog_FormClosing(object sender, 
                                                 System.Windows.Forms.FormClosingEventArgs e)
        {
            SaveNotes();

        }

        //--------------------------------------------------------------------
        private void RaceNotesDialog_KeyDown(object sender, 
                                             System.Windows.Forms.KeyEventArgs e)
        {
            // This handler sees Escape even when a child control has focus because KeyPreview is
            // set on the form.
            if (e.KeyCode == Keys.Escape)
                Close();

        }

        //--------------------------------------------------------------------
        private void cancelBTN_Click(object sender, System.EventArgs e)
        {
            // Close raises FormClosing, whose handler saves the notes.
            Close();

        }

        // We fire this before we save the file and before we 
        // close the window. This makes it easier to grab the
        // notes from the notebook.
        public void SaveNotes()
        {
            // With no race assigned, the textbox text is dropped.
            if (race != null)
            {
                race.Title = notesEditTB.Text;

            }
        }

        //--------------------------------------------------------------------
        private void horsesDGV_CellValueChanged(object sender, 
                                                DataGridViewCellEventArgs e)

        {
            // Only the third column, the notes, is written back to the race.
            if (e.ColumnIndex == 2)
            {
                // A negative row index means the header row, not a horse, so it is skipped.
                if (e.RowIndex >= 0)
                {
                    object o = horsesDGV.Rows[e.RowIndex].Cells[2].Value;
                    // A null cell value is stored as an empty string, and other text is trimmed,
                    // so " fast " becomes "fast".
                    string s = string.Empty;
                    if (o != null)
                        s = o.ToString().Trim();

                    // Relies on LoadRace having added rows in the same order as race.Horses, with
                    // no filtering.
                    race.Horses[e.RowIndex].Remarks = s;

                }
            }
        }

        //--------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only on an explicit Dispose, not during
            // finalization.
            if (disposing)
                if (components != null)
                    components.Dispose();
            
            base.Dispose(disposing);

        }

        //--------------------------------------------------------------------
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager  resources =
            new System.ComponentModel.ComponentResourceManager(typeof(RaceNotesDialog));
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            notesEditTB = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            cancelBTN = new System.Windows.Forms.Button();
            horsesDGV = new System.Windows.Forms.DataGridView();
            pgmNumColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            horseNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            notesColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            label2 = new System.Windows.Forms.Label();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(horsesDGV)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            splitContainer1.Location = new System.Drawing.Point(0, 0);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            splitContainer1.Panel1.Controls.Add(this.notesEditTB);
            splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            splitContainer1.Panel2.Controls.Add(this.cancelBTN);
            splitContainer1.Panel2.Controls.Add(this.horsesDGV);
            splitContainer1.Panel2.Controls.Add(this.label2);
            splitContainer1.Size = new System.Drawing.Size(632, 446);
            splitContainer1.SplitterDistance = 134;
            splitContainer1.TabIndex = 0;
            splitContainer1.TabStop = false;
            // 
            // notesEditTB
            // 
            notesEditTB.AcceptsReturn = true;
            notesEditTB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            notesEditTB.Location = new System.Drawing.Point(15, 25);
            notesEditTB.Multiline = true;
            notesEditTB.Name = "notesEditTB";
            notesEditTB.Size = new System.Drawing.Size(605, 96);
            notesEditTB.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(67, 13);
            label1.TabIndex = 0;
            label1.Text = "Daily Notes:";
            // 
            // cancelBTN
            // 
            cancelBTN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            cancelBTN.DialogResult = System.Windows.Forms.DialogResult.OK;
            cancelBTN.Location = new System.Drawing.Point(545, 273);
            cancelBTN.Name = "cancelBTN";
            cancelBTN.Size = new System.Drawing.Size(75, 23);
            cancelBTN.TabIndex = 2;
            cancelBTN.Text = "OK";
            cancelBTN.UseVisualStyleBackColor = true;
            cancelBTN.Click += new System.EventHandler(cancelBTN_Click);
            // 
            // horsesDGV
            // 
            horsesDGV.AllowUserToAddRows = false;
            horsesDGV.AllowUserToDeleteRows = false;
            horsesDGV.AllowUserToResizeRows = false;
            horsesDGV.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            horsesDGV.BackgroundColor = System.Drawing.SystemColors.ButtonFace;
            horsesDGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            horsesDGV.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            pgmNumColumn,
            horseNameColumn,
            notesColumn});
            horsesDGV.Location = new System.Drawing.Point(12, 25);
            horsesDGV.Name = "horsesDGV";
            horsesDGV.RowHeadersVisible = false;
            horsesDGV.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            horsesDGV.Size = new System.Drawing.Size(608, 242);
            horsesDGV.TabIndex = 1;
            horsesDGV.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(horsesDGV_CellValueChanged);
            // 
            // pgmNumColumn
            // 
            pgmNumColumn.HeaderText = "#";
            pgmNumColumn.Name = "pgmNumColumn";
            pgmNumColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            pgmNumColumn.Width = 25;
            // 
            // horseNameColumn
            // 
            horseNameColumn.DataPropertyName = "Name";
            horseNameColumn.HeaderText = "Name";
            horseNameColumn.Name = "horseNameColumn";
            horseNameColumn.ReadOnly = true;
            horseNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // notesColumn
            // 
            notesColumn.DataPropertyName = "Notes";
            notesColumn.HeaderText = "Notes";
            notesColumn.Name = "notesColumn";
            notesColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            notesColumn.Width = 480;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(12, 9);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(69, 13);
            label2.TabIndex = 0;
            label2.Text = "Horse Notes:";
            // 
            // NotesNotebook
            // 
            this.AcceptButton = cancelBTN;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(632, 446);
            this.Controls.Add(splitContainer1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            KeyPreview = true;
            this.Name = "NotesNotebook";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PriteRen - Edit Handicapper Class Horse Comments";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(RaceNotesDialog_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(RaceNotesDialog_KeyDown);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.Panel2.PerformLayout();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(horsesDGV)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
