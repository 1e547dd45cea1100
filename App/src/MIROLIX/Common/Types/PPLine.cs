/*
 * Turns one past-performance record, given as an array of string fields, into typed values in
 * m_values, and reads them back through getters that cast each stored value. The constructor runs
 * in a fixed order. It first stores dates, distance, positions and beaten lengths. It then calls
 * the Adjusted beaten-length getters, which read those values, to turn each split into a per-horse
 * call time and segment times. The Adjusted getters mark a call with no position as
 * decimal.MaxValue, and the constructor derives no time from such a call. Two Compare overloads
 * rank this line against another line or a Race by allowance status, prize and a relative Bonus or
 * Purse margin.
 */
using System;
using System.Text;
using System.Collections.Generic;
using MIROLIX.Common;
using MIROLIX.Common.Types;
using App.Printing;

namespace MIROLIX.Common.Types
{
	/// <summary>
	/// One past-performance line, with every value kept in m_values under keys from StringTable.
	/// The constructor stores every key that a getter below reads, so the casts find a value of
	/// the expected type.
	/// </summary>
	public class PPLine : HRBaseObject
	{
		/// <summary>
		/// The cutoff that IsThisPostPromiseData compares TodaysDate against. Lines dated on or
		/// after it get the blended rules in the Adjusted beaten-length getters.
		/// </summary>
		protected static readonly DateTime JAN_1ST_2011 = new DateTime( 2011, 1, 1 );

		/// <summary>
		/// Used to avoid circular references.
		/// </summary>
		protected WeakReference m_horse;

		/// <summary>
		/// Gets or sets the horse this PPLine should represent (if applicable). 
		/// </summary>
		public virtual Horse RaceHorse
		{
			get
			{
				// Returns null when the horse has been collected or the target is not a Horse.
				// m_horse has no initial value, so the setter has to run before this getter is
				// used.
				return m_horse.Target as Horse;
			}
			internal set
			{
				m_horse = new WeakReference( value );
			}
		}

