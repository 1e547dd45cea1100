using System;
using MIROLIX.Common.Types;

namespace App.Printing
{
	/// <summary>
	/// What a race file holds and how its races reach the window that shows them.
	/// </summary>
	public class RaceFiles
	{
		/// <summary>
		/// Receives the races of a date as each of its files is read, and the progress of an
		/// export. The loader calls back through the source's ISynchronizeInvoke.
		/// </summary>
		public interface IRaceSource
		{
			void LoadRaces(RaceLoadingCompleteEventArgs e);
			void ShowTaskProgress(int current, int maximum);
			void ShowSubtaskProgress(int current, int maximum);
		}

		/// <summary>
		/// The date and track named by a race file's first line.
		/// </summary>
		public class RaceFileHeader
		{
			private DateTime m_raceDate;
			private string m_trackAbbreviation;

			public RaceFileHeader(RaceFileReader reader, string fileName)
			{
				m_raceDate = reader.RaceDate;
				m_trackAbbreviation = reader.TrackAbbreviation;
			}

			public DateTime RaceDate
			{
				get { return m_raceDate; }
			}

			public string TrackAbbreviation
			{
				get { return m_trackAbbreviation; }
			}
		}

		/// <summary>
		/// A race file's date and track with the raw sections that the exporter writes out.
		/// </summary>
		public class RaceRecord
		{
			internal RaceRecord(DateTime raceDate, string trackAbbreviation, string bullets, string decipherBullets, string fts, string pill, string excludedSuper)
			{
				RaceDate = raceDate;
				TrackAbbreviation = trackAbbreviation;
				Bullets = bullets;
				DecipherBullets = decipherBullets;
				Fts = fts;
				Pill = pill;
				ExcludedSuper = excludedSuper;
			}

			public DateTime RaceDate { get; private set; }
			public string TrackAbbreviation { get; private set; }
			public string Bullets { get; private set; }
			public string DecipherBullets { get; private set; }
			public string Fts { get; private set; }
			public string Pill { get; private set; }
			public string ExcludedSuper { get; private set; }
		}

		/// <summary>
		/// A load that has begun: ItemCount files, each handed back by one LoadRaces call.
		/// </summary>
		public class RaceLoadRequest
		{
			internal RaceLoadRequest(int itemCount)
			{
				ItemCount = itemCount;
			}

			public int ItemCount { get; private set; }
		}

		public class RaceLoadingCompleteEventArgs : EventArgs
		{
			internal RaceLoadingCompleteEventArgs(RaceCollection loadedRaces)
			{
				LoadedRaces = loadedRaces;
			}

			public RaceCollection LoadedRaces { get; private set; }
		}
	}
}
