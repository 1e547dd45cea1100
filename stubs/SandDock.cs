// Stand-in for TD.SandDock, a third-party docking library that no registry serves. Plain: a dock
// container shows its window at the side of the form it is docked to, under the window's title;
// collapsing the window hides the container. The members are those the main window's designer
// code sets.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TD.SandDock
{
	public class SandDockManager : Component
	{
		public Control DockSystemContainer { get; set; }

		public Form OwnerForm { get; set; }
	}

	public abstract class LayoutSystemBase
	{
	}

	public class SplitLayoutSystem : LayoutSystemBase
	{
		public SplitLayoutSystem(int width, int height, Orientation orientation, LayoutSystemBase[] layoutSystems)
		{
		}
	}

	public class ControlLayoutSystem : LayoutSystemBase
	{
		public ControlLayoutSystem(int width, int height, DockControl[] controls, DockControl selectedControl)
		{
		}
	}

	/// <summary>
	/// Holds a docked window and shows its title above it.
	/// </summary>
	public class DockContainer : ContainerControl
	{
		const int TitleHeight = 20;

		public DockContainer()
		{
			Padding = new Padding(0, TitleHeight, 4, 0);
		}

		public LayoutSystemBase LayoutSystem { get; set; }

		public SandDockManager Manager { get; set; }

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			e.Control.Dock = DockStyle.Fill;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			foreach (Control control in Controls)
			{
				e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, 0, 0, Width - Padding.Right, TitleHeight);
				TextRenderer.DrawText(e.Graphics, control.Text, Font, new Rectangle(4, 0, Width - 8, TitleHeight), SystemColors.ActiveCaptionText, TextFormatFlags.VerticalCenter);
			}
		}
	}

	public class DockControl : ContainerControl
	{
		bool collapsed;

		public bool AllowClose { get; set; }

		public Rendering.BorderStyle BorderStyle { get; set; }

		public Guid Guid { get; set; }

		public bool ShowOptions { get; set; }

		/// <summary>
		/// Collapsed hides the window together with its container.
		/// </summary>
		public bool Collapsed
		{
			get { return collapsed; }
			set
			{
				collapsed = value;
				if (Parent != null)
					Parent.Visible = !value;
			}
		}

		public bool IsOpen
		{
			get { return Parent != null; }
		}

		/// <summary>
		/// Raised when a collapsed window's pop-up closes; this stand-in has no pop-up.
		/// </summary>
		public event EventHandler AutoHidePopupClosed { add { } remove { } }
	}

	public class DockableWindow : DockControl
	{
		public bool AllowDockBottom { get; set; }

		public bool AllowDockTop { get; set; }

		public bool AllowFloat { get; set; }
	}
}

namespace TD.SandDock.Rendering
{
	public enum BorderStyle
	{
		None,
		Flat,
	}
}