		/// <summary>
		/// Builds the line from the fields of one past-performance record.
		/// </summary>
		protected internal PPLine( Version version, string[] fields )
		{
			// These strings are looked up once and compared with fields below. A field equal to
			// yes counts as a set flag, and zero replaces empty numeric text before it is parsed.
			string yes = StringTable.Get( 35395 );
			string zero = StringTable.Get( 15981 );
			string dateFormat = StringTable.Get( 35321 );
			string value;

			// fields[0] feeds TodaysDate, which is separate from the race date parsed from
			// fields[4]. Both dates use the same format string.
			m_values[StringTable.Get( 35338 )] = RaceDate.ParseExact( fields[0], dateFormat );
			m_values[StringTable.Get( 35257 )] = short.Parse( fields[2] );
			m_values[StringTable.Get( 37728 )] = fields[3];

			// The race date is kept in a local because the surface lookup below casts it to
			// DateTime.
			RaceDate raceDate = RaceDate.ParseExact( fields[4], dateFormat );
			m_values[StringTable.Get( 36549 )] = raceDate;

			Track track = Track.Parse( fields[5].Trim() );
			m_values[StringTable.Get( 36558 )] = track;
			// The race number is stored under two keys, as the rank and the variant are.
			m_values[StringTable.Get( 36569 )] = short.Parse( fields[6] );
			m_values[StringTable.Get( 37368 )] = m_values[StringTable.Get( 36569 )];
			m_values[StringTable.Get( 12667 )] = new TrackCondition( fields[12] );

			// The exact flag comes from fields[10]. The distance text in fields[7] is replaced by
			// the zero string when it is empty.
			bool exactDistance = fields[10] == yes;
			value = fields[7];
			if ( value.Length == 0 )
			{
				value = zero;
			}

			Distance distance = new Distance( int.Parse( value ), exactDistance );
			m_values[StringTable.Get( 12016 )] = distance;

			// fields[85] is parsed for every version, so each record needs at least 86 fields with
			// numeric text there. Only versions at or after SurfaceCodeAdded pass the code on;
			// older versions pass -1.
			int surfaceCode = int.Parse( fields[85] );
			int surfaceArgument = version >= Versions.Releases.SurfaceCodeAdded ? surfaceCode : -1;
			m_values[StringTable.Get( 12312 )] = RaceDataMapper.GetTrackSurface( track, (DateTime)raceDate, fields[8], fields[9], fields[11], surfaceArgument );

			m_values[StringTable.Get( 36638 )] = fields[19].Trim();
			m_values[StringTable.Get( 36673 )] = fields[20].Trim();
			m_values[StringTable.Get( 37188 )] = new RaceType( RaceDataMapper.ExpandSurfaceCode( fields[23] ) );
			m_values[StringTable.Get( 36613 )] = int.Parse( fields[24] );
			// The three flags are passed in the order of fields 15, 14 and 16, not in field order.
			m_values[StringTable.Get( 37548 )] = new RaceRestrictions( fields[15] == yes, fields[14] == yes, fields[16] == yes );
			m_values[StringTable.Get( 37515 )] = RaceDataMapper.ParseAgeRestrictions( fields[17] );

			// Prize comes from fields[22] and Bonus from fields[21]. Both replace empty text with
			// the zero string before decimal.Parse runs.
			string prize = fields[22];
			if ( prize.Length == 0 )
			{
				prize = zero;
			}
			m_values[StringTable.Get( 34643 )] = new Currency( decimal.Parse( prize ) );

			value = fields[21];
			if ( value.Length == 0 )
			{
				value = zero;
			}
			m_values[StringTable.Get( 36724 )] = new Currency( decimal.Parse( value ) );

			value = fields[53];
			if ( value.Length == 0 )
			{
				value = zero;
			}
			m_values[StringTable.Get( 37447 )] = short.Parse( value );

			value = fields[54];
			if ( value.Length == 0 )
			{
				value = zero;
			}
			m_values[StringTable.Get( 37480 )] = short.Parse( value );

			short rank = short.Parse( fields[55] );
			m_values[StringTable.Get( 37422 )] = rank;
			m_values[StringTable.Get( 37749 )] = rank;

			// IsForeignTrack is true only when fields[83] matches the table string exactly.
			m_values[StringTable.Get( 37684 )] = fields[83] == StringTable.Get( 16127 );

			// Positions and beaten lengths must be stored before the split times, because the
			// Adjusted getters called further down read them.
			m_values[StringTable.Get( 34616 )] = Position.Parse( fields[30] );
			m_values[StringTable.Get( 37216 )] = Position.Parse( fields[31] );
			m_values[StringTable.Get( 36944 )] = Position.Parse( fields[32] );
			m_values[StringTable.Get( 37081 )] = new BeatenLengths( decimal.Parse( fields[36] ) );
			m_values[StringTable.Get( 36965 )] = Position.Parse( fields[33] );
			m_values[StringTable.Get( 37090 )] = new BeatenLengths( decimal.Parse( fields[37] ) );
			m_values[StringTable.Get( 36986 )] = Position.Parse( fields[34] );
			m_values[StringTable.Get( 37099 )] = new BeatenLengths( decimal.Parse( fields[38] ) );
			m_values[StringTable.Get( 37019 )] = Position.Parse( fields[35] );
			m_values[StringTable.Get( 37120 )] = new BeatenLengths( decimal.Parse( fields[39] ) );

			// the official result falls back to the finish position when none is given
			value = fields[52];
			// This is an exact text comparison with the zero string. Any other text, including an
			// empty field, goes to Position.Parse.
			if ( value != zero )
			{
				m_values[StringTable.Get( 37050 )] = Position.Parse( value );
			}
			else
			{
				m_values[StringTable.Get( 37050 )] = m_values[StringTable.Get( 37019 )];
			}

			m_values[StringTable.Get( 37709 )] = yes == fields[50];

			// Three split times are read here; fields[28] is parsed later as the finish time.
			RaceTime firstSplit = new RaceTime( decimal.Parse( fields[26] ) );
			RaceTime secondSplit = new RaceTime( decimal.Parse( fields[27] ) );
			RaceTime lateSplit = new RaceTime( decimal.Parse( fields[29] ) );
			m_values[StringTable.Get( 36777 )] = firstSplit;
			m_values[StringTable.Get( 36798 )] = secondSplit;

			// Every key the branches below may fill starts as RaceTime.Zero. Keys a branch skips
			// therefore still hold a RaceTime for the getters' casts and for the subtractions
			// below.
			int[] zeroedKeys = new int[] { 36875, 37792, 36898, 37829, 36819, 37866, 36921, 37903, 36842, 37940, 37987, 38022, 38071, 38122, 38171, 38222, 38279 };
			foreach ( int key in zeroedKeys )
			{
				m_values[StringTable.Get( key )] = RaceTime.Zero;
			}

			// lastCallTime stays zero unless a mid call time is computed. In that case the
			// final-segment subtraction stores the whole adjusted finish.
			RaceTime lastCallTime = RaceTime.Zero;

			// In sprints the three splits go under the keys read by Leader, SecondPlace and
			// FifthPlace.
			if ( distance.IsSprint )
			{
				m_values[StringTable.Get( 36875 )] = firstSplit;
				m_values[StringTable.Get( 36898 )] = secondSplit;
				m_values[StringTable.Get( 36842 )] = lateSplit;

				// A MaxValue from an Adjusted getter means no position at that call, so no time is
				// derived. Each length beaten adds one fifth of a second: a first split of 22.40
				// with 3 lengths gives 23.00.
				if ( RaceTime.ToDecimal( firstSplit ) > 0 && BeatenLengths.ToDecimal( EarlyBeatenLengthsAdjusted ) < decimal.MaxValue )
				{
					m_values[StringTable.Get( 37792 )] = new RaceTime( firstSplit.Seconds + EarlyBeatenLengthsAdjusted.Lengths / 5 );
					m_values[StringTable.Get( 38071 )] = m_values[StringTable.Get( 37792 )];
				}

				if ( RaceTime.ToDecimal( secondSplit ) > 0 )
				{
					if ( BeatenLengths.ToDecimal( MidBeatenLengthsAdjusted ) < decimal.MaxValue )
					{
						RaceTime midTime = new RaceTime( secondSplit.Seconds + MidBeatenLengthsAdjusted.Lengths / 5 );
						m_values[StringTable.Get( 37829 )] = midTime;
						// Subtracts the early horse time, which is still Zero if the early step
						// was skipped; the segment then equals midTime. For example, a midTime of
						// 46.20 minus 23.00 gives 23.20.
						m_values[StringTable.Get( 38171 )] = new RaceTime( RaceTime.ToDecimal( midTime ) - RaceTime.ToDecimal( (RaceTime)m_values[StringTable.Get( 37792 )] ) );
						lastCallTime = midTime;
					}
				}

				if ( RaceTime.ToDecimal( lateSplit ) > 0 )
				{
					if ( BeatenLengths.ToDecimal( LateBeatenLengthsAdjusted ) < decimal.MaxValue )
					{
						m_values[StringTable.Get( 37940 )] = new RaceTime( lateSplit.Seconds + LateBeatenLengthsAdjusted.Lengths / 5 );
					}
				}
			}
			else
			{
				// Routes map differently. The first split goes under SecondPlace's key and the
				// second under ThirdPlace's. The late split goes under FourthPlace's key when the
				// distance exceeds 8.5 furlongs, and under Leader's key otherwise.
				m_values[StringTable.Get( 36898 )] = firstSplit;
				m_values[StringTable.Get( 36819 )] = secondSplit;

				if ( RaceTime.ToDecimal( firstSplit ) > 0 )
				{
					if ( BeatenLengths.ToDecimal( EarlyBeatenLengthsAdjusted ) < decimal.MaxValue )
					{
						m_values[StringTable.Get( 37829 )] = new RaceTime( firstSplit.Seconds + EarlyBeatenLengthsAdjusted.Lengths / 5 );
						m_values[StringTable.Get( 38071 )] = m_values[StringTable.Get( 37829 )];
					}
				}

				if ( RaceTime.ToDecimal( secondSplit ) > 0 )
				{
					if ( BeatenLengths.ToDecimal( MidBeatenLengthsAdjusted ) < decimal.MaxValue )
					{
						RaceTime midTime = new RaceTime( secondSplit.Seconds + MidBeatenLengthsAdjusted.Lengths / 5 );
						m_values[StringTable.Get( 37866 )] = midTime;
						// Same segment as in the sprint branch, but measured from the early time
						// stored just above under the route key.
						m_values[StringTable.Get( 38171 )] = new RaceTime( RaceTime.ToDecimal( midTime ) - RaceTime.ToDecimal( (RaceTime)m_values[StringTable.Get( 37829 )] ) );
						lastCallTime = midTime;
					}
				}

				// The cutoff is truncated to whole feet before the comparison. A distance equal to
				// it takes the else branch.
				if ( distance.Feet > (int)(8.5 * Distance.ONE_FURLONG) )
				{
					m_values[StringTable.Get( 36921 )] = lateSplit;
				}
				else
				{
					m_values[StringTable.Get( 36875 )] = lateSplit;
				}
			}

			RaceTime finishTime = new RaceTime( decimal.Parse( fields[28] ) );
			m_values[StringTable.Get( 36592 )] = finishTime;

			// A winner gets 0 lengths, so its time equals finishTime. Finish position 0 gives
			// MaxValue and skips the block, leaving both keys at Zero.
			if ( RaceTime.ToDecimal( finishTime ) > 0 )
			{
				if ( BeatenLengths.ToDecimal( FinishBeatenLengthsAdjusted ) < decimal.MaxValue )
				{
					RaceTime horseFinish = new RaceTime( finishTime.Seconds + FinishBeatenLengthsAdjusted.Lengths / 5 );
					m_values[StringTable.Get( 37987 )] = horseFinish;
					m_values[StringTable.Get( 38279 )] = new RaceTime( RaceTime.ToDecimal( horseFinish ) - RaceTime.ToDecimal( lastCallTime ) );
				}
			}

			// These leader segments are computed for every line from the raw splits. Splits of
			// 22.40 and 45.80 with a finish of 70.20 give 22.40, 23.40 and 24.40.
			m_values[StringTable.Get( 38022 )] = new RaceTime( RaceTime.ToDecimal( firstSplit ) );
			m_values[StringTable.Get( 38122 )] = new RaceTime( RaceTime.ToDecimal( secondSplit ) - RaceTime.ToDecimal( firstSplit ) );
			m_values[StringTable.Get( 38222 )] = new RaceTime( RaceTime.ToDecimal( finishTime ) - RaceTime.ToDecimal( secondSplit ) );

			// rounded to the nearest whole number
			short variant = (short)( decimal.Parse( fields[56] ) + 0.5m );
			m_values[StringTable.Get( 37583 )] = variant;
			m_values[StringTable.Get( 37395 )] = variant;
			m_values[StringTable.Get( 37618 )] = (short)( decimal.Parse( fields[57] ) + 0.5m );
			m_values[StringTable.Get( 37651 )] = (int)( decimal.Parse( fields[58] ) + 0.5m );

			m_values[StringTable.Get( 15574 )] = new Person( fields[40] );
			m_values[StringTable.Get( 34850 )] = new ApprenticeAllowance( int.Parse( fields[84] ) );

			// One builder is reused. It collects the table strings for flags 41 and 42 in that
			// order, is cleared with Length = 0, and then collects flags 45 and 44. The result is
			// an empty string when no flag is set.
			StringBuilder builder = new StringBuilder();
			if ( fields[41] == yes )
			{
				builder.Append( StringTable.Get( 35398 ) );
			}
			if ( fields[42] == yes )
			{
				builder.Append( StringTable.Get( 35401 ) );
			}
			m_values[StringTable.Get( 15271 )] = builder.ToString();

			m_values[StringTable.Get( 34891 )] = short.Parse( fields[43] );

			builder.Length = 0;
			if ( fields[45] == yes )
			{
				builder.Append( StringTable.Get( 33948 ) );
			}
			if ( fields[44] == yes )
			{
				builder.Append( StringTable.Get( 38338 ) );
			}
			m_values[StringTable.Get( 37169 )] = builder.ToString();

			value = fields[47];
			if ( value.Length == 0 )
			{
				value = zero;
			}
			// The odds take fields[47], with zero substituted when empty, plus the flag from
			// fields[46].
			m_values[StringTable.Get( 37207 )] = new Odds( decimal.Parse( value ), fields[46] == yes );

			// first letter upper case
			StringBuilder text = new StringBuilder( fields[73].Trim() );
			if ( text.Length > 0 )
			{
				text[0] = char.ToUpper( text[0] );
			}
			m_values[StringTable.Get( 37139 )] = text.ToString();

			m_values[StringTable.Get( 37154 )] = short.Parse( fields[74] );
			m_values[StringTable.Get( 34511 )] = new Person( fields[81].Trim() );
			m_values[StringTable.Get( 36735 )] = fields[25] == yes;

			text = new StringBuilder( fields[77].Trim() );
			if ( text.Length > 0 )
			{
				text[0] = char.ToUpper( text[0] );
			}
			m_values[StringTable.Get( 36750 )] = text.ToString();

			// top three finishers
			string[] names = new string[] { fields[64].Trim(), fields[67].Trim(), fields[70].Trim() };
			short[] numbers = new short[] { short.Parse( fields[65] ), short.Parse( fields[68] ), short.Parse( fields[71] ) };
			BeatenLengths[] margins = new BeatenLengths[]
			{
				new BeatenLengths( decimal.Parse( fields[66] ) ),
				new BeatenLengths( decimal.Parse( fields[69] ) ),
				new BeatenLengths( decimal.Parse( fields[72] ) )
			};
			m_values[StringTable.Get( 37245 )] = new CompanyLine( names, numbers, margins );

			// Every occurrence of the table string is removed from fields[79], whereas fields[80]
			// is only trimmed.
			m_values[StringTable.Get( 37270 )] = fields[79].Replace( StringTable.Get( 8455 ), "" );
			m_values[StringTable.Get( 37321 )] = fields[80].Trim();
		}

