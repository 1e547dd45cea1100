using System;
using System.Drawing;

namespace App.Printing {
	/// <summary>
	/// Report template element abstract base class.
	/// </summary>
	public abstract class PrintElement {
		public abstract SizeF GetSize(TextMeasurer e);

		public abstract void Draw(PrintContext e);

		/// <summary>
		/// The default ignores rcBounds and draws through the single-argument Draw, so subclasses
		/// that need the bounds must override this overload.
		/// </summary>
		public virtual void Draw(PrintContext e, RectangleF rcBounds) { 
			Draw(e); 
		}

		/// <summary>
		/// Elements start visible; the property is virtual so subclasses can compute visibility
		/// instead of using this field.
		/// </summary>
		private Boolean m_visible = true;
		public virtual Boolean Visible { get { return m_visible; } set { m_visible = value; } }


		// nested class TextMeasurer
		public class TextMeasurer {
			public TextMeasurer(Single availableWidth, PrintZoom printZoom) {
				m_availableWidth = availableWidth;
				m_printZoom = printZoom;
			}
			
			/// <summary>
			/// Built with an available width equal to PrintPage.ScreenDpi, so its WidthScale is
			/// exactly 1.
			/// </summary>
			public static TextMeasurer Default = new TextMeasurer(PrintPage.ScreenDpi, PrintZoom.Normal);

			private PrintZoom m_printZoom = PrintZoom.Normal;
			public PrintZoom PrintZoom { get { return m_printZoom; } }

			public Boolean FixedSize { get { return m_fixedSize; } set { m_fixedSize = value; } }
			private Boolean m_fixedSize = false;

			/// <summary>
			/// Ratio of the available width to the screen DPI: an available width of twice
			/// ScreenDpi gives 2.
			/// </summary>
			public Single WidthScale { get { return m_availableWidth / PrintPage.ScreenDpi; } }

			private Single m_availableWidth = PrintPage.ScreenDpi;

#region Text Measurements
			/// <summary>
			/// Termporarily sets the Graphics.PageUnit to Millimeter and returns the 
			/// size for the specified text using the specified Font.
			/// </summary>
			public SizeF MeasureString(String text, Font font) {
				SizeF measure = SizeF.Empty;
				// A Graphics for the desktop window is used only for measuring and is disposed by
				// the using block, so the result is in millimeters whatever the caller's device
				// is.
				using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) {
					g.PageUnit = GraphicsUnit.Millimeter;
					measure = g.MeasureString(text, font);
				} return measure;
			}

			/// <summary>
			/// Termporarily sets the Graphics.PageUnit to Millimeter and returns the 
			/// size for the specified text using the specified Font.
			/// </summary>
			public SizeF MeasureString(String text, Font font, RectangleF rect) {
				SizeF measure = SizeF.Empty;
				using (Graphics g = Graphics.FromHwnd(IntPtr.Zero)) {
					g.PageUnit = GraphicsUnit.Millimeter;

					// The layout width loses the extra zoomed left offset and is then divided by
					// the zoom factor. With factor 2, Left 10 and Width 100: dx = 10 and width =
					// (100 - 10) / 2 = 45. PrintContext.DrawString with a rectangle uses the same
					// arithmetic, so measured and drawn sizes match.
					Single dx = (PrintZoom.ToFloat(PrintZoom) - 1f) * rect.Left;
					RectangleF rectScaled = new RectangleF(
						rect.Left, rect.Top, (rect.Width - dx) / PrintZoom.ToFloat(PrintZoom), rect.Height);

					measure = g.MeasureString(text, font, rectScaled.Size);
				} return measure;
			}
#endregion
		}



		// nested class PrintContext
		public class PrintContext : IDisposable {
			/// <summary>
			/// Colon and Decimal place the text so that its delimiter character ends at the given
			/// X.
			/// </summary>
			public enum TextAlignment { Left, Center, Right, Colon, Decimal }
			public enum PageAlignment { TopLeft, TopRight, BottomLeft, BottomRight }

			// Member data:
			protected System.Drawing.Graphics graphics;
			protected TextAlignment lastTextAlignment;

			// Member data for coordinate measurements:
			protected PointF writeLocation = PointF.Empty;
			/// <summary>
			/// Right serves as the page's right edge when mirroring TopRight coordinates;
			/// SetPageOrigin replaces it.
			/// </summary>
			protected RectangleF pageOrigin = RectangleF.FromLTRB(0, 0, PrintPage.ScreenDpi, 0);	// Origin is top-right of page
			/// <summary>
			/// Added to Y by the five-argument DrawString; the two-argument DrawString subtracts it
			/// first, so on that path it cancels out.
			/// </summary>
			protected Single lineOffset;

