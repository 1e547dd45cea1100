using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using MIROLIX.Common.Types;
namespace App.Printing
{
	internal class RaceCard : PrintElement
	{
		/// <summary>
		/// Measures everything once, in millimetres on a screen Graphics, so that Draw and GetSize
		/// reuse the same heights instead of measuring again.
		/// </summary>
		public RaceCard(Race race)
		{
			this.race = race;
			Graphics graphics = Graphics.FromHwnd(IntPtr.Zero);
			graphics.PageUnit = GraphicsUnit.Millimeter;
			float num = 0f;
			using (Font font = new Font(StringTable.GetString(25530), 4.675f, FontStyle.Regular, GraphicsUnit.Millimeter))
			{
				this.headerSize = graphics.MeasureString(StringTable.GetString(46464), font, (int)RaceCard.CellSize.Width);
				num += this.headerSize.Height;
			}
			using (Font font2 = new Font(StringTable.GetString(25530), 2.822f, FontStyle.Regular, GraphicsUnit.Millimeter))
			{
				if (this.race.Title.Length > 0)
				{
					this.titleSize = graphics.MeasureString(this.race.Title, font2, 176);
					// Padding is half a line of the small font, added above and below the title,
					// so the title block is one line taller than its text.
					this.titlePadding = 0.5f * graphics.MeasureString(StringTable.GetString(46496), font2).Height;
					this.titleSize.Height += 2f * this.titlePadding;
					num += this.titleSize.Height;
				}
				IEnumerator enumerator = race.Horses.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						Horse horse = (Horse)enumerator.Current;
						// Horses with empty remarks get no row and add no height.
						if (horse.Remarks.Length > 0)
						{
							RaceCard.HorseEntry entry = new RaceCard.HorseEntry(horse, graphics, font2);
							this.entries.Add(entry);
							num += entry.Size.Height;
						}
					}
				}
				finally
				{
					IDisposable disposable = enumerator as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
			}
			this.size = new SizeF(RaceCard.CellSize.Width, num);
			graphics.Dispose();
		}

