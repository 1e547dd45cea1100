/*
 * Keeps one shared Track object per upper-case track code and supplies each track's names,
 * circuit, country, time zone and synthetic-surface dates. The static constructor reads the
 * embedded track list XML once and builds a Track from each track element. It stores each one in
 * two maps: m_cache, which Parse also fills with bare tracks for codes the list lacks, and
 * m_knownTracks, which holds only listed tracks. Parse reduces a code to two or three characters
 * and returns the cached instance, so equal codes give the same object. Equality, hashing and
 * ordering all go by the upper-case abbreviation.
 */
using System;
using System.Collections;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;

namespace MIROLIX.Common.Types
{
    /// <summary>
    /// Track
    /// </summary>
    public class Track
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="node"></param>
        private Track(XmlNode node)
        {
            // The id attribute is required; its upper-case form becomes Abbreviation, the key in
            // both maps.
            m_mixedCaseAbbreviation = node.Attributes["id"].Value;
            m_abbreviation = m_mixedCaseAbbreviation.ToUpper();
            m_name = node.Attributes["name"].Value;

            // Without an alternate attribute, a two-letter code gets a trailing underscore, so
            // "AB" has alternate "AB_"; Parse reduces that three-character form back to the two
            // letters.
            if (node.Attributes["alternate"] != null)
            {
                m_alternateAbbreviation = node.Attributes["alternate"].Value;
            }
            else if (m_abbreviation.Length == 2)
            {
                m_alternateAbbreviation = m_abbreviation + "_";
            }
            else
            {
                m_alternateAbbreviation = m_abbreviation;
            }

            // An alias track keeps its own name but copies circuit, offset, daylight flag,
            // one-turn mile, country, short name and synthetic dates from the aliased track,
            // ignoring those attributes and fullname on its own element. The aliased track must
            // come earlier in the XML, or the dictionary lookup throws KeyNotFoundException and
            // type initialisation fails.
            if (node.Attributes["alias"] != null)
            {
                m_aliasId = node.Attributes["alias"].Value.ToUpper();
                m_fullName = m_name;

                // get aliased track's data
                Track track = m_knownTracks[m_aliasId];
                m_circuit = track.m_circuit;
                m_utcOffset = track.m_utcOffset;
                m_daylightSavingTime = track.m_daylightSavingTime;
                m_hasOneTurnMile = track.m_hasOneTurnMile;
                m_country = track.m_country;
                m_shortName = track.m_shortName;
                m_synthStart = track.m_synthStart;
            	m_synthEnd = track.m_synthEnd;
            }
            else
            {
                if (node.Attributes["fullname"] != null)
                {
                    m_fullName = node.Attributes["fullname"].Value;
                }
                else
                {
                    m_fullName = m_name;
                }

                if (node.Attributes["circuit"] != null)
                {
                    m_circuit = node.Attributes["circuit"].Value;
                }

                if (node.Attributes["utcoffset"] != null)
                {
                    // utcoffset is written with a '.' decimal separator, whatever the machine's
                    // culture.
                    m_utcOffset = double.Parse(node.Attributes["utcoffset"].Value, System.Globalization.CultureInfo.InvariantCulture);
                }

                if (node.Attributes["daylightsavingtime"] != null)
                {
                    // Any value other than "true" in some casing, such as "yes" or "1", reads as
                    // false.
                    m_daylightSavingTime = node.Attributes["daylightsavingtime"].Value.ToLower() == "true";
                }

                if (node.Attributes["onemile"] != null)
                {
                    m_hasOneTurnMile = node.Attributes["onemile"].Value.ToLower() == "true";
                }

                if (node.Attributes["country"] != null)
                {
                    m_country = node.Attributes["country"].Value.ToUpper();
                }

                if (node.Attributes["shortname"] != null)
                {
                    m_shortName = node.Attributes["shortname"].Value;
                }

                if (node.Attributes["synthstart"] != null)
                {
                    // The value must be exactly eight digits, year then month then day, or
                    // ParseExact throws FormatException. With only synthstart given, m_synthEnd
                    // stays at MaxValue and the track counts as synthetic from that date onward.
                    m_synthStart = DateTime.ParseExact(node.Attributes["synthstart"].Value, "yyyyMMdd", null);
                }

                if (node.Attributes["synthend"] != null)
                {
                    m_synthEnd = DateTime.ParseExact(node.Attributes["synthend"].Value, "yyyyMMdd", null);
                }
            }
        }

        /// <summary>
        /// Builds a track for a code the XML lacks. Every name is the code itself, and the
        /// alternate keeps the caller's casing. The remaining fields keep their defaults: Eastern
        /// offset, daylight saving, USA, never synthetic.
        /// </summary>
        private Track(string abbreviation)
        {
            m_mixedCaseAbbreviation = abbreviation;
            m_abbreviation = abbreviation.ToUpper();
            m_alternateAbbreviation = abbreviation;
            m_name = abbreviation;
            m_fullName = abbreviation;
        }

