/*
 * Builds the printed race sheet as a flat list of pages, one group of pages per race. LoadRaces
 * clears the pages and calls BuildPages for each race; BuildPages fills pages with the race header
 * row, horse rows, an optional summary and an optional race card, opening a new page whenever the
 * next item does not fit. Every page gets its own header and footer element, and LoadRaces numbers
 * the header elements afterwards, because a race's page count is known only once all its pages are
 * built. The Show flags are read only while BuildPages runs, so changing them after construction
 * affects nothing until LoadRaces is called again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Text;
using MIROLIX.Common.Types;
using System.Windows.Forms;

namespace App.Printing
{
    /// <summary>
    /// This class is used to print a race sheet for each of the given races
    /// </summary>
    class RaceSheetDocument : PrintJob
    {
        #region Printable Item Classes
        /// <summary>
        /// Page header element: draws the race date, the page-within-race counter and, on
        /// continuation pages, the track, race and restriction lines.
        /// </summary>
        private class RaceHeaderItem : PrintElement
        {
            private MIROLIX.Common.Types.Race race;
            private int pageNumber = 1, pageCount = 1;
            public RaceHeaderItem(Race race)
            { this.race = race; }

            public static SizeF ItemSize = new SizeF(PrintPage.ScreenDpi, 3f);
            public override SizeF GetSize(TextMeasurer e)
            {
                // Draw suspends the print zoom, so the layout height is divided by zoom times
                // width scale to keep the drawn height fixed; e.g. zoom 1.5 and scale 1 reserve 3
                // / 1.5 = 2 units.
                return new SizeF(ItemSize.Width, ItemSize.Height / (PrintZoom.ToFloat(e.PrintZoom) * e.WidthScale));
            }

            /// <summary>
            /// Gets or sets the page number within the race
            /// </summary>
            public int PageNumber
            {
                get { return pageNumber; }
                set { pageNumber = value; }
            }
            /// <summary>
            /// Gets or sets the total pages of the race
            /// </summary>
            public int PageCount
            {
                get { return pageCount; }
                set { pageCount = value; }
            }

            public override void Draw(PrintContext e)
            {
                e.SuspendPrintZoom();
                // The separating line is drawn only on the first page of a race.
                if (pageNumber == 1)
                {
                    using (Pen p = new Pen(SystemBrushes.WindowText, 0.05f))
                        e.DrawLine(p, 0.5f, ItemSize.Height, ItemSize.Width * e.WidthScale - 0.5f, ItemSize.Height);
                }

                // Each line is filled into a string table format looked up by id.
                string raceDate = string.Format(StringTable.GetString(53116), (DateTime)race.Date);
                string raceNumber = string.Format(StringTable.GetString(26374), race.RaceDistance.ToString(), race.Surface.ToString());
                string theRest = string.Format(StringTable.GetString(26345), race.Track.FullName, race.RaceNumber);
                string raceType = string.Format(StringTable.GetString(53163), new AgeRestrictions(AgeRestrictions.FromLimits(race.AgeLimits)).ToString(), race.Restrictions.ToString(), race.Weather);

                // Shows this page's position within the race, using the numbers LoadRaces
                // assigned.
                string virtualRaces = string.Format(StringTable.GetString(53184), pageNumber, pageCount);

                PointF middle = new PointF(ItemSize.Width * e.WidthScale / 2, 0.5f);
                SizeF fullSize = e.MeasureString(theRest, ReportFonts.MicroBoldSecondFont);
                // The left and right anchors sit 20 units outside the measured title, so the
                // right-aligned text ends before it and the left-aligned text starts after it.
                PointF left = new PointF(middle.X - fullSize.Width / 2 - 20, 0.5f);
                PointF right = new PointF(middle.X + fullSize.Width / 2 + 20, 0.5f);
                e.DrawString(raceDate, ReportFonts.FinePrintFont, new PointF(2, 0.5f));
                // The race details are repeated only on continuation pages.
                if (pageNumber >= 2)
                {
                    e.DrawString(raceNumber, ReportFonts.FinePrintFont, left, PrintContext.TextAlignment.Right);
                    e.DrawString(theRest, ReportFonts.MicroBoldSecondFont, middle, PrintContext.TextAlignment.Center);
                    e.DrawString(raceType, ReportFonts.FinePrintFont, right, PrintContext.TextAlignment.Left);
                }
                SizeF size = e.MeasureString(virtualRaces, ReportFonts.FinePrintFont);
                // Right-aligned so the text ends 2 units before the scaled right edge.
                e.DrawString(virtualRaces, ReportFonts.FinePrintFont, new PointF(ItemSize.Width * e.WidthScale - 2, 0.5f), PrintContext.TextAlignment.Right);
                e.ResumePrintZoom();

            }
        }
        /// <summary>
        /// Page footer element: draws the race year centred across the scaled width, sized the same
        /// way as the header.
        /// </summary>
        private class YearHeaderItem : PrintElement
        {
            private MIROLIX.Common.Types.Race race;
            public YearHeaderItem(Race race)
            { this.race = race; }

            public static SizeF ItemSize = new SizeF(PrintPage.ScreenDpi, 3f);
            public override SizeF GetSize(TextMeasurer e)
            {
                return new SizeF(ItemSize.Width, ItemSize.Height / (PrintZoom.ToFloat(e.PrintZoom) * e.WidthScale));
            }

            public override void Draw(PrintContext e)
            {
                e.SuspendPrintZoom();
                string year = string.Format(StringTable.GetString(53209), ((DateTime)race.Date).Year);
                e.DrawString(year, ReportFonts.FinePrintFont, new PointF(ItemSize.Width * e.WidthScale / 2, 0), PrintContext.TextAlignment.Center);

                e.ResumePrintZoom();
            }
        }
        #endregion

        private RowBuilder rowBuilder;
        private Basket basket;
        /// <summary>
        /// Horses are shown by default; the summary and race detail are off unless set.
        /// </summary>
        private bool showHorses = true, showRaceDetail, showSummary;
        /// <summary>
        /// Inits a race sheet printout
        /// </summary>
        /// <param name="races">The races to print</param>
        /// <param name="doc">The document to print from</param>
        /// <param name="info">The builder that creates the rows</param>
        /// <param name="ideaManager">The basket handed to the horse rows</param>
        /// <param name="zoom">The print zoom</param>
        public RaceSheetDocument(RaceCollection races, PrintDocument doc, RowBuilder info, Basket ideaManager, PrintZoom zoom)
            : base(doc, zoom)
        {
            rowBuilder = info;
            basket = ideaManager;
            LoadRaces(races);
        }
        public void LoadRaces(RaceCollection races)
        {
            // Clearing first means a second call replaces the earlier pages instead of appending
            // to them.
            Pages.Clear();

            foreach (Race r in races)
            {
                PrintPage[] raceHeaders = BuildPages(r);
                Pages.AddPages(raceHeaders);
                int i = 1;
                // Numbering runs after all pages of the race exist; a race spanning 3 pages gets 1
                // of 3, 2 of 3 and 3 of 3. The cast holds because BuildPages sets a RaceHeaderItem
                // on every page it makes.
                foreach (PrintPage hr in raceHeaders)
                {
                    RaceHeaderItem hr2 = hr.Header as RaceHeaderItem;
                    hr2.PageNumber = i++;
                    hr2.PageCount = raceHeaders.Length;
                }
            }
        }
        /// <summary>
        /// Gets or sets whether to print everyone or not
        /// </summary>
        public bool ShowHorses
        {
            get { return showHorses; }
            set { showHorses = value; }
        }
        /// <summary>
        /// Gets or sets whether to print the race card after the horses
        /// </summary>
        public bool ShowRaceDetail
        {
            get { return showRaceDetail; }
            set { showRaceDetail = value; }
        }
        /// <summary>
        /// Gets or sets whether or not to print the race sheet row
        /// </summary>
        public bool ShowSummary
        {
            get { return showSummary; }
            set { showSummary = value; }
        }

        /// <summary>
        /// Returns at least one page, even for a race with no printable horses, because the first
        /// page and the race header row are added before any horse is checked.
        /// </summary>
        private PrintPage[] BuildPages(Race race)
        {
            List<PrintPage> pages = new List<PrintPage>();
            PrintPage box = new PrintPage(Document.DefaultPageSettings, ZoomFactor);
            box.Header = new RaceHeaderItem(race);
            box.Footer = new YearHeaderItem(race);
            box.VerticalSpacing = 0f;
            pages.Add(box);
            // Fully qualified because inside this class the bare name would resolve to the nested
            // private header element.
            global::App.Printing.RaceHeaderItem rc = rowBuilder.CreateRaceHeader(race);
            box.AddPrintableItem(rc);

            foreach (Horse h in race.Horses)
            {
                // Scratched horses are never printed, even when ShowHorses is true.
                if (h.IsScratched)
                    continue;
                // Non-contenders are printed only when ShowHorses is set.
                if (h.IsContender || ShowHorses)
                {
                    // Higher zoom gives fewer columns per horse row: zoom 1.5 gives 4, zoom 1.1
                    // gives 5, and zoom 1.0 keeps 6.
                    int columns = 6;
                    if (PrintZoom.ToFloat(Zoom) > 1.25f)
                        columns = 4;
                    else if (PrintZoom.ToFloat(Zoom) > 1.01f)
                        columns = 5;
                    HorseListView horseRow = rowBuilder.BuildHorseList(h, basket, columns);
                    // A horse row that does not fit starts a new page with fresh header and footer
                    // elements, so each page can carry its own page number.
                    if (!box.ItemFits(horseRow))
                    {
                        box = new PrintPage(Document.DefaultPageSettings, ZoomFactor);
                        box.VerticalSpacing = 0f;
                        box.Header = new RaceHeaderItem(race);
                        box.Footer = new YearHeaderItem(race);
                        pages.Add(box);
                    }
                    box.AddPrintableItem(horseRow);
                }
            }

            // The summary follows the last horse, on a new page only if it does not fit.
            if (ShowSummary)
            {
                RaceSheet infieldRow = new RaceSheet(race);
                if (!box.ItemFits(infieldRow))
                {
                    box = new PrintPage(Document.DefaultPageSettings, ZoomFactor);
                    box.VerticalSpacing = 0f;
                    box.Header = new RaceHeaderItem(race);
                    box.Footer = new YearHeaderItem(race);
                    pages.Add(box);
                }
                box.AddPrintableItem(infieldRow);
            }

            if (ShowRaceDetail)
            {
                RaceCard drawable = new RaceCard(race);
                if (!drawable.FitsOnOnePage)
                {
                    if (!box.ItemFits(drawable))
                    {
                        box = new PrintPage(Document.DefaultPageSettings, ZoomFactor);
                        box.VerticalSpacing = 0f;
                        box.Header = new RaceHeaderItem(race);
                        box.Footer = new YearHeaderItem(race);
                        pages.Add(box);
                    }
                    box.AddPrintableItem(drawable);
                }
            }
            // Pages are returned in print order, so the index of each page matches the page number
            // LoadRaces gives it.
            return pages.ToArray();
        }
    }

}
