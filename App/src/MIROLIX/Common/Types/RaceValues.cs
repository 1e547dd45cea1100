using System;
using System.Globalization;

namespace MIROLIX.Common.Types
{
	#region Race Properties
	/// <summary>
	/// Keys of the values a race keeps.
	/// </summary>
	public static class RaceProperties
	{
		public const string TRACK = "Abbreviation";
		public const string SIMULCAST = "Simulcast";
		public const string RACE_NUMBER = "RaceNumber";
		public const string DISTANCE = "Distance";
		public const string TRACK_SURFACE = "TrackSurface";
		public const string COUNTRY_OF_ORIGIN = "CountryOfOrigin";
		public const string RACE_TYPE = "RaceType";
		public const string RESTRICTIONS = "Restrictions";
		public const string AGE_RESTRICTION = "AgeRestriction";
		public const string CURRENCY_CODE = "CurrencyCode";
		public const string PURSE = "Purse";
		public const string RACE_CONDITIONS = "RaceConditions";
		public const string DATE = "Date";
		public const string WINNING_HORSE = "WinningHorse";
		public const string PAYOFFS = "Payoffs";
		public const string COURSE_TYPE = "CourseType";
		public const string TWO_HORSE_MARGIN_TARGET = "TwoHorseMarginTarget";
	}

	public static class CountryOfOrigin
	{
		public const string USA = "USA";
	}
	#endregion

	#region Race Date
	/// <summary>
	/// The day of a race and its post time at the track, in the track's own time zone.
	/// </summary>
	public class RaceDate : IComparable, IFormattable
	{
		private Track m_track;
		private DateTime m_date;
		private DateTime m_time;

		public RaceDate(Track track, DateTime date, DateTime time)
		{
			m_track = track;
			m_date = date.Date;
			m_time = time;
		}

		/// <summary>
		/// A date without a track or post time: the time is the start of the day.
		/// </summary>
		public static RaceDate ParseExact(string s, string format)
		{
			DateTime date = DateTime.ParseExact(s, format, CultureInfo.InvariantCulture);
			return new RaceDate(Track.Empty, date, date);
		}

		public DateTime Date
		{
			get { return m_date; }
		}

		public RaceDate AddDays(double days)
		{
			return new RaceDate(m_track, m_date.AddDays(days), m_time.AddDays(days));
		}

		/// <summary>
		/// The post time on this machine's clock, moved from the track's time zone.
		/// </summary>
		public DateTime GetMachineDate()
		{
			DateTime utc = DateTime.SpecifyKind(m_time.AddHours(-m_track.GetTimeZoneOffset(m_time)), DateTimeKind.Utc);
			return utc.ToLocalTime();
		}

		public static int Compare(RaceDate a, RaceDate b)
		{
			return DateTime.Compare(a.m_time, b.m_time);
		}

		public int CompareTo(object value)
		{
			return Compare(this, (RaceDate)value);
		}

		public static explicit operator DateTime(RaceDate d)
		{
			return d.m_time;
		}

		public static bool operator <(RaceDate a, RaceDate b) { return Compare(a, b) < 0; }
		public static bool operator >(RaceDate a, RaceDate b) { return Compare(a, b) > 0; }
		public static bool operator <=(RaceDate a, RaceDate b) { return Compare(a, b) <= 0; }
		public static bool operator >=(RaceDate a, RaceDate b) { return Compare(a, b) >= 0; }

		public static bool operator ==(RaceDate a, RaceDate b)
		{
			if ((object)a == null || (object)b == null)
				return (object)a == (object)b;
			return a.m_time == b.m_time;
		}

		public static bool operator !=(RaceDate a, RaceDate b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return (obj as RaceDate) == this;
		}

		public override int GetHashCode()
		{
			return m_time.GetHashCode();
		}

		public string ToString(string format)
		{
			return m_time.ToString(format);
		}

