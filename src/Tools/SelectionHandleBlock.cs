using System;
using System.Collections;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Forms.Controls;

namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// Handles from CreateCompatibleDC and CreateCompatibleBitmap must be released with DeleteDC
	/// and DeleteObject. Objects selected into a DC should be swapped back out with SelectObject
	/// first.
	/// </summary>
	internal class PlatformInvokeGDI32
	{
		public const int SRCCOPY = 13369376;

		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		public static extern IntPtr DeleteDC(IntPtr hDc);

		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		public static extern IntPtr DeleteObject(IntPtr hObject);

		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		public static extern bool BitBlt(IntPtr hdcDest,int xDest,
			int yDest,int wDest,int hDest,IntPtr hdcSource,int xSrc,int ySrc,int RasterOp);

		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc,int nWidth,
			int nHeight);
		
		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		[System.Runtime.InteropServices.DllImport("gdi32.dll")]
		public static extern IntPtr SelectObject(IntPtr hdc,IntPtr bmp);
	}	
	
	
	/// <summary>
	/// This is a collection of SelectionHandle objects, that provides a convenient way to lay out the child
	/// controls. It uses the Left and Top properties to set the first position and then increments the top
	/// of the next control by using the height of the bound rect of the previous SelectionHandle object.
	/// It also provides a VerticalSeparation property to allow setting separations between the child controls,
	/// with a default of 10 pixels.
	/// </summary>
	public class SelectionHandleBlock : CollectionBase
	{
		#region Data member Declarations
		
		/// <summary>
		/// Left and Top are applied to handles only when they are set. Add does not position a new
		/// handle, so set Top and Left again after adding.
		/// </summary>
		private int top;
		private int left;
		private int verticalSeparation = 10;
		
		#endregion

		#region Constructor
		
		/// <summary>
		/// The constructor defaults the left and top fields both to 0, with the separation vertically
		/// set to 10.
		/// </summary>
		public SelectionHandleBlock()
		{
		}
		
		#endregion
		
		#region Public Methods
		/// <summary>
		/// The Left property for this block. Setting this also moves the
		/// SelectionHandle blocks
		/// </summary>
		public int Left
		{
			get 
			{ 
				return left; 
			}
			set 
			{ 
				left = value; 
				// Every item in the list must be a SelectionHandle, or the cast throws.
				IEnumerator myEnumerator = List.GetEnumerator();
				while (myEnumerator.MoveNext())
				{
					((SelectionHandle)myEnumerator.Current).Left = left;
				}
			}
		}

		/// <summary>
		/// The Top property for this block. Setting this also moves the
		/// SelectionHandle blocks
		/// </summary>
		public int Top
		{
			get 
			{ 
				return top; 
			}
			set 
			{ 
				top = value; 
				// Handles are stacked in list order. With Top = 20, heights 40 and 60, and
				// separation 10, they land at 20 and 70.
				int curTop = top;
				IEnumerator myEnumerator = List.GetEnumerator();
				while (myEnumerator.MoveNext())
				{
					((SelectionHandle)myEnumerator.Current).Top = curTop;
					curTop += ((SelectionHandle)myEnumerator.Current).Height + verticalSeparation;
				}
			}
		}
		
		/// <summary>
		/// A readonly property that reports the height occupied
		/// by the SelectionHandle blocks
		/// </summary>
		public int Height
		{
			// Heights 40 and 60 with separation 10 give 110. An empty block gives -10, since
			// Count - 1 is -1.
			get 
			{ 
				int totalHeight = 0;
				IEnumerator myEnumerator = List.GetEnumerator();
				while (myEnumerator.MoveNext())
				{
					totalHeight += ((SelectionHandle)myEnumerator.Current).Height;
				}
				return totalHeight + (verticalSeparation * (List.Count-1));
			}
		}

		/// <summary>
		/// The VerticalSeparation property, which sets and retrieves the gap between the handles 
		/// in this collection.
		/// </summary>
		public int VerticalSeparation
		{
			get { return verticalSeparation; }
			// Changing the gap does not move existing handles until Top is set again.
			set { verticalSeparation = value; }
		}

		/// <summary>
		/// This method adds a new <see cref="SelectionHandle">SelectionHandle</see>
		/// to the collection object.
		/// </summary>
		/// <param name="selectionHandle">
		/// The SelectionHandle to add to this collection.
		/// </param>
		public void Add(SelectionHandle selectionHandle)
		{		
			// The new handle is not moved. Reset Top and Left to lay it out with the others.
			List.Add(selectionHandle);
		}

		/// <summary>
		/// This method removes a specific SelectionHandle
		/// from the collection.
		/// </summary>
		/// <param name="index">Zero-based index of the selection handle to remove.</param>
		public void Remove(int index)
		{
			// Check to see if there is a SelectionHandle at the supplied index.
			if (index > Count - 1 || index < 0)
			{
				// If no SelectionHandle exists for the supplied index, display
				// a message to the user.
				MessageBox.Show("Index not valid!");
			}
			else
			{
				// If a SelectionHandle exists for the supplied index, remove it
				// from the collection.
				List.RemoveAt(index);
			}
		}
		#endregion
		
	}
}
