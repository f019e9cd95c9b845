/*
 * Partial editor code that rebuilds and redisplays the socket when the user drags adjustment
 * handles, keeps the camera, menus and on-screen visibility consistent when the view direction
 * changes, and can dump stump and socket measurements. Each handle event writes its value into
 * socketBuilder.Data and calls SocketRebuild. Scroll events rebuild from the resampled model, and
 * only when the value is a multiple of 3. Mouse-up events always rebuild from the full unadjusted
 * model. When a rebuild throws, the handler puts back the value held in the matching ...OK field,
 * moves the handle back and rebuilds again. Helpers that switch GM's active model or overlay put
 * the previous one back before returning.
 */
using MELTAZA.ELNOREN;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
using CPlusPlusTypes = MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
using MELTAZA.ELNOREN.Data;
using MELTAZA.ELNOREN.SocketBuilder;
using System.Windows.Forms;
using System;

namespace MELTAZA.ELNOREN.Editors
{
	// Some functions used in conjunction with socket manipulation in the TT editor
	// Note that there is a *lot* of socket manipulation functionality in the TT editor
	// (see TTViewEditor.ViewEventHandlers.cs, and the SocketManipulation namespace of ELNOREN_CP for examples)
	public partial class TTViewEditor : Editor2
	{
		/// <summary>
		/// Saves the working body part and the working device as .oba files, then puts a
		/// tab-separated table of section measurements, taken every 10 units down from the TDE
		/// landmark, on the clipboard. Nothing else receives the table.
		/// </summary>
		private void OutputStumpAndSocketDiagnostics()
		{
			CPlusPlusTypes.SectionMeasurements measurements;
			double volumeDistal = 0;
			int medialLateralWidthAtI, anteriorPosteriorWidthAtI, circumferenceAtI;
			int i, m;
			// The active model name is captured here and put back at the end, so the caller's
			// active model is the same afterwards even though the save calls below select other
			// models.
			string wasGMName = GM.Active;

			string fileNamePrefix = ((string)MyDataBlob.GetParentValue(ParentDataLevel.All, "LastName", "")) +
				((string)MyDataBlob.GetParentValue(ParentDataLevel.Current, "CustomersJobRef", ""));

			// Slashes, backslashes and colons become dashes so the prefix can form a file name,
			// e.g. last name "Ab" plus job ref "C/1" gives "AbC-1", and the stump file is
			// "AbC-1Stump.oba".
			fileNamePrefix = fileNamePrefix.Replace("/", "-");
			fileNamePrefix = fileNamePrefix.Replace("\\", "-");
			fileNamePrefix = fileNamePrefix.Replace(":", "-");

			socketBuilder.WorkingBodyPartSetActive();
			// The file name has no folder part, so where it lands depends on how SaveFile resolves
			// a bare name.
			socketBuilder.SaveFile(FileOption.os3d, fileNamePrefix + "Stump.oba", SocketBuilderFileVersion.Latest);

			socketBuilder.WorkingDeviceSetActive();
			socketBuilder.SaveFile(FileOption.os3d, fileNamePrefix + "Socket.oba", SocketBuilderFileVersion.Latest);


			// The first row of the table repeats the last name and job ref, tab-separated, and the
			// second row holds the column headings.
			string dataOut = ((string)MyDataBlob.GetParentValue(ParentDataLevel.All, "LastName", "")) + "\t" +
				((string)MyDataBlob.GetParentValue(ParentDataLevel.Current, "CustomersJobRef", "")) + "\n";

			 dataOut += "Z\tML\tAP\tCirc\tVol\n";

			// i stays at the rounded TDE z and m grows by 10, so rows are written at i, i-10, i-20
			// and so on while the height is still above 10. For example TDE z 45.4 gives rows at
			// 45, 35, 25 and 15, and stops before 5. A TDE z of 10 or less writes no rows.
			for (i = Convert.ToInt32(System.Math.Round(GM.LandmarkEnquireXYZ(Landmark.TDE).z)), m = 0; i - m > 10; m += 10)
			{
				measurements = GM.EnquireDimensionsAtZ(i - m);
				// Widths are absolute differences between opposite section extents, medial minus
				// lateral and anterior minus posterior, so their sign does not depend on side,
				// e.g. |-31.6 - 28.2| = 59.8, rounded to 60.
				medialLateralWidthAtI = Convert.ToInt32(System.Math.Round(System.Math.Abs(measurements.sil.msection - measurements.sil.lsection)));
				anteriorPosteriorWidthAtI = Convert.ToInt32(System.Math.Round(System.Math.Abs(measurements.sil.asection - measurements.sil.psection)));
				circumferenceAtI = Convert.ToInt32(System.Math.Round(measurements.circ));
				// Volume below this height comes back through the out parameter and is rounded
				// like the other columns.
				GM.VolumeDistally(i - m, out volumeDistal);
				dataOut += (i - m) + "\t" + medialLateralWidthAtI + "\t" + anteriorPosteriorWidthAtI + "\t" + circumferenceAtI + "\t" + Convert.ToInt32(System.Math.Round(volumeDistal)) + "\n";
			}

			System.Windows.Forms.Clipboard.SetDataObject(dataOut);

			GM.Active = wasGMName;
		}

