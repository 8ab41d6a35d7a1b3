/*
 * Looks up an effect node's position for a given frame and handles the property-panel controls
 * that edit the node selected in the grid. The position lookup returns the stored keyframe entry
 * when the frame matches one exactly. Otherwise it blends the nearest keyframes before and after
 * the frame. Each edit handler reads the node at i_gv_selected_row from List_FXS_Nodes, fetches or
 * changes its entry for i_frame_to_draw, and then starts timerUpdateViewportAfterSizeChange
 * instead of redrawing directly. Paired controls, such as a trackbar and its text box, use bForced
 * flags that make the receiving handler skip one run, so a write does not bounce back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Timers;

using System.Xml.Serialization;

namespace WELTEZA
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Returns the position entry for iframenumber from List_Key_Frame_Positions and
        /// List_Spacial, which are read by the same index and so must stay parallel. There are
        /// three outcomes. An exact keyframe match returns the stored entry itself. A frame with no
        /// match, where Return_First_Key_Frame_Index_in_FXS gives a value above the frame, returns
        /// null. Any other frame returns an entry derived from the keyframes around it. A caller
        /// that writes to the result changes stored data on an exact match or past the last
        /// keyframe, but on an in-between frame it changes a new object that no list holds.
        /// </summary>
        EFFECTPARAMPOSITION Return_FXS_Spacial_By_Frame(FXSNode fxsnodeaux, int iframenumber)
        {
            EFFECTPARAMPOSITION epreturn = null;

            EFFECTPARAMPOSITION lowepposition = null;
            EFFECTPARAMPOSITION highepposition = null;
            EFFECTPARAMPOSITION epcalc = null;
            bool bkeyframefound = false;
            int iwaux1;


            int ikeyframefound = -1;
            int iroweffectkeyframefound = -1;

            // Exact-match scan; if positions repeat, the first index wins. On a miss
            // ikeyframefound still holds the last position read, so only bkeyframefound and
            // iroweffectkeyframefound carry meaning after the loop.
            for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count(); i++)
            {
                ikeyframefound = fxsnodeaux.List_Key_Frame_Positions.ElementAt(i);
                if (ikeyframefound == iframenumber)
                {
                    bkeyframefound = true;
                    iroweffectkeyframefound = i;
                    break;
                }
            }

            int FirstKeyframe = Return_First_Key_Frame_Index_in_FXS(fxsnodeaux);
            // A frame before the first keyframe gets null, and the alignment buttons below then
            // return without doing anything.
            if (iroweffectkeyframefound == -1 && FirstKeyframe > iframenumber)
            {
                return null;
            }
            else if (bkeyframefound)
            {
                // The keyframe's index selects the spatial entry, which relies on List_Spacial
                // holding one entry per keyframe in the same order.
                epreturn = fxsnodeaux.List_Spacial.ElementAt(iroweffectkeyframefound);
                return epreturn;
            }
            else
            {

                int ikeyframelow = -1;
                int ikeyframehigh = -1;
                int idif = -1;
                int idifinicial = 100000;
                int irowefectlow = -1;



                // Nearest keyframe strictly before the frame. idifinicial starts at 100000, so a
                // keyframe 100000 or more frames back is never picked.
                for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count(); i++)
                {
                    int ikeyframefound2 = fxsnodeaux.List_Key_Frame_Positions.ElementAt(i);
                    idif = iframenumber - ikeyframefound2;
                    if (idif > 0)
                    {
                        if (idif < idifinicial)
                        {
                            idifinicial = idif;
                            irowefectlow = i;
                            ikeyframelow = ikeyframefound2;

                        }
                    }

                }
                // The exact match has already returned, so only keyframes strictly earlier count
                // here. Between equal distances the strict < keeps the earlier index. If every
                // keyframe lies after the frame, irowefectlow stays -1 and lowepposition stays
                // null.
                if (irowefectlow >= 0)
                {
                    lowepposition = fxsnodeaux.List_Spacial.ElementAt(irowefectlow);
                }


                // The same 100000 cap is reset for the second search, which finds the nearest
                // keyframe strictly after the frame by negating the negative distance.
                idif = -1;
                idifinicial = 100000;

                int irowefectupp = -1;



                for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count(); i++)
                {
                    int ikeyframefound2 = fxsnodeaux.List_Key_Frame_Positions.ElementAt(i);
                    idif = iframenumber - ikeyframefound2;
                    if (idif < 0)
                    {
                        if ((idif * -1) < idifinicial)
                        {
                            idifinicial = idif * -1;
                            irowefectupp = i;
                            ikeyframehigh = ikeyframefound2;

                        }
                    }

                }
                if (irowefectupp >= 0)
                {
                    highepposition = fxsnodeaux.List_Spacial.ElementAt(irowefectupp);
                }

                // Past the last keyframe the position holds at the last one: the stored low entry
                // itself is returned, not a copy.
                if (highepposition == null)
                {
                    return lowepposition;
                }








                if (epcalc == null)
                {

                    // Progress is expressed as a whole-number percentage of the way from low to
                    // high. idifframes is above zero because low lies before the frame and high
                    // after it. Example: keyframes at 10 and 40 with frame 17 give 700 / 30 =
                    // 23.33.
                    int idifframes = ikeyframehigh - ikeyframelow;
                    int idiffromlow = iframenumber - ikeyframelow;
                    float fgetavaluefromstart2end = (float)(idiffromlow * 100) / idifframes;



                    // The truncation to int happens here, before any scaling, so the 23.33 above
                    // becomes 23 and every field below uses the same whole percent.
                    int imyvaltoapply = (int)fgetavaluefromstart2end;



                    // Each field follows one pattern. The gap between the two keyframe values is
                    // taken as a magnitude, scaled by the percent, truncated, and then added to
                    // the low value when it rises or subtracted when it falls. Example: X is 20 at
                    // frame 10 and 60 at frame 30. Frame 15 is 25 percent, and 25 percent of 40 is
                    // 10, so X = 30. With the values swapped, X = 60 - 10 = 50.
                    epcalc = new EFFECTPARAMPOSITION();

                    if (lowepposition.m_X <= highepposition.m_X)
                    {
                        iwaux1 = (int)(highepposition.m_X - lowepposition.m_X);
                        if (iwaux1 < 0) iwaux1 = iwaux1 * -1;
                        // Equal values pass the low value straight through with no scaling.
                        if (iwaux1 == 0)
                        {
                            epcalc.m_X = lowepposition.m_X;
                        }
                        else
                        {
                            // Scaling truncates toward zero. For example, a gap of 3 at 50 percent
                            // gives (int)1.5 = 1, so the result stays on the low side.
                            epcalc.m_X = (int)((float)imyvaltoapply * iwaux1 / 100.0f);
                            epcalc.m_X = lowepposition.m_X + epcalc.m_X;
                        }

                    }
                    else
                    {
                        iwaux1 = (int)(lowepposition.m_X - highepposition.m_X);
                        if (iwaux1 < 0) iwaux1 = iwaux1 * -1;

                        epcalc.m_X = (int)((float)imyvaltoapply * iwaux1 / 100.0f);
                        // In the falling case the truncated step is subtracted, so truncation
                        // again leaves the result nearer the low value.
                        epcalc.m_X = lowepposition.m_X - epcalc.m_X;
                    }

                    // Y, W and H repeat the X steps, each with its own gap, so within one pair of
                    // keyframes each field can rise or fall independently.
                    if (lowepposition.m_Y <= highepposition.m_Y)
                    {
                        iwaux1 = (int)(highepposition.m_Y - lowepposition.m_Y);
                        if (iwaux1 < 0) iwaux1 = iwaux1 * -1;
                        if (iwaux1 == 0)
                        {
                            epcalc.m_Y = lowepposition.m_Y;
                        }
                        else
                        {
                            epcalc.m_Y = (int)((float)imyvaltoapply * iwaux1 / 100.0f);
                            epcalc.m_Y = lowepposition.m_Y + epcalc.m_Y;
                        }

                    }
                    else
                    {
                        iwaux1 = (int)(lowepposition.m_Y - highepposition.m_Y);
                        if (iwaux1 < 0) iwaux1 = iwaux1 * -1;

                        epcalc.m_Y = (int)((float)imyvaltoapply * iwaux1 / 100.0f);
                        epcalc.m_Y = lowepposition.m_Y - epcalc.m_Y;
                    }

                    if (lowepposition.m_W <= highepposition.m_W)
                    {
                        iwaux1 = (int)(highepposition.m_W - lowepposition.m_W);
                        if (iwaux1 < 0) iwaux1 = iwaux1 * -1;
                        if (iwaux1 == 0)
                        {
                            epcalc.m_W = lowepposition.m_W;
                        }
                        else
                        {
                            epcalc.m_W = (int)((float)imyvaltoapply * iwaux1 / 100.0f);
                            epcalc.m_W = lowepposition.m_W + epcalc.m_W;
                        }

                    }
                    else
                    {
                        iwaux1 = (int)(lowepposition.m_W - highepposition.m_W);
                        if (iwaux1 < 0) iwaux1 = iwaux1 * -1;

                        epcalc.m_W = (int)((float)imyvaltoapply * iwaux1 / 100.0f);
                        epcalc.m_W = lowepposition.m_W - epcalc.m_W;
                    }

                    if (lowepposition.m_H <= highepposition.m_H)
                    {
                        iwaux1 = (int)(highepposition.m_H - lowepposition.m_H);
                        if (iwaux1 < 0) iwaux1 = iwaux1 * -1;
                        if (iwaux1 == 0)
                        {
                            epcalc.m_H = lowepposition.m_H;
                        }
                        else
                        {
                            epcalc.m_H = (int)((float)imyvaltoapply * iwaux1 / 100.0f);
                            epcalc.m_H = lowepposition.m_H + epcalc.m_H;
                        }

                    }
                    else
                    {
                        iwaux1 = (int)(lowepposition.m_H - highepposition.m_H);
                        if (iwaux1 < 0) iwaux1 = iwaux1 * -1;

                        epcalc.m_H = (int)((float)imyvaltoapply * iwaux1 / 100.0f);
                        epcalc.m_H = lowepposition.m_H - epcalc.m_H;
                    }

                    // Rotation is blended as a plain number with no wrap at 360. Example: from 350
                    // to 10 degrees at 50 percent, the gap is 340 and the step is 170, so the
                    // angle is 180 rather than 0.
                    if (lowepposition.m_Rotation_Angle_In_Degrees <= highepposition.m_Rotation_Angle_In_Degrees)
                    {
                        iwaux1 = (int)(highepposition.m_Rotation_Angle_In_Degrees - lowepposition.m_Rotation_Angle_In_Degrees);
                        if (iwaux1 < 0) iwaux1 = iwaux1 * -1;
                        if (iwaux1 == 0)
                        {
                            epcalc.m_Rotation_Angle_In_Degrees = lowepposition.m_Rotation_Angle_In_Degrees;
                        }
                        else
                        {
                            epcalc.m_Rotation_Angle_In_Degrees = (int)((float)imyvaltoapply * iwaux1 / 100.0f);
                            epcalc.m_Rotation_Angle_In_Degrees = lowepposition.m_Rotation_Angle_In_Degrees + epcalc.m_Rotation_Angle_In_Degrees;
                        }

                    }
                    else
                    {
                        iwaux1 = (int)(lowepposition.m_Rotation_Angle_In_Degrees - highepposition.m_Rotation_Angle_In_Degrees);
                        if (iwaux1 < 0) iwaux1 = iwaux1 * -1;

                        epcalc.m_Rotation_Angle_In_Degrees = (int)((float)imyvaltoapply * iwaux1 / 100.0f);
                        epcalc.m_Rotation_Angle_In_Degrees = lowepposition.m_Rotation_Angle_In_Degrees - epcalc.m_Rotation_Angle_In_Degrees;
                    }

                }


                // The blended entry is built fresh on every call, so repeated calls for the same
                // frame return different objects.
                return epcalc;


            }
        }














        private void pbCanvas_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Cancelling Selecting keeps the current tab shown whenever the user picks a page whose
        /// Enabled is false.
        /// </summary>
        private void tabControlFXSControls_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (!e.TabPage.Enabled) e.Cancel = true;
        }

        /// <summary>
        /// One-shot: the timer switches itself off first, so each Enabled = true yields a single
        /// repaint of both picture boxes.
        /// </summary>
        private void timerForcePbImagePaint_Tick(object sender, EventArgs e)
        {
            timerForcePbImagePaint.Enabled = false;

            pbCanvas.Invalidate();
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Text box half of the transparency pair. When trackBarTransparencyValue_ValueChanged
        /// writes this text, it sets bForcedtextBoxTransparencyValue_TextChanged beforehand. This
        /// handler clears that flag and returns, so the value is not processed twice.
        /// </summary>
        private void textBoxTransparencyValue_TextChanged(object sender, EventArgs e)
        {
            if (bForcedtextBoxTransparencyValue_TextChanged)
            {
                bForcedtextBoxTransparencyValue_TextChanged = false;
                return;
            }

            // For non-numeric text, the trackbar moves to 0 with its own flag set, so the trackbar
            // handler does not overwrite what is being typed. The stored transparency is left as
            // it was.
            if (IsStringNumeric(textBoxTransparencyValue.Text) == false)
            {
                bForcedTrackbarTransparencyValue = true;
                trackBarTransparencyValue.Value = 0;
                return;
            }

            // IsStringNumeric has checked that the text parses as an int. The result is clamped
            // to the 0..100 range before it reaches the trackbar.
            int itransaux = int.Parse(textBoxTransparencyValue.Text);
            if (itransaux < 0) itransaux = 0;
            if (itransaux > 100) itransaux = 100;
            // Raising the flag before the write makes trackBarTransparencyValue_ValueChanged
            // return at once instead of echoing the value back here. For example, typing 150 puts
            // 100 on the trackbar while the box still shows 150.
            bForcedTrackbarTransparencyValue = true;
            trackBarTransparencyValue.Value = itransaux;
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            // The clamped value is read back from the trackbar and stored on the transparency
            // entry for the frame being drawn. If no entry comes back, the store is skipped but
            // the refresh is still scheduled.
            EFFECTPARAMTRANSPARENCY eptransparencyaux = Return_FXS_Transparency_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eptransparencyaux != null)
            {
                eptransparencyaux.m_transparency = trackBarTransparencyValue.Value;
            }

            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        /// <summary>
        /// Trackbar half of the pair, built like the text box handler. It skips the run caused by a
        /// forced write. Otherwise it writes the text box with that box's guard flag raised and
        /// then stores the value on the current frame's entry.
        /// </summary>
        private void trackBarTransparencyValue_ValueChanged(object sender, EventArgs e)
        {
            if (bForcedTrackbarTransparencyValue)
            {
                bForcedTrackbarTransparencyValue = false;
                return;
            }
            bForcedtextBoxTransparencyValue_TextChanged = true;
            textBoxTransparencyValue.Text = trackBarTransparencyValue.Value.ToString();

            // Enumerable.ElementAt throws ArgumentOutOfRangeException when i_gv_selected_row is
            // past the end of List_FXS_Nodes, so these handlers need a valid selected row.
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTPARAMTRANSPARENCY eptransparencyaux = Return_FXS_Transparency_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eptransparencyaux != null)
            {
                eptransparencyaux.m_transparency = trackBarTransparencyValue.Value;
            }

            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        private void gvRight_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

        }

        /// <summary>
        /// The frame lookup acts only as a gate. When the node has a rectangle entry for this
        /// frame, the fill flag is written to every entry in List_Rectangle, so fill is the same on
        /// all of them rather than varying by frame.
        /// </summary>
        private void checkBoxRectangleFill_CheckedChanged(object sender, EventArgs e)
        {

            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTTYPERECTANGLE eptransparencyaux = Return_FXS_Rectangle_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Rectangle.Count; i++)
                {
                    EFFECTTYPERECTANGLE eprect = fxsnodeaux.List_Rectangle.ElementAt(i);
                    eprect.m_bShowBackground = checkBoxRectangleFill.Checked;
                }

            }

            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        /// <summary>
        /// Unlike fill, border width is written only to the entry returned for the current frame. A
        /// trackbar move made with bForcedtrackBarRectangleBorderWidth_ValueChanged set is skipped
        /// once and does not change the stored width.
        /// </summary>
        private void trackBarRectangleBorderWidth_ValueChanged(object sender, EventArgs e)
        {

            if (bForcedtrackBarRectangleBorderWidth_ValueChanged)
            {
                bForcedtrackBarRectangleBorderWidth_ValueChanged = false;
                return;
            }

            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTTYPERECTANGLE eptransparencyaux = Return_FXS_Rectangle_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eptransparencyaux != null)
            {
                eptransparencyaux.m_iBorderSize = trackBarRectangleBorderWidth.Value;
            }

            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        /// <summary>
        /// Ellipse version of the rectangle fill: gated on an entry for the current frame, then
        /// applied to every entry in List_Ellipse.
        /// </summary>
        private void checkBoxEllipseFill_CheckedChanged(object sender, EventArgs e)
        {

            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTTYPEELLIPSE eptransparencyaux = Return_FXS_Ellipse_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Ellipse.Count; i++)
                {
                    EFFECTTYPEELLIPSE eprect = fxsnodeaux.List_Ellipse.ElementAt(i);
                    eprect.m_bShowBackground = checkBoxEllipseFill.Checked;
                }

            }

            timerUpdateViewportAfterSizeChange.Enabled = true;


        }

        /// <summary>
        /// Ellipse border width is written to the current frame's entry only, with the same
        /// one-shot guard flag as the rectangle version.
        /// </summary>
        private void trackBarEllipseBorderWidth_ValueChanged(object sender, EventArgs e)
        {
            if (bForcedtrackBarEllipseBorderWidth_ValueChanged)
            {
                bForcedtrackBarEllipseBorderWidth_ValueChanged = false;
                return;
            }

            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTTYPEELLIPSE eptransparencyaux = Return_FXS_Ellipse_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eptransparencyaux != null)
            {
                eptransparencyaux.m_iBorderSize = trackBarEllipseBorderWidth.Value;
            }

            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        /// <summary>
        /// Triangle version of the fill handler, applied across List_Triangles.
        /// </summary>
        private void checkBoxTriangleFill_CheckedChanged(object sender, EventArgs e)
        {

            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTTYPETRIANGLE eptransparencyaux = Return_FXS_Triangle_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Triangles.Count; i++)
                {
                    EFFECTTYPETRIANGLE eprect = fxsnodeaux.List_Triangles.ElementAt(i);
                    eprect.m_bShowBackground = checkBoxTriangleFill.Checked;
                }

            }

            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        /// <summary>
        /// Triangle border width for the current frame's entry, guarded by its own forced flag.
        /// </summary>
        private void trackBarTriangleBorderWidth_ValueChanged(object sender, EventArgs e)
        {
            if (bForcedtrackBarTriangleBorderWidth_ValueChanged)
            {
                bForcedtrackBarTriangleBorderWidth_ValueChanged = false;
                return;
            }

            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTTYPETRIANGLE eptransparencyaux = Return_FXS_Triangle_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eptransparencyaux != null)
            {
                eptransparencyaux.m_iBorderSize = trackBarTriangleBorderWidth.Value;
            }

            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        /// <summary>
        /// The alignment buttons set the position to 0, 50 or 100 and put the same number on the
        /// matching trackbar and text box. Both guard flags are raised before those control writes,
        /// so neither handler runs its own update on top. Before the first keyframe the lookup
        /// returns null and the button does nothing.
        /// </summary>
        private void btnSpacialAlignmentHorizontalLeft_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTPARAMPOSITION eppositionaux = Return_FXS_Spacial_By_Frame(fxsnodeaux, i_frame_to_draw);
            if (eppositionaux == null) return;
            eppositionaux.m_X = 0;
            timerUpdateViewportAfterSizeChange.Enabled = true;
            bForcedTrackbarSpacialPositionLeft = true;
            trackBarSpacialPositionLeft.Value = 0;
            bForcedtextBoxSpacialPositionLeft_TextChanged = true;
            textBoxSpacialPositionLeft.Text = "0";

        }

        /// <summary>
        /// Center writes 50 to X and to both horizontal controls, guarded the same way as Left.
        /// </summary>
        private void btnSpacialAlignmentHorizontalCenter_Click(object sender, EventArgs e)
        {

            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTPARAMPOSITION eppositionaux = Return_FXS_Spacial_By_Frame(fxsnodeaux, i_frame_to_draw);
            if (eppositionaux == null) return;
            eppositionaux.m_X = 50;
            bForcedTrackbarSpacialPositionLeft = true;
            trackBarSpacialPositionLeft.Value = 50;
            bForcedtextBoxSpacialPositionLeft_TextChanged = true;
            textBoxSpacialPositionLeft.Text = "50";
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        /// <summary>
        /// Right writes 100 to X and to both horizontal controls.
        /// </summary>
        private void btnSpacialAlignmentHorizontalRight_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTPARAMPOSITION eppositionaux = Return_FXS_Spacial_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eppositionaux == null) return;

            eppositionaux.m_X = 100;
            bForcedTrackbarSpacialPositionLeft = true;
            trackBarSpacialPositionLeft.Value = 100;
            bForcedtextBoxSpacialPositionLeft_TextChanged = true;
            textBoxSpacialPositionLeft.Text = "100";
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        /// <summary>
        /// Vertical buttons follow the same steps on m_Y and the Top trackbar and text box; Top
        /// writes 0.
        /// </summary>
        private void btnSpacialAlignmentVerticalTop_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTPARAMPOSITION eppositionaux = Return_FXS_Spacial_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eppositionaux == null) return;

            eppositionaux.m_Y = 0;
            timerUpdateViewportAfterSizeChange.Enabled = true;
            bForcedTrackbarSpacialPositionTop = true;
            trackBarSpacialPositionTop.Value = 0;
            bForcedtextBoxSpacialPositionTop_TextChanged = true;
            textBoxSpacialPositionTop.Text = "0";
        }

        /// <summary>
        /// Vertical center writes 50 to Y and to both vertical controls.
        /// </summary>
        private void btnSpacialAlignmentVerticalCenter_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTPARAMPOSITION eppositionaux = Return_FXS_Spacial_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eppositionaux == null) return;

            eppositionaux.m_Y = 50;
            timerUpdateViewportAfterSizeChange.Enabled = true;
            bForcedTrackbarSpacialPositionTop = true;
            trackBarSpacialPositionTop.Value = 50;
            bForcedtextBoxSpacialPositionTop_TextChanged = true;
            textBoxSpacialPositionTop.Text = "50";
        }

        /// <summary>
        /// Bottom writes 100 to Y and to both vertical controls.
        /// </summary>
        private void btnSpacialAlignmentVerticalBottom_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTPARAMPOSITION eppositionaux = Return_FXS_Spacial_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eppositionaux == null) return;

            eppositionaux.m_Y = 100;
            timerUpdateViewportAfterSizeChange.Enabled = true;
            bForcedTrackbarSpacialPositionTop = true;
            trackBarSpacialPositionTop.Value = 100;
            bForcedtextBoxSpacialPositionTop_TextChanged = true;
            textBoxSpacialPositionTop.Text = "100";
        }

        /// <summary>
        /// The seven vertex buttons each write one fixed number into m_index_of_vertex_position on
        /// every triangle entry of the node, gated on a triangle entry existing for the current
        /// frame. The mapping is: button6 1, button5 2, button10 3, button8 4, button4 5, button3
        /// 6, button2 7.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTTYPETRIANGLE eptransparencyaux = Return_FXS_Triangle_By_Frame(fxsnodeaux, i_frame_to_draw);
            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Triangles.Count; i++)
                {
                    EFFECTTYPETRIANGLE eprect = fxsnodeaux.List_Triangles.ElementAt(i);
                    eprect.m_index_of_vertex_position = 1;
                }

            }
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        private void button5_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTTYPETRIANGLE eptransparencyaux = Return_FXS_Triangle_By_Frame(fxsnodeaux, i_frame_to_draw);
            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Triangles.Count; i++)
                {
                    EFFECTTYPETRIANGLE eprect = fxsnodeaux.List_Triangles.ElementAt(i);
                    eprect.m_index_of_vertex_position = 2;
                }

            }
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        private void button10_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTTYPETRIANGLE eptransparencyaux = Return_FXS_Triangle_By_Frame(fxsnodeaux, i_frame_to_draw);
            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Triangles.Count; i++)
                {
                    EFFECTTYPETRIANGLE eprect = fxsnodeaux.List_Triangles.ElementAt(i);
                    eprect.m_index_of_vertex_position = 3;
                }

            }
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        private void button8_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTTYPETRIANGLE eptransparencyaux = Return_FXS_Triangle_By_Frame(fxsnodeaux, i_frame_to_draw);
            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Triangles.Count; i++)
                {
                    EFFECTTYPETRIANGLE eprect = fxsnodeaux.List_Triangles.ElementAt(i);
                    eprect.m_index_of_vertex_position = 4;
                }

            }
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        private void button4_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTTYPETRIANGLE eptransparencyaux = Return_FXS_Triangle_By_Frame(fxsnodeaux, i_frame_to_draw);
            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Triangles.Count; i++)
                {
                    EFFECTTYPETRIANGLE eprect = fxsnodeaux.List_Triangles.ElementAt(i);
                    eprect.m_index_of_vertex_position = 5;
                }

            }
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        private void button3_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTTYPETRIANGLE eptransparencyaux = Return_FXS_Triangle_By_Frame(fxsnodeaux, i_frame_to_draw);
            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Triangles.Count; i++)
                {
                    EFFECTTYPETRIANGLE eprect = fxsnodeaux.List_Triangles.ElementAt(i);
                    eprect.m_index_of_vertex_position = 6;
                }

            }
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTTYPETRIANGLE eptransparencyaux = Return_FXS_Triangle_By_Frame(fxsnodeaux, i_frame_to_draw);
            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Triangles.Count; i++)
                {
                    EFFECTTYPETRIANGLE eprect = fxsnodeaux.List_Triangles.ElementAt(i);
                    eprect.m_index_of_vertex_position = 7;
                }

            }
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        /// <summary>
        /// One-shot: the timer stops itself, sets i_gv_selected_row to 0 to match the row
        /// Select_GV_First_Row picks, and schedules a viewport refresh.
        /// </summary>
        private void timerSelectGVRowAfterFXSAddition_Tick(object sender, EventArgs e)
        {
            timerSelectGVRowAfterFXSAddition.Enabled = false;
            i_gv_selected_row = 0;
            Select_GV_First_Row();
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        /// <summary>
        /// Copies the text into every text entry of the node, so every entry of the node holds the
        /// same text. There is no bForced guard here, so any code that assigns textBoxTextText.Text
        /// also rewrites all entries.
        /// </summary>
        private void textBoxTextText_TextChanged(object sender, EventArgs e)
        {

            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTTYPETEXT eptransparencyaux = Return_FXS_Text_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Text.Count; i++)
                {
                    EFFECTTYPETEXT eptext = fxsnodeaux.List_Text.ElementAt(i);
                    eptext.sText = textBoxTextText.Text;
                }

            }

            timerUpdateViewportAfterSizeChange.Enabled = true;

        }

        /// <summary>
        /// The e_TextAlignment value is stored as an int on every text entry, and the edit box is
        /// switched to the same alignment so its look follows the stored setting.
        /// </summary>
        private void btnTextAlignmentLeft_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTTYPETEXT eptransparencyaux = Return_FXS_Text_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Text.Count; i++)
                {
                    EFFECTTYPETEXT eptext = fxsnodeaux.List_Text.ElementAt(i);
                    eptext.m_alignment = (int)e_TextAlignment.left;
                }

            }

            timerUpdateViewportAfterSizeChange.Enabled = true;

            textBoxTextText.TextAlign = HorizontalAlignment.Left;

        }

        private void btnTextAlignmentCenter_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTTYPETEXT eptransparencyaux = Return_FXS_Text_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Text.Count; i++)
                {
                    EFFECTTYPETEXT eptext = fxsnodeaux.List_Text.ElementAt(i);
                    eptext.m_alignment = (int)e_TextAlignment.center;
                }

            }

            timerUpdateViewportAfterSizeChange.Enabled = true;

            textBoxTextText.TextAlign = HorizontalAlignment.Center;
        }

        private void btnTextAlignmentRight_Click(object sender, EventArgs e)
        {
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            EFFECTTYPETEXT eptransparencyaux = Return_FXS_Text_By_Frame(fxsnodeaux, i_frame_to_draw);

            if (eptransparencyaux != null)
            {
                for (int i = 0; i < fxsnodeaux.List_Text.Count; i++)
                {
                    EFFECTTYPETEXT eptext = fxsnodeaux.List_Text.ElementAt(i);
                    eptext.m_alignment = (int)e_TextAlignment.right;
                }

            }

            timerUpdateViewportAfterSizeChange.Enabled = true;
            textBoxTextText.TextAlign = HorizontalAlignment.Right;
        }

        private void comboBoxTextFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void checkBoxTextStroke_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The dialog gets the picture box itself and can place the chosen image there. The image
        /// shown before is captured first, so it can be released after a confirmed choice.
        /// </summary>
        private void btnImageLibrary_Click(object sender, EventArgs e)
        {

            FormImageLibrary frm = new FormImageLibrary();
            frm.picBox = pbImageImage;
            System.Drawing.Image imageshown = pbImageImage.Image;

            frm.ShowDialog();
            // bok and spicture stay readable after the window is released.
            frm.Dispose();

            // On cancel, the earlier image is not released and no stored path changes.
            if (!frm.bok) return;
            // The library put the chosen image in the picture box, so the one shown before is
            // released.
            if (imageshown != null) imageshown.Dispose();


            // The chosen path goes to every image entry of the node, without the current-frame
            // gate the other handlers use.
            FXSNode fxsnodeaux = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            for (int i = 0; i < fxsnodeaux.List_Image.Count; i++)
            {

                EFFECTTYPEIMAGE eptext = fxsnodeaux.List_Image.ElementAt(i);
                eptext.sPathToImage = frm.spicture;


            }
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        /// <summary>
        /// The form is passed as the owning control, so the cursor position is converted to the
        /// form's client coordinates and the popup opens at the mouse pointer.
        /// </summary>
        private void btnAddLayer_Click(object sender, EventArgs e)
        {

            popupAddNewSymbol.Show((Control)this, this.PointToClient(Cursor.Position));

        }

        private void imageToolStripMenuItem_Click(object sender, EventArgs e)
        {

            Add_New_FXS_Image();

        }

        /// <summary>
        /// Moves the node at row irowoffxs one place toward the head by rebuilding List_FXS_Nodes
        /// in place, so the same list object stays referenced elsewhere. Row 0 is left alone since
        /// nothing is above it. irowoffxs must be a valid row, because the list is cleared before
        /// the moving node is fetched from the copy.
        /// </summary>
        private void Move_FXS_Up(FXSNode fxsnodeaux, int irowoffxs)
        {
            if (irowoffxs == 0) return;

            // Snapshot of the current order. List_FXS_Nodes is emptied and then refilled from it.
            LinkedList<FXSNode> outlinkedliststart = new LinkedList<FXSNode>();

            int iposoffxs = irowoffxs - 1;

            int imovefxsrow = irowoffxs;

            for (int i = 0; i < List_FXS_Nodes.Count; i++)
            {

                FXSNode fnode = List_FXS_Nodes.ElementAt(i);
                outlinkedliststart.AddLast(fnode);

            }

            List_FXS_Nodes.Clear();

            for (int i = 0; i < outlinkedliststart.Count; i++)
            {

                FXSNode fnode = outlinkedliststart.ElementAt(i);

                // Example: with A, B, C, D and irowoffxs 2, iposoffxs is 1. Step 0 appends A. Step
                // 1 appends C then B and bumps i to 2. The loop step then lands on 3 and appends
                // D, giving A, C, B, D.
                if (i < iposoffxs)
                {
                    List_FXS_Nodes.AddLast(fnode);
                }
                else if (i == iposoffxs)
                {

                    FXSNode fnodesecond = outlinkedliststart.ElementAt(imovefxsrow);
                    List_FXS_Nodes.AddLast(fnodesecond);
                    List_FXS_Nodes.AddLast(fnode);
                    i++;

                }
                else
                {
                    List_FXS_Nodes.AddLast(fnode);
                }

            }

            // After the reorder both grids are rebuilt, and row irowoffxs is selected, which now
            // holds the node that was above the moved one.
            timerUpdateViewportAfterSizeChange.Enabled = true;

            RefreshTablegvLeft();

            RefreshTablegvRight();

            Select_gvLeft_Line(irowoffxs);

        }





    }


}
