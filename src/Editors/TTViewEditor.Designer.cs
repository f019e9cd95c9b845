using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
using MELTAZA.ELNOREN.Forms;
using MELTAZA.ELNOREN.Forms.Controls;

namespace MELTAZA.ELNOREN.Editors
{
	public partial class TTViewEditor : Editor2
	{
	    #region Initialize Component

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TTViewEditor));
            this.GM = new MELTAZA.ELNOREN.Forms.Controls.GeoModeller();
            this.viewToolBar1 = new MELTAZA.ELNOREN.Forms.Controls.ViewToolBar();
            this.measureToolBar1 = new MELTAZA.ELNOREN.Forms.Controls.MeasureToolBar();
            this.viewSelector1 = new MELTAZA.ELNOREN.Forms.Controls.ViewSelector();
            this.pictureBoxRotateLongitudinalLeft = new System.Windows.Forms.PictureBox();
            this.pictureBoxRotateLongitudinalRight = new System.Windows.Forms.PictureBox();
            this.timerRotateLongitudinalView = new System.Windows.Forms.Timer(this.components);
            this.mnuStripEditor = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuView = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewPosterior = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewAnterior = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewMedial = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewLateral = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewDistal = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewProximal = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewSeparator3 = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripSeparator();
            this.mnuViewHideAboveTrimline = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewSeparator1 = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripSeparator();
            this.mnuViewLimbStatistics = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewSeparator2 = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripSeparator();
            this.mnuViewSurface = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewSurfaceWireframe = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewSurfaceHiddenLine = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewSurfaceFaceted = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewGouraud = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuViewGouraudPlusEdges = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuManufacture = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuManufactureOpenBlankForSocket = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuManufactureOpenBlankForLiner = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuManufactureMakeToolpath = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuManufactureShowTransparentLiner = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuManufactureOptions = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuTools = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuDeviceViewOptions = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuDebug = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.mnuDebugSaveDiagnostics = new MELTAZA.ELNOREN.Forms.Controls.OBMenuStripItem();
            this.handleCondyleBlendZone = new MELTAZA.ELNOREN.Forms.Controls.CondyleBlendZoneSelectionHandle();
            this.trackingSelectionHandle1 = new MELTAZA.ELNOREN.Forms.Controls.TrackingSelectionHandle();
            this.handleAnteriorPatch0 = new MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle();
            this.handleLinerDistalPlate = new MELTAZA.ELNOREN.Forms.Controls.DistalPlateSelectionHandle();
            this.handlePoplitealPatch = new MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle();
            this.handleSocketLength = new MELTAZA.ELNOREN.Forms.Controls.AdjustmentSelectionHandle();
            this.handleProximalML = new MELTAZA.ELNOREN.Forms.Controls.AdjustmentSelectionHandle();
            this.handleProximalReduction = new MELTAZA.ELNOREN.Forms.Controls.AdjustmentSelectionHandle();
            this.handleDistalReduction = new MELTAZA.ELNOREN.Forms.Controls.AdjustmentSelectionHandle();
            this.handleMedialFlarePatch = new MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle();
            this.handleAnteriorPatch1 = new MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle();
            this.handleAnteriorPatch2 = new MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle();
            this.handleAnteriorPatch3 = new MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle();
            this.handleAnteriorPatch4 = new MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle();
            this.handleLateralPatch0 = new MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle();
            this.handleLateralPatch1 = new MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle();
            this.handleLateralPatch2 = new MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle();
            this.handleLateralPatch3 = new MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle();
            this.handleLateralPatch4 = new MELTAZA.ELNOREN.Forms.Controls.PatchSelectionHandle();
            this.dmReductionsWarning = new MELTAZA.ELNOREN.Forms.Controls.DismissableMessage();

            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRotateLongitudinalLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRotateLongitudinalRight)).BeginInit();
            this.mnuStripEditor.SuspendLayout();
            this.SuspendLayout();
            // 
            // GM
            // 
            this.GM.Active = "";
            this.GM.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.GM.BlankGM = "";
            this.GM.CarvingGM = "";
            this.GM.CarvingModelParas = new CarvingModelParameters();
            this.GM.DisplayGLWarnings = false;
            this.GM.FMActive = "";
            this.GM.HardwareAcceleration = true;
            this.GM.HighlightLandmarks = MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.Landmark.None;
            this.GM.Location = new System.Drawing.Point(72, 16);
            this.GM.MachineParas = new MachineParameters();
            this.GM.MandrelGM = "";
            this.GM.Name = "GM";
            this.GM.OVActive = "";
            this.GM.OVEdgePatchRadialHt = 10001;
            this.GM.ShapeSide = MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.Side.Both;
            this.GM.Size = new System.Drawing.Size(624, 582);
            this.GM.TabIndex = 2;
            this.GM.Text = "geoModeller1";
            this.GM.ViewSelection = 0;
            this.GM.TrackingGMDataChangedEvent += new MELTAZA.ELNOREN.Forms.Controls.GeoModeller.TrackingGMDataChangedEventHandler(GM_TrackingGMDataChangedEvent);
            // 
            // viewToolBar1
            // 
            this.viewToolBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.viewToolBar1.Location = new System.Drawing.Point(704, 16);
            this.viewToolBar1.Mode = MELTAZA.ELNOREN.Forms.Controls.ViewToolBarButton.FourView;
            this.viewToolBar1.Name = "viewToolBar1";
            this.viewToolBar1.Size = new System.Drawing.Size(168, 40);
            this.viewToolBar1.TabIndex = 28;
            this.viewToolBar1.WhichApplication = MELTAZA.ELNOREN.Forms.Controls.ViewToolBarApplicationType.SocketCarving;
            this.viewToolBar1.ButtonClick += new MELTAZA.ELNOREN.Forms.Controls.ButtonClickEventHandler(this.viewToolBar1_ButtonClick);
            // 
            // measureToolBar1
            // 
            this.measureToolBar1.Location = new System.Drawing.Point(8, 16);
            this.measureToolBar1.MeasureSelected = false;
            this.measureToolBar1.Name = "measureToolBar1";
            this.measureToolBar1.Size = new System.Drawing.Size(56, 40);
            this.measureToolBar1.TabIndex = 29;
            this.measureToolBar1.MeasureToolBarClick += new MELTAZA.ELNOREN.Forms.Controls.MeasureToolBarClickEventHandler(this.measureToolBar1_MeasureToolBarClick);
            // 
            // viewSelector1
            // 
            this.viewSelector1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.viewSelector1.Cursor = System.Windows.Forms.Cursors.Default;
            this.viewSelector1.HotspotCursor = System.Windows.Forms.Cursors.Default;
            this.viewSelector1.Location = new System.Drawing.Point(704, 56);
            this.viewSelector1.Mode = MELTAZA.ELNOREN.Direction.Medial;
            this.viewSelector1.Name = "viewSelector1";
            this.viewSelector1.Size = new System.Drawing.Size(168, 160);
            this.viewSelector1.TabIndex = 33;
            this.viewSelector1.WhichApplication = MELTAZA.ELNOREN.Forms.Controls.ViewSelectorApplicationType.SocketCarving;
            this.viewSelector1.WhichSide = MELTAZA.ELNOREN.Forms.Controls.ViewSelectorSide.Anterior;
            this.viewSelector1.RegionClick += new MELTAZA.ELNOREN.Forms.Controls.RegionClickEventHandler(this.viewSelector1_RegionClick);
            // 
            // pictureBoxRotateLongitudinalLeft
            // 
            this.pictureBoxRotateLongitudinalLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxRotateLongitudinalLeft.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRotateLongitudinalLeft.Image")));
            this.pictureBoxRotateLongitudinalLeft.Location = new System.Drawing.Point(728, 400);
            this.pictureBoxRotateLongitudinalLeft.Name = "pictureBoxRotateLongitudinalLeft";
            this.pictureBoxRotateLongitudinalLeft.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxRotateLongitudinalLeft.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxRotateLongitudinalLeft.TabIndex = 41;
            this.pictureBoxRotateLongitudinalLeft.TabStop = false;
            this.pictureBoxRotateLongitudinalLeft.Visible = false;
            this.pictureBoxRotateLongitudinalLeft.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRotateLongitudinalLeft_MouseDown);
            this.pictureBoxRotateLongitudinalLeft.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRotateLongitudinalLeft_MouseUp);
            // 
            // pictureBoxRotateLongitudinalRight
            // 
            this.pictureBoxRotateLongitudinalRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxRotateLongitudinalRight.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRotateLongitudinalRight.Image")));
            this.pictureBoxRotateLongitudinalRight.Location = new System.Drawing.Point(800, 400);
            this.pictureBoxRotateLongitudinalRight.Name = "pictureBoxRotateLongitudinalRight";
            this.pictureBoxRotateLongitudinalRight.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxRotateLongitudinalRight.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxRotateLongitudinalRight.TabIndex = 42;
            this.pictureBoxRotateLongitudinalRight.TabStop = false;
            this.pictureBoxRotateLongitudinalRight.Visible = false;
            this.pictureBoxRotateLongitudinalRight.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRotateLongitudinalRight_MouseDown);
            this.pictureBoxRotateLongitudinalRight.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxRotateLongitudinalRight_MouseUp);
            // 
            // timerRotateLongitudinalView
            // 
            this.timerRotateLongitudinalView.Tick += new System.EventHandler(this.timerRotateLongitudinalView_Tick);
            // 
            // mnuStripEditor
            // 
            this.mnuStripEditor.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuView,
            this.mnuManufacture,
            this.mnuTools,
            this.mnuDebug});
         
            this.mnuStripEditor.Name = "mnuStripEditor";
            this.mnuStripEditor.Size = new System.Drawing.Size(147, 92);
            this.mnuStripEditor.Opening += new System.ComponentModel.CancelEventHandler(this.mnuStripEditor_Opening);
            // 
            // mnuView
            // 
            this.mnuView.DirectlyAccessible = true;
            this.mnuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewPosterior,
            this.mnuViewAnterior,
            this.mnuViewMedial,
            this.mnuViewLateral,
            this.mnuViewDistal,
            this.mnuViewProximal,
            this.mnuViewSeparator3,
            this.mnuViewHideAboveTrimline,
            this.mnuViewSeparator1,
            this.mnuViewLimbStatistics,
            this.mnuViewSeparator2,
            this.mnuViewSurface});
            this.mnuView.Enabled = false;
            this.mnuView.GlobalMenuName = "View";
            this.mnuView.IsPermanent = false;
            this.mnuView.Name = "mnuView";
            this.mnuView.Size = new System.Drawing.Size(146, 22);
            this.mnuView.Text = "&View";
            // 
            // mnuViewPosterior
            // 
            this.mnuViewPosterior.DirectlyAccessible = true;
            this.mnuViewPosterior.Enabled = false;
            this.mnuViewPosterior.GlobalMenuName = "ViewPosterior";
            this.mnuViewPosterior.IsPermanent = false;
            this.mnuViewPosterior.MergeIndex = 100;
            this.mnuViewPosterior.Name = "mnuViewPosterior";
            this.mnuViewPosterior.Size = new System.Drawing.Size(195, 22);
            this.mnuViewPosterior.Text = "&Posterior";
            this.mnuViewPosterior.Click += new System.EventHandler(this.mnuViewPosterior_Click);
            // 
            // mnuViewAnterior
            // 
            this.mnuViewAnterior.DirectlyAccessible = true;
            this.mnuViewAnterior.Enabled = false;
            this.mnuViewAnterior.GlobalMenuName = "ViewAnterior";
            this.mnuViewAnterior.IsPermanent = false;
            this.mnuViewAnterior.MergeIndex = 110;
            this.mnuViewAnterior.Name = "mnuViewAnterior";
            this.mnuViewAnterior.Size = new System.Drawing.Size(195, 22);
            this.mnuViewAnterior.Text = "&Anterior";
            this.mnuViewAnterior.Click += new System.EventHandler(this.mnuViewAnterior_Click);
            // 
            // mnuViewMedial
            // 
            this.mnuViewMedial.DirectlyAccessible = true;
            this.mnuViewMedial.Enabled = false;
            this.mnuViewMedial.GlobalMenuName = "ViewMedial";
            this.mnuViewMedial.IsPermanent = false;
            this.mnuViewMedial.MergeIndex = 120;
            this.mnuViewMedial.Name = "mnuViewMedial";
            this.mnuViewMedial.Size = new System.Drawing.Size(195, 22);
            this.mnuViewMedial.Text = "&Medial";
            this.mnuViewMedial.Click += new System.EventHandler(this.mnuViewMedial_Click);
            // 
            // mnuViewLateral
            // 
            this.mnuViewLateral.DirectlyAccessible = true;
            this.mnuViewLateral.Enabled = false;
            this.mnuViewLateral.GlobalMenuName = "ViewLateral";
            this.mnuViewLateral.IsPermanent = false;
            this.mnuViewLateral.MergeIndex = 130;
            this.mnuViewLateral.Name = "mnuViewLateral";
            this.mnuViewLateral.Size = new System.Drawing.Size(195, 22);
            this.mnuViewLateral.Text = "&Lateral";
            this.mnuViewLateral.Click += new System.EventHandler(this.mnuViewLateral_Click);
            // 
            // mnuViewDistal
            // 
            this.mnuViewDistal.DirectlyAccessible = true;
            this.mnuViewDistal.Enabled = false;
            this.mnuViewDistal.GlobalMenuName = "ViewDistal";
            this.mnuViewDistal.IsPermanent = false;
            this.mnuViewDistal.MergeIndex = 140;
            this.mnuViewDistal.Name = "mnuViewDistal";
            this.mnuViewDistal.Size = new System.Drawing.Size(195, 22);
            this.mnuViewDistal.Text = "&Distal";
            this.mnuViewDistal.Click += new System.EventHandler(this.mnuViewDistal_Click);
            // 
            // mnuViewProximal
            // 
            this.mnuViewProximal.DirectlyAccessible = true;
            this.mnuViewProximal.Enabled = false;
            this.mnuViewProximal.GlobalMenuName = "ViewProximal";
            this.mnuViewProximal.IsPermanent = false;
            this.mnuViewProximal.MergeIndex = 150;
            this.mnuViewProximal.Name = "mnuViewProximal";
            this.mnuViewProximal.Size = new System.Drawing.Size(195, 22);
            this.mnuViewProximal.Text = "P&roximal";
            this.mnuViewProximal.Click += new System.EventHandler(this.mnuViewProximal_Click);
            // 
            // mnuViewSeparator3
            // 
            this.mnuViewSeparator3.DirectlyAccessible = true;
            this.mnuViewSeparator3.GlobalMenuName = "obViewSeparator3";
            this.mnuViewSeparator3.IsPermanent = false;
            this.mnuViewSeparator3.MergeIndex = 154;
            this.mnuViewSeparator3.Name = "mnuViewSeparator3";
            this.mnuViewSeparator3.OwnerName = "";
            this.mnuViewSeparator3.Size = new System.Drawing.Size(192, 6);
            this.mnuViewSeparator3.Visible = false;
            // 
            // mnuViewHideAboveTrimline
            // 
            this.mnuViewHideAboveTrimline.DirectlyAccessible = true;
            this.mnuViewHideAboveTrimline.Enabled = false;
            this.mnuViewHideAboveTrimline.GlobalMenuName = "ViewHideAboveTrimline";
            this.mnuViewHideAboveTrimline.IsPermanent = false;
            this.mnuViewHideAboveTrimline.MergeIndex = 158;
            this.mnuViewHideAboveTrimline.Name = "mnuViewHideAboveTrimline";
            this.mnuViewHideAboveTrimline.Size = new System.Drawing.Size(195, 22);
            this.mnuViewHideAboveTrimline.Text = "ViewHideAboveTrimline";
            this.mnuViewHideAboveTrimline.Visible = false;
            this.mnuViewHideAboveTrimline.Click += new System.EventHandler(this.mnuViewHideAboveTrimline_Click);
            // 
            // mnuViewSeparator1
            // 
            this.mnuViewSeparator1.DirectlyAccessible = true;
            this.mnuViewSeparator1.GlobalMenuName = "TTViewEditorViewSeparator1";
            this.mnuViewSeparator1.IsPermanent = false;
            this.mnuViewSeparator1.MergeIndex = 160;
            this.mnuViewSeparator1.Name = "mnuViewSeparator1";
            this.mnuViewSeparator1.OwnerName = "";
            this.mnuViewSeparator1.Size = new System.Drawing.Size(192, 6);
            // 
            // mnuViewLimbStatistics
            // 
            this.mnuViewLimbStatistics.DirectlyAccessible = true;
            this.mnuViewLimbStatistics.Enabled = false;
            this.mnuViewLimbStatistics.GlobalMenuName = "ViewLimbStatistics";
            this.mnuViewLimbStatistics.IsPermanent = false;
            this.mnuViewLimbStatistics.MergeIndex = 170;
            this.mnuViewLimbStatistics.Name = "mnuViewLimbStatistics";
            this.mnuViewLimbStatistics.Size = new System.Drawing.Size(195, 22);
            this.mnuViewLimbStatistics.Text = "L&imb Statistics";
            this.mnuViewLimbStatistics.Click += new System.EventHandler(this.mnuViewLimbStatistics_Click);
            // 
            // mnuViewSeparator2
            // 
            this.mnuViewSeparator2.DirectlyAccessible = true;
            this.mnuViewSeparator2.GlobalMenuName = "TTViewEditorViewSeparator1";
            this.mnuViewSeparator2.IsPermanent = false;
            this.mnuViewSeparator2.MergeIndex = 500;
            this.mnuViewSeparator2.Name = "mnuViewSeparator2";
            this.mnuViewSeparator2.OwnerName = "";
            this.mnuViewSeparator2.Size = new System.Drawing.Size(192, 6);
            // 
            // mnuViewSurface
            // 
            this.mnuViewSurface.DirectlyAccessible = true;
            this.mnuViewSurface.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuViewSurfaceWireframe,
            this.mnuViewSurfaceHiddenLine,
            this.mnuViewSurfaceFaceted,
            this.mnuViewGouraud,
            this.mnuViewGouraudPlusEdges});
            this.mnuViewSurface.GlobalMenuName = "ViewSurface";
            this.mnuViewSurface.IsPermanent = false;
            this.mnuViewSurface.MergeIndex = 510;
            this.mnuViewSurface.Name = "mnuViewSurface";
            this.mnuViewSurface.Size = new System.Drawing.Size(195, 22);
            this.mnuViewSurface.Text = "&Surface";
            this.mnuViewSurface.Visible = false;
            // 
            // mnuViewSurfaceWireframe
            // 
            this.mnuViewSurfaceWireframe.DirectlyAccessible = true;
            this.mnuViewSurfaceWireframe.GlobalMenuName = "ViewSurfaceWireframe";
            this.mnuViewSurfaceWireframe.IsPermanent = false;
            this.mnuViewSurfaceWireframe.Name = "mnuViewSurfaceWireframe";
            this.mnuViewSurfaceWireframe.Size = new System.Drawing.Size(180, 22);
            this.mnuViewSurfaceWireframe.Text = "&Wireframe";
            this.mnuViewSurfaceWireframe.Click += new System.EventHandler(this.mnuViewSurfaceWireframe_Click);
            // 
            // mnuViewSurfaceHiddenLine
            // 
            this.mnuViewSurfaceHiddenLine.DirectlyAccessible = true;
            this.mnuViewSurfaceHiddenLine.GlobalMenuName = "ViewSurfaceHiddenLine";
            this.mnuViewSurfaceHiddenLine.IsPermanent = false;
            this.mnuViewSurfaceHiddenLine.Name = "mnuViewSurfaceHiddenLine";
            this.mnuViewSurfaceHiddenLine.Size = new System.Drawing.Size(180, 22);
            this.mnuViewSurfaceHiddenLine.Text = "&Hidden Line";
            this.mnuViewSurfaceHiddenLine.Click += new System.EventHandler(this.mnuViewSurfaceHiddenLine_Click);
            // 
            // mnuViewSurfaceFaceted
            // 
            this.mnuViewSurfaceFaceted.DirectlyAccessible = true;
            this.mnuViewSurfaceFaceted.GlobalMenuName = "ViewSurfaceFaceted";
            this.mnuViewSurfaceFaceted.IsPermanent = false;
            this.mnuViewSurfaceFaceted.Name = "mnuViewSurfaceFaceted";
            this.mnuViewSurfaceFaceted.Size = new System.Drawing.Size(180, 22);
            this.mnuViewSurfaceFaceted.Text = "&Faceted";
            this.mnuViewSurfaceFaceted.Click += new System.EventHandler(this.mnuViewSurfaceFaceted_Click);
            // 
            // mnuViewGouraud
            // 
            this.mnuViewGouraud.DirectlyAccessible = true;
            this.mnuViewGouraud.GlobalMenuName = "ViewSurfaceGouraud";
            this.mnuViewGouraud.IsPermanent = false;
            this.mnuViewGouraud.Name = "mnuViewGouraud";
            this.mnuViewGouraud.Size = new System.Drawing.Size(180, 22);
            this.mnuViewGouraud.Text = "&Gouraud";
            this.mnuViewGouraud.Click += new System.EventHandler(this.mnuViewSurfaceGouraud_Click);
            // 
            // mnuViewGouraudPlusEdges
            // 
            this.mnuViewGouraudPlusEdges.DirectlyAccessible = true;
            this.mnuViewGouraudPlusEdges.GlobalMenuName = "ViewSurfaceGouraudPlusEdges";
            this.mnuViewGouraudPlusEdges.IsPermanent = false;
            this.mnuViewGouraudPlusEdges.Name = "mnuViewGouraudPlusEdges";
            this.mnuViewGouraudPlusEdges.Size = new System.Drawing.Size(180, 22);
            this.mnuViewGouraudPlusEdges.Text = "Gouraud Plus &Edges";
            this.mnuViewGouraudPlusEdges.Click += new System.EventHandler(this.mnuViewSurfaceGouraudPlusEdges_Click);
            // 
            // mnuManufacture
            // 
            this.mnuManufacture.DirectlyAccessible = true;
            this.mnuManufacture.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuManufactureOpenBlankForSocket,
            this.mnuManufactureOpenBlankForLiner,
            this.mnuManufactureMakeToolpath,
            this.mnuManufactureShowTransparentLiner,
            this.mnuManufactureOptions});
            this.mnuManufacture.Enabled = false;
            this.mnuManufacture.GlobalMenuName = "Manufacture";
            this.mnuManufacture.IsPermanent = false;
            this.mnuManufacture.MergeIndex = 500;
            this.mnuManufacture.Name = "mnuManufacture";
            this.mnuManufacture.Size = new System.Drawing.Size(146, 22);
            this.mnuManufacture.Text = "&Manufacture";
            this.mnuManufacture.Visible = false;
            // 
            // mnuManufactureOpenBlankForSocket
            // 
            this.mnuManufactureOpenBlankForSocket.DirectlyAccessible = true;
            this.mnuManufactureOpenBlankForSocket.GlobalMenuName = "ManufactureOpenBlankForSocket";
            this.mnuManufactureOpenBlankForSocket.IsPermanent = false;
            this.mnuManufactureOpenBlankForSocket.Name = "mnuManufactureOpenBlankForSocket";
            this.mnuManufactureOpenBlankForSocket.Size = new System.Drawing.Size(203, 22);
            this.mnuManufactureOpenBlankForSocket.Text = "&Open Blank for Socket...";
            this.mnuManufactureOpenBlankForSocket.Click += new System.EventHandler(this.mnuManufactureOpenBlankForSocket_Click);
            // 
            // mnuManufactureOpenBlankForLiner
            // 
            this.mnuManufactureOpenBlankForLiner.DirectlyAccessible = true;
            this.mnuManufactureOpenBlankForLiner.Enabled = false;
            this.mnuManufactureOpenBlankForLiner.GlobalMenuName = "ManufactureOpenBlankForLiner";
            this.mnuManufactureOpenBlankForLiner.IsPermanent = false;
            this.mnuManufactureOpenBlankForLiner.Name = "mnuManufactureOpenBlankForLiner";
            this.mnuManufactureOpenBlankForLiner.Size = new System.Drawing.Size(203, 22);
            this.mnuManufactureOpenBlankForLiner.Text = "Open Blank for &Liner...";
            this.mnuManufactureOpenBlankForLiner.Click += new System.EventHandler(this.mnuManufactureOpenBlankForLiner_Click);
            // 
            // mnuManufactureMakeToolpath
            // 
            this.mnuManufactureMakeToolpath.DirectlyAccessible = true;
            this.mnuManufactureMakeToolpath.GlobalMenuName = "ManufactureMakeToolpath";
            this.mnuManufactureMakeToolpath.IsPermanent = false;
            this.mnuManufactureMakeToolpath.Name = "mnuManufactureMakeToolpath";
            this.mnuManufactureMakeToolpath.Size = new System.Drawing.Size(203, 22);
            this.mnuManufactureMakeToolpath.Text = "&Make Toolpath";
            this.mnuManufactureMakeToolpath.Click += new System.EventHandler(this.mnuManufactureMakeToolpath_Click);
            // 
            // mnuManufactureShowTransparentLiner
            // 
            this.mnuManufactureShowTransparentLiner.DirectlyAccessible = true;
            this.mnuManufactureShowTransparentLiner.Enabled = false;
            this.mnuManufactureShowTransparentLiner.GlobalMenuName = "ManufactureShowTransparentLiner";
            this.mnuManufactureShowTransparentLiner.IsPermanent = false;
            this.mnuManufactureShowTransparentLiner.Name = "mnuManufactureShowTransparentLiner";
            this.mnuManufactureShowTransparentLiner.Size = new System.Drawing.Size(203, 22);
            this.mnuManufactureShowTransparentLiner.Text = "&Show Transparent Liner";
            this.mnuManufactureShowTransparentLiner.Click += new System.EventHandler(this.mnuManufactureShowTransparentLiner_Click);
            // 
            // mnuManufactureOptions
            // 
            this.mnuManufactureOptions.DirectlyAccessible = true;
            this.mnuManufactureOptions.GlobalMenuName = "ManufactureOptions";
            this.mnuManufactureOptions.IsPermanent = false;
            this.mnuManufactureOptions.Name = "mnuManufactureOptions";
            this.mnuManufactureOptions.Size = new System.Drawing.Size(203, 22);
            this.mnuManufactureOptions.Text = "&Options...";
            this.mnuManufactureOptions.Click += new System.EventHandler(this.mnuManufactureOptions_Click);
            // 
            // mnuTools
            // 
            this.mnuTools.DirectlyAccessible = true;
            this.mnuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDeviceViewOptions});
            this.mnuTools.GlobalMenuName = "extras";
            this.mnuTools.IsPermanent = false;
            this.mnuTools.Name = "mnuTools";
            this.mnuTools.Size = new System.Drawing.Size(146, 22);
            this.mnuTools.Text = "&Tools";
            // 
            // mnuDeviceViewOptions
            // 
            this.mnuDeviceViewOptions.DirectlyAccessible = true;
            this.mnuDeviceViewOptions.GlobalMenuName = "DeviceViewOptions";
            this.mnuDeviceViewOptions.IsPermanent = false;
            this.mnuDeviceViewOptions.MergeIndex = 9500;
            this.mnuDeviceViewOptions.Name = "mnuDeviceViewOptions";
            this.mnuDeviceViewOptions.Size = new System.Drawing.Size(194, 22);
            this.mnuDeviceViewOptions.Text = "&Socket View Options...";
            this.mnuDeviceViewOptions.Click += new System.EventHandler(this.mnuDeviceViewOptions_Click);
            // 
            // mnuDebug
            // 
            this.mnuDebug.DirectlyAccessible = true;
            this.mnuDebug.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuDebugSaveDiagnostics});
            this.mnuDebug.GlobalMenuName = "Debug";
            this.mnuDebug.IsPermanent = false;
            this.mnuDebug.Name = "mnuDebug";
            this.mnuDebug.Size = new System.Drawing.Size(146, 22);
            this.mnuDebug.Text = "&Debug";
            this.mnuDebug.Visible = false;
            // 
            // mnuDebugSaveDiagnostics
            // 
            this.mnuDebugSaveDiagnostics.DirectlyAccessible = true;
            this.mnuDebugSaveDiagnostics.GlobalMenuName = "DebugSaveDiagnostics";
            this.mnuDebugSaveDiagnostics.IsPermanent = false;
            this.mnuDebugSaveDiagnostics.Name = "mnuDebugSaveDiagnostics";
            this.mnuDebugSaveDiagnostics.Size = new System.Drawing.Size(390, 22);
            this.mnuDebugSaveDiagnostics.Text = "Save Stump/Socket to OBA Files, Put Socket Stats On Clipboard";
            this.mnuDebugSaveDiagnostics.Click += new System.EventHandler(this.mnuDebugSaveDiagnostics_Click);
            // 
            // handleCondyleBlendZone
            // 
            this.handleCondyleBlendZone.AdjustmentName = null;
            this.handleCondyleBlendZone.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleCondyleBlendZone.BestViewButtonText = "buttonView";
            this.handleCondyleBlendZone.BestViewDirection = MELTAZA.ELNOREN.Direction.Medial;
            this.handleCondyleBlendZone.BestViewLabelText = "labelView";
            this.handleCondyleBlendZone.BorderColor = System.Drawing.Color.Empty;
            this.handleCondyleBlendZone.BorderCornerRadius = 12;
            this.handleCondyleBlendZone.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleCondyleBlendZone.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleCondyleBlendZone.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleCondyleBlendZone.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleCondyleBlendZone.ContouredLabelText = null;
            this.handleCondyleBlendZone.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleCondyleBlendZone.DrawCloseCross = false;
            this.handleCondyleBlendZone.DrawExpansionArrow = true;
            this.handleCondyleBlendZone.ExpandDuration = 0;
            this.handleCondyleBlendZone.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleCondyleBlendZone.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleCondyleBlendZone.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleCondyleBlendZone.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleCondyleBlendZone.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleCondyleBlendZone.ExpandedHeight = 150;
            this.handleCondyleBlendZone.ExpandedWidth = 160;
            this.handleCondyleBlendZone.ForeColor = System.Drawing.Color.Black;
            this.handleCondyleBlendZone.HeaderHeight = 23;
            this.handleCondyleBlendZone.HeaderIcon = null;
            this.handleCondyleBlendZone.HeaderText = "Condyle Blend Zone";
            this.handleCondyleBlendZone.IsExpanded = false;
            this.handleCondyleBlendZone.Location = new System.Drawing.Point(92, 16);
            this.handleCondyleBlendZone.Maximum = 35;
            this.handleCondyleBlendZone.Minimum = 17;
            this.handleCondyleBlendZone.Name = "handleCondyleBlendZone";
            this.handleCondyleBlendZone.ResetButtonText = "0mm";
            this.handleCondyleBlendZone.ResetLabelText = "labelReset";
            this.handleCondyleBlendZone.ResetValue = 0;
            this.handleCondyleBlendZone.Size = new System.Drawing.Size(160, 23);
            this.handleCondyleBlendZone.SoftLabelText = null;
            this.handleCondyleBlendZone.TabIndex = 34;
            this.handleCondyleBlendZone.TickFrequency = 35;
            this.handleCondyleBlendZone.Value = 17;
            this.handleCondyleBlendZone.Visible = false;
            this.handleCondyleBlendZone.TrackBarScroll += new System.EventHandler(this.handleCondyleBlendZone_TrackBarScroll);
            this.handleCondyleBlendZone.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.handleCondyleBlendZone_TrackBarMouseUp);
            this.handleCondyleBlendZone.Collapsed += new System.EventHandler(this.regionHandle_Collapsed);
            this.handleCondyleBlendZone.BestViewDirectionClick += new System.EventHandler(this.adjustmentSelectionHandle_BestViewDirectionClick);
            this.handleCondyleBlendZone.ResetAdjustmentClick += new System.EventHandler(this.handleCondyleBlendZone_ResetAdjustmentClick);
            this.handleCondyleBlendZone.MouseEnter += new System.EventHandler(this.regionHandle_MouseEnter);
            this.handleCondyleBlendZone.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.adjustmentSelectionHandle_TrackBarMouseDown);
            this.handleCondyleBlendZone.Expanded += new System.EventHandler(this.regionHandle_Expanded);
            this.handleCondyleBlendZone.MouseLeave += new System.EventHandler(this.regionHandle_MouseLeave);
            // 
            // trackingSelectionHandle1
            // 
            this.trackingSelectionHandle1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.trackingSelectionHandle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.trackingSelectionHandle1.BorderColor = System.Drawing.Color.Empty;
            this.trackingSelectionHandle1.BorderCornerRadius = 12;
            this.trackingSelectionHandle1.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.trackingSelectionHandle1.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.trackingSelectionHandle1.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.trackingSelectionHandle1.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.trackingSelectionHandle1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trackingSelectionHandle1.DrawCloseCross = false;
            this.trackingSelectionHandle1.DrawExpansionArrow = true;
            this.trackingSelectionHandle1.ExpandDuration = 0;
            this.trackingSelectionHandle1.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.trackingSelectionHandle1.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.trackingSelectionHandle1.ExpandedForeColor = System.Drawing.Color.Black;
            this.trackingSelectionHandle1.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.trackingSelectionHandle1.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.trackingSelectionHandle1.ExpandedHeight = 172;
            this.trackingSelectionHandle1.ExpandedWidth = 160;
            this.trackingSelectionHandle1.ForeColor = System.Drawing.Color.Black;
            this.trackingSelectionHandle1.HeaderHeight = 36;
            this.trackingSelectionHandle1.HeaderIcon = null;
            this.trackingSelectionHandle1.HeaderText = "Tracking";
            this.trackingSelectionHandle1.IsExpanded = false;
            this.trackingSelectionHandle1.Location = new System.Drawing.Point(704, 224);
            this.trackingSelectionHandle1.Name = "trackingSelectionHandle1";
            this.trackingSelectionHandle1.Size = new System.Drawing.Size(160, 36);
            this.trackingSelectionHandle1.TabIndex = 40;
            this.trackingSelectionHandle1.Collapsed += new System.EventHandler(this.trackingSelectionHandle1_Collapsed);
            this.trackingSelectionHandle1.MouseEnter += new System.EventHandler(this.trackingSelectionHandle1_MouseEnter);
            this.trackingSelectionHandle1.Expanded += new System.EventHandler(this.trackingSelectionHandle1_Expanded);
            this.trackingSelectionHandle1.MouseLeave += new System.EventHandler(this.trackingSelectionHandle1_MouseLeave);
            // 
            // handleAnteriorPatch0
            // 
            this.handleAnteriorPatch0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.handleAnteriorPatch0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch0.BestViewButtonText = "buttonView";
            this.handleAnteriorPatch0.BestViewDirection = MELTAZA.ELNOREN.Direction.Medial;
            this.handleAnteriorPatch0.BestViewLabelText = "labelView";
            this.handleAnteriorPatch0.BorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch0.BorderCornerRadius = 12;
            this.handleAnteriorPatch0.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleAnteriorPatch0.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch0.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch0.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleAnteriorPatch0.DrawCloseCross = false;
            this.handleAnteriorPatch0.DrawExpansionArrow = true;
            this.handleAnteriorPatch0.ExpandDuration = 0;
            this.handleAnteriorPatch0.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleAnteriorPatch0.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch0.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch0.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch0.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch0.ExpandedHeight = 150;
            this.handleAnteriorPatch0.ExpandedWidth = 160;
            this.handleAnteriorPatch0.ForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch0.HasBestViewDirectionButton = false;
            this.handleAnteriorPatch0.HeaderHeight = 23;
            this.handleAnteriorPatch0.HeaderIcon = null;
            this.handleAnteriorPatch0.HeaderText = "Anterior Patch 1";
            this.handleAnteriorPatch0.IsExpanded = false;
            this.handleAnteriorPatch0.Location = new System.Drawing.Point(476, 16);
            this.handleAnteriorPatch0.Maximum = 6;
            this.handleAnteriorPatch0.Minimum = -6;
            this.handleAnteriorPatch0.Name = "handleAnteriorPatch0";
            this.handleAnteriorPatch0.PatchName = null;
            this.handleAnteriorPatch0.ResetLabelText = "labelReset";
            this.handleAnteriorPatch0.ResetValue = 0;
            this.handleAnteriorPatch0.Size = new System.Drawing.Size(160, 23);
            this.handleAnteriorPatch0.TabIndex = 39;
            this.handleAnteriorPatch0.TickFrequency = 1;
            this.handleAnteriorPatch0.Value = 0;
            this.handleAnteriorPatch0.Visible = false;
            this.handleAnteriorPatch0.TrackBarScroll += new System.EventHandler(this.patchSelectionHandle_TrackBarScroll);
            this.handleAnteriorPatch0.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseUp);
            this.handleAnteriorPatch0.ResetPatchClick += new System.EventHandler(this.patchSelectionHandle_ResetPatchClick);
            this.handleAnteriorPatch0.Collapsed += new System.EventHandler(this.patchHandle_Collapsed);
            this.handleAnteriorPatch0.MouseEnter += new System.EventHandler(this.patchHandle_MouseEnter);
            this.handleAnteriorPatch0.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseDown);
            this.handleAnteriorPatch0.Expanded += new System.EventHandler(this.patchHandle_Expanded);
            this.handleAnteriorPatch0.MouseLeave += new System.EventHandler(this.patchHandle_MouseLeave);
            // 
            // handleLinerDistalPlate
            // 
            this.handleLinerDistalPlate.Angle = 0;
            this.handleLinerDistalPlate.AngleLabelText = "Angle";
            this.handleLinerDistalPlate.AngleMaximum = 10;
            this.handleLinerDistalPlate.AngleMinimum = -10;
            this.handleLinerDistalPlate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLinerDistalPlate.BorderColor = System.Drawing.Color.Empty;
            this.handleLinerDistalPlate.BorderCornerRadius = 12;
            this.handleLinerDistalPlate.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleLinerDistalPlate.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleLinerDistalPlate.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLinerDistalPlate.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleLinerDistalPlate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleLinerDistalPlate.DrawCloseCross = false;
            this.handleLinerDistalPlate.DrawExpansionArrow = true;
            this.handleLinerDistalPlate.ExpandDuration = 0;
            this.handleLinerDistalPlate.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleLinerDistalPlate.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleLinerDistalPlate.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleLinerDistalPlate.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLinerDistalPlate.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleLinerDistalPlate.ExpandedHeight = 150;
            this.handleLinerDistalPlate.ExpandedWidth = 160;
            this.handleLinerDistalPlate.ForeColor = System.Drawing.Color.Black;
            this.handleLinerDistalPlate.HeaderHeight = 23;
            this.handleLinerDistalPlate.HeaderIcon = null;
            this.handleLinerDistalPlate.HeaderText = "Liner Distal Plate";
            this.handleLinerDistalPlate.IsExpanded = false;
            this.handleLinerDistalPlate.Location = new System.Drawing.Point(92, 254);
            this.handleLinerDistalPlate.Name = "handleLinerDistalPlate";
            this.handleLinerDistalPlate.OffsetX = 0;
            this.handleLinerDistalPlate.OffsetXMaximum = 10;
            this.handleLinerDistalPlate.OffsetXMinimum = -10;
            this.handleLinerDistalPlate.OffsetY = 0;
            this.handleLinerDistalPlate.OffsetYMaximum = 10;
            this.handleLinerDistalPlate.OffsetYMinimum = -10;
            this.handleLinerDistalPlate.Size = new System.Drawing.Size(160, 23);
            this.handleLinerDistalPlate.TabIndex = 38;
            this.handleLinerDistalPlate.Visible = false;
            this.handleLinerDistalPlate.TrackBarOffsetYMouseDown += new System.Windows.Forms.MouseEventHandler(this.handleLinerDistalPlate_TrackBarOffsetYMouseDown);
            this.handleLinerDistalPlate.TrackBarAngleScroll += new System.EventHandler(this.handleLinerDistalPlate_TrackBarAngleScroll);
            this.handleLinerDistalPlate.TrackBarOffsetYScroll += new System.EventHandler(this.handleLinerDistalPlate_TrackBarOffsetYScroll);
            this.handleLinerDistalPlate.TrackBarAngleMouseDown += new System.Windows.Forms.MouseEventHandler(this.handleLinerDistalPlate_TrackBarAngleMouseDown);
            this.handleLinerDistalPlate.TrackBarOffsetXMouseUp += new System.Windows.Forms.MouseEventHandler(this.handleLinerDistalPlate_TrackBarOffsetXMouseUp);
            this.handleLinerDistalPlate.TrackBarOffsetXMouseDown += new System.Windows.Forms.MouseEventHandler(this.handleLinerDistalPlate_TrackBarOffsetXMouseDown);
            this.handleLinerDistalPlate.TrackBarAngleMouseUp += new System.Windows.Forms.MouseEventHandler(this.handleLinerDistalPlate_TrackBarAngleMouseUp);
            this.handleLinerDistalPlate.TrackBarOffsetYMouseUp += new System.Windows.Forms.MouseEventHandler(this.handleLinerDistalPlate_TrackBarOffsetYMouseUp);
            this.handleLinerDistalPlate.TrackBarOffsetXScroll += new System.EventHandler(this.handleLinerDistalPlate_TrackBarOffsetXScroll);
            // 
            // handlePoplitealPatch
            // 
            this.handlePoplitealPatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handlePoplitealPatch.BestViewButtonText = "buttonView";
            this.handlePoplitealPatch.BestViewDirection = MELTAZA.ELNOREN.Direction.Posterior;
            this.handlePoplitealPatch.BestViewLabelText = "labelView";
            this.handlePoplitealPatch.BorderColor = System.Drawing.Color.Empty;
            this.handlePoplitealPatch.BorderCornerRadius = 12;
            this.handlePoplitealPatch.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handlePoplitealPatch.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handlePoplitealPatch.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handlePoplitealPatch.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handlePoplitealPatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handlePoplitealPatch.DrawCloseCross = false;
            this.handlePoplitealPatch.DrawExpansionArrow = true;
            this.handlePoplitealPatch.ExpandDuration = 0;
            this.handlePoplitealPatch.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handlePoplitealPatch.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handlePoplitealPatch.ExpandedForeColor = System.Drawing.Color.Black;
            this.handlePoplitealPatch.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handlePoplitealPatch.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handlePoplitealPatch.ExpandedHeight = 150;
            this.handlePoplitealPatch.ExpandedWidth = 160;
            this.handlePoplitealPatch.ForeColor = System.Drawing.Color.Black;
            this.handlePoplitealPatch.HasBestViewDirectionButton = true;
            this.handlePoplitealPatch.HeaderHeight = 23;
            this.handlePoplitealPatch.HeaderIcon = null;
            this.handlePoplitealPatch.HeaderText = "Popliteal Patch";
            this.handlePoplitealPatch.IsExpanded = false;
            this.handlePoplitealPatch.Location = new System.Drawing.Point(92, 220);
            this.handlePoplitealPatch.Maximum = 6;
            this.handlePoplitealPatch.Minimum = -6;
            this.handlePoplitealPatch.Name = "handlePoplitealPatch";
            this.handlePoplitealPatch.PatchName = null;
            this.handlePoplitealPatch.ResetLabelText = "labelReset";
            this.handlePoplitealPatch.ResetValue = 0;
            this.handlePoplitealPatch.Size = new System.Drawing.Size(160, 23);
            this.handlePoplitealPatch.TabIndex = 37;
            this.handlePoplitealPatch.TickFrequency = 1;
            this.handlePoplitealPatch.Value = 0;
            this.handlePoplitealPatch.Visible = false;
            this.handlePoplitealPatch.TrackBarScroll += new System.EventHandler(this.edgePatchSelectionHandle_TrackBarScroll);
            this.handlePoplitealPatch.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.edgePatchSelectionHandle_TrackBarMouseUp);
            this.handlePoplitealPatch.ResetPatchClick += new System.EventHandler(this.edgePatchSelectionHandle_ResetPatchClick);
            this.handlePoplitealPatch.Collapsed += new System.EventHandler(this.patchHandle_Collapsed);
            this.handlePoplitealPatch.BestViewDirectionClick += new System.EventHandler(this.patchSelectionHandle_BestViewDirectionClick);
            this.handlePoplitealPatch.MouseEnter += new System.EventHandler(this.patchHandle_MouseEnter);
            this.handlePoplitealPatch.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.edgePatchSelectionHandle_TrackBarMouseDown);
            this.handlePoplitealPatch.Expanded += new System.EventHandler(this.patchHandle_Expanded);
            this.handlePoplitealPatch.MouseLeave += new System.EventHandler(this.patchHandle_MouseLeave);
            // 
            // handleSocketLength
            // 
            this.handleSocketLength.AdjustmentName = null;
            this.handleSocketLength.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleSocketLength.BestViewButtonText = "buttonView";
            this.handleSocketLength.BestViewDirection = MELTAZA.ELNOREN.Direction.Medial;
            this.handleSocketLength.BestViewLabelText = "labelView";
            this.handleSocketLength.BorderColor = System.Drawing.Color.Empty;
            this.handleSocketLength.BorderCornerRadius = 12;
            this.handleSocketLength.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleSocketLength.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleSocketLength.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleSocketLength.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleSocketLength.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleSocketLength.DrawCloseCross = false;
            this.handleSocketLength.DrawExpansionArrow = true;
            this.handleSocketLength.ExpandDuration = 0;
            this.handleSocketLength.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleSocketLength.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleSocketLength.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleSocketLength.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleSocketLength.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleSocketLength.ExpandedHeight = 150;
            this.handleSocketLength.ExpandedWidth = 160;
            this.handleSocketLength.ForeColor = System.Drawing.Color.Black;
            this.handleSocketLength.HeaderHeight = 23;
            this.handleSocketLength.HeaderIcon = null;
            this.handleSocketLength.HeaderText = "Socket Length";
            this.handleSocketLength.IsExpanded = false;
            this.handleSocketLength.Location = new System.Drawing.Point(92, 118);
            this.handleSocketLength.Maximum = 30;
            this.handleSocketLength.Minimum = -30;
            this.handleSocketLength.Name = "handleSocketLength";
            this.handleSocketLength.ResetButtonText = "0mm";
            this.handleSocketLength.ResetLabelText = "labelReset";
            this.handleSocketLength.ResetValue = 0;
            this.handleSocketLength.Size = new System.Drawing.Size(160, 23);
            this.handleSocketLength.TabIndex = 37;
            this.handleSocketLength.TickFrequency = 5;
            this.handleSocketLength.Value = 0;
            this.handleSocketLength.Visible = false;
            this.handleSocketLength.TrackBarScroll += new System.EventHandler(this.handleSocketLength_TrackBarScroll);
            this.handleSocketLength.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.handleSocketLength_TrackBarMouseUp);
            this.handleSocketLength.Collapsed += new System.EventHandler(this.adjustmentHandle_Collapsed);
            this.handleSocketLength.BestViewDirectionClick += new System.EventHandler(this.adjustmentSelectionHandle_BestViewDirectionClick);
            this.handleSocketLength.ResetAdjustmentClick += new System.EventHandler(this.handleSocketLength_ResetAdjustmentClick);
            this.handleSocketLength.MouseEnter += new System.EventHandler(this.adjustmentHandle_MouseEnter);
            this.handleSocketLength.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.adjustmentSelectionHandle_TrackBarMouseDown);
            this.handleSocketLength.Expanded += new System.EventHandler(this.adjustmentHandle_Expanded);
            this.handleSocketLength.MouseLeave += new System.EventHandler(this.adjustmentHandle_MouseLeave);
            // 
            // handleProximalML
            // 
            this.handleProximalML.AdjustmentName = null;
            this.handleProximalML.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleProximalML.BestViewButtonText = "buttonView";
            this.handleProximalML.BestViewDirection = MELTAZA.ELNOREN.Direction.Medial;
            this.handleProximalML.BestViewLabelText = "labelView";
            this.handleProximalML.BorderColor = System.Drawing.Color.Empty;
            this.handleProximalML.BorderCornerRadius = 12;
            this.handleProximalML.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleProximalML.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleProximalML.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleProximalML.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleProximalML.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleProximalML.DrawCloseCross = false;
            this.handleProximalML.DrawExpansionArrow = true;
            this.handleProximalML.ExpandDuration = 0;
            this.handleProximalML.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleProximalML.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleProximalML.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleProximalML.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleProximalML.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleProximalML.ExpandedHeight = 150;
            this.handleProximalML.ExpandedWidth = 160;
            this.handleProximalML.ForeColor = System.Drawing.Color.Black;
            this.handleProximalML.HeaderHeight = 23;
            this.handleProximalML.HeaderIcon = null;
            this.handleProximalML.HeaderText = "Proximal ML";
            this.handleProximalML.IsExpanded = false;
            this.handleProximalML.Location = new System.Drawing.Point(92, 50);
            this.handleProximalML.Maximum = 15;
            this.handleProximalML.Minimum = -15;
            this.handleProximalML.Name = "handleProximalML";
            this.handleProximalML.ResetButtonText = "0mm";
            this.handleProximalML.ResetLabelText = "labelReset";
            this.handleProximalML.ResetValue = 0;
            this.handleProximalML.Size = new System.Drawing.Size(160, 23);
            this.handleProximalML.TabIndex = 35;
            this.handleProximalML.TickFrequency = 5;
            this.handleProximalML.Value = 0;
            this.handleProximalML.Visible = false;
            this.handleProximalML.TrackBarScroll += new System.EventHandler(this.handleProximalML_TrackBarScroll);
            this.handleProximalML.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.handleProximalML_TrackBarMouseUp);
            this.handleProximalML.Collapsed += new System.EventHandler(this.adjustmentHandle_Collapsed);
            this.handleProximalML.BestViewDirectionClick += new System.EventHandler(this.adjustmentSelectionHandle_BestViewDirectionClick);
            this.handleProximalML.ResetAdjustmentClick += new System.EventHandler(this.handleProximalML_ResetAdjustmentClick);
            this.handleProximalML.MouseEnter += new System.EventHandler(this.adjustmentHandle_MouseEnter);
            this.handleProximalML.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.adjustmentSelectionHandle_TrackBarMouseDown);
            this.handleProximalML.Expanded += new System.EventHandler(this.adjustmentHandle_Expanded);
            this.handleProximalML.MouseLeave += new System.EventHandler(this.adjustmentHandle_MouseLeave);
            // 
            // handleProximalReduction
            // 
            this.handleProximalReduction.AdjustmentName = null;
            this.handleProximalReduction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleProximalReduction.BestViewButtonText = "buttonView";
            this.handleProximalReduction.BestViewDirection = MELTAZA.ELNOREN.Direction.Medial;
            this.handleProximalReduction.BestViewLabelText = "labelView";
            this.handleProximalReduction.BorderColor = System.Drawing.Color.Empty;
            this.handleProximalReduction.BorderCornerRadius = 12;
            this.handleProximalReduction.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleProximalReduction.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleProximalReduction.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleProximalReduction.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleProximalReduction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleProximalReduction.DrawCloseCross = false;
            this.handleProximalReduction.DrawExpansionArrow = true;
            this.handleProximalReduction.ExpandDuration = 0;
            this.handleProximalReduction.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleProximalReduction.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleProximalReduction.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleProximalReduction.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleProximalReduction.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleProximalReduction.ExpandedHeight = 150;
            this.handleProximalReduction.ExpandedWidth = 160;
            this.handleProximalReduction.ForeColor = System.Drawing.Color.Black;
            this.handleProximalReduction.HeaderHeight = 23;
            this.handleProximalReduction.HeaderIcon = null;
            this.handleProximalReduction.HeaderText = "Proximal Reduction";
            this.handleProximalReduction.IsExpanded = false;
            this.handleProximalReduction.Location = new System.Drawing.Point(92, 84);
            this.handleProximalReduction.Maximum = 6;
            this.handleProximalReduction.Minimum = -6;
            this.handleProximalReduction.Name = "handleProximalReduction";
            this.handleProximalReduction.ResetButtonText = "0mm";
            this.handleProximalReduction.ResetLabelText = "labelReset";
            this.handleProximalReduction.ResetValue = 0;
            this.handleProximalReduction.Size = new System.Drawing.Size(160, 23);
            this.handleProximalReduction.TabIndex = 36;
            this.handleProximalReduction.TickFrequency = 1;
            this.handleProximalReduction.Value = 0;
            this.handleProximalReduction.Visible = false;
            this.handleProximalReduction.TrackBarScroll += new System.EventHandler(this.handleProximalReduction_TrackBarScroll);
            this.handleProximalReduction.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.handleProximalReduction_TrackBarMouseUp);
            this.handleProximalReduction.Collapsed += new System.EventHandler(this.adjustmentHandle_Collapsed);
            this.handleProximalReduction.BestViewDirectionClick += new System.EventHandler(this.adjustmentSelectionHandle_BestViewDirectionClick);
            this.handleProximalReduction.ResetAdjustmentClick += new System.EventHandler(this.handleProximalReduction_ResetAdjustmentClick);
            this.handleProximalReduction.MouseEnter += new System.EventHandler(this.adjustmentHandle_MouseEnter);
            this.handleProximalReduction.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.adjustmentSelectionHandle_TrackBarMouseDown);
            this.handleProximalReduction.Expanded += new System.EventHandler(this.adjustmentHandle_Expanded);
            this.handleProximalReduction.MouseLeave += new System.EventHandler(this.adjustmentHandle_MouseLeave);
            // 
            // handleDistalReduction
            // 
            this.handleDistalReduction.AdjustmentName = null;
            this.handleDistalReduction.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleDistalReduction.BestViewButtonText = "buttonView";
            this.handleDistalReduction.BestViewDirection = MELTAZA.ELNOREN.Direction.Medial;
            this.handleDistalReduction.BestViewLabelText = "labelView";
            this.handleDistalReduction.BorderColor = System.Drawing.Color.Empty;
            this.handleDistalReduction.BorderCornerRadius = 12;
            this.handleDistalReduction.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleDistalReduction.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleDistalReduction.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleDistalReduction.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleDistalReduction.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleDistalReduction.DrawCloseCross = false;
            this.handleDistalReduction.DrawExpansionArrow = true;
            this.handleDistalReduction.ExpandDuration = 0;
            this.handleDistalReduction.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleDistalReduction.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleDistalReduction.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleDistalReduction.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleDistalReduction.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleDistalReduction.ExpandedHeight = 150;
            this.handleDistalReduction.ExpandedWidth = 160;
            this.handleDistalReduction.ForeColor = System.Drawing.Color.Black;
            this.handleDistalReduction.HeaderHeight = 23;
            this.handleDistalReduction.HeaderIcon = null;
            this.handleDistalReduction.HeaderText = "Distal Reduction";
            this.handleDistalReduction.IsExpanded = false;
            this.handleDistalReduction.Location = new System.Drawing.Point(92, 152);
            this.handleDistalReduction.Maximum = 6;
            this.handleDistalReduction.Minimum = -6;
            this.handleDistalReduction.Name = "handleDistalReduction";
            this.handleDistalReduction.ResetButtonText = "0mm";
            this.handleDistalReduction.ResetLabelText = "labelReset";
            this.handleDistalReduction.ResetValue = 0;
            this.handleDistalReduction.Size = new System.Drawing.Size(160, 23);
            this.handleDistalReduction.TabIndex = 37;
            this.handleDistalReduction.TickFrequency = 1;
            this.handleDistalReduction.Value = 0;
            this.handleDistalReduction.Visible = false;
            this.handleDistalReduction.TrackBarScroll += new System.EventHandler(this.handleDistalReduction_TrackBarScroll);
            this.handleDistalReduction.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.handleDistalReduction_TrackBarMouseUp);
            this.handleDistalReduction.Collapsed += new System.EventHandler(this.adjustmentHandle_Collapsed);
            this.handleDistalReduction.BestViewDirectionClick += new System.EventHandler(this.adjustmentSelectionHandle_BestViewDirectionClick);
            this.handleDistalReduction.ResetAdjustmentClick += new System.EventHandler(this.handleDistalReduction_ResetAdjustmentClick);
            this.handleDistalReduction.MouseEnter += new System.EventHandler(this.adjustmentHandle_MouseEnter);
            this.handleDistalReduction.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.adjustmentSelectionHandle_TrackBarMouseDown);
            this.handleDistalReduction.Expanded += new System.EventHandler(this.adjustmentHandle_Expanded);
            this.handleDistalReduction.MouseLeave += new System.EventHandler(this.adjustmentHandle_MouseLeave);
            // 
            // handleMedialFlarePatch
            // 
            this.handleMedialFlarePatch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleMedialFlarePatch.BestViewButtonText = "buttonView";
            this.handleMedialFlarePatch.BestViewDirection = MELTAZA.ELNOREN.Direction.Medial;
            this.handleMedialFlarePatch.BestViewLabelText = "labelView";
            this.handleMedialFlarePatch.BorderColor = System.Drawing.Color.Empty;
            this.handleMedialFlarePatch.BorderCornerRadius = 12;
            this.handleMedialFlarePatch.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleMedialFlarePatch.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleMedialFlarePatch.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleMedialFlarePatch.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleMedialFlarePatch.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleMedialFlarePatch.DrawCloseCross = false;
            this.handleMedialFlarePatch.DrawExpansionArrow = true;
            this.handleMedialFlarePatch.ExpandDuration = 0;
            this.handleMedialFlarePatch.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleMedialFlarePatch.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleMedialFlarePatch.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleMedialFlarePatch.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleMedialFlarePatch.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleMedialFlarePatch.ExpandedHeight = 150;
            this.handleMedialFlarePatch.ExpandedWidth = 160;
            this.handleMedialFlarePatch.ForeColor = System.Drawing.Color.Black;
            this.handleMedialFlarePatch.HasBestViewDirectionButton = true;
            this.handleMedialFlarePatch.HeaderHeight = 23;
            this.handleMedialFlarePatch.HeaderIcon = null;
            this.handleMedialFlarePatch.HeaderText = "Medial Flare Patch";
            this.handleMedialFlarePatch.IsExpanded = false;
            this.handleMedialFlarePatch.Location = new System.Drawing.Point(92, 186);
            this.handleMedialFlarePatch.Maximum = 6;
            this.handleMedialFlarePatch.Minimum = -6;
            this.handleMedialFlarePatch.Name = "handleMedialFlarePatch";
            this.handleMedialFlarePatch.PatchName = null;
            this.handleMedialFlarePatch.ResetLabelText = "labelReset";
            this.handleMedialFlarePatch.ResetValue = 0;
            this.handleMedialFlarePatch.Size = new System.Drawing.Size(160, 23);
            this.handleMedialFlarePatch.TabIndex = 37;
            this.handleMedialFlarePatch.TickFrequency = 1;
            this.handleMedialFlarePatch.Value = 0;
            this.handleMedialFlarePatch.Visible = false;
            this.handleMedialFlarePatch.TrackBarScroll += new System.EventHandler(this.edgePatchSelectionHandle_TrackBarScroll);
            this.handleMedialFlarePatch.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.edgePatchSelectionHandle_TrackBarMouseUp);
            this.handleMedialFlarePatch.ResetPatchClick += new System.EventHandler(this.edgePatchSelectionHandle_ResetPatchClick);
            this.handleMedialFlarePatch.Collapsed += new System.EventHandler(this.patchHandle_Collapsed);
            this.handleMedialFlarePatch.BestViewDirectionClick += new System.EventHandler(this.patchSelectionHandle_BestViewDirectionClick);
            this.handleMedialFlarePatch.MouseEnter += new System.EventHandler(this.patchHandle_MouseEnter);
            this.handleMedialFlarePatch.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.edgePatchSelectionHandle_TrackBarMouseDown);
            this.handleMedialFlarePatch.Expanded += new System.EventHandler(this.patchHandle_Expanded);
            this.handleMedialFlarePatch.MouseLeave += new System.EventHandler(this.patchHandle_MouseLeave);
            // 
            // handleAnteriorPatch1
            // 
            this.handleAnteriorPatch1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.handleAnteriorPatch1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch1.BestViewButtonText = "buttonView";
            this.handleAnteriorPatch1.BestViewDirection = MELTAZA.ELNOREN.Direction.Medial;
            this.handleAnteriorPatch1.BestViewLabelText = "labelView";
            this.handleAnteriorPatch1.BorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch1.BorderCornerRadius = 12;
            this.handleAnteriorPatch1.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleAnteriorPatch1.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch1.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch1.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleAnteriorPatch1.DrawCloseCross = false;
            this.handleAnteriorPatch1.DrawExpansionArrow = true;
            this.handleAnteriorPatch1.ExpandDuration = 0;
            this.handleAnteriorPatch1.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleAnteriorPatch1.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch1.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch1.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch1.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch1.ExpandedHeight = 150;
            this.handleAnteriorPatch1.ExpandedWidth = 160;
            this.handleAnteriorPatch1.ForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch1.HasBestViewDirectionButton = false;
            this.handleAnteriorPatch1.HeaderHeight = 23;
            this.handleAnteriorPatch1.HeaderIcon = null;
            this.handleAnteriorPatch1.HeaderText = "Anterior Patch 2";
            this.handleAnteriorPatch1.IsExpanded = false;
            this.handleAnteriorPatch1.Location = new System.Drawing.Point(476, 50);
            this.handleAnteriorPatch1.Maximum = 6;
            this.handleAnteriorPatch1.Minimum = -6;
            this.handleAnteriorPatch1.Name = "handleAnteriorPatch1";
            this.handleAnteriorPatch1.PatchName = null;
            this.handleAnteriorPatch1.ResetLabelText = "labelReset";
            this.handleAnteriorPatch1.ResetValue = 0;
            this.handleAnteriorPatch1.Size = new System.Drawing.Size(160, 23);
            this.handleAnteriorPatch1.TabIndex = 39;
            this.handleAnteriorPatch1.TickFrequency = 1;
            this.handleAnteriorPatch1.Value = 0;
            this.handleAnteriorPatch1.Visible = false;
            this.handleAnteriorPatch1.TrackBarScroll += new System.EventHandler(this.patchSelectionHandle_TrackBarScroll);
            this.handleAnteriorPatch1.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseUp);
            this.handleAnteriorPatch1.ResetPatchClick += new System.EventHandler(this.patchSelectionHandle_ResetPatchClick);
            this.handleAnteriorPatch1.Collapsed += new System.EventHandler(this.patchHandle_Collapsed);
            this.handleAnteriorPatch1.MouseEnter += new System.EventHandler(this.patchHandle_MouseEnter);
            this.handleAnteriorPatch1.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseDown);
            this.handleAnteriorPatch1.Expanded += new System.EventHandler(this.patchHandle_Expanded);
            this.handleAnteriorPatch1.MouseLeave += new System.EventHandler(this.patchHandle_MouseLeave);
            // 
            // handleAnteriorPatch2
            // 
            this.handleAnteriorPatch2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.handleAnteriorPatch2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch2.BestViewButtonText = "buttonView";
            this.handleAnteriorPatch2.BestViewDirection = MELTAZA.ELNOREN.Direction.Medial;
            this.handleAnteriorPatch2.BestViewLabelText = "labelView";
            this.handleAnteriorPatch2.BorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch2.BorderCornerRadius = 12;
            this.handleAnteriorPatch2.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleAnteriorPatch2.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch2.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch2.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleAnteriorPatch2.DrawCloseCross = false;
            this.handleAnteriorPatch2.DrawExpansionArrow = true;
            this.handleAnteriorPatch2.ExpandDuration = 0;
            this.handleAnteriorPatch2.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleAnteriorPatch2.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch2.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch2.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch2.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch2.ExpandedHeight = 150;
            this.handleAnteriorPatch2.ExpandedWidth = 160;
            this.handleAnteriorPatch2.ForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch2.HasBestViewDirectionButton = false;
            this.handleAnteriorPatch2.HeaderHeight = 23;
            this.handleAnteriorPatch2.HeaderIcon = null;
            this.handleAnteriorPatch2.HeaderText = "Anterior Patch 3";
            this.handleAnteriorPatch2.IsExpanded = false;
            this.handleAnteriorPatch2.Location = new System.Drawing.Point(476, 84);
            this.handleAnteriorPatch2.Maximum = 6;
            this.handleAnteriorPatch2.Minimum = -6;
            this.handleAnteriorPatch2.Name = "handleAnteriorPatch2";
            this.handleAnteriorPatch2.PatchName = null;
            this.handleAnteriorPatch2.ResetLabelText = "labelReset";
            this.handleAnteriorPatch2.ResetValue = 0;
            this.handleAnteriorPatch2.Size = new System.Drawing.Size(160, 23);
            this.handleAnteriorPatch2.TabIndex = 39;
            this.handleAnteriorPatch2.TickFrequency = 1;
            this.handleAnteriorPatch2.Value = 0;
            this.handleAnteriorPatch2.Visible = false;
            this.handleAnteriorPatch2.TrackBarScroll += new System.EventHandler(this.patchSelectionHandle_TrackBarScroll);
            this.handleAnteriorPatch2.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseUp);
            this.handleAnteriorPatch2.ResetPatchClick += new System.EventHandler(this.patchSelectionHandle_ResetPatchClick);
            this.handleAnteriorPatch2.Collapsed += new System.EventHandler(this.patchHandle_Collapsed);
            this.handleAnteriorPatch2.MouseEnter += new System.EventHandler(this.patchHandle_MouseEnter);
            this.handleAnteriorPatch2.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseDown);
            this.handleAnteriorPatch2.Expanded += new System.EventHandler(this.patchHandle_Expanded);
            this.handleAnteriorPatch2.MouseLeave += new System.EventHandler(this.patchHandle_MouseLeave);
            // 
            // handleAnteriorPatch3
            // 
            this.handleAnteriorPatch3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.handleAnteriorPatch3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch3.BestViewButtonText = "buttonView";
            this.handleAnteriorPatch3.BestViewDirection = MELTAZA.ELNOREN.Direction.Medial;
            this.handleAnteriorPatch3.BestViewLabelText = "labelView";
            this.handleAnteriorPatch3.BorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch3.BorderCornerRadius = 12;
            this.handleAnteriorPatch3.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleAnteriorPatch3.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch3.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch3.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleAnteriorPatch3.DrawCloseCross = false;
            this.handleAnteriorPatch3.DrawExpansionArrow = true;
            this.handleAnteriorPatch3.ExpandDuration = 0;
            this.handleAnteriorPatch3.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleAnteriorPatch3.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch3.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch3.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch3.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch3.ExpandedHeight = 150;
            this.handleAnteriorPatch3.ExpandedWidth = 160;
            this.handleAnteriorPatch3.ForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch3.HasBestViewDirectionButton = false;
            this.handleAnteriorPatch3.HeaderHeight = 23;
            this.handleAnteriorPatch3.HeaderIcon = null;
            this.handleAnteriorPatch3.HeaderText = "Anterior Patch 4";
            this.handleAnteriorPatch3.IsExpanded = false;
            this.handleAnteriorPatch3.Location = new System.Drawing.Point(476, 118);
            this.handleAnteriorPatch3.Maximum = 6;
            this.handleAnteriorPatch3.Minimum = -6;
            this.handleAnteriorPatch3.Name = "handleAnteriorPatch3";
            this.handleAnteriorPatch3.PatchName = null;
            this.handleAnteriorPatch3.ResetLabelText = "labelReset";
            this.handleAnteriorPatch3.ResetValue = 0;
            this.handleAnteriorPatch3.Size = new System.Drawing.Size(160, 23);
            this.handleAnteriorPatch3.TabIndex = 39;
            this.handleAnteriorPatch3.TickFrequency = 1;
            this.handleAnteriorPatch3.Value = 0;
            this.handleAnteriorPatch3.Visible = false;
            this.handleAnteriorPatch3.TrackBarScroll += new System.EventHandler(this.patchSelectionHandle_TrackBarScroll);
            this.handleAnteriorPatch3.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseUp);
            this.handleAnteriorPatch3.ResetPatchClick += new System.EventHandler(this.patchSelectionHandle_ResetPatchClick);
            this.handleAnteriorPatch3.Collapsed += new System.EventHandler(this.patchHandle_Collapsed);
            this.handleAnteriorPatch3.MouseEnter += new System.EventHandler(this.patchHandle_MouseEnter);
            this.handleAnteriorPatch3.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseDown);
            this.handleAnteriorPatch3.Expanded += new System.EventHandler(this.patchHandle_Expanded);
            this.handleAnteriorPatch3.MouseLeave += new System.EventHandler(this.patchHandle_MouseLeave);
            // 
            // handleAnteriorPatch4
            // 
            this.handleAnteriorPatch4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.handleAnteriorPatch4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch4.BestViewButtonText = "buttonView";
            this.handleAnteriorPatch4.BestViewDirection = MELTAZA.ELNOREN.Direction.Medial;
            this.handleAnteriorPatch4.BestViewLabelText = "labelView";
            this.handleAnteriorPatch4.BorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch4.BorderCornerRadius = 12;
            this.handleAnteriorPatch4.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleAnteriorPatch4.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch4.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch4.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleAnteriorPatch4.DrawCloseCross = false;
            this.handleAnteriorPatch4.DrawExpansionArrow = true;
            this.handleAnteriorPatch4.ExpandDuration = 0;
            this.handleAnteriorPatch4.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleAnteriorPatch4.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleAnteriorPatch4.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch4.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleAnteriorPatch4.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch4.ExpandedHeight = 150;
            this.handleAnteriorPatch4.ExpandedWidth = 160;
            this.handleAnteriorPatch4.ForeColor = System.Drawing.Color.Black;
            this.handleAnteriorPatch4.HasBestViewDirectionButton = false;
            this.handleAnteriorPatch4.HeaderHeight = 23;
            this.handleAnteriorPatch4.HeaderIcon = null;
            this.handleAnteriorPatch4.HeaderText = "Anterior Patch 5";
            this.handleAnteriorPatch4.IsExpanded = false;
            this.handleAnteriorPatch4.Location = new System.Drawing.Point(476, 152);
            this.handleAnteriorPatch4.Maximum = 6;
            this.handleAnteriorPatch4.Minimum = -6;
            this.handleAnteriorPatch4.Name = "handleAnteriorPatch4";
            this.handleAnteriorPatch4.PatchName = null;
            this.handleAnteriorPatch4.ResetLabelText = "labelReset";
            this.handleAnteriorPatch4.ResetValue = 0;
            this.handleAnteriorPatch4.Size = new System.Drawing.Size(160, 23);
            this.handleAnteriorPatch4.TabIndex = 39;
            this.handleAnteriorPatch4.TickFrequency = 1;
            this.handleAnteriorPatch4.Value = 0;
            this.handleAnteriorPatch4.Visible = false;
            this.handleAnteriorPatch4.TrackBarScroll += new System.EventHandler(this.patchSelectionHandle_TrackBarScroll);
            this.handleAnteriorPatch4.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseUp);
            this.handleAnteriorPatch4.ResetPatchClick += new System.EventHandler(this.patchSelectionHandle_ResetPatchClick);
            this.handleAnteriorPatch4.Collapsed += new System.EventHandler(this.patchHandle_Collapsed);
            this.handleAnteriorPatch4.MouseEnter += new System.EventHandler(this.patchHandle_MouseEnter);
            this.handleAnteriorPatch4.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseDown);
            this.handleAnteriorPatch4.Expanded += new System.EventHandler(this.patchHandle_Expanded);
            this.handleAnteriorPatch4.MouseLeave += new System.EventHandler(this.patchHandle_MouseLeave);
            // 
            // handleLateralPatch0
            // 
            this.handleLateralPatch0.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.handleLateralPatch0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch0.BestViewButtonText = "buttonView";
            this.handleLateralPatch0.BestViewDirection = MELTAZA.ELNOREN.Direction.Posterior;
            this.handleLateralPatch0.BestViewLabelText = "labelView";
            this.handleLateralPatch0.BorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch0.BorderCornerRadius = 12;
            this.handleLateralPatch0.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleLateralPatch0.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch0.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch0.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch0.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleLateralPatch0.DrawCloseCross = false;
            this.handleLateralPatch0.DrawExpansionArrow = true;
            this.handleLateralPatch0.ExpandDuration = 0;
            this.handleLateralPatch0.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleLateralPatch0.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch0.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch0.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch0.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch0.ExpandedHeight = 150;
            this.handleLateralPatch0.ExpandedWidth = 160;
            this.handleLateralPatch0.ForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch0.HasBestViewDirectionButton = false;
            this.handleLateralPatch0.HeaderHeight = 23;
            this.handleLateralPatch0.HeaderIcon = null;
            this.handleLateralPatch0.HeaderText = "Lateral Patch 1";
            this.handleLateralPatch0.IsExpanded = false;
            this.handleLateralPatch0.Location = new System.Drawing.Point(476, 186);
            this.handleLateralPatch0.Maximum = 6;
            this.handleLateralPatch0.Minimum = -6;
            this.handleLateralPatch0.Name = "handleLateralPatch0";
            this.handleLateralPatch0.PatchName = null;
            this.handleLateralPatch0.ResetLabelText = "labelReset";
            this.handleLateralPatch0.ResetValue = 0;
            this.handleLateralPatch0.Size = new System.Drawing.Size(160, 23);
            this.handleLateralPatch0.TabIndex = 39;
            this.handleLateralPatch0.TickFrequency = 1;
            this.handleLateralPatch0.Value = 0;
            this.handleLateralPatch0.Visible = false;
            this.handleLateralPatch0.TrackBarScroll += new System.EventHandler(this.patchSelectionHandle_TrackBarScroll);
            this.handleLateralPatch0.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseUp);
            this.handleLateralPatch0.ResetPatchClick += new System.EventHandler(this.patchSelectionHandle_ResetPatchClick);
            this.handleLateralPatch0.Collapsed += new System.EventHandler(this.patchHandle_Collapsed);
            this.handleLateralPatch0.MouseEnter += new System.EventHandler(this.patchHandle_MouseEnter);
            this.handleLateralPatch0.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseDown);
            this.handleLateralPatch0.Expanded += new System.EventHandler(this.patchHandle_Expanded);
            this.handleLateralPatch0.MouseLeave += new System.EventHandler(this.patchHandle_MouseLeave);
            // 
            // handleLateralPatch1
            // 
            this.handleLateralPatch1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.handleLateralPatch1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch1.BestViewButtonText = "buttonView";
            this.handleLateralPatch1.BestViewDirection = MELTAZA.ELNOREN.Direction.Posterior;
            this.handleLateralPatch1.BestViewLabelText = "labelView";
            this.handleLateralPatch1.BorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch1.BorderCornerRadius = 12;
            this.handleLateralPatch1.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleLateralPatch1.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch1.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch1.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleLateralPatch1.DrawCloseCross = false;
            this.handleLateralPatch1.DrawExpansionArrow = true;
            this.handleLateralPatch1.ExpandDuration = 0;
            this.handleLateralPatch1.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleLateralPatch1.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch1.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch1.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch1.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch1.ExpandedHeight = 150;
            this.handleLateralPatch1.ExpandedWidth = 160;
            this.handleLateralPatch1.ForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch1.HasBestViewDirectionButton = false;
            this.handleLateralPatch1.HeaderHeight = 23;
            this.handleLateralPatch1.HeaderIcon = null;
            this.handleLateralPatch1.HeaderText = "Lateral Patch 2";
            this.handleLateralPatch1.IsExpanded = false;
            this.handleLateralPatch1.Location = new System.Drawing.Point(476, 220);
            this.handleLateralPatch1.Maximum = 6;
            this.handleLateralPatch1.Minimum = -6;
            this.handleLateralPatch1.Name = "handleLateralPatch1";
            this.handleLateralPatch1.PatchName = null;
            this.handleLateralPatch1.ResetLabelText = "labelReset";
            this.handleLateralPatch1.ResetValue = 0;
            this.handleLateralPatch1.Size = new System.Drawing.Size(160, 23);
            this.handleLateralPatch1.TabIndex = 39;
            this.handleLateralPatch1.TickFrequency = 1;
            this.handleLateralPatch1.Value = 0;
            this.handleLateralPatch1.Visible = false;
            this.handleLateralPatch1.TrackBarScroll += new System.EventHandler(this.patchSelectionHandle_TrackBarScroll);
            this.handleLateralPatch1.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseUp);
            this.handleLateralPatch1.ResetPatchClick += new System.EventHandler(this.patchSelectionHandle_ResetPatchClick);
            this.handleLateralPatch1.Collapsed += new System.EventHandler(this.patchHandle_Collapsed);
            this.handleLateralPatch1.MouseEnter += new System.EventHandler(this.patchHandle_MouseEnter);
            this.handleLateralPatch1.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseDown);
            this.handleLateralPatch1.Expanded += new System.EventHandler(this.patchHandle_Expanded);
            this.handleLateralPatch1.MouseLeave += new System.EventHandler(this.patchHandle_MouseLeave);
            // 
            // handleLateralPatch2
            // 
            this.handleLateralPatch2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.handleLateralPatch2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch2.BestViewButtonText = "buttonView";
            this.handleLateralPatch2.BestViewDirection = MELTAZA.ELNOREN.Direction.Posterior;
            this.handleLateralPatch2.BestViewLabelText = "labelView";
            this.handleLateralPatch2.BorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch2.BorderCornerRadius = 12;
            this.handleLateralPatch2.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleLateralPatch2.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch2.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch2.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleLateralPatch2.DrawCloseCross = false;
            this.handleLateralPatch2.DrawExpansionArrow = true;
            this.handleLateralPatch2.ExpandDuration = 0;
            this.handleLateralPatch2.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleLateralPatch2.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch2.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch2.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch2.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch2.ExpandedHeight = 150;
            this.handleLateralPatch2.ExpandedWidth = 160;
            this.handleLateralPatch2.ForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch2.HasBestViewDirectionButton = false;
            this.handleLateralPatch2.HeaderHeight = 23;
            this.handleLateralPatch2.HeaderIcon = null;
            this.handleLateralPatch2.HeaderText = "Lateral Patch 3";
            this.handleLateralPatch2.IsExpanded = false;
            this.handleLateralPatch2.Location = new System.Drawing.Point(476, 254);
            this.handleLateralPatch2.Maximum = 6;
            this.handleLateralPatch2.Minimum = -6;
            this.handleLateralPatch2.Name = "handleLateralPatch2";
            this.handleLateralPatch2.PatchName = null;
            this.handleLateralPatch2.ResetLabelText = "labelReset";
            this.handleLateralPatch2.ResetValue = 0;
            this.handleLateralPatch2.Size = new System.Drawing.Size(160, 23);
            this.handleLateralPatch2.TabIndex = 39;
            this.handleLateralPatch2.TickFrequency = 1;
            this.handleLateralPatch2.Value = 0;
            this.handleLateralPatch2.Visible = false;
            this.handleLateralPatch2.TrackBarScroll += new System.EventHandler(this.patchSelectionHandle_TrackBarScroll);
            this.handleLateralPatch2.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseUp);
            this.handleLateralPatch2.ResetPatchClick += new System.EventHandler(this.patchSelectionHandle_ResetPatchClick);
            this.handleLateralPatch2.Collapsed += new System.EventHandler(this.patchHandle_Collapsed);
            this.handleLateralPatch2.MouseEnter += new System.EventHandler(this.patchHandle_MouseEnter);
            this.handleLateralPatch2.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseDown);
            this.handleLateralPatch2.Expanded += new System.EventHandler(this.patchHandle_Expanded);
            this.handleLateralPatch2.MouseLeave += new System.EventHandler(this.patchHandle_MouseLeave);
            // 
            // handleLateralPatch3
            // 
            this.handleLateralPatch3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.handleLateralPatch3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch3.BestViewButtonText = "buttonView";
            this.handleLateralPatch3.BestViewDirection = MELTAZA.ELNOREN.Direction.Posterior;
            this.handleLateralPatch3.BestViewLabelText = "labelView";
            this.handleLateralPatch3.BorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch3.BorderCornerRadius = 12;
            this.handleLateralPatch3.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleLateralPatch3.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch3.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch3.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleLateralPatch3.DrawCloseCross = false;
            this.handleLateralPatch3.DrawExpansionArrow = true;
            this.handleLateralPatch3.ExpandDuration = 0;
            this.handleLateralPatch3.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleLateralPatch3.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch3.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch3.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch3.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch3.ExpandedHeight = 150;
            this.handleLateralPatch3.ExpandedWidth = 160;
            this.handleLateralPatch3.ForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch3.HasBestViewDirectionButton = false;
            this.handleLateralPatch3.HeaderHeight = 23;
            this.handleLateralPatch3.HeaderIcon = null;
            this.handleLateralPatch3.HeaderText = "Lateral Patch 4";
            this.handleLateralPatch3.IsExpanded = false;
            this.handleLateralPatch3.Location = new System.Drawing.Point(476, 288);
            this.handleLateralPatch3.Maximum = 6;
            this.handleLateralPatch3.Minimum = -6;
            this.handleLateralPatch3.Name = "handleLateralPatch3";
            this.handleLateralPatch3.PatchName = null;
            this.handleLateralPatch3.ResetLabelText = "labelReset";
            this.handleLateralPatch3.ResetValue = 0;
            this.handleLateralPatch3.Size = new System.Drawing.Size(160, 23);
            this.handleLateralPatch3.TabIndex = 39;
            this.handleLateralPatch3.TickFrequency = 1;
            this.handleLateralPatch3.Value = 0;
            this.handleLateralPatch3.Visible = false;
            this.handleLateralPatch3.TrackBarScroll += new System.EventHandler(this.patchSelectionHandle_TrackBarScroll);
            this.handleLateralPatch3.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseUp);
            this.handleLateralPatch3.ResetPatchClick += new System.EventHandler(this.patchSelectionHandle_ResetPatchClick);
            this.handleLateralPatch3.Collapsed += new System.EventHandler(this.patchHandle_Collapsed);
            this.handleLateralPatch3.MouseEnter += new System.EventHandler(this.patchHandle_MouseEnter);
            this.handleLateralPatch3.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseDown);
            this.handleLateralPatch3.Expanded += new System.EventHandler(this.patchHandle_Expanded);
            this.handleLateralPatch3.MouseLeave += new System.EventHandler(this.patchHandle_MouseLeave);
            // 
            // handleLateralPatch4
            // 
            this.handleLateralPatch4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.handleLateralPatch4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch4.BestViewButtonText = "buttonView";
            this.handleLateralPatch4.BestViewDirection = MELTAZA.ELNOREN.Direction.Posterior;
            this.handleLateralPatch4.BestViewLabelText = "labelView";
            this.handleLateralPatch4.BorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch4.BorderCornerRadius = 12;
            this.handleLateralPatch4.BorderStyle = MELTAZA.ELNOREN.Forms.Controls.OBBorderStyle.Rounded;
            this.handleLateralPatch4.CollapsedBorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch4.CollapsedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch4.CollapsedHeaderForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch4.Cursor = System.Windows.Forms.Cursors.Hand;
            this.handleLateralPatch4.DrawCloseCross = false;
            this.handleLateralPatch4.DrawExpansionArrow = true;
            this.handleLateralPatch4.ExpandDuration = 0;
            this.handleLateralPatch4.ExpandedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(110)))), ((int)(((byte)(80)))));
            this.handleLateralPatch4.ExpandedBorderColor = System.Drawing.Color.Empty;
            this.handleLateralPatch4.ExpandedForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch4.ExpandedHeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(74)))), ((int)(((byte)(35)))));
            this.handleLateralPatch4.ExpandedHeaderForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch4.ExpandedHeight = 150;
            this.handleLateralPatch4.ExpandedWidth = 160;
            this.handleLateralPatch4.ForeColor = System.Drawing.Color.Black;
            this.handleLateralPatch4.HasBestViewDirectionButton = false;
            this.handleLateralPatch4.HeaderHeight = 23;
            this.handleLateralPatch4.HeaderIcon = null;
            this.handleLateralPatch4.HeaderText = "Lateral Patch 5";
            this.handleLateralPatch4.IsExpanded = false;
            this.handleLateralPatch4.Location = new System.Drawing.Point(476, 322);
            this.handleLateralPatch4.Maximum = 6;
            this.handleLateralPatch4.Minimum = -6;
            this.handleLateralPatch4.Name = "handleLateralPatch4";
            this.handleLateralPatch4.PatchName = null;
            this.handleLateralPatch4.ResetLabelText = "labelReset";
            this.handleLateralPatch4.ResetValue = 0;
            this.handleLateralPatch4.Size = new System.Drawing.Size(160, 23);
            this.handleLateralPatch4.TabIndex = 39;
            this.handleLateralPatch4.TickFrequency = 1;
            this.handleLateralPatch4.Value = 0;
            this.handleLateralPatch4.Visible = false;
            this.handleLateralPatch4.TrackBarScroll += new System.EventHandler(this.patchSelectionHandle_TrackBarScroll);
            this.handleLateralPatch4.TrackBarMouseUp += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseUp);
            this.handleLateralPatch4.ResetPatchClick += new System.EventHandler(this.patchSelectionHandle_ResetPatchClick);
            this.handleLateralPatch4.Collapsed += new System.EventHandler(this.patchHandle_Collapsed);
            this.handleLateralPatch4.MouseEnter += new System.EventHandler(this.patchHandle_MouseEnter);
            this.handleLateralPatch4.TrackBarMouseDown += new System.Windows.Forms.MouseEventHandler(this.patchSelectionHandle_TrackBarMouseDown);
            this.handleLateralPatch4.Expanded += new System.EventHandler(this.patchHandle_Expanded);
            this.handleLateralPatch4.MouseLeave += new System.EventHandler(this.patchHandle_MouseLeave);
            // 
            // dmReductionsWarning
            // 
            this.dmReductionsWarning.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dmReductionsWarning.IsClosed = false;
            this.dmReductionsWarning.Location = new System.Drawing.Point(476, 446);
            this.dmReductionsWarning.Name = "dmReductionsWarning";
            this.dmReductionsWarning.NeverShowAgain = false;
            this.dmReductionsWarning.Size = new System.Drawing.Size(401, 176);
            this.dmReductionsWarning.TabIndex = 43;
            this.dmReductionsWarning.TextButton = "OK";
            this.dmReductionsWarning.TextMessage = "";
            this.dmReductionsWarning.TextNeverShowAgain = "Don\'t show this message again";
            this.dmReductionsWarning.Visible = false;
            this.Controls.Add(this.handleCondyleBlendZone);
            this.Controls.Add(this.pictureBoxRotateLongitudinalRight);
            this.Controls.Add(this.pictureBoxRotateLongitudinalLeft);
            this.Controls.Add(this.trackingSelectionHandle1);
            this.Controls.Add(this.dmReductionsWarning);
            this.Controls.Add(this.handleAnteriorPatch0);
            this.Controls.Add(this.handleLinerDistalPlate);
            this.Controls.Add(this.handlePoplitealPatch);
            this.Controls.Add(this.handleSocketLength);
            this.Controls.Add(this.viewSelector1);
            this.Controls.Add(this.measureToolBar1);
            this.Controls.Add(this.viewToolBar1);
            this.Controls.Add(this.handleProximalML);
            this.Controls.Add(this.handleProximalReduction);
            this.Controls.Add(this.handleDistalReduction);
            this.Controls.Add(this.handleMedialFlarePatch);
            this.Controls.Add(this.handleAnteriorPatch1);
            this.Controls.Add(this.handleAnteriorPatch2);
            this.Controls.Add(this.handleAnteriorPatch3);
            this.Controls.Add(this.handleAnteriorPatch4);
            this.Controls.Add(this.handleLateralPatch0);
            this.Controls.Add(this.handleLateralPatch1);
            this.Controls.Add(this.handleLateralPatch2);
            this.Controls.Add(this.handleLateralPatch3);
            this.Controls.Add(this.handleLateralPatch4);
            this.Controls.Add(this.GM);
            this.EditorMenu = this.mnuStripEditor;
            this.Font = new System.Drawing.Font("Arial", 9F);
            this.Name = "TTViewEditor";
            this.Size = new System.Drawing.Size(880, 622);
            this.Resize += new System.EventHandler(this.TTViewEditor_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRotateLongitudinalLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRotateLongitudinalRight)).EndInit();
            this.mnuStripEditor.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
	}
}
