using System;
using MIROLIX.Common.Data;
using MIROLIX.Common.Types;

namespace App.Printing
{
	/// <summary>
	/// Finds the rows of the user's edits for a race or horse, adding them when they are new.
	/// </summary>
	public class RowFactory
	{
		internal static RacingDataSet.RaceEntryRow GetRaceRow(RacingDataSet dataSet, string track, RaceDate date, short raceNumber)
		{
			return SelectOrInsertRace(dataSet, track, date, raceNumber);
		}

		internal static RacingDataSet.RaceEntryRow SelectOrInsertRace(RacingDataSet dataSet, string track, RaceDate date, short raceNumber)
		{
			string key = Race.GetKey(Track.Parse(track), (DateTime)date, raceNumber);
			RacingDataSet.RaceEntryRow row = dataSet.RaceEntry.FindByRaceKey(key);
			if (row == null)
			{
				row = dataSet.RaceEntry.NewRaceEntryRow();
				row.RaceKey = key;
				row["track"] = track;
				row["date"] = date.Date;
				row["race_number"] = raceNumber;
				dataSet.RaceEntry.Rows.Add(row);
			}
			return row;
		}

		internal static RacingDataSet.HorseRow SelectOrInsertHorse(RacingDataSet dataSet, string name, string raceKey)
		{
			RacingDataSet.HorseRow row = dataSet.Horse.FindByRaceKeyName(raceKey, name);
			if (row == null)
			{
				row = dataSet.Horse.NewHorseRow();
				row["RaceKey"] = raceKey;
				row["name"] = name;
				dataSet.Horse.Rows.Add(row);
			}
			return row;
		}
	}
}