			// Member data for maintaining object resource lifetime and clean-up:
			protected SolidBrush foreBrush = SystemBrushes.WindowText as SolidBrush;
			protected SolidBrush backBrush = SystemBrushes.Window as SolidBrush;
			protected Boolean hasFocus;
			private Boolean m_isDisposed = false;
			private Boolean m_textBrushIsMine = false;
			private Boolean m_backBrushIsMine = false;
			protected Boolean isPrintZoomSuspended = false;

			// Constructor:
			public PrintContext(Graphics g, Boolean hasFocus) {
				graphics = g;
				lineOffset = 0;
				this.hasFocus = hasFocus;
			}

			// Base class virtual properties:
			public virtual PrintZoom PrintZoom { get { return PrintZoom.Normal; } }
			public virtual Single WidthScale { get { return 1; } }

			// Internal properties:
			internal Boolean HasFocus { get { return hasFocus; } }


			// Public object properties:
			public Color ForeColor {
				get { return foreBrush.Color; }
				set {
					// A brush is replaced only when the color changes. The old one is disposed
					// only if this object created it, so system brushes are left alone.
					if (value != foreBrush.Color) {
						if (m_textBrushIsMine)
							foreBrush.Dispose();
						m_textBrushIsMine = true;
						foreBrush = new SolidBrush(value);
					}
				}
			}

			public Color BackColor {
				get { return backBrush.Color; }
				set {
					if (value != backBrush.Color) {
						if (m_backBrushIsMine)
							backBrush.Dispose();
						m_backBrushIsMine = true;
						backBrush = new SolidBrush(value);
					}
				}
			}

			// Public object method(s):
			public PointF NextWriteLocation {
				get { return writeLocation; }
				set { writeLocation = value; }
			}
			
			// Public object methods:
			public void IncrementPosition(Single dx, Single dy) {
				writeLocation.X += dx;
				writeLocation.Y += dy;
			}

			// DrawString Methods:
			public void DrawString(String text, Font f) {
				PointF pt = NextWriteLocation;
				pt.Y -= lineOffset;
				DrawString(text, f, pt);
			}

			public void DrawString(String text, Font f, PointF pt) {
				DrawString(text, f, pt, TextAlignment.Left, PageAlignment.TopLeft);
			}

			public void DrawString(String text, Font f, PointF pt, TextAlignment a) {
				DrawString(text, f, pt, a, PageAlignment.TopLeft);
			}

			/// <summary>
			/// Draws at a point and advances NextWriteLocation for Left and Right alignment;
			/// Center, Colon and Decimal leave it unchanged.
			/// </summary>
			public void DrawString(String text, Font f, PointF pt, TextAlignment a, PageAlignment pageAlign) {
				PointF ptWrite = pt;
				ptWrite.Y += lineOffset;

				if (pageAlign == PageAlignment.TopRight) {
					// WidthScale cancels out, leaving pageOrigin.Right / zoom - pt.X. With Right
					// 200, zoom factor 2 and X 30, the text starts at 70.
					pt.X = ptWrite.X = (pageOrigin.Right * WidthScale - pt.X * PrintZoom.ToFloat(PrintZoom) * WidthScale) / (PrintZoom.ToFloat(PrintZoom) * WidthScale);
				}


				
				SizeF measure = graphics.MeasureString(text, f);
				// 0.75 is pulled back from the measured width when the next write position is set,
				// but not for empty text.
				Single measureCorrectionFix = (text.Length == 0) ? 0f : 0.75f;

				switch (a) {
				case TextAlignment.Left:
					writeLocation = new PointF(ptWrite.X + measure.Width - measureCorrectionFix, ptWrite.Y);
					break;
				case TextAlignment.Center:
					ptWrite.X = pt.X - 0.5F * measure.Width;
					break;
				case TextAlignment.Right:
					ptWrite.X = pt.X - measure.Width;
					writeLocation = new PointF(ptWrite.X + measureCorrectionFix, ptWrite.Y);
					break;
				case TextAlignment.Colon:
					// measure up to the delimiting character plus one character
					measure = graphics.MeasureString(text.Substring(0, text.IndexOf(StringTable.GetString(53886)) + 1), f);
					ptWrite.X = pt.X - measure.Width;
					break;
				case TextAlignment.Decimal:
					// measure up to the delimiting character plus one character
					measure = graphics.MeasureString(text.Substring(0, text.IndexOf(StringTable.GetString(66)) + 1), f);
					ptWrite.X = pt.X - measure.Width;
					break;
				}
				graphics.DrawString(text, f, foreBrush, ptWrite);
				lastTextAlignment = a;
			}

