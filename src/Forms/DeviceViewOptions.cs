/*
 * Shows a fixed-size options dialog with a single graphics tab holding two check boxes: hardware
 * acceleration and OpenGL warnings. The constructor builds the controls, applies the shared
 * colours, layout style and font, sets translated captions and then loads the stored values into
 * the check boxes. Clicking OK writes both values back through ApplicationSettings. Cancel closes
 * without saving. Every caption goes through the local GetTranslation overloads, which fall back
 * to a marked placeholder when no translator was passed in.
 */
using System;
using System.Windows.Forms;
using MELTAZA.CI;
using MELTAZA.ELNOREN.Tools;

namespace MELTAZA.ELNOREN.Forms
{
	/// <summary>
	/// Summary description for DeviceViewOptions.
	/// </summary>
	public class DeviceViewOptions : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tabControlOptions;
		private System.Windows.Forms.TabPage tabPageRendering;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBoxHardwareAcceleration;
		private System.Windows.Forms.CheckBox checkBoxHardwareAcceleration;
		private System.Windows.Forms.Label labelHardwareAcceleration;
		private System.Windows.Forms.GroupBox groupBoxDisplayGLWarnings;
		private System.Windows.Forms.CheckBox checkBoxDisplayGLWarnings;
		private System.Windows.Forms.Label labelDisplayGLWarnings;
		private MELTAZA.ELNOREN.Data.IOBTranslation translator;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public DeviceViewOptions(MELTAZA.ELNOREN.Data.IOBTranslation translator)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			// User Code
			//
			this.translator = translator;

