using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    /// <summary>
    /// Keeps only past lines run on a synthetic surface: Polytrack, or a track while it was synthetic.
    /// </summary>
    public class AllWeatherFilter : ILineFilter {

        public AllWeatherFilter() { }

        public bool Test(PPLine line) {
            return line.Surface.IsPolytrack || line.Track.IsSynthetic((System.DateTime)line.Date);
        }



        public string Name {
            get {
                return "All Weather";
            }
        }

        public string Category {
            get {
                return StringTable.GetString(12312);
            }
        }
    }

}
