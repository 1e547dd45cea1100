/*
 * Download with file type pp that carries a final flag and optional extra downloads, serialized as
 * jstats or tstats items inside an extras element. The Extras getter returns a new empty array
 * when none are set, so GetExtras, which overrides the DataFileDownload member, never hands out
 * null. IsFinal is a read-only view of m_final and is left out of the XML.
 */
using System.Xml.Serialization;

namespace MIROLIX.Common.Data
{
    [XmlType("pps")]
    public class PPDownload : DataFileDownload
    {
        protected Download[] m_extras;

        [XmlArray("extras")]
        [XmlArrayItem("jstats",typeof(JockeyStatsDownload))]
        [XmlArrayItem("tstats",typeof(TrainerStatsDownload))]
        public Download[] Extras
        {
            get
            {
                if (m_extras == null)
                {
                    return new Download[0];
                }
                return m_extras;
            }
            set
            {
                m_extras = value;
            }
        }


        [XmlElement("final")]
        public bool m_final;

        [XmlIgnore()]
        public bool IsFinal
        {
            get
            {
                return m_final;
            }
        }


        public override Download[] GetExtras()
        {
            return Extras;
        }

        public override string FileType
        {
            get 
            {
                return "pp";
            }
        }

    }
}
