/*
 * Tests the race views and printing against the sample races. Views reads the two sample files
 * into one RacingDataSet and hosts a control in a shown Form. It also reaches private fields and
 * handlers by reflection, so the names passed to Field and Call must match the controls' members.
 * The tests cover the race list's sorting, ticks and notes marker, the horse view and board zoom,
 * the basket filters, the info panel and preview, the print documents, the speed chart and the
 * race comparer.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App.Printing;
using Microsoft.Win32;
using MIROLIX.Common.Controls;
using MIROLIX.Common.Data;
using MIROLIX.Common.Types;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The sample races as the views get them, and the registry key the installer makes for the
	/// horse views' settings (under the number the hidden-string stand-in gives).
	/// </summary>
	static class Views
	{
		static Views()
		{
			// The static constructor runs before any Views member is used, so the key exists
			// before a view reads its settings. CreateSubKey opens the key if it already exists,
			// and the handle is closed at once.
			Registry.CurrentUser.CreateSubKey(StringTable.Get(20978)).Close();
		}

		public static Race[] Sample()
		{
			var data = new RacingDataSet();
			// Both files share one data set. The races come out as AQU 1, AQU 2, SA 1, the order
			// the comparer test relies on.
			return new[] { "VAQU260102.PTD2", "VSA_260102.PTD2" }
				.SelectMany(n => new RaceFileReader(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples", n)).ReadRaces(data).Cast<Race>())
				.ToArray();
		}

		public static T Field<T>(object owner, string name)
		{
			// Looks only at the owner's own type; a private field declared in a base class is not
			// found, and a null result throws NullReferenceException on GetValue.
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
		}

		public static void Call(object owner, string name, params object[] args)
		{
			// Uses the same lookup as Field, so the handler must be a private or protected
			// instance method of the owner's own type.
			owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
		}

		/// <summary>
		/// A document that prints to a preview; its page gets the printable area that a printer
		/// driver reports on Windows (Mono leaves it empty).
		/// </summary>
		public static PrintDocument Document()
		{
			var document = new PrintDocument { PrintController = new PreviewPrintController() };
			var page = document.DefaultPageSettings;
			// Sets the page's private printable area to the whole paper, so layouts get a
			// non-empty area to fill.
			typeof(PageSettings).GetField("printableArea", BindingFlags.Instance | BindingFlags.NonPublic)
				.SetValue(page, new RectangleF(0, 0, page.PaperSize.Width, page.PaperSize.Height));
			return document;
		}

		public static Form Host(Control control)
		{
			var form = new Form { ClientSize = new Size(600, 500) };
			control.Dock = DockStyle.Fill;
			form.Controls.Add(control);
			form.Show();
			// Lets the form create its handles and lay out the docked control before the test
			// reads sizes or rows.
			Application.DoEvents();
			return form;
		}
	}

	public class ViewTests
	{
		static string[] Keys(RaceCollection races)
		{
			// A key such as "AQU1" per row, in list order.
			return races.Cast<Race>().Select(r => r.Track.Abbreviation + r.RaceNumber).ToArray();
		}

		/// <summary>Puts the pointer on a point of the grid and lets the list handle a click there.</summary>
		static void Click(RaceListControl list, Point inGrid, string handler, int column, int row)
		{
			// Moves the screen cursor onto the grid point, then calls the private handler with the
			// column and row. A row of -1 is the header.
			var grid = Views.Field<DataGridView>(list, "m_raceDataGrid");
			Cursor.Position = grid.PointToScreen(inGrid);
			Views.Call(list, handler, grid, new DataGridViewCellEventArgs(column, row));
		}

		static Point Center(Rectangle r)
		{
			return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
		}

		[Fact]
		public void RaceListSortsByItsHeaderLinksAndTicksSelectsAndMarksRaces()
		{
			var races = Views.Sample();
			var list = new RaceListControl();
			using(Views.Host(list)) {
				// Added in reverse, the grid starts as SA 1, AQU 2, AQU 1, so index 1 is races[1].
				foreach(var race in races.Reverse()) {
					list.AddRace(race);
				}
				var grid = Views.Field<DataGridView>(list, "m_raceDataGrid");
				Assert.Equal(3, grid.Rows.Count);
				// selecting a race raises no notes click
				int marked = 0;
				list.NotesMarkerClicked += (s, e) => marked++;
				list.SelectedIndex = 1;
				Assert.Same(races[1], list.SelectedItem);

				// The header's sort rectangles are read after a repaint.
				grid.Refresh();
				Click(list, Center(Views.Field<Rectangle>(list, "m_currentDateSortRect")), "OnCellClick", 1, -1);
				Assert.Equal(SortColumn.Time, list.SortBy);
				Assert.Equal(new[] { "SA1", "AQU1", "AQU2" }, Keys(list.ListedItems));
				// Re-sorting keeps the same race selected, and after the track sort that race
				// moves to index 1.
				Assert.Same(races[1], list.SelectedItem);

				grid.Refresh();
				Click(list, Center(Views.Field<Rectangle>(list, "m_currentTrackSortRect")), "OnCellClick", 1, -1);
				Assert.Equal(SortColumn.TrackRace, list.SortBy);
				Assert.Equal(new[] { "AQU1", "AQU2", "SA1" }, Keys(list.ListedItems));
				Assert.Equal(1, list.SelectedIndex);

				// the tick box and the notes marker of the second row
				int rowTop = grid.RowTemplate.Height + grid.ColumnHeadersHeight;
				var glyph = Views.Field<Rectangle>(list, "m_glyphRectangle");
				Click(list, new Point(Center(glyph).X, Center(glyph).Y + rowTop), "OnCellClick", 0, 1);
				// The tick in the second row (AQU 2) disables only that race.
				Assert.False(races[1].IsEnabled);
				Assert.True(races[0].IsEnabled);

				// Without notes the marker click raises nothing; a horse's remarks make the same
				// click raise NotesMarkerClicked once.
				Click(list, new Point(5, rowTop + 21), "OnNotesMarkerCellClick", 0, 1);
				Assert.Equal(0, marked);
				races[1].Horses["Iron Gate"].Remarks = "stalks";
				Click(list, new Point(5, rowTop + 21), "OnNotesMarkerCellClick", 0, 1);
				Assert.Equal(1, marked);
			}
		}

		[Fact]
		public void BoardZoomFitsItsWidthAndItsBasketHidesLinesAndAScratchedHorseShrinks()
		{
			var horse = Views.Sample()[0].Horses["Quick Study"];
			var view = new HorseListView(horse);
			var rows = Enumerable.Range(0, horse.PPLines.Count).Select(i => new PastPerformanceRow(horse, i)).ToArray();
			foreach(var row in rows) {
				view.Add(row);
			}
			var measurer = PrintElement.TextMeasurer.Default;
			float full = view.GetSize(measurer).Height;
			Assert.True(full > 0);

			var board = new RaceBoard(null);
			using(var form = Views.Host(board)) {
				// zoom 0 fits the board's width, and keeps fitting it; another zoom stays
				board.Zoom = 0;
				float fit = board.Zoom;
				form.ClientSize = new Size(2 * form.ClientSize.Width - 2, form.ClientSize.Height);
				Assert.Equal(2 * fit, board.Zoom, 3);
				board.Zoom = 1.5f;
				form.ClientSize = new Size(300, 300);
				Assert.Equal(1.5f, board.Zoom);
			}

			var basket = board.Settings;
			basket.Add(new DirtFilter());
			// With only the dirt filter every row of these lines is hidden.
			view.ApplyVisibilityFilter(basket);
			Assert.All(rows, r => Assert.False(r.Visible));
			// TurfFilter replaces DirtFilter in the basket (they share a category), and all rows
			// show again.
			basket.Add(new TurfFilter());
			view.ApplyVisibilityFilter(basket);
			Assert.All(rows, r => Assert.True(r.Visible));

			horse.IsScratched = true;
			view.RecalculateLayout();
			// A scratched horse lays out to zero height.
			Assert.Equal(0f, view.GetSize(measurer).Height);

			// A scratched horse's line after a long layoff leaves the origin where it was.
			// (The company line is fitted by a hidden layout; it stays off.)
			var settings = HorseListView.DefaultSettings;
			int layoff = settings.Layoff, longLayoff = settings.LongLayoff;
			bool companyLine = settings.ShowCompanyLine;
			// These are static defaults shared by every view, so each one changed here is restored
			// in finally.
			settings.Layoff = settings.LongLayoff = -100000;
			settings.ShowCompanyLine = false;
			try {
				var row = new PastPerformanceRow(horse, 0);
				using(var bitmap = new Bitmap(100, 100))
				using(var g = Graphics.FromImage(bitmap)) {
					row.Draw(new PrintElement.PrintContext(g, false));
					// Drawing leaves the graphics transform's vertical offset at zero.
					Assert.Equal(0f, g.Transform.OffsetY);
				}
			}
			finally {
				settings.Layoff = layoff;
				settings.LongLayoff = longLayoff;
				settings.ShowCompanyLine = companyLine;
			}
		}

		[Fact]
		public void InfoPanelShowsTheRaceAndTheFilterMarkAndThePreviewPaintsItsChart()
		{
			var race = Views.Sample()[0];
			var basket = new Basket();
			var panel = new RaceInfoPanel { Basket = basket };
			using(Views.Host(panel)) {
				panel.Race = race;
				// The label shows the track name and race number on two lines.
				Assert.Equal("Track: Aqueduct\nRace #: 1", Views.Field<Label>(panel, "labelTrackNameRaceNumber").Text);
				var mark = Views.Field<Label>(panel, "labelEntriesOutToday");
				Assert.False(mark.Visible);
				basket.Add(new DirtFilter());
				Assert.True(mark.Visible);
				// The filter mark follows the basket: it shows while a filter is in it and hides
				// when its category is cleared.
				basket.Clear(new DirtFilter().Category);
				Assert.False(mark.Visible);
				// With no race the date label hides.
				panel.Race = null;
				Assert.False(Views.Field<Label>(panel, "labelRaceDate").Visible);
			}

			using(var preview = new RacePreviewForm()) {
				preview.Show();
				preview.Race = race;
				using(var bitmap = new Bitmap(preview.ClientSize.Width, preview.ClientSize.Height)) {
					preview.DrawToBitmap(bitmap, new Rectangle(Point.Empty, bitmap.Size));
					// The bottom-right pixel serves as the background colour. Some pixel across
					// the left half of row 20 must differ from it, which shows the chart was
					// painted.
					var background = bitmap.GetPixel(bitmap.Width - 1, bitmap.Height - 1);
					Assert.Contains(Enumerable.Range(0, bitmap.Width / 2).Select(x => bitmap.GetPixel(x, 20)), p => p != background);
				}
			}
		}

		static int Printed(PrintDocument document, Action print)
		{
			// Counts the PrintPage events raised while print runs.
			int pages = 0;
			document.PrintPage += (s, e) => pages++;
			print();
			return pages;
		}

		[Fact]
		public void PrintJobsLayTheirPagesOutAndPrintThem()
		{
			var races = new RaceCollection();
			foreach(var race in Views.Sample()) {
				races.Add(race);
			}
			var settings = MIROLIX.ElteBex.Properties.Settings.Default;
			bool printNotes = settings.PrintRaceNotes;
			try {
				foreach(var byTrack in new[] { false, true }) {
					var document = Views.Document();
					var selections = new RacePrinter(races, document, byTrack);
					// One page for all races, or one per track (AQU and SA) when byTrack is set.
					Assert.Equal(byTrack ? 2 : 1, Printed(document, selections.Print));
					document = Views.Document();
					var notes = new RaceListDocument(races, document, byTrack);
					Assert.Equal(byTrack ? 2 : 1, Printed(document, notes.Print));
				}
				settings.PrintRaceNotes = true;
				races[0].Title = "watch the rail";
				// a speed chart for each race, and the first race's notes card
				Assert.Equal(4, Views.Field<StackLayout>(new RacePrinter(races, Views.Document(), false).Pages[0], "layout").Count);
				settings.PrintRaceNotes = false;
				Assert.Equal(3, Views.Field<StackLayout>(new RacePrinter(races, Views.Document(), false).Pages[0], "layout").Count);
			}
			finally {
				settings.PrintRaceNotes = printNotes;
			}

			// Sheets print a race's horses through the race board's rows, which stop at a hidden
			// string; a race whose horses are all scratched prints its header, chart and card.
			foreach(Race race in races) {
				foreach(Horse horse in race.Horses) {
					horse.IsScratched = true;
				}
			}
			foreach(var zoom in new[] { PrintZoom.Small, PrintZoom.Largest }) {
				var document = Views.Document();
				// With every horse scratched, each of the three races still prints one page at
				// both zooms.
				var sheets = new RaceSheetDocument(races, document, new RowBuilder(), new Basket(), zoom) { ShowSummary = true, ShowRaceDetail = true };
				sheets.LoadRaces(races);
				Assert.Equal(3, Printed(document, sheets.Print));
			}
		}

		[Fact]
		public void ASpeedChartFollowsTheHorsesTakenOutAndPutBack()
		{
			var sheet = new RaceSheet(Views.Sample()[0]);
			var measurer = PrintElement.TextMeasurer.Default;
			float height = sheet.GetSize(measurer).Height;
			var byScore = Views.Field<HorseCollection>(sheet, "byScore");
			var top = byScore[0];
			// Taking the top horse out shrinks the sheet. Putting it back restores the height and
			// its first place by score.
			sheet.SetHorseIncluded(top, false);
			Assert.True(sheet.GetSize(measurer).Height < height);
			sheet.SetHorseIncluded(top, true);
			Assert.Equal(height, sheet.GetSize(measurer).Height);
			Assert.Same(top, byScore[0]);
		}

		[Fact]
		public void BasketKeepsOneFilterPerCategoryAndPassesLinesAllItsFiltersPass()
		{
			var basket = new Basket();
			int changes = 0, sources = 0;
			basket.Changed += (s, e) => changes++;
			basket.SymbolSourceAdded += (s, e) => sources++;
			var dirt = new DirtFilter();
			var turf = new TurfFilter();
			var fast = new FastTrackFilter();
			basket.Add(dirt);
			basket.Add(turf);
			basket.Add(fast);
			// FastTrackFilter has its own category, so turf replacing dirt leaves two filters.
			// Each add raises Changed and SymbolSourceAdded once.
			Assert.Equal(2, basket.Count);
			Assert.Same(turf, basket[turf.Category]);
			Assert.Equal(new object[] { turf, fast }, basket.Cast<object>());
			Assert.Equal(3, changes);
			Assert.Equal(3, sources);

			var line = Views.Sample()[0].Horses[0].PPLines[0];
			Assert.True(basket.Visible(line));
			// A line is visible only when every filter in the basket passes it; NotTurfFilter
			// rejects this line.
			basket.Add(new NotTurfFilter());
			Assert.False(basket.Visible(line));

			basket.Clear(turf.Category);
			Assert.True(basket.IsClear(turf.Category));
			Assert.False(basket.IsClear(fast.Category));
			Assert.Null(basket[turf.Category]);
			basket.Clear();
			Assert.Equal(0, basket.Count);
			Assert.True(basket.Visible(line));
			// Three adds, the NotTurf add and two clears make six Changed events.
			Assert.Equal(6, changes);
		}

		[Fact]
		public void RaceComparerOrdersByTrackAndNumberOrByPostTime()
		{
			var races = Views.Sample();
			var byTrack = new RaceListControl.RaceComparer(SortColumn.TrackRace);
			var byTime = new RaceListControl.RaceComparer(SortColumn.Time);
			// By track: AQU 1, AQU 2, SA 1, and a race compares equal to itself. By post time, SA
			// 1 comes before AQU 1, and AQU 2 comes after it.
			Assert.True(byTrack.Compare(races[0], races[1]) < 0);
			Assert.True(byTrack.Compare(races[1], races[2]) < 0);
			Assert.Equal(0, byTrack.Compare(races[0], (object)races[0]));
			Assert.True(byTime.Compare(races[2], races[0]) < 0);
			Assert.True(byTime.Compare(races[1], races[0]) > 0);
		}
	}
}
