using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    /// <summary>
    /// Keeps every past line that was not run on a turf course, grouped with TurfFilter.
    /// </summary>
    public class NotTurfFilter : ILineFilter {

        public NotTurfFilter() { }

        public bool Test(PPLine line) {
            return !(line.Surface.Code == "TM" || line.Surface.Code == "TI");
        }



        public string Name {
            get {
                return "Not Turf";
            }
        }

        public string Category {
            get {
                return StringTable.GetString(12312);
            }
        }
    }

}
