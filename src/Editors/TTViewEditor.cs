/*
 * Displays a socket model in a GeoModeller control for a loadable editor derived from Editor2, and
 * drives its view, manufacturing and debug context menus. The constructor builds the designer
 * components, records whether the edition is production, styles the tracking handle and resets the
 * socket-builder state through InitialiseSocketBuild. After that, CompleteJobInitialisation runs
 * once base job setup succeeds. BecomeActive and BecomeInactive then switch menus, handles and
 * patch visibility each time the tab changes. The view menu items turn the model or change its
 * surface appearance through deviceShower. The limb statistics item gathers earlier jobs for the
 * same amputation side, builds them with socketBuilder and shows them in a modal dialog.
 */
namespace MELTAZA.ELNOREN.Editors
{
    //Namespaces Used
    using System;
    using System.ComponentModel;
    using System.Drawing.Drawing2D;
    using System.Threading;
    using System.Windows.Forms;
    using System.Collections;


    //Custom Controls
    using MELTAZA.ELNOREN.Forms;
    using MELTAZA.ELNOREN.Forms.Controls;
    using MELTAZA.ELNOREN.Applications;
    using MELTAZA.ELNOREN.Data;


    [LoadableEditorAttribute(true)]
	public partial class TTViewEditor : MELTAZA.ELNOREN.Editor2
	{

		#region Control Members
      
        

		#endregion

		#region Form Members
        private bool productionVersion;     // Made true if OBedv.ValidSoftwareEdition is SoftwareEdition.PRODUCTION
        private MELTAZA.ELNOREN.Forms.Controls.MeasureToolBar measureToolBar1;
        private MELTAZA.ELNOREN.Forms.Controls.ViewToolBar viewToolBar1;
        private MELTAZA.ELNOREN.Forms.Controls.ViewSelector viewSelector1;
		private BlankStatus blankStatus;
		#endregion

		#region Designer Members

		private MELTAZA.ELNOREN.Tools.ApplicationSettings appSettingsManufacture;
		private MELTAZA.ELNOREN.Tools.ManufacturingOptions manufacturingOptions;
        
		// manufacturing
		private MELTAZA.ELNOREN.Tools.GeoModellerManufacture gmManufacture;
		private MELTAZA.ELNOREN.Side longitudinalRotationDirection;

		/// <summary>
		/// Null-checked before each use: BecomeActive collapses every handle, and BecomeInactive
		/// hides the layout.
		/// </summary>
		private MELTAZA.ELNOREN.Tools.SelectionHandleLayout handleLayout;

		private System.ComponentModel.IContainer components;
        // [START] INTERNAL VARIABLES
        private MELTAZA.ELNOREN.Data.TTSocketBuilderData data;
        private MELTAZA.ELNOREN.Tools.TTSocketBuilder socketBuilder; 
        /// <summary>
        /// Created as a field initialiser, so it exists before the constructor body runs; the
        /// surface appearance menu items and patch visibility changes all go through it.
        /// </summary>
        private MELTAZA.ELNOREN.Tools.DeviceShower deviceShower = new MELTAZA.ELNOREN.Tools.DeviceShower();
        /// <summary>
        /// InitialiseSocketBuild calls three initialise methods on this control, so it must already
        /// be set when the constructor reaches that call.
        /// </summary>
        private MELTAZA.ELNOREN.Forms.Controls.GeoModeller GM;
        private string manufacturingBlankPathName = "";
        private bool geomodellerThumbnailAvailable = true;
        private string linerUsedForDimensions;	// Shape currently displayed in the editor: if this is different from the shape in the ELNOREN database, the dimensions are recalculated
        private string sockUsedForDimensions;	// Shape currently displayed in the editor: if this is different from the shape in the ELNOREN database, the dimensions are recalculated
        private string distalCupUsedForDimensions;	// Shape currently displayed in the editor: if this is different from the shape in the ELNOREN database, the dimensions are recalculated

        private int anteriorPatchesCount; // Number of anterior patches used
        private int lateralPatchesCount; //Number of lateral patches used

