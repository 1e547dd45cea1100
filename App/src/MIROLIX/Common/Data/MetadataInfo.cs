/*
 * Serializes as an auxdata document holding a list of data elements, each carrying a name,
 * description, timestamp and URL as attributes. Items are equal when their names match after
 * ToLower, and GetHashCode lowercases the same way so equal items hash alike; both names must be
 * non-null. Empty is one static instance whose Items list can still be changed.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace MIROLIX.Common.Data
{
    [XmlRoot("auxdata")]
    public class MetadataInfo
    {
        [XmlIgnore()]
        public static readonly MetadataInfo Empty = 
            new MetadataInfo();

        public MetadataInfo()
        {
        }

        [XmlElement("data")]
        public List<Item> Items =
            new List<Item>();

        public class Item
        {
            public Item()
            {
            }

            [XmlAttribute("name")]
            public string Name;

            [XmlAttribute("description")]
            public string Description;

            [XmlAttribute("timestamp")]
            public DateTime Timestamp;

            [XmlAttribute("url")]
            public string Url;

            public override bool Equals(object obj)
            {
                Item rhs = obj as Item;
                if (rhs == null)
                {
                    return false;
                }

                return Name.ToLower() == rhs.Name.ToLower();
            }

            public override int GetHashCode()
            {
                return Name.ToLower().GetHashCode();
            }
        }
    }

}
