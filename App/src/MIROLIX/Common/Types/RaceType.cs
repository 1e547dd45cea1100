using System;

namespace MIROLIX.Common.Types
{
	/// <summary>
	/// Summary description for RaceType.
	/// </summary>
	public class RaceType
	{
		/// <summary>
		/// Value represented by this instance
		/// </summary>
		public readonly string Value;

        /// <summary>
		/// Constructor
		/// </summary>
		/// <param name="type">Level of race type</param>
		public RaceType(string type)
		{
			// Value is stored as given, so every flag and the display name compare against the
			// exact, case-sensitive code.
			Value = type;
		}

		/// <summary>
		/// Identifies this race type as a stakes race
		/// </summary>
		public bool IsStakes
		{
			get
			{
				return Value == "M" || Value == "MCL";
			}
		}

		public bool IsNullValue
		{
			get
			{
				return string.IsNullOrEmpty(Value);
			}
		}

		/// <summary>
		/// Identifies this race type as a handicap, the starter handicap
		/// </summary>
		public bool Handicap
		{
			get
			{
				return Value == "S";
			}
		}

		/// <summary>
		/// A code that names no race type run for a purse
		/// </summary>
		public bool IsNonPurse
		{
			get
			{
				return GetDisplayName().Length == 0;
			}
		}

		/// <summary>
		/// Whether the race type changed after the card was drawn; a race file carries no such
		/// mark, so it never has
		/// </summary>
		public bool HasChanged
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Identifies this race type as a conditioned race
		/// </summary>
		public bool IsConditioned
		{
			get
			{
				// Any code starting with "M" counts, so "MCL", "M" and "MS1" through "MS4" are
				// conditioned as well as "MSW".
				return Value == "MSW" || Value.StartsWith("M");
			}
		}

		/// <summary>
		/// Identifies this race type as a claiming race
		/// </summary>
		public bool IsClaiming
		{
			get
			{
				// The claiming codes: maiden claiming ("M", "MCL") and claiming ("CL").
				return Value == "M" || Value == "MCL" || Value == "CL";
			}
		}

