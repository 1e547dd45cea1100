/*
 * Negates the all-weather test (Polytrack, or a track that is synthetic on the line's date). It
 * shares that filter's category, so a Basket holds at most one of the two.
 */
using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    /// <summary>
    /// Keeps every past line that AllWeatherFilter drops.
    /// </summary>
    public class NotAllWeatherFilter : ILineFilter {

        public NotAllWeatherFilter() { }

        public bool Test(PPLine line) {
            return !(line.Surface.IsPolytrack || line.Track.IsSynthetic((System.DateTime)line.Date));
        }



        public string Name {
            get {
                return "Not All Weather";
            }
        }

        public string Category {
            get {
                return StringTable.GetString(12312);
            }
        }
    }

}
