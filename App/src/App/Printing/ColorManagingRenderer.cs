/*
 * Supplies a ToolStrip renderer that keeps the professional drawing but takes each overridden
 * colour from a nested table of four fixed shades plus gray and white. System colours are switched
 * off, so menus and toolbars draw alike under any Windows theme. Gradients are flattened by giving
 * their stops one shade, or the Light and Dark pair.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App.Printing
{
	/// <summary>
	/// The renderer the menu, the toolbar and the horse context menu share: the professional look
	/// with a fixed colour table instead of the system's colours, so they look alike everywhere.
	/// </summary>
	internal class ColorManagingRenderer : ToolStripProfessionalRenderer
	{
		public ColorManagingRenderer()
			: base(new FixedColorTable())
		{
			// Draws square toolstrip corners instead of the rounded default.
			RoundedEdges = false;
		}

		private class FixedColorTable : ProfessionalColorTable
		{
			/// <summary>
			/// Light and Dark make the two-step strip gradient: Light at the start and middle, Dark
			/// at the end.
			/// </summary>
			private static readonly Color Light = Color.FromArgb(246, 246, 246);
			private static readonly Color Dark = Color.FromArgb(222, 222, 222);
			/// <summary>
			/// Selected fills hovered menu items and buttons, which are outlined with Border.
			/// </summary>
			private static readonly Color Selected = Color.FromArgb(193, 210, 238);
			private static readonly Color Border = Color.FromArgb(49, 106, 197);

			public FixedColorTable()
			{
				// Makes colours that are not overridden here come from the professional palette
				// rather than the system colours.
				UseSystemColors = false;
			}

			public override Color MenuStripGradientBegin { get { return Light; } }
			public override Color MenuStripGradientEnd { get { return Dark; } }
			public override Color ToolStripGradientBegin { get { return Light; } }
			public override Color ToolStripGradientMiddle { get { return Light; } }
			public override Color ToolStripGradientEnd { get { return Dark; } }
			public override Color ToolStripBorder { get { return Dark; } }
			public override Color ToolStripDropDownBackground { get { return Light; } }
			public override Color ImageMarginGradientBegin { get { return Dark; } }
			public override Color ImageMarginGradientMiddle { get { return Dark; } }
			public override Color ImageMarginGradientEnd { get { return Dark; } }
			public override Color MenuBorder { get { return Color.Gray; } }
			public override Color MenuItemBorder { get { return Border; } }
			public override Color MenuItemSelected { get { return Selected; } }
			public override Color MenuItemSelectedGradientBegin { get { return Selected; } }
			public override Color MenuItemSelectedGradientEnd { get { return Selected; } }
			/// <summary>
			/// Pressed items and checked buttons use Dark, so they look different from hovered
			/// ones, which use Selected.
			/// </summary>
			public override Color MenuItemPressedGradientBegin { get { return Dark; } }
			public override Color MenuItemPressedGradientEnd { get { return Dark; } }
			public override Color ButtonSelectedBorder { get { return Border; } }
			public override Color ButtonSelectedGradientBegin { get { return Selected; } }
			public override Color ButtonSelectedGradientMiddle { get { return Selected; } }
			public override Color ButtonSelectedGradientEnd { get { return Selected; } }
			public override Color ButtonCheckedGradientBegin { get { return Dark; } }
			public override Color ButtonCheckedGradientMiddle { get { return Dark; } }
			public override Color ButtonCheckedGradientEnd { get { return Dark; } }
			public override Color SeparatorDark { get { return Color.Gray; } }
			public override Color SeparatorLight { get { return Color.White; } }
		}
	}
}