        /// <summary>
        /// InitialiseSocketBuild sets this group, and the liner distal plate group below, to
        /// Constants.OBNOVALUEINT.
        /// </summary>
        private int MFCBlendZoneOK;
        private int proximalMLRequiredOK;
        private int proximalReductionPercentageAdjustmentOK;
        private int distalLengthStretchAdjustmentOK;
        private int distalReductionPercentageAdjustmentOK;

        private int linerDistalPlateAngleOK;
        private int linerDistalPlateOffsetXOK;
        private int linerDistalPlateOffsetYOK;

        private bool hideAboveTrimlineErrorShown = false;

        private MELTAZA.ELNOREN.Data.OptionSelectorHandler osHandler;

        /// <summary>
        /// Reused across clicks of the limb statistics menu item; a new dialog is built only when
        /// this is null or no longer Created.
        /// </summary>
        private MELTAZA.ELNOREN.Tools.TTLimbStatisticsDialog limbStatisticsDialog;

        private string[] adjustmentNames;
        private string mfcBoundaryName;

        // [END] INTERNAL VARIABLES

        private MELTAZA.ELNOREN.Forms.Controls.AdjustmentCollection adjustmentGraphics;
        private bool jobFailedToBuild = false;
        private bool socketBuilderInitialised = false;
        private MELTAZA.ELNOREN.Forms.Controls.CondyleBlendZoneSelectionHandle handleCondyleBlendZone;
        private MELTAZA.ELNOREN.Forms.Controls.AdjustmentSelectionHandle handleProximalML;
        private MELTAZA.ELNOREN.Forms.Controls.AdjustmentSelectionHandle handleProximalReduction;
        private MELTAZA.ELNOREN.Forms.Controls.AdjustmentSelectionHandle handleSocketLength;
        private MELTAZA.ELNOREN.Forms.Controls.AdjustmentSelectionHandle handleDistalReduction;
        private MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle handleMedialFlarePatch;
        private MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle handlePoplitealPatch;
        private MELTAZA.ELNOREN.Forms.Controls.DistalPlateSelectionHandle handleLinerDistalPlate;
        private MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle handleAnteriorPatch0;
        private MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle handleAnteriorPatch1;
        private MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle handleAnteriorPatch2;
        private MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle handleAnteriorPatch3;
        private MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle handleAnteriorPatch4;
        private MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle handleLateralPatch0;
        private MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle handleLateralPatch1;
        private MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle handleLateralPatch2;
        private MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle handleLateralPatch3;
        /// <summary>
        /// Its border and its collapsed and expanded colours are set in the constructor, not in the
        /// designer members.
        /// </summary>
        private MELTAZA.ELNOREN.Forms.Controls.TrackingSelectionHandle trackingSelectionHandle1;
        private System.Windows.Forms.PictureBox pictureBoxRotateLongitudinalLeft;
        private System.Windows.Forms.PictureBox pictureBoxRotateLongitudinalRight;
        private System.Windows.Forms.Timer timerRotateLongitudinalView;
        private System.Windows.Forms.ContextMenuStrip mnuStripEditor;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuView;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewPosterior;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewAnterior;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewMedial;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewLateral;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewDistal;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewProximal;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripSeparator mnuViewSeparator1;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewLimbStatistics;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripSeparator mnuViewSeparator2;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewSurface;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewSurfaceWireframe;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewSurfaceHiddenLine;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewSurfaceFaceted;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewGouraud;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewGouraudPlusEdges;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuManufacture;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuManufactureOpenBlankForSocket;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuManufactureOpenBlankForLiner;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuManufactureMakeToolpath;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuManufactureShowTransparentLiner;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuManufactureOptions;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuTools;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuDeviceViewOptions;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuDebug;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuDebugSaveDiagnostics;
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripSeparator mnuViewSeparator3;
        /// <summary>
        /// BecomeActive hides this item in the production edition, and BecomeInactive disables it
        /// whatever the edition.
        /// </summary>
        private MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem mnuViewHideAboveTrimline;
        private MELTAZA.ELNOREN.Forms.Controls.DismissableMessage dmReductionsWarning;
        private MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle handleLateralPatch4;