        /// <summary>
        /// Identifies this race type as an open race
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // True for every "M..." code and for "AOC" and "ALW".
                return IsConditioned || IsOptional;
            }
        }

		/// <summary>
		/// Identifies this race type as an allowance race
		/// </summary>
		public bool IsAllowance
		{
			get
			{
				return Value == "ALW" || Value == "AOC";
			}
		}

        /// <summary>
        /// Identifies this race type as an optional race
        /// </summary>
        public bool IsOptional
        {
            get
            {
                return Value == "AOC" || Value == "ALW";
            }
        }

		/// <summary>
		/// Converts value to code string
		/// </summary>
		/// <returns>Code of this race type</returns>
		public override string ToString()
		{
			return Value;
		}

		/// <summary>
		/// Non-RaceType arguments fall back to reference equality, so a plain code string never
		/// equals a RaceType.
		/// </summary>
		public override bool Equals(object obj)
		{
			RaceType o = obj as RaceType;
			if (o == null)
				return base.Equals (obj);
			else
				return (o.Value == Value);
		}

		public override int GetHashCode()
		{
			// The hash uses the same Value that Equals and == compare, so equal codes land in the
			// same hash bucket.
			return Value.GetHashCode();
		}

		public static bool operator == (RaceType a, RaceType b) 
		{
			// Two nulls are equal; a null and a non-null are not.
			if ((object)a == null || (object)b == null)
				return (object)a == (object)b;

			return (a.Value == b.Value);
		}

		public static bool operator != (RaceType a, RaceType b)
		{
			return !(a == b);
		}

		/// <summary>
		/// Gets the display name of this race type
		/// </summary>
		/// <returns>Display name, or an empty string for an unknown code</returns>
		public string GetDisplayName()
		{
			string desc = string.Empty;
			// Several codes share one name, e.g. "M" and "MCL" are both maiden claiming, and "MS1"
			// to "MS4" map like "MSW". Any code not listed returns an empty string.
			switch (Value)
			{
				case "CL":
					desc = "Claiming";
					break;
				case "MCL":
				case "M":
					desc = "Maiden claiming";
					break;
				case "MSW":
				case "MS1":
				case "MS2":
				case "MS3":
				case "MS4":
					desc = "Maiden special weight";
					break;
				case "AOC":
					desc = "Allowance Optional Claiming";
					break;
				case "ALW":
					desc = "Allowance";
					break;
				case "SW":
					desc = "Special weight";
					break;
				case "S":
					desc = "Starter handicap";
					break;
				case "R":
					desc = "Restricted";
					break;
			}
			return desc;
		}

		public int CompareTo(Object value)
		{
			// Only an exact RaceType is accepted; subclasses also throw. The order is ordinal by
			// Value.
			if (value.GetType() != typeof(RaceType))
			{
				throw new ArgumentException("Object is not a RaceType type.",
					"value");
			}

			RaceType compareValue = (RaceType)value;
			return this.Value.CompareTo(compareValue.Value);
		}
	}
	
	/// <summary>
	/// Dam
	/// </summary>
	public class Dam
	{
		private Person.NameFormat m_nameMode = Person.NameFormat.MixedCase;
		private string m_name;
		private string m_damName;
		private Sire m_sire;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Horse's dam name</param>
		/// <param name="sireName">Parents sire name</param>
		public Dam(string name, string sireName):this(name, sireName, Person.NameFormat.MixedCase) { }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="name">Dame name</param>
		/// <param name="sireName">Parents sire name</param>
		/// <param name="nameMode">Name representación mode</param>
		public Dam(string name, string sireName, Person.NameFormat nameMode)
		{
			// Name keeps the trimmed text as read. FormattedName is set once here from the mode
			// passed in and does not change later.
			m_name = name.Trim();
			m_sire = new Sire(sireName);
			m_nameMode = nameMode;
			// Mixed case keeps the trimmed name unchanged; any other mode passes it through
			// Person.FormatName.
			if (nameMode == Person.NameFormat.MixedCase)
				m_damName = m_name;
			else
				m_damName = Person.FormatName(m_name, false, true);
		}
		
		/// <summary>
		/// Dam name as read from file
		/// </summary>
		public string Name
		{
			get 
			{
				return m_name;
			}
		}		

		/// <summary>
		/// Dames name as represented by current name mode
		/// </summary>
		public string FormattedName						// (forma estandar para mostrar los nombres)
		{
			get
			{
				return m_damName;
			}
		}

		/// <summary>
		/// Parents
		/// </summary>
		public Sire SireDetails												// padre de la madre
		{
			get
			{
				return (m_sire);
			}
		}

	}
	
	/// <summary>
	/// Summary stats object
	/// </summary>
	public class SummaryStats
	{
		/// <summary>
		/// Number of starts
		/// </summary>
		public readonly ushort Starts;
		
		/// <summary>
		/// Number of wins
		/// </summary>
		public readonly ushort Wins;
		
		/// <summary>
		/// Number of places
		/// </summary>
		public readonly ushort Places;
		
		/// <summary>
		/// Number of show
		/// </summary>
		public readonly ushort Shows;

		/// <summary>
		/// Winning percentage
		/// </summary>
		public readonly float WinPercentage;

		/// <summary>
		/// Constructor
		/// </summary>
		public SummaryStats(ushort starts, ushort wins, ushort places, ushort shows)
		{
			Starts = starts;
			Wins = wins;
			Places = places;
			Shows = shows;

			// With zero starts WinPercentage stays 0, which avoids dividing by zero.
			if (starts > 0)
			{
				// This is a fraction from 0 to 1, not a percent. For example, 3 wins in 10 starts
				// gives 0.3.
				WinPercentage = (float)wins / (float)starts;
			}
		}

		/// <summary>
		/// Convert object to a string
		/// </summary>
		/// <returns>Summary stats in string format</returns>
		public override string ToString()
		{
			object[] args = new object[]{Starts, Wins, Places, Shows, WinPercentage}; 
			// The fraction is printed as a percent: 10 starts, 3 wins, 2 places and 1 show print
			// as "10-3-2-1(30%)".
			return string.Format("{0}-{1}-{2}-{3}({4:0%})", args);
		}
	}
}
