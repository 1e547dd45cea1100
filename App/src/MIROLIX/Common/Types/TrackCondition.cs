/*
 * Wraps a track-condition code: the constructor turns the names "Good" and "Fast" into codes,
 * ToString maps codes back to names, and equality, hashing and comparison use the stored code.
 */
using System;
using System.Windows.Forms;
using System.Resources;

namespace MIROLIX.Common.Types
{
	public class TrackCondition
	{
		private string _Code = String.Empty;
		public TrackCondition(string code)
		{
			// Any other input, including "Firm", is stored unchanged.
			if (code == "Good" )
			{
				code = "ft";
			}
			else if (code == "Fast")
			{
				code = "sy";
			}

			_Code = code;
		}

		public string Code
		{
			get { return _Code; }
		}

		public override string ToString()
		{
			string result = String.Empty;
			// Codes that share a name do not round-trip: "gd" gives "Good", which the constructor
			// stores as "ft". Unlisted codes give an empty string.
			switch (_Code)
			{
				case "ft":
					result = "Good";
					break;

				case "sy":
					result = "Fast";
					break;

				case "sly":
					result = "Sloppy";
					break;

				case "gd":
					result = "Good";
					break;

				case "fm":
					result = "Firm";
					break;

				case "fts":
					result = "Good";
					break;
					
				case "fst":
					result = "Fast";
					break;

				case "slo":
					result = "Slow";
					break;

				case "sys":
					result = "Fast";
					break;

				case "yld":
					result = "Yielding";
					break;
			}

			return result;
		}

		public bool IsOffTrack
		{
			get
			{
				// "gd" displays "Good" yet counts as off track.
				return _Code != "ft" && _Code != "fm";
			}
		}

		public int CompareTo(object value)
		{
			if( value.GetType() != typeof(TrackCondition))
			{
				throw new ArgumentException( "value is not a TrackCondition", "value");
			}
			TrackCondition trackCondition = (TrackCondition)value;
			// Culture-sensitive comparison of the codes.
			return _Code.CompareTo(trackCondition._Code);
		}

		public override bool Equals(object obj)
		{
			if (obj is TrackCondition)
			{
				return this == (TrackCondition)obj;
			}
			else if (obj is string)
			{
				// Matches the raw code, so a condition built from "Good" equals "ft", not "Good".
				return _Code == (string)obj;
			}

			return false;
		}

		public override int GetHashCode()
		{
			return _Code.GetHashCode();
		}

		public static bool operator==(TrackCondition a, TrackCondition b)
		{
			// Casting to object keeps these null checks from calling this operator again.
			if ((object)a == null && (object)b == null)
				return true;

				if ((object)a == null)
					return false;

					if ((object)b == null)
						return false;

						return a._Code == b._Code;
		}

		public static bool operator!=(TrackCondition a, TrackCondition b)
		{
			return !(a == b);
		}
	}
}
