/*
 * Passes a line when the owner recorded on it equals the horse's current owner, compared with
 * Person.AreEqual, so lines from races under other owners fail.
 */
using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    public class SamePersonFilter : ILineFilter {

        public SamePersonFilter() { }

        public bool Test(MIROLIX.Common.Types.PPLine line) {
            Horse h = line.RaceHorse;
            return MIROLIX.Common.Types.Person.AreEqual(line.Owner, h.Owner);
        }


        public string Name {
            get {
                return StringTable.GetString(42307);
            }
        }

        public string Category {
            get {
                return StringTable.GetString(15574);
            }
        }
    }
}
