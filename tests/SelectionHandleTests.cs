/*
 * Drives the selection-handle controls and their layout on a shown form. It stands in for the user
 * by calling protected On... handlers through reflection and reading private child controls by
 * field name. The layout test checks placement on either side of the view, re-stacking on expand
 * and collapse, visibility toggling, and that removed handles stop moving. The other tests set
 * values and limits on the adjustment, patch, distal-plate and tracking handles, and check their
 * label texts and raised events. Field and Raise depend on those controls' private field names and
 * handler signatures, so renaming one breaks the lookup.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Forms.Controls;
using MELTAZA.ELNOREN.Tools;
using Xunit;

public class SelectionHandleTests
{
	/// <summary>
	/// Instance members of any visibility; Field adds DeclaredOnly so each class in the hierarchy
	/// is searched separately.
	/// </summary>
	const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

	/// <summary>A private field of the object or of one of its base classes.</summary>
	static T Field<T>(object o, string name)
	{
		// Walks up the base types because GetField does not return private fields declared in a
		// base class; the first class declaring the name wins.
		for (Type t = o.GetType(); t != null; t = t.BaseType)
		{
			FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
			if (f != null) return (T)f.GetValue(o);
		}
		// Reached when no class in the hierarchy declares the name, for example after a child
		// control field is renamed.
		throw new MissingFieldException(name);
	}

	/// <summary>Calls a protected On... method of a control, as the user's action would.</summary>
	static void Raise(object control, string method, EventArgs e)
	{
		// Finds the handler by name and by the runtime type of the event args, then invokes it on
		// the control as the framework would.
		control.GetType().GetMethod(method, Any, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
	}

	static void ClickHeader(SelectionHandle handle)
	{
		// A left click at (40, 10), which lies within the 36 px collapsed height, so it hits the
		// header and toggles expansion.
		Raise(handle, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 40, 10, 0));
	}

	[Fact]
	public void LayoutArrangesHandlesBesideTheViewAndCollapsesRemovesAndHidesThem()
	{
		using (Form form = new Form { ClientSize = new Size(1000, 700) })
		{
			Rectangle bounds = new Rectangle(0, 0, 1000, 700), view = new Rectangle(300, 0, 400, 700);
			// The view spans x 300 to 700, so its centre is at x 500; TopMargin puts the first
			// handle of each side at y 5.
			SelectionHandleLayout layout = new SelectionHandleLayout { Bounds = bounds, DisallowedArea = view, TopMargin = 5 };
			SelectionHandle[] handles = { new AdjustmentSelectionHandle(), new PatchSelectionHandle(), new DistalPlateSelectionHandle(), new TrackingSelectionHandle(), new PatchSelectionHandle() };
			// Only Left is set before arranging, and the layout uses it to pick a side: 50, 120
			// and 0 lie left of the centre; 800 and 650 lie right of it.
			int[] lefts = { 50, 120, 0, 800, 650 };
			for (int i = 0; i < handles.Length; i++)
			{
				handles[i].Left = lefts[i];
				form.Controls.Add(handles[i]);
				layout.Add(handles[i]);
			}
			form.Show();
			layout.Visible = true;
			layout.Arrange();

			Action check = () => EditorSession.AssertArranged(handles, bounds, view);
			check();
			// Three handles left of the view's centre, stacked in list order 10 px apart, two right of it.
			Assert.Equal(new[] { 96, 96, 96, 720, 720 }, Array.ConvertAll(handles, h => h.Left));
			// Tops step by the 36 px collapsed height plus the 10 px gap, 5, 51, 97 on the left
			// and 5, 51 on the right, so each side stacks on its own.
			Assert.Equal(new[] { 5, 51, 97, 5, 51 }, Array.ConvertAll(handles, h => h.Top));
			Assert.All(handles, h => Assert.Equal(36, h.Height));

			// A header click expands a handle and the ones below it move down; expanding another
			// collapses the first.
			ClickHeader(handles[1]);
			Assert.True(handles[1].IsExpanded);
			// An expanded handle is 160 px tall, so the handle below moves to 51 + 160 + 10 = 221.
			Assert.Equal(160, handles[1].Height);
			Assert.Equal(51 + 160 + 10, handles[2].Top);
			check();
			// Only one handle is expanded across both sides: expanding a right-hand handle
			// collapses the left one, whose follower returns to 97, while the right-hand follower
			// moves to 5 + 160 + 10 = 175.
			ClickHeader(handles[3]);
			Assert.False(handles[1].IsExpanded);
			Assert.True(handles[3].IsExpanded);
			Assert.Equal(97, handles[2].Top);
			Assert.Equal(5 + 160 + 10, handles[4].Top);

			// CollapseAll also re-stacks, bringing handles[4] back to 51.
			layout.CollapseAll();
			Assert.All(handles, h => Assert.False(h.IsExpanded));
			Assert.Equal(51, handles[4].Top);

			layout.Visible = false;
			Assert.All(handles, h => Assert.False(h.Visible));
			layout.Visible = true;
			Assert.All(handles, h => Assert.True(h.Visible));

			// After RemoveAll, Count is zero and expanding a former handle leaves its hand-set Top
			// of 300 untouched.
			layout.RemoveAll();
			Assert.Equal(0, layout.Count);
			// Removed handles no longer rearrange the layout when they expand.
			handles[0].Top = 300;
			ClickHeader(handles[0]);
			Assert.Equal(300, handles[0].Top);
		}
	}

	[Fact]
	public void AdjustmentHandleWidensItsRangeAndRaisesItsEvents()
	{
		CondyleBlendZoneSelectionHandle handle = new CondyleBlendZoneSelectionHandle { Minimum = 17, Maximum = 35 };
		// CheckAndUpdateLimits only widens the range: 40 raises the maximum, 12 lowers the
		// minimum, and 20 already lies within 12 to 40 so it changes nothing.
		handle.CheckAndUpdateLimits(40);
		handle.CheckAndUpdateLimits(12);
		handle.CheckAndUpdateLimits(20);
		Assert.Equal(12, handle.Minimum);
		Assert.Equal(40, handle.Maximum);
		handle.Value = 40;
		Assert.Equal(40, handle.Value);

		object scrolled = null, reset = null, view = null;
		handle.TrackBarScroll += (s, e) => scrolled = s;
		handle.ResetAdjustmentClick += (s, e) => reset = s;
		handle.BestViewDirectionClick += (s, e) => view = s;
		// Scrolling the inner track bar and clicking reset are re-raised with the handle as
		// sender; the view event stays unraised until its own button is clicked.
		Raise(Field<TrackBar>(handle, "trackBarAdjust"), "OnScroll", EventArgs.Empty);
		Raise(Field<Button>(handle, "buttonReset"), "OnClick", EventArgs.Empty);
		Assert.Same(handle, scrolled);
		Assert.Same(handle, reset);
		Assert.Null(view);
		Raise(Field<Button>(handle, "buttonView"), "OnClick", EventArgs.Empty);
		Assert.Same(handle, view);

		// The reset button shows the reset value with an mm suffix, sign included.
		handle.ResetValue = -5;
		Assert.Equal("-5mm", Field<Button>(handle, "buttonReset").Text);
		handle.ContouredLabelText = "Contoured";
		handle.SoftLabelText = "Soft";
		Assert.Equal("Contoured", Field<Label>(handle, "labelContoured").Text);
		Assert.Equal("Soft", Field<Label>(handle, "labelSoft").Text);
	}

	[Fact]
	public void PatchAndDistalPlateHandlesKeepTheirValuesAndRaiseTheirEvents()
	{
		PatchSelectionHandle patch = new PatchSelectionHandle { Minimum = 0, Maximum = 10, ResetValue = 3 };
		patch.Value = 7;
		Assert.Equal(7, patch.Value);
		Assert.Equal("3mm", Field<Button>(patch, "buttonReset").Text);
		// Setting a value above Maximum throws an ArgumentException or subclass; widening with
		// CheckAndUpdateLimits(15) first lets 15 through.
		Assert.ThrowsAny<ArgumentException>(() => patch.Value = 15);
		patch.CheckAndUpdateLimits(15);
		patch.Value = 15;
		Assert.Equal(15, patch.Maximum);
		object scrolled = null, reset = null, view = null;
		patch.TrackBarScroll += (s, e) => scrolled = s;
		patch.ResetPatchClick += (s, e) => reset = s;
		patch.BestViewDirectionClick += (s, e) => view = s;
		Raise(Field<TrackBar>(patch, "trackBarAdjust"), "OnScroll", EventArgs.Empty);
		Raise(Field<Button>(patch, "buttonReset"), "OnClick", EventArgs.Empty);
		Raise(Field<Button>(patch, "buttonView"), "OnClick", EventArgs.Empty);
		Assert.Same(patch, scrolled);
		Assert.Same(patch, reset);
		Assert.Same(patch, view);
		// With HasBestViewDirectionButton off, expanding the handle leaves the view button hidden.
		patch.HasBestViewDirectionButton = false;
		patch.IsExpanded = true;
		Assert.False(Field<Button>(patch, "buttonView").Visible);

		DistalPlateSelectionHandle plate = new DistalPlateSelectionHandle();
		plate.Angle = -10;
		plate.OffsetX = 10;
		plate.OffsetY = -4;
		Assert.Equal(new[] { -10, 10, -4 }, new[] { plate.Angle, plate.OffsetX, plate.OffsetY });
		// The default ranges take -10 for the angle and -4 for OffsetY but reject 11 and -11;
		// raising AngleMaximum to 20 admits 20.
		Assert.ThrowsAny<ArgumentException>(() => plate.Angle = 11);
		Assert.ThrowsAny<ArgumentException>(() => plate.OffsetY = -11);
		plate.AngleMaximum = 20;
		plate.Angle = 20;
		Assert.Equal(20, plate.Angle);
		string raised = "";
		plate.TrackBarAngleScroll += (s, e) => raised += "angle ";
		plate.TrackBarOffsetXScroll += (s, e) => raised += "x ";
		plate.TrackBarOffsetYScroll += (s, e) => raised += "y";
		// Each track bar feeds its own event, and the string shows each fires once, in angle, x, y
		// order.
		foreach (string bar in new[] { "trackBarAngle", "trackBarOffsetX", "trackBarOffsetY" })
			Raise(Field<TrackBar>(plate, bar), "OnScroll", EventArgs.Empty);
		Assert.Equal("angle x y", raised);
	}

	[Fact]
	public void TrackingHandleShowsItsMeasuresAndBlanksMissingOnes()
	{
		// Lengths show an mm suffix and volume a cc suffix; 10001 for ML leaves its label empty,
		// CircumferenceText gains a colon and TrackingText becomes the header.
		TrackingSelectionHandle handle = new TrackingSelectionHandle { ZLevel = 120, Circumference = 310, Volume = 850, AP = 95, ML = 10001, CircumferenceText = "Girth", TrackingText = "Tracking" };
		Assert.Equal("120mm", Field<Label>(handle, "labelZLevelValue").Text);
		Assert.Equal("310mm", Field<Label>(handle, "labelCircumferenceValue").Text);
		Assert.Equal("850cc", Field<Label>(handle, "labelVolumeValue").Text);
		Assert.Equal("95mm", Field<Label>(handle, "labelAPValue").Text);
		Assert.Equal("", Field<Label>(handle, "labelMLValue").Text);
		Assert.Equal("Girth:", Field<Label>(handle, "labelCircumference").Text);
		Assert.Equal("Tracking", handle.HeaderText);
		// Setting 10001 later also empties labels that already showed values.
		handle.ZLevel = 10001;
		handle.Volume = 10001;
		Assert.Equal("", Field<Label>(handle, "labelZLevelValue").Text);
		Assert.Equal("", Field<Label>(handle, "labelVolumeValue").Text);
	}
}