		/// <summary>
		/// Lets a format item such as {0:yyMMdd} format the date.
		/// </summary>
		public string ToString(string format, IFormatProvider formatProvider)
		{
			return m_time.ToString(format, formatProvider);
		}

		public override string ToString()
		{
			return m_time.ToString();
		}
	}
	#endregion

	#region Distance
	/// <summary>
	/// A race or workout distance in feet; an inexact one is an "about" distance.
	/// </summary>
	public struct Distance : IComparable
	{
		public const int ONE_FURLONG = 660;
		public static readonly Distance Empty = new Distance(0);
		public static readonly Distance FiveFurlongs = new Distance(5 * ONE_FURLONG);
		public static readonly Distance FiveAndOneHalfFurlongs = new Distance(11 * ONE_FURLONG / 2);

		private int m_feet;
		private bool m_exact;

		public Distance(int feet) : this(feet, true)
		{
		}

		public Distance(int feet, bool exact)
		{
			m_feet = feet;
			m_exact = exact;
		}

		public int Feet
		{
			get { return m_feet; }
		}

		public bool IsApproximate
		{
			get { return !m_exact; }
		}

		/// <summary>
		/// The half in a sprint, six furlongs below ten furlongs, the mile from there on.
		/// </summary>
		public Distance FirstCallDistance
		{
			get { return new Distance(IsSprint ? 4 * ONE_FURLONG : m_feet < 10 * ONE_FURLONG ? 6 * ONE_FURLONG : 8 * ONE_FURLONG); }
		}


		/// <summary>
		/// Anything shorter than a mile.
		/// </summary>
		public bool IsSprint
		{
			get { return m_feet < 8 * ONE_FURLONG; }
		}

		public static bool IsLessThan(Distance a, Distance b)
		{
			return a.m_feet < b.m_feet;
		}

		public static bool AreEqual(Distance a, Distance b)
		{
			return a.m_feet == b.m_feet;
		}

		public int CompareTo(object value)
		{
			return m_feet.CompareTo(((Distance)value).m_feet);
		}

		/// <summary>
		/// Furlongs with halves, e.g. "5½f".
		/// </summary>
		public string ToShortString()
		{
			int halves = (int)Math.Round(m_feet * 2m / ONE_FURLONG);
			return (halves / 2).ToString(CultureInfo.InvariantCulture) + (halves % 2 == 1 ? "½" : string.Empty) + "f";
		}

		/// <summary>
		/// Furlongs below a mile, miles and sixteenths from a mile on, e.g. "1 1/16m"; an
		/// approximate distance starts with "abt ".
		/// </summary>
		public override string ToString()
		{
			return m_exact ? ToDisplayString() : "abt " + ToDisplayString();
		}

		public string ToDisplayString()
		{
			string text;
			if (IsSprint)
			{
				text = ToShortString();
			}
			else
			{
				int sixteenths = (int)Math.Round(m_feet * 2m / ONE_FURLONG);
				int rest = sixteenths % 16;
				int denominator = 16;
				while (rest > 0 && rest % 2 == 0)
				{
					rest /= 2;
					denominator /= 2;
				}
				text = (sixteenths / 16).ToString(CultureInfo.InvariantCulture) + (rest > 0 ? string.Format(" {0}/{1}", rest, denominator) : string.Empty) + "m";
			}
			return text;
		}
	}
	#endregion
}

namespace MIROLIX.Common.Types
{
	#region Race Time
	/// <summary>
	/// A time in seconds, as a split, a final time or a workout time.
	/// </summary>
	public struct RaceTime : IComparable
	{
		public enum DisplayMode
		{
			Fifths,
			Tenths
		}

		public static readonly RaceTime Zero = new RaceTime(0m);

		private decimal m_seconds;

		public RaceTime(decimal seconds)
		{
			m_seconds = seconds;
		}

		public decimal Seconds
		{
			get { return m_seconds; }
		}

		public static decimal ToDecimal(RaceTime time)
		{
			return time.m_seconds;
		}