		#region Comparison Logic
		/// <summary>
		/// Comparison method for use with List.Sort implementations.
		/// When both lines carry a prize, an allowance race ranks ahead of one that is not,
		/// and the purse margin grows from 20% to 50%.
		/// Then the prize and finally the purse decide.
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public int Compare( PPLine other )
		{
			decimal threshold = 1.2m;

			if ( Prize.Amount > 0 )
			{
				if ( other.Prize.Amount > 0 )
				{
					if ( RaceType.IsAllowance )
					{
						if ( !other.RaceType.IsAllowance )
						{
							return -1;
						}
					}

					if ( other.RaceType.IsAllowance )
					{
						if ( !RaceType.IsAllowance )
						{
							return 1;
						}
					}

					threshold = 1.5m;
				}
			}

			// Each prize test needs the smaller prize to be positive. When either line has no
			// prize, the order therefore falls through to Bonus. A larger prize here returns 1,
			// and a larger prize on other returns -1.
			if ( other.Prize.Amount > 0 )
			{
				if ( other.Prize.Amount < Prize.Amount )
				{
					return 1;
				}
			}

			if ( Prize.Amount > 0 )
			{
				if ( other.Prize.Amount > Prize.Amount )
				{
					return -1;
				}
			}

			// With the 1.2 threshold, other Bonus 10,000 against this Bonus 12,000 gives 12,000 <=
			// 12,000, so 1. This Bonus 8,000 gives 10,000 >= 9,600, so -1. This Bonus 11,000 falls
			// within the margin and returns 0.
			if ( other.Bonus.Amount * threshold <= Bonus.Amount )
			{
				return 1;
			}

			if ( other.Bonus.Amount >= threshold * Bonus.Amount )
			{
				return -1;
			}

			return 0;
		}

