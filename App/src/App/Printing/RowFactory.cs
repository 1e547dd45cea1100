/*
 * Keeps the rows of race and horse edits in a RacingDataSet in step with a SQLite database whose
 * path comes from the user's registry key. SelectOrInsertRace and SelectOrInsertHorse return the
 * row already in the data set, or add one and fill it from the database. A filled row is then
 * accepted, so it counts as unchanged. Save writes every added or modified row in one transaction,
 * races before horses, and then accepts all changes. Remember stores the data set that
 * SaveSettings later saves. A horse needs its race row in the data set before it is added.
 */
using System;
using System.Data;
using System.Data.SQLite;
using MIROLIX.Common.Data;
using MIROLIX.Common.Resources;
using MIROLIX.Common.Strings;
using MIROLIX.Common.Types;

namespace App.Printing
{
	/// <summary>
	/// Finds the rows of the user's edits for a race or horse, adding them when they are new with
	/// the values saved earlier in the database that DBPath names, and saves the edits back there.
	/// </summary>
	public class RowFactory
	{
		// The data set of the races loaded last; SaveSettings writes its edits.
		private static RacingDataSet s_loaded;

		/// <summary>
		/// The data set is searched by the key from Race.GetKey, while the database row is matched
		/// on the raw track text, date and race number, so both must describe the same race.
		/// </summary>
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
				// The row is added before the database is read. With no database, or no stored
				// row, it stays in the table in the Added state with IsEnabled true, and Save will
				// insert it.
				dataSet.RaceEntry.Rows.Add(row);