			public SizeF DrawString(String text, Font f, RectangleF rect) {
				return DrawString(text, f, rect, PageAlignment.TopLeft);
			}

			/// <summary>
			/// Draws text wrapped inside a rectangle and returns the size measured for the adjusted
			/// rectangle, not the rectangle that was passed in.
			/// </summary>
			public SizeF DrawString(String text, Font f, RectangleF rect, PageAlignment pageAlign) {
				RectangleF rcWrite = rect;
				if (pageAlign == PageAlignment.TopRight) {
					// Mirror left to look like right
					Single rectWidthMirrored = pageOrigin.Right - rect.Left + rect.Width;
					// This simplifies to rect.Left - rect.Width, which feeds the zoom correction.
					// The drawn left edge is rect.Left divided by the zoom factor.
					Single rectLeftMirrored = pageOrigin.Right - rectWidthMirrored;
					Single dx = ((PrintZoom.ToFloat(PrintZoom) - 1f) * rectLeftMirrored);
					rcWrite = new RectangleF(rect.Left / PrintZoom.ToFloat(PrintZoom), rect.Top, (rect.Width - dx) / PrintZoom.ToFloat(PrintZoom), rect.Height);
				} else {
					// Scale left and width to compensate for print zoom
					Single dx = ((PrintZoom.ToFloat(PrintZoom) - 1f) * rect.Left);
					rcWrite = new RectangleF(rect.Left, rect.Top, (rect.Width - dx) / PrintZoom.ToFloat(PrintZoom), rect.Height);
				}

				// write to the measured rectangle area:
				SizeF measure = graphics.MeasureString(text, f, rcWrite.Size);
				graphics.DrawString(text, f, foreBrush, rcWrite);
				return measure;
			}

			public void DrawLine(Pen pen, Single x1, Single y1, Single x2, Single y2) {
				DrawLine(pen, x1, y1, x2, y2, PageAlignment.TopLeft);
			}

			public void DrawLine(Pen pen, Single x1, Single y1, Single x2, Single y2, PageAlignment pageAlign) {
				Single lineXl = x1;
				Single lineXr = x2;

				if (pageAlign == PageAlignment.TopRight) {
					// This reduces to R/zoom - x1, and lineXr to R/zoom - x2, so the line is
					// mirrored about pageOrigin.Right / zoom. With R 200, zoom 1, x1 10 and x2 50,
					// it runs from 190 to 150.
					lineXl = (pageOrigin.Right * WidthScale - x2 * WidthScale * PrintZoom.ToFloat(PrintZoom) - (x1 - x2) * WidthScale * PrintZoom.ToFloat(PrintZoom)) / (WidthScale * PrintZoom.ToFloat(PrintZoom));
					lineXr = lineXl + (x1 - x2);
				}

				graphics.DrawLine(pen, lineXl, y1, lineXr, y2);
			}

			public void DrawRectangle(Pen pen, RectangleF rect) {
				DrawRectangle(pen, rect, PageAlignment.TopLeft);
			}

			public void DrawRectangle(Pen pen, RectangleF rect, PageAlignment pageAlign) {
				RectangleF rcWrite = rect;
				if (pageAlign == PageAlignment.TopRight) {
					// (pageOrigin.Right - x2 - (x1-x2)) / PrintZoom
					Single xpos = (pageOrigin.Right * WidthScale - (rect.Left - rect.Width) * WidthScale * PrintZoom.ToFloat(PrintZoom) - rect.Width * WidthScale * PrintZoom.ToFloat(PrintZoom)) / (WidthScale * PrintZoom.ToFloat(PrintZoom));
					rcWrite = new RectangleF(xpos, rect.Top, rect.Width, rect.Height);
				}

				graphics.DrawRectangle(pen, rcWrite.Left, rcWrite.Top, rcWrite.Width, rcWrite.Height);
			}

			public void FillRectangle(System.Drawing.Brush brush, RectangleF rect) {
				FillRectangle(brush, rect, PageAlignment.TopLeft);
			}

			public void FillRectangle(System.Drawing.Brush brush, RectangleF rect, PageAlignment pageAlign) {
				RectangleF rcWrite = rect;
				if (pageAlign == PageAlignment.TopRight) {
					// (pageOrigin.Right - x2 - (x1-x2)) / PrintZoom
					Single xpos = (pageOrigin.Right * WidthScale - (rect.Left - rect.Width) * WidthScale * PrintZoom.ToFloat(PrintZoom) - rect.Width * WidthScale * PrintZoom.ToFloat(PrintZoom)) / (WidthScale * PrintZoom.ToFloat(PrintZoom));
					rcWrite = new RectangleF(xpos, rect.Top, rect.Width, rect.Height);
				}

				graphics.FillRectangle(brush, rcWrite);
			}

