#region Namespace Imports

using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using System.Text.RegularExpressions;
using Divelements.WizardFramework;
using MIROLIX.ElteBex;
using Properties = MIROLIX.ElteBex.Properties;

#endregion

namespace App.Printing
{
    /// <summary>
    /// This class defines a form that contains the archive wizard.
    /// </summary>
    /// 
    public class ArchiveExportWizard : Form
    {

        #region Enumerations

        /// <summary>
        /// This enumeration defines archive entry identifiers.
        /// </summary>
        /// 
        enum ArchiveEntryType
        {
            /// <summary>
            /// Values start at 1 so UnknownEntry stays distinct as the only negative one.
            /// GetEntryType returns it for names that match no pattern.
            /// </summary>
            UnknownEntry = -1,
            PTDEntry = 1,
            ExportedFileEntry,
            ResultChartEntry
        }

        #endregion

        #region Fields

        private IContainer components;
        private Wizard wizard;
        private IntroductionPage introductionPage;
        private WizardPage actionPage;
        private FinishPage finishPage;
        private RadioButton radioExtract;
        private RadioButton radioExportCopy;
        private Label labelAction;
        private RadioButton radioArchive;
        private WizardPage dateRangePage;
        private Label labelStartDate;
        private DateTimePicker datePickerStart;
        private Label labelEndDate;
        private DateTimePicker datePickerEnd;
        private WizardPage extractionArgumentPage;
        private Label labelExtractionFile;
        private OpenFileDialog openDialog;
        private TextBox textExtractionArchiveFile;
        private Button buttonBrowseExtractionFile;
        private CheckBox checkExtractionOption;
        private WizardPage outputPage;
        private Button buttonBrowseOutput;
        private TextBox textOutputFile;
        private Label labelOutputFile;
        private WizardPage sectionsPage;
        private Label labelSections;
        private CheckBox checkResultCharts;
        private CheckBox checkExportedFiles;
        private CheckBox checkPTDArchives;
        private WizardPage progressPage;
        private Label actionText;
        private RichTextBox outputRecords;
        private Label labelProgressNote;
        private SaveFileDialog saveDialog;
        private Label labelOutputNote;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for the ArchiveExportWizard class that initializes
        /// a new instance of an ArchiveExportWizard object.
        /// </summary>
        /// 
        public ArchiveExportWizard()
        {
            // Initialize component settings.
            InitializeComponent();
        }

        #endregion

        #region Event Member Methods

        /// <summary>
        /// Clean up any resources used by this container.
        /// </summary>
        /// 
        /// <param name="disposing">
        /// True to cleanup any resources that are being used.
        /// </param>
        /// 
        protected override void Dispose(bool disposing)
        {
            // components holds only designer-created components and may be null when the designer
            // created none.
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Called when the action page is about to move to the next
        /// page so that the appropriate next page can be determined.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void actionPage_BeforeMoveNext(
          object sender,
          WizardPageEventArgs e)
        {
            // Determine which page should come next after the action page.
            actionPage.NextPage = radioExtract.Checked ?
              (WizardPageBase)extractionArgumentPage : dateRangePage;

        }

        /// <summary>
        /// Called when the progress page is about to move back so that the
        /// appropriate previous page can be determined.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void progressPage_BeforeMoveBack(
          object sender,
          WizardPageEventArgs e)
        {
            // Determine the page that preceded the progress page.
            if (radioArchive.Checked)
            {
                // The progress page is shared by all three paths, so its Back target must follow
                // the action chosen. The designer default of outputPage fits only the archive
                // path.
                progressPage.PreviousPage = outputPage;
            }
            else if (radioExportCopy.Checked)
            {
                progressPage.PreviousPage = sectionsPage;
            }
            else
            {
                // Extract skips the date and section pages, so Back returns straight to the
                // archive chooser.
                progressPage.PreviousPage = extractionArgumentPage;
            }
        }

        /// <summary>
        /// Called when the sections page is about to move to the next
        /// page so that the appropriate next page can be determined.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void sectionsPage_BeforeMoveNext(object sender, WizardPageEventArgs e)
        {
            // Determine the action that has been selected and make sure
            // that the appropriate next page is selected.
            if (radioArchive.Checked)
            {
                // Move to the output page.
                sectionsPage.NextPage = outputPage;
            }
            else
            {
                // Move to the progress page.
                sectionsPage.NextPage = progressPage;
            }
        }

