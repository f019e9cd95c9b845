/*
 * Handles events from the socket editor's slider handles, toolbars and view selector. Slider and
 * reset handlers write a control's value into socketBuilder.Data or into a named overlay, then
 * call SocketRebuild: with true at sparse steps while a slider scrolls, and with false on mouse-up
 * or reset. Mouse-down and best-view clicks turn the camera through ChangeViewDirection so the
 * edited part can be seen. Hover, expand and collapse handlers show or hide adjustments, patches
 * and region polylines in the 3D view. The three liner distal plate settings recover from a failed
 * rebuild by restoring a stored last-good value, resetting the slider and rebuilding again.
 */
using System;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Tools;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Data;
using CPlusPlusTypes = MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

namespace MELTAZA.ELNOREN.Editors
{
    public partial class TTViewEditor : Editor2
    {
        /// <summary>
        /// Final commit of the liner distal plate angle when the slider is released. The angle goes
        /// into socketBuilder.Data before the rebuild reads it. Any exception from the rebuild
        /// restores linerDistalPlateAngleOK, a field this file reads but never writes. The code
        /// then shows the message and moves the slider back. Nothing happens unless an inner liner
        /// is in use.
        /// </summary>
        private void handleLinerDistalPlate_TrackBarAngleMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (data.usingInnerLiner == false) return;

            // The cast assumes this handler is attached only to a DistalPlateSelectionHandle; any
            // other sender throws InvalidCastException.
            int angle = (((DistalPlateSelectionHandle)sender).Angle);
            socketBuilder.Data.linerDistalPlateAngle = angle;
            // The wait cursor stays on through the recovery branch and is reset below once either
            // path ends.
            this.Cursor = Cursors.WaitCursor;
            try
            {
                SocketRebuild(false);
            }
            catch
            {
                // The data value is restored first, so the slider reset two lines down reads the
                // restored angle rather than the rejected one.
                socketBuilder.Data.linerDistalPlateAngle = linerDistalPlateAngleOK;
                MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
                //  Reset the slider to the angle it was at when the user selected it                                                  
                ((DistalPlateSelectionHandle)sender).Angle = socketBuilder.Data.linerDistalPlateAngle;
                // Rebuilds again with the restored angle so the displayed socket matches the
                // slider.
                SocketRebuild(false);
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Dragging the X offset keeps a medial or posterior view; any other view, such as lateral
        /// or anterior, switches to medial before the drag starts.
        /// </summary>
        private void handleLinerDistalPlate_TrackBarOffsetXMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (data.usingInnerLiner == false) return;

            if ((deviceShower.CameraOrientation != Direction.Medial) && (deviceShower.CameraOrientation != Direction.Posterior))
            {
                //  Change camera view
                ChangeViewDirection(Direction.Medial);
            }
        }
        /// <summary>
        /// Every scroll step stores the X offset, but a rebuild runs only when the offset is a
        /// multiple of 3. For example, dragging 7, 8, 9, 10 rebuilds only at 9. Negative multiples
        /// such as -6 also qualify, since -6 % 3 is 0. Offsets between multiples get their rebuild
        /// from the mouse-up handler when the slider is released.
        /// </summary>
        private void handleLinerDistalPlate_TrackBarOffsetXScroll(object sender, System.EventArgs e)
        {
            if (data.usingInnerLiner == false) return;

            int offsetX = (((DistalPlateSelectionHandle)sender).OffsetX);
            socketBuilder.Data.linerDistalPlateOffsetX = offsetX;

            //  This makes the update respond when the slider is dragged with the mouse and is not just a discrete jump
            if ((offsetX % 3) == 0)
            {
                try
                {
                    // The rebuild during dragging passes true; every mouse-up, reset and recovery
                    // rebuild in this file passes false.
                    SocketRebuild(true);
                }
                catch
                {
                    // Only the recovery rebuild shows the wait cursor; the drag-time rebuild above
                    // runs without changing it.
                    this.Cursor = Cursors.WaitCursor;
                    // Falls back to linerDistalPlateOffsetXOK, the stored value that this file
                    // reads but never writes, before moving the slider back to it.
                    socketBuilder.Data.linerDistalPlateOffsetX = linerDistalPlateOffsetXOK;
                    MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
                    //  Reset the slider to the offset it was at when the user selected it
                    ((DistalPlateSelectionHandle)sender).OffsetX = socketBuilder.Data.linerDistalPlateOffsetX;
                    SocketRebuild(false);
                    this.Cursor = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Commits the X offset on release, whatever its value. This covers offsets that are not
        /// multiples of 3, which the scroll handler stored but did not rebuild. Failure recovery
        /// matches the angle handler: restore the stored offset, show the message, reset the
        /// slider, rebuild.
        /// </summary>
        private void handleLinerDistalPlate_TrackBarOffsetXMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (data.usingInnerLiner == false) return;

            int offsetX = (((DistalPlateSelectionHandle)sender).OffsetX);
            socketBuilder.Data.linerDistalPlateOffsetX = offsetX;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                SocketRebuild(false);
            }
            catch
            {
                socketBuilder.Data.linerDistalPlateOffsetX = linerDistalPlateOffsetXOK;
                MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
                //  Reset the slider to the offset it was at when the user selected it
                ((DistalPlateSelectionHandle)sender).OffsetX = socketBuilder.Data.linerDistalPlateOffsetX;
                SocketRebuild(false);
            }
            this.Cursor = Cursors.Default;

        }
        /// <summary>
        /// Applies only with an inner liner. Unlike the X offset, which keeps a posterior view, the
        /// Y offset keeps a lateral view.
        /// </summary>
        private void handleLinerDistalPlate_TrackBarOffsetYMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (data.usingInnerLiner == false) return;

            // A medial or lateral view is kept; any other view is switched to medial for
            // dragging the Y offset.
            if ((deviceShower.CameraOrientation != Direction.Medial) && (deviceShower.CameraOrientation != Direction.Lateral))
            {
                //  Change camera view
                ChangeViewDirection(Direction.Medial);
            }
        }
        /// <summary>
        /// Same pattern as the X scroll handler on the Y offset. The value is stored on every step,
        /// and a rebuild runs only at multiples of 3, for example at 3, 6 or -3 but not at 4. On
        /// failure, linerDistalPlateOffsetYOK is restored.
        /// </summary>
        private void handleLinerDistalPlate_TrackBarOffsetYScroll(object sender, System.EventArgs e)
        {
            if (data.usingInnerLiner == false) return;

            int offsetY = (((DistalPlateSelectionHandle)sender).OffsetY);
            socketBuilder.Data.linerDistalPlateOffsetY = offsetY;

            //  This makes the update respond when the slider is dragged with the mouse and is not just a discrete jump
            if ((offsetY % 3) == 0)
            {
                try
                {
                    SocketRebuild(true);
                }
                catch
                {
                    this.Cursor = Cursors.WaitCursor;
                    socketBuilder.Data.linerDistalPlateOffsetY = linerDistalPlateOffsetYOK;
                    MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
                    //  Reset the slider to the offset it was at when the user selected it
                    ((DistalPlateSelectionHandle)sender).OffsetY = socketBuilder.Data.linerDistalPlateOffsetY;
                    SocketRebuild(false);
                    this.Cursor = Cursors.Default;
                }
            }
        }
        /// <summary>
        /// Final Y offset commit on release. The rebuild and recovery sequence matches the X offset
        /// mouse-up handler.
        /// </summary>
        private void handleLinerDistalPlate_TrackBarOffsetYMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (data.usingInnerLiner == false) return;

