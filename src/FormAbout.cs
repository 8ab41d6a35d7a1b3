using System.Drawing;
using System.Windows.Forms;

namespace WELTEZA
{
    /// <summary>
    /// Shows the program's title and version as the main application passed them.
    /// </summary>
    public class FormAbout : Form
    {
        public FormAbout()
        {
            Label labelTitle = new Label();
            labelTitle.AutoSize = true;
            labelTitle.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
            labelTitle.Location = new Point(20, 20);
            labelTitle.Text = WELTEZA.Properties.Settings.Default.AppTitleBar;
            Label labelVersion = new Label();
            labelVersion.AutoSize = true;
            labelVersion.Location = new Point(20, 55);
            labelVersion.Text = "Version " + WELTEZA.Properties.Settings.Default.AppVersion;
            Button btnOK = new Button();
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(230, 90);
            btnOK.Text = "OK";
            this.AcceptButton = btnOK;
            this.ClientSize = new Size(320, 130);
            this.Controls.AddRange(new Control[] { labelTitle, labelVersion, btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
        }
    }
}
