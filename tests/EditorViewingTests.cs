/*
 * Exercises the viewing features of the editor on the sample job through EditorSession. These
 * include turning the camera from the view menu, the view selector and the best-view buttons;
 * zoom, pan and rotate from the view toolbar; measuring; limb statistics; the socket view report;
 * view options and diagnostics; and the completeness of the text file. Event handlers are invoked
 * by name with s.Call or s.Click, and mouse input reaches the GeoModeller through its protected
 * OnMouse methods, called by reflection. Drawing and model extent are checked by rendering the
 * view to a bitmap and scanning pixels, and dialogs are answered by timers armed before the action
 * that opens them.
 */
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
using static EditorSession;

/// <summary>Viewing, measuring, limb statistics, reports, options, diagnostics and texts of the editor opened on the sample job.</summary>
public class EditorViewingTests
{
	/// <summary>
	/// The enum name and the menu suffix are the same word, so each pass checks that the menu item
	/// turns the camera to its own direction and becomes checked. Patch A1 is switched on first, to
	/// show that turning the view keeps patch visibility.
	/// </summary>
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

			// The selector's own Direction type is used here, and its negY region turns the camera
			// to Medial.
			s.Call("viewSelector1_RegionClick", s.Editor, new RegionClickEventArgs(MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes.Direction.negY));
			Assert.Equal(Direction.Medial, shower.CameraOrientation);
			AdjustmentSelectionHandle ml = s.Field<AdjustmentSelectionHandle>("handleProximalML");
			// A best-view click turns the camera to the direction that the clicked handle reports.
			s.Call("adjustmentSelectionHandle_BestViewDirectionClick", ml, EventArgs.Empty);
			Assert.Equal(ml.BestViewDirection, shower.CameraOrientation);
			PatchSelectionHandle lateral = s.Field<PatchSelectionHandle>("handleLateralPatch0");
			s.Call("patchSelectionHandle_BestViewDirectionClick", lateral, EventArgs.Empty);
			Assert.Equal(lateral.BestViewDirection, shower.CameraOrientation);
			// The view is set back to Anterior, so the extent measured next belongs to a known
			// view.
			s.Click("mnuViewAnterior_Click");

