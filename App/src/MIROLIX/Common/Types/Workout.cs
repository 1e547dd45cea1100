/*
 * Builds one workout record from an array of split text fields. It parses each field into the
 * inherited m_values table under a string key, and the typed properties cast those entries back
 * out. The horse is held through a WeakReference, so Horse returns null once that object has been
 * collected. The surface is resolved by RaceDataMapper from the track, the date, two raw fields
 * and a "TM" default. It also receives field 21, but only when the version is at least
 * Versions.Releases.Version30.
 */
using System;
using System.Text;
using App.Printing;

namespace MIROLIX.Common.Types
{
	public class Workout : HRBaseObject
	{		
		/// <summary>
		/// The weak reference lets a workout point back to its horse without keeping the horse
		/// alive.
		/// </summary>
		protected WeakReference m_horse;

		#region Properties

		virtual public Horse Horse
		{
			get{ return this.m_horse.Target as Horse; }
			internal set{ this.m_horse = new WeakReference( value ); }
		}

		internal short RaceNumber
		{
			// Reads the short parsed from field 2 under the "HorseID" key. The cast succeeds
			// because a short is stored there.
			get { return (short)m_values[ "HorseID" ]; }
		}

		internal string HorseName
		{
			get{ return m_values[ "Horse" ] as string; }
		}

		public RaceDate Date
		{
			get{ return (RaceDate)m_values[ "Date" ]; }
		}

		public Track Track
		{
			get{ return (Track)m_values[ "Track" ]; }
		}

		public bool OnTrainingTrack
		{
			get{ return (bool)m_values[ "OnTrainingTrack" ]; }
		}

		public Distance Distance
		{
			get{ return (Distance) m_values[ "Distance" ]; }
		}

		public TrackSurface Surface
		{
			get{ return (TrackSurface) m_values[ "Surface" ]; }
		}

		public TrackCondition TrackCondition
		{
			get{ return (TrackCondition) m_values[ "TrackCondition" ]; }
		}
		
		public RaceTime Time
		{
			get{ return (RaceTime) m_values[ "WorkoutTime" ]; }
		}

		public string Flags
		{
			// Holds the words built in the constructor, each followed by a space, or an empty
			// string when no flag field is "X".
			get{ return (string) m_values[ "Rank" ]; }
		}

		public short Weight
		{
			// Returns field 17, stored under "BestTimeOfDay". Rating likewise returns field 18,
			// stored under "NumberOfDaysBack".
			get { return (short)m_values[ "BestTimeOfDay" ]; }
		}

		public short Rating
		{
			get{ return (short)m_values[ "NumberOfDaysBack" ]; }
		}

		#endregion Properties

		/// <summary>
		/// The result array needs at least 22 entries because field 21 is read, and any unparsable
		/// number or date throws from here.
		/// </summary>
		protected internal Workout( Version version, string[] result )
		{
			string s = string.Empty;

			this.m_values[ "HorseID"       ] = short.Parse		  ( result[2] );
			this.m_values[ "Horse"         ] = result[3];
			
			// The date must match MM/dd/yy exactly, for example "03/15/07".
			RaceDate raceDate = RaceDate.ParseExact( result[4],  "MM/dd/yy" );
			this.m_values[ "Date"          ] = raceDate;

			Track track = MIROLIX.Common.Types.Track.Parse(result[5].Trim() );

			this.m_values[ "Track"         ] = track;
			
			// A blank distance, as in a timed-only workout, becomes 0.
			s = result[6];						
			if ( s.Length == 0 )
				s = "0";

			this.m_values[ "Distance"      ] = new Distance              (  int.Parse( s ) );
			this.m_values[ "TrackCondition"] = new TrackCondition        ( result[10] );
			// Only an exact "X" counts. Lowercase letters or padded text give false.
			this.m_values[ "OnTrainingTrack" ] = ( result[9] == "X" );
			// Field 21 is parsed for every version, so it must be numeric even when -1 is passed
			// in its place.
			int tempBestTimeOfDay = int.Parse( result[ 21 ] );
			this.m_values[ "Surface"       ] = RaceDataMapper.GetTrackSurface(track, (DateTime)raceDate, result[7], result[8], "TM", ( version >= Versions.Releases.Version30 ? tempBestTimeOfDay : -1 ) );
			this.m_values[ "WorkoutTime"   ] = new RaceTime              ( decimal.Parse( result[11]) );

			// Fields are checked in the order 12, 13, 16, 15. For example, X in fields 12 and 15
			// gives "Gate Turf ".
			StringBuilder rank = new StringBuilder();
			if ( result[12] == "X" )
				rank.Append( "Gate " );
			if ( result[13] == "X" )
				rank.Append( "Ocean " );
			if ( result[16] == "X" )
				rank.Append( "Piste " );
			if ( result[15] == "X" )
				rank.Append( "Turf " );
			this.m_values[ "Rank"              ] = rank.ToString();
			this.m_values[ "BestTimeOfDay" ] = short.Parse( result[ 17 ] );
			this.m_values[ "NumberOfDaysBack"] = short.Parse( result[ 18 ] );
		}
	}
}
