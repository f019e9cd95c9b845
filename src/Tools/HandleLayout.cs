using System;
using System.Windows.Forms;
using System.Collections;
using System.Drawing;

namespace MELTAZA.ELNOREN.Tools
{
	///<summary>
	///Collection of handles laid out around a disallowed area.
	///</summary>
	public class HandleLayout : System.Collections.CollectionBase
	{
		public HandleLayout()
		{
		}

		private bool visible;
		private Rectangle bounds;
		private Rectangle disallowedArea;

		public bool Visible
		{
			get
			{
				return visible;
			}

			set
			{
				visible = value;
				IEnumerator enumerator = GetEnumerator();
				while (enumerator.MoveNext())
				{
					Handle handle = (Handle) enumerator.Current;
					// Hiding or showing the layout does the same to every handle.
					handle.Visible = this.visible;
				}
			}
		}

		public Rectangle Bounds
		{
			get
			{
				return bounds;
			}

			set
			{
				bounds = value;
			}
		}

		public Rectangle DisallowedArea
		{
			get
			{
				return disallowedArea;
			}

			set
			{
				disallowedArea = value;
			}
		}

		///<summary>
		///Add a handle to the layout
		///</summary>
		///<param name="aHandle"></param>
		public void Add(Handle aHandle)
		{
			List.Add(aHandle);
		}

		///<summary>
		///Remove the handle at the specified index
		///</summary>
		///<param name="index"></param>
		public void Remove(int index)
		{
			// Check to see if there is a handle with the specified index
          
			if (index > Count - 1 || index < 0)
			{
				MessageBox.Show("Index not valid!");
			}           
			else
			{
				List.RemoveAt(index);
			}
		}

		//*******************************
		// LAYOUT algorithm :
		//*******************************
		public void Arrange()
		{
			// Visible stays false while arranging, so each handle is hidden when it is placed and
			// all of them are shown together at the end.
			Visible = false;

			int displayCenter = (this.disallowedArea.Left + this.disallowedArea.Right) / 2;

			IEnumerator enumMarker = GetEnumerator();

			int iArray;
			// Index 0 holds blocks on the left side and index 1 blocks on the right; collisions
			// are only resolved within a side.
			HandleBlockCollection[] blockCollArray = new HandleBlockCollection[2];
			blockCollArray[0] = new HandleBlockCollection();
			blockCollArray[1] = new HandleBlockCollection();

			//1 -	The label are put either on the left or right side of the view area,
			//		top justified with the line end, initially.
			//2 -	If there are too many, they overlap, so we set 'blocks' of overlaping handles.
			//3 -	We try to fit the block with its average height and if it fits free space.
			//		If not, it goes against another, but keeps his average position in amoithg
			//		its handles.
			//4 -	We fit them in height if they cannot still fit in the heigh of the display.

			while (enumMarker.MoveNext())
			{
				Handle aHandle = (Handle)enumMarker.Current;

				// Place the handle on the right or left
				if (aHandle.LineEndX < displayCenter)
				{
					// A handle whose line ends left of the centre goes 20 pixels to the left of
					// the disallowed area; otherwise it goes 20 pixels to its right.
					aHandle.Left = this.disallowedArea.Left - 20 - aHandle.Width;
					iArray = 0;
				}
				else
				{
					aHandle.Left = this.disallowedArea.Right + 20;
					iArray = 1;
				}

				// Make all the tops of the handles the same as their line tops
				//Important: top is at header level first, then we move it down half the headerheight
				aHandle.Top		= aHandle.LineEndY - aHandle.HeaderHeight / 2;

				// If the handle is too low, put it up
				if (aHandle.Top + aHandle.Height > bounds.Bottom)
					aHandle.Top = bounds.Bottom - aHandle.Height;

				aHandle.Visible = visible;
				aHandle.BringToFront();

				// Remove the colisions
				HandleBlock block = new HandleBlock(aHandle);
				// The new block absorbs every block on the same side that it overlaps, and a
				// vertical gap of 10 is used throughout.
				blockCollArray[iArray].MergeBlocksOverlapping(block, 10);

				// Allow too big blocks to be spaced evenly
				if ( block.CalcHeight(10) > bounds.Height)
				{
					// A block taller than the bounds is squeezed to fit them and is not checked
					// against its neighbours.
					block.SpaceEvenly(bounds.Top, bounds.Bottom, 10);
				}
				else
				{
					//get the block below and above, to overlap them.
					HandleBlock nextBlockUp = blockCollArray[iArray].GetBlockAbove(block);

					int blockUpLimitY;
					if (nextBlockUp != null)
						blockUpLimitY = nextBlockUp.Bottom + 10;
					else
						blockUpLimitY = bounds.Top;

					HandleBlock nextBlockDown = blockCollArray[iArray].GetBlockBelow(block);

					int blockDownLimitY;
					if (nextBlockDown != null)
						blockDownLimitY = nextBlockDown.Top - 10;
					else
						blockDownLimitY = bounds.Bottom;

					// overlap above and below blocks ? Then there is no enough place
					// for this block, we first consider its current position,
					// but we reposition it if it neeed be.
					int idealPosition = block.CalculateIdealPosition(10);
					
					// Move blocks off the top and bottoms
					if (idealPosition < blockUpLimitY)
					{
						// The block is clamped below the block above it, or above the block below
						// it; otherwise it takes its ideal position.
						block.MoveTo(blockUpLimitY);
					}
					else	if (idealPosition + block.CalcHeight(10) > blockDownLimitY)
					{
						block.MoveTo(blockDownLimitY - block.CalcHeight(10));
					}
					else
					{
						block.MoveTo(idealPosition);
					}
				}
				// The block is added only after it has been placed, so later handles collide
				// against its final extent.
				blockCollArray[iArray].Add(block);
			}	

			Visible = true;
		}
	}
}
