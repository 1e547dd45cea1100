/*
 * Lays out and prints the rows of one Horse as a vertical stack. A drawing pass first finds the
 * range of items whose stored bounds meet the target rectangle, within a half-unit tolerance. Draw
 * may shift the top-right page origin for the small zoom, then restores it after the base stack
 * has drawn. Static tables map symbol names to offset points. A Basket can hide individual
 * past-performance rows.
 */
using System.Collections;
using MIROLIX.Common.Types;
using MIROLIX.Common.Controls;
using System.Drawing;

namespace App.Printing {
	public class HorseListView : StackLayout {
		private Horse horse;
		/// <summary>
		/// Static, so every view shares one settings object, and assigning DefaultSettings changes
		/// it for all of them.
		/// </summary>
		private static HorseViewSettings viewSettings = new HorseViewSettings();

		public HorseListView(Horse horse) {
			this.horse = horse;
		}
		public Horse Horse {
			get { return horse; }
		}

		internal static HorseViewSettings DefaultSettings {
			get { return viewSettings; }
			set { viewSettings = value; }
		}

		#region Layout Engine
		/// <summary>
		/// Linear scan from index 0 that skips items ending more than 0.5 above the region's top.
		/// Example: an item with Bottom 10 and a region Top of 10.4 gives 10.5 &lt; 10.4, which is
		/// false, so that item is drawn. Returns ItemBounds.Count when every item lies above.
		/// </summary>
		protected override int GetFirstItemToDraw(RectangleF rcBounds) {
			int nItem = 0;
			while (nItem < ItemBounds.Count
				&& ItemBounds[nItem].Bottom + 0.5F < rcBounds.Top) {
				nItem++;
			}
			return nItem;
		}

		/// <summary>
		/// Starts after firstItem and advances while each next item begins before Bottom + 0.5,
		/// then steps back to the last one that qualified. Example: firstItem 2, items 3 and 4
		/// qualify and item 5 does not, so the loop stops at 5 and returns 4. If item firstItem + 1
		/// already fails, it returns firstItem.
		/// </summary>
		protected override int GetLastItemToDraw(int firstItem, RectangleF rcBounds) {
			int nItem = firstItem + 1;
			while (nItem < ItemBounds.Count
				&& ItemBounds[nItem].Top - 0.5F < rcBounds.Bottom) {
				nItem++;
			}
			nItem--;
			return nItem;
		}


		#endregion


		#region Drawing Engine
		public override void Draw(PrintElement.PrintContext e) {
			// The current origin is saved so it can be put back once the base class has drawn,
			// because the context outlives this element.
			PointF pointPageOrigin = e.GetPageOrigin(PrintElement.PrintContext.PageAlignment.TopRight);
			// The zoom values are compared after conversion to float.
			if (PrintZoom.ToFloat(e.PrintZoom) == PrintZoom.ToFloat(PrintZoom.Small)) {
				// The horizontal origin becomes 0.76 of the screen DPI. At 96 DPI that is 72.96
				// units.
				e.SetPageOrigin(PrintElement.PrintContext.PageAlignment.TopRight, new PointF(PrintPage.ScreenDpi * .76F, 0F));
			}

			base.Draw(e);

			// Restores the saved origin so the small-zoom shift does not reach elements drawn
			// later with the same context.
			e.SetPageOrigin(PrintElement.PrintContext.PageAlignment.TopRight, pointPageOrigin);
		}

		#endregion