		public bool FitsOnOnePage
		{
			get
			{
				// The cached height already includes the header, so this is true only when no
				// title and no horse with remarks were measured.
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
			// Zoom is suspended so millimetre sizes measured in the constructor match what is
			// drawn; it is resumed at the end.
			e.SuspendPrintZoom();
			// Centres the box on the page width by taking half the page width and subtracting half
			// the box width.
			RectangleF bounds = new RectangleF(PrintPage.ScreenDpi * e.WidthScale / 2f - this.size.Width / 2f, 0f, this.size.Width, this.size.Height);
			Pen pen = new Pen(Color.Black, 0.05f);
			Font font = new Font(StringTable.GetString(25530), 6f, FontStyle.Bold | FontStyle.Underline, GraphicsUnit.Millimeter);
			Font font2 = new Font(StringTable.GetString(25530), 4.675f, FontStyle.Regular, GraphicsUnit.Millimeter);
			Font font3 = new Font(StringTable.GetString(25530), 2.822f, FontStyle.Regular, GraphicsUnit.Millimeter);
			Font font4 = new Font(font3, FontStyle.Bold);
			float num = bounds.Top;
			SizeF sizeF = Size.Empty;
			// The track line is drawn only when the panel body is drawn too, so the header never
			// appears above an empty box.
			if (this.ShowTrackInfo && (this.ShowEntries || !this.FitsOnOnePage))
			{
				using (Font font5 = new Font(StringTable.GetString(25607), 3.75f, FontStyle.Regular, GraphicsUnit.Millimeter))
				{
					e.DrawString(string.Format(StringTable.GetString(46403), this.race.Track.Abbreviation, (DateTime)this.race.Date, this.race.RaceNumber), font5, new PointF(bounds.Left + 2f, bounds.Top + 3.5f));
					string text = string.Format(StringTable.GetString(25671), this.race.RaceDistance.ToString(), this.race.Surface.ToString(), this.race.Kind.ToString());
					sizeF = e.MeasureString(text, font5);
					e.DrawString(text, font5, new PointF(bounds.Right - sizeF.Width, bounds.Top + 3.5f));
					// The 3.5 mm top offset of the track line is added so the side borders start
					// below it.
					sizeF.Height += 3.5f;
					num += sizeF.Height;
				}
			}
			if (this.ShowEntries || !this.FitsOnOnePage)
			{
				e.DrawLine(pen, bounds.Left, num, bounds.Right, num);
				e.FillRectangle(Brushes.Black, new RectangleF(bounds.Location.X, num, bounds.Size.Width, this.headerSize.Height));
				e.ForeColor = Color.White;
				e.DrawString(StringTable.GetString(46464), font2, new PointF(bounds.Left + (bounds.Width - this.headerSize.Width) / 2f, num));
				e.ForeColor = SystemColors.WindowText;
				num += this.headerSize.Height;
				if (this.race.Title.Length > 0 || this.ShowEntries)
				{
					string text2 = this.race.Title;
					// With nothing measured, a fixed message replaces the title and is measured
					// here at draw time, because the constructor never measured it.
					if (this.FitsOnOnePage)
					{
						text2 = StringTable.GetString(46481);
						this.titleSize = e.MeasureString(text2, font3, bounds.Width);
					}
					e.DrawString(text2, font3, new RectangleF(bounds.Left, num + this.titlePadding, this.titleSize.Width, 0f));
					num += this.titleSize.Height;
					e.DrawLine(pen, bounds.Left, num, bounds.Right, num);
				}
				float num2 = num;
				bool flag = true;
				foreach (RaceCard.HorseEntry entry in this.entries)
				{
					if (flag)
					{
						using (SolidBrush solidBrush = new SolidBrush(Color.FromArgb(192, 192, 192)))
						{
							// Shading starts one pen width below the row's top line and stops at
							// the next line, so it does not cover either rule.
							e.FillRectangle(solidBrush, new RectangleF(bounds.Left, num + pen.Width, bounds.Size.Width, entry.Size.Height - pen.Width));
						}
					}
					e.DrawString(entry.DisplayName, font4, new PointF(bounds.Left, num + entry.Padding));
					SizeF drawnSize = e.DrawString(entry.HorseName, font3, new RectangleF(new PointF(bounds.Right - RaceCard.RightColumnOffset, num + entry.Padding), entry.Size));
					num += entry.Size.Height;
					e.DrawLine(pen, bounds.Left, num, bounds.Right, num);
					// Alternates shading, starting with the first row shaded.
					flag = !flag;
				}
				e.DrawLine(pen, bounds.Right - RaceCard.RightColumnOffset, num2, bounds.Right - RaceCard.RightColumnOffset, num);
				// The side borders start below the track line; with no track line the offset is
				// zero and they start at the box top.
				e.DrawLine(pen, bounds.Left, sizeF.Height + bounds.Top, bounds.Left, num);
				e.DrawLine(pen, bounds.Right, sizeF.Height + bounds.Top, bounds.Right, num);
			}
			pen.Dispose();
			font.Dispose();
			font2.Dispose();
			font4.Dispose();
			font3.Dispose();
			e.ResumePrintZoom();
		}

		public override SizeF GetSize(PrintElement.TextMeasurer e)
		{
			e.FixedSize = true;
			SizeF sizeF = new SizeF(176f, this.size.Height);
			if (this.ShowTrackInfo)
			{
				SizeF empty = SizeF.Empty;
				using (Font font = new Font(StringTable.GetString(25607), 3.75f, FontStyle.Regular, GraphicsUnit.Millimeter))
				{
					string text = string.Format(StringTable.GetString(25671), this.race.RaceDistance.ToString(), this.race.Surface.ToString(), this.race.Kind.ToString());
					empty = e.MeasureString(text, font);
				}
				sizeF.Height += empty.Height;
			}
			if (this.ShowEntries && this.FitsOnOnePage)
			{
				Font font2 = new Font(StringTable.GetString(25530), 2.822f, FontStyle.Regular, GraphicsUnit.Millimeter);
				SizeF sizeF2 = e.MeasureString(StringTable.GetString(46481), font2);
				sizeF.Height += sizeF2.Height;
				font2.Dispose();
			}
			return sizeF;
		}

		private Race race;

		private SizeF size = SizeF.Empty;

		private SizeF headerSize = SizeF.Empty;

		private SizeF titleSize = SizeF.Empty;

		private List<RaceCard.HorseEntry> entries = new List<RaceCard.HorseEntry>();

		internal static SizeF CellSize = new SizeF(189f, 0f);

		private float titlePadding;

		private bool showTrackInfo;

		private bool showEntries;

		internal static float RightColumnOffset = 125f;

		private class HorseEntry
		{
			public HorseEntry(Horse horse, Graphics graphics, Font font)
			{
				this.horse = horse;
				// Remarks wrap at the right column's width, which is also how far the remarks
				// column starts from the box's right edge.
				this.size = graphics.MeasureString(this.horse.Remarks, font, (int)RaceCard.RightColumnOffset);
				// Each row gets 0.35 of a line of padding above and below the remarks; Draw
				// offsets text by this amount.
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

			public string HorseName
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
