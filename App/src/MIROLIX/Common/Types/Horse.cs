/*
 * Turns one parsed data-file record, a string array read at fixed positions, into typed values
 * stored in the inherited m_values table under C.FIELD_* keys. It then finds or inserts the
 * matching race and horse rows in the RacingDataSet. Most properties cast an m_values entry back
 * to its type. Contender, scratched and remarks state is kept in the data-set row instead, and
 * those setters raise change events only when the value differs. Callers attach PP lines and
 * workouts through AddPPLine and AddWorkout, and UpdateStats must run after that because it reads
 * the first PP line and the stored season stats.
 */
using System;
using MIROLIX.Common.Data;
using MIROLIX.Common.Resources;
using System.Text;
using System.Data.SQLite;
using App.Printing;
using MIROLIX.Common.Globalization.Resources;

namespace MIROLIX.Common.Types
{
    /// <summary>
    /// One race entry. Its identity for Equals and GetHashCode is the name alone, compared
    /// case-insensitively, so two entries with the same name in different races compare equal.
    /// </summary>
    public class Horse:HRBaseObject
    {
        #region Data Members

        /// <summary>
        /// A weak reference, so the horse does not keep its race alive. Race returns null once the
        /// target has been collected. It stays null until the internal Race setter runs, and
        /// reading Race before then throws.
        /// </summary>
        protected WeakReference m_race;
        /// <summary>
        /// Assigned once, at the end of the constructor, by RowFactory. It holds the per-entry
        /// state that is kept in the data set rather than in m_values.
        /// </summary>
        protected MIROLIX.Common.Data.RacingDataSet.HorseRow m_row;
        /// <summary>
        /// Filled only through AddPPLine. UpdateStats treats index 0 as the line it scores, so
        /// insertion order matters.
        /// </summary>
        protected PPLineCollection m_ppLines = new PPLineCollection();
        protected WorkoutCollection m_workouts = new WorkoutCollection();
        /// <summary>
        /// Cached result of EarningsPerStart. UpdateStats sets it and nothing else does, so it
        /// stays 0 until UpdateStats has run.
        /// </summary>
        protected double averageValue;
        
        #endregion

        #region Ctor

