/*
 * Passes only lines run on a Polytrack surface, as reported by the line's Surface, and shares its
 * Category string with NotDirtFilter so both group together.
 */
using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    public class PolytrackFilter : ILineFilter {

        public PolytrackFilter() { }

        public bool Test(PPLine line) {
            return line.Surface.IsPolytrack;
        }



        public string Name {
            get {
                return StringTable.GetString(42061);
            }
        }

        public string Category {
            get {
                return StringTable.GetString(12312);
            }
        }
    }

}
