/*
 * Reads the whole race file at construction. The header becomes the version, date and track.
 * Record lines are kept in file order as field arrays, and each section line's raw text is
 * appended to its kind's buffer. ReadRaces builds races, horses, lines and workouts from the order
 * of the records, and ReadRecord packages the section buffers. Any read failure surfaces as
 * ApplicationFault naming the path.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using MIROLIX.Common.Data;
using MIROLIX.Common.Types;

namespace App.Printing
{
    /// <summary>
    /// Reads a race file: a first line with the format version, the race date and the track, then
    /// one line per record or section line, each led by its kind. Records belong to the race or
    /// horse before them.
    /// </summary>
    public class RaceFileReader
    {
        /// <summary>
        /// ReadRaces builds these record kinds. A first field that is neither a record kind nor a
        /// section kind rejects the whole file.
        /// </summary>
        private static readonly string[] RecordKinds = { "R", "G", "N", "H", "P", "W" };
        private static readonly string[] SectionKinds = { "bd", "dr", "fts", "pill", "su" };

        private Version m_version;
        private DateTime m_raceDate;
        private string m_trackAbbreviation;
        private List<string[]> m_records = new List<string[]>();
        private Dictionary<string, StringBuilder> m_sections = new Dictionary<string, StringBuilder>();

        /// <summary>
        /// Reads the whole file; one that can't be read as a race file raises ApplicationFault.
        /// </summary>
        public RaceFileReader(string path)
        {
            foreach (string kind in SectionKinds)
            {
                // Every section kind gets an empty buffer up front, so ReadRecord can index each
                // kind even when the file has none of its lines.
                m_sections[kind] = new StringBuilder();
            }

            try
            {
                string text = File.ReadAllText(path);
                // The parser and the StringReader walk the same text in step, one line per call.
                // The parser yields the fields and their start offsets, and the reader keeps the
                // raw line for the section text.
                DelimitedLineReader parser = new DelimitedLineReader(text);
                StringReader lines = new StringReader(text);
                List<int> starts = new List<int>();

                string[] header = parser.ReadFields();
                lines.ReadLine();
                m_version = new Version(header[0]);
                // Month and day need two digits each, so a month written without its leading zero
                // fails and rejects the file.
                m_raceDate = DateTime.ParseExact(header[1], "MM/dd/yyyy", CultureInfo.InvariantCulture);
                m_trackAbbreviation = header[2];

                for (string line = lines.ReadLine(); line != null; line = lines.ReadLine())
                {
                    string[] fields = parser.ReadFields(starts);
                    if (fields.Length == 0)
                    {
                        continue;
                    }

                    if (m_sections.ContainsKey(fields[0]))
                    {
                        // A section line is kept as written, less its kind.
                        m_sections[fields[0]].AppendLine(fields.Length > 1 ? line.Substring(starts[1]) : string.Empty);
                    }
                    else if (Array.IndexOf(RecordKinds, fields[0]) >= 0)
                    {
                        // Kept with the kind as field 0; ReadRaces strips it.
                        m_records.Add(fields);
                    }
                    else
                    {
                        throw new FormatException(line);
                    }
                }
            }
            catch (Exception e)
            {
                // Wraps every failure, including a short header and the FormatException for an
                // unknown kind, so callers catch a single type.
                throw new ApplicationFault(path, e);
            }
        }

        public Version Version
        {
            get { return m_version; }
        }

        public DateTime RaceDate
        {
            get { return m_raceDate; }
        }

        public string TrackAbbreviation
        {
            get { return m_trackAbbreviation; }
        }

        /// <summary>
        /// Builds the file's races, their horses and the horses' lines and workouts, with the
        /// user's edits in dataSet.
        /// </summary>
        public RaceCollection ReadRaces(RacingDataSet dataSet)
        {
            RecordFactory factory = new RecordFactory();
            RaceCollection races = new RaceCollection();
            Race race = null;
            Horse horse = null;

            // Each record attaches to the latest race or horse. An R must come before any G, N or
            // H, and an H before any P or W.
            foreach (string[] record in m_records)
            {
                // Drops the kind, so a P record with 40 values after its kind reaches the factory
                // as 40 fields.
                string[] fields = new string[record.Length - 1];
                Array.Copy(record, 1, fields, 0, fields.Length);

                switch (record[0])
                {
                    case "R":
                        race = factory.CreateRace(m_version, fields, dataSet);
                        races.AddRace(race);
                        break;
                    case "G":
                        race.SetSignature(fields);
                        break;
                    case "N":
                        race.BuildNotes(fields);
                        break;
                    case "H":
                        horse = factory.CreateHorse(fields, dataSet);
                        race.AddHorse(horse);
                        break;
                    case "P":
                        horse.AddPPLine(factory.CreatePPLine(m_version, fields));
                        break;
                    case "W":
                        horse.AddWorkout(factory.CreateWorkout(m_version, fields));
                        break;
                }
            }

            // Stats and subscriptions wait until every record is read, so each horse's lines and
            // workouts are complete first.
            foreach (Race loaded in races)
            {
                foreach (Horse entry in loaded.Horses)
                {
                    entry.UpdateStats();
                }
                loaded.SubscribeToHorses();
            }

            return races;
        }

        public RaceFiles.RaceRecord ReadRecord()
        {
            return new RaceFiles.RaceRecord(
                m_raceDate,
                m_trackAbbreviation,
                m_sections["bd"].ToString(),
                m_sections["dr"].ToString(),
                m_sections["fts"].ToString(),
                m_sections["pill"].ToString(),
                m_sections["su"].ToString());
        }
    }
}
