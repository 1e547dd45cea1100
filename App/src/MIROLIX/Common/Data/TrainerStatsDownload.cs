/*
 * A Download whose file type is fixed as "tstats", the same string as its XML root element name.
 */
using MIROLIX.Common.Types;
using MIROLIX.Common.Data;
using System.Xml.Serialization;

namespace MIROLIX.Common.Data {
	[XmlRoot("tstats")]
	public class TrainerStatsDownload : Download {
		public TrainerStatsDownload() {
		}

		public override string FileType {
			get { return "tstats"; }
		}
	}
}
