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
			int ml = data.proximalMLDefault, full = Count(gm, "UnadjustedDevice"), resampled = Count(gm, "ResampledUnadjustedDevice");
			double width = Width(gm, data.proximalMLLevel), height = Height(gm), volume = Volume(gm);
			Assert.NotEqual(full, resampled);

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
			Release(s, "handleProximalReduction", 3);
			double volume = Volume(gm);
			AdjustmentSelectionHandle handle = s.Field<AdjustmentSelectionHandle>("handleProximalReduction");
			handle.CheckAndUpdateLimits(120);
			string message = null;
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

	private static string Drag(EditorSession s, string handle, int value) { return Move(s, handle, value, "_TrackBarScroll", EventArgs.Empty); }

	private static string Release(EditorSession s, string handle, int value) { return Move(s, handle, value, "_TrackBarMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)); }

	private static string Move(EditorSession s, string handle, int value, string handler, EventArgs e)
	{
		SelectionHandle h = s.Field<SelectionHandle>(handle);
		h.GetType().GetProperty("Value").SetValue(h, value);
		s.Call(handle + handler, h, e);
		Application.DoEvents();
		return h.HeaderText;
	}

	private static string Reset(EditorSession s, string handle)
	{
		SelectionHandle h = s.Field<SelectionHandle>(handle);
		s.Call(handle + "_ResetAdjustmentClick", h, EventArgs.Empty);
		return h.HeaderText;
	}

	private static int Count(GeoModeller gm, string model)
	{
		string was = gm.Active;
		gm.Active = model;
		int n = gm.GetSections().Count;
		gm.Active = was;
		return n;
	}

	private static double Width(GeoModeller gm, double z, string model = "WorkingDevice")
	{
		string was = gm.Active;
		gm.Active = model;
		SectionMeasurements d = gm.EnquireDimensionsAtZ(z);
		gm.Active = was;
		return d.sil.l - d.sil.m;
	}

	private static double Height(GeoModeller gm) { return gm.LandmarkEnquireXYZ(Landmark.Proximal).z - gm.LandmarkEnquireXYZ(Landmark.DistalTip).z; }

	private static double Volume(GeoModeller gm) { double v; gm.VolumeDistally(gm.LandmarkEnquireXYZ(Landmark.Proximal).z, out v); return v; }

	private static string Text(int id)
	{
		return System.Xml.Linq.XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TTViewEditorText.dat")).Root.Elements().First(e => (string)e.Attribute("id") == id.ToString()).Value;
	}
}
