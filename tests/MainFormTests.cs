using System;
using System.Threading;
using System.Windows.Forms;
using Xunit;

public class MainFormTests
{
    [Fact]
    public void SetTextFromAWorkerThreadReachesTheLabelOnItsOwnThread()
    {
        // As under a debugger, where a control touched from another thread throws.
        Control.CheckForIllegalCrossThreadCalls = true;
        using var form = new Form();
        var label = new Label();
        form.Controls.Add(label);
        form.Show();
        Exception error = null;
        var worker = new Thread(() =>
        {
            try { MainForm.SetText(label, "Waiting race start"); }
            catch (Exception e) { error = e; }
        });

        worker.Start();
        worker.Join();
        Application.DoEvents();

        Assert.Null(error);
        Assert.Equal("Waiting race start", label.Text);
    }
}
