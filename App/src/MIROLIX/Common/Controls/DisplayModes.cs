namespace MIROLIX.Common.Controls
{
	/// <summary>
	/// The order of the horses on the race board.
	/// </summary>
	public enum DisplayOrder
	{
		PostPosition = 0
	}

	/// <summary>
	/// Where a horse's workouts are shown: below its lines, as lines of their own, or between its lines by date.
	/// </summary>
	public enum WorkoutDisplayMode
	{
		Embedded = 0,
		Normal = 1,
		Interleaved = 2
	}

	public enum TimesMode
	{
		Tenths = 0,
		Fifths = 1
	}

	public enum RatingsMode
	{
		RaceInternals = 0,
		RaceTimes = 1,
		HorseTimes = 2,
		HorseRatings = 3,
		HorseInternals = 4
	}

	/// <summary>
	/// The race list's sort order; saved as its int value.
	/// </summary>
	public enum SortColumn
	{
		TrackRace = 0,
		Time = 1
	}
}