		/// <summary>
		/// Rebuilds WorkingDevice from a fresh copy of an unadjusted device, so adjustments never
		/// pile up on an already adjusted shape. The resampled source is used for quick previews
		/// while a handle is being dragged, and the full source for final results.
		/// </summary>
		private void SocketRebuild(bool useResampledModel)
		{
			if (useResampledModel)
				socketBuilder.GM.Copy("ResampledUnadjustedDevice", "WorkingDevice");
			else
				socketBuilder.GM.Copy("UnadjustedDevice", "WorkingDevice");

			// Both default values are passed by ref, so the readjust can change
			// data.MPTtoTDEDefault and data.proximalMLDefault. The proximal ML scroll handler
			// saves and restores proximalMLDefault around this call for that reason.
			socketBuilder.SocketReadjust(ref data.MPTtoTDEDefault, ref data.proximalMLDefault);
			socketBuilder.WorkingDeviceSetActive();

			// Only full rebuilds record the adjustment values as good and write diagnostics.
			// Preview rebuilds leave both alone.
			if (!useResampledModel)
			{
				SaveGoodAdjustmentValues();

				if (mnuDebugSaveDiagnostics.Checked)
					OutputStumpAndSocketDiagnostics();
			}
			// The first refresh sends the model to the display and resets the view before the
			// adjustment graphics are rebuilt. The second refresh only redraws, after the
			// longitudinal view has been switched off.
			RefreshWithErrorHandling(true, true);
			SetUpAdjustmentGraphics();
			adjustmentGraphics.DrawVisibleAdjustments();
			LongitudinalViewOn = false;
			RefreshWithErrorHandling(false, false);
		}

		/// <summary>
		/// Temporarily makes the named overlay active to read a patch's radial height, then
		/// reselects the previous overlay. The int cast truncates toward zero, so 4.9 becomes 4 and
		/// -2.7 becomes -2.
		/// </summary>
		private int PatchHeightGetFromOverlay(string overlayName, string patchName)
		{
			double height;
			string wasOVName = GM.OVActive;
			
			GM.OVActive = overlayName;
			height = GM.OVPatchGetRadialHeight(patchName);
			GM.OVActive = wasOVName;
			
			return (int)height;
		}

		/// <summary>
		/// Same switch-and-restore of the active overlay as the getter, but writes the radial
		/// height. The full double is passed, so no truncation happens here.
		/// </summary>
		private void PatchHeightSetInOverlay(string overlayName, string patchName, double patchHeight)
		{
			string wasOVName = GM.OVActive;

			GM.OVActive = overlayName;
			GM.OVPatchSetRadialHeight(patchName, patchHeight);
			GM.OVActive = wasOVName;
		}

		/// <summary>
		/// Reads the edge patch radial height of the named overlay, with the same overlay switching
		/// and truncation toward zero as PatchHeightGetFromOverlay.
		/// </summary>
		private int EdgePatchHeightGetFromOverlay(string overlayName)
		{
			double height;
			string wasOVName = GM.OVActive;

			GM.OVActive = overlayName;
			height = GM.OVEdgePatchRadialHt;
			GM.OVActive = wasOVName;

			return (int)height;
		}

		/// <summary>
		/// Writes the edge patch radial height into the named overlay, then reselects the overlay
		/// that was active before.
		/// </summary>
		private void EdgePatchHeightSetInOverlay(string overlayName, double patchHeight)
		{
			string wasOVName = GM.OVActive;

			GM.OVActive = overlayName;
			GM.OVEdgePatchRadialHt = patchHeight;
			GM.OVActive = wasOVName;
		}