		#endregion

        #region TTViewEditor MANAGEMENT METHODS


        /// <summary>
        /// InitializeComponent must come first, because every later line reads controls it creates:
        /// viewToolBar1, trackingSelectionHandle1, GM and the menu items.
        /// </summary>
        public TTViewEditor()
        {

            InitializeComponent();
            // Decided once per editor instance; CompleteJobInitialisation and BecomeActive both
            // branch on this value.
            productionVersion = OBedv.ValidSoftwareEdition == SoftwareEdition.PRODUCTION;
            // disable 'find new base angle' button
            viewToolBar1.EnableBox(MELTAZA.ELNOREN.Forms.Controls.ViewToolBarButton.FindNewBaseAngle, false);

            //set the colours
            trackingSelectionHandle1.BorderStyle = OBBorderStyle.Rounded;
            // Rounded border with a 12-pixel corner radius: silver-gray header when collapsed,
            // orange with a dark orange header when expanded, and white text and borders in both
            // states.
            trackingSelectionHandle1.BorderCornerRadius = 12;
            trackingSelectionHandle1.CollapsedHeaderBackColor = MELTAZA.CI.OBColor.SilverGray;
            trackingSelectionHandle1.CollapsedHeaderForeColor = MELTAZA.CI.OBColor.White;
            trackingSelectionHandle1.CollapsedBorderColor = MELTAZA.CI.OBColor.White;
            trackingSelectionHandle1.ExpandedHeaderBackColor = MELTAZA.CI.OBColor.OrangeDark;
            trackingSelectionHandle1.ExpandedHeaderForeColor = MELTAZA.CI.OBColor.White;
            trackingSelectionHandle1.ExpandedBackColor = MELTAZA.CI.OBColor.Orange;
            trackingSelectionHandle1.ExpandedForeColor = MELTAZA.CI.OBColor.White;
            trackingSelectionHandle1.ExpandedBorderColor = MELTAZA.CI.OBColor.White;

            // Runs after the styling and before the surface menu is hidden, so GM, data and
            // socketBuilder exist before any job initialisation or activation reaches them.
            InitialiseSocketBuild();
            // The surface appearance submenu and the separator above it are hidden, so their
            // appearance handlers are not reachable from this menu.
            mnuViewSurface.Visible = false;
            mnuViewSeparator2.Visible = false;
        }

        /// <summary>
        /// A fixed, untranslated identifier, unlike MyDisplayName, which is looked up through
        /// GetTranslation with text id 10001.
        /// </summary>
        public override string MyName
        {
            get { return "TTViewEditor"; }
        }


        public override string MyDisplayName
        {
            get { return GetTranslation(10001); }
        }

        protected override string TextDBFilename
        {
            get
            {
                // Falls back to "TTViewEditorText.dat" when the machine setting is not present.
                return GetMachineSetting("TextDBFilename", "TTViewEditorText.dat");
            }
        }

