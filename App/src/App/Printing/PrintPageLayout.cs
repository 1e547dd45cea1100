/*
 * Lays out and prints report pages in millimetres. PrintPageLayout stacks elements the way
 * StackLayout does, but measures them against the printable page width and zoom. Elements that
 * report a fixed size are scaled to that width. PrintZoom wraps a scale factor, and PrintJob
 * prints its page collection through a PrintDocument. Pages must be added to PrintJob.Pages before
 * Print is called. Print then starts the document, and each PrintPage event draws the next page
 * until the collection is exhausted.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

namespace App.Printing
{
    internal class PrintPageLayout : StackLayout
    {
        /// <summary>
        /// Holds ScreenDpi only until the constructor replaces it with the printable width in
        /// millimetres.
        /// </summary>
        private float pageWidth = PrintPage.ScreenDpi;
        private PrintZoom zoom = PrintZoom.Normal;

        public PrintPageLayout( 
            System.Drawing.Printing.PageSettings pageSettings, PrintZoom printZoom )
        {
            zoom = printZoom;

            // In landscape, the height of the printable area is taken as the width across the
            // page.
            pageWidth = pageSettings.Landscape ? 
                pageSettings.PrintableArea.Height : 
                pageSettings.PrintableArea.Width;

            // PrintableArea is in hundredths of an inch, so multiplying by 0.254 gives
            // millimetres. For example, 800 becomes 203.2 mm.
            pageWidth *= 0.254f;
        }

        /// <summary>
        /// Every child is drawn, whether visible or not. Before each child except the first, the
        /// origin moves down by ItemSpacing, and after it by the child's height. Positions
        /// therefore come from the accumulated transform, not from ItemBounds' Top.
        /// </summary>
        public override void Draw(
            PrintElement.PrintContext e)
        {
            for( int i = 0; i < Children.Count; ++i )
            {
                RectangleF rc = ItemBounds[i];

                if( i != 0 ) e.TranslateTransform( 0, ItemSpacing );

                PrintElement item = Children[i];
                item.Draw( e );

                // A nested StackLayout moves the origin itself while drawing its items, so it gets
                // no extra shift here.
                if( !(item is StackLayout ) ) e.TranslateTransform(0, rc.Height);
            } // for
        }

        protected override RectangleF GetNewItemBounds(
            PrintElement item)
        {
            // The measurer carries the page width and zoom, so items measure text against the real
            // page.
            PrintElement.TextMeasurer drawOptions = new PrintElement.TextMeasurer( pageWidth,zoom );
            SizeF thisSize = GetSize(drawOptions);
            // The flag is reset before each item is measured and read back afterwards. This lets
            // an item set it to ask for scaling.
            drawOptions.FixedSize = false;
            SizeF itemSize = item.GetSize(drawOptions);

            if( drawOptions.FixedSize )
            {
                // Fixed sizes are scaled by zoom × pageWidth / ScreenDpi. At zoom 1.2 and a width
                // of 203.2 mm, that is 243.84 / ScreenDpi.
                itemSize.Width = itemSize.Width * ( PrintZoom.ToFloat(zoom) * pageWidth / PrintPage.ScreenDpi);
                itemSize.Height = itemSize.Height * ( PrintZoom.ToFloat(zoom) * pageWidth / PrintPage.ScreenDpi );
            }

            float spacing = 0;
            if( ItemBounds.Count > 0 ) spacing = ItemSpacing;
            // The item is stacked at x 0, under the current content height, with spacing added
            // only when earlier items exist.
            return new RectangleF( 0, thisSize.Height + spacing, itemSize.Width, itemSize.Height );
        }
    }

    /// <summary>
    /// Holds a scale factor, read back only through ToFloat. The four presets range from 0.75 to
    /// 1.34. A default-constructed value has factor 0.
    /// </summary>
    public struct PrintZoom
    {
        private float factor;

        internal PrintZoom(float value)
        {
            factor = value;
        }

        public static PrintZoom Small = new PrintZoom(0.75f);
        public static PrintZoom Normal = new PrintZoom(1.0f);
        public static PrintZoom Large = new PrintZoom(1.2f);
        public static PrintZoom Largest = new PrintZoom(1.34f);

      public static float ToFloat(PrintZoom zoom) { return zoom.factor; }
    }

       /// <summary>
       /// Draws the pages in its collection, in order, onto the pages of one PrintDocument.
       /// </summary>
       internal class PrintJob : IDisposable
    {
        private PrintDocument printDocument;
        private int currentPage = 0;
        internal const float MillimetersPerInch = 25.4f;

        private float printableWidth;
        private PrintPageCollection pages = new PrintPageCollection();
        protected PrintZoom Zoom = PrintZoom.Normal;

        public PrintJob(PrintDocument printer, PrintZoom printZoom)
        {
            printDocument = printer;

            // Uses the same hundredths-of-an-inch to millimetre conversion and landscape rule as
            // PrintPageLayout.
            printableWidth = 0.254f * (printer.DefaultPageSettings.Landscape ? printer.DefaultPageSettings.PrintableArea.Height : printer.DefaultPageSettings.PrintableArea.Width );
            Zoom = printZoom;
        }

        internal float PrintableWidth { get { return printableWidth; } }
        internal PrintZoom ZoomFactor { get { return Zoom; } }

        public void Print()
        {
            // With no pages, nothing is started and no handler is attached.
            if (pages.Count > 0)
            {
                // Resetting here lets a second Print start again from the first page.
                currentPage = 0;
                // Attached for each Print and detached after the last page, so handlers do not
                // pile up; one left by a Print that failed is detached first.
                printDocument.PrintPage -= new PrintPageEventHandler(OnPrintPage);
                printDocument.PrintPage += new PrintPageEventHandler(OnPrintPage);
                printDocument.Print();
            }
        }

        internal PrintPageCollection Pages { get { return pages; } }
        internal PrintDocument Document { get { return printDocument; } }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            // Millimetre page units make the millimetre widths and the World-unit fonts map
            // directly onto the paper.
            e.Graphics.PageUnit = System.Drawing.GraphicsUnit.Millimeter;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            // The post-increment draws the current page and then advances, so the next event draws
            // the following page.
            pages[currentPage++].DrawPage (
                e.Graphics, printableWidth, Zoom);

            // With three pages, the events run with currentPage becoming 1, 2 and 3. Only the
            // third stops the job and removes the handler.
            e.HasMorePages = true;
            if (currentPage >= pages.Count )
            {
                e.HasMorePages = false;
                printDocument.PrintPage -= new PrintPageEventHandler(OnPrintPage);
            }
        }

        public void Dispose()
        {
            throw new Exception("The method or operation is not implemented.");
        }		

    }
}
