/*
 * Passes only lines the horse won at the same distance as the race it is now entered in; any other
 * finish position fails before the distance is compared.
 */
using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    public class WinnerSameDistanceFilter : ILineFilter {

        public WinnerSameDistanceFilter() { }

        public bool Test(PPLine line) {
            Race r = line.RaceHorse.Race;
            // A second-place finish fails even at the same distance.
            if (Position.ToInt32(line.FinishPosition) == 1)
                return Distance.AreEqual(line.RaceDistance, r.RaceDistance);
            return false;
        }



        public string Name {
            get {
                return StringTable.GetString(42231);
            }
        }

        public string Category {
            get {
                return StringTable.GetString(14445);
            }
        }
    }

}
