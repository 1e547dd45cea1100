using MIROLIX.Common.Data;
using App.Printing;

namespace MIROLIX.ElteBex.Events
{
	/// <summary>
	/// Writes the user's edits of the loaded races to the database.
	/// </summary>
	internal static class EventLogUpdater
	{
		internal static void UpdateEventLogs(RacingDataSet dataSet)
		{
			RowFactory.Save(dataSet);
		}
	}
}
