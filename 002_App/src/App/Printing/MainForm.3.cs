using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MIROLIX.Common.Types;
using Race = MIROLIX.Common.Types.Race;

namespace App.Printing
{
    /// <summary>
    /// The main form of the past performance viewer.
    /// </summary>
    public partial class MainForm : Form, RaceFiles.IRaceSource, ISynchronizeInvoke
    {
        #region Private Member Functions

        /// <summary>
        /// Only lets digits, the percent sign, Enter, Backspace and Delete through.
        /// </summary>
        /// <param name="sender">Object sending the message.</param>
        /// <param name="e">
        /// A <see cref="T:System.Windows.Forms.KeyEventArgs"></see> 
        /// that contains the event data.
        /// </param>
        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            // Shift+D5 is the percent sign on the main keyboard row. Plain D0 to D9 must have no
            // modifiers, or shifted symbols such as ! and @ would get through, but the numeric
            // keypad keys are accepted whatever modifiers are held.
            bool isAllowed = (e.Shift && e.KeyCode == Keys.D5)
                || (e.Modifiers == Keys.None && e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
                || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
                || e.KeyCode == Keys.Return
                || e.KeyCode == Keys.Back
                || e.KeyCode == Keys.Delete;

            // Suppressing the key press keeps rejected keys out of the editor's text while KeyDown
            // still fires for them.
            e.SuppressKeyPress = !isAllowed;

            if (e.KeyCode == Keys.Return)
            {
                // Moving focus to the board on Enter ends editing in the percentage editor.
                raceBoard.Select();
            }
        }

        private void ApplyPercentage(float percentage)
        {
            raceBoard.Zoom = percentage;
            percentageLabel.Text = string.Format(StringTable.GetString(6995), percentage * 100f);
            // The last applied zoom is kept in Tag so ToggleThresholdFilter can restore it when
            // the threshold item is unchecked.
            percentageLabel.Tag = percentage;
        }

        private void ToggleThresholdFilter(object sender, EventArgs e)
        {
            thresholdMenuItem.Checked = !thresholdMenuItem.Checked;

            if (thresholdMenuItem.Checked)
            {
                // A zoom of zero is set while the threshold item is checked.
                // RefreshPercentageLabel then records whatever zoom the board reports back.
                raceBoard.Zoom = 0f;
            }
            else
            {
                // Tag must already hold a boxed float by this point, from ApplyPercentage or
                // RefreshPercentageLabel, or this unboxing cast throws.
                raceBoard.Zoom = (float)percentageLabel.Tag;
            }
        }

        /// <summary>
        /// Reloads the races of the selected date.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The event argument's.</param>
        private void ReloadRaces(object sender, EventArgs e)
        {
            // The current race is cleared before RefreshAndAutoExport runs, so the refresh does
            // not act on a race from the previous date.
            raceBoard.CurrentRace = null;
            RefreshAndAutoExport();

            // Clear out the race collection.
            raceList.ClearRaces();

            racePreview.Race = null;
            raceBoard.CurrentRace = raceInfoPanel.Race = null;
            loadProgressBar.Value = 0;

            if (raceDetailsForm != null && raceDetailsForm.IsHandleCreated)
            {
                raceDetailsForm.Close();
            }

            // The load is started asynchronously with this form as the race source, so the
            // progress bar is sized from the request's item count instead of being advanced here.
            RaceFiles.RaceLoadRequest request = exportController.BeginOpenRaceDate(dateTimePicker.Value, this);

            loadProgressBar.Value = 0;
            loadProgressBar.Maximum = request.ItemCount;

            // With no items to load, no completion work follows, so the status text, menus and
            // title are reset here.
            if (request.ItemCount == 0)
            {
                statusLabel.Text = string.Format(StringResources.Lookup(StringTable.GetString(7008)), dateTimePicker.Value);
                UpdateMenuStates(this, EventArgs.Empty);
                this.Text = StringTable.GetString(7065);
            }
        }

