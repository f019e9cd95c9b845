using System.Reflection;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Forms.Controls;
using Xunit;

public class DismissableMessageTests
{
	[Fact]
	public void StaysHiddenAfterNeverShowAgainAndOk()
	{
		using (Form form = new Form())
		{
			DismissableMessage message = new DismissableMessage { Visible = false };
			form.Controls.Add(message);
			form.Show();

			message.ShowIfPossible();
			Assert.True(message.Visible);

			((CheckBox)message.Controls["chkNeverShowAgain"]).Checked = true;
			((Button)message.Controls["btnOK"]).PerformClick();
			Assert.False(message.Visible);
			Assert.True(message.NeverShowAgain);

			message.IsClosed = false;
			message.ShowIfPossible();
			Assert.False(message.Visible);
		}
	}
}
