/*
 * Image picker dialog. On load it sets its own and its tabs' captions from lang.ini in the current
 * working directory, then fills eight image list views with every file from matching subfolders
 * under the configured application path. Double-clicking a selected thumbnail stores that file's
 * name in spicture, puts its image into the caller's picBox, sets bok to true and closes the form.
 * The caller assigns picBox before showing the form and reads bok and spicture once it closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace WELTEZA
{
    public partial class FormImageLibrary : Form
    {
        /// <summary>
        /// Must be assigned by the caller before any double-click, because each handler writes the
        /// chosen image into it.
        /// </summary>
        public PictureBox picBox;
        public string spicture;
        /// <summary>
        /// Stays false when the form closes without a thumbnail being picked, which tells the
        /// caller to ignore spicture.
        /// </summary>
        public bool bok = false;

        public FormImageLibrary()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Minimal INI lookup that reads the whole file on each call. A line wrapped in brackets
        /// starts a new section. Inside the requested section, each line is split at its first '='
        /// only, so "A=b=c" with KEY "A" returns "b=c". Keys match exactly, with case sensitivity
        /// and no trimming, and the first match wins.
        /// </summary>
        public string READ_VALUE(string SECTION, string KEY, string PATH, string DEFAULT_VALUE = "")
        {
            string[] lines = System.IO.File.ReadAllLines(PATH);
            string currSection = "";
            foreach (string line in lines)
            {
                // A header counts only if the brackets are the first and last characters of the
                // line, since lines are not trimmed.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    currSection = line;
                }
                else if (currSection.Equals(string.Format("[{0}]", SECTION)))
                {
                    string[] keyPair = line.Split(new char[] { '=' }, 2);
                    if (keyPair.Length >= 1)
                    {
                        if (keyPair[0] == KEY)
                        {
                            // A line that equals KEY but has no '=' gives DEFAULT_VALUE.
                            return keyPair.Length >= 2 ? keyPair[1] : DEFAULT_VALUE;
                        }
                    }
                }
            }
            return DEFAULT_VALUE;
        }

        /// <summary>
        /// Captions come from the section named by the saved language setting. A missing key shows
        /// "-1" as the caption. Tab indexes follow the designer's tab order, and the keys are not
        /// in that order, since index 2 uses 000080.
        /// </summary>
        void SetLang()
        {
            var sLanguage = WELTEZA.Properties.Settings.Default.sLanguage;
            // The file is looked up relative to the current working directory, not appPath, which
            // is where the images are loaded from.
            string fname = System.IO.Directory.GetCurrentDirectory();
            fname += @"\lang.ini";
            string str = READ_VALUE(sLanguage, "IDD_TMP_000072", fname,"-1");
            this.Text = str;
            str = READ_VALUE(sLanguage, "IDD_TMP_000073", fname, "-1");
            tabControl1.TabPages[0].Text = str;
            str = READ_VALUE(sLanguage, "IDD_TMP_000074", fname, "-1");
            tabControl1.TabPages[1].Text = str;
            str = READ_VALUE(sLanguage, "IDD_TMP_000080", fname, "-1");
            tabControl1.TabPages[2].Text = str;
            str = READ_VALUE(sLanguage, "IDD_TMP_000075", fname, "-1");
            tabControl1.TabPages[3].Text = str;
            str = READ_VALUE(sLanguage, "IDD_TMP_000076", fname, "-1");
            tabControl1.TabPages[4].Text = str;
            str = READ_VALUE(sLanguage, "IDD_TMP_000077", fname, "-1");
            tabControl1.TabPages[5].Text = str;
            str = READ_VALUE(sLanguage, "IDD_TMP_000078", fname, "-1");
            tabControl1.TabPages[6].Text = str;
            str = READ_VALUE(sLanguage, "IDD_TMP_000079", fname, "-1");
            tabControl1.TabPages[7].Text = str;
        }

        /// <summary>
        /// Captions are set before the tabs are filled. Directory.GetFiles throws if a folder is
        /// missing, which stops the load and leaves the later tabs empty. All files are added
        /// whatever their extension.
        /// </summary>
        private void FormImageLibrary_Load(object sender, EventArgs e)
        {
            SetLang();
            //protection
            string path = WELTEZA.Properties.Settings.Default.appPath;
            path += @"\ImageLibrary\Protection";
            String[] files = Directory.GetFiles(path);
            imageListView1.Items.AddRange(files);
            //icon
            path = Properties.Settings.Default.appPath;
            path += @"\ImageLibrary\Icon";
            String[] files1 = Directory.GetFiles(path);
            imageListView2.Items.AddRange(files1);
            //Nature
            path = Properties.Settings.Default.appPath;
            path += @"\ImageLibrary\Nature";
            String[] files2 = Directory.GetFiles(path);
            imageListView3.Items.AddRange(files2);
            //Business
            path = Properties.Settings.Default.appPath;
            path += @"\ImageLibrary\Business";
            String[] files3 = Directory.GetFiles(path);
            imageListView4.Items.AddRange(files3);
            //Digital
            path = Properties.Settings.Default.appPath;
            path += @"\ImageLibrary\Digital";
            String[] files4 = Directory.GetFiles(path);
            imageListView5.Items.AddRange(files4);
            //Cartoon
            path = Properties.Settings.Default.appPath;
            path += @"\ImageLibrary\Cartoon";
            String[] files5 = Directory.GetFiles(path);
            imageListView6.Items.AddRange(files5);
            //Life
            path = Properties.Settings.Default.appPath;
            path += @"\ImageLibrary\Life";
            String[] files6 = Directory.GetFiles(path);
            imageListView7.Items.AddRange(files6);
            //Love
            path = Properties.Settings.Default.appPath;
            path += @"\ImageLibrary\Love";
            String[] files7 = Directory.GetFiles(path);
            imageListView8.Items.AddRange(files7);
        }

        /// <summary>
        /// When several items are selected, only the first is used. With no selection the form
        /// stays open and bok is unchanged.
        /// </summary>
        private void imageListView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (imageListView1.SelectedItems.Count == 0)
                return;
            spicture = imageListView1.SelectedItems[0].FileName;
            var img = imageListView1.SelectedItems[0].GetImage();
            picBox.Image = img;
            bok = true;
            // bok is set before Close so the caller sees true as soon as the dialog returns.
            this.Close();
        }

        /// <summary>
        /// The same pick-and-close flow as imageListView1, for the second tab.
        /// </summary>
        private void imageListView2_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (imageListView2.SelectedItems.Count == 0)
                return;
            spicture = imageListView2.SelectedItems[0].FileName;
            var img = imageListView2.SelectedItems[0].GetImage();
            picBox.Image = img;
            bok = true;
            this.Close();
        }

        /// <summary>
        /// The same flow for the third tab.
        /// </summary>
        private void imageListView3_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (imageListView3.SelectedItems.Count == 0)
                return;
            spicture = imageListView3.SelectedItems[0].FileName;
            var img = imageListView3.SelectedItems[0].GetImage();
            picBox.Image = img;
            bok = true;
            this.Close();
        }

        /// <summary>
        /// The same flow for the fourth tab.
        /// </summary>
        private void imageListView4_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (imageListView4.SelectedItems.Count == 0)
                return;
            spicture = imageListView4.SelectedItems[0].FileName;
            var img = imageListView4.SelectedItems[0].GetImage();
            picBox.Image = img;
            bok = true;
            this.Close();
        }

        /// <summary>
        /// The same flow for the fifth tab.
        /// </summary>
        private void imageListView5_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (imageListView5.SelectedItems.Count == 0)
                return;
            spicture = imageListView5.SelectedItems[0].FileName;
            var img = imageListView5.SelectedItems[0].GetImage();
            picBox.Image = img;
            bok = true;
            this.Close();
        }

        /// <summary>
        /// The same flow for the sixth tab.
        /// </summary>
        private void imageListView6_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (imageListView6.SelectedItems.Count == 0)
                return;
            spicture = imageListView6.SelectedItems[0].FileName;
            var img = imageListView6.SelectedItems[0].GetImage();
            picBox.Image = img;
            bok = true;
            this.Close();
        }

        /// <summary>
        /// The same flow for the seventh tab.
        /// </summary>
        private void imageListView7_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (imageListView7.SelectedItems.Count == 0)
                return;
            spicture = imageListView7.SelectedItems[0].FileName;
            var img = imageListView7.SelectedItems[0].GetImage();
            picBox.Image = img;
            bok = true;
            this.Close();
        }

        /// <summary>
        /// The same flow for the eighth and last tab.
        /// </summary>
        private void imageListView8_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (imageListView8.SelectedItems.Count == 0)
                return;
            spicture = imageListView8.SelectedItems[0].FileName;
            var img = imageListView8.SelectedItems[0].GetImage();
            picBox.Image = img;
            bok = true;
            this.Close();
        }
    }
}