			// InitializeComponent must run first because these three calls use the controls it
			// creates. UpdateRenderingTab runs last, so the stored values replace the designer's
			// default checked state.
			SetupCI();
			TranslateUI();
			UpdateRenderingTab();
		}

		private void SetupCI()
		{
			this.BackColor = MELTAZA.CI.OBColor.White;

			foreach(TabPage tp in tabControlOptions.TabPages)
			{
				tp.BackColor = MELTAZA.CI.OBColor.White;
			}

			MELTAZA.CI.OBLayout.ActivateXPStyle(this);

			OBFont.RecursivelyChangeFont(this, OBFont.Standard);
		}

		private void UpdateRenderingTab()
		{
			ApplicationSettings settings = new ApplicationSettings(System.Reflection.Assembly.GetExecutingAssembly().GetName());
			// Hardware acceleration is read as a machine setting and OpenGL warnings as a user
			// setting. Both default to true when nothing is stored.
			bool hardwareAcceleration = settings.getMachineSettingBoolean("GLHardwareAcceleration", true);
			this.checkBoxHardwareAcceleration.Checked = hardwareAcceleration;

			bool displayGLWarnings = settings.GetUserSettingBool("DisplayGLWarnings", true);
			this.checkBoxDisplayGLWarnings.Checked = displayGLWarnings;
		}

		private void SaveRenderingTab()
		{
			// Built from the executing assembly's name, the same way UpdateRenderingTab builds it,
			// so saved values are the ones read back the next time the dialog opens.
			ApplicationSettings settings = new ApplicationSettings(System.Reflection.Assembly.GetExecutingAssembly().GetName());
			settings.SetMachineSetting("GLHardwareAcceleration", this.checkBoxHardwareAcceleration.Checked);
			settings.SetUserSetting("DisplayGLWarnings", this.checkBoxDisplayGLWarnings.Checked);
			// The two Set calls above only stage the values; they are persisted here.
			settings.WriteSettings();
		}


		private void TranslateUI()
		{
			this.Text = GetTranslation(90001, "Socket View Options");

			this.buttonOK.Text = GetTranslation(10004, "OK");
			this.buttonCancel.Text = GetTranslation(10005, "Cancel");

			this.tabPageRendering.Text = GetTranslation(90002, "Graphics");
			this.groupBoxHardwareAcceleration.Text = GetTranslation(90003, "Graphics Hardware Acceleration");
			this.checkBoxHardwareAcceleration.Text = GetTranslation(90004, "Enable Hardware Acceleration");

			// The two description labels get no default text, so without a translator they show
			// only "#90007" and "#90008".
			this.labelHardwareAcceleration.Text = GetTranslation(90007);
			this.groupBoxDisplayGLWarnings.Text = GetTranslation(90005, "OpenGL Warnings");
			this.checkBoxDisplayGLWarnings.Text = GetTranslation(90006, "Display OpenGL Warnings");
			this.labelDisplayGLWarnings.Text = GetTranslation(90008);
		}

		private string GetTranslation(int id)
		{
			// Placeholder used when translator is null, e.g. id 90007 gives "#90007". When a
			// translator is present, its result replaces the placeholder entirely.
			string s = "#" + id.ToString();

			if (this.translator != null)
			{
				s = this.translator.GetTranslation(id);
			}

			return s;
		}

		private string GetTranslation(int id, string defaultValue)
		{
			// Without a translator, id 90001 gives "#90001:Socket View Options", so an
			// untranslated caption still shows both its id and its default text.
			string s = "#" + id.ToString() + ":" + defaultValue;

			if (this.translator != null)
			{
				s = this.translator.GetTranslation(id, defaultValue);
			}

			return s;
		}

		private void DeviceViewOptions_Load(object sender, System.EventArgs e)
		{
		}

		private void DeviceViewOptions_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void DeviceViewOptions_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				this.Close();
			}
		}

		private void tabControlOptions_Click(object sender, System.EventArgs e)
		{
		}

		private void tabControlOptions_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void checkBoxHardwareAcceleration_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void checkBoxDisplayGLWarnings_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Only this path saves. buttonOK's DialogResult is OK, so a modal dialog closes after
			// this handler without an explicit Close call.
			SaveRenderingTab();
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without calling SaveRenderingTab, so any check box changes are discarded.
			this.Close();
		}

		#region Windows Form Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabControlOptions = new System.Windows.Forms.TabControl();
			this.tabPageRendering = new System.Windows.Forms.TabPage();
			this.groupBoxHardwareAcceleration = new System.Windows.Forms.GroupBox();
			this.checkBoxHardwareAcceleration = new System.Windows.Forms.CheckBox();
			this.groupBoxDisplayGLWarnings = new System.Windows.Forms.GroupBox();
			this.checkBoxDisplayGLWarnings = new System.Windows.Forms.CheckBox();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.labelHardwareAcceleration = new System.Windows.Forms.Label();
			this.labelDisplayGLWarnings = new System.Windows.Forms.Label();
			this.tabControlOptions.SuspendLayout();
			this.tabPageRendering.SuspendLayout();
			this.groupBoxHardwareAcceleration.SuspendLayout();
			this.groupBoxDisplayGLWarnings.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControlOptions
			// 
			this.tabControlOptions.Controls.Add(this.tabPageRendering);
			this.tabControlOptions.Location = new System.Drawing.Point(12, 12);
			this.tabControlOptions.Name = "tabControlOptions";
			this.tabControlOptions.SelectedIndex = 0;
			this.tabControlOptions.Size = new System.Drawing.Size(406, 353);
			this.tabControlOptions.TabIndex = 0;
			this.tabControlOptions.Click += new System.EventHandler(this.tabControlOptions_Click);
			this.tabControlOptions.SelectedIndexChanged += new System.EventHandler(this.tabControlOptions_SelectedIndexChanged);
			// 
			// tabPageRendering
			// 
			this.tabPageRendering.BackColor = System.Drawing.Color.White;
			this.tabPageRendering.Controls.Add(this.groupBoxHardwareAcceleration);
			this.tabPageRendering.Controls.Add(this.groupBoxDisplayGLWarnings);
			this.tabPageRendering.Location = new System.Drawing.Point(4, 22);
			this.tabPageRendering.Name = "tabPageRendering";
			this.tabPageRendering.Size = new System.Drawing.Size(398, 327);
			this.tabPageRendering.TabIndex = 0;
			this.tabPageRendering.Text = "Rendering";
			// 
			// groupBoxHardwareAcceleration
			// 
			this.groupBoxHardwareAcceleration.Controls.Add(this.labelHardwareAcceleration);
			this.groupBoxHardwareAcceleration.Controls.Add(this.checkBoxHardwareAcceleration);
			this.groupBoxHardwareAcceleration.Location = new System.Drawing.Point(15, 14);
			this.groupBoxHardwareAcceleration.Name = "groupBoxHardwareAcceleration";
			this.groupBoxHardwareAcceleration.Size = new System.Drawing.Size(364, 137);
			this.groupBoxHardwareAcceleration.TabIndex = 0;
			this.groupBoxHardwareAcceleration.TabStop = false;
			this.groupBoxHardwareAcceleration.Text = "Hardware Acceleration";
			// 
			// checkBoxHardwareAcceleration
			// 
			this.checkBoxHardwareAcceleration.Checked = true;
			this.checkBoxHardwareAcceleration.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxHardwareAcceleration.Location = new System.Drawing.Point(19, 19);
			this.checkBoxHardwareAcceleration.Name = "checkBoxHardwareAcceleration";
			this.checkBoxHardwareAcceleration.Size = new System.Drawing.Size(327, 24);
			this.checkBoxHardwareAcceleration.TabIndex = 0;
			this.checkBoxHardwareAcceleration.Text = "Enable Hardware Acceleration";
			this.checkBoxHardwareAcceleration.CheckedChanged += new System.EventHandler(this.checkBoxHardwareAcceleration_CheckedChanged);
			// 
			// groupBoxDisplayGLWarnings
			// 
			this.groupBoxDisplayGLWarnings.Controls.Add(this.labelDisplayGLWarnings);
			this.groupBoxDisplayGLWarnings.Controls.Add(this.checkBoxDisplayGLWarnings);
			this.groupBoxDisplayGLWarnings.Location = new System.Drawing.Point(15, 171);
			this.groupBoxDisplayGLWarnings.Name = "groupBoxDisplayGLWarnings";
			this.groupBoxDisplayGLWarnings.Size = new System.Drawing.Size(364, 132);
			this.groupBoxDisplayGLWarnings.TabIndex = 1;
			this.groupBoxDisplayGLWarnings.TabStop = false;
			this.groupBoxDisplayGLWarnings.Text = "OpenGL Warnings";
			// 
			// checkBoxDisplayGLWarnings
			// 
			this.checkBoxDisplayGLWarnings.Location = new System.Drawing.Point(19, 19);
			this.checkBoxDisplayGLWarnings.Name = "checkBoxDisplayGLWarnings";
			this.checkBoxDisplayGLWarnings.Size = new System.Drawing.Size(327, 24);
			this.checkBoxDisplayGLWarnings.TabIndex = 0;
			this.checkBoxDisplayGLWarnings.Text = "Display OpenGL Warnings";
			this.checkBoxDisplayGLWarnings.CheckedChanged += new System.EventHandler(this.checkBoxDisplayGLWarnings_CheckedChanged);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(336, 381);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(82, 24);
			this.buttonCancel.TabIndex = 0;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(248, 381);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(82, 24);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// labelHardwareAcceleration
			// 
			this.labelHardwareAcceleration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelHardwareAcceleration.Location = new System.Drawing.Point(19, 55);
			this.labelHardwareAcceleration.Name = "labelHardwareAcceleration";
			this.labelHardwareAcceleration.Size = new System.Drawing.Size(327, 58);
			this.labelHardwareAcceleration.TabIndex = 1;
			this.labelHardwareAcceleration.Text = "";
			// 
			// labelDisplayGLWarnings
			// 
			this.labelDisplayGLWarnings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelDisplayGLWarnings.Location = new System.Drawing.Point(16, 55);
			this.labelDisplayGLWarnings.Name = "labelDisplayGLWarnings";
			this.labelDisplayGLWarnings.Size = new System.Drawing.Size(327, 58);
			this.labelDisplayGLWarnings.TabIndex = 2;
			this.labelDisplayGLWarnings.Text = "";
			// 
			// DeviceViewOptions
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(429, 417);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.tabControlOptions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceViewOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Socket View Options";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DeviceViewOptions_Closing);
			this.Load += new System.EventHandler(this.DeviceViewOptions_Load);
			this.tabControlOptions.ResumeLayout(false);
			this.tabPageRendering.ResumeLayout(false);
			this.groupBoxHardwareAcceleration.ResumeLayout(false);
			this.groupBoxDisplayGLWarnings.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
