using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    /// <summary>
    /// Keeps only past lines run on dirt, the inner dirt, off-turf and Polytrack courses included.
    /// </summary>
    public class DirtFilter : ILineFilter {

        public DirtFilter() { }

        public bool Test(PPLine line) {
            return line.Surface.IsDirt;
        }



        public string Name {
            get {
                return "Dirt";
            }
        }

        public string Category {
            get {
                return StringTable.GetString(12312);
            }
        }
    }

}