		/// <summary>
		/// Changing the camera resets display state, so visibility of reduction arcs, the boundary
		/// polyline and patches is captured first and reapplied after the camera moves.
		/// </summary>
		private void ChangeViewDirection(MELTAZA.ELNOREN.Direction dir)
		{
			int i;
			bool proximalReductionVisible = false;
			bool distalReductionVisible = false;
			bool mfcBoundaryVisible;

			// All six view menu items are cleared first, so at most one ends up checked. A
			// direction outside the six cases leaves none checked.
			mnuViewPosterior.Checked = false;
			mnuViewAnterior.Checked = false;
			mnuViewMedial.Checked = false;
			mnuViewLateral.Checked = false;
			mnuViewProximal.Checked = false;
			mnuViewDistal.Checked = false;

			switch (dir)
			{
				case MELTAZA.ELNOREN.Direction.Posterior:
					mnuViewPosterior.Checked = true;
					break;
				case MELTAZA.ELNOREN.Direction.Anterior:
					mnuViewAnterior.Checked = true;
					break;
				case MELTAZA.ELNOREN.Direction.Medial:
					mnuViewMedial.Checked = true;
					break;
				case MELTAZA.ELNOREN.Direction.Lateral:
					mnuViewLateral.Checked = true;
					break;
				case MELTAZA.ELNOREN.Direction.Proximal:
					mnuViewProximal.Checked = true;
					break;
				case MELTAZA.ELNOREN.Direction.Distal:
					mnuViewDistal.Checked = true;
					break;
			}

			// The entries at index 1 and 3 of adjustmentNames are treated as the proximal and
			// distal reduction arcs throughout this method.
			if (adjustmentGraphics != null)
			{
				// The reduction arcs are hidden before the move and re-shown afterwards only if they
				// were visible, so their radial vector can be changed while they are off screen.
				if (adjustmentGraphics.GetAdjustmentVisibility(adjustmentNames[1]))
				{
					adjustmentGraphics.SetAdjustmentVisibility(adjustmentNames[1], false);
					proximalReductionVisible = true;
				}
				if (adjustmentGraphics.GetAdjustmentVisibility(adjustmentNames[3]))
				{
					adjustmentGraphics.SetAdjustmentVisibility(adjustmentNames[3], false);
					distalReductionVisible = true;
				}
				adjustmentGraphics.DrawVisibleAdjustments();
			}

			// Polyline and patch visibility is read before the camera moves, because the restore
			// steps after it depend on these saved values.
			mfcBoundaryVisible = deviceShower.GetPolylineVisibility(mfcBoundaryName);

			bool mfVisible = deviceShower.GetPatchVisibility("mf");
			bool poplitealVisible = deviceShower.GetPatchVisibility("popliteal");
			// The arrays are index-matched with the name lists and read back by the restore loops
			// further down, so the lists must not change size in between.
			bool[] anteriorPatchesVisible = new bool[data.patchNamesAnterior.Count];
			bool[] lateralPatchesVisible = new bool[data.patchNamesLateral.Count];

			for (i = 0; i < data.patchNamesAnterior.Count; i++)
				anteriorPatchesVisible[i] = deviceShower.GetPatchVisibility((string)data.patchNamesAnterior[i]);

			for (i = 0; i < data.patchNamesLateral.Count; i++)
				lateralPatchesVisible[i] = deviceShower.GetPatchVisibility((string)data.patchNamesLateral[i]);

			// The renderer camera and the view selector control are both set, so the two stay in
			// agreement.
			deviceShower.CameraOrientation = dir;
			viewSelector1.Mode = dir;


			if (adjustmentGraphics != null)
			{
				Vec3D newOrientation;
				// Radial vectors for the reduction arcs follow the camera; distal and any other
				// direction use the same vector as anterior.
				switch (deviceShower.CameraOrientation)
				{
					case Direction.Posterior:
						newOrientation = new Vec3D(-1.0, 0.0, 0.0);
						break;
					case Direction.Anterior:
						newOrientation = new Vec3D(1.0, 0.0, 0.0);
						break;
					case Direction.Medial:
						newOrientation = new Vec3D(0.0, -1.0, 0.0);
						break;
					case Direction.Lateral:
						newOrientation = new Vec3D(0.0, 1.0, 0.0);
						break;
					case Direction.Distal:
						newOrientation = new Vec3D(1.0, 0.0, 0.0);
						break;
					default:
						newOrientation = new Vec3D(1.0, 0.0, 0.0);
						break;
				}

				// Every adjustment whose name matches one of the two reduction arcs gets the new
				// radial vector and is re-added to the display. The cast throws
				// InvalidCastException if such an entry is not an ArcAdjustment.
				for (i = 0; i < adjustmentGraphics.pAdjustment.Count; i++)
				{
					Adjustment adj = (Adjustment)adjustmentGraphics.pAdjustment[i];

					if (adj.Name == adjustmentNames[1])
					{
						ArcAdjustment arc = (ArcAdjustment)adj;
						arc.VectorRadial = newOrientation;
						arc.AddToDisplay();
					}
					if (adj.Name == adjustmentNames[3])
					{
						ArcAdjustment arc = (ArcAdjustment)adj;
						arc.VectorRadial = newOrientation;
						arc.AddToDisplay();
					}
				}
				// The arcs were all hidden above, so each is shown again only if it was visible
				// before the move.
				if (proximalReductionVisible)
					adjustmentGraphics.SetAdjustmentVisibility(adjustmentNames[1], true);
				if (distalReductionVisible)
					adjustmentGraphics.SetAdjustmentVisibility(adjustmentNames[3], true);
			}

			deviceShower.SetPolylineVisibility(mfcBoundaryName, mfcBoundaryVisible);

			deviceShower.SetPatchVisibility("mf", mfVisible);
			deviceShower.SetPatchVisibility("popliteal", poplitealVisible);

			for (i = 0; i < data.patchNamesAnterior.Count; i++)
				deviceShower.SetPatchVisibility((string)data.patchNamesAnterior[i], anteriorPatchesVisible[i]);

			for (i = 0; i < data.patchNamesLateral.Count; i++)
				deviceShower.SetPatchVisibility((string)data.patchNamesLateral[i], lateralPatchesVisible[i]);

			if (adjustmentGraphics != null)
				adjustmentGraphics.DrawVisibleAdjustments();
			RefreshWithErrorHandling(false, false);

			// The manufacturing view is turned too, but only when a "Blank" model exists. The cast
			// between the two Direction enums converts by numeric value.
			if (GM.Exists("Blank"))
				gmManufacture.CameraOrient((CPlusPlusTypes.Direction)dir);
		}

