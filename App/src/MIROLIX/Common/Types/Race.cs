/*
 * Builds a race from one split record of raw text fields and stores each parsed value in the
 * inherited m_values table. It also links the race to a RaceEntryRow found or created in the
 * supplied RacingDataSet. Later calls add more: SetSignature and BuildNotes read further records,
 * AddHorse attaches horses, and SubscribeToHorses routes each horse's scratch event to the
 * overridable OnHorseScratched. Enabled state and title live in the dataset row rather than in
 * m_values. Identity is a key built from track abbreviation, race day and race number, which
 * Equals, GetHashCode and GetKey all share.
 */
using System;
using System.Globalization;
using System.Text;

using App.Printing;

using MIROLIX.Common.Data;

namespace MIROLIX.Common.Types
{
	public class Race : HRBaseObject
	{
		protected RacingDataSet.RaceEntryRow m_row;
		protected HorseCollection m_horses=new HorseCollection();


		public Race(Version databaseVersion, string[] rawResults,RacingDataSet rdSet)
		{
			string s=string.Empty;
			Track track=Track.Parse(rawResults[2].Trim());
			m_values[RaceProperties.TRACK]=track;
			s=rawResults[4].Trim();
			// True only when field 4 is non-blank and differs from the track abbreviation; a blank
			// field gives false.
			m_values[RaceProperties.SIMULCAST]=(s.Length>0? s!=track.Abbreviation: false);

			DateTime date=DateTime.ParseExact(rawResults[1],"MM/dd/yyyy",null);

			short raceNumber=short.Parse(rawResults[3]);
			m_values[RaceProperties.RACE_NUMBER]=raceNumber;

			bool metric=rawResults[9]=="K";
			Distance raceDistance=new Distance(int.Parse(rawResults[6]),metric);
			m_values[RaceProperties.DISTANCE]=raceDistance;

			int wetFactor=int.Parse(rawResults[27]);
			// The wet factor from field 27 is passed only for database versions at or above
			// V24_00; older versions pass -1.
			m_values[RaceProperties.TRACK_SURFACE]=RaceDataMapper.GetTrackSurface(track,date,rawResults[7],rawResults[8],RaceDataMapper.DIRT,databaseVersion>=Versions.Releases.V24_00?wetFactor:-1);

			m_values[RaceProperties.COUNTRY_OF_ORIGIN]=CountryOfOrigin.USA;
			m_values[RaceProperties.RACE_TYPE]=new RaceType(RaceDataMapper.ExpandSurfaceCode(rawResults[10]));
			m_values[RaceProperties.RESTRICTIONS]=new RaceRestrictions((rawResults[16]=="K"),(rawResults[15]=="K"),(rawResults[17]=="K"));
			m_values[RaceProperties.AGE_RESTRICTION]=RaceDataMapper.ParseAgeRestrictions(rawResults[14]);

			string currencyCode=rawResults[11];
			m_values[RaceProperties.CURRENCY_CODE]=new Currency(int.Parse(currencyCode));

			m_values[RaceProperties.PURSE]=new Currency(decimal.Parse(rawResults[13]));

			m_values[RaceProperties.RACE_CONDITIONS]=rawResults[19].Trim();
			
			DateTime raceTime=DateTime.Now;
			s=rawResults[25];
			// Prefers the full priteren in field 25. When it is empty or unparseable, field 20 is
			// used instead.
			if(s.Length==0 || !DateTime.TryParseExact(s,"MM/dd/yyyy HH:mm",null,DateTimeStyles.None,out raceTime))
			{
				s=rawResults[20];
				if(s=="NP")
				{
					// Placeholder time on the race day where the race number becomes the minute,
					// so race 7 gives 08:07:42.
					raceTime=new DateTime(date.Year,date.Month,date.Day,8,raceNumber,42);
				}
				else
				{
					// Field 20 is read with a 12-hour pattern that has no AM/PM marker. Hours
					// below 12 are moved to the afternoon, so 03:15 becomes 15:15.
					raceTime=DateTime.ParseExact(rawResults[20],"MM/dd/yyyy hh:mm:ss",null);
					if(raceTime.Hour<12) raceTime=raceTime.AddHours(12);
				}
			}
			m_values[RaceProperties.DATE]=new RaceDate(track,date,raceTime);

			// Must run after DATE is stored, because the row lookup reads that RaceDate back out
			// of m_values.
			m_row=RowFactory.SelectOrInsertRace(rdSet,track.Abbreviation,(RaceDate)m_values[RaceProperties.DATE],raceNumber);
		}

		internal void SetSignature(string[] rawResults)
		{
			m_values[RaceProperties.WINNING_HORSE]=rawResults[3];
		}

		internal void BuildNotes(string[] rawResults)
		{
			StringBuilder sb=new StringBuilder();
			foreach(string s in rawResults)
			{
				sb.AppendFormat(@"{0}, ",s);
			}
			// Drops the trailing ", " separator, so fields A and B give "A, B". It needs at least
			// one field, or the length would go negative.
			sb.Length-=2;
			m_values[RaceProperties.PAYOFFS]=sb.ToString().Trim();
		}

		public void AddHorse(Horse horse)
		{
			// Sets the back-reference before the horse joins the collection, so any
			// ItemAdded-style handler on the collection already sees its race.
			horse.Race=this;
			m_horses.Add(horse);
		}

