/*
 * Passes a line when the horse finished first through third, or was beaten by a small margin: at
 * most 2 adjusted lengths in a sprint and 3 otherwise.
 */
using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    public class PlacedNearFilter : ILineFilter {

        public PlacedNearFilter() { }

        public bool Test(MIROLIX.Common.Types.PPLine line) {
            // A zero finish position fails at once, before the placing or the margin is checked.
            if (line.FinishPosition.IsZero)
                return false;
            if (MIROLIX.Common.Types.Position.ToInt32(line.FinishPosition) >= 1 &&
                MIROLIX.Common.Types.Position.ToInt32(line.FinishPosition) <= 3
                )
                return true;
            // && binds before ||, so a non-sprint lost by 2.5 lengths passes while a sprint lost
            // by 2.5 lengths fails.
            if (line.RaceDistance.IsSprint &&
                MIROLIX.Common.Types.BeatenLengths.ToDecimal(line.FinishBeatenLengthsAdjusted) <= 2
                ||
                !line.RaceDistance.IsSprint &&
                MIROLIX.Common.Types.BeatenLengths.ToDecimal(line.FinishBeatenLengthsAdjusted) <= 3
                )
                return true;
            return false;
        }



        public string Name {
            get {
                return StringTable.GetString(14445);
            }
        }

        public string Category {
            get {
                return StringTable.GetString(14445);
            }
        }
    }

}
