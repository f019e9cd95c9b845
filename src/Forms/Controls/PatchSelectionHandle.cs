using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MELTAZA.ELNOREN.Forms.Controls
{
	/// <summary>
	///  This is a <see cref="SelectionHandle">Selection Handle</see> that is also a TrackBar.
	/// </summary>
	public class PatchSelectionHandle : MELTAZA.ELNOREN.Forms.Controls.SelectionHandle
	{
		#region Component Designer generated code
		/// <summary>
		/// These controls are created in InitializeComponent. labelView and buttonView are declared
		/// with the data members further down.
		/// </summary>
		private System.Windows.Forms.TrackBar trackBarAdjust;
		private System.Windows.Forms.Label labelReset;
		private System.Windows.Forms.Button buttonReset;
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Subscribers are held in these private delegates behind the custom event accessors below.
		/// The handlers re-raise the inner controls' events with this handle as sender.
		/// </summary>
		private System.Windows.Forms.MouseEventHandler trackBarMouseDownHandler;
    private System.EventHandler trackBarScrollHandler;
    private System.Windows.Forms.MouseEventHandler trackBarMouseUpHandler;
    private System.EventHandler resetPatchClickHandler;
    private System.EventHandler bestViewDirectionClickHandler;
		
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.trackBarAdjust = new System.Windows.Forms.TrackBar();
			this.labelReset = new System.Windows.Forms.Label();
			this.buttonReset = new System.Windows.Forms.Button();
			this.labelView = new System.Windows.Forms.Label();
			this.buttonView = new System.Windows.Forms.Button();
			this.pnlControlContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAdjust)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlControlContainer
			// 
			this.pnlControlContainer.Controls.Add(this.labelView);
			this.pnlControlContainer.Controls.Add(this.buttonView);
			this.pnlControlContainer.Controls.Add(this.buttonReset);
			this.pnlControlContainer.Controls.Add(this.labelReset);
			this.pnlControlContainer.Controls.Add(this.trackBarAdjust);
			this.pnlControlContainer.Cursor = System.Windows.Forms.Cursors.Default;
			this.pnlControlContainer.Location = new System.Drawing.Point( 8, 36);
			this.pnlControlContainer.Name = "pnlControlContainer";
			this.pnlControlContainer.Size = new System.Drawing.Size(168, 122);
			// 
			// trackBarAdjust
			// 
			this.trackBarAdjust.AutoSize = false;
			this.trackBarAdjust.Location = new System.Drawing.Point(10, 10);
			this.trackBarAdjust.Name = "trackBarAdjust";
			this.trackBarAdjust.Size = new System.Drawing.Size(142, 20);
			this.trackBarAdjust.TabIndex = 0;
			this.trackBarAdjust.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarAdjust_MouseUp);
			this.trackBarAdjust.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarAdjust_MouseDown);
			this.trackBarAdjust.Scroll += new System.EventHandler(this.trackBarAdjust_Scroll);
			// 
			// labelReset
			// 
			this.labelReset.Location = new System.Drawing.Point(0, 56);
			this.labelReset.Name = "labelReset";
			this.labelReset.Size = new System.Drawing.Size(88, 30);
			this.labelReset.TabIndex = 1;
			this.labelReset.Text = "labelReset";
			// 
			// buttonReset
			// 
			this.buttonReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonReset.Location = new System.Drawing.Point(88, 56);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.TabIndex = 2;
			this.buttonReset.Text = "buttonReset";
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// labelView
			// 
			this.labelView.Location = new System.Drawing.Point(0, 88);
			this.labelView.Name = "labelView";
			this.labelView.Size = new System.Drawing.Size(88, 30);
			this.labelView.TabIndex = 3;
			this.labelView.Text = "labelView";
			// 
			// buttonView
			// 
			this.buttonView.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonView.Location = new System.Drawing.Point(88, 88);
			this.buttonView.Name = "buttonView";
			this.buttonView.TabIndex = 4;
			this.buttonView.Text = "buttonView";
			this.buttonView.Click += new System.EventHandler(this.buttonView_Click);
			// 
			// PatchSelectionHandle
			// 
			this.BorderColor = System.Drawing.Color.Empty;
			this.ForeColor = System.Drawing.Color.Black;
			this.HeaderHeight = 36;
			this.Name = "PatchSelectionHandle";
			this.Size = new System.Drawing.Size(184, 160);
			this.pnlControlContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarAdjust)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		#endregion
		
		#region data members

		// our textual instructions
		private String patchName;
		private System.Windows.Forms.Label labelView;
		private System.Windows.Forms.Button buttonView;
		// a Reset value to show on top of the Reset button
		private Int32 resetValue;
    /// <summary>
    /// Defaults to true to match the designer, which leaves labelView and buttonView visible.
    /// Setting it false hides both.
    /// </summary>
    private bool hasBestViewDirectionButton = true;

		// Best view direction
		private MELTAZA.ELNOREN.Direction bestViewDirection;

		#endregion
		
		#region Constructor
		/// <summary>
		///  Constructor for PatchSelectionHandle control
		/// </summary>
		public PatchSelectionHandle()
		{
			// InitializeComponent must run first, because every property setter reaches into the
			// child controls it creates.
			InitializeComponent();
    }
		#endregion
		
		#region Properties
		
		/// <summary>
		/// The Patch Name for this control
		/// </summary>
		[Category("Behavior"),Browsable(true)]
		public String PatchName
		{
			get { return patchName; }
			set { patchName = value; }
		}

		/// <summary>
		/// The minimum range allowed by this PatchSelectionHandle's track bar
		/// </summary>
		[Category("Behavior"),Browsable(true)]
		public Int32 Minimum
		{
			get { return trackBarAdjust.Minimum ; }
			// TrackBar raises Maximum when a new Minimum exceeds it, and moves Value back into
			// range.
			set { trackBarAdjust.Minimum = value; }
		}

		/// <summary>
		/// The maximum range allowed by this PatchSelectionHandle's track bar
		/// </summary>
		[Category("Behavior"),Browsable(true)]
		public Int32 Maximum
		{
			get { return trackBarAdjust.Maximum ; }
			set { trackBarAdjust.Maximum = value; }
		}
		
		/// <summary>
		/// The change between each successive tick mark in the track bar
		/// </summary>
		[Category("Appearance"),Browsable(true)]
		public Int32 TickFrequency
		{
			get { return trackBarAdjust.TickFrequency ; }
			set { trackBarAdjust.TickFrequency = value; }
		}
		
		/// <summary>
		/// The value currently selected in the track bar
		/// </summary>
		[Category("Behavior"),Browsable(true)]
		public Int32 Value
		{
			get { return trackBarAdjust.Value ; }
			// TrackBar throws ArgumentOutOfRangeException for a value outside Minimum..Maximum.
			// Call CheckAndUpdateLimits first for values that may lie outside.
			set { trackBarAdjust.Value = value; }
		}
		
		
		/// <summary>
		/// The text to display on the label next to the Reset button
		/// </summary>
		[Category("Appearance"),Browsable(true)]
		public String ResetLabelText
		{
			get { return labelReset.Text ; }
			set { labelReset.Text = value; }
		}
		
		/// <summary>
		/// The value to display on the Reset button
		/// </summary>
		[Category("Appearance"),Browsable(true)]
		public Int32 ResetValue
		{
			get { return resetValue ; }
			set { 
				resetValue = value;
				// The button shows the value in millimetres, e.g. 5 gives "5mm". The track bar is
				// not changed here.
				buttonReset.Text = resetValue.ToString() + "mm";
			}
		}

		/// <summary>
		/// Indicates whether the control has the views button
		/// </summary>
		[Category("Appearance"),Browsable(true)]
		public bool HasBestViewDirectionButton
		{
      get { return hasBestViewDirectionButton; }
			set
			{
				hasBestViewDirectionButton = value;
				labelView.Visible = value;
				buttonView.Visible = value;
			}
		}
		
		/// <summary>
		/// The text to display on the label next to the Best View button
		/// </summary>
		[Category("Appearance"),Browsable(true)]
		public String BestViewLabelText
		{
			get { return labelView.Text ; }
			set { labelView.Text = value; }
		}
		
		/// <summary>
		/// The text to display on the Best View button
		/// </summary>
		[Category("Appearance"),Browsable(true)]
		public String BestViewButtonText
		{
			get { return buttonView.Text ; }
			set { 
				buttonView.Text = value;
			}
		}

		/// <summary>
		/// The best view direction for this patch
		/// </summary>
		[Category("Behavior"),Browsable(true)]
		public MELTAZA.ELNOREN.Direction BestViewDirection
		{
			get { return bestViewDirection ; }
			set { 
				// The direction is only stored here. Clicking the view button raises
				// BestViewDirectionClick, and subscribers read it from this property.
				bestViewDirection = value;
			}
		}
		#endregion
		
		#region Public methods

		/// <summary>
		/// This method checks whether the new value for the track bar
		/// lies within the current limits, and extends them if it does not.
		/// 
		/// Current behaviour of the track bar is that it starts at a preset value
		/// and expands its limits as and when it goes beyond the allowed limits.
		/// Since we now allow people to type in values manually, we need some way
		/// of extending the display range of the track bar when the values go
		/// beyond the track bar's limits.
		/// 
		/// We do not want to shrink the range currently displayed because the user
		/// may still have the scroll thumb control pressed.
		/// </summary>
		/// <param name="value"> The new value to be displayed on the track bar</param>
		public void CheckAndUpdateLimits(Int32 value)
		{
			// The limits only ever widen. A range of 0..10 with value 15 becomes 0..15, and it
			// stays that way when later values fall back inside.
			if (value > trackBarAdjust.Maximum)
			{
				trackBarAdjust.Maximum = value;
			}
			if (value < trackBarAdjust.Minimum)
			{
				trackBarAdjust.Minimum = value;
			}
		}
		
		#endregion
		
		#region Event handlers
		
		/// <summary>
		///		Occurs when the mouse button is pressed down on the track bar.
		/// </summary>
		public event MouseEventHandler TrackBarMouseDown
		{
			add { trackBarMouseDownHandler += value; }
			remove { trackBarMouseDownHandler -= value; }
		}
		
		/// <summary>
		///		Occurs when a track bar control has been moved by using either the mouse or the
		///		keyboard.
		/// </summary>
		public event System.EventHandler TrackBarScroll
		{
			add { trackBarScrollHandler += value; }
			remove { trackBarScrollHandler -= value; }
		}
		
		/// <summary>
		///		Occurs when a track bar control has been released.
		/// </summary>
		public event MouseEventHandler TrackBarMouseUp
		{
			add { trackBarMouseUpHandler += value; }
			remove { trackBarMouseUpHandler -= value; }
		}

		/// <summary>
		///		Occurs when the Reset Patch button is clicked.
		/// </summary>
		public event System.EventHandler ResetPatchClick
		{
			add { resetPatchClickHandler += value; }
			remove { resetPatchClickHandler -= value; }
		}
		
		/// <summary>
		/// Occurs when the Best View Direction button on a PatchSelectionHandle is clicked
		/// </summary>
		public event System.EventHandler BestViewDirectionClick
		{
			add { bestViewDirectionClickHandler += value; }
			remove { bestViewDirectionClickHandler -= value; }
		}

		/// <summary>
		/// Handles the event that the mouse button is pressed down on the track bar.
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Event argument data.</param>
		private void trackBarAdjust_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The sender passed on is this handle, not the inner TrackBar. The same holds for the
			// other handlers below.
			if (trackBarMouseDownHandler != null)
			{
				trackBarMouseDownHandler(this, e);
			}
		}
		
		/// <summary>
		/// Handles the event that the track bar has been scrolled.
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Event argument data.</param>
		private void trackBarAdjust_Scroll(object sender, System.EventArgs e)
		{
			if (trackBarScrollHandler != null)
			{
				trackBarScrollHandler(this, e);
			}
		}
		
		/// <summary>
		/// Handles the event that the mouse button has been released on the track bar.
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Event argument data.</param>
		private void trackBarAdjust_MouseUp(object sender, MouseEventArgs e)
		{
			if (trackBarMouseUpHandler != null)
			{
				trackBarMouseUpHandler(this, e);
			}
		}

		/// <summary>
		/// Handles the event that the Reset button has been clicked
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Event argument data.</param>
		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			if (resetPatchClickHandler != null)
			{
				resetPatchClickHandler(this, e);
			}
		}

		/// <summary>
		/// Handles the event that the Best View Direction button has been clicked
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="e">Event argument data.</param>
		private void buttonView_Click(object sender, System.EventArgs e)
		{
			if (bestViewDirectionClickHandler != null)
			{
				bestViewDirectionClickHandler(this, e);
			}
		}
		#endregion
	}
}
