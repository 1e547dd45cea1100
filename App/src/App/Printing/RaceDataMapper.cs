/*
 * Converts raw race-record fields into typed values for printing: a track surface, a set of
 * age-restriction flags and an expanded surface string. The three static methods share no state
 * and may be called in any order. Each one works by comparing its inputs against entries fetched
 * from StringTable, so its results depend on those entries.
 */
using System;
using MIROLIX.Common.Types;

namespace App.Printing
{
    public class RaceDataMapper
    {
        /// <summary>
        /// The off-turf field of a race on the main dirt course.
        /// </summary>
        public const string DIRT = "D";

        /// <summary>
        /// A non-negative ptdCourseType is used directly unless offTurf equals the 0x8A43 entry.
        /// Otherwise a course string is picked by the precedence below, and the later checks
        /// override the earlier ones.
        /// </summary>
        public static TrackSurface GetTrackSurface(Track track, DateTime date, string inner, string turf, string offTurf, int ptdCourseType)
        {
            if (offTurf != StringTable.Get(0x8A43) && ptdCourseType >= 0)
                return new TrackSurface(ptdCourseType);

            string mainCourse = StringTable.Get(0x9D51);

            // This value survives only when neither turf nor inner equals the 0x8A43 entry,
            // because both of those branches reassign mainCourse.
            if (offTurf == StringTable.Get(0x8A43))
                mainCourse = StringTable.Get(0x9D5D);
            if (turf == StringTable.Get(0x8A43))
            {
                mainCourse = inner == StringTable.Get(0x8A43) ?
                    StringTable.Get(0x9D5A) : StringTable.Get(0x9D54);
            }
            else
            {
                if (inner == StringTable.Get(0x8A43))
                    mainCourse = StringTable.Get(0x9D57);
                else
                {
                    if (offTurf != StringTable.Get(0x8A43))
                    {
                        // Reached only when none of offTurf, turf or inner matches the entry, and
                        // the result depends on the race date.
                        if (track.IsSynthetic(date))
                            mainCourse = StringTable.Get(0x9A7B);
                    }
                }
            }

            return new TrackSurface(mainCourse);
        }

        public static AgeRestrictions ParseAgeRestrictions(string sPTDAge)
        {
            // A null input throws here, and an empty string throws at the index below. For
            // example, "3" followed by the 0xC311 entry gives ThreeYearOlds | AndUp.
            Ages eAgeRestriction = sPTDAge.IndexOf(StringTable.Get(0xC311)) == -1 ?

                 0 : Ages.AndUp;
            // Any other leading character adds no age flag, leaving only AndUp or no flags at all.
            switch (sPTDAge[0])
            {
                case '2':
                    eAgeRestriction |= Ages.TwoYearOlds;
                    break;

                case '3':
                    eAgeRestriction |= Ages.ThreeYearOlds;
                    break;

                case '4':
                    eAgeRestriction |= Ages.FourYearOlds;
                    break;

                case '5':
                    eAgeRestriction |= Ages.FiveYearOlds;
                    break;
            }
            return new AgeRestrictions(eAgeRestriction);
        }

        public static string ExpandSurfaceCode(string sPTDSurface)
        {
            // Comparisons are ordinal string equality and the first match wins; an unmatched code
            // returns this empty string.
            string surface = string.Empty;

            if (sPTDSurface == StringTable.Get(0x3E6D))
                surface = StringTable.Get(0x1CEC);
            else if (sPTDSurface == StringTable.Get(0x8A43))
                surface = StringTable.Get(0x1CE5);
            else if (sPTDSurface == StringTable.Get(0x3EB8))
                surface = StringTable.Get(0x1CDE);
            else if (sPTDSurface == StringTable.Get(0x81A5))
                surface = StringTable.Get(0x1CC9);
            else if (sPTDSurface == StringTable.Get(0x3EFF))
                surface = StringTable.Get(0x1CD0);
            else if (sPTDSurface == StringTable.Get(0x81A8))
                surface = StringTable.Get(0x1CD7);

            return surface;
        }
    }
}