				using (SQLiteConnection connection = OpenDatabase())
				{
					if (connection != null)
					{
						using (SQLiteCommand command = RaceCommand(connection, "SELECT enabled, notes FROM Races WHERE track = @track AND date = @date AND race_number = @race_number", row))
						using (SQLiteDataReader reader = command.ExecuteReader())
						{
							// Only the first matching row is read; with none, the row keeps its
							// defaults and stays Added.
							if (reader.Read())
							{
								// enabled is stored as an integer, so any nonzero value reads as
								// true.
								row.IsEnabled = reader.GetInt64(0) != 0;
								row["destination_pp"] = reader.GetValue(1);
								// Accepting marks the values read from the database as unchanged,
								// so Save writes this race again only after the user edits it.
								row.AcceptChanges();
							}
						}
					}
				}
			}
			return row;
		}

		/// <summary>
		/// The race row for raceKey must already be in the data set: the relation rejects a horse
		/// whose race is missing, and RaceCommand reads the race row's columns.
		/// </summary>
		internal static RacingDataSet.HorseRow SelectOrInsertHorse(RacingDataSet dataSet, string name, string raceKey)
		{
			RacingDataSet.HorseRow row = dataSet.Horse.FindByRaceKeyName(raceKey, name);
			if (row == null)
			{
				row = dataSet.Horse.NewHorseRow();
				row["RaceKey"] = raceKey;
				row["name"] = name;
				dataSet.Horse.Rows.Add(row);

				using (SQLiteConnection connection = OpenDatabase())
				{
					if (connection != null)
					{
						// The subquery finds the race's id from its track, date and number, so a
						// name is matched only among the runners of that race.
						using (SQLiteCommand command = RaceCommand(connection, "SELECT contender, scratched, comment FROM Runners WHERE name = @name AND race_id = (SELECT id FROM Races WHERE track = @track AND date = @date AND race_number = @race_number)", dataSet.RaceEntry.FindByRaceKey(raceKey)))
						{
							command.Parameters.AddWithValue("@name", name);
							using (SQLiteDataReader reader = command.ExecuteReader())
							{
								if (reader.Read())
								{
									row.IsContender = reader.GetInt64(0) != 0;
									row.IsScratched = reader.GetInt64(1) != 0;
									row[C.DB_COMMENT] = reader.GetValue(2);
									row.AcceptChanges();
								}
							}
						}
					}
				}
			}
			return row;
		}

		/// <summary>
		/// Writes the edits of the races loaded last.
		/// </summary>
		public void SaveSettings()
		{
			RacingDataSet loaded = s_loaded;
			if (loaded != null)
			{
				Save(loaded);
			}
		}

		/// <summary>
		/// Writes the races and horses that are new or changed since they were read or saved.
		/// </summary>
		internal static void Save(RacingDataSet dataSet)
		{
			using (SQLiteConnection connection = OpenDatabase())
			{
				if (connection == null)
				{
					// Without a database nothing is written and the rows stay changed, so a later
					// save can still write them.
					return;
				}

				using (SQLiteTransaction transaction = connection.BeginTransaction())
				{
					// Only added rows and the current values of modified rows are selected;
					// deleted rows are not written.
					foreach (RacingDataSet.RaceEntryRow race in dataSet.RaceEntry.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
					{
						// An existing race with the same track, date and number gets its enabled
						// flag and notes replaced instead of a second row.
						using (SQLiteCommand command = RaceCommand(connection, "INSERT INTO Races (track, date, race_number, enabled, notes) VALUES (@track, @date, @race_number, @enabled, @notes) ON CONFLICT (track, date, race_number) DO UPDATE SET enabled = excluded.enabled, notes = excluded.notes", race))
						{
							command.Parameters.AddWithValue("@enabled", race.IsEnabled ? 1 : 0);
							command.Parameters.AddWithValue("@notes", race["destination_pp"]);
							command.ExecuteNonQuery();
						}
					}

					// Races are written first in the same transaction, so a new race already has
					// an id when its horses' INSERT ... SELECT looks it up. With no matching race
					// the SELECT yields no row and nothing is inserted.
					foreach (RacingDataSet.HorseRow horse in dataSet.Horse.Select(null, null, DataViewRowState.Added | DataViewRowState.ModifiedCurrent))
					{
						using (SQLiteCommand command = RaceCommand(connection, "INSERT INTO Runners (race_id, name, contender, scratched, comment) SELECT id, @name, @contender, @scratched, @comment FROM Races WHERE track = @track AND date = @date AND race_number = @race_number ON CONFLICT (race_id, name) DO UPDATE SET contender = excluded.contender, scratched = excluded.scratched, comment = excluded.comment", dataSet.RaceEntry.FindByRaceKey((string)horse["RaceKey"])))
						{
							command.Parameters.AddWithValue("@name", horse["name"]);
							command.Parameters.AddWithValue("@contender", horse.IsContender ? 1 : 0);
							command.Parameters.AddWithValue("@scratched", horse.IsScratched ? 1 : 0);
							command.Parameters.AddWithValue("@comment", horse[C.DB_COMMENT]);
							command.ExecuteNonQuery();
						}
					}

					// An exception before this point disposes the transaction uncommitted, which
					// rolls back every write and skips the AcceptChanges below.
					transaction.Commit();
				}
			}
			// Marks every row unchanged, so the next save writes only newer edits.
			dataSet.AcceptChanges();
		}

		internal static void Remember(RacingDataSet dataSet)
		{
			// One static field shared by all instances: each load replaces the set that
			// SaveSettings saves.
			s_loaded = dataSet;
		}

		/// <summary>
		/// Opens the database named by DBPath, creating its tables when they are missing; null
		/// when no database is set.
		/// </summary>
		private static SQLiteConnection OpenDatabase()
		{
			string path = null;
			using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(MIROLIX.ElteBex.App.MainRegistryKey))
			{
				if (key != null)
				{
					path = key.GetValue("DBPath") as string;
				}
			}
			// A missing key, a missing value or an empty path all give null, and callers then skip
			// the database.
			if (string.IsNullOrEmpty(path))
			{
				return null;
			}

			SQLiteConnection connection = new SQLiteConnection("Data Source=" + path);
			connection.Open();
			// The schema script runs on every open, before any query on the connection.
			using (SQLiteCommand command = new SQLiteCommand(new DataLoader().Get("MIROLIX.ElteBex.Data.SQLite.Schema.sql"), connection))
			{
				command.ExecuteNonQuery();
			}
			return connection;
		}

		/// <summary>
		/// A command on the connection with the race's track, date and number as parameters.
		/// </summary>
		private static SQLiteCommand RaceCommand(SQLiteConnection connection, string sql, RacingDataSet.RaceEntryRow race)
		{
			SQLiteCommand command = new SQLiteCommand(sql, connection);
			command.Parameters.AddWithValue("@track", race["track"]);
			// The date is passed as text with a four-digit year and two-digit month and day, so
			// writing and reading one race use the same form.
			command.Parameters.AddWithValue("@date", ((DateTime)race["date"]).ToString("yyyy-MM-dd"));
			command.Parameters.AddWithValue("@race_number", race["race_number"]);
			return command;
		}
	}
}
