/*
 * Builds small fixed-size modal windows that show text with one OK button. FormInfo stacks one
 * label per given line and places OK beneath them, and FormAbout and FormUpdates fill it with the
 * title and version from the application settings.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WELTEZA
{
    /// <summary>
    /// A plain modal window: a few lines of text and OK.
    /// </summary>
    public class FormInfo : Form
    {
        /// <summary>
        /// Each line becomes an auto-sized label 35 pixels below the one before, starting at y =
        /// 20. With two lines the labels sit at 20 and 55, itop ends at 90, OK goes at y = 90 and
        /// the client area is 320 by 130.
        /// </summary>
        protected FormInfo(string scaption, Font fontfirstline, params string[] slines)
        {
            int itop = 20;
            foreach (string sline in slines)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new Point(20, itop);
                label.Text = sline;
                // itop is still 20 only on the first pass, so only the first line takes
                // fontfirstline; a null font leaves every label on the default font.
                if (itop == 20 && fontfirstline != null)
                    label.Font = fontfirstline;
                this.Controls.Add(label);
                itop += 35;
            }
            Button btnOK = new Button();
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(230, itop);
            btnOK.Text = "OK";
            this.Controls.Add(btnOK);
            // With OK as AcceptButton and carrying DialogResult.OK, both Enter and a click close
            // the dialog with that result.
            this.AcceptButton = btnOK;
            this.ClientSize = new Size(320, itop + 40);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = scaption;
        }
    }

    /// <summary>
    /// Shows the program's title and version as the main application passed them.
    /// </summary>
    public class FormAbout : FormInfo
    {
        /// <summary>
        /// The first line, the title, is drawn bold at 12 points in the default font's family.
        /// </summary>
        public FormAbout()
            : base("About", new Font(Control.DefaultFont.FontFamily, 12F, FontStyle.Bold),
                  WELTEZA.Properties.Settings.Default.AppTitleBar, "Version " + WELTEZA.Properties.Settings.Default.AppVersion)
        {
        }
    }

    /// <summary>
    /// Shows the installed version; it contacts no server.
    /// </summary>
    public class FormUpdates : FormInfo
    {
        /// <summary>
        /// Passing null for the font leaves the single line in the default font.
        /// </summary>
        public FormUpdates()
            : base(WELTEZA.Properties.Settings.Default.AppTitleBar, null, "Installed version: " + WELTEZA.Properties.Settings.Default.AppVersion)
        {
        }
    }
}
