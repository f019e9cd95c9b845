using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Tools;
using Xunit;

public class HandleLayoutTests
{
	[Fact]
	public void ArrangePlacesHandlesInsideBoundsAndClearOfTheDisallowedArea()
	{
		using (Form form = new Form { ClientSize = new Size(600, 400) })
		{
			Rectangle bounds = new Rectangle(0, 0, 600, 400), view = new Rectangle(200, 0, 200, 400);
			HandleLayout layout = new HandleLayout { Bounds = bounds, DisallowedArea = view };
			Control[] controls = new Control[6], lines = new Control[6];
			// Four handles on the left point at nearly the same spot and must be spread apart; one
			// near the bottom must be moved up; one goes to the right.
			Point[] ends = { new Point(250, 100), new Point(260, 105), new Point(240, 110), new Point(250, 95), new Point(270, 395), new Point(350, 200) };
			for (int i = 0; i < ends.Length; i++)
			{
				controls[i] = new Panel { Size = new Size(80, 40) };
				lines[i] = new Panel();
				form.Controls.Add(controls[i]);
				form.Controls.Add(lines[i]);
				layout.Add(new Handle(controls[i], ends[i], 10, lines[i]));
			}
			form.Show();

			layout.Arrange();
			EditorSession.AssertArranged(controls, bounds, view);
			Assert.True(controls[5].Left >= view.Right);

			layout.Visible = false;
			Assert.All(controls.Concat(lines), c => Assert.False(c.Visible));
			layout.Visible = true;
			Assert.All(controls.Concat(lines), c => Assert.True(c.Visible));
		}
	}

	[Fact]
	public void AHandleBelowABlockSqueezedIntoTheBoundsKeepsItsPlace()
	{
		using (Form form = new Form { ClientSize = new Size(600, 300) })
		{
			HandleLayout layout = new HandleLayout { Bounds = new Rectangle(0, 0, 600, 300), DisallowedArea = new Rectangle(200, 0, 200, 300) };
			Control[] controls = new Control[9];
			// Eight handles pointing at nearly the same spot need more than the bounds' height and are
			// squeezed into them; the last one points below them.
			for (int i = 0; i < controls.Length; i++)
			{
				controls[i] = new Panel { Size = new Size(80, 40) };
				Control line = new Panel();
				form.Controls.Add(controls[i]);
				form.Controls.Add(line);
				layout.Add(new Handle(controls[i], new Point(250, i < 8 ? 96 + i : 280), 10, line));
			}
			form.Show();

			layout.Arrange();
			Assert.True(controls[7].Bottom < controls[8].Top);
			Assert.Equal(280 - 20, controls[8].Top);
		}
	}
}
