/*
 * Tests for the race record model. The Records helpers build '|'-split field arrays in which only
 * chosen positions are filled. RecordFactory turns those arrays into races, horses,
 * past-performance lines and workouts, and the tests check the values read from them. Further
 * tests cover the line filters, the race and horse collections, the expiring cache map, download
 * subscriptions and the error types. Each test makes its own RecordFactory and RacingDataSet. A
 * horse is created in the same data set as its race before AddHorse, and its lines and workouts
 * are attached after it exists.
 */
using System;
using System.Linq;
using App.Printing;
using MIROLIX.Common.Comparison;
using MIROLIX.Common.Data;
using MIROLIX.Common.Resources;
using MIROLIX.Common.Types;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Records as the race file reader hands them to RecordFactory: fields split by '|', every
	/// field not set here "0". Fields that the readers compare with hidden strings hold the
	/// stand-in's answer (the id as text).
	/// </summary>
	static class Records
	{
		/// <summary>
		/// Passed to CreateRace, CreatePPLine and CreateWorkout; CreateHorse takes no version in
		/// these tests.
		/// </summary>
		public static readonly Version Format = new Version(30, 0);
		public const string PPYes = "35395";
		public const string PPDateFormat = "35321";

		/// <summary>
		/// Starts with count fields that all hold "0", then reads pairs as (index, value) two at a
		/// time. For example, Fields(3, 1, "x") gives { "0", "x", "0" }. Pairs must alternate int
		/// and string or the casts throw, and an index at or past count throws
		/// IndexOutOfRangeException.
		/// </summary>
		static string[] Fields(int count, params object[] pairs)
		{
			var fields = Enumerable.Repeat("0", count).ToArray();
			for(int i = 0; i < pairs.Length; i += 2) {
				fields[(int)pairs[i]] = (string)pairs[i + 1];
			}
			return fields;
		}

		/// <summary>
		/// A 28-field race record. The first test reads index 1 as the date, 2 as the track, 3 as
		/// the race number, 6 as the distance in feet and 25 as the post time. Race 3 at AQU on
		/// 01/02/2026 therefore gets the key AQU:01/02/2026:03.
		/// </summary>
		public static string[] Race(string track, int number, string postTime)
		{
			return Fields(28, 1, "01/02/2026", 2, track, 3, number.ToString(), 4, "", 6, "3960", 9, "K", 10, "", 13, "50000",
				14, "3", 15, "K", 19, "Allowance conditions", 20, "NP", 25, postTime, 27, "1");
		}

		/// <summary>
		/// Index 4 holds the post plus "A" and index 83 holds the post alone. When coupled is true,
		/// index 8 gets C.TRUE, which the load test shows becomes a scratched first entry. Indexes
		/// 10 and 14 give 3 starts and 30000, and 16 and 20 give 10 starts and 70000; the
		/// UpdateStats test combines them.
		/// </summary>
		public static string[] Horse(string track, int race, string name, int post, bool coupled = false)
		{
			return Fields(87, 0, "01/02/2026", 1, track, 2, race.ToString(), 3, name, 4, post + "A", 5, "5-2", 7, "b", 8, coupled ? C.TRUE : "N",
				9, "2026", 10, "3", 14, "30000", 15, "2025", 16, "10", 20, "70000", 21, "J Rider", 23, "2022", 24, "3", 28, "Sire Name", 29, "",
				30, "Dam Name", 31, "Dam Sire", 32, "T Trainer", 39, C.TRUE, 40, "N", 50, "13", 54, "90000", 83, post.ToString());
		}

		/// <summary>
		/// The name is written to no field. The finish goes to both index 35 and index 52.
		/// FilterTests overwrites index 85 (surface code), 12 (condition) and 5 (track) of this
		/// record.
		/// </summary>
		public static string[] PPLine(string name, string finish)
		{
			return Fields(86, 0, PPDateFormat, 2, "2025", 3, "SA", 4, PPDateFormat, 5, "SA", 6, "5", 7, "3960", 8, "", 9, "", 10, PPYes, 11, "",
				12, "ft", 17, "3", 26, "22.4", 27, "45.6", 28, "70.2", 29, "58.0", 30, "1", 31, "2", 32, "3", 33, "2", 34, "2", 35, finish,
				36, "1.5", 37, "1", 38, "1.25", 39, "0.75", 46, PPYes, 47, "2.5", 52, finish, 55, "50", 64, "A", 67, "B", 70, "C", 73, "rallied", 77, "j rider", 85, "1");
		}

		/// <summary>
		/// Index 6 is the distance in feet: 2640 / 660 gives the 4f the first test expects. A test
		/// blanks it to make a timed-only workout.
		/// </summary>
		public static string[] Workout(string name)
		{
			return Fields(22, 2, "3", 3, name, 4, "12/20/25", 5, "AQU", 6, "2640", 7, "", 8, "", 9, "X", 10, "ft", 11, "48.2", 12, "X");
		}
	}

	public class RecordTests
	{
		[Fact]
		public void RecordsBecomeARaceWithItsHorseLinesAndWorkouts()
		{
			var factory = new RecordFactory();
			var data = new RacingDataSet();
			var race = factory.CreateRace(Records.Format, Records.Race("AQU", 3, "01/02/2026 13:15"), data);
			var horse = factory.CreateHorse(Records.Horse("AQU", 3, "Bold Runner", 2), data);
			// AddHorse also links the horse back to the race, which Assert.Same(race, horse.Race)
			// checks below.
			race.AddHorse(horse);
			horse.AddPPLine(factory.CreatePPLine(Records.Format, Records.PPLine("Bold Runner", "2")));
			horse.AddWorkout(factory.CreateWorkout(Records.Format, Records.Workout("Bold Runner")));

			Assert.Equal("AQU:01/02/2026:03", race.GetKey());
			Assert.Equal(new DateTime(2026, 1, 2, 13, 15, 0), race.RaceDateTime);
			// 3960 feet from index 6 of the race record reads as 6f (3960 / 660).
			Assert.Equal("6f", race.RaceDistance.ToString());
			Assert.Equal("TURF", race.Surface.ToString());
			Assert.Equal("3yo", race.AgeLimits.ToString());
			Assert.Equal("Allowance conditions", race.Conditions);
			Assert.Equal(Ages.ThreeYearOlds, AgeRestrictions.FromLimits(race.AgeLimits));
			Assert.True(race.IsEnabled);
			Assert.Same(race, horse.Race);

			Assert.Equal(4, horse.Age);
			// Program number "2A" from index 4 reads back lower-cased as "2a".
			Assert.Equal("2a", horse.ProgramNumber);
			Assert.Equal("5-2", horse.Odds.ToDisplayString());
			Assert.Equal("L, ", horse.Flags);
			Assert.Equal(90000m, horse.CareerStats.Earnings.Amount);

			PPLine line = horse.PPLines[0];
			Assert.Same(horse, line.RaceHorse);
			Assert.True(line.RaceDistance.IsSprint);
			// 70.2 is index 28 of the line. The beaten lengths below come from indexes 36 and 39.
			Assert.Equal(70.2m, line.FinishTime.Seconds);
			Assert.Equal(1.5m, line.EarlyBeatenLengthsAdjusted.Lengths);
			Assert.Equal(0.75m, line.FinishBeatenLengthsAdjusted.Lengths);
			Assert.Equal("¾", line.FinishBeatenLengths.ToString());
			// Index 47 holds 2.5. The raw form prints with two decimals and a trailing star, and
			// the display form shows the fraction 5-2.
			Assert.Equal("2.50*", line.Betting.ToString());
			Assert.Equal("5-2", line.Betting.ToDisplayString());
			Assert.Equal(2, MIROLIX.Common.Types.Position.ToInt32(line.FinishPosition));
			// Read from index 6 of the line record.
			Assert.Equal(5, line.ForeignTrackRaceNumber);

			Workout work = horse.Workouts[0];
			// 2640 feet prints in short form as 4f.
			Assert.Equal("4f", work.Distance.ToShortString());
			Assert.Equal(48.2m, work.Time.Seconds);
			Assert.Equal("Gate ", work.Flags);
			Assert.True(work.OnTrainingTrack);

			// a timed-only workout has no distance
			var timed = Records.Workout("Bold Runner");
			// Blanking the distance field leaves a workout of 0 feet instead of throwing.
			timed[6] = "";
			Assert.Equal(0, factory.CreateWorkout(Records.Format, timed).Distance.Feet);
		}

		[Fact]
		public void CodesClassifyRacesAndValuesCompareWithNothing()
		{
			Assert.True(new RaceType("ALW").IsAllowance);
			Assert.False(new RaceType("CL").IsAllowance);
			Assert.True(new RaceType("MCL").IsClaiming);
			Assert.False(new RaceType("MSW").IsClaiming);
			Assert.False(new TrackCondition("ft").Equals(null));
			Assert.False(new Person("J Rider").Equals(null));
			// 10 starts with 3 wins prints as 30%; the format is starts-wins-seconds-thirds(win%).
			Assert.Equal("10-3-2-1(30%)", new SummaryStats(10, 3, 2, 1).ToString());
		}

		[Fact]
		public void UpdateStatsScoresTheLastLineAndEarningsPerStart()
		{
			var factory = new RecordFactory();
			var data = new RacingDataSet();
			var horse = factory.CreateHorse(Records.Horse("AQU", 3, "Bold Runner", 2), data);
			horse.AddPPLine(factory.CreatePPLine(Records.Format, Records.PPLine("Bold Runner", "2")));
			// UpdateStats fills the indexer fields that the asserts below read by C.FIELD_* keys.
			horse.UpdateStats();
			// The expected confidence for a single line that finished second.
			Assert.Equal(3.5f * 18, (float)horse[C.FIELD_CONFIDENCE]);
			// 50 matches index 55 of the line record.
			Assert.Equal(50f, (float)horse[C.FIELD_SPEED]);
			// 3 current starts earning 30000 are too few: 10 prior starts earning 70000 count too
			Assert.Equal(100000.0 / 13, horse.AverageValue, 6);
		}

		[Fact]
		public void AHorseRowKeepsTheUsersMarksAcrossALoad()
		{
			var factory = new RecordFactory();
			var data = new RacingDataSet();
			// Created first, the coupled entry is scratched.
			var coupled = factory.CreateHorse(Records.Horse("AQU", 3, "Twin", 1, coupled: true), data);
			Assert.True(coupled.IsScratched);

			var horse = factory.CreateHorse(Records.Horse("AQU", 3, "Bold Runner", 2), data);
			horse.IsContender = true;
			horse.Remarks = "likes the rail";
			// Commits the contender mark and remarks before the same horse is read again.
			data.AcceptChanges();
			// Creating the same horse again in the same data set finds its row. The user's marks
			// survive, the coupled flag no longer scratches it, and the RaceEntry table still
			// holds a single row.
			var again = factory.CreateHorse(Records.Horse("AQU", 3, "Bold Runner", 2, coupled: true), data);
			Assert.True(again.IsContender);
			Assert.False(again.IsScratched);
			Assert.Equal("likes the rail", again.Remarks);
			Assert.Single(data.RaceEntry.Rows.Cast<object>());
		}

		[Fact]
		public void TrackParseKnowsCodesAliasesAndNewTracks()
		{
			// A code with a trailing underscore and the plain code give the same Track object. A
			// suffixed code such as AQU1 and the alias BAQ map to Aqueduct.
			Assert.Equal("Santa Anita", Track.Parse("SA_").Name);
			Assert.Same(Track.Parse("SA"), Track.Parse("SA_"));
			Assert.Equal("SA_", Track.Parse("SA").AlternateAbbreviation);
			Assert.Equal("Aqueduct", Track.Parse("AQU1").Name);
			Assert.Equal("AQU", Track.Parse("BAQ").ActualTrackId);
			Assert.Equal(-5, Track.Parse("BAQ").GetTimeZoneOffset(new DateTime(2026, 1, 2)));
			// An unknown code makes a new track named after the code. A later lookup in lower case
			// returns that same object.
			var unknown = Track.Parse("ZZZ");
			Assert.Equal("ZZZ", unknown.Name);
			Assert.Same(unknown, Track.Parse("zzz"));
			Assert.True(Track.Parse("GP").IsSynthetic(new DateTime(2026, 1, 2)));
		}
	}

	public class FilterTests
	{
		/// <summary>
		/// Starts from a line that finished first and overwrites the surface code (85), the
		/// condition (12) and the track (5).
		/// </summary>
		static PPLine Line(string surfaceCode, string condition, string track = "SA")
		{
			var fields = Records.PPLine("x", "1");
			fields[85] = surfaceCode;
			fields[12] = condition;
			fields[5] = track;
			return new RecordFactory().CreatePPLine(Records.Format, fields);
		}

		[Fact]
		public void EachFilterKeepsAndDropsItsLines()
		{
			// Surface codes 0, 1 and 8 act as dirt, turf and polytrack. The GP line with code 0
			// still counts as all-weather, matching IsSynthetic for GP in the track test.
			PPLine dirt = Line("0", "ft"), turf = Line("1", "sly"), poly = Line("8", "ft"), synthetic = Line("0", "fst", "GP");
			// Each case lists lines its filter must pass and lines it must reject; the fourth line
			// is checked only where it is listed.
			var cases = new (ILineFilter filter, PPLine[] kept, PPLine[] dropped)[] {
				(new DirtFilter(), new[] { dirt, poly }, new[] { turf }),
				(new NotDirtFilter(), new[] { turf }, new[] { dirt, poly }),
				(new TurfFilter(), new[] { turf }, new[] { dirt, poly }),
				(new NotTurfFilter(), new[] { dirt, poly }, new[] { turf }),
				(new PolytrackFilter(), new[] { poly }, new[] { dirt, turf }),
				(new AllWeatherFilter(), new[] { poly, synthetic }, new[] { dirt, turf }),
				(new NotAllWeatherFilter(), new[] { dirt, turf }, new[] { poly, synthetic }),
				(new FastTrackFilter(), new[] { dirt, synthetic }, new[] { turf }),
				(new OffTrackFilter(), new[] { turf, synthetic }, new[] { dirt }),
				(new NotOffTrackFilter(), new[] { dirt }, new[] { turf }),
			};
			foreach(var c in cases) {
				// The filter's type name is the assert message, so a failure names the filter.
				Assert.All(c.kept, l => Assert.True(c.filter.Test(l), c.filter.GetType().Name));
				Assert.All(c.dropped, l => Assert.False(c.filter.Test(l), c.filter.GetType().Name));
			}
			// NotDirt and Turf share a category, as do OffTrack and FastTrack; a Basket keeps one
			// filter per category.
			Assert.Equal(new NotDirtFilter().Category, new TurfFilter().Category);
			Assert.Equal(new OffTrackFilter().Category, new FastTrackFilter().Category);
			Assert.NotEqual(new OffTrackFilter().Category, new TurfFilter().Category);
		}
	}

	public class CollectionTests
	{
		static Race NewRace(RacingDataSet data, string track, int number, string time)
		{
			return new RecordFactory().CreateRace(Records.Format, Records.Race(track, number, time), data);
		}

		[Fact]
		public void RacesSortAndAreFoundByTrack()
		{
			var data = new RacingDataSet();
			var races = new RaceCollection();
			races.Add(NewRace(data, "SAR", 1, "01/02/2026 13:00"));
			races.AddRace(NewRace(data, "AQU", 2, "01/02/2026 12:00"));
			races.Add(NewRace(data, "AQU", 1, "01/02/2026 14:00"));
			// FindIndex by track returns the first race at that track: index 1 here, since SAR was
			// added first.
			Assert.Equal(1, races.FindIndex("AQU"));
			Assert.Equal(-1, races.IndexOf("BEL"));
			// Sorting by track gives AQU, AQU, SAR; the order of the two AQU races is not
			// asserted.
			races.Sort(RaceProperties.TRACK);
			Assert.Equal(new[] { "AQU", "AQU", "SAR" }, races.Cast<Race>().Select(r => r.Track.Abbreviation));
			// Post times 12:00, 13:00 and 14:00 give AQU 2, SAR 1, AQU 1, so the race numbers read
			// 2, 1, 1.
			races.Sort(RaceProperties.DATE);
			Assert.Equal(new[] { 2, 1, 1 }, races.Cast<Race>().Select(r => (int)r.RaceNumber));
			// Clearing the clone leaves the original's three races.
			var copy = races.Clone();
			copy.Clear();
			Assert.Equal(3, races.Count);
			// A newly made race with the same track, date and number counts as contained, so
			// Contains compares by value.
			Assert.True(races.Contains(NewRace(data, "AQU", 2, "01/02/2026 12:00")));
		}

		[Fact]
		public void HorsesSortLookUpAndDropTheScratched()
		{
			var data = new RacingDataSet();
			var factory = new RecordFactory();
			var race = NewRace(data, "AQU", 3, "01/02/2026 13:15");
			// Added in the order Cee, Ay, Bee, with posts 3, 1, 2.
			foreach(var (name, post) in new[] { ("Cee", 3), ("Ay", 1), ("Bee", 2) }) {
				race.AddHorse(factory.CreateHorse(Records.Horse("AQU", 3, name, post), data));
			}
			// Name lookup ignores case, as "bee" and "AY" show.
			race.Horses["bee"].IsScratched = true;
			var byPost = race.Horses.Copy();
			byPost.SortBy(C.FIELD_POST_POSITION);
			Assert.Equal(new[] { "Ay", "Bee", "Cee" }, byPost.Cast<Horse>().Select(h => h.Name));
			// Sorting the copy leaves the race's own list in insertion order.
			Assert.Equal("Cee", race.Horses[0].Name);
			byPost.Reverse();
			// Reversed by post, the order is Cee, Bee, Ay, so Ay is at index 2.
			Assert.Equal(2, byPost.IndexOf(race.Horses["AY"]));
			byPost.RemoveScratched();
			Assert.Equal(new[] { "Cee", "Ay" }, byPost.Cast<Horse>().Select(h => h.Name));
			Assert.Equal(3, race.Horses.Count);
			// An unknown name returns null rather than throwing.
			Assert.Null(race.Horses["Dee"]);
		}
	}

	public class DataTests
	{
		class Entry : IExpirable
		{
			public bool IsExpired { get; set; }
		}

		[Fact]
		public void ExpirableCacheMapDropsExpiredValues()
		{
			// The map hides values whose IsExpired is true, whether they were expired when added
			// or expired later.
			var map = new ExpirableCacheMap<string, Entry>();
			var fresh = new Entry();
			var stale = new Entry();
			map.Add("fresh", fresh);
			map.Add("stale", stale);
			map.Add("old", new Entry { IsExpired = true });
			Assert.False(map.ContainsKey("old"));
			stale.IsExpired = true;
			Assert.False(map.TryGetValue("stale", out _));
			// Keys and the count list only live values.
			Assert.Equal(new[] { "fresh" }, map.Keys.ToArray());
			Assert.Single(map);
			Assert.Same(fresh, map["fresh"]);
			// a live value takes the place of an expired one
			var renewed = new Entry();
			// Adding under a key whose value expired replaces it without a duplicate-key error.
			map.Add("stale", renewed);
			Assert.Same(renewed, map["stale"]);
		}

		[Fact]
		public void SubscriptionCoversListedFileTypes()
		{
			// Spaces around the numbers are allowed and a non-number like "x" is passed over. With
			// no FileTypes set, no type is covered.
			var subscription = new DownloadSubscription { FileTypes = "1, 3,x" };
			Assert.True(subscription.IsFileTypeCovered(1));
			Assert.False(subscription.IsFileTypeCovered(2));
			Assert.False(new DownloadSubscription().IsFileTypeCovered(1));
		}

		[Fact]
		public void ErrorTypesTellWhetherTheProgramCanGoOn()
		{
			// RegistryDataException's flag sets IsRecoverable. ApplicationFault is recoverable and
			// DefaultFailure is not.
			ConfigurationLoadException unrecoverable = new RegistryDataException("missing", false);
			Assert.False(unrecoverable.IsRecoverable);
			Assert.True(new RegistryDataException("missing", true).IsRecoverable);
			Assert.True(new ApplicationFault("file.ptd2").IsRecoverable);
			Assert.False(new DefaultFailure("failed").IsRecoverable);
			var inner = new Exception("inner");
			Assert.Same(inner, new ApplicationFault("file.ptd2", inner).InnerException);
		}
	}
}