        protected bool m_hasOneTurnMile = false;
        protected string m_shortName;
		protected string m_abbreviation = string.Empty;
        protected string m_mixedCaseAbbreviation = string.Empty;
        protected string m_alternateAbbreviation = string.Empty;
        protected string m_name = string.Empty;
        protected string m_fullName = string.Empty;
		protected string m_circuit = string.Empty;
        protected double m_utcOffset = -5; // Eastern timezone
        protected bool m_daylightSavingTime = true;
        protected string m_country = "USA";
        /// <summary>
        /// With both bounds at MaxValue, IsSynthetic is false for every date except
        /// DateTime.MaxValue itself.
        /// </summary>
        protected DateTime m_synthStart = DateTime.MaxValue;
        protected DateTime m_synthEnd = DateTime.MaxValue;
        protected string m_aliasId = null;

        /// <summary>
        /// Keyed by upper-case abbreviation; holds the listed tracks plus every track Parse has
        /// created for an unknown code.
        /// </summary>
        private static Hashtable m_cache;
        private static Dictionary<string, Track> m_knownTracks;

        /// <summary>
        /// Parse track code or id into a Track object
        /// </summary>
        /// <param name="abbreviation"></param>
        /// <returns></returns>
        public static Track Parse(string abbreviation)
        {
            // normalize to 3 characters
            string row = (abbreviation.Length != 2 && abbreviation[2] != '_') ? abbreviation.Substring(0, 3).Trim() : abbreviation.Substring(0, 2).Trim();
            // The code is cut to three characters, or to two when it is exactly two long or its
            // third character is '_'. So "abcd" gives "abc" and "AB_" gives "AB". A code of zero
            // or one character throws IndexOutOfRangeException at abbreviation[2]. Lookup
            // upper-cases the key, and the Hashtable returns null when it is missing.
            Track track = (Track)m_cache[row.ToUpper()];
            if (track != null)
            {
                return track;
            }

            // The bare track is cached, so later Parse calls for this code return the same
            // instance and AvailableTracks lists it; it is never added to KnownTracks.
            track = new Track(row);
            m_cache.Add(row.ToUpper(), track);
            return track;
        }

        static Track()
        {
            m_cache = new Hashtable();
			m_knownTracks = new Dictionary<string,Track>();

			// Empty is created before loading and is placed in neither map.
			Empty = new Track(string.Empty);

			Strings.DataLoader loader = new Strings.DataLoader();
			string xml = loader.Get("MIROLIX.Common.Types.Resources.Tracks.xml");
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);