		/// <summary>
		/// Each read builds a new table, so a caller that changes the result does not affect later
		/// reads. Keys use '#' to join group and field names.
		/// </summary>
		public static PointOffsetTable WideSymbolPoints {
			get {
				return new PointOffsetTable {
					["Surface#Period"] = new PointF(4.0F, 0.6F),
					["Surface#R"] = new PointF(7.0F, 0.6F),
					["Surface#% R"] = new PointF(60.0F, 0.75F),
					["Surface#W"] = new PointF(7.5F, 5.7F),
					["Surface#MTP"] = new PointF(56.5F, 1F),
					["Surface#%Races"] = new PointF(1.0F, 7.75F),
					["Surface#Earnings"] = new PointF(0.5F, 11F),
					["Surface#%$"] = new PointF(60.0F, 7.5F),
					["Wagering#Pool"] = new PointF(62.0f, 1F),
					["Wagering#Pool#Value"] = new PointF(62.0f, 3.6F),
					["Wagering#Roi"] = new PointF(66.5f, 3.6F),
					["Wagering#Roi#Value"] = new PointF(62.0f, 6.2F),
					["Wagering#Win"] = new PointF(66.5f, 6.2F),
					["Wagering#Win#Value"] = new PointF(62.0f, 8.8F),
					["Wagering#Place"] = new PointF(66.5f, 8.8F),
					["Wagering#Show"] = new PointF(62.0f, 11.4F),
					["Wagering#Show#Value"] = new PointF(66.5f, 11.4F),
					["Wagering#Place#Value"] = new PointF(130.0f, 5.75F),
					["Wagering#Earnings"] = new PointF(129.5f, 5.75F),
					["Wagering#Earnings#Value"] = new PointF(133.0f, 1.75F),
					["Wagering#Rating#Card"] = new PointF(155.0f, 1F),
					["Dividend#ROI"] = new PointF(167.0f, 1F),
					["Dividend#Win"] = new PointF(170.5f, 1F),
					["Dividend#Place"] = new PointF(174.0f, 1F),
					["Dividend#Show"] = new PointF(177.5f, 1F),
					["Dividend#Race"] = new PointF(202.0f, 1F),
					["Summary"] = new PointF(138, 5F),
					["Sire#Ratings"] = new PointF(3.5f, 14.8F),
					["Chart#Earnings"] = new PointF(60.0f, -18),
					["Chart#Share"] = new PointF(68.0f, -18),
					["Chart#Date"] = new PointF(126.0f, -18),
					["Chart#Surface"] = new PointF(147.0f, -18),
					["Chart#Pool"] = new PointF(273.0f, -18),
					["Chart#ROI"] = new PointF(289.0f, -18),
					["Chart#Race"] = new PointF(646.0f, -18),
					["Chart#Distance"] = new PointF(935f, -18)
				};
			}
		}

		/// <summary>
		/// Like WideSymbolPoints, this returns a fresh table on every access.
		/// </summary>
		public static PointOffsetTable NarrowSymbolPoints {
			get {
				return new PointOffsetTable {
					["Stats#Surface"] = new PointF(0.5f, -0.35F),
					["Stats#Period"] = new PointF(7.5f, 0),
					["Stats#R"] = new PointF(6.2f, 0),
					["Stats#POW"] = new PointF(26.0f, 0),
					["Stats#%POW"] = new PointF(16.75f, -0.35f),
					["Stats#AVG"] = new PointF(30.8f, 0f),
					["Stats#$"] = new PointF(30f, 0f),
					["Stats#Wgt"] = new PointF(32.75f, 0f),
					["Stats#Rest"] = new PointF(36.5f, 0f),
					["Stats#Low"] = new PointF(38.0f, 0f),
					["Stats#High"] = new PointF(25.0f, 0f),
					["Stats#MTP+"] = new PointF(30.0f, 0f),
					["Stats#MTP-"] = new PointF(35.0f, 0f),
					["Stats#AVG$"] = new PointF(40.25f, 0f),
					["Stats#AVG$POW"] = new PointF(42.5f, 0f),
					["Stats#Winning at"] = new PointF(94.75f, 0f),
					["Stats#R at"] = new PointF(93.9f, 0f),
					["Stats#%P"] = new PointF(97.65f, 0f),
					["Stats#ROI"] = new PointF(118.0f, 0f),
					["Stats#W"] = new PointF(117.15f, 0f),
					["Stats#Mx Cl"] = new PointF(120.0f, 0f),
					["Stats#$1"] = new PointF(128.65f, 0f),
					["Stats#$2"] = new PointF(135.9f, 0f),
					["Stats#Races"] = new PointF(203, 0),
					["Stats#$$"] = new PointF(203.0f, 0f),
					["Stats#3.5"] = new PointF(3.5f, 0)
				};
			}
		}

