/*
 * Handles the canvas mouse-up, the rotation and visibility buttons, changes to frame rate and
 * duration, keyframe dragging in the gvRight grid, and copying and pasting effect values from the
 * grid's popup menu. Most handlers find a node in List_FXS_Nodes, either by i_gv_selected_row or
 * by iyFrameUnderPopupMenu for menu actions. They then read or change that node's entries for the
 * frame in i_frame_to_draw. When a handler writes stored values into controls, it raises a bForced
 * flag first. When it changes stored values, it enables timerUpdateViewportAfterSizeChange.
 * Keyframe dragging depends on state shared across grid events: bgvrightmousedown,
 * bMovingKeyframe, the dragged keyframe's frame and the frames of its neighbours.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace WELTEZA
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// On mouse release over the canvas, copies the selected node's position, size, rotation,
        /// aspect-ratio flag and transparency at frame i_frame_to_draw into the trackbars, text
        /// boxes and checkbox. A negative i_gv_selected_row means no row is selected, and then
        /// nothing happens at all.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e) {

            if (i_gv_selected_row >= 0) {

                if (bsavingfxs) { // WELTEZA prevents from calling pictureBox1_MouseUp and others during recomputation of WELTEZA while saving it.

                } else {
                    int ivalue;

                    // ElementAt throws ArgumentOutOfRangeException unless i_gv_selected_row is
                    // less than List_FXS_Nodes.Count, so a selected row must match an existing
                    // node.
                    FXSNode fxs = List_FXS_Nodes.ElementAt(i_gv_selected_row);
                    // All five cases update the same controls. They differ only in which typed
                    // effect is fetched, and that effect serves only as a null check: when the
                    // node has no entry of its type for this frame, every control keeps its value.
                    // A type outside these cases also changes no control.
                    switch (fxs.m_type) {
                        case EFFECTTYPES.EFFECT_IMAGE:
                            EFFECTTYPEIMAGE effectimage = Return_FXS_Image_By_Frame(fxs, i_frame_to_draw);
                            if (effectimage != null) {

                                // Position and transparency are looked up for the same frame as
                                // the effect, so every control shows values from one frame.
                                EFFECTPARAMPOSITION spacial = Return_FXS_Spacial_By_Frame(fxs, i_frame_to_draw);
                                EFFECTPARAMTRANSPARENCY transparency = Return_FXS_Transparency_By_Frame(fxs, i_frame_to_draw);


                                // Each bForced flag is raised before its control is written,
                                // because assigning TrackBar.Value or TextBox.Text can raise the
                                // control's change event during the assignment itself.
                                bForcedTrackbarTransparencyValue = true;
                                // TrackBar.Value throws ArgumentOutOfRangeException for a value
                                // outside the trackbar's Minimum to Maximum, so every stored value
                                // written here must lie within its trackbar's range.
                                trackBarTransparencyValue.Value = transparency.m_transparency;
                                bForcedtextBoxTransparencyValue_TextChanged = true;
                                ivalue = transparency.m_transparency;
                                // The box receives the same integer the trackbar was given, so the
                                // two controls always agree after this step.
                                textBoxTransparencyValue.Text = ivalue.ToString();

                                bForcedTrackbarSpacialPositionLeft = true;
                                // The (int) cast truncates toward zero, so a stored X of 12.7
                                // shows as 12 and one of -3.9 shows as -3. The same holds for Y,
                                // width, height and rotation below.
                                trackBarSpacialPositionLeft.Value = (int)spacial.m_X;
                                bForcedtextBoxSpacialPositionLeft_TextChanged = true;
                                ivalue = (int)spacial.m_X;
                                textBoxSpacialPositionLeft.Text = ivalue.ToString();

                                bForcedTrackbarSpacialPositionTop = true;
                                trackBarSpacialPositionTop.Value = (int)spacial.m_Y;
                                bForcedtextBoxSpacialPositionTop_TextChanged = true;
                                ivalue = (int)spacial.m_Y;
                                textBoxSpacialPositionTop.Text = ivalue.ToString();

                                bForcedTrackbarSpacialSizeWidth = true;
                                trackBarSpacialSizeWidth.Value = (int)spacial.m_W;
                                bForcedtextBoxSpacialSizeWidth_TextChanged = true;
                                ivalue = (int)spacial.m_W;
                                textBoxSpacialSizeWidth.Text = ivalue.ToString();

                                bForcedTrackbarSpacialSizeHeight = true;
                                trackBarSpacialSizeHeight.Value = (int)spacial.m_H;
                                bForcedtextBoxSpacialSizeHeight_TextChanged = true;
                                ivalue = (int)spacial.m_H;
                                textBoxSpacialSizeHeight.Text = ivalue.ToString();

                                bForcedTrackbarSpacialRotationAngle = true;
                                // Rotation is cast like the other values. The plus and minus 90
                                // buttons below wrap it back toward the range -180 to 180.
                                trackBarSpacialRotationAngle.Value = (int)spacial.m_Rotation_Angle_In_Degrees;
                                bForcedtextBoxSpacialRotationAngle_TextChanged = true;
                                ivalue = (int)spacial.m_Rotation_Angle_In_Degrees;
                                textBoxSpacialRotationAngle.Text = ivalue.ToString();

                                // Comparing with true gives the same value as bKeepAspectRatio
                                // itself. Unlike the trackbars, no bForced flag is raised before
                                // this checkbox is set.
                                checkBoxSpacialKeepAspectRatio.Checked = (spacial.bKeepAspectRatio == true ? true : false);
                            }
                            break;

                        // Same control update as the image case, gated on the node having a text
                        // entry for this frame.
                        case EFFECTTYPES.EFFECT_TEXT:
                            EFFECTTYPETEXT effecttext = Return_FXS_Text_By_Frame(fxs, i_frame_to_draw);
                            if (effecttext != null) {

                                EFFECTPARAMPOSITION spacial = Return_FXS_Spacial_By_Frame(fxs, i_frame_to_draw);
                                EFFECTPARAMTRANSPARENCY transparency = Return_FXS_Transparency_By_Frame(fxs, i_frame_to_draw);


                                bForcedTrackbarTransparencyValue = true;
                                trackBarTransparencyValue.Value = transparency.m_transparency;
                                bForcedtextBoxTransparencyValue_TextChanged = true;
                                ivalue = transparency.m_transparency;
                                textBoxTransparencyValue.Text = ivalue.ToString();

                                bForcedTrackbarSpacialPositionLeft = true;
                                trackBarSpacialPositionLeft.Value = (int)spacial.m_X;
                                bForcedtextBoxSpacialPositionLeft_TextChanged = true;
                                ivalue = (int)spacial.m_X;
                                textBoxSpacialPositionLeft.Text = ivalue.ToString();

                                bForcedTrackbarSpacialPositionTop = true;
                                trackBarSpacialPositionTop.Value = (int)spacial.m_Y;
                                bForcedtextBoxSpacialPositionTop_TextChanged = true;
                                ivalue = (int)spacial.m_Y;
                                textBoxSpacialPositionTop.Text = ivalue.ToString();

                                bForcedTrackbarSpacialSizeWidth = true;
                                trackBarSpacialSizeWidth.Value = (int)spacial.m_W;
                                bForcedtextBoxSpacialSizeWidth_TextChanged = true;
                                ivalue = (int)spacial.m_W;
                                textBoxSpacialSizeWidth.Text = ivalue.ToString();

                                bForcedTrackbarSpacialSizeHeight = true;
                                trackBarSpacialSizeHeight.Value = (int)spacial.m_H;
                                bForcedtextBoxSpacialSizeHeight_TextChanged = true;
                                ivalue = (int)spacial.m_H;
                                textBoxSpacialSizeHeight.Text = ivalue.ToString();

                                bForcedTrackbarSpacialRotationAngle = true;
                                trackBarSpacialRotationAngle.Value = (int)spacial.m_Rotation_Angle_In_Degrees;
                                bForcedtextBoxSpacialRotationAngle_TextChanged = true;
                                ivalue = (int)spacial.m_Rotation_Angle_In_Degrees;
                                textBoxSpacialRotationAngle.Text = ivalue.ToString();

                                checkBoxSpacialKeepAspectRatio.Checked = (spacial.bKeepAspectRatio == true ? true : false);
                            }
                            break;

                        // Same control update, gated on a rectangle entry for this frame.
                        case EFFECTTYPES.EFFECT_RECTANGLE:
                            EFFECTTYPERECTANGLE effectrectangle = Return_FXS_Rectangle_By_Frame(fxs, i_frame_to_draw);
                            if (effectrectangle != null) {

                                EFFECTPARAMPOSITION spacial = Return_FXS_Spacial_By_Frame(fxs, i_frame_to_draw);
                                EFFECTPARAMTRANSPARENCY transparency = Return_FXS_Transparency_By_Frame(fxs, i_frame_to_draw);


                                bForcedTrackbarTransparencyValue = true;
                                trackBarTransparencyValue.Value = transparency.m_transparency;
                                bForcedtextBoxTransparencyValue_TextChanged = true;
                                ivalue = transparency.m_transparency;
                                textBoxTransparencyValue.Text = ivalue.ToString();

                                bForcedTrackbarSpacialPositionLeft = true;
                                trackBarSpacialPositionLeft.Value = (int)spacial.m_X;
                                bForcedtextBoxSpacialPositionLeft_TextChanged = true;
                                ivalue = (int)spacial.m_X;
                                textBoxSpacialPositionLeft.Text = ivalue.ToString();

                                bForcedTrackbarSpacialPositionTop = true;
                                trackBarSpacialPositionTop.Value = (int)spacial.m_Y;
                                bForcedtextBoxSpacialPositionTop_TextChanged = true;
                                ivalue = (int)spacial.m_Y;
                                textBoxSpacialPositionTop.Text = ivalue.ToString();

                                bForcedTrackbarSpacialSizeWidth = true;
                                trackBarSpacialSizeWidth.Value = (int)spacial.m_W;
                                bForcedtextBoxSpacialSizeWidth_TextChanged = true;
                                ivalue = (int)spacial.m_W;
                                textBoxSpacialSizeWidth.Text = ivalue.ToString();

                                bForcedTrackbarSpacialSizeHeight = true;
                                trackBarSpacialSizeHeight.Value = (int)spacial.m_H;
                                bForcedtextBoxSpacialSizeHeight_TextChanged = true;
                                ivalue = (int)spacial.m_H;
                                textBoxSpacialSizeHeight.Text = ivalue.ToString();

                                bForcedTrackbarSpacialRotationAngle = true;
                                trackBarSpacialRotationAngle.Value = (int)spacial.m_Rotation_Angle_In_Degrees;
                                bForcedtextBoxSpacialRotationAngle_TextChanged = true;
                                ivalue = (int)spacial.m_Rotation_Angle_In_Degrees;
                                textBoxSpacialRotationAngle.Text = ivalue.ToString();

                                checkBoxSpacialKeepAspectRatio.Checked = (spacial.bKeepAspectRatio == true ? true : false);
                            }
                            break;

                        // Same control update, gated on an ellipse entry for this frame.
                        case EFFECTTYPES.EFFECT_ELLIPSE:
                            EFFECTTYPEELLIPSE effectellipse = Return_FXS_Ellipse_By_Frame(fxs, i_frame_to_draw);
                            if (effectellipse != null) {

                                EFFECTPARAMPOSITION spacial = Return_FXS_Spacial_By_Frame(fxs, i_frame_to_draw);
                                EFFECTPARAMTRANSPARENCY transparency = Return_FXS_Transparency_By_Frame(fxs, i_frame_to_draw);


                                bForcedTrackbarTransparencyValue = true;
                                trackBarTransparencyValue.Value = transparency.m_transparency;
                                bForcedtextBoxTransparencyValue_TextChanged = true;
                                ivalue = transparency.m_transparency;
                                textBoxTransparencyValue.Text = ivalue.ToString();

                                bForcedTrackbarSpacialPositionLeft = true;
                                trackBarSpacialPositionLeft.Value = (int)spacial.m_X;
                                bForcedtextBoxSpacialPositionLeft_TextChanged = true;
                                ivalue = (int)spacial.m_X;
                                textBoxSpacialPositionLeft.Text = ivalue.ToString();

                                bForcedTrackbarSpacialPositionTop = true;
                                trackBarSpacialPositionTop.Value = (int)spacial.m_Y;
                                bForcedtextBoxSpacialPositionTop_TextChanged = true;
                                ivalue = (int)spacial.m_Y;
                                textBoxSpacialPositionTop.Text = ivalue.ToString();

                                bForcedTrackbarSpacialSizeWidth = true;
                                trackBarSpacialSizeWidth.Value = (int)spacial.m_W;
                                bForcedtextBoxSpacialSizeWidth_TextChanged = true;
                                ivalue = (int)spacial.m_W;
                                textBoxSpacialSizeWidth.Text = ivalue.ToString();

                                bForcedTrackbarSpacialSizeHeight = true;
                                trackBarSpacialSizeHeight.Value = (int)spacial.m_H;
                                bForcedtextBoxSpacialSizeHeight_TextChanged = true;
                                ivalue = (int)spacial.m_H;
                                textBoxSpacialSizeHeight.Text = ivalue.ToString();

                                bForcedTrackbarSpacialRotationAngle = true;
                                trackBarSpacialRotationAngle.Value = (int)spacial.m_Rotation_Angle_In_Degrees;
                                bForcedtextBoxSpacialRotationAngle_TextChanged = true;
                                ivalue = (int)spacial.m_Rotation_Angle_In_Degrees;
                                textBoxSpacialRotationAngle.Text = ivalue.ToString();

                                checkBoxSpacialKeepAspectRatio.Checked = (spacial.bKeepAspectRatio == true ? true : false);
                            }
                            break;

                        // Same control update, gated on a triangle entry for this frame.
                        case EFFECTTYPES.EFFECT_TRIANGLE:
                            EFFECTTYPETRIANGLE effecttriangle = Return_FXS_Triangle_By_Frame(fxs, i_frame_to_draw);
                            if (effecttriangle != null) {

                                EFFECTPARAMPOSITION spacial = Return_FXS_Spacial_By_Frame(fxs, i_frame_to_draw);
                                EFFECTPARAMTRANSPARENCY transparency = Return_FXS_Transparency_By_Frame(fxs, i_frame_to_draw);


                                bForcedTrackbarTransparencyValue = true;
                                trackBarTransparencyValue.Value = transparency.m_transparency;
                                bForcedtextBoxTransparencyValue_TextChanged = true;
                                ivalue = transparency.m_transparency;
                                textBoxTransparencyValue.Text = ivalue.ToString();

                                bForcedTrackbarSpacialPositionLeft = true;
                                trackBarSpacialPositionLeft.Value = (int)spacial.m_X;
                                bForcedtextBoxSpacialPositionLeft_TextChanged = true;
                                ivalue = (int)spacial.m_X;
                                textBoxSpacialPositionLeft.Text = ivalue.ToString();

                                bForcedTrackbarSpacialPositionTop = true;
                                trackBarSpacialPositionTop.Value = (int)spacial.m_Y;
                                bForcedtextBoxSpacialPositionTop_TextChanged = true;
                                ivalue = (int)spacial.m_Y;
                                textBoxSpacialPositionTop.Text = ivalue.ToString();

                                bForcedTrackbarSpacialSizeWidth = true;
                                trackBarSpacialSizeWidth.Value = (int)spacial.m_W;
                                bForcedtextBoxSpacialSizeWidth_TextChanged = true;
                                ivalue = (int)spacial.m_W;
                                textBoxSpacialSizeWidth.Text = ivalue.ToString();

                                bForcedTrackbarSpacialSizeHeight = true;
                                trackBarSpacialSizeHeight.Value = (int)spacial.m_H;
                                bForcedtextBoxSpacialSizeHeight_TextChanged = true;
                                ivalue = (int)spacial.m_H;
                                textBoxSpacialSizeHeight.Text = ivalue.ToString();

                                bForcedTrackbarSpacialRotationAngle = true;
                                trackBarSpacialRotationAngle.Value = (int)spacial.m_Rotation_Angle_In_Degrees;
                                bForcedtextBoxSpacialRotationAngle_TextChanged = true;
                                ivalue = (int)spacial.m_Rotation_Angle_In_Degrees;
                                textBoxSpacialRotationAngle.Text = ivalue.ToString();

                                checkBoxSpacialKeepAspectRatio.Checked = (spacial.bKeepAspectRatio == true ? true : false);
                            }
                            break;
                    }

                    // The mouse-down flag is cleared only on this path. While bsavingfxs is true,
                    // or when no row is selected, it keeps whatever value it had.
                    bpicturebox1mousedown = false;
                }
            }
        }

        /// <summary>
        /// Ends a drag as a mouse-up on the canvas would.
        /// </summary>
        private void sendMouseUp() {
            // The handler reads neither sender nor the event arguments, so the left button, single
            // click and point (0, 0) passed here do not affect what it does.
            pictureBox1_MouseUp(pictureBox1, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        /// <summary>
        /// Each of these four menu handlers only forwards to its Add_New_FXS_ method.
        /// </summary>
        private void textToolStripMenuItem_Click(object sender, EventArgs e) {
                        
            Add_New_FXS_Text();
        }

        private void rectangleToolStripMenuItem_Click(object sender, EventArgs e) {
                       
            Add_New_FXS_Rectangle();
        }

        private void ellipseToolStripMenuItem_Click(object sender, EventArgs e) {
                       
            Add_New_FXS_Ellipse();
        }

        private void triangleToolStripMenuItem_Click(object sender, EventArgs e) {
                       
            Add_New_FXS_Triangle();
        }

        private void btnPlayBackwards_Click(object sender, EventArgs e) {
            On_Play_Backwards();
        }

        /// <summary>
        /// Resets the selected node's rotation to exactly 0. It indexes List_Spacial directly with
        /// i_index_frame_to_draw, a position in that list, rather than looking the entry up by
        /// frame number as the mouse-up handler does. Both the selected row and that index must be
        /// in range or ElementAt throws.
        /// </summary>
        private void btnSpacialRotationSetToZero_Click(object sender, EventArgs e) {
            FXSNode fxs = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTPARAMPOSITION spacial = fxs.List_Spacial.ElementAt(i_index_frame_to_draw);
            spacial.m_Rotation_Angle_In_Degrees = 0;
            // The stored angle changes first and the controls follow. The timer is enabled as in
            // every handler here that changes stored values.
            timerUpdateViewportAfterSizeChange.Enabled = true;

            bForcedTrackbarSpacialRotationAngle = true;
            trackBarSpacialRotationAngle.Value = (int)spacial.m_Rotation_Angle_In_Degrees;
            bForcedtextBoxSpacialRotationAngle_TextChanged = true;
            // The text is taken from the trackbar after its assignment, so both controls show the
            // same integer.
            textBoxSpacialRotationAngle.Text = trackBarSpacialRotationAngle.Value.ToString();
        }

        /// <summary>
        /// Worked example: 120 + 90 = 210, which is above 180, so 360 is subtracted and the angle
        /// becomes -150. Starting from 90 gives 180, which is not above 180 and stays 180.
        /// </summary>
        private void btnSpacialRotationPlus90_Click(object sender, EventArgs e) {
            FXSNode fxs = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTPARAMPOSITION spacial = fxs.List_Spacial.ElementAt(i_index_frame_to_draw);
            // The stored value is changed first and the controls then mirror it. A turn past 180
            // is taken the other way round, so the result stays in the trackbar's range.
            spacial.m_Rotation_Angle_In_Degrees += 90;
            if (spacial.m_Rotation_Angle_In_Degrees > 180) spacial.m_Rotation_Angle_In_Degrees -= 360;
            timerUpdateViewportAfterSizeChange.Enabled = true;

            bForcedTrackbarSpacialRotationAngle = true;
            trackBarSpacialRotationAngle.Value = (int)spacial.m_Rotation_Angle_In_Degrees;
            bForcedtextBoxSpacialRotationAngle_TextChanged = true;
            textBoxSpacialRotationAngle.Text = trackBarSpacialRotationAngle.Value.ToString();
        }

        /// <summary>
        /// Counterpart of the +90 handler: -120 - 90 = -210 is below -180, so 360 is added and the
        /// angle becomes 150. Starting from -90 gives -180, which stays.
        /// </summary>
        private void btnSpacialRotationMinus90_Click(object sender, EventArgs e) {
            FXSNode fxs = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTPARAMPOSITION spacial = fxs.List_Spacial.ElementAt(i_index_frame_to_draw);
            spacial.m_Rotation_Angle_In_Degrees -= 90;
            if (spacial.m_Rotation_Angle_In_Degrees < -180) spacial.m_Rotation_Angle_In_Degrees += 360;
            timerUpdateViewportAfterSizeChange.Enabled = true;

            bForcedTrackbarSpacialRotationAngle = true;
            trackBarSpacialRotationAngle.Value = (int)spacial.m_Rotation_Angle_In_Degrees;
            bForcedtextBoxSpacialRotationAngle_TextChanged = true;
            textBoxSpacialRotationAngle.Text = trackBarSpacialRotationAngle.Value.ToString();
        }

        /// <summary>
        /// Switches every node between all visible and all hidden. bbtnAllFXSVisibleStateOn records
        /// which of the two was applied last, so each click does the opposite of the previous
        /// click, whatever single nodes were toggled in between.
        /// </summary>
        private void btnAllFXSVisibleState_Click(object sender, EventArgs e) {

            if (bbtnAllFXSVisibleStateOn == true) {
                bbtnAllFXSVisibleStateOn = false;

                int index;

                // Enabling the timer again on each pass has no effect after the first, since
                // Enabled is already true. With an empty list the timer is not enabled, but the
                // flag still flips and the table is still refreshed.
                for (index = 0; index < List_FXS_Nodes.Count; index++) {
                    FXSNode fxs = List_FXS_Nodes.ElementAt(index);
                    fxs.bVisible = false;
                    timerUpdateViewportAfterSizeChange.Enabled = true;
                }

                // The left table is refreshed once, after every node has its new bVisible value.
                RefreshTablegvLeft();
            } else
              {
                bbtnAllFXSVisibleStateOn = true;
                int index;

                for (index = 0; index < List_FXS_Nodes.Count; index++) {
                    FXSNode fxs = List_FXS_Nodes.ElementAt(index);
                    fxs.bVisible = true;
                    timerUpdateViewportAfterSizeChange.Enabled = true;
                }

                RefreshTablegvLeft();
            }
        }

        /// <summary>
        /// With no nodes the dialog is never shown and the frame count is left as it is.
        /// </summary>
        private void btnFPS_Click(object sender, EventArgs e) {
            if (List_FXS_Nodes.Count == 0) return;

            FormFPS frmFPS = new FormFPS();
            frmFPS.ShowDialog();

            // Must be set in order to recalculate in Remove_Keyframes_After_New_Limit
            inumberofframes = WELTEZA.Properties.Settings.Default.iDurationInSeconds * (WELTEZA.Properties.Settings.Default.iFPS + 1);

            // Worked example: iDurationInSeconds 10 and iFPS 24 give inumberofframes = 10 * 25 =
            // 250. Any keyframe at frame 250 or later is then removed, and frame 249 is the last
            // one kept.
            Remove_Keyframes_After_New_Limit();
            RefreshTablegvRight();
        }

        /// <summary>
        /// Same flow as the frame-rate button, but a cancelled FormDuration, seen as bok false,
        /// leaves the frame count and every keyframe untouched.
        /// </summary>
        private void btnDuration_Click(object sender, EventArgs e) {
            if (List_FXS_Nodes.Count == 0) return;
            FormDuration frmDuration = new FormDuration();
            frmDuration.ShowDialog();

            // if press cancel, then return without doing anything
            if (frmDuration.bok == false) return;

            // Must be set in order to recalculate in Remove_Keyframes_After_New_Limit
            inumberofframes = WELTEZA.Properties.Settings.Default.iDurationInSeconds * (WELTEZA.Properties.Settings.Default.iFPS + 1);

            Remove_Keyframes_After_New_Limit();
            // The right grid is refreshed only after trimming, so it never shows keyframes past
            // the new limit.
            RefreshTablegvRight();
        }

        // Called from within
        //  btnFPS_Click(object sender, EventArgs e)
        //  btnDuration_Click(object sender, EventArgs e)
        //      to update all keyframes when the very last index goes over the new WELTEZA limit
        private void Remove_Keyframes_After_New_Limit() {
            // This is the last keyframe across all nodes before trimming. Nothing is deleted
            // unless it lies past the last frame, inumberofframes - 1.
            i_play_last_frame_index = Return_Last_Key_Frame_Index_in_FXS();

            if (i_play_last_frame_index > inumberofframes - 1) {
                // Each pass removes at most one keyframe per node, and the loop repeats until a
                // pass removes none. Worked example: with inumberofframes 250 and a node keyed at
                // 100, 260 and 300, the first pass deletes 260, the second deletes 300, and the
                // third finds nothing and exits, leaving only 100.
                while (true) {

                    bool bremovedkeyframe = false;
                    // Nodes are visited in list order. List_FXS_Nodes itself is never changed
                    // here, only each node's keyframe positions.
                    for (int index = 0; index < List_FXS_Nodes.Count; index++) {
                        FXSNode fxsindex = List_FXS_Nodes.ElementAt(index);

                        for (int index2 = 0; index2 < fxsindex.List_Key_Frame_Positions.Count; index2++) {
                            int iposition = fxsindex.List_Key_Frame_Positions.ElementAt(index2);

                            // inumberofframes - 1 is the last valid frame, so with 250 frames a
                            // keyframe at 249 stays and one at 250 is removed.
                            if (iposition > inumberofframes - 1) {
                                bremovedkeyframe = true;
                                Delete_FXS_Keyframe_By_Position(fxsindex, iposition);
                                // Scanning of this node stops right after the delete, so the inner
                                // loop never keeps indexing a list the delete may have shortened.
                                // The next pass starts the node over from its first keyframe.
                                break;
                            }
                        }
                    }

                    if (bremovedkeyframe == false)
                        break;
                }
            }

            // Recomputed after trimming, so i_play_last_frame_index is the last keyframe that
            // survived, or stays unchanged when nothing was past the limit.
            i_play_last_frame_index = Return_Last_Key_Frame_Index_in_FXS();
        }

        private void gvRight_ColumnAdded(object sender, DataGridViewColumnEventArgs e) {
            // DataGridView throws when the FillWeight values of all columns sum to more than
            // 65535. At the default weight of 100 that would happen at the 656th column, while a
            // weight of 1 allows one column per frame up to that total.
            e.Column.FillWeight = 1;
        }

        // called when pressing The cancel button while encoding a video
        private void btnExportCancel_Click(object sender, EventArgs e) {
            // Only raises bcancelexport. Nothing is stopped inside this handler itself.
            bcancelexport = true;
        }

        private void moveToolStripMenuItem_Click(object sender, EventArgs e) {
        }

        private void gvRight_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Releasing the mouse over any grid cell ends a keyframe drag, because
            // gvRight_CellMouseEnter returns at once unless both flags are set.
            bgvrightmousedown = false;
            bMovingKeyframe = false;
        }

        /// <summary>
        /// Runs as the pointer enters each cell during a drag. It moves the dragged keyframe of
        /// node irowunderkeyframemoving to the entered column, clamped between its neighbours.
        /// iframepreviousframemoving and iframenextframemoving hold the neighbouring keyframes'
        /// frames, and -1 makes the timeline edge the bound on that side. iframeunderkeyframemoving
        /// tracks the keyframe's current frame and is updated on every move.
        /// </summary>
        private void gvRight_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {

            // Both flags must be set. Mouse-up clears them, and so does any clamp below, which
            // ends the drag for good until a new one starts.
            if (bgvrightmousedown == false) return;

            if (bMovingKeyframe == false) return;

            int icolumncurrent = e.ColumnIndex;

            // Node index and grid row differ by one: node n is drawn on gvRight row n + 1.
            FXSNode fxs = List_FXS_Nodes.ElementAt(irowunderkeyframemoving);
            DataGridViewRow r = gvRight.Rows[irowunderkeyframemoving + 1];
            r.Selected = false;

            // Each column index is used as a frame number. The old cell is drawn as off before the
            // move, and the cell at the final frame is drawn as on afterwards.
            r.Cells[iframeunderkeyframemoving].Value = Properties.Resources.keyframeoff;

            // Each pass of the outer loop rebuilds the positions into llist. It substitutes the
            // new frame for the entry equal to iframeunderkeyframemoving and keeps every other
            // entry in its order.
            for (int index = 0; index < fxs.List_Key_Frame_Positions.Count; index++)
            {
                LinkedList<int> llist = new LinkedList<int>();

                for (int index2 = 0; index2 < fxs.List_Key_Frame_Positions.Count; index2++)
                {
                    int iposition = fxs.List_Key_Frame_Positions.ElementAt(index2);
                    if (iposition == iframeunderkeyframemoving)
                    {

                        // Lower bound: with no previous keyframe the floor is frame 0, otherwise
                        // it is one past the previous keyframe.
                        if (iframepreviousframemoving == -1)
                        {
                            // do not allow to go below 0
                            if (icolumncurrent <= 0)
                            {
                                // Entering column 0 or lower pins the keyframe at 0 and ends the
                                // drag, so even landing exactly on column 0 stops further moves.
                                icolumncurrent = 0;
                                iframeunderkeyframemoving = icolumncurrent;
                                iposition = iframeunderkeyframemoving;

                                // forget everything and refuse moving the keyframe
                                bMovingKeyframe = false;
                                bgvrightmousedown = false;
                            }
                            else
                            {
                                iframeunderkeyframemoving = icolumncurrent;
                                iposition = iframeunderkeyframemoving;
                            }
                        }
                        else
                        {

                            // do not allow to go below (backwards order) previous frame and stop movin forever
                            if (icolumncurrent <= iframepreviousframemoving)
                            {
                                // Worked example: with the previous keyframe at 10, entering
                                // column 5 places the keyframe at 11 and ends the drag.
                                icolumncurrent = iframepreviousframemoving + 1;
                                iframeunderkeyframemoving = icolumncurrent;
                                iposition = iframeunderkeyframemoving;

                                // forget everything and refuse moving the keyframe
                                bMovingKeyframe = false;
                                bgvrightmousedown = false;
                            }
                            else
                            {
                                iframeunderkeyframemoving = icolumncurrent;
                                iposition = iframeunderkeyframemoving;
                            }
                        }

                        int ikeyframe_index = Return_Last_Key_Frame_Index_in_FXS();
                        // Upper bound, applied to the column already clamped from below: with no
                        // next keyframe the ceiling is inumberofframes, otherwise it is one before
                        // the next keyframe.
                        if (iframenextframemoving == -1)
                        {
                            // do not allow to go beyon the configured duration in seconds
                            if (icolumncurrent >= inumberofframes)
                            {
                                // Reaching inumberofframes or beyond sets the position to
                                // inumberofframes itself and ends the drag.
                                icolumncurrent = inumberofframes;
                                iframeunderkeyframemoving = icolumncurrent;
                                iposition = iframeunderkeyframemoving;

                                // forget everything and refuse moving the keyframe
                                bMovingKeyframe = false;
                                bgvrightmousedown = false;
                            }
                            else
                            {
                                iframeunderkeyframemoving = icolumncurrent;
                                iposition = iframeunderkeyframemoving;
                            }
                        }
                        else
                        {
                            // do not allow to go beyond next frame
                            if (icolumncurrent >= iframenextframemoving)
                            {
                                // Worked example: with the next keyframe at 20, entering column 25
                                // places the keyframe at 19 and ends the drag. With neighbours at
                                // 10 and 20, entering column 15 moves it there and the drag
                                // continues.
                                icolumncurrent = iframenextframemoving - 1;
                                iframeunderkeyframemoving = icolumncurrent;
                                iposition = iframeunderkeyframemoving;

                                // forget everything and refuse moving the keyframe
                                bMovingKeyframe = false;
                                bgvrightmousedown = false;
                            }
                            else
                            {
                                iframeunderkeyframemoving = icolumncurrent;
                                iposition = iframeunderkeyframemoving;
                            }
                        }

                        // calculate offset horizontal
                        if (bforbidgvrighthorizontaloffsetcalculation == false)
                        {
                            // Each frame column is treated as 12 pixels wide. Worked example:
                            // HorizontalScrollingOffset 240 and Width 600 give a visible span from
                            // frame 240 / 12 = 20 to frame 20 + 600 / 12 = 70.
                            int ioriginframeleft = gvRight.HorizontalScrollingOffset / 12;
                            int ioriginframeright = ioriginframeleft + (gvRight.Width / 12);

                            // With that span, a position of 70 gives 71 > 70, so the target is
                            // frame 71 and the requested offset is 12 * 71 = 852 pixels.
                            if (iposition + 1 > ioriginframeright)
                            {
                                // move to the right
                                int iframetarget = iposition + 1;

                                // The target is capped at gvRight.Columns.Count, so the offset
                                // never asks for more than 12 pixels times the column count.
                                if (iframetarget > gvRight.Columns.Count)
                                    iframetarget = gvRight.Columns.Count;


                                igvrighthorizontaloffset = 12 * iframetarget;

                                // While this flag is true, later cell entries compute no new
                                // offset. The offset is left in igvrighthorizontaloffset, and
                                // timerMoveGVRightHorizontalOffset is enabled instead of scrolling
                                // from inside this handler.
                                bforbidgvrighthorizontaloffsetcalculation = true;
                                timerMoveGVRightHorizontalOffset.Enabled = true;
                            }
                            else if (iposition - 1 < ioriginframeleft)
                            {
                                // Worked example: at position 20 with the span above, 19 < 20, so
                                // the target is frame 19 and the offset 228. A target of 0 or
                                // below is pinned to 0.
                                int iframetarget = iposition - 1;

                                if (iframetarget <= 0)
                                    iframetarget = 0;

                                igvrighthorizontaloffset = 12 * iframetarget;


                                bforbidgvrighthorizontaloffsetcalculation = true;
                                timerMoveGVRightHorizontalOffset.Enabled = true;
                            }
                        }
                        // end of calculate offset horizontal
                    }

                    // Every position, moved or not, is appended, so the rebuilt list keeps the
                    // same length and order.
                    llist.AddLast(iposition);
                }

                // The contents of List_Key_Frame_Positions are replaced in place with Clear and
                // AddLast, so the node keeps the same list object.
                fxs.List_Key_Frame_Positions.Clear();
                for (int index2 = 0; index2 < llist.Count; index2++)
                {
                    int iposition = llist.ElementAt(index2);
                    fxs.List_Key_Frame_Positions.AddLast(iposition);
                }
            }

            r.Cells[iframeunderkeyframemoving].Value = Properties.Resources.keyframeon;
        }

        /// <summary>
        /// Copies the style of the node under the popup menu into a copy field for its type. For an
        /// image that is the path; for text, the content, font, colour, style flags and alignment;
        /// for a shape, the border colour and size and the background settings. Each type has its
        /// own field, so copying a text leaves an earlier rectangle copy in place.
        /// </summary>
        private void fXSToolStripMenuItem_Click(object sender, EventArgs e) {
            DataGridViewRow r = gvRight.Rows[this.iyFrameUnderPopupMenu + 1];

            FXSNode fxs = List_FXS_Nodes.ElementAt(this.iyFrameUnderPopupMenu);

            // The copy is allowed only when the right-clicked cell is a keyframe of that node. The
            // values themselves are read at i_frame_to_draw, not at ixFrameUnderPopupMenu.
            bool bframeunderkeyframemenuok = Is_FXS_Key_Frame(fxs, this.ixFrameUnderPopupMenu);
            if (bframeunderkeyframemenuok == false) return;


            // A type outside the five cases, or no entry of the node's type for this frame, leaves
            // every copy field as it was.
            switch (fxs.m_type) {
                case EFFECTTYPES.EFFECT_IMAGE:
                    EFFECTTYPEIMAGE effectimage = Return_FXS_Image_By_Frame(fxs, i_frame_to_draw);
                    if (effectimage != null) {
                        // A new object is made on each copy, so the stored copy is never the same
                        // object as the node's entry. Fields not copied here keep whatever the
                        // constructor gives them.
                        this.fxsimagecopy = new EFFECTTYPEIMAGE();
                        this.fxsimagecopy.sPathToImage = effectimage.sPathToImage;
                    }
                    break;
                case EFFECTTYPES.EFFECT_TEXT:
                    EFFECTTYPETEXT effecttext = Return_FXS_Text_By_Frame(fxs, i_frame_to_draw);
                    if (effecttext != null) {
                        this.fxstextcopy = new EFFECTTYPETEXT();
                        this.fxstextcopy.sText = effecttext.sText;
                        this.fxstextcopy.sFontFamily = effecttext.sFontFamily;
                        this.fxstextcopy.m_rgbFace = effecttext.m_rgbFace;
                        this.fxstextcopy.m_bBold = effecttext.m_bBold;
                        this.fxstextcopy.m_bItalic = effecttext.m_bItalic;
                        this.fxstextcopy.m_bUnderline = effecttext.m_bUnderline;
                        this.fxstextcopy.m_bStrikeout = effecttext.m_bStrikeout;
                        this.fxstextcopy.m_alignment = effecttext.m_alignment;
                    }
                    break;
                case EFFECTTYPES.EFFECT_RECTANGLE:
                    EFFECTTYPERECTANGLE effectrectangle = Return_FXS_Rectangle_By_Frame(fxs, i_frame_to_draw);
                    if (effectrectangle != null) {
                        this.fxsrectanglecopy = new EFFECTTYPERECTANGLE();
                        this.fxsrectanglecopy.m_rgbBorder = effectrectangle.m_rgbBorder;
                        this.fxsrectanglecopy.m_bShowBackground = effectrectangle.m_bShowBackground;
                        this.fxsrectanglecopy.m_rgbBackground = effectrectangle.m_rgbBackground;
                        this.fxsrectanglecopy.m_iBorderSize = effectrectangle.m_iBorderSize;
                    }
                    break;
                case EFFECTTYPES.EFFECT_ELLIPSE:
                    EFFECTTYPEELLIPSE effectellipse = Return_FXS_Ellipse_By_Frame(fxs, i_frame_to_draw);
                    if (effectellipse != null) {
                        this.fxsellipsecopy = new EFFECTTYPEELLIPSE();
                        this.fxsellipsecopy.m_rgbBorder = effectellipse.m_rgbBorder;
                        this.fxsellipsecopy.m_bShowBackground = effectellipse.m_bShowBackground;
                        this.fxsellipsecopy.m_rgbBackground = effectellipse.m_rgbBackground;
                        this.fxsellipsecopy.m_iBorderSize = effectellipse.m_iBorderSize;
                    }
                    break;
                case EFFECTTYPES.EFFECT_TRIANGLE:
                    EFFECTTYPETRIANGLE effecttriangle = Return_FXS_Triangle_By_Frame(fxs, i_frame_to_draw);
                    if (effecttriangle != null) {
                        this.fxstrianglecopy = new EFFECTTYPETRIANGLE();
                        this.fxstrianglecopy.m_rgbBorder = effecttriangle.m_rgbBorder;
                        this.fxstrianglecopy.m_bShowBackground = effecttriangle.m_bShowBackground;
                        this.fxstrianglecopy.m_rgbBackground = effecttriangle.m_rgbBackground;
                        this.fxstrianglecopy.m_iBorderSize = effecttriangle.m_iBorderSize;
                    }
                    break;
            }
        }

        /// <summary>
        /// Copies only the transparency value at i_frame_to_draw, after the same keyframe check as
        /// the style copy. With no entry for that frame, the earlier copy is kept.
        /// </summary>
        private void transparencyToolStripMenuItem_Click(object sender, EventArgs e) {
            DataGridViewRow r = gvRight.Rows[this.iyFrameUnderPopupMenu + 1];

            FXSNode fxs = List_FXS_Nodes.ElementAt(this.iyFrameUnderPopupMenu);

            bool bframeunderkeyframemenuok = Is_FXS_Key_Frame(fxs, this.ixFrameUnderPopupMenu);
            if (bframeunderkeyframemenuok == false) return;
            EFFECTPARAMTRANSPARENCY transparency = Return_FXS_Transparency_By_Frame(fxs, i_frame_to_draw);
            if (transparency == null) return;

            this.fxstransparencycopy = new EFFECTPARAMTRANSPARENCY();
            this.fxstransparencycopy.m_transparency = transparency.m_transparency;

        }

        /// <summary>
        /// Copies position, size, rotation and the aspect-ratio flag into a new fxsspacialcopy,
        /// under the same keyframe and null checks as the transparency copy.
        /// </summary>
        private void spacialToolStripMenuItem_Click(object sender, EventArgs e) {
            DataGridViewRow r = gvRight.Rows[this.iyFrameUnderPopupMenu + 1];

            FXSNode fxs = List_FXS_Nodes.ElementAt(this.iyFrameUnderPopupMenu);


            bool bframeunderkeyframemenuok = Is_FXS_Key_Frame(fxs, this.ixFrameUnderPopupMenu);
            if (bframeunderkeyframemenuok == false) return;
            EFFECTPARAMPOSITION spacial = Return_FXS_Spacial_By_Frame(fxs, i_frame_to_draw);
            if (spacial == null) return;

            this.fxsspacialcopy = new EFFECTPARAMPOSITION();
            this.fxsspacialcopy.m_X = spacial.m_X;
            this.fxsspacialcopy.m_Y = spacial.m_Y;
            this.fxsspacialcopy.m_W = spacial.m_W;
            this.fxsspacialcopy.m_H = spacial.m_H;
            this.fxsspacialcopy.m_Rotation_Angle_In_Degrees = spacial.m_Rotation_Angle_In_Degrees;
            this.fxsspacialcopy.bKeepAspectRatio = spacial.bKeepAspectRatio;

        }

        /// <summary>
        /// Pastes the copied transparency into the node's entry at i_frame_to_draw, only when the
        /// right-clicked cell is a keyframe of that node. The stored object is changed in place,
        /// and the value comes from the latest transparency copy.
        /// </summary>
        private void transparencyToolStripMenuItem1_Click(object sender, EventArgs e) {
            DataGridViewRow r = gvRight.Rows[this.iyFrameUnderPopupMenu + 1];

            FXSNode fxs = List_FXS_Nodes.ElementAt(this.iyFrameUnderPopupMenu);

            bool bframeunderkeyframemenuok = Is_FXS_Key_Frame(fxs, this.ixFrameUnderPopupMenu);
            if (bframeunderkeyframemenuok == false) return;
            EFFECTPARAMTRANSPARENCY transparency = Return_FXS_Transparency_By_Frame(fxs, i_frame_to_draw);
            if (transparency == null) return;

            transparency.m_transparency = this.fxstransparencycopy.m_transparency;

            // The timer is enabled after the stored value changes. The transparency trackbar and
            // text box are not updated by this handler.
            timerUpdateViewportAfterSizeChange.Enabled = true;

        }



    }

}
