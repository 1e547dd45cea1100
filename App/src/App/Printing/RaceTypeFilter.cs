/*
 * Passes a line whose RaceType equals any of the types built from the names given at construction.
 */
using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    public class RaceTypeFilter : ILineFilter {
        /// <summary>
        /// Set only in a constructor; entry 0 supplies Name.
        /// </summary>
        private MIROLIX.Common.Types.RaceType[] raceTypes;

        public RaceTypeFilter(string raceType) {
            raceTypes = new MIROLIX.Common.Types.RaceType[] { new MIROLIX.Common.Types.RaceType(raceType) };
        }
        /// <summary>
        /// Each name becomes a RaceType at the same index, so the order of the names decides which
        /// one labels the filter.
        /// </summary>
        public RaceTypeFilter(string[] raceTypeNames) {
            raceTypes = new MIROLIX.Common.Types.RaceType[raceTypeNames.Length];
            for (int i = 0; i < raceTypeNames.Length; i++) {
                string s = raceTypeNames[i];
                raceTypes[i] = new MIROLIX.Common.Types.RaceType(s);
            }
        }

        public bool Test(MIROLIX.Common.Types.PPLine line) {
            // Stops at the first equal type, so duplicate names change nothing.
            foreach (MIROLIX.Common.Types.RaceType t in raceTypes) {
                if (t == line.RaceType)
                    return true;
            }
            return false;
        }



        public string Name {
            get {
                return raceTypes[0].GetDisplayName();
            }
        }

        public string Category {
            get {
                return StringTable.GetString(14727);
            }
        }
    }

}
