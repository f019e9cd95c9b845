/*
 * Exercises the socket editor's selection handles by calling its event handlers by name through an
 * EditorSession and measuring the GeoModeller's models. Drag and Release set a handle's Value by
 * reflection and invoke its TrackBarScroll or TrackBarMouseUp handler. Reset invokes a reset-click
 * handler, and all three return the handle's header text. A scroll gives "WorkingDevice" the
 * resampled section count and a mouse-up the full count, which the facts tell apart with Count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Data;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
using Xunit;
using static EditorSession;

/// <summary>Adjusting the socket with the handles: the adjustments, the patches and the liner's distal plate.</summary>
public class EditorAdjustingTests
{
	[Fact]
	public void AdjustmentHandlesPreviewRebuildShowTheValueAndReset()
	{
		using (EditorSession s = new EditorSession())
		{
			TTSocketBuilderData data = s.Field<TTSocketBuilderData>("data");
			GeoModeller gm = s.Field<GeoModeller>("GM");
			// Section counts of the full and the resampled source models; they must differ, or a
			// preview and a full rebuild could not be told apart below.
			int ml = data.proximalMLDefault, full = Count(gm, "UnadjustedDevice"), resampled = Count(gm, "ResampledUnadjustedDevice");
			double width = Width(gm, data.proximalMLLevel), height = Height(gm), volume = Volume(gm);
			Assert.NotEqual(full, resampled);
			// The reduction graphic is an arc of 0.75 times the width at its level, opening towards the (posterior) camera.
			List<Vec3D> arc = ((Dictionary<string, List<Vec3D>>)typeof(GeoModeller).GetField("polylines", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(gm))["proximalReductionAdjustment"];
			Assert.Equal(0.75 * Width(gm, arc[0].z), Math.Sqrt(Math.Pow(arc[1].x, 2) + Math.Pow(arc[1].y, 2)), 6);
			Assert.True(arc[1].x < 0);

			// Dragging previews on the resampled model at every third step only; releasing rebuilds the full model.
			Assert.Equal(Text(20200) + ": " + (ml + 6) + "mm", Drag(s, "handleProximalML", ml + 6));
			Assert.Equal(resampled, Count(gm, "WorkingDevice"));
			double preview = Width(gm, data.proximalMLLevel);
			Assert.Equal(Text(20200) + ": " + (ml + 4) + "mm", Drag(s, "handleProximalML", ml + 4));
			Assert.Equal(preview, Width(gm, data.proximalMLLevel));
			Assert.Equal(Text(20200) + ": " + (ml + 4) + "mm", Release(s, "handleProximalML", ml + 4));
			Assert.Equal(full, Count(gm, "WorkingDevice"));
			// The required width is the socket's before its patches (the medial flare reaches the ML level).
			Assert.Equal(ml + 4 + width - Width(gm, data.proximalMLLevel, "UnadjustedDevice"), Width(gm, data.proximalMLLevel), 6);
			Assert.Equal(ml + 4, data.proximalMLRequired);
			Assert.Equal(Text(20200) + ": " + ml + "mm", Reset(s, "handleProximalML"));
			Assert.Equal(10001, data.proximalMLRequired);
			Assert.Equal(width, Width(gm, data.proximalMLLevel), 6);

			// The reductions show default plus adjustment and take volume off the socket.
			Assert.Equal(Text(20300) + ": " + (data.proximalReductionPercentageDefault + 3) + "%", Release(s, "handleProximalReduction", 3));
			Assert.True(Volume(gm) < volume);
			Assert.Equal(Text(20300) + ": " + data.proximalReductionPercentageDefault + "%", Reset(s, "handleProximalReduction"));
			Assert.Equal(volume, Volume(gm), 6);
			// A negative adjustment of 6 is released here; the header shows 2% under a different
			// text id, and the socket gains volume instead of losing it.
			Assert.Equal(Text(20501) + ": 2%", Release(s, "handleDistalReduction", -6));
			Assert.True(Volume(gm) > volume);
			Assert.Equal(Text(20500) + ": " + data.distalReductionPercentageDefault + "%", Reset(s, "handleDistalReduction"));
			Assert.Equal(0, data.distalReductionPercentageAdjustment);

			// The socket length stretches the socket; its header shows the MPT-to-TDE default plus the stretch.
			Assert.Equal(Text(20400) + ": " + (data.MPTtoTDEDefault + 6) + "mm", Release(s, "handleSocketLength", 6));
			Assert.Equal(height + 6, Height(gm), 6);
			Assert.Equal(Text(20400) + ": " + Math.Round(height) + "mm", Reset(s, "handleSocketLength"));
			Assert.Equal(height, Height(gm), 6);

			// The condyle blend zone resets to its maximum.
			int zone = data.MFCBlendZone;
			// Releasing 6 below the stored zone writes the new value straight into MFCBlendZone,
			// and reset puts back the value read at the start.
			Assert.Equal(Text(20100) + ": " + (zone - 6) + "mm", Release(s, "handleCondyleBlendZone", zone - 6));
			Assert.Equal(zone - 6, data.MFCBlendZone);
			Assert.Equal(Text(20100) + ": " + zone + "mm", Reset(s, "handleCondyleBlendZone"));
			Assert.Equal(zone, data.MFCBlendZone);
		}
	}

	[Fact]
	public void AFailedRebuildRollsBackToTheLastGoodValueWithItsMessage()
	{
		using (EditorSession s = new EditorSession())
		{
			TTSocketBuilderData data = s.Field<TTSocketBuilderData>("data");
			GeoModeller gm = s.Field<GeoModeller>("GM");
			// Releasing 3 first makes 3 the last good value and fixes the volume that the failed
			// drag must return to.
			Release(s, "handleProximalReduction", 3);
			double volume = Volume(gm);
			AdjustmentSelectionHandle handle = s.Field<AdjustmentSelectionHandle>("handleProximalReduction");
			handle.CheckAndUpdateLimits(120);
			string message = null;
			// The failure message is shown modally while the drag's handler runs, so a timer polls
			// every 100 ms for a modal form, reads its private msgbox_text field and closes it so
			// the handler can go on.
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += delegate
			{
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
				if (box == null) return;
				timer.Stop();
				message = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
				box.Close();
			};
			timer.Start();
			// 120% takes the brim through the axis: the preview fails, the full model is rebuilt at the last good value.
			Assert.Equal(Text(20300) + ": " + (data.proximalReductionPercentageDefault + 3) + "%", Drag(s, "handleProximalReduction", 120));
			Assert.Equal(Text(10009) + " " + Text(10014), message);
			Assert.Equal(3, data.proximalReductionPercentageAdjustment);
			Assert.Equal(3, handle.Value);
			Assert.Equal(volume, Volume(gm), 6);
			Assert.Equal(Count(gm, "UnadjustedDevice"), Count(gm, "WorkingDevice"));
		}
	}

	[Fact]
	public void PatchHandlesChangeTheirOverlayHeightRebuildAndShowThePatch()
	{
		using (EditorSession s = new EditorSession())
		{
			GeoModeller gm = s.Field<GeoModeller>("GM");
			// Baselines measured before any patch, each at the level where the later assertions
			// look for that patch's effect.
			double anterior = gm.EnquireDimensionsAtZ(75).sil.asection, lateral = gm.EnquireDimensionsAtZ(60).sil.l;
			double medial = gm.EnquireDimensionsAtZ(120).sil.m, posterior = gm.EnquireDimensionsAtZ(127).sil.psection;
			int full = Count(gm, "UnadjustedDevice");

			// Anterior patch: from the coronal overlay, shown while edited.
			Assert.Equal(Text(30002) + " 1: 4mm", Drag(s, "handleAnteriorPatch0", 4, "patchSelectionHandle"));
			Assert.Equal(4, Overlay(gm, "ArchivedCoronal", "A1"));
			Assert.True(gm.GetPolylineVisibility("a1plateau"));
			Assert.Equal(Text(30002) + " 1: 5mm", Release(s, "handleAnteriorPatch0", 5, "patchSelectionHandle"));
			Assert.Equal(5, Overlay(gm, "ArchivedCoronal", "A1"));
			Assert.Equal(full, Count(gm, "WorkingDevice"));
			Assert.True(gm.EnquireDimensionsAtZ(75).sil.asection > anterior);
			// The reset handler is named after the shared prefix, not after the handle, so it is
			// passed explicitly.
			Assert.Equal(Text(30002) + " 1: 3mm", Reset(s, "handleAnteriorPatch0", "patchSelectionHandle_ResetPatchClick"));
			Assert.Equal(3, Overlay(gm, "ArchivedCoronal", "A1"));
			Assert.Equal(anterior, gm.EnquireDimensionsAtZ(75).sil.asection, 6);

			// Lateral patch: from the sagittal overlay.
			Assert.Equal(Text(30003) + " 1: 4mm", Release(s, "handleLateralPatch0", 4, "patchSelectionHandle"));
			Assert.Equal(4, Overlay(gm, "ArchivedSagittal", "L1"));
			Assert.True(gm.EnquireDimensionsAtZ(60).sil.l > lateral);
			Assert.True(gm.GetPolylineVisibility("l1plateau"));

			// Medial flare and popliteal: the edge patches of the two overlays.
			Assert.Equal(Text(20600) + ": 6mm", Release(s, "handleMedialFlarePatch", 6, "edgePatchSelectionHandle"));
			Assert.Equal(6, Overlay(gm, "ArchivedCoronal", null));
			Assert.True(gm.EnquireDimensionsAtZ(120).sil.m < medial);
			Assert.Equal(Text(20700) + ": 2mm", Release(s, "handlePoplitealPatch", 2, "edgePatchSelectionHandle"));
			Assert.Equal(2, Overlay(gm, "ArchivedSagittal", null));
			Assert.True(gm.EnquireDimensionsAtZ(127).sil.psection > posterior);
			Assert.True(gm.GetPolylineVisibility("poplitealplateau"));
			Assert.Equal(Text(20700) + ": 5mm", Reset(s, "handlePoplitealPatch", "edgePatchSelectionHandle_ResetPatchClick"));
			Assert.Equal(5, Overlay(gm, "ArchivedSagittal", null));
			Assert.Equal(posterior, gm.EnquireDimensionsAtZ(127).sil.psection, 6);

			// Entering the tab hides the anterior and lateral patches again.
			s.Editor.BecomeActive();
			Assert.False(gm.GetPolylineVisibility("a1plateau") || gm.GetPolylineVisibility("l1plateau"));
		}
	}

	[Fact]
	public void LinerDistalPlateRebuildsTheSocketOnlyWithAnInnerLiner()
	{
		using (EditorSession s = new EditorSession())
		{
			TTSocketBuilderData data = s.Field<TTSocketBuilderData>("data");
			GeoModeller gm = s.Field<GeoModeller>("GM");
			DistalPlateSelectionHandle plate = s.Field<DistalPlateSelectionHandle>("handleLinerDistalPlate");
			// The distal tip is taken as the z of the active model's first section, read again
			// after each rebuild.
			Func<double> distalTip = () => gm.GetSections()[0].z;
			// The cone's radius is half of linerd1; the offset checks add the offset to it, so
			// radius 40 and offset 6 give 46 at the tip.
			double radius = data.linerd1 / 2, volume = Volume(gm);

			Plate(s, "Angle", 9, "MouseUp");
			Assert.Equal(9, data.linerDistalPlateAngle);
			Assert.Equal(Count(gm, "UnadjustedDevice"), Count(gm, "WorkingDevice"));
			// The offsets move the cone's axis, so the distal end reaches the cone's radius plus the offset.
			Plate(s, "OffsetX", 6, "MouseUp");
			Assert.Equal(radius + 6, gm.EnquireDimensionsAtZ(distalTip()).sil.asection, 6);
			Assert.Equal(6, gm.LandmarkEnquireXYZ(Landmark.lmMARK1).x, 6);
			// A Scroll gesture only previews, so the working model keeps the resampled section
			// count until the MouseUp below.
			Plate(s, "OffsetY", -3, "Scroll");
			Assert.Equal(Count(gm, "ResampledUnadjustedDevice"), Count(gm, "WorkingDevice"));
			Plate(s, "OffsetY", -6, "MouseUp");
			Assert.Equal(-radius - 6, gm.EnquireDimensionsAtZ(distalTip()).sil.m, 6);
			Assert.True(Volume(gm) > volume);

			// Without an inner liner the plate handles change nothing.
			data.usingInnerLiner = false;
			volume = Volume(gm);
			Plate(s, "OffsetX", 2, "MouseUp");
			Plate(s, "Angle", 3, "Scroll");
			Assert.Equal(new[] { 6, 9 }, new[] { data.linerDistalPlateOffsetX, data.linerDistalPlateAngle });
			Assert.Equal(volume, Volume(gm));
		}
	}

	/// <summary>
	/// Sets one property of the plate handle by reflection, then calls the handler named from
	/// property and gesture, such as "handleLinerDistalPlate_TrackBarAngleMouseUp". A Scroll gets
	/// empty event arguments and a MouseUp a left-button click, and DoEvents handles what the
	/// handler queued.
	/// </summary>
	private static void Plate(EditorSession s, string property, int value, string gesture)
	{
		DistalPlateSelectionHandle plate = s.Field<DistalPlateSelectionHandle>("handleLinerDistalPlate");
		typeof(DistalPlateSelectionHandle).GetProperty(property).SetValue(plate, value);
		s.Call("handleLinerDistalPlate_TrackBar" + property + gesture, plate, gesture == "Scroll" ? EventArgs.Empty : new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
		Application.DoEvents();
	}

	private static double Overlay(GeoModeller gm, string overlay, string patch)
	{
		string was = gm.OVActive;
		gm.OVActive = overlay;
		// A null patch name reads the overlay's edge patch height instead of a named patch; the
		// previously active overlay is restored afterwards.
		double height = patch == null ? gm.OVEdgePatchRadialHt : gm.OVPatchGetRadialHeight(patch);
		gm.OVActive = was;
		return height;
	}

	private static string Drag(EditorSession s, string handle, int value, string prefix = null)
	{
		// The prefix lets handles that share one handler, such as the patch handles, name it;
		// without a prefix the handle's own name is used.
		return Move(s, handle, value, (prefix ?? handle) + "_TrackBarScroll", EventArgs.Empty);
	}

	private static string Release(EditorSession s, string handle, int value, string prefix = null)
	{
		return Move(s, handle, value, (prefix ?? handle) + "_TrackBarMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
	}

	private static string Move(EditorSession s, string handle, int value, string handler, EventArgs e)
	{
		SelectionHandle h = s.Field<SelectionHandle>(handle);
		// Value is set through reflection on the handle's runtime type, then the named handler
		// runs as if the track bar had raised the event.
		h.GetType().GetProperty("Value").SetValue(h, value);
		s.Call(handler, h, e);
		Application.DoEvents();
		return h.HeaderText;
	}

	/// <summary>
	/// The default handler is "&lt;handle&gt;_ResetAdjustmentClick"; unlike Move, no messages are
	/// pumped before the header is read.
	/// </summary>
	private static string Reset(EditorSession s, string handle, string handler = null)
	{
		SelectionHandle h = s.Field<SelectionHandle>(handle);
		s.Call(handler ?? handle + "_ResetAdjustmentClick", h, EventArgs.Empty);
		return h.HeaderText;
	}

	/// <summary>
	/// Switches the active model only for the query and back, so the editor's active model is left
	/// as it was.
	/// </summary>
	private static int Count(GeoModeller gm, string model)
	{
		string was = gm.Active;
		gm.Active = model;
		int n = gm.GetSections().Count;
		gm.Active = was;
		return n;
	}

	/// <summary>
	/// Width across the silhouette at z, l minus m; m is negative on the medial side, so l 50 and m
	/// -45 give 95.
	/// </summary>
	private static double Width(GeoModeller gm, double z, string model = "WorkingDevice")
	{
		string was = gm.Active;
		gm.Active = model;
		SectionMeasurements d = gm.EnquireDimensionsAtZ(z);
		gm.Active = was;
		return d.sil.l - d.sil.m;
	}

	private static double Height(GeoModeller gm) { return gm.LandmarkEnquireXYZ(Landmark.Proximal).z - gm.LandmarkEnquireXYZ(Landmark.DistalTip).z; }

	/// <summary>
	/// Volume distal to the proximal landmark's level, read from the out parameter.
	/// </summary>
	private static double Volume(GeoModeller gm) { double v; gm.VolumeDistally(gm.LandmarkEnquireXYZ(Landmark.Proximal).z, out v); return v; }
}
