using System;
using System.Drawing;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Forms.Controls;

namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// This is an advanced version of GraphicUtilities
	/// </summary>
	internal class GraphicUtilitiesAdvanced
	{
		public GraphicUtilitiesAdvanced()
		{
			
		}

		public static Bitmap TakeControlScreenshot(Control control)
		{
			Graphics oldGraphics = control.CreateGraphics();
			Bitmap screenshot = new Bitmap(control.Width, control.Height,oldGraphics);
			Graphics newGraphics = Graphics.FromImage(screenshot);
			// copy screenshot from originating graphics object to newly created bitmap object
			IntPtr oldGraphicsHdc = oldGraphics.GetHdc();
			IntPtr newGraphicsHdc = newGraphics.GetHdc();
			// This copies the control's current on-screen pixels from its own device context into
			// the bitmap.
			PlatformInvokeGDI32.BitBlt(newGraphicsHdc,0,0,control.Width,control.Height,oldGraphicsHdc,0,0,PlatformInvokeGDI32.SRCCOPY);
			oldGraphics.ReleaseHdc(oldGraphicsHdc);
			newGraphics.ReleaseHdc(newGraphicsHdc);
			oldGraphics.Dispose();
			newGraphics.Dispose();
			return screenshot;
		}

		/// <summary>
		/// This overload sizes the bitmap and the copy to the form's ClientSize, because the form's
		/// Width and Height include the title bar and borders, which its drawing surface doesn't
		/// cover.
		/// </summary>
		public static Bitmap TakeControlScreenshot(Form form ) // overload to work around the client size problem
		{
			Graphics oldGraphics = form.CreateGraphics();
			Bitmap screenshot;
			Graphics newGraphics;

			screenshot= new Bitmap(form.ClientSize.Width, form.ClientSize.Height,oldGraphics);
			newGraphics = Graphics.FromImage(screenshot);
			// copy screenshot from originating graphics object to newly created bitmap object
			IntPtr oldGraphicsHdc = oldGraphics.GetHdc();
			IntPtr newGraphicsHdc = newGraphics.GetHdc();
			PlatformInvokeGDI32.BitBlt(newGraphicsHdc,0,0,form.ClientSize.Width,form.ClientSize.Height,oldGraphicsHdc,0,0,PlatformInvokeGDI32.SRCCOPY);
			oldGraphics.ReleaseHdc(oldGraphicsHdc);
			newGraphics.ReleaseHdc(newGraphicsHdc);
			oldGraphics.Dispose();
			newGraphics.Dispose();

			return screenshot;
		}

	}
}
