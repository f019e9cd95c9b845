/*
 * Runs the editor's manufacturing menu commands in a production session and checks their effect on
 * the GeoModeller, the manufacturing settings and the menus. Production builds each session with
 * the editor's productionVersion set. ChooseFile and WhenShown answer the dialogs that the
 * commands open modally, while Heights and Key read model extents and send key presses.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Editors;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Tools;
using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;
using Xunit;
using static EditorSession;

/// <summary>Manufacturing in the editor, behind the edition check: each test sets productionVersion itself.</summary>
public class EditorManufacturingTests
{
	static EditorSession Production()
	{
		// The callback receives the editor and sets its private productionVersion to true by
		// reflection.
		return new EditorSession("job.txt", null, editor => typeof(TTViewEditor).GetField("productionVersion", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(editor, true));
	}

	[Fact]
	public void SetUpCreatesTheCarvingModelsAndTheSettingsDefaults()
	{
		using (EditorSession s = Production())
		{
			GeoModeller gm = s.Field<GeoModeller>("GM");
			Assert.True(gm.Exists("Carving"));
			Assert.True(gm.Exists("BigCarving"));
			Assert.Equal("Carving", gm.CarvingGM);
			ApplicationSettings settings = s.Field<ApplicationSettings>("appSettingsManufacture");
			Assert.Equal(10, settings.getMachineSettingDouble("Carver_toolRadiusInMM", 0));
			Assert.EndsWith("Manufacture\\TT", settings.GetMachineSetting("File_fixedDataPath"));
			Assert.Equal(202, settings.getMachineSettingDouble("BigCarvingModel_checkRingAP", 0));
			Assert.Equal(75, settings.getMachineSettingDouble("TECIndividualLiner_CollarHeight", 0));
			ToolStripItem menu = s.Field<ToolStripItem>("mnuManufacture");
			Assert.True(menu.Available && menu.Enabled);
			Assert.False(s.Field<ToolStripItem>("mnuManufactureOpenBlankForLiner").Available);
		}
	}

	static readonly string Manufacture = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Manufacture", "TT");

	/// <summary>Answers the next file dialog with this file, as a user typing its name and pressing Open.</summary>
	static void ChooseFile(string file)
	{
		// Must be called before the click that opens the dialog, since the dialog then blocks the
		// test. The timer polls every 100 ms for a form containing a "File name:" control, types
		// the file into its empty combo box and presses Open.
		Timer timer = new Timer { Interval = 100 };
		timer.Tick += delegate
		{
			Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => EditorSession.All(f).Any(c => c.Text == "File name:"));
			if (dialog == null) return;
			timer.Stop();
			EditorSession.All(dialog).OfType<ComboBox>().First(c => c.Text == "").Text = file;
			EditorSession.All(dialog).OfType<Button>().First(b => b.Text == "Open").PerformClick();
		};
		timer.Start();
	}

	/// <summary>The lowest and highest z of a model.</summary>
	static double[] Heights(GeoModeller gm, string model)
	{
		Vec3D min = new Vec3D(), max = new Vec3D();
		// The active model is saved and restored, so measuring does not change what the editor has
		// active.
		string active = gm.Active;
		gm.Active = model;
		gm.EnquireModelBounds(min, max, false);
		gm.Active = active;
		return new[] { min.z, max.z };
	}

	[Fact]
	public void OptionsFromTheMenuShowTranslatedTextsAndOKWritesTheSettingsAndLeavesTheLongitudinalView()
	{
		using (EditorSession s = Production())
		{
			GeoModeller gm = s.Field<GeoModeller>("GM");
			gm.ViewSelection = ViewSelectionType.vsLongView;
			string caption = null, labels = null;
			WhenShown<ManufacturingOptions>(f =>
			{
				caption = f.Text;
				labels = string.Join("|", EditorSession.All(f).Select(c => c.Text));
				// Diameter 16 is stored as radius 8, which a fresh ApplicationSettings on the
				// editor's manufacture config reads back below, showing it was written.
				f.Controls.Find("textBoxToolDiameter", true)[0].Text = "16";
				((Button)f.Controls.Find("buttonOK", true)[0]).PerformClick();
			});
			s.Click("mnuManufactureOptions_Click");
			Assert.Equal("Manufacturing Options", caption);
			Assert.Contains("|Toolpath directory", labels);
			Assert.Contains("|Raw axial range (Z)|", labels);
			Assert.Contains("|Standard model|", labels);
			Assert.Equal(8, new ApplicationSettings(typeof(TTViewEditor).Assembly.GetName(), "TTViewEditorManufacture.config").getMachineSettingDouble("Carver_toolRadiusInMM", 0));
			Assert.Equal(ViewSelectionType.vsCAD, gm.ViewSelection);
			Assert.False(s.Field<PictureBox>("pictureBoxRotateLongitudinalLeft").Visible);
		}
	}

	[Fact]
	public void OpeningABlankForTheSocketPutsTheCarvingInItAndShowsTheLongitudinalView()
	{
		using (EditorSession s = Production())
		{
			GeoModeller gm = s.Field<GeoModeller>("GM");
			ChooseFile(Path.Combine(Manufacture, "BLANK220.PRF"));
			s.Click("mnuManufactureOpenBlankForSocket_Click");
			Assert.Equal("WorkingDevice", gm.Active);
			Assert.Equal(ViewSelectionType.vsLongView, gm.ViewSelection);
			Assert.Equal(new[] { "Carving Blue checkRing", "Blank Red", "Mandrel Red" }, gm.LongitudinalModels);
			Assert.Equal(750, Heights(gm, "Mandrel")[1]);
			// the working device with 20 above its trimline, its check ring's top (35 above) 1 below the blank's end
			double[] device = Heights(gm, "WorkingDevice"), carving = Heights(gm, "Carving");
			Assert.Equal(750 - 1 - 35, carving[1], 6);
			// The carving spans the device's height plus 20: a device from 0 to 300 gives a
			// carving 320 tall.
			Assert.Equal(device[1] - device[0] + 20, carving[1] - carving[0], 6);
			Assert.True(s.Field<ToolStripItem>("mnuManufactureMakeToolpath").Enabled);
			Assert.True(s.Field<PictureBox>("pictureBoxRotateLongitudinalRight").Visible);

			ApplicationSettings settings = s.Field<ApplicationSettings>("appSettingsManufacture");
			settings.SetMachineSetting("File_mandrelFileName", "NONE.PRF");
			ChooseFile(Path.Combine(Manufacture, "BLANK220.PRF"));
			// The mandrel path is the fixed data folder joined with File_mandrelFileName, so a
			// name that does not exist fails the whole command with this message.
			Assert.Equal("The mandrel file " + Manufacture + Path.DirectorySeparatorChar + "NONE.PRF is missing.", Assert.Throws<MELTAZA.ELNOREN.OBException>(() => s.Click("mnuManufactureOpenBlankForSocket_Click")).Message);
		}
	}

	[Fact]
	public void TheLongitudinalViewTurnsByKeysButtonsAndViewDirection()
	{
		using (EditorSession s = Production())
		{
			GeoModeller gm = s.Field<GeoModeller>("GM");
			ChooseFile(Path.Combine(Manufacture, "BLANK220.PRF"));
			s.Click("mnuManufactureOpenBlankForSocket_Click");
			double start = gm.LongitudinalAngle;
			// Each Right key turns the view by 10 degrees and each Left by 10 back, so the net is
			// +10; from 355 the angle wraps to 5.
			Key(s, Keys.Right);
			Key(s, Keys.Right);
			Key(s, Keys.Left);
			Assert.Equal((start + 10) % 360, gm.LongitudinalAngle);

			// held down, the button turns on every tick of the timer; released, it stops
			start = gm.LongitudinalAngle;
			s.Call("pictureBoxRotateLongitudinalLeft_MouseDown", null, null);
			// Pumps messages for at most 3 seconds until the leftward turn reaches 30; (start -
			// angle + 360) % 360 is that turn with wrap-around, so start 10 and angle 340 give 30.
			for (DateTime end = DateTime.Now.AddSeconds(3); DateTime.Now < end && (start - gm.LongitudinalAngle + 360) % 360 < 30; System.Threading.Thread.Sleep(10)) Application.DoEvents();
			s.Call("pictureBoxRotateLongitudinalLeft_MouseUp", null, null);
			double held = gm.LongitudinalAngle;
			Assert.Equal(30, (start - held + 360) % 360);
			// Pumping another 250 ms after the mouse-up checks that the turning has stopped.
			for (DateTime end = DateTime.Now.AddMilliseconds(250); DateTime.Now < end; System.Threading.Thread.Sleep(10)) Application.DoEvents();
			Assert.Equal(held, gm.LongitudinalAngle);
			// A press and immediate release turns once by 10, so the first step happens on
			// mouse-down, before any timer tick.
			s.Call("pictureBoxRotateLongitudinalRight_MouseDown", null, null);
			s.Call("pictureBoxRotateLongitudinalRight_MouseUp", null, null);
			Assert.Equal((held + 10) % 360, gm.LongitudinalAngle);

			s.Click("mnuViewLateral_Click");
			Assert.Equal(90, gm.LongitudinalAngle);
		}
	}

	static void Key(EditorSession s, Keys key)
	{
		// Builds a WM_KEYDOWN message with no window handle and passes it with the key to the
		// editor's ProcessCmdKey.
		Message msg = Message.Create(IntPtr.Zero, WindowsMessage.WM_KEYDOWN, IntPtr.Zero, IntPtr.Zero);
		s.Call("ProcessCmdKey", msg, key);
	}

	[Fact]
	public void ShowTransparentLinerShowsTheCarvingWithTheBigCarvingAtPointThree()
	{
		using (EditorSession s = Production())
		{
			GeoModeller gm = s.Field<GeoModeller>("GM");
			s.Click("mnuManufactureShowTransparentLiner_Click");
			Assert.Equal("Carving", gm.Active);
			Assert.Equal(0.3, ((System.Collections.Generic.Dictionary<string, double>)typeof(GeoModeller).GetField("addedModels", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(gm))["BigCarving"]);
		}
	}

	[Fact]
	public void MakeToolpathAnswersWithItsMessageAndTheRoutingCardIsOffered()
	{
		using (EditorSession s = Production())
		{
			// The toolpath command throws its message here instead of making a toolpath, while the
			// routing card report is still listed and prepares.
			Assert.Equal("Make Toolpath not available under WIN64", Assert.Throws<MELTAZA.ELNOREN.OBException>(() => s.Click("mnuManufactureMakeToolpath_Click")).Message);
			MELTAZA.ELNOREN.PrintableReportDetails[] reports = s.Editor.GetPrintableReportDetails();
			Assert.Equal(new[] { "SocketView", "Manufacturing" }, reports.Select(r => r.ReportID));
			Assert.Equal("Routing Card", reports[1].DisplayName);
			Assert.True(s.Editor.PreparePrintableReport(reports[1]));
		}
	}
}
