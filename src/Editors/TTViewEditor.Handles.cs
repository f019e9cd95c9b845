/*
 * Builds and refreshes the editor's adjustment handles and the matching 3D adjustment graphics.
 * SetUpAdjustmentHandles creates the handle layout on its first call. On later calls it hides,
 * collapses and empties the layout. It then fills each handle from data and socketBuilder.Data,
 * and adds the optional MFC, edge-patch and liner-plate handles. LoadPatchHandles appends the
 * anterior and lateral patch handles. The method then sizes and arranges the layout and calls
 * SetUpAdjustmentGraphics. That method pairs graphics with handles through the shared
 * adjustmentNames strings, reusing graphics kept in adjustmentGraphics and creating any that are
 * missing. The expand and collapse events switch the device shower's tracking bits on and off and
 * recolour the handle headers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Tools;
using MELTAZA.ELNOREN.Data;
using CPlusPlusTypes = MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
using MELTAZA.CI;

namespace MELTAZA.ELNOREN.Editors
{
	public partial class TTViewEditor : Editor2
	{
		#region Declarations

		/// <summary>
		/// Call order matters here. adjustmentNames is only assigned in the first-call branch, and
		/// SetUpAdjustmentGraphics reads it at the end, so the graphics step must stay after that
		/// branch. The layout is never null past the first if, so the null checks in
		/// LoadPatchHandles and SetAdjustmentHandleBounds always pass when reached from here.
		/// </summary>
		private void SetUpAdjustmentHandles()
		{
			// Set up layout to display handles
			if (handleLayout==null)
			{
				handleLayout=new SelectionHandleLayout();
				// Each handle's AdjustmentName is taken from this array by index (0 ML, 1 proximal
				// reduction, 2 socket length, 3 distal reduction). SetUpAdjustmentGraphics matches
				// graphics by the same indexes, so reordering or renaming entries must keep both
				// sides in step.
				adjustmentNames=new string[]{"proximalMLAdjustment","proximalReductionAdjustment","socketLengthAdjustment","distalReductionAdjustment"};
				mfcBoundaryName="mfcBoundary";
			}
			else
			{
				// The measure toolbar keeps the layout's visibility from before it is hidden here.
				// The last line of this method reads it back, so a shown layout is shown again
				// once rebuilt.
				measureToolBar1.MeasureSelected=handleLayout.Visible;
				// The layout is hidden before it is emptied, so the handles are not shown while it
				// is being rebuilt.
				handleLayout.Visible=false;
				handleLayout.CollapseAll();
				handleLayout.RemoveAll();
			}

			if (data.usingMedialFemoralCondylePatch)
			{
				// The blend zone handle spans from 18 below the stored value up to the stored
				// value, and it starts at the top of that range. For example, an MFCBlendZone of
				// 30 gives a range of 12 to 30 with the value at 30.
				handleCondyleBlendZone.HeaderText=GetTranslation(20100)+": "+data.MFCBlendZone+"mm";
				handleCondyleBlendZone.Maximum=data.MFCBlendZone;
				handleCondyleBlendZone.Minimum=data.MFCBlendZone-18;
				handleCondyleBlendZone.Value=data.MFCBlendZone;
				handleCondyleBlendZone.ContouredLabelText=GetTranslation(20101);
				handleCondyleBlendZone.SoftLabelText=GetTranslation(20102);
				handleCondyleBlendZone.ResetLabelText=GetTranslation(20001)+":";
				handleCondyleBlendZone.ResetButtonText=data.MFCBlendZone.ToString()+"mm";
				handleCondyleBlendZone.BestViewLabelText=GetTranslation(20002)+":";
				handleCondyleBlendZone.BestViewButtonText=GetTranslatedDirectionNameFromDirection(handleCondyleBlendZone.BestViewDirection);
				handleCondyleBlendZone.AdjustmentName=mfcBoundaryName;
				handleLayout.Add(handleCondyleBlendZone);
			}

			// Proximal ML
			handleProximalML.Maximum=socketBuilder.Data.proximalMLDefault+15;
			// The range is the default plus or minus 15. For example, a default of 100 gives 85 to
			// 115.
			handleProximalML.Minimum=socketBuilder.Data.proximalMLDefault-15;
			// A required ML other than the no-value sentinel takes priority over the default. That
			// value is first passed to CheckAndUpdateLimits and then assigned to Value. The else
			// branch assigns the default, which is the centre of the range set above.
			if (socketBuilder.Data.proximalMLRequired!=Constants.OBNOVALUEINT)
			{
				handleProximalML.HeaderText=GetTranslation(20200)+": "+socketBuilder.Data.proximalMLRequired+"mm";
				handleProximalML.CheckAndUpdateLimits(socketBuilder.Data.proximalMLRequired);
				handleProximalML.Value=socketBuilder.Data.proximalMLRequired;
			}
			else
			{
				handleProximalML.HeaderText=GetTranslation(20200)+": "+socketBuilder.Data.proximalMLDefault+"mm";
				handleProximalML.Value=socketBuilder.Data.proximalMLDefault;
			}
			handleProximalML.ResetLabelText=GetTranslation(20001)+":";
			handleProximalML.ResetButtonText=socketBuilder.Data.proximalMLDefault.ToString()+"mm";
			handleProximalML.BestViewLabelText=GetTranslation(20002)+":";
			handleProximalML.BestViewButtonText=GetTranslatedDirectionNameFromDirection(handleProximalML.BestViewDirection);
			handleProximalML.AdjustmentName=adjustmentNames[0];
			handleLayout.Add(handleProximalML);

			// Proximal reduction
			handleProximalReduction.CheckAndUpdateLimits(data.proximalReductionPercentageAdjustment);
			// The handle's Value holds only the adjustment. The header shows the total, which is
			// the default plus the adjustment. For example, a default of 5 and an adjustment of -2
			// give a header of "3%" and a Value of -2.
			handleProximalReduction.Value=data.proximalReductionPercentageAdjustment;
			handleProximalReduction.HeaderText=GetTranslation(20300)+": "+(socketBuilder.Data.proximalReductionPercentageDefault+socketBuilder.Data.proximalReductionPercentageAdjustment).ToString()+"%";
			handleProximalReduction.ResetLabelText=GetTranslation(20001)+":";
			handleProximalReduction.ResetButtonText=socketBuilder.Data.proximalReductionPercentageDefault.ToString()+"%";
			handleProximalReduction.BestViewLabelText=GetTranslation(20002)+":";
			handleProximalReduction.BestViewButtonText=GetTranslatedDirectionNameFromDirection(handleProximalReduction.BestViewDirection);
			handleProximalReduction.AdjustmentName=adjustmentNames[1];
			handleLayout.Add(handleProximalReduction);

			// Socket length
			handleSocketLength.CheckAndUpdateLimits(data.distalLengthStretchAdjustment);
			handleSocketLength.Value=data.distalLengthStretchAdjustment;
			// The header shows the computed socket height and not the stretch adjustment held in
			// Value. Math.Round uses round-half-to-even by default, so a height of 152.5 shows as
			// 152mm.
			handleSocketLength.HeaderText=GetTranslation(20400)+": "+Math.Round(GetSocketHeight())+"mm";
			handleSocketLength.ResetLabelText=GetTranslation(20001)+":";
			handleSocketLength.ResetButtonText=data.MPTtoTDEDefault.ToString()+"mm";
			handleSocketLength.BestViewLabelText=GetTranslation(20002)+":";
			handleSocketLength.BestViewButtonText=GetTranslatedDirectionNameFromDirection(handleSocketLength.BestViewDirection);
			handleSocketLength.AdjustmentName=adjustmentNames[2];
			handleLayout.Add(handleSocketLength);

			// Distal reduction
			handleDistalReduction.CheckAndUpdateLimits(data.distalReductionPercentageAdjustment);
			handleDistalReduction.Value=data.distalReductionPercentageAdjustment;
			handleDistalReduction.HeaderText=GetTranslation(20500)+": "+(socketBuilder.Data.distalReductionPercentageDefault+socketBuilder.Data.distalReductionPercentageAdjustment).ToString()+"%";
			handleDistalReduction.ResetLabelText=GetTranslation(20001)+":";
			handleDistalReduction.ResetButtonText=socketBuilder.Data.distalReductionPercentageDefault.ToString()+"%";
			handleDistalReduction.BestViewLabelText=GetTranslation(20002)+":";
			handleDistalReduction.BestViewButtonText=GetTranslatedDirectionNameFromDirection(handleDistalReduction.BestViewDirection);
			handleDistalReduction.AdjustmentName=adjustmentNames[3];
			handleLayout.Add(handleDistalReduction);

			// Medial flare patch
			int edgePatchHeightDefault=0;
			string activeOverlay;
			if (data.usingMedialFlarePatch)
			{
				// Edge-patch queries act on GM's active overlay. The current overlay is saved,
				// switched to the coronal archive for the check, and restored after the block.
				activeOverlay=GM.OVActive;
				GM.OVActive="ArchivedCoronal";
				if (GM.OVEdgePatchExists())
				{
					// The height is read from the named overlay three times: once for the limit
					// check, once for the value and once for the header.
					handleMedialFlarePatch.CheckAndUpdateLimits(EdgePatchHeightGetFromOverlay("ArchivedCoronal"));
					handleMedialFlarePatch.Value=EdgePatchHeightGetFromOverlay("ArchivedCoronal");
					handleMedialFlarePatch.HeaderText=GetTranslation(20600)+": "+EdgePatchHeightGetFromOverlay("ArchivedCoronal")+"mm";
					handleMedialFlarePatch.ResetLabelText=GetTranslation(20001)+":";
					// When the BuildSockets machine setting is false, the reset value is a fixed 5
					// and GM is not asked for it.
					if (GetMachineSettingBoolean("BuildSockets",true))
						GM.EnquirePatchHeightDefault("mf",ref edgePatchHeightDefault);
					else
						edgePatchHeightDefault=5;
					handleMedialFlarePatch.ResetValue=edgePatchHeightDefault;
					handleMedialFlarePatch.BestViewLabelText=GetTranslation(20002)+":";
					handleMedialFlarePatch.BestViewButtonText=GetTranslatedDirectionNameFromDirection(handleMedialFlarePatch.BestViewDirection);
					handleMedialFlarePatch.PatchName="mf";
					handleLayout.Add(handleMedialFlarePatch);
				}
				GM.OVActive=activeOverlay;
			}

			// Popliteal patch
			if (data.usingPoplitealPatch)
			{
				activeOverlay=GM.OVActive;
				// This is the same save-switch-restore pattern, here using the sagittal archive
				// for the popliteal patch.
				GM.OVActive="ArchivedSagittal";
				if (GM.OVEdgePatchExists())
				{
					handlePoplitealPatch.CheckAndUpdateLimits(EdgePatchHeightGetFromOverlay("ArchivedSagittal"));
					handlePoplitealPatch.Value=EdgePatchHeightGetFromOverlay("ArchivedSagittal");
					handlePoplitealPatch.HeaderText=GetTranslation(20700)+": "+EdgePatchHeightGetFromOverlay("ArchivedSagittal")+"mm";
					handlePoplitealPatch.ResetLabelText=GetTranslation(20001)+":";
					if (GetMachineSettingBoolean("BuildSockets",true))
						GM.EnquirePatchHeightDefault("popliteal",ref edgePatchHeightDefault);
					else
						edgePatchHeightDefault=5;
					handlePoplitealPatch.ResetValue=edgePatchHeightDefault;
					handlePoplitealPatch.BestViewLabelText=GetTranslation(20002)+":";
					handlePoplitealPatch.BestViewButtonText=GetTranslatedDirectionNameFromDirection(handlePoplitealPatch.BestViewDirection);
					handlePoplitealPatch.PatchName="popliteal";
					handleLayout.Add(handlePoplitealPatch);
				}
				GM.OVActive=activeOverlay;
			}

			// Limb liner distal plate angle
			if (data.linerDistalType=="FIXEDPLATEWITHCONE")
			{
				// Angle
				if (data.linerDistalPlateAngle>handleLinerDistalPlate.AngleMaximum)
					handleLinerDistalPlate.AngleMaximum=data.linerDistalPlateAngle;
				// Each limit is widened to include the stored value before the value is assigned.
				// For example, an AngleMaximum of 10 and a stored angle of 12 raise the maximum to
				// 12. Limits are only ever widened, never narrowed.
				if (data.linerDistalPlateAngle<handleLinerDistalPlate.AngleMinimum)
					handleLinerDistalPlate.AngleMinimum=data.linerDistalPlateAngle;
				handleLinerDistalPlate.Angle=data.linerDistalPlateAngle;
				// X
				if (data.linerDistalPlateOffsetX>handleLinerDistalPlate.OffsetXMaximum)
					handleLinerDistalPlate.OffsetXMaximum=data.linerDistalPlateOffsetX;
				if (data.linerDistalPlateOffsetX<handleLinerDistalPlate.OffsetXMinimum)
					handleLinerDistalPlate.OffsetXMinimum=data.linerDistalPlateOffsetX;
				handleLinerDistalPlate.OffsetX=data.linerDistalPlateOffsetX;
				// Y
				if (data.linerDistalPlateOffsetY>handleLinerDistalPlate.OffsetYMaximum)
					handleLinerDistalPlate.OffsetYMaximum=data.linerDistalPlateOffsetY;
				if (data.linerDistalPlateOffsetY<handleLinerDistalPlate.OffsetYMinimum)
					handleLinerDistalPlate.OffsetYMinimum=data.linerDistalPlateOffsetY;
				handleLinerDistalPlate.OffsetY=data.linerDistalPlateOffsetY;
				// Headers etc
				handleLinerDistalPlate.HeaderText=GetTranslation(20800);
				handleLinerDistalPlate.AngleLabelText=GetTranslation(20801);
				// Add handle
				handleLayout.Add(handleLinerDistalPlate);
			}

			// Anterior and lateral patches
			LoadPatchHandles();

			// Bounds are set before Arrange so that the arrangement uses the current view size and
			// disallowed area.
			SetAdjustmentHandleBounds();
			handleLayout.Arrange();
			SetUpAdjustmentGraphics();

			// This reads back the state saved at the top of the method. On the first call it is
			// whatever the toolbar already holds.
			handleLayout.Visible=measureToolBar1.MeasureSelected;
		}	
		/// <summary>
		/// Adds up to five anterior and five lateral patch handles. Each nested level runs only
		/// when the list has at least that many names, and names beyond the fifth get no handle.
		/// Anterior heights are read from the coronal archive and lateral heights from the sagittal
		/// archive. heightDefault is shared by ref across every patch, so a patch whose enquiry
		/// leaves it unchanged gets the previous patch's default as its reset value.
		/// </summary>
		private void LoadPatchHandles()
		{
			int height,heightDefault=0;

			if (handleLayout!=null)
			{
				// Anterior patches
				anteriorPatchesCount=data.patchNamesAnterior.Count;
				if (anteriorPatchesCount>=1)
				{
					// 1st
					handleAnteriorPatch0.PatchName=data.patchNamesAnterior[0].ToString();
					// The list elements are converted with ToString, so any element type works as
					// a patch name.
					height=PatchHeightGetFromOverlay("ArchivedCoronal",data.patchNamesAnterior[0].ToString());
					GM.EnquirePatchHeightDefault(data.patchNamesAnterior[0].ToString(),ref heightDefault);
					handleAnteriorPatch0.CheckAndUpdateLimits(height);
					handleAnteriorPatch0.Value=height;
					handleAnteriorPatch0.ResetLabelText=GetTranslation(20001)+":";
					handleAnteriorPatch0.ResetValue=heightDefault;
					// The header numbers patches from 1, in list order.
					handleAnteriorPatch0.HeaderText=GetTranslation(30002)+" 1: "+height+"mm";
					handleLayout.Add(handleAnteriorPatch0);
					// 2nd
					if (anteriorPatchesCount>=2)
					{
						handleAnteriorPatch1.PatchName=data.patchNamesAnterior[1].ToString();
						height=PatchHeightGetFromOverlay("ArchivedCoronal",data.patchNamesAnterior[1].ToString());
						GM.EnquirePatchHeightDefault(data.patchNamesAnterior[1].ToString(),ref heightDefault);
						handleAnteriorPatch1.CheckAndUpdateLimits(height);
						handleAnteriorPatch1.Value=height;
						handleAnteriorPatch1.ResetLabelText=GetTranslation(20001)+":";
						handleAnteriorPatch1.ResetValue=heightDefault;
						handleAnteriorPatch1.HeaderText=GetTranslation(30002)+" 2: "+height+"mm";
						handleLayout.Add(handleAnteriorPatch1);
						// 3rd
						if (anteriorPatchesCount>=3)
						{
							handleAnteriorPatch2.PatchName=data.patchNamesAnterior[2].ToString();
							height=PatchHeightGetFromOverlay("ArchivedCoronal",data.patchNamesAnterior[2].ToString());
							GM.EnquirePatchHeightDefault(data.patchNamesAnterior[2].ToString(),ref heightDefault);
							handleAnteriorPatch2.CheckAndUpdateLimits(height);
							handleAnteriorPatch2.Value=height;
							handleAnteriorPatch2.ResetLabelText=GetTranslation(20001)+":";
							handleAnteriorPatch2.ResetValue=heightDefault;
							handleAnteriorPatch2.HeaderText=GetTranslation(30002)+" 3: "+height+"mm";
							handleLayout.Add(handleAnteriorPatch2);
							// 4th
							if (anteriorPatchesCount>=4)
							{
								handleAnteriorPatch3.PatchName=data.patchNamesAnterior[3].ToString();
								height=PatchHeightGetFromOverlay("ArchivedCoronal",data.patchNamesAnterior[3].ToString());
								GM.EnquirePatchHeightDefault(data.patchNamesAnterior[3].ToString(),ref heightDefault);
								handleAnteriorPatch3.CheckAndUpdateLimits(height);
								handleAnteriorPatch3.Value=height;
								handleAnteriorPatch3.ResetLabelText=GetTranslation(20001)+":";
								handleAnteriorPatch3.ResetValue=heightDefault;
								handleAnteriorPatch3.HeaderText=GetTranslation(30002)+" 4: "+height+"mm";
								handleLayout.Add(handleAnteriorPatch3);
								// 5th
								if (anteriorPatchesCount>=5)
								{
									handleAnteriorPatch4.PatchName=data.patchNamesAnterior[4].ToString();
									height=PatchHeightGetFromOverlay("ArchivedCoronal",data.patchNamesAnterior[4].ToString());
									GM.EnquirePatchHeightDefault(data.patchNamesAnterior[4].ToString(),ref heightDefault);
									handleAnteriorPatch4.CheckAndUpdateLimits(height);
									handleAnteriorPatch4.Value=height;
									handleAnteriorPatch4.ResetLabelText=GetTranslation(20001)+":";
									handleAnteriorPatch4.ResetValue=heightDefault;
									handleAnteriorPatch4.HeaderText=GetTranslation(30002)+" 5: "+height+"mm";
									handleLayout.Add(handleAnteriorPatch4);
								}
							}
						}							
					}
				}
				// Lateral patches
				lateralPatchesCount=data.patchNamesLateral.Count;
				// The lateral count is stored the same way as the anterior count, again as the
				// full count.
				if (lateralPatchesCount>=1)
				{
					// 1st
					handleLateralPatch0.PatchName=data.patchNamesLateral[0].ToString();
					height=PatchHeightGetFromOverlay("ArchivedSagittal",data.patchNamesLateral[0].ToString());
					GM.EnquirePatchHeightDefault(data.patchNamesLateral[0].ToString(),ref heightDefault);
					handleLateralPatch0.CheckAndUpdateLimits(height);
					handleLateralPatch0.Value=height;
					handleLateralPatch0.ResetLabelText=GetTranslation(20001)+":";
					handleLateralPatch0.ResetValue=heightDefault;
					handleLateralPatch0.HeaderText=GetTranslation(30003)+" 1: "+height+"mm";
					handleLayout.Add(handleLateralPatch0);
					// 2nd
					if (lateralPatchesCount>=2)
					{
						handleLateralPatch1.PatchName=data.patchNamesLateral[1].ToString();
						height=PatchHeightGetFromOverlay("ArchivedSagittal",data.patchNamesLateral[1].ToString());
						GM.EnquirePatchHeightDefault(data.patchNamesLateral[1].ToString(),ref heightDefault);
						handleLateralPatch1.CheckAndUpdateLimits(height);
						handleLateralPatch1.Value=height;
						handleLateralPatch1.ResetLabelText=GetTranslation(20001)+":";
						handleLateralPatch1.ResetValue=heightDefault;
						handleLateralPatch1.HeaderText=GetTranslation(30003)+" 2: "+height+"mm";
						handleLayout.Add(handleLateralPatch1);
						// 3rd
						if (lateralPatchesCount>=3)
						{
							handleLateralPatch2.PatchName=data.patchNamesLateral[2].ToString();
							height=PatchHeightGetFromOverlay("ArchivedSagittal",data.patchNamesLateral[2].ToString());
							GM.EnquirePatchHeightDefault(data.patchNamesLateral[2].ToString(),ref heightDefault);
							handleLateralPatch2.CheckAndUpdateLimits(height);
							handleLateralPatch2.Value=height;
							handleLateralPatch2.ResetLabelText=GetTranslation(20001)+":";
							handleLateralPatch2.ResetValue=heightDefault;
							handleLateralPatch2.HeaderText=GetTranslation(30003)+" 3: "+height+"mm";
							handleLayout.Add(handleLateralPatch2);
							// 4th
							if (lateralPatchesCount>=4)
							{
								handleLateralPatch3.PatchName=data.patchNamesLateral[3].ToString();
								height=PatchHeightGetFromOverlay("ArchivedSagittal",data.patchNamesLateral[3].ToString());
								GM.EnquirePatchHeightDefault(data.patchNamesLateral[3].ToString(),ref heightDefault);
								handleLateralPatch3.CheckAndUpdateLimits(height);
								handleLateralPatch3.Value=height;
								handleLateralPatch3.ResetLabelText=GetTranslation(20001)+":";
								handleLateralPatch3.ResetValue=heightDefault;
								handleLateralPatch3.HeaderText=GetTranslation(30003)+" 4: "+height+"mm";
								handleLayout.Add(handleLateralPatch3);
								// 5th
								if (lateralPatchesCount>=5)
								{
									handleLateralPatch4.PatchName=data.patchNamesLateral[4].ToString();
									height=PatchHeightGetFromOverlay("ArchivedSagittal",data.patchNamesLateral[4].ToString());
									GM.EnquirePatchHeightDefault(data.patchNamesLateral[4].ToString(),ref heightDefault);
									handleLateralPatch4.CheckAndUpdateLimits(height);
									handleLateralPatch4.Value=height;
									handleLateralPatch4.ResetLabelText=GetTranslation(20001)+":";
									handleLateralPatch4.ResetValue=heightDefault;
									handleLateralPatch4.HeaderText=GetTranslation(30003)+" 5: "+height+"mm";
									handleLayout.Add(handleLateralPatch4);
								}
							}
						}							
					}
				}
			}
		}

		/// <summary>
		/// Creates or updates the four named adjustment graphics. Proximal ML is a distance between
		/// the silhouette's l and m points at the proximal ML level. Socket length runs from TFJ
		/// down, or up, to the MPTip height, keeping TFJ's x and y. The two reduction arcs sit at
		/// one quarter and three quarters of the model's z extent.
		/// </summary>
		private void SetUpAdjustmentGraphics()
		{
			// Sort out graphic collection
			if (adjustmentGraphics==null)
			{
				// The collection is kept across rebuilds, so existing graphics are updated instead
				// of being added again.
				adjustmentGraphics=new AdjustmentCollection();
			}

			// Declare points and vectors
			CPlusPlusTypes.SectionMeasurements	dimsAtZ=GM.EnquireDimensionsAtZ(data.proximalMLLevel);
			CPlusPlusTypes.Vec3D sp0=new CPlusPlusTypes.Vec3D(0.0,dimsAtZ.sil.l,data.proximalMLLevel);
			CPlusPlusTypes.Vec3D sp1=new CPlusPlusTypes.Vec3D(0.0,dimsAtZ.sil.m,data.proximalMLLevel);
			CPlusPlusTypes.Vec3D modelBoundsMax=new CPlusPlusTypes.Vec3D();
			CPlusPlusTypes.Vec3D modelBoundsMin=new CPlusPlusTypes.Vec3D();
			// The two bound vectors are filled in by the call.
			GM.EnquireModelBounds(modelBoundsMin,modelBoundsMax,false);
			// For example, bounds z from 0 to 400 give z1 = 100 for the distal arc and z2 = 300
			// for the proximal arc.
			double z1=modelBoundsMin.z+(modelBoundsMax.z-modelBoundsMin.z)/4.0;
			double z2=modelBoundsMin.z+3*(modelBoundsMax.z-modelBoundsMin.z)/4.0;
			dimsAtZ=GM.EnquireDimensionsAtZ(z2);
			CPlusPlusTypes.Vec3D proximalReductionArcCentre=new CPlusPlusTypes.Vec3D(0,0,z2);
			CPlusPlusTypes.Vec3D proximalReductionArcNormal=new CPlusPlusTypes.Vec3D(0,0,1);			
			CPlusPlusTypes.Vec3D proximalReductionArcRadial;
			// The arc's radial direction follows the camera orientation. Any orientation not
			// listed falls back to the same vector as Anterior.
			switch(deviceShower.CameraOrientation)
			{
				case Direction.Posterior:
					proximalReductionArcRadial=new CPlusPlusTypes.Vec3D(-1,0,0);
					break;
				case Direction.Anterior:
					proximalReductionArcRadial=new CPlusPlusTypes.Vec3D(1,0,0);
					break;
				case Direction.Medial:
					proximalReductionArcRadial=new CPlusPlusTypes.Vec3D(0,-1,0);
					break;
				case Direction.Lateral:
					proximalReductionArcRadial=new CPlusPlusTypes.Vec3D(0,1,0);
					break;
				default:
					proximalReductionArcRadial=new CPlusPlusTypes.Vec3D(1,0,0);
					break;
			}
			// The arc radius is three quarters of the silhouette width at that level. For example,
			// m = -40 and l = 50 give 67.5.
			double proximalReductionArcRadius=((dimsAtZ.sil.l-dimsAtZ.sil.m)*0.75);
			// Distal
			CPlusPlusTypes.Vec3D TFJ=GM.LandmarkEnquireXYZ(CPlusPlusTypes.Landmark.TFJ);
			CPlusPlusTypes.Vec3D mptp=new CPlusPlusTypes.Vec3D(TFJ.x,TFJ.y,GM.LandmarkEnquireXYZ(CPlusPlusTypes.Landmark.MPTip).z);
			// Popliteal
			dimsAtZ=GM.EnquireDimensionsAtZ(z1);
			CPlusPlusTypes.Vec3D distalReductionArcCentre=new CPlusPlusTypes.Vec3D(0,0,z1);
			CPlusPlusTypes.Vec3D distalReductionArcNormal=new CPlusPlusTypes.Vec3D(0,0,1);
			CPlusPlusTypes.Vec3D distalReductionArcRadial;
			switch(deviceShower.CameraOrientation)
			{
				case Direction.Posterior:
					distalReductionArcRadial=new CPlusPlusTypes.Vec3D(-1,0,0);
					break;
				case Direction.Anterior:
					distalReductionArcRadial=new CPlusPlusTypes.Vec3D(1,0,0);
					break;
				case Direction.Medial:
					distalReductionArcRadial=new CPlusPlusTypes.Vec3D(0,-1,0);
					break;
				case Direction.Lateral:
					distalReductionArcRadial=new CPlusPlusTypes.Vec3D(0,1,0);
					break;
				default:
					distalReductionArcRadial=new CPlusPlusTypes.Vec3D(1,0,0);
					break;
			}
			// The distal radius uses the same three-quarter-width rule, but applied to the
			// silhouette at z1.
			double distalReductionArcRadius=((dimsAtZ.sil.l-dimsAtZ.sil.m)*0.75);

			// Add items - proximal ML
			bool proximalMLAddGraphic=false;
			bool proximalReductionAddGraphic=false;
			bool socketLengthAddGraphic=false;
			bool distalReductionAddGraphic=false;
			for (int i=0;i<adjustmentGraphics.pAdjustment.Count;i++)
			{
				MELTAZA.ELNOREN.Forms.Controls.Adjustment theAdjustment=(MELTAZA.ELNOREN.Forms.Controls.Adjustment)adjustmentGraphics.pAdjustment[i];
				if (theAdjustment.Name==adjustmentNames[0])
				{
					proximalMLAddGraphic=true;
					// The casts rely on names 0 and 2 belonging to DistanceAdjustment and names 1
					// and 3 to ArcAdjustment. A graphic of the wrong type under one of these names
					// throws InvalidCastException.
					DistanceAdjustment adj=(DistanceAdjustment)theAdjustment;
					adj.ChangeData(sp0,sp1);
					adj.AddToDisplay();
				}
				if (theAdjustment.Name==adjustmentNames[1])
				{
					proximalReductionAddGraphic=true;
					ArcAdjustment adj=(ArcAdjustment)theAdjustment;
					// The update path resets only centre, normal, radial and radius. The other
					// constructor arguments used below are not reapplied, so changing them affects
					// only newly created arcs.
					adj.PointCentre=proximalReductionArcCentre;
					adj.VectorNormal=proximalReductionArcNormal;
					adj.VectorRadial=proximalReductionArcRadial;
					adj.ArcRadius=proximalReductionArcRadius;
					adj.AddToDisplay();
				} 
				if (theAdjustment.Name==adjustmentNames[2])
				{
					socketLengthAddGraphic=true;
					DistanceAdjustment adj=(DistanceAdjustment)theAdjustment;
					adj.ChangeData(TFJ,mptp);
					adj.AddToDisplay();
				}
				if (theAdjustment.Name==adjustmentNames[3])
				{
					distalReductionAddGraphic=true;
					ArcAdjustment adj=(ArcAdjustment)theAdjustment;
					adj.PointCentre=distalReductionArcCentre;
					adj.VectorNormal=distalReductionArcNormal;
					adj.VectorRadial=distalReductionArcRadial;
					adj.ArcRadius=distalReductionArcRadius;
					adj.AddToDisplay();
				}
			}

			if (!proximalMLAddGraphic)
			{
				DistanceAdjustment adj=new DistanceAdjustment(GM,adjustmentNames[0],sp0,sp1,true);
				adjustmentGraphics.Add(adj);
				adj.AddToDisplay();
			}
			if (!proximalReductionAddGraphic)
			{
				ArcAdjustment adj=new ArcAdjustment(GM,adjustmentNames[1],proximalReductionArcCentre,proximalReductionArcNormal,proximalReductionArcRadial,proximalReductionArcRadius,50,310,5,true);
				adjustmentGraphics.Add(adj);
				adj.AddToDisplay();
			}
			if (!socketLengthAddGraphic)
			{
				DistanceAdjustment adj=new DistanceAdjustment(GM,adjustmentNames[2],TFJ,mptp,true);
				adjustmentGraphics.Add(adj);
				adj.AddToDisplay();
			}
			if (!distalReductionAddGraphic)
			{
				ArcAdjustment adj=new ArcAdjustment(GM,adjustmentNames[3],distalReductionArcCentre,distalReductionArcNormal,distalReductionArcRadial,distalReductionArcRadius,50,310,5,true);
				adjustmentGraphics.Add(adj);
				adj.AddToDisplay();
			}
		}
		/// <summary>
		/// Shows two modal message boxes, first the anterior names and then the lateral names, one
		/// per line. An empty list shows only the heading. The local counts hide the fields of the
		/// same name, so the fields are not changed.
		/// </summary>
		private void GetPatchInfo()
		{
			// Anterior
			int anteriorPatchesCount=data.patchNamesAnterior.Count;
			string str="Anterior patch names:\n\n";
			for (int i=0;i<anteriorPatchesCount;i++)
			{
				str+=data.patchNamesAnterior[i]+"\n";
			}
			MessageBox.Show(str);

			// Lateral
			int lateralPatchesCount=data.patchNamesLateral.Count;
			str="Lateral patch names:\n\n";
			for (int i=0;i<lateralPatchesCount;i++)
			{
				str+=data.patchNamesLateral[i]+"\n";
			}
			MessageBox.Show(str);
		}
		/// <summary>
		/// The layout covers the whole GM view. The disallowed area is the central strip, which
		/// leaves 200-pixel bands on the left and right. For example, a width of 1000 gives a strip
		/// starting 200 in from the left edge and 600 wide.
		/// </summary>
		private void SetAdjustmentHandleBounds()
		{
			// Set up
			if (handleLayout!=null)
			{
				handleLayout.Bounds= GM.Bounds;
				Rectangle r=new Rectangle();
				r.Location=new Point(GM.Bounds.Left+200,GM.Bounds.Top);
				r.Size=new Size(GM.Bounds.Width-400,GM.Bounds.Height);
				handleLayout.DisallowedArea=r;
			}
		}
		#endregion
		#region Collapsible group events
		private void trackingSelectionHandle1_MouseEnter(object sender,EventArgs e)
		{
			SelectionHandle sH=(SelectionHandle)sender;
			// Hover colouring applies only to collapsed headers, so an expanded header keeps its
			// colour.
			if (sH.IsExpanded==false)
				sH.CollapsedHeaderBackColor=OBColor.OrangeDark;
		}
		private void trackingSelectionHandle1_MouseLeave(object sender,EventArgs e)
		{
			SelectionHandle sH=(SelectionHandle)sender;
			if (sH.IsExpanded==false)
				sH.CollapsedHeaderBackColor=OBColor.SilverGray;
		}
		/// <summary>
		/// The test compares against the whole mask, so the XOR runs only when not all mask bits
		/// are set. When none are set, it turns all of them on.
		/// </summary>
		private void trackingSelectionHandle1_Expanded(object sender,EventArgs e)
		{
			// Activate tracking mode on device shower
			int trackMode_CacheUpdateMask=12;
			if ((deviceShower.TrackMode&trackMode_CacheUpdateMask)!=trackMode_CacheUpdateMask)
				deviceShower.TrackMode=deviceShower.TrackMode^trackMode_CacheUpdateMask;
		}
		private void trackingSelectionHandle1_Collapsed(object sender,EventArgs e)
		{
			SelectionHandle sH=(SelectionHandle)sender;
			// The header is reset directly, because the hover handlers recolour only when the
			// handle is collapsed.
			sH.CollapsedHeaderBackColor=OBColor.SilverGray;			
			// Deactivate tracking mode on device shower
			int trackMode_CacheUpdateMask=12;
			// This mirrors the expand handler: the XOR runs only when every mask bit is set, and
			// it then clears them all.
			if ((deviceShower.TrackMode&trackMode_CacheUpdateMask)==trackMode_CacheUpdateMask)
				deviceShower.TrackMode=deviceShower.TrackMode^trackMode_CacheUpdateMask;
		}
		#endregion
	}
}
