using System.Collections;

namespace MELTAZA.ELNOREN.Tools
{
	///<summary>
	///A block is a number of handles, the ends of their lines being close to each others.
	/// The control groups them in one compact block, but they remain the same distance appart
	/// end to end.
	///</summary>

	public class HandleBlock
	{
		private int top;
		private int bottom;
		private int headerHeight;
		/// <summary>
		/// The keys are each handle's LineEndY, so handles iterate from top to bottom in the order
		/// of their line ends.
		/// </summary>
		private System.Collections.SortedList handles;

		public HandleBlock(Handle handle)
		{
			handles = new SortedList();
			handles.Add(handle.LineEndY, handle);
			top = handle.Top;
			bottom = handle.Bottom;
			headerHeight = handle.HeaderHeight;
		}

		// *********************************************************
		// * Property declarations
		// *********************************************************
		public int Top
		{
			get
			{
				return top;
			}
		}

		public int Bottom
		{
			get
			{
				return bottom;
			}
		}

		// *********************************************************
		// * Method declarations
		// *********************************************************
		public void MoveTo(int newTopPosition)
		{
			// Every handle moves by the same delta, so the spacing inside the block is kept.
			int deltaY = newTopPosition - this.Top;
			bottom = bottom + deltaY;
			top = newTopPosition;
			
			foreach (DictionaryEntry entry in handles)
			{
				Handle handle	= (Handle) entry.Value;
				handle.Top		= handle.Top + deltaY;
			}
		}

		public int CalcHeight(int verticalSeparation)
		{
			int retVal = 0;
			foreach (DictionaryEntry entry in handles)
			{
				Handle handle	= (Handle) entry.Value;
				retVal			= retVal + handle.Height;
			}

			// Example: three handles 20 high with a separation of 10 give 60 + 2 × 10 = 80.
			retVal = retVal + verticalSeparation * ( handles.Count - 1);

			return retVal;
		}

		/// <summary>
		/// Calculate the ideal position of this block, centered on the median of the
		/// heights of the line extremities of the handles of this block.
		/// We do not check for the validity of the result, it may be too much above,
		/// or too much below.
		/// </summary>
		/// <param name="verticalSeparation"></param>
		/// <returns></returns>
		public int CalculateIdealPosition(int verticalSeparation)
		{
			// special case first
			if (handles.Count == 0)
				return 0;

			int retVal;
			if (handles.Count % 2 != 0) // Number of handles is odd ?
			{
				//the middle handle is the median
				Handle handleMedian = (Handle) handles.GetByIndex((handles.Count - 1) / 2);
				// Example: a median LineEndY of 200 and a block height of 80 put the top at 160,
				// so the block is centred on the median.
				retVal = handleMedian.LineEndY - this.CalcHeight(verticalSeparation) / 2;
			}
			else
			{
				Handle handleMedianLeft		= (Handle) handles.GetByIndex(handles.Count / 2 - 1);
				Handle handleMedianRight	= (Handle) handles.GetByIndex(handles.Count / 2);

				// With an even count, the average of the two middle line ends is used as the
				// centre.
				retVal = (handleMedianLeft.LineEndY + handleMedianRight.LineEndY) / 2;

				retVal = retVal - this.CalcHeight(verticalSeparation) / 2;
			}

			return retVal;
		}

		/// <summary>
		/// Make the handles so as to space evenly between the top and bottom values.
		/// </summary>
		/// <param name="top"></param>
		/// <param name="bottom"></param>
		/// <param name="verticalSeparation"></param>
		public void SpaceEvenly(int top, int bottom, int verticalSeparation)
		{
			int blockHeight = this.CalcHeight(verticalSeparation);
			int bound		= bottom - top;

			int currentTop	= top;

			foreach (DictionaryEntry entry in handles)
			{
				Handle handle	= (Handle) entry.Value;
				handle.Top		= currentTop;
				// Each handle's step is its height scaled by bound / blockHeight, with integer
				// division. Example: a bound of 400, a block height of 500 and a handle 50 high
				// give a step of 40.
				currentTop		= currentTop + handle.Height * bound / blockHeight;
			}

			// Set top and bottom
			this.top	= top;
			this.bottom	= ((Handle) handles.GetByIndex(handles.Count - 1)).Bottom;
		}

		/// <summary>
		/// Merge this block with another.
		/// Take care to preserve the order of the handles.
		/// </summary>
		/// <param name="blockSrc">The block to be merged in this one.</param>
		/// <param name="verticalSeparation">The separation between two handles not empty.</param>
		public void Merge(HandleBlock blockSrc, int verticalSeparation)
		{
			foreach (DictionaryEntry entry in blockSrc.handles)
			{
				int index = (int)entry.Key;
				// A duplicate LineEndY moves to the next free integer key, so no handle is lost
				// and the order stays almost unchanged.
				while (handles.ContainsKey(index))
				{
					index++;
				}
				handles.Add(index, entry.Value);				 
			}

			if (blockSrc.headerHeight > this.headerHeight)
				this.headerHeight = blockSrc.headerHeight;

			// Place handles in the middle
			int currentTop = this.CalculateIdealPosition(verticalSeparation);
			// After a merge, handles are restacked from the ideal position, each separated by
			// verticalSeparation.
			foreach (DictionaryEntry  entry in handles)
			{
				Handle handle	= (Handle) entry.Value;
				handle.Top		= currentTop;
				currentTop		= currentTop + handle.Height + verticalSeparation;
			}

			// Set top and bottom
			Handle handleTop = (Handle) handles.GetByIndex(0);
			top		= handleTop.Top;
			Handle handleBottom = (Handle) handles.GetByIndex(handles.Count - 1);
			bottom	= handleBottom.Bottom;
		}
	}
}
