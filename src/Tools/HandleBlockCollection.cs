using System;
using System.Windows.Forms;
using System.Collections;

namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// A HandleBlockCollection allows to manager a colection of block, and take care of overlapping blocks.
	/// </summary>
	public class HandleBlockCollection : System.Collections.CollectionBase
	{
		///<summary>
		/// Indexer for the class
		///</summary>
		public HandleBlock this[int index]
		{
			get 
			{
				return (HandleBlock) List[index];
			}
			set 
			{
				List[index] = value;
			}
		}
		public HandleBlockCollection()
		{
		}

		public void Add(HandleBlock item)
		{
			List.Add(item);
		}

		///<summary>
		/// Remove method for the class
		///</summary>
		///<param name="index"></param>
		public void Remove(int index)
		{
			// Check to see if there is a block with the specified index
          
			if (index > Count - 1 || index < 0)
			{
				// An out-of-range index shows a message box instead of throwing, and nothing is
				// removed.
				MessageBox.Show("Index not valid!");
			}           
			else
			{
				List.RemoveAt(index);
			}
		}
	
		
		/// <summary>
		/// Given a block, find the block(s) which overlap it, and merge them.
		/// The merged blocks are then removed from the collection.
		/// </summary>
		/// <param name="block"></param>
		/// <param name="verticalSeparation"></param>
		public void MergeBlocksOverlapping(HandleBlock block, int verticalSeparation)
		{
			bool somethingDone;

			do
			{
				somethingDone = false;
				int i = 0;
				while (i < List.Count)
				{
					HandleBlock	blockIter = (HandleBlock) List[i];
					// The overlap test is strict, so blocks that only touch are not merged.
					if (blockIter.Top < block.Bottom && blockIter.Bottom > block.Top)
					{
						block.Merge(blockIter, verticalSeparation);
						// i is not advanced after a removal, because the next block has moved into
						// slot i.
						List.RemoveAt(i);
						somethingDone = true;
					}
					else
					{
						i++;
					}
				}
			}
			while (somethingDone);
		}


		/// <summary>
		/// Given a block, find the closest block below it.
		/// Do not modify the set.
		/// </summary>
		/// <param name="block"></param>
		/// <returns></returns>
		public HandleBlock GetBlockBelow(HandleBlock block)
		{
			int topMin = int.MaxValue;
			HandleBlock retVal = null;

			foreach (HandleBlock aBlock in List)
			{
				// Only blocks entirely below are considered, and the one with the smallest Top is
				// returned. Null means there is none.
				if (aBlock.Top > block.Bottom && aBlock.Top < topMin)
				{
					topMin = aBlock.Top;
					retVal = aBlock;
				}
			}

			return retVal;
		}


		/// <summary>
		/// Given a block, find the closest block above it.
		/// Do not modify the set.
		/// </summary>
		/// <param name="block"></param>
		/// <returns></returns>
		public HandleBlock GetBlockAbove(HandleBlock block)
		{
			int bottomMax = int.MinValue;
			HandleBlock retVal = null;

			foreach (HandleBlock aBlock in List)
			{
				// Only blocks entirely above are considered, and the one with the largest Bottom
				// is returned. Null means there is none.
				if (aBlock.Bottom < block.Top && aBlock.Bottom > bottomMax)
				{
					bottomMax = aBlock.Bottom;
					retVal = aBlock;
				}
			}

			return retVal;
		}
	}
}
