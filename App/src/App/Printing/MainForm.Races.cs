/*
 * Lets the user browse a day's races on a past performance board, zoom it, mark horses, pick line
 * filters and import race files. Choosing a date clears the current race and asks the export
 * controller to open that date, with this form as the race source. Selecting an item in the race
 * list then pushes the race to the board, the header label, the preview form and an open notes
 * dialog, and recomputes menu and toolbar states. Zoom state is shared between the board and the
 * zoom text box, whose Tag holds the last applied zoom factor as a float.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using MIROLIX.Common.Types;
using MIROLIX.Common.Comparison;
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
            // Shift+5 admits the percent sign on common layouts, top-row digits only pass with no
            // modifier held, and numpad digits pass with any modifiers.
            bool isAllowed = (e.Shift && e.KeyCode == Keys.D5)
                || (e.Modifiers == Keys.None && e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9)
                || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9)
                || e.KeyCode == Keys.Return
                || e.KeyCode == Keys.Back
                || e.KeyCode == Keys.Delete;

            // Enter, Backspace and Delete are never suppressed, so the text box still edits
            // normally and receives Enter.
            e.SuppressKeyPress = !isAllowed;

            if (e.KeyCode == Keys.Return)
            {
                // Enter moves focus away from the text box to the board.
                ppView1.Select();
            }
        }

        private void ApplyPercentage(float percentage)
        {
            // The zoom is a factor, not a percent: 1.5 reaches the format string as 150.
            ppView1.Zoom = percentage;
            toolbarZoomTextBox.Text = string.Format(StringTable.GetString(6995), percentage * 100f);
            // The last applied zoom is kept in Tag so ToggleFitToWidth can restore it when
            // the fit-to-width button is unchecked.
            toolbarZoomTextBox.Tag = percentage;
        }

        private void ToggleFitToWidth(object sender, EventArgs e)
        {
            toolbarFitToWidthButton.Checked = !toolbarFitToWidthButton.Checked;

            if (toolbarFitToWidthButton.Checked)
            {
                // A zoom of zero is set while the fit-to-width button is checked.
                // RefreshPercentageLabel then records whatever zoom the board reports back.
                ppView1.Zoom = 0f;
            }
            else
            {
                // Restores the factor kept in Tag by ApplyPercentage or by RefreshPercentageLabel,
                // so the last zoom seen before fitting is put back.
                ppView1.Zoom = (float)toolbarZoomTextBox.Tag;
            }
        }

        /// <summary>
        /// Reloads the races of the selected date.
        /// </summary>
        /// <param name="sender">The object sending the event.</param>
        /// <param name="e">The event argument's.</param>
        private void ReloadRaces(object sender, EventArgs e)
        {
            // The current race is cleared before the list is emptied and a new date is requested,
            // so nothing keeps drawing a race from the previous date.
            ppView1.CurrentRace = null;
            RefreshAndAutoExport();

            // Clear out the race collection.
            vlvRaceLines.ClearRaces();

            racePreviewForm.Race = null;
            ppView1.CurrentRace = label1.Race = null;
            statStatusProgressBar.Value = 0;

            if (raceNotesDialog != null && raceNotesDialog.IsHandleCreated)
            {
                raceNotesDialog.Close();
            }

            // The form passes itself as the race source for the request, and the returned request
            // reports how many items the date holds.
            RaceFiles.RaceLoadRequest request = exportController.BeginOpenRaceDate(dateTimePicker.Value, this);

            statStatusProgressBar.Value = 0;
            // The progress bar is sized to the item count so it can count up once per loaded item.
            statStatusProgressBar.Maximum = request.ItemCount;

            // With no items for the date, the status line names the date, the menus are recomputed
            // against the now empty list and the window title is reset.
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
            // With an empty list every view drops its race and an open notes dialog is closed, so
            // no window keeps showing a race that is gone.
            if (vlvRaceLines.IsEmpty)
            {
                racePreviewForm.Race = null;
                ppView1.CurrentRace = label1.Race = null;

                if (raceNotesDialog != null && raceNotesDialog.IsHandleCreated)
                {
                    raceNotesDialog.Close();
                }
            }
            else if (vlvRaceLines.SelectedIndex >= 0)
            {
                // Navigation and print controls are switched off while the new race is assigned;
                // the lines after this branch turn them back on as the list allows.
                previousRaceMenuItem.Enabled = tsbPreviousRace.Enabled = nextRaceMenuItem.Enabled = tsbNextRace.Enabled = false;
                printMenuItem.Enabled = toolbarPrintDropDownButton.Enabled = false;

                Race race = vlvRaceLines.SelectedItem;

                // Scrolling is reset before the race is assigned, so a new race opens at the top
                // instead of at the old race's scroll offset.
                ppView1.ResetScroll();
                ppView1.CurrentRace = label1.Race = racePreviewForm.Race = race;

                if (raceNotesDialog != null && raceNotesDialog.IsHandleCreated)
                {
                    raceNotesDialog.CurrentRace = race;
                }

                // The window title is built from the track's full name, the race number and the
                // race date.
                this.Text = string.Format(StringResources.Lookup(StringTable.GetString(7098)), race.Track.FullName, race.RaceNumber.ToString(), (DateTime)race.Date);
            }

            // With three listed races and index 0 selected, Previous is off (0 > 0 fails) and Next
            // is on (0 < 2); at index 2 Previous is on and Next is off.
            previousRaceMenuItem.Enabled = tsbPreviousRace.Enabled = vlvRaceLines.SelectedIndex > 0;
            nextRaceMenuItem.Enabled = tsbNextRace.Enabled = vlvRaceLines.SelectedIndex < vlvRaceLines.ListedItems.Count - 1;
            printMenuItem.Enabled = toolbarPrintDropDownButton.Enabled = vlvRaceLines.ListedItems.Count > 0;

            // Race notes need both a non-empty list and a selection, which is stricter than the
            // print check above.
            bool raceSelected = vlvRaceLines.ListedItems.Count > 0 && vlvRaceLines.SelectedIndex >= 0;
            toolbarRaceNotes.Enabled = raceSelected;
        }

        #endregion

        private void ppView_DrawableItemMouseEnter(object sender, ItemMouseEventArgs e)
        {
            if (e.Item is HorseListView)
            {
                // The grid menu is offered only while the pointer is over a horse grid item, and
                // other board items get no context menu.
                ppView1.ContextMenuStrip = gridContextMenu;
            }
            else
            {
                ppView1.ContextMenuStrip = null;
            }
        }

        private void ppView_DrawableItemMouseLeave(object sender, ItemMouseEventArgs e)
        {
            ppView1.ContextMenuStrip = null;
        }

        /// <summary>
        /// Runs only in fit-to-width mode, where the board chooses its own zoom; the box shows that
        /// zoom and Tag keeps it for when fitting is turned off.
        /// </summary>
        private void RefreshPercentageLabel(object sender, EventArgs e)
        {
            if (toolbarFitToWidthButton.Checked)
            {
                toolbarZoomTextBox.Text = string.Format(StringTable.GetString(6995), 100f * ppView1.Zoom);
                toolbarZoomTextBox.Tag = ppView1.Zoom;
            }
        }

        private void PrepareContextMenu(object sender, EventArgs e)
        {
            // The horse is found by hit-testing the cursor position in board coordinates at the
            // moment the menu opens.
            Point p = ppView1.PointToClient(Cursor.Position);
            Horse horse = (ppView1.GetDrawableItemAt(p.X, p.Y).HitItem as HorseListView).Horse;

            // A scratched horse shows set-include checked and clear-include disabled; otherwise
            // clear-include is enabled and checked when the horse is a contender.
            setIncludeMenuItem.Checked = horse.IsScratched;
            clearIncludeMenuItem.Enabled = !horse.IsScratched;
            clearIncludeMenuItem.Checked = !horse.IsScratched && horse.IsContender;
        }

        private void contenderContextMenuButtonItem_Activate(object sender, EventArgs e)
        {
            Point mousePositionInView = ppView1.PointToClient(Cursor.Position);
            // A null hit or a non-horse item leaves everything unchanged.
            HitTestResult item = ppView1.GetDrawableItemAt(mousePositionInView.X, mousePositionInView.Y);
            if (item != null)
            {
                if (item.HitItem is HorseListView)
                {
                    Horse horse = (item.HitItem as HorseListView).Horse;
                    // Contender marks only change how rows are drawn, so a repaint is enough here.
                    horse.IsContender = !horse.IsContender;

                    ppView1.Refresh();
                }
            }
        }

        private void scratchedContextMenuItem_Click(object sender, EventArgs e)
        {
            Point mousePositionInView = ppView1.PointToClient(Cursor.Position);
            HitTestResult item = ppView1.GetDrawableItemAt(mousePositionInView.X, mousePositionInView.Y);
            if (item != null)
            {
                if (item.HitItem is HorseListView)
                {
                    Horse horse = (item.HitItem as HorseListView).Horse;
                    // Scratching changes which rows are laid out, so the board recomputes its
                    // layout before repainting and the preview form updates its own layout too.
                    horse.IsScratched = !horse.IsScratched;

                    ppView1.RefreshLayout();
                    ppView1.Refresh();
                    racePreviewForm.UpdateLayout();
                }
            }
        }

        private void UpdateEntrantsLabel(object sender, EventArgs e)
        {
            // Builds a prefix followed by one formatted entry for each active line filter, named
            // by the filter's Name.
            if (ppView1.Settings.Count > 0)
            {
                StringBuilder text = new StringBuilder(StringTable.GetString(7139));

                foreach (ILineFilter filter in ppView1.Settings)
                {
                    text.AppendFormat(StringTable.GetString(7180), filter.Name);
                }

                // The last two characters are cut from the built text before it is shown.
                text.Length -= 2;
                qualityLabel.Text = text.ToString();
                qualityLabel.Enabled = true;
            }
            else
            {
                // With no filters the label gets fixed text and is disabled.
                qualityLabel.Text = StringTable.GetString(7191);
                qualityLabel.Enabled = false;
            }
        }

        private bool HasRaceData
        {
            get
            {
                DataRow[] rows = null;

                // The rows come from the DataTable behind the first list item, so every item is
                // taken to share one table; an empty list gives false.
                if (vlvRaceLines.Items.Count > 0)
                {
                    rows = vlvRaceLines.Items[0].Row.Table.Select(StringTable.GetString(7260));
                }

                // True only when the select expression matches at least one row.
                return rows != null && rows.Length != 0;
            }
        }

        private RaceCollection GetListedRaces()
        {
            RaceCollection races = new RaceCollection();

            // Only the listed items are copied, in list order, into a new collection the caller
            // owns.
            foreach (Race race in vlvRaceLines.ListedItems)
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
            // SortKey is set to the file count and GroupKey goes up once per file, so the progress
            // form counts through the batch.
            progressForm.SortKey = files.Length;

            foreach (string filename in files)
            {
                // The file name is cleaned of a fixed substring before its directory and name are
                // read, while the existence check and copy still use the raw path.
                FileInfo file = new FileInfo(filename.Replace(StringTable.GetString(7339), ""));

                // Files that do not exist, or already sit in the archive directory, are not copied
                // but still count toward progress.
                if (File.Exists(filename) && MIROLIX.ElteBex.PTDSettings.Default.ArchiveDirectory != file.DirectoryName)
                {
                    string target = string.Format(StringTable.GetString(2553), MIROLIX.ElteBex.PTDSettings.Default.ArchiveDirectory, file.Name);
                    // An archive copy with the same name is overwritten.
                    File.Copy(filename, target, true);
                }

                progressForm.GroupKey++;
            }

            // With auto export on, the counters are reset and the same input paths, not the
            // archive copies, are handed to the export controller with this form as the source.
            if (MIROLIX.ElteBex.Properties.Settings.Default.AutoExport)
            {
                progressForm.Text = StringTable.GetString(7346);
                progressForm.GroupKey = 0;
                progressForm.SortKey = files.Length;
                exportController.ExportFiles(files, this);
                progressForm.Visible = false;
            }

            progressForm.Hide();
        }

        #region InitializePPFilterMenuItems
        /// <summary>
        /// Each filter menu item carries its filter instance in Tag, so a handler can read the
        /// filter straight from the clicked item.
        /// </summary>
        private void InitializePPFilterMenuItems()
        {
            ppContenderFilterMenuItem_None.Tag = new DirtFilter();
            ppContenderFilterMenuItem_TPF.Tag = new TurfFilter();
            ppOddsFilterMenuItem_E.Tag = new NotTurfFilter();
            ppOddsFilterMenuItem_Y.Tag = new AllWeatherFilter();
            ppOddsFilterMenuItem_T.Tag = new NotAllWeatherFilter();
            ppYmFilterMenuItem_F.Tag = new FastTrackFilter();
            ppVsCompoundFilterMenuItem_Compound.Tag = new NotDirtFilter();
            ppVsCompoundFilterMenuItem_Form.Tag = new PolytrackFilter();
            ppYmFilterMenuItem_T.Tag = new NotOffTrackFilter();
            ppVsFilterMenuItem_E.Tag = new OffTrackFilter();
            ppJockeyFilterMenuItem_1.Tag = new RecentDateFilter(15);
            ppJockeyFilterMenuItem_2.Tag = new RecentDateFilter(30);
            ppJockeyFilterMenuItem_3.Tag = new RecentDateFilter(45);
            ppJockeyFilterMenuItem_4.Tag = new RecentDateFilter(60);
            ppJockeyFilterMenuItem_5.Tag = new RecentDateFilter(90);
            ppJockeyFilterMenuItem_6.Tag = new BeforeIndexFilter(1);
            ppJockeyFilterMenuItem_7.Tag = new BeforeIndexFilter(2);
            ppJockeyFilterMenuItem_8.Tag = new BeforeIndexFilter(3);
            ppJockeyFilterMenuItem_9.Tag = new BeforeIndexFilter(4);
            ppSpeedCompoundFilterMenuItem_LastOR.Tag = new PlacedNearFilter();
            ppSpeedCompoundFilterMenuItem_LastSpeed.Tag = new WinnerSameDistanceFilter();
            ppC1FilterMenuItem_E.Tag = new CharacterFilter('L');
            ppC1FilterMenuItem_R.Tag = new CharacterFilter('B');
            // This item's filter takes both characters used by the two items above it.
            ppC1FilterMenuItem_S.Tag = new CharacterFilter(new char[] { 'L', 'B' });
            ppC2FilterMenuItem_E.Tag = new SamePersonFilter();
            ppSpeedFilterMenuItem_E.Tag = new RaceTypeFilter(StringTable.GetString(7369));
            // This item's filter takes two race type strings, where its siblings take one.
            ppSpeedFilterMenuItem_R.Tag = new RaceTypeFilter(new string[] { StringTable.GetString(7376), StringTable.GetString(7383) });
            ppSpeedFilterMenuItem_S.Tag = new RaceTypeFilter(StringTable.GetString(7390));
            ppSpeedFilterMenuItem_W.Tag = new RaceTypeFilter(StringTable.GetString(7397));
            ppSpeedFilterMenuItem_Extra.Tag = new RaceTypeFilter(StringTable.GetString(7404));
        }
        #endregion

        internal bool IsFirstRun
        {
            get
            {
                // First run is reported unless both the export and the archive directory exist; a
                // missing export directory alone is enough.
                if (Directory.Exists(MIROLIX.ElteBex.PTDSettings.Default.ExportDirectory))
                {
                    return !Directory.Exists(MIROLIX.ElteBex.PTDSettings.Default.ArchiveDirectory);
                }
                return true;
            }
        }

        internal void OpenFiles(string[] files)
        {
            if (files != null)
            {
                // Every given file is imported, but only the first one is opened afterwards, and
                // only if that path still exists.
                ImportFiles(files);
            }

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
            // A missing file is ignored without a message.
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
                // A reader that cannot be created shows its own message and leaves the current
                // date and selection as they were.
                fault.ShowMessage();
            }

            // Make sure that the reader is valid.
            if (reader != null)
            {
                // The header supplies the race date and track abbreviation used below.
                RaceFiles.RaceFileHeader header = new RaceFiles.RaceFileHeader(reader, filename);

                // Going through the minimum date first makes the next assignment a real change
                // even when the file's date is already selected, so the picker raises its
                // value-changed notification.
                dateTimePicker.Value = dateTimePicker.MinDate;

                dateTimePicker.Value = header.RaceDate;

                if (vlvRaceLines.ListedItems != null)
                {
                    // After the date is set, the list selection is moved to the race found by the
                    // file's track abbreviation.
                    vlvRaceLines.SelectedIndex = vlvRaceLines.ListedItems.FindIndex(header.TrackAbbreviation);
                }
            }
        }
    }
}
