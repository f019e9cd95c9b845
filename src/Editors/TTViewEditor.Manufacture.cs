/*
 * Runs the manufacturing side of the TT view editor through a helper, gmManufacture, that is bound
 * to the shared geometry model GM. The user picks a blank .prf file, the working device is turned
 * into a carving model, and the view switches to a longitudinal view that can be rotated step by
 * step. InitialiseManufacturing must run first, because the menu handlers rely on gmManufacture
 * and appSettingsManufacture. Several methods switch GM.Active to a working copy (Carving or Temp)
 * and restore the previous content when done. Other methods show live tracking readouts, write
 * liner toolpath files and save order data before a calculation.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using MELTAZA.ELNOREN;
using MELTAZA.ELNOREN.Data;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
using MELTAZA.ELNOREN.Tools;

namespace MELTAZA.ELNOREN.Editors {
    public partial class TTViewEditor : Editor2 {
        // This is all TT specific
        private enum BlankStatus { None = 0, OpenedForSocket, OpenedForLiner }
        #region Manufacture

        #region Manufacture Setup

        /// <summary>
        /// Maps one tracking update onto the selection handle's readouts, using
        /// Constants.OBNOVALUEINT wherever a value is unavailable. ZLevel is the
        /// start-circumference landmark z minus the tracked z, rounded by Convert.ToInt32. For
        /// example, 120.0 - 80.4 = 39.6 gives 40.
        /// </summary>
        private void GM_TrackingGMDataChangedEvent(object sender, TrackingGMDataChangedEventArgs tdc) {
            // This is computed before the no-value check on z, so when z is missing the result is
            // used only by the ZLevel >= 0 branch below.
            int ZLevel = System.Convert.ToInt32(GM.LandmarkEnquireXYZ(Landmark.lmSTARTCIRCUMFERENCE).z - tdc.cartesianPosition.z);
            if (tdc.cartesianPosition.z == Constants.OBNOVALUEDOUBLE) {
                trackingSelectionHandle1.ZLevel = Constants.OBNOVALUEINT;
            } else {
                trackingSelectionHandle1.ZLevel = ZLevel;
            }

            // Circumference, volume and AP are shown only when the tracked point is at or below
            // the start circumference (ZLevel >= 0). Above it, all three are blanked.
            if (ZLevel >= 0) {
                if (tdc.circ != Constants.OBNOVALUEDOUBLE) {
                    trackingSelectionHandle1.Circumference = System.Convert.ToInt32(System.Math.Round(tdc.circ));
                    double actualVolume;
                    // Volume is what GM reports distal of the tracked z. Convert.ToInt32 rounds
                    // half to even, so 1234.5 becomes 1234.
                    GM.VolumeDistally(tdc.cartesianPosition.z, out actualVolume);
                    trackingSelectionHandle1.Volume = System.Convert.ToInt32(actualVolume);
                } else {
                    trackingSelectionHandle1.Circumference = Constants.OBNOVALUEINT;
                    trackingSelectionHandle1.Volume = Constants.OBNOVALUEINT;
                }
                if (tdc.lms.a != Constants.OBNOVALUEDOUBLE && tdc.lms.p != Constants.OBNOVALUEDOUBLE) {
                    // AP is the absolute value of the rounded a - p difference. For example, a =
                    // 52.6 and p = -40.1 give 92.7, which rounds to 93.
                    trackingSelectionHandle1.AP = System.Convert.ToInt32(System.Math.Abs(System.Math.Round(tdc.lms.a - tdc.lms.p)));
                } else {
                    trackingSelectionHandle1.AP = Constants.OBNOVALUEINT;
                }
            } else {
                trackingSelectionHandle1.Circumference = Constants.OBNOVALUEINT;
                trackingSelectionHandle1.Volume = Constants.OBNOVALUEINT;
                trackingSelectionHandle1.AP = Constants.OBNOVALUEINT;
            }
            // ML does not depend on ZLevel, so it can show a value while the other readouts are
            // blanked.
            if (tdc.lms.m != Constants.OBNOVALUEDOUBLE && tdc.lms.l != Constants.OBNOVALUEDOUBLE) {
                trackingSelectionHandle1.ML = System.Convert.ToInt32(System.Math.Abs(System.Math.Round(tdc.lms.m - tdc.lms.l)));
            } else {
                trackingSelectionHandle1.ML = Constants.OBNOVALUEINT;
            }
        }

        /// <summary>
        /// Creates the Carving and BigCarving slots in GM and makes Carving the carving target. It
        /// then loads manufacture settings from their own config file and wires the helper to GM,
        /// the job type and the root path.
        /// </summary>
        private void InitialiseManufacturing() {
            GM.Create(GMContentTypes.Carving);
            GM.Create(GMContentTypes.BigCarving);
            GM.CarvingGM = GMContentTypes.Carving;
            appSettingsManufacture = new ApplicationSettings(Assembly.GetExecutingAssembly().GetName(), "TTViewEditorManufacture.config");
            gmManufacture = new GeoModellerManufacture();
            gmManufacture.ApplicationSettings = appSettingsManufacture;
            gmManufacture.GeoModeller = GM;
            gmManufacture.JobType = MyDataBlob.GetParentValue(ParentDataLevel.Job, "JobType").ToString();
            gmManufacture.OBRootPath = OBRootPath;
            gmManufacture.AppSettingsSetUp(true, true);
        }
        /// <summary>
        /// Write-only switch between long view and CAD view. The toolpath menu item and both
        /// rotation arrows are enabled only while the long view is on.
        /// </summary>
        private bool LongitudinalViewOn {
            set {
                if (value) {
                    GM.ViewSelection = ViewSelectionType.vsLongView;
                } else {
                    GM.ViewSelection = ViewSelectionType.vsCAD;
                }
                mnuManufactureMakeToolpath.Enabled = value;
                pictureBoxRotateLongitudinalLeft.Visible = value;
                pictureBoxRotateLongitudinalRight.Visible = value;
            }
        }

        #region Manufacture Menu

        /// <summary>
        /// OpenBlank sets blankStatus only after a blank loads successfully. A cancelled dialog
        /// leaves the previous status in place, and that status decides whether the working device
        /// is activated and the view refreshed.
        /// </summary>
        private void mnuManufactureOpenBlankForSocket_Click(object sender, EventArgs e) {
            GM.CarvingGM = GMContentTypes.Carving;
            OpenBlank(BlankStatus.OpenedForSocket);
            if (blankStatus == BlankStatus.OpenedForSocket) {
                GM.Active = GMContentTypes.WorkingDevice;
                RefreshWithErrorHandling(true, true);
            }
        }

        /// <summary>
        /// Reuses the options form while it still exists and creates a new one otherwise. All texts
        /// are reapplied from translation ids on every opening.
        /// </summary>
        private void mnuManufactureOptions_Click(object sender, EventArgs e) {
            if (manufacturingOptions == null || !manufacturingOptions.Created) {
                manufacturingOptions = new ManufacturingOptions();
            }
            manufacturingOptions.ShowBigCarvingSettings = true;
            manufacturingOptions.ApplicationSettings = appSettingsManufacture;
            manufacturingOptions.TopMost = true;
            manufacturingOptions.SetText(ManufacturingOptionsText.Caption, GetTranslation(61001));
            manufacturingOptions.SetText(ManufacturingOptionsText.OK, GetTranslation(10004));
            manufacturingOptions.SetText(ManufacturingOptionsText.Cancel, GetTranslation(10005));
            manufacturingOptions.SetText(ManufacturingOptionsText.ToolpathDirectory, GetTranslation(61020));
            manufacturingOptions.SetText(ManufacturingOptionsText.ToolDiameter, GetTranslation(61002));
            manufacturingOptions.SetText(ManufacturingOptionsText.RawAxialRange, GetTranslation(61003));
            manufacturingOptions.SetText(ManufacturingOptionsText.InterferenceChecking, GetTranslation(61022));
            manufacturingOptions.SetText(ManufacturingOptionsText.MachineType, GetTranslation(61016));
            manufacturingOptions.SetText(ManufacturingOptionsText.FeedRates, GetTranslation(61004));
            manufacturingOptions.SetText(ManufacturingOptionsText.Fine, GetTranslation(61005));
            manufacturingOptions.SetText(ManufacturingOptionsText.Standard, GetTranslation(61006));
            manufacturingOptions.SetText(ManufacturingOptionsText.Coarse, GetTranslation(61007));
            manufacturingOptions.SetText(ManufacturingOptionsText.FaceOff, GetTranslation(61103));
            manufacturingOptions.SetText(ManufacturingOptionsText.TurnRates, GetTranslation(61008));
            manufacturingOptions.SetText(ManufacturingOptionsText.StandardModel, GetTranslation(61009));
            manufacturingOptions.SetText(ManufacturingOptionsText.Distance, GetTranslation(61010));
            manufacturingOptions.SetText(ManufacturingOptionsText.CheckRingHeight, GetTranslation(61011));
            manufacturingOptions.SetText(ManufacturingOptionsText.CheckRingAP, GetTranslation(61012));
            manufacturingOptions.SetText(ManufacturingOptionsText.CheckRingML, GetTranslation(61013));
            manufacturingOptions.SetText(ManufacturingOptionsText.CheckRingFeed, GetTranslation(61014));
            manufacturingOptions.SetText(ManufacturingOptionsText.BigModel, GetTranslation(61015));
            manufacturingOptions.SetText(ManufacturingOptionsText.ErrorInvalidEntryOrEntries, GetTranslation(61021));

            manufacturingOptions.ShowDialog(this);
            // On OK the settings are written and the view returns to CAD, which also disables
            // toolpath creation until a blank is opened again.
            if (manufacturingOptions.DialogResult == DialogResult.OK) {
                appSettingsManufacture.WriteSettings();
                LongitudinalViewOn = false;
            }
        }

        /// <summary>
        /// Writes a Big and a Small .aop toolpath file, from BigCarving and Carving, into the
        /// configured toolpath directory. Each is built on a Temp copy, which is deleted afterwards
        /// before the active content is restored.
        /// </summary>
        private void TECIndividualLinerCreateAOPFiles() {
            Vec3D finePoint, coarsePoint;
            string curGMContent = GM.Active;

            // The toolpath directory setting is passed to the helper's existence check before
            // either file is written into it.
            gmManufacture.CheckToolpathDirectoryExists(appSettingsManufacture.GetMachineSetting("File_toolpathPath"));

            GM.Copy(GMContentTypes.BigCarving, GMContentTypes.Temp);
            GM.Active = GMContentTypes.Temp;
            finePoint = GM.LandmarkEnquireXYZ(Landmark.lmFINECAVITYLOWESTPOINTZ);
            // Shifts the copy so its fine-cavity lowest point sits at z = 0. A fine point at z =
            // 35 gives a shift of -35.
            GM.Translate(new Vec3D(0, 0, -finePoint.z));
            coarsePoint = GM.LandmarkEnquireXYZ(Landmark.lmCOARSECAVITYLOWESTPOINTZ);
            // After the shift, the big model is resampled from 0.1 up to the coarse-cavity lowest
            // point.
            GM.Resample(ResampleOption.roppxalignz, 0.1, coarsePoint.z, 4.0, 2.5);
            // The file name is the job type, then the formatted order id, then "(Big).aop".
            string filenameBig = Path.Combine(appSettingsManufacture.GetMachineSetting("File_toolpathPath"), MyDataBlob.GetParentValue(ParentDataLevel.Job, "JobType").ToString() + FormattedOrderID(GetCurrentOrderID()) + "(Big).aop");
            GM.SaveFile(FileOption.foOpenRoughViveIndividualLinerToolpathPrf, filenameBig, 3);

            GM.Copy(GMContentTypes.Carving, GMContentTypes.Temp);
            GM.Active = GMContentTypes.Temp;
            // finePoint still holds the BigCarving value here, so Carving gets the same shift and
            // both files share one z origin. The landmarks are then re-read on the shifted copy.
            GM.Translate(new Vec3D(0, 0, -finePoint.z));
            finePoint = GM.LandmarkEnquireXYZ(Landmark.lmFINECAVITYLOWESTPOINTZ);
            coarsePoint = GM.LandmarkEnquireXYZ(Landmark.lmCOARSECAVITYLOWESTPOINTZ);
            // The small model's resampling starts 0.1 above its own shifted fine point, not at
            // 0.1.
            GM.Resample(ResampleOption.roppxalignz, finePoint.z + 0.1, coarsePoint.z, 4.0, 2.5);
            string filenameSmall = Path.Combine(appSettingsManufacture.GetMachineSetting("File_toolpathPath"), MyDataBlob.GetParentValue(ParentDataLevel.Job, "JobType").ToString() + FormattedOrderID(GetCurrentOrderID()) + "(Small).aop");
            GM.SaveFile(FileOption.foOpenRoughViveIndividualLinerToolpathPrf, filenameSmall, 3);
            // Both paths are substituted into the translated message, with the small file as
            // %filename1% and the big file as %filename2%.
            MessageBox.Show(GetTranslation(61100).Replace("%filename1%", filenameSmall).Replace("%filename2%", filenameBig));
            GM.Delete(GMContentTypes.Temp);
            GM.Active = curGMContent;
        }

        /// <summary>
        /// This handler always throws an OBException after setting the wait cursor, so it never
        /// produces a toolpath.
        /// </summary>
        private void mnuManufactureMakeToolpath_Click(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            throw new OBException("Make Toolpath not available under WIN64");
        }

        /// <summary>
        /// Stamps the current time as ToolPathDate in the temporary data level and saves only that
        /// level.
        /// </summary>
        private void SaveToolPathDate() {
            MyDataBlob.SetParentValue(ParentDataLevel.Temporary, "ToolPathDate", DateTime.Now);
            OnSaveMyData(SaveData.TemporaryData);
        }

        /// <summary>
        /// Returns the current order id, or -1 if the user cancels or the save fails. In both -1
        /// cases the cursor is reset to default. A negative id means no order exists yet, and the
        /// user is asked whether to create one.
        /// </summary>
        private int SaveBeforeCalculation() {
            int orderID = GetCurrentOrderID();
            if (orderID < 0) {
                // order day does not exist, so create one:
                if (MessageBox.Show(GetTranslation(61031), string.Empty, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) == DialogResult.OK) {
                    // The order value and the date are set first so that a single save of Mine
                    // writes both.
                    MyDataBlob.SetOrderValue("ToolpathCreatedOrder", orderID, true); // some small optimisation by combining save operations
                    MyDataBlob.SetParentValue(ParentDataLevel.Temporary, "ToolPathDate", DateTime.Now);
                    // Mine because order has been added:
                    if (OnSaveMyData(SaveData.Mine) == SuccessFlags.OK) {
                        // After the save adds the order, the id is read again so the caller gets
                        // the new order's id instead of the negative one.
                        orderID = GetCurrentOrderID();
                    } else {
                        Cursor = Cursors.Default;
                        return -1;
                    }
                } else {
                    Cursor = Cursors.Default;
                    return -1;
                }
            } else {
                // For an existing order only temporary data is saved, unless job data is dirty, in
                // which case Mine is saved. The save result is not checked on this path.
                SaveData dataToSave = SaveData.TemporaryData;
                if (MyDataBlob.JobDataDirty) {
                    dataToSave = SaveData.Mine;
                }
                MyDataBlob.SetParentValue(ParentDataLevel.Temporary, "ToolPathDate", DateTime.Now);
                OnSaveMyData(dataToSave);
            }
            // Processes pending window messages before the caller continues.
            Application.DoEvents();
            return orderID;
        }
        #endregion

        #endregion

        #endregion

        #region General

        /// <summary>
        /// Settings are written before the dialog opens and re-read after OK. The GL flags are then
        /// pushed to GM, which is skipped when GM is null. The dialog is disposed on every path.
        /// </summary>
        private void mnuDeviceViewOptions_Click(object sender, EventArgs e) {
            AppSettings.WriteSettings();
            MELTAZA.ELNOREN.Forms.DeviceViewOptions viewOptions = new MELTAZA.ELNOREN.Forms.DeviceViewOptions(Translator);
            DialogResult res = viewOptions.ShowDialog(this);
            if (res == DialogResult.OK && GM != null) {
                AppSettings.ReadSettings();
                GM.HardwareAcceleration = GetMachineSettingBoolean("GLHardwareAcceleration", true);
                GM.DisplayGLWarnings = GetUserSettingBoolean("DisplayGLWarnings", true);
            }
            viewOptions.Dispose();
        }
        #endregion

        #region Longitudinal Rotation

        /// <summary>
        /// Each call rotates the view by deltaStrips and starts the 100 ms repeat timer, so holding
        /// an arrow keeps rotating.
        /// </summary>
        private void RotateLongitudinal(int deltaStrips) {
            timerRotateLongitudinalView.Enabled = true;
            timerRotateLongitudinalView.Interval = 100;
            gmManufacture.RotateLongitudinalView(deltaStrips, true);
        }

        /// <summary>
        /// The direction is stored for the timer. The first step happens at once on mouse down.
        /// </summary>
        private void pictureBoxRotateLongitudinalLeft_MouseDown(object sender, MouseEventArgs e) {
            RotateLongitudinal(-1);
            longitudinalRotationDirection = Side.Left;
        }

        private void pictureBoxRotateLongitudinalLeft_MouseUp(object sender, MouseEventArgs e) {
            timerRotateLongitudinalView.Enabled = false;
        }

        private void pictureBoxRotateLongitudinalRight_MouseDown(object sender, MouseEventArgs e) {
            RotateLongitudinal(1);
            longitudinalRotationDirection = Side.Right;
        }

        private void pictureBoxRotateLongitudinalRight_MouseUp(object sender, MouseEventArgs e) {
            timerRotateLongitudinalView.Enabled = false;
        }

        /// <summary>
        /// Repeats a one-strip step in the stored direction on each tick, until a mouse-up disables
        /// the timer.
        /// </summary>
        private void timerRotateLongitudinalView_Tick(object sender, EventArgs e) {
            if (longitudinalRotationDirection == Side.Left) {
                RotateLongitudinal(-1);
            } else {
                RotateLongitudinal(1);
            }
        }
        #endregion

        /// <summary>
        /// Rebuilds Carving from the working device: it applies the settings, extrudes above the
        /// Trimline content, then sets up the carving model. The previously active content is
        /// restored afterwards.
        /// </summary>
        private void LongitudinalUpdateForSocket() {
            Vec3D point;

            string curGMContent = GM.Active;

            GM.Copy(GMContentTypes.WorkingDevice, GMContentTypes.Carving);
            GM.Active = GMContentTypes.Carving;
            gmManufacture.AppSettingsToGM();
            GM.ExtrudeAboveTrimline(GMContentTypes.Trimline);

            // For a fixed plate with cone, MARK1 is moved to the origin and the model is rotated
            // about X by the plate angle, with no rotation when the angle is 0. Only this branch
            // passes false as the last setup flag.
            if (data.linerDistalType == "FIXEDPLATEWITHCONE") {
                point = GM.LandmarkEnquireXYZ(Landmark.lmMARK1);
                GM.Translate(new Vec3D(-point.x, -point.y, -point.z));
                if (data.linerDistalPlateAngle != 0) {
                    GM.Rotate(Axis3D.X, data.linerDistalPlateAngle);
                }
                gmManufacture.CarvingModelSetUp(false, true, false);
            } else {
                gmManufacture.CarvingModelSetUp(false, true, true);
            }
            GM.Active = curGMContent;
        }

        /// <summary>
        /// The carving model is rebuilt only when the blank is not opened for a liner. The current
        /// camera orientation is reapplied in both cases.
        /// </summary>
        private void LongitudinalUpdate() {
            if (blankStatus != BlankStatus.OpenedForLiner) {
                LongitudinalUpdateForSocket();
            }

            ChangeViewDirection(deviceShower.CameraOrientation);
        }

        /// <summary>
        /// The parameter shadows the blankStatus field, which is assigned only after the helper has
        /// loaded the blank and mandrel. A failure therefore leaves the old status unchanged.
        /// </summary>
        private void OpenBlank(BlankStatus blankStatus) {
            string curGMContent = GM.Active;

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = GetTranslation(61028);
            openFileDialog.InitialDirectory = appSettingsManufacture.GetMachineSetting("File_fixedDataPath");
            openFileDialog.Filter = GetTranslation(61027) + " (*.prf)|*.prf";
            openFileDialog.FilterIndex = 0;
            if (openFileDialog.ShowDialog() == DialogResult.OK && openFileDialog.FileName != string.Empty) {
                try {
                    Cursor = Cursors.WaitCursor;
                    // The chosen directory is remembered, and the settings are written only when
                    // it differs from the stored one.
                    if (Path.GetDirectoryName(openFileDialog.FileName) != appSettingsManufacture.GetMachineSetting("File_fixedDataPath")) {
                        appSettingsManufacture.SetMachineSetting("File_fixedDataPath", Path.GetDirectoryName(openFileDialog.FileName));
                        appSettingsManufacture.WriteSettings();
                    }
                    gmManufacture.InitializeLongitudinal(openFileDialog.FileName, blankStatus == BlankStatus.OpenedForLiner);
                    gmManufacture.ReadMandrelFile(true);
                    this.blankStatus = blankStatus;
                    LongitudinalUpdate();
                    LongitudinalViewOn = true;
                    manufacturingBlankPathName = openFileDialog.FileName;
                    Cursor = Cursors.Default;
                } catch (GeoModellerManufactureException exception) {
                    Cursor = Cursors.Default;
                    GM.Active = curGMContent;
                    // Known helper failures are matched by their message; any other message falls
                    // through to the default rethrow.
                    switch (exception.Message) {
                        case GeoModellerManufactureException.MissingBlankFile:
                            throw new OBException(GetTranslation(61036).Replace("%filename%", openFileDialog.FileName), string.Empty, exception.Message, exception);
                        case GeoModellerManufactureException.MissingMandrelFile:
                            // The mandrel path is built from the fixed-data directory, the
                            // platform separator and the configured mandrel file name.
                            throw new OBException(GetTranslation(61033).Replace("%filename%", appSettingsManufacture.GetMachineSetting("File_fixedDataPath") + Path.DirectorySeparatorChar + appSettingsManufacture.GetMachineSetting("File_mandrelFileName")), string.Empty, exception.Message, exception);
                        case GeoModellerManufactureException.CannotSetCarvingAxis:
                            // For this failure the editor switches to the TTFotoEditor tab before
                            // throwing.
                            TabSwitchWithTidyUp("TTFotoEditor");
                            throw new OBException(GetTranslation(61039), GetTranslation(10010), exception.Message, exception);
                        default:
                            throw exception;
                    }
                }
            }
            // Also reached when the dialog is cancelled, so the active content is always put back.
            GM.Active = curGMContent;
        }

        private void mnuManufactureOpenBlankForLiner_Click(object sender, EventArgs e) {
        }

        /// <summary>
        /// Shows Carving, then adds BigCarving to the 3D view with the value 0.3. The two refreshes
        /// use different flags before and after the overlay is added.
        /// </summary>
        private void mnuManufactureShowTransparentLiner_Click(object sender, EventArgs e) {
            Cursor = Cursors.WaitCursor;
            GM.Active = GMContentTypes.Carving;
            RefreshWithErrorHandling(true, false);
            GM.AddGMTo3DView(GMContentTypes.BigCarving, 0.3);
            RefreshWithErrorHandling(false, true);
            Cursor = Cursors.Default;
        }

        #region Limb Statistics

        /// <summary>
        /// Printing from the limb statistics dialog produces the order form.
        /// </summary>
        private void limbStatisticsDialog_PrintLimbStatistics(object sender, LimbStatistics_PrintEventArgs e) {
            OnPrintMyData(PrintoutType.OrderForm);
        }

        #endregion

        #region Editor Handlers

        private void mnuStripEditor_Opening(object sender, CancelEventArgs e) {
        }

        #endregion

        #region Hide Above Trimline

        private void mnuViewHideAboveTrimline_Click(object sender, EventArgs e) {
        }
        #endregion

        #region Diagnostics

        /// <summary>
        /// Toggles the menu check and writes diagnostics immediately when it is turned on. The new
        /// state is saved to the machine settings and written out.
        /// </summary>
        private void mnuDebugSaveDiagnostics_Click(object sender, EventArgs e) {
            mnuDebugSaveDiagnostics.Checked = !mnuDebugSaveDiagnostics.Checked;
            if (mnuDebugSaveDiagnostics.Checked) {
                OutputStumpAndSocketDiagnostics();
            }
            SetMachineSetting("SaveDiagnostics", mnuDebugSaveDiagnostics.Checked, false);
            AppSettings.WriteSettings();
        }

        #endregion
    }
}
