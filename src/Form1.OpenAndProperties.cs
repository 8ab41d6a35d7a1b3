/*
 * Loads a saved .fxs project into the editor and applies the property-panel edits that change the
 * selected layer. Opening reads each value through READ_VALUE, which returns the "-1" default when
 * a key is missing. Four header sections go into the saved settings. Then numbered sections FXS_0,
 * FXS_1 and so on each become an FXSNode, whose keyframe, transparency, spatial and per-type lists
 * come from further numbered sections, read until the first missing index. The editing handlers
 * find the selected layer with List_FXS_Nodes.ElementAt(i_gv_selected_row), change one value, then
 * enable timerUpdateViewportAfterSizeChange; text box and track bar pairs update each other, using
 * paired bForced flags so the echoed change is ignored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Timers;
using System.Runtime.Remoting.Messaging;
using System.Drawing.Text;
using System.Resources;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.Window;
using WELTEZA.Properties;

namespace WELTEZA
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Reads the chosen file in a fixed order: the header sections first, then each layer with
        /// its lists, and finally rebuilds the grids and redraws.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            openFileDialog.FileName = "";
            // Only files with the .fxs extension are offered, and FileName is cleared so the
            // dialog opens with no name filled in.
            openFileDialog.Filter = "Fxs files (*.fxs)|*.fxs";
            DialogResult dialogResult = openFileDialog.ShowDialog();
            // Cancelling the dialog returns before anything is cleared, so the current project
            // stays as it was.
            if (dialogResult != DialogResult.OK) return;

            // The layer list is emptied as soon as a file is chosen and before any of it is read,
            // so a file that stops at a missing header leaves no layers.
            List_FXS_Nodes.Clear();

            string sPathTofxs = openFileDialog.FileName;
            string section = "";
            string data = "";

            int cont = 0;
            // Each header key is read with "-1" as the default, so "-1" means the key is absent
            // and the load stops. Stopping here leaves the earlier settings already saved, and
            // the emptied layer list is shown as New shows it.
            section = "Canvas";
            data = READ_VALUE(section, "iindex", sPathTofxs, "-1");
            if (data == "-1") { btnNew_Click(sender, e); return; }
            // int.Parse accepts the stored text only if it is a whole number; anything else throws
            // FormatException out of this handler, after the settings read so far have been saved.
            WELTEZA.Properties.Settings.Default.i_Canvas_Resolution_Index = int.Parse(data);
            WELTEZA.Properties.Settings.Default.Save();

            section = "ColorBG";
            data = READ_VALUE(section, "color", sPathTofxs, "-1");
            if (data == "-1") { btnNew_Click(sender, e); return; }
            // ColorFromString turns the stored text into the form's live background colour before
            // the settings copy below is made.
            color_Canvas_BG = ColorFromString(data);

            int r = color_Canvas_BG.R;
            int g = color_Canvas_BG.G;
            int b = color_Canvas_BG.B;
            // Color.FromArgb with three components gives alpha 255, so the saved setting keeps
            // only red, green and blue, stored as the text Color.ToString produces.
            Color color = Color.FromArgb(r, g, b);
            WELTEZA.Properties.Settings.Default.color_Canvas_BG = color.ToString();
            WELTEZA.Properties.Settings.Default.Save();

            section = "FPS";
            data = READ_VALUE(section, "fpsvalue", sPathTofxs, "-1");
            if (data == "-1") { btnNew_Click(sender, e); return; }
            WELTEZA.Properties.Settings.Default.iFPS = int.Parse(data);
            WELTEZA.Properties.Settings.Default.Save();

            section = "Duration";
            data = READ_VALUE(section, "durationinseconds", sPathTofxs, "-1");
            if (data == "-1") { btnNew_Click(sender, e); return; }
            WELTEZA.Properties.Settings.Default.iDurationInSeconds = int.Parse(data);
            WELTEZA.Properties.Settings.Default.Save();

            // The frame count is the duration times one more than the frame rate, e.g. 10 seconds
            // at 30 fps gives 10 * 31 = 310 frames.
            inumberofframes = (WELTEZA.Properties.Settings.Default.iDurationInSeconds * (WELTEZA.Properties.Settings.Default.iFPS + 1));

            // List_FXS_Nodes is already empty here, so the right grid is refreshed with no layers;
            // it is refreshed again at the end once the layers are loaded.
            RefreshTablegvRight();  //apaga tudo do current canvas

            cont = 0;

            // Layers are read from FXS_0 upwards and loading stops at the first index with no
            // sName, so a gap in the numbering hides every later layer.
            while (true)
            {
                FXSNode fXSNode = new FXSNode();
                // Visibility is not read from the file; each loaded layer starts visible.
                fXSNode.bVisible = true;
                section = string.Format("FXS_{0}", cont);
                data = READ_VALUE(section, "sName", sPathTofxs, "-1");
                if (data == "-1")
                {
                    break;
                }

                fXSNode.sName = data;

                data = READ_VALUE(section, "type", sPathTofxs, "-1");
                // A layer whose name is present but whose type key is missing ends the whole loop,
                // and that layer itself is not added.
                if (data == "-1")
                {
                    break;
                }

                fXSNode.m_type = int.Parse(data);

                int icontx = 0;
                // Keyframe positions come from sections FXS_n_List_Key_Frame_Positions_k for k =
                // 0, 1, 2 and so on, appended in that order; a layer with none keeps an empty
                // list.
                while (true)
                {
                    section = string.Format("FXS_{0}_List_Key_Frame_Positions_{1}", cont, icontx);
                    data = READ_VALUE(section, "index", sPathTofxs, "-1");
                    if (data == "-1")
                    {
                        break;
                    }

                    int index_value = int.Parse(data);
                    fXSNode.List_Key_Frame_Positions.AddLast(index_value);
                    icontx++;
                }

                int icontxx = 0;
                // Transparency entries use the same numbering scheme, with one m_transparency
                // integer per section.
                while (true)
                {
                    EFFECTPARAMTRANSPARENCY ep = new EFFECTPARAMTRANSPARENCY();
                    section = string.Format("FXS_{0}_List_Transparency_{1}", cont, icontxx);
                    data = READ_VALUE(section, "m_transparency", sPathTofxs, "-1");
                    if (data == "-1")
                    {
                        break;
                    }

                    int ivalue = int.Parse(data);
                    ep.m_transparency = ivalue;

                    fXSNode.List_Transparency.AddLast(ep);
                    icontxx++;
                }

                // icontxx is reset so the spatial sections are again counted from index 0.
                icontxx = 0;
                while (true)
                {
                    EFFECTPARAMPOSITION ep = new EFFECTPARAMPOSITION();
                    section = string.Format("FXS_{0}_List_Spacial_{1}", cont, icontxx);
                    // Only m_X decides whether a spatial entry exists; m_Y, m_W, m_H and the angle
                    // are then parsed with no presence check, so a missing one reads as "-1" and
                    // is stored as -1.
                    data = READ_VALUE(section, "m_X", sPathTofxs, "-1");
                    if (data == "-1")
                    {
                        break;
                    }

                    int ivalue = int.Parse(data);
                    ep.m_X = ivalue;
                    data = READ_VALUE(section, "m_Y", sPathTofxs, "-1");
                    ivalue = int.Parse(data);
                    ep.m_Y = ivalue;
                    data = READ_VALUE(section, "m_W", sPathTofxs, "-1");
                    ivalue = int.Parse(data);
                    ep.m_W = ivalue;
                    data = READ_VALUE(section, "m_H", sPathTofxs, "-1");
                    ivalue = int.Parse(data);
                    ep.m_H = ivalue;
                    data = READ_VALUE(section, "m_Rotation_Angle_In_Radians", sPathTofxs, "-1");
                    ivalue = int.Parse(data);
                    ep.m_Rotation_Angle_In_Degrees = ivalue;

                    fXSNode.List_Spacial.AddLast(ep);
                    icontxx++;
                }

                // Only the five listed type values read extra per-type data; any other type value
                // still adds the node with just the lists read above.
                switch (fXSNode.m_type)
                {
                    case EFFECTTYPES.EFFECT_IMAGE:
                        int iImage = 0;
                        while (true)
                        {
                            EFFECTTYPEIMAGE ep = new EFFECTTYPEIMAGE();
                            section = string.Format("FXS_{0}_List_Image_{1}", cont, iImage);
                            // An image entry exists as long as sPathToImage is present; the stored
                            // path is then checked on disk before it is used.
                            data = READ_VALUE(section, "sPathToImage", sPathTofxs, "-1");
                            if (data == "-1")
                            {
                                break;
                            }

                            // A path that no longer exists on disk is replaced by a placeholder
                            // picture in the executable's folder, chosen by the sLanguage setting;
                            // an unknown language falls back to SelectImage.png.
                            if (!File.Exists(data))
                            {
                                string startupPath = Path.GetDirectoryName(Application.ExecutablePath);

                                switch (WELTEZA.Properties.Settings.Default.sLanguage)
                                {
                                    case "english": startupPath += "\\SelectImage.png"; break;
                                    case "portuguese": startupPath += "\\SelectImage-pt.png"; break;
                                    case "italian": startupPath += "\\SelectImage-it.png"; break;
                                    case "french": startupPath += "\\SelectImage-fr.png"; break;
                                    case "spanish": startupPath += "\\SelectImage-sp.png"; break;
                                    case "german": startupPath += "\\SelectImage-de.png"; break;
                                    default: startupPath += "\\SelectImage.png"; break;
                                }

                                // The suffix is written with backslashes and then converted to
                                // Path.DirectorySeparatorChar, so the path uses the running
                                // platform's separator.
                                ep.sPathToImage = startupPath.Replace('\\', Path.DirectorySeparatorChar);
                            }
                            else
                            {
                                ep.sPathToImage = data;
                            }

                            fXSNode.List_Image.AddLast(ep);
                            iImage++;
                        }
                        break;
                    case EFFECTTYPES.EFFECT_TEXT:
                        int iText = 0;
                        while (true)
                        {
                            EFFECTTYPETEXT ep = new EFFECTTYPETEXT();
                            section = string.Format("FXS_{0}_List_Text_{1}", cont, iText);
                            data = READ_VALUE(section, "sText", sPathTofxs, "-1");
                            if (data == "-1")
                            {
                                break;
                            }

                            // Line breaks are stored as '#', so every '#' in the saved text
                            // becomes "\r\n" here, including any '#' the user typed.
                            ep.sText = data.Replace("#", "\r\n");

                            data = READ_VALUE(section, "sFontFamily", sPathTofxs, "-1");
                            ep.sFontFamily = data;

                            // Each style flag is true only for the exact text "1"; "0", any other
                            // text or a missing key ("-1") gives false.
                            data = READ_VALUE(section, "m_bBold", sPathTofxs, "-1");
                            if(data == "1")
                            {
                                ep.m_bBold =  true;
                            }
                            else
                            {
                                ep.m_bBold = false;
                            }

                            data = READ_VALUE(section, "m_bItalic", sPathTofxs, "-1");
                            if(data == "1")
                            {
                                ep.m_bItalic = true;
                            }
                            else
                            {
                                ep.m_bItalic = false;
                            }

                            data = READ_VALUE(section, "m_bUnderline", sPathTofxs, "-1");
                            if (data == "1")
                            {
                                ep.m_bUnderline = true;
                            }
                            else
                            {
                                ep.m_bUnderline = false;
                            }

                            data = READ_VALUE(section, "m_bStrikeout", sPathTofxs, "-1");
                            if (data == "1")
                            {
                                ep.m_bStrikeout = true;
                            }
                            else
                            {
                                ep.m_bStrikeout = false;
                            }

                            data = READ_VALUE(section, "m_alignment", sPathTofxs, "-1");
                            // Alignment is parsed without a presence check, so a missing key gives
                            // -1 and non-numeric text throws.
                            int ivalue = int.Parse(data);
                            ep.m_alignment = ivalue;

                            data = READ_VALUE(section, "m_rgbFace", sPathTofxs, "-1");
                            ep.m_rgbFace = ColorFromString(data);

                            fXSNode.List_Text.AddLast(ep);
                            iText++;
                        }
                        break;
                    case EFFECTTYPES.EFFECT_RECTANGLE:
                        int iRectangle = 0;
                        while (true)
                        {
                            EFFECTTYPERECTANGLE ep = new EFFECTTYPERECTANGLE();
                            section = string.Format("FXS_{0}_List_Rectangle_{1}", cont, iRectangle);
                            data = READ_VALUE(section, "m_rgbBorder", sPathTofxs, "-1");
                            if (data == "-1")
                            {
                                break;
                            }

                            // Rectangle, ellipse and triangle entries are keyed on m_rgbBorder;
                            // their other fields are read with no presence check, so a missing
                            // m_iBorderSize ends up as -1.
                            ep.m_rgbBorder = ColorFromString(data);

                            data = READ_VALUE(section, "m_rgbBackground", sPathTofxs, "-1");
                            ep.m_rgbBackground = ColorFromString(data);

                            data = READ_VALUE(section, "m_bShowBackground", sPathTofxs, "-1");
                            // baux is not declared in this method; it is reset to false for each
                            // shape entry so a true value from the previous entry cannot carry
                            // over.
                            baux = false;
                            if(data == "1")
                            {
                                baux = true;
                            }
                            ep.m_bShowBackground = baux;

                            data = READ_VALUE(section, "m_iBorderSize", sPathTofxs, "-1");
                            int ivalue = int.Parse(data);
                            ep.m_iBorderSize = ivalue;
                            fXSNode.List_Rectangle.AddLast(ep);
                            iRectangle++;
                        }
                        break;
                    case EFFECTTYPES.EFFECT_ELLIPSE:
                        int iEllipse = 0;
                        while (true)
                        {
                            EFFECTTYPEELLIPSE ep = new EFFECTTYPEELLIPSE();
                            section = string.Format("FXS_{0}_List_Ellipse_{1}", cont, iEllipse);
                            data = READ_VALUE(section, "m_rgbBorder", sPathTofxs, "-1");
                            if (data == "-1")
                            {
                                break;
                            }

                            ep.m_rgbBorder = ColorFromString(data);

                            data = READ_VALUE(section, "m_rgbBackground", sPathTofxs, "-1");
                            ep.m_rgbBackground = ColorFromString(data);

                            data = READ_VALUE(section, "m_bShowBackground", sPathTofxs, "-1");
                            baux = false;
                            if (data == "1")
                            {
                                baux = true;
                            }
                            ep.m_bShowBackground = baux;

                            data = READ_VALUE(section, "m_iBorderSize", sPathTofxs, "-1");
                            int ivalue = int.Parse(data);
                            ep.m_iBorderSize = ivalue;
                            fXSNode.List_Ellipse.AddLast(ep);
                            iEllipse++;
                        }
                        break;
                    case EFFECTTYPES.EFFECT_TRIANGLE:
                        int iTriangle = 0;
                        while (true)
                        {
                            EFFECTTYPETRIANGLE ep = new EFFECTTYPETRIANGLE();
                            // Triangle sections use the plural "List_Triangles" in their names,
                            // unlike the singular Rectangle and Ellipse sections.
                            section = string.Format("FXS_{0}_List_Triangles_{1}", cont, iTriangle);
                            data = READ_VALUE(section, "m_rgbBorder", sPathTofxs, "-1");
                            if (data == "-1")
                            {
                                break;
                            }

                            ep.m_rgbBorder = ColorFromString(data);

                            data = READ_VALUE(section, "m_rgbBackground", sPathTofxs, "-1");
                            ep.m_rgbBackground = ColorFromString(data);

                            data = READ_VALUE(section, "m_bShowBackground", sPathTofxs, "-1");
                            baux = false;
                            if (data == "1")
                            {
                                baux = true;
                            }
                            ep.m_bShowBackground = baux;

                            // m_index_of_vertex_position appears only in triangle entries and,
                            // like the border size, is parsed with no presence check.
                            data = READ_VALUE(section, "m_index_of_vertex_position", sPathTofxs, "-1");
                            int ivalue = int.Parse(data);
                            ep.m_index_of_vertex_position = ivalue;

                            data = READ_VALUE(section, "m_iBorderSize", sPathTofxs, "-1");
                            ivalue = int.Parse(data);
                            ep.m_iBorderSize = ivalue;
                            fXSNode.List_Triangles.AddLast(ep);
                            iTriangle++;
                        }
                        break;
                }

                // Loaded layers are appended, so they keep the file's order; layers made with the
                // Add buttons go to the front instead.
                List_FXS_Nodes.AddLast(fXSNode);

                cont++;
            }

            // The visibility-toggle button is shown only if at least one layer was loaded; nothing
            // here hides it when the file has none.
            if (List_FXS_Nodes.Count > 0)
            {
                btnAllFXSVisibleState.Visible = true;
            }

            // Both grids are rebuilt from the now filled list before the canvas is redrawn.
            RefreshTablegvLeft();
            RefreshTablegvRight();

            Draw_pbCanvas_According_to_ViewPort_Size();         ////************//é necessário um refresh do viewport devido ao (filter viewport apenas)//***********//

            // Each editing handler in this file ends the same way, enabling
            // timerUpdateViewportAfterSizeChange after it changes layer data.
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
         
        }

        /// <summary>
        /// Picks a picture file and makes it the image of the selected layer.
        /// </summary>
        private void btnImageOpen_Click(object sender, EventArgs e)
        {
            string file_name;
            var openFileDialog = new OpenFileDialog();
            openFileDialog.FileName = "";
            openFileDialog.Filter = "Image files (*.jpg;*.png;*.bmp;*.gif;*.tiff)|*.jpg;*.png;*.bmp;*.gif;*.tiff|jpg (*.jpg)|*.jpg|png (*.png)|*.png|bmp (*.bmp)|*.bmp|gif (*.gif)|*.gif|tiff (*.tiff)|*.tiff";
            // With Multiselect off, FileName holds exactly one path.
            openFileDialog.Multiselect = false;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                file_name = openFileDialog.FileName;
                // Image.FromFile keeps the file open for as long as the image is alive, so the
                // image shown before is released.
                if (pbImageImage.Image != null) pbImageImage.Image.Dispose();
                // The true argument tells GDI+ to use colour management information embedded in
                // the file.
                pbImageImage.Image = System.Drawing.Image.FromFile(file_name, true);

                // i_gv_selected_row must be a valid index into List_FXS_Nodes; ElementAt throws
                // ArgumentOutOfRangeException otherwise, for example when there are no layers.
                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                // The new path goes into every image entry of the layer, not only the current
                // keyframe, so the whole timeline shows the same picture; a layer with no image
                // entries is left as it was.
                for (int ix = 0; ix < fXSNode.List_Image.Count; ix++)
                {
                    EFFECTTYPEIMAGE ef = fXSNode.List_Image.ElementAt(ix);
                    ef.sPathToImage = file_name;
                }

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        /// <summary>
        /// Applies the font chosen in the dialog to the selected text layer.
        /// </summary>
        private void btnTextFontChange_Click(object sender, EventArgs e)
        {
            FontDialog fontDialog = new FontDialog();
            DialogResult drf = fontDialog.ShowDialog();
            if (drf == DialogResult.OK)
            {
                Font font = fontDialog.Font;
                textBoxTextFontName.Text = font.FontFamily.Name;
                FontStyle fontStyle = font.Style;
                // The preview in textBoxTextText is always 12 pixels, whatever size was chosen;
                // the size is not stored in the layer at all.
                Font fontAux = new Font(font.FontFamily, 12, fontStyle,GraphicsUnit.Pixel);
                textBoxTextText.Font = fontAux;

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                // eT only checks that the layer has a text entry for the current frame; when it
                // has, the family and the four style flags are written into every text entry, so
                // font styling is the same on all keyframes.
                EFFECTTYPETEXT eT = Return_FXS_Text_By_Frame(fXSNode, i_frame_to_draw);
                if (eT != null)
                {
                    for (int ix = 0; ix < fXSNode.List_Text.Count; ix++)
                    {
                        EFFECTTYPETEXT eP = fXSNode.List_Text.ElementAt(ix);
                        eP.sFontFamily = font.FontFamily.Name;
                        eP.m_bBold = font.Bold;
                        eP.m_bItalic = font.Italic;
                        eP.m_bUnderline = font.Underline;
                        eP.m_bStrikeout = font.Strikeout;
                    }
                }

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        /// <summary>
        /// Sets the text colour, but unlike the font it changes only the entry returned for
        /// i_frame_to_draw; other keyframes keep their colour.
        /// </summary>
        private void btnTextFaceColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // The button shows the chosen colour even when the layer has no text entry for
                // this frame.
                btnTextFaceColor.BackColor = colorDialog.Color;

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                EFFECTTYPETEXT eT = Return_FXS_Text_By_Frame(fXSNode, i_frame_to_draw);
                if (eT != null)
                {
                    eT.m_rgbFace = colorDialog.Color;
                }

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        private void btnTextStrokeColor_Click(object sender, EventArgs e)
        {
            //not used
        }

        /// <summary>
        /// The six shape colour handlers follow the text-colour pattern: show the colour on the
        /// button, then change only the border or fill of the entry the matching
        /// Return_FXS_*_By_Frame gives for i_frame_to_draw, if there is one.
        /// </summary>
        private void btnRectangleBorderColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                btnRectangleBorderColor.BackColor = colorDialog.Color;

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                EFFECTTYPERECTANGLE eT = Return_FXS_Rectangle_By_Frame(fXSNode, i_frame_to_draw);
                if (eT != null)
                {
                    eT.m_rgbBorder = colorDialog.Color;
                }

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        /// <summary>
        /// Writes m_rgbBackground only; m_bShowBackground is left unchanged.
        /// </summary>
        private void btnRectangleFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                btnRectangleFillColor.BackColor = colorDialog.Color;

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                EFFECTTYPERECTANGLE eT = Return_FXS_Rectangle_By_Frame(fXSNode, i_frame_to_draw);
                if (eT != null)
                {
                    eT.m_rgbBackground = colorDialog.Color;
                }

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        /// <summary>
        /// Same steps as the rectangle border handler, on the ellipse entry for the current frame.
        /// </summary>
        private void btnEllipseBorderColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                btnEllipseBorderColor.BackColor = colorDialog.Color;

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                EFFECTTYPEELLIPSE eT = Return_FXS_Ellipse_By_Frame(fXSNode, i_frame_to_draw);
                if (eT != null)
                {
                    eT.m_rgbBorder = colorDialog.Color;
                }

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        private void btnEllipseFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                btnEllipseFillColor.BackColor = colorDialog.Color;

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                EFFECTTYPEELLIPSE eT = Return_FXS_Ellipse_By_Frame(fXSNode, i_frame_to_draw);
                if (eT != null)
                {
                    eT.m_rgbBackground = colorDialog.Color;
                }

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        /// <summary>
        /// Same steps as the rectangle border handler, on the triangle entry for the current frame.
        /// </summary>
        private void btnTriangleBorderColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                btnTriangleBorderColor.BackColor = colorDialog.Color;

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                EFFECTTYPETRIANGLE eT = Return_FXS_Triangle_By_Frame(fXSNode, i_frame_to_draw);
                if (eT != null)
                {
                    eT.m_rgbBorder = colorDialog.Color;
                }

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        private void btnTriangleFillColor_Click(object sender, EventArgs e)
        {
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                btnTriangleFillColor.BackColor = colorDialog.Color;

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                EFFECTTYPETRIANGLE eT = Return_FXS_Triangle_By_Frame(fXSNode, i_frame_to_draw);
                if (eT != null)
                {
                    eT.m_rgbBackground = colorDialog.Color;
                }

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        /// <summary>
        /// Tells the text-box handlers whether the text can be given to int.Parse.
        /// </summary>
        private bool IsStringNumeric(string str)
        {
            // Checked first because Substring(0, 1) would throw on an empty string.
            if (str.Length == 0) return false;
            string start_char = str.Substring(0, 1);
            string to_check = "";
            // Examples: "-12" checks "12" and "-12", both parse, so true; "-" leaves "", so false;
            // "99999999999" overflows int, so false.
            if (start_char == "-")
            {
                to_check = str.Substring(1, str.Length - 1);
            }
            else
            {
                to_check = str;
            }

            // The whole text must parse as well, so that int.Parse on it cannot throw, e.g. on
            // "--5".
            string strNumericValue = to_check;
            int numericValue;
            bool success = int.TryParse(strNumericValue, out numericValue) && int.TryParse(str, out numericValue);
            return success;
        }

        /// <summary>
        /// Left position text box: the typed value is clamped, pushed to the track bar and written
        /// to the current frame's spatial entry.
        /// </summary>
        private void textBoxSpacialPositionLeft_TextChanged(object sender, EventArgs e)
        {
            // A set flag means the track bar handler changed this text itself; the flag is cleared
            // and the change is not processed again.
            if (bForcedtextBoxSpacialPositionLeft_TextChanged)
            {
                bForcedtextBoxSpacialPositionLeft_TextChanged = false;
            }
            else
            {
                // Text that is not a number, including an empty box, moves the track bar to 0 with
                // its flag set, and the layer data is not changed.
                if (!IsStringNumeric(textBoxSpacialPositionLeft.Text))
                {
                    bForcedTrackbarSpacialPositionLeft = true;
                    trackBarSpacialPositionLeft.Value = 0;
                }
                else
                {
                    int m = int.Parse(textBoxSpacialPositionLeft.Text);
                    // Negative values become 1, not 0, and values above 100 become 100, so "-5"
                    // gives 1 and "250" gives 100.
                    if (m < 0) m = 1;
                    if (m > 100) m = 100;
                    // The flag is set before Value is assigned so the ValueChanged it raises is
                    // ignored rather than writing the text back.
                    bForcedTrackbarSpacialPositionLeft = true;
                    trackBarSpacialPositionLeft.Value = m;

                    FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                    // The text-box path writes to the entry Return_FXS_Spacial_By_Frame gives for
                    // i_frame_to_draw, while the track-bar path indexes List_Spacial with
                    // i_index_frame_to_draw.
                    EFFECTPARAMPOSITION eT = Return_FXS_Spacial_By_Frame(fXSNode, i_frame_to_draw);
                    if (eT != null)
                    {
                        eT.m_X = trackBarSpacialPositionLeft.Value;
                    }
                    timerUpdateViewportAfterSizeChange.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Left position track bar: copies its value into the text box and into the spatial entry.
        /// </summary>
        private void trackBarSpacialPositionLeft_ValueChanged(object sender, EventArgs e)
        {
            if (bForcedTrackbarSpacialPositionLeft)
            {
                bForcedTrackbarSpacialPositionLeft = false;
            }
            else
            {
                // Setting the flag before the Text assignment lets the text box handler skip the
                // TextChanged this causes.
                bForcedtextBoxSpacialPositionLeft_TextChanged = true;
                textBoxSpacialPositionLeft.Text = trackBarSpacialPositionLeft.Value.ToString();

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                // ElementAt throws ArgumentOutOfRangeException unless i_index_frame_to_draw is
                // below the number of spatial entries.
                EFFECTPARAMPOSITION eprimr = fXSNode.List_Spacial.ElementAt(i_index_frame_to_draw);  //trata da posiçăo total, încio e fim
                eprimr.m_X = trackBarSpacialPositionLeft.Value;

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        private void textBoxSpacialSizeWidth_TextChanged(object sender, EventArgs e)
        {
            if (bForcedtextBoxSpacialSizeWidth_TextChanged)
            {
                bForcedtextBoxSpacialSizeWidth_TextChanged = false;
            }
            else
            {
                if (!IsStringNumeric(textBoxSpacialSizeWidth.Text))
                {
                    bForcedTrackbarSpacialSizeWidth = true;
                    trackBarSpacialSizeWidth.Value = 0;
                }
                else
                {
                    int m = int.Parse(textBoxSpacialSizeWidth.Text);
                    // Unlike the position boxes, a negative width becomes 10, e.g. "-3" gives 10;
                    // the upper limit is still 100.
                    if (m < 0) m = 10;
                    if (m > 100) m = 100;
                    bForcedTrackbarSpacialSizeWidth = true;
                    trackBarSpacialSizeWidth.Value = m;

                    FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                    EFFECTPARAMPOSITION eT = Return_FXS_Spacial_By_Frame(fXSNode, i_frame_to_draw);
                    if (eT != null)
                    {
                        eT.m_W = trackBarSpacialSizeWidth.Value;
                    }
                    timerUpdateViewportAfterSizeChange.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Only this handler sets blastfxsspacialsizechangedwaswidth to true and only the height
        /// track bar sets it to false; the text-box handlers leave it as it is.
        /// </summary>
        private void trackBarSpacialSizeWidth_ValueChanged(object sender, EventArgs e)
        {
            if (bForcedTrackbarSpacialSizeWidth)
            {
                bForcedTrackbarSpacialSizeWidth = false;
            }
            else
            {
                bForcedtextBoxSpacialSizeWidth_TextChanged = true;
                textBoxSpacialSizeWidth.Text = trackBarSpacialSizeWidth.Value.ToString();

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                EFFECTPARAMPOSITION eprimr = fXSNode.List_Spacial.ElementAt(i_index_frame_to_draw);  //trata da posiçăo total, încio e fim
                eprimr.m_W = trackBarSpacialSizeWidth.Value;

                blastfxsspacialsizechangedwaswidth = true;  //para permitir que seja proporcional....

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        /// <summary>
        /// Top position text box, the same steps as the left one but writing m_Y.
        /// </summary>
        private void textBoxSpacialPositionTop_TextChanged(object sender, EventArgs e)
        {
            if (bForcedtextBoxSpacialPositionTop_TextChanged)
            {
                bForcedtextBoxSpacialPositionTop_TextChanged = false;
            }
            else
            {
                if (!IsStringNumeric(textBoxSpacialPositionTop.Text))
                {
                    bForcedTrackbarSpacialPositionTop = true;
                    trackBarSpacialPositionTop.Value = 0;
                }
                else
                {
                    int m = int.Parse(textBoxSpacialPositionTop.Text);
                    if (m < 0) m = 1;
                    if (m > 100) m = 100;
                    bForcedTrackbarSpacialPositionTop = true;
                    trackBarSpacialPositionTop.Value = m;

                    FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                    EFFECTPARAMPOSITION eT = Return_FXS_Spacial_By_Frame(fXSNode, i_frame_to_draw);
                    if (eT != null)
                    {
                        eT.m_Y = trackBarSpacialPositionTop.Value;
                    }

                    timerUpdateViewportAfterSizeChange.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Top position track bar, the same steps as the left one but writing m_Y.
        /// </summary>
        private void trackBarSpacialPositionTop_ValueChanged(object sender, EventArgs e)
        {
            if (bForcedTrackbarSpacialPositionTop)
            {
                bForcedTrackbarSpacialPositionTop = false;
            }
            else
            {
                bForcedtextBoxSpacialPositionTop_TextChanged = true;
                textBoxSpacialPositionTop.Text = trackBarSpacialPositionTop.Value.ToString();

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                EFFECTPARAMPOSITION eprimr = fXSNode.List_Spacial.ElementAt(i_index_frame_to_draw);  //trata da posiçăo total, încio e fim
                eprimr.m_Y = trackBarSpacialPositionTop.Value;

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        private void textBoxSpacialSizeHeight_TextChanged(object sender, EventArgs e)
        {
            if (bForcedtextBoxSpacialSizeHeight_TextChanged)
            {
                bForcedtextBoxSpacialSizeHeight_TextChanged = false;
            }
            else
            {
                if (!IsStringNumeric(textBoxSpacialSizeHeight.Text))
                {
                    bForcedTrackbarSpacialSizeHeight = true;
                    trackBarSpacialSizeHeight.Value = 0;
                }
                else
                {
                    int m = int.Parse(textBoxSpacialSizeHeight.Text);
                    // Height uses the same limits as width: a negative value gives 10 and anything
                    // above 100 gives 100.
                    if (m < 0) m = 10;
                    if (m > 100) m = 100;
                    bForcedTrackbarSpacialSizeHeight = true;
                    trackBarSpacialSizeHeight.Value = m;

                    FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                    EFFECTPARAMPOSITION eT = Return_FXS_Spacial_By_Frame(fXSNode, i_frame_to_draw);
                    if (eT != null)
                    {
                        eT.m_H = trackBarSpacialSizeHeight.Value;
                    }
                    timerUpdateViewportAfterSizeChange.Enabled = true;
                }
            }
        }

        private void trackBarSpacialSizeHeight_ValueChanged(object sender, EventArgs e)
        {
            if (bForcedTrackbarSpacialSizeHeight)
            {
                bForcedTrackbarSpacialSizeHeight = false;
            }
            else
            {
                bForcedtextBoxSpacialSizeHeight_TextChanged = true;
                textBoxSpacialSizeHeight.Text = trackBarSpacialSizeHeight.Value.ToString();

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                EFFECTPARAMPOSITION eprimr = fXSNode.List_Spacial.ElementAt(i_index_frame_to_draw);  //trata da posiçăo total, încio e fim
                eprimr.m_H = trackBarSpacialSizeHeight.Value;

                blastfxsspacialsizechangedwaswidth = false; //neste caso volta a năo permitir proporçăo

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        /// <summary>
        /// Rotation text box; it accepts a sign and clamps to a wider range than the other spatial
        /// boxes.
        /// </summary>
        private void textBoxSpacialRotationAngle_TextChanged(object sender, EventArgs e)
        {
            if (bForcedtextBoxSpacialRotationAngle_TextChanged)
            {
                bForcedtextBoxSpacialRotationAngle_TextChanged = false;
            }
            else
            {
                if (!IsStringNumeric(textBoxSpacialRotationAngle.Text))
                {
                    bForcedTrackbarSpacialRotationAngle = true;
                    trackBarSpacialRotationAngle.Value = 0;
                }
                else
                {
                    // IsStringNumeric has already confirmed the whole text parses; the sign is
                    // split off and restored by hand, e.g. "-200" gives to_check "200", m = 200,
                    // then -200, clamped to -180.
                    string strval = textBoxSpacialRotationAngle.Text;
                    string start_char = strval.Substring(0, 1);
                    string to_check = "";
                    // This local baux hides the form's field of the same name inside this block.
                    bool baux = false;
                    if (start_char == "-")
                    {
                        to_check = strval.Substring(1, strval.Length - 1);
                        baux = true;
                    }
                    else
                    {
                        to_check = strval;
                    }

                    int m = int.Parse(to_check);
                    if (baux)
                        m = m * (-1);
                    // The range is -180 to 180 degrees, both ends included.
                    if (m < -180) m = -180;
                    if (m > 180) m = 180;
                    bForcedTrackbarSpacialRotationAngle = true;
                    trackBarSpacialRotationAngle.Value = m;

                    FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                    EFFECTPARAMPOSITION eT = Return_FXS_Spacial_By_Frame(fXSNode, i_frame_to_draw);
                    if (eT != null)
                    {
                        eT.m_Rotation_Angle_In_Degrees = trackBarSpacialRotationAngle.Value;
                    }

                    timerUpdateViewportAfterSizeChange.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Rotation track bar, the same echo pattern, writing m_Rotation_Angle_In_Degrees.
        /// </summary>
        private void trackBarSpacialRotationAngle_ValueChanged(object sender, EventArgs e)
        {
            if (bForcedTrackbarSpacialRotationAngle)
            {
                bForcedTrackbarSpacialRotationAngle = false;
            }
            else
            {
                bForcedtextBoxSpacialRotationAngle_TextChanged = true;
                textBoxSpacialRotationAngle.Text = trackBarSpacialRotationAngle.Value.ToString();

                FXSNode fXSNode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                EFFECTPARAMPOSITION eprimr = fXSNode.List_Spacial.ElementAt(i_index_frame_to_draw);  //trata da posiçăo total, încio e fim
                eprimr.m_Rotation_Angle_In_Degrees = trackBarSpacialRotationAngle.Value;

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        private void btnAddImage_Click(object sender, EventArgs e)
        {
            Add_New_FXS_Image();
        }

        /// <summary>
        /// Takes the first eight characters of a new GUID, the hex digits before its first hyphen,
        /// and upper-cases them; the result is not compared with existing layer names.
        /// </summary>
        private string Get_Unique_Name() //é per a năo apagar outro texto (onde pode estar o nome)
        {
            Guid miGuid = Guid.NewGuid();
            string unique_name = miGuid.ToString().Substring(0, 8);
            string sSecondUp = unique_name.ToUpper();
            return sSecondUp;
        }

        /// <summary>
        /// Builds a new visible image layer named with the simage prefix and a GUID suffix.
        /// </summary>
        private void Add_New_FXS_Image()
        {
            FXSNode fXSNode = new FXSNode();
            fXSNode.m_type = EFFECTTYPES.EFFECT_IMAGE;
            fXSNode.bVisible = true;
            fXSNode.sName = simage + " - " + Get_Unique_Name();
            // The node is filled by Add_New_FXS_Image_to_FXS_Node before it is put in the list and
            // the grids are refreshed.
            Add_New_FXS_Image_to_FXS_Node(fXSNode);

            // AddFirst puts the new layer at the top, index 0 of List_FXS_Nodes.
            List_FXS_Nodes.AddFirst(fXSNode);

            RefreshTablegvLeft();
            RefreshTablegvRight();
            // Row selection is left to timerSelectGVRowAfterFXSAddition rather than done straight
            // after the refresh.
            timerSelectGVRowAfterFXSAddition.Enabled = true;
        }
        
        private void btnAddText_Click(object sender, EventArgs e)
        {
            Add_New_FXS_Text();
        }

        /// <summary>
        /// Same steps as Add_New_FXS_Image, with stext as the name prefix and
        /// Add_New_FXS_Text_to_FXS_Node filling the node.
        /// </summary>
        private void Add_New_FXS_Text()
        {
            FXSNode fXSNode = new FXSNode();
            fXSNode.m_type = EFFECTTYPES.EFFECT_TEXT;
            fXSNode.bVisible = true;
            fXSNode.sName = stext + " - " + Get_Unique_Name();
            Add_New_FXS_Text_to_FXS_Node(fXSNode);

            List_FXS_Nodes.AddFirst(fXSNode);

            RefreshTablegvLeft();
            RefreshTablegvRight();
            timerSelectGVRowAfterFXSAddition.Enabled = true;
        }
    }
}