        /// <summary>
        /// Constructs a Horse object from data file fields.
        /// </summary>
        /// <param name="parts">Array of horse-related strings from the data file</param>
        /// <param name="racingDS">Reference to the racing data set</param>
        public Horse(string[] parts, RacingDataSet racingDS)
        {
            // Scratch holder that is reused for each field before it is parsed.
            string temp = string.Empty;

            // Add calculated fields
            short raceNumber = short.Parse(parts[2]);
            // Kept both as a stored field (read back by Index) and as a local for the race-row
            // lookup at the end.
            m_values[C.FIELD_RACE_NUMBER] = raceNumber;

            // The parsed date is needed again for the age calculation and the race-row lookup.
            RaceDate date = RaceDate.ParseExact(parts[0], C.FORMAT_RACE_DATE);
            m_values[C.FIELD_DATE] = date;

            Track track = Track.Parse(parts[1]);
            m_values[C.FIELD_TRACK] = track;

            // Add parsed values
            m_values[C.FIELD_NAME] = parts[3];
            // Stored lowercased, so the program number always reads back in lower case.
            m_values[C.FIELD_NUMBER] = parts[4].ToLower();
            m_values[C.FIELD_COLOR] = parts[7].Trim();
            // Fields are not read in index order; the post position comes from near the end of the
            // record.
            m_values[C.FIELD_POST_POSITION] = short.Parse(parts[83]);

            m_values[C.FIELD_JOCKEY] = new Person(parts[21]);
            m_values[C.FIELD_OWNER] = new Person(parts[43]);

            // Each count is parsed as ushort, so an empty, negative or non-numeric field throws
            // and aborts construction of the whole horse.
            temp = parts[44];
            ushort TrainerWins = ushort.Parse(temp);

            temp = parts[45];
            ushort TrainerStarts = ushort.Parse(temp);

            temp = parts[46];
            ushort JockeyWins = ushort.Parse(temp);

            temp = parts[47];
            ushort JockeyStarts = ushort.Parse(temp);

            m_values[C.FIELD_TRAINER_JOCKEY_STATS] = new SummaryStats(
                TrainerWins, TrainerStarts, JockeyWins, JockeyStarts);

            // The purse is the only numeric field given a default here: an empty value becomes
            // "0.00" so that decimal.Parse does not throw.
            temp = parts[49];
            if (temp.Length == 0)
                temp = "0.00";

            m_values[C.FIELD_PURSE] = new Currency(decimal.Parse(temp));

            short horseYearOfBirth = short.Parse(parts[23]);
            // Age is the race year minus the foaling year, ignoring month, e.g. race year Y and
            // birth year Y−3 give 3.
            m_values[C.FIELD_AGE] = (short)(((DateTime)(RaceDate)m_values[C.FIELD_DATE]).Year - horseYearOfBirth);

            temp = parts[24];
            // An empty foal month defaults to "1" before Month.Parse.
            if (temp.Length == 0)
                temp = "1";
            m_values[C.FIELD_FOAL_MONTH] = Month.Parse(temp);

            m_values[C.FIELD_COUNTRY_OF_ORIGIN] = parts[22].Trim();
            m_values[C.FIELD_REGISTRATION_NUMBER] = parts[27];

            // The sire is built from the name field and the field that follows it; the dam below
            // is built the same way.
            temp = parts[29];
            m_values[C.FIELD_SIRE] = new Sire(parts[28],temp);

            temp = parts[31];
            m_values[C.FIELD_DAM] = new Dam(parts[30], temp);
            m_values[C.FIELD_BREEDER] = new Person(parts[33]);
            m_values[C.FIELD_EQUIPMENT] = parts[25];

            m_values[C.FIELD_TRAINER] = new Person(parts[32]);

            temp = parts[34];
            ushort OwnerWins = ushort.Parse(temp);

            temp = parts[35];
            ushort OwnerStarts = ushort.Parse(temp);

            temp = parts[36];
            ushort TrainerOfDayWins = ushort.Parse(temp);

            temp = parts[37];
            ushort TrainerOfDayStarts = ushort.Parse(temp);

            m_values[C.FIELD_OWNER_TRAINER_STATS] = new SummaryStats(OwnerWins, OwnerStarts,
                TrainerOfDayWins, TrainerOfDayStarts);

            // Stored as a short parsed from parts[41] and read back through Handicap.
            m_values[C.FIELD_BLINKERS_OFF] = short.Parse(parts[41]);
            m_values[C.FIELD_APPRENTICE_CODE] = new ApprenticeAllowance(int.Parse(parts[42]));

            // Each flag equal to C.TRUE appends its text followed by ", ". With both set the
            // result is the two texts with a trailing ", "; with neither it is an empty string.
            StringBuilder medication = new StringBuilder();
            if (parts[39] == C.TRUE)
                medication.Append(C.FIELD_LASIX_TEXT + ", ");
            if (parts[40] == C.TRUE)
                medication.Append(C.FIELD_BUTE_TEXT + ", ");
            m_values[C.FIELD_MEDICATION] = medication.ToString();

            // A raw value of 2 is remapped to -1; every other value is stored as parsed.
            // StatusCode reads it back.
            short weightAllowance = short.Parse(parts[77]);
            if (weightAllowance == 2)
                weightAllowance = -1;
            m_values[C.FIELD_WEIGHT_ALLOWANCE] = weightAllowance;

            temp = parts[50];
            ushort starts = ushort.Parse(temp);

            temp = parts[51];
            ushort wins = ushort.Parse(temp);

            temp = parts[52];
            ushort place = ushort.Parse(temp);

            temp = parts[53];
            ushort show = ushort.Parse(temp);

            temp = parts[54];
            // Earnings are parsed as decimal and then cast to int, which drops the fraction, e.g.
            // "1234.99" becomes 1234.
            int earnings = (int)decimal.Parse(temp);
            m_values[C.FIELD_TOTAL_STATS] = new HorseStats(C.FIELD_TOTAL_STATS_TEXT, starts, wins, place, show, earnings);

            // The same five-field block (starts, wins, place, show, earnings) repeats below. Here
            // the label is taken from parts[9] rather than a constant.
            temp = parts[10];
            starts = ushort.Parse(temp);

            temp = parts[11];
            wins = ushort.Parse(temp);

            temp = parts[12];
            place = ushort.Parse(temp);

            temp = parts[13];
            show = ushort.Parse(temp);

            temp = parts[14];
            earnings = (int)decimal.Parse(temp);
            m_values[C.FIELD_YEAR_STATS] = new HorseStats(parts[9], starts, wins, place, show, earnings);

            // Second labelled block, from parts[15] through parts[20].
            temp = parts[16];
            starts = ushort.Parse(temp);

            temp = parts[17];
            wins = ushort.Parse(temp);

            temp = parts[18];
            place = ushort.Parse(temp);

            temp = parts[19];
            show = ushort.Parse(temp);

            temp = parts[20];
            earnings = (int)decimal.Parse(temp);
            m_values[C.FIELD_CAREER_STATS] = new HorseStats(parts[15], starts, wins, place, show, earnings);

            // Labelled with the track's mixed-case abbreviation, which is why the track had to be
            // parsed earlier.
            temp = parts[55];
            starts = ushort.Parse(temp);

            temp = parts[56];
            wins = ushort.Parse(temp);

            temp = parts[57];
            place = ushort.Parse(temp);

            temp = parts[58];
            show = ushort.Parse(temp);

            temp = parts[59];
            earnings = (int)decimal.Parse(temp);
            m_values[C.FIELD_WITH_JOCKEY_STATS] = new HorseStats(
                ((Track)m_values[C.FIELD_TRACK]).MixedCaseAbbreviation,
                starts, wins, place, show, earnings);

            // Fields 65–69 feed the sire progeny stats, and the dam block below reads 60–64. The
            // file order differs from the order of assignment.
            temp = parts[65];
            starts = ushort.Parse(temp);

            temp = parts[66];
            wins = ushort.Parse(temp);

            temp = parts[67];
            place = ushort.Parse(temp);

            temp = parts[68];
            show = ushort.Parse(temp);

            temp = parts[69];
            earnings = (int)decimal.Parse(temp);
            m_values[C.FIELD_SIRE_PROGENY_STATS] = new HorseStats(
                C.FIELD_SIRE_PROGENY_STATS_TEXT,
                starts, wins, place, show, earnings);

            temp = parts[60];
            starts = ushort.Parse(temp);

            temp = parts[61];
            wins = ushort.Parse(temp);

            temp = parts[62];
            place = ushort.Parse(temp);

            temp = parts[63];
            show = ushort.Parse(temp);

            temp = parts[64];
            earnings = (int)decimal.Parse(temp);
            m_values[C.FIELD_DAM_PROGENY_STATS] = new HorseStats(
                C.FIELD_DAM_PROGENY_STATS_TEXT,
                starts, wins, place, show, earnings);

            temp = parts[70];
            starts = ushort.Parse(temp);

            temp = parts[71];
            wins = ushort.Parse(temp);

            temp = parts[72];
            place = ushort.Parse(temp);

            temp = parts[73];
            show = ushort.Parse(temp);

            temp = parts[74];
            earnings = (int)decimal.Parse(temp);
            m_values[C.FIELD_DAMSIRES_PROGENY_STATS] = new HorseStats(
                C.FIELD_DAMSIRES_PROGENY_STATS_TEXT,
                starts, wins, place, show, earnings);

            m_values[C.FIELD_ODDS] = Odds.Parse(parts[5]);

            m_values[C.FIELD_ON_TRACK_SIRE_OFFSPRING] = short.Parse(parts[85]);
            m_values[C.FIELD_ON_TRACK_DAM_OFFSPRING] = short.Parse(parts[84]);

            m_values[C.FIELD_BREED] = parts[79];
            m_values[C.FIELD_BREED_TYPE] = parts[80];

            // These flags are true only when the field equals C.TRUE exactly; any other text,
            // including empty, gives false.
            m_values[C.FIELD_BLINKERS_ON] = (C.TRUE == parts[75]);
            m_values[C.FIELD_CALCUTTA] = (C.TRUE == parts[86]);

            // add a Horse row to the database (if not in there already)
            RacingDataSet.RaceEntryRow raceRow = RowFactory.SelectOrInsertRace(racingDS, track.Abbreviation, date, raceNumber);
            m_row = RowFactory.SelectOrInsertHorse(racingDS, m_values[C.FIELD_NAME] as string, raceRow.RaceKey);

            // The coupling flag seeds IsScratched only for a newly added row, so an existing row's
            // scratched state is never overwritten. It writes the row directly, so no
            // ScratchedStatusChanged event fires.
            bool aiCoupled = (C.TRUE == parts[8]);

            if (m_row.RowState == System.Data.DataRowState.Added)
                m_row.IsScratched = aiCoupled;
        }

