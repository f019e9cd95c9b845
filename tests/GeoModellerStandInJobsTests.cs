/*
 * Builds stump and device models from the fixed data folder with DeviceBuilder and checks them
 * through the GeoModeller. The tests cover section measurements of the working copies, the cut
 * device, mirroring for the right side, errors for missing files, DeviceShower settings reaching
 * the control, and the screenshot dialog of GeoModellerPresenter. Each test gets a new builder
 * from Builder, which starts its own GeoModeller, so tests share no model state. Drawing is
 * checked by comparing bitmaps of the view.
 */
using System;
using System.Drawing;
using System.IO;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
using MELTAZA.ELNOREN.Tools;
using Xunit;

/// <summary>Building devices from the fixed data and showing them through the GeoModeller.</summary>
public class GeoModellerStandInJobsTests
{
	static readonly string FixedData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Editors", "TTViewEditor", "FixedData");

	/// <summary>
	/// The device file 229 is given without an extension, and the missing-file test shows it is
	/// looked for as 229.ob3 in path.
	/// </summary>
	static DeviceBuilder Builder(string path, Side side)
	{
		DeviceBuilder b = new DeviceBuilder { GM = new GeoModeller(), FixedDataPath = path, Side = side, DeviceFile = "229" };
		b.StartGeoModeller(true);
		return b;
	}

	/// <summary>
	/// The model is made active before measuring, because EnquireDimensionsAtZ works on the active
	/// model.
	/// </summary>
	static SectionMeasurements At(GeoModeller gm, string model, double z) { gm.Active = model; return gm.EnquireDimensionsAtZ(z); }

	[Fact]
	public void BuilderCreatesWorkingCopiesThatMeasureAsTheFiles()
	{
		DeviceBuilder b = Builder(FixedData, Side.Left);
		b.BodyPartReferenceAndWorkingCreate("TTReferenceStump.ob3");
		b.DeviceReferenceAndWorkingCreate(true, 10, 10);
		GeoModeller gm = b.GM;
		// No model is active after building, so each measurement below selects one.
		Assert.Equal("", gm.Active);
		// TTReferenceStump.ob3 at z 150: a 42, p 50, m 48, l 45.
		SectionMeasurements s = At(gm, DeviceBuilder.WorkingBodyPartName, 150);
		// Posterior and medial extents are negative coordinates, so p 50 and m 48 appear as -50
		// and -48.
		Assert.Equal(new[] { 42.0, -50, -48, 45 }, new[] { s.sil.asection, s.sil.psection, s.sil.m, s.sil.l });
		Assert.Equal(140, gm.LandmarkEnquireXYZ(Landmark.TDE).z);
		// 229.ob3 reaches z 160; outside production mode the reference is cut at Landmark_Boundary (150).
		Vec3D min = new Vec3D(), max = new Vec3D();
		gm.Active = DeviceBuilder.WorkingDeviceName;
		gm.EnquireModelBounds(min, max, false);
		Assert.Equal(new[] { 0.0, 150 }, new[] { min.z, max.z });
		// The last argument is a precision, so the lateral extent of 49 is compared to six decimal
		// places.
		Assert.Equal(49, At(gm, DeviceBuilder.WorkingDeviceName, 150).sil.l, 6);
		gm.Active = DeviceBuilder.ResampledReferenceDeviceName;
		Assert.Equal(16, gm.GetSections().Count);
	}

	/// <summary>
	/// Side.Right swaps medial and lateral, so at z 150 the left side's m -48 and l 45 become m -45
	/// and l 48. Building twice must give the same numbers, which shows that an already mirrored
	/// reference is not mirrored again.
	/// </summary>
	[Fact]
	public void OtherSideMirrorsTheReferenceOnce()
	{
		DeviceBuilder b = Builder(FixedData, Side.Right);
		for (int i = 0; i < 2; i++)
		{
			b.BodyPartReferenceAndWorkingCreate("TTReferenceStump.ob3");
			b.DeviceReferenceAndWorkingCreate(true, 10, 10);
			SectionMeasurements s = At(b.GM, DeviceBuilder.WorkingBodyPartName, 150);
			Assert.Equal(new[] { -45.0, 48 }, new[] { s.sil.m, s.sil.l });
			Assert.Equal(new[] { -49.0, 52 }, new[] { At(b.GM, DeviceBuilder.WorkingDeviceName, 150).sil.m, At(b.GM, DeviceBuilder.ResampledReferenceDeviceName, 150).sil.l });
			// The active model is cleared before the next round, as it is after a first build.
			b.GM.Active = "";
		}
	}