		/// <summary>
		/// Compares this line with a race.
		/// When both carry a prize, an allowance race ranks ahead of one that is not,
		/// and the purse margin grows from 20% to 50%.
		/// </summary>
		/// <param name="race"></param>
		/// <returns></returns>
		public int Compare( Race race )
		{
			// The threshold rises to 1.5 only when this Prize and race.Bonus are both positive and
			// allowance status has not decided.
			decimal threshold = 1.2m;

			if ( Prize.Amount > 0 )
			{
				if ( race.Bonus.Amount > 0 )
				{
					if ( RaceType.IsAllowance )
					{
						if ( !race.Kind.IsAllowance )
						{
							return -1;
						}
					}

					if ( race.Kind.IsAllowance )
					{
						if ( !RaceType.IsAllowance )
						{
							return 1;
						}
					}

					threshold = 1.5m;
				}
			}

			// Unlike Compare(PPLine), the Purse test returning 1 runs before any prize test, and
			// the one returning -1 runs between the two prize tests. With race Purse 10,000 and
			// this Bonus 12,000 at threshold 1.2, the result is 1 even if race.Bonus exceeds
			// Prize.
			if ( race.Purse.Amount * threshold <= Bonus.Amount )
			{
				return 1;
			}

			if ( race.Bonus.Amount > 0 )
			{
				if ( race.Bonus.Amount < Prize.Amount )
				{
					return 1;
				}
			}

			if ( race.Purse.Amount >= threshold * Bonus.Amount )
			{
				return -1;
			}

			// Reached only when race.Purse is within the margin of this line's Bonus.
			if ( Prize.Amount > 0 )
			{
				if ( race.Bonus.Amount > Prize.Amount )
				{
					return -1;
				}
			}

			return 0;
		}