        #endregion

        #region Events

        /// <summary>
        /// Empty virtual hook for subclasses.
        /// </summary>
        protected virtual void OnLinked(HRBaseObject srcObject) {}

        public event EventHandler ContenderStatusChanged;
        public event EventHandler ScratchedStatusChanged;

        #endregion

        #region Methods

        /// <summary>
        /// Performs calculations that should be performed after a horse object (including
        /// associated PPs) is fully populated.
        /// </summary>
        protected internal virtual void UpdateStats()
        {
            // Each point value uses the first PP line's rating only when it is in 1..899; anything
            // else, or having no PP lines, counts as 0. For example, a rank of 100 gives 62.8
            // points.
            int last = 0;
            if (m_ppLines.Count > 0 &&
                m_ppLines[0].ForeignTrackRank > 0 && m_ppLines[0].ForeignTrackRank < 900)
                last = m_ppLines[0].ForeignTrackRank;

            m_values[C.FIELD_POINTS_LAST] = last * 0.628f;

            int second = 0;
            if (m_ppLines.Count > 0 &&
                m_ppLines[0].ForeignTrackVariant > 0 && m_ppLines[0].ForeignTrackVariant < 900)
                second = m_ppLines[0].ForeignTrackVariant;
            m_values[C.FIELD_POINTS_SECOND] = second * 0.628f;

            int third = 0;
            if (m_ppLines.Count > 0 &&
                m_ppLines[0].ForeignTrackGrade > 0 && m_ppLines[0].ForeignTrackGrade < 900)
                third = m_ppLines[0].ForeignTrackGrade;
            // The third value is weighted 0.783 instead of 0.628, e.g. a grade of 100 gives 78.3.
            m_values[C.FIELD_POINTS_THIRD] = third * 0.783f;

            // Confidence is 3.5 × (20 − finish position of the first PP line), e.g. a finish of 1
            // gives 66.5 and a finish of 20 gives 0. It is 0 when there are no PP lines.
            m_values[C.FIELD_CONFIDENCE] = (m_ppLines.Count > 0) ? 3.5f * (20 - Position.ToInt32(
                m_ppLines[0].FinishPosition)) : 0f;

            // CareerStats reads the FIELD_TOTAL_STATS block, so this is total earnings divided by
            // 1800, e.g. 90000 gives 50.
            m_values[C.FIELD_SPEED] = (float)CareerStats.Earnings.Amount / 1800f;

            averageValue = EarningsPerStart();
        }
        /// <summary>
        /// Averages earnings over the CurrentStats starts. When those are fewer than 6, the
        /// PriorStats starts and earnings are added in. For example, 4 starts with 20000 plus 10
        /// prior starts with 30000 gives 50000 / 14 ≈ 3571.43. With zero current starts it returns
        /// 0 even when prior stats exist.
        /// </summary>
        private double EarningsPerStart()
        {
            // Now calc earning per start
            double eps = 0.00;
            int gs = 0;  // grosss starts
            double ge = 0;
            if (CurrentStats.Starts > 0)
            {
                gs = CurrentStats.Starts;
                ge = (double)CurrentStats.Earnings.Amount;
                if (CurrentStats.Starts < 6)
                {
                    gs += PriorStats.Starts;
                    ge += (double)PriorStats.Earnings.Amount;
                }
            }
            if (gs > 0)
            {
                eps = ge / gs;
            }
            return eps;
        }
        #endregion

