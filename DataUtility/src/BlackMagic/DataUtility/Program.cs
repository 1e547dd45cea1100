/*
 * Starts the data utility: it sets Windows Forms rendering, then shows the DataUtility form until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace MIROLIX.BlackMagic.DataUtility
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new DataUtility());
		}
	}
}