        #endregion

        /// <summary>
        /// Date reads the fields[4] date, while TodaysDate at the end reads fields[0].
        /// </summary>
        public RaceDate Date { get { return (RaceDate)m_values[StringTable.Get( 36549 )]; } }
		public Track Track { get { return (Track)m_values[StringTable.Get( 36558 )]; } }
		public short RaceNumber { get { return (short)m_values[StringTable.Get( 36569 )]; } }
		public TrackCondition TrackCondition { get { return (TrackCondition)m_values[StringTable.Get( 12667 )]; } }
		public Distance RaceDistance { get { return (Distance)m_values[StringTable.Get( 12016 )]; } }
		public TrackSurface Surface { get { return (TrackSurface)m_values[StringTable.Get( 12312 )]; } }
		public RaceTime FinishTime { get { return (RaceTime)m_values[StringTable.Get( 36592 )]; } }
		public int Entries { get { return (int)m_values[StringTable.Get( 36613 )]; } }
		public string Headline { get { return (string)m_values[StringTable.Get( 36638 )]; } }
		public string Subheading { get { return (string)m_values[StringTable.Get( 36673 )]; } }
		public Currency Bonus { get { return (Currency)m_values[StringTable.Get( 36724 )]; } }
		public Currency Prize { get { return (Currency)m_values[StringTable.Get( 34643 )]; } }
		public bool IsSpecial { get { return (bool)m_values[StringTable.Get( 36735 )]; } }
		public Person Trainer { get { return (Person)m_values[StringTable.Get( 34511 )]; } }
		public Person Owner { get { return (Person)m_values[StringTable.Get( 15574 )]; } }
		public string Jockey { get { return (string)m_values[StringTable.Get( 36750 )]; } }
		public RaceTime FirstSplit { get { return (RaceTime)m_values[StringTable.Get( 36777 )]; } }
		public RaceTime SecondSplit { get { return (RaceTime)m_values[StringTable.Get( 36798 )]; } }
		/// <summary>
		/// Reads the key filled from the second split in routes. When that key holds zero, as in
		/// sprints, it returns the key filled from the late split instead.
		/// </summary>
		public RaceTime LeadingTime
		{
			get
			{ 
				RaceTime time = (RaceTime)m_values[StringTable.Get( 36819 )];
				return (time.Seconds > 0 ? time : (RaceTime)m_values[StringTable.Get( 36842 )]);
			}
		}
		public RaceTime Leader
		{
			get
			{

				// Returns RaceTime.Zero when the key is absent, instead of indexing m_values.
				if ( !this.m_values.ContainsKey( StringTable.Get( 36875 ) ) )
				{
					return RaceTime.Zero;
				}

				return (RaceTime)m_values[StringTable.Get( 36875 )];
			}
		}
		public RaceTime SecondPlace { get { return (RaceTime)m_values[StringTable.Get( 36898 )]; } }
		public RaceTime ThirdPlace
		{
			get
			{
				if ( !this.m_values.ContainsKey( StringTable.Get( 36819 ) ) )
				{
					return RaceTime.Zero;
				}

				return (RaceTime)m_values[StringTable.Get( 36819 )];
			}
		}
		public RaceTime FourthPlace
		{
			get
			{
				if ( !this.m_values.ContainsKey( StringTable.Get( 36921 ) ) )
				{
					return RaceTime.Zero;
				}

				return (RaceTime)m_values[StringTable.Get( 36921 )];
			}
		}
		public RaceTime FifthPlace
		{
			get
			{
				if ( !this.m_values.ContainsKey( StringTable.Get( 36842 ) ) )
				{
					return RaceTime.Zero;
				}

				return (RaceTime)m_values[StringTable.Get( 36842 )];
			}
		}
		public Position EarlyPosition { get { return (Position)m_values[StringTable.Get( 36944 )]; } }
		public Position MidPosition { get { return (Position)m_values[StringTable.Get( 36965 )]; } }
		public Position LatePosition { get { return (Position)m_values[StringTable.Get( 36986 )]; } }
		public Position FinishPosition { get { return (Position)m_values[StringTable.Get( 37019 )]; } }
		public Position ResultPosition { get { return (Position)m_values[StringTable.Get( 37050 )]; } }
		public BeatenLengths EarlyBeatenLengths { get { return (BeatenLengths)m_values[StringTable.Get( 37081 )]; } }
		public BeatenLengths MidBeatenLengths { get { return (BeatenLengths)m_values[StringTable.Get( 37090 )]; } }
		public BeatenLengths LateBeatenLengths { get { return (BeatenLengths)m_values[StringTable.Get( 37099 )]; } }
		public BeatenLengths FinishBeatenLengths { get { return (BeatenLengths)m_values[StringTable.Get( 37120 )]; } }
		public string Commentary { get { return (string)m_values[StringTable.Get( 37139 )]; } }
		public short Draw { get { return (short)m_values[StringTable.Get( 37154 )]; } }
		public string Equipment { get { return (string)m_values[StringTable.Get( 37169 )]; } }
		public string Headgear { get { return (string)m_values[StringTable.Get( 15271 )]; } }
		public short Weight { get { return (short)m_values[StringTable.Get( 34891 )]; } }
		public RaceType RaceType { get { return (RaceType)m_values[StringTable.Get( 37188 )]; } }
		public Odds Betting { get { return (Odds)m_values[StringTable.Get( 37207 )]; } }
		public ApprenticeAllowance Allowance { get { return (ApprenticeAllowance)m_values[StringTable.Get( 34850 )]; } }
		public Position PostPosition { get { return (Position)m_values[StringTable.Get( 34616 )]; } }
		public Position StartPosition { get { return (Position)m_values[StringTable.Get( 37216 )]; } }
		public CompanyLine CompanyLineInfo { get { return (CompanyLine)m_values[StringTable.Get( 37245 )]; } }
		public string ForeignTrackDescription { get { return (m_values[StringTable.Get( 37270 )] as string); } }
		public string ForeignTrackDirection { get { return (m_values[StringTable.Get( 37321 )] as string); } }
		public short ForeignTrackRaceNumber { get { return (short)m_values[StringTable.Get( 37368 )]; } }
		public short ForeignTrackVariant { get { return (short)m_values[StringTable.Get( 37395 )]; } }
		public short ForeignTrackRank { get { return (short)m_values[StringTable.Get( 37422 )]; } }
		public short ForeignTrackSeason { get { return (short)m_values[StringTable.Get( 37447 )]; } }
		public short DRFTrackVariant { get { return (short)m_values[StringTable.Get( 37480 )]; } }
		public AgeRestrictions AgeRestriction { get { return (AgeRestrictions)m_values[StringTable.Get( 37515 )]; } }
		public RaceRestrictions Restrictions { get { return (RaceRestrictions)m_values[StringTable.Get( 37548 )]; } }
		public short ForeignTrackLevel { get { return (short)m_values[StringTable.Get( 37583 )]; } }
		public short ForeignTrackGrade { get { return (short)m_values[StringTable.Get( 37618 )]; } }
		public int ForeignTrackPurse { get { return (int)m_values[StringTable.Get( 37651 )]; } }
		public bool IsForeignTrack { get { return (bool)m_values[StringTable.Get( 37684 )]; } }
		/// <summary>
		/// True for lines whose fields[0] date, converted from RaceDate, falls on or after
		/// JAN_1ST_2011.
		/// </summary>
		private bool IsThisPostPromiseData { get { return TodaysDate >= JAN_1ST_2011; } }

