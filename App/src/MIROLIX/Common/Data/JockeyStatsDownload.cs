/*
 * Download whose file type and XML root are both jstats, one of the item kinds in PPDownload
 * extras.
 */
using System.Xml.Serialization;

namespace MIROLIX.Common.Data
{
    [XmlRoot("jstats")]
    public class JockeyStatsDownload : Download
    {
        public override string FileType
        {
            get 
            {
                return "jstats";
            }
        }
    }

}
