/*
 * Holds the user's race and horse edits in two tables built in code: RaceEntry keyed by RaceKey,
 * and Horse keyed by RaceKey and name. A relation on RaceKey links the two tables. The typed row
 * classes expose the flag columns as bool properties, and the Find methods return null when no row
 * has the key.
 */
using System;
using System.Data;

namespace MIROLIX.Common.Data
{
	/// <summary>
	/// The user's edits of the loaded races: whether a race is enabled and its notes, and each
	/// horse's contender and scratched marks and remarks. Horses belong to their race by RaceKey.
	/// </summary>
	public class RacingDataSet : DataSet
	{
		private RaceEntryDataTable tableRaceEntry;
		private HorseDataTable tableHorse;

		public RacingDataSet()
		{
			DataSetName = "RacingDataSet";
			tableRaceEntry = new RaceEntryDataTable();
			tableHorse = new HorseDataTable();
			Tables.Add(tableRaceEntry);
			Tables.Add(tableHorse);
			// The relation also adds a foreign key constraint, so a horse row whose RaceKey has no
			// race row is rejected when it is added.
			Relations.Add("RaceEntry_Horse", tableRaceEntry.RaceKeyColumn, tableHorse.RaceKeyColumn);
		}

		public RaceEntryDataTable RaceEntry
		{
			get { return tableRaceEntry; }
		}

		public HorseDataTable Horse
		{
			get { return tableHorse; }
		}

		public class RaceEntryDataTable : TypedTableBase<RaceEntryRow>
		{
			public RaceEntryDataTable()
			{
				TableName = "RaceEntry";
				Columns.Add("RaceKey", typeof(string));
				Columns.Add("track", typeof(string));
				Columns.Add("date", typeof(DateTime));
				Columns.Add("race_number", typeof(short));
				// New races start enabled unless the database says otherwise.
				Columns.Add("IsEnabled", typeof(bool)).DefaultValue = true;
				// This column holds the race's notes; RowFactory maps it to the notes column of
				// the database.
				Columns.Add("destination_pp", typeof(string));
				// The key makes Rows.Find work and makes a second row with the same RaceKey fail
				// when it is added.
				PrimaryKey = new DataColumn[] { RaceKeyColumn };
			}

			public DataColumn RaceKeyColumn
			{
				get { return Columns["RaceKey"]; }
			}

			public RaceEntryRow FindByRaceKey(string raceKey)
			{
				return (RaceEntryRow)Rows.Find(raceKey);
			}

			public RaceEntryRow NewRaceEntryRow()
			{
				return (RaceEntryRow)NewRow();
			}

			protected override Type GetRowType()
			{
				return typeof(RaceEntryRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new RaceEntryRow(builder);
			}
		}

		public class RaceEntryRow : DataRow
		{
			internal RaceEntryRow(DataRowBuilder builder) : base(builder)
			{
			}

			public string RaceKey
			{
				get { return (string)this["RaceKey"]; }
				set { this["RaceKey"] = value; }
			}

			public bool IsEnabled
			{
				// The cast needs a bool in the column; the column default gives each new row one.
				get { return (bool)this["IsEnabled"]; }
				set { this["IsEnabled"] = value; }
			}
		}

		public class HorseDataTable : TypedTableBase<HorseRow>
		{
			public HorseDataTable()
			{
				TableName = "Horse";
				Columns.Add("RaceKey", typeof(string));
				Columns.Add("name", typeof(string));
				Columns.Add("IsContender", typeof(bool)).DefaultValue = false;
				Columns.Add("IsScratched", typeof(bool)).DefaultValue = false;
				Columns.Add(MIROLIX.Common.Resources.C.DB_COMMENT, typeof(string));
				// The key is race and name together, so the same name may appear in different
				// races; FindByRaceKeyName passes the values in this order.
				PrimaryKey = new DataColumn[] { RaceKeyColumn, Columns["name"] };
			}

			public DataColumn RaceKeyColumn
			{
				get { return Columns["RaceKey"]; }
			}

			public HorseRow FindByRaceKeyName(string raceKey, string name)
			{
				return (HorseRow)Rows.Find(new object[] { raceKey, name });
			}

			public HorseRow NewHorseRow()
			{
				return (HorseRow)NewRow();
			}

			protected override Type GetRowType()
			{
				return typeof(HorseRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new HorseRow(builder);
			}
		}

		public class HorseRow : DataRow
		{
			internal HorseRow(DataRowBuilder builder) : base(builder)
			{
			}

			public bool IsContender
			{
				get { return (bool)this["IsContender"]; }
				set { this["IsContender"] = value; }
			}

			public bool IsScratched
			{
				get { return (bool)this["IsScratched"]; }
				set { this["IsScratched"] = value; }
			}
		}
	}
}
