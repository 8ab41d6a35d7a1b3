/*
 * Draws frame numbers into the right grid's header row and exports the animation as GIF or
 * animated WebP, switching controls off and on around playback and export. Export_FXS reads the
 * dialog's settings, creates a GUID-named temp folder and starts timerExporting, whose ticks
 * repaint pictureBox1 and set the progress bar from i_export_frame_index. For GIF, one-shot timers
 * run in order: step 1 finds the length in seconds, step 2 starts ffmpeg on the frameN.png files
 * with its stderr logged, the progress timer polls that log until no ffmpeg process remains, and
 * step 3 copies the GIF to a place the user picks. WebP hands every frame to img2webp in one tick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Xml.Serialization;

namespace WELTEZA
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Fills row 0 of gvRight with one cell per frame, each showing the keyframeoff image
        /// unless it is part of a frame label. At every tenth frame the 1-based number is written
        /// one digit per cell, starting in that frame's cell and running into the cells after it.
        /// For example, with i = 9 the text "10" puts "1" in cell 9 and "0" in cell 10, and cell 11
        /// goes back to keyframeoff. digits holds at most six characters.
        /// </summary>
        private void Reset_Header_Of_gvRight()
        {
            DataGridViewRow row = gvRight.Rows[0];

            // bfounddigit, index and dlength carry a pending label across loop iterations, so the
            // cells after a multiple of ten go on drawing its remaining digits.
            bool bfounddigit = false;
            int index = -1;
            int dlength = -1;

            string[] digits = new string[6];

            for (int i = 0; i < inumberofframes; i++)
            {
                string scolname = string.Format("col_{0}", i);


                // A new 12x12 bitmap per cell; it stays in the cell when a digit is drawn on it
                // and is disposed only when the resource image is used instead.
                Bitmap bitmap = new Bitmap(12, 12);
                Graphics graphic = Graphics.FromImage(bitmap);

                // (i + 1) % 10 == 0 picks frames 10, 20, 30 and so on, counting from 1.
                if (((i + 1) % 10) == 0)           // display number
                {
                    string s = string.Format("{0}", i + 1);
                   

                    dlength = s.Length;
                    for (index = 0; index < s.Length; index++)
                    {
                        digits[index] = s.Substring(index, 1);
                    }

                    bfounddigit = true;

                    {
                        Font font = new Font("Verdana", 8);
                        SolidBrush solidBrush = new SolidBrush(Color.Black);
                        System.Drawing.Point point = new System.Drawing.Point(0, 0);
                        graphic.DrawString(digits[0], font, solidBrush, point);
                        // The first digit is drawn here, so the next cell continues with
                        // digits[1].
                        index = 1;

                        solidBrush.Dispose();
                        font.Dispose();

                        row.Cells[i].Value = bitmap;
                    }
                }
                else
                {
                    // Draws the next pending digit. With the label "100" started at cell 99, cell
                    // 100 gets digits[1] "0" and cell 101 gets digits[2] "0"; index then reaches
                    // dlength 3 and the label ends.
                    if (bfounddigit)
                    {
                        {
                            Font font = new Font("Verdana", 8);
                            SolidBrush solidBrush = new SolidBrush(Color.Black);
                            System.Drawing.Point point = new System.Drawing.Point(0, 0);
                            graphic.DrawString(digits[index], font, solidBrush, point);

                            solidBrush.Dispose();
                            font.Dispose();

                            index++;
                            if (index >= dlength)
                            {
                                bfounddigit = false;
                            }



                            row.Cells[i].Value = bitmap;
                        }
                    }
                    else
                    {
                        // Cells outside a label show the shared resource image, so the bitmap made
                        // for this cell is released.
                        row.Cells[i].Value = Properties.Resources.keyframeoff;
                        bitmap.Dispose();
                    }
                }
                // The Graphics is disposed on every iteration, while the bitmap it drew on stays
                // in the grid cell.
                graphic.Dispose();
            }       
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            On_Pause();
        }

        /// <summary>
        /// toolStripButton2 is the stop button that Enable_UI_While_Exporting also switches.
        /// </summary>
        private void toolStripButton2_Click_1(object sender, EventArgs e)
        {
            On_Stop();
        }

        // button

        void Export_FXS()
        {
            // Only sets up an export and returns; the rendering and the GIF or WebP steps run
            // later on timers. Nothing happens when List_FXS_Nodes is empty.
            if (List_FXS_Nodes.Count == 0)
                return;

            FormExportFXS f = new FormExportFXS();

            // The dialog starts from the saved canvas size: the custom width and height when
            // bCustomCanvasSize is set, otherwise the entry of sizeCanvasResolutions at
            // i_Canvas_Resolution_Index.
            if (Properties.Settings.Default.bCustomCanvasSize)
            {
                sizeaux = new Size(Properties.Settings.Default.iwCustomCanvasSize, Properties.Settings.Default.ihCustomCanvasSize);
            }
            else
            {
                sizeaux = sizeCanvasResolutions[Properties.Settings.Default.i_Canvas_Resolution_Index];
            }

            f.i_canvas_side_w = sizeaux.Width;
            f.i_canvas_side_h = sizeaux.Height;

            f.ShowDialog();
            // Cancelling the dialog leaves every export field as it was.
            if (!f.bok)
                return;

            i_export_type = f.i_type;
            
            // configure framerate
            float fFPS = Properties.Settings.Default.iFPS;
            // Milliseconds per frame: 24 fps gives 41.67, which (int) cuts to 41. The fps is also
            // truncated into i_export_fpstoexport, which the GIF and WebP steps divide by.
            float fsecs = 1000.0f / fFPS;

            int i_duration_of_each_frame = (int)fsecs;
            i_export_fpstoexport = (int)fFPS;

            b_export_custom_resolution = f.b_custom_resolution;
            // Width and height are read back from the dialog, so a size changed there replaces the
            // settings value passed in.
            i_export_canvas_side_w = f.i_canvas_side_w;
            i_export_canvas_side_h = f.i_canvas_side_h;

            i_export_numberloops = f.inumberloops;

            panelExportProgress.Visible = true;

            Guid guid = Guid.NewGuid();
            String sguid = guid.ToString();

            // Each export gets its own folder under s_Path_Temp, named by a new GUID, so frames
            // from an earlier export never mix with this one; the path keeps a trailing backslash.
            s_export_folder = string.Format("{0}\\{1}\\", s_Path_Temp, sguid);

            Directory.CreateDirectory(s_export_folder);

            if (!Directory.Exists(s_export_folder))
            {
                MessageBox.Show(smsgbox005);

                return;
            }

            panelExportProgress.Visible = true;
            bcancelexport = false;

            i_export_last_frame_index = Return_Last_Key_Frame_Index_in_FXS();

            // Reset to 0 because timerExporting_Tick turns this counter into the progress
            // percentage.
            i_export_frame_index = 0;
             
            // INIT exporting here

            b_exporting = true;

            // The controls stay disabled until Enable_UI_While_Exporting(true) runs, just before
            // the save dialog of GIF step 3 or of the WebP step.
            Enable_UI_While_Exporting(false);

            // let's use the timer for every type of export

            timerExporting.Interval = 100;
            timerExporting.Enabled = true;
        }

        private void btnExport_Click(object sender, EventArgs e)
        {
            Export_FXS();
        }

        private void timerExporting_Tick(object sender, EventArgs e)
        {
            // Stopping the timer during the tick and starting it again at the end restarts the 100
            // ms interval after the work is done, so ticks do not pile up.
            timerExporting.Enabled = false;
            // Invalidate only queues a repaint of pictureBox1; the painting happens later on the
            // UI thread.
            pictureBox1.Invalidate();

            // Percentage of frames done, in integer math: frame 45 of 90 gives 4500 / 90 = 50. The
            // value is capped at 100.
            int iperc = (i_export_frame_index * 100) / inumberofframes;
            if (iperc > 100)
                iperc = 100;

            progressBarExport.Value = iperc;

            timerExporting.Enabled = true;


        }

        private void timerExportGIF_Step_1_Tick(object sender, EventArgs e)
        {
            // One-shot step: it turns itself off and hands over to step 2.
            timerExportGIF_Step_1.Enabled = false;

            iprogressoffset = iprogressoffset + 100;
            // The offset grows by 100 and the bar is set to it, as in the later steps.
            progressBarExport.Value = iprogressoffset;

            // Whole seconds by integer division: 90 frames at 24 fps gives 3, but 20 frames at 24
            // fps gives 0, and then the progress timer skips the ffmpeg percentage.
            itotaldurationsFXSanimationinSeconds = inumberofframes / i_export_fpstoexport;

            timerExportGIF_Step_2.Enabled = true;
        }

        private void timerExportWebp_Step_1_Tick(object sender, EventArgs e)
        {
            // Unlike the GIF chain, the WebP export does all of its work in this one tick and
            // blocks the UI thread while img2webp runs.
            timerExportWebp_Step_1.Enabled = false;

            iprogressoffset = iprogressoffset + 100;
            progressBarExport.Value = iprogressoffset;

            itotaldurationsFXSanimationinSeconds = inumberofframes / i_export_fpstoexport;

            // progress update bar
            int iLoop = i_export_numberloops;
         
            // The offset is raised a second time, so the bar has gained 200 before img2webp
            // starts.
            iprogressoffset = iprogressoffset + 100;
            progressBarExport.Value = iprogressoffset;

            // The arguments follow the img2webp layout in the example further down: the loop count
            // first, then a delay and a quoted path for each frame, then -o and the output file.
            String sArguments = string.Format(" -loop {0} ", iLoop);

            int j = 0;

            // Per-frame delay in whole milliseconds: 24 fps gives 1000 / 24 = 41.
            int i_duration_of_each_frame = 1000 / i_export_fpstoexport;

            String sFrameDelay = string.Format("-d {0}", i_duration_of_each_frame);

            // Adds frame0.png, frame1.png and so on, stopping at the first gap, so the animated
            // WebP holds every rendered frame, as the GIF does.
            while (true)
            {
                string sFramePath = string.Format("{0}\\frame{1}.png", s_export_folder, j);
                if (!File.Exists(sFramePath))
                {
                    break;
                }

                sArguments += " ";
                sArguments += sFrameDelay;
                sArguments += " ";
                sArguments += "\"";
                sArguments += sFramePath;
                sArguments += "\" ";

                j++;
            }

            // The panel is hidden and the controls are enabled again before the save dialog opens,
            // so a cancel there leaves the form usable.
            panelExportProgress.Visible = false;
            timerUpdateViewportAfterSizeChange.Enabled = true;
            Enable_UI_While_Exporting(true);

            SaveFileDialog saveFileDialog = new SaveFileDialog();

            saveFileDialog.Filter = "webp file|*.webp";
            saveFileDialog.Title = "Save WebP";
            saveFileDialog.FileName = smsgbox001 + ".webp";

            DialogResult result = saveFileDialog.ShowDialog();

            if (result != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            string FileName = saveFileDialog.FileName;

            // delete file front
           
                try
                {

                    // Errors are swallowed, so a missing target or one that cannot be deleted does
                    // not stop the export at this point.
                    File.Delete(FileName);

                }
                catch { }

            sArguments += " -o ";
            sArguments += "\"";
            sArguments += FileName;
            sArguments += "\" ";

            // -loop 1 -d 1000 frame1.png -d 1000 frame2.png -d 1000 frame3.png -d 1000 frame4.png -o out.webp

            try
            {
                // image2webp

                Process Process_Export_webp = new Process();

                Process_Export_webp.StartInfo.UseShellExecute = false;
                Process_Export_webp.StartInfo.CreateNoWindow = true;

                Process_Export_webp.StartInfo.FileName = s_img2webp_File;
                Process_Export_webp.StartInfo.Arguments = sArguments;
                Process_Export_webp.Start();

                // WaitForExit blocks the UI thread until img2webp finishes.
                Process_Export_webp.WaitForExit();
                // img2webp tells a failure, such as a target it cannot write, by its exit code.
                if (Process_Export_webp.ExitCode != 0) throw new IOException();

                Process_Export_webp.Dispose();

                iprogressoffset = iprogressoffset + 100;
                progressBarExport.Value = iprogressoffset;

                // Opens the folder that holds the saved file through the shell.
                string filepath = System.IO.Path.GetDirectoryName(FileName);

                Process Process_Explorer_Export_webp = new Process();

                Process_Explorer_Export_webp.StartInfo.UseShellExecute = true;

                Process_Explorer_Export_webp.StartInfo.FileName = filepath;

                Process_Explorer_Export_webp.Start();
                Process_Explorer_Export_webp.Dispose();
            }
            catch
            {
                // A failure to start img2webp, a non-zero exit code or a failure to open the
                // folder all end here with smsgbox003.
                MessageBox.Show(smsgbox003);
            }
        }



        /// <summary>
        /// Turns the editing controls on or off by whether an FXS is loaded. Unlike the other two
        /// toggles, it leaves New, Save, the tab control, the zoom bar and the menu alone.
        /// </summary>
        void Enable_UI_Depending_On_FXS_Loaded(bool bstate)  // if yes then fxs
        {
            gvLeft.Enabled = bstate;
            gvRight.Enabled = bstate;
            btnOpen.Enabled = bstate;
            btnAddImage.Enabled = bstate;
            btnAddText.Enabled = bstate;
            btnAddRectangle.Enabled = bstate;
            btnAddEllipse.Enabled = bstate;
            btnAddTriangle.Enabled = bstate;
            btnColor.Enabled = bstate;

            btnExport.Enabled = bstate;

            toolStripButton1.Enabled = bstate; // copy
            toolStripButton3.Enabled = bstate;

        }

        /// <summary>
        /// Call with false when playback starts and with true when it stops; the play, pause and
        /// stop buttons are left as they are.
        /// </summary>
        void Enable_UI_While_Playing(bool bstate)
        {
            tabControlFXSControls.Enabled = bstate;

            gvLeft.Enabled = bstate;
            gvRight.Enabled = bstate;

            btnNew.Enabled = bstate;
            btnSave.Enabled = bstate;
            btnOpen.Enabled = bstate;

            btnAddImage.Enabled = bstate;
            btnAddText.Enabled = bstate;
            btnAddRectangle.Enabled = bstate;
            btnAddEllipse.Enabled = bstate;
            btnAddTriangle.Enabled = bstate;
            btnColor.Enabled = bstate;
            
            btnExport.Enabled = bstate;

            toolStripButton1.Enabled = bstate; // copy
            toolStripButton3.Enabled = bstate; // delete

            trackBarViewportZoom.Enabled = bstate;

            btnAllFXSVisibleState.Enabled = bstate;
            menuStrip1.Enabled = bstate;
        }

        /// <summary>
        /// Switches the same set as Enable_UI_While_Playing plus the play, backwards, pause and
        /// stop buttons, so playback cannot be started from them during an export.
        /// </summary>
        void Enable_UI_While_Exporting(bool bstate)
        {
            tabControlFXSControls.Enabled = bstate;

            gvLeft.Enabled = bstate;
            gvRight.Enabled = bstate;

            btnNew.Enabled = bstate;
            btnSave.Enabled = bstate;
            btnOpen.Enabled = bstate;

            btnAddImage.Enabled = bstate;
            btnAddText.Enabled = bstate;
            btnAddRectangle.Enabled = bstate;
            btnAddEllipse.Enabled = bstate;
            btnAddTriangle.Enabled = bstate;
            btnColor.Enabled = bstate;

            btnExport.Enabled = bstate;

            toolStripButton1.Enabled = bstate; // copy
            toolStripButton3.Enabled = bstate;

            trackBarViewportZoom.Enabled = bstate;

            btnAllFXSVisibleState.Enabled = bstate;
            menuStrip1.Enabled = bstate;

            btnPlay.Enabled = bstate;
            btnPlayBackwards.Enabled = bstate;
            btnPause.Enabled = bstate;
            toolStripButton2.Enabled = bstate; // stop
        }

        
        private void trackBarViewportZoom_ValueChanged(object sender, EventArgs e)
        {
          

            // While bForcedTrackBarViewportZoom is set, one value change passes without saving or
            // redrawing, and the flag is cleared. Setting the flag before assigning Value
            // therefore skips exactly one change.
            if (bForcedTrackBarViewportZoom)
            {
                bForcedTrackBarViewportZoom = false;
            }
            else
            {
                // The zoom is written to settings and saved at once, so it comes back on the next
                // start.
                Properties.Settings.Default.i_viewpoert_zoom = trackBarViewportZoom.Value;
                Properties.Settings.Default.Save();

                Draw_pbCanvas_According_to_ViewPort_Size();

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }


        }

        private void timerExportGIF_Step_2_Tick(object sender, EventArgs e)
        {
            // One-shot step started by step 1.
            timerExportGIF_Step_2.Enabled = false;

            string scommand;

            // frame%d.png is ffmpeg's numbered-sequence pattern; it matches frame0.png, frame1.png
            // and so on in the export folder.
            string sfilenames = string.Format("{0}\\frame%d.png", s_export_folder);

            string stimestamp = System.DateTime.Now.ToString("yyyy-MM-dd-hh-mm-ss-fff");

            // The GIF gets a timestamp name inside the per-export folder; stempoutputgiffilename
            // keeps it for step 3 to copy.
            stempoutputgiffilename = string.Format("{0}\\{1}.gif", s_export_folder, stimestamp);

            string soutputfilename = stempoutputgiffilename;
            
            // The command is wrapped in double quotes and uses '#' where a path needs quotes;
            // ExecuteFFmpegToLogFileAndDontWait strips the outer quotes and turns each '#' into a
            // quote, giving for example ffmpeg.exe -framerate 24  -i "...\frame%d.png"
            // -filter_complex scale=640x480 "...\name.gif".
            scommand = "\"";
            scommand += "ffmpeg.exe";
            scommand += " -framerate ";

            string sfpstoexport = "";
            sfpstoexport = string.Format("{0}", i_export_fpstoexport);

            scommand += sfpstoexport;

            scommand += " ";
            scommand += " -i ";
            scommand += "#";
            scommand += sfilenames;
            scommand += "#";
            scommand += " ";

            // scale= resizes every frame to the canvas width x height taken from the export
            // dialog.
            scommand += " -filter_complex scale=";

            scommand += i_export_canvas_side_w.ToString();
            scommand += "x";
            scommand += i_export_canvas_side_h.ToString();

            scommand += " ";

            scommand += "#";
            scommand += soutputfilename;
            scommand += "#";
            scommand += "\"";

            ExecuteFFmpegToLogFileAndDontWait(scommand);

            // The progress timer counts its ticks from zero for this run.
            itimerExportGIFCheckFFmpegProgressCount = 0;

            timerExportGIFCheckFFmpegProgress.Interval = 100;
            timerExportGIFCheckFFmpegProgress.Enabled = true;
        }

        /// <summary>
        /// Starts the command line that timerExportGIF_Step_2_Tick builds (wrapped in quotes, '#'
        /// for the quotes around paths) without waiting; the program's progress output goes to
        /// s_FFmpeg_Log_File.
        /// </summary>
        void ExecuteFFmpegToLogFileAndDontWait(string scommand)
        {
            // Example: "\"ffmpeg.exe -i #a.png#\"" becomes ffmpeg.exe -i "a.png". The first space
            // then splits the program name from its arguments, so the command must have a space
            // after a program name that itself has none.
            scommand = scommand.Trim().Trim('"').Replace('#', '"');
            int ispace = scommand.IndexOf(' ');

            Process Process_FFmpeg = new Process();
            Process_FFmpeg.StartInfo.UseShellExecute = false;
            Process_FFmpeg.StartInfo.CreateNoWindow = true;
            // ffmpeg writes its progress lines, including time=, to standard error, so that is the
            // stream captured.
            Process_FFmpeg.StartInfo.RedirectStandardError = true;
            Process_FFmpeg.StartInfo.FileName = scommand.Substring(0, ispace);
            Process_FFmpeg.StartInfo.Arguments = scommand.Substring(ispace + 1);

            // FileMode.Create empties any earlier log. FileShare.ReadWrite lets
            // GetConversionStatusCurrentTime open the file while it is still being written.
            FileStream fslog = new FileStream(s_FFmpeg_Log_File, FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
            Process_FFmpeg.Start();

            // Drains stderr until ffmpeg closes it, since a redirected pipe that is never read can
            // fill and block ffmpeg. Each chunk is flushed at once so the progress poll sees it,
            // and the log and the Process are disposed here, not by the caller.
            System.Threading.Thread threadlog = new System.Threading.Thread(() =>
            {
                byte[] buffer = new byte[4096];
                int iread;
                while ((iread = Process_FFmpeg.StandardError.BaseStream.Read(buffer, 0, buffer.Length)) > 0)
                {
                    fslog.Write(buffer, 0, iread);
                    fslog.Flush();
                }
                fslog.Dispose();
                Process_FFmpeg.Dispose();
            });
            // A background thread does not keep the application alive if the form closes during a
            // conversion.
            threadlog.IsBackground = true;
            threadlog.Start();
        }

        /// <summary>
        /// Reads the whole log on every call and returns the seconds from the last line holding
        /// "time=", or -1 when no such line is found.
        /// </summary>
        public long GetConversionStatusCurrentTime(string sfile)
        {
            long returnedvalue = -1;

            using (FileStream fs = new FileStream(sfile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                using (StreamReader sr = new StreamReader(fs))
                {
                    // StreamReader.ReadLine also ends a line at a bare carriage return, which
                    // ffmpeg puts between progress updates, so each update is read as its own
                    // line.
                    while (sr.Peek() >= 0)
                    {
                        string s = sr.ReadLine();

                        // Example: in "size= 0kB time=00:00:01.25 bitrate=..." the index of
                        // "time=" plus 5 points at "00:00:01.25", whose 11 characters give 1
                        // second.
                        int ilastpos = s.IndexOf("time=");

                        if (ilastpos == -1)
                        {
                            continue;
                        }

                        // let's clip the last part of the string
                        ilastpos = ilastpos + 5;

                        int iduration = 11; // str lengh : 00:00:05.46

                        // Takes the 11 characters after "time=", laid out as "00:00:05.46". A line
                        // that ffmpeg has not finished writing is skipped.
                        if (s.Length < ilastpos + iduration)
                        {
                            continue;
                        }
                        string sduration = s.Substring(ilastpos, iduration);

                        // Each later match overwrites the result, so a last "time=" whose text
                        // does not parse sets the result back to -1.
                        returnedvalue = Return_Seconds_From_Duration_Str(sduration);
                    }

                }

            }

            return returnedvalue;
        }
        /// <summary>
        /// Converts "hh:mm:ss.xx" to whole seconds from fixed positions and drops the fraction:
        /// "01:02:05.46" gives 3600 + 120 + 5 = 3725. A part that does not parse as an integer
        /// gives -1.
        /// </summary>
        public int Return_Seconds_From_Duration_Str(string sduration)
        {
            int returnedvalue;

            int ihours;
            int iminutes;
            int iseconds;

            // 00 : 00 :05.46

            string shours = sduration.Substring(0, 2);
            // The substrings are taken before the try, so the string needs at least 8 characters;
            // GetConversionStatusCurrentTime always passes 11.
            string sminutes = sduration.Substring(3, 2);
            string sseconds = sduration.Substring(6, 2);

            try
            {
                ihours = int.Parse(shours);
                iminutes = int.Parse(sminutes);
                iseconds = int.Parse(sseconds);

                returnedvalue = (ihours * 60 * 60) + (iminutes * 60) + iseconds;
            }
            catch
            {
                returnedvalue = -1;
            }

            return returnedvalue;
        }

        private void timerExportGIFCheckFFmpegProgress_Tick(object sender, EventArgs e)
        {


            // Stops itself while it works and starts again at the end, unless ffmpeg has finished.
            timerExportGIFCheckFFmpegProgress.Enabled = false;
            itimerExportGIFCheckFFmpegProgressCount++;

            long idurationcurrentTime;

            Process[] localproc;

          
            // Any process named ffmpeg on the machine, not only the one step 2 started, keeps this
            // check waiting. When none is left, the conversion counts as done and step 3 starts.
            localproc = Process.GetProcessesByName("ffmpeg");
            if (localproc.Length == 0)
            {

                timerExportGIFCheckFFmpegProgress.Enabled = false;

                iprogressoffset += 100;
                progressBarExport.Value = iprogressoffset;

                timerExportGIFStep3.Enabled = true;
                return;
            }


            idurationcurrentTime = GetConversionStatusCurrentTime(s_FFmpeg_Log_File);
            // -1 means no time has been logged yet, and a length of 0 seconds (fewer frames than
            // the fps) would divide by zero, so both cases keep the bar unchanged.
            if (idurationcurrentTime != -1 && itotaldurationsFXSanimationinSeconds > 0)
            {
               

                // Example: 2 of 4 seconds gives 50, shown as iprogressoffset + 50, so 150 when the
                // offset is 100.
                int ivalue = (int)((100 * idurationcurrentTime) / itotaldurationsFXSanimationinSeconds);

                // try to complete 100%
                if (ivalue > 100)
                    ivalue = 100;

                int iprogressafterffmpegcode = ivalue + iprogressoffset;


                progressBarExport.Value = iprogressafterffmpegcode;
            }

            timerExportGIFCheckFFmpegProgress.Enabled = true;
        }

        private void timerExportGIFStep3_Tick(object sender, EventArgs e)
        {
            // Last GIF step: the bar gets another 100, and the panel is hidden and the controls
            // enabled again before the save dialog.
            timerExportGIFStep3.Enabled = false;

            iprogressoffset += 100;
            progressBarExport.Value = iprogressoffset;

            panelExportProgress.Visible = false;
            timerUpdateViewportAfterSizeChange.Enabled = true;

            String sguid2 = System.DateTime.Now.ToString("yyyy-MM-dd-hh-mm-ss-fff").ToString();
            String soutputgifname = stempoutputgiffilename;

            Enable_UI_While_Exporting(true);


            SaveFileDialog save_gif_file = new SaveFileDialog();

            save_gif_file.Filter = "GIF|*.gif";
            save_gif_file.Title = "Save GIF";
            save_gif_file.FileName = smsgbox001 + ".gif";

            DialogResult result = save_gif_file.ShowDialog();

            if (result != System.Windows.Forms.DialogResult.OK)
            {
                // Cancelling leaves the GIF only in the temp export folder.
                return;
            }

            if (save_gif_file.FileName != "")
            {


                // delete file front
                if (System.IO.File.Exists(save_gif_file.FileName))

                {
                    // File.Copy does not overwrite, so an existing target is deleted first. A
                    // failed delete is ignored here and then shows up as a copy error with
                    // smsgbox005.
                    try
                    {

                        File.Delete(save_gif_file.FileName);

                    }
                    catch { }
                }
                try
                {
                    File.Copy(soutputgifname, save_gif_file.FileName);
                }
                catch
                {
                    MessageBox.Show(smsgbox005);
                }
            }

            // Opens the folder of the chosen GIF through the shell.
            Process Process_Explorer_Export_gif = new Process();

            Process_Explorer_Export_gif.StartInfo.UseShellExecute = true;

            string filepath = System.IO.Path.GetDirectoryName(save_gif_file.FileName);

            Process_Explorer_Export_gif.StartInfo.FileName = filepath;

            Process_Explorer_Export_gif.Start();

            Process_Explorer_Export_gif.Dispose();
        }
    }
}
