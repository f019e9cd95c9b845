using System;
using System.Drawing;
using System.Windows.Forms;

namespace MELTAZA.ELNOREN.Forms.Controls
{
	/// <summary>The program a ViewSelector serves; both show the same six views.</summary>
	public enum ViewSelectorApplicationType
	{
		SocketCarving, vsatTTView
	}

	/// <summary>
	/// The limb side a ViewSelector shows: a left limb has its lateral view on the left, the
	/// others on the right.
	/// </summary>
	public enum ViewSelectorSide
	{
		Anterior, vssProximal, Left, Right
	}

	/// <summary>Tells which view region of a ViewSelector was clicked.</summary>
	public class RegionClickEventArgs : EventArgs
	{
		public RegionClickEventArgs(CPlusPlusTypes.Direction regionDirection) { RegionDirection = regionDirection; }
		/// <summary>The direction the clicked region looks from.</summary>
		public CPlusPlusTypes.Direction RegionDirection { get; private set; }
	}

	public delegate void RegionClickEventHandler(object sender, RegionClickEventArgs e);

	/// <summary>
	/// A plan of the limb seen from above (anterior at the top) with a region for each view around
	/// it, and proximal and distal regions below. The current view is highlighted; a click on a
	/// region selects its view and raises RegionClick.
	/// </summary>
	public class ViewSelector : UserControl
	{
		private static readonly string[] names = { "Post.", "Ant.", "Med.", "Lat.", "Distal", "Proximal" };
		private ViewSelectorSide side = ViewSelectorSide.Anterior;
		private Direction mode = Direction.Anterior;
		private Cursor hotspotCursor = Cursors.Hand;

		/// <summary>Raised when a view region is clicked.</summary>
		public event RegionClickEventHandler RegionClick;

		public ViewSelector()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		/// <summary>Sets the program served.</summary>
		public ViewSelectorApplicationType WhichApplication { get; set; }

		/// <summary>Sets the limb side, which places the medial and lateral views.</summary>
		public ViewSelectorSide WhichSide
		{
			set { side = value; Invalidate(); }
		}

		/// <summary>Sets the view shown highlighted.</summary>
		public Direction Mode
		{
			set { mode = value; Invalidate(); }
		}

		/// <summary>Sets the cursor shown over a region.</summary>
		public Cursor HotspotCursor
		{
			set { hotspotCursor = value; }
		}

		/// <summary>The region of a view (Posterior to Proximal, the enum's order) in this control.</summary>
		private Rectangle RegionOf(int direction)
		{
			int w = Width, h = Height - 28, cw = w / 3, ch = h / 4;
			bool lateralLeft = side == ViewSelectorSide.Left;
			switch (direction)
			{
				case 0: return new Rectangle(cw, h - ch, cw, ch - 4);
				case 1: return new Rectangle(cw, 4, cw, ch - 4);
				case 2: return new Rectangle(lateralLeft ? w - cw + 4 : 0, ch + 4, cw - 5, 2 * ch - 8);
				case 3: return new Rectangle(lateralLeft ? 0 : w - cw + 4, ch + 4, cw - 5, 2 * ch - 8);
				case 4: return new Rectangle(w / 2 + 2, h + 2, w / 2 - 3, 24);
				default: return new Rectangle(0, h + 2, w / 2 - 3, 24);
			}
		}

		private int RegionAt(Point p)
		{
			for (int d = 0; d < 6; d++)
				if (RegionOf(d).Contains(p)) return d;
			return -1;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Cursor = RegionAt(e.Location) >= 0 ? hotspotCursor : Cursors.Default;
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			int d = RegionAt(e.Location);
			if (d < 0 || e.Button != MouseButtons.Left) return;
			Mode = (Direction)d;
			if (RegionClick != null) RegionClick(this, new RegionClickEventArgs((CPlusPlusTypes.Direction)d));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			int h = Height - 28;
			using (Pen pen = new Pen(ForeColor))
			{
				g.DrawEllipse(pen, Width / 3 + 4, h / 4 + 4, Width / 3 - 8, h / 2 - 8);
				StringFormat centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
				for (int d = 0; d < 6; d++)
				{
					Rectangle r = RegionOf(d);
					if ((int)mode == d) g.FillRectangle(SystemBrushes.Highlight, r);
					g.DrawRectangle(pen, r);
					g.DrawString(names[d], Font, (int)mode == d ? SystemBrushes.HighlightText : SystemBrushes.ControlText, r, centre);
				}
			}
		}
	}
}
