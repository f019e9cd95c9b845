/*
 * Shows tracking data in a selection handle as a two-column grid of right-aligned captions and
 * left-aligned values, placed in the inherited container panel. Callers push integer values
 * through write-only properties, which add a unit suffix or blank the value label when given
 * Constants.OBNOVALUEINT. Designer-browsable string setters can replace the header and the
 * circumference and volume captions. Nothing can be read back, because the properties have no
 * getters.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MELTAZA.CI;

namespace MELTAZA.ELNOREN.Forms.Controls
{
	/// <summary>
	/// Selection handle showing tracking information.
	/// </summary>
	public class TrackingSelectionHandle : SelectionHandle
	{
		#region windows form designer variables
		/// <summary>
		/// Caption labels fill the left column, 88 pixels wide, with one row every 24 pixels from
		/// y=16 to y=112.
		/// </summary>
		private System.Windows.Forms.Label labelZLevel;
		private System.Windows.Forms.Label labelML;
		private System.Windows.Forms.Label labelAP;
		private System.Windows.Forms.Label labelCircumference;
		private System.Windows.Forms.Label labelVolume;
		/// <summary>
		/// Value labels start at x=88 on the same rows as their captions, so each row's caption and
		/// value line up.
		/// </summary>
		private System.Windows.Forms.Label labelZLevelValue;
		private System.Windows.Forms.Label labelMLValue;
		private System.Windows.Forms.Label labelAPValue;
		private System.Windows.Forms.Label labelCircumferenceValue;
		private System.Windows.Forms.Label labelVolumeValue;

		private System.ComponentModel.IContainer components = null;
		#endregion variables

		#region constructors and dispose
		/// <summary>
		/// Creates a new instance of the TrackingSelectionHandle class.
		/// </summary>
		public TrackingSelectionHandle()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Child labels are disposed through the base class's control collection, and only the
			// designer container is released here.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion constructors and dispose

		#region initialization
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelZLevel = new System.Windows.Forms.Label();
			this.labelML = new System.Windows.Forms.Label();
			this.labelAP = new System.Windows.Forms.Label();
			this.labelCircumference = new System.Windows.Forms.Label();
			this.labelVolume = new System.Windows.Forms.Label();
			this.labelZLevelValue = new System.Windows.Forms.Label();
			this.labelMLValue = new System.Windows.Forms.Label();
			this.labelAPValue = new System.Windows.Forms.Label();
			this.labelCircumferenceValue = new System.Windows.Forms.Label();
			this.labelVolumeValue = new System.Windows.Forms.Label();
			this.pnlControlContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlControlContainer
			// 
			this.pnlControlContainer.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.labelZLevelValue,
																							  this.labelZLevel,
																							  this.labelML,
																							  this.labelAP,
																							  this.labelCircumference,
																							  this.labelVolume,
																							  this.labelMLValue,
																							  this.labelAPValue,
																							  this.labelCircumferenceValue,
																							  this.labelVolumeValue});
			this.pnlControlContainer.Cursor = System.Windows.Forms.Cursors.Default;
			this.pnlControlContainer.Name = "pnlControlContainer";
			this.pnlControlContainer.Size = new System.Drawing.Size(144, 134);
			// 
			// labelZLevel
			// 
			this.labelZLevel.Location = new System.Drawing.Point(0, 16);
			this.labelZLevel.Name = "labelZLevel";
			this.labelZLevel.Size = new System.Drawing.Size(88, 16);
			this.labelZLevel.TabIndex = 0;
			this.labelZLevel.Text = "Z:";
			this.labelZLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelML
			// 
			this.labelML.Location = new System.Drawing.Point(0, 40);
			this.labelML.Name = "labelML";
			this.labelML.Size = new System.Drawing.Size(88, 16);
			this.labelML.TabIndex = 0;
			this.labelML.Text = "ML:";
			this.labelML.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelAP
			// 
			this.labelAP.Location = new System.Drawing.Point(0, 64);
			this.labelAP.Name = "labelAP";
			this.labelAP.Size = new System.Drawing.Size(88, 16);
			this.labelAP.TabIndex = 0;
			this.labelAP.Text = "AP:";
			this.labelAP.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelCircumference
			// 
			this.labelCircumference.Location = new System.Drawing.Point(0, 88);
			this.labelCircumference.Name = "labelCircumference";
			this.labelCircumference.Size = new System.Drawing.Size(88, 16);
			this.labelCircumference.TabIndex = 0;
			this.labelCircumference.Text = "Circumference:";
			this.labelCircumference.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelVolume
			// 
			this.labelVolume.Location = new System.Drawing.Point(0, 112);
			this.labelVolume.Name = "labelVolume";
			this.labelVolume.Size = new System.Drawing.Size(88, 16);
			this.labelVolume.TabIndex = 0;
			this.labelVolume.Text = "Volume:";
			this.labelVolume.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelZLevelValue
			// 
			this.labelZLevelValue.Location = new System.Drawing.Point(88, 16);
			this.labelZLevelValue.Name = "labelZLevelValue";
			this.labelZLevelValue.Size = new System.Drawing.Size(48, 16);
			this.labelZLevelValue.TabIndex = 1;
			this.labelZLevelValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelMLValue
			// 
			this.labelMLValue.Location = new System.Drawing.Point(88, 40);
			this.labelMLValue.Name = "labelMLValue";
			this.labelMLValue.Size = new System.Drawing.Size(48, 16);
			this.labelMLValue.TabIndex = 1;
			this.labelMLValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelAPValue
			// 
			this.labelAPValue.Location = new System.Drawing.Point(88, 64);
			this.labelAPValue.Name = "labelAPValue";
			this.labelAPValue.Size = new System.Drawing.Size(48, 16);
			this.labelAPValue.TabIndex = 1;
			this.labelAPValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelCircumferenceValue
			// 
			this.labelCircumferenceValue.Location = new System.Drawing.Point(88, 88);
			this.labelCircumferenceValue.Name = "labelCircumferenceValue";
			this.labelCircumferenceValue.Size = new System.Drawing.Size(48, 16);
			this.labelCircumferenceValue.TabIndex = 1;
			this.labelCircumferenceValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelVolumeValue
			// 
			this.labelVolumeValue.Location = new System.Drawing.Point(88, 112);
			this.labelVolumeValue.Name = "labelVolumeValue";
			this.labelVolumeValue.Size = new System.Drawing.Size(48, 16);
			this.labelVolumeValue.TabIndex = 1;
			this.labelVolumeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TrackingSelectionHandle
			// 
			this.BorderColor = System.Drawing.Color.Empty;
			this.ForeColor = System.Drawing.Color.Black;
			this.Name = "TrackingSelectionHandle";
			this.Size = new System.Drawing.Size(160, 160);
			this.pnlControlContainer.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion designer code
		#endregion initialization

        #region methods
        /// <summary>
		/// The z level of the tracking information.
		/// </summary>
		public int ZLevel
		{
			set
			{
				// The marker value clears the label instead of printing the raw number, so a stale
				// reading disappears; for example, 12 shows as "12mm".
				if (value == Constants.OBNOVALUEINT) // no information available
				{
					this.labelZLevelValue.Text = "";
				}
				else
					this.labelZLevelValue.Text = value.ToString() + "mm";
			}
		}

		/// <summary>
		/// The ML value of the tracking information.
		/// </summary>
		public int ML
		{
			set
			{
				if (value == Constants.OBNOVALUEINT) // no information available
				{
					this.labelMLValue.Text = "";
				}
				else
					this.labelMLValue.Text = value.ToString() + "mm";
			}
		}

		/// <summary>
		/// The AP value of the tracking information.
		/// </summary>
		public int AP
		{
			set
			{
				if (value == Constants.OBNOVALUEINT)  // no information available
				{
					this.labelAPValue.Text = "";
				}
				else
					this.labelAPValue.Text = value.ToString() + "mm";
			}
		}

		/// <summary>
		/// The circumferece value of the tracking information.
		/// </summary>
		public int Circumference
		{
			set
			{
				if (value == Constants.OBNOVALUEINT)  // no information available
				{
					this.labelCircumferenceValue.Text = "";
				}
				else
					this.labelCircumferenceValue.Text = value.ToString() + "mm";
			}
		}

		/// <summary>
		/// The volume value of the tracking information.
		/// </summary>
		public int Volume
		{
			set
			{
				// Volume is the only value given the "cc" suffix; all the others use "mm".
				if (value == Constants.OBNOVALUEINT)  // no information available
				{
					this.labelVolumeValue.Text = "";
				}
				else
					this.labelVolumeValue.Text = value.ToString() + "cc";
			}
		}
		#endregion
       
		#region properties
		[Category("Appearance")]
		[Browsable(true)]
		public string TrackingText
		{
			set
			{
				// The tracking caption goes to the inherited header rather than to a label in this
				// control.
				this.HeaderText = value;
			}
		}

		[Category("Appearance")]
		[Browsable(true)]
		public string CircumferenceText
		{
			set
			{
				// A colon is appended to keep the designer's caption style, so "Girth" shows as
				// "Girth:".
				this.labelCircumference.Text = value + ":";
			}
		}

		[Category("Appearance")]
		[Browsable(true)]
		public string VolumeText
		{
			set
			{
				this.labelVolume.Text = value + ":";
			}
		}
		#endregion
    }
}
