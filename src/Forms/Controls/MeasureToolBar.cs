using System;
using System.Drawing;
using System.Windows.Forms;

namespace MELTAZA.ELNOREN.Forms.Controls
{
	/// <summary>Raised by a MeasureToolBar when its button is pressed.</summary>
	public class MeasureToolBarClickEventArgs : EventArgs
	{
	}

	public delegate void MeasureToolBarClickEventHandler(object sender, MeasureToolBarClickEventArgs e);

	/// <summary>
	/// A toggle button that switches measuring on and off; it is shown pressed while MeasureSelected.
	/// </summary>
	public class MeasureToolBar : UserControl
	{
		private readonly CheckBox button = new CheckBox { Appearance = Appearance.Button, Text = "Measure", TextAlign = ContentAlignment.MiddleCenter,
			FlatStyle = FlatStyle.Flat, Location = new Point(0, 8), Size = new Size(56, 24), AutoCheck = false };

		/// <summary>Raised when the button is pressed, after MeasureSelected has been toggled.</summary>
		public event MeasureToolBarClickEventHandler MeasureToolBarClick;

		public MeasureToolBar()
		{
			button.Font = new Font(Font.FontFamily, 7f);
			button.Click += new EventHandler(button_Click);
			Controls.Add(button);
		}

		/// <summary>Gets or sets whether measuring is on.</summary>
		public bool MeasureSelected
		{
			get { return button.Checked; }
			set { button.Checked = value; }
		}

		private void button_Click(object sender, EventArgs e)
		{
			MeasureSelected = !MeasureSelected;
			if (MeasureToolBarClick != null) MeasureToolBarClick(this, new MeasureToolBarClickEventArgs());
		}
	}
}
