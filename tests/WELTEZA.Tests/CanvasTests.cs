/*
 * Tests the editor's canvas by calling Form1's private mouse, paint, click and menu handlers
 * through the Editor harness, then checking the private fields and controls those handlers change.
 * Box turns a layer's position, stored in percent of the biggest canvas side, into pictureBox1
 * pixels, so tests can aim presses at a layer's body, corners and centre. Mouse, Paint and
 * TakePicture wrap the handler calls. A test that opens a modal window queues Modal.Answer first,
 * since the handler blocks in that window's loop until the answer runs. Each Editor() starts from
 * reset settings; the restart test opens a second Editor(false) to keep them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELTEZA.Tests
{
    public class CanvasTests
    {
        // The selected layer's box in pictureBox1 coordinates.
        static RectangleF Box(Editor ed, EFFECTPARAMPOSITION p)
        {
            Rectangle square = ed.Get<Rectangle>("rectangle_Square_Canvas");
            float side = ed.Get<int>("i_biggest_canvas_side");
            // X and Y give the centre, and all four values are percentages of the biggest side.
            // With a side of 400, m_W = 50 and m_X = 50, the box is 200 wide and its left edge
            // lies 100 pixels right of the square's left.
            float w = p.m_W * side / 100, h = p.m_H * side / 100;
            return new RectangleF(p.m_X * side / 100 - w / 2 + square.Left, p.m_Y * side / 100 - h / 2 + square.Top, w, h);
        }

        static void Mouse(Editor ed, string handler, float x, float y)
        {
            // The handlers get the form as sender and a left-button single click at the point
            // truncated to whole pixels.
            ed.Call("pictureBox1_" + handler, ed.Form, new MouseEventArgs(MouseButtons.Left, 1, (int)x, (int)y, 0));
        }

        static void Paint(Editor ed)
        {
            PictureBox box = ed.Get<PictureBox>("pictureBox1");
            // Painting goes into an off-screen bitmap the size of the picture box, so the whole
            // paint handler runs without a screen redraw.
            using (Bitmap bmp = new Bitmap(box.Width, box.Height))
            using (Graphics g = Graphics.FromImage(bmp))
                ed.Call("pictureBox1_Paint", box, new PaintEventArgs(g, new Rectangle(0, 0, box.Width, box.Height)));
        }

        static string TakePicture(Editor ed)
        {
            // A new temp name on every call keeps pictures from separate runs apart; the caller
            // reads the file and nothing here deletes it.
            string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            // The answer is queued before the click because toolStripButton3_Click blocks in the
            // save dialog until the timer types the path and presses Save.
            Modal.Answer(f => Modal.SaveAs(f, png));
            ed.Click("toolStripButton3_Click");
            return png;
        }

        [Fact]
        public void HitTestChoosesTheMode()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddRectangle_Click");
                RectangleF b = Box(ed, ed.Nodes.First.Value.List_Spacial.First.Value);
                // Each point is paired with the mode MouseDown must pick: 0 a quarter of the way
                // in, 1 to 4 one pixel inside the top-left, top-right, bottom-left and
                // bottom-right corners, and 5 the exact centre.
                var cases = new[]
                {
                    new { x = b.Left + b.Width / 4, y = b.Top + b.Height / 2, mode = 0 },
                    new { x = b.Left + 1, y = b.Top + 1, mode = 1 },
                    new { x = b.Right - 1, y = b.Top + 1, mode = 2 },
                    new { x = b.Left + 1, y = b.Bottom - 1, mode = 3 },
                    new { x = b.Right - 1, y = b.Bottom - 1, mode = 4 },
                    new { x = b.Left + b.Width / 2, y = b.Top + b.Height / 2, mode = 5 },
                };
                foreach (var c in cases)
                {
                    // The field is reset to -1 before each press, so a handler that never writes
                    // it fails the check instead of passing on the previous value.
                    ed.Set("itypeofFXSmousemanipulation", -1);
                    Mouse(ed, "MouseDown", c.x, c.y);
                    Assert.Equal(c.mode, ed.Get<int>("itypeofFXSmousemanipulation"));
                    // MouseUp ends each press so that the next case starts with no drag under way.
                    Mouse(ed, "MouseUp", c.x, c.y);
                }
                ed.Set("itypeofFXSmousemanipulation", -1);
                // A press 20 pixels outside the top-left corner must also give 0.
                Mouse(ed, "MouseDown", b.Left - 20, b.Top - 20);
                Assert.Equal(0, ed.Get<int>("itypeofFXSmousemanipulation"));
            }
        }

        [Fact]
        public void DraggingMovesResizesAndRotatesTheSelectedLayer()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddEllipse_Click");
                EFFECTPARAMPOSITION p = ed.Nodes.First.Value.List_Spacial.First.Value;
                // side is the square's width in pixels, so side / 10 is a tenth of it, which is 10
                // percent.
                float side = ed.Get<Rectangle>("rectangle_Square_Canvas").Width;
                RectangleF b = Box(ed, p);

                // move: a tenth of the square to the right
                Mouse(ed, "MouseDown", b.Left + b.Width / 4, b.Top + b.Height / 2);
                Mouse(ed, "MouseMove", b.Left + b.Width / 4 + side / 10, b.Top + b.Height / 2);
                Mouse(ed, "MouseUp", b.Left + b.Width / 4 + side / 10, b.Top + b.Height / 2);
                // The layer starts centred at 50 percent, so a move of a tenth should give 60; the
                // half-percent range allows for the truncated mouse points.
                Assert.InRange(p.m_X, 59.5f, 60.5f);
                // A purely horizontal drag must leave Y at exactly 50.
                Assert.Equal(50, p.m_Y);
                Assert.Equal("60", ed.Get<TextBox>("textBoxSpacialPositionLeft").Text);

                // resize from the bottom-right handle: dragging outwards grows the layer
                b = Box(ed, p);
                Mouse(ed, "MouseDown", b.Right - 1, b.Bottom - 1);
                Mouse(ed, "MouseMove", b.Right + 20, b.Bottom + 20);
                Mouse(ed, "MouseUp", b.Right + 20, b.Bottom + 20);
                // The drag runs from one pixel inside the corner to 20 pixels outside, 21 pixels
                // on each axis, and must push both sides past 50 percent.
                Assert.True(p.m_W > 50 && p.m_H > 50);

                // rotate from the centre: a drag to the right turns clockwise
                b = Box(ed, p);
                Mouse(ed, "MouseDown", b.Left + b.Width / 2, b.Top + b.Height / 2);
                Mouse(ed, "MouseMove", b.Left + b.Width / 2 + 36, b.Top + b.Height / 2);
                Mouse(ed, "MouseUp", b.Left + b.Width / 2 + 36, b.Top + b.Height / 2);
                // A 36-pixel drag to the right from the centre must give exactly 10 degrees, and
                // the angle box must show the same whole number.
                Assert.Equal(10, p.m_Rotation_Angle_In_Degrees);
                Assert.Equal("10", ed.Get<TextBox>("textBoxSpacialRotationAngle").Text);
            }
        }

        [Fact]
        public void TextIsFittedToItsBoxWithoutTouchingTheOtherLayers()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddText_Click");
                ed.Click("btnAddRectangle_Click");
                // The text is added first but sits at index 1, so the later rectangle comes first
                // in List_FXS_Nodes.
                FXSNode text = ed.Nodes.ElementAt(1);
                EFFECTPARAMPOSITION rect = ed.Nodes.ElementAt(0).List_Spacial.First.Value, box = text.List_Spacial.First.Value;
                // Typing into the height box must change only the selected layer, the new
                // rectangle.
                ed.Type("textBoxSpacialSizeHeight", "30");
                Assert.Equal(30, rect.m_H);
                // The text's box is widened directly, outside the UI, so the paint below must not
                // show that change in the size controls.
                box.m_W = 80;

                // the size sliders keep showing the selected rectangle
                Paint(ed);
                Assert.Equal(30, ed.Get<TrackBar>("trackBarSpacialSizeHeight").Value);
                Assert.Equal("30", ed.Get<TextBox>("textBoxSpacialSizeHeight").Text);

                // a box too small for any font size draws no text
                box.m_W = 0;
                Paint(ed);

                // empty text keeps its box when hovered, clicked and painted below the selected layer
                ed.ClickLayer(0, 1);
                ed.Type("textBoxTextText", "");
                Assert.Equal("", text.List_Text.First.Value.sText);
                // A known 40 by 20 box lets the last assertion tell whether hovering, clicking or
                // painting an empty text resized it.
                box.m_W = 40;
                box.m_H = 20;
                RectangleF b = Box(ed, box);
                Mouse(ed, "MouseMove", b.Left + 1, b.Top + 1);
                Mouse(ed, "MouseDown", b.Left + 1, b.Top + 1);
                Mouse(ed, "MouseUp", b.Left + 1, b.Top + 1);
                // Row 0 selects the rectangle again, so the text is painted as a layer below the
                // selected one.
                ed.ClickLayer(0, 0);
                Paint(ed);
                Assert.Equal(new SizeF(40, 20), new SizeF(box.m_W, box.m_H));
            }
        }

        [Fact]
        public void ResolutionPresetsAndCustomSize()
        {
            using (Editor ed = new Editor())
            {
                ContextMenuStrip popup = ed.Get<ContextMenuStrip>("popupmenuCanvasResolution");
                ToolStripItem preset = popup.Items.Cast<ToolStripItem>().First(i => i.Text == "728x90");
                ed.Call("popupmenuCanvasResolution_ItemClicked", popup, new ToolStripItemClickedEventArgs(preset));
                // 728x90 is the preset at index 1, and choosing it sets the export rectangle to
                // that size.
                Assert.Equal(1, Properties.Settings.Default.i_Canvas_Resolution_Index);
                Assert.Equal(new Size(728, 90), ed.Get<Rectangle>("rectangle_Canvas_Export").Size);

                ToolStripItem custom = ed.Get<ToolStripMenuItem>("customToolStripMenuItem");
                Assert.Same(custom, popup.Items[popup.Items.Count - 1]);
                // The answer sets 500 by 200 and then cancels; Pump lets the closing and any
                // follow-up messages run before the check.
                Modal.Answer(f => { ((FormCustomCanvasSize)f).numericWidth.Value = 500; ((FormCustomCanvasSize)f).numericHeight.Value = 200; Modal.Press(f, "Cancel"); });
                ed.Call("popupmenuCanvasResolution_ItemClicked", popup, new ToolStripItemClickedEventArgs(custom));
                Editor.Pump();
                Assert.False(Properties.Settings.Default.bCustomCanvasSize);

                Modal.Answer(f => { ((FormCustomCanvasSize)f).numericWidth.Value = 500; ((FormCustomCanvasSize)f).numericHeight.Value = 200; Modal.Press(f, "OK"); });
                ed.Call("popupmenuCanvasResolution_ItemClicked", popup, new ToolStripItemClickedEventArgs(custom));
                Editor.Pump();
                Assert.True(Properties.Settings.Default.bCustomCanvasSize);
                Assert.Equal(new Size(500, 200), ed.Get<Rectangle>("rectangle_Canvas_Export").Size);
                // After OK the custom menu item shows the chosen size.
                Assert.Equal("Custom -> 500x200", custom.Text);
            }
        }

        [Fact]
        public void BackgroundColourAndZoomAreKeptAfterARestart()
        {
            using (Editor ed = new Editor())
            {
                // The colour is preset in the dialog and the answer only presses OK, so the
                // handler takes 10, 20, 200 as the user's choice.
                ed.Get<ColorDialog>("colorDialog1").Color = Color.FromArgb(10, 20, 200);
                Modal.Answer(f => Modal.Press(f, "OK"));
                ed.Click("toolStripButton2_Click");
                // Colours are compared by ToArgb because Color equality also compares names and
                // known-colour state.
                Assert.Equal(Color.FromArgb(10, 20, 200).ToArgb(), ed.Get<ToolStripButton>("btnColor").BackColor.ToArgb());

                int before = ed.Get<Rectangle>("rectangle_Canvas").Width;
                // Setting the trackbar's Value raises its change event, which must shrink the
                // drawn canvas at once.
                ed.Get<TrackBar>("trackBarViewportZoom").Value = 50;
                Assert.True(ed.Get<Rectangle>("rectangle_Canvas").Width < before);
            }
            // Editor(false) skips the settings reset, so the second form starts from what the
            // first saved, as after a restart.
            using (Editor ed = new Editor(false))
            {
                Assert.Equal(Color.FromArgb(10, 20, 200).ToArgb(), ed.Get<Color>("color_Canvas_BG").ToArgb());
                Assert.Equal(50, ed.Get<TrackBar>("trackBarViewportZoom").Value);
            }
        }

        [Fact]
        public void TakePictureWritesTheCanvasAtTheExportResolution()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddRectangle_Click");
                FXSNode rect = ed.Nodes.First.Value;
                // A visible red background makes the layer's pixels easy to tell from the canvas.
                rect.List_Rectangle.First.Value.m_bShowBackground = true;
                rect.List_Rectangle.First.Value.m_rgbBackground = Color.Red;
                string png = TakePicture(ed);
                using (Bitmap bmp = new Bitmap(png))
                {
                    // With resolution index 6 from the reset, the picture is 640 by 480 whatever
                    // the on-screen zoom; the centre pixel falls inside the new rectangle and the
                    // pixel at 5, 5 does not.
                    Assert.Equal(new Size(640, 480), bmp.Size);
                    Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(320, 240).ToArgb());
                    Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), bmp.GetPixel(5, 5).ToArgb());
                }
            }
        }
    }
}
