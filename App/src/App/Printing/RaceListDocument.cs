using System.Drawing.Printing;
using MIROLIX.Common.Types;
using System.Windows.Forms;

namespace App.Printing
{
    /// <summary>
    /// This class prints the race cards of a list of races
    /// </summary>
    class RaceListDocument : PrintJob
    {
        /// <summary>
        /// Inits a race list printout
        /// </summary>
        /// <param name="races">Races to be printed</param>
        /// <param name="doc">Document to print to</param>
        /// <param name="newBoxBetweenTracks">true if we should start a new page when it changes tracks</param>
        public RaceListDocument(RaceCollection races, PrintDocument doc, bool newBoxBetweenTracks)
            : base(doc, PrintZoom.Normal)
        {
            Track track = null;
            PrintPage box = new PrintPage(Document.DefaultPageSettings, ZoomFactor);
            box.VerticalSpacing = 3f;
            // With no races no page is added, so the printout has zero pages rather than one empty
            // page.
            if (races.Count > 0)
                Pages.AddPage(box);

            foreach (Race r in races)
            {
                RaceCard drawable = new RaceCard(r);
                PrintElement.TextMeasurer zs = new PrintElement.TextMeasurer(PrintableWidth, ZoomFactor);
                drawable.ShowTrackInfo =
                    drawable.ShowEntries = true;
                // A new page starts when the card does not fit, or when tracks change and the
                // option is on; track is null only before the first card, so the first card never
                // forces a break.
                if (!box.ItemFits(drawable)
                    || (newBoxBetweenTracks && track != null && r.Track != track))
                {
                    box = new PrintPage(Document.DefaultPageSettings, ZoomFactor);
                    box.VerticalSpacing = 3f;
                    Pages.AddPage(box);
                }
                box.AddPrintableItem(drawable);
                // Remembered after adding so the next card compares against the track of the card
                // just placed.
                track = r.Track;
            }
        }
    }

}
