/*
 * Shows which loaded race cards have qualifying entries on their tracks and lets the user confirm
 * them. The caller sets Races with the loaded cards; when the form is first shown, doWork keys
 * each card by track, date and race number and fetches entries once per distinct track. Each entry
 * that matches a card becomes a list row tagged with that card. OK marks the matching horse in
 * each tagged card as scratched and collects the cards into SelectedRaces. Cancel and closing set
 * a flag that the fetch loop polls between steps, because Application.DoEvents lets those clicks
 * run while the loop is still going.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PtConfigMgr;

using MIROLIX.Common;
using MIROLIX.Common.Types;

namespace App.Printing
{
    /// <summary>
    /// Retrieves the entries of each loaded track and
    /// lists the races of the cards that match them.
    ///</summary>
    public class RaceSelectionForm : Form
    {
        #region Private Members

        /// <summary>
        /// Holds the cloned and sorted cards. It stays null until Races is set, and doWork treats
        /// null as an empty collection.
        /// </summary>
        private RaceCollection mCards;

        /// <summary>
        /// Filled only by btnOk_Click, with each card added at most once.
        /// </summary>
        private RaceCollection mSelectedRaces = new RaceCollection();

        /// <summary>
        /// Set by Cancel and by FormClosing, and read by the fetch loop in doWork.
        /// </summary>
        private bool mCanceling;

        private IContainer components;
        private ListView lvList;
        private Button btnOk;
        private ColumnHeader chTrack;
        private ColumnHeader chRaceNo;
        private ColumnHeader chAge;
        private Button btnCancel;
        private ProgressBar pbFetching;
        private Label lblCard;

        #endregion Private Members

        #region Constructor

        public RaceSelectionForm()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Public Properties

        /// <summary>
        /// Gets/sets the RaceCollection containing
        /// a race for each track loaded.
        /// </summary>
        public RaceCollection Races
        {
            get { return mCards; }
            set
            {
                // The getter returns this clone rather than the instance that was assigned, so the
                // sort below applies only to the stored copy.
                mCards = value.Clone();
                mCards.Sort("Abbreviation");
            }
        }

        /// <summary>
        /// The races selected by the user.
        /// </summary>
        public RaceCollection SelectedRaces
        {
            get { return mSelectedRaces; }
        }

        #endregion Public Properties

        #region Protected Members

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            // Runs after the form is visible, so the progress bar and label updates can be seen.
            doWork();
        }

        #endregion Protected Members

        #region Private Methods

        private void doWork()
        {
            // Starts as today but is overwritten by each card, so every fetch uses the date of the
            // last card in mCards.
            DateTime date = DateTime.Now.Date;
            Dictionary<string, Race> equibaseRacesByTrackByAge
                = new Dictionary<string, Race>();

            List<Track> tracks = new List<Track>();

            btnOk.Enabled = false;

            for (int i = 0; mCards != null && i < mCards.Count; i++)
            {
                Race race = mCards[i];
                date = race.Date.Date;

                string key = race.GetKey();

                // If two cards produce the same key, the first one is kept.
                if (!equibaseRacesByTrackByAge.ContainsKey(key))
                {
                    equibaseRacesByTrackByAge.Add(key, race);
                }

                // Each track is added only once, so one fetch is made per track. Example: cards at
                // A, A, B give two fetches.
                if (!tracks.Contains(race.Track))
                {
                    tracks.Add(race.Track);
                }
            }

            pbFetching.Value = 0;
            // Value goes up once per track, so for 3 tracks it runs 1, 2, 3 and ends at Maximum.
            pbFetching.Maximum = tracks.Count;

            lblCard.Text = "Now retrieving the racing card for ...";
            lblCard.Visible
                = pbFetching.Visible
                = true;

            foreach (Track track in tracks)
            {
                List<TrackEntry> qualifiedRaces = null;

                // Checked before the progress step, so a cancel during the previous DoEvents stops
                // the loop before the next fetch.
                if (mCanceling) break;

                pbFetching.Value++;
                // Lets Cancel clicks and form closing run in the middle of the loop; those set
                // mCanceling.
                Application.DoEvents();

                try
                {
                    qualifiedRaces = TimingService.GetEntryNames(track, date);
                }
                catch (TrackDownloadException ui)
                {
                    // A download failure is reported, closes the form and ends the work, so no
                    // later tracks are fetched.
                    ui.Report();
                    Close();

                    return;
                }
                catch (ConfigurationLoadException fnr)
                {
                    // A configuration failure is only reported. qualifiedRaces stays null, so the
                    // track gets the not-found row below and the loop moves on.
                    fnr.Report();
                }

                // Status rows have no Tag, so btnOk_Click skips them.
                if (qualifiedRaces == null)
                {
                    ListViewItem item
                        = lvList.Items.Add(track.MixedCaseAbbreviation);
                    ListViewItem.ListViewSubItem itemAge
                        = item.SubItems.Add(string.Empty);
                    ListViewItem.ListViewSubItem itemTrack
                        = item.SubItems.Add(
                            "This track was not found in the database.");
                }
                else if (qualifiedRaces.Count == 0)
                {
                    ListViewItem item
                        = lvList.Items.Add(track.MixedCaseAbbreviation);
                    ListViewItem.ListViewSubItem itemAge
                        = item.SubItems.Add(string.Empty);
                    ListViewItem.ListViewSubItem itemTrack
                        = item.SubItems.Add(
                            "None of the races run matched the criteria of a graded stakes.");
                }
                else
                {
                    // Only entries whose key matches a loaded card get a row; the others are
                    // dropped without any message.
                    foreach (TrackEntry entry in qualifiedRaces)
                    {
                        if (mCanceling) break;

                        // Built with Race.GetKey, as the loaded cards are keyed, so only entries
                        // on the same date and track abbreviation find a card.
                        string key = Race.GetKey(track, date, entry.RaceNumber);

                        if (equibaseRacesByTrackByAge.ContainsKey(key))
                        {
                            ListViewItem item
                                = lvList.Items.Add(track.MixedCaseAbbreviation);

                            item.SubItems.Add(entry.RaceNumber.ToString());

                            item.SubItems.Add(entry.Description);

                            // The card stored here is what btnOk_Click reads back to mark the
                            // horse.
                            item.Tag = equibaseRacesByTrackByAge[key];
                        }
                    }
                }
            }

            lblCard.Visible
                = pbFetching.Visible
                = false;

            // Runs after a cancel too. btnCancel was never disabled in this method, so setting it
            // here has no effect on it.
            btnOk.Enabled
                = btnCancel.Enabled = true;
        }

        #endregion Private Methods

        public List<string> GetEntryNames(Track track, short number)
        {
            return null;
        }

        #region Event Handlers

        /// <summary>
        /// Upon clicking the continue button
        /// set the selected mutual races to checked.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            btnOk.Enabled = btnCancel.Enabled = false;
            // The list is rebuilt from the current rows each time OK is pressed.
            this.SelectedRaces.Clear();

            this.pbFetching.Value = 0;
            // Value goes up once per row, including status rows, so it ends at Maximum.
            this.pbFetching.Maximum = this.lvList.Items.Count;
            this.lblCard.Text = "Finding mutual race entities ...";
            this.lblCard.Visible = this.pbFetching.Visible = true;

            foreach (ListViewItem i in lvList.Items)
            {
                Race racetoCheck = i.Tag as Race;

                if (racetoCheck != null)
                {
                    // The third column holds the entry description, and that text is used as the
                    // key into the card's Horses. Rows whose text matches no horse are skipped.
                    if (racetoCheck.Horses[i.SubItems[2].Text] != null)
                    {
                        racetoCheck.Horses[i.SubItems[2].Text].IsScratched = true;

                        // Several rows can point to the same card, so it is added only once.
                        if (!SelectedRaces.Contains(
                            racetoCheck))
                        {
                            SelectedRaces.Add(racetoCheck);
                        }
                    }
                }

                pbFetching.Value++;
                Application.DoEvents();
            }

            lblCard.Visible
                = this.pbFetching.Visible
                = false;

            // btnOk has DialogResult OK, so a caller using ShowDialog gets OK back.
            Close();
        }

        /// <summary>
        /// Stops the retrieval and closes the form.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Stops doWork at its next check, which comes after the current DoEvents returns.
            this.mCanceling = true;

            this.Close();
        }

        /// <summary>
        /// Stops the retrieval when the form closes.
        /// </summary>
        private void RaceSelectionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Also covers closing by the title bar. Escape reaches btnCancel_Click because it is
            // the CancelButton.
            this.mCanceling = true;
        }

        #endregion Event Handlers

        #region Disposal

        protected override void Dispose(bool disposing)
        {
            // The designer components are released only on an explicit dispose, not during
            // finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion Disposal

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lvList = new System.Windows.Forms.ListView();
            chTrack = new System.Windows.Forms.ColumnHeader();
            chRaceNo = new System.Windows.Forms.ColumnHeader();
            chAge = new System.Windows.Forms.ColumnHeader();
            btnOk = new System.Windows.Forms.Button();
            btnCancel = new System.Windows.Forms.Button();
            pbFetching = new System.Windows.Forms.ProgressBar();
            lblCard = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lvList
            // 
            this.lvList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { chTrack, chRaceNo, chAge });
            this.lvList.FullRowSelect = true;
            this.lvList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvList.Location = new System.Drawing.Point(12, 12);
            this.lvList.Name = "lvList";
            this.lvList.Size = new System.Drawing.Size(278, 323);
            this.lvList.TabIndex = 0;
            this.lvList.UseCompatibleStateImageBehavior = false;
            this.lvList.View = System.Windows.Forms.View.Details;
            // 
            // chRaceNo
            // 
            this.chRaceNo.Width = 35;
            // 
            // chAge
            // 
            this.chAge.Width = 150;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(296, 12);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(296, 41);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pbFetching
            // 
            this.pbFetching.Location = new System.Drawing.Point(130, 341);
            this.pbFetching.Name = "pbFetching";
            this.pbFetching.Size = new System.Drawing.Size(160, 23);
            this.pbFetching.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.pbFetching.TabIndex = 3;
            this.pbFetching.Visible = false;
            // 
            // lblCard
            // 
            this.lblCard.AutoSize = true;
            this.lblCard.Location = new System.Drawing.Point(12, 347);
            this.lblCard.Name = "lblCard";
            this.lblCard.Size = new System.Drawing.Size(99, 13);
            this.lblCard.TabIndex = 4;
            this.lblCard.Text = "Now retrieving the racing card for ...";
            this.lblCard.Visible = false;
            // 
            // RaceSelectionForm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(378, 376);
            this.Controls.Add(this.lblCard);
            this.Controls.Add(this.pbFetching);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lvList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RaceSelectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PriteRen Daily";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RaceSelectionForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion Windows Form Designer generated code
    }

    /// <summary>
    /// Carries no data beyond what EventArgs provides.
    /// </summary>
    public class SelectionEventArgs : EventArgs
    {
        public SelectionEventArgs()
        {
        }
    }
}
