/*
 * Runs the socket view editor in its own window for one job file and any number of historical job
 * files. Main checks the arguments and runs the window that OpenJob builds. OpenJob loads the
 * DataBlobs, adds a linked osEngine state value and wires the editor's events to a status strip.
 * The window's Shown and FormClosing handlers, and each print menu item, call the editor through
 * Host, in the order a tab host uses. Printouts and the thumbnail are written next to the job
 * file, using the same file-name prefix.
 */
namespace MELTAZA.ELNOREN.Applications
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using MELTAZA.ELNOREN.Data;
    using MELTAZA.ELNOREN.Editors;
    using MELTAZA.ELNOREN.Tools;

    /// <summary>
    /// The program's start: TTViewEditor.exe JOBFILE [HISTORICALJOBFILE...]. The settings are read from the job
    /// file's folder. It shows the socket view editor in a window and drives it as a tab host does; the printouts
    /// and the thumbnail are written beside the job file as JOB-REPORTID.png and JOB-thumbnail.png.
    /// </summary>
    public static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            // With no job file the program returns exit code 2; otherwise it returns 0 once the
            // window closes.
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: TTViewEditor JOBFILE [HISTORICALJOBFILE...]");
                return 2;
            }
            Application.EnableVisualStyles();
            Application.Run(OpenJob(args));
            return 0;
        }

        /// <summary>Loads the job and its historical jobs and opens the editor on them in a new window.</summary>
        public static Form OpenJob(string[] files)
        {
            string jobFile = Path.GetFullPath(files[0]);
            // This is set first so that the settings made below, and those the editor makes, are
            // read from the job's folder.
            ApplicationSettings.SettingsFolder = Path.GetDirectoryName(jobFile);
            DataBlob job = new DataBlob();
            job.Load(jobFile);
            // Every argument after the first is loaded, in order, as a historical job.
            for (int i = 1; i < files.Length; i++)
            {
                DataBlob historical = new DataBlob();
                historical.Load(files[i]);
                job.HistoricalJobBlobs.Add(historical);
            }
            ApplicationSettings settings = new ApplicationSettings(Assembly.GetExecutingAssembly().GetName());
            // The machine settings OSServer and OSDBName, or their defaults, configure the engine,
            // which is shared as a Linked state value.
            job.SetStateValue("osEngine", new OSEngine(settings.GetMachineSetting("OSServer", "."), settings.GetMachineSetting("OSDBName", "LLProstheticsConfig"), "", ""), Category.Linked);

            Form window = new Form { Text = "TTViewEditor - " + Path.GetFileName(jobFile), Width = 1200, Height = 850 };
            StatusStrip status = new StatusStrip();
            ToolStripStatusLabel message = new ToolStripStatusLabel { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            ToolStripProgressBar progress = new ToolStripProgressBar();
            ToolStripDropDownButton print = new ToolStripDropDownButton("Print");
            status.Items.AddRange(new ToolStripItem[] { message, print, progress });
            // For example, jobs\A12.job gives jobs\A12-, so report R1 prints to jobs\A12-R1.png.
            string beside = Path.Combine(Path.GetDirectoryName(jobFile), Path.GetFileNameWithoutExtension(jobFile)) + "-";
            TTViewEditor editor = new TTViewEditor { Dock = DockStyle.Fill };
            window.Controls.Add(editor);
            window.Controls.Add(status);

            // The window has no other tab, so it only shows the request and disables the editor.
            editor.TabSwitchRequested += (sender, e) => { message.Text = "Tab requested: " + e.TargetTab; editor.Enabled = false; };
            // Maximum is set before Value, and Value is capped at Total, because a value above
            // Maximum throws.
            editor.LoadingProgress += (sender, e) => { progress.Maximum = e.Total; progress.Value = Math.Min(e.Current, e.Total); };
            // Whatever is asked for, the whole job is saved and OK is returned.
            editor.SaveMyData += (sender, what) => { job.Save(jobFile); return SuccessFlags.OK; };
            editor.PrintMyData += (sender, printout) => message.Text = "Printout requested: " + printout;
            print.DropDownOpening += (sender, e) =>
            {
                // The menu is rebuilt each time it opens, sorted by SelectionDisplayOrder; a null
                // report list leaves it empty.
                print.DropDownItems.Clear();
                foreach (PrintableReportDetails report in (editor.GetPrintableReportDetails() ?? new PrintableReportDetails[0]).OrderBy(r => r.SelectionDisplayOrder))
                    print.DropDownItems.Add(report.DisplayName, null, (item, args) => Host(() =>
                    {
                        // A png is written only when preparing the report left an Image in the
                        // print value ImageData.
                        if (!editor.PreparePrintableReport(report)) return;
                        Image image = job.GetPrintValue("ImageData") as Image;
                        if (image != null) image.Save(beside + report.ReportID + ".png", ImageFormat.Png);
                        message.Text = "Printed: " + report.DisplayName;
                    }));
            };
            window.Shown += (sender, e) => Host(() =>
            {
                editor.Initialise();
                editor.SetDataBlob(job);
                editor.CompleteJobInitialisation();
                editor.BecomeActive();
            });
            // BecomeInactive takes the thumbnail before it is saved, and ControlValuesToJobData
            // runs before job.Save. An OBException shows a message but does not stop the close.
            window.FormClosing += (sender, e) => Host(() =>
            {
                editor.BecomeInactive();
                if (editor.Thumbnail != null) editor.Thumbnail.Save(beside + "thumbnail.png", ImageFormat.Png);
                editor.ControlValuesToJobData();
                editor.PrepareForClose();
                job.Save(jobFile);
            });
            return window;
        }

        /// <summary>Makes the editor calls as a tab host does: an error meant for the user is shown with its advice.</summary>
        private static void Host(Action calls)
        {
            // Only OBException is caught; Trim drops the blank lines when Advice is empty.
            try { calls(); }
            catch (OBException e) { MessageBox.Show((e.Message + Environment.NewLine + Environment.NewLine + e.Advice).Trim(), "TTViewEditor", MessageBoxButtons.OK, MessageBoxIcon.Error); }
        }
    }
}