        #region Properties

        public PPLineCollection PPLines
        {
            get { return m_ppLines; }
        }

        public WorkoutCollection Workouts
        {
            get { return m_workouts; }
        }

        /// <summary>
        /// The internal setter replaces the weak reference. The getter yields null if the race is
        /// gone.
        /// </summary>
        public virtual Race Race
        {
            get
            {
                return (m_race.Target as Race);
            }
            internal set
            {
                m_race = new WeakReference(value);
            }
        }

        public string Name
        {
            get { return (string)m_values[C.FIELD_NAME]; }
        }

        public Person Trainer
        {
            get { return (Person)m_values[C.FIELD_TRAINER]; }
        }

        public Person Jockey
        {
            get { return (Person)m_values[C.FIELD_JOCKEY]; }
        }

        public Person Owner
        {
            get { return (Person)m_values[C.FIELD_OWNER]; }
        }

        public SummaryStats OverallStats
        {
            get { return (SummaryStats)m_values[C.FIELD_TRAINER_JOCKEY_STATS]; }
        }

        public string ProgramNumber
        {
            get { return (string)m_values[C.FIELD_NUMBER]; }
        }

        public string Color
        {
            get { return (string)m_values[C.FIELD_COLOR]; }
        }

        /// <summary>
        /// This is the only stored field besides Note whose value can be changed after
        /// construction, and only from inside the assembly.
        /// </summary>
        public short PostPosition
        {
            get { return (short)m_values[C.FIELD_POST_POSITION]; }
            internal set { m_values[C.FIELD_POST_POSITION] = value; }
        }

