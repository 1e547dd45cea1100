using System;
using System.ComponentModel;
using System.IO;
using System.Threading;
using MIROLIX.Common.Data;
using MIROLIX.Common.Types;

namespace App.Printing
{
	/// <summary>
	/// The export controller, and the race file format releases the readers tell apart. It loads
	/// the race files of a date from the archive directory and exports race files, with the
	/// user's scratches, into the export directory.
	/// </summary>
	public class Versions
	{
		public static class Releases
		{
			public static readonly Version V24_00 = new Version(24, 0);
			public static readonly Version SurfaceCodeAdded = new Version(26, 0);
			public static readonly Version Version30 = new Version(30, 0);
		}

		public delegate RowFactory ExportCallback();

		public static readonly string PriteRenFileExtension = ".PTD2";

		private Thread m_loader;

		public bool AutoExport { get; set; }

		public bool EnableAutoExport
		{
			get { return AutoExport; }
			set { AutoExport = value; }
		}

		public string ExportDirectory { get; set; }

		public string HRProgramFilePath
		{
			get { return ExportDirectory; }
			set { ExportDirectory = value; }
		}

		public string ArchiveDirectory { get; set; }

		/// <summary>
		/// Until this is set the controller neither loads nor exports.
		/// </summary>
		public bool Enabled { get; set; }

		/// <summary>
		/// Gives the row factory whose edits are saved before an export reads them back.
		/// </summary>
		public ExportCallback CreateRowFactory { get; set; }

		/// <summary>
		/// Waits for a load that is still reading files.
		/// </summary>
		public void OnApplicationClosing()
		{
			Thread loader = m_loader;
			if (loader != null)
			{
				loader.Join();
			}
		}

		/// <summary>
		/// Finds the race files of the date in the archive directory and reads them on another
		/// thread; each file's races reach the source by one LoadRaces call, made through the
		/// source's ISynchronizeInvoke.
		/// </summary>
		public RaceFiles.RaceLoadRequest BeginOpenRaceDate(DateTime date, RaceFiles.IRaceSource source)
		{
			string[] files = new string[0];
			if (Enabled && Directory.Exists(ArchiveDirectory))
			{
				files = Directory.GetFiles(ArchiveDirectory, "V*" + date.ToString("yyMMdd") + PriteRenFileExtension);
			}

			if (files.Length > 0)
			{
				m_loader = new Thread(delegate() { LoadFiles(files, source); });
				m_loader.IsBackground = true;
				m_loader.Start();
			}
			return new RaceFiles.RaceLoadRequest(files.Length);
		}

		private void LoadFiles(string[] files, RaceFiles.IRaceSource source)
		{
			RacingDataSet dataSet = new RacingDataSet();
			RowFactory.Remember(dataSet);
			ISynchronizeInvoke target = source as ISynchronizeInvoke;
			foreach (string file in files)
			{
				RaceCollection races = new RaceCollection();
				try
				{
					races = new RaceFileReader(file).ReadRaces(dataSet);
				}
				catch (ApplicationFault)
				{
					// A file that isn't a race file still counts, with no races.
				}

				Action<RaceFiles.RaceLoadingCompleteEventArgs> loadRaces = source.LoadRaces;
				RaceFiles.RaceLoadingCompleteEventArgs e = new RaceFiles.RaceLoadingCompleteEventArgs(races);
				if (target != null)
				{
					target.BeginInvoke(loadRaces, new object[] { e });
				}
				else
				{
					loadRaces(e);
				}
			}
		}

		public void ExportData(string[] files, RaceFiles.IRaceSource source)
		{
			Export(files, source);
		}

		public void ExportFiles(string[] files, RaceFiles.IRaceSource source)
		{
			Export(files, source);
		}

		/// <summary>
		/// Writes each race file through RaceFileExporter into the export directory, with the
		/// scratches the user set, cut to the export schema of the file's version. A source, when
		/// given, sees the progress.
		/// </summary>
		public void Export(string[] files, RaceFiles.IRaceSource source)
		{
			if (!Enabled)
			{
				return;
			}
			if (CreateRowFactory != null)
			{
				CreateRowFactory().SaveSettings();
			}

			RaceFileExporter exporter = new RaceFileExporter(ExportDirectory);
			for (int i = 0; i < files.Length; i++)
			{
				RaceFileReader reader = new RaceFileReader(files[i]);
				ScratchesDataSet scratches = new ScratchesDataSet();
				foreach (Race race in reader.ReadRaces(new RacingDataSet()))
				{
					foreach (Horse horse in race.Horses)
					{
						scratches.Scratches.AddScratchRow(race.Track.Abbreviation, race.RaceNumber.ToString("00") + horse.ProgramNumber, horse.IsScratched);
					}
				}
				if (source != null)
				{
					source.ShowSubtaskProgress(1, 2);
				}

				exporter.ExportRace(reader.ReadRecord(), reader.Version, scratches.Scratches);
				if (source != null)
				{
					source.ShowSubtaskProgress(2, 2);
					source.ShowTaskProgress(i + 1, files.Length);
				}
			}
		}
	}
}
