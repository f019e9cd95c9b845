namespace MELTAZA.ELNOREN
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using MELTAZA.ELNOREN.Data;
    using MELTAZA.ELNOREN.Tools;

    /// <summary>
    /// The base of every editor tab. A tab host drives it: Initialise, SetDataBlob,
    /// CompleteJobInitialisation, then BecomeActive / BecomeInactive as the tab is entered and left,
    /// ControlValuesToJobData and PrepareForClose at the end. The editor's requests to the host
    /// (tab switch, loading progress, save, print) are public events.
    /// </summary>
    public class Editor2 : UserControl
    {
        private readonly List<TabModalWarning> tabModalWarnings = new List<TabModalWarning>();
        private Dictionary<long, string> texts;
        private ApplicationSettings appSettings;
        private ContextMenuStrip editorMenu;

        /// <summary>The editor asks to switch to another tab.</summary>
        public event EventHandler<TabSwitchRequestedEventArgs> TabSwitchRequested;

        /// <summary>The editor reports loading progress.</summary>
        public event EventHandler<ProgressEventArgs> LoadingProgress;

        /// <summary>The editor asks to save its job data; the handler answers whether it did.</summary>
        public event Func<Editor2, SaveData, SuccessFlags> SaveMyData;

        /// <summary>The editor asks to print a printout of the job.</summary>
        public event Action<Editor2, PrintoutType> PrintMyData;

        public Editor2()
        {
            Translator = new EditorTranslator(this);
        }

        #region Overridables
        public virtual string MyName { get { return GetType().Name; } }

        public virtual string MyDisplayName { get { return MyName; } }

        /// <summary>The text file beside the program that holds this editor's texts.</summary>
        protected virtual string TextDBFilename { get { return MyName + "Text.dat"; } }

        /// <summary>Whether the text file is XML (&lt;Texts&gt;&lt;Text id="1"&gt;...&lt;/Text&gt;&lt;/Texts&gt;); otherwise it holds "id=text" lines.</summary>
        protected virtual bool TextDBXML { get { return true; } }

        /// <summary>Whether the host may show the editor before BecomeActive.</summary>
        public virtual bool ShowBeforeBecomeActive { get { return true; } }

        /// <summary>Sets up the editor before it gets a job: translates its texts.</summary>
        public virtual bool Initialise()
        {
            TranslateUI();
            return true;
        }

        protected virtual void TranslateUI() { }

        /// <summary>Keeps the job data; false when it is not a DataBlob.</summary>
        public virtual bool SetDataBlob(IDataAccessible whichDataBlob)
        {
            MyDataBlob = whichDataBlob as DataBlob;
            return MyDataBlob != null;
        }

        /// <summary>Finishes setting up once the job data is there.</summary>
        public virtual bool CompleteJobInitialisation() { return MyDataBlob != null; }

        /// <summary>
        /// The tab is entered: checks the job data the editor needs, shows the warnings queued by
        /// that check, then shows the job data in the controls.
        /// </summary>
        public virtual void BecomeActive()
        {
            IsActive = true;
            RequiredJobDataAvailableWhenArrivedAtTab = CheckRequiredJobDataAvailable();
            ShowTabModalWarnings();
            JobDataToControlValues();
        }

        /// <summary>The tab is left: takes the thumbnail of the editor.</summary>
        public virtual void BecomeInactive()
        {
            IsActive = false;
            GenerateThumbnail();
        }

        protected virtual bool CheckRequiredJobDataAvailable() { return MyDataBlob != null; }

        /// <summary>A button of a tab-modal warning was clicked; buttonKey is the key given to AddButton.</summary>
        protected virtual void HandleTabModalButtonClick(string buttonKey) { }

        public virtual bool JobDataToControlValues() { return MyDataBlob != null; }

        public virtual bool ControlValuesToJobData() { return MyDataBlob != null; }

        public virtual ValidStatus ControlValuesValid(IInvalidElementCollection controls) { return ValidStatus.Valid; }

        /// <summary>Writes the settings, which the editor may have set in memory, to their files.</summary>
        public virtual bool PrepareForClose() { AppSettings.WriteSettings(); return true; }

        /// <summary>Takes a picture of the editor as it is shown.</summary>
        protected virtual void GenerateThumbnail()
        {
            if (Width <= 0 || Height <= 0) return;
            Bitmap b = new Bitmap(Width, Height);
            DrawToBitmap(b, new Rectangle(0, 0, Width, Height));
            Thumbnail = b;
        }

        /// <summary>The reports this editor offers for printing; null when none.</summary>
        public virtual PrintableReportDetails[] GetPrintableReportDetails() { return null; }

        /// <summary>Puts the report's values into the job's print values; false when the report is not to be printed.</summary>
        public virtual bool PreparePrintableReport(PrintableReportDetails reportDetails) { return true; }

        /// <summary>The job values (PropertyDescriptors) that this editor needs from historical jobs; null when none.</summary>
        public virtual ArrayList HistoricalPropertiesRequired() { return null; }
        #endregion

        #region State
        protected DataBlob MyDataBlob { get; private set; }

        protected bool IsActive { get; private set; }

        protected bool RequiredJobDataAvailableWhenArrivedAtTab { get; private set; }

        /// <summary>The machine setting GenerateThumbnailImages (default true).</summary>
        protected bool GenerateThumbnailImages { get { return GetMachineSettingBoolean("GenerateThumbnailImages", true); } }

        /// <summary>The last picture of the editor (null when none).</summary>
        public Bitmap Thumbnail { get; protected set; }

        /// <summary>The editor's menu, shown on the right mouse button.</summary>
        public ContextMenuStrip EditorMenu
        {
            get { return editorMenu; }
            protected set { editorMenu = value; ContextMenuStrip = value; }
        }

        /// <summary>The program's folder.</summary>
        protected string OBRootPath { get { return AppDomain.CurrentDomain.BaseDirectory; } }

        protected ValidStatus GetCombinedStatus(ValidStatus a, ValidStatus b) { return a > b ? a : b; }
        #endregion

        #region Tab-modal warnings
        /// <summary>Queues a warning to be shown modally when the tab becomes active.</summary>
        protected void QueueTabModalWarning(TabModalWarning warning) { tabModalWarnings.Add(warning); }

        private void ShowTabModalWarnings()
        {
            TabModalWarning[] queued = tabModalWarnings.ToArray();
            tabModalWarnings.Clear();
            foreach (TabModalWarning warning in queued)
            {
                string key = warning.Show(FindForm());
                if (key != null) HandleTabModalButtonClick(key);
            }
        }
        #endregion

        #region Events
        protected void OnTabSwitchRequest(TabSwitchRequestedEventArgs e) { TabSwitchRequested?.Invoke(this, e); }

        protected void OnLoadingProgress(ProgressEventArgs e) { LoadingProgress?.Invoke(this, e); }

        /// <summary>Asks the host to save; OK when no host listens.</summary>
        protected SuccessFlags OnSaveMyData(SaveData what) { return SaveMyData == null ? SuccessFlags.OK : SaveMyData(this, what); }

        protected void OnPrintMyData(PrintoutType printout) { PrintMyData?.Invoke(this, printout); }
        #endregion

        #region Job data
        protected object GetJobValue(string name) { return MyDataBlob.GetJobValue(name); }

        protected object GetJobValue(string name, object defaultValue) { return MyDataBlob.GetJobValue(name, defaultValue); }

        protected void SetJobValue(string name, object value) { MyDataBlob.SetJobValue(name, value); }

        protected object GetStateValue(string name) { return MyDataBlob.GetStateValue(name); }

        protected void SetStateValue(string name, object value, Category category) { MyDataBlob.SetStateValue(name, value, category); }

        /// <summary>The order value OrderID; -1 while the job has no order.</summary>
        protected int GetCurrentOrderID() { return Convert.ToInt32(MyDataBlob.GetOrderValue("OrderID", -1)); }

        /// <summary>The order id as used in file names: six digits.</summary>
        protected string FormattedOrderID(int orderID) { return orderID.ToString("D6"); }
        #endregion

        #region Settings
        /// <summary>The settings of the program's assembly.</summary>
        protected ApplicationSettings AppSettings
        {
            get { return appSettings ?? (appSettings = new ApplicationSettings(GetType().Assembly.GetName())); }
        }

        protected string GetMachineSetting(string name, string defaultValue) { return AppSettings.GetMachineSetting(name, defaultValue); }

        protected bool GetMachineSettingBoolean(string name, bool defaultValue) { return AppSettings.getMachineSettingBoolean(name, defaultValue); }

        /// <summary>Sets a machine setting, and writes the settings when writeNow.</summary>
        protected void SetMachineSetting(string name, object value, bool writeNow)
        {
            AppSettings.SetMachineSetting(name, value);
            if (writeNow) AppSettings.WriteSettings();
        }

        protected bool GetUserSettingBoolean(string name, bool defaultValue) { return AppSettings.GetUserSettingBool(name, defaultValue); }
        #endregion

        #region Translation
        /// <summary>The editor's texts for other forms.</summary>
        protected IOBTranslation Translator { get; private set; }

        /// <summary>The text of the id, or "#id" when the text file has none.</summary>
        protected string GetTranslation(long id) { return GetTranslation(id, "#" + id); }

        /// <summary>The text of the id, or defaultText when the text file has none.</summary>
        protected string GetTranslation(long id, string defaultText)
        {
            if (texts == null) texts = ReadTexts();
            string s;
            return texts.TryGetValue(id, out s) ? s : defaultText;
        }

        private Dictionary<long, string> ReadTexts()
        {
            Dictionary<long, string> result = new Dictionary<long, string>();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, TextDBFilename);
            if (!File.Exists(file)) return result;
            if (TextDBXML)
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(file);
                foreach (XmlElement e in doc.SelectNodes("/Texts/Text")) result[long.Parse(e.GetAttribute("id"))] = e.InnerText;
            }
            else
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    long id;
                    int eq = line.IndexOf('=');
                    if (eq > 0 && long.TryParse(line.Substring(0, eq), out id)) result[id] = line.Substring(eq + 1);
                }
            }
            return result;
        }

        private class EditorTranslator : IOBTranslation
        {
            private readonly Editor2 editor;

            public EditorTranslator(Editor2 editor) { this.editor = editor; }

            public string GetTranslation(int id) { return editor.GetTranslation(id); }

            public string GetTranslation(int id, string defaultText) { return editor.GetTranslation(id, defaultText); }
        }
        #endregion
    }

    /// <summary>A warning shown modally when a tab becomes active: a header, a message and buttons.</summary>
    public class TabModalWarning
    {
        private readonly List<Tuple<string, string, bool, bool>> buttons = new List<Tuple<string, string, bool, bool>>();

        public string HeaderText { get; set; }

        public string MessageText { get; set; }

        /// <summary>Adds a button; its click closes the warning and hands key to the editor.</summary>
        public void AddButton(string text, string key, bool isCancel, bool isDefault)
        {
            buttons.Add(Tuple.Create(text, key, isCancel, isDefault));
        }

        /// <summary>Shows the warning modally; returns the key of the button clicked, or null when it was closed otherwise.</summary>
        public string Show(IWin32Window owner)
        {
            string clicked = null;
            using (Form form = new Form { Text = HeaderText, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false,
                ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = new Size(420, 190) })
            {
                FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
                foreach (Tuple<string, string, bool, bool> spec in buttons)
                {
                    Button b = new Button { Text = spec.Item1, AutoSize = true, DialogResult = spec.Item3 ? DialogResult.Cancel : DialogResult.OK };
                    b.Click += delegate { clicked = spec.Item2; };
                    panel.Controls.Add(b);
                    if (spec.Item3) form.CancelButton = b;
                    if (spec.Item4) form.AcceptButton = b;
                }
                form.Controls.Add(new Label { Text = MessageText, Dock = DockStyle.Fill, Padding = new Padding(8) });
                form.Controls.Add(new Label { Text = HeaderText, Font = new Font(form.Font, FontStyle.Bold), Dock = DockStyle.Top, Height = 30, Padding = new Padding(8, 8, 8, 0) });
                form.Controls.Add(panel);
                if (owner != null) form.ShowDialog(owner); else form.ShowDialog();
            }
            return clicked;
        }
    }
}
