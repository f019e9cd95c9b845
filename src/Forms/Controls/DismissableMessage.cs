using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace MELTAZA.ELNOREN.Forms.Controls
{
	/// <summary>
	/// Summary description for DismissableMessage.
	/// </summary>
	public class DismissableMessage : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Closing hides the message for the lifetime of this instance only. Nothing here stores
		/// it.
		/// </summary>
		private bool isClosed;					// flag to indicate if this message has been closed
		/// <summary>
		/// Mirrors the check box. The caller has to read NeverShowAgain to keep it beyond this
		/// instance.
		/// </summary>
		private bool neverShowAgain;			// flag to indicate to never show this message again

		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.CheckBox chkNeverShowAgain;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DismissableMessage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Message text.
		/// </summary>
		public string TextMessage
		{
			get { return txtInfo.Text;		}
			set { txtInfo.Text = value;		}
		}

		/// <summary>
		/// Message Button text.
		/// </summary>
		public string TextButton
		{
			get { return btnOK.Text;		}
			set { btnOK.Text = value;		}
		}

		/// <summary>
		/// Message Never Show Again text.
		/// </summary>
		public string TextNeverShowAgain
		{
			get { return chkNeverShowAgain.Text;		}
			set { chkNeverShowAgain.Text = value;		}
		}

		/// <summary>
		/// IsClosed property.
		/// </summary>
		public bool IsClosed
		{
			get { return isClosed; }
			set { isClosed = value; }
		}	

		/// <summary>
		/// NeverShowAgain property.
		/// </summary>
		public bool NeverShowAgain
		{
			get { return neverShowAgain;		}
			set 
			{
				neverShowAgain = value; 
				// Setting the check box raises CheckedChanged, which writes the same value back to
				// the field, so both stay in step.
				chkNeverShowAgain.Checked = value;
			}
		}	

		/// <summary>
		/// Button OK click handler.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Dismisses without touching neverShowAgain. After this, ShowIfPossible does nothing
			// until IsClosed is set back to false.
			isClosed = true;

			Visible = false;
		}

		/// <summary>
		/// Checks two conditions and shows the message if valid.
		/// </summary>
		public void ShowIfPossible()
		{
			// This never hides the message: if either flag is set, the current Visible state is
			// left as it is.
			if (!isClosed && !this.neverShowAgain)
			{
				Visible = true;
			}
		}

		/// <summary>
		/// Never Show Again CheckBox handler.
		/// </summary>
		private void chkNeverShowAgain_CheckedChanged(object sender, System.EventArgs e)
		{
			// Keeps the field in step when the user ticks the box. Nothing is saved here.
			this.neverShowAgain = chkNeverShowAgain.Checked;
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
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.chkNeverShowAgain = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// txtInfo
			// 
			this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right;
			this.txtInfo.BackColor = System.Drawing.SystemColors.Info;
			this.txtInfo.Cursor = System.Windows.Forms.Cursors.Default;
			this.txtInfo.ForeColor = System.Drawing.SystemColors.InfoText;
			this.txtInfo.Location = new System.Drawing.Point(0, 0);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			this.txtInfo.Size = new System.Drawing.Size(196, 83);
			this.txtInfo.TabIndex = 0;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.btnOK.Location = new System.Drawing.Point(108, 40);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 1;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// chkNeverShowAgain
			// 
			this.chkNeverShowAgain.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.chkNeverShowAgain.BackColor = System.Drawing.SystemColors.Info;
			this.chkNeverShowAgain.ForeColor = System.Drawing.SystemColors.InfoText;
			this.chkNeverShowAgain.Location = new System.Drawing.Point(13, 33);
			this.chkNeverShowAgain.Name = "chkNeverShowAgain";
			this.chkNeverShowAgain.Size = new System.Drawing.Size(89, 38);
			this.chkNeverShowAgain.TabIndex = 2;
			this.chkNeverShowAgain.Text = "Don\'t show this message again";
			this.chkNeverShowAgain.UseVisualStyleBackColor = false;
			this.chkNeverShowAgain.CheckedChanged += new System.EventHandler(this.chkNeverShowAgain_CheckedChanged);
			// 
			// DismissableMessage
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.chkNeverShowAgain);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtInfo);
			this.Name = "DismissableMessage";
			this.Size = new System.Drawing.Size(196, 83);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
