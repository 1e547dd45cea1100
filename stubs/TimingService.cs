// Stand-in for the outside timing service that gives a track's entries for a day, which can't be
// had. It reads them from a text file on this machine: {track}{yyyyMMdd}.txt (AQU20260102.txt) in
// the folder named by the appSettings entry "EntriesFolder" of the program's .config (relative to
// the program's folder, or a full path), a line per entry: the race number, a space and the horse's
// name. No file for the track and day gives null. It is compiled into ElteBex, as it takes a Track.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using MIROLIX.Common.Types;

namespace PtConfigMgr
{
	public class TrackEntry
	{
		public short RaceNumber { get; set; }

		public string Description { get; set; }
	}

	public static class TimingService
	{
		public static List<TrackEntry> GetEntryNames(Track track, DateTime date)
		{
			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["EntriesFolder"] ?? string.Empty);
			string file = Path.Combine(folder, string.Format("{0}{1:yyyyMMdd}.txt", track.Abbreviation, date));
			if (!File.Exists(file))
				return null;

			var entries = new List<TrackEntry>();
			foreach (string line in File.ReadAllLines(file))
			{
				string[] parts = line.Trim().Split(new[] { ' ' }, 2);
				short raceNumber;
				if (parts.Length == 2 && short.TryParse(parts[0], out raceNumber))
					entries.Add(new TrackEntry { RaceNumber = raceNumber, Description = parts[1].Trim() });
			}
			return entries;
		}
	}
}