			public void DrawImage(System.Drawing.Image img, PointF pt) {
				graphics.DrawImage(img, pt);
			}

			// Measurment method(s)
			public SizeF MeasureString(String text, Font font) {
				// Single.MaxValue as the width means the text does not wrap at any practical
				// width.
				return MeasureString(text, font, Single.MaxValue);
			}

			public SizeF MeasureString(String text, Font font, Single maxWidth) {
				return graphics.MeasureString(text, font, new SizeF(maxWidth, 0));
			}

			// Utility method(s):
			public void SuspendPrintZoom() {
				// The transform is scaled by the inverse of zoom times WidthScale, using the real
				// zoom before the flag is set. A second call does nothing, so calls do not nest
				// and one Resume undoes any number of Suspends.
				if (!isPrintZoomSuspended) {
					System.Drawing.Drawing2D.Matrix tm = graphics.Transform;
					tm.Scale(1f / (PrintZoom.ToFloat(PrintZoom) * WidthScale), 1f / (PrintZoom.ToFloat(PrintZoom) * WidthScale));
					graphics.Transform = tm;
					isPrintZoomSuspended = true;
				}
			}
			
			public void ResumePrintZoom() {
				if (isPrintZoomSuspended) {
					// The flag is cleared before the factor is read, because ScaledPrintContext
					// reports Normal zoom while suspended and that would make this rescale use the
					// wrong factor.
					isPrintZoomSuspended = false;
					System.Drawing.Drawing2D.Matrix tm = graphics.Transform;
					tm.Scale(PrintZoom.ToFloat(PrintZoom) * WidthScale, PrintZoom.ToFloat(PrintZoom) * WidthScale);
					graphics.Transform = tm;
				}
			}

			// IDisposable default impl. method:
			public void Dispose() {
				// Only brushes created by this object are disposed. The Graphics is dereferenced
				// but not disposed, so whoever supplied it keeps ownership of it.
				if (!m_isDisposed) {
					// Release any resources the object maintains
					if (m_textBrushIsMine)
						foreBrush.Dispose();
					if (m_backBrushIsMine)
						backBrush.Dispose();

					// Remove references to other objects
					graphics = null;
					foreBrush = null;
					backBrush = null;

					// Suppress inf. Finalizer call and raise dispose flag
					System.GC.SuppressFinalize(this);
					m_isDisposed = true;
				}
			}

			internal void SetPageOrigin(PageAlignment alignment, PointF pt) {
				// Only TopRight is stored: X becomes the right edge and Y the top. Other
				// alignments leave the origin unchanged.
				if (alignment == PageAlignment.TopRight) {
					pageOrigin = new RectangleF(0, pt.Y, pt.X, 0);
				}
			}

			internal PointF GetPageOrigin(PageAlignment alignment) {
				PointF pt = PointF.Empty;
				// For any alignment other than TopRight this returns PointF.Empty.
				if (alignment == PageAlignment.TopRight) {
					pt = new PointF(pageOrigin.Right, pageOrigin.Top);
				} return pt;
			}

			internal void TranslateTransform(Single dx, Single dy) {
				graphics.TranslateTransform(dx, dy);
			}
		}



		// nested class ScaledPrintContext
		public class ScaledPrintContext : PrintContext {
			/// <summary>
			/// These hold the zoom and width, which the overridden properties expose in place of
			/// the base class's fixed Normal and 1.
			/// </summary>
			private PrintZoom m_printZoom = PrintZoom.Normal;
			private Single m_availableWidth = PrintPage.ScreenDpi;

			// Constructor:
			public ScaledPrintContext(Graphics g, float availableWidth, PrintZoom printZoom)
				: base(g, false) {
				m_availableWidth = availableWidth;
				m_printZoom = printZoom;
			}

			// Base class virtual properties:
			public override PrintZoom PrintZoom {
				get {
					// While zoom is suspended, Normal is reported so that DrawString and the
					// drawing methods map coordinates as if unzoomed.
					if (isPrintZoomSuspended) {
						return PrintZoom.Normal;
					} else {
						return m_printZoom;
					}
				}
			}

			/// <summary>
			/// Same ratio as TextMeasurer.WidthScale, so measuring and drawing share the same scale
			/// for a given available width.
			/// </summary>
			public override Single WidthScale { get { return m_availableWidth / PrintPage.ScreenDpi; } }
		}

	}
}
