/*
 * Drives the editor end to end through EditorSession, which copies the sample jobs into a new
 * temporary folder, opens one through Program.OpenJob and shows the window, so each test starts
 * from its own files. Private fields of the editor are read and written by reflection through
 * s.Field and s.SetField, and expected texts come from the shipped text file through Text. Dialogs
 * are answered by arming PressWhenShown before the session opens, because they appear while the
 * session is being created and shown. The last test changes ApplicationSettings and the current
 * folder directly and puts both back in its finally block.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MELTAZA.ELNOREN;
using MELTAZA.ELNOREN.Data;
using MELTAZA.ELNOREN.Editors;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Tools;
using Xunit;
using static EditorSession;

/// <summary>Opening a job through the program's start, missing job data, saving, and the catalogue's information.</summary>
public class EditorOpenJobTests
{
	/// <summary>
	/// The default job.txt holds everything the socket needs, so the build runs while the session
	/// opens and the working device is the active model. Each handle header is a text-file label, a
	/// colon, the default value and its unit: a proximalMLDefault of 45 would read Text(20200) + ":
	/// 45mm".
	/// </summary>
	[Fact]
	public void OpeningTheCompleteJobBuildsAndShowsTheSocket()
	{
		using (EditorSession s = new EditorSession())
		{
			TTSocketBuilderData data = s.Field<TTSocketBuilderData>("data");
			GeoModeller gm = s.Field<GeoModeller>("GM");
			Assert.Equal("WorkingDevice", gm.Active);
			Assert.True(data.proximalMLDefault > 0);
			Assert.Equal(Text(20200) + ": " + data.proximalMLDefault + "mm", s.Field<AdjustmentSelectionHandle>("handleProximalML").HeaderText);
			Assert.Equal(Text(20300) + ": " + data.proximalReductionPercentageDefault + "%", s.Field<AdjustmentSelectionHandle>("handleProximalReduction").HeaderText);
			// The socket length measured on the model is the MPT-to-TDE length the length handle adjusts.
			Assert.Equal(Text(20400) + ": " + data.MPTtoTDEDefault + "mm", s.Field<AdjustmentSelectionHandle>("handleSocketLength").HeaderText);

			Bitmap view = new Bitmap(gm.Width, gm.Height);
			gm.DrawToBitmap(view, new Rectangle(0, 0, gm.Width, gm.Height));
			// A corner pixel is compared with the centre pixel, and a difference shows that
			// something other than the background was drawn in the middle of the view.
			Assert.NotEqual(view.GetPixel(2, 2), view.GetPixel(gm.Width / 2, gm.Height / 2));
		}
	}

	/// <summary>
	/// Each row gives a sample job that lacks one piece of data, the button pressed on the dialog
	/// that reports it, the tab the editor must request and a phrase that one of the dialog's
	/// labels must contain.
	/// </summary>
	[Theory]
	[InlineData("job-no-socket-style.txt", "Go To Specification", "Specification", "Socket style")]
	[InlineData("job-photos-not-processed.txt", "Process Photos", "TTFotoEditor", "Photo processing is not complete")]
	public void MissingJobDataAsksForItAndRequestsItsTab(string job, string button, string tab, string missing)
	{
		// The callbacks fill these in: header and message when the dialog is seen, requested when
		// the editor raises TabSwitchRequested.
		string header = null, requested = null, message = null;
		// The texts of all labels are joined with line breaks, so Contains finds the phrase
		// whichever label holds it.
		EditorSession.PressWhenShown(button, form => { header = form.Text; message = string.Join("\n", EditorSession.All(form).OfType<Label>().Select(l => l.Text)); });
		// The handler is attached in beforeShown, which runs after OpenJob and before Show, so a
		// request raised while the window is being shown is still caught.
		using (EditorSession s = new EditorSession(job, null, editor => editor.TabSwitchRequested += (sender, e) => requested = e.TargetTab))
		{
			Assert.Equal("Cannot Build Socket", header);
			Assert.Contains(missing, message);
			Assert.Equal(tab, requested);
			// When the job cannot be built, the model view stays hidden.
			Assert.False(s.Field<GeoModeller>("GM").Visible);
		}
	}

	/// <summary>
	/// A job with an unknown socket style fails to build. The message box shows two texts joined by
	/// a blank line, the editor stops taking input and reports invalid, and closing the window adds
	/// only SocketDesignEnabled=true to the job file.
	/// </summary>
	[Fact]
	public void ASocketThatCannotBeBuiltIsReportedAndClosingWritesNoSocketValues()
	{
		string message = null;
		// The message is read from the dialog's non-public msgbox_text field before OK is pressed.
		EditorSession.PressWhenShown("OK", form => message = (string)form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form));
		using (EditorSession s = new EditorSession("job-unknown-socket-style.txt"))
		{
			string job = Path.Combine(s.Folder, "job-unknown-socket-style.txt");
			// Blank lines are left out of the snapshot, but the file written on closing is
			// compared with all its lines. It must therefore hold exactly these lines plus one
			// more, and no blank lines.
			string[] before = File.ReadAllLines(job).Where(l => l != "").ToArray();
			// Environment.NewLine is turned into \n so the comparison holds whatever line ending
			// the platform uses.
			Assert.Equal(Text(10009) + "\n\n" + Text(10010), message.Replace(Environment.NewLine, "\n"));
			Assert.True(s.Window.Visible);
			// The editor has asked to leave the tab and takes no more input: a press of Measure does nothing.
			Press(All(s.Editor).OfType<CheckBox>().Single(b => b.Text == "Measure"));
			Assert.True(s.Window.Visible);
			Assert.False(s.Field<MeasureToolBar>("measureToolBar1").MeasureSelected);
			Invalid invalid = new Invalid();
			Assert.Equal(ValidStatus.Invalid, s.Editor.ControlValuesValid(invalid));

			s.Window.Close();
			// Both sides are sorted, so the order in which the job file's lines are written does
			// not affect the result.
			Assert.Equal(before.Concat(new[] { "SocketDesignEnabled=true" }).OrderBy(l => l), File.ReadAllLines(job).OrderBy(l => l));
		}
	}

	[Fact]
	public void ClosingTheWindowWritesTheJobAndTheThumbnailBesideIt()
	{
		using (EditorSession s = new EditorSession())
		{
			// The GeoModeller is fetched before closing, so its size and centre colour can be
			// compared with the thumbnail afterwards.
			GeoModeller gm = s.Field<GeoModeller>("GM");
			s.Window.Close();
			string[] written = File.ReadAllLines(s.JobFile);
			Assert.Contains("PatientNo=00123", written);
			Assert.Contains("ReductionsAppliedForSocketStyle=PTS", written);
			// The bitmap is disposed inside the session, which releases the file before Dispose
			// deletes the folder.
			using (Bitmap thumbnail = new Bitmap(Path.Combine(s.Folder, "job-thumbnail.png")))
			{
				Assert.Equal(gm.Size, thumbnail.Size);
				Assert.NotEqual(thumbnail.GetPixel(2, 2), thumbnail.GetPixel(gm.Width / 2, gm.Height / 2));
			}
		}
	}

	/// <summary>
	/// ControlValuesToJobData copies the socket data into the job's values. A zero stretch
	/// adjustment removes DistalLengthStretchAdjustment instead of writing 0, the style and the
	/// default reduction are recorded, and the measured lengths go into state values.
	/// </summary>
	[Fact]
	public void LeavingTheTabWritesTheSocketValuesBack()
	{
		using (EditorSession s = new EditorSession())
		{
			TTSocketBuilderData data = s.Field<TTSocketBuilderData>("data");
			// MyDataBlob is a non-public property of Editor2, so it is read by reflection.
			DataBlob job = (DataBlob)typeof(Editor2).GetProperty("MyDataBlob", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(s.Editor);
			// The value is set to 7 first, so the test can show that a zero adjustment deletes it
			// rather than leaving it in place.
			job.SetJobValue("DistalLengthStretchAdjustment", 7);
			data.proximalReductionPercentageAdjustment = 2;
			data.distalLengthStretchAdjustment = 0;

			Assert.True(s.Editor.ControlValuesToJobData());
			Assert.Equal(2, job.GetJobValue("ProximalReductionPercentageAdjustment"));
			Assert.False(job.JobValueExists("DistalLengthStretchAdjustment"));
			Assert.Equal("PTS", job.GetJobValue("ReductionsAppliedForSocketStyle"));
			Assert.Equal(2, job.GetJobValue("DefaultProximalReductionPercentage"));
			Assert.StartsWith("outline", (string)job.GetJobValue("AnteriorOverlay"));
			Assert.Contains("patch A1", (string)job.GetJobValue("AnteriorOverlay"));
			Assert.Equal(data.MPTtoTDEDefault, job.GetStateValue("SocketCalculatedMPTtoDE"));
			Assert.Equal(data.EasySelectStumpCalculatedMPTtoDE, job.GetStateValue("StumpCalculatedMPTtoDE"));

			// After a failed build nothing is written and the tab reports invalid.
			s.SetField("jobFailedToBuild", true);
			// With jobFailedToBuild set by reflection, ControlValuesToJobData still returns true
			// but writes nothing. The job therefore keeps 2 even though the data now holds 9.
			data.proximalReductionPercentageAdjustment = 9;
			Assert.True(s.Editor.ControlValuesToJobData());
			Assert.Equal(2, job.GetJobValue("ProximalReductionPercentageAdjustment"));
			Invalid invalid = new Invalid();
			Assert.Equal(ValidStatus.Invalid, s.Editor.ControlValuesValid(invalid));
			// The element that ControlValuesValid reports as invalid is the build-failure text.
			Assert.Equal(Text(10009), invalid.Element);
		}
	}

	/// <summary>
	/// GetDBInfo returns a table whose column 0 holds, in rows 0 to 3, the server folder, the
	/// database name, the version and the date. The OSServer and OSDBName machine settings win over
	/// the folder passed in.
	/// </summary>
	[Fact]
	public void DatabaseInformationPrefersTheMachineSettings()
	{
		// A new temporary folder serves as both the settings folder and the current folder, so no
		// settings from other runs are read.
		string folder = Path.Combine(Path.GetTempPath(), "ttview-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(folder);
		ApplicationSettings.SettingsFolder = folder;
		string current = Environment.CurrentDirectory;
		Environment.CurrentDirectory = folder;
		try
		{
			// A relative server folder is the program's folder, whatever the current folder.
			string[,] info = TTViewEditor.GetDBInfo(".", "", "");
			// The current folder holds no database, so the version and date can only come from the
			// configuration beside the program. The folder is still returned as ".", exactly as it
			// was given.
			Assert.Equal(".", info[0, 0]);
			Assert.Equal("LLProstheticsConfig", info[1, 0]);
			Assert.Equal("3.2.0", info[2, 0]);
			// ToShortDateString makes the expected text follow the current culture's date format.
			Assert.Equal(new DateTime(2024, 5, 14).ToShortDateString(), info[3, 0]);

			// A copy of the shipped configuration under another name can be told apart from the
			// default by its name alone, while the version stays the same.
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LLProstheticsConfig.xml"), Path.Combine(folder, "Other.xml"));
			ApplicationSettings settings = new ApplicationSettings(typeof(TTViewEditor).Assembly.GetName());
			settings.SetMachineSetting("OSServer", folder);
			settings.SetMachineSetting("OSDBName", "Other");
			// Once the settings are written, the next call gets the program folder, so a result of
			// folder and Other can only come from the machine settings.
			settings.WriteSettings();
			info = TTViewEditor.GetDBInfo(AppDomain.CurrentDomain.BaseDirectory, "", "");
			Assert.Equal(folder, info[0, 0]);
			Assert.Equal("Other", info[1, 0]);
			Assert.Equal("3.2.0", info[2, 0]);
		}
		finally
		{
			// The current folder is moved back before the temporary folder is deleted, because
			// until then it is that folder. The steps sit in finally so later tests get the
			// program folder as settings folder even if an assertion fails.
			Environment.CurrentDirectory = current;
			ApplicationSettings.SettingsFolder = AppDomain.CurrentDomain.BaseDirectory;
			Directory.Delete(folder, true);
		}
	}

	/// <summary>
	/// Only the last reported element is kept, which is enough for tests that expect a single one.
	/// </summary>
	private class Invalid : IInvalidElementCollection
	{
		public string Element;
		public void AddInvalidElement(string element) { Element = element; }
	}
}