        public Currency Earnings
        {
            get { return (Currency)m_values[C.FIELD_PURSE]; }
        }

        public Odds Odds
        {
            get { return (Odds)m_values[C.FIELD_ODDS]; }
        }

        /// <summary>
        /// Public setter that writes m_values directly and raises no event.
        /// </summary>
        public string Note
        {
            get { return (string)m_values[C.FIELD_NOTE]; }
            set { m_values[C.FIELD_NOTE] = value; }
        }

        public string Color2
        {
            get { return (string)m_values[C.FIELD_COUNTRY_OF_ORIGIN]; }
        }

        public string Breed
        {
            get { return (string)m_values[C.FIELD_REGISTRATION_NUMBER]; }        
        }

        public short Age
        {
            get { return (short)m_values[C.FIELD_AGE]; }
        }

        public Month BirthMonth
        {
            get { return (Month)m_values[C.FIELD_FOAL_MONTH]; }
        }

        public Sire SireRecord
        {
            get { return (Sire)m_values[C.FIELD_SIRE]; }
        }

        public Dam DamRecord
        {
            get { return (Dam)m_values[C.FIELD_DAM]; }
        }

        public Person Handler
        {
            get { return (Person)m_values[C.FIELD_BREEDER]; }
        }

        public string Equipment
        {
            get { return (string)m_values[C.FIELD_EQUIPMENT]; }
        }

        public SummaryStats RecentStats
        {
            get { return (SummaryStats)m_values[C.FIELD_OWNER_TRAINER_STATS]; }
        }

        public short StatusCode
        {
            get { return (short)m_values[C.FIELD_WEIGHT_ALLOWANCE]; }
        }

        public string Flags
        {
            get { return (string)m_values[C.FIELD_MEDICATION]; }
        }

        public ApprenticeAllowance Apprentice
        {
            get { return (ApprenticeAllowance)m_values[C.FIELD_APPRENTICE_CODE]; }
        }

        public short Handicap
        {
            get { return (short)m_values[C.FIELD_BLINKERS_OFF]; }
        }

        public HorseStats CareerStats
        {
            get { return (HorseStats)m_values[C.FIELD_TOTAL_STATS]; }
        }

        public HorseStats CurrentStats
        {
            get { return (HorseStats)m_values[C.FIELD_YEAR_STATS]; }
        }

        public HorseStats PriorStats
        {
            get { return (HorseStats)m_values[C.FIELD_CAREER_STATS]; }
        }

        public HorseStats TrackStats
        {
            get { return (HorseStats)m_values[C.FIELD_WITH_JOCKEY_STATS]; }
        }

        public HorseStats DistanceStats
        {
            get { return (HorseStats)m_values[C.FIELD_SIRE_PROGENY_STATS]; }
        }

        public HorseStats SurfaceStats
        {
            get { return (HorseStats)m_values[C.FIELD_DAM_PROGENY_STATS]; }
        }

        public HorseStats ClassStats
        {
            get { return (HorseStats)m_values[C.FIELD_DAMSIRES_PROGENY_STATS]; }
        }

        public short Rating
        {
            get { return (short)m_values[C.FIELD_ON_TRACK_SIRE_OFFSPRING]; }
        }

