using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    /// <summary>
    /// Keeps only past lines run on a fast track, grouped with the off-track filters.
    /// </summary>
    public class FastTrackFilter : ILineFilter {

        public FastTrackFilter() { }

        public bool Test(PPLine line) {
            return line.TrackCondition.Code == "ft" || line.TrackCondition.Code == "fst";
        }



        public string Name {
            get {
                return "Fast Track";
            }
        }

        public string Category {
            get {
                return StringTable.GetString(12667);
            }
        }
    }

}
