/*
 * Drives the editor window's layer features through the Editor test wrapper and checks the
 * resulting node list, grid rows and selected tab. The wrapper invokes named handlers, clicks grid
 * cells and sets control values. Each test opens a fresh Editor in a using block, so the form is
 * disposed afterwards. The node list runs with the most recently added layer at the head, and the
 * left grid's rows are expected in that same order. Keyframe properties are checked by editing
 * text boxes, track bars and buttons, then reading the first or last entry of the layer's
 * per-property lists.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace WELTEZA.Tests
{
    public class LayerTests
    {
        // Clicks a cell through the grid's own mouse path, which reads the cell again after the handler.
        static void ClickGrid(DataGridView grid, int column, int row)
        {
            // The click point is the centre of the cell's display rectangle; passing false means
            // the rectangle is not cut to the grid's visible bounds.
            Rectangle r = grid.GetCellDisplayRectangle(column, row, false);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            // OnMouseClick is protected, so reflection calls it on the grid instance; the click
            // then goes through the grid's own click handling rather than straight to the form's
            // handler.
            typeof(DataGridView).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
            // Pumping lets work posted by the click run before the caller asserts.
            Editor.Pump();
        }

        [Fact]
        public void AddEachKindFromToolbarAndPopup()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddImage_Click");
                ed.Click("textToolStripMenuItem_Click");
                ed.Click("btnAddRectangle_Click");
                ed.Click("ellipseToolStripMenuItem_Click");
                ed.Click("btnAddTriangle_Click");

                string[] kinds = { "Triangle", "Ellipse", "Rectangle", "Text", "Image" };
                // Five adds leave the last added kind at the head: the triangle (type 4) first,
                // down to the image (type 0) last, so kinds[] is in the same head-to-tail order.
                Assert.Equal(new[] { 4, 3, 2, 1, 0 }, ed.Nodes.Select(n => n.m_type));
                DataGridView gvLeft = ed.Get<DataGridView>("gvLeft");
                for (int i = 0; i < 5; i++)
                {
                    FXSNode node = ed.Nodes.ElementAt(i);
                    // A default name is the kind, " - " and eight uppercase hex digits, e.g.
                    // "Ellipse - 0A1B2C3D".
                    Assert.Matches(new Regex("^" + kinds[i] + " - [0-9A-F]{8}$"), node.sName);
                    // A new layer has exactly one keyframe, at frame 0.
                    Assert.Equal(new[] { 0 }, node.List_Key_Frame_Positions);
                    Assert.True(node.bVisible);
                    // Row i of the left grid mirrors node i, with the name in column 1.
                    Assert.Equal(node.sName, gvLeft.Rows[i].Cells[1].Value);
                }
                // After the last add, a triangle, tab 5 is selected; the right grid is expected to
                // hold six rows for five layers, one more than the layer count.
                Assert.Equal(5, ed.Get<TabControl>("tabControlFXSControls").SelectedIndex);
                Assert.Equal(6, ed.Get<DataGridView>("gvRight").Rows.Count);
            }
        }

        [Fact]
        public void LayerListSelectsRenamesHidesMovesAndDeletes()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddImage_Click");
                ed.Click("btnAddText_Click");
                ed.Click("btnAddEllipse_Click");
                // Adding image, text, then ellipse puts the ellipse at the head and the image at
                // the tail.
                FXSNode ellipse = ed.Nodes.ElementAt(0), text = ed.Nodes.ElementAt(1), image = ed.Nodes.ElementAt(2);
                DataGridView gvLeft = ed.Get<DataGridView>("gvLeft");

                // bringing the bottom layer to the front keeps the others in order; restoring undoes it
                ed.Call("Bring_FXS_to_Front_While_Selected", image, 2);
                // The image started at position 2; after the call it is at the head, and ellipse
                // and text keep their relative order behind it.
                Assert.Equal(new[] { image, ellipse, text }, ed.Nodes);
                ed.Call("Restore_FXS_List_After_Selection_Ended");
                // Restore puts the list back in the order it had before the bring-to-front call.
                Assert.Equal(new[] { ellipse, text, image }, ed.Nodes);

                // select: the kind's tab opens
                ed.ClickLayer(0, 1);
                // Clicking column 0 of row 1 selects the text layer. The expected tab index is the
                // layer type plus one: text is type 1, so tab 2, just as the type-4 triangle
                // opened tab 5 above. The row is kept in i_gv_selected_row.
                Assert.Equal(2, ed.Get<TabControl>("tabControlFXSControls").SelectedIndex);
                Assert.Equal(1, ed.Get<int>("i_gv_selected_row"));

                // rename
                gvLeft.CurrentCell = gvLeft.Rows[1].Cells[1];
                // BeginEdit, typing into the editing control and EndEdit commit the name through
                // the grid's normal edit path, and the assert below expects it on the node.
                gvLeft.BeginEdit(false);
                gvLeft.EditingControl.Text = "Title";
                gvLeft.EndEdit();
                Assert.Equal("Title", text.sName);

                // hide, show
                ed.ClickLayer(2, 1);
                // Column 2 toggles visibility; the cell's value becomes an image of the same type
                // as the eye resource.
                Assert.False(text.bVisible);
                Assert.Same(Properties.Resources.eye24transparent.GetType(), gvLeft.Rows[1].Cells[2].Value.GetType());
                // A second click on the same cell turns the layer visible again.
                ed.ClickLayer(2, 1);
                Assert.True(text.bVisible);

                // hide all, show all
                ed.Click("btnAllFXSVisibleState_Click");
                // One button toggles every layer: the first press hides all of them, the second
                // shows all of them.
                Assert.All(ed.Nodes, n => Assert.False(n.bVisible));
                ed.Click("btnAllFXSVisibleState_Click");
                Assert.All(ed.Nodes, n => Assert.True(n.bVisible));

                // up, down
                ed.ClickLayer(4, 1);
                // Column 4 moves the clicked layer one place toward the head, so text on row 1
                // swaps with the ellipse.
                Assert.Equal(new[] { text, ellipse, image }, ed.Nodes);
                // Column 5 on row 0 moves the ellipse one place toward the tail, which restores
                // the original order.
                ed.ClickLayer(5, 0);
                Assert.Equal(new[] { ellipse, text, image }, ed.Nodes);
                // The grid's names are compared in row order with the node list, showing the rows
                // were rebuilt after the moves.
                Assert.Equal(ed.Nodes.Select(n => n.sName), gvLeft.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[1].Value));

                // delete
                ed.ClickLayer(3, 1);
                // Column 3 deletes the clicked layer; both the node list and the grid lose the
                // text.
                Assert.Equal(new[] { ellipse, image }, ed.Nodes);
                Assert.Equal(2, gvLeft.Rows.Count);
            }
        }

        [Fact]
        public void MovingTheEndsKeepsTheOrderAndDeletingTheLastLayerDisablesTheTabs()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddImage_Click");
                ed.Click("btnAddText_Click");
                // With two layers, text is at the head and image at the tail.
                FXSNode text = ed.Nodes.First.Value, image = ed.Nodes.Last.Value;
                // Moving the head layer up, and later the tail layer down, must leave the order
                // unchanged.
                ed.ClickLayer(4, 0);
                Assert.Equal(new[] { text, image }, ed.Nodes);
                ed.ClickLayer(5, 1);
                Assert.Equal(new[] { text, image }, ed.Nodes);

                DataGridView gvLeft = ed.Get<DataGridView>("gvLeft");
                // This deletion goes through ClickGrid, the grid's own mouse path; deleting row 0
                // twice empties the list.
                ClickGrid(gvLeft, 3, 0);
                Assert.Equal(new[] { image }, ed.Nodes);
                ClickGrid(gvLeft, 3, 0);
                Assert.Empty(ed.Nodes);
                Assert.Equal(0, gvLeft.Rows.Count);
                TabControl tabs = ed.Get<TabControl>("tabControlFXSControls");
                // With no layers left, tab pages 1 to 7 (Range(1, 7) yields those seven indices)
                // are disabled and the show/hide-all button is hidden.
                Assert.All(Enumerable.Range(1, 7), i => Assert.False(tabs.TabPages[i].Enabled));
                Assert.False(ed.Get<Button>("btnAllFXSVisibleState").Visible);
            }
        }

        [Fact]
        public void PropertiesAtAKeyframeChangeTheLayer()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddRectangle_Click");
                // A new rectangle has one keyframe, so First in each property list is the frame-0
                // entry being edited.
                FXSNode rect = ed.Nodes.First.Value;
                EFFECTPARAMPOSITION spacial = rect.List_Spacial.First.Value;

                // Typing a number into the text box updates both the stored X and the matching
                // track bar.
                ed.Get<TextBox>("textBoxSpacialPositionLeft").Text = "30";
                Assert.Equal(30, spacial.m_X);
                Assert.Equal(30, ed.Get<TrackBar>("trackBarSpacialPositionLeft").Value);
                // a non-number is refused: the track bar goes to 0, the layer keeps its place
                ed.Get<TextBox>("textBoxSpacialPositionLeft").Text = "abc";
                Assert.Equal(30, spacial.m_X);
                Assert.Equal(0, ed.Get<TrackBar>("trackBarSpacialPositionLeft").Value);

                // Setting a track bar directly also updates the layer, so both kinds of control
                // feed the same value.
                ed.Get<TrackBar>("trackBarSpacialPositionTop").Value = 70;
                Assert.Equal(70, spacial.m_Y);
                ed.Get<TextBox>("textBoxSpacialSizeWidth").Text = "40";
                Assert.Equal(40, spacial.m_W);
                ed.Get<TextBox>("textBoxSpacialRotationAngle").Text = "45";
                Assert.Equal(45, spacial.m_Rotation_Angle_In_Degrees);
                // The rotation buttons add or subtract 90 from the current angle: 45 + 90 = 135,
                // minus 90 back to 45, then set to zero gives 0.
                ed.Click("btnSpacialRotationPlus90_Click");
                Assert.Equal(135, spacial.m_Rotation_Angle_In_Degrees);
                ed.Click("btnSpacialRotationMinus90_Click");
                ed.Click("btnSpacialRotationSetToZero_Click");
                Assert.Equal(0, spacial.m_Rotation_Angle_In_Degrees);
                // a third quarter turn goes past 180 and is taken the other way round
                for (int turn = 0; turn < 3; turn++)
                    ed.Click("btnSpacialRotationPlus90_Click");
                // Traced: 0, 90, 180, then 270, which is stored as -90 (270 - 360); the track bar
                // shows the same value.
                Assert.Equal(-90, spacial.m_Rotation_Angle_In_Degrees);
                Assert.Equal(-90, ed.Get<TrackBar>("trackBarSpacialRotationAngle").Value);
                ed.Click("btnSpacialRotationMinus90_Click");
                ed.Click("btnSpacialRotationMinus90_Click");
                // Two quarter turns back from -90 reach -270, which is stored as 90.
                Assert.Equal(90, spacial.m_Rotation_Angle_In_Degrees);
                // Alignment overwrites the position set earlier: X goes from 30 to 0.
                ed.Click("btnSpacialAlignmentHorizontalLeft_Click");
                Assert.Equal(0, spacial.m_X);
                ed.Click("btnSpacialAlignmentVerticalBottom_Click");
                Assert.Equal(100, spacial.m_Y);

                // Transparency follows the same text-box rule as position: a number is stored, and
                // a refused entry keeps the stored value and zeroes the track bar.
                ed.Get<TextBox>("textBoxTransparencyValue").Text = "60";
                Assert.Equal(60, rect.List_Transparency.First.Value.m_transparency);
                // a doubled sign is not a number: refused as "abc" is
                ed.Get<TextBox>("textBoxTransparencyValue").Text = "--5";
                Assert.Equal(60, rect.List_Transparency.First.Value.m_transparency);
                Assert.Equal(0, ed.Get<TrackBar>("trackBarTransparencyValue").Value);

                // Border width and fill are read from the rectangle list's frame-0 entry. The fill
                // check box is toggled and compared with whatever state it ends in, so its default
                // does not matter.
                ed.Get<TrackBar>("trackBarRectangleBorderWidth").Value = 5;
                Assert.Equal(5, rect.List_Rectangle.First.Value.m_iBorderSize);
                CheckBox fill = ed.Get<CheckBox>("checkBoxRectangleFill");
                fill.Checked = !fill.Checked;
                Assert.Equal(fill.Checked, rect.List_Rectangle.First.Value.m_bShowBackground);
            }
        }

        [Fact]
        public void ImageFromAFileAndFromTheLibrary()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddImage_Click");
                FXSNode image = ed.Nodes.First.Value;
                // A uniquely named temporary PNG of 40x20 is written so that the size of the
                // loaded image can be checked.
                string png = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
                using (Bitmap bmp = new Bitmap(40, 20)) bmp.Save(png);
                // The dialog answer is registered before the click that opens the dialog.
                Modal.Answer(f => Modal.SaveAs(f, png));
                ed.Click("btnImageOpen_Click");
                Assert.Equal(png, image.List_Image.First.Value.sPathToImage);
                Assert.Equal(new Size(40, 20), ed.Get<PictureBox>("pbImageImage").Image.Size);

                // appPath is pointed at the test's base directory, and the expected library path
                // below is built from that folder.
                Properties.Settings.Default.appPath = AppDomain.CurrentDomain.BaseDirectory;
                Modal.Answer(f =>
                {
                    // Eight tabs must list images; Single requires each tab page to hold exactly
                    // one ListView.
                    Assert.Equal(8, Modal.All(f).OfType<TabPage>().Count(p => Modal.All(p).OfType<ListView>().Single().Items.Count > 0));
                    // The first ListView found is the one whose first item is expected to resolve
                    // to Protection/placeholder.png.
                    ListView protection = Modal.All(f).OfType<ListView>().First();
                    protection.Items[0].Selected = true;
                    // The double-click handler is private, so reflection calls it with a two-click
                    // event to pick the selected item.
                    f.GetType().GetMethod("imageListView1_MouseDoubleClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(f, new object[] { protection, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0) });
                    f.Close();
                });
                ed.Click("btnImageLibrary_Click");
                // Doubled slashes in the stored path are collapsed before comparing it with the
                // expected library path.
                Assert.Equal(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ImageLibrary", "Protection", "placeholder.png"),
                    image.List_Image.First.Value.sPathToImage.Replace("//", "/"));
            }
        }

        [Fact]
        public void TextAlignmentAndTriangleApexAreStored()
        {
            using (Editor ed = new Editor())
            {
                ed.Click("btnAddTriangle_Click");
                ed.Click("btnAddText_Click");
                // Text was added last, so it is at the head; the triangle is at the tail.
                FXSNode text = ed.Nodes.First.Value;
                ed.Get<TextBox>("textBoxTextText").Text = "Sale";
                Assert.Equal("Sale", text.List_Text.First.Value.sText);
                ed.Click("btnTextAlignmentRight_Click");
                // Alignment is stored as the int value of the e_TextAlignment member.
                Assert.Equal((int)e_TextAlignment.right, text.List_Text.First.Value.m_alignment);
                ed.Click("btnTextAlignmentLeft_Click");
                Assert.Equal((int)e_TextAlignment.left, text.List_Text.First.Value.m_alignment);

                // Clicking row 1 selects the triangle, so its tab with the apex buttons is
                // enabled.
                ed.ClickLayer(0, 1);
                FXSNode triangle = ed.Nodes.Last.Value;
                // the buttons are pressed by their captions, which must name the apex that is stored
                string[] captions = { "LT", "T", "RT", "L", "R", "LB", "B", "RB" };
                TabPage tab = ed.Get<TabPage>("tabPage5");
                // Each button is found by its caption, clicked, and the stored index must equal
                // that caption's position in captions, e.g. "RB" gives 7 and "LT" gives 0.
                for (int vertex = 7; vertex >= 0; vertex--)
                {
                    tab.Controls.OfType<Button>().Single(b => b.Text == captions[vertex]).PerformClick();
                    // Pumping lets the click's handlers finish before the stored index is read.
                    Editor.Pump();
                    Assert.Equal(vertex, triangle.List_Triangles.First.Value.m_index_of_vertex_position);
                }

                // the timeline's ruler row selects no layer, so the vertex buttons can no longer be pressed
                ed.SelectFrame(0, -1);
                // After row -1, no row is selected and tab pages 1 to 7 are disabled again.
                Assert.Equal(-1, ed.Get<int>("i_gv_selected_row"));
                Assert.All(Enumerable.Range(1, 7), i => Assert.False(ed.Get<TabControl>("tabControlFXSControls").TabPages[i].Enabled));
            }
        }
    }
}
