/*
 * Saves a three-layer project to an .fxs file, clears it with New, then opens the file in a second
 * editor and checks that frame rate, duration, layer order, keyframes and property values come
 * back the same. The saved file is checked as INI-style text, with a section for each setting and
 * one [FXS_n] section per layer. The frame-rate and duration settings are changed between the two
 * editors, so opening has to restore the saved values rather than keep the ones in force.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WELTEZA.Tests
{
    public class ProjectFileTests
    {
        [Fact]
        public void SavedProjectOpensBackTheSame()
        {
            string fxs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".fxs");
            using (Editor ed = new Editor())
            {
                // 6 fps for 3 s sets the timeline whose size is checked after reopening.
                Properties.Settings.Default.iFPS = 6;
                Properties.Settings.Default.iDurationInSeconds = 3;
                ed.Click("btnAddImage_Click");
                // Each InsertOrRemove adds a keyframe to the layer just added: image at 10, text
                // at 20, rectangle at 15.
                ed.InsertOrRemove(10);
                ed.Click("btnAddText_Click");
                ed.InsertOrRemove(20);
                ed.Click("btnAddRectangle_Click");
                ed.InsertOrRemove(15);
                FXSNode rect = ed.Nodes.ElementAt(0), text = ed.Nodes.ElementAt(1);
                // The rectangle's values go into its last, frame-15 entries, and the text's into
                // its frame-0 entry.
                rect.List_Rectangle.Last.Value.m_rgbBorder = Color.FromArgb(1, 2, 3);
                rect.List_Rectangle.Last.Value.m_bShowBackground = true;
                rect.List_Rectangle.Last.Value.m_rgbBackground = Color.FromArgb(200, 100, 50);
                rect.List_Rectangle.Last.Value.m_iBorderSize = 4;
                rect.List_Spacial.Last.Value.m_X = 12;
                rect.List_Spacial.Last.Value.m_Rotation_Angle_In_Degrees = 30;
                rect.List_Transparency.Last.Value.m_transparency = 35;
                text.List_Text.First.Value.sText = "Hello";
                text.List_Text.First.Value.m_rgbFace = Color.FromArgb(9, 8, 7);
                text.List_Text.First.Value.m_alignment = 2;
                text.sName = "Greeting";

                Modal.Answer(f => Modal.SaveAs(f, fxs));
                ed.Click("btnSave_Click");
                string ini = File.ReadAllText(fxs);
                // Each setting and each of the three layers must have its own section.
                foreach (string section in new[] { "[Canvas]", "[ColorBG]", "[FPS]", "[Duration]", "[FXS_0]", "[FXS_1]", "[FXS_2]" })
                    Assert.Contains(section, ini);

                // New empties the project
                ed.Click("btnNew_Click");
                Assert.Empty(ed.Nodes);
                Assert.Equal(0, ed.Get<DataGridView>("gvLeft").Rows.Count);
                Assert.False(ed.Get<TabControl>("tabControlFXSControls").TabPages[7].Enabled);

                // with no layers Save does nothing
                bool asked = false;
                // Any dialog that opened would set asked; the 1.2 s pump gives one time to appear,
                // and Modal.Stop then drops the unused answer.
                Modal.Answer(f => { asked = true; f.Close(); });
                ed.Click("btnSave_Click");
                Editor.Pump(1200);
                Modal.Stop();
                Assert.False(asked);
            }
            Properties.Settings.Default.iFPS = 4;
            Properties.Settings.Default.iDurationInSeconds = 20;
            using (Editor ed = new Editor())
            {
                Modal.Answer(f => Modal.SaveAs(f, fxs));
                ed.Click("btnOpen_Click");
                // Opening replaces the 4 fps and 20 s set just before with the saved 6 and 3.
                Assert.Equal(6, Properties.Settings.Default.iFPS);
                Assert.Equal(3, Properties.Settings.Default.iDurationInSeconds);
                // The right grid's 21 columns, seven per second over 3 s, come from the restored
                // settings and not from the 4 fps and 20 s in force before opening.
                Assert.Equal(3 * 7, ed.Get<DataGridView>("gvRight").Columns.Count);
                // Layer order survives from head to tail: rectangle (2), text (1), image (0).
                Assert.Equal(new[] { 2, 1, 0 }, ed.Nodes.Select(n => n.m_type));
                Assert.Equal(new[] { "Greeting" }, ed.Nodes.Where(n => n.m_type == 1).Select(n => n.sName));
                Assert.Equal(new[] { 0, 15 }, ed.Nodes.ElementAt(0).List_Key_Frame_Positions);
                Assert.Equal(new[] { 0, 20 }, ed.Nodes.ElementAt(1).List_Key_Frame_Positions);
                Assert.Equal(new[] { 0, 10 }, ed.Nodes.ElementAt(2).List_Key_Frame_Positions);
                EFFECTTYPERECTANGLE r = ed.Nodes.ElementAt(0).List_Rectangle.Last.Value;
                // Colours are compared by ToArgb because Color equality also compares how a colour
                // was created, not only its value.
                Assert.Equal(Color.FromArgb(1, 2, 3).ToArgb(), r.m_rgbBorder.ToArgb());
                Assert.Equal(Color.FromArgb(200, 100, 50).ToArgb(), r.m_rgbBackground.ToArgb());
                Assert.True(r.m_bShowBackground);
                Assert.Equal(4, r.m_iBorderSize);
                Assert.Equal(12, ed.Nodes.ElementAt(0).List_Spacial.Last.Value.m_X);
                Assert.Equal(30, ed.Nodes.ElementAt(0).List_Spacial.Last.Value.m_Rotation_Angle_In_Degrees);
                Assert.Equal(35, ed.Nodes.ElementAt(0).List_Transparency.Last.Value.m_transparency);
                EFFECTTYPETEXT t = ed.Nodes.ElementAt(1).List_Text.First.Value;
                Assert.Equal("Hello", t.sText);
                Assert.Equal(Color.FromArgb(9, 8, 7).ToArgb(), t.m_rgbFace.ToArgb());
                Assert.Equal(2, t.m_alignment);
                // The restored image path must name an existing file.
                Assert.True(File.Exists(ed.Nodes.ElementAt(2).List_Image.First.Value.sPathToImage));
                Assert.Equal(3, ed.Get<DataGridView>("gvLeft").Rows.Count);
            }
        }
    }
}
