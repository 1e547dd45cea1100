/*
 * Holds string constants used as field keys, labels and marks. Being const, each value is copied
 * into the code that uses it when that code is compiled, so a changed value needs every user
 * rebuilt.
 */
namespace MIROLIX.Common.Resources
{
	/// <summary>
	/// Field keys of a horse's values, the labels of its record lines and the data file's marks.
	/// </summary>
	public static class C
	{
		public const string TRUE = "Y";
		/// <summary>
		/// MM is the month and dd the day. In .NET formats the slash is replaced by the current
		/// culture's date separator.
		/// </summary>
		public const string FORMAT_RACE_DATE = "MM/dd/yyyy";
		/// <summary>
		/// Names the comment column of RacingDataSet's Horse table. RowFactory's SQL writes the
		/// Runners column name as literal text, so a new value here would no longer match that
		/// column name.
		/// </summary>
		public const string DB_COMMENT = "comment";

		/// <summary>
		/// Keys are the string values, which need not match the constant names: FIELD_NUMBER is
		/// ProgramNumber, FIELD_POST_POSITION is HorsePostPosition and FIELD_CONFIDENCE is Score.
		/// </summary>
		public const string FIELD_RACE_NUMBER = "RaceNumber";
		public const string FIELD_DATE = "Date";
		public const string FIELD_TRACK = "Track";
		public const string FIELD_NAME = "Name";
		public const string FIELD_NUMBER = "ProgramNumber";
		public const string FIELD_COLOR = "Color";
		public const string FIELD_POST_POSITION = "HorsePostPosition";
		public const string FIELD_JOCKEY = "Jockey";
		public const string FIELD_OWNER = "Owner";
		public const string FIELD_TRAINER = "Trainer";
		public const string FIELD_BREEDER = "Breeder";
		public const string FIELD_TRAINER_JOCKEY_STATS = "TrainerJockeyStats";
		public const string FIELD_OWNER_TRAINER_STATS = "OwnerTrainerStats";
		public const string FIELD_PURSE = "Purse";
		public const string FIELD_AGE = "Age";
		public const string FIELD_FOAL_MONTH = "FoalMonth";
		public const string FIELD_COUNTRY_OF_ORIGIN = "CountryOfOrigin";
		public const string FIELD_REGISTRATION_NUMBER = "RegistrationNumber";
		public const string FIELD_SIRE = "Sire";
		public const string FIELD_DAM = "Dam";
		public const string FIELD_EQUIPMENT = "Equipment";
		public const string FIELD_BLINKERS_OFF = "BlinkersOff";
		public const string FIELD_BLINKERS_ON = "BlinkersOn";
		public const string FIELD_APPRENTICE_CODE = "ApprenticeCode";
		public const string FIELD_MEDICATION = "Medication";
		public const string FIELD_WEIGHT_ALLOWANCE = "WeightAllowance";
		public const string FIELD_TOTAL_STATS = "TotalStats";
		public const string FIELD_YEAR_STATS = "YearStats";
		public const string FIELD_CAREER_STATS = "CareerStats";
		public const string FIELD_WITH_JOCKEY_STATS = "WithJockeyStats";
		public const string FIELD_SIRE_PROGENY_STATS = "SireProgenyStats";
		public const string FIELD_DAM_PROGENY_STATS = "DamProgenyStats";
		public const string FIELD_DAMSIRES_PROGENY_STATS = "DamSiresProgenyStats";
		public const string FIELD_ODDS = "Odds";
		public const string FIELD_ON_TRACK_SIRE_OFFSPRING = "OnTrackSireOffspring";
		public const string FIELD_ON_TRACK_DAM_OFFSPRING = "OnTrackDamOffspring";
		public const string FIELD_BREED = "Breed";
		public const string FIELD_BREED_TYPE = "BreedType";
		public const string FIELD_CALCUTTA = "Calcutta";
		public const string FIELD_NOTE = "Note";
		public const string FIELD_POINTS_LAST = "PointsLast";
		public const string FIELD_POINTS_SECOND = "PointsSecond";
		public const string FIELD_POINTS_THIRD = "PointsThird";
		public const string FIELD_CONFIDENCE = "Score";
		public const string FIELD_SPEED = "TopSpeed";

		/// <summary>
		/// Labels also go by value: the three progeny-stat labels are Dist, Surf and Class, and the
		/// total-stats label is Life.
		/// </summary>
		public const string FIELD_TOTAL_STATS_TEXT = "Life";
		public const string FIELD_SIRE_PROGENY_STATS_TEXT = "Dist";
		public const string FIELD_DAM_PROGENY_STATS_TEXT = "Surf";
		public const string FIELD_DAMSIRES_PROGENY_STATS_TEXT = "Class";
		public const string FIELD_LASIX_TEXT = "L";
		public const string FIELD_BUTE_TEXT = "B";
	}
}
