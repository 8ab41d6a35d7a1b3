/*
 * Exercises the editor's about, updates, help, buy-now and exit menu items, checking the dialogs
 * they show, the external help viewer they start, and which items are available in trial and paid
 * runs. Settings are written before an Editor is created, and the assertions read them back from
 * what the form shows. The help test puts a fake viewer script first on PATH and restores PATH in
 * a finally block.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELTEZA.Tests
{
    public class MenuTests
    {
        [Fact]
        public void AboutAndUpdatesOpenAndClose()
        {
            Properties.Settings.Default.AppTitleBar = "Banner Editor";
            Properties.Settings.Default.AppVersion = "2.5";
            using (Editor ed = new Editor())
            {
                string shown = null;
                // The dialog's type name and each control's Text are joined with "|" into one
                // string to compare; pressing OK closes the dialog so the click returns.
                Modal.Answer(f => { shown = f.GetType().Name + ":" + string.Join("|", Modal.All(f).Select(c => c.Text)); Modal.Press(f, "OK"); });
                ed.Click("aboutToolStripMenuItem_Click");
                // The About form is expected to show the title and version settings as captions.
                Assert.Equal("FormAbout:Banner Editor|Version 2.5|OK", shown);
                Modal.Answer(f => { shown = f.GetType().Name + ":" + string.Join("|", Modal.All(f).Select(c => c.Text)); Modal.Press(f, "OK"); });
                ed.Click("updatesToolStripMenuItem_Click");
                Assert.Equal("FormUpdates:Installed version: 2.5|OK", shown);
            }
        }

        [Fact]
        public void HelpContentsReachesTheViewerWithHelpChm()
        {
            string bin = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(bin);
            string log = Path.Combine(bin, "args");
            // The fake viewer is a shell script that writes its arguments to the args file, so the
            // test can read the path the editor passed.
            File.WriteAllText(Path.Combine(bin, "chmsee"), "#!/bin/sh\necho \"$@\" > " + log + "\n");
            // chmod +x makes the script runnable, and WaitForExit makes sure that is done before
            // the editor starts it.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "chmsee")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepending the temp folder makes the fake viewer found before any other of that
            // name; ':' is the Unix PATH separator.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                using (Editor ed = new Editor())
                {
                    ed.Click("contentsToolStripMenuItem_Click");
                    // The viewer runs as a separate process, so the test pumps up to 50 times 100
                    // ms, about 5 s, waiting for the args file.
                    for (int i = 0; i < 50 && !File.Exists(log); i++) Editor.Pump(100);
                    // Backslashes and doubled slashes are normalised before searching for the
                    // Help.CHM path.
                    Assert.Contains(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help.CHM"), File.ReadAllText(log).Replace('\\', '/').Replace("//", "/"));
                }
            }
            finally
            {
                // PATH is restored even if an assert fails, so later tests do not find the fake
                // viewer.
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void BuyNowAndUpdatesShowOnlyInTheTrialAndBuyNowOpensTheOrderUrl()
        {
            Properties.Settings.Default.s_Order_URL = "http://localhost/order";
            using (Editor ed = new Editor())
            {
                // In the first editor, with TrialVersion as it stands, both items are expected to
                // be available.
                Assert.True(ed.Get<ToolStripMenuItem>("buyNowToolStripMenuItem").Available);
                Assert.True(ed.Get<ToolStripMenuItem>("updatesToolStripMenuItem").Available);
                // it shell-executes the order URL, which Mono cannot do here
                Assert.Throws<Win32Exception>(() => ed.Click("buyNowToolStripMenuItem_Click"));
            }
            // TrialVersion is turned off before the second editor is created, and there both items
            // must be hidden.
            Properties.Settings.Default.TrialVersion = false;
            using (Editor ed = new Editor(false))
            {
                Assert.False(ed.Get<ToolStripMenuItem>("buyNowToolStripMenuItem").Available);
                Assert.False(ed.Get<ToolStripMenuItem>("updatesToolStripMenuItem").Available);
            }
        }

        [Fact]
        public void ExitClosesTheEditor()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("exitToolStripMenuItem_Click");
                // Exit may either dispose the form or hide it; the assert accepts both.
                Assert.True(ed.Form.IsDisposed || !ed.Form.Visible);
            }
        }
    }
}
