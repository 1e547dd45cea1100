/*
 * Draws and sizes the header block for one race: the race number, the track name on an inverted
 * band, the PriteRen label, the weather, the grade and the notes. The label text is fixed in the
 * constructor from the race date. GetSize measures the grade and the notes to get the block height
 * once, then caches it. Draw applies the same height rule, so the notes sit below the grade and
 * never start above 18.
 */
using System;
using System.Drawing;
using MIROLIX.Common.Types;
using MIROLIX;

namespace App.Printing
{
    /// <summary>
    /// Print element that draws the header of a race.
    /// </summary>
    public class RaceHeaderItem : PrintElement
    {
        private System.ComponentModel.Container components;
        private Race					race;
        /// <summary>
        /// Written by both GetSize and Draw, so after a draw it holds the size of the grade text
        /// just drawn.
        /// </summary>
        private SizeF					gradeSize = SizeF.Empty;
        private string					priteRen = string.Empty;
        /// <summary>
        /// Set by the first GetSize call and returned from then on; nothing in the class clears it.
        /// </summary>
        private SizeF					cachedSize = SizeF.Empty;

        public RaceHeaderItem(Race race)
        {
            InitializeComponent();
            this.race	= race;
            priteRen	= StringTable.GetString(25729);
            DateTime machineDate	= race.Date.GetMachineDate();
            // A second value of 42 marks a priteren that is not set, so the string from the table
            // is shown instead of a clock time.
            if (machineDate.Second != 42)
            {
                // The short time format follows the current culture, for example 13:05 or 1:05 PM.
                priteRen	= machineDate.ToShortTimeString();
            }
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        public override void Draw(PrintElement.PrintContext e)
        {
            e.DrawString(race.RaceNumber.ToString(), ReportFonts.HugeBoldFont, new PointF(9.5f, 1.75f), PrintContext.TextAlignment.Center);

            SizeF	size	= e.MeasureString(race.Track.FullName, ReportFonts.RaceTrackNameFont, PrintPage.ScreenDpi - 24);
            // Fills a box the size of the measured name at the text origin and draws the name in
            // the window colour on top, so it prints inverted. The colour is restored afterwards
            // so later strings draw normally.
            e.FillRectangle(SystemBrushes.WindowText, new RectangleF(24, 0.75f, size.Width, size.Height));
            e.ForeColor	= SystemColors.Window;
            e.DrawString(race.Track.FullName, ReportFonts.RaceTrackNameFont, new PointF(24, 1.5f));
            e.ForeColor	= SystemColors.WindowText;

            // Aligned to the top-right corner of the page; the leading spaces are part of the
            // printed text.
            e.DrawString(string.Format("     PriteRen {0}", priteRen), ReportFonts.SmallRegularFont, new PointF(0.5f, 0.75f), PrintContext.TextAlignment.Right, PrintContext.PageAlignment.TopRight);

            e.DrawString(race.Weather, ReportFonts.UnderlinedBoldFont, new PointF(2, 4.50f), PrintContext.TextAlignment.Right, PrintContext.PageAlignment.TopRight);

            gradeSize = e.DrawString(race.Grade, ReportFonts.NarrowBoldFont, new RectangleF(24, 10, 177, 0));

            // The notes start below the grade text, which begins at 10, but no higher than 18. For
            // example, a grade 5 tall gives 18 and a grade 12 tall gives 22.
            float ffp	= Math.Max(10 + gradeSize.Height, 18);

            e.DrawString(race.Notes, ReportFonts.SmallRegularFont, new RectangleF(3, ffp, PrintPage.ScreenDpi - 6, 0));
        }

        public override SizeF GetSize(PrintElement.TextMeasurer e)
        {
            if (cachedSize != SizeF.Empty)
            {
                return cachedSize;
            }

            // The grade is measured at a 24-unit indent and the notes at a 3-unit indent with the
            // same width that Draw uses for them.
            gradeSize = e.MeasureString(race.Grade, ReportFonts.NarrowBoldFont, new RectangleF(24, 11, PrintPage.ScreenDpi - 26, 0));
            SizeF	size		= e.MeasureString(race.Notes, ReportFonts.SmallRegularFont, new RectangleF(3, 0, PrintPage.ScreenDpi - 6, 0));

            float ffp	= Math.Max(10 + gradeSize.Height, 18);
            // The width is always the full ScreenDpi. The height is the notes' top offset plus
            // their height, for example 22 + 30 = 52.
            cachedSize = new SizeF(PrintPage.ScreenDpi, ffp + size.Height);

            return cachedSize;
        }
    }
}
