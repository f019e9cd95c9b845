/*
 * Drives GeoModellerManufacture end to end against a GeoModeller holding the models "Carving" and
 * "BigCarving", with settings kept in a fresh temporary folder. The constructor wires the
 * settings, the GeoModeller and the job type into the manufacture object. SetUp then fills the
 * settings defaults, points the fixed data at the shipped files and copies the settings into the
 * GeoModeller. LoadCarvingInBlank adds the reference device, the blank and the mandrel on top of
 * that.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
using MELTAZA.ELNOREN.Tools;
using Xunit;

public class CarvingTests : IDisposable
{
	static readonly string FixedData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Editors", "TTViewEditor", "FixedData");
	static readonly string Manufacture = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Manufacture", "TT");
	readonly string dir = Path.Combine(Path.GetTempPath(), "carve" + Guid.NewGuid().ToString("N"));
	readonly ApplicationSettings settings;
	readonly GeoModeller gm = new GeoModeller();
	readonly GeoModellerManufacture manufacture = new GeoModellerManufacture();

	public CarvingTests()
	{
		Directory.CreateDirectory(dir);
		// SettingsFolder is static, so every ApplicationSettings made afterwards in the process
		// reads and writes this folder until it is changed again.
		ApplicationSettings.SettingsFolder = dir;
		settings = new ApplicationSettings(new AssemblyName("CarvingTests"), "Manufacture.config");
		gm.Create("Carving");
		gm.Create("BigCarving");
		gm.CarvingGM = "Carving";
		manufacture.GeoModeller = gm;
		manufacture.ApplicationSettings = settings;
		manufacture.JobType = "TT";
		// The default File_fixedDataPath is built under this root: with JobType "TR" it becomes
		// dir\Manufacture\TR, as the first fact checks.
		manufacture.OBRootPath = dir;
	}

	public void Dispose() { gm.Dispose(); Directory.Delete(dir, true); }

	/// <summary>Settings with their defaults and the shipped fixed data, handed to the engine.</summary>
	void SetUp()
	{
		manufacture.AppSettingsSetUp(false, false);
		// The default fixed data path lies under the temporary root, which holds no files, so it
		// is redirected to the shipped Manufacture\TT data before the settings are copied into the
		// GeoModeller.
		settings.SetMachineSetting("File_fixedDataPath", Manufacture);
		manufacture.AppSettingsToGM();
	}

	/// <summary>The reference device in "Carving", its blank and mandrel in the longitudinal view.</summary>
	void LoadCarvingInBlank()
	{
		gm.Active = "Carving";
		gm.OpenFile(FileOption.File_OB3, Path.Combine(FixedData, "229.ob3"));
		SetUp();
		// The blank is given by full path, but the mandrel file is looked up in the fixed data
		// folder named in the settings, so SetUp has to run first.
		manufacture.InitializeLongitudinal(Path.Combine(Manufacture, "BLANK220.PRF"), false);
		manufacture.ReadMandrelFile(true);
	}

	/// <summary>
	/// Returns the upper corner of a model's bounding box and leaves that model active, which is
	/// why the toolpath fact sets gm.Active back to "Carving" before reading landmarks.
	/// </summary>
	static Vec3D Max(GeoModeller gm, string model)
	{
		Vec3D min = new Vec3D(), max = new Vec3D();
		gm.Active = model;
		gm.EnquireModelBounds(min, max, false);
		return max;
	}

	[Fact]
	public void SettingsSetUpFillsBlanksKeepsSetOnesAndGoesToBothCarvingModels()
	{
		// Set before the first setup: 0.5 must survive it while the blanks are filled with the
		// "TR" defaults, such as tool radius 7.5.
		settings.SetMachineSetting("Carver_fineFeedInMM", 0.5);
		manufacture.JobType = "TR";
		manufacture.AppSettingsSetUp(false, false);
		Assert.Equal(7.5, settings.getMachineSettingDouble("Carver_toolRadiusInMM", 0));
		Assert.Equal(0.5, settings.getMachineSettingDouble("Carver_fineFeedInMM", 0));
		Assert.Equal(35, settings.getMachineSettingDouble("CarvingModel_checkRingHeight", 0));
		Assert.Equal(Path.Combine(dir, "Manufacture\\TR"), settings.GetMachineSetting("File_fixedDataPath"));
		Assert.Equal("", settings.GetMachineSetting("BigCarvingModel_checkRingAP"));
		Assert.Equal("", settings.GetMachineSetting("TECIndividualLiner_CollarHeight"));

		// Clearing the radius makes the second setup refill it, now with the "TT" default of 10;
		// with both flags true the BigCarving and individual-liner settings, left empty before,
		// are filled too.
		settings.SetMachineSetting("Carver_toolRadiusInMM", "");
		manufacture.JobType = "TT";
		manufacture.AppSettingsSetUp(true, true);
		Assert.Equal(10, settings.getMachineSettingDouble("Carver_toolRadiusInMM", 0));
		Assert.Equal(202, settings.getMachineSettingDouble("BigCarvingModel_checkRingAP", 0));
		Assert.Equal(75, settings.getMachineSettingDouble("TECIndividualLiner_CollarHeight", 0));

		// After the copy, CarvingModelParas follows CarvingGM: "Carving" reads 200 while
		// "BigCarving" reads 202, the BigCarvingModel_checkRingAP value.
		manufacture.AppSettingsToGM();
		Assert.Equal("Carving", gm.CarvingGM);
		Assert.Equal(MachineType.B1700, gm.MachineParas.machineType);
		Assert.Equal(750, gm.MachineParas.machineAxialRange);
		Assert.Equal(10, gm.MachineParas.toolRadiusInMM);
		Assert.Equal(200, gm.CarvingModelParas.checkRingAP);
		gm.CarvingGM = "BigCarving";
		Assert.Equal(202, gm.CarvingModelParas.checkRingAP);
		Assert.Equal(9, gm.CarvingModelParas.checkRingNotchDepth);
	}

	[Fact]
	public void LongitudinalViewPlacesBlankCarvingAndMandrelAndTurnsByStrips()
	{
		SetUp();
		Assert.Equal("Missing blank file", Assert.Throws<GeoModellerManufactureException>(() => manufacture.InitializeLongitudinal(Path.Combine(dir, "NONE.PRF"), false)).Message);
		manufacture.InitializeLongitudinal(Path.Combine(Manufacture, "BLANK220.PRF"), false);
		Assert.Equal(new[] { "Carving Blue checkRing", "Blank Red", "Mandrel Red" }, gm.LongitudinalModels);
		Assert.Equal(750, Max(gm, "Blank").z);
		manufacture.ReadMandrelFile(true);
		Assert.Equal(750, Max(gm, "Mandrel").z);
		// ReadMandrelFile takes the file name from the settings at each call, so naming a file
		// that does not exist makes the next call throw.
		settings.SetMachineSetting("File_mandrelFileName", "NONE.PRF");
		Assert.Equal("Missing mandrel file", Assert.Throws<GeoModellerManufactureException>(() => manufacture.ReadMandrelFile(true)).Message);

		// Three steps turn the view by 30 degrees, 10 per step, and the camera azimuth follows the
		// longitudinal angle.
		manufacture.RotateLongitudinalView(3, true);
		Assert.Equal(30, gm.LongitudinalAngle);
		Assert.Equal(30, gm.CameraAzimuth);
		// Orienting sets an absolute angle rather than adding to the current one: posX gives 270,
		// then negY gives 0.
		manufacture.CameraOrient(MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.Direction.posX);
		Assert.Equal(270, gm.LongitudinalAngle);
		manufacture.CameraOrient(MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.Direction.negY);
		Assert.Equal(0, gm.LongitudinalAngle);
	}

	[Fact]
	public void ToolpathFollowsTheCarvingInTheBlankAndIsSavedWithHeaderAndFooter()
	{
		LoadCarvingInBlank();
		manufacture.CarvingModelSetUp(false, true, true);
		gm.Active = "Carving";
		// the check ring's top (35 above the model's top) sits distanceFromTable (1) below the blank's end at 750
		Assert.Equal(750 - 1 - 35, Max(gm, "Carving").z, 6);
		Assert.Equal(0, manufacture.CarvingClashTest(3, 0));
		Assert.Equal(3, manufacture.CarvingClashTest(1000, 1000));

		manufacture.MakeToolpath("Carving", "CarvingToolpath", true, true, true, false);
		// The name joins folder, job type and production number with the .MPF extension: dir, "TT"
		// and "00042" give dir\TT00042.MPF.
		string file = manufacture.GetToolpathFilename(dir, "TT", "00042");
		Assert.Equal(Path.Combine(dir, "TT00042.MPF"), file);
		string header, footer;
		manufacture.GetToolpathHeaderFooterStrings("BLANK220.PRF", "00042", "", out header, out footer);
		manufacture.SaveToolpath("CarvingToolpath", header, footer, file);
		// The split yields an element after the final '\n', so M30 is checked at Length - 2, one
		// element before the end.
		string[] lines = File.ReadAllText(file).Split('\n');
		Assert.Equal(";B1700, Blank - BLANK220.PRF", lines[0]);
		Assert.Equal("N1 ;Production 00042", lines[2]);
		Assert.Equal("M30", lines[lines.Length - 2]);
		// turns every feed step (2) down from the ring's top at 749; there the tool's centre runs its radius (10) outside the model
		gm.Active = "Carving";
		double a = gm.EnquireLandmarkExtents(669).a;
		Assert.Contains(string.Format(System.Globalization.CultureInfo.InvariantCulture, "X{0:0.000} Y0.000 Z669.000", a + 10), lines);
		Assert.True(manufacture.ToolpathOutsideMandrel("CarvingToolpath"));

		gm.Create("Carving");
		Assert.Equal("Cannot set carving axis", Assert.Throws<GeoModellerManufactureException>(() => manufacture.CarvingModelSetUp(false, true, true)).Message);
	}

	[Fact]
	public void OptionsDialogShowsWritesValidEntriesAndKeepsInvalidOnesOpen()
	{
		manufacture.AppSettingsSetUp(false, false);
		settings.SetMachineSetting("Carver_machineType", (int)MachineType.TRM);
		using (ManufacturingOptions dialog = Dialog())
		{
			Assert.Equal("Fadal TRM", Box(dialog, "comboBoxMachineType").Text);
			Assert.Equal("574", Box(dialog, "textBoxMachineRange").Text);
			Assert.Equal("20", Box(dialog, "textBoxToolDiameter").Text);
			Box(dialog, "comboBoxMachineType").Text = "ABT";
			// The dialog shows a diameter, twice the stored radius: entering 12 stores radius 6 on
			// OK, and the type chosen by its text is stored as its enum value.
			Box(dialog, "textBoxToolDiameter").Text = "12";
			((Button)Box(dialog, "buttonOK")).PerformClick();
			Assert.True(dialog.IsDisposed);
		}
		Assert.Equal(6, settings.getMachineSettingDouble("Carver_toolRadiusInMM", 0));
		Assert.Equal(MachineType.ABT, (MachineType)settings.getMachineSettingInt("Carver_machineType", 0));

		using (ManufacturingOptions dialog = Dialog())
		{
			Box(dialog, "textBoxFineFeed").Text = "fine";
			string shown = null;
			// PerformClick below opens the error box and stays inside it until the box is closed.
			// A timer therefore polls every 50 ms for a second open form, finds the message among
			// the form's string fields through reflection and closes the box so the click can
			// finish.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != dialog);
				if (box == null) return;
				timer.Stop();
				shown = box.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Select(f => f.GetValue(box) as string).FirstOrDefault(t => t == "Invalid entry");
				box.Close();
			};
			timer.Start();
			((Button)Box(dialog, "buttonOK")).PerformClick();
			Assert.Equal("Invalid entry", shown);
			Assert.True(dialog.Visible);
			Assert.Equal(1, settings.getMachineSettingDouble("Carver_fineFeedInMM", 0));
		}
	}

	ManufacturingOptions Dialog()
	{
		ManufacturingOptions dialog = new ManufacturingOptions();
		dialog.ShowBigCarvingSettings = true;
		dialog.ApplicationSettings = settings;
		dialog.SetText(ManufacturingOptionsText.ErrorInvalidEntryOrEntries, "Invalid entry");
		dialog.Show();
		return dialog;
	}

	static Control Box(Form dialog, string name) { return dialog.Controls.Find(name, true)[0]; }
}
