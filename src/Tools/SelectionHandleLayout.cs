using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using MELTAZA.CI;
using MELTAZA.ELNOREN.Forms.Controls;

namespace MELTAZA.ELNOREN.Tools
{
	/// <summary>
	/// This class provides business layer functionality for SelectionHandle objects
	/// </summary>
	public class SelectionHandleLayout : CollectionBase 
	{
		#region members and properties

		private bool							visible = false;
		private System.Drawing.Rectangle		bounds;
		private System.Drawing.Rectangle		disallowedArea;
		private int								topMargin = 0;
       
		// members to reflect property bindings
        private System.Drawing.Size	handleSize = new System.Drawing.Size(184, 36);
        /// <summary>
        /// Applied to handles only in Add; the HandleSize setter replaces it with the new height.
        /// </summary>
        private int					headerHeight = 36;
        /// <summary>
        /// Applied to handles only when they are added.
        /// </summary>
        private int					handleExpandedHeight = 160;
        private bool				handleIsExpanded = false;
        private OBBorderStyle		handleBorderStyle = OBBorderStyle.LineShadow;
        private int					handleBorderCornerRadius = 10;
        private System.Drawing.Color handleCollapsedHeaderBackColor = OBColor.SilverGray;
        private System.Drawing.Color handleCollapsedHeaderForeColor = OBColor.White;
		private System.Drawing.Color handleCollapsedBorderColor = OBColor.White;
		// expanded	
		private System.Drawing.Color handleExpandedHeaderBackColor = OBColor.OrangeDark;
		private System.Drawing.Color handleExpandedHeaderForeColor = OBColor.White;
		private System.Drawing.Color handleExpandedBackColor = OBColor.Orange; 
		private System.Drawing.Color handleExpandedForeColor = OBColor.White;
		private System.Drawing.Color handleExpandedBorderColor = OBColor.White;
        private System.Drawing.Color handleCollapsedHeaderBackColorMouseOver = OBColor.OrangeDark;

		#endregion properties
      
		#region constructors
		/// <summary>
		/// Creates a new instance of the SelectionHandleLayout class.
		/// </summary>
		public SelectionHandleLayout() {}
		#endregion  

		#region visual property handlers

		/// <summary>
		/// The setter pushes the state to every handle; Arrange uses it to hide them during layout.
		/// </summary>
		public bool Visible
		{
			get	{return this.visible;}
			set
			{
				this.visible = value;
                foreach (SelectionHandle selectionHandle in this)
				{
					selectionHandle.Visible = this.visible;
				}
			}
		}

		/// <summary>
		/// Gets or sets the margin above the arranged handles.
		/// </summary>
		public int TopMargin
		{
			get	{return this.topMargin;}
			set
			{
				this.topMargin = value;
			}
		}

		/// <summary>
		/// Gets or sets the bounds of the area the handles are arranged in.
		/// </summary>
		public System.Drawing.Rectangle Bounds
		{
			get	{return this.bounds;}
			set
			{
				this.bounds = value;
			}
		}

		/// <summary>
		/// Gets or sets the area the handles are arranged around.
		/// </summary>
		public System.Drawing.Rectangle DisallowedArea
		{
			get	{return this.disallowedArea;}
			set
			{
				this.disallowedArea = value;
			}
		}

		/// <summary>
		/// Gets or sets the size of the handles; the header height follows its height.
		/// </summary>
		public System.Drawing.Size HandleSize
		{
			get {return this.handleSize;}
			set 
			{
                this.handleSize = value;
                foreach (SelectionHandle selectionHandle in this)
				{
					selectionHandle.Size = this.handleSize;
					// The header height follows the handle height, so a collapsed handle shows
					// only its header (36 by default).
					selectionHandle.HeaderHeight =HandleSize.Height;
					selectionHandle.Refresh();
				}
				// Unlike Add and Remove(int), this arranges even when the layout is hidden.
				Arrange();
			}
		}
      
