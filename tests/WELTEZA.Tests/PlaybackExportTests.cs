/*
 * Tests playback of a two-layer animation, its export to GIF and WebP through external tools,
 * cancelling an export, and the parsing of ffmpeg's progress log. WithMovingLayers builds the
 * shared project: a rectangle and an ellipse, each given a second keyframe with a changed
 * position, and the frame count set to 9. Timer-driven playback and export are advanced by
 * PumpUntil, which pumps messages until a condition holds or a timeout passes. Exported files are
 * then checked by running ffprobe or webpinfo through Run and matching their text output.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELTEZA.Tests
{
    public class PlaybackExportTests
    {
        static string Run(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            // UseShellExecute must be false for the output streams to be redirected.
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process p = Process.Start(info))
            {
                // Standard output and error are concatenated, so a search matches text from either
                // stream.
                string output = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
                p.WaitForExit();
                return output;
            }
        }

        // Pumps until the condition holds; the folder opening at the end of an export throws
        // under Mono (it cannot shell-execute a folder), after the file is written.
        static void PumpUntil(Func<bool> done, int seconds)
        {
            // The deadline bounds the wait; if done never becomes true the loop just ends after
            // the given seconds, and the following assert is what fails.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                // A Win32Exception from opening the folder is swallowed so that pumping continues.
                try { Editor.Pump(100); }
                catch (Win32Exception) { }
            }
        }

        static Editor WithMovingLayers()
        {
            Editor ed = new Editor();
            ed.Click("btnAddRectangle_Click");
            // InsertOrRemove adds a keyframe at that frame, as the saved keyframe positions in the
            // project-file test show; the rectangle's last spacial entry belongs to the frame-6
            // keyframe.
            ed.InsertOrRemove(6);
            ed.Nodes.First.Value.List_Spacial.Last.Value.m_X = 10;
            // The ellipse, added second, becomes the head, so First now refers to it.
            ed.Click("btnAddEllipse_Click");
            ed.InsertOrRemove(4);
            ed.Nodes.First.Value.List_Spacial.Last.Value.m_Y = 90;
            ed.Set("inumberofframes", 9);
            return ed;
        }

        [Fact]
        public void PlayPauseResumeBackwardsAndStop()
        {
            // At 19 fps a frame lasts about 1000 / 19 ≈ 52 ms, so several frames pass within the
            // pump timeouts.
            Properties.Settings.Default.iFPS = 19;
            using (Editor ed = WithMovingLayers())
            {
                ed.Click("btnPlay_Click");
                // Status 1 is playing, and export is disabled while it lasts.
                Assert.Equal(1, ed.Get<int>("i_play_status"));
                Assert.False(ed.Get<ToolStripButton>("btnExport").Enabled);
                PumpUntil(() => ed.Get<int>("i_play_frame_index") >= 3, 5);
                ed.Click("btnPause_Click");
                int paused = ed.Get<int>("i_play_frame_index");
                // Status 2 is paused: 300 ms of pumping must not move the frame index.
                Assert.Equal(2, ed.Get<int>("i_play_status"));
                Editor.Pump(300);
                Assert.Equal(paused, ed.Get<int>("i_play_frame_index"));

                ed.Click("btnPlayBackwards_Click");
                // Backwards play from the paused frame runs down to frame 0 and stops with status
                // 0.
                Assert.Equal(-1, ed.Get<int>("i_play_direction"));
                PumpUntil(() => ed.Get<int>("i_play_status") == 0, 5);
                Assert.Equal(0, ed.Get<int>("i_play_frame_index"));

                // forward play runs to the last keyframe, then stops at frame 0
                ed.Click("btnPlay_Click");
                PumpUntil(() => ed.Get<int>("i_play_frame_index") >= 2, 5);
                ed.Click("btnPause_Click");
                // Play after a pause resumes from the paused frame rather than from 0, so the
                // index is at least where it stopped.
                int resumedfrom = ed.Get<int>("i_play_frame_index");
                ed.Click("btnPlay_Click");
                Assert.True(ed.Get<int>("i_play_frame_index") >= resumedfrom);
                PumpUntil(() => ed.Get<int>("i_play_status") == 0, 5);
                // Forward play ends back at frame 0 with status 0, and export is enabled again.
                Assert.Equal(0, ed.Get<int>("i_play_frame_index"));
                Assert.True(ed.Get<ToolStripButton>("btnExport").Enabled);

                ed.Click("btnPlay_Click");
                // This handler stops playback: status 0, frame to draw 0 and the play timer off.
                ed.Click("toolStripButton2_Click_1");
                Assert.Equal(0, ed.Get<int>("i_play_status"));
                Assert.Equal(0, ed.Get<int>("i_frame_to_draw"));
                Assert.False(ed.Get<Timer>("timerPlaying").Enabled);
            }
        }

        [Fact]
        public void ExportGifThroughFfmpeg()
        {
            string gif = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".gif");
            using (Editor ed = WithMovingLayers())
            {
                // a text box too small for any font size is left out of the frames
                ed.Click("btnAddText_Click");
                // A width of 0 on the text's frame-0 position leaves a box too small for any font
                // size.
                ed.Nodes.First.Value.List_Spacial.First.Value.m_W = 0;
                // The options dialog is accepted as it opens, with OK.
                Modal.Answer(f => Modal.Press(f, "OK"));
                ed.Click("btnExport_Click");
                Assert.True(ed.Get<Panel>("panelExportProgress").Visible);
                // The save dialog's answer is registered only after the export click returns, so
                // that dialog comes later, during the export.
                Modal.Answer(f => Modal.SaveAs(f, gif));
                // Up to 60 s is allowed for the external encoding.
                PumpUntil(() => File.Exists(gif), 60);
            }
            // ffprobe decodes every frame (-count_frames) and prints width, height and the frame
            // count as key=value lines.
            string probe = Run("ffprobe", "-v error -count_frames -select_streams v:0 -show_entries stream=width,height,nb_read_frames -of default=nw=1 \"" + gif + "\"");
            Assert.Contains("width=640", probe);
            Assert.Contains("height=480", probe);
            // Ten frames: frames 0 through 9 with inumberofframes set to 9.
            Assert.Contains("nb_read_frames=10", probe);
        }

        [Fact]
        public void ExportWebpThroughImg2webpWithItsLoopCount()
        {
            string webp = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".webp");
            using (Editor ed = WithMovingLayers())
            {
                Modal.Answer(f =>
                {
                    FormExportFXS export = (FormExportFXS)f;
                    // The export form's fields are set directly: WebP output, custom resolution
                    // checked and a loop count of 3.
                    export.radioWebP.Checked = true;
                    export.checkBoxCustomResolution.Checked = true;
                    export.numericLoops.Value = 3;
                    Modal.Press(f, "OK");
                });
                ed.Click("btnExport_Click");
                // The save answer registers a second answer inside it, for the message that
                // follows the save dialog.
                Modal.Answer(f =>
                {
                    Modal.SaveAs(f, webp);
                    // then the message that the folder cannot be opened here
                    Modal.Answer(m => m.Close());
                });
                // A file can exist while still empty, so the wait is for a non-empty file,
                // followed by 1.5 s more of pumping.
                PumpUntil(() => File.Exists(webp) && new FileInfo(webp).Length > 0, 60);
                Editor.Pump(1500);
            }
            // webpinfo reports the canvas size, the loop count and one Duration line per stored
            // frame; summing those lines gives the total play time however many frames were
            // stored.
            string info = Run("webpinfo", "\"" + webp + "\"");
            Assert.Contains("Canvas size 640 x 480", info);
            Assert.Contains("Loop count      : 3", info);
            // frames 0 to 9 at 1000 / iFPS ms each (img2webp merges equal frames)
            Assert.Equal(10 * 250, info.Split('\n').Where(l => l.Trim().StartsWith("Duration:")).Sum(l => int.Parse(l.Split(':')[1])));
        }

        [Fact]
        public void CancelStopsTheExportAndGivesTheControlsBack()
        {
            using (Editor ed = WithMovingLayers())
            {
                // 200 frames keep the export running long enough to be cancelled partway.
                ed.Set("inumberofframes", 200);
                Modal.Answer(f => Modal.Press(f, "OK"));
                ed.Click("btnExport_Click");
                // Right after the click the export is under way.
                Assert.True(ed.Get<bool>("b_exporting"));
                ed.Click("btnExportCancel_Click");
                Assert.False(ed.Get<bool>("b_exporting"));
                Assert.False(ed.Get<Panel>("panelExportProgress").Visible);
                Assert.True(ed.Get<ToolStripButton>("btnExport").Enabled);
                // Fewer than 200 frames were reached when the export was cancelled.
                Assert.True(ed.Get<int>("i_export_frame_index") < 200);
            }
        }

        [Fact]
        public void FfmpegProgressIsReadFromItsLog()
        {
            using (Editor ed = new Editor())
            {
                // Hours, minutes and seconds become whole seconds: 1*3600 + 2*60 + 5 = 3725, with
                // the fraction dropped; a non-numeric field gives -1.
                Assert.Equal(3725, ed.Call("Return_Seconds_From_Duration_Str", "01:02:05.46"));
                Assert.Equal(-1, ed.Call("Return_Seconds_From_Duration_Str", "aa:02:05.46"));
                string log = Path.GetTempFileName();
                // ffmpeg separates its progress updates with carriage returns; the last complete
                // time= value, 00:00:07.25, gives 7.
                File.WriteAllText(log, "Input #0\nframe=   10 fps=0.0 q=-0.0 size=0kB time=00:00:02.50 bitrate=N/A\rframe=   20 fps=0.0 q=-0.0 size=0kB time=00:00:07.25 bitrate=N/A\r");
                Assert.Equal(7L, ed.Call("GetConversionStatusCurrentTime", log));
                // A log with no time= entry gives -1.
                File.WriteAllText(log, "Input #0\n");
                Assert.Equal(-1L, ed.Call("GetConversionStatusCurrentTime", log));
                // a last line that ffmpeg is still writing leaves the time read before it
                File.WriteAllText(log, "frame=   10 fps=0.0 q=-0.0 size=0kB time=00:00:02.50 bitrate=N/A\rframe=   20 fps=0.0 q=-0.0 size=0kB time=00:0");
                // Here the cut-off entry is passed over and 00:00:02.50 gives 2.
                Assert.Equal(2L, ed.Call("GetConversionStatusCurrentTime", log));
            }
        }
    }
}
