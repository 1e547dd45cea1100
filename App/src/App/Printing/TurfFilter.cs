using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    /// <summary>
    /// Keeps only past lines run on a turf course, main or inner.
    /// </summary>
    public class TurfFilter : ILineFilter {

        public TurfFilter() { }

        public bool Test(PPLine line) {
            return line.Surface.Code == "TM" || line.Surface.Code == "TI";
        }



        public string Name {
            get {
                return "Turf";
            }
        }

        public string Category {
            get {
                return StringTable.GetString(12312);
            }
        }
    }

}
