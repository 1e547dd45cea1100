namespace MIROLIX.ElteBex.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null) resourceMan = new System.Resources.ResourceManager(global::App.Printing.StringTable.GetString(26727), typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        internal static System.Drawing.Bitmap autoscratch => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26804), resourceCulture);

        internal static System.Drawing.Bitmap download => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26827), resourceCulture);

        internal static System.Drawing.Bitmap filearchive => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26844), resourceCulture);

        internal static System.Drawing.Bitmap filearchive160x300 => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26867), resourceCulture);

        internal static System.Drawing.Bitmap filearchive48x48 => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26904), resourceCulture);

        internal static System.Drawing.Bitmap priteren_daily2 => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26937), resourceCulture);

        internal static System.Drawing.Icon PTDocument => (System.Drawing.Icon)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26970), resourceCulture);

        internal static System.Drawing.Bitmap racenotes => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(26991), resourceCulture);

        internal static System.Drawing.Bitmap scratch => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(27010), resourceCulture);

        internal static System.Drawing.Bitmap selections => (System.Drawing.Bitmap)ResourceManager.GetObject(global::App.Printing.StringTable.GetString(27025), resourceCulture);

        internal static string ActionLabelText => ResourceManager.GetString("ActionLabelText", resourceCulture);

        internal static string ActionPageTitle => ResourceManager.GetString("ActionPageTitle", resourceCulture);

        internal static string ArchiveDefaultExtension => ResourceManager.GetString("ArchiveDefaultExtension", resourceCulture);

        internal static string ArchiveDefaultFileName => ResourceManager.GetString("ArchiveDefaultFileName", resourceCulture);

        internal static string ArchiveDone => ResourceManager.GetString("ArchiveDone", resourceCulture);

        internal static string ArchiveFailedMessage => ResourceManager.GetString("ArchiveFailedMessage", resourceCulture);

        internal static string ArchiveFileFilter => ResourceManager.GetString("ArchiveFileFilter", resourceCulture);

        internal static string ArchiveFileMessage => ResourceManager.GetString("ArchiveFileMessage", resourceCulture);

        internal static string ArchiveFinishText => ResourceManager.GetString("ArchiveFinishText", resourceCulture);

        internal static string ArchiveRadioText => ResourceManager.GetString("ArchiveRadioText", resourceCulture);

        internal static string ArchiveWizardTitle => ResourceManager.GetString("ArchiveWizardTitle", resourceCulture);

        internal static string ArchiveWorkflow => ResourceManager.GetString("ArchiveWorkflow", resourceCulture);

        internal static string BrowseButtonText => ResourceManager.GetString("BrowseButtonText", resourceCulture);

        internal static string CopyMessage => ResourceManager.GetString("CopyMessage", resourceCulture);

        internal static string CopyRadioText => ResourceManager.GetString("CopyRadioText", resourceCulture);

        internal static string CopyWorkflow => ResourceManager.GetString("CopyWorkflow", resourceCulture);

        internal static string DateRangePageDescription => ResourceManager.GetString("DateRangePageDescription", resourceCulture);

        internal static string DateRangePageTitle => ResourceManager.GetString("DateRangePageTitle", resourceCulture);

        internal static string EndDateLabelText => ResourceManager.GetString("EndDateLabelText", resourceCulture);

        internal static string ExportedFilesCheckText => ResourceManager.GetString("ExportedFilesCheckText", resourceCulture);

        internal static string ExtractFileMessage => ResourceManager.GetString("ExtractFileMessage", resourceCulture);

        internal static string ExtractRadioText => ResourceManager.GetString("ExtractRadioText", resourceCulture);

        internal static string ExtractWorkflow => ResourceManager.GetString("ExtractWorkflow", resourceCulture);

        internal static string ExtractionFileLabelText => ResourceManager.GetString("ExtractionFileLabelText", resourceCulture);

        internal static string ExtractionOptionCheckText => ResourceManager.GetString("ExtractionOptionCheckText", resourceCulture);

        internal static string ExtractionPageTitle => ResourceManager.GetString("ExtractionPageTitle", resourceCulture);

        internal static string FinishPageText => ResourceManager.GetString("FinishPageText", resourceCulture);

        internal static string FinishPageTitle => ResourceManager.GetString("FinishPageTitle", resourceCulture);

        internal static string IntroductionPageText => ResourceManager.GetString("IntroductionPageText", resourceCulture);

        internal static string IntroductionPageTitle => ResourceManager.GetString("IntroductionPageTitle", resourceCulture);

        internal static string OpenArchiveDialogTitle => ResourceManager.GetString("OpenArchiveDialogTitle", resourceCulture);

        internal static string OutputFileLabelText => ResourceManager.GetString("OutputFileLabelText", resourceCulture);

        internal static string OutputNoteText => ResourceManager.GetString("OutputNoteText", resourceCulture);

        internal static string OutputPageDescription => ResourceManager.GetString("OutputPageDescription", resourceCulture);

        internal static string OutputPageTitle => ResourceManager.GetString("OutputPageTitle", resourceCulture);

        internal static string PTDArchivesCheckText => ResourceManager.GetString("PTDArchivesCheckText", resourceCulture);

        internal static string ProgressNoteText => ResourceManager.GetString("ProgressNoteText", resourceCulture);

        internal static string ProgressPageTitle => ResourceManager.GetString("ProgressPageTitle", resourceCulture);

        internal static string PurgeFailed => ResourceManager.GetString("PurgeFailed", resourceCulture);

        internal static string PurgeMessage => ResourceManager.GetString("PurgeMessage", resourceCulture);

        internal static string RegexMatchExportTimeCharts => ResourceManager.GetString("RegexMatchExportTimeCharts", resourceCulture);

        internal static string RegexMatchExportTimecardData => ResourceManager.GetString("RegexMatchExportTimecardData", resourceCulture);

        internal static string RegexMatchTimecardDataArchive => ResourceManager.GetString("RegexMatchTimecardDataArchive", resourceCulture);

        internal static string ResultChartsCheckText => ResourceManager.GetString("ResultChartsCheckText", resourceCulture);

        internal static string SaveArchiveDialogTitle => ResourceManager.GetString("SaveArchiveDialogTitle", resourceCulture);

        internal static string SectionsLabelText => ResourceManager.GetString("SectionsLabelText", resourceCulture);

        internal static string SectionsPageTitle => ResourceManager.GetString("SectionsPageTitle", resourceCulture);

        internal static string StartDateLabelText => ResourceManager.GetString("StartDateLabelText", resourceCulture);

        internal static string WizardFontName => ResourceManager.GetString("WizardFontName", resourceCulture);

        internal static string mainForm_SettingsCorrupt => ResourceManager.GetString("mainForm_SettingsCorrupt", resourceCulture);

        internal static string mainForm_SettingsCorruptTitle => ResourceManager.GetString("mainForm_SettingsCorruptTitle", resourceCulture);

        internal static string ExportProgressDialog => ResourceManager.GetString("ExportProgressDialog", resourceCulture);

        internal static string DetailLabelComplete => ResourceManager.GetString("DetailLabelComplete", resourceCulture);

        internal static string ReportFilename_TwoLetterTrackFormat => ResourceManager.GetString("ReportFilename_TwoLetterTrackFormat", resourceCulture);

        internal static string ReportFileNameFormat => ResourceManager.GetString("ReportFileNameFormat", resourceCulture);

        internal static string PriteRenFirstRacePrintTitle => ResourceManager.GetString("PriteRenFirstRacePrintTitle", resourceCulture);

        internal static string BestBetsPrintTitle => ResourceManager.GetString("BestBetsPrintTitle", resourceCulture);

        internal static string PriteRenCardsPrintTitle => ResourceManager.GetString("PriteRenCardsPrintTitle", resourceCulture);

        internal static string Today => ResourceManager.GetString("Today", resourceCulture);

        internal static string PressLineNumbers => ResourceManager.GetString("PressLineNumbers", resourceCulture);

        internal static string SelectionsForTrackRace => ResourceManager.GetString("SelectionsForTrackRace", resourceCulture);

        internal static string CurrentTrackSelections => ResourceManager.GetString("CurrentTrackSelections", resourceCulture);

        internal static string SelectedFieldsForDate => ResourceManager.GetString("SelectedFieldsForDate", resourceCulture);

        internal static string LoadingRatings => ResourceManager.GetString("LoadingRatings", resourceCulture);

        internal static string SubtaskProgressCaption => ResourceManager.GetString("SubtaskProgressCaption", resourceCulture);

        internal static string SubtaskProgressMessage => ResourceManager.GetString("SubtaskProgressMessage", resourceCulture);

        internal static string TaskProgressCaption => ResourceManager.GetString("TaskProgressCaption", resourceCulture);

        internal static string TaskProgressMessage => ResourceManager.GetString("TaskProgressMessage", resourceCulture);

        internal static string WhatsNewUrl => ResourceManager.GetString("WhatsNewUrl", resourceCulture);

        internal static string PageExportDataFinish => ResourceManager.GetString("PageExportDataFinish", resourceCulture);
    }
}
