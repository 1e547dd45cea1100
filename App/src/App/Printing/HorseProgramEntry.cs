/*
 * Prints one horse's entry in a race program as a fixed-layout block. The constructor may prepare
 * a note about a trainer change. GetSize reports and caches the block's height. Draw then lays out
 * the header text, flags, career box and six smaller stats rows, calling DrawStats for each row
 * and DrawOdds for the odds. Most text is placed at named points from
 * HorseListView.WideSymbolPoints. A second set of coordinates applies when the context is a
 * ScaledPrintContext zoomed past PrintZoom.Normal. Draw uses the cached size for its scratch
 * cross, so it depends on GetSize having run first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using MIROLIX.Common.Types;

namespace App.Printing
{
	public class HorseProgramEntry : PrintElement
	{
		/// <summary>
		/// The horse this entry prints; it is protected so that overrides such as DrawOdds can read
		/// it.
		/// </summary>
		protected Horse RaceHorse;
        /// <summary>
        /// Empty means no note. GetSize adds height for the note only when this is non-empty, and
        /// Draw prints it only then.
        /// </summary>
        private string _scratchNote = string.Empty;
        /// <summary>
        /// The cached result of GetSize. SizeF.Empty marks it as not yet computed. Draw reuses it
        /// as the extent of the scratch cross.
        /// </summary>
        private SizeF _size = SizeF.Empty;

        /// <summary>
        /// Builds the trainer-change note from the first past-performance line only. If there are
        /// no lines, or the first is void, or its trainer matches the current one, the note stays
        /// empty.
        /// </summary>
        public HorseProgramEntry(Horse hor) 
		{
			RaceHorse = hor;
            if (RaceHorse.PPLines.Count > 0)
            {
                if (!RaceHorse.PPLines[0].IsVoid)
                {
                    if (Person.AreNotEqual(RaceHorse.PPLines[0].Trainer, RaceHorse.Trainer))
                    {
                        _scratchNote = string.Format(StringTable.GetString(51870), RaceHorse.PPLines[0].Trainer);
                    }
                }
            }
		}

        /// <summary>
        /// Draws one short stats row: its label, then starts, wins, places and shows as
        /// right-aligned numbers spaced `size` apart, plus earnings at normal zoom. index picks the
        /// row (y = 5 + index * 2.8, so 5, 7.8 and 10.6). wayMask picks the column: 0 adds `width`
        /// to every x offset and 1 removes it. Example at normal zoom with wayMask 0: the label x
        /// is 10.15 + 32.425 + 10.5 + 11.6 = 64.675, and shows sit at 42.575. With wayMask 1 they
        /// sit at 10.15.
        /// </summary>
        void DrawStats(HorseStats stats, PrintElement.PrintContext g, int index, int wayMask)
        {
            PrintElement.ScaledPrintContext document = g as PrintElement.ScaledPrintContext;
            float x = 1.15f;
            float size = 3.5f;
            float width = 23.425f;
            // In the zoomed layout, the gap between the numbers and the label is narrower in
            // column 0 (8) than in column 1 (11.6).
            float widthMean = wayMask == 0 ? 8f : 11.6f;
            // The wide-layout values apply both to a plain context and to a scaled one at or below
            // Normal zoom. Only zoom above Normal keeps the compact values set above.
            if (document == null || PrintZoom.ToFloat(document.PrintZoom) <= PrintZoom.ToFloat(PrintZoom.Normal))
            {
                x = 10.15f;
                size = 3.5f;
                width = 32.425f;
                widthMean = 11.6f;
            }

            PointF pnt = new PointF(x + width * (1 - wayMask) + 3f * size + widthMean, 5f + index * 2.8f);
            PointF pntETotals = new PointF(x + width * (1 - wayMask), 5f + index * 2.8f);
            PointF pntETotal = new PointF(x + width * (1 - wayMask) + size, 5f + index * 2.8f);
            PointF pntOffTotals = new PointF(x + width * (1 - wayMask) + 2f * size, 5f + index * 2.8f);
            PointF pntTotal = new PointF(x + width * (1 - wayMask) + 3f * size, 5f + index * 2.8f);

            g.DrawString(stats.StatsType, ReportFonts.TinyBoldFont, pnt, PrintElement.PrintContext.TextAlignment.Left, PrintElement.PrintContext.PageAlignment.TopRight);

            // When BreedingDataLocation is 1, the off-track breeding figure and the rating print
            // beside the stats row whose label matches the given string table entry, rather than
            // in the header. -1 means the value is absent.
            if (stats.StatsType == StringTable.GetString(35421) && HorseListView.DefaultSettings.BreedingDataLocation == 1 && RaceHorse.OffTrackBreeding != -1)
            {
                g.DrawString(string.Format(StringTable.GetString(51622), RaceHorse.OffTrackBreeding.ToString()), ReportFonts.TinyBoldFont);
            }
            else if (stats.StatsType == StringTable.GetString(35428) && HorseListView.DefaultSettings.BreedingDataLocation == 1 && (RaceHorse.Rating != -1))
            {
                g.DrawString(string.Format(StringTable.GetString(51622), RaceHorse.Rating.ToString()), ReportFonts.TinyBoldFont);
            }
            
            // The pnt* names do not match what each point holds. Starts goes to the largest offset
            // (+3 * size), then Win, Place, and Show at +0.
            g.DrawString(stats.Starts.ToString(), ReportFonts.TinyBoldFont, pntTotal, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
            g.DrawString(stats.Win.ToString(), ReportFonts.TinyBoldFont, pntOffTotals, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
            g.DrawString(stats.Place.ToString(), ReportFonts.TinyBoldFont, pntETotal, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
            g.DrawString(stats.Show.ToString(), ReportFonts.TinyBoldFont, pntETotals, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);

            // Earnings are left out of the compact zoomed layout, because no column is reserved
            // for them there.
            if (document == null || PrintZoom.ToFloat(document.PrintZoom) <= PrintZoom.ToFloat(PrintZoom.Normal))
            {
                PointF pntMean = new PointF(0.15f + width * (1 - wayMask), 5f + index * 2.8f);
                g.DrawString(stats.Earnings.ToString(), ReportFonts.TinyBoldFont, pntMean, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
            }
        }

        /// <summary>
        /// Draws the whole entry in a fixed order. Calls that pass no point seem to continue from
        /// the context's current position after the previous string, with IncrementPosition adding
        /// gaps. Moving or removing a call may therefore shift the text that follows it.
        /// </summary>
        public override void Draw(PrintElement.PrintContext g)
        {
            PrintElement.ScaledPrintContext document = g as PrintElement.ScaledPrintContext;
            // Contenders that are not scratched print in the normal text colour; the rest are
            // greyed. The same colour also drives the pen used for lines, boxes and the scratch
            // cross.
            System.Drawing.SolidBrush brush = (RaceHorse.IsContender && !RaceHorse.IsScratched ? SystemBrushes.WindowText : SystemBrushes.GrayText) as System.Drawing.SolidBrush;
            g.ForeColor = brush.Color;

            HorseListView.PointOffsetTable points = new HorseListView.PointOffsetTable(HorseListView.WideSymbolPoints, 0f);

            Pen pen = new Pen(brush, 0.05f);

            // The top rule is drawn with zoom suspended, and its length is computed from ScreenDpi
            // * zoom * WidthScale minus 0.15. It therefore spans the full scaled width rather than
            // being zoomed a second time.
            g.SuspendPrintZoom();
            g.DrawLine(pen, 0.5f, 0f, PrintPage.ScreenDpi * PrintZoom.ToFloat(g.PrintZoom) * g.WidthScale - 00.15f, 0f);

            g.ResumePrintZoom();

            g.DrawString(RaceHorse.ProgramNumber, ReportFonts.LargeRegularFont, points[StringTable.GetString(34562)], PrintElement.PrintContext.TextAlignment.Center);

            g.DrawString(RaceHorse.Name, ReportFonts.MediumBoldFont, points[StringTable.GetString(34502)]);

            g.DrawString(StringTable.GetString(51633) + RaceHorse.Jockey.MixedCase, ReportFonts.TinyRegularFont, points[StringTable.GetString(34526)]);

            DrawOdds(g);

            g.DrawString(string.Format(StringTable.GetString(51644), RaceHorse.PostPosition.ToString()), ReportFonts.MicroBoldFont, points[StringTable.GetString(34616)]);

            // With an owner name, overall stats and medication follow it on the same line. With no
            // name, a fixed string takes the owner's place.
            if (RaceHorse.Owner.RawName.Length > 0)
            {
                g.DrawString(RaceHorse.Owner.RawName, ReportFonts.SmallBoldFont, points[StringTable.GetString(15574)]);
                g.DrawString(RaceHorse.OverallStats.ToString(), ReportFonts.SmallBoldFont);
                g.IncrementPosition(.75f, 0f);
                g.DrawString(RaceHorse.Medication, ReportFonts.SmallBoldFont);
            }
            else
            {
                g.DrawString(StringTable.GetString(51661), ReportFonts.SmallBoldFont, points[StringTable.GetString(15574)]);
            }

            // Earnings are printed only when positive; zero leaves the slot blank.
            if (RaceHorse.Earnings.Amount > 0)
            {
                g.DrawString(RaceHorse.Earnings.ToString(), ReportFonts.SmallBoldFont, points[StringTable.GetString(34643)], PrintElement.PrintContext.TextAlignment.Right);
            }

            string breederStr = string.Format(StringTable.GetString(51678), RaceHorse.Color2, RaceHorse.Breed, RaceHorse.Age);
            g.DrawString(breederStr, ReportFonts.TinyBoldFont, points[StringTable.GetString(44919)]);

            // The birth month follows the colour, breed and age text only when it is not December.
            if (!RaceHorse.BirthMonth.Equals(Month.Dec))
            {
                g.DrawString(string.Format(StringTable.GetString(51703), RaceHorse.BirthMonth), ReportFonts.TinyBoldFont);
            }

            // BreedingDataLocation 0 puts breeding and rating in the header; 1 moves them into the
            // stats rows (see DrawStats).
            if (HorseListView.DefaultSettings.BreedingDataLocation == 0)
            {
                if (RaceHorse.OffTrackBreeding != -1)
                {
                    g.IncrementPosition(3f, 0f);
                    g.DrawString(string.Format(StringTable.GetString(51718), RaceHorse.OffTrackBreeding), ReportFonts.TinyBoldFont);
                }

                if (RaceHorse.Rating != -1)
                {
                    g.IncrementPosition(1.5f, 0f);
                    g.DrawString(string.Format(StringTable.GetString(51737), RaceHorse.Rating), ReportFonts.TinyBoldFont);
                }
            }

            g.DrawString(StringTable.GetString(51756), ReportFonts.TinyBoldFont, points[StringTable.GetString(50623)]);

            g.DrawString(RaceHorse.SireRecord.FormattedName, ReportFonts.TinyRegularFont, points[StringTable.GetString(34740)]);

            if (RaceHorse.SireRecord != null)
            {
                if (RaceHorse.SireRecord.Alias != null)
                {
                    g.DrawString(string.Format(StringTable.GetString(51767), RaceHorse.SireRecord.Alias.FormattedName), ReportFonts.TinyRegularFont);
                }
            }

            g.DrawString(StringTable.GetString(51780), ReportFonts.TinyBoldFont, points[StringTable.GetString(50644)]);

            g.DrawString(RaceHorse.DamRecord.FormattedName, ReportFonts.TinyRegularFont, points[StringTable.GetString(34749)]);

            if (RaceHorse.DamRecord != null)
            {
                if (RaceHorse.DamRecord.Name != null)
                {
                    g.DrawString(string.Format(StringTable.GetString(51767), RaceHorse.DamRecord.SireDetails.FormattedName), ReportFonts.TinyRegularFont);
                }
            }

            g.DrawString(StringTable.GetString(51789), ReportFonts.TinyBoldFont, points[StringTable.GetString(50663)]);

            g.DrawString(RaceHorse.Handler.MixedCase, ReportFonts.TinyRegularFont, points[StringTable.GetString(34756)]);

            if (RaceHorse.Equipment.Length > 0)
            {
                g.DrawString(string.Format(StringTable.GetString(51767), RaceHorse.Equipment), ReportFonts.TinyRegularFont);
            }

            g.DrawString(StringTable.GetString(51796), ReportFonts.TinyBoldFont, points[StringTable.GetString(50690)]);

            g.DrawString(RaceHorse.Trainer.MixedCase, ReportFonts.TinyBoldFont, points[StringTable.GetString(34511)]);

            // The trainer, recent stats and gear are chained, with gaps of 1 and 0.75 between
            // them.
            g.IncrementPosition(1f, 0f);
            g.DrawString(RaceHorse.RecentStats.ToString(), ReportFonts.TinyBoldFont);

            g.IncrementPosition(.75f, 0f);
            g.DrawString(RaceHorse.Gear, ReportFonts.TinyBoldFont);

            // Flags and handicap start near the top (0.6) once the zoom factor passes 1.21, and
            // lower (5.75) otherwise.
            float start = 5.75f;
            if (PrintZoom.ToFloat(g.PrintZoom) > 1.21f)
            {
                start = 0.6f;
            }
            PointF pnt = new PointF(73f, start);
            PointF pnt1 = new PointF(73.5f, start);
            PointF pntTitle = new PointF(77f, 1.75f);
            // With a scaled context zoomed past Normal, these anchors move left by about 21.6 and
            // the title rises to 1.25.
            if (document != null)
            {
                if (PrintZoom.ToFloat(document.PrintZoom) > PrintZoom.ToFloat(PrintZoom.Normal))
                {
                    pnt = new PointF(51.4f, start);
                    pnt1 = new PointF(51.9f, start);
                    pntTitle = new PointF(55.4f, 1.25f);
                }
            }

            // When the horse's indexer reports this boolean true, one marker string is drawn
            // inverted. A box is filled in the current text colour, and the marker is written over
            // it in the window colour. The remaining flags follow without the marker. ForeColor is
            // restored afterwards, so later text keeps the entry's colour.
            if ((bool)RaceHorse[StringTable.GetString(35446)])
            {
                Color colorBackground = g.ForeColor;
                SizeF size = g.MeasureString(StringTable.GetString(35398), ReportFonts.CompactBoldFont, PrintPage.ScreenDpi - pnt.X);
                SizeF size1 = g.MeasureString(RaceHorse.Flags, ReportFonts.CompactBoldFont, 100f);

                using (System.Drawing.SolidBrush brush1 = new System.Drawing.SolidBrush(colorBackground))
                {
                    g.FillRectangle(brush1, new System.Drawing.RectangleF(pnt.X + size1.Width + .2f, pnt.Y - .2f, size.Width - .2f, size.Height), PrintElement.PrintContext.PageAlignment.TopRight);
                }

                g.ForeColor = System.Drawing.SystemColors.Window;
                g.DrawString(StringTable.GetString(35398), ReportFonts.CompactBoldFont, new PointF(pnt.X + size1.Width - size.Width + .2f, pnt.Y), PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
                g.ForeColor = colorBackground;
                g.DrawString(RaceHorse.Flags.Replace(StringTable.GetString(35398), string.Empty), ReportFonts.CompactBoldFont, new PointF(pnt.X - .15f, pnt.Y), PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
            }
            else
            {
                g.DrawString(RaceHorse.Flags, ReportFonts.CompactBoldFont, pnt, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
            }

            // The handicap sits just right of the flags anchor (0.5 further), and the apprentice
            // value follows it after a 0.25 gap.
            g.DrawString(RaceHorse.Handicap.ToString(), ReportFonts.CompactBoldFont, pnt1, PrintElement.PrintContext.TextAlignment.Left, PrintElement.PrintContext.PageAlignment.TopRight);

            g.IncrementPosition(.25f, 0f);

            g.DrawString(RaceHorse.Apprentice.ToString(), ReportFonts.SmallBoldFont);

            // Status -1 and 1 each print their own label at the title point; any other code prints
            // nothing there.
            short val = RaceHorse.StatusCode;
            if (val == -1)
            {
                g.DrawString(StringTable.GetString(51803), ReportFonts.TinyBoldFont, pntTitle, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
            }
            else if (val == 1)
            {
                g.DrawString(StringTable.GetString(51828), ReportFonts.TinyBoldFont, pntTitle, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
            }

            // The career box is 64.85 wide and 4 high. The vertical separator starts at its
            // bottom, at 64.85 / 2 + 0.15 = 32.575, and runs 9 down, from y 4 to 13. That covers
            // the three stats rows at 5, 7.8 and 10.6 and splits them into two columns. The zoomed
            // layout uses 43.25 wide, with the separator at 23.575.
            RectangleF wayPointRect = new RectangleF(65f, 0f, 64.85f, 4f);
            PointF separatorTopPoint = new PointF(wayPointRect.Width / 2f + 0.15f, wayPointRect.Bottom);
            PointF pntRight = new PointF(49f, 1f);
            PointF pntRight2 = new PointF(35f, 1f);
            PointF pntRight3 = new PointF(30.5f, 1f);
            PointF pntRight4 = new PointF(27f, 1f);
            PointF pntRight5 = new PointF(23.5f, 1f);
            PointF pntRight6 = new PointF(1f, 1f);

            if (document != null)
            {
                if (PrintZoom.ToFloat(document.PrintZoom) > PrintZoom.ToFloat(PrintZoom.Normal))
                {
                    wayPointRect = new RectangleF(43.4f, 0f, 43.25f, 4f);
                    separatorTopPoint = new PointF(23.575f, wayPointRect.Bottom);
                    pntRight = new PointF(40f, 1f);
                    pntRight2 = new PointF(26f, 1f);
                    pntRight3 = new PointF(21.5f, 1f);
                    pntRight4 = new PointF(18f, 1f);
                    pntRight5 = new PointF(14.5f, 1f);
                }
            }

            HorseStats stats = RaceHorse.CareerStats;
            g.DrawRectangle(pen, wayPointRect, PrintElement.PrintContext.PageAlignment.TopRight);
            g.DrawLine(pen, separatorTopPoint.X, separatorTopPoint.Y, separatorTopPoint.X, separatorTopPoint.Y + 9f, PrintElement.PrintContext.PageAlignment.TopRight);

            g.DrawString(StringTable.GetString(51851), ReportFonts.TinyBoldFont, pntRight, PrintElement.PrintContext.TextAlignment.Left, PrintElement.PrintContext.PageAlignment.TopRight);
            g.DrawString(stats.Starts.ToString(), ReportFonts.TinyBoldFont, pntRight2, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);

            // A career win count of zero prints a fixed string in place of the digit.
            if (stats.Win == 0)
            {
                g.DrawString(StringTable.GetString(39544), ReportFonts.TinyBoldFont, pntRight3, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
            }
            else
            {
                g.DrawString(stats.Win.ToString(), ReportFonts.TinyBoldFont, pntRight3, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
            }

            g.DrawString(stats.Place.ToString(), ReportFonts.TinyBoldFont, pntRight4, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
            g.DrawString(stats.Show.ToString(), ReportFonts.TinyBoldFont, pntRight5, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);
            g.DrawString(stats.Earnings.ToString(), ReportFonts.TinyBoldFont, pntRight6, PrintElement.PrintContext.TextAlignment.Right, PrintElement.PrintContext.PageAlignment.TopRight);

            // Current, prior and track stats fill rows 0 to 2 of one column (wayMask 0). Distance,
            // surface and class fill rows 0 to 2 of the other (wayMask 1).
            DrawStats(RaceHorse.CurrentStats, g, 0, 0);
            DrawStats(RaceHorse.PriorStats, g, 1, 0);
            DrawStats(RaceHorse.TrackStats, g, 2, 0);
            DrawStats(RaceHorse.DistanceStats, g, 0, 1);
            DrawStats(RaceHorse.SurfaceStats, g, 1, 1);
            DrawStats(RaceHorse.ClassStats, g, 2, 1);

            // Scratched horses are crossed out corner to corner over _size. Those lines have real
            // extent only if GetSize has already filled the cache.
            if (RaceHorse.IsScratched)
            {
                g.DrawLine(pen, 0f, 0f, _size.Width, _size.Height);
                g.DrawLine(pen, 0f, _size.Height, _size.Width, 0f);
            }

            // The trainer-change note prints at the same anchor whose Y GetSize uses as the base
            // height, so it lands in the extra height reserved for it.
            if (_scratchNote.Length > 0)
            {
                g.DrawString(_scratchNote, ReportFonts.MicroRegularFont, points[StringTable.GetString(50887)]);
            }

            pen.Dispose();
        }

        /// <summary>
        /// Prints the odds centred at their named point. Nothing is printed when the ShowMLOdds
        /// setting is off or the odds convert to zero or less. It is virtual so a derived entry can
        /// replace how odds are shown.
        /// </summary>
        protected virtual void DrawOdds(PrintElement.PrintContext g)
        {
            if (HorseListView.DefaultSettings.ShowMLOdds)
            {
                if (Odds.ToDecimal(RaceHorse.Odds) > 0)
                {
                    HorseListView.PointOffsetTable points = new HorseListView.PointOffsetTable(HorseListView.WideSymbolPoints, 0f);
                    g.DrawString(RaceHorse.Odds.ToDisplayString(), ReportFonts.CompactBoldFont, points[StringTable.GetString(34672)], PrintElement.PrintContext.TextAlignment.Center);
                }
            }
        }

        /// <summary>
        /// Returns the cached size after the first call, so later measurers never change it. The
        /// first call uses ScreenDpi as the width and the Y of the note anchor as the height. It
        /// then adds the note's measured height when a note exists.
        /// </summary>
        public override SizeF GetSize(PrintElement.TextMeasurer g)
        {
            if (_size != SizeF.Empty)
            {
                return _size;
            }

            PointF pntFirst = HorseListView.WideSymbolPoints[StringTable.GetString(50887)];
            _size = new SizeF(PrintPage.ScreenDpi, pntFirst.Y);

            if (_scratchNote.Length > 0)
            {
                _size.Height += g.MeasureString(_scratchNote, ReportFonts.MicroRegularFont).Height;
            }

            return _size;
        }
    }
}
