/*
 * Handles the main window's menu actions for data and support. It asks before re-importing
 * archived data from the configured archive directory, sets the export path and confirms it,
 * checks for software updates, and opens support pages through the shell. It also disposes the
 * form's components. The handlers share no state except the values read from PTDSettings.Default.
 */
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using MIROLIX.UDF;
using MIROLIX.ElteBex;
using MIROLIX.ElteBex.Data.SQLite;

namespace App.Printing {
	public partial class MainForm : Form, RaceFiles.IRaceSource, System.ComponentModel.ISynchronizeInvoke
	{
    #region Event Handlers for Find Data Files Menu Item

		private void findDataFilesMenuItem_Click(object sender, EventArgs e)
		{
			string archiveDirectory = PTDSettings.Default.ArchiveDirectory;

			// The prompt names the archive directory. Only a Yes answer starts the import, and any
			// other answer leaves the data untouched.
			DialogResult archiveDataDialogResult  = MessageBox.Show(string.Format("Subsequent to finish,\n\n·\t Please delete any existing sql database of the same name in order to allow the updated file.\n\n·\t Are you sure that you would like to delete existing data and re-import your archived data into the {0}?", archiveDirectory), Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);

			if (archiveDataDialogResult == DialogResult.Yes)
			{
				ArchiveProcessor pispatarchive = new ArchiveProcessor();
				pispatarchive.ArchiveDiskDirectory(archiveDirectory);
			}
		} // end findDataFilesMenuItem_Click
		


		private void ExportMenuItem_Click(object sender, EventArgs e)
		{
      // The export path is set before the finish message appears, so the message is shown only
      // after the path is in place.
      NativePathHelper.SetInstallPath(PTDSettings.Default.ExportDirectory);
			string exportDialogMessage = MIROLIX.ElteBex.Properties.Resources.PageExportDataFinish;

			MessageBox.Show(exportDialogMessage, Application.ProductName, MessageBoxButtons.OK);
		}

		#region Event Handlers for Updates and Help, including PriteRen: System Links Dialog

		private void CheckForUpdates(bool manualCheck)
		{
			// Every "Software" substring is removed from the product name, so "Race Software"
			// becomes "Race " with its trailing space kept. The installation path is the folder
			// that holds the running assembly.
			UpdateRequest swUpdateControl = new UpdateRequest()
			{
				ProductName = Application.ProductName.Replace("Software", ""),
				CurrentVersion = Assembly.GetExecutingAssembly().GetName().Version,
				InstallationPath = Directory.GetParent(Assembly.GetExecutingAssembly().Location).FullName,
			};

			UpdateChecker c = new UpdateChecker();
			// A null result means no update was found. Any other result is shown in a modal
			// dialog.
			UpdateInfo updateMessage = c.CheckForUpdateServerMessage(swUpdateControl);
			if (updateMessage != null)
			{
				UpdateAvailableDialog update = new UpdateAvailableDialog() { SoftwareUpdate = updateMessage };
				update.ShowDialog(); // this will modal the form window
			}
			else if (!manualCheck)
			{
				// This message appears only when manualCheck is false, and false is the value the
				// menu handler passes.
				MessageBox.Show(this, string.Format("There are no updates for {0} version {1}", swUpdateControl.ProductName, swUpdateControl.CurrentVersion), "MIROLIX Update Notification", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		} // end checkForUpdates
		#endregion
		private void checkUpdatesMenuItem_Click(object sender, EventArgs e)
		{
			CheckForUpdates(false);
		}

		private void mirolixHelpDeskMenuItem_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start(@"https://help.example/daily/help");
		}

		private void contactSupportMenuItem_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start(@"https://help.example/daily/contact-support");
		}

		private void remoteAssistanceMenuItem_Click(object sender, EventArgs args)
		{
			System.Diagnostics.Process.Start(@"https://help.example/daily/remote-assistance");
		}
		#endregion

		#region overrides
		#region Dispose
		protected override void Dispose(bool disposing)
		{
			// Components are released only on an explicit dispose. The base class is always
			// called, so its own cleanup still runs.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#endregion
	}
}
