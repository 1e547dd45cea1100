/*
 * XML-serialized subscription record with a renewal flag, an expiry date and the covered file
 * types as comma-separated integers.
 */
using System;
using System.Xml.Serialization;

namespace MIROLIX.Common.Data
{

    [XmlType("downloadSubscription")]
    public class DownloadSubscription
    {
        [XmlElement("willRenew")]
        public bool WillRenew;

        [XmlElement("expDate")]
        public DateTime ExpDate;

        [XmlElement("fileTypes")]
        public string FileTypes;

        public DownloadSubscription()
        {
        }

        /// <summary>
        /// Returns true on the first entry that parses to fileType; non-integer entries are skipped
        /// and int.TryParse tolerates surrounding spaces, so "2, x, 5" covers 5, while null or
        /// empty FileTypes covers nothing.
        /// </summary>
        public bool IsFileTypeCovered(int fileType)
        {
            if (string.IsNullOrEmpty(FileTypes))
            {
                return false;
            }

            string[] parts = FileTypes.Split(',');
            foreach (string part in parts)
            {
                int thisType = -1;
                if (int.TryParse(part, out thisType) &&
                    (thisType == fileType))
                {
                    return true;
                }
            }

            return false;
        }


    }
}