		/// <summary>
		/// Returns MaxValue as the no-position marker when EarlyPosition is 0, and 0 for the
		/// leader. Under five furlongs, on lines where IsThisPostPromiseData holds, it blends in
		/// the mid lengths with early weighted twice: 3 early and 6 mid give (6 + 6) / 3 = 4.
		/// </summary>
		public BeatenLengths EarlyBeatenLengthsAdjusted
		{
			get
			{
				if ( Position.ToInt32( EarlyPosition ) == 0 )
				{
					return new BeatenLengths( decimal.MaxValue );
				}

				decimal posOneLengths = BeatenLengths.ToDecimal( EarlyBeatenLengths );

				if ( Position.ToInt32( EarlyPosition ) == 1 )
				{
					posOneLengths = 0;
				}

				if ( Distance.IsLessThan( RaceDistance, Distance.FiveFurlongs ) &&
					 IsThisPostPromiseData )
				{
					// Raw mid lengths are blended in only when the horse had a mid position.
					if ( Position.ToInt32( MidPosition ) != 0 )
					{
						decimal posFourLengths = BeatenLengths.ToDecimal( MidBeatenLengths );

						if ( Position.ToInt32( MidPosition ) == 1 )
						{
							posFourLengths = 0;
						}

						posOneLengths = ( (2 * posOneLengths) + posFourLengths ) / 3;
					}
				}

				return new BeatenLengths( posOneLengths );
			}
		}

