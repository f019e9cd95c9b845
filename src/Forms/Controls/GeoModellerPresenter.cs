/*
 * Shows a model in an embedded GeoModeller control beside a view selector, and captures the
 * control's on-screen pixels when the user asks. A caller sets GeoModelPointer and then calls
 * Initialise, which starts the modeller, creates a display model bound to that pointer and renders
 * it; the caller then shows the form. Clicking a view-selector region reorients the camera. The
 * screenshot button stores the image in Screenshot and closes with OK, Cancel closes without one,
 * and closing disposes the modeller, so Screenshot is read after the form closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using MELTAZA.CI;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

namespace MELTAZA.ELNOREN.Forms.Controls
{
	/// <summary>
	/// Form that displays a model and takes a screenshot of it.
	/// </summary>
	public class GeoModellerPresenter : Form
	{
		private GeoModeller geoModeller;
		private Button buttonScreenshot;
		private Button buttonCancel;
		private System.ComponentModel.Container components;
		private ViewSelector viewSelector1;
		private Image screenshot;

		private string obaFileName;
		private IntPtr geoModelPointer;

		public GeoModellerPresenter()
		{
			InitializeComponent();
		}
		
		#region Windows Form Designer Support Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GeoModellerPresenter));
			MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.CarvingModelParameters carvingModelParameters1 = new MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.CarvingModelParameters();
			MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.MachineParameters machineParameters1 = new MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.MachineParameters();
			this.geoModeller = new MELTAZA.ELNOREN.Forms.Controls.GeoModeller();
			this.viewSelector1 = new MELTAZA.ELNOREN.Forms.Controls.ViewSelector();
			this.buttonScreenshot = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// geoModeller
			// 
			this.geoModeller.Active = "";
			this.geoModeller.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.geoModeller.BlankGM = "";
			this.geoModeller.CarvingGM = "";
			this.geoModeller.CarvingModelParas = carvingModelParameters1;
			this.geoModeller.DisplayGLWarnings = false;
			this.geoModeller.FMActive = "";
			this.geoModeller.HardwareAcceleration = true;
			this.geoModeller.HighlightLandmarks = MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.Landmark.None;
			this.geoModeller.Location = new System.Drawing.Point(16, 16);
			this.geoModeller.MachineParas = machineParameters1;
			this.geoModeller.MandrelGM = "";
			this.geoModeller.Name = "geoModeller";
			this.geoModeller.OVActive = "";
			this.geoModeller.OVEdgePatchRadialHt = 10001;
			this.geoModeller.ShapeSide = MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.Side.SDDistal;
			this.geoModeller.Size = new System.Drawing.Size(472, 472);
			this.geoModeller.TabIndex = 0;
			this.geoModeller.Text = "geoModeller";
			this.geoModeller.ViewSelection = 0;
			// 
			// viewSelector1
			// 
			this.viewSelector1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.viewSelector1.HotspotCursor = System.Windows.Forms.Cursors.Default;
			this.viewSelector1.Location = new System.Drawing.Point(496, 16);
			this.viewSelector1.Mode = MELTAZA.ELNOREN.Direction.Anterior;
			this.viewSelector1.Name = "viewSelector1";
			this.viewSelector1.Size = new System.Drawing.Size(168, 160);
			this.viewSelector1.TabIndex = 1;
			this.viewSelector1.WhichApplication = MELTAZA.ELNOREN.Forms.Controls.ViewSelectorApplicationType.vsatTTView;
			this.viewSelector1.WhichSide = MELTAZA.ELNOREN.Forms.Controls.ViewSelectorSide.vssProximal;
			this.viewSelector1.RegionClick += new MELTAZA.ELNOREN.Forms.Controls.RegionClickEventHandler(this.viewSelector1_RegionClick);
			//
			// buttonScreenshot
			//
			this.buttonScreenshot.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonScreenshot.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonScreenshot.Location = new System.Drawing.Point(504, 184);
			this.buttonScreenshot.Name = "buttonScreenshot";
			this.buttonScreenshot.Size = new System.Drawing.Size(152, 23);
			this.buttonScreenshot.TabIndex = 2;
			this.buttonScreenshot.Text = "Take screenshot";
			this.buttonScreenshot.Click +=new EventHandler(buttonScreenshot_Click);
			//
			// buttonCancel
			//
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(504, 213);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(152, 23);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "&Cancel";
			this.buttonCancel.Click +=new EventHandler(buttonCancel_Click);
			// 
			// GeoModellerPresenter
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(672, 502);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonScreenshot);
			this.Controls.Add(this.viewSelector1);
			this.Controls.Add(this.geoModeller);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "GeoModellerPresenter";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Text = "Socket view - taking screenshot";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.GeoModellerPresenter_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
				components.Dispose();
			base.Dispose( disposing );
		}

		/// <summary>
		/// Derives the start password from a fixed string: characters at even positions (0, 2, …)
		/// are lowered by the current month and odd positions by the current day, so the result
		/// changes from day to day. returnChar[0] is only scratch space for one character.
		/// </summary>
		private string Password()
		{
			int d=DateTime.Now.Day;
			int m=DateTime.Now.Month;

			string pass = "GEOMODELLER_PASSWORD_PLACEHOLDER";
			int lp=pass.Length;
			char [] returnChar;
			returnChar=pass.ToCharArray();
			string secret="";
			int i=0;
			int mod=0;

			for (i=0;i<lp;i++)
			{
				returnChar[0]=(char) pass[i];
				
				// For i=0 mod is 1, so the month is subtracted; for i=1 mod is 0, so the day is
				// subtracted.
				mod = (i+1)%2;
				switch (mod)
				{
					case (0):
						returnChar[0]-=(char) d;
						break;
					case (1):
						returnChar[0]-=(char) m;
						break;
				}

				secret += returnChar[0];
			}
			return secret;
		}

		public void StartGeoModeller()
		{
			// Has to run before any model is created on the control.
			geoModeller.Start(true,Password());
		}
		
		private void viewSelector1_RegionClick(object sender, RegionClickEventArgs e)
		{
			geoModeller.SetCameraOrientation((MELTAZA.ELNOREN.Direction)e.RegionDirection);
		}

		public string OBAFileName
		{
			get
			{
				return this.obaFileName;
			}

			set
			{
				this.obaFileName = value;
			}
		}

		public IntPtr GeoModelPointer
		{
			set 
			{
				this.geoModelPointer = value;
			}
		}

		public Image Screenshot
		{
			get 
			{
				return screenshot;
			}
		}

		public bool Initialise()
		{
			// set background color, which otherwise gets black form bg color
			this.BackColor = OBColor.EditorBackColor;
			// Start GeoModeller
			StartGeoModeller();			
			// Create a temporary model from which to take our screenshot
			geoModeller.Create("DisplayModel");
			geoModeller.Active = "DisplayModel";
			// The pointer stays zero unless GeoModelPointer was set before Initialise was called.
			geoModeller.SetActiveModelPtr(this.geoModelPointer);
			geoModeller.SetLButtonMode(CPlusPlusTypes.MouseMode.CAMERAMODE_ORBIT);
			geoModeller.SetSurfaceAppearance(GeoModel.GeoModel.ObjectAppearance.GouraudPlusEdges);

			try 
			{
				// Send the GM to the display
				geoModeller.SendGMToDisplay();
			
			}
			catch (GeoModellerException ex)
			{
				// The exception message is parsed as a numeric error code, and only
				// GM_SAVE_INVALID_FHPOINT1_VALUE is tolerated, so the 3D view is still regenerated
				// in that case.
				if (Convert.ToInt32(ex.Message) != Convert.ToInt32(GMError.GM_SAVE_INVALID_FHPOINT1_VALUE))
				{
					throw ex;
				}
			}

			geoModeller.Regenerate3DView(true);

			return true;
		}

		private void buttonScreenshot_Click(object sender, EventArgs e)
		{
			// The capture has to happen before Close, because closing disposes the modeller whose
			// pixels are copied.
			this.TakeScreenshot();
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void GeoModellerPresenter_Closing(object sender, CancelEventArgs e)
		{
			geoModeller.Dispose();	
		}

		private void TakeScreenshot()
		{
			Graphics g = geoModeller.CreateGraphics();
			screenshot = new Bitmap(geoModeller.Width, geoModeller.Height,g);
			Graphics gfxScreenshot = Graphics.FromImage(screenshot);
			// Pixels come from the screen, not from the control's own buffer, so anything covering
			// the control at that moment ends up in the image. Only the client area is copied,
			// into a bitmap sized to the whole control.
			gfxScreenshot.CopyFromScreen(geoModeller.PointToScreen(new Point(0,0)),new Point(0,0),new Size(geoModeller.ClientSize.Width,geoModeller.ClientSize.Height));
			gfxScreenshot.Dispose();
			g.Dispose();
		}

		public string TitleBarText
		{
			set { this.Text = value; }
		}

		public string ScreenshotButtonText
		{
			set { this.buttonScreenshot.Text = value; }
		}

		public string CancelButtonText
		{
			set { this.buttonCancel.Text = value; }
		}

		/// <summary>
		/// Set Hardware Acceleration mode on the Geomodeller control (true is the default).
		/// </summary>
		public bool HardwareAcceleration
		{
			get 
			{
				// Returns false instead of failing when there is no modeller control.
				if(geoModeller == null)
					return false;

				return geoModeller.HardwareAcceleration;
			}
			set 
			{
				if(geoModeller != null)
					geoModeller.HardwareAcceleration = value;
			}
		}
	}
}