	[Fact]
	public void MissingOb3FileNamesThePath()
	{
		// An empty temporary folder means neither fixed-data file exists.
		string dir = Path.Combine(Path.GetTempPath(), "gm" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		DeviceBuilder b = Builder(dir, Side.Left);
		var e = Assert.Throws<DeviceBuilder.DeviceBuilderException>(() => b.BodyPartReferenceAndWorkingCreate("TTReferenceStump.ob3"));
		Assert.Contains(Path.Combine(dir, "TTReferenceStump.ob3"), e.Message);
		// A reference body part is created directly, so the device step gets past the stump and
		// then fails on the device file.
		b.GM.Create(DeviceBuilder.ReferenceBodyPartName);
		e = Assert.Throws<DeviceBuilder.DeviceBuilderException>(() => b.DeviceReferenceAndWorkingCreate(false, 10, 10));
		Assert.Contains(Path.Combine(dir, "229") + ".ob3", e.Message);
		Directory.Delete(dir, true);
	}

	static Bitmap Shot(GeoModeller gm)
	{
		Bitmap bmp = new Bitmap(gm.Width, gm.Height);
		gm.DrawToBitmap(bmp, new Rectangle(0, 0, gm.Width, gm.Height));
		return bmp;
	}

	/// <summary>
	/// Compares every second pixel in each direction, a quarter of the pixels, which is enough to
	/// tell whether the view changed. Both bitmaps must be at least as large as x.
	/// </summary>
	static bool Same(Bitmap x, Bitmap y)
	{
		for (int i = 0; i < x.Width; i += 2)
			for (int j = 0; j < x.Height; j += 2)
				if (x.GetPixel(i, j) != y.GetPixel(i, j)) return false;
		return true;
	}

	[Fact]
	public void ShowerSettingsReachTheControl()
	{
		DeviceBuilder b = Builder(FixedData, Side.Left);
		b.BodyPartReferenceAndWorkingCreate("TTReferenceStump.ob3");
		GeoModeller gm = b.GM;
		gm.Size = new Size(200, 200);
		DeviceShower shower = new DeviceShower { GM = gm };
		// Refresh throws while no model is active, and it succeeds once the working body part is
		// made active.
		Assert.Throws<GeoModellerException>(() => shower.Refresh(true, false));
		b.WorkingBodyPartSetActive();
		shower.Refresh(true, true);

		shower.BackgroundColour = Color.FromArgb(255, 0, 128);
		Assert.Equal(Color.FromArgb(255, 0, 128), gm.BackColor);
		shower.CameraOrientation = MELTAZA.ELNOREN.Direction.Anterior;
		Assert.Equal(MELTAZA.ELNOREN.Direction.Anterior, gm.GetCameraOrientation());
		// Turning from front to lateral and then switching Gouraud to wireframe must each change
		// the picture.
		shower.SurfaceAppearance = GeoModel.GeoModel.ObjectAppearance.Gouraud;
		Bitmap front = Shot(gm);
		shower.CameraOrientation = MELTAZA.ELNOREN.Direction.Lateral;
		Bitmap side = Shot(gm);
		Assert.False(Same(front, side));
		shower.SurfaceAppearance = GeoModel.GeoModel.ObjectAppearance.Wireframe;
		Bitmap wire = Shot(gm);
		Assert.False(Same(side, wire));

		// A polyline is set for the Arch patch to draw. Showing the patch makes archplateau and
		// archboundary visible, and hiding it brings back the exact wireframe picture.
		gm.PolylineSet("archplateau", new System.Collections.Generic.List<Vec3D> { new Vec3D(-40, 0, 100), new Vec3D(40, 0, 100) });
		shower.SetPatchVisibility("Arch", true);
		Assert.True(gm.GetPolylineVisibility("archplateau") && gm.GetPolylineVisibility("archboundary") && shower.GetPatchVisibility("Arch"));
		Assert.False(Same(wire, Shot(gm)));
		shower.SetPatchVisibility("Arch", false);
		Assert.False(gm.GetPolylineVisibility("archboundary") || shower.GetPatchVisibility("Arch"));
		Assert.True(Same(wire, Shot(gm)));
	}

	/// <summary>
	/// Reads a non-public instance field of o by name.
	/// </summary>
	static object Field(object o, string name) { return o.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o); }

	/// <summary>
	/// Shows GeoModellerPresenter modally on the working body part. Its own GeoModeller, whose
	/// active model is DisplayModel, has as many sections as the source model. A timer started on
	/// Shown clicks the named button after 300 ms, so ShowDialog returns.
	/// </summary>
	static GeoModellerPresenter Presenter(string button, out System.Windows.Forms.DialogResult result)
	{
		DeviceBuilder b = Builder(FixedData, Side.Left);
		b.BodyPartReferenceAndWorkingCreate("TTReferenceStump.ob3");
		b.WorkingBodyPartSetActive();
		GeoModellerPresenter presenter = new GeoModellerPresenter { GeoModelPointer = b.GM.GetActiveModelPtr() };
		Assert.True(presenter.Initialise());
		GeoModeller shown = (GeoModeller)Field(presenter, "geoModeller");
		Assert.Equal("DisplayModel", shown.Active);
		Assert.Equal(b.GM.GetSections().Count, shown.GetSections().Count);
		System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 300 };
		timer.Tick += (s, e) => { timer.Stop(); ((System.Windows.Forms.Button)Field(presenter, button)).PerformClick(); };
		presenter.Shown += (s, e) => timer.Start();
		result = presenter.ShowDialog();
		return presenter;
	}

	[Fact]
	public void PresenterScreenshotOkOrCancel()
	{
		System.Windows.Forms.DialogResult result;
		GeoModellerPresenter p = Presenter("buttonScreenshot", out result);
		Assert.Equal(System.Windows.Forms.DialogResult.OK, result);
		// The screenshot button closes the dialog with OK and keeps a bitmap whose centre differs
		// from its corner. Cancel leaves Screenshot null.
		Bitmap shot = (Bitmap)p.Screenshot;
		Assert.True(shot.Width > 100 && shot.GetPixel(shot.Width / 2, shot.Height / 2) != shot.GetPixel(2, 2));
		p = Presenter("buttonCancel", out result);
		Assert.Equal(System.Windows.Forms.DialogResult.Cancel, result);
		Assert.Null(p.Screenshot);
	}
}