			// Only the first tracks element is read, and child nodes not named track, such as XML
			// comments, are skipped.
			foreach (XmlNode node in doc.GetElementsByTagName("tracks")[0].ChildNodes)
			{
				if (node.Name == "track")
				{
					Track track = new Track(node);
					// A duplicate id, compared in upper case, makes Add throw, which fails the
					// static constructor and leaves the type unusable.
					m_cache.Add(track.Abbreviation, track);
    				m_knownTracks.Add(track.Abbreviation, track);
				}
			}
		}

		public static Track Empty;

        /// <summary>
        /// Abbrevation of tracks name
        /// </summary>
        public string Abbreviation
        {
            get
            {
                return m_abbreviation;
            }
        }

        /// <summary>
        /// Mixedcase abbrevation of tracks name
        /// </summary>
        public string MixedCaseAbbreviation
        {
            get
            {
                return m_mixedCaseAbbreviation;
            }
        }

        public string AlternateAbbreviation
        {
            get
            {
                return m_alternateAbbreviation;
            }
        }
        

		public string Circuit
		{
			get
			{
				return m_circuit;
			}
		}


        /// <summary>
        /// Name of the track
        /// </summary>
        public string Name
        {
            get
            {
                return m_name;
            }
        }

        /// <summary>
        /// Full name of the track
        /// </summary>
        public string FullName
        {
            get
            {
                return m_fullName;
            }
        }


        public string Country
        {
            get
            {
                return m_country;
            }
        }

		public string TimeZone
		{
			get
			{
				string timeZone = "Eastern";
				// The cast truncates toward zero, so -5.5 maps to Eastern and -8.5 to Pacific. Any
				// other offset, such as 0 or -10, also yields Eastern.
				switch((int)m_utcOffset)
				{
					case -5:
						timeZone = "Eastern";
						break;
					case -6:
						timeZone = "Central";
						break;
					case -7:
						timeZone = "Mountain";
						break;
					case -8:
						timeZone = "Pacific";
						break;

				}
				return timeZone;
			}
		}

        public string ActualTrackId
        {
            get
            {
                // An alias reports the aliased track's upper-case code; any other track reports
                // its own abbreviation.
                if (!string.IsNullOrEmpty(m_aliasId))
                {
                    return m_aliasId;
                }
                else
                {
                    return m_abbreviation;
                }
            }
        }
		
		/// <summary>
		/// UTC offset of this track at the given date
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
        public double GetTimeZoneOffset(DateTime date)
		{
			// One hour is added only when the date falls in the computed period and the track
			// observes daylight saving. A -5 track gives -4 in summer; one with daylightsavingtime
			// false stays at -5.
			if (System.TimeZone.IsDaylightSavingTime(date, GetDaylightTimes(date.Year)))
			{
                if (m_daylightSavingTime)
                {
                    return m_utcOffset + 1;
                }
			}
			return m_utcOffset;

		}

		/// <summary>
		/// Daylight saving period of the given year
		/// </summary>
		/// <param name="year"></param>
		/// <returns></returns>
		private static DaylightTime GetDaylightTimes(int year)
		{
			// apply daylight saving changes
			DateTime dstStart = new DateTime(year, 3, 8, 2, 0, 0);
			DateTime dstEnds = new DateTime(year, 11, 1, 2, 0, 0);
			// From 2007 on, the period runs from the first Sunday on or after March 8 (the second
			// Sunday of March) to the first Sunday on or after November 1. Earlier years use the
			// first Sunday of April and the last Sunday of October, both at 2:00.
			if (year < 2007)
			{
				dstStart = new DateTime(year, 4, 1, 2, 0, 0);
				dstEnds = new DateTime(year, 10, 25, 2, 0, 0);
			}

			if (dstStart.DayOfWeek != DayOfWeek.Sunday)
			{
				// DayOfWeek counts Sunday as 0, so adding 7 minus it moves forward to the next
				// Sunday; a Wednesday (3) moves 4 days.
				dstStart = dstStart.AddDays(7 - (int)dstStart.DayOfWeek);
			}
			if (dstEnds.DayOfWeek != DayOfWeek.Sunday)
			{
				dstEnds = dstEnds.AddDays(7 - (int)dstEnds.DayOfWeek);
			}
			return new DaylightTime(dstStart, dstEnds, new TimeSpan(1, 0, 0));		
		}
		
		/// <summary>
		/// Returns whether or not this track has a one turn mile.
		/// </summary>
		public bool HasOneTurnMile 
		{
			get { return m_hasOneTurnMile; }
		}

		public static ICollection AvailableTracks
		{ 
		    get
            {
                // A live view of the cache, so it grows as Parse adds unknown codes; KnownTracks
                // never does.
                return m_cache.Values;
		    }
		}

        public static ICollection<Track> KnownTracks
        {
            get
            {
                return m_knownTracks.Values;
            }
        }

		public override bool Equals(object obj)
		{
			// A null argument throws NullReferenceException at GetType, and a type derived from
			// Track fails the exact-type test and returns false. A string matches without regard
			// to case through upper-casing, so an "ABC" track equals "abc".
			if (obj.GetType() == typeof(Track))
			{
				return (this == (Track)obj);
			}
			else if (obj.GetType() == typeof(string))
			{
				return (Abbreviation == ((string)obj).ToUpper());
			}
			return false;
		}

		public int CompareTo(object value)
		{
			if (value.GetType() != typeof(Track))
			{
				throw new ArgumentException("Object is not a Track type.", "value");
			}
			Track v = (Track)value;
			// Both abbreviations are already upper case; string.CompareTo orders them using the
			// current culture.
			return this.m_abbreviation.ToUpper().CompareTo(v.Abbreviation.ToUpper());
		}

		public override int GetHashCode()
		{
			// Hashing the abbreviation keeps GetHashCode consistent with == and Equals, which both
			// compare abbreviations.
			return (Abbreviation.GetHashCode());
		}
		#region Misc.
		/// <summary>
		/// Identity equal operator
		/// </summary>
		/// <param name="a"><see cref="Track"/> a</param>
		/// <param name="b"><see cref="Track"/> b</param>
		/// <returns>True if a is equal to b, otherwise return false</returns>
		public static bool operator == (Track a, Track b) 
		{
			if ((object)a == null && (object)b == null) 
				return true;
			
			if ((object)a == null || (object)b == null) 
				return false;

			return (a.Abbreviation == b.Abbreviation);
		}
		
		/// <summary>
		/// Identity equal inverse operator
		/// </summary>
		/// <param name="a"><see cref="Track"/> a</param>
		/// <param name="b"><see cref="Track"/> b</param>
		/// <returns>True if a is not equal to b, otherwise return false</returns>
		public static bool operator != (Track a, Track b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Convert object to a string
		/// </summary>
		/// <returns>Track name</returns>
		public override string ToString()
		{
			return m_name;
		}
		#endregion

        /// <summary>
        /// Whether the track surface is synthetic at the given date
        /// </summary>
        /// <param name="date"></param>
        /// <returns></returns>
        public bool IsSynthetic(DateTime date)
        {
            // Both bounds are inclusive, so the start and end dates themselves count as synthetic.
            return (date >= m_synthStart && date <= m_synthEnd);
        }

        internal static void AddPolytrack(Track track, DateTime date)
        {

        }
	}
	
}
