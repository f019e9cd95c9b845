using System;
using System.Windows.Forms;
using System.Drawing;

namespace MELTAZA.ELNOREN.Tools
{
	///<summary>
	///Handle is a pair : a control, and a line to a specified location 
	///(on the model controlled by the form with the controls.)
	///</summary>
	public class Handle
	{
		private	Control			control;
		private Point			lineEnd;		// end of the line on mother model
		private int				headerHeight;
		private Control			line;
		private	string			name;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">Control to be used</param>
		/// <param name="lineEnd">End of the line</param>
		/// <param name="headerHeight">Height of the control's header</param>
		/// <param name="line">Control drawing the line</param>
		public Handle(Control control, Point lineEnd, int headerHeight, Control line)
		{
			this.control = control;
			name = control.Name;
			this.lineEnd = lineEnd;
			this.headerHeight = headerHeight;
			this.line = line;
			
			// The line starts at the control's right edge, halfway down its header, and reaches to
			// lineEnd.
			this.line.Top	= this.control.Top + this.headerHeight / 2;
			this.line.Left	= this.control.Right;
			this.line.Height= lineEnd.Y - this.line.Top;
			this.line.Width = lineEnd.X - this.line.Left;
		}

		public bool Visible
		{
			set
			{
				control.Visible = value;
				line.Visible = value;
			}
		}

		public int Left
		{
			set
			{
				control.Left = value;
				// Min and max keep the line's width non-negative whether the control sits left or
				// right of lineEnd.
				line.Left	= Math.Min(control.Right, lineEnd.X);
				line.Width	= Math.Max(control.Right, lineEnd.X) - line.Left;
			}
		}

		public int Top
		{
			get
			{
				return control.Top;
			}
			set
			{
				control.Top	= value;
				line.Top	= Math.Min(control.Top + headerHeight / 2, lineEnd.Y);
				line.Height = Math.Max(control.Top + headerHeight / 2, lineEnd.Y) - line.Top;
				// A horizontal line would otherwise have zero height, so it is kept one pixel
				// tall.
				if (line.Height == 0)
					line.Height = 1;
			}
		}

		public int Bottom
		{
			get
			{
				return control.Bottom;
			}
		}

		public int Width
		{
			get
			{
				return control.Width;
			}
		}

		public int Height
		{
			get
			{
				return control.Height;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
		}

		public void BringToFront()
		{
			control.BringToFront();
			line.BringToFront();
		}

		public int LineEndX
		{
			get
			{
				return lineEnd.X;
			}
		}

		public int LineEndY
		{
			get
			{
				return lineEnd.Y;
			}
		}

		public int HeaderHeight
		{
			get
			{
				return headerHeight;
			}
		}
	}
}
