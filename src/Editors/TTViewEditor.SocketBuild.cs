/*
 * Localizes the editor's menus, handle panels and reductions notice, marks the job as
 * socket-design enabled once a data blob is accepted, and builds the stump and socket models.
 * StumpAndSocketBuild hands the shared GM and data to socketBuilder. It then either runs the full
 * build chain or loads resampled reference models. It passes the per-feature outcome flags to
 * WarningReporting, stores the resulting adjustments as last-good values, and configures
 * deviceShower before refreshing. TranslateUI reads the same data fields (patch flags, patch name
 * lists, reduction percentages), so its handle headers show the values present when it runs.
 */
namespace MELTAZA.ELNOREN.Editors {
	using System;
	using System.Windows.Forms;
	using System.IO;
	using System.Security.Permissions;
	using MELTAZA.ELNOREN;
	using MELTAZA.ELNOREN.Data;
	using MELTAZA.ELNOREN.Forms.Controls;
	using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
	using MELTAZA.ELNOREN.Forms;
	using MELTAZA.ELNOREN.Tools;
	using MELTAZA.CI;

	// Declaration
	public partial class TTViewEditor : Editor2 {
		/// <summary>
		/// Calls the base translation first, then overwrites this editor's own texts. Several
		/// headers embed live values such as socket height or reduction percentages, so running it
		/// again after the data changes refreshes those headers.
		/// </summary>
		protected override void TranslateUI() {
			base.TranslateUI();

			// Menus
			mnuView.Text = GetTranslation(50001); // View
			mnuViewLimbStatistics.Text = GetTranslation(50002);	//Show limb statistics
			mnuViewHideAboveTrimline.Text = GetTranslation(50003);	//Hide part above socket trimline
			mnuManufacture.Text = GetTranslation(61023); //Manufacture
			mnuManufactureOpenBlankForSocket.Text = GetTranslation(61017); // Open blank for socket manufacture
			mnuManufactureMakeToolpath.Text = GetTranslation(61018); //Make socket toolpaths
			mnuManufactureOptions.Text = GetTranslation(61019); // Manufacturing options
			mnuManufactureShowTransparentLiner.Text = GetTranslation(61101); // Show transparent liner
			mnuManufactureOpenBlankForLiner.Text = GetTranslation(61102); // Open blank for liner manufacture
			mnuDeviceViewOptions.Text = GetTranslation(90001); // Options

			trackingSelectionHandle1.TrackingText = GetTranslation(70000);
			trackingSelectionHandle1.CircumferenceText = GetTranslation(70001);
			trackingSelectionHandle1.VolumeText = GetTranslation(70002);

			// Handle texts are set only once a handle layout exists. Patch-specific handles are
			// touched only when the matching data flag is set, so disabled patches keep their
			// current text.
			if (handleLayout != null) {
				// Selection handles
				if (data.usingMedialFemoralCondylePatch) {
					handleCondyleBlendZone.HeaderText = GetTranslation(20100) + ":" + data.MFCBlendZone;
					handleCondyleBlendZone.ResetLabelText = GetTranslation(20001) + ":";
					handleCondyleBlendZone.BestViewLabelText = GetTranslation(20002) + ":";
					handleCondyleBlendZone.BestViewButtonText = GetTranslatedDirectionNameFromDirection(handleCondyleBlendZone.BestViewDirection);
				}
				handleProximalML.HeaderText = GetTranslation(20200) + ": " + handleProximalML.Value + "mm";
				handleProximalML.ResetLabelText = GetTranslation(20001) + ":";
				handleProximalML.BestViewLabelText = GetTranslation(20002) + ":";
				handleProximalML.BestViewButtonText = GetTranslatedDirectionNameFromDirection(handleProximalML.BestViewDirection);
				handleProximalReduction.HeaderText = GetTranslation(20300) + ": " + socketBuilder.Data.proximalReductionPercentageAdjustment + "%";
				handleProximalReduction.ResetLabelText = GetTranslation(20001) + ":";
				handleProximalReduction.BestViewLabelText = GetTranslation(20002) + ":";
				handleProximalReduction.BestViewButtonText = GetTranslatedDirectionNameFromDirection(handleProximalReduction.BestViewDirection);
				handleSocketLength.HeaderText = GetTranslation(20400) + ": " + Math.Round(GetSocketHeight()) + "mm";
				handleSocketLength.ResetLabelText = GetTranslation(20001) + ":";
				handleSocketLength.BestViewLabelText = GetTranslation(20002) + ":";
				handleSocketLength.BestViewButtonText = GetTranslatedDirectionNameFromDirection(handleSocketLength.BestViewDirection);
				handleDistalReduction.HeaderText = GetTranslation(20500) + ": " + socketBuilder.Data.distalReductionPercentageAdjustment + "%";
				handleDistalReduction.ResetLabelText = GetTranslation(20001) + ":";
				handleDistalReduction.BestViewLabelText = GetTranslation(20002) + ":";
				handleDistalReduction.BestViewButtonText = GetTranslatedDirectionNameFromDirection(handleDistalReduction.BestViewDirection);
				if (data.usingMedialFlarePatch) {
					handleMedialFlarePatch.HeaderText = GetTranslation(20600) + ": mm";
					handleMedialFlarePatch.ResetLabelText = GetTranslation(20001) + ":";
					handleMedialFlarePatch.BestViewLabelText = GetTranslation(20002) + ":";
					handleMedialFlarePatch.BestViewButtonText = GetTranslatedDirectionNameFromDirection(handleMedialFlarePatch.BestViewDirection);
				}
				if (data.usingPoplitealPatch) {
					handlePoplitealPatch.HeaderText = GetTranslation(20700) + ": mm";
					handlePoplitealPatch.ResetLabelText = GetTranslation(20001) + ":";
					handlePoplitealPatch.BestViewLabelText = GetTranslation(20002) + ":";
					handlePoplitealPatch.BestViewButtonText = GetTranslatedDirectionNameFromDirection(handlePoplitealPatch.BestViewDirection);
				}
				// The liner plate handle is labelled only for this exact, case-sensitive distal
				// type string.
				if (data.linerDistalType == "FIXEDPLATEWITHCONE") {
					handleLinerDistalPlate.HeaderText = GetTranslation(20800);
					handleLinerDistalPlate.AngleLabelText = GetTranslation(20801);
				}
			}
			// The counts are stored in fields before use. The nested checks label at most five
			// handles per side, so a count of 3 sets handles 0 to 2 and any patches beyond the
			// fifth get no header. Anterior heights are read from the ArchivedCoronal overlay and
			// lateral heights from ArchivedSagittal.
			if (handleLayout != null) {
				anteriorPatchesCount = data.patchNamesAnterior.Count;
				lateralPatchesCount = data.patchNamesLateral.Count;
				if (anteriorPatchesCount >= 1) {
					handleAnteriorPatch0.HeaderText = GetTranslation(30002) + " 1: " + PatchHeightGetFromOverlay("ArchivedCoronal", data.patchNamesAnterior[0].ToString()) + "mm";
					handleAnteriorPatch0.ResetLabelText = GetTranslation(20001) + ":";
					if (anteriorPatchesCount >= 2) {
						handleAnteriorPatch1.HeaderText = GetTranslation(30002) + " 2: " + PatchHeightGetFromOverlay("ArchivedCoronal", data.patchNamesAnterior[1].ToString()) + "mm";
						handleAnteriorPatch1.ResetLabelText = GetTranslation(20001) + ":";
						if (anteriorPatchesCount >= 3) {
							handleAnteriorPatch2.HeaderText = GetTranslation(30002) + " 3: " + PatchHeightGetFromOverlay("ArchivedCoronal", data.patchNamesAnterior[2].ToString()) + "mm";
							handleAnteriorPatch2.ResetLabelText = GetTranslation(20001) + ":";
							if (anteriorPatchesCount >= 4) {
								handleAnteriorPatch3.HeaderText = GetTranslation(30002) + " 4: " + PatchHeightGetFromOverlay("ArchivedCoronal", data.patchNamesAnterior[3].ToString()) + "mm";
								handleAnteriorPatch3.ResetLabelText = GetTranslation(20001) + ":";
								if (anteriorPatchesCount >= 5) {
									handleAnteriorPatch4.HeaderText = GetTranslation(30002) + " 5: " + PatchHeightGetFromOverlay("ArchivedCoronal", data.patchNamesAnterior[4].ToString()) + "mm";
									handleAnteriorPatch4.ResetLabelText = GetTranslation(20001) + ":";
								}
							}
						}
					}
				}
				if (lateralPatchesCount >= 1) {
					handleLateralPatch0.HeaderText = GetTranslation(30003) + " 1: " + PatchHeightGetFromOverlay("ArchivedSagittal", data.patchNamesLateral[0].ToString()) + "mm";
					handleLateralPatch0.ResetLabelText = GetTranslation(20001) + ":";
					if (lateralPatchesCount >= 2) {
						handleLateralPatch1.HeaderText = GetTranslation(30003) + " 2: " + PatchHeightGetFromOverlay("ArchivedSagittal", data.patchNamesLateral[1].ToString()) + "mm";
						handleLateralPatch1.ResetLabelText = GetTranslation(20001) + ":";
						if (lateralPatchesCount >= 3) {
							handleLateralPatch2.HeaderText = GetTranslation(30003) + " 3: " + PatchHeightGetFromOverlay("ArchivedSagittal", data.patchNamesLateral[2].ToString()) + "mm";
							handleLateralPatch2.ResetLabelText = GetTranslation(20001) + ":";
							if (lateralPatchesCount >= 4) {
								handleLateralPatch3.HeaderText = GetTranslation(30003) + " 4: " + PatchHeightGetFromOverlay("ArchivedSagittal", data.patchNamesLateral[3].ToString()) + "mm";
								handleLateralPatch3.ResetLabelText = GetTranslation(20001) + ":";
								if (lateralPatchesCount >= 5) {
									handleLateralPatch4.HeaderText = GetTranslation(30003) + " 5: " + PatchHeightGetFromOverlay("ArchivedSagittal", data.patchNamesLateral[4].ToString()) + "mm";
									handleLateralPatch4.ResetLabelText = GetTranslation(20001) + ":";
								}
							}
						}
					}
				}
			}

			// Each GetTranslation call here takes English text as its second argument alongside
			// the id. The lines are joined with the platform newline, with a blank line before the
			// final sentence.
			dmReductionsWarning.TextMessage = 		GetTranslation(20003,
					"Please note that with this software update the default reductions for this socket style have changed:")
				+ System.Environment.NewLine
				+ GetTranslation(20004,
					"Previous (TT Design v5.14 or older): 7% proximal, 9% distal")
				+ System.Environment.NewLine
				+ GetTranslation(20005,
					"New reductions: 5% proximal, 6% distal")
				+ System.Environment.NewLine
				+ System.Environment.NewLine
				+ GetTranslation(20007,
					"This change only affects newly created jobs with this version. Existing jobs will not be altered.");
			dmReductionsWarning.TextNeverShowAgain = GetTranslation(20006,
				"Don't show this message again");
			dmReductionsWarning.TextButton = GetTranslation(10004, "OK");
		}

