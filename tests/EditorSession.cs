using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Applications;
using MELTAZA.ELNOREN.Editors;

/// <summary>
/// Opens a sample job of example/ (copied to a folder of its own, which also holds the settings) through the
/// program's start, and shows the window as the program does.
/// </summary>
public sealed class EditorSession : IDisposable
{
	public readonly string Folder;
	public readonly Form Window;
	public readonly TTViewEditor Editor;

	public EditorSession(string job = "job.txt", string[] historical = null, Action<TTViewEditor> beforeShown = null)
	{
		Folder = Path.Combine(Path.GetTempPath(), "ttview-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Folder);
		foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example")))
			File.Copy(file, Path.Combine(Folder, Path.GetFileName(file)));
		string[] files = new[] { job }.Concat(historical ?? new string[0]).Select(f => Path.Combine(Folder, f)).ToArray();
		Window = Program.OpenJob(files);
		Editor = Window.Controls.OfType<TTViewEditor>().Single();
		if (beforeShown != null) beforeShown(Editor);
		Window.Show();
		Application.DoEvents();
	}

	public string JobFile { get { return Path.Combine(Folder, "job.txt"); } }

	public T Field<T>(string name)
	{
		return (T)Find(typeof(TTViewEditor), name).GetValue(Editor);
	}

	public void SetField(string name, object value)
	{
		Find(typeof(TTViewEditor), name).SetValue(Editor, value);
	}

	/// <summary>Calls a method of the editor by name, as a click or the program would.</summary>
	public object Call(string name, params object[] args)
	{
		MethodInfo method = typeof(TTViewEditor).GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.First(m => m.Name == name && m.GetParameters().Length == args.Length);
		try { return method.Invoke(Editor, args); }
		catch (TargetInvocationException e) { throw e.InnerException; }
	}

	/// <summary>Calls a click handler of the editor with empty event data.</summary>
	public void Click(string handler)
	{
		Call(handler, Editor, EventArgs.Empty);
		Application.DoEvents();
	}

	/// <summary>Presses the button with this text on the next modal dialog that opens, after handing the dialog to seen.</summary>
	public static void PressWhenShown(string buttonText, Action<Form> seen = null)
	{
		Timer timer = new Timer { Interval = 100 };
		timer.Tick += delegate
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
			{
				Button button = All(form).OfType<Button>().FirstOrDefault(b => b.Text == buttonText && b.Visible);
				if (button == null) continue;
				timer.Stop();
				if (seen != null) seen(form);
				button.PerformClick();
				return;
			}
		};
		timer.Start();
	}

	/// <summary>Hands the next dialog of type T that is shown to seen, then presses the buttons with these texts on it.</summary>
	public static void WhenShown<T>(Action<T> seen, params string[] buttons) where T : Form
	{
		Timer timer = new Timer { Interval = 100 };
		timer.Tick += delegate
		{
			T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
			if (form == null) return;
			timer.Stop();
			seen(form);
			foreach (string text in buttons) All(form).OfType<Button>().Single(b => b.Text == text).PerformClick();
		};
		timer.Start();
	}

	/// <summary>The English text of an id in the shipped text file.</summary>
	public static string Text(int id)
	{
		return System.Xml.Linq.XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TTViewEditorText.dat")).Root.Elements().First(e => (string)e.Attribute("id") == id.ToString()).Value;
	}

	/// <summary>Every handle is shown inside bounds, clear of the view and of the other handles.</summary>
	public static void AssertArranged(Control[] handles, System.Drawing.Rectangle bounds, System.Drawing.Rectangle view)
	{
		for (int i = 0; i < handles.Length; i++)
		{
			System.Drawing.Rectangle r = handles[i].Bounds;
			Xunit.Assert.True(bounds.Contains(r), "handle " + i + " at " + r);
			Xunit.Assert.False(r.IntersectsWith(view), "handle " + i + " at " + r);
			Xunit.Assert.True(handles[i].Visible);
			for (int j = 0; j < i; j++)
				Xunit.Assert.False(r.IntersectsWith(handles[j].Bounds), "handles " + j + " and " + i + " overlap");
		}
	}

	/// <summary>Presses the left mouse button on the control and lets it go, through the X server as a user's click comes.</summary>
	public static void Press(Control control)
	{
		IntPtr display = XOpenDisplay(IntPtr.Zero);
		try
		{
			foreach (int type in new[] { 4, 5 })
			{
				XButtonEvent e = new XButtonEvent { type = type, window = control.Handle, x = control.Width / 2, y = control.Height / 2, button = 1, same_screen = 1 };
				XSendEvent(display, control.Handle, false, (IntPtr)(type == 4 ? 1 << 2 : 1 << 3), ref e);
			}
			XSync(display, false);
		}
		finally { XCloseDisplay(display); }
		Application.DoEvents();
	}

	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 192)]
	private struct XButtonEvent
	{
		public int type;
		public IntPtr serial;
		public int send_event;
		public IntPtr display, window, root, subwindow, time;
		public int x, y, x_root, y_root;
		public uint state, button;
		public int same_screen;
	}

	[System.Runtime.InteropServices.DllImport("libX11")] private static extern IntPtr XOpenDisplay(IntPtr name);
	[System.Runtime.InteropServices.DllImport("libX11")] private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, ref XButtonEvent e);
	[System.Runtime.InteropServices.DllImport("libX11")] private static extern int XSync(IntPtr display, bool discard);
	[System.Runtime.InteropServices.DllImport("libX11")] private static extern int XCloseDisplay(IntPtr display);

	public static System.Collections.Generic.IEnumerable<Control> All(Control control)
	{
		foreach (Control child in control.Controls)
		{
			yield return child;
			foreach (Control grandChild in All(child)) yield return grandChild;
		}
	}

	private static FieldInfo Find(Type type, string name)
	{
		for (; type != null; type = type.BaseType)
		{
			FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (field != null) return field;
		}
		throw new MissingFieldException(name);
	}

	public void Dispose()
	{
		Window.Close();
		Window.Dispose();
		Directory.Delete(Folder, true);
	}
}
