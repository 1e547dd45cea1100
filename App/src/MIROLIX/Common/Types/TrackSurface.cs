/*
 * Turns surface designations (letters, words, two-letter codes, or a numeric course type) into one
 * internal code, and derives surface flags, a display name and a label prefix from it. The integer
 * constructor maps the course type to a code string and then passes it to the string constructor.
 * Equality, hashing and ordering all look only at that code, and Equals also accepts a bare code
 * string.
 */
#region Using directives

using System;

#endregion

namespace MIROLIX.Common.Types
{
	public class TrackSurface
	{
		/// <summary>
		/// Stays empty for main dirt and for any input that matches no case. Every other label ends
		/// in ", ".
		/// </summary>
		string cSurfacesStr = String.Empty;
		/// <summary>
		/// This default is kept when the input matches no case, so unknown text behaves as main
		/// dirt.
		/// </summary>
		string cCode        = "DM";

		public TrackSurface(int ptdCourseType) : this(GetSurfaceCode ( ptdCourseType ) )	{}

		public TrackSurface ( string surfaceCode )
		{
			// Matching is case-sensitive after trimming, so "T" gives TM but "t" gives TI, and "D"
			// gives DM but "d" gives TS. A null argument throws at Trim.
			string code = surfaceCode.Trim();

			switch ( code )
			{
				case "D":
				case "DIRT":
				case "DM":
					this.cCode       = "DM";
					break;
				case "T":
				case "TURF":
				case "TM":
					this.cCode       = "TM";
					this.cSurfacesStr = "Turf: Main, ";
					break;
				case "I":
				case "t":
				case "BIG TURF":
				case "TI":
					this.cCode       = "TI";
					this.cSurfacesStr = "Turf: Inner, ";
					break;
				case "N":
				case "d":
				case "BIG DIRT":
				case "TS":
					this.cCode       = "TS";
					this.cSurfacesStr = "Dirt: Inner, ";
					break;
				case "O":
				case "OFF TURF":
					this.cCode       = "OffTurf";
					this.cSurfacesStr = "Off Turf, ";
					break;
				case "P":
				case "p":
				case "POLYTRACK":
				case "PT":
					this.cCode       = "PT";
					this.cSurfacesStr = "Poly Track, ";
					break;
			}
		}

		/// <summary>
		/// Any unlisted course type, including 0 and 4, yields "DM". Types 1, 5, 7, 33, 65 and 97
		/// all yield "TM", and 8 yields "PT".
		/// </summary>
		private static string GetSurfaceCode( int ptdCourseType )
		{
			string r = "DM";
			switch ( ptdCourseType )
			{
				case 1:
					r = "TM";
					break;
				case 2:
					r = "TS";
					break;
				case 3:
					r = "TI";
					break;
				case 5:
					r = "TM";
					break;
				case 7:
					r = "TM";
					break;
				case 8:
					r = "PT";
					break;
				case 33:
					r = "TM";
					break;
				case 65:
					r = "TM";
					break;
				case 97:
					r = "TM";
					break;
			}
			return r;
		}

		/// <summary>
		/// Only DM, OffTurf and PT count as main track, so main turf (TM) reports false here.
		/// </summary>
		public bool IsMainTrack
		{
			get{ return this.cCode == "DM" || this.cCode == "OffTurf" || this.cCode == "PT"; }
		}

		public bool IsOffTurf
		{
			get { return this.cCode == "OffTurf"; }
		}

		public bool IsDirt
		{
			// Off-turf and polytrack surfaces also report as dirt.
			get { return this.cCode == "DM" || this.cCode == "TS" || this.cCode == "OffTurf" || this.IsPolytrack; }
		}

		public bool IsPolytrack
		{
			get { return this.cCode == "PT" || this.cCode == "PY"; }
		}

		public bool IsInnerTrack
		{
			get { return this.cCode == "TS"; }
		}

		/// <summary>
		/// OffTurf displays as "DIRT", the same as DM. A code with no case here returns an empty
		/// string.
		/// </summary>
		public override string ToString()
		{
			string r = String.Empty;

			switch ( this.cCode )
			{
				case "DM":
				case "OffTurf":
					r = "DIRT";
					break;
				case "PT":
					r = "Polytrack";
					break;
				case "TM":
					r = "TURF";
					break;
				case "TI":
					r = "BIG TURF";
					break;
				case "TS":
					r = "BIG DIRT";
					break;
			}
			return r;
		}

		public string SurfaceString
		{
			get { return this.cSurfacesStr; }
		}

		public string Code
		{
			get { return this.cCode; }
		}
		
		/// <summary>
		/// Requires the exact TrackSurface type, so a subclass instance throws and a null argument
		/// fails at GetType. Ordering is a culture-sensitive string comparison of the codes.
		/// </summary>
		public int CompareTo( object value )
		{
			if ( value.GetType() != typeof ( TrackSurface) )
				throw new ArgumentException( "Object is not a TrackSurface", "value" );

			TrackSurface toCompare = (TrackSurface)value;
			return cCode.CompareTo( toCompare.cCode );
		}

		/// <summary>
		/// A surface with code "TM" equals the string "TM" but not "TURF", because strings are
		/// compared with Code unconverted.
		/// </summary>
		public override bool Equals(object obj)
		{
			if ( obj == null )
				return false;
			if ( obj.GetType() == typeof ( TrackSurface) )
				return ( this == (TrackSurface) obj );
			else if ( obj.GetType() == typeof ( String) )
				return ( this.Code == (string) obj );
			return false;
		}

		public override int GetHashCode()
		{
			// Hashing the code keeps it consistent with Equals and ==, which compare only codes.
			return Code.GetHashCode();
		}

		public static bool operator ==( TrackSurface a, TrackSurface b )
		{
			// If both are null, or both are same instance, return true.
			if (System.Object.ReferenceEquals(a, b))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (((object)a == null) || ((object)b == null))
			{
				return false;
			}

			// Return true if the fields match:
			return ( a.Code == b.Code );
		}
		
		public static bool operator !=( TrackSurface a, TrackSurface b )
		{
			return !(a==b);
		}

	}
}
