/*
 * Checks that a WaitControl opens exactly one form showing its description, and that Close removes
 * that form.
 */
using System.Windows.Forms;
using WaitWnd;
using Xunit;

public class WaitWndTests
{
    [Fact]
    public void WaitControlShowsAgainAfterClose()
    {
        var w = new WaitControl();
        int before = Application.OpenForms.Count;
        w.setDescription("Aggiornamento del tracciato...");
        // The second round checks that the control can be shown again after Close.
        for (int i = 0; i < 2; i++)
        {
            w.Show();
            Assert.Equal(before + 1, Application.OpenForms.Count);
            Assert.Equal("Aggiornamento del tracciato...", Application.OpenForms[before].Controls[0].Text);
            w.Close();
            Assert.Equal(before, Application.OpenForms.Count);
        }
    }
}
