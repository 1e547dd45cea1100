/*
 * Holds the result of a hit test and keeps one shared set of report fonts. StackLayout.HitTest
 * fills a HitTestResult with the item found at a point, its index, the point in that item's own
 * coordinates and the point as given. ReportFonts builds all fifteen fonts once, in its static
 * constructor, and hands out the same instances through static properties.
 */
using System.Text;
using System.Drawing;

namespace App.Printing
{
    // HitTest information
    public class HitTestResult
    {
        /// <summary>
        /// The element of the tested layout whose vertical span contains the point.
        /// </summary>
        public PrintElement HitItem;
        /// <summary>
        /// When HitItem is itself a StackLayout, this is the element hit inside it. It stays null
        /// for other items, or when the nested test finds nothing. Only one level of nesting is
        /// recorded.
        /// </summary>
        public PrintElement ChildItem;
        /// <summary>
        /// Defaults to -1, but the only constructor always overwrites it with the index in the
        /// layout's lists.
        /// </summary>
        public int ItemIndex = -1;
        /// <summary>
        /// Y is measured from the top of HitItem's bounds. X is passed through unchanged, because
        /// hit testing is vertical only.
        /// </summary>
        public PointF LocalPoint = PointF.Empty;
        public PointF AbsolutePoint = PointF.Empty;

        public HitTestResult( PrintElement hitItem, int itemIndex, PrintElement childItem, 
            float localX, float localY, float absoluteX, float absoluteY)
        {
            HitItem = hitItem;
            ItemIndex = itemIndex;
            ChildItem = childItem;
            LocalPoint = new PointF( localX, localY );
            AbsolutePoint = new PointF( absoluteX, absoluteY );
        }
    }

     /// <summary>
     /// Each font uses the family name that StringTable.GetString returns for one fixed id, and its
     /// size is given in GraphicsUnit.World. The text therefore scales with the page unit of the
     /// Graphics it is drawn on; PrintJob sets that unit to millimetres.
     /// </summary>
     internal class ReportFonts
    {
        /// <summary>
        /// The fields are static, so every user of the class shares the same Font objects.
        /// </summary>
        static Font mediumBoldFont = null;
        static Font largeRegularFont = null;
        static Font smallBoldFont = null;
        static Font compactBoldFont = null;
        static Font tinyRegularFont = null;
        static Font tinyBoldFont = null;
        static Font microRegularFont = null;
        static Font microBoldFont = null;
        static Font hugeBoldFont = null;
        static Font raceTrackNameFont = null;
        static Font narrowBoldFont = null;
        static Font underlinedBoldFont = null;
        static Font smallRegularFont = null;
        static Font finePrintFont = null;
        static Font microBoldSecondFont = null;

        /// <summary>
        /// The runtime runs this once, before the first static property is read. A failure here,
        /// such as a bad family name, makes every later access to the class throw.
        /// </summary>
        static ReportFonts()
        {
            // Create the fonts
            mediumBoldFont = new Font(StringTable.GetString(26437), 5.116f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            largeRegularFont = new Font(StringTable.GetString(26437), 7.056f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            smallBoldFont = new Font(StringTable.GetString(26437), 3.087f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            compactBoldFont = new Font(StringTable.GetString(26437), 3.528f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            tinyRegularFont = new Font(StringTable.GetString(26437), 2.469f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            tinyBoldFont = new Font(StringTable.GetString(26437), 2.469f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            microRegularFont = new Font(StringTable.GetString(26437), 2.822f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            microBoldFont = new Font(StringTable.GetString(26437), 2.822f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            hugeBoldFont = new Font(StringTable.GetString(26437), 18.344f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            raceTrackNameFont = new Font(StringTable.GetString(26437), 6.702f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            narrowBoldFont = new Font(StringTable.GetString(26437), 3.351f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            underlinedBoldFont = new Font(StringTable.GetString(26437), 4.674f, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.World);
            smallRegularFont = new Font(StringTable.GetString(26437), 3.175f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            finePrintFont = new Font(StringTable.GetString(26437), 2.646f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            // This is built with the same arguments as microBoldFont, but it is a separate Font
            // object.
            microBoldSecondFont = new Font(StringTable.GetString(26437), 2.822f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
        }

        /// <summary>
        /// Creates nothing; all fonts are reached through the static properties.
        /// </summary>
        public ReportFonts()
        {
        }

        /// <summary>
        /// Each getter returns the shared instance. Because every caller receives the same object,
        /// disposing one here would break all other users.
        /// </summary>
        public static Font MediumBoldFont { get { return mediumBoldFont; } }
        public static Font LargeRegularFont { get { return largeRegularFont; } }
        public static Font SmallBoldFont { get { return smallBoldFont; } }
        public static Font CompactBoldFont { get { return compactBoldFont; } }
        public static Font TinyRegularFont { get { return tinyRegularFont; } }
        public static Font TinyBoldFont { get { return tinyBoldFont; } }
        public static Font MicroRegularFont { get { return microRegularFont; } }
        public static Font MicroBoldFont { get { return microBoldFont; } }
        public static Font HugeBoldFont { get { return hugeBoldFont; } }
        public static Font RaceTrackNameFont { get { return raceTrackNameFont; } }
        public static Font NarrowBoldFont { get { return narrowBoldFont; } }
        public static Font UnderlinedBoldFont { get { return underlinedBoldFont; } }
        public static Font SmallRegularFont { get { return smallRegularFont; } }
        public static Font FinePrintFont { get { return finePrintFont; } }
        public static Font MicroBoldSecondFont { get { return microBoldSecondFont; } }
    }
}
