using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace App.Printing {
	#region PrintPage
	class PrintPage {
		#region Fields
		PrintPageLayout layout;
		RectangleF pageArea = RectangleF.Empty;
		RectangleF availableArea = RectangleF.Empty;
		PrintElement header = null;
		PrintElement footer = null;
		PageSettings pageSettings;
		PrintZoom printZoom = PrintZoom.Normal;
		#endregion
		public PrintPage(PageSettings pageSettingsParam, PrintZoom printZoomParam) {
			layout = new PrintPageLayout(pageSettingsParam, printZoomParam);
			this.pageSettings = pageSettingsParam;
			this.printZoom = printZoomParam;
			// Set the printable area of the page. Note that the values are rotated for 
			// landscape and that the margin variables at this time still store the 
			// margins relative to portrait orientation
			float left = pageSettings.Landscape ? pageSettings.PrintableArea.Top : pageSettings.PrintableArea.Left;
			// In landscape, the portrait Left and Top (and Width and Height) of PrintableArea are
			// swapped to get the rotated area.
			float top = pageSettings.Landscape ? pageSettings.PrintableArea.Left : pageSettings.PrintableArea.Top;
			float width = pageSettings.Landscape ? pageSettings.PrintableArea.Height : pageSettings.PrintableArea.Width;
			float height = pageSettings.Landscape ? pageSettings.PrintableArea.Width : pageSettings.PrintableArea.Height;
			// Calculate the page's usable area in milimeters
			pageArea = new RectangleF(
				left * PrintJob.MillimetersPerInch / 100f, 
				top * PrintJob.MillimetersPerInch / 100f, 
				width * PrintJob.MillimetersPerInch / 100f, 
				height * PrintJob.MillimetersPerInch / 100f);
			// Available space starts as the whole printable area; Header and Footer setters then
			// take their height out of it.
			availableArea = pageArea;
		}
		#region Public
		// Base resolution the layout is measured at
		public static float ScreenDpi = 203f;
		/// <summary>
		/// return the current available space on the page
		/// </summary>
		public SizeF RemainingSize {
			get { return availableArea.Size; }
		}
		/// <summary>
		/// Spacing factor between the items
		/// </summary>
		public float VerticalSpacing {
			get {
				return layout.VerticalSpacing;
			}
			set {
				layout.VerticalSpacing = value;
			}
		}
		/// <summary>
		/// Header of the page
		/// </summary>
		public PrintElement Header {
			set {
				PrintElement toRemove = header;
				header = value;
				// The old element's height is given back before the new one's is taken, so
				// replacing the header does not take its space twice. Assigning null only gives
				// the space back.
				UpdateAvailableSpace(toRemove, header);
			}
			get {
				return header;
			}
		}
		/// <summary>
		/// Footer of the page
		/// </summary>
		public PrintElement Footer {
			set {
				PrintElement toRemove = footer;
				footer = value;
				UpdateAvailableSpace(toRemove, footer);
			}
			get {
				return footer;
			}
		}
		/// <summary>
		/// Get the scaled size of the items in the list
		/// </summary>
		public SizeF ItemsSize {
			get {
				// Width and height are both scaled by availableArea.Width / ScreenDpi, so items
				// are measured relative to the page width and not to their own width.
				SizeF headersInMm = layout.GetSize(new PrintElement.TextMeasurer(availableArea.Width, printZoom));
				// With zoom 1 and a 203 mm wide area, the factor is 203 / 203 = 1, so sizes stay
				// as measured.
				headersInMm.Width = headersInMm.Width * (PrintZoom.ToFloat(printZoom) * (availableArea.Width / ScreenDpi));
				headersInMm.Height = headersInMm.Height * (PrintZoom.ToFloat(printZoom) * (availableArea.Width / ScreenDpi));
				return headersInMm;
			}
		}
		#endregion
		#region Private
		// Gives back the space of the removed element and takes the space of the added one.
		void UpdateAvailableSpace(PrintElement removed, PrintElement added) {
			float newHeight = availableArea.Height;

			PrintElement.TextMeasurer conditions = new PrintElement.TextMeasurer(availableArea.Width, printZoom);
			if (removed != null) {
				newHeight += removed.GetSize(conditions).Height;
			}
			if (added != null) {
				newHeight -= added.GetSize(conditions).Height;
			}

			availableArea = new RectangleF(
				availableArea.Left,
				availableArea.Top,
				availableArea.Width,
				newHeight
			);
		}
		#endregion
		#region Methods
		/// <summary>
		/// Add an item to the list that will be printed
		/// </summary>
		/// <param name="item">item to print</param>
		public void AddPrintableItem(PrintElement item) {
			layout.Add(item);
		}
		/// <summary>
		/// Check if an item will fit in the page
		/// </summary>
		/// <param name="item">item to check</param>
		/// <returns>true if it fits</returns>
		public bool ItemFits(PrintElement item) {
			PrintElement.TextMeasurer conditions = new PrintElement.TextMeasurer(availableArea.Width, printZoom);
			
			
			// Measure the size of the item being given			
			SizeF neededSize = item.GetSize(conditions);
			// Correct Measurement since the wideness of the page does not depend on the title length but the events inside
			neededSize.Height = neededSize.Height * (availableArea.Width / PrintPage.ScreenDpi);
			// Elements with a fixed size are not zoomed; only their width scaling is applied.
			if (!(conditions.FixedSize)) {
				neededSize.Height = neededSize.Height * PrintZoom.ToFloat(printZoom);
			}

			// Add spacing as well
			float spacing = layout.VerticalSpacing * PrintZoom.ToFloat(printZoom) * (availableArea.Width / PrintPage.ScreenDpi);

			// Check if it fits in the available space leaving space for the items already added
			return neededSize.Height <= (RemainingSize.Height - spacing - ItemsSize.Height);
		}

		/// <summary>
		/// Print all the items on a page
		/// </summary>
		/// <param name="graphics">graphics object to use to draw</param>
		/// <param name="resolution">print resolution</param>
		public void DrawPage(Graphics graphics, float resolution, PrintZoom zoom) {
			// Create the struct with the content of the margins
			float xOffset = 0;
			float yOffset = 0;			

			// Set the zoom to that of the printer
			Matrix transformMatrix = graphics.Transform;
			// Layout is measured at ScreenDpi, so a 406 dpi printer gives a factor of 2, before
			// the zoom is applied.
			float scaleFactor = resolution / PrintPage.ScreenDpi;
			// Zoom to base resolution
			transformMatrix.Scale(scaleFactor, scaleFactor);
			// Zoom to print resolution
			transformMatrix.Scale(
				PrintZoom.ToFloat(zoom),
				PrintZoom.ToFloat(zoom));
			// The scaled matrix is assigned back, since the Transform getter returns a copy and
			// Scale alone does not change the Graphics.
			graphics.Transform = transformMatrix;

            PrintElement.ScaledPrintContext offsetEntry = new PrintElement.ScaledPrintContext(graphics, resolution, zoom);
			PrintElement.TextMeasurer conditions = new PrintElement.TextMeasurer(resolution, zoom);
			// Draw the footer if there is one
			if (footer != null) {
				SizeF footerSize = footer.GetSize(conditions);
				
				// Move the canvas to the bottom left
				xOffset = -graphics.Transform.OffsetX / (PrintZoom.ToFloat(conditions.PrintZoom) * conditions.WidthScale);
				// Bottom offset for the footer: the page height in millimetres, less the footer
				// height scaled by WidthScale (and by the zoom unless FixedSize), then divided by
				// zoom times WidthScale, because TranslateTransform works in the already scaled
				// space.
				yOffset = (pageArea.Height - footerSize.Height * conditions.WidthScale * (conditions.FixedSize ? 1 : PrintZoom.ToFloat(conditions.PrintZoom))) / (PrintZoom.ToFloat(conditions.PrintZoom) * conditions.WidthScale);
				graphics.TranslateTransform(xOffset, yOffset);

				footer.Draw(offsetEntry);
			}

			// Move the canvas back to the top left margins
			xOffset = -graphics.Transform.OffsetX / (PrintZoom.ToFloat(conditions.PrintZoom) * conditions.WidthScale);
			yOffset = -graphics.Transform.OffsetY / (PrintZoom.ToFloat(conditions.PrintZoom) * conditions.WidthScale);
			graphics.TranslateTransform(xOffset, yOffset);

			if (header != null) {
				header.Draw(offsetEntry);

				// Move the canvas to fit the header
				conditions.FixedSize = false;
				SizeF headerSize = header.GetSize(conditions);
				xOffset = -graphics.Transform.OffsetX / (PrintZoom.ToFloat(conditions.PrintZoom) * conditions.WidthScale);
				// Moves down by the scaled header height and cancels the current vertical offset,
				// so the items start right under the header.
				yOffset = (headerSize.Height * conditions.WidthScale * (conditions.FixedSize ? 1 : PrintZoom.ToFloat(conditions.PrintZoom)) - graphics.Transform.OffsetY) / (PrintZoom.ToFloat(conditions.PrintZoom) * conditions.WidthScale);
				graphics.TranslateTransform(xOffset, yOffset);
			}

			layout.Draw(offsetEntry);
		}
		#endregion
	} 
	#endregion

	class PrintPageCollection : IEnumerable<PrintPage> {
        List<PrintPage> pages = new List<PrintPage>();

		public PrintPageCollection() {}
		public void AddPage(PrintPage page) {
			pages.Add(page);
		}
		public void AddPages(PrintPage[] newPages) {
			foreach (var page in newPages) {
				pages.Add(page);
			}
		}
		public void Clear() {
			pages.Clear();
		}
		public int Count {
			get { return pages.Count; }
		}
		public PrintPage this[int index] {
			get { return pages[index]; }
		}

		#region IEnumerable<PrintPage> Members

		public IEnumerator<PrintPage> GetEnumerator() {
			return pages.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
			return pages.GetEnumerator();
		}

		#endregion
	}
}