            int offsetY = (((DistalPlateSelectionHandle)sender).OffsetY);
            socketBuilder.Data.linerDistalPlateOffsetY = offsetY;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                SocketRebuild(false);
            }
            catch
            {
                socketBuilder.Data.linerDistalPlateOffsetY = linerDistalPlateOffsetYOK;
                MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
                //  Reset the slider to the offset it was at when the user selected it
                ((DistalPlateSelectionHandle)sender).OffsetY = socketBuilder.Data.linerDistalPlateOffsetY;
                SocketRebuild(false);
            }
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Turns the camera to the handle's BestViewDirection when a drag starts. The view is left
        /// alone when it already matches, so no needless view change occurs.
        /// </summary>
        private void adjustmentSelectionHandle_TrackBarMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            AdjustmentSelectionHandle adjustmentControl
                = (AdjustmentSelectionHandle)sender;

            //  Change camera view
            if (deviceShower.CameraOrientation != adjustmentControl.BestViewDirection)
            {
                ChangeViewDirection(adjustmentControl.BestViewDirection);
            }
        }
        /// <summary>
        /// The reset default for the condyle blend zone is the slider's own Maximum, not a stored
        /// default. The header is built from socketBuilder.Data after the assignment. For example,
        /// a Maximum of 40 gives a value of 40 and a header ending in ": 40mm".
        /// </summary>
        private void handleCondyleBlendZone_ResetAdjustmentClick(object sender, System.EventArgs e)
        {
            //  Reset the parameters to default settings
            int maxBlendZone = ((AdjustmentSelectionHandle)sender).Maximum;

            socketBuilder.Data.MFCBlendZone = maxBlendZone;
            handleCondyleBlendZone.Value = maxBlendZone;
            handleCondyleBlendZone.HeaderText = GetTranslation(20100) + ": " + socketBuilder.Data.MFCBlendZone.ToString() + "mm";

            //  Update the socket
            this.Cursor = Cursors.WaitCursor;
            SocketRebuild(false);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Clearing proximalMLRequired to the OBNOVALUEINT constant drops the user's value. The
        /// slider and header then show proximalMLDefault, and the slider range is re-centred on
        /// that default.
        /// </summary>
        private void handleProximalML_ResetAdjustmentClick(object sender, System.EventArgs e)
        {
            //  Reset the parameters to default settings
            socketBuilder.Data.proximalMLRequired = Constants.OBNOVALUEINT;

            handleProximalML.Value = socketBuilder.Data.proximalMLDefault;
            handleProximalML.HeaderText = GetTranslation(20200) + ": " + socketBuilder.Data.proximalMLDefault.ToString() + "mm";
            // The range is the default plus or minus 15 (10 + 5). For example, a default of 100
            // gives a range of 85 to 115.
            handleProximalML.Maximum = socketBuilder.Data.proximalMLDefault + 10 + 5;
            handleProximalML.Minimum = socketBuilder.Data.proximalMLDefault - 10 - 5;

            //  Update the socket
            this.Cursor = Cursors.WaitCursor;
            SocketRebuild(false);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// The slider holds a percentage adjustment, so resetting sets it to 0. The header shows
        /// proximalReductionPercentageDefault, the percentage that applies once the adjustment is
        /// zero.
        /// </summary>
        private void handleProximalReduction_ResetAdjustmentClick(object sender, System.EventArgs e)
        {
            //  Reset the parameters to default settings
            int defaultAdjustment = 0;

            socketBuilder.Data.proximalReductionPercentageAdjustment = defaultAdjustment;
            handleProximalReduction.Value = defaultAdjustment;
            handleProximalReduction.HeaderText = GetTranslation(20300) + ": " + socketBuilder.Data.proximalReductionPercentageDefault.ToString() + "%";

            //  Update the socket
            this.Cursor = Cursors.WaitCursor;
            SocketRebuild(false);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Resets the length stretch adjustment to 0, rebuilds, and then reads the new socket
        /// height back for both the display and the header.
        /// </summary>
        private void handleSocketLength_ResetAdjustmentClick(object sender, System.EventArgs e)
        {
            //  Reset the parameters to default settings
            int defaultAdjustment = 0;

            socketBuilder.Data.distalLengthStretchAdjustment = defaultAdjustment;
            handleSocketLength.Value = defaultAdjustment;


            this.Cursor = Cursors.WaitCursor;

            //  Update the socket
            deviceShower.DisplayZHeightAdjustment = Constants.OBNOVALUEDOUBLE;
            SocketRebuild(false);
            deviceShower.DisplayZHeightAdjustment = GetSocketHeight();

            // Refreshes after the height adjustment is applied, so the redraw uses the new height.
            RefreshWithErrorHandling(false,false);
            this.Cursor = Cursors.Default;

            //  update the control
            handleSocketLength.HeaderText = GetTranslation(20400) + ": " + Convert.ToInt32(GetSocketHeight()).ToString() + "mm";
        }
        /// <summary>
        /// Same reset pattern as the proximal reduction. The slider adjustment goes to 0, and the
        /// header shows the default distal percentage.
        /// </summary>
        private void handleDistalReduction_ResetAdjustmentClick(object sender, System.EventArgs e)
        {
            //  Reset the parameters to default settings
            int defaultAdjustment = 0;

            socketBuilder.Data.distalReductionPercentageAdjustment = defaultAdjustment;
            handleDistalReduction.Value = defaultAdjustment;
            handleDistalReduction.HeaderText = GetTranslation(20500) + ": " + socketBuilder.Data.distalReductionPercentageDefault.ToString() + "%";

            //  Update the socket
            this.Cursor = Cursors.WaitCursor;
            SocketRebuild(false);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// This button always selects the medial view, whatever the current view is.
        /// </summary>
        private void buttonDistalReductionView_Click(object sender, System.EventArgs e)
        {
            ChangeViewDirection(Direction.Medial);
        }
        /// <summary>
        /// Jumps straight to the handle's preferred view, even when that view is already shown.
        /// </summary>
        private void adjustmentSelectionHandle_BestViewDirectionClick(object sender, System.EventArgs e)
        {
            AdjustmentSelectionHandle adjustmentControl
                = (AdjustmentSelectionHandle)sender;
            ChangeViewDirection(adjustmentControl.BestViewDirection);
        }
        /// <summary>
        /// Resets an edge patch to its ResetValue. Only the patch names "mf" and "popliteal" are
        /// handled: "mf" maps to the ArchivedCoronal overlay and "popliteal" to ArchivedSagittal.
        /// Any other name returns before the header, overlay or slider change.
        /// </summary>
        private void edgePatchSelectionHandle_ResetPatchClick(object sender, System.EventArgs e)
        {
            PatchSelectionHandle patchControl
                = (PatchSelectionHandle)sender;

            string overlayName = "";
            string patchName = patchControl.PatchName;

            if (patchName == "mf")
            {
                //  Reset patch values
                overlayName = "ArchivedCoronal";

                patchControl.HeaderText = GetTranslation(20600) + ": " + patchControl.ResetValue.ToString() + "mm";
            }
            else if (patchName == "popliteal")
            {
                overlayName = "ArchivedSagittal";
                patchControl.HeaderText = GetTranslation(20700) + ": " + patchControl.ResetValue.ToString() + "mm";
            }
            else
            {
                return;
            }
            // The overlay is the store of edge patch heights. patchHandle_Collapsed reads the
            // height back from the same overlay names.
            EdgePatchHeightSetInOverlay(overlayName, patchControl.ResetValue);
            patchControl.Value = patchControl.ResetValue;
            //  Update the socket
            this.Cursor = Cursors.WaitCursor;
            SocketRebuild(false);
            // The patch is made visible after the rebuild, so it shows on the rebuilt socket.
            deviceShower.SetPatchVisibility(patchName, true);
            this.Cursor = Cursors.Default;

        }
        /// <summary>
        /// The camera direction is read once, before any change. Patches whose best view is neither
        /// medial nor posterior leave the camera unchanged.
        /// </summary>
        private void patchSelectionHandle_TrackBarMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Direction cameraDirection = deviceShower.CameraOrientation;
            PatchSelectionHandle resettablePatchControl = (PatchSelectionHandle)sender;


            //  Change camera view
            if (resettablePatchControl.BestViewDirection == Direction.Medial)
            {
                // A patch whose best view is medial is edited from a posterior or medial view;
                // the view changes only when neither of these is already shown.
                if ((cameraDirection != Direction.Posterior) && (cameraDirection != Direction.Medial))
                {
                    ChangeViewDirection(Direction.Posterior);
                }
            }
            else if (resettablePatchControl.BestViewDirection == Direction.Posterior)
            {
                // A patch whose best view is posterior is edited from a medial or lateral view.
                if ((cameraDirection != Direction.Medial) && (cameraDirection != Direction.Lateral))
                {
                    ChangeViewDirection(Direction.Medial);
                }
            }
        }
        /// <summary>
        /// Updates a non-edge patch while its slider moves. The header keeps its text up to and
        /// including the first colon, followed by the new height. For example, "Patch 3: 10mm" at
        /// value 12 becomes "Patch 3: 12mm". With no colon, IndexOf returns -1, and the header
        /// becomes just " 12mm". The overlay follows the best view: medial maps to ArchivedCoronal,
        /// posterior to ArchivedSagittal, and any other direction leaves overlayName empty.
        /// </summary>
        private void patchSelectionHandle_TrackBarScroll(object sender, System.EventArgs e)
        {
            //  Update the header text as the slider moves
            PatchSelectionHandle resettablePatchControl
                = (PatchSelectionHandle)sender;
            int patchHeight = resettablePatchControl.Value;
            string patchName = resettablePatchControl.PatchName;
            string overlayName = "";

            resettablePatchControl.HeaderText
                = resettablePatchControl.HeaderText.Substring(0,
                resettablePatchControl.HeaderText.IndexOf(":") + 1) + " " + patchHeight.ToString() + "mm";
            if (resettablePatchControl.BestViewDirection == Direction.Medial)
            {
                overlayName = "ArchivedCoronal";
            }
            else if (resettablePatchControl.BestViewDirection == Direction.Posterior)
            {
                overlayName = "ArchivedSagittal";
            }
            //  Don't update the socket until the slider stops at one of the major 2mm increments
            if ((patchHeight % 2) == 0)
            {
                PatchHeightSetInOverlay(overlayName, patchName, patchHeight);
                SocketRebuild(true);
                deviceShower.SetPatchVisibility(patchName, true);
            }
        }
        /// <summary>
        /// On release, the height is written and rebuilt whether it is even or odd. This completes
        /// any drag that ended between the 2mm steps rebuilt by the scroll handler.
        /// </summary>
        private void patchSelectionHandle_TrackBarMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //  Update the socket if the mouse button is released while the slider is in between 2 of the major 2mm increments
            PatchSelectionHandle resettablePatchControl
                = (PatchSelectionHandle)sender;
            int patchHeight = resettablePatchControl.Value;
            string patchName = resettablePatchControl.PatchName;
            string overlayName = "";

            resettablePatchControl.HeaderText
                = resettablePatchControl.HeaderText.Substring(0,
                resettablePatchControl.HeaderText.IndexOf(":") + 1) + " " + patchHeight.ToString() + "mm";
            if (resettablePatchControl.BestViewDirection == Direction.Medial)
            {
                overlayName = "ArchivedCoronal";
            }
            else if (resettablePatchControl.BestViewDirection == Direction.Posterior)
            {
                overlayName = "ArchivedSagittal";
            }
            PatchHeightSetInOverlay(overlayName, patchName, patchHeight);
            //  Update the socket
            this.Cursor = Cursors.WaitCursor;
            SocketRebuild(false);
            deviceShower.SetPatchVisibility(patchName, true);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Edge patches turn the camera to exactly their BestViewDirection. Ordinary patches, by
        /// contrast, map their best view to a neighbouring editing view.
        /// </summary>
        private void edgePatchSelectionHandle_TrackBarMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            PatchSelectionHandle resettablePatchControl = (PatchSelectionHandle)sender;

            //  Change camera view
            if (deviceShower.CameraOrientation != resettablePatchControl.BestViewDirection)
            {
                ChangeViewDirection(resettablePatchControl.BestViewDirection);
            }
        }
        /// <summary>
        /// The header for edge patches is rebuilt from a translated label chosen by patch name, not
        /// from the existing header text. A name other than "mf" or "popliteal" returns before even
        /// the header changes. Heights write and rebuild only when even, as for ordinary patches.
        /// </summary>
        private void edgePatchSelectionHandle_TrackBarScroll(object sender, System.EventArgs e)
        {
            //  Update the header text as the slider moves
            PatchSelectionHandle resettablePatchControl
                = (PatchSelectionHandle)sender;
            int patchHeight = resettablePatchControl.Value;
            string overlayName = "";
            string patchName = resettablePatchControl.PatchName;

            if (patchName == "mf")
            {
                overlayName = "ArchivedCoronal";
                resettablePatchControl.HeaderText = GetTranslation(20600) + ": " + patchHeight.ToString() + "mm";
            }
            else if (patchName == "popliteal")
            {
                overlayName = "ArchivedSagittal";
                resettablePatchControl.HeaderText = GetTranslation(20700) + ": " + patchHeight.ToString() + "mm";
            }
            else
            {
                return;
            }
            //  Don't update the socket until the slider stops at one of the major 2mm increments
            if ((patchHeight % 2) == 0)
            {
                EdgePatchHeightSetInOverlay(overlayName, patchHeight);
                SocketRebuild(true);
                deviceShower.SetPatchVisibility(patchName, true);
            }
        }
        /// <summary>
        /// Commits the edge patch height on release, using the same name-to-overlay mapping as the
        /// scroll handler. Unknown names return without any change.
        /// </summary>
        private void edgePatchSelectionHandle_TrackBarMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //  Update the socket if the mouse button is released while the slider is in between 2 of the major 2mm increments
            PatchSelectionHandle resettablePatchControl = (PatchSelectionHandle)sender;
            int patchHeight = resettablePatchControl.Value;
            string overlayName = "";
            string patchName = resettablePatchControl.PatchName;

            if (patchName == "mf")
            {
                overlayName = "ArchivedCoronal";
                resettablePatchControl.HeaderText = GetTranslation(20600) + ": " + patchHeight.ToString() + "mm";
            }
            else if (patchName == "popliteal")
            {
                overlayName = "ArchivedSagittal";
                resettablePatchControl.HeaderText = GetTranslation(20700) + ": " + patchHeight.ToString() + "mm";
            }
            else
            {
                return;
            }
            EdgePatchHeightSetInOverlay(overlayName, patchHeight);
            //  Update the socket
            this.Cursor = Cursors.WaitCursor;
            SocketRebuild(false);
            deviceShower.SetPatchVisibility(patchName, true);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Resets a non-edge patch to its ResetValue. The overlay is chosen from the best view
        /// direction, as in the slider handlers.
        /// </summary>
        private void patchSelectionHandle_ResetPatchClick(object sender, System.EventArgs e)
        {
            PatchSelectionHandle patchControl
                = (PatchSelectionHandle)sender;
            int defaultHeight;
            string overlayName = "";
            string patchName = "";

            defaultHeight = patchControl.ResetValue;
            patchName = patchControl.PatchName;

            // A patch whose best view is neither medial nor posterior has no overlay, so the reset is
            // skipped.
            if (patchControl.BestViewDirection == Direction.Medial)
            {
                overlayName = "ArchivedCoronal";
            }
            else if (patchControl.BestViewDirection == Direction.Posterior)
            {
                overlayName = "ArchivedSagittal";
            }
            else
            {
                return;
            }
            // Keep the header text up to its colon, as the slider does, so the patch number stays.
            patchControl.HeaderText = patchControl.HeaderText.Substring(0, patchControl.HeaderText.IndexOf(":") + 1) + " " + defaultHeight + "mm";
            // The overlay is written before the slider value is set, so the stored height already
            // equals the reset value when the control changes.
            PatchHeightSetInOverlay(overlayName, patchName, defaultHeight);
            patchControl.Value = defaultHeight;
            //  Update the socket
            this.Cursor = Cursors.WaitCursor;
            SocketRebuild(false);
            deviceShower.SetPatchVisibility(patchName, true);
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Always switches the camera to the patch's best view, even when that view is already
        /// shown.
        /// </summary>
        private void patchSelectionHandle_BestViewDirectionClick(object sender, System.EventArgs e)
        {
            PatchSelectionHandle patchControl = (PatchSelectionHandle)sender;
            ChangeViewDirection(patchControl.BestViewDirection);
        }


        #region Show and hide adjustments and patches in the 3d view
        /// <summary>
        /// Hover shows an adjustment only while its handle is collapsed. An expanded handle has
        /// already made it visible through adjustmentHandle_Expanded. A null or empty name is
        /// skipped.
        /// </summary>
        private void adjustmentHandle_MouseEnter(object sender, System.EventArgs e)
        {
            AdjustmentSelectionHandle adjustmentHandle = (AdjustmentSelectionHandle)sender;

            if (adjustmentHandle.IsExpanded == false)
            {
                //  Make the highlighted adjustment visible
                if (adjustmentHandle.AdjustmentName != null)
                {
                    string adjustmentName = adjustmentHandle.AdjustmentName;
                    if (adjustmentName != "")
                    {
                        // Setting visibility alone does not redraw: DrawVisibleAdjustments must
                        // follow, then the refresh that repaints the view.
                        adjustmentGraphics.SetAdjustmentVisibility(adjustmentName, true);
                        adjustmentGraphics.DrawVisibleAdjustments();
                        RefreshWithErrorHandling(false, false);
                    }
                }
            }
        }
        /// <summary>
        /// Hiding on leave is skipped while the handle is expanded, so an opened adjustment stays
        /// visible when the pointer moves away.
        /// </summary>
        private void adjustmentHandle_MouseLeave(object sender, System.EventArgs e)
        {
            AdjustmentSelectionHandle adjustmentHandle = (AdjustmentSelectionHandle)sender;
            if (adjustmentHandle.IsExpanded == false)
            {
                //  Make the previous adjustment invisible
                if (adjustmentHandle.AdjustmentName != null)
                {
                    string adjustmentName = adjustmentHandle.AdjustmentName;
                    if (adjustmentName != "")
                    {
                        adjustmentGraphics.SetAdjustmentVisibility(adjustmentName, false);
                        adjustmentGraphics.DrawVisibleAdjustments();
                        RefreshWithErrorHandling(false, false);
                    }
                }
            }
        }
        /// <summary>
        /// Expanding shows the adjustment regardless of hover state. The matching hover handlers
        /// then leave it alone until the handle collapses again.
        /// </summary>
        private void adjustmentHandle_Expanded(object sender, System.EventArgs e)
        {
            AdjustmentSelectionHandle adjustmentHandle = (AdjustmentSelectionHandle)sender;

            //  Make the selected adjustment visible
            if (adjustmentHandle.AdjustmentName != null)
            {
                string adjustmentName = adjustmentHandle.AdjustmentName;
                if (adjustmentName != "")
                {
                    adjustmentGraphics.SetAdjustmentVisibility(adjustmentName, true);
                    adjustmentGraphics.DrawVisibleAdjustments();
                    RefreshWithErrorHandling(false, false);
                }
            }
        }
        /// <summary>
        /// Collapsing hides the adjustment and redraws. Here only a null name is skipped, so an
        /// empty name is passed on to SetAdjustmentVisibility.
        /// </summary>
        private void adjustmentHandle_Collapsed(object sender, System.EventArgs e)
        {
            AdjustmentSelectionHandle adjustmentHandle = (AdjustmentSelectionHandle)sender;
            //  Make the previous adjustment invisible
            if (adjustmentHandle.AdjustmentName != null)
            {
                string adjustmentName = adjustmentHandle.AdjustmentName;
                adjustmentGraphics.SetAdjustmentVisibility(adjustmentName, false);
                adjustmentGraphics.DrawVisibleAdjustments();
                RefreshWithErrorHandling(false, false);

            }
        }
        /// <summary>
        /// Hover shows a patch only while its handle is collapsed. The name is passed on without a
        /// null or empty check.
        /// </summary>
        private void patchHandle_MouseEnter(object sender, System.EventArgs e)
        {
            PatchSelectionHandle resettablePatchControl
                             = (PatchSelectionHandle)sender;
            //  Show the patch
            if (resettablePatchControl.IsExpanded == false)
            {
                string patchName = resettablePatchControl.PatchName;
                deviceShower.SetPatchVisibility(patchName, true);
            }
        }
        /// <summary>
        /// A patch whose handle is expanded stays shown when the pointer leaves.
        /// </summary>
        private void patchHandle_MouseLeave(object sender, System.EventArgs e)
        {
            PatchSelectionHandle resettablePatchControl
                             = (PatchSelectionHandle)sender;
            //  Hide the patch
            if (resettablePatchControl.IsExpanded == false)
            {
                string patchName = resettablePatchControl.PatchName;
                deviceShower.SetPatchVisibility(patchName, false);
            }
        }
        /// <summary>
        /// Expanding always shows the patch. Hiding again depends on the height check in
        /// patchHandle_Collapsed.
        /// </summary>
        private void patchHandle_Expanded(object sender, System.EventArgs e)
        {
            PatchSelectionHandle resettablePatchControl
                             = (PatchSelectionHandle)sender;
            //  Show the patch
            string patchName = resettablePatchControl.PatchName;
            deviceShower.SetPatchVisibility(patchName, true);
        }
        /// <summary>
        /// Collapsing hides the patch only when a height for it is found in an overlay, that is,
        /// when the result differs from Constants.OBNOVALUEINT. The name checks for "mf" and
        /// "popliteal" come before the direction checks, so those two always use the edge lookup. A
        /// patch matching neither name nor direction keeps the initial value and stays visible.
        /// </summary>
        private void patchHandle_Collapsed(object sender, System.EventArgs e)
        {
            int height = Constants.OBNOVALUEINT;
            PatchSelectionHandle resettablePatchControl
                             = (PatchSelectionHandle)sender;
            //  Hide the patch
            string patchName = resettablePatchControl.PatchName;
            Direction patchDirection = resettablePatchControl.BestViewDirection;
            if (patchName == "mf")
            {
                height = EdgePatchHeightGetFromOverlay("ArchivedCoronal");
            }
            else if (patchName == "popliteal")
            {
                height = EdgePatchHeightGetFromOverlay("ArchivedSagittal");
            }
            else if (patchDirection == Direction.Medial)
            {
                height = PatchHeightGetFromOverlay("ArchivedCoronal", patchName);
            }
            else if (patchDirection == Direction.Posterior)
            {
                height = PatchHeightGetFromOverlay("ArchivedSagittal", patchName);
            }
            if (height != Constants.OBNOVALUEINT)
            {
                deviceShower.SetPatchVisibility(patchName, false);
            }
        }
        /// <summary>
        /// Region handles work like adjustment handles but toggle a polyline in deviceShower by the
        /// adjustment's name. They make no explicit redraw or refresh call here.
        /// </summary>
        private void regionHandle_MouseEnter(object sender, System.EventArgs e)
        {
            AdjustmentSelectionHandle adjustmentHandle = (AdjustmentSelectionHandle)sender;

            if (adjustmentHandle.IsExpanded == false)
            {
                //  Make the highlighted region visible
                if (adjustmentHandle.AdjustmentName != null)
                {
                    string adjustmentName = adjustmentHandle.AdjustmentName;
                    if (adjustmentName != "")
                    {
                        deviceShower.SetPolylineVisibility(adjustmentName, true);
                    }
                }
            }
        }
        /// <summary>
        /// An expanded region stays visible when the pointer leaves; only collapsed handles hide
        /// it.
        /// </summary>
        private void regionHandle_MouseLeave(object sender, System.EventArgs e)
        {
            AdjustmentSelectionHandle adjustmentHandle = (AdjustmentSelectionHandle)sender;
            if (adjustmentHandle.IsExpanded == false)
            {
                //  Make the previous region invisible
                if (adjustmentHandle.AdjustmentName != null)
                {
                    string adjustmentName = adjustmentHandle.AdjustmentName;
                    if (adjustmentName != "")
                    {
                        deviceShower.SetPolylineVisibility(adjustmentName, false);
                    }
                }
            }
        }
        /// <summary>
        /// Expanding shows the region polyline unless the name is null or empty.
        /// </summary>
        private void regionHandle_Expanded(object sender, System.EventArgs e)
        {
            AdjustmentSelectionHandle adjustmentHandle = (AdjustmentSelectionHandle)sender;

            //  Make the selected region visible
            if (adjustmentHandle.AdjustmentName != null)
            {
                string adjustmentName = adjustmentHandle.AdjustmentName;
                if (adjustmentName != "")
                {
                    deviceShower.SetPolylineVisibility(adjustmentName, true);
                }
            }
        }
        /// <summary>
        /// Unlike adjustmentHandle_Collapsed, this checks for both null and empty names before
        /// hiding.
        /// </summary>
        private void regionHandle_Collapsed(object sender, System.EventArgs e)
        {
            AdjustmentSelectionHandle adjustmentHandle = (AdjustmentSelectionHandle)sender;
            //  Make the previous adjustment invisible
            if (adjustmentHandle.AdjustmentName != null)
            {
                string adjustmentName = adjustmentHandle.AdjustmentName;
                if (adjustmentName != "")
                {
                    deviceShower.SetPolylineVisibility(adjustmentName, false);
                }
            }
        }
        #endregion


        /// <summary>
        /// Select, Pan and Rotate set the mode of the left mouse button in deviceShower. The zoom
        /// buttons pass 2, 0.5 and 0 to GM.CameraZoom, for ZoomIn, ZoomOut and FitScreen. Any other
        /// button type changes nothing.
        /// </summary>
        private void viewToolBar1_ButtonClick(object sender, MELTAZA.ELNOREN.Forms.Controls.ButtonClickEventArgs e)
        {
            switch (e.ButtonType)
            {
                case ViewToolBarButton.Select:
                    {
                        deviceShower.LButtonMode = CPlusPlusTypes.MouseMode.CAMERAMODE_SELECT;
                        break;
                    }
                case ViewToolBarButton.Pan:
                    {
                        deviceShower.LButtonMode = CPlusPlusTypes.MouseMode.CAMERAMODE_PAN;
                        break;
                    }
                case ViewToolBarButton.Rotate:
                    {
                        deviceShower.LButtonMode = CPlusPlusTypes.MouseMode.CAMERAMODE_ORBIT;
                        break;
                    }
                case ViewToolBarButton.ZoomIn:
                    {
                        GM.CameraZoom(2);
                        break;
                    }
                case ViewToolBarButton.ZoomOut:
                    {
                        GM.CameraZoom(0.5);
                        break;
                    }
                case ViewToolBarButton.FitScreen:
                    {
                        GM.CameraZoom(0);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

        }

        /// <summary>
        /// The view selector's clicked region supplies the camera direction directly.
        /// </summary>
        private void viewSelector1_RegionClick(object sender, MELTAZA.ELNOREN.Forms.Controls.RegionClickEventArgs e)
        {
            //  Change camera view
            ChangeViewDirection(e.RegionDirection);
        }

        /// <summary>
        /// Toggles the layout handle and mirrors its new visibility onto the toolbar's
        /// MeasureSelected flag, so both stay in step. For example, a hidden layout becomes visible
        /// and MeasureSelected becomes true.
        /// </summary>
        private void measureToolBar1_MeasureToolBarClick(object sender, MELTAZA.ELNOREN.Forms.Controls.MeasureToolBarClickEventArgs e)
        {
            handleLayout.Visible = !handleLayout.Visible;
            measureToolBar1.MeasureSelected = handleLayout.Visible;

        }
    }
}
