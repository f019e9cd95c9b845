/*
 * Checks that a DismissableMessage stays hidden once dismissed with its never-show-again box
 * ticked, both on a plain form and for the editor's reductions notice after the same job is opened
 * again.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MELTAZA.ELNOREN.Applications;
using MELTAZA.ELNOREN.Editors;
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

			// IsClosed is cleared so that only NeverShowAgain can keep ShowIfPossible from showing
			// the message again.
			message.IsClosed = false;
			message.ShowIfPossible();
			Assert.False(message.Visible);
		}

		// The editor's notice on the changed default reductions: the choice is kept for the next start on the job.
		using (EditorSession s = new EditorSession())
		{
			DismissableMessage notice = s.Field<DismissableMessage>("dmReductionsWarning");
			Assert.True(notice.Visible);
			((CheckBox)notice.Controls["chkNeverShowAgain"]).Checked = true;
			((Button)notice.Controls["btnOK"]).PerformClick();
			s.Window.Close();

			using (Form again = Program.OpenJob(new[] { s.JobFile }))
			{
				again.Show();
				// Lets the reopened form process its queued messages before the notice is read.
				Application.DoEvents();
				TTViewEditor editor = again.Controls.OfType<TTViewEditor>().Single();
				notice = (DismissableMessage)typeof(TTViewEditor).GetField("dmReductionsWarning", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(editor);
				Assert.False(notice.Visible);
				again.Close();
			}
		}
	}
}