		/// <summary>
		/// Returns 0 for the leader and MaxValue when there is no mid position. Under five furlongs
		/// on post-cutoff lines, the late lengths replace this value entirely. Below five and a
		/// half furlongs, it blends mid and late with late weighted twice: 3 mid and 6 late give (3
		/// + 12) / 3 = 5.
		/// </summary>
		public BeatenLengths MidBeatenLengthsAdjusted
		{
			get
			{
				decimal posFifthLengths = BeatenLengths.ToDecimal( MidBeatenLengths );

				if ( Position.ToInt32( MidPosition ) == 1 )
				{
					posFifthLengths = 0;
				}
				else if ( Position.ToInt32( MidPosition ) == 0 )
				{
					posFifthLengths = decimal.MaxValue;
				}

				if ( Distance.IsLessThan( RaceDistance, Distance.FiveFurlongs ) &&
					 IsThisPostPromiseData )
				{
					posFifthLengths = BeatenLengths.ToDecimal( LateBeatenLengths );

					if ( Position.ToInt32( LatePosition ) == 1 )
					{
						posFifthLengths = 0;
					}
					else if ( Position.ToInt32( LatePosition ) == 0 )
					{
						posFifthLengths = decimal.MaxValue;
					}
				}
				else if ( Distance.IsLessThan( RaceDistance, Distance.FiveAndOneHalfFurlongs ) )
				{
					if ( IsThisPostPromiseData )
					{
						if ( Position.ToInt32( LatePosition ) != 0 )
						{
							// Requiring both positions keeps the MaxValue marker out of the blend.
							if ( Position.ToInt32( MidPosition ) != 0 )
							{
								decimal posFourLengths = BeatenLengths.ToDecimal( LateBeatenLengths );

								if ( Position.ToInt32( LatePosition ) == 1 )
								{
									posFourLengths = 0;
								}

								posFifthLengths = ( posFifthLengths + ( 2 * posFourLengths ) ) / 3;
							}
						}
					}
				}

				return new BeatenLengths( posFifthLengths );
			}
		}