        /// <summary>
        /// Always true; it is not tied to any machine setting, unlike TextDBFilename.
        /// </summary>
        protected override bool TextDBXML
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Resets GM's geometry models, photo models and overlays, then replaces data and
        /// socketBuilder with fresh objects. As a result, anything held by the previous instances
        /// is no longer used by this editor.
        /// </summary>
        private void InitialiseSocketBuild()
        {
            GM.InitialiseGeoModels();
            GM.InitialiseFotoModels();
            GM.InitialiseOverlays();
            // BecomeActive reads data.patchNamesAnterior and data.patchNamesLateral, so data must
            // be non-null from this point on.
            data = new MELTAZA.ELNOREN.Data.TTSocketBuilderData();
            socketBuilder = new MELTAZA.ELNOREN.Tools.TTSocketBuilder();
            // All three shape names are cleared together, so none of them can match the shape held
            // in the ELNOREN database.
            linerUsedForDimensions = "";
            sockUsedForDimensions = "";
            distalCupUsedForDimensions = "";

            // No anterior or lateral patches are counted as in use for the new build.
            anteriorPatchesCount = 0;
            lateralPatchesCount = 0;

            // No good adjustment values yet: SaveGoodAdjustmentValues keeps them once a socket is built.
            MFCBlendZoneOK = Constants.OBNOVALUEINT;
            proximalMLRequiredOK = Constants.OBNOVALUEINT;
            proximalReductionPercentageAdjustmentOK = Constants.OBNOVALUEINT;
            distalLengthStretchAdjustmentOK = Constants.OBNOVALUEINT;
            distalReductionPercentageAdjustmentOK = Constants.OBNOVALUEINT;

            linerDistalPlateAngleOK = Constants.OBNOVALUEINT;
            linerDistalPlateOffsetXOK = Constants.OBNOVALUEINT;
            linerDistalPlateOffsetYOK = Constants.OBNOVALUEINT;
        }

        /// <summary>
        /// Returns false at once, skipping all of this editor's setup, when the base initialisation
        /// fails; otherwise it returns true.
        /// </summary>
        public override bool CompleteJobInitialisation()
        {
            if (!base.CompleteJobInitialisation())
            {
                return false;
            }
            // The part of the model above the trim spline is displayed from the start of the job.
            GM.SetDisplayAboveTrimSpline(true);

            // Outside the production edition, manufacturing is never initialised and the
            // manufacture menu keeps its designer visibility.
            if (productionVersion)
            {
                InitialiseManufacturing();

                // Made visible but disabled; BecomeActive enables it once job data is available on
                // arrival at the tab.
                mnuManufacture.Visible = true;
                mnuManufacture.Enabled = false;
            }

            // Marks the anterior view as the checked view item for a new job.
            mnuViewAnterior.Checked = true;
            // Diagnostics saving follows the "SaveDiagnostics" machine setting and is off when
            // that setting is absent.
            mnuDebugSaveDiagnostics.Checked = GetMachineSettingBoolean("SaveDiagnostics", false);
            return true;
        }

