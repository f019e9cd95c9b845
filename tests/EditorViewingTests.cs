using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MELTAZA.ELNOREN;
using MELTAZA.ELNOREN.Data;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
using MELTAZA.ELNOREN.Tools;
using Xunit;
using Direction = MELTAZA.ELNOREN.Direction;

/// <summary>Viewing, measuring, limb statistics, reports, options, diagnostics and texts of the editor opened on the sample job.</summary>
public class EditorViewingTests
{
	[Fact]
	public void ViewMenuToolBarSelectorAndBestViewTurnOrMoveTheCamera()
	{
		using (EditorSession s = new EditorSession())
		{
			GeoModeller gm = s.Field<GeoModeller>("GM");
			DeviceShower shower = s.Field<DeviceShower>("deviceShower");
			shower.SetPatchVisibility("A1", true);
			foreach (string d in new[] { "Posterior", "Medial", "Lateral", "Distal", "Proximal", "Anterior" })
			{
				s.Click("mnuView" + d + "_Click");
				Assert.Equal((Direction)Enum.Parse(typeof(Direction), d), gm.GetCameraOrientation());
				Assert.True(s.Field<OBMenuStripItem>("mnuView" + d).Checked);
			}
			Assert.True(shower.GetPatchVisibility("A1"));
			Assert.False(shower.GetPatchVisibility("L1"));

			s.Call("viewSelector1_RegionClick", s.Editor, new RegionClickEventArgs(MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.Direction.negY));
			Assert.Equal(Direction.Medial, shower.CameraOrientation);
			AdjustmentSelectionHandle ml = s.Field<AdjustmentSelectionHandle>("handleProximalML");
			s.Call("adjustmentSelectionHandle_BestViewDirectionClick", ml, EventArgs.Empty);
			Assert.Equal(ml.BestViewDirection, shower.CameraOrientation);
			PatchSelectionHandle lateral = s.Field<PatchSelectionHandle>("handleLateralPatch0");
			s.Call("patchSelectionHandle_BestViewDirectionClick", lateral, EventArgs.Empty);
			Assert.Equal(lateral.BestViewDirection, shower.CameraOrientation);
			s.Click("mnuViewAnterior_Click");

			int[] fitted = Extent(gm);
			ToolBar(s, ViewToolBarButton.ZoomIn);
			Assert.True(Extent(gm)[1] - Extent(gm)[0] > fitted[1] - fitted[0]);
			ToolBar(s, ViewToolBarButton.ZoomOut);
			ToolBar(s, ViewToolBarButton.ZoomOut);
			Assert.True(Extent(gm)[1] - Extent(gm)[0] < fitted[1] - fitted[0]);
			ToolBar(s, ViewToolBarButton.FitScreen);
			Assert.Equal(fitted, Extent(gm));
			ToolBar(s, ViewToolBarButton.Pan);
			Drag(gm, 40);
			Assert.Equal(fitted[0] + 40, Extent(gm)[0]);
			ToolBar(s, ViewToolBarButton.FitScreen);
			Assert.Equal(fitted, Extent(gm));
			ToolBar(s, ViewToolBarButton.Select);
			Drag(gm, gm.Width / 2);
			Assert.Equal(Direction.Anterior, gm.GetCameraOrientation());
			ToolBar(s, ViewToolBarButton.Rotate);
			Drag(gm, gm.Width / 2);
			Assert.NotEqual(Direction.Anterior, gm.GetCameraOrientation());
			Assert.True(shower.GetPatchVisibility("A1"));
		}
	}

	private static void ToolBar(EditorSession s, ViewToolBarButton button)
	{
		s.Call("viewToolBar1_ButtonClick", s.Editor, new ButtonClickEventArgs(button));
	}

	/// <summary>The first and last column of the model in the view's middle row.</summary>
	private static int[] Extent(GeoModeller gm)
	{
		using (Bitmap view = new Bitmap(gm.Width, gm.Height))
		{
			gm.DrawToBitmap(view, new Rectangle(0, 0, gm.Width, gm.Height));
			Color back = view.GetPixel(0, 0);
			int[] columns = Enumerable.Range(0, gm.Width).Where(x => view.GetPixel(x, gm.Height / 2) != back).ToArray();
			return new[] { columns.First(), columns.Last() };
		}
	}

	/// <summary>Drags with the left button from the middle of the view dx pixels to the right.</summary>
	private static void Drag(GeoModeller gm, int dx)
	{
		int x = gm.Width / 2, y = gm.Height / 2;
		Mouse(gm, "OnMouseDown", x, y, MouseButtons.Left);
		Mouse(gm, "OnMouseMove", x + dx, y, MouseButtons.Left);
		Mouse(gm, "OnMouseUp", x + dx, y, MouseButtons.Left);
	}

	private static void Mouse(Control c, string method, int x, int y, MouseButtons button)
	{
		c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
	}

	[Fact]
	public void MeasuringShowsTheHandlesAndTheMeasuresUnderTheMouse()
	{
		using (EditorSession s = new EditorSession())
		{
			SelectionHandleLayout layout = s.Field<SelectionHandleLayout>("handleLayout");
			MeasureToolBar bar = s.Field<MeasureToolBar>("measureToolBar1");
			Assert.False(layout.Visible);
			s.Call("measureToolBar1_MeasureToolBarClick", bar, new MeasureToolBarClickEventArgs());
			Assert.True(layout.Visible && bar.MeasureSelected);

			GeoModeller gm = s.Field<GeoModeller>("GM");
			TrackingSelectionHandle tracking = s.Field<TrackingSelectionHandle>("trackingSelectionHandle1");
			double start = gm.LandmarkEnquireXYZ(Landmark.lmSTARTCIRCUMFERENCE).z;
			Mouse(gm, "OnMouseMove", gm.Width / 2, gm.Height / 2, MouseButtons.None);
			int level = Value(tracking, "ZLevel");
			Assert.True(level > 0);
			SectionMeasurements at = gm.EnquireDimensionsAtZ(start - level);
			double volume;
			gm.VolumeDistally(start - level, out volume);
			Assert.InRange(Value(tracking, "Circumference") - at.circ, -2, 2);
			Assert.InRange(Value(tracking, "Volume") - volume, -2, 2);
			Assert.InRange(Value(tracking, "AP") - (at.sil.asection - at.sil.psection), -1, 1);
			Assert.InRange(Value(tracking, "ML") - (at.sil.l - at.sil.m), -1, 1);
			// Above the start of circumference only the level and ML are shown.
			for (int y = 0; y < gm.Height / 2 && Value(tracking, "ZLevel") >= 0; y++) Mouse(gm, "OnMouseMove", gm.Width / 2, y, MouseButtons.None);
			Assert.True(Value(tracking, "ZLevel") < 0);
			Assert.Equal("", Label(tracking, "Circumference") + Label(tracking, "Volume") + Label(tracking, "AP"));
			Assert.NotEqual("", Label(tracking, "ML"));

			s.Call("measureToolBar1_MeasureToolBarClick", bar, new MeasureToolBarClickEventArgs());
			Assert.False(layout.Visible || bar.MeasureSelected);
		}
	}

	private static string Label(Control c, string name)
	{
		return ((Label)c.GetType().GetField("label" + name + "Value", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c)).Text;
	}

	/// <summary>The number a tracking value label shows (without its unit).</summary>
	private static int Value(Control c, string name)
	{
		return int.Parse(Label(c, name).TrimEnd('m', 'c'));
	}
}
