/*
 * Passes lines run no more than the given number of days before the horse's current race date.
 */
using System;
using System.Text;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;

namespace App.Printing {
    public class RecentDateFilter : ILineFilter {
        private int days;


        public RecentDateFilter(int days) {
            this.days = days;
        }

        public bool Test(PPLine line) {

            DateTime dt2 = (DateTime)line.RaceHorse.Race.Date;
            DateTime dt1 = (DateTime)line.Date;
            // With days 30, a line run 30 days before the race passes because >= is inclusive, and
            // a line run 31 days before fails.
            return dt1.AddDays(days) >= dt2;
        }


        public string Name {
            get {
                return StringTable.GetString(42183);
            }
        }

        public string Category {
            get {
                return StringTable.GetString(13617);
            }
        }
    }

}
