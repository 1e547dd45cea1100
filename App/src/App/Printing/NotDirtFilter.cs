/*
 * Passes only lines whose Surface is not dirt, and shares its Category string with
 * PolytrackFilter, so the two surface filters group together.
 */
using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    public class NotDirtFilter : ILineFilter {

        public NotDirtFilter() { }

        public bool Test(PPLine line) {
            return !line.Surface.IsDirt;
        }



        public string Name {
            get {
                return StringTable.GetString(42106);
            }
        }

        public string Category {
            get {
                return StringTable.GetString(12312);
            }
        }
    }

}