        /// <summary>
        /// Called when the date range page is displayed.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void dateRangePage_BeforeDisplay(
          object sender,
          EventArgs e)
        {
        }

        /// <summary>
        /// Called when the action page is displayed.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void actionPage_BeforeDisplay(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called when the output page is displayed.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void outputPage_BeforeDisplay(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called when the extraction argument page is displayed.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void extractionArgumentPage_BeforeDisplay(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called when the sections page is displayed.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void sectionsPage_BeforeDisplay(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called when the finish page is displayed.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void finishPage_BeforeDisplay(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called when the finish page is about to move back.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void finishPage_BeforeMoveBack(object sender, WizardPageEventArgs e)
        {
        }

        /// <summary>
        /// Called when the wizard has been finished.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void wizard_Finish(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Called when the browse for extraction file button is clicked so
        /// that the archive file to be extracted can be selected.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void buttonBrowseExtractionFile_Click(
          object sender,
          EventArgs e)
        {
            // Allow the user to select an extraction archive file.
            if (openDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Update the file name that has been chosen.
                textExtractionArchiveFile.Text = openDialog.FileName;
            }
        }

        /// <summary>
        /// Called when the browse for output file button is clicked so
        /// that the archive file to be created can be selected.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void buttonBrowseOutput_Click(
          object sender,
          EventArgs e)
        {
            // Allow the user to select an output archive file.
            if (saveDialog.ShowDialog(this) == DialogResult.OK)
            {
                // Update the file name that has been chosen.
                textOutputFile.Text = saveDialog.FileName;
            }
        }

        /// <summary>
        /// This method determines if the output page has the appropriate
        /// information to proceed to the next page.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void outputPage_TextChanged(object sender, EventArgs e)
        {
            // Determine the full path to the archive file, if possible.
            string outputArchiveFile = textOutputFile.Text.Trim();

            // info stays null for blank input, because new FileInfo throws on an empty string.
            FileInfo info = null;
            if (outputArchiveFile.Length > 0)
            {
                info = new FileInfo(outputArchiveFile);
            }

            // Make sure that an archive file has been named and is valid.
            outputPage.AllowMoveNext = outputArchiveFile.Length > 0 &&
              info != null && info.Directory != null && info.Directory.Exists;
        }

        /// <summary>
        /// This method determines if the extraction argument page has the
        /// appropriate information to proceed to the next page.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void extractionArgumentPage_TextChanged(object sender, EventArgs e)
        {
            // Determine the full path to the archive file, if possible.
            string extractArchive = textExtractionArchiveFile.Text.Trim();

            FileInfo info = null;
            if (extractArchive.Length > 0)
            {
                info = new FileInfo(extractArchive);
            }

            // Make sure that an archive file has been named and exists.
            extractionArgumentPage.AllowMoveNext = extractArchive.Length > 0 &&
              info != null && info.Exists;
        }

        /// <summary>
        /// This method determines if any sections have been selected so
        /// that the user can move to the next page.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void sectionCheck_CheckedChanged(object sender, EventArgs e)
        {
            // Determine the sections that have been selected
            // and allow the user to move to the next page.
            sectionsPage.AllowMoveNext =
              checkPTDArchives.Checked ||
              checkExportedFiles.Checked ||
              checkResultCharts.Checked;
        }

        /// <summary>
        /// Called when the progress page is about to move to the next
        /// page so that the selected action can be performed.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void progressPage_BeforeMoveNext(object sender, WizardPageEventArgs e)
        {

            // Clear any previous output records.
            outputRecords.Clear();

            // Create the archive file and process the contents of the
            // directories the user may have selected.
            if (radioArchive.Checked)
            {
                // Create an archive output file.
                ZipFile outputArchive = null;

                try
                {
                    // Create an archive for writing.
                    if (File.Exists(textOutputFile.Text))
                    {
                        // An existing archive is opened and updated, not replaced. Entries already
                        // in it are kept alongside the newly added files.
                        outputArchive = new ZipFile(textOutputFile.Text);
                    }
                    else
                    {
                        // ZipFile.Create makes a new, empty archive at this path. The output page
                        // lets the user move on only when the parent directory exists.
                        outputArchive = ZipFile.Create(textOutputFile.Text);
                    }

                    // Assign the name transformer.
                    outputArchive.NameTransform = new ArchiveNameTransform();
                    // Every Add between BeginUpdate and CommitUpdate is queued, and nothing is
                    // written to the zip until the commit. A failure part-way through therefore
                    // leaves an existing archive as it was, once AbortUpdate runs.
                    outputArchive.BeginUpdate();

                    // Process the directories that are marked for archiving.
                    List<string> dateRangeFiles = GetDateRangeFiles();

                    foreach (string m_file in dateRangeFiles)
                    {
                        FileInfo info = new FileInfo(m_file);

                        outputRecords.AppendText(
                          String.Format(Properties.Resources.ArchiveFileMessage, info.Name)
                          );
                        // DoEvents lets the progress box repaint between files, because the whole
                        // action runs on the UI thread inside the page event. It also lets other
                        // queued UI input run mid-operation.
                        Application.DoEvents();

                        // The name transform assigned above chooses the entry name. A file listed
                        // twice by GetDateRangeFiles would be queued twice.
                        outputArchive.Add(m_file);

                        outputRecords.AppendText(Properties.Resources.ArchiveDone);

                        Application.DoEvents();



                    }
                    outputArchive.CommitUpdate();

                    // Purge runs only after CommitUpdate has returned, so files are deleted only
                    // once they are written into the archive. A ZipException jumps past this call
                    // and leaves every source file in place. Purge is silent here (displayMessages
                    // false), so failed deletions are not logged during archiving.
                    PurgeArchivedFiles(dateRangeFiles, false);


                }
                catch (ZipException)
                {
                    outputRecords.AppendText(
                      String.Format(
                        Properties.Resources.ArchiveFailedMessage,
                        textOutputFile.Text)
                      );

                    // Discards the pending updates so the archive on disk keeps its previous
                    // contents. Close in the finally block still runs afterwards.
                    if (outputArchive != null)
                        outputArchive.AbortUpdate();
                }
                finally
                {
                    // Close the archive file.
                    if (outputArchive != null)
                    {
                        outputArchive.Close();
                    }
                }
            }
            else if (radioExportCopy.Checked)
            {
                // Process the directories that are marked for copying.
                List<string> copyFiles = GetDateRangeFiles();
                outputRecords.AppendText(Properties.Resources.CopyMessage);
                Application.DoEvents();

                // With the copy action the files are deleted outright, with one logged line per
                // file. Nothing is written to an archive first.
                PurgeArchivedFiles(copyFiles, true);
            }
            else if (radioExtract.Checked)
            {
                // Open the archive to be extracted.
                ZipFile archiveToOpen = null;

                try
                {
                    // Open the archive for extraction.
                    archiveToOpen = new ZipFile(textExtractionArchiveFile.Text);

                    /// Go through each entry and extract it, as selected.
                    for (long index = 0; index < archiveToOpen.Count; index++)
                    {
                        Stream inputStream = null;
                        // The index is a long only to match the loop, and the cast back to int
                        // assumes the archive holds fewer than int.MaxValue entries.
                        ZipEntry entry = archiveToOpen[(int)index];

                        FileStream outputStream = null;
                        BinaryReader reader = null;

                        // Acquire the type of entry being processed.
                        ArchiveEntryType archiveType = GetEntryType(entry);
                        // FileInfo is used here only to take the last path segment of the entry
                        // name as the output file name.
                        FileInfo info = new FileInfo(entry.Name);
                        // An IOException on one entry is swallowed, and extraction continues with
                        // the next entry. That entry is left partly written or missing, and
                        // nothing is logged for it.
                        try
                        {
                            // Determine if the entry is selected and what the full
                            // path to the output file should be.
                            string fullPathForFile = String.Empty;
                            // Entries that match none of the three name patterns leave
                            // fullPathForFile empty. The check below then skips them, so unknown
                            // entries are never extracted.
                            switch (archiveType)
                            {
                                case ArchiveEntryType.PTDEntry:
                                    // The directory setting is joined to the name with no
                                    // separator. The setting must end in a path separator, or the
                                    // result names a file beside that directory.
                                    fullPathForFile = String.Format(
                                      @"{0}{1}",
                                      PTDSettings.Default.ArchiveDirectory,
                                      info.Name);
                                    break;

                                case ArchiveEntryType.ExportedFileEntry:
                                    fullPathForFile = String.Format(
                                      @"{0}{1}",
                                      PTDSettings.Default.ExportDirectory,
                                      info.Name);
                                    break;
                                case ArchiveEntryType.ResultChartEntry:
                                    fullPathForFile = String.Format(
                                      @"{0}{1}",
                                      PTDSettings.Default.ResultChartDirectory,
                                      info.Name);
                                    break;
                            }

                            if (fullPathForFile.Length != 0)
                            {
                                // Extract a selected entry from the archive.
                                outputRecords.AppendText(
                                  String.Format(Properties.Resources.ExtractFileMessage,
                                    fullPathForFile)
                                  );
                                Application.DoEvents();

                                // Create an input stream and a binary reader for
                                // processing the contents of the archive entry and
                                // an output stream for writing the contents out.
                                inputStream = archiveToOpen.GetInputStream(entry);
                                reader = new BinaryReader(inputStream);
                                // FileMode.Create overwrites any existing file of the same name in
                                // the target directory without asking.
                                outputStream = new FileStream(fullPathForFile, FileMode.Create);

                                // Read in a block of data.
                                byte[] dataBlock = reader.ReadBytes(1024);
                                // BinaryReader.ReadBytes returns a shorter array near the end of
                                // the stream and an empty one at the end. The empty array ends the
                                // loop, so each entry is copied in 1024-byte blocks until it is
                                // exhausted.
                                while (dataBlock != null && dataBlock.Length > 0)
                                {
                                    // Write the data block out, first.
                                    outputStream.Write(dataBlock, 0, dataBlock.Length);

                                    // Read the next block of data.
                                    dataBlock = reader.ReadBytes(1024);
                                }

                                outputRecords.AppendText(
                                  String.Format(Properties.Resources.ArchiveDone,
                                  fullPathForFile)
                                  );
                                Application.DoEvents();

                                // Close the streams and readers.
                                outputStream.Close();
                                // Closing here and again in finally is harmless, because Close on
                                // an already closed stream or reader does nothing.
                                reader.Close();
                                inputStream.Close();
                            }
                        }
                        catch (IOException)
                        {
                        }
                        finally
                        {
                            // Make sure the streams are closed.
                            if (outputStream != null)
                                outputStream.Close();
                            if (reader != null)
                                reader.Close();
                            if (inputStream != null)
                                inputStream.Close();
                        }
                    }
                }
                catch (ZipException)
                {
                    outputRecords.AppendText(
                      String.Format(
                        Properties.Resources.ArchiveFailedMessage,
                        textExtractionArchiveFile.Text)
                      );

                    // The archive was opened only for reading, and AbortUpdate is called only to
                    // match the archive branch before Close.
                    if (archiveToOpen != null)
                        archiveToOpen.AbortUpdate();
                }
                finally
                {
                    // Close the archive.
                    if (archiveToOpen != null)
                        archiveToOpen.Close();
                }
            }
        }

        /// <summary>
        /// Determines the type of archive entry from the name.
        /// </summary>
        /// 
        /// <param name="entry">
        /// The name of the archive entry.
        /// </param>
        /// 
        /// <returns>
        /// The value for ArchiveEntryType to identify the type of zip
        /// archive entry.
        /// </returns>
        /// 
        private ArchiveEntryType GetEntryType(ZipEntry entry)
        {
            // Make sure to remove any leading path prefix in the name.
            ArchiveEntryType returnType = ArchiveEntryType.UnknownEntry;

            // Entry names in a zip use '/' as the separator. Taking the text after the last '/'
            // gives the bare file name; with no '/' LastIndexOf returns -1, and the whole name is
            // kept.
            int lastInsertPoint = entry.Name.LastIndexOf('/');
            string entryName = entry.Name.Substring(lastInsertPoint + 1);


            // The checks run in order and the first match wins. A name that matches more than one
            // pattern is classed by the earliest one.
            if (Regex.IsMatch(entryName,
              Properties.Resources.RegexMatchTimecardDataArchive,
              RegexOptions.IgnoreCase))
            {
                returnType = ArchiveEntryType.PTDEntry;
            }
            else if (Regex.IsMatch(entryName,
              Properties.Resources.RegexMatchExportTimecardData,
              RegexOptions.IgnoreCase))
            {
                returnType = ArchiveEntryType.ExportedFileEntry;
            }
            else if (Regex.IsMatch(entryName,
              Properties.Resources.RegexMatchExportTimeCharts,
              RegexOptions.IgnoreCase))
            {
                returnType = ArchiveEntryType.ResultChartEntry;
            }

            // Return the result.
            return returnType;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Purges the archived file from the selected directory.
        /// </summary>
        private void PurgeArchivedFiles(List<string> fileList, bool displayMessages)
        {
            // The caller's list is walked in order, and each failure is handled on its own, so one
            // locked file does not stop the rest from being purged.
            foreach (String file in fileList)
            {
                if (displayMessages)
                {
                    outputRecords.AppendText(
                     String.Format(
                       Properties.Resources.PurgeMessage,
                       file)
                     );
                }

                try
                {
                    // A file that is in use, read-only or denied is skipped, and reported when
                    // messages are shown.
                    File.Delete(file);
                }
                catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
                {
                    if (displayMessages)
                    {
                        outputRecords.AppendText(
                            Properties.Resources.PurgeFailed
                        );
                    }
                    // Skips the done message so a failed file shows only the failure text.
                    continue;
                }

                if (displayMessages)
                {
                    outputRecords.AppendText(
                     Properties.Resources.ArchiveDone
                  );
                }
            }
        }

        /// <summary>
        /// This method gets the file names of the files in PTD
        /// directories.
        /// </summary>
        /// <returns>List of PTD Files to process</returns>
        private List<string> GetDateRangeFiles()
        {
            List<string> workflowFiles = new List<string>();

            // Both ends use only the date part, and the end day is inclusive. For example, a start
            // of the 3rd and an end of the 5th scans three days. If the start is after the end,
            // the list comes back empty.
            DateTime date = datePickerStart.Value.Date;
            while (date <= datePickerEnd.Value.Date)
            {

                if (checkPTDArchives.Checked)
                {
                    // The pattern puts the day as yyyyMMdd right after the PTD prefix. Any file
                    // whose name starts with that prefix and day is taken, whatever follows.
                    string filePattern = String.Format(@"PTD{0:yyyyMMdd}*", date);
                    // Directory.GetFiles throws if the configured directory is missing. That
                    // exception is not a ZipException, so the archive branch does not catch it.
                    string[] files = Directory.GetFiles(
                      PTDSettings.Default.ArchiveDirectory,
                      filePattern);
                    workflowFiles.AddRange(files);
                }

                if (checkExportedFiles.Checked)
                {
                    // Export files carry the day just before the .mirolix extension, so the wildcard
                    // sits between the prefix and the date.
                    string filePattern = String.Format(@"Export*{0:yyyyMMdd}.mirolix", date);
                    string[] files = Directory.GetFiles(
                      PTDSettings.Default.ExportDirectory,
                      filePattern);
                    workflowFiles.AddRange(files);
                }

                if (checkResultCharts.Checked)
                {
                    // Result chart files start with the day; only .csv files are taken.
                    string filePattern = String.Format(@"{0:yyyyMMdd}*.csv", date);
                    string[] files = Directory.GetFiles(
                      PTDSettings.Default.ResultChartDirectory,
                      filePattern);
                    workflowFiles.AddRange(files);
                }

                // The loop works one day at a time, so each day's three directory scans run once
                // per day in the range.
                date = date.AddDays(1.0);

            }

            return workflowFiles;
        }

        /// <summary>
        /// Called when the progress page is displayed so that the
        /// selected action can be shown.
        /// </summary>
        /// 
        /// <param name="sender">The object that fired the event.</param>
        /// <param name="e">The event arguments.</param>
        /// 
        private void progressPage_BeforeDisplay(object sender, EventArgs e)
        {
            // Display the selected action to perform.
            string action = Properties.Resources.ArchiveWorkflow;

            if (radioExportCopy.Checked)
            {
                action = Properties.Resources.CopyWorkflow;
            }
            else if (radioExtract.Checked)
            {
                action = Properties.Resources.ExtractWorkflow;
            }

            // The chosen workflow name is placed into the shared finish text template, so one
            // resource string serves all three actions.
            actionText.Text = String.Format(
              Properties.Resources.ArchiveFinishText, action);
        }

        /// <summary>
        /// This class implements a name transform that eliminates any
        /// peculiarities in creating the directory structure of the zip
        /// file.
        /// </summary>
        /// 
        private class ArchiveNameTransform : INameTransform
        {

            /// <summary>
            /// This method manages the directory transformation.
            /// </summary>
            /// 
            /// <param name="name">The directory name to transform.</param>
            /// 
            /// <returns>
            /// Always returns the root directory for the zip archive.
            /// </returns>
            /// 
            public string TransformDirectory(string name)
            {
                // No changes to the directory are needed.
                return @"/";
            }

            /// <summary>
            /// This method manages the individual file name transformation.
            /// </summary>
            /// 
            /// <param name="name">The file name to transform.</param>
            /// 
            /// <returns>
            /// The transformed file name within the context of the output
            /// archive.
            /// </returns>
            /// 
            public string TransformFile(string name)
            {
                // Acquire the file name and extension.
                string fileName = Path.GetFileName(name);
                string extension = Path.GetExtension(name);

                // Determine which directory to select based upon the file.
                string directoryName = @"Results";

                // The extension test ignores case, so .REGX and .regx go to the same folder. Every
                // other extension falls into Results.
                if (extension.Equals(".regx",
                  StringComparison.InvariantCultureIgnoreCase))
                {
                    directoryName = @"Expressions";
                }
                else if (extension.Equals(".wtf",
                  StringComparison.InvariantCultureIgnoreCase))
                {
                    directoryName = @"Workflows";
                }

                // Create the full directory name.
                return String.Format(@"{0}\{1}", directoryName, fileName);
            }
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for designer support.
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            this.wizard = new Divelements.WizardFramework.Wizard();
            this.progressPage = new Divelements.WizardFramework.WizardPage();
            this.actionText = new System.Windows.Forms.Label();
            this.outputRecords = new System.Windows.Forms.RichTextBox();
            this.labelProgressNote = new System.Windows.Forms.Label();
            this.finishPage = new Divelements.WizardFramework.FinishPage();
            this.outputPage = new Divelements.WizardFramework.WizardPage();
            this.labelOutputNote = new System.Windows.Forms.Label();
            this.labelOutputFile = new System.Windows.Forms.Label();
            this.buttonBrowseOutput = new System.Windows.Forms.Button();
            this.textOutputFile = new System.Windows.Forms.TextBox();
            this.sectionsPage = new Divelements.WizardFramework.WizardPage();
            this.labelSections = new System.Windows.Forms.Label();
            this.checkResultCharts = new System.Windows.Forms.CheckBox();
            this.checkExportedFiles = new System.Windows.Forms.CheckBox();
            this.checkPTDArchives = new System.Windows.Forms.CheckBox();
            this.dateRangePage = new Divelements.WizardFramework.WizardPage();
            this.datePickerEnd = new System.Windows.Forms.DateTimePicker();
            this.labelEndDate = new System.Windows.Forms.Label();
            this.labelStartDate = new System.Windows.Forms.Label();
            this.datePickerStart = new System.Windows.Forms.DateTimePicker();
            this.actionPage = new Divelements.WizardFramework.WizardPage();
            this.radioExtract = new System.Windows.Forms.RadioButton();
            this.radioExportCopy = new System.Windows.Forms.RadioButton();
            this.labelAction = new System.Windows.Forms.Label();
            this.radioArchive = new System.Windows.Forms.RadioButton();
            this.introductionPage = new Divelements.WizardFramework.IntroductionPage();
            this.extractionArgumentPage = new Divelements.WizardFramework.WizardPage();
            this.checkExtractionOption = new System.Windows.Forms.CheckBox();
            this.buttonBrowseExtractionFile = new System.Windows.Forms.Button();
            this.textExtractionArchiveFile = new System.Windows.Forms.TextBox();
            this.labelExtractionFile = new System.Windows.Forms.Label();
            this.openDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveDialog = new System.Windows.Forms.SaveFileDialog();
            this.wizard.SuspendLayout();
            this.progressPage.SuspendLayout();
            this.outputPage.SuspendLayout();
            this.sectionsPage.SuspendLayout();
            this.dateRangePage.SuspendLayout();
            this.actionPage.SuspendLayout();
            this.extractionArgumentPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizard
            // 
            this.wizard.BannerImage = Properties.Resources.filearchive48x48;
            this.wizard.Controls.Add(this.introductionPage);
            this.wizard.Controls.Add(this.progressPage);
            this.wizard.Controls.Add(this.actionPage);
            this.wizard.Controls.Add(this.finishPage);
            this.wizard.Controls.Add(this.sectionsPage);
            this.wizard.Controls.Add(this.dateRangePage);
            this.wizard.Controls.Add(this.extractionArgumentPage);
            this.wizard.Controls.Add(this.outputPage);
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.MarginImage = Properties.Resources.filearchive160x300;
            this.wizard.Name = "wizard";
            this.wizard.SelectedPage = this.introductionPage;
            this.wizard.Size = new System.Drawing.Size(497, 360);
            this.wizard.TabIndex = 0;
            this.wizard.Finish += new System.EventHandler(this.wizard_Finish);
            // 
            // progressPage
            // 
            this.progressPage.Controls.Add(this.actionText);
            this.progressPage.Controls.Add(this.outputRecords);
            this.progressPage.Controls.Add(this.labelProgressNote);
            this.progressPage.Description = "";
            this.progressPage.Location = new System.Drawing.Point(19, 73);
            this.progressPage.Name = "progressPage";
            this.progressPage.NextPage = this.finishPage;
            this.progressPage.PreviousPage = this.outputPage;
            this.progressPage.Size = new System.Drawing.Size(459, 227);
            this.progressPage.TabIndex = 1011;
            this.progressPage.Text = Properties.Resources.ProgressPageTitle;
            this.progressPage.BeforeMoveBack += new Divelements.WizardFramework.WizardPageEventHandler(this.progressPage_BeforeMoveBack);
            this.progressPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.progressPage_BeforeMoveNext);
            this.progressPage.BeforeDisplay += new System.EventHandler(this.progressPage_BeforeDisplay);
            // 
            // actionText
            // 
            this.actionText.AutoSize = true;
            this.actionText.Location = new System.Drawing.Point(28, 4);
            this.actionText.Name = "actionText";
            this.actionText.Size = new System.Drawing.Size(74, 13);
            this.actionText.TabIndex = 2;
            this.actionText.Text = Properties.Resources.ArchiveFinishText;
            // 
            // outputRecords
            // 
            this.outputRecords.Location = new System.Drawing.Point(92, 29);
            this.outputRecords.Name = "outputRecords";
            this.outputRecords.Size = new System.Drawing.Size(327, 155);
            this.outputRecords.TabIndex = 1;
            this.outputRecords.Text = "";
            this.outputRecords.WordWrap = false;
            // 
            // labelProgressNote
            // 
            this.labelProgressNote.AutoSize = true;
            this.labelProgressNote.Location = new System.Drawing.Point(28, 202);
            this.labelProgressNote.Name = "labelProgressNote";
            this.labelProgressNote.Size = new System.Drawing.Size(154, 13);
            this.labelProgressNote.TabIndex = 1012;
            this.labelProgressNote.Text = Properties.Resources.ProgressNoteText;
            // 
            // finishPage
            // 
            this.finishPage.FinishText = Properties.Resources.FinishPageText;
            this.finishPage.Location = new System.Drawing.Point(177, 66);
            this.finishPage.Name = "finishPage";
            this.finishPage.PreviousPage = this.progressPage;
            this.finishPage.Size = new System.Drawing.Size(307, 234);
            this.finishPage.TabIndex = 1006;
            this.finishPage.Text = Properties.Resources.FinishPageTitle;
            this.finishPage.BeforeMoveBack += new Divelements.WizardFramework.WizardPageEventHandler(this.finishPage_BeforeMoveBack);
            this.finishPage.BeforeDisplay += new System.EventHandler(this.finishPage_BeforeDisplay);
            // 
            // outputPage
            // 
            this.outputPage.AllowMoveNext = false;
            this.outputPage.Controls.Add(this.labelOutputNote);
            this.outputPage.Controls.Add(this.labelOutputFile);
            this.outputPage.Controls.Add(this.buttonBrowseOutput);
            this.outputPage.Controls.Add(this.textOutputFile);
            this.outputPage.Description = Properties.Resources.OutputPageDescription;
            this.outputPage.Location = new System.Drawing.Point(19, 73);
            this.outputPage.Name = "outputPage";
            this.outputPage.NextPage = this.progressPage;
            this.outputPage.PreviousPage = this.sectionsPage;
            this.outputPage.Size = new System.Drawing.Size(459, 227);
            this.outputPage.TabIndex = 1009;
            this.outputPage.Text = Properties.Resources.OutputPageTitle;
            this.outputPage.BeforeDisplay += new System.EventHandler(this.outputPage_BeforeDisplay);
            // 
            // labelOutputNote
            // 
            this.labelOutputNote.AutoSize = true;
            this.labelOutputNote.Font = new System.Drawing.Font(Properties.Resources.WizardFontName, 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelOutputNote.Location = new System.Drawing.Point(51, 65);
            this.labelOutputNote.Name = "labelOutputNote";
            this.labelOutputNote.Size = new System.Drawing.Size(224, 13);
            this.labelOutputNote.TabIndex = 7;
            this.labelOutputNote.Text = Properties.Resources.OutputNoteText;
            // 
            // labelOutputFile
            // 
            this.labelOutputFile.AutoSize = true;
            this.labelOutputFile.Location = new System.Drawing.Point(28, 4);
            this.labelOutputFile.Name = "labelOutputFile";
            this.labelOutputFile.Size = new System.Drawing.Size(179, 13);
            this.labelOutputFile.TabIndex = 6;
            this.labelOutputFile.Text = Properties.Resources.OutputFileLabelText;
            // 
            // buttonBrowseOutput
            // 
            this.buttonBrowseOutput.Location = new System.Drawing.Point(404, 31);
            this.buttonBrowseOutput.Name = "buttonBrowseOutput";
            this.buttonBrowseOutput.Size = new System.Drawing.Size(29, 23);
            this.buttonBrowseOutput.TabIndex = 5;
            this.buttonBrowseOutput.Text = Properties.Resources.BrowseButtonText;
            this.buttonBrowseOutput.UseVisualStyleBackColor = true;
            this.buttonBrowseOutput.Click += new System.EventHandler(this.buttonBrowseOutput_Click);
            // 
            // textOutputFile
            // 
            this.textOutputFile.Location = new System.Drawing.Point(54, 32);
            this.textOutputFile.Name = "textOutputFile";
            this.textOutputFile.Size = new System.Drawing.Size(344, 21);
            this.textOutputFile.TabIndex = 4;
            this.textOutputFile.TextChanged += new System.EventHandler(this.outputPage_TextChanged);
            // 
            // sectionsPage
            // 
            this.sectionsPage.AllowMoveNext = false;
            this.sectionsPage.Controls.Add(this.labelSections);
            this.sectionsPage.Controls.Add(this.checkResultCharts);
            this.sectionsPage.Controls.Add(this.checkExportedFiles);
            this.sectionsPage.Controls.Add(this.checkPTDArchives);
            this.sectionsPage.Description = "";
            this.sectionsPage.Location = new System.Drawing.Point(19, 73);
            this.sectionsPage.Name = "sectionsPage";
            this.sectionsPage.NextPage = this.outputPage;
            this.sectionsPage.PreviousPage = this.dateRangePage;
            this.sectionsPage.Size = new System.Drawing.Size(459, 227);
            this.sectionsPage.TabIndex = 1010;
            this.sectionsPage.Text = Properties.Resources.SectionsPageTitle;
            this.sectionsPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.sectionsPage_BeforeMoveNext);
            this.sectionsPage.BeforeDisplay += new System.EventHandler(this.sectionsPage_BeforeDisplay);
            // 
            // labelSections
            // 
            this.labelSections.AutoSize = true;
            this.labelSections.Location = new System.Drawing.Point(28, 4);
            this.labelSections.Name = "labelSections";
            this.labelSections.Size = new System.Drawing.Size(155, 13);
            this.labelSections.TabIndex = 11;
            this.labelSections.Text = Properties.Resources.SectionsLabelText;
            // 
            // checkResultCharts
            // 
            this.checkResultCharts.AutoSize = true;
            this.checkResultCharts.Location = new System.Drawing.Point(64, 79);
            this.checkResultCharts.Name = "checkResultCharts";
            this.checkResultCharts.Size = new System.Drawing.Size(89, 17);
            this.checkResultCharts.TabIndex = 10;
            this.checkResultCharts.Text = Properties.Resources.ResultChartsCheckText;
            this.checkResultCharts.UseVisualStyleBackColor = true;
            this.checkResultCharts.CheckedChanged += new System.EventHandler(this.sectionCheck_CheckedChanged);
            // 
            // checkExportedFiles
            // 
            this.checkExportedFiles.AutoSize = true;
            this.checkExportedFiles.Location = new System.Drawing.Point(64, 56);
            this.checkExportedFiles.Name = "checkExportedFiles";
            this.checkExportedFiles.Size = new System.Drawing.Size(163, 17);
            this.checkExportedFiles.TabIndex = 9;
            this.checkExportedFiles.Text = Properties.Resources.ExportedFilesCheckText;
            this.checkExportedFiles.UseVisualStyleBackColor = true;
            this.checkExportedFiles.CheckedChanged += new System.EventHandler(this.sectionCheck_CheckedChanged);
            // 
            // checkPTDArchives
            // 
            this.checkPTDArchives.AutoSize = true;
            this.checkPTDArchives.Location = new System.Drawing.Point(64, 33);
            this.checkPTDArchives.Name = "checkPTDArchives";
            this.checkPTDArchives.Size = new System.Drawing.Size(173, 17);
            this.checkPTDArchives.TabIndex = 8;
            this.checkPTDArchives.Text = Properties.Resources.PTDArchivesCheckText;
            this.checkPTDArchives.UseVisualStyleBackColor = true;
            this.checkPTDArchives.CheckedChanged += new System.EventHandler(this.sectionCheck_CheckedChanged);
            // 
            // dateRangePage
            // 
            this.dateRangePage.Controls.Add(this.datePickerEnd);
            this.dateRangePage.Controls.Add(this.labelEndDate);
            this.dateRangePage.Controls.Add(this.labelStartDate);
            this.dateRangePage.Controls.Add(this.datePickerStart);
            this.dateRangePage.Description = Properties.Resources.DateRangePageDescription;
            this.dateRangePage.Location = new System.Drawing.Point(19, 73);
            this.dateRangePage.Name = "dateRangePage";
            this.dateRangePage.NextPage = this.sectionsPage;
            this.dateRangePage.PreviousPage = this.actionPage;
            this.dateRangePage.Size = new System.Drawing.Size(459, 227);
            this.dateRangePage.TabIndex = 1007;
            this.dateRangePage.Text = Properties.Resources.DateRangePageTitle;
            this.dateRangePage.BeforeDisplay += new System.EventHandler(this.dateRangePage_BeforeDisplay);
            // 
            // datePickerEnd
            // 
            this.datePickerEnd.Location = new System.Drawing.Point(68, 97);
            this.datePickerEnd.Name = "datePickerEnd";
            this.datePickerEnd.Size = new System.Drawing.Size(200, 21);
            this.datePickerEnd.TabIndex = 3;
            // 
            // labelEndDate
            // 
            this.labelEndDate.AutoSize = true;
            this.labelEndDate.Location = new System.Drawing.Point(28, 68);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new System.Drawing.Size(214, 13);
            this.labelEndDate.TabIndex = 2;
            this.labelEndDate.Text = Properties.Resources.EndDateLabelText;
            // 
            // labelStartDate
            // 
            this.labelStartDate.AutoSize = true;
            this.labelStartDate.Location = new System.Drawing.Point(28, 4);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.Size = new System.Drawing.Size(140, 13);
            this.labelStartDate.TabIndex = 1;
            this.labelStartDate.Text = Properties.Resources.StartDateLabelText;
            // 
            // datePickerStart
            // 
            this.datePickerStart.Location = new System.Drawing.Point(68, 30);
            this.datePickerStart.Name = "datePickerStart";
            this.datePickerStart.Size = new System.Drawing.Size(200, 21);
            this.datePickerStart.TabIndex = 0;
            // 
            // actionPage
            // 
            this.actionPage.Controls.Add(this.radioExtract);
            this.actionPage.Controls.Add(this.radioExportCopy);
            this.actionPage.Controls.Add(this.labelAction);
            this.actionPage.Controls.Add(this.radioArchive);
            this.actionPage.Description = "";
            this.actionPage.Location = new System.Drawing.Point(19, 73);
            this.actionPage.Name = "actionPage";
            this.actionPage.NextPage = this.dateRangePage;
            this.actionPage.PreviousPage = this.introductionPage;
            this.actionPage.Size = new System.Drawing.Size(459, 227);
            this.actionPage.TabIndex = 1005;
            this.actionPage.Text = Properties.Resources.ActionPageTitle;
            this.actionPage.BeforeMoveNext += new Divelements.WizardFramework.WizardPageEventHandler(this.actionPage_BeforeMoveNext);
            this.actionPage.BeforeDisplay += new System.EventHandler(this.actionPage_BeforeDisplay);
            // 
            // radioExtract
            // 
            this.radioExtract.AutoSize = true;
            this.radioExtract.Location = new System.Drawing.Point(59, 85);
            this.radioExtract.Name = "radioExtract";
            this.radioExtract.Size = new System.Drawing.Size(223, 17);
            this.radioExtract.TabIndex = 3;
            this.radioExtract.Text = Properties.Resources.ExtractRadioText;
            this.radioExtract.UseVisualStyleBackColor = true;
            // 
            // radioExportCopy
            // 
            this.radioExportCopy.AutoSize = true;
            this.radioExportCopy.Location = new System.Drawing.Point(59, 62);
            this.radioExportCopy.Name = "radioExportCopy";
            this.radioExportCopy.Size = new System.Drawing.Size(252, 17);
            this.radioExportCopy.TabIndex = 2;
            this.radioExportCopy.Text = Properties.Resources.CopyRadioText;
            this.radioExportCopy.UseVisualStyleBackColor = true;
            // 
            // labelAction
            // 
            this.labelAction.AutoSize = true;
            this.labelAction.Location = new System.Drawing.Point(28, 4);
            this.labelAction.Name = "labelAction";
            this.labelAction.Size = new System.Drawing.Size(214, 13);
            this.labelAction.TabIndex = 1;
            this.labelAction.Text = Properties.Resources.ActionLabelText;
            // 
            // radioArchive
            // 
            this.radioArchive.AutoSize = true;
            this.radioArchive.Checked = true;
            this.radioArchive.Location = new System.Drawing.Point(59, 39);
            this.radioArchive.Name = "radioArchive";
            this.radioArchive.Size = new System.Drawing.Size(248, 17);
            this.radioArchive.TabIndex = 0;
            this.radioArchive.TabStop = true;
            this.radioArchive.Text = Properties.Resources.ArchiveRadioText;
            this.radioArchive.UseVisualStyleBackColor = true;
            // 
            // introductionPage
            // 
            this.introductionPage.IntroductionText = Properties.Resources.IntroductionPageText;
            this.introductionPage.Location = new System.Drawing.Point(177, 66);
            this.introductionPage.Name = "introductionPage";
            this.introductionPage.NextPage = this.actionPage;
            this.introductionPage.Size = new System.Drawing.Size(307, 234);
            this.introductionPage.TabIndex = 1004;
            this.introductionPage.Text = Properties.Resources.IntroductionPageTitle;
            // 
            // extractionArgumentPage
            // 
            this.extractionArgumentPage.AllowMoveNext = false;
            this.extractionArgumentPage.Controls.Add(this.checkExtractionOption);
            this.extractionArgumentPage.Controls.Add(this.buttonBrowseExtractionFile);
            this.extractionArgumentPage.Controls.Add(this.textExtractionArchiveFile);
            this.extractionArgumentPage.Controls.Add(this.labelExtractionFile);
            this.extractionArgumentPage.Description = "";
            this.extractionArgumentPage.Location = new System.Drawing.Point(19, 73);
            this.extractionArgumentPage.Name = "extractionArgumentPage";
            this.extractionArgumentPage.NextPage = this.progressPage;
            this.extractionArgumentPage.PreviousPage = this.actionPage;
            this.extractionArgumentPage.Size = new System.Drawing.Size(459, 227);
            this.extractionArgumentPage.TabIndex = 1008;
            this.extractionArgumentPage.Text = Properties.Resources.ExtractionPageTitle;
            this.extractionArgumentPage.BeforeDisplay += new System.EventHandler(this.extractionArgumentPage_BeforeDisplay);
            // 
            // checkExtractionOption
            // 
            this.checkExtractionOption.AutoSize = true;
            this.checkExtractionOption.Checked = true;
            this.checkExtractionOption.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkExtractionOption.Location = new System.Drawing.Point(54, 196);
            this.checkExtractionOption.Name = "checkExtractionOption";
            this.checkExtractionOption.Size = new System.Drawing.Size(303, 17);
            this.checkExtractionOption.TabIndex = 4;
            this.checkExtractionOption.Text = Properties.Resources.ExtractionOptionCheckText;
            this.checkExtractionOption.UseVisualStyleBackColor = true;
            // 
            // buttonBrowseExtractionFile
            // 
            this.buttonBrowseExtractionFile.Location = new System.Drawing.Point(404, 30);
            this.buttonBrowseExtractionFile.Name = "buttonBrowseExtractionFile";
            this.buttonBrowseExtractionFile.Size = new System.Drawing.Size(29, 23);
            this.buttonBrowseExtractionFile.TabIndex = 3;
            this.buttonBrowseExtractionFile.Text = Properties.Resources.BrowseButtonText;
            this.buttonBrowseExtractionFile.UseVisualStyleBackColor = true;
            this.buttonBrowseExtractionFile.Click += new System.EventHandler(this.buttonBrowseExtractionFile_Click);
            // 
            // textExtractionArchiveFile
            // 
            this.textExtractionArchiveFile.Location = new System.Drawing.Point(54, 32);
            this.textExtractionArchiveFile.Name = "textExtractionArchiveFile";
            this.textExtractionArchiveFile.Size = new System.Drawing.Size(344, 21);
            this.textExtractionArchiveFile.TabIndex = 2;
            this.textExtractionArchiveFile.TextChanged += new System.EventHandler(this.extractionArgumentPage_TextChanged);
            // 
            // labelExtractionFile
            // 
            this.labelExtractionFile.AutoSize = true;
            this.labelExtractionFile.Location = new System.Drawing.Point(28, 4);
            this.labelExtractionFile.Name = "labelExtractionFile";
            this.labelExtractionFile.Size = new System.Drawing.Size(224, 13);
            this.labelExtractionFile.TabIndex = 1;
            this.labelExtractionFile.Text = Properties.Resources.ExtractionFileLabelText;
            // 
            // openDialog
            // 
            this.openDialog.DefaultExt = Properties.Resources.ArchiveDefaultExtension;
            this.openDialog.FileName = Properties.Resources.ArchiveDefaultFileName;
            this.openDialog.Filter = Properties.Resources.ArchiveFileFilter;
            this.openDialog.RestoreDirectory = true;
            this.openDialog.Title = Properties.Resources.OpenArchiveDialogTitle;
            // 
            // saveDialog
            // 
            this.saveDialog.DefaultExt = Properties.Resources.ArchiveDefaultExtension;
            this.saveDialog.Filter = Properties.Resources.ArchiveFileFilter;
            this.saveDialog.RestoreDirectory = true;
            this.saveDialog.Title = Properties.Resources.SaveArchiveDialogTitle;
            // 
            // ArchiveExportWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(497, 360);
            this.Controls.Add(this.wizard);
            this.Font = new System.Drawing.Font(Properties.Resources.WizardFontName, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArchiveExportWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Properties.Resources.ArchiveWizardTitle;
            this.wizard.ResumeLayout(false);
            this.progressPage.ResumeLayout(false);
            this.progressPage.PerformLayout();
            this.outputPage.ResumeLayout(false);
            this.outputPage.PerformLayout();
            this.sectionsPage.ResumeLayout(false);
            this.sectionsPage.PerformLayout();
            this.dateRangePage.ResumeLayout(false);
            this.dateRangePage.PerformLayout();
            this.actionPage.ResumeLayout(false);
            this.actionPage.PerformLayout();
            this.extractionArgumentPage.ResumeLayout(false);
            this.extractionArgumentPage.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

    }

}
