/*
 * Passes a line only when its position in its horse's PPLines list is below maxIndex, which keeps
 * each horse's leading lines.
 */
using System;
using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    public class BeforeIndexFilter : ILineFilter {
        private int maxIndex;

        public BeforeIndexFilter(int maxIndex) {
            this.maxIndex = maxIndex;
        }

        /// <summary>
        /// With maxIndex 3, the lines at positions 0, 1 and 2 pass and the line at position 3
        /// fails.
        /// </summary>
        public bool Test(PPLine line) {
            return (line.RaceHorse.PPLines.IndexOf(line) < maxIndex);
        }



        public string Name {
            get {
                return StringTable.GetString(42206);
            }
        }

        public string Category {
            get {
                return StringTable.GetString(13617);
            }
        }
    }

}
