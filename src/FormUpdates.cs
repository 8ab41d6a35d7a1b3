using System.Drawing;
using System.Windows.Forms;

namespace WELTEZA
{
    /// <summary>
    /// Shows the installed version; it contacts no server.
    /// </summary>
    public class FormUpdates : Form
    {
        public FormUpdates()
        {
            Label labelVersion = new Label();
            labelVersion.AutoSize = true;
            labelVersion.Location = new Point(20, 20);
            labelVersion.Text = "Installed version: " + WELTEZA.Properties.Settings.Default.AppVersion;
            Button btnOK = new Button();
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(230, 60);
            btnOK.Text = "OK";
            this.AcceptButton = btnOK;
            this.ClientSize = new Size(320, 100);
            this.Controls.AddRange(new Control[] { labelVersion, btnOK });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = WELTEZA.Properties.Settings.Default.AppTitleBar;
        }
    }
}