		/// <summary>
		/// Gets or sets the header background color of collapsed handles
		/// </summary>
		public System.Drawing.Color HandleCollapsedHeaderBackColor 
		{
			get	{return this.handleCollapsedHeaderBackColor;}
			set
			{
				// MouseLeave and collapsing restore this colour on a handle.
				this.handleCollapsedHeaderBackColor = value;
                foreach (SelectionHandle selectionHandle in this)
				{
					selectionHandle.CollapsedHeaderBackColor = this.handleCollapsedHeaderBackColor;
					selectionHandle.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets or sets the header foreground color of collapsed handles
		/// </summary>
		public System.Drawing.Color HandleCollapsedHeaderForeColor 
		{
			get	{return this.handleCollapsedHeaderForeColor;}
			set
			{
				this.handleCollapsedHeaderForeColor = value;
				foreach (SelectionHandle selectionHandle in this)
				{
					selectionHandle.CollapsedHeaderForeColor = this.handleCollapsedHeaderForeColor;
					selectionHandle.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets or sets the border color of collapsed handles
		/// </summary>
		public System.Drawing.Color HandleCollapsedBorderColor 
		{
			get	{return this.handleCollapsedBorderColor;}
			set
			{
				this.handleCollapsedBorderColor = value;
                foreach (SelectionHandle selectionHandle in this)
				{
					selectionHandle.CollapsedBorderColor = this.handleCollapsedBorderColor;
					selectionHandle.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets or sets the header background color of expanded handles
		/// </summary>
		public System.Drawing.Color HandleExpandedHeaderBackColor 
		{
			get	{return this.handleExpandedHeaderBackColor;}
			set
			{
				this.handleExpandedHeaderBackColor = value;
                foreach (SelectionHandle selectionHandle in this)
				{
					selectionHandle.ExpandedHeaderBackColor = this.handleExpandedHeaderBackColor;
					selectionHandle.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets or sets the header foreground color of expanded handles
		/// </summary>
		public System.Drawing.Color HandleExpandedHeaderForeColor 
		{
			get	{return this.handleExpandedHeaderForeColor;}
			set
			{
				this.handleExpandedHeaderForeColor = value;
                foreach (SelectionHandle selectionHandle in this)
				{
					selectionHandle.ExpandedHeaderForeColor = this.handleExpandedHeaderForeColor;
					selectionHandle.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets or sets the background color of expanded handles
		/// </summary>
		public System.Drawing.Color HandleExpandedBackColor 
		{
			get	{return this.handleExpandedBackColor;}
			set
			{
				this.handleExpandedBackColor = value;
                foreach (SelectionHandle selectionHandle in this)
				{
					selectionHandle.ExpandedBackColor = this.handleExpandedBackColor;
					selectionHandle.Refresh();
				}
			}
		}

		/// <summary>
		/// Gets or sets the foreground color of expanded handles
		/// </summary>
		public System.Drawing.Color HandleExpandedForeColor 
		{
			get	{return this.handleExpandedForeColor;}
			set
			{
				this.handleExpandedForeColor = value;
                foreach (SelectionHandle selectionHandle in this)
				{
					selectionHandle.ExpandedForeColor = this.handleExpandedForeColor;
					selectionHandle.Refresh();
				}
			}
		}
     
		/// <summary>
		/// Gets or sets the border color of expanded handles
		/// </summary>
		public System.Drawing.Color HandleExpandedBorderColor 
		{
			get	{return this.handleExpandedBorderColor;}
			set
			{
				this.handleExpandedBorderColor = value;
                foreach (SelectionHandle selectionHandle in this)
				{
					selectionHandle.ExpandedBorderColor = this.handleExpandedBorderColor;
					selectionHandle.Refresh();
				}
			}
		}
		#endregion

		#region event handlers

		/// <summary>
		/// The hover highlight applies only to collapsed handles. The handlers are attached only by
		/// Add, so the sender is always a SelectionHandle.
		/// </summary>
		private void selectionHandle_MouseEnter(object sender, System.EventArgs e)
		{
			SelectionHandle handle = sender as SelectionHandle;
			if (!handle.IsExpanded)
			{
				handle.CollapsedHeaderBackColor = this.handleCollapsedHeaderBackColorMouseOver;
			}
		}

		private void selectionHandle_MouseLeave(object sender, System.EventArgs e)
		{
			SelectionHandle handle = sender as SelectionHandle;
			if (!handle.IsExpanded)
			{
				handle.CollapsedHeaderBackColor = this.handleCollapsedHeaderBackColor;
			}
		}

		/// <summary>
		/// Hooked to both Expanded and Collapsed by Add. When a handle expands, every other handle
		/// is collapsed, so at most one stays expanded.
		/// </summary>
		private void selectionHandle_SizeChanged(object sender, System.EventArgs e)
		{
			SelectionHandle handle = sender as SelectionHandle;
			if (handle.IsExpanded)
			{
                foreach (SelectionHandle selectionHandle in this.List)
				{
					// Skips the handle that raised the event, so it stays expanded.
					if (selectionHandle != handle)
						selectionHandle.CollapseView();
				}
			}
			else
			{
				// A handle expanded while hovered keeps the mouse-over colour, because MouseLeave
				// leaves expanded handles alone. Collapsing restores the normal header colour.
				handle.CollapsedHeaderBackColor = this.handleCollapsedHeaderBackColor;
			}
			// Expanding or collapsing changes the handle's height, so the layout is rebuilt.
			this.Arrange();
		}

		#endregion
        
		#region manage list
		/// <summary>
		/// Adds a SelectionHandle object to the current instance of SelectionHandleLayout.
		/// </summary>
		/// <param name="selectionHandle">An instance of a SelectionHandle object</param>
        public void Add(SelectionHandle selectionHandle)
		{
            // The handle is added first and then given the layout's current settings. It is
            // positioned only if the layout is visible; otherwise it waits for the next Arrange,
            // because the Visible setter does not arrange.
            this.List.Add(selectionHandle);
			// Update the new handle size before it is positioned
			selectionHandle.Visible = this.visible;
			// handleIsExpanded is never changed, so new handles always start collapsed, which
			// keeps the one-expanded rule.
			selectionHandle.IsExpanded = handleIsExpanded;
			selectionHandle.Size = handleSize;
			selectionHandle.ExpandedHeight = handleExpandedHeight;
			selectionHandle.HeaderHeight = headerHeight;
			selectionHandle.BorderStyle  = handleBorderStyle;
			selectionHandle.BorderCornerRadius = handleBorderCornerRadius;
			selectionHandle.CollapsedHeaderBackColor = this.handleCollapsedHeaderBackColor;
			selectionHandle.CollapsedHeaderForeColor = this.handleCollapsedHeaderForeColor;
			selectionHandle.CollapsedBorderColor = this.handleCollapsedBorderColor;
			selectionHandle.ExpandedHeaderBackColor = this.handleExpandedHeaderBackColor;
			selectionHandle.ExpandedHeaderForeColor = this.handleExpandedHeaderForeColor;
			selectionHandle.ExpandedBackColor = this.handleExpandedBackColor;
			selectionHandle.ExpandedForeColor = this.handleExpandedForeColor;
			selectionHandle.ExpandedBorderColor = this.handleExpandedBorderColor;
			// Add event handler
			selectionHandle.MouseEnter +=new EventHandler(this.selectionHandle_MouseEnter);
			selectionHandle.MouseLeave += new EventHandler(this.selectionHandle_MouseLeave);
			selectionHandle.Expanded += new EventHandler(this.selectionHandle_SizeChanged);
			selectionHandle.Collapsed += new EventHandler(this.selectionHandle_SizeChanged);
			if (this.visible) this.Arrange();
		}
 
		/// <summary>
		/// Removes a SelectionHandle object from the current instance of SelectionHandleLayout.
		/// </summary>
		/// <param name="obj">An instance of a SelectionHandle object</param>
        public void Remove(object obj)
		{
			// An unknown object produces a message box rather than an exception. This overload
			// does not call Arrange.
			if (this.List.Contains(obj))
			{
				// Removing a new delegate instance works because delegates compare equal by target
				// and method.
				SelectionHandle selectionHandle = obj as SelectionHandle;
				// Remove event handler
				selectionHandle.MouseEnter -= new EventHandler(this.selectionHandle_MouseEnter);
				selectionHandle.MouseLeave -= new EventHandler(this.selectionHandle_MouseLeave);
				selectionHandle.Expanded -= new EventHandler(this.selectionHandle_SizeChanged);
				selectionHandle.Collapsed -= new EventHandler(this.selectionHandle_SizeChanged);
				this.List.Remove(obj);
			}
			else
				MessageBox.Show("Object to be removed cannot be found!");
		}

		/// <summary>
		/// Removes a SelectionHandle from the current instance of SelectionHandleLayout at a specific index.
		/// </summary>
		/// <param name="index">The index of the object to remove (zero based)</param>
        public void Remove(int index)
		{
			// Valid indices run from 0 to Count - 1, so on an empty list every index is rejected
			// with a message box.
			if (index > Count - 1 || index < 0)
			{
				// Index must be within bounds!
				MessageBox.Show("Index not valid!");
			}
			else
			{
                SelectionHandle selectionHandle = (SelectionHandle)List[index];
				// Remove event handler
				selectionHandle.MouseEnter -= new EventHandler(this.selectionHandle_MouseEnter);
				selectionHandle.MouseLeave -= new EventHandler(this.selectionHandle_MouseLeave);
				selectionHandle.Expanded  -= new EventHandler(this.selectionHandle_SizeChanged);
				selectionHandle.Collapsed -= new EventHandler(this.selectionHandle_SizeChanged);
				List.RemoveAt(index);
				if (this.visible) this.Arrange();
			}
		}
		/// <summary>
		/// Removes all SelectionHandle objects from the current instance of SelectionHandleLayout.
		/// </summary>
		public void RemoveAll()
		{
			// Remove all items
            for (int pos = List.Count - 1; pos >= 0; pos--)
			{
                // Walking from the end means RemoveAt never shifts an index not yet visited.
                SelectionHandle selectionHandle = (SelectionHandle)List[pos];
				// Remove event handler
				selectionHandle.MouseEnter -= new EventHandler(this.selectionHandle_MouseEnter);
				selectionHandle.MouseLeave -= new EventHandler(this.selectionHandle_MouseLeave);
				// Remove event handler
				selectionHandle.Expanded  -= new EventHandler(this.selectionHandle_SizeChanged);
				selectionHandle.Collapsed -= new EventHandler(this.selectionHandle_SizeChanged);
                List.RemoveAt(pos);
			}
			// update positions
			if (this.visible) this.Arrange();
		}
		#endregion
        
		#region methods
		/// <summary>
		/// Arrange the items in a vertical arrangement. Typically used if the size
		/// of the elements change and the spacing needs to change to accommodate.
		/// </summary>
		public void Arrange()
		{
			// The relevant size values
			// -------------------------------------------
			if (disallowedArea.Width == 0 || disallowedArea.Height == 0) return;
			// Reached only when DisallowedArea has a nonzero width and height. The caller's
			// visibility is saved and all handles are hidden while they are moved; it is restored
			// at the end.
			bool visible = this.visible;
			this.Visible = false;
			// Only left-side handles are measured. The widest one sets how far the left block is
			// shifted, so it ends 20 px before the area.
			int widthLargestElement = 0;
			// -------------------------------------------

			int centerX = (disallowedArea.Left + disallowedArea.Right ) / 2;

			// Index 0 holds the handles left of the centre, index 1 those right of it.
			SelectionHandleBlock[] blocks = new SelectionHandleBlock[2];
			blocks[0] = new SelectionHandleBlock();
			blocks[1] = new SelectionHandleBlock();

			// Start position
			// -------------------------------------------- 
			blocks[0].VerticalSeparation = 10;
			blocks[1].VerticalSeparation = 10;

			// First set them all out to determine their dimensions in the right-left direction
            foreach (SelectionHandle selectionHandle in this.List)
			{
				// The side is chosen from the handle's current centre, not from list order. For
				// example, an area from 200 to 600 gives centerX 400. A handle at Left 250 with
				// Width 184 has its centre at 342, so it goes left. A centre exactly on centerX
				// goes right.
				if (selectionHandle.Left + (selectionHandle.Width / 2) < centerX)
				{
					if (selectionHandle.Width > widthLargestElement)
						widthLargestElement = selectionHandle.Width;

					// Add it to the left block
					blocks[0].Add(selectionHandle);
					// The anchor keeps each handle on its own side when the parent is resized.
					selectionHandle.Anchor = AnchorStyles.Top | AnchorStyles.Left;
				}
				else
				{
					// Add it to the right block
					blocks[1].Add(selectionHandle);
					selectionHandle.Anchor = AnchorStyles.Top | AnchorStyles.Right;
				}
				// this.visible is false here after the hiding above, so every handle stays hidden
				// until the final restore.
				selectionHandle.Visible = this.visible;
				// Keeps the handles above the image they surround.
				selectionHandle.BringToFront();
			}
            
			// Now start placing the blocks to the left and right of the image
			blocks[0].Left = disallowedArea.Left-20-widthLargestElement;
			// With DisallowedArea Left 300 and Right 700 and a widest left handle of 184, the left
			// block starts at 96 and the right block at 720.
			blocks[1].Left = disallowedArea.Right+20;
			// Both columns start at the same height, TopMargin below the top of Bounds.
			blocks[0].Top = bounds.Top+topMargin;
			blocks[1].Top = bounds.Top+topMargin;

			// And make sure all handles are visible again if that was the case prior to the call to Arrange()
			this.Visible = visible;
		}

		/// <summary>
		/// Collapse all items keeping their position in the vertical arrangement.
		/// </summary>
		public void CollapseAll()
		{
            foreach (SelectionHandle selectionHandle in this.List)
			{
				if  (selectionHandle.IsExpanded == true)
					selectionHandle.CollapseView();
			}
			Arrange();
		}
		#endregion
	}
}