        private void OnEditRaceNotesClick(object sender, EventArgs e)
        {
            editRaceNotesMenuItem_Click(this, EventArgs.Empty);
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Shows the selected race and updates the menus and buttons.
        /// </summary>
        private void UpdateMenuStates(object sender, EventArgs e)
        {
            if (raceList.IsItemsEmpty)
            {
                racePreview.Race = null;
                raceBoard.CurrentRace = raceInfoPanel.Race = null;

                if (raceDetailsForm != null && raceDetailsForm.IsHandleCreated)
                {
                    raceDetailsForm.Close();
                }
            }
            else if (raceList.SelectedRaceIndex >= 0)
            {
                // Navigation and print controls are disabled while the new race is bound. The
                // shared checks below enable them again.
                previousRaceMenuItem.Enabled = previousRaceButton.Enabled = nextRaceMenuItem.Enabled = nextRaceButton.Enabled = false;
                printMenuItem.Enabled = printDropDownButton.Enabled = printButton.Enabled = false;

                Race race = raceList.SelectedItem;

                // The scroll is reset before CurrentRace changes, so the new race starts at the
                // top and not at the old race's offset.
                raceBoard.ResetScroll();
                raceBoard.CurrentRace = raceInfoPanel.Race = racePreview.Race = race;

                if (raceDetailsForm != null && raceDetailsForm.IsHandleCreated)
                {
                    raceDetailsForm.Race = race;
                }

                this.Text = string.Format(StringResources.Lookup(StringTable.GetString(7098)), race.Track.FullName, race.RaceNumber.ToString(), (DateTime)race.Date);
            }

            previousRaceMenuItem.Enabled = previousRaceButton.Enabled = raceList.SelectedRaceIndex > 0;
            // When the list is empty, Count - 1 is -1, so Next stays disabled.
            nextRaceMenuItem.Enabled = nextRaceButton.Enabled = raceList.SelectedRaceIndex < raceList.ListedItems.Count - 1;
            printMenuItem.Enabled = printDropDownButton.Enabled = printButton.Enabled = printAllButton.Enabled = raceList.ListedItems.Count > 0;

            bool raceSelected = raceList.ListedItems.Count > 0 && raceList.SelectedRaceIndex >= 0;
            zoomInButton.Enabled = zoomOutButton.Enabled = actualSizeButton.Enabled = raceNotesButton.Enabled = raceSelected;
        }

        #endregion

        private void ppView_DrawableItemMouseEnter(object sender, ItemMouseEventArgs e)
        {
            if (e.Item is HorseListView)
            {
                raceBoard.ContextMenuStrip = gridContextMenu;
            }
            else
            {
                raceBoard.ContextMenuStrip = null;
            }
        }

        private void ppView_DrawableItemMouseLeave(object sender, ItemMouseEventArgs e)
        {
            raceBoard.ContextMenuStrip = null;
        }

        private void RefreshPercentageLabel(object sender, EventArgs e)
        {
            if (thresholdMenuItem.Checked)
            {
                percentageLabel.Text = string.Format(StringTable.GetString(6995), 100f * raceBoard.Zoom);
                percentageLabel.Tag = raceBoard.Zoom;
            }
        }

        private void PrepareContextMenu(object sender, EventArgs e)
        {
            Point p = raceBoard.PointToClient(Cursor.Position);
            // This assumes the menu opens over a horse. Opening it anywhere else gives a null hit
            // item, and Horse then throws a NullReferenceException.
            Horse horse = (raceBoard.GetDrawableItemAt(p.X, p.Y).HitItem as HorseListView).Horse;

            scratchedMenuItem.Checked = horse.IsScratched;
            contenderMenuItem.Enabled = !horse.IsScratched;
            // A scratched horse is never shown as a contender, even when its IsContender flag is
            // still set.
            contenderMenuItem.Checked = !horse.IsScratched && horse.IsContender;
        }

        private void contenderContextMenuButtonItem_Activate(object sender, EventArgs e)
        {
            Point mousePositionInView = raceBoard.PointToClient(Cursor.Position);
            HitTestResult item = raceBoard.GetDrawableItemAt(mousePositionInView.X, mousePositionInView.Y);
            if (item != null)
            {
                if (item.HitItem is HorseListView)
                {
                    Horse horse = (item.HitItem as HorseListView).Horse;
                    horse.IsContender = !horse.IsContender;

                    raceBoard.Refresh();
                }
            }
        }

        private void scratchedContextMenuItem_Click(object sender, EventArgs e)
        {
            Point mousePositionInView = raceBoard.PointToClient(Cursor.Position);
            HitTestResult item = raceBoard.GetDrawableItemAt(mousePositionInView.X, mousePositionInView.Y);
            if (item != null)
            {
                if (item.HitItem is HorseListView)
                {
                    Horse horse = (item.HitItem as HorseListView).Horse;
                    horse.IsScratched = !horse.IsScratched;

                    // Scratching changes the layout and not just the drawing, so the layout is
                    // rebuilt before repainting and the preview is updated too.
                    raceBoard.RefreshLayout();
                    raceBoard.Refresh();
                    racePreview.UpdateLayout();
                }
            }
        }

        private void UpdateEntrantsLabel(object sender, EventArgs e)
        {
            if (raceBoard.Settings.Count > 0)
            {
                StringBuilder text = new StringBuilder(StringTable.GetString(7139));

                foreach (ILineFilter filter in raceBoard.Settings)
                {
                    text.AppendFormat(StringTable.GetString(7180), filter.Name);
                }

                // This drops the last two characters, the separator that format 7180 leaves after
                // the final filter name. The loop has run at least once because Count > 0.
                text.Length -= 2;
                entrantsLabel.Text = text.ToString();
                entrantsLabel.Enabled = true;
            }
            else
            {
                entrantsLabel.Text = StringTable.GetString(7191);
                entrantsLabel.Enabled = false;
            }
        }

        private bool HasRaceData
        {
            get
            {
                DataRow[] rows = null;

                if (raceList.Items.Count > 0)
                {
                    // The query runs against the table behind the first row, so it covers every
                    // row of that table, not only the listed items.
                    rows = raceList.Items[0].Row.Table.Select(StringTable.GetString(7260));
                }

                return rows != null && rows.Length != 0;
            }
        }

        private RaceCollection GetListedRaces()
        {
            RaceCollection races = new RaceCollection();

            foreach (Race race in raceList.ListedItems)
            {
                races.Add(race);
            }

            return races;
        }

        /// <summary>
        /// Copies the provided files into the archive directory and exports them when auto export is on.
        /// </summary>
        /// <param name="files">The files to import.</param>
        private void ImportFiles(string[] files)
        {
            progressForm.Text = StringTable.GetString(7289);
            progressForm.TitleLabel.Text = StringTable.GetString(7314);
            progressForm.Reorder();
            // SortKey holds the progress maximum and GroupKey the current step. For 3 files,
            // GroupKey goes from 0 to 3.
            progressForm.SortKey = files.Length;

            foreach (string filename in files)
            {
                FileInfo file = new FileInfo(filename.Replace(StringTable.GetString(7339), ""));

                // A file that already sits in the archive directory is not copied onto itself.
                if (File.Exists(filename) && MIROLIX.ElteBex.PTDSettings.Default.ArchiveDirectory != file.DirectoryName)
                {
                    string target = string.Format(StringTable.GetString(2553), MIROLIX.ElteBex.PTDSettings.Default.ArchiveDirectory, file.Name);
                    // Passing true overwrites any file of the same name already in the archive.
                    File.Copy(filename, target, true);
                }

                progressForm.GroupKey++;
            }

            if (MIROLIX.ElteBex.Properties.Settings.Default.AutoExport)
            {
                progressForm.Text = StringTable.GetString(7346);
                // Progress is reset so the export pass counts from zero over the same number of
                // files.
                progressForm.GroupKey = 0;
                progressForm.SortKey = files.Length;
                exportController.ExportFiles(files, this);
                progressForm.Visible = false;
            }

            progressForm.Hide();
        }

        #region InitializePPFilterMenuItems
        private void InitializePPFilterMenuItems()
        {
            dirtMenuItem.Tag = new DirtFilter();
            turfMenuItem.Tag = new TurfFilter();
            notTurfMenuItem.Tag = new NotTurfFilter();
            allWeatherMenuItem.Tag = new AllWeatherFilter();
            notAllWeatherMenuItem.Tag = new NotAllWeatherFilter();
            fastTrackMenuItem.Tag = new FastTrackFilter();
            notDirtMenuItem.Tag = new NotDirtFilter();
            polytrackMenuItem.Tag = new PolytrackFilter();
            notOffTrackMenuItem.Tag = new NotOffTrackFilter();
            offTrackMenuItem.Tag = new OffTrackFilter();
            // These filters keep lines from the last 15, 30, 45, 60 or 90 days.
            last15DaysMenuItem.Tag = new RecentDateFilter(15);
            last30DaysMenuItem.Tag = new RecentDateFilter(30);
            last45DaysMenuItem.Tag = new RecentDateFilter(45);
            last60DaysMenuItem.Tag = new RecentDateFilter(60);
            last90DaysMenuItem.Tag = new RecentDateFilter(90);
            beforeIndex1MenuItem.Tag = new BeforeIndexFilter(1);
            beforeIndex2MenuItem.Tag = new BeforeIndexFilter(2);
            beforeIndex3MenuItem.Tag = new BeforeIndexFilter(3);
            beforeIndex4MenuItem.Tag = new BeforeIndexFilter(4);
            placedNearMenuItem.Tag = new PlacedNearFilter();
            winnerSameDistanceMenuItem.Tag = new WinnerSameDistanceFilter();
            lasixMenuItem.Tag = new CharacterFilter('L');
            buteMenuItem.Tag = new CharacterFilter('B');
            // A single filter gets both characters here, so its matching rule is up to
            // CharacterFilter.
            lasixAndButeMenuItem.Tag = new CharacterFilter(new char[] { 'L', 'B' });
            samePersonMenuItem.Tag = new SamePersonFilter();
            raceType1MenuItem.Tag = new RaceTypeFilter(StringTable.GetString(7369));
            raceType2MenuItem.Tag = new RaceTypeFilter(new string[] { StringTable.GetString(7376), StringTable.GetString(7383) });
            raceType3MenuItem.Tag = new RaceTypeFilter(StringTable.GetString(7390));
            raceType4MenuItem.Tag = new RaceTypeFilter(StringTable.GetString(7397));
            raceType5MenuItem.Tag = new RaceTypeFilter(StringTable.GetString(7404));
        }
        #endregion

        internal bool IsFirstRun
        {
            get
            {
                if (Directory.Exists(MIROLIX.ElteBex.PTDSettings.Default.ExportDirectory))
                {
                    // This is treated as a first run unless both the export directory and the
                    // archive directory exist.
                    return !Directory.Exists(MIROLIX.ElteBex.PTDSettings.Default.ArchiveDirectory);
                }
                return true;
            }
        }

        internal void OpenFiles(string[] files)
        {
            if (files != null)
            {
                ImportFiles(files);
            }

            // Only the first file is opened for viewing, and only if it still exists after the
            // import.
            if (files != null && files.Length != 0 && File.Exists(files[0]))
            {
                LoadRaceFile(files[0]);
            }
        }

        /// <summary>
        /// Opens the provided race file.
        /// </summary>
        /// <param name="filename">The race file to open.</param>
        private void LoadRaceFile(string filename)
        {
            if (!File.Exists(filename))
            {
                return;
            }

            RaceFileReader reader = null;

            try
            {
                // Create a new instance of the race file reader.
                reader = new RaceFileReader(filename);
            }
            catch (ApplicationFault fault)
            {
                fault.ShowMessage();
            }

            // Make sure that the reader is valid.
            if (reader != null)
            {
                RaceFiles.RaceFileHeader header = new RaceFiles.RaceFileHeader(reader, filename);

                // Setting MinDate before the file's race date makes the picker's Value change even
                // when the file's date is already the selected one, so any handler bound to the
                // date change still runs for the new file.
                dateTimePicker.Value = dateTimePicker.MinDate;

                // The date is applied before the track lookup below, so ListedItems is searched
                // only after the picker has moved to the file's date.
                dateTimePicker.Value = header.RaceDate;

                if (raceList.ListedItems != null)
                {
                    raceList.SelectedRaceIndex = raceList.ListedItems.FindIndex(header.TrackAbbreviation);
                }
            }
        }
    }
}