		/// <summary>
		/// Applies the same 0 and MaxValue marking as the other Adjusted getters, with no distance
		/// rule.
		/// </summary>
		public BeatenLengths LateBeatenLengthsAdjusted
		{
			get
			{
				decimal posFourLengths = BeatenLengths.ToDecimal( LateBeatenLengths );

				if ( Position.ToInt32( LatePosition ) == 1 )
				{
					posFourLengths = 0;
				}
				else if ( Position.ToInt32( LatePosition ) == 0 )
				{
					posFourLengths = decimal.MaxValue;
				}

				return new BeatenLengths( posFourLengths );
			}
		}

		public BeatenLengths FinishBeatenLengthsAdjusted
		{
			get
			{
				// The constructor adds these lengths, divided by five, to the finish time to get
				// the horse's own finish.
				decimal finishLengths = BeatenLengths.ToDecimal( FinishBeatenLengths );

				if ( Position.ToInt32( FinishPosition ) == 1 )
				{
					finishLengths = 0;
				}
				else if ( Position.ToInt32( FinishPosition ) == 0 )
				{
					finishLengths = decimal.MaxValue;
				}

				return new BeatenLengths( finishLengths );
			}
		}
		public bool IsVoid { get { return (bool)m_values[StringTable.Get( 37709 )]; } }
		internal short RaceYear { get { return (short)m_values[StringTable.Get( 35257 )]; } }
		/// <summary>
		/// The stored RaceDate is cast to DateTime, so IsThisPostPromiseData can compare it with
		/// JAN_1ST_2011.
		/// </summary>
		internal DateTime TodaysDate { get { return (DateTime)(RaceDate)m_values[StringTable.Get( 35338 )]; } }
		/// <summary>
		/// Uses as rather than a cast, so a value that is not a string reads as null.
		/// </summary>
		internal string TrackCode { get { return (m_values[StringTable.Get( 37728 )] as string); } }
	}
}