        public short OffTrackBreeding
        {
            get { return (short)m_values[C.FIELD_ON_TRACK_DAM_OFFSPRING]; }
        }

        public string Medication
        {
            get { return m_values[C.FIELD_BREED] as string; }
        }

        public string Gear
        {
            get { return m_values[C.FIELD_BREED_TYPE] as string; }
        }

        public bool IsFirstTimeOut
        {
            get { return (bool)m_values[C.FIELD_BLINKERS_ON]; }
        }

        
        /// <summary>
        /// Backed by the data-set row, not m_values. The setter writes and raises
        /// ContenderStatusChanged only when the new value differs, so assigning the current value
        /// is silent.
        /// </summary>
        public bool IsContender
        {
            get { return m_row.IsContender; }
            set 
            {
                if(m_row.IsContender != value)
                {
                    m_row.IsContender = value;
                    OnContenderStatusChanged();
                }
            }
        }
        /// <summary>
        /// Null and empty strings are both written as DBNull, and DBNull reads back as an empty
        /// string, so either input round-trips to "".
        /// </summary>
        public string Remarks
        {
            get 
            {
                if (m_row.IsNull(C.DB_COMMENT))
                    return String.Empty;
                else
                    return m_row[C.DB_COMMENT] as string;
            }
            set 
            {
                if (null == value || value.Length == 0)
                    m_row[C.DB_COMMENT] = System.DBNull.Value;
                else
                    m_row[C.DB_COMMENT] = value;
            }
        }
        /// <summary>
        /// Raises ContenderStatusChanged with this horse as sender and empty arguments when any
        /// handler is attached.
        /// </summary>
        protected virtual void OnContenderStatusChanged()
        {
            if (ContenderStatusChanged != null)
                ContenderStatusChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Same pattern as IsContender: stored in the row, with an event only on a real change.
        /// </summary>
        public bool IsScratched
        {
            get { return m_row.IsScratched; }
            set 
            {
                if (m_row.IsScratched != value)
                {
                    m_row.IsScratched = value;
                    OnScratchedStatusChanged();
                }
            }
        }
        protected virtual void OnScratchedStatusChanged()
        {
            if (ScratchedStatusChanged != null)
                ScratchedStatusChanged(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Sets the line's back-reference to this horse before adding it. The first line added
        /// becomes the one UpdateStats scores.
        /// </summary>
        public void AddPPLine(PPLine ppLine)
        {
            ppLine.RaceHorse = this;
            m_ppLines.Add(ppLine);
        }

        /// <summary>
        /// Same as AddPPLine: the workout points back to this horse before it joins the collection.
        /// </summary>
        public void AddWorkout(Workout workout)
        {
            workout.Horse = this;
            m_workouts.Add(workout);
        }
        #endregion

        #region Accessors

        /// <summary>
        /// Exposes the data-set row so code in the same assembly can read or persist the entry's
        /// stored state.
        /// </summary>
        internal MIROLIX.Common.Data.RacingDataSet.HorseRow Row
        {
            get { return m_row; }
        }

        /// <summary>
        /// Returns the race number parsed in the constructor, not a position within the race.
        /// </summary>
        internal short Index
        {
            get { return (short)m_values[C.FIELD_RACE_NUMBER]; }
        }



        /// <summary>
        /// Fills the localized format string from CommonResources with the name and the runtime
        /// type's full name.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CommonResources.HorseToStringFormat, Name, this.GetType().ToString());
        }
        
        /// <summary>
        /// Earnings-per-start value computed by UpdateStats; 0 if UpdateStats has not run.
        /// </summary>
        internal double AverageValue
        {
            get { return averageValue; }
        }
        #endregion

        /// <summary>
        /// Another Horse is equal when the names match under invariant culture, ignoring case. Any
        /// other object falls back to base equality.
        /// </summary>
        public override bool Equals(object obj)
        {
            if(obj is Horse)
            {
                return ((Horse)obj).Name.Equals(this.Name,StringComparison.InvariantCultureIgnoreCase);
            }
            return base.Equals (obj);
        }

        /// <summary>
        /// Hashes the name with the same invariant, case-insensitive comparer that Equals uses, so
        /// equal horses hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return StringComparer.InvariantCultureIgnoreCase.GetHashCode(this.Name);
        }
    }
}
