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
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            List<string> shown = new List<string>();
            EventHandler close = (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    shown.Add(f.Text + "|" + ((StatusStrip)f.Controls.Find("statusStrip1", true)[0]).Items[0].Text);
                    f.Close();
                }
            };
            Application.Idle += close;
            try
            {
                MethodInfo main = typeof(Form1).Assembly.GetType("WELTEZA.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
                main.Invoke(null, new object[] { arg == null ? new string[0] : new[] { arg } });
            }
            finally
            {
                Application.Idle -= close;
            }
            return shown;
        }

        static void HoldBlock(Action body)
        {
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
                List<string> shown = RunMain("L=english;T=Banner#Maker;V=2.5;O=http://localhost/order;A=0;");
                Assert.Single(shown);
                Assert.Equal("Animated Banner Maker|Animated Banner Maker v.:2.5 DralaNex Software - Banner Maker", shown[0]);
                shown = RunMain("L=english;T=Banner#Maker;V=2.5;O=http://localhost/order;A=1;");
                Assert.EndsWith("Evaluation Version ", shown[0]);
            });
        }

        [Fact]
        public void GateRefusesBadArgumentsAndAMissingMainApplication()
        {
            HoldBlock(() =>
            {
                Assert.Empty(RunMain(null));
                Assert.Empty(RunMain("L=english;T=x;V=1;O=y;A=2;"));
                Assert.Empty(RunMain("L=english;T=x;V=1;A=1;"));
                Assert.Empty(RunMain("L=english;T=x;V=1;O=y;A=1"));
            });
            File.Delete(Block);
            Assert.Empty(RunMain("L=english;T=x;V=1;O=y;A=1;"));
        }
    }
}
