/*
 * Keeps the ordered layer list List_FXS_Nodes in step with the gvLeft and gvRight grids, writes
 * the project to a line-based INI-style text file, and plays the timeline. Clicks on gvLeft are
 * routed by column to reorder, delete, toggle visibility or open the tab page for the layer's
 * type. Most edits end by enabling timerUpdateViewportAfterSizeChange so the viewport is redrawn
 * on its next tick. Saving builds the whole text in memory, writes it to a GUID-named file under
 * s_Path_Temp and then copies it to the path picked in a save dialog; READ_VALUE looks up one key
 * in such a file. Playback is driven by i_play_status (set to 1 by On_Play and On_Play_Backwards,
 * 2 by On_Pause, 0 by On_Stop) and i_play_direction, and timerPlaying_Tick advances one frame per
 * tick.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Media;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.Net.Mail;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using WELTEZA.Properties;


namespace WELTEZA
{
    public partial class Form1: Form
    {
        #region User-defined Methods



        /// <summary>
        /// Swaps the layer at irowoffxs with the one after it by copying the list aside and
        /// rebuilding it. Example: with A,B,C,D and irowoffxs 1, pass 0 adds A, pass 1 adds C then
        /// B and skips index 2, and pass 3 adds D, giving A,C,B,D.
        /// </summary>
        private void Move_FXS_Down(FXSNode fxsnodeaux, int irowoffxs)
        {
            // The last row has no successor to swap with, so the list is left unchanged.
            if (irowoffxs == this.List_FXS_Nodes.Count - 1)            
                return;

            // The copy is needed because List_FXS_Nodes is cleared and refilled from it below.
            LinkedList<FXSNode> listFXSNodesAux = new LinkedList<FXSNode>();
            int iIndexFXSToMove = irowoffxs;
            int iIndexFXSToDisplace = irowoffxs + 1;

            for (int i = 0; i < this.List_FXS_Nodes.Count; i++)
            {
                FXSNode aux = List_FXS_Nodes.ElementAt(i);
                listFXSNodesAux.AddLast(aux);
            }

            List_FXS_Nodes.Clear();

            for (int i = 0; i < listFXSNodesAux.Count; i++)
            {
                FXSNode aux = listFXSNodesAux.ElementAt(i);

                // Nodes before the moved one keep their positions.
                if (i < iIndexFXSToMove)
                {
                    List_FXS_Nodes.AddLast(aux);
                    continue;
                }

                // At the moved node's slot the following node is written first, which performs the
                // swap.
                if (i == iIndexFXSToMove)
                {
                    FXSNode dis = listFXSNodesAux.ElementAt(iIndexFXSToDisplace);
                    List_FXS_Nodes.AddLast(dis);
                    List_FXS_Nodes.AddLast(aux);
                    // Skips the displaced node's original slot, since it was already added above;
                    // without this it would appear twice.
                    i++;
                    continue;
                }

                List_FXS_Nodes.AddLast(aux);
            }

            // Enabling the timer makes the viewport redraw with the new stacking order.
            timerUpdateViewportAfterSizeChange.Enabled = true;

            // Both grids are rebuilt from the reordered list so their rows match List_FXS_Nodes
            // again.
            RefreshTablegvLeft();
            RefreshTablegvRight();

            Select_gvLeft_Line(irowoffxs);
        }
        #region Util Methods
        /// <summary>
        /// Puts back the order saved by Bring_FXS_to_Front_While_Selected by copying
        /// List_FXS_Nodes_Copy_While_FXS_Selected into List_FXS_Nodes node by node.
        /// </summary>
        private void Restore_FXS_List_After_Selection_Ended()
        {
            // With no saved order there is nothing to restore, and the current list is kept.
            if (List_FXS_Nodes_Copy_While_FXS_Selected.Count == 0)
                return;

            List_FXS_Nodes.Clear();

            for (int x = 0; x < List_FXS_Nodes_Copy_While_FXS_Selected.Count; x++)
            {
                FXSNode aux = List_FXS_Nodes_Copy_While_FXS_Selected.ElementAt(x);
                List_FXS_Nodes.AddLast(aux);
            }
        }
        /// <summary>
        /// Saves the current order in List_FXS_Nodes_Copy_While_FXS_Selected, then rebuilds
        /// List_FXS_Nodes with the node at irowoffxs first and the rest in their old order.
        /// Example: with A,B,C,D and irowoffxs 2, slot 0 adds C then A, slot 1 adds B, slot 2 is
        /// skipped and slot 3 adds D, giving C,A,B,D. Restore_FXS_List_After_Selection_Ended undoes
        /// this from the saved copy.
        /// </summary>
        private void Bring_FXS_to_Front_While_Selected(FXSNode fxsnodeaux, int irowoffxs)
        {
            // Row 0 is already in front, so neither the list nor the saved copy is touched.
            if (irowoffxs == 0)
                return;

            // The saved copy is cleared first so it holds only the order from this call.
            List_FXS_Nodes_Copy_While_FXS_Selected.Clear();

            int iIndexFXSFront = 0;
            int iIndexFXSBack = irowoffxs;

            for (int x = 0; x < List_FXS_Nodes.Count; x++)
            {
                FXSNode aux = List_FXS_Nodes.ElementAt(x);
                List_FXS_Nodes_Copy_While_FXS_Selected.AddLast(aux);
            }

            List_FXS_Nodes.Clear();

            for (int x = 0; x < List_FXS_Nodes_Copy_While_FXS_Selected.Count; x++)
            {
                FXSNode aux = List_FXS_Nodes_Copy_While_FXS_Selected.ElementAt(x);

                // The selected layer was already put in front, so its own slot is skipped.
                if (x == iIndexFXSBack)
                    continue;

                if (x < iIndexFXSFront)
                {
                    List_FXS_Nodes.AddLast(aux);
                    continue;
                }

                // At slot 0 the selected node goes in ahead of the node that was first.
                if (x == iIndexFXSFront)
                {
                    FXSNode dis_aux = List_FXS_Nodes_Copy_While_FXS_Selected.ElementAt(iIndexFXSBack);
                    List_FXS_Nodes.AddLast(dis_aux);
                    List_FXS_Nodes.AddLast(aux);
                    continue;
                }

                List_FXS_Nodes.AddLast(aux);
            }

            // Redraws the viewport with the selected layer on top.
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }
        #endregion
        #region gvLeft related Methods
        /// <summary>
        /// Handles clicks on gvLeft by column: 5 moves the layer down, 4 moves it up, 3 deletes it,
        /// 2 toggles visibility, and any other column selects the layer and opens the tab page for
        /// its type. i_gv_selected_row keeps the clicked row for the move calls.
        /// </summary>
        private void gvLeft_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            int iRow = e.RowIndex;
            i_gv_selected_row = iRow;
            int iColumn = e.ColumnIndex;

            // The grid row index is used directly as a position in List_FXS_Nodes, so this relies
            // on gvLeft rows being in list order.
            FXSNode fXS = List_FXS_Nodes.ElementAt(iRow);

            if (iColumn == 5)
            {
                Move_FXS_Down(fXS,i_gv_selected_row);
                return;
            }

            if (iColumn == 4)
            {
                Move_FXS_Up(fXS, i_gv_selected_row);
                return;
            }

            if (iColumn == 3)
            {
                // After a delete, the row above is selected. Deleting row 0 passes -1 to
                // Select_gvLeft_Line.
                // The grids are rebuilt once gvLeft has finished this click, since it reads the
                // clicked cell again after this handler.
                Delete_FXS_Node_At(iRow);
                BeginInvoke((MethodInvoker)delegate
                {
                    RefreshTablegvLeft();
                    RefreshTablegvRight();
                    timerUpdateViewportAfterSizeChange.Enabled = true;
                    Select_gvLeft_Line(iRow - 1);
                });
                return;
            }

            // The flag is set before gvRight_Simulate_CellMouseClick runs, so that call sees it
            // while it selects the same row in gvRight.
            bForcedgvRightRowSelection = true;

            gvRight_Simulate_CellMouseClick(iRow);


            DataGridViewRow row = gvLeft.Rows[iRow];

            // Only gvLeft is rebuilt for a visibility change. The row is then reselected because
            // the rebuild resets the selection.
            if (iColumn == 2)
            {
                if (fXS.bVisible)
                {
                    fXS.bVisible = false;
                }
                else
                {
                    fXS.bVisible = true;
                }

                RefreshTablegvLeft();
                Select_gvLeft_Line(iRow);

                timerUpdateViewportAfterSizeChange.Enabled = true;
                return;
            }

            // Each layer type enables exactly one of pages 1 to 5 and disables the other four.
            if (fXS.m_type == EFFECTTYPES.EFFECT_IMAGE)
            {
                tabControlFXSControls.TabPages[1].Enabled = true;
                tabControlFXSControls.TabPages[2].Enabled = false;
                tabControlFXSControls.TabPages[3].Enabled = false;
                tabControlFXSControls.TabPages[4].Enabled = false;
                tabControlFXSControls.TabPages[5].Enabled = false;
            }

            if (fXS.m_type == EFFECTTYPES.EFFECT_TEXT)
            {
                tabControlFXSControls.TabPages[1].Enabled = false;
                tabControlFXSControls.TabPages[2].Enabled = true;
                tabControlFXSControls.TabPages[3].Enabled = false;
                tabControlFXSControls.TabPages[4].Enabled = false;
                tabControlFXSControls.TabPages[5].Enabled = false;
            }

            if (fXS.m_type == EFFECTTYPES.EFFECT_RECTANGLE)
            {
                tabControlFXSControls.TabPages[1].Enabled = false;
                tabControlFXSControls.TabPages[2].Enabled = false;
                tabControlFXSControls.TabPages[3].Enabled = true;
                tabControlFXSControls.TabPages[4].Enabled = false;
                tabControlFXSControls.TabPages[5].Enabled = false;
            }

            if (fXS.m_type == EFFECTTYPES.EFFECT_ELLIPSE)
            {
                tabControlFXSControls.TabPages[1].Enabled = false;
                tabControlFXSControls.TabPages[2].Enabled = false;
                tabControlFXSControls.TabPages[3].Enabled = false;
                tabControlFXSControls.TabPages[4].Enabled = true;
                tabControlFXSControls.TabPages[5].Enabled = false;
            }

            if (fXS.m_type == EFFECTTYPES.EFFECT_TRIANGLE)
            {
                tabControlFXSControls.TabPages[1].Enabled = false;
                tabControlFXSControls.TabPages[2].Enabled = false;
                tabControlFXSControls.TabPages[3].Enabled = false;
                tabControlFXSControls.TabPages[4].Enabled = false;
                tabControlFXSControls.TabPages[5].Enabled = true;
            }

            // Pages 6 and 7 are enabled for every layer type.
            tabControlFXSControls.TabPages[6].Enabled = true;
            tabControlFXSControls.TabPages[7].Enabled = true;
            // Opens the page one past the type's numeric value, so a type with value 2 opens page
            // 3.
            tabControlFXSControls.SelectedIndex = fXS.m_type + 1;
        }
        /// <summary>
        /// Copies the edited text of column 1 into the layer's sName, whichever column's edit just
        /// ended.
        /// </summary>
        private void gvLeft_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int iRow = e.RowIndex;
            int iColumn = e.ColumnIndex;

            FXSNode fXS = List_FXS_Nodes.ElementAt(iRow);

            DataGridViewRow row = gvLeft.Rows[iRow];

            fXS.sName = (string)row.Cells[1].EditedFormattedValue;
        }
        /// <summary>
        /// Disables pages 1 to 7 and returns to page 0, leaving only that page usable when no layer
        /// remains.
        /// </summary>
        private void Disable_UI_After_No_FXS()
        {
            tabControlFXSControls.TabPages[1].Enabled = false;
            tabControlFXSControls.TabPages[2].Enabled = false;
            tabControlFXSControls.TabPages[3].Enabled = false;
            tabControlFXSControls.TabPages[4].Enabled = false;
            tabControlFXSControls.TabPages[5].Enabled = false;
            tabControlFXSControls.TabPages[6].Enabled = false;
            tabControlFXSControls.TabPages[7].Enabled = false;
            tabControlFXSControls.SelectedIndex = 0;

            timerUpdateViewportAfterSizeChange.Enabled = true;
        }
        #endregion
        #region gvLeft btns
        /// <summary>
        /// Clears every layer, rebuilds both grids from the empty list, disables pages 1 to 7,
        /// hides btnAllFXSVisibleState and redraws the viewport.
        /// </summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            List_FXS_Nodes.Clear();
            RefreshTablegvLeft();
            RefreshTablegvRight();
            tabControlFXSControls.TabPages[1].Enabled = false;
            tabControlFXSControls.TabPages[2].Enabled = false;
            tabControlFXSControls.TabPages[3].Enabled = false;
            tabControlFXSControls.TabPages[4].Enabled = false;
            tabControlFXSControls.TabPages[5].Enabled = false;
            tabControlFXSControls.TabPages[6].Enabled = false;
            tabControlFXSControls.TabPages[7].Enabled = false;
            tabControlFXSControls.SelectedIndex = 0;
            btnAllFXSVisibleState.Visible = false;
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }
        private void btnTakePicture_Click(object sender, EventArgs e)
        {
        }
        #endregion

        #region gvLeft - D&D Methods
        private void gvLeft_DragDrop(object sender, DragEventArgs e)
        {
        }
        private void gvLeft_MouseDown(object sender, MouseEventArgs e)
        {
        }
        private void gvLeft_MouseMove(object sender, MouseEventArgs e)
        {
        }
        private void gvLeft_DragOver(object sender, DragEventArgs e)
        {

        }
        #endregion
        #region Save & Load Methods
        /// <summary>
        /// Serialises the project as text with sections [Canvas], [ColorBG], [FPS] and [Duration],
        /// then [FXS_n] for each layer n in list order. Each entry of a layer's lists gets its own
        /// section named FXS_n_List_&lt;name&gt;_k. Each key sits on its own line as key=value, the
        /// format READ_VALUE reads. With no layers the method returns before the dialog and leaves
        /// bsavingfxs unchanged.
        /// </summary>
        private void Save_FXS_To_Disk()
        {
            int i_aux = 0;

            if (List_FXS_Nodes.Count == 0)
                return;

            bsavingfxs = true;
            Color color_fxs = Color.Black;

            // A fresh GUID names the temporary file, so each save writes a new file under
            // s_Path_Temp.
            Guid g = Guid.NewGuid();
            int iValue = -1;

            string sUID = g.ToString();

            String spath = String.Format("{0}{1}.ini", s_Path_Temp, sUID);
            string sIniFile = "";

            // Canvas
            sIniFile += "[Canvas]";
            sIniFile += "\n";
            sIniFile += "iindex=" + Properties.Settings.Default.i_Canvas_Resolution_Index.ToString();
            sIniFile += "\n";
            sIniFile += "\n";

            // Color Background
            sIniFile += "[ColorBG]";
            sIniFile += "\n";
            int iBG_R = color_Canvas_BG.R;
            int iBG_G = color_Canvas_BG.G;
            int iBG_B = color_Canvas_BG.B;
            // Rebuilding the colour from R, G and B fixes alpha at 255. Color.ToString on such a
            // colour gives text like Color [A=255, R=10, G=20, B=30].
            Color bg_color = Color.FromArgb(iBG_R, iBG_G, iBG_B);

            sIniFile += "color=" + bg_color.ToString();
            sIniFile += "\n";
            sIniFile += "\n";

            // iFPS
            sIniFile += "[FPS]";
            sIniFile += "\n"; ;
            sIniFile += "fpsvalue=" + Properties.Settings.Default.iFPS.ToString();
            sIniFile += "\n";
            sIniFile += "\n";

            // Duration
            sIniFile += "[Duration]";
            sIniFile += "\n";
            sIniFile += "durationinseconds=" + Properties.Settings.Default.iDurationInSeconds.ToString();
            sIniFile += "\n";
            sIniFile += "\n";

            // The section number is the layer's position in the list, so reordering layers changes
            // which FXS_n each one is saved under.
            for (int x = 0; x < this.List_FXS_Nodes.Count; x++)
            {
                FXSNode fx = this.List_FXS_Nodes.ElementAt(x);
                String sSYM = String.Format("FXS_{0}", x);
                sIniFile += "[" + sSYM + "]";
                sIniFile += "\n";
                sIniFile += "sName=" + fx.sName;
                sIniFile += "\n";
                sIniFile += "type=" + fx.m_type.ToString();
                sIniFile += "\n";
                sIniFile += "\n";


                #region Key Frame Positions -> KeyFrame
                // Each key-frame position gets its own section with one index key, for example
                // [FXS_0_List_Key_Frame_Positions_2] with index=15.
                for (i_aux = 0; i_aux < fx.List_Key_Frame_Positions.Count; i_aux++)
                {
                    int iIndex = fx.List_Key_Frame_Positions.ElementAt(i_aux);
                    String sSYM_GenParams_Pos_Pt = String.Format("FXS_{0}_List_Key_Frame_Positions_{1}", x, i_aux);
                    sIniFile += "[" + sSYM_GenParams_Pos_Pt + "]";
                    sIniFile += "\n";
                    sIniFile += "index=" + iIndex.ToString();
                    sIniFile += "\n";
                }
                sIniFile += "\n";
                sIniFile += "\n";
                #endregion


                #region Transparency
                // Writes one section per transparency entry for the layer, each holding that
                // entry's m_transparency.
                for (i_aux = 0; i_aux < fx.List_Transparency.Count; i_aux++)
                {
                    EFFECTPARAMTRANSPARENCY ga = fx.List_Transparency.ElementAt(i_aux);
                    String sSYM_GenParams = String.Format("FXS_{0}_List_Transparency_{1}", x, i_aux);
                    sIniFile += "[" + sSYM_GenParams + "]";
                    sIniFile += "\n";
                    sIniFile += "m_transparency=" + ga.m_transparency.ToString();
                    sIniFile += "\n";
                }
                sIniFile += "\n";
                sIniFile += "\n";
                #endregion


                #region Spacial
                for (i_aux = 0; i_aux < fx.List_Spacial.Count; i_aux++)
                {
                    EFFECTPARAMPOSITION data = fx.List_Spacial.ElementAt(i_aux);
                    String sSYM_GenParams = String.Format("FXS_{0}_List_Spacial_{1}", x, i_aux);
                    sIniFile += "[" + sSYM_GenParams + "]";
                    sIniFile += "\n";
                    
                    // The cast drops any fraction toward zero, so 12.7 is saved as 12 and -3.9 as
                    // -3.
                    iValue = (int)(data.m_X);
                    sIniFile += "m_X=" + iValue.ToString();
                    sIniFile += "\n";
                    
                    iValue = (int)(data.m_Y);
                    sIniFile += "m_Y=" + iValue.ToString();
                    sIniFile += "\n";
                    
                    iValue = (int)(data.m_W);
                    sIniFile += "m_W=" + iValue.ToString();
                    sIniFile += "\n";
                    
                    iValue = (int)(data.m_H);
                    sIniFile += "m_H=" + iValue.ToString();
                    sIniFile += "\n";
                    
                    // The angle in degrees is also truncated to an integer, so any angle between 0
                    // and 1 degree is saved as 0. The key keeps the name that saved projects use.
                    iValue = (int)(data.m_Rotation_Angle_In_Degrees);
                    sIniFile += "m_Rotation_Angle_In_Radians=" + iValue.ToString();
                    sIniFile += "\n";

                    // Booleans are written as 0 or 1 rather than as True or False.
                    iValue = 0;
                    if (data.bKeepAspectRatio)
                    {
                        iValue = 1;
                    }

                    sIniFile += "bKeepAspectRatio=" + iValue.ToString();
                    sIniFile += "\n";
                }
                sIniFile += "\n";
                sIniFile += "\n";
                #endregion


                #region FXSType_Image\Text\Rectangle\Ellipse\Triangle
                // Only the list that matches the layer's type is written. For a type outside these
                // five cases, only the name, type and shared lists are saved.
                switch (fx.m_type)
                {
                    case EFFECTTYPES.EFFECT_IMAGE:

                        // Each image entry is saved as the path text alone.
                        for (i_aux = 0; i_aux < fx.List_Image.Count; i_aux++)
                        {
                            EFFECTTYPEIMAGE data = fx.List_Image.ElementAt(i_aux);
                            String sSYM_GenParams = String.Format("FXS_{0}_List_Image_{1}", x, i_aux);
                            sIniFile += "[" + sSYM_GenParams + "]";
                            sIniFile += "\n";
                            sIniFile += "sPathToImage=" + data.sPathToImage;
                            sIniFile += "\n";
                        }
                        sIniFile += "\n";
                        sIniFile += "\n";
                        break;
                    case EFFECTTYPES.EFFECT_TEXT:

                        for (i_aux = 0; i_aux < fx.List_Text.Count; i_aux++)
                        {
                            EFFECTTYPETEXT data = fx.List_Text.ElementAt(i_aux);
                            String sSYM_GenParams = String.Format("FXS_{0}_List_Text_{1}", x, i_aux);
                            sIniFile += "[" + sSYM_GenParams + "]";
                            sIniFile += "\n";
                            // Windows line breaks become '#' so multi-line text stays on one line
                            // of the file. Otherwise READ_VALUE, which reads one line per key,
                            // would see only the first line.
                            string sTextAux = data.sText.Replace("\r\n", "#");
                            sIniFile += "sText=" + sTextAux;
                            sIniFile += "\n";
                            sIniFile += "sFontFamily=" + data.sFontFamily;
                            sIniFile += "\n";
                            sIniFile += "m_alignment=" + data.m_alignment.ToString();
                            sIniFile += "\n";

                            // Each style flag is written as "1" when set and "0" otherwise.
                            string s = "0";
                            if (data.m_bBold)
                                s = "1";

                            sIniFile += "m_bBold=" + s;
                            sIniFile += "\n";

                            s = "0";
                            if (data.m_bItalic)
                                s = "1";

                            sIniFile += "m_bItalic=" + s;
                            sIniFile += "\n";

                            s = "0";
                            if (data.m_bUnderline)
                                s = "1";

                            sIniFile += "m_bUnderline=" + s;
                            sIniFile += "\n";

                            s = "0";
                            if (data.m_bStrikeout)
                                s = "1";

                            sIniFile += "m_bStrikeout=" + s;
                            sIniFile += "\n";

                            // Alpha is dropped here as well, so face colours are saved as opaque.
                            color_fxs = Color.FromArgb(data.m_rgbFace.R, data.m_rgbFace.G, data.m_rgbFace.B);
                            sIniFile += "m_rgbFace=" + color_fxs.ToString();
                            sIniFile += "\n";
                        }
                        sIniFile += "\n";
                        sIniFile += "\n";
                        break;
                    case EFFECTTYPES.EFFECT_RECTANGLE:

                        for (i_aux = 0; i_aux < fx.List_Rectangle.Count; i_aux++)
                        {
                            EFFECTTYPERECTANGLE data = fx.List_Rectangle.ElementAt(i_aux);
                            String sSYM_GenParams = String.Format("FXS_{0}_List_Rectangle_{1}", x, i_aux);
                            sIniFile += "[" + sSYM_GenParams + "]";
                            sIniFile += "\n";

                            // Rectangles save border colour, background flag, border size and
                            // background colour, with both colours made opaque.
                            color_fxs = Color.FromArgb(data.m_rgbBorder.R, data.m_rgbBorder.G, data.m_rgbBorder.B);
                            sIniFile += "m_rgbBorder=" + color_fxs.ToString();
                            sIniFile += "\n";


                            iValue = 0;
                            if (data.m_bShowBackground)
                                iValue = 1;

                            sIniFile += "m_bShowBackground=" + iValue.ToString();
                            sIniFile += "\n";

                            iValue = data.m_iBorderSize;
                            sIniFile += "m_iBorderSize=" + iValue.ToString();
                            sIniFile += "\n";

                            color_fxs = Color.FromArgb(data.m_rgbBackground.R, data.m_rgbBackground.G, data.m_rgbBackground.B);
                            sIniFile += "m_rgbBackground=" + color_fxs.ToString();
                            sIniFile += "\n";
                        }
                        sIniFile += "\n";
                        sIniFile += "\n";
                        break;
                    case EFFECTTYPES.EFFECT_ELLIPSE:

                        // Ellipses use the same four keys as rectangles.
                        for (i_aux = 0; i_aux < fx.List_Ellipse.Count; i_aux++)
                        {
                            EFFECTTYPEELLIPSE data = fx.List_Ellipse.ElementAt(i_aux);
                            String sSYM_GenParams = String.Format("FXS_{0}_List_Ellipse_{1}", x, i_aux);
                            sIniFile += "[" + sSYM_GenParams + "]";
                            sIniFile += "\n";

                            color_fxs = Color.FromArgb(data.m_rgbBorder.R, data.m_rgbBorder.G, data.m_rgbBorder.B);
                            sIniFile += "m_rgbBorder=" + color_fxs.ToString();
                            sIniFile += "\n";


                            iValue = 0;
                            if (data.m_bShowBackground)
                                iValue = 1;

                            sIniFile += "m_bShowBackground=" + iValue.ToString();
                            sIniFile += "\n";

                            iValue = data.m_iBorderSize;
                            sIniFile += "m_iBorderSize=" + iValue.ToString();
                            sIniFile += "\n";

                            color_fxs = Color.FromArgb(data.m_rgbBackground.R, data.m_rgbBackground.G, data.m_rgbBackground.B);
                            sIniFile += "m_rgbBackground=" + color_fxs.ToString();
                            sIniFile += "\n";
                        }
                        sIniFile += "\n";
                        sIniFile += "\n";
                        break;
                    case EFFECTTYPES.EFFECT_TRIANGLE:

                        // Triangles write background colour before border size and add
                        // m_index_of_vertex_position. Key order does not matter to READ_VALUE,
                        // which matches by key within a section.
                        for (i_aux = 0; i_aux < fx.List_Triangles.Count; i_aux++)
                        {
                            EFFECTTYPETRIANGLE data = fx.List_Triangles.ElementAt(i_aux);
                            String sSYM_GenParams = String.Format("FXS_{0}_List_Triangles_{1}", x, i_aux);
                            sIniFile += "[" + sSYM_GenParams + "]";
                            sIniFile += "\n";

                            color_fxs = Color.FromArgb(data.m_rgbBorder.R, data.m_rgbBorder.G, data.m_rgbBorder.B);
                            sIniFile += "m_rgbBorder=" + color_fxs.ToString();
                            sIniFile += "\n";


                            iValue = 0;
                            if (data.m_bShowBackground)
                                iValue = 1;

                            sIniFile += "m_bShowBackground=" + iValue.ToString();
                            sIniFile += "\n";

                            color_fxs = Color.FromArgb(data.m_rgbBackground.R, data.m_rgbBackground.G, data.m_rgbBackground.B);
                            sIniFile += "m_rgbBackground=" + color_fxs.ToString();
                            sIniFile += "\n";

                            iValue = data.m_iBorderSize;
                            sIniFile += "m_iBorderSize=" + iValue.ToString();
                            sIniFile += "\n";

                            sIniFile += "m_index_of_vertex_position=" + data.m_index_of_vertex_position.ToString();
                            sIniFile += "\n";
                        }
                        sIniFile += "\n";
                        sIniFile += "\n";
                        break;

                    default:
                        break;

                }


                #endregion
            }

            // File.Create replaces any existing file at this path, though with a new GUID there is
            // normally none.
            using (StreamWriter writer = new StreamWriter(File.Create(spath)))
            {
                writer.Write(sIniFile);
                writer.Close();
            }

            // The dialog's default name is smsgbox001 followed by the .fxs extension.
            SaveFileDialog saveFD = new SaveFileDialog();
            saveFD.FileName = smsgbox001 + ".fxs";
            saveFD.Filter = "Fxs files (*.fxs)|*.fxs";
            DialogResult result = saveFD.ShowDialog();

            // Only OK copies the file; either way bsavingfxs is cleared, and the temporary file
            // stays in s_Path_Temp.
            if (result == DialogResult.OK)
            {
                String sPath = saveFD.FileName;
                // Passing true lets the copy replace an existing file the user chose to overwrite.
                File.Copy(spath, sPath, true);
                bsavingfxs = false;
            }
            else
            {
                bsavingfxs = false;
            }
        }
        #endregion

        private void btnSave_Click(object sender, EventArgs e)
        {
            Save_FXS_To_Disk();
        }

        /// <summary>
        /// Reads the whole file on every call and returns the value of the first KEY found inside
        /// section SECTION, or DEFAULT_VALUE if none is found. A header must match "[SECTION]"
        /// exactly, with the same case and no spaces around it.
        /// </summary>
        public string READ_VALUE(string SECTION, string KEY, string PATH, string DEFAULT_VALUE = "")
        {
            string[] arLines = File.ReadAllLines(PATH);
            String sCurrentSection = "";

            foreach (String line in arLines)
            {
                // Any line that starts with '[' and ends with ']' becomes the current section,
                // even one holding a value.
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    sCurrentSection = line;
                    continue;
                }

                if (sCurrentSection.Equals(String.Format("[{0}]", SECTION)))
                {
                    // Splitting at the first '=' only keeps later '=' signs in the value. Example:
                    // "color=Color [A=255, R=1, G=2, B=3]" yields the value "Color [A=255, R=1,
                    // G=2, B=3]".
                    String[] tokens = line.Split(new char[] { '=' }, 2);

                    if (tokens.Length >= 1)
                    {
                        String key = tokens[0];

                        if (key == KEY)
                        {
                            // A line that equals KEY but has no '=' returns DEFAULT_VALUE.
                            return tokens.Length >= 2 ? tokens[1] : DEFAULT_VALUE;
                        }
                    }
                }
            }

            return DEFAULT_VALUE;
        }

        /// <summary>
        /// Opens a fixed web address through the shell. UseShellExecute makes the system open it
        /// with its registered handler instead of starting it as a program.
        /// </summary>
        private void purchaseLifetimeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.UseShellExecute = true;
            p.StartInfo.FileName = "https://www.vendor.example/animated-banner-maker/promo-9-90.asp";

            p.Start();
            p.Dispose();
        }

        /// <summary>
        /// Works like the handler above but takes the address from the s_Order_URL setting.
        /// </summary>
        private void buyNowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Process p = new Process();
            p.StartInfo.UseShellExecute = true;
            p.StartInfo.FileName = Properties.Settings.Default.s_Order_URL;

            p.Start();
            p.Dispose();
        }

        /// <summary>
        /// Shows FormAbout as a modal dialog, so the main form waits until it is closed.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormAbout fa = new FormAbout();
            fa.ShowDialog();
        }

        /// <summary>
        /// Shows FormUpdates modally, in the same way as FormAbout.
        /// </summary>
        private void updatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormUpdates suf = new FormUpdates();
            suf.ShowDialog();
        }

        /// <summary>
        /// Derives sizes from the form's size minus neighbouring controls and fixed margins.
        /// Example: a 1200-pixel-wide form with a 300-pixel tab control gives a viewport 860 pixels
        /// wide, and pictureBox1 gets the same width.
        /// </summary>
        private void Form1_Resize(object sender, EventArgs e)
        {
            panelViewport.Width = this.Width - tabControlFXSControls.Width - 40;
            pictureBox1.Width = panelViewport.Width;
            timerUpdateViewportAfterSizeChange.Enabled = true;
            toolStripContainer1.Width = this.Width;
            gvRight.Width = this.Width - gvLeft.Width - 21;
            gvRight.Height = this.Height - panelViewport.Height - statusStrip1.Height - 94;
            gvLeft.Height = this.Height - panelViewport.Height - statusStrip1.Height - panel1.Height - 100;

            Draw_pbCanvas_According_to_ViewPort_Size();
        }
        /// <summary>
        /// Highlights the active canvas size in popupmenuCanvasResolution before showing the menu.
        /// The first sizeCanvasResolutions.Count() items are the preset sizes, and the item right
        /// after them is the custom-size entry. The menu must therefore hold at least one more item
        /// than there are presets.
        /// </summary>
        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            Color cDefaultFocusState = Color.Yellow;

            // When a custom size is set, every preset is drawn white and only the custom entry is
            // yellow.
            if (Properties.Settings.Default.bCustomCanvasSize)
            {

                for (int x = 0; x < sizeCanvasResolutions.Count(); x++)
                {
                    ToolStripItem aux =
                    popupmenuCanvasResolution.Items[x];
                    aux.BackColor = Color.White;
                }

                popupmenuCanvasResolution.Items[sizeCanvasResolutions.Count()].BackColor = cDefaultFocusState;
            }
            else
            {
                for (int x = 0; x < sizeCanvasResolutions.Count(); x++)
                {
                    ToolStripItem aux =
                    popupmenuCanvasResolution.Items[x];

                    // Otherwise only the preset at i_Canvas_Resolution_Index is yellow, and the
                    // custom entry is white.
                    if (x == Properties.Settings.Default.i_Canvas_Resolution_Index)
                    {
                        aux.BackColor = cDefaultFocusState;
                    }
                    else
                    {
                        aux.BackColor = Color.White;
                    }
                }

                popupmenuCanvasResolution.Items[sizeCanvasResolutions.Count()].BackColor = Color.White;
            }

            // The menu opens at the cursor, converted from screen to form coordinates.
            popupmenuCanvasResolution.Show(this, this.PointToClient(Cursor.Position));

        }

        /// <summary>
        /// Sets the canvas background from the colour dialog. Cancel changes nothing.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                btnColor.BackColor = colorDialog1.Color;

                int iR = colorDialog1.Color.R;
                int iG = colorDialog1.Color.G;
                int iB = colorDialog1.Color.B;

                // Alpha is dropped, so the background is always opaque, matching how
                // Save_FXS_To_Disk writes [ColorBG].
                var colorToSave = Color.FromArgb(iR, iG, iB);
                color_Canvas_BG = colorToSave;

                // The colour is stored as Color.ToString text and saved at once, so it carries
                // over to the next run.
                Properties.Settings.Default.color_Canvas_BG = colorToSave.ToString();
                Properties.Settings.Default.Save();
                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        private void toolStripButton3_Click(object sender, EventArgs e)
        {
            // The flag is set before the redraw timer is enabled, so it is already in place when
            // that timer next fires.
            btakepicture = true;
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }


        /// <summary>
        /// Starts or resumes forward playback. Row 0 is selected first, and playback needs a last
        /// key-frame index above 1.
        /// </summary>
        private void On_Play()
        {
            if (List_FXS_Nodes.Count == 0)
                return;

            Select_gvLeft_Line(0);

            i_play_last_frame_index = Return_Last_Key_Frame_Index_in_FXS();
            if (i_play_last_frame_index <= 1)
                return;

            // When resuming from pause (status 2) the frame index is kept. Otherwise playback
            // restarts at frame 0 only if the last run went forward, so after a backward run it
            // continues from the current frame.
            if (i_play_status != 2)
            {
                if (i_play_direction > 0)
                {
                    i_play_frame_index = 0;
                }
            }

            i_play_direction = 1;

            i_play_status = 1;
            Enable_UI_While_Playing(false);
            // Integer division gives whole milliseconds per frame. Example: iFPS 24 gives 1000 /
            // 25 = 40 ms.
            timerPlaying.Interval = 1000 / (Properties.Settings.Default.iFPS + 1);
            
            toolStripButton3.Enabled = false;
            trackBarViewportZoom.Enabled = false;

            timerPlaying.Enabled = true;
        }
        /// <summary>
        /// Plays backward from the current frame. At frame 0 there is nothing to play, so it
        /// returns. It keeps whatever interval timerPlaying already has and does not call
        /// Enable_UI_While_Playing.
        /// </summary>
        private void On_Play_Backwards()
        {
            if (List_FXS_Nodes.Count == 0)
                return;

            if (i_play_frame_index == 0)
                return;

            i_play_status = 1;
            i_play_direction = -1;

            toolStripButton3.Enabled = false;
            trackBarViewportZoom.Enabled = false;

            timerPlaying.Enabled = true;
        }
        /// <summary>
        /// Pausing leaves timerPlaying running, and each tick returns at once while the status is
        /// 2. On_Play resumes simply by setting the status back to 1.
        /// </summary>
        private void On_Pause()
        {
            if (List_FXS_Nodes.Count == 0)
                return;

            // The paused frame is stored in i_frame_to_draw, so the viewport can show where
            // playback stopped.
            i_frame_to_draw = i_play_frame_index;

            i_play_status = 2;

            toolStripButton3.Enabled = true;
            trackBarViewportZoom.Enabled = true;
        }

        /// <summary>
        /// Rewinds to frame 0, re-enables the UI, stops the timer and redraws once.
        /// </summary>
        private void On_Stop()
        {
            if (List_FXS_Nodes.Count == 0)
                return;

            i_play_status = 0;
            i_frame_to_draw = i_play_frame_index = 0;
            Enable_UI_While_Playing(true);

            timerPlaying.Enabled = false;
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        private void btnPlay_Click(object sender, EventArgs e)
        {
            On_Play();
        }




        /// <summary>
        /// Advances playback by one frame each tick. It marks the current frame's cell in row 0 of
        /// gvRight, then steps i_play_frame_index by i_play_direction.
        /// </summary>
        private void timerPlaying_Tick(object sender, EventArgs e)
        {
            if (i_play_status == 2)
                return;

            // The timer is disabled while the tick runs and enabled again at the end, so the next
            // interval counts from when this tick finishes.
            timerPlaying.Enabled = false;

            DataGridViewRow row = gvRight.Rows[0];

            Reset_Header_Of_gvRight();
            row.Cells[i_play_frame_index].Value = Resources.frameplaying;
            i_play_frame_index += i_play_direction;


            if (i_play_direction > 0)
            {
                // Forward play stops once the index passes the last key frame. Example: with a
                // last index of 30, frames 0 to 30 are marked and the stop happens when the index
                // reaches 31.
                if (i_play_frame_index > i_play_last_frame_index)
                {
                    On_Stop();

                    DataGridViewRow rowaux = gvRight.Rows[0];
                    // Rebuilds the header row. Every tenth column, where x+1 is a multiple of 10,
                    // gets a 12×12 bitmap showing x+1 (so column 9 shows "10"). The other columns
                    // get the keyframeoff image, and their unused bitmap is disposed.
                    for (int x = 0; x < inumberofframes; x++)
                    {
                        String strcol = String.Format("col_{0}", x);
                        Bitmap b = new Bitmap(12, 12);
                        Graphics g = Graphics.FromImage(b);
                        if ((x + 1) % 10 == 0)
                        {
                            String sFrame = String.Format("{0}", x + 1);
                            Font f = new Font("Verdana", 6);
                            SolidBrush br = new SolidBrush(Color.Black);
                            Point pt = new Point(0, 0);
                            g.DrawString(sFrame, f, br, pt);
                            br.Dispose();
                            f.Dispose();
                            rowaux.Cells[x].Value = b;
                        }
                        else
                        {
                            rowaux.Cells[x].Value = Resources.keyframeoff;
                            b.Dispose();
                        }
                        g.Dispose();
                    }

                    return;
                }
            }
            else
            {
                // Backward play stops when the index reaches 0, so frame 0 is not marked on the
                // way back.
                if (i_play_frame_index == 0)
                {
                    On_Stop();

                    DataGridViewRow rowaux = gvRight.Rows[0];
                    for (int x = 0; x < inumberofframes; x++)
                    {
                        String strcol = String.Format("col_{0}", x);
                        Bitmap b = new Bitmap(12, 12);
                        Graphics g = Graphics.FromImage(b);
                        if ((x + 1) % 10 == 0)
                        {
                            String sFrame = String.Format("{0}", x + 1);
                            Font f = new Font("Verdana", 6);
                            SolidBrush br = new SolidBrush(Color.Black);
                            Point pt = new Point(0, 0);
                            g.DrawString(sFrame, f, br, pt);
                            br.Dispose();
                            f.Dispose();
                            rowaux.Cells[x].Value = b;
                        }
                        else
                        {
                            rowaux.Cells[x].Value = Resources.keyframeoff;
                            b.Dispose();
                        }
                        g.Dispose();
                    }

                    return;
                }
            }


            // Reached only while playback continues. Both stop branches return first, leaving
            // timerPlaying disabled by On_Stop.
            timerForcePbImagePaint.Enabled = true;

            timerPlaying.Enabled = true;
        }
        #endregion
    }
}
