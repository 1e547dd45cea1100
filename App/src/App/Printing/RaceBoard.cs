namespace App.Printing {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Drawing.Text;
	using System.Windows.Forms;

	using MIROLIX.Common.Controls;
	using MIROLIX.Common.Types;

	/// <summary>
	/// The design surface scrolling beast
	/// </summary>
	public class RaceBoard : ScrollableControl {
		#region Fields

		private Race _race = null;
		private HitTestResult _lastDrawableItemMouseIsOver = null;
		private DisplayMode _mode = DisplayMode.Normal;
		private int _currentHorseIndex = 0;
		private StackLayout _drawableItems = new StackLayout();
		private RowBuilder _raceItemFactory = new RowBuilder();
		protected Basket settings = new Basket();
		private float _zoomFactor = 1f;

		#endregion

		#region Design Time-Only Events

		/// <summary>
		/// <para>Fires the mouse click event.</para>
		/// </summary>
		[Category("DrawableItem Action")]
		public event ItemEventHandler ItemClick;

		/// <summary>
		/// <para>Fires the mouse double-click event.</para>
		/// </summary>
		[Category("DrawableItem Action")]
		public event ItemEventHandler ItemDoubleClick;

		/// <summary>
		/// <para>Fires the mouse enter event.</para>
		/// </summary>
		[Category("DrawableItem Mouse")]
		public event ItemEventHandler ItemMouseEnter;

		/// <summary>
		/// <para>Fires the mouse move event.</para>
		/// </summary>
		[Category("DrawableItem Mouse")]
		public event ItemEventHandler ItemMouseMove;

		/// <summary>
		/// <para>Fires the mouse leave event.</para>
		/// </summary>
		[Category("DrawableItem Mouse")]
		public event ItemEventHandler ItemMouseLeave;

		/// <summary>
		/// <para>Fires the mouse down event.</para>
		/// </summary>
		[Category("DrawableItem Mouse")]
		public event ItemEventHandler ItemMouseDown;

		/// <summary>
		/// <para>Fires the mouse up event.</para>
		/// </summary>
		[Category("DrawableItem Mouse")]
		public event ItemEventHandler ItemMouseUp;

		/// <summary>
		/// <para>Fires the mouse hover event.</para>
		/// </summary>
		[Category("DrawableItem Mouse")]
		public event ItemEventHandler ItemMouseHover;

		#endregion

		#region Overrides

		protected override void OnLostFocus(EventArgs e) {
			base.OnLostFocus(e);
			// The focus state is passed into PrintContext on every paint, so the surface is
			// repainted whenever focus changes.
			Refresh();
		}

		protected override void OnGotFocus(EventArgs e) {
			base.OnGotFocus(e);
			Refresh();
		}

		#endregion

		#region Constructors

		/// <summary>
		/// <para>Default constructor. Inits the control.</para>
		/// </summary>
		public RaceBoard(System.ComponentModel.IContainer container) {
			if (container != null) {
				container.Add(this);
			}

			InitializeComponent();

			{
				SetStyle(ControlStyles.UserPaint, true);
				// User painting, with all painting done in WM_PAINT and double buffering, avoids a
				// separate background erase and flicker while scrolling.
				SetStyle(ControlStyles.AllPaintingInWmPaint, true);
				SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
				// VerticalSpacing is set before the first race is built, so every layout uses the
				// 3-unit gap.
				_drawableItems.VerticalSpacing = 3f;
				// A new symbol source can change what horse items show. The handler re-applies the
				// filter to items that already exist.
				settings.SymbolSourceAdded += new EventHandler(Settings_SymbolSourceAdded);
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// <para>Event handler called whenever a symbol source is added to the display
		/// settings.  We have to make sure that all horse items get the settings
		/// applied again.</para>
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Settings_SymbolSourceAdded(Object sender, EventArgs e) {
			// Update the horse items
			foreach (PrintElement item in _drawableItems.Items) {
				// Only horse items carry visibility settings. The header and separator are
				// skipped.
				HorseListView dhi = item as HorseListView;
				if (dhi != null) {
					dhi.ApplyVisibilityFilter(settings);
				}
			}

			// Recalculate
			_drawableItems.RecalculateLayout();
			// The scroll range and the screen follow the new layout at any zoom; this then
			// recomputes the fit-to-width zoom, when active.
			CalculateAutoScroll();
			Refresh();
			OnSizeChanged(EventArgs.Empty);
		}

		#endregion

		#region InitializeComponent Auto-Generated Code

		/// <summary>
		/// <para>Reinitializes the internal controls to their default values.</para>
		/// </summary>
		private void InitializeComponent() {
			{
				SuspendLayout();
				ResumeLayout(false);
			}
		}

		#endregion

		#region Display Mode enum

		/// <summary>
		/// <para>Controls how much of a race is shown.</para>
		/// </summary>
		public enum DisplayMode {
			/// <summary>
			/// <para>Show the whole card.</para>
			/// </summary>
			Normal,

			/// <summary>
			/// <para>Show only the selected horse in the race card, highlighting it.</para>
			/// </summary>
			SingleHorse
		} // enum DisplayMode

		#endregion

		#region Properties

		/// <summary>
		/// <para>Gets or sets the display mode.</para>
		/// </summary>
		/// <remarks>When set to Normal, all horses are shown.  When set to SingleHorse,
		/// only the currently selected horse is shown (highlighted).</remarks>
		public DisplayMode Mode {
			get {
				return _mode;
			}
			set {
				// The card is rebuilt only when the mode actually changes.
				if (value != _mode) {
					_mode = value;
					SetRace();
				}
			}
		}

		/// <summary>
		/// <para>Gets or sets the race card to show.</para>
		/// </summary>
		public Race CurrentRace {
			get {
				return _race;
			}
			set {
				// This is a reference comparison. Assigning the same race object does not rebuild,
				// so call SetRace() after changing its horses.
				if (_race != value) {
					_race = value;
					SetRace();
				}
			}
		}

		/// <summary>
		/// <para>Gets or sets the builder that creates the race header and horse items.</para>
		/// </summary>
		/// <exception cref="System.ArgumentNullException">Argument cannot be a null reference (Nothing in
		/// Visual Basic) in the Value property.</exception>
		internal RowBuilder Factory {
			get {
				return _raceItemFactory;
			}
			set {
				// A null builder is rejected because SetRace calls it without a check.
				if (value == null)
					throw new System.ArgumentNullException("value", "Argument cannot be a null reference (Nothing in Visual Basic).");

				if (_raceItemFactory != value) {
					_raceItemFactory = value;
					SetRace();
				}
			}
		}

		/// <summary>
		/// <para>Refreshes the surface and sets AutoScroll widths/bounds.</para>
		/// </summary>
		internal void SetRace() {
			SetRace(_race, true);
		}

		/// <summary>
		/// <para>Refreshes the surface and sets AutoScroll widths/bounds.</para>
		/// </summary>
		/// <param name="newRace">Indicates the race to display.</param>
		/// <param name="redraw">Indicates whether or not to redraw the screen.</param>
		internal void SetRace(Race newRace, bool redraw) {
			_race = newRace;
			// With redraw false, only the race reference is stored. The drawable items, scroll
			// size and screen keep showing the previous race until SetRace() is called.
			if (!redraw) return;

			// The item list is always rebuilt from scratch, so header, separator and horse items
			// never pile up across calls.
			_drawableItems.Clear();
			if (_race != null) {
				// Make sure index is not out of bounds (number of horses must have changed)
				if (_currentHorseIndex >= _race.Horses.Count)
					_currentHorseIndex = _race.Horses.Count - 1;

				if (_mode == DisplayMode.SingleHorse) {
					// Ensure valid horse
					if (_currentHorseIndex >= 0) {
						// Draw the highlighted horse
						HorseListView drawableHorseItem = _raceItemFactory.BuildHorseList(_race.Horses[_currentHorseIndex], settings);
						_drawableItems.Add(drawableHorseItem);
					}
				}
				else {
					RaceHeaderItem drawableRaceItem = _raceItemFactory.CreateRaceHeader(_race);
					_drawableItems.Add(drawableRaceItem);

					// Draw horses
					// Sort a copy of the horses, not the race's own collection.
					HorseCollection horses = _race.Horses.Copy();
					// Horses are sorted only when the shared default settings ask for
					// post-position order. Otherwise they stay in the order the copy returns them.
					if (HorseListView.DefaultSettings.HorseDisplayOrder == DisplayOrder.PostPosition) {
						horses.SortBy("HorsePostPosition");
					}
					// Determine where to draw the first-time-out header
					bool firstTimeOutHeaderDrawn = false;
					foreach (Horse horse in horses) {
						// The separator goes in once, just before the first first-time starter in
						// the drawing order. Starters that come later in the list do not get
						// another separator.
						if (horse.IsFirstTimeOut && !firstTimeOutHeaderDrawn) {
							_drawableItems.Add(new RaceTrackNameElement());
							firstTimeOutHeaderDrawn = true;
						}

						HorseListView drawableHorseItem = _raceItemFactory.BuildHorseList(horse, settings);
						_drawableItems.Add(drawableHorseItem);
					}
				}
			}

			if (redraw) {
				CalculateAutoScroll();
				Refresh();
			}
		}

		/// <summary>
		/// <para>Refreshes the display and recalulates bounds.</para>
		/// </summary>
		public void RefreshLayout() {
			_drawableItems.RecalculateLayout();
			CalculateAutoScroll();
		}

		/// <summary>
		/// <para>If in single item display mode, shifts the horse that is
		/// displayed to the next item in the list.  If we are at the end of
		/// the list, this function does nothing.</para>
		/// </summary>
		public void SelectNext() {
			// The index only moves forward while a next horse exists. The card is rebuilt in every
			// mode, not only in SingleHorse mode.
			if (_race != null && _currentHorseIndex + 1 < _race.Horses.Count) {
				++_currentHorseIndex;
				SetRace();
			}
		}

		/// <summary>
		/// <para>If in single item display mode, shifts the horse that is
		/// displayed to the previous item in the list.  If we are at the beginning
		/// of the list, this function does nothing.</para>
		/// </summary>
		public void SelectPrevious() {
			if (_currentHorseIndex - 1 >= 0) {
				--_currentHorseIndex;
				SetRace();
			}
		}

		/// <summary>
		/// <para>Shows the horse specified in single horse mode.  If the
		/// horse provided is null, no horse is displayed.</para>
		/// </summary>
		/// <param name="horse">The horse to show.</param>
		public void SelectHorse(Horse horse) {
			if (horse == null) {
				// -1 is the "no horse" index. SetRace treats it as nothing to draw in SingleHorse
				// mode, and SelectNext moves from it to index 0.
				_currentHorseIndex = -1;
				SetRace();
				return;
			}

			if (_race != null) {
				int index = _race.Horses.IndexOf(horse);
				// A horse that is not in the current race is rejected instead of being treated as
				// a null selection.
				if (index == -1)
					throw new ArgumentException(String.Format("The horse specified could not be located in the race: {0}.", horse.Name));

				// In Normal mode the selection index is left unchanged and the view only scrolls
				// to the horse.
				if (Mode == DisplayMode.SingleHorse) {
					_currentHorseIndex = index;
					SetRace();
				}
				else {
					// Calculate new scroll position
					// The horse's own item, wherever the sort order and the first-time-out header
					// put it among the drawn items.
					int drawIndex = Array.FindIndex(_drawableItems.Items, item => item is HorseListView && ((HorseListView)item).Horse == horse);
					PointF loc = _drawableItems.GetItemLocation(drawIndex);

					#region Convert it to device units

					Graphics graphics = CreateGraphics();

					// Everything is being drawn in MM, so we need to calculate the scroll min bounds/minSize
					// in MM units
					graphics.PageUnit = GraphicsUnit.Millimeter;

					// scale our location for mm->pixels units (our zoom factor)
					loc = new PointF(loc.X * _zoomFactor, loc.Y * _zoomFactor);
					PointF[] mirolix = new PointF[] { loc };
					graphics.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, mirolix);
					graphics.Dispose();

					#endregion

					// AutoScrollPosition is read back as negative offsets but is set with positive
					// ones. The +.5 rounds the pixel offset to the nearest pixel instead of
					// truncating it.
					AutoScrollPosition = new Point(0, (int)(mirolix[0].Y + .5f));
				}
			}
		}

		/// <summary>
		/// <para>Gets the current index of the horse being displayed.</para>
		/// </summary>
		public int SelectedIndex {
			get {
				return _currentHorseIndex;
			}
		}

		/// <summary>
		/// <para>Gets the display settings applied to the horse items.</para>
		/// </summary>
		public Basket Settings {
			get {
				return settings;
			}
		}

		#endregion

		#region OnPaint

		/// <summary>
		/// <para>Causes the underlying visual repesentation to be rendered.</para>
		/// </summary>
		/// <param name="e">Paint event arguments describing the area to
		/// draw and other relevant information.</param>
		protected override void OnPaint(PaintEventArgs e) {
			if (_drawableItems != null) {
				if (_drawableItems.Count > 0) {
					// Calculate bounds
					// e.ClipRectangle and AutoScrollPosition are in device units
					// So we need to scale them into mm and then draw
					PointF clipTopLeft = new PointF((e.ClipRectangle.Left - this.AutoScrollPosition.X) / _zoomFactor,
							(e.ClipRectangle.Top - this.AutoScrollPosition.Y) / _zoomFactor);
					PointF clipSize = new PointF(e.ClipRectangle.Width / _zoomFactor, e.ClipRectangle.Height / _zoomFactor);
					PointF topLeft = new PointF(this.AutoScrollPosition.X / _zoomFactor, this.AutoScrollPosition.Y / _zoomFactor);

					// Text hinting is set on each paint because every paint event brings a new
					// Graphics.
					e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
					e.Graphics.PageUnit = GraphicsUnit.Millimeter;

					// Set the zoom factor
					Matrix m = new Matrix();
					m.Scale(_zoomFactor, _zoomFactor);
					// The zoom is applied as a world transform, so the items draw in unzoomed
					// millimetres and still appear scaled.
					e.Graphics.Transform = m;
					m.Dispose();

					// Convert the locations in MM units into device units
					PointF[] mirolix = new PointF[] { clipTopLeft, clipSize, topLeft };
					e.Graphics.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, mirolix);

					// Create a new rectangle for the visible area
					RectangleF clipRect = new RectangleF(mirolix[0].X, mirolix[0].Y, mirolix[1].X, mirolix[1].Y);

					// Change the origin of the canvas
					e.Graphics.TranslateTransform(mirolix[2].X, mirolix[2].Y);

					// Draw, everything is going to be drawn in units of MM
					PrintElement.PrintContext args = new PrintElement.PrintContext(e.Graphics, Focused);
					_drawableItems.Draw(args, clipRect);
				}
			}

			base.OnPaint(e);
		}
		#endregion

		#region ZoomFactor

		/// <summary>
		/// <para>Gets or sets the zoom factor.  A value of zero makes the
		/// canvas fit the width of the control.</para>
		/// </summary>
		public float Zoom {
			get {
				return _zoomFactor;
			}
			set {
				_zoomFactor = value;
				// A zoom of 0 acts as a request to fit the width. OnSizeChanged replaces the 0
				// with the fitted factor before anything divides by it.
				if (_zoomFactor == 0f) {
					_forceFitToWindow = true;
					OnSizeChanged(EventArgs.Empty);
				}
				else {
					_forceFitToWindow = false;
				}
				CalculateAutoScroll();
				Refresh();
			}
		}

		#endregion

		#region OnSizeChanged

		// When set, the zoom factor is recalculated so the canvas fits the control width
		private bool _forceFitToWindow = true;

		/// <summary>
		/// <para>Fires whenever the size of the control changes.  Used in
		/// this situation to make the canvas fit the full width of the
		/// control by recalculating the zoom factor.</para>
		/// </summary>
		/// <param name="e">Not used.</param>
		protected override void OnSizeChanged(EventArgs e) {
			if (_forceFitToWindow) {
				// Calculate the right zoom factor
				// Apply it
				Graphics g = CreateGraphics();
				// ScreenDpi is taken as a device x distance and converted to millimetres. The
				// canvas width is then that many millimetres, rounded up. For example, if the
				// conversion gives 199.4 mm and ClientSize.Width is 802, the zoom becomes (802 -
				// 2) / 200 = 4.
				PointF[] mirolix = new PointF[] { new PointF(PrintPage.ScreenDpi, 0) }; // Have to set height (transformpoints requirement)

				// Everything is being drawn in MM, so we need to scale to correct units
				g.PageUnit = GraphicsUnit.Millimeter;
				g.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, mirolix);
				g.Dispose();

				// Recalculate zoom factor
				_zoomFactor = (ClientSize.Width - 2) / (float)Math.Ceiling(mirolix[0].X);
				CalculateAutoScroll();
				Refresh();
			}

			base.OnSizeChanged(e);
		}

		#endregion

		#region OnKeyDown

		/// <summary>
		/// Arrow keys are handled here because they are normally consumed as navigation keys before
		/// OnKeyDown runs. Each step is a fixed distance scaled by zoom, 24 vertically and 18
		/// horizontally, so a step covers the same canvas distance at any zoom.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			switch (keyData) {
				case Keys.Up:
					// Send on to scrollable control
					this.OnKeyDown(new KeyEventArgs(keyData));
					this.ScrollBy(0, (int) (_zoomFactor * -24));
					break;

				case Keys.Down:
					// Send on to scrollable control
					this.OnKeyDown(new KeyEventArgs(keyData));
					this.ScrollBy(0, (int) (_zoomFactor * 24));
					break;

				case Keys.Left:
					// Send on to scrollable control
					this.OnKeyDown(new KeyEventArgs(keyData));
					this.ScrollBy((int) (_zoomFactor * -18), 0);
					break;

				case Keys.Right:
					// Send on to scrollable control
					this.OnKeyDown(new KeyEventArgs(keyData));
					this.ScrollBy((int) (_zoomFactor * 18), 0);
					break;
			}

			// The key is still passed to the base, so the return value follows normal command-key
			// processing.
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// <para>Raises the key down event.</para>
		/// </summary>
		/// <param name="e">Identifies the key that was pressed.</param>
		protected override void OnKeyDown(KeyEventArgs e) {
			switch (e.KeyCode) {
				case Keys.PageUp:
					// A page step is 180 units times zoom, ten vertical arrow steps.
					this.ScrollBy(0, (int) (_zoomFactor * -180));
					break;

				case Keys.PageDown:
					this.ScrollBy(0, (int) (_zoomFactor * 180));
					break;

				case Keys.Home:
					this.AutoScrollPosition = new Point(0, 0);
					break;

				case Keys.End:
					// WinForms clamps the scroll position to the scrollable range, so int.MaxValue
					// lands at the bottom of the canvas.
					this.AutoScrollPosition = new Point(0, int.MaxValue);
					break;

				default:
					// Unhandled, send on
					base.OnKeyDown(e);
					break;
			}
		}

		#endregion

		#region ScrollBy

		/// <summary>
		/// <para>Scrolls by the given amount.</para>
		/// </summary>
		/// <param name="left">Number of pixels to scroll left/right by, + is right, - is left.</param>
		/// <param name="up">Number of pixels to scroll up/down by, + is down, - is up.</param>
		public void ScrollBy(int left, int up) {
			// The getter returns negated offsets, so they are flipped back to positive before the
			// delta is added and the point is assigned.
			Point pt = new Point(-this.AutoScrollPosition.X, -this.AutoScrollPosition.Y);
			pt.Offset(left, up);
			this.AutoScrollPosition = pt;
		}

		#endregion

		#region OnMouseXXXX

		/// <summary>
		/// <para>Raises the mouse click event.</para>
		/// </summary>
		/// <param name="e">Event arguments that describe the position where
		/// the mouse was clicked.</param>
		protected override void OnMouseClick(MouseEventArgs e) {
			base.OnMouseClick(e);
			HitTestResult item = GetDrawableItemAt(e.X, e.Y);
			if (item != null) {
				ItemMouseEventArgs dia = new ItemMouseEventArgs(e, item.HitItem, item.ChildItem);
				if (ItemClick != null) ItemClick(this, dia);
			}

			// Need this so that MouseWheel events are sent to this class (it overrides these events)
			this.Focus();
		}

		/// <summary>
		/// <para>Raises the mouse double-click event.</para>
		/// </summary>
		/// <param name="e">Event arguments that describe the position where
		/// the mouse was double-clicked.</param>
		protected override void OnMouseDoubleClick(MouseEventArgs e) {
			base.OnMouseDoubleClick(e);
			HitTestResult item = GetDrawableItemAt(e.X, e.Y);
			if (item != null) {
				ItemMouseEventArgs dia = new ItemMouseEventArgs(e, item.HitItem, item.ChildItem);
				if (ItemDoubleClick != null) ItemDoubleClick(this, dia);
			}
		}

		/// <summary>
		/// <para>Raises the mouse down event.</para>
		/// </summary>
		/// <param name="e">Event arguments that describe the position where
		/// the mouse button was pressed.</param>
		protected override void OnMouseDown(MouseEventArgs e) {
			base.OnMouseDown(e);
			HitTestResult item = GetDrawableItemAt(e.X, e.Y);
			if (item != null) {
				ItemMouseEventArgs dia = new ItemMouseEventArgs(e, item.HitItem, item.ChildItem);
				if (ItemMouseDown != null) ItemMouseDown(this, dia);
			}
		}

		/// <summary>
		/// <para>Raises the mouse up event.</para>
		/// </summary>
		/// <param name="e">Event arguments that describe the position where
		/// the mouse button was released.</param>
		protected override void OnMouseUp(MouseEventArgs e) {
			base.OnMouseUp(e);
			HitTestResult item = GetDrawableItemAt(e.X, e.Y);
			if (item != null) {
				ItemMouseEventArgs dia = new ItemMouseEventArgs(e, item.HitItem, item.ChildItem);
				if (ItemMouseUp != null) ItemMouseUp(this, dia);
			}
		}

		/// <summary>
		/// <para>Raises the mouse enter event.</para>
		/// </summary>
		/// <param name="e">Event arguments indicating the position where
		/// the mouse entered the control.</param>
		protected override void OnMouseEnter(EventArgs e) {
			base.OnMouseEnter(e);
			Point pt = PointToClient(System.Windows.Forms.Cursor.Position);
			HitTestResult item = GetDrawableItemAt(pt.X, pt.Y);
			if (item != null) {
				if (ItemMouseEnter != null) ItemMouseEnter(this, new ItemMouseEventArgs(pt, item.HitItem, item.ChildItem));
			}

			// Storing the hit here keeps OnMouseMove from raising a second enter for the same item
			// right after this one.
			_lastDrawableItemMouseIsOver = item;
		}

		/// <summary>
		/// <para>Raises the mouse move event.</para>
		/// </summary>
		/// <param name="e">Event arguments that describe the position where
		/// the mouse was moved.</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			base.OnMouseMove(e);
			HitTestResult item = GetDrawableItemAt(e.X, e.Y);
			// If the cursor enters an item from empty space, only an enter event is raised, with
			// no move event.
			if (_lastDrawableItemMouseIsOver == null && item != null) {
				if (ItemMouseEnter != null) ItemMouseEnter(this, new ItemMouseEventArgs(e, item.HitItem, item.ChildItem));
			}
			else if (_lastDrawableItemMouseIsOver != null) {
				// The casts to object force reference comparison, so an overloaded == on the item
				// types cannot merge two distinct items. A change of either the item or its child
				// counts as leaving.
				if (item == null ||
					(object)_lastDrawableItemMouseIsOver.HitItem != (object)item.HitItem ||
					(object)_lastDrawableItemMouseIsOver.ChildItem != (object)item.ChildItem) {
					if (ItemMouseLeave != null) {
						ItemMouseLeave(this, new ItemMouseEventArgs(e, _lastDrawableItemMouseIsOver.HitItem, _lastDrawableItemMouseIsOver.ChildItem));
					}

					if (item != null && ItemMouseEnter != null) {
						ItemMouseEnter(this, new ItemMouseEventArgs(e, item.HitItem, item.ChildItem));
					}
				}
				else {
					// Still in same item
					if (item != null && ItemMouseMove != null) {
						ItemMouseMove(this, new ItemMouseEventArgs(e, item.HitItem, item.ChildItem));
					}
				}
			}
			// The current hit is remembered so the next move can tell enter, leave and move apart.
			// OnMouseLeave clears it so a later enter starts fresh.
			_lastDrawableItemMouseIsOver = item;
		}

		/// <summary>
		/// <para>Raises the mouse leave event.</para>
		/// </summary>
		/// <param name="e">Event arguments that describe the position where
		/// the mouse left the control.</param>
		protected override void OnMouseLeave(EventArgs e) {
			base.OnMouseLeave(e);
			if (_lastDrawableItemMouseIsOver != null) {
				if (ItemMouseLeave != null) ItemMouseLeave(this, new ItemMouseEventArgs(PointToClient(System.Windows.Forms.Cursor.Position), _lastDrawableItemMouseIsOver.HitItem, _lastDrawableItemMouseIsOver.ChildItem));
			}

			_lastDrawableItemMouseIsOver = null;
		}

		/// <summary>
		/// <para>Raises the mouse hover event.</para>
		/// </summary>
		/// <param name="e">Event arguments that describe the position where
		/// the mouse hovered.</param>
		protected override void OnMouseHover(EventArgs e) {
			base.OnMouseHover(e);
			Point pt = PointToClient(System.Windows.Forms.Cursor.Position);
			HitTestResult item = GetDrawableItemAt(pt.X, pt.Y);
			if (item != null) {
				if (ItemMouseHover != null) ItemMouseHover(this, new ItemMouseEventArgs(pt, item.HitItem, item.ChildItem));
			}
		}

		#endregion

		#region Helpers

		/// <summary>
		/// <para>Adjust the reported size of the canvas so that it
		/// has a min size that can be scrolled horizontally and vertically
		/// given the current zoom factor.</para>
		/// </summary>
		private void CalculateAutoScroll() {
			#region Calculate the size of the canvas (a very complicated value since everything in the system is in MM)

			if (_drawableItems.Count == 0) {
				// No canvas
				AutoScrollMinSize = Size.Empty;
			}
			else {
				SizeF size = _drawableItems.GetSize(PrintElement.TextMeasurer.Default);

				// Canvas size is in milimeters, need to convert it to device units
				// Also need to apply the zoom factor.
				PointF[] mirolix = new PointF[] { new PointF(size.Width * _zoomFactor, size.Height * _zoomFactor) };

				// Everything is being drawn in MM, so we need to calculate the scroll min bounds/minSize
				// in MM units
				Graphics g = CreateGraphics();
				g.PageUnit = GraphicsUnit.Millimeter;
				g.TransformPoints(CoordinateSpace.Device, CoordinateSpace.Page, mirolix);
				g.Dispose();

				#endregion

				// The extra half unit before Ceiling makes the scroll range round up by at least
				// one pixel, so the last row is not cut off.
				AutoScrollMinSize = new Size((int) Math.Ceiling(mirolix[0].X + .5f),
					(int) Math.Ceiling(mirolix[0].Y + .5f));
			}
		}

		/// <summary>
		/// <para>Performs hit testing given client coordinates instead of MM
		/// canvas coordinates (this class handles the math).</para>
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <returns>The hit test result if anything was found.</returns>
		internal HitTestResult GetDrawableItemAt(int x, int y) {
			// Convert device units into mm units
			// Subtract autoscroll x and y as well - there's an offset
			PointF[] mirolix = new PointF[] { new PointF(x - AutoScrollPosition.X, y - AutoScrollPosition.Y) };

			Graphics g = CreateGraphics();
			g.PageUnit = GraphicsUnit.Millimeter;

			g.TransformPoints(CoordinateSpace.Page, CoordinateSpace.Device, mirolix);
			g.Dispose();

			// The pixel point, shifted by the scroll offset, is converted to millimetres and
			// divided by zoom. The result is in the same unzoomed canvas units the items were laid
			// out in.
			float xMM = mirolix[0].X / _zoomFactor;
			float yMM = mirolix[0].Y / _zoomFactor;		// adjust for zoom factor

			return _drawableItems.HitTest(xMM, yMM);
		}

		#endregion

		#region ResetScroll

		/// <summary>
		/// <para>Scrolls back to the top left of the canvas.</para>
		/// </summary>
		internal void ResetScroll() {
			// Setting the scrollbar values directly returns the view to the top left without going
			// through AutoScrollPosition.
			VerticalScroll.Value = 0;
			HorizontalScroll.Value = 0;
		}
		#endregion
	} // class RaceBoard
} // namespace App.Printing
