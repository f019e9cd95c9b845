/*
 * Wraps the base handle with three sliders (angle, anterior/posterior offset and medial/lateral
 * offset) plus their side labels. InitializeComponent builds them inside the inherited
 * pnlControlContainer. Each slider's range runs from -10 to the TrackBar default maximum of 10.
 * The public properties read and write the slider values and ranges directly, with no caching.
 * Every MouseDown, Scroll and MouseUp on a slider is raised again through a matching public event,
 * with this control as the sender.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MELTAZA.ELNOREN.Forms.Controls
{
	/// <summary>
	/// The base class supplies pnlControlContainer, HeaderHeight and BorderColor, which
	/// InitializeComponent configures.
	/// </summary>
	public class DistalPlateSelectionHandle : MELTAZA.ELNOREN.Forms.Controls.SelectionHandle
	{
		private System.Windows.Forms.Label labelAngle;
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TrackBar trackBarAngle;
		private System.Windows.Forms.Label labelPosterior;
		private System.Windows.Forms.TrackBar trackBarOffsetX;
		private System.Windows.Forms.Label labelAnterior;
		private System.Windows.Forms.Label labelMedial;
		private System.Windows.Forms.TrackBar trackBarOffsetY;
		private System.Windows.Forms.Label labelLateral;

		/// <summary>
		/// A caller can watch a whole drag by handling MouseDown, then each Scroll, then MouseUp
		/// for the same slider.
		/// </summary>
		public event MouseEventHandler TrackBarAngleMouseDown;
		public event EventHandler TrackBarAngleScroll;
		public event MouseEventHandler TrackBarAngleMouseUp;
		public event MouseEventHandler TrackBarOffsetXMouseDown;
		public event EventHandler TrackBarOffsetXScroll;
		public event MouseEventHandler TrackBarOffsetXMouseUp;
		public event MouseEventHandler TrackBarOffsetYMouseDown;
		public event EventHandler TrackBarOffsetYScroll;
		public event MouseEventHandler TrackBarOffsetYMouseUp;
		/// <summary>
		/// Must run before any property is used, because every property reads a field that
		/// InitializeComponent creates.
		/// </summary>
		public DistalPlateSelectionHandle()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only an explicit Dispose releases the components container; a finalizer call skips
			// straight to the base.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelAngle = new System.Windows.Forms.Label();
			this.trackBarAngle = new System.Windows.Forms.TrackBar();
			this.labelPosterior = new System.Windows.Forms.Label();
			this.trackBarOffsetX = new System.Windows.Forms.TrackBar();
			this.labelAnterior = new System.Windows.Forms.Label();
			this.labelMedial = new System.Windows.Forms.Label();
			this.trackBarOffsetY = new System.Windows.Forms.TrackBar();
			this.labelLateral = new System.Windows.Forms.Label();
			this.pnlControlContainer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarAngle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarOffsetX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarOffsetY)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlControlContainer
			// 
			this.pnlControlContainer.Controls.Add(this.labelLateral);
			this.pnlControlContainer.Controls.Add(this.trackBarOffsetY);
			this.pnlControlContainer.Controls.Add(this.labelMedial);
			this.pnlControlContainer.Controls.Add(this.labelAnterior);
			this.pnlControlContainer.Controls.Add(this.trackBarOffsetX);
			this.pnlControlContainer.Controls.Add(this.labelPosterior);
			this.pnlControlContainer.Controls.Add(this.trackBarAngle);
			this.pnlControlContainer.Controls.Add(this.labelAngle);
			this.pnlControlContainer.Cursor = System.Windows.Forms.Cursors.Default;
			this.pnlControlContainer.Location = new System.Drawing.Point(8, 36);
			this.pnlControlContainer.Name = "pnlControlContainer";
			this.pnlControlContainer.Size = new System.Drawing.Size(168, 122);
			// 
			// labelAngle
			// 
			this.labelAngle.Location = new System.Drawing.Point(0, 24);
			this.labelAngle.Name = "labelAngle";
			this.labelAngle.Size = new System.Drawing.Size(40, 30);
			this.labelAngle.TabIndex = 0;
			this.labelAngle.Text = "Angle";
			// 
			// trackBarAngle
			// 
			this.trackBarAngle.AutoSize = false;
			this.trackBarAngle.Location = new System.Drawing.Point(35, 24);
			this.trackBarAngle.Minimum = -10;
			this.trackBarAngle.Name = "trackBarAngle";
			this.trackBarAngle.Size = new System.Drawing.Size(93, 20);
			this.trackBarAngle.TabIndex = 1;
			this.trackBarAngle.TickFrequency = 5;
			this.trackBarAngle.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarAngle_MouseUp);
			this.trackBarAngle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarAngle_MouseDown);
			this.trackBarAngle.Scroll += new System.EventHandler(this.trackBarAngle_Scroll);
			// 
			// labelPosterior
			// 
			this.labelPosterior.Location = new System.Drawing.Point(0, 56);
			this.labelPosterior.Name = "labelPosterior";
			this.labelPosterior.Size = new System.Drawing.Size(40, 30);
			this.labelPosterior.TabIndex = 2;
			this.labelPosterior.Text = "Post.";
			// 
			// trackBarOffsetX
			// 
			this.trackBarOffsetX.AutoSize = false;
			this.trackBarOffsetX.Location = new System.Drawing.Point(35, 56);
			this.trackBarOffsetX.Minimum = -10;
			this.trackBarOffsetX.Name = "trackBarOffsetX";
			this.trackBarOffsetX.Size = new System.Drawing.Size(93, 20);
			this.trackBarOffsetX.TabIndex = 3;
			this.trackBarOffsetX.TickFrequency = 5;
			this.trackBarOffsetX.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarOffsetX_MouseUp);
			this.trackBarOffsetX.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarOffsetX_MouseDown);
			this.trackBarOffsetX.Scroll += new System.EventHandler(this.trackBarOffsetX_Scroll);
			// 
			// labelAnterior
			// 
			this.labelAnterior.Location = new System.Drawing.Point(136, 56);
			this.labelAnterior.Name = "labelAnterior";
			this.labelAnterior.Size = new System.Drawing.Size(40, 30);
			this.labelAnterior.TabIndex = 4;
			this.labelAnterior.Text = "Ant.";
			// 
			// labelMedial
			// 
			this.labelMedial.Location = new System.Drawing.Point(0, 88);
			this.labelMedial.Name = "labelMedial";
			this.labelMedial.Size = new System.Drawing.Size(40, 30);
			this.labelMedial.TabIndex = 5;
			this.labelMedial.Text = "Med.";
			// 
			// trackBarOffsetY
			// 
			this.trackBarOffsetY.AutoSize = false;
			this.trackBarOffsetY.Location = new System.Drawing.Point(35, 88);
			this.trackBarOffsetY.Minimum = -10;
			this.trackBarOffsetY.Name = "trackBarOffsetY";
			this.trackBarOffsetY.Size = new System.Drawing.Size(93, 20);
			this.trackBarOffsetY.TabIndex = 6;
			this.trackBarOffsetY.TickFrequency = 5;
			this.trackBarOffsetY.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackBarOffsetY_MouseUp);
			this.trackBarOffsetY.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackBarOffsetY_MouseDown);
			this.trackBarOffsetY.Scroll += new System.EventHandler(this.trackBarOffsetY_Scroll);
			// 
			// labelLateral
			// 
			this.labelLateral.Location = new System.Drawing.Point(136, 88);
			this.labelLateral.Name = "labelLateral";
			this.labelLateral.Size = new System.Drawing.Size(40, 30);
			this.labelLateral.TabIndex = 7;
			this.labelLateral.Text = "Lat.";
			// 
			// DistalPlateSelectionHandle
			// 
			this.BorderColor = System.Drawing.Color.Empty;
			this.ForeColor = System.Drawing.Color.Black;
			this.HeaderHeight = 36;
			this.Name = "DistalPlateSelectionHandle";
			this.Size = new System.Drawing.Size(184, 160);
			this.pnlControlContainer.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarAngle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarOffsetX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarOffsetY)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Overwrites the "Angle" caption set in InitializeComponent.
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		public string AngleLabelText
		{
			get
			{
				return labelAngle.Text;
			}
			set
			{
				labelAngle.Text = value;
			}
		}

		/// <summary>
		/// A value outside AngleMinimum..AngleMaximum makes TrackBar throw
		/// ArgumentOutOfRangeException. Setting it from code does not raise TrackBarAngleScroll,
		/// since TrackBar raises Scroll only for user moves.
		/// </summary>
		[Category("Behavior")]
		[Browsable(true)]
		public int Angle
		{
			get
			{
				return trackBarAngle.Value;
			}
			set
			{
				trackBarAngle.Value = value;
			}
		}
		/// <summary>
		/// The slider sits between the "Post." and "Ant." labels. The range rules for Angle apply
		/// here too.
		/// </summary>
		[Category("Behavior")]
		[Browsable(true)]
		public int OffsetX
		{
			get
			{
				return trackBarOffsetX.Value;
			}
			set
			{
				trackBarOffsetX.Value = value;
			}
		}
		/// <summary>
		/// The slider sits between the "Med." and "Lat." labels. The range rules for Angle apply
		/// here too.
		/// </summary>
		[Category("Behavior")]
		[Browsable(true)]
		public int OffsetY
		{
			get
			{
				return trackBarOffsetY.Value;
			}
			set
			{
				trackBarOffsetY.Value = value;
			}
		}

		/// <summary>
		/// Widen the range before assigning a value outside the old range; otherwise the Value
		/// setter throws.
		/// </summary>
		[Category("Behavior")]
		[Browsable(true)]
		public int AngleMinimum
		{
			get
			{
				return trackBarAngle.Minimum;
			}
			set
			{
				trackBarAngle.Minimum = value;
			}
		}

		[Category("Behavior")]
		[Browsable(true)]
		public int AngleMaximum
		{
			get
			{
				return trackBarAngle.Maximum;
			}
			set
			{
				trackBarAngle.Maximum = value;
			}
		}

		[Category("Behavior")]
		[Browsable(true)]
		public int OffsetXMinimum
		{
			get
			{
				return trackBarOffsetX.Minimum;
			}
			set
			{
				trackBarOffsetX.Minimum = value;
			}
		}

		[Category("Behavior")]
		[Browsable(true)]
		public int OffsetXMaximum
		{
			get
			{
				return trackBarOffsetX.Maximum;
			}
			set
			{
				trackBarOffsetX.Maximum = value;
			}
		}

		[Category("Behavior")]
		[Browsable(true)]
		public int OffsetYMinimum
		{
			get
			{
				return trackBarOffsetY.Minimum;
			}
			set
			{
				trackBarOffsetY.Minimum = value;
			}
		}
		[Category("Behavior")]
		[Browsable(true)]
		public int OffsetYMaximum
		{
			get
			{
				return trackBarOffsetY.Maximum;
			}
			set
			{
				trackBarOffsetY.Maximum = value;
			}
		}

		/// <summary>
		/// With no subscribers the null check drops the event. Passing this instead of sender hides
		/// the inner TrackBar from subscribers, who read the value through Angle.
		/// </summary>
		private void trackBarAngle_Scroll(object sender, System.EventArgs e)
		{
			if(TrackBarAngleScroll != null)
				TrackBarAngleScroll(this, e);
		}

		private void trackBarAngle_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(TrackBarAngleMouseUp != null)
				TrackBarAngleMouseUp(this, e);
		}

		private void trackBarAngle_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(TrackBarAngleMouseDown != null)
				TrackBarAngleMouseDown(this, e);
		}

		/// <summary>
		/// The offset handlers follow the same pattern as the angle ones.
		/// </summary>
		private void trackBarOffsetX_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(TrackBarOffsetXMouseDown != null)
				TrackBarOffsetXMouseDown(this, e);
		}

		private void trackBarOffsetX_Scroll(object sender, System.EventArgs e)
		{
			if(TrackBarOffsetXScroll != null)
				TrackBarOffsetXScroll(this, e);
		}

		private void trackBarOffsetX_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(TrackBarOffsetXMouseUp != null)
				TrackBarOffsetXMouseUp(this, e);
		}

		private void trackBarOffsetY_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(TrackBarOffsetYMouseDown != null)
				TrackBarOffsetYMouseDown(this, e);
		}

		private void trackBarOffsetY_Scroll(object sender, System.EventArgs e)
		{
			if(TrackBarOffsetYScroll != null)
				TrackBarOffsetYScroll(this, e);
		}

		private void trackBarOffsetY_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(TrackBarOffsetYMouseUp != null)
				TrackBarOffsetYMouseUp(this, e);
		}
	}
}
