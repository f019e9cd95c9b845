/*
 * Builds a dialog listing, every 10 mm, the circumference and distal volume of the current limb
 * and of each earlier limb, read from GM by making each model active in turn. The caller sets GM
 * and CurrentModelName, and may set CurrentDataBlob, ModelNamesList, THMode and a translator,
 * before showing it; OnLoad fills the list once. Printing is left to whoever handles
 * PrintLimbStatistics.
 */
namespace MELTAZA.ELNOREN.Tools
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using MELTAZA.ELNOREN.Data;
	using MELTAZA.ELNOREN.Forms.Controls;
	using MELTAZA.ELNOREN.Forms.Controls.CPlusPlusTypes;

	/// <summary>
	/// Carries no data; handlers of PrintLimbStatistics get the dialog itself as sender.
	/// </summary>
	public class LimbStatistics_PrintEventArgs : EventArgs
	{
	}

	public delegate void LimbStatistics_PrintEventHandler(object sender, LimbStatistics_PrintEventArgs e);

	/// <summary>
	/// Shows, for the current limb and each earlier limb of the patient, the circumference and the volume
	/// below each level, every 10 mm from the distal end (in THMode from the proximal end), as measured by GM.
	/// </summary>
	public class TTLimbStatisticsDialog : Form
	{
		private const int LevelStep = 10;
		private ListView listLevels;
		private Button buttonPrint;
		private Button buttonClose;
		private IOBTranslation translator;

		public event LimbStatistics_PrintEventHandler PrintLimbStatistics;

		public GeoModeller GM { get; set; }
		public string CurrentModelName { get; set; }
		public DataBlob CurrentDataBlob { get; set; }
		/// <summary>The earlier jobs (DataBlob) and the names of their body parts in GM.</summary>
		public Hashtable ModelNamesList { get; set; }
		public bool THMode { get; set; }

		public TTLimbStatisticsDialog()
		{
			listLevels = new ListView { View = View.Details, Dock = DockStyle.Fill, FullRowSelect = true, GridLines = true };
			buttonPrint = new Button { Dock = DockStyle.Right, Width = 90 };
			buttonClose = new Button { Dock = DockStyle.Right, Width = 90, DialogResult = DialogResult.OK };
			buttonPrint.Click += new EventHandler(buttonPrint_Click);
			Panel buttons = new Panel { Dock = DockStyle.Bottom, Height = 30, Padding = new Padding(4) };
			buttons.Controls.Add(buttonPrint);
			buttons.Controls.Add(buttonClose);
			Controls.Add(listLevels);
			Controls.Add(buttons);
			// Enter and Escape both act as the Close button, which returns OK.
			AcceptButton = CancelButton = buttonClose;
			ClientSize = new Size(560, 360);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
		}

		public void SetTranslator(IOBTranslation translator)
		{
			this.translator = translator;
		}

		/// <summary>
		/// With no translator set, the built-in English text is used.
		/// </summary>
		private string Translate(int id, string fallback)
		{
			return translator == null ? fallback : translator.GetTranslation(id, fallback);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Texts are set here, not in the constructor, so a translator given by SetTranslator
			// after construction still applies.
			Text = Translate(95001, "Limb Statistics");
			buttonPrint.Text = Translate(95006, "Print");
			buttonClose.Text = Translate(95007, "Close");
			FillLevels();
		}

		/// <summary>One row a level; two columns (circumference, volume) a limb, the current limb first.</summary>
		private void FillLevels()
		{
			// names and titles stay parallel: entry n is a model in GM and the header text of its
			// two columns.
			ArrayList names = new ArrayList();
			ArrayList titles = new ArrayList();
			names.Add(CurrentModelName);
			titles.Add(Translate(95003, "Current limb") + (CurrentDataBlob == null ? "" : " (" + CurrentDataBlob.SummaryString + ")"));
			if (ModelNamesList != null)
			{
				// Hashtable order is unspecified, so the earlier limbs' columns need not follow
				// job order.
				foreach (DictionaryEntry entry in ModelNamesList)
				{
					names.Add((string)entry.Value);
					titles.Add(((DataBlob)entry.Key).SummaryString);
				}
			}

			// The active model is switched per limb and put back afterwards, so the caller's
			// selection is unchanged.
			string wasActive = GM.Active;
			listLevels.Columns.Clear();
			listLevels.Items.Clear();
			listLevels.Columns.Add(Translate(95002, "Level") + " (mm)", 80);
			int levels = 0;
			ArrayList columns = new ArrayList();
			for (int n = 0; n < names.Count; n++)
			{
				listLevels.Columns.Add(titles[n] + " " + Translate(95004, "Circumference") + " (mm)", 120);
				listLevels.Columns.Add(titles[n] + " " + Translate(95005, "Volume") + " (cm³)", 120);
				GM.Active = (string)names[n];
				Vec3D min = new Vec3D(), max = new Vec3D();
				GM.EnquireModelBounds(min, max, false);
				ArrayList values = new ArrayList();
				// Example: a limb 95 mm long gives levels 0 to 90, ten values; the top 5 mm is not
				// sampled.
				for (int level = 0; level <= max.z - min.z; level += LevelStep)
				{
					double z = THMode ? max.z - level : min.z + level;
					double volume;
					GM.VolumeDistally(z, out volume);
					values.Add(new string[] { Math.Round(GM.EnquireDimensionsAtZ(z).circ).ToString(), Math.Round(volume).ToString() });
				}
				columns.Add(values);
				// Limbs differ in length, so the row count follows the longest and shorter limbs
				// get blank cells.
				levels = Math.Max(levels, values.Count);
			}
			GM.Active = wasActive;

			for (int i = 0; i < levels; i++)
			{
				// The first column is the distance from the measured end, not the model's z.
				ListViewItem row = new ListViewItem((i * LevelStep).ToString());
				foreach (ArrayList values in columns)
				{
					string[] value = i < values.Count ? (string[])values[i] : new string[] { "", "" };
					row.SubItems.Add(value[0]);
					row.SubItems.Add(value[1]);
				}
				listLevels.Items.Add(row);
			}
		}

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			// Without a subscriber the button does nothing.
			if (PrintLimbStatistics != null)
				PrintLimbStatistics(this, new LimbStatistics_PrintEventArgs());
		}
	}
}
