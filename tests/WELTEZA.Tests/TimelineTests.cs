/*
 * Exercises the editor's key-frame timeline through an Editor test harness that clicks handlers
 * and calls members by name, then reads form fields and node lists back. Each test adds one shape
 * to a fresh editor, so Nodes.First is that shape, and then drives frame selection, key-frame
 * insert and remove, dragging, copy and paste, scrolling and FPS or duration dialogs. Dialogs are
 * answered ahead of time through Modal.Answer, which must be registered before the click that
 * opens them. The expected values below come from tracing those steps.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELTEZA.Tests
{
    public class TimelineTests
    {
        /// <summary>
        /// Calls the editor's spatial lookup by name for one node and frame, so tests can read the
        /// position that would be drawn, including frames between key frames.
        /// </summary>
        static EFFECTPARAMPOSITION At(Editor ed, FXSNode node, int frame)
        {
            return (EFFECTPARAMPOSITION)ed.Call("Return_FXS_Spacial_By_Frame", node, frame);
        }

        [Fact]
        public void SelectingAFrameEnablesTheTabsOnlyAtKeyframes()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddEllipse_Click");
                TabControl tabs = ed.Get<TabControl>("tabControlFXSControls");
                // Frame 0 is the shape's first key frame, so selecting it enables the editing tabs
                // and jumps to tab 4.
                ed.SelectFrame(0);
                Assert.True(tabs.TabPages[4].Enabled && tabs.TabPages[6].Enabled && tabs.TabPages[7].Enabled);
                Assert.Equal(4, tabs.SelectedIndex);
                Assert.Equal(0, ed.Get<int>("i_index_frame_to_draw"));
                // Frame 5 is not a key frame, so the tabs are disabled and the key-frame index
                // becomes -1 while the frame number still records 5.
                ed.SelectFrame(5);
                Assert.False(tabs.TabPages[4].Enabled || tabs.TabPages[6].Enabled || tabs.TabPages[7].Enabled);
                Assert.Equal(-1, ed.Get<int>("i_index_frame_to_draw"));
                Assert.Equal(5, ed.Get<int>("i_frame_to_draw"));
            }
        }

        [Fact]
        public void InsertedKeyframeCopiesThePreviousOneAndFramesBetweenInterpolate()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddRectangle_Click");
                FXSNode rect = ed.Nodes.First.Value;
                ed.SelectFrame(0);
                ed.Type("textBoxSpacialPositionLeft", "20");
                ed.Type("textBoxTransparencyValue", "40");

                // A new key frame at 10 takes the values typed at frame 0, so each parallel list
                // gains one entry holding X 20 and transparency 40.
                ed.InsertOrRemove(10);
                Assert.Equal(new[] { 0, 10 }, rect.List_Key_Frame_Positions);
                Assert.Equal(2, rect.List_Rectangle.Count);
                Assert.Equal(20, rect.List_Spacial.Last.Value.m_X);
                Assert.Equal(40, rect.List_Transparency.Last.Value.m_transparency);

                ed.SelectFrame(10);
                ed.Type("textBoxSpacialPositionLeft", "80");
                // With X 20 at frame 0 and 80 at frame 10, frame 5 lies halfway between them, so
                // 20 + (80 - 20) * 5 / 10 = 50.
                Assert.Equal(50, At(ed, rect, 5).m_X);
                Assert.Equal(20, At(ed, rect, 0).m_X);
                // Frame 30 lies past the last key frame, so it keeps that key frame's X of 80
                // rather than extrapolating.
                Assert.Equal(80, At(ed, rect, 30).m_X);
            }
        }

        [Fact]
        public void RemovingAKeyframeAndRefusingTheOnlyOne()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddText_Click");
                FXSNode text = ed.Nodes.First.Value;
                // Acting twice on frame 8 first inserts a key frame and then removes it, which
                // leaves one entry in each list.
                ed.InsertOrRemove(8);
                ed.InsertOrRemove(8);
                Assert.Equal(new[] { 0 }, text.List_Key_Frame_Positions);
                Assert.Single(text.List_Text);
                Assert.Single(text.List_Spacial);

                string said = null;
                // The answer is registered before the removal so the message box is read and
                // closed instead of blocking the test.
                Modal.Answer(f => { said = Modal.Message(f); f.Close(); });
                // Removing the only key frame is refused with a message, and the positions list
                // stays unchanged.
                ed.InsertOrRemove(0);
                Assert.Contains("only key frame", said);
                Assert.Equal(new[] { 0 }, text.List_Key_Frame_Positions);
            }
        }

        [Fact]
        public void DraggingAKeyframeStopsBeforeItsNeighbour()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddTriangle_Click");
                FXSNode tri = ed.Nodes.First.Value;
                ed.InsertOrRemove(10);
                ed.InsertOrRemove(20);

                // A drag is a mouse-down on the key frame's cell, mouse-enter on each cell it
                // passes over, and mouse-up; this one moves key frame 10 to 14.
                ed.Call("gvRight_CellMouseDown", ed.Form, Editor.Cell(10, 1, MouseButtons.Left));
                ed.Call("gvRight_CellMouseEnter", ed.Form, new DataGridViewCellEventArgs(14, 1));
                ed.Call("gvRight_CellMouseUp", ed.Form, Editor.Cell(14, 1, MouseButtons.Left));
                // Positions are sorted before comparing, since a moved key frame need not keep its
                // place in the list.
                Assert.Equal(new[] { 0, 14, 20 }, tri.List_Key_Frame_Positions.OrderBy(p => p));

                ed.Call("gvRight_CellMouseDown", ed.Form, Editor.Cell(14, 1, MouseButtons.Left));
                // This drag passes 25 and ends at 30, but key frame 20 lies in the way, so 14
                // stops at 19, one frame before its neighbour.
                ed.Call("gvRight_CellMouseEnter", ed.Form, new DataGridViewCellEventArgs(25, 1));
                ed.Call("gvRight_CellMouseEnter", ed.Form, new DataGridViewCellEventArgs(30, 1));
                ed.Call("gvRight_CellMouseUp", ed.Form, Editor.Cell(30, 1, MouseButtons.Left));
                Assert.Equal(new[] { 0, 19, 20 }, tri.List_Key_Frame_Positions.OrderBy(p => p));
            }
        }

        [Fact]
        public void CopyAndPasteKeyframeValues()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddRectangle_Click");
                FXSNode rect = ed.Nodes.First.Value;
                ed.InsertOrRemove(10);
                ed.SelectFrame(0);
                ed.Type("textBoxSpacialPositionLeft", "10");
                ed.Type("textBoxSpacialPositionTop", "15");
                ed.Type("textBoxSpacialSizeWidth", "33");
                ed.Type("textBoxTransparencyValue", "70");
                // a drag passes 6 on its way to 7
                ed.Get<TrackBar>("trackBarRectangleBorderWidth").Value = 6;
                ed.Get<TrackBar>("trackBarRectangleBorderWidth").Value = 7;
                // Right-clicking frame 0 and choosing the spatial, transparency and shape items
                // copies those values from that key frame.
                ed.RightClick(0);
                ed.Click("spacialToolStripMenuItem_Click");
                ed.Click("transparencyToolStripMenuItem_Click");
                ed.Click("fXSToolStripMenuItem_Click");

                ed.SelectFrame(10);
                ed.RightClick(10);
                EFFECTPARAMPOSITION target = rect.List_Spacial.Last.Value;
                // Pasting only X writes 10 into the target key frame and leaves its Y at 50.
                ed.Click("xToolStripMenuItem_Click");
                Assert.Equal(10, target.m_X);
                Assert.Equal(50, target.m_Y);
                // Pasting X, Y and W together brings over 10, 15 and 33.
                ed.Click("xYWHToolStripMenuItem_Click");
                Assert.Equal(new[] { 10f, 15f, 33f }, new[] { target.m_X, target.m_Y, target.m_W });
                ed.Click("transparencyToolStripMenuItem1_Click");
                Assert.Equal(70, rect.List_Transparency.Last.Value.m_transparency);
                ed.Click("fXSToolStripMenuItem1_Click");
                // The border width pasted is 7, the trackbar's last value, not the 6 it passed
                // through.
                Assert.Equal(7, rect.List_Rectangle.Last.Value.m_iBorderSize);
            }
        }

        [Fact]
        public void PreviousAndNextKeyframeScrollTheTimeline()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddImage_Click");
                ed.InsertOrRemove(60);
                ed.InsertOrRemove(90);
                DataGridView gvRight = ed.Get<DataGridView>("gvRight");
                ed.RightClick(60);
                ed.Click("menuitemNextKeyFrame_Click");
                // The assertions expect 12 pixels of horizontal offset per frame column, so next
                // key frame from 60 scrolls to frame 90, an offset of 1080.
                Assert.Equal(12 * 90, gvRight.HorizontalScrollingOffset);
                ed.RightClick(90);
                ed.Click("menuitemPreviousKeyFrame_Click");
                // Previous key frame from 90 goes back to 60, an offset of 720.
                Assert.Equal(12 * 60, gvRight.HorizontalScrollingOffset);
            }
        }

        [Fact]
        public void FpsAndDurationSetTheFrameCountAndTrimKeyframes()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddEllipse_Click");
                FXSNode ellipse = ed.Nodes.First.Value;
                ed.InsertOrRemove(30);
                ed.InsertOrRemove(80);
                DataGridView gvRight = ed.Get<DataGridView>("gvRight");

                Modal.Answer(f => { ((FormFPS)f).numericFPS.Value = 9; Modal.Press(f, "OK"); });
                ed.Click("btnFPS_Click");
                Assert.Equal(9, Properties.Settings.Default.iFPS);
                Assert.Equal(20 * 10, gvRight.Columns.Count);

                Modal.Answer(f => { ((FormDuration)f).numericDuration.Value = 5; Modal.Press(f, "OK"); });
                ed.Click("btnDuration_Click");
                // A duration of 5 is expected to give 50 frames and 50 columns.
                Assert.Equal(5 * 10, ed.Get<int>("inumberofframes"));
                Assert.Equal(50, gvRight.Columns.Count);
                // Key frame 80 lies past the last frame, 49, so it and its ellipse entry are
                // dropped, which leaves frames 0 and 30.
                Assert.Equal(new[] { 0, 30 }, ellipse.List_Key_Frame_Positions);
                Assert.Equal(2, ellipse.List_Ellipse.Count);

                // Cancelling the dialog keeps the stored duration of 5 and the 50 columns, even
                // though 2 was typed.
                Modal.Answer(f => { ((FormDuration)f).numericDuration.Value = 2; Modal.Press(f, "Cancel"); });
                ed.Click("btnDuration_Click");
                Assert.Equal(5, Properties.Settings.Default.iDurationInSeconds);
                Assert.Equal(50, gvRight.Columns.Count);
            }
        }
    }
}