		/// <summary>
		/// Sets SocketDesignEnabled only when the base class accepts the blob, and returns the base
		/// result unchanged either way.
		/// </summary>
		public override bool SetDataBlob(IDataAccessible whichDataBlob) {
			bool retVal = base.SetDataBlob (whichDataBlob);
			if (retVal) {
				SetJobValue("SocketDesignEnabled", true);
			}
			return retVal;
		}

		/// <summary>
		/// Builds one bulleted warning listing the features the build could not produce and shows
		/// it only if at least one flag is false. The popliteal item is assigned to the message,
		/// while the other items are appended after a newline.
		/// </summary>
		private void WarningReporting(bool poplitealPatchOK, bool medialFlarePatchOK, bool medialFemoralCondylePatchOK, bool customPatchesOK, bool posteriorContourOK, bool anteriorContourOK, bool medialContourOK, bool lateralContourOK) {
			bool bPatchReplacementFailedAP, bPatchReplacementFailedML;
			string message = "";
			// The bullet is a single filled circle followed by a space, placed in front of every
			// item.
			string bulletChar = new string('●', 1) + " ";
			bPatchReplacementFailedAP = bPatchReplacementFailedML = false;

			// Warning on features that won't be generated
			if (poplitealPatchOK == false)
				message = bulletChar + GetTranslation(10008).Replace("%photoDirection%", "Lateral");
			if (medialFlarePatchOK == false)
				message += "\n" + bulletChar + GetTranslation(10008).Replace("%photoDirection%", "Anterior");
			if (medialFemoralCondylePatchOK == false)
				message += "\n" + bulletChar + GetTranslation(10007);
			if (customPatchesOK == false) {
				message += "\n" + bulletChar + GetTranslation(10006);
			}
			// Any failed contour adds a single shared item, which is then qualified by axis.
			// Posterior or anterior failure marks AP, and medial or lateral failure marks ML. If
			// only the posterior contour failed, AP is true and ML is false, so text 10023 is
			// appended with "Lateral". If both axes failed, text 10024 is used instead.
			if ((posteriorContourOK == false) || (anteriorContourOK == false) ||
				(medialContourOK == false) || (lateralContourOK == false)) {
				message += "\n" + bulletChar + GetTranslation(10022);
				if ((posteriorContourOK == false) || (anteriorContourOK == false))
					bPatchReplacementFailedAP = true;
				if ((medialContourOK == false) || (lateralContourOK == false))
					bPatchReplacementFailedML = true;
				if ((bPatchReplacementFailedAP == true) && (bPatchReplacementFailedML == true))
					message += " " + GetTranslation(10024);
				else if (bPatchReplacementFailedAP == true)
					message += " " + GetTranslation(10023).Replace("%photoDirection%", "Lateral");
				else if (bPatchReplacementFailedML == true)
					message += " " + GetTranslation(10023).Replace("%photoDirection%", "Anterior");
			}
			if (message != "")
				MessageBox.Show(message, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Copies the eight current adjustment values from data into the matching *OK fields as a
		/// snapshot. StumpAndSocketBuild calls it right after a build completes.
		/// </summary>
		private void SaveGoodAdjustmentValues() {
			MFCBlendZoneOK							= data.MFCBlendZone;
			proximalMLRequiredOK					= data.proximalMLRequired;
			proximalReductionPercentageAdjustmentOK = data.proximalReductionPercentageAdjustment;
			distalReductionPercentageAdjustmentOK	= data.distalReductionPercentageAdjustment;
			distalLengthStretchAdjustmentOK			= data.distalLengthStretchAdjustment;
			linerDistalPlateAngleOK					= data.linerDistalPlateAngle;
			linerDistalPlateOffsetXOK				= data.linerDistalPlateOffsetX;
			linerDistalPlateOffsetYOK				= data.linerDistalPlateOffsetY;
		}

		/// <summary>
		/// The outcome flags start true, so the branch that skips socket building reports no
		/// warnings.
		/// </summary>
		private void StumpAndSocketBuild() {
			bool	PoplitealPatchOK	= true;
			bool	MedialFlarePatchOK	= true;
			bool	MedialCondylePatchOK= true;
			bool	CustomPatchesOK		= true;
			bool	PosteriorContourOK	= true;
			bool	AnteriorContourOK	= true;
			bool	MedialContourOK		= true;
			bool	LateralContourOK	= true;
			// The builder must share this editor's GM and data before Initialise runs, since later
			// steps work on those objects.
			socketBuilder.GM = GM;
			socketBuilder.Data = data;
			// The fixed data folder comes from a machine setting and defaults to a path under
			// OBRootPath. DirectoryInfo.FullName turns it into an absolute path.
			DirectoryInfo solidsPathInfo = new DirectoryInfo(GetMachineSetting("FixedDataPath", Path.Combine(OBRootPath, "Editors\\TTViewEditor\\FixedData")));
			socketBuilder.FixedDataPath = solidsPathInfo.FullName;
			socketBuilder.Initialise();
			socketBuilder.ProductionMode = productionVersion;
			// Progress is reported as steps out of six. The full build reports 0 to 6, while the
			// other branch reports only 0, 5 and 6.
			OnLoadingProgress(new ProgressEventArgs(0, 6));
			socketBuilder.StartGeoModeller(true);
			// BuildSockets defaults to true when the setting is absent.
			if (GetMachineSettingBoolean("BuildSockets", true) == true) {
				String referenceStumpFile = GetMachineSetting("ReferenceBodyPartFilename", "TTReferenceStump");
				OnLoadingProgress(new ProgressEventArgs(1, 6));
				// The reference stump name comes from a setting and always gets the .ob3
				// extension.
				socketBuilder.BodyPartReferenceAndWorkingCreate(referenceStumpFile + ".ob3");
				OnLoadingProgress(new ProgressEventArgs(2, 6));
				socketBuilder.DeviceReferenceAndWorkingCreate(true, 10d, 10d);
				OnLoadingProgress(new ProgressEventArgs(3, 6));
				// Here overlays are initialised after the body part and device exist, and before
				// the stump model is built.
				socketBuilder.OverlaysInitialise();
				socketBuilder.StumpModelBuild();
				OnLoadingProgress(new ProgressEventArgs(4, 6));
				// Each out flag reports whether one patch or contour could be generated. These
				// flags feed WarningReporting below.
				socketBuilder.SocketModelCreate(
						out PoplitealPatchOK,
						out MedialFlarePatchOK,
						out MedialCondylePatchOK,
						out CustomPatchesOK,
						out PosteriorContourOK,
						out AnteriorContourOK,
						out MedialContourOK,
						out LateralContourOK);
			} else {
				// In this branch overlays are initialised first. The fixed resampled stump and
				// device files are then loaded instead of building a socket.
				socketBuilder.OverlaysInitialise();
				socketBuilder.BodyPartReferenceAndWorkingCreate("TTReferenceStumpResampled.ob3");
				socketBuilder.DeviceFile = "229Resampled";
				socketBuilder.DeviceReferenceAndWorkingCreate(false, Constants.OBNOVALUEDOUBLE, Constants.OBNOVALUEDOUBLE);
				socketBuilder.WorkingDeviceSetActive();
				// The working device is copied under three names so those models start out
				// identical to it.
				GM.Copy("WorkingDevice", "ResampledReferenceDevice");
				GM.Copy("WorkingDevice", "ResampledUnadjustedDevice");
				GM.Copy("WorkingDevice", "UnadjustedDevice");

				// The default ML width is the medial plus lateral extent of the slice at the z of
				// the Tilliaux-height landmark. For example, m = -42.3 and l = 40.1 give 82.4, and
				// Convert.ToInt32 rounds that to 82.
				SectionMeasurements sliceDims = GM.EnquireDimensionsAtZ(GM.LandmarkEnquireXYZ(Landmark.MediolateralDiameterAtTilliauxHeight).z);
				data.proximalMLDefault = Convert.ToInt32(Math.Abs(sliceDims.sil.m) + Math.Abs(sliceDims.sil.l));
				// The default is the z distance from landmark MPT to landmark TDE, rounded to an
				// integer by Convert.ToInt32.
				data.MPTtoTDEDefault = Convert.ToInt32(GM.LandmarkEnquireXYZ(Landmark.TDE).z - GM.LandmarkEnquireXYZ(Landmark.MPT).z);
			}
			// Diagnostics are written only while the debug menu item is checked.
			if (mnuDebugSaveDiagnostics.Checked == true)
				OutputStumpAndSocketDiagnostics();
			// The warning box is modal, so it must be dismissed before the last-good values are
			// stored and the viewer is configured.
			WarningReporting(PoplitealPatchOK, MedialFlarePatchOK, MedialCondylePatchOK, CustomPatchesOK, PosteriorContourOK, AnteriorContourOK, MedialContourOK, LateralContourOK);
			SaveGoodAdjustmentValues();
			// The viewer shares the same GM and opens with a posterior camera, specular shading
			// and select-mode left button.
			deviceShower.GM = GM;
			deviceShower.SurfaceAppearance = (int)Appearance.SpecularShaded;
			deviceShower.LButtonMode = MouseMode.CAMERAMODE_SELECT;
			deviceShower.CameraOrientation = MELTAZA.ELNOREN.Direction.Posterior;
			deviceShower.BackgroundColour = OBColor.EditorBackColor;
			OnLoadingProgress(new ProgressEventArgs(5, 6));
			// When THMode is enabled, the working body part becomes the active model instead of
			// the one left active by the build.
			if (GetMachineSettingBoolean("THMode", false) == true)
				GM.Active = "WorkingBodyPart";
			// This single refresh shows the finished models before the final progress step is
			// reported.
			RefreshWithErrorHandling(true, true);
			OnLoadingProgress(new ProgressEventArgs(6, 6));
		}

		/// <summary>
		/// Disposes the designer components only on explicit disposal, then always lets the base
		/// class release its resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