			// fitted holds the first and last model column in the middle row. Zooming in widens
			// that span, and two zoom-outs make it narrower than fitted.
			int[] fitted = Extent(gm);
			ToolBar(s, ViewToolBarButton.ZoomIn);
			Assert.True(Extent(gm)[1] - Extent(gm)[0] > fitted[1] - fitted[0]);
			ToolBar(s, ViewToolBarButton.ZoomOut);
			ToolBar(s, ViewToolBarButton.ZoomOut);
			Assert.True(Extent(gm)[1] - Extent(gm)[0] < fitted[1] - fitted[0]);
			ToolBar(s, ViewToolBarButton.FitScreen);
			Assert.Equal(fitted, Extent(gm));
			ToolBar(s, ViewToolBarButton.Pan);
			// A 40-pixel pan moves the model's left edge by exactly 40 columns, for example from
			// column 120 to column 160.
			Drag(gm, 40);
			Assert.Equal(fitted[0] + 40, Extent(gm)[0]);
			ToolBar(s, ViewToolBarButton.FitScreen);
			Assert.Equal(fitted, Extent(gm));
			// With Select chosen, a drag across half the view leaves the camera where it was. The
			// same drag with Rotate turns it from Anterior to Medial.
			ToolBar(s, ViewToolBarButton.Select);
			Drag(gm, gm.Width / 2);
			Assert.Equal(Direction.Anterior, gm.GetCameraOrientation());
			ToolBar(s, ViewToolBarButton.Rotate);
			Drag(gm, gm.Width / 2);
			Assert.Equal(Direction.Medial, gm.GetCameraOrientation());
			Assert.True(shower.GetPatchVisibility("A1"));
		}

		// In THMode the socket has no adjustment handles or graphics, and the view still turns.
		using (EditorSession s = new EditorSession("job.txt", null, editor =>
		{
			// The setting is written in beforeShown, which runs after the editor is created and
			// before the window is shown. The assertions below show that it is in force by then.
			ApplicationSettings settings = new ApplicationSettings(typeof(Editor2).Assembly.GetName());
			settings.SetMachineSetting("THMode", true);
			settings.WriteSettings();
		}))
		{
			Assert.Null(s.Field<AdjustmentCollection>("adjustmentGraphics"));
			s.Click("mnuViewPosterior_Click");
			Assert.Equal(Direction.Posterior, s.Field<GeoModeller>("GM").GetCameraOrientation());
		}
	}

	/// <summary>
	/// Calls the toolbar's click handler with the given button, as a press of that button would.
	/// </summary>
	private static void ToolBar(EditorSession s, ViewToolBarButton button)
	{
		s.Call("viewToolBar1_ButtonClick", s.Editor, new ButtonClickEventArgs(button));
	}

	/// <summary>The first and last column of the model in the view's middle row.</summary>
	private static int[] Extent(GeoModeller gm)
	{
		// The background colour is taken from pixel (0, 0), and every column of the middle row
		// with another colour counts as model. First throws if that row holds no model.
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
		// Down, move and up are sent in that order, and the move carries the left button, so the
		// GeoModeller sees one complete drag.
		Mouse(gm, "OnMouseDown", x, y, MouseButtons.Left);
		Mouse(gm, "OnMouseMove", x + dx, y, MouseButtons.Left);
		Mouse(gm, "OnMouseUp", x + dx, y, MouseButtons.Left);
	}

	private static void Mouse(Control c, string method, int x, int y, MouseButtons button)
	{
		// OnMouseDown, OnMouseMove and OnMouseUp are protected members of Control, so they are
		// reached by reflection, with one click and no wheel movement.
		c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
	}

	/// <summary>
	/// Measure mode shows the handle layout and a tracking handle that reports level,
	/// circumference, volume, AP and ML for the section under the mouse.
	/// </summary>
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
			// ZLevel is counted down from the start of circumference, so the section under the
			// mouse lies at start - level. For example, a start of 300 and a level of 80 give z
			// 220.
			double start = gm.LandmarkEnquireXYZ(Landmark.lmSTARTCIRCUMFERENCE).z;
			Mouse(gm, "OnMouseMove", gm.Width / 2, gm.Height / 2, MouseButtons.None);
			int level = Value(tracking, "ZLevel");
			Assert.True(level > 0);
			SectionMeasurements at = gm.EnquireDimensionsAtZ(start - level);
			double volume;
			gm.VolumeDistally(start - level, out volume);
			// The labels show whole numbers, so circumference and volume are compared within 2 and
			// AP and ML within 1.
			Assert.InRange(Value(tracking, "Circumference") - at.circ, -2, 2);
			Assert.InRange(Value(tracking, "Volume") - volume, -2, 2);
			// AP is the anterior minus the posterior silhouette extent, and ML is the lateral
			// minus the medial one.
			Assert.InRange(Value(tracking, "AP") - (at.sil.asection - at.sil.psection), -1, 1);
			Assert.InRange(Value(tracking, "ML") - (at.sil.l - at.sil.m), -1, 1);
			// Above the start of circumference only the level and ML are shown.
			for (int y = 0; y < gm.Height / 2 && Value(tracking, "ZLevel") >= 0; y++) Mouse(gm, "OnMouseMove", gm.Width / 2, y, MouseButtons.None);
			// The loop above moves the mouse down from the top row until ZLevel turns negative,
			// which happens above the start of circumference and within the upper half of the
			// view.
			Assert.True(Value(tracking, "ZLevel") < 0);
			Assert.Equal("", Label(tracking, "Circumference") + Label(tracking, "Volume") + Label(tracking, "AP"));
			Assert.NotEqual("", Label(tracking, "ML"));

			// Entering the tab after another tab changed the socket rebuilds the handles, still shown.
			DataBlob job = (DataBlob)typeof(Editor2).GetProperty("MyDataBlob", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s.Editor);
			// The job's stretch changes before BecomeActive, so the rebuilt length header must
			// show the default plus 6: a default of 254 shows 260mm.
			job.SetJobValue("DistalLengthStretchAdjustment", 6);
			s.Editor.BecomeActive();
			Assert.Equal(Text(20400) + ": " + (s.Field<TTSocketBuilderData>("data").MPTtoTDEDefault + 6) + "mm", s.Field<SelectionHandle>("handleSocketLength").HeaderText);
			Assert.True(layout.Visible && bar.MeasureSelected);

			// A second Measure click turns measuring off and hides the layout.
			s.Call("measureToolBar1_MeasureToolBarClick", bar, new MeasureToolBarClickEventArgs());
			Assert.False(layout.Visible || bar.MeasureSelected);
		}
	}

	/// <summary>
	/// One earlier job of each side is passed in, but only one is loaded, as
	/// HistoricalLimb0BodyPart, while the working device stays active. The dialog's Print button
	/// raises PrintMyData with the order form before Close is pressed.
	/// </summary>
	[Fact]
	public void LimbStatisticsCompareTheEarlierLimbsOfTheSameSideAndPrintTheOrderForm()
	{
		using (EditorSession s = new EditorSession("job.txt", new[] { "earlier-job-left.txt", "earlier-job-right.txt" }))
		{
			PrintoutType? printed = null;
			s.Editor.PrintMyData += (editor, printout) => printed = printout;
			ListView table = null;
			// The timer is armed before the click, because the statistics dialog is shown from
			// inside the click handler.
			WhenShown<TTLimbStatisticsDialog>(dialog => table = EditorSession.All(dialog).OfType<ListView>().Single(), "Print", "Close");
			s.Click("mnuViewLimbStatistics_Click");

			Assert.Equal(PrintoutType.OrderForm, printed);
			GeoModeller gm = s.Field<GeoModeller>("GM");
			Assert.Equal("WorkingDevice", gm.Active);
			Assert.True(gm.Exists("HistoricalLimb0BodyPart"));
			Assert.False(gm.Exists("HistoricalLimb1BodyPart"));
			string[] columns = table.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray();
			Assert.Equal(5, columns.Length);
			Assert.Contains("J-0871", columns[3]);
			// Row 5 differs between column 1 and column 3, so the earlier limb's column does not
			// just repeat the current job's values.
			Assert.NotEqual(table.Items[5].SubItems[1].Text, table.Items[5].SubItems[3].Text);
		}
	}

	/// <summary>
	/// The socket view report asks for confirmation first. Cancel stores nothing, while the
	/// confirming button stores the screenshot and the socket style as print values and writes
	/// job-SocketView.png at the screenshot's size. With no active model, no report is offered.
	/// </summary>
	[Fact]
	public void SocketViewReportStoresTheScreenshotAndStyleUnlessCancelled()
	{
		using (EditorSession s = new EditorSession())
		{
			PrintableReportDetails report = s.Editor.GetPrintableReportDetails().Single();
			Assert.Equal("SocketView", report.ReportID);
			DataBlob job = (DataBlob)typeof(Editor2).GetProperty("MyDataBlob", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(s.Editor);

			// The start lists the report and writes the screenshot beside the job file, unless cancelled.
			string png = Path.Combine(s.Folder, "job-SocketView.png");
			// The print button is the single drop-down button of the window's status strip.
			// ShowDropDown is called before each item is clicked, and the second time the list
			// must hold just the report's display name.
			ToolStripDropDownButton print = s.Window.Controls.OfType<StatusStrip>().Single().Items.OfType<ToolStripDropDownButton>().Single();
			EditorSession.PressWhenShown("Cancel");
			print.ShowDropDown();
			print.DropDownItems[0].PerformClick();
			// After Cancel the job has no ImageData and no PNG file exists.
			Assert.Null(job.GetPrintValue("ImageData"));
			Assert.False(File.Exists(png));
			string title = null;
			EditorSession.PressWhenShown(Text(80002), form => title = form.Text);
			print.ShowDropDown();
			Assert.Equal(new[] { report.DisplayName }, print.DropDownItems.Cast<ToolStripItem>().Select(i => i.Text));
			print.DropDownItems[0].PerformClick();
			Assert.Equal(Text(80001), title);
			Assert.IsAssignableFrom<Image>(job.GetPrintValue("ImageData"));
			Assert.Equal("PTS", job.GetPrintValue("SocketStyle"));
			using (Bitmap image = new Bitmap(png)) Assert.Equal(((Image)job.GetPrintValue("ImageData")).Size, image.Size);

			// With the active model cleared, GetPrintableReportDetails returns null, not an empty
			// list.
			s.Field<GeoModeller>("GM").Active = "";
			Assert.Null(s.Editor.GetPrintableReportDetails());
		}
	}

	/// <summary>
	/// Every check box in the options dialog is flipped and the dialog is closed with Text(10004),
	/// and hardware acceleration and GL warnings must follow the change. Saving diagnostics writes
	/// the stump and socket models into the fixed data folder, puts a table on the clipboard and
	/// sets the SaveDiagnostics machine setting.
	/// </summary>
	[Fact]
	public void ViewOptionsAndDiagnostics()
	{
		using (EditorSession s = new EditorSession())
		{
			GeoModeller gm = s.Field<GeoModeller>("GM");
			// The starting values are read first, so the test expects their opposites whatever
			// they were.
			bool acceleration = gm.HardwareAcceleration, warnings = gm.DisplayGLWarnings;
			WhenShown<MELTAZA.ELNOREN.Forms.DeviceViewOptions>(form => { foreach (CheckBox box in EditorSession.All(form).OfType<CheckBox>()) box.Checked = !box.Checked; }, Text(10004));
			s.Click("mnuDeviceViewOptions_Click");
			Assert.Equal(!acceleration, gm.HardwareAcceleration);
			Assert.Equal(!warnings, gm.DisplayGLWarnings);

			string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Editors", "TTViewEditor", "FixedData"), stump = Path.Combine(folder, "SampleJ-1002Stump.oba"), socket = Path.Combine(folder, "SampleJ-1002Socket.oba");
			// The diagnostic files are written into the program's fixed data folder, so finally
			// deletes them even if an assertion fails.
			try
			{
				s.Click("mnuDebugSaveDiagnostics_Click");
				Assert.True(File.Exists(stump) && File.Exists(socket));
				// Row 0 of the clipboard table names the sample and job, row 1 holds the headings
				// and row 2 the first section. Its first four columns are the rounded z at TDE,
				// ML, AP and circumference, and the volume column is not compared.
				string[] table = Clipboard.GetText().Split('\n');
				Assert.Equal("Sample\tJ-1002", table[0]);
				Assert.Equal("Z\tML\tAP\tCirc\tVol", table[1]);
				int[] row = table[2].Split('\t').Select(int.Parse).ToArray();
				SectionMeasurements top = gm.EnquireDimensionsAtZ(gm.LandmarkEnquireXYZ(Landmark.TDE).z);
				Assert.Equal(new[] { (int)Math.Round(gm.LandmarkEnquireXYZ(Landmark.TDE).z), (int)Math.Round(top.sil.l - top.sil.m), (int)Math.Round(top.sil.asection - top.sil.psection), (int)Math.Round(top.circ) }, row.Take(4));
				Assert.True(new ApplicationSettings(typeof(Editor2).Assembly.GetName()).getMachineSettingBoolean("SaveDiagnostics", false));
			}
			finally
			{
				File.Delete(stump);
				File.Delete(socket);
			}
		}
	}

	/// <summary>
	/// Every GetTranslation id found in the sources must have non-blank text. No menu item, control
	/// text or visible handle header may be empty or start with, or contain, '#'.
	/// </summary>
	[Fact]
	public void EveryTextComesFromTheTextFile()
	{
		// The sources are searched under src, four folders above the output folder. The pattern
		// matches calls such as GetTranslation(20200), GetTranslation(20200L) and
		// GetTranslation((int)20200, ...).
		string[] ids = Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "src"), "*.cs", SearchOption.AllDirectories)
			.SelectMany(f => System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(f), @"GetTranslation\((?:\((?:long|uint|int)\))?(\d+)L?[,)]").Cast<System.Text.RegularExpressions.Match>())
			// 10028 has no text, so its fallback, which lists what is missing, is shown.
			.Select(m => m.Groups[1].Value).Distinct().Where(id => id != "10028").ToArray();
		// Requiring more than 100 ids makes a wrong path or pattern fail the test instead of
		// passing with nothing checked.
		Assert.True(ids.Length > 100);
		Assert.All(ids, id => Assert.NotEqual("", Text(int.Parse(id)).Trim()));

		using (EditorSession s = new EditorSession())
		{
			// Measuring is turned on first, so the tracking handle and its labels are among the
			// controls checked below.
			s.Call("measureToolBar1_MeasureToolBarClick", s.Editor, new MeasureToolBarClickEventArgs());
			Func<ToolStripItem, System.Collections.Generic.IEnumerable<ToolStripItem>> items = null;
			// items is declared before it is assigned so the lambda can call itself, which yields
			// each menu item followed by all its nested drop-down items.
			items = item => new[] { item }.Concat((item as ToolStripMenuItem)?.DropDownItems.Cast<ToolStripItem>().SelectMany(items) ?? new ToolStripItem[0]);
			foreach (ToolStripItem item in s.Editor.EditorMenu.Items.Cast<ToolStripItem>().SelectMany(items).Where(i => !(i is ToolStripSeparator)))
				Assert.False(item.Text == "" || item.Text.StartsWith("#"), item.Name);
			foreach (Control c in EditorSession.All(s.Editor))
			{
				Assert.False(c.Text.StartsWith("#"), c.Name);
				SelectionHandle handle = c as SelectionHandle;
				if (handle != null && handle.Visible) Assert.False(handle.HeaderText == "" || handle.HeaderText.Contains("#"), handle.Name);
			}
		}
	}

	/// <summary>
	/// Reads the Text of the non-public field label&lt;name&gt;Value, for example labelMLValue for
	/// ML.
	/// </summary>
	private static string Label(Control c, string name)
	{
		return ((Label)c.GetType().GetField("label" + name + "Value", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c)).Text;
	}

	/// <summary>The number a tracking value label shows (without its unit).</summary>
	private static int Value(Control c, string name)
	{
		// Trailing m and c characters are trimmed to leave the number: "120mm" gives 120 and
		// "-5mm" gives -5.
		return int.Parse(Label(c, name).TrimEnd('m', 'c'));
	}
}
