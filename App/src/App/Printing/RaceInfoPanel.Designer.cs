namespace App.Printing
{
    public class RaceInfoPanel: System.Windows.Forms.UserControl
    {
        private MIROLIX.Common.Types.Race race;

        private Basket basket;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.TableLayoutPanel layoutTrackProgram;

        private System.Windows.Forms.Label labelTrackNameRaceNumber;

        private System.Windows.Forms.Label labelRaceDate;

        private System.Windows.Forms.Label labelTime;

        private System.Windows.Forms.Label labelTimeSeriesNoRaceType;

        private System.Windows.Forms.Label labelEntriesOutToday;

        private System.Windows.Forms.Label labelSeriesPurseTrackCondition;

        public RaceInfoPanel()
        {
            InitializeComponent();
        }

        public Basket Basket
        {
            get => basket;
            set
            {
                if (value != basket)
                {
                    if (basket != null)
                        basket.Changed -= basket_Changed;
                    basket = value;
                    if (basket != null)
                        basket.Changed += basket_Changed;
                }
            }
        }

        public MIROLIX.Common.Types.Race Race
        {
            get => race;
            set
            {
                race = value;
                if (race == null)
                {
                    var trackLabel = labelTrackNameRaceNumber;
                    var timeSeriesLabel = labelTimeSeriesNoRaceType;
                    var entriesLabel = labelEntriesOutToday;
                    var dateLabel = labelRaceDate;
                    labelSeriesPurseTrackCondition.Visible = labelTime.Visible = false;
                    dateLabel.Visible = entriesLabel.Visible = timeSeriesLabel.Visible = trackLabel.Visible = false;
                    return;
                }

                labelTrackNameRaceNumber.Text = string.Format("Track: {0}\nRace #: {1}", race.Track.FullName, race.RaceNumber);
                labelTimeSeriesNoRaceType.Text = string.Format("Time: {0}\nRace Type: {1}", race.RaceDistance.ToString(), race.Surface.ToString());
                labelRaceDate.Text = ((System.DateTime)race.Date).Date.ToString("d");
                if (!race.Kind.IsStakes && !race.Kind.Handicap)
                {
                    labelSeriesPurseTrackCondition.Text = string.Format("{0}\nPurse: {1}K", race.Weather, (race.Purse.Amount + 500) / 1000);
                }
                else
                {
                    labelSeriesPurseTrackCondition.Text = race.Weather;
                }

                labelTime.Text = race.Date.GetMachineDate().ToShortTimeString();
                labelTime.Visible = labelSeriesPurseTrackCondition.Visible = labelRaceDate.Visible = labelTimeSeriesNoRaceType.Visible = labelTrackNameRaceNumber.Visible = true;
                labelEntriesOutToday.Visible = basket.Count > 0;
            }
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            if (race != null)
            {
                var font = new System.Drawing.Font("Tahoma", 10f);
                try
                {
                    var size = System.Windows.Forms.TextRenderer.MeasureText(race.Restrictions.ToString(), font);
                    var point = new System.Drawing.Point(labelSeriesPurseTrackCondition.Left - size.Width + 6, labelSeriesPurseTrackCondition.Top);
                    System.Windows.Forms.TextRenderer.DrawText(e.Graphics, race.Restrictions.ToString(), font, point, ForeColor);
                }
                finally
                {
                    font?.Dispose();
                }
            }
        }

        protected override void OnPaintBackground(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        private void basket_Changed(object sender, System.EventArgs e)
        {
            labelEntriesOutToday.Visible = basket.Count > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            layoutTrackProgram = new System.Windows.Forms.TableLayoutPanel();
            labelTrackNameRaceNumber = new System.Windows.Forms.Label();
            labelRaceDate = new System.Windows.Forms.Label();
            labelTime = new System.Windows.Forms.Label();
            labelTimeSeriesNoRaceType = new System.Windows.Forms.Label();
            labelEntriesOutToday = new System.Windows.Forms.Label();
            labelSeriesPurseTrackCondition = new System.Windows.Forms.Label();
            layoutTrackProgram.SuspendLayout();
            SuspendLayout();
            layoutTrackProgram.BackColor = System.Drawing.Color.Transparent;
            layoutTrackProgram.ColumnCount = 3;
            layoutTrackProgram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            layoutTrackProgram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 145.0F));
            layoutTrackProgram.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            layoutTrackProgram.Controls.Add(labelTrackNameRaceNumber, 0, 0);
            layoutTrackProgram.Controls.Add(labelRaceDate, 1, 0);
            layoutTrackProgram.Controls.Add(labelTime, 2, 0);
            layoutTrackProgram.Controls.Add(labelTimeSeriesNoRaceType, 0, 1);
            layoutTrackProgram.Controls.Add(labelEntriesOutToday, 1, 1);
            layoutTrackProgram.Controls.Add(labelSeriesPurseTrackCondition, 2, 1);
            layoutTrackProgram.Dock = System.Windows.Forms.DockStyle.Fill;
            layoutTrackProgram.Location = new System.Drawing.Point(1, 0);
            layoutTrackProgram.Name = "layoutTrackProgram";
            layoutTrackProgram.RowCount = 2;
            layoutTrackProgram.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            layoutTrackProgram.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50.0F));
            layoutTrackProgram.Size = new System.Drawing.Size(307, 36);
            layoutTrackProgram.TabIndex = 0;
            labelTrackNameRaceNumber.AutoSize = true;
            labelTrackNameRaceNumber.Dock = System.Windows.Forms.DockStyle.Left;
            labelTrackNameRaceNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelTrackNameRaceNumber.Location = new System.Drawing.Point(3, 0);
            labelTrackNameRaceNumber.Name = "labelTrackNameRaceNumber";
            labelTrackNameRaceNumber.Size = new System.Drawing.Size(41, 18);
            labelTrackNameRaceNumber.TabIndex = 0;
            labelTrackNameRaceNumber.Text = "label2";
            labelTrackNameRaceNumber.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelTrackNameRaceNumber.Visible = false;
            labelRaceDate.AutoSize = true;
            labelRaceDate.Dock = System.Windows.Forms.DockStyle.Fill;
            labelRaceDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelRaceDate.Location = new System.Drawing.Point(84, 0);
            labelRaceDate.Name = "labelRaceDate";
            labelRaceDate.Size = new System.Drawing.Size(139, 18);
            labelRaceDate.TabIndex = 1;
            labelRaceDate.Text = "label1";
            labelRaceDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelRaceDate.Visible = false;
            labelTime.AutoSize = true;
            labelTime.Dock = System.Windows.Forms.DockStyle.Right;
            labelTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelTime.Location = new System.Drawing.Point(263, 0);
            labelTime.Name = "labelTime";
            labelTime.Size = new System.Drawing.Size(41, 18);
            labelTime.TabIndex = 2;
            labelTime.Text = "label3";
            labelTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            labelTime.Visible = false;
            labelTimeSeriesNoRaceType.AutoSize = true;
            labelTimeSeriesNoRaceType.Dock = System.Windows.Forms.DockStyle.Left;
            labelTimeSeriesNoRaceType.Location = new System.Drawing.Point(3, 18);
            labelTimeSeriesNoRaceType.Name = "labelTimeSeriesNoRaceType";
            labelTimeSeriesNoRaceType.Size = new System.Drawing.Size(35, 18);
            labelTimeSeriesNoRaceType.TabIndex = 3;
            labelTimeSeriesNoRaceType.Text = "label1";
            labelTimeSeriesNoRaceType.Visible = false;
            labelEntriesOutToday.AutoSize = true;
            labelEntriesOutToday.Dock = System.Windows.Forms.DockStyle.Fill;
            labelEntriesOutToday.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            labelEntriesOutToday.ForeColor = System.Drawing.Color.Red;
            labelEntriesOutToday.Location = new System.Drawing.Point(84, 18);
            labelEntriesOutToday.Name = "labelEntriesOutToday";
            labelEntriesOutToday.Size = new System.Drawing.Size(139, 18);
            labelEntriesOutToday.TabIndex = 4;
            labelEntriesOutToday.Text = "#;9(*l)0-;srx^nhbx{myz~";
            labelEntriesOutToday.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            labelEntriesOutToday.Visible = false;
            labelSeriesPurseTrackCondition.AutoSize = true;
            labelSeriesPurseTrackCondition.Dock = System.Windows.Forms.DockStyle.Right;
            labelSeriesPurseTrackCondition.Location = new System.Drawing.Point(269, 18);
            labelSeriesPurseTrackCondition.Name = "labelSeriesPurseTrackCondition";
            labelSeriesPurseTrackCondition.Size = new System.Drawing.Size(35, 18);
            labelSeriesPurseTrackCondition.TabIndex = 5;
            labelSeriesPurseTrackCondition.Text = "label2";
            labelSeriesPurseTrackCondition.Visible = false;
            AutoScaleDimensions = new System.Drawing.SizeF(6.0F, 13.0F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(layoutTrackProgram);
            Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = "layoutTrackProgram";
            Padding = new System.Windows.Forms.Padding(1, 0, 7, 0);
            Size = new System.Drawing.Size(315, 36);
            layoutTrackProgram.ResumeLayout(false);
            layoutTrackProgram.PerformLayout();
            ResumeLayout(false);
        }
    }
}
