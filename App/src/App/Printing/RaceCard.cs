/*
 * Lays out and prints a race card: a black header band, an optional race title row and one row per
 * horse that has remarks. The constructor measures every piece once, in millimetres, on a screen
 * graphics context, and stores the sizes. Draw then places the rows from those stored sizes.
 * GetSize reports a fixed-width size to the print layout. ShowTrackInfo and ShowEntries decide
 * which parts appear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using MIROLIX.Common.Types;
namespace App.Printing
{
	internal class RaceCard : PrintElement
	{
		public RaceCard(Race race)
		{
			this.race = race;
			// A window-less graphics context is used only for measuring text. It is disposed at
			// the end of the constructor.
			Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
			graphics.PageUnit = GraphicsUnit.Millimeter;
			float height = 0f;
			using (Font headerFont = new Font(StringTable.GetString(25530), 4.675f, FontStyle.Regular, GraphicsUnit.Millimeter))
			{
				this.headerSize = graphics.MeasureString(StringTable.GetString(46464), headerFont, (int)CellSize.Width);
				height += this.headerSize.Height;
			}
			using (Font smallFont = new Font(StringTable.GetString(25530), 2.822f, FontStyle.Regular, GraphicsUnit.Millimeter))
			{
				// The title row, with its padding, is added only when the race has a title. For
				// example, a 4 mm line height gives 2 mm of padding on each side, so the row grows
				// by 4 mm.
				if (this.race.Title.Length > 0)
				{
					this.titleSize = graphics.MeasureString(this.race.Title, smallFont, 176);
					this.titlePadding = 0.5f * graphics.MeasureString(StringTable.GetString(46496), smallFont).Height;
					this.titleSize.Height += 2f * this.titlePadding;
					height += this.titleSize.Height;
				}
				foreach (Horse horse in race.Horses)
				{
					// Only horses with non-empty remarks get a row. Others add no height and are
					// not printed.
					if (horse.Remarks.Length > 0)
					{
						HorseEntry entry = new HorseEntry(horse, graphics, smallFont);
						this.entries.Add(entry);
						height += entry.Size.Height;
					}
				}
			}
			this.size = new SizeF(CellSize.Width, height);
			graphics.Dispose();
		}

		public bool FitsOnOnePage
		{
			get
			{
				// True only when the measured height does not exceed the header, which happens
				// when the constructor added no title or entry rows.
				return this.size.Height <= this.headerSize.Height;
			}
		}

		public bool ShowTrackInfo
		{
			get
			{
				return this.showTrackInfo;
			}
			set
			{
				this.showTrackInfo = value;
			}
		}

		public bool ShowEntries
		{
			get
			{
				return this.showEntries;
			}
			set
			{
				this.showEntries = value;
			}
		}

		public override void Draw(PrintElement.PrintContext e)
		{
			e.SuspendPrintZoom();
			// The card is centred horizontally on half the scaled screen width, minus half its own
			// width, and starts at the top.
			RectangleF bounds = new RectangleF(PrintPage.ScreenDpi * e.WidthScale / 2f - this.size.Width / 2f, 0f, this.size.Width, this.size.Height);
			Pen pen = new Pen(Color.Black, 0.05f);
			Font headerFont = new Font(StringTable.GetString(25530), 4.675f, FontStyle.Regular, GraphicsUnit.Millimeter);
			Font textFont = new Font(StringTable.GetString(25530), 2.822f, FontStyle.Regular, GraphicsUnit.Millimeter);
			Font boldTextFont = new Font(textFont, FontStyle.Bold);
			float y = bounds.Top;
			SizeF trackInfoSize = Size.Empty;
			// The track line prints only if the card body itself is printed, using the same
			// condition as the block below.
			if (this.ShowTrackInfo && (this.ShowEntries || !this.FitsOnOnePage))
			{
				using (Font trackFont = new Font(StringTable.GetString(25607), 3.75f, FontStyle.Regular, GraphicsUnit.Millimeter))
				{
					e.DrawString(string.Format(StringTable.GetString(46403), this.race.Track.Abbreviation, (DateTime)this.race.Date, this.race.RaceNumber), trackFont, new PointF(bounds.Left + 2f, bounds.Top + 3.5f));
					string trackInfo = string.Format(StringTable.GetString(25671), this.race.RaceDistance.ToString(), this.race.Surface.ToString(), this.race.Kind.ToString());
					trackInfoSize = e.MeasureString(trackInfo, trackFont);
					e.DrawString(trackInfo, trackFont, new PointF(bounds.Right - trackInfoSize.Width, bounds.Top + 3.5f));
					// Raising the height by the 3.5 mm text offset makes the body, and the side
					// borders drawn later, start below the track line.
					trackInfoSize.Height += 3.5f;
					y += trackInfoSize.Height;
				}
			}
			if (this.ShowEntries || !this.FitsOnOnePage)
			{
				e.DrawLine(pen, bounds.Left, y, bounds.Right, y);
				e.FillRectangle(Brushes.Black, new RectangleF(bounds.Location.X, y, bounds.Size.Width, this.headerSize.Height));
				// The header text is drawn white on the black band, then the colour is set back so
				// later text is dark.
				e.ForeColor = Color.White;
				e.DrawString(StringTable.GetString(46464), headerFont, new PointF(bounds.Left + (bounds.Width - this.headerSize.Width) / 2f, y));
				e.ForeColor = SystemColors.WindowText;
				y += this.headerSize.Height;
				if (this.race.Title.Length > 0 || this.ShowEntries)
				{
					string title = this.race.Title;
					// On a card with no rows, the title is replaced by a fixed message. The
					// message is re-measured across the full width, and the result overwrites the
					// stored title size.
					if (this.FitsOnOnePage)
					{
						title = StringTable.GetString(46481);
						this.titleSize = e.MeasureString(title, textFont, bounds.Width);
					}
					e.DrawString(title, textFont, new RectangleF(bounds.Left, y + this.titlePadding, this.titleSize.Width, 0f));
					y += this.titleSize.Height;
					e.DrawLine(pen, bounds.Left, y, bounds.Right, y);
				}
				float entriesTop = y;
				// Rows alternate grey and plain, starting with grey.
				bool shaded = true;
				foreach (HorseEntry entry in this.entries)
				{
					if (shaded)
					{
						using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb(192, 192, 192)))
						{
							// The fill is inset by one pen width, so it does not cover the
							// separator line above it.
							e.FillRectangle(solidBrush, new RectangleF(bounds.Left, y + pen.Width, bounds.Size.Width, entry.Size.Height - pen.Width));
						}
					}
					e.DrawString(entry.DisplayName, boldTextFont, new PointF(bounds.Left, y + entry.Padding));
					e.DrawString(entry.Remarks, textFont, new RectangleF(new PointF(bounds.Right - RightColumnOffset, y + entry.Padding), entry.Size));
					y += entry.Size.Height;
					e.DrawLine(pen, bounds.Left, y, bounds.Right, y);
					shaded = !shaded;
				}
				// The column divider runs only down the entry rows. The side borders start below
				// the track line, or at the top when trackInfoSize stayed empty.
				e.DrawLine(pen, bounds.Right - RightColumnOffset, entriesTop, bounds.Right - RightColumnOffset, y);
				e.DrawLine(pen, bounds.Left, trackInfoSize.Height + bounds.Top, bounds.Left, y);
				e.DrawLine(pen, bounds.Right, trackInfoSize.Height + bounds.Top, bounds.Right, y);
			}
			pen.Dispose();
			headerFont.Dispose();
			boldTextFont.Dispose();
			textFont.Dispose();
			e.ResumePrintZoom();
		}

		public override SizeF GetSize(PrintElement.TextMeasurer e)
		{
			// The width is fixed. The height is the constructor's measured height, plus the track
			// line when shown, plus one message line when ShowEntries is set and the card has no
			// rows.
			e.FixedSize = true;
			SizeF cardSize = new SizeF(176f, this.size.Height);
			if (this.ShowTrackInfo)
			{
				SizeF trackInfoSize = SizeF.Empty;
				using (Font font = new Font(StringTable.GetString(25607), 3.75f, FontStyle.Regular, GraphicsUnit.Millimeter))
				{
					string trackInfo = string.Format(StringTable.GetString(25671), this.race.RaceDistance.ToString(), this.race.Surface.ToString(), this.race.Kind.ToString());
					trackInfoSize = e.MeasureString(trackInfo, font);
				}
				cardSize.Height += trackInfoSize.Height;
			}
			if (this.ShowEntries && this.FitsOnOnePage)
			{
				Font textFont = new Font(StringTable.GetString(25530), 2.822f, FontStyle.Regular, GraphicsUnit.Millimeter);
				SizeF messageSize = e.MeasureString(StringTable.GetString(46481), textFont);
				cardSize.Height += messageSize.Height;
				textFont.Dispose();
			}
			return cardSize;
		}

		private Race race;

		private SizeF size = SizeF.Empty;

		private SizeF headerSize = SizeF.Empty;

		private SizeF titleSize = SizeF.Empty;

		private List<HorseEntry> entries = new List<HorseEntry>();

		internal static SizeF CellSize = new SizeF(189f, 0f);

		private float titlePadding;

		private bool showTrackInfo;

		private bool showEntries;

		internal static float RightColumnOffset = 125f;

		private class HorseEntry
		{
			/// <summary>
			/// Remarks are measured wrapped to RightColumnOffset. Padding is 0.35 of a one-line
			/// height on each side, so a 4 mm line adds 2.8 mm to the row.
			/// </summary>
			public HorseEntry(Horse horse, Graphics graphics, Font font)
			{
				this.horse = horse;
				this.size = graphics.MeasureString(this.horse.Remarks, font, (int)RightColumnOffset);
				this.padding = graphics.MeasureString(StringTable.GetString(46496), font).Height * 0.35f;
				this.size.Height += 2f * this.padding;
			}

			public string DisplayName
			{
				get
				{
					return string.Format(StringTable.GetString(36293), this.horse.ProgramNumber, this.horse.Name);
				}
			}

			public string Remarks
			{
				get
				{
					return this.horse.Remarks;
				}
			}

			public SizeF Size
			{
				get
				{
					return this.size;
				}
			}

			public float Padding
			{
				get
				{
					return this.padding;
				}
			}

			private Horse horse;

			private SizeF size = SizeF.Empty;

			private float padding;
		}
	}
}
