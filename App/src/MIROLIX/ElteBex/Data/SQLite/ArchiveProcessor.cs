using System.IO;
using MIROLIX.Common.Data;
using App.Printing;

namespace MIROLIX.ElteBex.Data.SQLite
{
	/// <summary>
	/// Imports the races of every race file in a folder into the database.
	/// </summary>
	internal class ArchiveProcessor
	{
		internal void ArchiveDiskDirectory(string directory)
		{
			foreach (string file in Directory.GetFiles(directory, "*" + Versions.PriteRenFileExtension))
			{
				RacingDataSet dataSet = new RacingDataSet();
				new RaceFileReader(file).ReadRaces(dataSet);
				RowFactory.Save(dataSet);
			}
		}
	}
}
