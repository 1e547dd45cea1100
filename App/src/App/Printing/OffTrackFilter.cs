/*
 * Passes only lines whose TrackCondition reports off-track, which is the opposite of
 * NotOffTrackFilter; the two share a Category string.
 */
using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    public class OffTrackFilter : ILineFilter {

        public OffTrackFilter() { }

        public bool Test(PPLine line) {
            return line.TrackCondition.IsOffTrack;
        }



        public string Name {
            get {
                return StringTable.GetString(42154);
            }
        }

        public string Category {
            get {
                return StringTable.GetString(12667);
            }
        }
    }

}