		/// <summary>
		/// Overload for the other Direction enum. It converts by numeric value and forwards, so the
		/// two enums must list the same values in the same order.
		/// </summary>
		private void ChangeViewDirection(CPlusPlusTypes.Direction dir)
		{
			ChangeViewDirection((MELTAZA.ELNOREN.Direction)dir);
		}

		/// <summary>
		/// Height is the z of the Proximal landmark minus the z of the DistalTip landmark, e.g. 420
		/// - 80 = 340. A negative result means the tip lies above the proximal landmark.
		/// </summary>
		private double GetSocketHeight()
		{
			return GM.LandmarkEnquireXYZ(Landmark.Proximal).z - GM.LandmarkEnquireXYZ(Landmark.DistalTip).z;
		}

		/// <summary>
		/// Refreshes the device display and sorts geometry-engine errors by numeric code. Codes in
		/// the rebuild range, and OpenGL warning or error codes when GL warnings are enabled,
		/// become a translated OBException. The folder-without-blob code shows a warning once and
		/// is then ignored. Any other code is rethrown.
		/// </summary>
		private void RefreshWithErrorHandling(bool sendGMToDisplay, bool resetViewDirection)
		{
			try
			{
				deviceShower.Refresh(sendGMToDisplay, resetViewDirection);
			}
			catch (GeoModellerException e)
			{
				// The exception message must hold a numeric error code. Convert.ToInt32 throws
				// FormatException otherwise.
				int err = Convert.ToInt32(e.Message);
				if ((err >= (int)GMError.NormalsEqualZeroLengthFixed && err <= (int)GMError.RebuildReverse) ||
					(GM.DisplayGLWarnings && err >= (int)GMError.OpenGLWarnings && err <= (int)GMError.OpenGLErrors))
				{
					throw new OBException(GetTranslation(10015),
						GetTranslation(10016) + "\n" + GetTranslation(10017) + "\n" + GetTranslation(10020), e.Message, e);
				}
				else if (err == Convert.ToInt32(GMError.FolderExistsNoBlob))
				{
					// hideAboveTrimlineErrorShown limits this warning to one showing, and later
					// occurrences are silently ignored.
					if (!hideAboveTrimlineErrorShown)
					{
						System.Windows.Forms.MessageBox.Show(GetTranslation(10011), "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						hideAboveTrimlineErrorShown = true;
					}
				}
				else {
					throw e;
				}
			}
		}

		/// <summary>
		/// All anterior and lateral patches start hidden before the base load runs. The socket
		/// builder is marked as initialised only after the view selector side has been set.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			int i;
			for (i = 0; i < data.patchNamesAnterior.Count; i++)
				deviceShower.SetPatchVisibility((string)data.patchNamesAnterior[i], false);
			for (i = 0; i < data.patchNamesLateral.Count; i++)
				deviceShower.SetPatchVisibility((string)data.patchNamesLateral[i], false);

			base.OnLoad(e);
			SetViewSelectorSide();
			socketBuilderInitialised = true;
		}

		/// <summary>
		/// Returns true only once OnLoad has finished.
		/// </summary>
		public override bool ShowBeforeBecomeActive
		{
			get
			{
				if (socketBuilderInitialised)
					return true;
				return false;
			}
		}

		private void SetViewSelectorSide()
		{
			// Only Left and Right change the selector. Any other side leaves its current setting.
			if (data.amputationSide == MELTAZA.ELNOREN.Side.Left)
				viewSelector1.WhichSide = ViewSelectorSide.Left;
			else if (data.amputationSide == MELTAZA.ELNOREN.Side.Right)
				viewSelector1.WhichSide = ViewSelectorSide.Right;
		}

