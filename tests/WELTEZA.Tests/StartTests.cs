/*
 * Runs the program's entry point with different argument strings and records each window it shows,
 * to check which inputs start the editor and which stop it. RunMain calls the non-public
 * Program.Main by reflection. On each idle event it records every open form's caption and first
 * status item, then closes the form so that Main returns. HoldBlock creates a temp file, keeps it
 * open while the body runs and deletes it afterwards; the tests run with that file present and, in
 * one case, absent.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WELTEZA.Tests
{
    public class StartTests
    {
        static readonly string Block = Path.Combine(Path.GetTempPath(), "ANIMATEDBANNERMAKERDLG");

        // Runs Program.Main and returns the captions of the windows it showed, closing each.
        static List<string> RunMain(string arg)
        {
            // The current directory is set to the test binaries' folder, so relative paths used by
            // Main resolve there.
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            List<string> shown = new List<string>();
            EventHandler close = (s, e) =>
            {
                // ToList copies the form list first, because closing a form changes
                // Application.OpenForms during the loop.
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    // Each entry is the form caption and the text of statusStrip1's first item,
                    // joined by '|'.
                    shown.Add(f.Text + "|" + ((StatusStrip)f.Controls.Find("statusStrip1", true)[0]).Items[0].Text);
                    f.Close();
                }
            };
            Application.Idle += close;
            try
            {
                MethodInfo main = typeof(Form1).Assembly.GetType("WELTEZA.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                // A null arg becomes an empty argument array; otherwise the whole string is passed
                // as a single argument.
                main.Invoke(null, new object[] { arg == null ? new string[0] : new[] { arg } });
            }
            finally
            {
                // The handler is removed even if Main throws, so later runs do not record forms
                // twice.
                Application.Idle -= close;
            }
            return shown;
        }

        static void HoldBlock(Action body)
        {
            // FileShare.ReadWrite | FileShare.Delete lets other openers read and write the file,
            // and lets File.Delete remove it while this stream is still open.
            using (FileStream fs = new FileStream(Block, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite | FileShare.Delete))
            {
                fs.SetLength(4096);
                try { body(); }
                finally { File.Delete(Block); }
            }
        }

        [Fact]
        public void StartShowsTheEditorWithStatusLine()
        {
            HoldBlock(() =>
            {
                // the status line carries the version from V= and, paid, the title from T=
                List<string> shown = RunMain("L=english;T=Banner#Editor;V=2.5;O=http://localhost/order;A=0;");
                Assert.Single(shown);
                // With A=0 the status line ends with the T= title, where '#' shows as a space;
                // with A=1 the caption ends in "Evaluation Version " and the title does not
                // appear.
                string status = shown[0].Split('|')[1];
                Assert.Contains(" v.:2.5 ", status);
                Assert.EndsWith(" - Banner Editor", status);
                shown = RunMain("L=english;T=Banner#Editor;V=2.5;O=http://localhost/order;A=1;");
                Assert.EndsWith("Evaluation Version ", shown[0]);
                Assert.DoesNotContain("Banner Editor", shown[0]);
            });
        }

        [Fact]
        public void GateRefusesBadArgumentsAndAMissingMainApplication()
        {
            HoldBlock(() =>
            {
                // No argument, an A= value of 2, a missing O= field or a missing final ';' each
                // lead to no window.
                Assert.Empty(RunMain(null));
                Assert.Empty(RunMain("L=english;T=x;V=1;O=y;A=2;"));
                Assert.Empty(RunMain("L=english;T=x;V=1;A=1;"));
                Assert.Empty(RunMain("L=english;T=x;V=1;O=y;A=1"));
            });
            // With the block file deleted, even arguments that otherwise start the editor show no
            // window.
            File.Delete(Block);
            Assert.Empty(RunMain("L=english;T=x;V=1;O=y;A=1;"));
        }
    }
}