		/// <summary>
		/// Also rebuilt on every access. Some fields have a separate ".Bottom" entry alongside the
		/// plain key.
		/// </summary>
		public static PointOffsetTable BoldSymbolPoints {
			get {
				return new PointOffsetTable {
					["Stats#Surface"] = new PointF(0.5f, -0.35F),
					["Stats#Period"] = new PointF(8.35f, 0),
					["Stats#Period.Bottom"] = new PointF(9.75f, 0),
					["Stats#R"] = new PointF(8.75f, 0),
					["Stats#POW"] = new PointF(14f, 0),
					["Stats#%POW"] = new PointF(16.75f, -0.35f),
					["Stats#AVG"] = new PointF(18.8f, 0),
					["Stats#$"] = new PointF(18f, 0),
					["Stats#Wgt"] = new PointF(20.75f, -0.05f),
					["Stats#Rest"] = new PointF(24.5f, 0),
					["Stats#Low"] = new PointF(29.0f, 0),
					["Stats#High"] = new PointF(33.5f, 0),
					["Stats#MTP+"] = new PointF(38.0f, 0),
					["Stats#MTP-"] = new PointF(27.0f, 0),
					["Stats#AVG$"] = new PointF(30.5f, 0),
					["Stats#AVG$POW"] = new PointF(30.5f, 0),
					["Stats#Winning at"] = new PointF(32.0f, 0.0f),
					["Stats#R at"] = new PointF(40.25f, 0),
					["Stats#%P"] = new PointF(42.5f, 0),
					["Stats#ROI"] = new PointF(67.15f, 0),
					["Stats#W"] = new PointF(72.5f, 0),
					["Stats#Mx Cl"] = new PointF(75.0f, 0),
					["Stats#$1"] = new PointF(77.5f,0),
					["Stats#$2"] = new PointF(80.5f,0),
					["Stats#Races"] = new PointF(79.65f,0),
					["Stats#$$"] = new PointF(85.25f,0),
					["Stats#$$.Bottom"] = new PointF(84.4f,0),
					["Stats#Date"] = new PointF(90.0f,0),
					["Stats#Date.Bottom"] = new PointF(89.15f,0),
					["Stats#Class"] = new PointF(94.75f, 0),
					["Stats#Class.Bottom"] = new PointF(93.9f, 0),
					["Stats#Racetrack"] = new PointF(97.65f, 0),
					["Stats#%ROI"] = new PointF(118.0f, 0),
					["Stats#%W"] = new PointF(117.15f, 0),
					["Stats#MC"] = new PointF(120.0f, 0),
					["Stats#$.el1"] = new PointF(128.65f, 0),
					["Stats#Fr"] = new PointF(133.0f, 0),
					["Stats#HCD"] = new PointF(132.0f, 0),
					["Stats#MD"] = new PointF(135.5f, 0),
					["Stats#MIROLIX"] = new PointF(135.9f, 0),
					["Stats#313"] = new PointF(201f, 0),
					["Stats#MIROLIX313"] = new PointF(203f, 0),
					["Stats#3.5"] = new PointF(3.5f, 0)
				};
			}
		}

		/// <summary>
		/// A one-entry table that reuses the "Stats#3.5" key with its own offset.
		/// </summary>
		public static PointOffsetTable SpacingPoints {
			get {
				return new PointOffsetTable {
					["Stats#3.5"] = new PointF(3.0f, 0),
				};
			}
		}

		/// <summary>
		/// Changes only items that are PastPerformanceRow instances, and the basket decides each
		/// one from its LineData. Every other item keeps its current visibility.
		/// </summary>
		public void ApplyVisibilityFilter(Basket basket) {
			foreach (PrintElement setting in Items) {
				PastPerformanceRow row = setting as PastPerformanceRow;
				if (row != null) {
					row.Visible = basket.Visible(row.LineData);
				}
			}
		}

		/// <summary>
		/// A name-to-point lookup that adds a fixed vertical offset whenever a point is read.
		/// </summary>
		public class PointOffsetTable {
			private float lineOffset;
			private Hashtable points = new Hashtable();

			public PointOffsetTable() {
			}

			public PointOffsetTable(PointOffsetTable source, float lineOffset) {
				// Copies the Hashtable reference rather than its entries, so both tables share the
				// same points and differ only in lineOffset.
				points = source.points;
				this.lineOffset = lineOffset;
			}

			public PointF this[string name] {
				get {
					// A name with no entry makes the Hashtable return null, and unboxing null to
					// PointF throws a NullReferenceException.
					PointF point = (PointF)points[name];
					// Only Y is shifted. Example: a stored Y of 0.6 with lineOffset 12 reads back
					// as 12.6, and X is unchanged.
					point = new PointF(point.X, point.Y + lineOffset);
					return point;
				}
				// Stores the value as given, without removing the offset. With lineOffset 5,
				// writing Y 1 and then reading the same name returns Y 6.
				set { points[name] = value; }
			}
		}
	}
}
