/*
 * Holds a flat table of track, runner key and scratched flag that Versions.Export fills and hands
 * to the exporter. The table has no primary key, so rows are kept as they are added, duplicates
 * included.
 */
using System;
using System.Data;

namespace MIROLIX.Common.Data
{
	/// <summary>
	/// The scratch marks handed to the exporter: one row per runner, found by its track and
	/// priteRen key.
	/// </summary>
	public class ScratchesDataSet : DataSet
	{
		private ScratchesDataTable tableScratches;

		public ScratchesDataSet()
		{
			DataSetName = "ScratchesDataSet";
			tableScratches = new ScratchesDataTable();
			Tables.Add(tableScratches);
		}

		public ScratchesDataTable Scratches
		{
			get { return tableScratches; }
		}

		public class ScratchesDataTable : TypedTableBase<ScratchRow>
		{
			public ScratchesDataTable()
			{
				TableName = "Scratches";
				Columns.Add("track", typeof(string));
				Columns.Add("priteRen", typeof(string));
				Columns.Add("IsScratched", typeof(bool));
			}

			public int Count
			{
				get { return Rows.Count; }
			}

			/// <summary>
			/// Versions.Export builds priteRen from the two-digit race number followed by the
			/// program number, so horse 1A in race 3 gives 031A.
			/// </summary>
			public ScratchRow AddScratchRow(string track, string priteRen, bool isScratched)
			{
				ScratchRow row = (ScratchRow)NewRow();
				// ItemArray is positional and must follow the column order track, priteRen,
				// IsScratched.
				row.ItemArray = new object[] { track, priteRen, isScratched };
				Rows.Add(row);
				return row;
			}

			protected override Type GetRowType()
			{
				return typeof(ScratchRow);
			}

			protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
			{
				return new ScratchRow(builder);
			}
		}

		public class ScratchRow : DataRow
		{
			internal ScratchRow(DataRowBuilder builder) : base(builder)
			{
			}

			public bool IsScratched
			{
				// Read-only here; the value is set only through AddScratchRow.
				get { return (bool)this["IsScratched"]; }
			}
		}
	}
}