		internal RacingDataSet.RaceEntryRow Row
		{
			get { return m_row; }
		}

		protected internal virtual void SubscribeToHorses()
		{
			foreach(Horse horse in Horses)
			{
				// Only horses present at call time are subscribed, and calling this twice attaches
				// the handler twice.
				horse.ScratchedStatusChanged+=new EventHandler(h_ScratchedStatusChanged);
			}
		}

		private void h_ScratchedStatusChanged(object sender, EventArgs e)
		{
			// A sender that is not a Horse reaches the hook as null.
			OnHorseScratched(sender as Horse);
		}

		/// <summary>
		/// Empty hook that subclasses override to react to a scratch.
		/// </summary>
		protected virtual void OnHorseScratched(Horse sender)
		{
		}

		#region Properties
		public HorseCollection Horses
		{
			get { return m_horses; }
		}

		public Track Track
		{
			get { return (Track)m_values[RaceProperties.TRACK]; }
		}

		public bool IsTrackChanged
		{
			get { return (bool)m_values[RaceProperties.SIMULCAST]; }
		}

		public RaceDate Date
		{
			get { return (RaceDate)m_values[RaceProperties.DATE]; }
			internal set { m_values[RaceProperties.DATE]=value; }
		}

		public short RaceNumber
		{
			get { return (short)m_values[RaceProperties.RACE_NUMBER]; }
		}

		public Currency Purse
		{
			get { return (Currency)m_values[RaceProperties.PURSE]; }
		}

		public Currency Bonus
		{
			get { return (Currency)m_values[RaceProperties.CURRENCY_CODE]; }
		}

		public AgeRestrictions AgeLimits
		{
			get { return (AgeRestrictions)m_values[RaceProperties.AGE_RESTRICTION]; }
		}

		public RaceRestrictions Restrictions
		{
			get { return (RaceRestrictions)m_values[RaceProperties.RESTRICTIONS]; }
		}

		public RaceType Kind
		{
			get { return (RaceType)m_values[RaceProperties.RACE_TYPE]; }
		}

		//  The Date/Time of the race as a DateTime type

		public DateTime RaceDateTime
		{
			get { return (DateTime)Date; }
		}

		public string Conditions
		{
			get { return (string)m_values[RaceProperties.RACE_CONDITIONS]; }
		}

		public string Grade
		{
			get { return (string)m_values[RaceProperties.WINNING_HORSE]; }
		}

		public string Weather
		{
			get { return (string)m_values[RaceProperties.RACE_CONDITIONS];}
		}

		public string Notes
		{
			get { return (string)m_values[RaceProperties.PAYOFFS]; }
		}

		public virtual Distance RaceDistance
		{
			get { return (Distance)m_values[RaceProperties.DISTANCE]; }
		}

		public virtual TrackSurface Surface
		{
			get { return (TrackSurface)m_values[RaceProperties.TRACK_SURFACE]; }
		}

		public short Position
		{
			get { return (short)m_values[RaceProperties.COURSE_TYPE]; }
		}

		public short Handicap
		{
			get { return (short)m_values[RaceProperties.TWO_HORSE_MARGIN_TARGET];}
		}

		#endregion

		#region RacingDataSet.RaceEntryRow Property Delegates

		public bool IsEnabled
		{
			get { return m_row.IsEnabled; }
			set { m_row.IsEnabled=value; }
		}

		public string Title
		{
			get
			{
				// A DBNull column reads as an empty string, and the setter stores null or empty as
				// DBNull, so both round-trip to an empty string.
				if(m_row.IsNull("destination_pp"))
				{
					return string.Empty;
				}
				else
				{
					return m_row["destination_pp"] as string;
				}
			}
			set
			{
				if(value==null || value.Length==0)
				{
					m_row["destination_pp"]=DBNull.Value;
				}
				else
				{
					m_row["destination_pp"]=value;
				}
			}
		}

		public bool HasTitleAnywhere
		{
			get
			{
				// True when the race itself has a title or any horse has non-empty Remarks.
				if(this.Title.Length>0) return true;

				foreach(Horse h in this.Horses)
				{
					if(h.Remarks.Length>0)
					{
						return true;
					}
				}

				return false;
			}
		}

		#endregion


		public override int GetHashCode()
		{
			return Race.GetKey(this).GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Race other=obj as Race;

			if(other==null)
			{
				return base.Equals(obj);
			}

			return Race.GetKey(this)==Race.GetKey(other);
		}

		public Horse FindHorse(string name)
		{
			foreach(Horse h in m_horses)
			{
				if(h.Name == name)
				{
					return h;
				}
			}

			return null;
		}

		public string GetKey()
		{
			return Race.GetKey(this);
		}

		public static string GetKey(Race race)
		{
			return Race.GetKey(race.Track,(DateTime)race.Date,race.RaceNumber);
		}

		internal static string GetKey(Track track, DateTime raceDate, short raceNumber)
		{
			// The race day drops its time part and the race number is padded to two digits, so
			// race 3 appears as 03. Two races on the same day at different times therefore share a
			// key.
			return string.Format("{0}:{1}:{2}",track.Abbreviation,raceDate.Date.ToString("MM/dd/yyyy"),raceNumber.ToString("00"));
		}
	}
}
