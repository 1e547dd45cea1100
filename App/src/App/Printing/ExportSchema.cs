using System;
using System.Xml;
using MIROLIX.Common.Strings;

namespace App.Printing
{
    /// <summary>
    /// The number of columns each exported section keeps for a race file version, read from the
    /// schema embedded with the program.
    /// </summary>
    public class ExportSchema
    {
        private XmlDocument m_schema = new XmlDocument();

        public ExportSchema()
        {
            m_schema.LoadXml(new DataLoader().Get("App.Printing.ExportSchema.xml"));
        }

        /// <summary>
        /// The count listed for the latest version not after the given one; a section or version
        /// the schema doesn't list keeps every column.
        /// </summary>
        public int GetColumnCount(string section, Version version)
        {
            int count = int.MaxValue;
            foreach (XmlElement columns in m_schema.SelectNodes(string.Format("/schema/section[@name='{0}']/columns", section)))
            {
                if (new Version(columns.GetAttribute("version")) <= version)
                {
                    count = int.Parse(columns.GetAttribute("count"));
                }
            }
            return count;
        }
    }
}
