/*
 * Reads delimited text one line per call and splits each line into trimmed fields on a separator,
 * "|" unless another is given. A separator that falls inside a double-quoted span stays part of
 * the field. ReadFields returns null once no lines remain. When given a list, it clears it and
 * records the offset in the raw line where each field begins, which lets callers cut or patch the
 * original line at field boundaries. Double quotes are removed from returned fields, since
 * m_stripQuotes starts true and nothing here changes it.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace App.Printing
{
    public class DelimitedLineReader : StringReader
    {
        public DelimitedLineReader(string text) 
            : this(text, "|")
        {
        }

        private string m_separator =
            "|";

        private bool m_stripQuotes =
            true;

        public DelimitedLineReader(
            string text, 
            string separator
            )
            : base(text)
        {
            m_separator
               = separator;
        }

        public bool IsEndOfData
        {
            get
            {
                // Peek returns -1 once every character of the text has been read, so this turns
                // true after the last line is consumed.
                return -1 == Peek();
            }
        }

        public string[] ReadFields(
            List<int> fieldStarts
            )                              
        {
            if (fieldStarts != null)
            {
                fieldStarts.Clear();
            }

            string line = ReadLine();

            if (line == null)
            {
                return null;
            }

            List<string> fields = new List<string>();

            int start = 0;
            int end = 0;
            int sepIndex = 0;
            int quoteStart = 0;
            int quoteEnd = 0;
            string field = string.Empty;

            sepIndex = line.IndexOf(
                m_separator, 
                start
                );

            while (start < line.Length)
            {
                quoteStart = line.IndexOf('"',start);
                quoteEnd = line.IndexOf('"',quoteStart+1);
                // An opening quote with no closing one extends the quoted span to the end of the
                // line, so everything after it ends up in one field.
                if ((quoteStart >= 0) && (quoteEnd == -1))
                {
                    quoteEnd = line.Length;
                }

                // Separators inside the quoted span are skipped: for a|"b|c"|d the second field
                // starts at 2 and runs to the separator at 7, giving b|c once quotes are stripped.
                while ((sepIndex > quoteStart) && 
                    (sepIndex < quoteEnd))
                {
                    sepIndex = line.IndexOf(
                        m_separator, 
                        sepIndex + 1
                        );
                }

                if (sepIndex == -1)
                {
                    sepIndex = line.Length;
                }
                
                end = sepIndex;
                field = line.Substring(start, end - start)
                    .Trim();
                if (fieldStarts != null)
                {
                    fieldStarts.Add(start);
                }

                if (m_stripQuotes)
                {
                    field = field.Replace("\"", "");
                }
                fields.Add(field);
                // Stepping past the separator means a line ending in a separator yields no empty
                // last field, and an empty line yields an empty array.
                start = end + 1;

                if (start < line.Length)
                {
                    sepIndex = line.IndexOf(
                        m_separator, 
                        start
                        );
                }
            }

            return fields.ToArray();
        }

        public string[] ReadFields()
        {
            return ReadFields(null);
        }
    }
}
