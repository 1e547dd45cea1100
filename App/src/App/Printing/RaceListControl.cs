/*
 * Shows a list of races in a two-column DataGridView whose rows hold no values: each cell is
 * painted by hand from the race at the same index in a filtered list. AddRace puts every race into
 * a master list. When no filter is set or the filter descriptor matches, it also adds the race to
 * the filtered list along with one new empty row. Changing Filter rebuilds the rows and the
 * filtered list from the master list, and changing SortBy sorts the master list before doing the
 * same. Header painting stores hit rectangles for two sort labels, which the mouse handlers read
 * to switch the sort. A click on a row's checkbox toggles the race's IsEnabled flag, and a
 * double-click on its marker image raises NotesMarkerClicked.
 */
using MIROLIX.Common.Controls;
using MIROLIX.Common.Types;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace App.Printing
{
    public class RaceListControl : UserControl
    {
        public RaceListControl()
        {
            this.InitializeComponent();
            // The checkbox glyph rectangle is computed once from the select column's width and
            // padding and the theme's unchecked glyph size, then reused by painting and click
            // hit-testing. X centres the glyph in the padded column: with width 18, padding 1 left
            // and 0 right and a 13-pixel glyph, X is 0 + 1 + (18 - 1 - 0 - 13) / 2 = 3. Y is the
            // top padding, 3, measured from the row's top.
            using (Graphics g = this.CreateGraphics())
            {
                DataGridViewCellStyle style = this.m_selectColumn.DefaultCellStyle;
                Size glyphSize = CheckBoxRenderer.GetGlyphSize(g, System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);

                int glyphX = this.ClientRectangle.Left + style.Padding.Left + (this.m_selectColumn.Width - style.Padding.Left - style.Padding.Right - glyphSize.Width) / 2;
                int glyphY = style.Padding.Top;
                this.m_glyphRectangle = new Rectangle(new Point(glyphX, glyphY), glyphSize);
            }

            string favoriteIconResource=string.Empty;
            string favoriteIconZRespource=string.Empty;
            string[] fileNames=typeof(RaceListControl).Assembly.GetManifestResourceNames();
            // Manifest resource names carry a namespace prefix, so each image is found by
            // substring, and each entry is assigned to at most one of the two images.
            foreach (string s in fileNames)
            {
                if (s.Contains(@"Resources.favorite.png"))
                    favoriteIconResource = s;
                else if (s.Contains(@"Resources.favoriteZoom.png"))
                    favoriteIconZRespource = s;
            }

            Stream ss = this.GetType().Assembly.GetManifestResourceStream(favoriteIconResource);
            this.m_star = new Bitmap(ss);
            ss.Close();

            ss = this.GetType().Assembly.GetManifestResourceStream(favoriteIconZRespource);
            this.m_zoom = new Bitmap(ss);
            ss.Close();


            // Columns come from InitializeComponent rather than being generated, and the grid's
            // rows are still created one at a time through CreateRow.
            this.m_raceColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.m_raceDataGrid.AutoGenerateColumns = false;
            this.bindingSource1.DataSource = this.m_filteredItems;
        }

        #region Selected Race Changed
        /// <summary>
        /// Raised on every grid selection change with empty arguments; subscribers read
        /// SelectedItem or SelectedIndex to learn the new race.
        /// </summary>
        public event EventHandler SelectedRaceChanged;
        #endregion

        #region Notes Marker Clicked
        /// <summary>
        /// Raised when a double-click in the first column lands on the marker image; the arguments
        /// carry no race.
        /// </summary>
        public event EventHandler NotesMarkerClicked;
        #endregion

        #region Properties
        /// <summary>
        /// Passes straight through to the inner grid; the default matches the Fixed3D border set in
        /// InitializeComponent.
        /// </summary>
        [DefaultValue(BorderStyle.Fixed3D)]
        public BorderStyle GridBorderStyle
        {
            get { return this.m_raceDataGrid.BorderStyle; }
            set { this.m_raceDataGrid.BorderStyle = value; }
        }
        #endregion

        #region Populate/Clear
        /// <summary>
        /// Adding keeps grid row i paired with filtered item i. No sort is applied here, so a race
        /// added after SortBy was set stays at the end until the next ApplySort.
        /// </summary>
        public void AddRace(Race r)
        {
            // Add race to main dataset
            this.m_allItems.Add(r);

            // If filter is off, add to filtered list too
            if (this.m_filteredSets == null || this.m_filteredSets.Matches(r))
            {
                this.m_filteredItems.Add(r);
                this.CreateRow();
            }

        }

        public void ClearRaces()
        {
            // Rows are removed before the lists are emptied, so no row is left whose index runs
            // past the end of the emptied filtered list.
            this.m_raceDataGrid.Rows.Clear();
            this.m_allItems.Clear();
            this.m_filteredItems.Clear();
            this.m_raceDataGrid.Refresh();
        }

        /// <summary>
        /// Counts the master list, so a filter that hides every race still leaves this false.
        /// </summary>
        public bool IsEmpty
        {
            get { return this.m_allItems.Count == 0; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The races currently shown, in row order; the same collection as FilteredItems.
        /// </summary>
        public RaceCollection ListedItems
        {
            get { return this.FilteredItems; }
        }

        /// <summary>
        /// Returns the master list itself; adding to it directly creates no rows until ApplyFilter
        /// rebuilds them.
        /// </summary>
        public RaceCollection Items
        {
            get { return this.m_allItems; }
        }
        #endregion

        #region Filter Processing
        /// <summary>
        /// The setter compares references, so assigning the same descriptor again does nothing;
        /// after a descriptor's criteria change in place, ApplyFilter must be called. Null shows
        /// every race.
        /// </summary>
        public IRaceDescriptor Filter
        {
            get { return this.m_filteredSets; }
            set
            {
                if (this.m_filteredSets != value)
                {
                    this.m_filteredSets = value;
                    this.ApplyFilter();
                }
            }
        }

        /// <summary>
        /// Rebuilds the rows and the filtered list from the master list in its current order, one
        /// empty row per race that passes, so row indexes again match filtered indexes. Clearing
        /// the rows drops the grid's selection; SortBy restores it afterwards, but a direct call
        /// does not.
        /// </summary>
        internal void ApplyFilter()
        {
            this.m_raceDataGrid.Rows.Clear();
            this.m_filteredItems.Clear();

            if (this.m_allItems != null)
            {
                foreach (Race r in this.m_allItems)
                {
                    if (this.m_filteredSets == null)
                    {
                        this.m_filteredItems.Add(r);
                        this.CreateRow();
                    }
                    else if (this.m_filteredSets.Matches(r))
                    {
                        m_filteredItems.Add(r);

                        this.CreateRow();
                    }
                }
            }

            this.m_raceDataGrid.Refresh();
       }
        #endregion

        #region Create Row
        /// <summary>
        /// Rows carry no cell values; OnCellPainting draws their content from the filtered race at
        /// the row's index. The 32-pixel minimum matches RowTemplate.Height, which SelectedIndex
        /// and the click handlers use to turn row indexes into pixel offsets.
        /// </summary>
        private DataGridViewRow CreateRow()
        {
            DataGridViewRow newRow = new DataGridViewRow();
            newRow.MinimumHeight = 32;

            // add new row to grid
            this.m_raceDataGrid.Rows.Add(newRow);

            return newRow;
        }
        #endregion

        #region Sorting
        /// <summary>
        /// Orders races for ApplySort. TrackRace compares track abbreviations with String.Compare
        /// and breaks ties on the race number as a number, so race 2 precedes race 10 at the same
        /// track. Every other SortColumn value compares the race dates with RaceDate.Compare.
        /// </summary>
        internal class RaceComparer : IComparer<Race>, IComparer
        {
            public RaceComparer(SortColumn type)
            {
                this.m_type = type;
            }

            public SortColumn Column
            {
                get { return this.m_type; }
            }

            public int Compare(Race x, Race y)
            {
                string strTrackX = x.Track.Abbreviation;
                string strTrackY = y.Track.Abbreviation;
                short iRaceX = x.RaceNumber;
                short iRaceY = y.RaceNumber;
                RaceDate dateX = x.Date;
                RaceDate dateY = y.Date;
                int iResult = 0;
                if (this.m_type == SortColumn.TrackRace)
                {
                    iResult = String.Compare(strTrackX, strTrackY);
                    if (iResult == 0)
                    {
                        if (iRaceX > iRaceY)
                        {
                            iResult = 1;
                        }
                        else if (iRaceX < iRaceY)
                        {
                            iResult = -1;
                        }
                    }
                }
                else
                {
                    iResult = RaceDate.Compare(dateX, dateY);
                }

                return iResult;
            }

            /// <summary>
            /// Each argument is cast with as, so anything that is not a Race reaches the typed
            /// overload as null.
            /// </summary>
            public int Compare(object x, object y)
            {
                return this.Compare(x as Race, y as Race);
            }

            private SortColumn m_type;
        }

        /// <summary>
        /// Only a real change re-sorts. The selected race is captured first because ApplySort
        /// rebuilds the rows and loses the selection. Afterwards the race is looked up in the new
        /// filtered order and reselected through SelectedIndex, which scrolls it into view when
        /// needed.
        /// </summary>
        public SortColumn SortBy
        {
            get { return this.m_sortByColumn; }
            set
            {
                if (this.m_sortByColumn != value)
                {
                    Race oldSelected = null;
                    if (this.m_allItems != null)
                    {
                        oldSelected = this.SelectedItem;
                    }
                    this.m_sortByColumn = value;
                    this.ApplySort();
                    if (oldSelected != null)
                    {
                        this.SelectedIndex = this.FilteredItems.IndexOf(oldSelected);
                    }
                }
            }
        }
        #endregion

        #region FilteredItems
        public RaceCollection FilteredItems
        {
            get { return this.m_filteredItems; }
        }
        #endregion

        #region SelectedIndex
        /// <summary>
        /// MultiSelect is off and FullRowSelect on, so at most one row is selected, and -1 means
        /// none.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                int index = -1;
                if (this.m_raceDataGrid.SelectedRows.Count > 0)
                {
                    index = this.m_raceDataGrid.SelectedRows[0].Index;
                }
                return index;
            }
            set
            {
                // Setting the current value does nothing. -1 clears the selected row; any other
                // value selects that row and scrolls if it lies outside the visible span.
                if (value != this.SelectedIndex)
                {
                    if (value == -1)
                    {
                        this.m_raceDataGrid.Rows[this.SelectedIndex].Selected = false;
                        return;
                    }

                    this.m_raceDataGrid.Rows[value].Selected = true;

                    // The last visible index is estimated from the fixed row height. With a client
                    // height of 200, headers 23 high and rows 32 high, (200 - 23) / 32 = 5, so a
                    // top of 10 gives a bottom of 15. Selecting row 8 then makes it the top row,
                    // and selecting row 18 moves the top to 10 + 18 - 15 = 13.
                    int iTopIndex = this.m_raceDataGrid.FirstDisplayedScrollingRowIndex;
                    int iBottomIndex = iTopIndex + (this.m_raceDataGrid.ClientSize.Height - this.m_raceDataGrid.ColumnHeadersHeight) / this.m_raceDataGrid.RowTemplate.Height;
                    if (value < iTopIndex) this.m_raceDataGrid.FirstDisplayedScrollingRowIndex = value;
                    else if (value > iBottomIndex) this.m_raceDataGrid.FirstDisplayedScrollingRowIndex = iTopIndex + value - iBottomIndex;
                }
            }
        }
        #endregion

        #region SelectedItem
        public Race SelectedItem
        {
            // Relies on grid row i showing filtered item i; null when nothing is selected.
            get { return this.SelectedIndex == -1 ? null : this.m_filteredItems[this.SelectedIndex]; }
        }
        #endregion

        #region Dataset Cell Painting

        /// <summary>
        /// Paint cell
        /// </summary>
        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Each visible cell goes through here and is marked Handled, so no default painting
            // runs. The first column gets the checkbox and marker, the second column two lines of
            // race text, and the header row a plain background with the sort labels on its second
            // column.
            bool selected = ((e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected);

            // Is RaceData DG "active" i.e., does it have the focus
            bool active = this.m_raceDataGrid.Focused;
            // The selection colour follows grid focus: Highlight while focused, ControlDark
            // otherwise. OnLeave repaints the grid so the change shows as soon as focus leaves.
            if (active)
            {
                e.CellStyle.SelectionBackColor = SystemColors.Highlight;
            }
            else
            {
                e.CellStyle.SelectionBackColor = SystemColors.ControlDark;
            }

            if ((e.ColumnIndex == 0) && (e.RowIndex >= 0))
            {
                // The checkbox reflects the race's IsEnabled flag, not grid selection.
                // m_glyphRectangle holds an offset within the row, so the cell top is added to
                // place it.
                CheckBoxState oState = this.m_filteredItems[e.RowIndex].IsEnabled ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
                Point oLocation = new Point(this.m_glyphRectangle.Location.X, this.m_glyphRectangle.Location.Y + e.CellBounds.Top);

                e.PaintBackground(e.CellBounds, selected);
                CheckBoxRenderer.DrawCheckBox(e.Graphics, oLocation, oState);
                // The title marker is drawn at (2, 18) within the cell. OnNotesMarkerCellClick tests the
                // same offset when it raises NotesMarkerClicked.
                if (this.m_filteredItems[e.RowIndex].HasTitleAnywhere)
                {
                    e.Graphics.DrawImage(this.m_zoom, e.CellBounds.X + 2, e.CellBounds.Y + 18);
                }
                e.Handled = true;
            }
            else if ((e.ColumnIndex >= 1) && (e.RowIndex >= 0))
            {
                // Only a focused grid uses the selection fore colour; a selected row in an
                // unfocused grid keeps the normal fore colour.
                Color foreColor = (selected && active) ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor;
                Font theFont=e.CellStyle.Font;
                // A bold copy of the cell font is made for each painted cell and disposed at the
                // end of this branch.
                Font boldFont = new Font(theFont, FontStyle.Bold);
                Race r = this.m_filteredItems[e.RowIndex];

                if (e.ColumnIndex == 1)
                {
                    // The placeholder stays when the machine date's seconds field is 42; any other
                    // value shows the short time string.
                    string rightString = "0:00 a.m.";
                    DateTime raceDate = r.Date.GetMachineDate();
                    if (raceDate.Second!=42)
                        rightString = raceDate.ToShortTimeString();


                    string leftString = string.Format("{0} {1}", r.Track.MixedCaseAbbreviation, r.RaceNumber.ToString());
                    string leftString2 = r.Weather;

                    // For races whose Kind reports a change, weather text containing Purses: is
                    // shortened. The text before the first $ is kept, then Purses: is inserted,
                    // then everything from the first Wednesday onward follows. If either marker is
                    // missing, the text is left whole.
                    if (r.Kind.HasChanged)
                    {
                        if (leftString2.IndexOf("Purses:") != -1)
                        {
                            int purseBegin = leftString2.IndexOf("$");
                            int purseEnd = leftString2.IndexOf("Wednesday");

                            if (purseBegin != -1 && purseEnd != -1)
                            {
                                leftString2 = string.Format("{0}Purses: {1}", leftString2.Substring(0, purseBegin), leftString2.Substring(purseEnd));
                            }
                        }

                    }

                    // Distance and two spaces come first, then (Turf) for any surface that isn't
                    // dirt, so turf races show three spaces before (Turf).
                    StringBuilder leftString3 = new StringBuilder();
                    leftString3.AppendFormat("{0}  ", r.RaceDistance.ToString());
                    if (!r.Surface.IsDirt)
                    {
                        leftString3.Append(" (Turf)");
                    }

                    // The first line has the time right-aligned and the track and race number
                    // left-aligned, both bold. The time's rectangle starts at its measured left
                    // edge but keeps the full inner width, so it extends past the cell's right
                    // edge. rh is the bold line height plus vertical padding, and it becomes the
                    // step down to the second line.
                    Size smallSizeRight = TextRenderer.MeasureText(e.Graphics, rightString, boldFont);
                    int rx = e.CellBounds.Right - e.CellStyle.Padding.Right - smallSizeRight.Width ;
                    int ry = e.CellBounds.Top + e.CellStyle.Padding.Top;
                    int rw = e.CellBounds.Width - (e.CellStyle.Padding.Left + e.CellStyle.Padding.Right);
                    int rh = smallSizeRight.Height + (e.CellStyle.Padding.Top + e.CellStyle.Padding.Bottom);

                    e.PaintBackground(e.CellBounds, selected);
                    TextRenderer.DrawText(e.Graphics, rightString, boldFont, new Rectangle(rx, ry, rw, rh), foreColor, TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping);

                    int x = e.CellBounds.Left + e.CellStyle.Padding.Left;
                    TextRenderer.DrawText(e.Graphics, leftString, boldFont, new Rectangle(x, ry, rw, rh), foreColor, TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping);
                    // Second-line text is gray on rows that aren't selected.
                    if (!selected) foreColor = Color.Gray;
                    ry += rh;

                    // The second line has the weather right-aligned in the regular font, the
                    // restrictions in 10-point Arial just left of it, and the distance at the
                    // left.
                    smallSizeRight = TextRenderer.MeasureText(e.Graphics, leftString2, theFont);
                    rx = e.CellBounds.Right - e.CellStyle.Padding.Right - smallSizeRight.Width;
                    TextRenderer.DrawText(e.Graphics, leftString2, theFont, new Rectangle(rx, ry, rw, rh), foreColor, TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping);

                    using (Font numberFont = new Font("Arial", 10.0f))
                    {

                        smallSizeRight = TextRenderer.MeasureText(e.Graphics, r.Restrictions.ToString(), numberFont);
                        // The restrictions text starts its measured width minus 6 pixels left of
                        // the weather text. With the weather at x 100 and restrictions 30 wide, it
                        // is drawn at x 76.
                        rx -= (smallSizeRight.Width-6);
                        TextRenderer.DrawText(e.Graphics, r.Restrictions.ToString(), numberFont, new Point(rx, ry), foreColor, TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping);
                    }

                    x = e.CellBounds.Left + e.CellStyle.Padding.Left ;
                    TextRenderer.DrawText(e.Graphics, leftString3.ToString(), theFont, new Rectangle(x, ry, rw, rh), foreColor, TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping);

                }

                boldFont.Dispose();
                e.Handled = true;
            }
            else if (e.RowIndex==-1)
            {
                // Header cells get a plain fill in the header back colour, and only the second
                // column gets the sort labels.
                using (Brush backBrush = new SolidBrush(e.CellStyle.BackColor))
                {
                    e.Graphics.FillRectangle(backBrush, e.CellBounds);
                }
                if (e.ColumnIndex == 1)
                {
                    // The labels are drawn by hand, not from HeaderText. The arrow sits at the
                    // right edge, moved left by the star's width plus 2 when sorting by time so
                    // the star fits after it.
                    Font arrowFont = new Font("Segoe UI Symbol", 8.25f, FontStyle.Bold | FontStyle.Underline);
                    string sortArrow = "▼";
                    Size arrowSizeRight = TextRenderer.MeasureText(e.Graphics, sortArrow, arrowFont);
                    int arrowRX = e.CellBounds.Right - e.CellStyle.Padding.Right - arrowSizeRight.Width;
                    if (this.m_sortByColumn==SortColumn.Time)
                        arrowRX = arrowRX-this.m_star.Width-2;

                    // Both saved hit rectangles are in grid client coordinates, because CellBounds
                    // are, and they stay Rectangle.Empty until the header is first painted.
                    this.m_currentDateSortRect = new Rectangle(arrowRX, e.CellBounds.Top + e.CellStyle.Padding.Top + (e.CellBounds.Height - arrowSizeRight.Height - e.CellStyle.Padding.Top - e.CellStyle.Padding.Top) / 2, arrowSizeRight.Width, arrowSizeRight.Height);
                    TextRenderer.DrawText(e.Graphics, sortArrow, arrowFont, this.m_currentDateSortRect, e.CellStyle.ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping);


                    if (this.m_sortByColumn == SortColumn.Time)
                    {
                        e.Graphics.DrawImage(this.m_star, new Point(arrowRX + arrowSizeRight.Width + 2, this.m_currentDateSortRect.Top + (this.m_currentDateSortRect.Height - this.m_star.Height) / 2));
                    }
                    // The Track label sits at the left on the arrow's top; its rectangle becomes
                    // the track hit area, and the star follows it when sorting by track and race.
                    arrowSizeRight = TextRenderer.MeasureText(e.Graphics, "Track", arrowFont);
                    arrowRX = e.CellBounds.Left + e.CellStyle.Padding.Left;
                    this.m_currentTrackSortRect = new Rectangle(arrowRX, this.m_currentDateSortRect.Top, arrowSizeRight.Width, arrowSizeRight.Height);
                    TextRenderer.DrawText(e.Graphics, "Track", arrowFont, this.m_currentTrackSortRect, e.CellStyle.ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.PreserveGraphicsClipping);

                    if (this.m_sortByColumn == SortColumn.TrackRace)
                    {
                        e.Graphics.DrawImage(this.m_star, new Point(arrowRX + arrowSizeRight.Width + 2, this.m_currentTrackSortRect.Top + (this.m_currentTrackSortRect.Height - this.m_star.Height) / 2));
                    }
                    arrowFont.Dispose();
                }
                e.Handled = true;
            }
        }
        #endregion

        private void OnCellPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // Selected rows get a focus rectangle instead of the border; every other row is
            // outlined in Gainsboro.
            if (e.RowIndex>=0)
            {
                if (this.m_raceDataGrid.Rows[e.RowIndex].Selected==true)
                {
                    e.DrawFocus(e.RowBounds, true);
                    return;
                }
            }

            using (Pen boundsPen = new Pen(Color.Gainsboro))
            {
                e.Graphics.DrawRectangle(boundsPen, e.RowBounds);
            }
        }

        private void OnSelectionChanged(object sender, EventArgs e)
        {
            if (this.SelectedRaceChanged != null)
            {
                this.SelectedRaceChanged(this, EventArgs.Empty);
            }
        }


        private void OnCellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            Cursor oCursor = Cursors.Default;
            if (e.RowIndex == -1)
            {
                if (e.ColumnIndex == 1)
                {
                    // e.Location is relative to the header cell. Adding the first column's width
                    // turns X into grid coordinates, since there are no row headers, and header Y
                    // already matches grid Y, so the point can be tested against the saved hit
                    // rectangles.
                    Point myPoint = new Point(e.Location.X+m_selectColumn.Width, e.Location.Y);
                    if (this.IsOverTrackRaceLabel(myPoint))
                    {
                        oCursor = Cursors.Hand;
                    }
                    else if (this.IsOverDateLabel(myPoint))
                    {
                        oCursor = Cursors.Hand;
                    }
                }
            }
            this.m_raceDataGrid.Cursor = oCursor;
        }
        /// <summary>
        /// Restores the default cursor when the pointer leaves a cell, because OnCellMouseMove sets
        /// it only while moving over cells.
        /// </summary>
        private void OnCellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            this.m_raceDataGrid.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Handle click
        /// </summary>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Single clicks in the first column toggle IsEnabled only when they land on the
            // checkbox glyph; on the second column's header they switch the sort.
            if ((e.ColumnIndex == 0) && (e.RowIndex >= 0))
            {
                // Get cursor point expressed in DataGrid coordinate system
                Point ptCursor = this.m_raceDataGrid.PointToClient(Cursor.Position);

                // Convert point from DataGrid coordinate system to RacesView
                // coordinate system
                int y = (e.RowIndex - this.m_raceDataGrid.FirstDisplayedScrollingRowIndex) * this.m_raceDataGrid.RowTemplate.Height + this.m_raceDataGrid.ColumnHeadersHeight;
                // Row top is (row - first displayed row) × row height + header height. For row 7
                // with row 5 at the top, 32-pixel rows and a 23-pixel header, that gives 87, so a
                // cursor Y of 95 becomes 8, inside a glyph starting at Y 3. X needs no shift
                // because the first column begins at the grid's left edge.
                Point ptLocal = new Point(ptCursor.X, ptCursor.Y - y);

                // If point-in-rectangle, toggle Selected setting
                if (this.m_glyphRectangle.Contains(ptLocal))
                {
                    this.m_filteredItems[e.RowIndex].IsEnabled = !(this.m_filteredItems[e.RowIndex].IsEnabled);
                }
            }
            else if (e.RowIndex==-1)
            {
                if (e.ColumnIndex == 1)
                {
                    // The cursor point is used in grid coordinates directly, matching how the hit
                    // rectangles were stored.
                    Point myPoint = this.m_raceDataGrid.PointToClient(Cursor.Position);
                    if (this.IsOverTrackRaceLabel(myPoint))
                    {
                        this.SortBy = SortColumn.TrackRace;
                    }
                    else if (this.IsOverDateLabel(myPoint))
                    {
                        this.SortBy=SortColumn.Time;
                    }
                }
            }
        }

        /// <summary>
        /// Both edges count as inside, unlike Rectangle.Contains, which excludes the right and
        /// bottom edges.
        /// </summary>
        private bool IsOverTrackRaceLabel(Point pt)
        {
            if (pt.Y >= this.m_currentTrackSortRect.Top && pt.Y <= this.m_currentTrackSortRect.Bottom)
                if (pt.X >= this.m_currentTrackSortRect.Left && pt.X <= this.m_currentTrackSortRect.Right)
                    return true;
            return false;
        }

        /// <summary>
        /// Same inclusive test, against the arrow's rectangle.
        /// </summary>
        private bool IsOverDateLabel(Point pt)
        {
            if (pt.Y >= this.m_currentDateSortRect.Top && pt.Y <= this.m_currentDateSortRect.Bottom)
                if (pt.X >= this.m_currentDateSortRect.Left && pt.X <= this.m_currentDateSortRect.Right)
                    return true;
            return false;

        }
        #region Notes Marker Cell Clicked
        /// <summary>
        /// Wired to the grid's double-click and checked only for races that show the marker. It
        /// uses the same row-top conversion as OnCellClick, with a hit area the size of the marker
        /// image.
        /// </summary>
        private void OnNotesMarkerCellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ((e.ColumnIndex == 0) && (e.RowIndex >= 0))
            {
                if (this.m_filteredItems[e.RowIndex].HasTitleAnywhere)
                {
                    // Get cursor point expressed in DataGrid coordinate system
                    Point ptCursor = this.m_raceDataGrid.PointToClient(Cursor.Position);

                    // Convert point from DataGrid coordinate system to RacesView
                    // coordinate system
                    int y = (e.RowIndex - this.m_raceDataGrid.FirstDisplayedScrollingRowIndex) * this.m_raceDataGrid.RowTemplate.Height + this.m_raceDataGrid.ColumnHeadersHeight;
                    Point ptLocal = new Point(ptCursor.X, ptCursor.Y - y);
                    Rectangle returnImage = new Rectangle(new Point(2, 18), new Size(this.m_zoom.Width, this.m_zoom.Height));
                    if (returnImage.Contains(ptLocal))
                    {
                        this.OnNotesMarkerClicked();
                    }
                }
            }
        }

        private void OnNotesMarkerClicked()
        {
            if (this.NotesMarkerClicked != null)
            {
                this.NotesMarkerClicked(this, EventArgs.Empty);
            }
        }

        private void OnLeave(object sender, EventArgs e)
        {
            this.m_raceDataGrid.Refresh();
        }
        #endregion

        /// <summary>
        /// The master list is sorted in place first, then the rows are rebuilt from it, so the
        /// filtered list inherits the new order.
        /// </summary>
        internal void ApplySort()
        {
            if (this.m_allItems != null)
            {
                this.m_allItems.Sort(new RaceComparer(this.m_sortByColumn));
            }

            this.ApplyFilter();
        }

        protected override void Dispose(bool disposing)
        {
            // The components container holds the tooltip and binding source created in
            // InitializeComponent.
            if ((disposing) && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.m_raceDataGrid = new System.Windows.Forms.DataGridView();
            this.m_selectColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_raceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_raceDataGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            //
            // m_raceDataGrid
            //
            this.m_raceDataGrid.AllowUserToAddRows = false;
            this.m_raceDataGrid.AllowUserToDeleteRows = false;
            this.m_raceDataGrid.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(244, 243, 229);
            this.m_raceDataGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.m_raceDataGrid.BackgroundColor = System.Drawing.SystemColors.Window;
            this.m_raceDataGrid.BorderStyle = BorderStyle.Fixed3D;
            this.m_raceDataGrid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.m_raceDataGrid.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI Symbol", 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_raceDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.m_raceDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.m_raceDataGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.m_selectColumn,
            this.m_raceColumn});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Segoe UI Symbol", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.m_raceDataGrid.DefaultCellStyle = dataGridViewCellStyle3;
            this.m_raceDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_raceDataGrid.Location = new System.Drawing.Point(0, 0);
            this.m_raceDataGrid.MultiSelect = false;
            this.m_raceDataGrid.Name = "m_raceDataGrid";
            this.m_raceDataGrid.ReadOnly = true;
            this.m_raceDataGrid.RowHeadersVisible = false;
            this.m_raceDataGrid.RowTemplate.Height = 32;
            this.m_raceDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_raceDataGrid.Size = new System.Drawing.Size(96, 74);
            this.m_raceDataGrid.TabIndex = 0;
            this.m_raceDataGrid.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellMouseLeave);
            this.m_raceDataGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnCellClick);
            this.m_raceDataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnNotesMarkerCellClick);
            this.m_raceDataGrid.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.OnCellMouseMove);
            this.m_raceDataGrid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.OnCellPainting);

            this.m_raceDataGrid.Leave += new EventHandler(this.OnLeave);
            this.m_raceDataGrid.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.OnCellPostPaint);
            this.m_raceDataGrid.SelectionChanged += new EventHandler(this.OnSelectionChanged);
            // 
            // m_selectColumn
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            dataGridViewCellStyle4.Padding = new System.Windows.Forms.Padding(1, 3, 0, 0);
            this.m_selectColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.m_selectColumn.HeaderText = "";
            this.m_selectColumn.Name = "m_selectColumn";
            this.m_selectColumn.ReadOnly = true;
            this.m_selectColumn.Resizable = DataGridViewTriState.False;
            this.m_selectColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.m_selectColumn.Width = 18;
            // 
            // m_raceColumn
            // 
            this.m_raceColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle5.Padding = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.m_raceColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.m_raceColumn.FillWeight = 143.5028F;
            this.m_raceColumn.HeaderText = "Track";
            this.m_raceColumn.Name = "m_raceColumn";
            this.m_raceColumn.ReadOnly = true;
            this.m_raceColumn.Resizable = DataGridViewTriState.False;
            this.m_raceColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // RaceListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_raceDataGrid);
            this.DoubleBuffered = true;
            this.Name = "RaceDisplay";
            this.Size = new System.Drawing.Size(96, 74);
            ((System.ComponentModel.ISupportInitialize)(this.m_raceDataGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Column 0 is 18 pixels wide with padding 1 left and 3 top; its width and padding position
        /// the checkbox glyph and set the mouse-move X shift.
        /// </summary>
        private DataGridViewTextBoxColumn m_selectColumn;
        /// <summary>
        /// Column 1 fills the rest of the width and is painted entirely in OnCellPainting.
        /// </summary>
        private DataGridViewTextBoxColumn m_raceColumn;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.DataGridView m_raceDataGrid;
        /// <summary>
        /// Marker drawn after the header label of the active sort.
        /// </summary>
        private Image m_star;

        /// <summary>
        /// Every race added, in the order of the last sort; each rebuild starts from this list.
        /// </summary>
        private RaceCollection m_allItems = new RaceCollection();
        /// <summary>
        /// Races that pass the filter, index for index with grid rows.
        /// </summary>
        private RaceCollection m_filteredItems = new RaceCollection();

        /// <summary>
        /// Drawn in the first column of races with HasTitleAnywhere; its size also bounds the
        /// double-click hit area.
        /// </summary>
        private Image m_zoom;
        /// <summary>
        /// Null means no filtering.
        /// </summary>
        private IRaceDescriptor m_filteredSets;
        private SortColumn m_sortByColumn;
        /// <summary>
        /// Header label hit rectangles, written on each header paint and read by the mouse
        /// handlers.
        /// </summary>
        private Rectangle m_currentDateSortRect = Rectangle.Empty;
        private Rectangle m_currentTrackSortRect = Rectangle.Empty;
        /// <summary>
        /// Checkbox position relative to a row's top-left, fixed in the constructor.
        /// </summary>
        private Rectangle m_glyphRectangle = Rectangle.Empty;

    }
}
