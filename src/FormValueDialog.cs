/*
 * Builds modal OK/Cancel dialogs that stack labelled number fields and hand the values back on OK.
 * A subclass constructor calls AddNumber once per row, and each call moves the shared itop cursor
 * down. AddButtons must come last so that the buttons and the window height follow the final row.
 * OK sets bok, runs the subclass's On_OK to copy the values into the settings or public fields,
 * and closes; Cancel closes through its DialogResult and does neither.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WELTEZA
{
    /// <summary>
    /// A small dialog with OK and Cancel; bok is true only when OK closed it.
    /// </summary>
    public class FormValueDialog : Form
    {
        /// <summary>
        /// bok stays false when Cancel, Escape or the title bar closes the window, since only the
        /// OK click handler sets it.
        /// </summary>
        public bool bok = false;
        /// <summary>
        /// Top of the next row; AddNumber and the export dialog's own rows each move it down 32
        /// pixels.
        /// </summary>
        protected int itop = 15;

        protected NumericUpDown AddNumber(string scaption, int imin, int imax, int ivalue)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(15, itop + 3);
            label.Text = scaption;
            NumericUpDown numeric = new NumericUpDown();
            numeric.Location = new Point(150, itop);
            numeric.Minimum = imin;
            numeric.Maximum = imax;
            // The start value is clamped into imin..imax because NumericUpDown refuses a Value
            // outside its range; a stored 90 with range 1..60 shows as 60.
            numeric.Value = Math.Max(imin, Math.Min(imax, ivalue));
            this.Controls.Add(label);
            this.Controls.Add(numeric);
            itop += 32;
            return numeric;
        }

        protected void AddButtons(string stitle)
        {
            Button btnOK = new Button();
            btnOK.Location = new Point(110, itop + 10);
            btnOK.Text = "OK";
            // OK carries no DialogResult: its handler sets bok, then On_OK copies the values, then
            // the form closes.
            btnOK.Click += (sender, e) => { bok = true; On_OK(); this.Close(); };
            Button btnCancel = new Button();
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(195, itop + 10);
            btnCancel.Text = "Cancel";
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            // Enter clicks OK and Escape clicks Cancel, so the keyboard takes the same paths as
            // the buttons.
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
            // The client height is 40 pixels below the buttons' top edge. One number row leaves
            // itop at 47, which puts the buttons at 57 and the client height at 97.
            this.ClientSize = new Size(290, itop + 50);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = stitle;
        }

        /// <summary>
        /// Takes the values over; runs only on OK.
        /// </summary>
        protected virtual void On_OK()
        {
        }
    }

    /// <summary>
    /// Edits the saved frame rate, 1 to 60.
    /// </summary>
    public class FormFPS : FormValueDialog
    {
        public NumericUpDown numericFPS;

        public FormFPS()
        {
            // A stored rate outside 1..60 is shown clamped, and that clamped value is what OK
            // saves.
            numericFPS = AddNumber("FPS", 1, 60, WELTEZA.Properties.Settings.Default.iFPS);
            AddButtons("FPS");
        }

        protected override void On_OK()
        {
            // Save writes the setting at once, so the new rate is still there when the program
            // next starts.
            WELTEZA.Properties.Settings.Default.iFPS = (int)numericFPS.Value;
            WELTEZA.Properties.Settings.Default.Save();
        }
    }

    public class FormDuration : FormValueDialog
    {
        public NumericUpDown numericDuration;

        public FormDuration()
        {
            // Durations run from 1 to 3600 seconds, with the same clamping and saving as the frame
            // rate.
            numericDuration = AddNumber("Seconds", 1, 3600, WELTEZA.Properties.Settings.Default.iDurationInSeconds);
            AddButtons("Duration");
        }

        protected override void On_OK()
        {
            WELTEZA.Properties.Settings.Default.iDurationInSeconds = (int)numericDuration.Value;
            WELTEZA.Properties.Settings.Default.Save();
        }
    }

    /// <summary>
    /// iw and ih are set before ShowDialog and read after it.
    /// </summary>
    public class FormCustomCanvasSize : FormValueDialog
    {
        public int iw;
        public int ih;
        public NumericUpDown numericWidth;
        public NumericUpDown numericHeight;

        public FormCustomCanvasSize()
        {
            // Load copies iw and ih in after the caller has set them following construction. Both
            // must lie in 16..4096, because NumericUpDown refuses a Value outside its range.
            this.Load += (sender, e) => { numericWidth.Value = iw; numericHeight.Value = ih; };
            // The start value 16 is replaced when Load runs.
            numericWidth = AddNumber("Width", 16, 4096, 16);
            numericHeight = AddNumber("Height", 16, 4096, 16);
            AddButtons("Custom size");
        }

        protected override void On_OK()
        {
            // On Cancel this does not run, so iw and ih keep the values the caller set.
            iw = (int)numericWidth.Value;
            ih = (int)numericHeight.Value;
        }
    }

    /// <summary>
    /// Takes the canvas size in and gives back the type, the output size and img2webp's loop count
    /// (0 loops for ever).
    /// </summary>
    public class FormExportFXS : FormValueDialog
    {
        /// <summary>
        /// These come in as the canvas size and are replaced only when custom resolution is
        /// checked; otherwise they come back as given.
        /// </summary>
        public int i_canvas_side_w;
        public int i_canvas_side_h;
        /// <summary>
        /// GIF is the default, matching the pre-checked GIF radio button.
        /// </summary>
        public int i_type = EXPORT_TYPES.EXPORTINGGIF;
        public bool b_custom_resolution;
        public int inumberloops;
        public RadioButton radioGIF;
        public RadioButton radioWebP;
        public CheckBox checkBoxCustomResolution;
        public NumericUpDown numericWidth;
        public NumericUpDown numericHeight;
        public NumericUpDown numericLoops;

        public FormExportFXS()
        {
            // Both radio buttons sit directly on the form, so checking one unchecks the other.
            radioGIF = new RadioButton();
            radioGIF.Checked = true;
            radioGIF.Location = new Point(15, itop);
            radioGIF.Text = "GIF";
            radioWebP = new RadioButton();
            radioWebP.Location = new Point(150, itop);
            radioWebP.Text = "WebP";
            // The radio row and the checkbox row move itop by hand, 32 pixels each as AddNumber
            // does, so the number rows start at y = 79.
            itop += 32;
            checkBoxCustomResolution = new CheckBox();
            checkBoxCustomResolution.AutoSize = true;
            checkBoxCustomResolution.Location = new Point(15, itop);
            checkBoxCustomResolution.Text = "Custom resolution";
            itop += 32;
            this.Controls.AddRange(new Control[] { radioGIF, radioWebP, checkBoxCustomResolution });
            numericWidth = AddNumber("Width", 16, 4096, 16);
            numericHeight = AddNumber("Height", 16, 4096, 16);
            numericLoops = AddNumber("Loops (0 = for ever)", 0, 1000, 0);
            // Load fills width and height from the canvas size set after construction, which must
            // lie in 16..4096; the loop count starts at 0.
            this.Load += (sender, e) => { numericWidth.Value = i_canvas_side_w; numericHeight.Value = i_canvas_side_h; };
            AddButtons("Export");
        }

        protected override void On_OK()
        {
            // WebP when its radio is checked, GIF otherwise.
            i_type = radioWebP.Checked ? EXPORT_TYPES.EXPORTINGWEBP : EXPORT_TYPES.EXPORTINGGIF;
            b_custom_resolution = checkBoxCustomResolution.Checked;
            if (b_custom_resolution)
            {
                i_canvas_side_w = (int)numericWidth.Value;
                i_canvas_side_h = (int)numericHeight.Value;
            }
            // The loop count is taken for GIF as well as for WebP.
            inumberloops = (int)numericLoops.Value;
        }
    }
}
