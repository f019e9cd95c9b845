using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace MELTAZA.ELNOREN.Forms.Controls
{
	/// <summary>The buttons of a ViewToolBar; Select, Pan, Rotate and FourView are modes.</summary>
	public enum ViewToolBarButton
	{
		Select, Pan, Rotate, ZoomIn, ZoomOut, FitScreen, FourView, FindNewBaseAngle
	}

	/// <summary>The program a ViewToolBar serves, which decides its buttons.</summary>
	public enum ViewToolBarApplicationType
	{
		SocketCarving
	}

	/// <summary>Tells which button of a ViewToolBar was pressed.</summary>
	public class ButtonClickEventArgs : EventArgs
	{
		public ButtonClickEventArgs(ViewToolBarButton buttonType) { ButtonType = buttonType; }
		/// <summary>The button pressed.</summary>
		public ViewToolBarButton ButtonType { get; private set; }
	}

	public delegate void ButtonClickEventHandler(object sender, ButtonClickEventArgs e);

	/// <summary>
	/// A row of buttons to pick the mouse mode of a 3D view (select, pan, rotate) and to zoom it.
	/// The current mode is shown pressed.
	/// </summary>
	public class ViewToolBar : UserControl
	{
		private static readonly ViewToolBarButton[] socketCarvingButtons = { ViewToolBarButton.Select, ViewToolBarButton.Pan,
			ViewToolBarButton.Rotate, ViewToolBarButton.ZoomIn, ViewToolBarButton.ZoomOut, ViewToolBarButton.FitScreen, ViewToolBarButton.FindNewBaseAngle };
		private static readonly string[] captions = { "Sel", "Pan", "Rot", "+", "-", "Fit", "4", "Ang" };
		private static readonly string[] tips = { "Select", "Pan", "Rotate", "Zoom in", "Zoom out", "Fit to screen", "Four views", "Find new base angle" };
		private readonly Dictionary<ViewToolBarButton, Button> buttons = new Dictionary<ViewToolBarButton, Button>();
		private readonly ToolTip toolTip = new ToolTip();
		private ViewToolBarButton mode = ViewToolBarButton.Select;

		/// <summary>Raised when a button is pressed.</summary>
		public event ButtonClickEventHandler ButtonClick;

		public ViewToolBar()
		{
			WhichApplication = ViewToolBarApplicationType.SocketCarving;
		}

		/// <summary>Sets the program served, which puts up its buttons.</summary>
		public ViewToolBarApplicationType WhichApplication
		{
			set
			{
				Controls.Clear();
				buttons.Clear();
				foreach (ViewToolBarButton type in socketCarvingButtons)
				{
					Button button = new Button { Text = captions[(int)type], Tag = type, FlatStyle = FlatStyle.Flat, Size = new Size(24, 24),
						Location = new Point(24 * buttons.Count, 8), Font = new Font(Font.FontFamily, 7f), Padding = Padding.Empty };
					button.Click += new EventHandler(button_Click);
					toolTip.SetToolTip(button, tips[(int)type]);
					buttons[type] = button;
					Controls.Add(button);
				}
				Mode = mode;
			}
		}

		/// <summary>Sets the mode shown pressed.</summary>
		public ViewToolBarButton Mode
		{
			set
			{
				mode = value;
				foreach (KeyValuePair<ViewToolBarButton, Button> pair in buttons)
					pair.Value.BackColor = pair.Key == mode ? SystemColors.ControlDark : SystemColors.Control;
			}
		}

		/// <summary>Enables or disables one button.</summary>
		public void EnableBox(ViewToolBarButton button, bool enable)
		{
			Button b;
			if (buttons.TryGetValue(button, out b)) b.Enabled = enable;
		}

		private void button_Click(object sender, EventArgs e)
		{
			ViewToolBarButton type = (ViewToolBarButton)((Button)sender).Tag;
			if (type <= ViewToolBarButton.Rotate) Mode = type;
			if (ButtonClick != null) ButtonClick(this, new ButtonClickEventArgs(type));
		}
	}
}
