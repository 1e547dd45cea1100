/*
 * Abstract base for an XML-described download: the URI is serialized through its string form in
 * the uri element while the Uri itself is skipped, and subclasses supply FileType.
 */
using System;
using System.Xml.Serialization;

namespace MIROLIX.Common.Data
{
    public abstract class Download
    {
        protected Uri m_uri;

        [XmlIgnore()]
        public Uri URI
        {
            get
            {
                return m_uri;
            }
        }

        [XmlElement("uri")]
        public string URIString
        {
            get
            {
                return m_uri.ToString();
            }
            set
            {
                // Uri's constructor accepts only an absolute URI here and throws
                // UriFormatException on anything else.
                m_uri = new Uri(value);
            }
        }

        [XmlIgnore()]
        public abstract string FileType
        {
            get;
        }

        public virtual string PreferredFileName
        {
            get
            {
                return null;
            }
        }

        protected Download()
        {
        }
    }


}
