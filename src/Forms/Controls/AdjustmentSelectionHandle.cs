/*
 * Builds a slider panel for one adjustment inside the base handle's pnlControlContainer: a
 * trackbar on top, then a reset label and button, then a best-view label and button. Most
 * properties pass straight through to the trackbar or to the label and button texts, so they read
 * and write the child controls' own state. Mouse, scroll and click events from the child controls
 * are re-raised as the handle's own events, with the handle as sender. The handle does not act on
 * ResetValue or BestViewDirection itself. A subscriber to ResetAdjustmentClick or
 * BestViewDirectionClick must apply them.
 */
namespace MELTAZA.ELNOREN.Forms.Controls
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    ///   AdjustmentSelectionHandle encapsulates a label and a trackbar for an adjustment to
    ///   an editable component, plus options to reset the value to 0 and to display a particular 
    ///   best view of the component
    /// </summary>
    public class AdjustmentSelectionHandle : SelectionHandle
    {
        /// <summary>
        /// These controls are created only in InitializeComponent. Every pass-through property
        /// dereferences them, so none may be used before the constructor has run it.
        /// </summary>
        private System.Windows.Forms.TrackBar trackBarAdjust;
        private System.Windows.Forms.Label labelReset;
        private System.Windows.Forms.Button buttonReset;
        private System.Windows.Forms.Label labelView;
        private System.Windows.Forms.Button buttonView;

        /// <summary>
        /// This is never assigned, so Dispose only reaches the base call; the child
        /// controls are disposed through the base control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        string adjustmentName;
        /// <summary>
        /// BestViewDirection and ResetValue are only stored here. No shown code moves the camera or
        /// the trackbar with them.
        /// </summary>
        MELTAZA.ELNOREN.Direction bestViewDirection;
        int resetValue;

        /// <summary>
        /// The base constructor has already run when InitializeComponent adds child controls to the
        /// inherited pnlControlContainer.
        /// </summary>
        public AdjustmentSelectionHandle()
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
        /// Layout is suspended on the panel and the handle, and the trackbar is inside
        /// BeginInit/EndInit, so the settings apply as one batch. ResumeLayout(false) then skips an
        /// immediate layout pass. The panel sits at (8, 36), directly below the 36-pixel header.
        /// Inside it are the trackbar at the top, the reset row at y 56 and the view row at y 88.
        /// Each row is an 88-wide label followed by a button at x 88.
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
            this.pnlControlContainer.Controls.Add(this.buttonReset);
            this.pnlControlContainer.Controls.Add(this.labelReset);
            this.pnlControlContainer.Controls.Add(this.trackBarAdjust);
            this.pnlControlContainer.Controls.Add(this.labelView);
            this.pnlControlContainer.Controls.Add(this.buttonView);
            this.pnlControlContainer.Cursor = System.Windows.Forms.Cursors.Default;
            this.pnlControlContainer.Location = new System.Drawing.Point(8, 36);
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
            this.labelView.TabIndex = 1;
            this.labelView.Text = "labelView";
            // 
            // buttonView
            // 
            this.buttonView.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonView.Location = new System.Drawing.Point(88, 88);
            this.buttonView.Name = "buttonView";
            this.buttonView.TabIndex = 2;
            this.buttonView.Text = "buttonView";
            this.buttonView.Click += new System.EventHandler(this.buttonView_Click);
            // 
            // AdjustmentSelectionHandle
            // 
            this.BorderColor = System.Drawing.Color.Empty;
            this.ForeColor = System.Drawing.Color.Black;
            this.HeaderHeight = 36;
            this.Name = "AdjustmentSelectionHandle";
            this.Size = new System.Drawing.Size(184, 160);
            this.pnlControlContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBarAdjust)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        #region Properties

        [System.ComponentModel.Category("Behavior"),
        System.ComponentModel.Browsable(true)]
        public string AdjustmentName
        {
            get
            {
                return this.adjustmentName;
            }

            set
            {
                this.adjustmentName = value;
            }
        }

        /// <summary>
        ///  The minimum value of the slider.
        /// </summary>
        [System.ComponentModel.Category("Behavior"),
        System.ComponentModel.Browsable(true)]
        public int Minimum
        {
            get
            {
                return this.trackBarAdjust.Minimum;
            }

            set
            {
                // Setting Minimum or Maximum on a TrackBar also moves the other limit and the
                // current Value when they fall outside the new range.
                this.trackBarAdjust.Minimum = value;
            }
        }

        /// <summary>
        ///  The maximum value of the slider.
        /// </summary>
        [System.ComponentModel.Category("Behavior"),
        System.ComponentModel.Browsable(true)]
        public int Maximum
        {
            get
            {
                return this.trackBarAdjust.Maximum;
            }

            set
            {
                this.trackBarAdjust.Maximum = value;
            }
        }

        /// <summary>
        ///  The value of the slider.
        /// </summary>
        [System.ComponentModel.Category("Behavior"),
        System.ComponentModel.Browsable(true)]
        public int Value
        {
            get
            {
                return this.trackBarAdjust.Value;
            }

            set
            {
                // TrackBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum.
                // Callers with an arbitrary value should call CheckAndUpdateLimits first.
                this.trackBarAdjust.Value = value;
            }
        }

        /// <summary>
        ///  Indicates the ticks on the trackbar
        /// </summary>
        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Browsable(true)]
        public int TickFrequency
        {
            get
            {
                return this.trackBarAdjust.TickFrequency;
            }

            set
            {
                this.trackBarAdjust.TickFrequency = value;
            }
        }

        /// <summary>
        ///   ResetLabelText is the text to display for the resetValue
        /// </summary>
        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Browsable(true)]
        public string ResetLabelText
        {
            get
            {
                return this.labelReset.Text;
            }

            set
            {
                this.labelReset.Text = value;
            }
        }

        /// <summary>
        ///   ResetButtonText is the text displayed on the button that is pressed in order to 
        ///   reset the value to zero
        /// </summary>
        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Browsable(true)]
        public string ResetButtonText
        {
            get
            {
                return this.buttonReset.Text;
            }

            set
            {
                this.buttonReset.Text = value;
            }
        }

        /// <summary>
        ///   ResetValue is the value to reset the trackbar to when the reset button is pressed
        /// </summary>
        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Browsable(true)]
        public int ResetValue
        {
            get
            {
                return this.resetValue;
            }

            set
            {
                this.resetValue = value;
                // This overwrites the button caption with the value plus "mm", so 3 gives "3mm". A
                // ResetButtonText set earlier is lost, and one set afterwards replaces this
                // caption.
                this.buttonReset.Text = this.resetValue.ToString() + "mm";
            }
        }

        /// <summary>
        ///   BestViewLabelText is the text to display for the best view direction
        /// </summary>
        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Browsable(true)]
        public string BestViewLabelText
        {
            get
            {
                return this.labelView.Text;
            }

            set
            {
                this.labelView.Text = value;
            }
        }

        /// <summary>
        ///   BestViewButtonText is the text to display for the best view direction button
        /// </summary>
        [System.ComponentModel.Category("Appearance"),
        System.ComponentModel.Browsable(true)]
        public string BestViewButtonText
        {
            get
            {
                return this.buttonView.Text;
            }

            set
            {
                this.buttonView.Text = value;
            }
        }

        /// <summary>
        ///   BestViewDirection is the direction to view the component
        /// </summary>
        [System.ComponentModel.Category("Behavior"),
        System.ComponentModel.Browsable(true)]
        public MELTAZA.ELNOREN.Direction BestViewDirection
        {
            get
            {
                return this.bestViewDirection;
            }

            set
            {
                this.bestViewDirection = value;
            }
        }

        #endregion Properties

        /// <summary>
        /// Each event keeps its own backing delegate, which stays null until someone subscribes.
        /// The Synchronized accessors lock on the instance, so subscribing and unsubscribing from
        /// different threads cannot lose a handler.
        /// </summary>
        private System.Windows.Forms.MouseEventHandler trackBarMouseDown;
        public event System.Windows.Forms.MouseEventHandler TrackBarMouseDown
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                trackBarMouseDown += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                trackBarMouseDown -= value;
            }
        }

        private System.EventHandler trackBarScroll;
        public event System.EventHandler TrackBarScroll
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                trackBarScroll += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                trackBarScroll -= value;
            }
        }

        private System.Windows.Forms.MouseEventHandler trackBarMouseUp;
        public event System.Windows.Forms.MouseEventHandler TrackBarMouseUp
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                trackBarMouseUp += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                trackBarMouseUp -= value;
            }
        }

        private System.EventHandler resetAdjustmentClick;
        public event System.EventHandler ResetAdjustmentClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                resetAdjustmentClick += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                resetAdjustmentClick -= value;
            }
        }

        private System.EventHandler bestViewDirectionClick;
        public event System.EventHandler BestViewDirectionClick
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                bestViewDirectionClick += value;
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                bestViewDirectionClick -= value;
            }
        }

        /// <summary>
        /// CheckAndUpdateLimits adjusts the Min and Max limits of the slider if the value is outside the current limits
        /// </summary>
        /// <param name="value"></param>
        public void CheckAndUpdateLimits(int value)
        {
            // Only ever widens the range and never changes Value. With limits 0..10, a value of 15
            // raises Maximum to 15 and a value of -3 lowers Minimum to -3. A value already inside
            // the range changes nothing.
            if (value > this.trackBarAdjust.Maximum)
            {
                this.trackBarAdjust.Maximum = value;
            }

            if (value < this.trackBarAdjust.Minimum)
            {
                this.trackBarAdjust.Minimum = value;
            }
        }

        /// <summary>
        /// Re-raises with the handle rather than the trackbar as sender, so subscribers can read
        /// Value and AdjustmentName from it. The null check skips the call when nobody has
        /// subscribed.
        /// </summary>
        private void trackBarAdjust_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (trackBarMouseDown != null)
            {
                trackBarMouseDown(this, e);
            }
        }

        private void trackBarAdjust_Scroll(object sender, System.EventArgs e)
        {
            if (trackBarScroll != null)
            {
                trackBarScroll(this, e);
            }
        }

        private void trackBarAdjust_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (trackBarMouseUp != null)
            {
                trackBarMouseUp(this, e);
            }
        }

        /// <summary>
        /// Only forwards the click. The trackbar keeps its position until a subscriber assigns
        /// Value, for example from ResetValue.
        /// </summary>
        private void buttonReset_Click(object sender, System.EventArgs e)
        {
            if (resetAdjustmentClick != null)
            {
                resetAdjustmentClick(this, e);
            }
        }

        /// <summary>
        /// Only forwards the click. Applying BestViewDirection to a view is left to the subscriber.
        /// </summary>
        private void buttonView_Click(object sender, System.EventArgs e)
        {
            if (bestViewDirectionClick != null)
            {
                bestViewDirectionClick(this, e);
            }
        }
    }
}
