/*
 * Prints a single string-table entry in the race track name font. GetSize measures that same
 * string and font with TextRenderer, not with the measurer it is passed.
 */
using MIROLIX.Common;
using MIROLIX.Common.Types;
using System.IO.IsolatedStorage;
using System.Drawing;
using System.Windows.Forms;

namespace App.Printing
{
	public class RaceTrackNameElement : PrintElement
	{
		public RaceTrackNameElement()
		{
		}

		public override System.Drawing.SizeF GetSize(PrintElement.TextMeasurer e) {
			Size sz = TextRenderer.MeasureText(StringTable.Get(52400), ReportFonts.RaceTrackNameFont);

			return new SizeF(sz.Width, sz.Height);

		}

		public override void Draw(PrintElement.PrintContext e) {
			e.DrawString(StringTable.Get(52400), ReportFonts.RaceTrackNameFont);
		}
	}
}