		public static bool AreEqual(RaceTime a, RaceTime b)
		{
			return a.m_seconds == b.m_seconds;
		}

		public static bool AreNotEqual(RaceTime a, RaceTime b)
		{
			return a.m_seconds != b.m_seconds;
		}

		public int CompareTo(object value)
		{
			return m_seconds.CompareTo(((RaceTime)value).m_seconds);
		}

		/// <summary>
		/// Minutes and seconds to the tenth, e.g. "1:10.4"; zero shows as nothing.
		/// </summary>
		public override string ToString()
		{
			if (m_seconds <= 0)
				return string.Empty;
			int minutes = (int)(m_seconds / 60);
			decimal seconds = m_seconds - minutes * 60;
			return minutes > 0 ? string.Format(CultureInfo.InvariantCulture, "{0}:{1:00.0}", minutes, seconds) : seconds.ToString("0.0", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Tenths as ToString; fifths after whole seconds and a colon, e.g. ":22²" or "1:10²".
		/// </summary>
		public string ToString(DisplayMode mode)
		{
			if (mode == DisplayMode.Tenths || m_seconds <= 0)
				return ToString();
			int fifths = (int)Math.Round(m_seconds * 5);
			int minutes = fifths / 300;
			int seconds = fifths / 5 % 60;
			string[] superscripts = { string.Empty, "¹", "²", "³", "⁴" };
			return (minutes > 0 ? minutes.ToString(CultureInfo.InvariantCulture) : string.Empty) + ":" + seconds.ToString("00", CultureInfo.InvariantCulture) + superscripts[fifths % 5];
		}
	}
	#endregion

	#region Beaten Lengths
	public struct BeatenLengths : IComparable
	{
		private decimal m_lengths;

		public BeatenLengths(decimal lengths)
		{
			m_lengths = lengths;
		}

		public decimal Lengths
		{
			get { return m_lengths; }
		}

		public static decimal ToDecimal(BeatenLengths lengths)
		{
			return lengths.m_lengths;
		}

		public int CompareTo(object value)
		{
			return m_lengths.CompareTo(((BeatenLengths)value).m_lengths);
		}

		/// <summary>
		/// Whole lengths and quarters, e.g. "2¾"; nothing for none.
		/// </summary>
		public override string ToString()
		{
			if (m_lengths <= 0 || m_lengths == decimal.MaxValue)
				return string.Empty;
			int quarters = (int)Math.Round(m_lengths * 4);
			string[] fractions = { string.Empty, "¼", "½", "¾" };
			return (quarters >= 4 ? (quarters / 4).ToString(CultureInfo.InvariantCulture) : string.Empty) + fractions[quarters % 4];
		}
	}
	#endregion

	#region Odds
	/// <summary>
	/// Odds to one; the favorite is marked.
	/// </summary>
	public struct Odds : IComparable
	{
		private decimal m_value;
		private bool m_favorite;

		public Odds(decimal value, bool favorite)
		{
			m_value = value;
			m_favorite = favorite;
		}

		/// <summary>
		/// Reads "5-2", "5/2" or odds to one such as "2.5".
		/// </summary>
		public static Odds Parse(string text)
		{
			string[] parts = text.Trim().Split('-', '/');
			decimal value = decimal.Parse(parts[0], CultureInfo.InvariantCulture);
			if (parts.Length > 1)
				value /= decimal.Parse(parts[1], CultureInfo.InvariantCulture);
			return new Odds(value, false);
		}

		public static decimal ToDecimal(Odds odds)
		{
			return odds.m_value;
		}

		public int CompareTo(object value)
		{
			return m_value.CompareTo(((Odds)value).m_value);
		}

		/// <summary>
		/// The odds as a betting fraction, e.g. "5-2" or "9-5".
		/// </summary>
		public string ToDisplayString()
		{
			foreach (int denominator in new int[] { 1, 2, 5, 10 })
			{
				decimal numerator = m_value * denominator;
				if (numerator == Math.Truncate(numerator))
					return string.Format(CultureInfo.InvariantCulture, "{0}-{1}", (int)numerator, denominator);
			}
			return m_value.ToString("0.0", CultureInfo.InvariantCulture);
		}

		public override string ToString()
		{
			return m_value.ToString("0.00", CultureInfo.InvariantCulture) + (m_favorite ? "*" : string.Empty);
		}
	}
	#endregion

	#region Apprentice Allowance
	public struct ApprenticeAllowance
	{
		private int m_pounds;

		public ApprenticeAllowance(int pounds)
		{
			m_pounds = pounds;
		}

		public override string ToString()
		{
			return m_pounds > 0 ? m_pounds.ToString(CultureInfo.InvariantCulture) : string.Empty;
		}
	}
	#endregion

	#region Restrictions
	[Flags]
	public enum Ages
	{
		TwoYearOlds = 1,
		ThreeYearOlds = 2,
		FourYearOlds = 4,
		FiveYearOlds = 8,
		AndUp = 16
	}

	public struct AgeRestrictions
	{
		private Ages m_ages;

		public AgeRestrictions(Ages ages)
		{
			m_ages = ages;
		}

		public static Ages FromLimits(AgeRestrictions restrictions)
		{
			return restrictions.m_ages;
		}

		/// <summary>
		/// The youngest age allowed and "up" when older horses run too, e.g. "3up".
		/// </summary>
		public override string ToString()
		{
			string text = string.Empty;
			if ((m_ages & Ages.TwoYearOlds) != 0) text = "2";
			else if ((m_ages & Ages.ThreeYearOlds) != 0) text = "3";
			else if ((m_ages & Ages.FourYearOlds) != 0) text = "4";
			else if ((m_ages & Ages.FiveYearOlds) != 0) text = "5";
			if (text.Length == 0)
				return text;
			return text + ((m_ages & Ages.AndUp) != 0 ? "up" : "yo");
		}
	}

	public struct RaceRestrictions
	{
		private bool m_stateBred;
		private bool m_fillies;
		private bool m_restricted;

		public RaceRestrictions(bool stateBred, bool fillies, bool restricted)
		{
			m_stateBred = stateBred;
			m_fillies = fillies;
			m_restricted = restricted;
		}

		/// <summary>
		/// One letter a restriction: S state bred, F fillies and mares, R restricted.
		/// </summary>
		public override string ToString()
		{
			return (m_stateBred ? "S" : string.Empty) + (m_fillies ? "F" : string.Empty) + (m_restricted ? "R" : string.Empty);
		}
	}
	#endregion

	#region Month
	public struct Month
	{
		public static readonly Month Dec = new Month(12);

		private int m_month;

		public Month(int month)
		{
			m_month = month;
		}

		public static Month Parse(string text)
		{
			return new Month(int.Parse(text));
		}

		public override string ToString()
		{
			return CultureInfo.InvariantCulture.DateTimeFormat.GetAbbreviatedMonthName(m_month);
		}
	}
	#endregion

	#region Horse Stats
	/// <summary>
	/// Starts, wins, places, shows and earnings of one record line.
	/// </summary>
	public class HorseStats
	{
		public readonly string StatsType;
		public readonly ushort Starts;
		public readonly ushort Win;
		public readonly ushort Place;
		public readonly ushort Show;
		public readonly Currency Earnings;

		public HorseStats(string statsType, ushort starts, ushort win, ushort place, ushort show, int earnings)
		{
			StatsType = statsType;
			Starts = starts;
			Win = win;
			Place = place;
			Show = show;
			Earnings = new Currency(earnings);
		}

		public override string ToString()
		{
			return string.Format("{0} {1} {2}-{3}-{4} {5}", StatsType, Starts, Win, Place, Show, Earnings);
		}
	}
	#endregion
}