        /// <summary>
        /// Left and Right arrows turn the view one step about the long axis, but only when
        /// GM.ViewSelection is vsLongView. The key is still passed to the base handler afterwards, so other
        /// handlers see it too.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Only key-down and system key-down messages are examined; key-up and other messages
            // go straight to the base handler.
            if (msg.Msg == MELTAZA.ELNOREN.Forms.Controls.WindowsMessage.WM_KEYDOWN || msg.Msg == MELTAZA.ELNOREN.Forms.Controls.WindowsMessage.WM_SYSKEYDOWN)
            {

                switch (keyData)
                {
                    case Keys.Left:
                        if (GM.ViewSelection == ViewSelectionType.vsLongView)
                        {
                            // A step of -1 for Left and +1 for Right, with true passed as the
                            // second argument on both keys.
                            gmManufacture.RotateLongitudinalView(-1, true);
                        }
                        break;
                    case Keys.Right:
                        if (GM.ViewSelection == ViewSelectionType.vsLongView)
                        {
                            gmManufacture.RotateLongitudinalView(1, true);
                        }
                        break;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region EDITOR STATE MANAGEMENT METHODS

        /// <summary>
        /// Base activation runs first. The remaining work depends on whether the required job data
        /// was present on arrival at the tab; without it, only the model view is hidden.
        /// </summary>
        public override void BecomeActive()
        {
            base.BecomeActive();

            if (this.RequiredJobDataAvailableWhenArrivedAtTab)
            {
                GM.Visible = true;
                // enable menus
                mnuView.Enabled = true;
                // mnuTools and mnuDeviceViewOptions are enabled here, and BecomeInactive leaves
                // both enabled as well.
                mnuTools.Enabled = true;
                mnuViewPosterior.Enabled = true;
                mnuViewAnterior.Enabled = true;
                mnuViewMedial.Enabled = true;
                mnuViewLateral.Enabled = true;
                mnuViewDistal.Enabled = true;
                mnuViewProximal.Enabled = true;
                mnuViewLimbStatistics.Enabled = true;
                mnuDeviceViewOptions.Enabled = true;
                // In production the manufacture menu is enabled, while the hide-above-trimline,
                // open-blank-for-liner and transparent-liner items are hidden.
                if (productionVersion)
                {
                    mnuManufacture.Enabled = true;
                    mnuViewHideAboveTrimline.Visible = false;
                    mnuManufactureOpenBlankForLiner.Visible = false;
                    mnuManufactureShowTransparentLiner.Visible = false;
                }
                // Every selection handle starts collapsed on each arrival at the tab.
                if (handleLayout != null)
                {
                    handleLayout.CollapseAll();

                }
                if (adjustmentGraphics != null)
                {
                    adjustmentGraphics.HideAllAdjustments();
                    SetUpAdjustmentGraphics();
                }
                // Each name in data.patchNamesAnterior and data.patchNamesLateral is converted
                // with ToString and hidden through deviceShower. For example, with three anterior
                // names and two lateral names, five SetPatchVisibility calls are made, each with
                // false.
                if (GM != null)
                {
                    for (int anteriorPatchCount = 0; anteriorPatchCount < data.patchNamesAnterior.Count; anteriorPatchCount++)
                    {
                        deviceShower.SetPatchVisibility(data.patchNamesAnterior[anteriorPatchCount].ToString(), false);
                    }
                    for (int lateralPatchCount = 0; lateralPatchCount < data.patchNamesLateral.Count; lateralPatchCount++)
                    {
                        deviceShower.SetPatchVisibility(data.patchNamesLateral[lateralPatchCount].ToString(), false);
                    }
                }
                // Runs last, after the menus, handles and patches have been reset.
                SetViewSelectorSide();
            }
            else
            {
                GM.Visible = false;
            }

        }

        /// <summary>
        /// Disables the view menu, its direction items, limb statistics, hide-above-trimline and
        /// manufacture, but sets mnuTools and mnuDeviceViewOptions to enabled. Nothing is done
        /// unless the required job data was available on arrival at the tab.
        /// </summary>
        public override void BecomeInactive()
        {
            base.BecomeInactive();

            if (this.RequiredJobDataAvailableWhenArrivedAtTab)
            {
                // disable menus
                mnuView.Enabled = false;
                mnuTools.Enabled = true;
                mnuViewPosterior.Enabled = false;
                mnuViewAnterior.Enabled = false;
                mnuViewMedial.Enabled = false;
                mnuViewLateral.Enabled = false;
                mnuViewDistal.Enabled = false;
                mnuViewProximal.Enabled = false;
                mnuViewLimbStatistics.Enabled = false;
                mnuViewHideAboveTrimline.Enabled = false;
                mnuDeviceViewOptions.Enabled = true;
                mnuManufacture.Enabled = false;
                if (handleLayout != null)
                {
                    handleLayout.Visible = false;
                    // Copies the visibility that was just set to false, so the measure toolbar is
                    // left deselected.
                    measureToolBar1.MeasureSelected = handleLayout.Visible;
                }

            }


        }

        #endregion
        #region GENERAL SIDE CONTROL EVENTS

        /// <summary>
        /// Each direction handler acts only while the editor IsActive; a click at any other time
        /// does nothing.
        /// </summary>
        private void mnuViewPosterior_Click(object sender, System.EventArgs e)
        {
            if (IsActive)
            {
                ChangeViewDirection(Direction.Posterior);
            }
        }

        private void mnuViewAnterior_Click(object sender, System.EventArgs e)
        {
            if (IsActive)
            {
                ChangeViewDirection(Direction.Anterior);
            }
        }

        private void mnuViewMedial_Click(object sender, System.EventArgs e)
        {
            if (IsActive)
            {
                ChangeViewDirection(Direction.Medial);
            }
        }

        private void mnuViewLateral_Click(object sender, System.EventArgs e)
        {
            if (IsActive)
            {
                ChangeViewDirection(Direction.Lateral);
            }
        }

        private void mnuViewDistal_Click(object sender, System.EventArgs e)
        {
            if (IsActive)
            {
                ChangeViewDirection(Direction.Distal);
            }
        }

        private void mnuViewProximal_Click(object sender, System.EventArgs e)
        {
            if (IsActive)
            {
                ChangeViewDirection(Direction.Proximal);
            }
        }

        /// <summary>
        /// The appearance handlers do not check IsActive and set deviceShower.SurfaceAppearance
        /// directly.
        /// </summary>
        private void mnuViewSurfaceWireframe_Click(object sender, System.EventArgs e)
        {
            deviceShower.SurfaceAppearance = GeoModel.GeoModel.ObjectAppearance.Wireframe;
        }

        private void mnuViewSurfaceHiddenLine_Click(object sender, System.EventArgs e)
        {
            deviceShower.SurfaceAppearance = GeoModel.GeoModel.ObjectAppearance.HiddenLine;
        }

        private void mnuViewSurfaceFaceted_Click(object sender, System.EventArgs e)
        {
            deviceShower.SurfaceAppearance = GeoModel.GeoModel.ObjectAppearance.Faceted;
        }

        private void mnuViewSurfaceGouraud_Click(object sender, System.EventArgs e)
        {
            deviceShower.SurfaceAppearance = GeoModel.GeoModel.ObjectAppearance.Gouraud;
        }

        private void mnuViewSurfaceGouraudPlusEdges_Click(object sender, System.EventArgs e)
        {
            deviceShower.SurfaceAppearance = GeoModel.GeoModel.ObjectAppearance.GouraudPlusEdges;
        }
        #endregion


        /// <summary>
        /// Collects earlier jobs for comparison, builds their limbs, shows the statistics dialog,
        /// and then restores the cursor and GM.Active. When the builder reports a load failure, the
        /// same restore is done and an OBException is thrown instead.
        /// </summary>
        private void mnuViewLimbStatistics_Click(object sender, System.EventArgs e)
        {
            // Read before any building, because the builder and the dialog set-up can change
            // GM.Active.
            string currentPartSetName = GM.Active;  // keep track of the model that we were working on

            // The count is used as the starting capacity for both lists and as the start of the
            // reverse loop.
            int historicalJobsCount = base.MyDataBlob.HistoricalJobBlobs.Count;
            bool haveDataLoadedSuccessfully = true;

            ArrayList datas = new ArrayList(historicalJobsCount);
            ArrayList bodyParts = new ArrayList(historicalJobsCount);

            // OK - lets build a list of participating jobs in this data blob (which is an amalgamation
            // of AXS and CD information)
            Hashtable jobNames = new Hashtable();

            this.Cursor = Cursors.WaitCursor;
            // The loop walks from the last index down to 0, and names are numbered in the order
            // candidates are found. For example, with blobs at indexes 0 to 3 where only 3 and 1
            // qualify, index 3 becomes HistoricalLimb0BodyPart and index 1 becomes
            // HistoricalLimb1BodyPart.
            for (int i = historicalJobsCount - 1; i >= 0; i--)
            {
                DataBlob DB = (DataBlob)base.MyDataBlob.HistoricalJobBlobs[i];
                // A blob whose SummaryString equals the current blob's is skipped, so the job
                // being edited is not compared with itself.
                if (DB.SummaryString != base.MyDataBlob.SummaryString)
                {
                    Side amputationSideHistorical = Side.Unknown;
                    // The side is first read as a Side; if that cast throws, the value is read as
                    // a string, where "l" gives Left, "r" gives Right and anything else gives
                    // Unknown.
                    try
                    {
                        amputationSideHistorical = (Side)DB.GetJobValue("AmputationSide");
                    }
                    catch
                    {
                        switch ((string)DB.GetJobValue("AmputationSide"))
                        {
                            case "l":
                                {
                                    amputationSideHistorical = Side.Left;
                                    break;
                                }
                            case "r":
                                {
                                    amputationSideHistorical = Side.Right;
                                    break;
                                }
                            default:
                                {
                                    amputationSideHistorical = Side.Unknown;
                                    break;
                                }
                        }
                    }

                    // only show if the sides agree
                    if (amputationSideHistorical == data.amputationSide && DB.JobValueExists("SocketStyle") && DB.JobValueExists("AmputationSide") &&
                        DB.GetJobValue("AnteriorOverlay", "").ToString() != "" && DB.GetJobValue("LateralOverlay", "").ToString() != "")
                    {
                        // good, this is a candidate limb for comparison
                        // set up the data structures for the socket builder
                        string bodyPartName = "HistoricalLimb" + bodyParts.Count.ToString() + "BodyPart";

                        // datas, bodyParts and jobNames each gain one entry per candidate in the
                        // same step, so the lists passed to BuildHistoricalLimbs stay
                        // index-aligned.
                        datas.Add(new MELTAZA.ELNOREN.Data.TTSocketBuilderData());
                        bodyParts.Add(bodyPartName);
                        jobNames.Add(DB, bodyPartName);

                        // The data object just added is filled from the blob's socket style, its
                        // resolved side and its two overlays.
                        MELTAZA.ELNOREN.Data.TTSocketBuilderData curData = (MELTAZA.ELNOREN.Data.TTSocketBuilderData)datas[datas.Count - 1];
                        curData.socketStyle = DB.GetJobValue("SocketStyle", "").ToString();
                        curData.amputationSide = amputationSideHistorical;
                        curData.anteriorOverlay = DB.GetJobValue("AnteriorOverlay", "").ToString();
                        curData.lateralOverlay = DB.GetJobValue("LateralOverlay", "").ToString();
                    }
                }

            }

            // Builds every collected limb in one call; if no blob qualifies, both lists are passed
            // empty.
            socketBuilder.BuildHistoricalLimbs(datas, bodyParts, out haveDataLoadedSuccessfully);

            if (!haveDataLoadedSuccessfully)
            {
                // The restore lines at the end of the method are not reached, so the cursor and
                // the body part being worked on are restored before throwing.
                this.Cursor = Cursors.Default;
                GM.Active = currentPartSetName;
                throw new ELNOREN.OBException(GetTranslation(10013));
            }

            // build the dialog and show it....

            if (limbStatisticsDialog == null || !limbStatisticsDialog.Created)
            {
                // The working body part set is made active before GM.Active is read, so
                // CurrentModelName holds the working model rather than a historical one.
                socketBuilder.WorkingBodyPartSetActive();
                limbStatisticsDialog = new MELTAZA.ELNOREN.Tools.TTLimbStatisticsDialog();
                limbStatisticsDialog.GM = GM;
                limbStatisticsDialog.CurrentModelName = GM.Active;
                limbStatisticsDialog.CurrentDataBlob = MyDataBlob;
                limbStatisticsDialog.ModelNamesList = jobNames;
                // The dialog's print requests are routed to
                // limbStatisticsDialog_PrintLimbStatistics.
                limbStatisticsDialog.PrintLimbStatistics += new MELTAZA.ELNOREN.Tools.LimbStatistics_PrintEventHandler(limbStatisticsDialog_PrintLimbStatistics);
                limbStatisticsDialog.SetTranslator(Translator);
                // THMode is switched on only when the "THMode" machine setting is true; when the
                // setting is absent it counts as false.
                if (GetMachineSettingBoolean("THMode", false))
                {
                    limbStatisticsDialog.THMode = true;
                }
                limbStatisticsDialog.ShowDialog(this);
            }

            // This restore also runs when no new dialog was created, because a previous dialog was
            // still Created.
            this.Cursor = Cursors.Default;
            GM.Active = currentPartSetName; // restore the body part that was being worked on
        }


        /// <summary>
        /// The handle bounds are recomputed on each resize, so they follow the editor's new size.
        /// </summary>
        private void TTViewEditor_Resize(object sender, System.EventArgs e)
        {
            SetAdjustmentHandleBounds();
        }
    }
}
