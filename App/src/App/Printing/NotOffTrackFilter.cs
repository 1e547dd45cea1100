/*
 * Passes only lines whose TrackCondition is not off-track; OffTrackFilter tests the opposite
 * condition and uses the same Category string, so the two sit in one group.
 */
using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    public class NotOffTrackFilter : ILineFilter {

        public NotOffTrackFilter() { }

        public bool Test(PPLine line) {
            return !line.TrackCondition.IsOffTrack;
        }



        public string Name {
            get {
                return StringTable.GetString(42125);
            }
        }

        public string Category {
            get {
                return StringTable.GetString(12667);
            }
        }
    }

}