		/// <summary>
		/// Maps each of the six directions to its translated display name. Any other value throws
		/// an OBException with a translated message.
		/// </summary>
		private string GetTranslatedDirectionNameFromDirection(MELTAZA.ELNOREN.Direction direction)
		{
			switch (direction)
			{
				case MELTAZA.ELNOREN.Direction.Anterior:
					return GetTranslation(40002);
				case MELTAZA.ELNOREN.Direction.Posterior:
					return GetTranslation(40001);
				case MELTAZA.ELNOREN.Direction.Medial:
					return GetTranslation(40003);
				case MELTAZA.ELNOREN.Direction.Lateral:
					return GetTranslation(40004);
				case MELTAZA.ELNOREN.Direction.Distal:
					return GetTranslation(40005);
				case MELTAZA.ELNOREN.Direction.Proximal:
					return GetTranslation(40006);
				default:
					throw new OBException(GetTranslation(10013));
			}
		}

		/// <summary>
		/// Stores the blend zone and updates the header on every scroll tick, but previews a
		/// rebuild only at multiples of 3. For example 6, 0 and -3 rebuild, while 4 and -4 do not,
		/// because C# % keeps the sign.
		/// </summary>
		private void handleCondyleBlendZone_TrackBarScroll(object sender, EventArgs e)
		{
			int curValue = ((AdjustmentSelectionHandle)sender).Value;
			socketBuilder.Data.MFCBlendZone = curValue;
			handleCondyleBlendZone.HeaderText = GetTranslation(20100) + ": " + socketBuilder.Data.MFCBlendZone.ToString() + "mm";

			if (curValue % 3 == 0)
			{
				try
				{
					SocketRebuild(true);
				}
				catch
				{
					// The catch takes any exception. It puts back MFCBlendZoneOK, moves the handle
					// to match and runs a full rebuild so the display shows a usable socket again.
					this.Cursor = Cursors.WaitCursor;
					socketBuilder.Data.MFCBlendZone = MFCBlendZoneOK;
					System.Windows.Forms.MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
					((AdjustmentSelectionHandle)sender).Value = socketBuilder.Data.MFCBlendZone;
					handleCondyleBlendZone.HeaderText = GetTranslation(20100) + ": " + socketBuilder.Data.MFCBlendZone.ToString() + "mm";
					SocketRebuild(false);
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Mouse-up always runs a full rebuild, which also records good values and may write
		/// diagnostics. On failure it falls back to MFCBlendZoneOK the same way the scroll handler
		/// does.
		/// </summary>
		private void handleCondyleBlendZone_TrackBarMouseUp(object sender, MouseEventArgs e)
		{
			int curValue = ((AdjustmentSelectionHandle)sender).Value;
			socketBuilder.Data.MFCBlendZone = curValue;
			handleCondyleBlendZone.HeaderText = GetTranslation(20100) + ": " + socketBuilder.Data.MFCBlendZone.ToString() + "mm";

			this.Cursor = Cursors.WaitCursor;
			try
			{
				SocketRebuild(false);
			}
			catch
			{
				socketBuilder.Data.MFCBlendZone = MFCBlendZoneOK;
				System.Windows.Forms.MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
				((AdjustmentSelectionHandle)sender).Value = socketBuilder.Data.MFCBlendZone;
				handleCondyleBlendZone.HeaderText = GetTranslation(20100) + ": " + socketBuilder.Data.MFCBlendZone.ToString() + "mm";
				SocketRebuild(false);
			}
			this.Cursor = Cursors.Default;
		}

		private void handleProximalML_TrackBarScroll(object sender, EventArgs e)
		{
			// A handle value equal to the default is stored as OBNOVALUEINT, meaning no required
			// value, and the header then shows the default.
			if (((AdjustmentSelectionHandle)sender).Value != socketBuilder.Data.proximalMLDefault)
			{
				socketBuilder.Data.proximalMLRequired = ((AdjustmentSelectionHandle)sender).Value;
				handleProximalML.HeaderText = GetTranslation(20200) + ": " + socketBuilder.Data.proximalMLRequired.ToString() + "mm";
			}
			else
			{
				socketBuilder.Data.proximalMLRequired = Constants.OBNOVALUEINT;
				handleProximalML.HeaderText = GetTranslation(20200) + ": " + socketBuilder.Data.proximalMLDefault.ToString() + "mm";
			}

			// Previews run when no required value is set or when its distance from the default is
			// a multiple of 3, e.g. default 100 with value 106 rebuilds, but 104 does not.
			if (socketBuilder.Data.proximalMLRequired == Constants.OBNOVALUEINT ||
				(socketBuilder.Data.proximalMLRequired - socketBuilder.Data.proximalMLDefault) % 3 == 0)
			{
				try
				{
					// keep the default ml value, the rebuild may change it
					int tmp = socketBuilder.Data.proximalMLDefault;

					// refresh the device
					SocketRebuild(true);

					// restore the default ml value
					socketBuilder.Data.proximalMLDefault = tmp;
				}
				catch
				{
					this.Cursor = Cursors.WaitCursor;
					socketBuilder.Data.proximalMLRequired = proximalMLRequiredOK;
					System.Windows.Forms.MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));

					// The saved OK value can itself be OBNOVALUEINT, in which case the handle goes
					// back to the default instead.
					if (socketBuilder.Data.proximalMLRequired == Constants.OBNOVALUEINT)
					{
						((AdjustmentSelectionHandle)sender).Value = socketBuilder.Data.proximalMLDefault;
						handleProximalML.HeaderText = GetTranslation(20200) + ": " + socketBuilder.Data.proximalMLDefault.ToString() + "mm";
					}
					else
					{
						((AdjustmentSelectionHandle)sender).Value = socketBuilder.Data.proximalMLRequired;
						handleProximalML.HeaderText = GetTranslation(20200) + ": " + socketBuilder.Data.proximalMLRequired.ToString() + "mm";
					}
					SocketRebuild(false);
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Full rebuild on release, with the same default-versus-required mapping and the same
		/// fallback to proximalMLRequiredOK as the scroll handler.
		/// </summary>
		private void handleProximalML_TrackBarMouseUp(object sender, MouseEventArgs e)
		{
			if (((AdjustmentSelectionHandle)sender).Value != socketBuilder.Data.proximalMLDefault)
			{
				socketBuilder.Data.proximalMLRequired = ((AdjustmentSelectionHandle)sender).Value;
				handleProximalML.HeaderText = GetTranslation(20200) + ": " + socketBuilder.Data.proximalMLRequired.ToString() + "mm";
			}
			else
			{
				socketBuilder.Data.proximalMLRequired = Constants.OBNOVALUEINT;
				handleProximalML.HeaderText = GetTranslation(20200) + ": " + socketBuilder.Data.proximalMLDefault.ToString() + "mm";
			}
			this.Cursor = Cursors.WaitCursor;
			try
			{
				SocketRebuild(false);
			}
			catch
			{
				socketBuilder.Data.proximalMLRequired = proximalMLRequiredOK;
				System.Windows.Forms.MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));

				if (socketBuilder.Data.proximalMLRequired == Constants.OBNOVALUEINT)
				{
					((AdjustmentSelectionHandle)sender).Value = socketBuilder.Data.proximalMLDefault;
					handleProximalML.HeaderText = GetTranslation(20200) + ": " + socketBuilder.Data.proximalMLDefault.ToString() + "mm";
				}
				else
				{
					((AdjustmentSelectionHandle)sender).Value = socketBuilder.Data.proximalMLRequired;
					handleProximalML.HeaderText = GetTranslation(20200) + ": " + socketBuilder.Data.proximalMLRequired.ToString() + "mm";
				}
				SocketRebuild(false);
			}
			this.Cursor = Cursors.Default;
		}

		private void handleProximalReduction_TrackBarScroll(object sender, EventArgs e)
		{
			int curValue = ((AdjustmentSelectionHandle)sender).Value;
			socketBuilder.Data.proximalReductionPercentageAdjustment = curValue;

			// The header shows default plus adjustment. A negative total is shown as a positive
			// number under the second translated label, e.g. default 5 and adjustment -8 give val
			// -3, shown as 3% under 20301.
			int val = socketBuilder.Data.proximalReductionPercentageDefault + socketBuilder.Data.proximalReductionPercentageAdjustment;

			if (val >= 0)
				handleProximalReduction.HeaderText = GetTranslation(20300) + ": " + val.ToString() + "%";
			else
				handleProximalReduction.HeaderText = GetTranslation(20301) + ": " + (val * -1).ToString() + "%";

			// The multiple-of-3 test uses the raw adjustment, not the total shown in the header.
			if (curValue % 3 == 0)
			{

				try
				{
					SocketRebuild(true);
				}
				catch
				{
					this.Cursor = Cursors.WaitCursor;
					socketBuilder.Data.proximalReductionPercentageAdjustment = proximalReductionPercentageAdjustmentOK;
					System.Windows.Forms.MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
					((AdjustmentSelectionHandle)sender).Value = socketBuilder.Data.proximalReductionPercentageAdjustment;
					val = socketBuilder.Data.proximalReductionPercentageDefault + socketBuilder.Data.proximalReductionPercentageAdjustment;

					if (val >= 0)
						handleProximalReduction.HeaderText = GetTranslation(20300) + ": " + val.ToString() + "%";
					else
						handleProximalReduction.HeaderText = GetTranslation(20301) + ": " + (val * -1).ToString() + "%";

					SocketRebuild(false);
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Full rebuild on release. A failure puts back proximalReductionPercentageAdjustmentOK and
		/// recomputes the header from it.
		/// </summary>
		private void handleProximalReduction_TrackBarMouseUp(object sender, MouseEventArgs e)
		{
			int curValue = ((AdjustmentSelectionHandle)sender).Value;
			socketBuilder.Data.proximalReductionPercentageAdjustment = curValue;

			int val = socketBuilder.Data.proximalReductionPercentageDefault + socketBuilder.Data.proximalReductionPercentageAdjustment;

			if (val >= 0)
				handleProximalReduction.HeaderText = GetTranslation(20300) + ": " + val.ToString() + "%";
			else
				handleProximalReduction.HeaderText = GetTranslation(20301) + ": " + (val * -1).ToString() + "%";

			this.Cursor = Cursors.WaitCursor;
			try
			{
				SocketRebuild(false);
			}
			catch
			{
				socketBuilder.Data.proximalReductionPercentageAdjustment = proximalReductionPercentageAdjustmentOK;
				System.Windows.Forms.MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
				((AdjustmentSelectionHandle)sender).Value = socketBuilder.Data.proximalReductionPercentageAdjustment;

				val = socketBuilder.Data.proximalReductionPercentageDefault + socketBuilder.Data.proximalReductionPercentageAdjustment;

				if (val >= 0)
					handleProximalReduction.HeaderText = GetTranslation(20300) + ": " + val.ToString() + "%";
				else
					handleProximalReduction.HeaderText = GetTranslation(20301) + ": " + (val * -1).ToString() + "%";

				SocketRebuild(false);
			}
			this.Cursor = Cursors.Default;
		}

		private void handleSocketLength_TrackBarScroll(object sender, EventArgs e)
		{
			int curValue = ((AdjustmentSelectionHandle)sender).Value;
			socketBuilder.Data.distalLengthStretchAdjustment = curValue;

			// The shower's z-height readout is switched off during the rebuild and then set to the
			// new socket height, followed by a redraw.
			if (curValue % 3 == 0)
			{
				deviceShower.DisplayZHeightAdjustment = Constants.OBNOVALUEDOUBLE; //Turn off the shower's autozheight display

				try
				{
					SocketRebuild(true);
				}
				catch
				{
					this.Cursor = Cursors.WaitCursor;
					socketBuilder.Data.distalLengthStretchAdjustment = distalLengthStretchAdjustmentOK;
					System.Windows.Forms.MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
					((AdjustmentSelectionHandle)sender).Value = socketBuilder.Data.distalLengthStretchAdjustment;
					SocketRebuild(false);
					this.Cursor = Cursors.Default;
				}

				deviceShower.DisplayZHeightAdjustment = GetSocketHeight(); //Show the socket height in the shower

				RefreshWithErrorHandling(false, false);

			}

			// The header is updated on every tick, preview or not. It adds the stretch to
			// data.MPTtoTDEDefault, which the rebuild may have changed by ref, e.g. 310 + 6 =
			// 316mm.
			handleSocketLength.HeaderText = GetTranslation(20400) + ": " + (data.MPTtoTDEDefault + socketBuilder.Data.distalLengthStretchAdjustment).ToString() + "mm";
		}

		/// <summary>
		/// Release version of the length handler. It rebuilds in full, falls back to
		/// distalLengthStretchAdjustmentOK on failure, and always turns the z-height readout off
		/// and back on around the rebuild.
		/// </summary>
		private void handleSocketLength_TrackBarMouseUp(object sender, MouseEventArgs e)
		{
			int curValue = ((AdjustmentSelectionHandle)sender).Value;
			socketBuilder.Data.distalLengthStretchAdjustment = curValue;

			this.Cursor = Cursors.WaitCursor;
			deviceShower.DisplayZHeightAdjustment = Constants.OBNOVALUEDOUBLE; //Turn off the shower's autozheight display

			try
			{
				SocketRebuild(false);
			}
			catch
			{
				socketBuilder.Data.distalLengthStretchAdjustment = distalLengthStretchAdjustmentOK;
				System.Windows.Forms.MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
				((AdjustmentSelectionHandle)sender).Value = socketBuilder.Data.distalLengthStretchAdjustment;
				SocketRebuild(false);
			}

			deviceShower.DisplayZHeightAdjustment = GetSocketHeight(); //Show the socket height in the shower

			RefreshWithErrorHandling(false, false);

			this.Cursor = Cursors.Default;
			handleSocketLength.HeaderText = GetTranslation(20400) + ": " + (data.MPTtoTDEDefault + socketBuilder.Data.distalLengthStretchAdjustment).ToString() + "mm";
		}

		private void handleDistalReduction_TrackBarScroll(object sender, EventArgs e)
		{
			int curValue = ((AdjustmentSelectionHandle)sender).Value;
			socketBuilder.Data.distalReductionPercentageAdjustment = curValue;

			// Same header scheme as the proximal reduction: a negative total is shown as a
			// positive value under label 20501.
			int val = socketBuilder.Data.distalReductionPercentageDefault + socketBuilder.Data.distalReductionPercentageAdjustment;

			if (val >= 0)
				handleDistalReduction.HeaderText = GetTranslation(20500) + ": " + val.ToString() + "%";
			else
				handleDistalReduction.HeaderText = GetTranslation(20501) + ": " + (val * -1).ToString() + "%";

			if (curValue % 3 == 0)
			{
				try
				{
					SocketRebuild(true);
				}
				catch
				{
					this.Cursor = Cursors.WaitCursor;
					socketBuilder.Data.distalReductionPercentageAdjustment = distalReductionPercentageAdjustmentOK;
					System.Windows.Forms.MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
					((AdjustmentSelectionHandle)sender).Value = socketBuilder.Data.distalReductionPercentageAdjustment;

					val = socketBuilder.Data.distalReductionPercentageDefault + socketBuilder.Data.distalReductionPercentageAdjustment;

					if (val >= 0)
						handleDistalReduction.HeaderText = GetTranslation(20500) + ": " + val.ToString() + "%";
					else
						handleDistalReduction.HeaderText = GetTranslation(20501) + ": " + (val * -1).ToString() + "%";

					SocketRebuild(false);
					this.Cursor = Cursors.Default;
				}
			}
		}

		/// <summary>
		/// Full rebuild on release. A failure puts back distalReductionPercentageAdjustmentOK and
		/// recomputes the header from it.
		/// </summary>
		private void handleDistalReduction_TrackBarMouseUp(object sender, MouseEventArgs e)
		{
			int curValue = ((AdjustmentSelectionHandle)sender).Value;
			socketBuilder.Data.distalReductionPercentageAdjustment = curValue;

			int val = socketBuilder.Data.distalReductionPercentageDefault + socketBuilder.Data.distalReductionPercentageAdjustment;

			if (val >= 0)
				handleDistalReduction.HeaderText = GetTranslation(20500) + ": " + val.ToString() + "%";
			else
				handleDistalReduction.HeaderText = GetTranslation(20501) + ": " + (val * -1).ToString() + "%";

			this.Cursor = Cursors.WaitCursor;
			try
			{
				SocketRebuild(false);
			}
			catch
			{
				socketBuilder.Data.distalReductionPercentageAdjustment = distalReductionPercentageAdjustmentOK;
				System.Windows.Forms.MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
				((AdjustmentSelectionHandle)sender).Value = socketBuilder.Data.distalReductionPercentageAdjustment;

				val = socketBuilder.Data.distalReductionPercentageDefault + socketBuilder.Data.distalReductionPercentageAdjustment;

				if (val >= 0)
					handleDistalReduction.HeaderText = GetTranslation(20500) + ": " + val.ToString() + "%";
				else
					handleDistalReduction.HeaderText = GetTranslation(20501) + ": " + (val * -1).ToString() + "%";

				SocketRebuild(false);
			}
			this.Cursor = Cursors.Default;
		}

		private void handleLinerDistalPlate_TrackBarAngleMouseDown(object sender, MouseEventArgs e)
		{
			// With an inner liner, pressing the angle handle turns the camera to anterior unless
			// it already looks from the front or the back.
			if (data.usingInnerLiner && deviceShower.CameraOrientation != Direction.Anterior &&
				deviceShower.CameraOrientation != Direction.Posterior)
			{
				ChangeViewDirection(MELTAZA.ELNOREN.Direction.Anterior);
			}
		}

		private void handleLinerDistalPlate_TrackBarAngleScroll(object sender, EventArgs e)
		{
			// Angle changes are ignored entirely unless an inner liner is in use.
			if (data.usingInnerLiner)
			{
				int curValue = ((MELTAZA.ELNOREN.Forms.Controls.DistalPlateSelectionHandle)sender).Angle;
				socketBuilder.Data.linerDistalPlateAngle = curValue;

				// Previews every third degree, with the same fallback to linerDistalPlateAngleOK
				// and full rebuild as the other scroll handlers.
				if (curValue % 3 == 0)
				{
					try
					{
						SocketRebuild(true);
					}
					catch
					{
						this.Cursor = Cursors.WaitCursor;
						socketBuilder.Data.linerDistalPlateAngle = linerDistalPlateAngleOK;
						System.Windows.Forms.MessageBox.Show(GetTranslation(10009) + " " + GetTranslation(10014));
						((MELTAZA.ELNOREN.Forms.Controls.DistalPlateSelectionHandle)sender).Angle = socketBuilder.Data.linerDistalPlateAngle;
						SocketRebuild(false);
						this.Cursor = Cursors.Default;
					}
				}
			}
		}
	}
}
