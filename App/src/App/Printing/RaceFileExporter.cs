/*
 * Writes one race's data into five files in the output directory, each named by a prefix, the
 * track code and the race date. Decipher text is written as it is. Bullets, fts, pill and
 * excluded-super text pass through WriteLimitedColumns, which cuts each line to the column count
 * ExportSchema gives for that name and version. Bullets first get their time zone fields rewritten
 * by AddTimeZone, and pill lines get scratch flags from ApplyScratches. Each helper reads the same
 * text twice in step, raw lines through a StringReader and field offsets through
 * DelimitedLineReader, so every ReadLine must pair with one ReadFields.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;
using System.Text;
using MIROLIX.Common.Data;
using MIROLIX.Common.Types;

namespace App.Printing
{
    public class RaceFileExporter
    {
        public RaceFileExporter(string outputDirectory)
        {
            Schema = new ExportSchema();

            OutputDirectory = outputDirectory;
        }

        private string
            m_outputDirectory;

        private string OutputDirectory
        {
            get
            {
                return m_outputDirectory;
            }
            set
            {
                m_outputDirectory = value;
            }
        }

        private ExportSchema
            m_schema
            ;

        private ExportSchema Schema
        {
            get
            {
                return m_schema;
            }
            set
            {
                m_schema = value;
            }
        }

        public void ExportRace(
            RaceFiles.RaceRecord
                race,
            Version version,
            ScratchesDataSet.ScratchesDataTable
                scratches)
        {
            DateTime raceDate =
                race
                    .RaceDate;

            string track =
                race
                .TrackAbbreviation.ToUpper();

            // Two-letter track codes are padded to three characters, so AQ becomes AQ0 in every
            // file name.
            if (track.Length == 2)
            {
                track += "0";
            }

            // All five names share these arguments and join them with a backslash, so the bullets
            // file becomes <directory>\bd_AQ0_<yyyyMMdd>.dat.
            object[] args = new object[] { OutputDirectory, track, raceDate.ToString("yyyyMMdd") };

            string bulletsFile =
                string.Format(
                    "{0}\\bd_{1}_{2}.dat",
                    args
                    );

            string decipherFile =
                string.Format(
                    "{0}\\dr_{1}_{2}.dat",
                    args
                    );

            string ftsFile =
                string.Format(
                    "{0}\\fts_{1}_{2}.dat",
                    args
                    );

            string pillFile =
                string.Format(
                    "{0}\\pill_{1}_{2}.dat",
                    args
                    );

            string superFile =
                string.Format(
                    "{0}\\su_{1}_{2}.dat",
                    args
                    );

            WriteLimitedColumns(
                bulletsFile,
                AddTimeZone(
                    race.Bullets
                    ),
                Schema.GetColumnCount(
                    "Pps.bullets",
                    version
                    )
                );

            WriteFile(
                decipherFile,
                race.DecipherBullets
                );

            WriteLimitedColumns(
                ftsFile,
                race.Fts,
                Schema.GetColumnCount(
                    "Pps.fts",
                    version
                    )
                );
            WriteLimitedColumns(
                pillFile,
                ApplyScratches(
                    race.Pill, scratches),
                Schema.GetColumnCount(
                    "Pps.pill",
                    version
                    )
                );

            WriteLimitedColumns(
                superFile,
                race.ExcludedSuper,
                Schema.GetColumnCount(
                    "Pps.ExcludedSuper",
                    version
                    )
                );
        }


        private void WriteFile(
            string path,
            string contents)
        {
            // StreamWriter(path) creates the file or overwrites an existing one; the finally block
            // releases it even when Write throws.
            StreamWriter sw = new StreamWriter(
                path
                );

            try
            {
                sw.Write(contents);
                sw.Close();
            }
            finally
            {
                if (sw != null)
                {
                    sw.Dispose();
                }
            }
        }

        /// <summary>
        /// Keeps at most columnCount fields per line and ends every written line with CRLF; lines
        /// with columnCount fields or fewer are copied unchanged.
        /// </summary>
        private void WriteLimitedColumns(
           string path,
           string contents,
           int columnCount
           )
        {
            DelimitedLineReader parser =
                new DelimitedLineReader(
                    contents
                    );

            StringReader sr = new StringReader(contents);

            List<int> indexes =
                new List<int>();

            using (StreamWriter sw = new StreamWriter(
                path
                ))
            {
                string line = sr.ReadLine();
                while (line != null)
                {
                    parser
                        .ReadFields
                                 (indexes);
                    if (indexes.Count > columnCount)
                    {
                        // With columnCount 3 and the line a|b|c|d the field starts are 0, 2, 4, 6;
                        // four exceed three, so toKeep is indexes[3] - 1 = 5 and a|b|c is written,
                        // dropping the separator before the first removed field.
                        int toKeep =
                            indexes[columnCount] - 1;
                        line = line.Substring(0, toKeep);
                    }
                    sw.Write(line);
                    sw.Write("\r\n");
                    line = sr.ReadLine();
                }

                sw.Close();
            }
        }

        /// <summary>
        /// Replaces fields 21 and 22 of every line with the track's time zone name and offset. Both
        /// come from the first line's date in field 1 and track in field 2, so every line gets the
        /// same values. Empty input returns an empty string, and output lines end with
        /// Environment.NewLine.
        /// </summary>
        private string AddTimeZone(string data)
        {
            StringBuilder sb = new StringBuilder();
            List<int> indexes = new List<int>();
            if (data.Length == 0)
            {
                return string.Empty;
            }

            DelimitedLineReader parser =
                new DelimitedLineReader(
                    data
                    )
                ;

            StringReader sr = new StringReader(
                data
                );

            string line = sr.ReadLine();
            string[] parts = parser.ReadFields(indexes);

            // ParseExact throws FormatException unless field 1 is written as MM-dd-yyyy.
            DateTime raceDate =
                DateTime.ParseExact(parts[1], "MM-dd-yyyy", null);

            Track track =
                Track.Parse(parts[2])
                    ;

            string TimeZone = track.TimeZone;

            // The offset is scaled by 100, so an offset of -5 is written as -500.
            string tzOffset = string.Format("{0}",
                100.0 * track.GetTimeZoneOffset(raceDate));

            do
            {
                // Every line needs at least 24 fields, otherwise indexes[21] or indexes[23] throws
                // ArgumentOutOfRangeException.
                int index = indexes[21];
                sb.Append(line.Substring(0, index));
                sb.AppendFormat(
                    "{0}|{1}|",
                    TimeZone,
                    tzOffset
                    );

                // The zone and offset are fields 21 and 22, each followed by its separator, and
                // field 23 starts at indexes[23].
                index = indexes[23];
                sb.AppendLine(line.Substring(index));

                // After the last line the parser returns null and clears indexes, and the loop
                // stops on the null line before indexes is read again.
                line = sr.ReadLine();
                parts = parser.ReadFields(indexes);
            }
            while (line != null);


            return sb.ToString();
        }

        /// <summary>
        /// Sets the scratch flag at field 8 when exactly one scratch row matches the line's track
        /// and priteren. With no scratches the data is returned unchanged.
        /// </summary>
        private string ApplyScratches(
            string data,
            ScratchesDataSet.ScratchesDataTable scratches)
        {
            StringBuilder sb =
                new StringBuilder(
                    data
                    );

            List<int> indexes =
                new List<int>();

            if (data.Length == 0)
            {
                return string.Empty;
            }

            DelimitedLineReader parser =
                new DelimitedLineReader(
                    data
                    )
                ;

            StringReader sr =
                new StringReader(
                    data
                    )
                ;

            string[] parts =
                parser
                    .ReadFields(
                        indexes
                        );

            // Field 0 of the first line must parse as MM-dd-yyyy even when there are no scratches,
            // because this runs before the count check.
            DateTime raceDate =
                DateTime.ParseExact(parts[0],
                    "MM-dd-yyyy", null);

            if (scratches.Count > 0)
            {
                // The builder was seeded with data for the no-scratch return; it is emptied so
                // lines can be rebuilt one by one.
                sb.Length = 0;

                do
                {
                    string track =
                        parts[2];

                    // Colons are dropped before the lookup, so a value such as 1:05 is matched as
                    // 105.
                    string priteRen =
                        parts[3].Replace(":", "");

                    StringBuilder line =
                        new StringBuilder(
                            sr.ReadLine()
                            );

                    // Single quotes are doubled so the values can sit inside the quoted literals
                    // of the DataTable.Select filter.
                    ScratchesDataSet.ScratchRow[] rows =
                        (ScratchesDataSet.ScratchRow[])
                        scratches.Select(
                            string.Format("track = '{0}' AND priteRen = '{1}'",
                                track.Replace("'", "''"), priteRen.Replace("'", "''")));

                    if (rows.Length == 1)
                    {
                        int index = indexes[8];
                        // indexes holds offsets into the raw line, the same text sr just returned,
                        // so this overwrites the first character of field 8 with 1 or 0; no match
                        // or several leave the line as read.
                        line[index] = rows[0].IsScratched ?
                                '1' : '0';
                    }

                    sb.AppendFormat("{0}\r\n", line.ToString());

                    // parts is read before sr.ReadLine in each pass, so both describe the same
                    // line, and the loop ends when the parser has none left.
                    parts = parser.ReadFields(indexes);
                }
                while (parts != null);
            }

            return sb.ToString();
        }

    }
}
