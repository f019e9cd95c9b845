namespace MELTAZA.ELNOREN.Forms.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    ///   CondyleBlendZoneSelectionHandle is a AdjustmentSelectionHandle, with the added 
    ///   unidirectional labels for condyle text: soft and contoured 
    /// </summary>
    public class CondyleBlendZoneSelectionHandle : AdjustmentSelectionHandle
    {
        private System.Windows.Forms.Label labelContoured;
        private System.Windows.Forms.Label labelSoft;

        /// <summary>
        /// The base class has a private field of the same name. Each Dispose releases its own
        /// container and then chains to the base.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        string contouredLabelText;
        string softLabelText;

        public CondyleBlendZoneSelectionHandle()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// SetChildIndex 0 puts both labels at the front of the z-order. Their area from y 25
        /// overlaps the slider, which reaches y 30, and the labels draw above it.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelContoured = new System.Windows.Forms.Label();
            this.labelSoft = new System.Windows.Forms.Label();
            this.pnlControlContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlControlContainer
            // 
            this.pnlControlContainer.Controls.Add(this.labelSoft);
            this.pnlControlContainer.Controls.Add(this.labelContoured);
            this.pnlControlContainer.Name = "pnlControlContainer";
            this.pnlControlContainer.Controls.SetChildIndex(this.labelContoured, 0);
            this.pnlControlContainer.Controls.SetChildIndex(this.labelSoft, 0);
            // 
            // labelContoured
            // 
            this.labelContoured.Location = new System.Drawing.Point(0, 25);
            this.labelContoured.Name = "labelContoured";
            this.labelContoured.Size = new System.Drawing.Size(60, 30);
            this.labelContoured.TabIndex = 3;
            this.labelContoured.Text = "Contoured";
            this.labelContoured.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelSoft
            // 
            this.labelSoft.Location = new System.Drawing.Point(96, 25);
            this.labelSoft.Name = "labelSoft";
            this.labelSoft.Size = new System.Drawing.Size(60, 30);
            this.labelSoft.TabIndex = 4;
            this.labelSoft.Text = "Soft";
            this.labelSoft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CondyleBlendZoneSelectionHandle
            // 
            this.Name = "CondyleBlendZoneSelectionHandle";
            this.pnlControlContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties
        
        /// <summary>
        ///   ContouredLabelText is the text displayed on a unidirectional label next to the trackbar, identifying
        ///   that direction on the trackbar as 'contoured'
        /// </summary>
        public string ContouredLabelText
        {
            // This returns null until it is set, even though the label itself starts with the
            // designer text.
            get { return this.contouredLabelText; }
        
            set
            {
                this.contouredLabelText = value;
                this.labelContoured.Text = this.contouredLabelText;
            }
        }
        
        /// <summary>
        ///   SoftLabelText is the text displayed on a unidirectional label next to the trackbar, identifying
        ///   that direction on the trackbar as 'soft'
        /// </summary>
        public string SoftLabelText
        {
            get { return this.softLabelText; }
        
            set
            {
                this.softLabelText = value;
                this.labelSoft.Text = this.softLabelText;
            }
        }

        #endregion Properties
    }
}
