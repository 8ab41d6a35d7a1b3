/*
 * Adds rectangle, ellipse and triangle layers to List_FXS_Nodes, loads a clicked layer and frame
 * from the right-hand timeline grid into the property tabs, keeps the selection of the left and
 * right grids in step, and deletes layers or single key frames. All methods share form state:
 * List_FXS_Nodes, i_gv_selected_row as the layer index, i_frame_to_draw as the frame,
 * i_index_frame_to_draw, and a set of bForced flags that are raised just before a control is
 * changed by code. A timeline click runs in this order: set the layer and frame, enable the tabs,
 * fill the controls, select the matching gvLeft row, then start the viewport timer. Deleting a key
 * frame removes the entry at the same index from the type list, the transparency list and the
 * spacial list, so these lists stay aligned by index with List_Key_Frame_Positions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq;

namespace WELTEZA
{
    public partial class Form1 : Form
    {
        //************************************************************************
        //************************************************************************
        private void btnAddRectangle_Click(object sender, EventArgs e)
        {
           // Forwards to Add_New_FXS_Rectangle, which builds the layer, refreshes both grids and
           // starts the selection timer.
           Add_New_FXS_Rectangle();
        }
        //************************************************************************
        //************************************************************************
        private void Add_New_FXS_Rectangle()
        {
            // Builds a visible rectangle layer named from srectangle plus Get_Unique_Name, lets
            // Add_New_FXS_Rectangle_to_FXS_Node fill in its key frame data, and puts it at the
            // head of the layer list.
            FXSNode fxsauxnode = new FXSNode();

            fxsauxnode.m_type = EFFECTTYPES.EFFECT_RECTANGLE;
            fxsauxnode.bVisible = true;
            fxsauxnode.sName = srectangle + " - " + Get_Unique_Name();

            // The node is filled in before it joins the list, so the grid refresh below already
            // sees it complete.
            Add_New_FXS_Rectangle_to_FXS_Node(fxsauxnode);

            // New layers go in at the head, so the newest layer becomes node 0, which is row 0 in
            // gvLeft and row 1 in gvRight, below the intro row. Every older layer's index moves up
            // by one.
            List_FXS_Nodes.AddFirst(fxsauxnode);

            // Both grids are rebuilt right after the insert so their rows match the new order of
            // List_FXS_Nodes.
            RefreshTablegvLeft();
            RefreshTablegvRight();

            // The new row is not selected here; the handler of timerSelectGVRowAfterFXSAddition
            // does it when the timer fires, after the refresh has run.
            timerSelectGVRowAfterFXSAddition.Enabled = true;
        }
        //************************************************************************
        //************************************************************************
        private void btnAddEllipse_Click(object sender, EventArgs e)
        {
            // Forwards to Add_New_FXS_Ellipse.
            Add_New_FXS_Ellipse();
        }
        //************************************************************************
        //************************************************************************
        private void Add_New_FXS_Ellipse()
        {
            // Same steps as the rectangle case, with the ellipse type, the sellipse prefix and
            // Add_New_FXS_Ellipse_to_FXS_Node filling the data. The node is inserted first in the
            // list.
            FXSNode fxsauxnode = new FXSNode();

            fxsauxnode.m_type = EFFECTTYPES.EFFECT_ELLIPSE;
            fxsauxnode.bVisible = true;
            fxsauxnode.sName = sellipse + " - " + Get_Unique_Name();

            // Filled before insertion, like the rectangle layer.
            Add_New_FXS_Ellipse_to_FXS_Node(fxsauxnode);

            List_FXS_Nodes.AddFirst(fxsauxnode);

            RefreshTablegvLeft();
            RefreshTablegvRight();

            // Row selection is deferred to the same timer as for the other shapes.
            timerSelectGVRowAfterFXSAddition.Enabled = true;
        }
        //************************************************************************
        //************************************************************************
        private void btnAddTriangle_Click(object sender, EventArgs e)
        {
            // Forwards to Add_New_FXS_Triangle.
            Add_New_FXS_Triangle();
        }
        //************************************************************************
        //************************************************************************
        private void Add_New_FXS_Triangle()
        {
            // Same steps as the other shapes, with the triangle type, the striangle prefix and
            // Add_New_FXS_Triangle_to_FXS_Node filling the data.
            FXSNode fxsauxnode = new FXSNode();

            fxsauxnode.m_type = EFFECTTYPES.EFFECT_TRIANGLE;//triangle
            fxsauxnode.bVisible = true;
            fxsauxnode.sName = striangle + " - " + Get_Unique_Name();

            Add_New_FXS_Triangle_to_FXS_Node(fxsauxnode);

            // The node goes in at the head of List_FXS_Nodes, so it becomes node 0.
            List_FXS_Nodes.AddFirst(fxsauxnode);

            RefreshTablegvLeft();
            RefreshTablegvRight();

            timerSelectGVRowAfterFXSAddition.Enabled = true;
        }
        //************************************************************************
        //************************************************************************
        private void button7_Click(object sender, EventArgs e)
        {
            // i_gv_selected_row must index an existing layer, because ElementAt throws
            // ArgumentOutOfRangeException for -1 or a value past the end. The triangle entry at
            // the current frame is fetched only as a guard.
            FXSNode fxsauxnode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            EFFECTTYPETRIANGLE effecttypetriangleauxpoint = Return_FXS_Triangle_By_Frame(fxsauxnode, i_frame_to_draw);


            // If a triangle entry exists at this frame, m_index_of_vertex_position is reset to 0
            // on every triangle key frame of the layer, not only on the one found.
            if (effecttypetriangleauxpoint != null)
            {
                for (int i = 0; i < fxsauxnode.List_Triangles.Count; i++)
                {
                    EFFECTTYPETRIANGLE effecttypetriangleaux = fxsauxnode.List_Triangles.ElementAt(i);
                    effecttypetriangleaux.m_index_of_vertex_position = 0;
                }
            }

            // The viewport timer is started so the reset shows at the next redraw.
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }
        //************************************************************************
        //************************************************************************
        private void Select_GV_First_Row()
        {
            // Builds a left click at row 0, column 0 and passes it straight to
            // gvLeft_CellMouseClick, so the same code runs as for a real click on the first gvLeft
            // row. The sender is a new plain object, so that handler cannot use it as the grid.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            DataGridViewCellMouseEventArgs e1 = new DataGridViewCellMouseEventArgs(0, 0, 0, 0, e);
            gvLeft_CellMouseClick(new object(), e1);
        }
        //************************************************************************
        //************************************************************************
        private void gvRight_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // The row chooses the layer and the column chooses the frame. The layer's values at
            // that frame are then pushed into the property tabs, gvLeft is synced, and a redraw is
            // scheduled.
            int irow = e.RowIndex;


            // Row 0 of gvRight is the intro row, so grid row r maps to node r - 1 in
            // List_FXS_Nodes. Clicking row 3, for example, selects node 2. The intro row and
            // header clicks (row -1) both give a negative index: no layer is selected, so the
            // property tabs are turned off before returning.
            i_gv_selected_row = irow - 1;// since -1 is "No intro, Fade Out, FAde In"

            //IT returns -1 when clicking on row header, row header column, and 0 (homonimous)
            //when clicking on first row; so, in these cases return
            if (i_gv_selected_row < 0)
            {
                Disable_UI_After_No_FXS();
                return;
            }


            // The column index is used directly as the frame number, with no offset like the one
            // rows have, so column 0 is frame 0.
            i_frame_to_draw = e.ColumnIndex;

            
            // ElementAt walks the linked list from the head, so the lookup takes time in
            // proportion to the layer index.
            FXSNode fxsauxnode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            // Is_FXS_Key_Frame decides whether the tabs can be edited. i_index_frame_to_draw keeps
            // the key frame's position, which is the index shared by the per-type, transparency
            // and spacial lists.
            bool bauxthereisakey = Is_FXS_Key_Frame(fxsauxnode, i_frame_to_draw);
            i_index_frame_to_draw = Index_Of_FXS_Key_Frame(fxsauxnode, i_frame_to_draw);


            //if maintains an spacial structure thats already a key frame ...
            if (bauxthereisakey)
            {
                //enable the proper tab controls and key frame navigation tab
                switch (fxsauxnode.m_type)
                {
                    // Tab pages 1 to 5 belong to image, text, rectangle, ellipse and triangle in
                    // that order. Only the page for this layer's type is enabled, and page 0 is
                    // never touched here.
                    case EFFECTTYPES.EFFECT_IMAGE:
                        tabControlFXSControls.TabPages[1].Enabled = true;
                        tabControlFXSControls.TabPages[2].Enabled = false;
                        tabControlFXSControls.TabPages[3].Enabled = false;
                        tabControlFXSControls.TabPages[4].Enabled = false;
                        tabControlFXSControls.TabPages[5].Enabled = false;
                        break;
                    case EFFECTTYPES.EFFECT_TEXT:
                        tabControlFXSControls.TabPages[1].Enabled = false;
                        tabControlFXSControls.TabPages[2].Enabled = true;
                        tabControlFXSControls.TabPages[3].Enabled = false;
                        tabControlFXSControls.TabPages[4].Enabled = false;
                        tabControlFXSControls.TabPages[5].Enabled = false;
                        break;
                    case EFFECTTYPES.EFFECT_RECTANGLE:
                        tabControlFXSControls.TabPages[1].Enabled = false;
                        tabControlFXSControls.TabPages[2].Enabled = false;
                        tabControlFXSControls.TabPages[3].Enabled = true;
                        tabControlFXSControls.TabPages[4].Enabled = false;
                        tabControlFXSControls.TabPages[5].Enabled = false;
                        break;
                    case EFFECTTYPES.EFFECT_ELLIPSE:
                        tabControlFXSControls.TabPages[1].Enabled = false;
                        tabControlFXSControls.TabPages[2].Enabled = false;
                        tabControlFXSControls.TabPages[3].Enabled = false;
                        tabControlFXSControls.TabPages[4].Enabled = true;
                        tabControlFXSControls.TabPages[5].Enabled = false;
                        break;
                    case EFFECTTYPES.EFFECT_TRIANGLE:
                        tabControlFXSControls.TabPages[1].Enabled = false;
                        tabControlFXSControls.TabPages[2].Enabled = false;
                        tabControlFXSControls.TabPages[3].Enabled = false;
                        tabControlFXSControls.TabPages[4].Enabled = false;
                        tabControlFXSControls.TabPages[5].Enabled = true;
                        break;
                }

                // Pages 6 and 7 are shared by every layer type, so they follow only whether this
                // frame is a key frame.
                tabControlFXSControls.TabPages[6].Enabled = true;
                tabControlFXSControls.TabPages[7].Enabled = true;

                // This relies on the EFFECTTYPES values running in the same order as tab pages 1 to
                // 5. Reordering either the constants or the tabs breaks the mapping.
                tabControlFXSControls.SelectedIndex = fxsauxnode.m_type + 1;
            }
            else
            {
                // On a frame that is not a key frame, pages 1 to 7 are all disabled. The switch
                // below still refreshes the fields with whatever the Return_FXS_..._By_Frame calls
                // give for this frame.
                tabControlFXSControls.TabPages[1].Enabled = false;
                tabControlFXSControls.TabPages[2].Enabled = false;
                tabControlFXSControls.TabPages[3].Enabled = false;
                tabControlFXSControls.TabPages[4].Enabled = false;
                tabControlFXSControls.TabPages[5].Enabled = false;
                tabControlFXSControls.TabPages[6].Enabled = false;
                tabControlFXSControls.TabPages[7].Enabled = false;
            }


            //and leave the updates on the proper tab sent to front
            switch (fxsauxnode.m_type)
            {
                // Image layers only update the preview picture.
                case EFFECTTYPES.EFFECT_IMAGE:
                    //first do as usual and set image
                    EFFECTTYPEIMAGE effecttypeimageaux = Return_FXS_Image_By_Frame(fxsauxnode, i_frame_to_draw);
                    // With no image entry for this frame, the previous picture stays on screen.
                    if (effecttypeimageaux == null)
                        break;

                    // The picture box takes a new image loaded from the stored path on every click
                    // on an image row, and the one shown before is released.
                    if (pbImageImage.Image != null) pbImageImage.Image.Dispose();
                    // Image.FromFile throws if the file is missing or is not a readable image, and
                    // it keeps the file open until the image is disposed.
                    pbImageImage.Image = Image.FromFile(effecttypeimageaux.sPathToImage);

                    break;
                case EFFECTTYPES.EFFECT_TEXT:
                    // Text layers fill the text, the font name and the face color, then gate the
                    // editing controls.
                    EFFECTTYPETEXT effecttypetextaux = Return_FXS_Text_By_Frame(fxsauxnode, i_frame_to_draw);
                    if (effecttypetextaux == null)
                        break;

                    textBoxTextText.Text = effecttypetextaux.sText;
                    textBoxTextFontName.Text = effecttypetextaux.sFontFamily;

                    // The font is built from the stored family at a fixed 12 points, so the box
                    // shows the family but not a stored size. An unknown family makes GDI+ fall
                    // back to a default family instead of throwing.
                    Font fontaux = new Font(effecttypetextaux.sFontFamily, 12F);

                    textBoxTextText.Font = fontaux;
                    btnTextFaceColor.BackColor = effecttypetextaux.m_rgbFace;

                    // baux is a form-level field that each case reuses. Text editing and alignment
                    // are allowed only where Is_Key_Frame_First is true for this frame.
                    baux = Is_Key_Frame_First(fxsauxnode, i_frame_to_draw);

                    textBoxTextText.Enabled = baux;
                    btnTextAlignmentLeft.Enabled = baux;
                    btnTextAlignmentCenter.Enabled = baux;
                    btnTextAlignmentRight.Enabled = baux;
                    btnTextFontChange.Enabled = baux;

                    break;
                // Rectangle layers fill the border color, border width and fill settings.
                case EFFECTTYPES.EFFECT_RECTANGLE:
                    EFFECTTYPERECTANGLE effecttyperectangleaux = Return_FXS_Rectangle_By_Frame(fxsauxnode, i_frame_to_draw);
                    if (effecttyperectangleaux == null)
                        break;

                    btnRectangleBorderColor.BackColor = effecttyperectangleaux.m_rgbBorder;

                    // Setting TrackBar.Value raises ValueChanged during the assignment, so the
                    // flag must be raised first. The value must also lie within the trackbar's
                    // Minimum and Maximum, or the assignment throws ArgumentOutOfRangeException.
                    bForcedtrackBarRectangleBorderWidth_ValueChanged = true;
                    trackBarRectangleBorderWidth.Value = effecttyperectangleaux.m_iBorderSize;

                    // No flag is raised before Checked is changed, so any CheckedChanged handler
                    // runs here just as it would for a user click.
                    checkBoxRectangleFill.Checked = effecttyperectangleaux.m_bShowBackground;
                    btnRectangleFillColor.BackColor = effecttyperectangleaux.m_rgbBackground;

                    baux = Is_Key_Frame_First(fxsauxnode, i_frame_to_draw);

                    // Only the fill checkbox depends on Is_Key_Frame_First; the border color and
                    // width controls stay as they are.
                    checkBoxRectangleFill.Enabled = baux;

                    break;
                // Ellipse layers follow the same steps as rectangles, written as an if block
                // instead of an early break.
                case EFFECTTYPES.EFFECT_ELLIPSE:
                    EFFECTTYPEELLIPSE effecttypeellipseaux = Return_FXS_Ellipse_By_Frame(fxsauxnode, i_frame_to_draw);
                    if (effecttypeellipseaux != null)
                    {
                        btnEllipseBorderColor.BackColor = effecttypeellipseaux.m_rgbBorder;

                        // Raised before the Value assignment for the same reason as the rectangle
                        // border flag.
                        bForcedtrackBarEllipseBorderWidth_ValueChanged = true;
                        trackBarEllipseBorderWidth.Value = effecttypeellipseaux.m_iBorderSize;

                        checkBoxEllipseFill.Checked = effecttypeellipseaux.m_bShowBackground;
                        btnEllipseFillColor.BackColor = effecttypeellipseaux.m_rgbBackground;

                        baux = Is_Key_Frame_First(fxsauxnode, i_frame_to_draw);

                        checkBoxEllipseFill.Enabled = baux;
                    }
                    break;
                // Triangle layers follow the rectangle steps and also gate button7, which resets
                // vertex positions, and buttons 2 to 6, 8 and 10, all on Is_Key_Frame_First.
                case EFFECTTYPES.EFFECT_TRIANGLE:
                    EFFECTTYPETRIANGLE effecttypetriangleaux = Return_FXS_Triangle_By_Frame(fxsauxnode, i_frame_to_draw);
                    if (effecttypetriangleaux != null)
                    {
                        btnTriangleBorderColor.BackColor = effecttypetriangleaux.m_rgbBorder;

                        bForcedtrackBarTriangleBorderWidth_ValueChanged = true;
                        trackBarTriangleBorderWidth.Value = effecttypetriangleaux.m_iBorderSize;

                        checkBoxTriangleFill.Checked = effecttypetriangleaux.m_bShowBackground;
                        btnTriangleFillColor.BackColor = effecttypetriangleaux.m_rgbBackground;

                        baux = Is_Key_Frame_First(fxsauxnode, i_frame_to_draw);

                        checkBoxTriangleFill.Enabled = baux;
                        button7.Enabled = baux;

                        button6.Enabled = baux;
                        button5.Enabled = baux;

                        button10.Enabled = baux;
                        button8.Enabled = baux;

                        button4.Enabled = baux;
                        button3.Enabled = baux;
                        button2.Enabled = baux;
                    }
                    break;
            }

            // Transparency and position are shared by every layer type, so they are read after the
            // type switch, whatever the type.
            EFFECTPARAMTRANSPARENCY effecttransparencyaux = Return_FXS_Transparency_By_Frame(fxsauxnode, i_frame_to_draw);

            // Here the trackbar flag is raised before the null check, so it is set even when the
            // frame has no transparency entry.
            bForcedTrackbarTransparencyValue = true;
            if (effecttransparencyaux != null)
            {
                trackBarTransparencyValue.Value = effecttransparencyaux.m_transparency;

                // Assigning Text raises TextChanged at once, so this flag has to be set before the
                // text box changes.
                bForcedtextBoxTransparencyValue_TextChanged = true;
                int value_for_text_box2 = effecttransparencyaux.m_transparency;
                textBoxTransparencyValue.Text = value_for_text_box2.ToString();
            }


            // Each of the five values updates a trackbar and a text box, and each control gets its
            // own flag raised just before it changes.
            EFFECTPARAMPOSITION effectspacialaux = Return_FXS_Spacial_By_Frame(fxsauxnode, i_frame_to_draw);

            if (effectspacialaux != null)
            {
                bForcedTrackbarSpacialPositionLeft = true;
                // The cast truncates toward zero, so 12.8 gives 12 and -3.7 gives -3. The result
                // must fit the trackbar range or the assignment throws.
                trackBarSpacialPositionLeft.Value = (int)effectspacialaux.m_X;

                bForcedtextBoxSpacialPositionLeft_TextChanged = true;
                int value_for_text_box10 = (int)effectspacialaux.m_X;
                textBoxSpacialPositionLeft.Text = value_for_text_box10.ToString();

                bForcedTrackbarSpacialPositionTop = true;
                trackBarSpacialPositionTop.Value = (int)effectspacialaux.m_Y;

                bForcedtextBoxSpacialPositionTop_TextChanged = true;
                int value_for_text_box11 = (int)effectspacialaux.m_Y;
                textBoxSpacialPositionTop.Text = value_for_text_box11.ToString();


                // Width and height are truncated the same way. For example, 199.99 shows as 199 on
                // both the trackbar and the text box.
                bForcedTrackbarSpacialSizeWidth = true;
                trackBarSpacialSizeWidth.Value = (int)effectspacialaux.m_W;

                bForcedtextBoxSpacialSizeWidth_TextChanged = true;
                int value_for_text_box12 = (int)effectspacialaux.m_W;
                textBoxSpacialSizeWidth.Text = value_for_text_box12.ToString();


                bForcedTrackbarSpacialSizeHeight = true;
                trackBarSpacialSizeHeight.Value = (int)effectspacialaux.m_H;

                bForcedtextBoxSpacialSizeHeight_TextChanged = true;
                int value_for_text_box13 = (int)effectspacialaux.m_H;
                textBoxSpacialSizeHeight.Text = value_for_text_box13.ToString();


                bForcedTrackbarSpacialRotationAngle = true;
                // The stored angle is truncated to a whole number just like the position values,
                // so fractional degrees are dropped. For example, 1.9 shows as 1.
                trackBarSpacialRotationAngle.Value = (int)effectspacialaux.m_Rotation_Angle_In_Degrees;

                bForcedtextBoxSpacialRotationAngle_TextChanged = true;
                int value_for_text_box14 = (int)effectspacialaux.m_Rotation_Angle_In_Degrees;
                textBoxSpacialRotationAngle.Text = value_for_text_box14.ToString();


                // Keep-aspect-ratio is set without a guard flag, so its CheckedChanged handler, if
                // there is one, runs as for a user click.
                checkBoxSpacialKeepAspectRatio.Checked = effectspacialaux.bKeepAspectRatio;
            }

            // Unless the flag says this selection was forced, gvLeft gets the same layer selected.
            // gvLeft has no intro row, so layer index 2 is gvLeft row 2.
            if (!bForcedgvRightRowSelection)
            {
                int i_selected_line = i_gv_selected_row;
                Select_gvLeft_Line(i_selected_line);
            }
            // The flag is cleared on every pass, so it affects only the one click that follows the
            // moment it was raised.
            bForcedgvRightRowSelection = false;


            // The redraw is left to the viewport timer instead of being done inside the click.
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }
        //************************************************************************
        //************************************************************************
        private void gvRight_Simulate_CellMouseClick(int irow)
        {
            //important to have simulate -1 on top
            i_gv_selected_row = irow;

            // Works like gvRight_CellMouseClick, but irow here is already a layer index, not a
            // grid row, and the frame is always 0.
            i_frame_to_draw = 0;

            // There is no negative check here, so irow must lie between 0 and List_FXS_Nodes.Count
            // - 1 or ElementAt throws.
            FXSNode fxsauxnode = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            bool bauxthereisakey = Is_FXS_Key_Frame(fxsauxnode, i_frame_to_draw);
            i_index_frame_to_draw = Index_Of_FXS_Key_Frame(fxsauxnode, i_frame_to_draw);


            //if maintains an spacial structure thats already a key frame ...
            if (bauxthereisakey)
            {
                //enable the proper tab controls and key frame navigation tab
                switch (fxsauxnode.m_type)
                {
                    case EFFECTTYPES.EFFECT_IMAGE:
                        tabControlFXSControls.TabPages[1].Enabled = true;
                        tabControlFXSControls.TabPages[2].Enabled = false;
                        tabControlFXSControls.TabPages[3].Enabled = false;
                        tabControlFXSControls.TabPages[4].Enabled = false;
                        tabControlFXSControls.TabPages[5].Enabled = false;
                        break;
                    case EFFECTTYPES.EFFECT_TEXT:
                        tabControlFXSControls.TabPages[1].Enabled = false;
                        tabControlFXSControls.TabPages[2].Enabled = true;
                        tabControlFXSControls.TabPages[3].Enabled = false;
                        tabControlFXSControls.TabPages[4].Enabled = false;
                        tabControlFXSControls.TabPages[5].Enabled = false;
                        break;
                    case EFFECTTYPES.EFFECT_RECTANGLE:
                        tabControlFXSControls.TabPages[1].Enabled = false;
                        tabControlFXSControls.TabPages[2].Enabled = false;
                        tabControlFXSControls.TabPages[3].Enabled = true;
                        tabControlFXSControls.TabPages[4].Enabled = false;
                        tabControlFXSControls.TabPages[5].Enabled = false;
                        break;
                    case EFFECTTYPES.EFFECT_ELLIPSE:
                        tabControlFXSControls.TabPages[1].Enabled = false;
                        tabControlFXSControls.TabPages[2].Enabled = false;
                        tabControlFXSControls.TabPages[3].Enabled = false;
                        tabControlFXSControls.TabPages[4].Enabled = true;
                        tabControlFXSControls.TabPages[5].Enabled = false;
                        break;
                    case EFFECTTYPES.EFFECT_TRIANGLE:
                        tabControlFXSControls.TabPages[1].Enabled = false;
                        tabControlFXSControls.TabPages[2].Enabled = false;
                        tabControlFXSControls.TabPages[3].Enabled = false;
                        tabControlFXSControls.TabPages[4].Enabled = false;
                        tabControlFXSControls.TabPages[5].Enabled = true;
                        break;
                }

                tabControlFXSControls.TabPages[6].Enabled = true;
                tabControlFXSControls.TabPages[7].Enabled = true;

                // Uses the same mapping as the click handler: the type value plus one gives the
                // tab page.
                tabControlFXSControls.SelectedIndex = fxsauxnode.m_type + 1;
            }
            else
            {
                tabControlFXSControls.TabPages[1].Enabled = false;
                tabControlFXSControls.TabPages[2].Enabled = false;
                tabControlFXSControls.TabPages[3].Enabled = false;
                tabControlFXSControls.TabPages[4].Enabled = false;
                tabControlFXSControls.TabPages[5].Enabled = false;
                tabControlFXSControls.TabPages[6].Enabled = false;
                tabControlFXSControls.TabPages[7].Enabled = false;
            }


            //and leave the updates on the proper tab sent to front
            switch (fxsauxnode.m_type)
            {
                case EFFECTTYPES.EFFECT_IMAGE:
                    //first do as usual and set image
                    EFFECTTYPEIMAGE effecttypeimageaux = Return_FXS_Image_By_Frame(fxsauxnode, i_frame_to_draw);
                    if (effecttypeimageaux == null)
                        break;

                    // The old picture is disposed before it is replaced, so only the new image
                    // keeps its file open.
                    if (pbImageImage.Image != null) pbImageImage.Image.Dispose();
                    pbImageImage.Image = Image.FromFile(effecttypeimageaux.sPathToImage);

                    break;
                case EFFECTTYPES.EFFECT_TEXT:
                    EFFECTTYPETEXT effecttypetextaux = Return_FXS_Text_By_Frame(fxsauxnode, i_frame_to_draw);
                    if (effecttypetextaux == null)
                        break;


                    textBoxTextText.Text = effecttypetextaux.sText;
                    textBoxTextFontName.Text = effecttypetextaux.sFontFamily;

                    Font fontaux = new Font(effecttypetextaux.sFontFamily, 12F);

                    textBoxTextText.Font = fontaux;
                    btnTextFaceColor.BackColor = effecttypetextaux.m_rgbFace;

                    // As in the click handler, editing is allowed only where Is_Key_Frame_First is
                    // true for frame 0.
                    baux = Is_Key_Frame_First(fxsauxnode, i_frame_to_draw);

                    textBoxTextText.Enabled = baux;
                    btnTextAlignmentLeft.Enabled = baux;
                    btnTextAlignmentCenter.Enabled = baux;
                    btnTextAlignmentRight.Enabled = baux;
                    btnTextFontChange.Enabled = baux;

                    break;
                case EFFECTTYPES.EFFECT_RECTANGLE:
                    EFFECTTYPERECTANGLE effecttyperectangleaux = Return_FXS_Rectangle_By_Frame(fxsauxnode, i_frame_to_draw);
                    if (effecttyperectangleaux == null)
                        break;

                    btnRectangleBorderColor.BackColor = effecttyperectangleaux.m_rgbBorder;

                    bForcedtrackBarRectangleBorderWidth_ValueChanged = true;
                    trackBarRectangleBorderWidth.Value = effecttyperectangleaux.m_iBorderSize;

                    checkBoxRectangleFill.Checked = effecttyperectangleaux.m_bShowBackground;
                    btnRectangleFillColor.BackColor = effecttyperectangleaux.m_rgbBackground;

                    baux = Is_Key_Frame_First(fxsauxnode, i_frame_to_draw);

                    checkBoxRectangleFill.Enabled = baux;

                    break;
                case EFFECTTYPES.EFFECT_ELLIPSE:
                    EFFECTTYPEELLIPSE effecttypeellipseaux = Return_FXS_Ellipse_By_Frame(fxsauxnode, i_frame_to_draw);
                    if (effecttypeellipseaux != null)
                    {
                        btnEllipseBorderColor.BackColor = effecttypeellipseaux.m_rgbBorder;

                        bForcedtrackBarEllipseBorderWidth_ValueChanged = true;
                        trackBarEllipseBorderWidth.Value = effecttypeellipseaux.m_iBorderSize;

                        checkBoxEllipseFill.Checked = effecttypeellipseaux.m_bShowBackground;
                        btnEllipseFillColor.BackColor = effecttypeellipseaux.m_rgbBackground;

                        baux = Is_Key_Frame_First(fxsauxnode, i_frame_to_draw);

                        checkBoxEllipseFill.Enabled = baux;
                    }
                    break;
                case EFFECTTYPES.EFFECT_TRIANGLE:
                    EFFECTTYPETRIANGLE effecttypetriangleaux = Return_FXS_Triangle_By_Frame(fxsauxnode, i_frame_to_draw);
                    if (effecttypetriangleaux != null)
                    {
                        btnTriangleBorderColor.BackColor = effecttypetriangleaux.m_rgbBorder;

                        bForcedtrackBarTriangleBorderWidth_ValueChanged = true;
                        trackBarTriangleBorderWidth.Value = effecttypetriangleaux.m_iBorderSize;

                        checkBoxTriangleFill.Checked = effecttypetriangleaux.m_bShowBackground;
                        btnTriangleFillColor.BackColor = effecttypetriangleaux.m_rgbBackground;

                        baux = Is_Key_Frame_First(fxsauxnode, i_frame_to_draw);

                        checkBoxTriangleFill.Enabled = baux;
                        button7.Enabled = baux;

                        button6.Enabled = baux;
                        button5.Enabled = baux;

                        button10.Enabled = baux;
                        button8.Enabled = baux;

                        button4.Enabled = baux;
                        button3.Enabled = baux;
                        button2.Enabled = baux;
                    }
                    break;
            }

            EFFECTPARAMTRANSPARENCY effecttransparencyaux = Return_FXS_Transparency_By_Frame(fxsauxnode, i_frame_to_draw);

            // Unlike the click handler, the transparency flag is raised only when an entry exists.
            if (effecttransparencyaux != null)
            {
                bForcedTrackbarTransparencyValue = true;
                trackBarTransparencyValue.Value = effecttransparencyaux.m_transparency;

                bForcedtextBoxTransparencyValue_TextChanged = true;
                int value_for_text_box2 = effecttransparencyaux.m_transparency;
                textBoxTransparencyValue.Text = value_for_text_box2.ToString();
            }


            EFFECTPARAMPOSITION effectspacialaux = Return_FXS_Spacial_By_Frame(fxsauxnode, i_frame_to_draw);
            if (effectspacialaux != null)
            {
                bForcedTrackbarSpacialPositionLeft = true;
                // Positions are truncated to whole numbers, as in the click handler.
                trackBarSpacialPositionLeft.Value = (int)effectspacialaux.m_X;

                bForcedtextBoxSpacialPositionLeft_TextChanged = true;
                int value_for_text_box10 = (int)effectspacialaux.m_X;
                textBoxSpacialPositionLeft.Text = value_for_text_box10.ToString();

                bForcedTrackbarSpacialPositionTop = true;
                trackBarSpacialPositionTop.Value = (int)effectspacialaux.m_Y;

                bForcedtextBoxSpacialPositionTop_TextChanged = true;
                int value_for_text_box11 = (int)effectspacialaux.m_Y;
                textBoxSpacialPositionTop.Text = value_for_text_box11.ToString();


                bForcedTrackbarSpacialSizeWidth = true;
                trackBarSpacialSizeWidth.Value = (int)effectspacialaux.m_W;

                bForcedtextBoxSpacialSizeWidth_TextChanged = true;
                int value_for_text_box12 = (int)effectspacialaux.m_W;
                textBoxSpacialSizeWidth.Text = value_for_text_box12.ToString();


                bForcedTrackbarSpacialSizeHeight = true;
                trackBarSpacialSizeHeight.Value = (int)effectspacialaux.m_H;

                bForcedtextBoxSpacialSizeHeight_TextChanged = true;
                int value_for_text_box13 = (int)effectspacialaux.m_H;
                textBoxSpacialSizeHeight.Text = value_for_text_box13.ToString();


                bForcedTrackbarSpacialRotationAngle = true;
                trackBarSpacialRotationAngle.Value = (int)effectspacialaux.m_Rotation_Angle_In_Degrees;

                bForcedtextBoxSpacialRotationAngle_TextChanged = true;
                int value_for_text_box14 = (int)effectspacialaux.m_Rotation_Angle_In_Degrees;
                textBoxSpacialRotationAngle.Text = value_for_text_box14.ToString();


                // Set without a guard flag, so its CheckedChanged handler, if there is one, runs
                // as for a user click.
                checkBoxSpacialKeepAspectRatio.Checked = effectspacialaux.bKeepAspectRatio;
            }

            // irow + 1 turns the layer index back into a gvRight row past the intro row, so layer
            // 0 selects row 1. Setting Selected from code does not raise CellMouseClick, so the
            // click handler does not run again, and gvLeft is not synced here.
            Select_gvRight_Line(irow + 1);

            // As in the click handler, the redraw is left to the viewport timer.
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }
        //************************************************************************
        //************************************************************************
        private void Select_gvRight_Line(int irow)
        {
            //first deselecting all lines
            for (int x = 0; x < gvRight.Rows.Count; x++)
            {
                // Every row is deselected first, so only the target row stays highlighted even if
                // the grid allows multiple selection.
                gvRight.Rows[x].Selected = false;
            }


            // irow is a gvRight row index, intro row included. A value outside the rows makes the
            // indexer throw.
            gvRight.Rows[irow].Selected = true;


            //If row is not visible go to first
            if (!gvRight.Rows[irow].Displayed)
            {
                int icounter = 0;

                // The loop moves the first displayed row down one step at a time from the top
                // until the target row becomes visible, and gives up past the last row, as a grid
                // that is hidden or too small shows none.
                while (!gvRight.Rows[irow].Displayed && icounter < gvRight.Rows.Count)
                {
                    // Scrolling restarts from the top, so a target above the current view is
                    // reached at once. For example, row 2 comes into view as soon as the first
                    // displayed row is set to 0.
                    gvRight.FirstDisplayedScrollingRowIndex = icounter;
                    icounter++;
                }
            }
        }
        //************************************************************************
        //************************************************************************
        private void Select_gvLeft_Line(int irow)
        {
            //if leftside click come from clicking on rightside + intro position is selected
            //dont right side +1, since we are avoiding the intro by selecting row 0
            if (irow == -1)
                return;


            //first deselecting all lines
            for (int x = 0; x < gvLeft.Rows.Count; x++)
            {
                gvLeft.Rows[x].Selected = false;
            }


            // gvLeft rows match layer indices one to one, so row 3 is node 3. An index past the
            // last row makes the indexer throw.
            gvLeft.Rows[irow].Selected = true;

            //If row is not visible go to first
            if (!gvLeft.Rows[irow].Displayed)
            {
                int icounter = 0;

                // Uses the same top-down scroll search as Select_gvRight_Line, bounded by the row
                // count.
                while (!gvLeft.Rows[irow].Displayed && icounter < gvLeft.Rows.Count)
                {
                    gvLeft.FirstDisplayedScrollingRowIndex = icounter;
                    icounter++;
                }
            }
        }
        //************************************************************************
        //************************************************************************
        private void Delete_FXS_Node_At(int iindex)
        {
            // Removes the layer at iindex by copying every other node into a temporary list and
            // then back. An index outside the list removes nothing.
            LinkedList<FXSNode> templist = new LinkedList<FXSNode>();

            for (int i = 0; i < List_FXS_Nodes.Count; i++)
            {
                // ElementAt inside the loop walks from the head each time, so the copy costs about
                // n squared steps for n layers.
                FXSNode fxsauxnode = List_FXS_Nodes.ElementAt(i);
                if (i != iindex)
                {
                    templist.AddLast(fxsauxnode);
                }
            }

            //copy back to original
            List_FXS_Nodes.Clear();
            // The same LinkedList object is cleared and refilled rather than replaced, so any
            // other reference to List_FXS_Nodes sees the new contents.
            for (int i = 0; i < templist.Count; i++)
            {
                FXSNode fxsauxnode = templist.ElementAt(i);
                List_FXS_Nodes.AddLast(fxsauxnode);
            }


            // Once the last layer is gone, the all-visible toggle is hidden and the layer controls
            // are disabled.
            if (List_FXS_Nodes.Count == 0)
            {
                btnAllFXSVisibleState.Visible = false;
                Disable_UI_After_No_FXS();
            }

            //on delete click move the right side highlighted row up
            i_gv_selected_row--;
        }
        //************************************************************************
        //************************************************************************
        private void Delete_FXS_Image_By_Position(FXSNode fxsauxnode, int iposition)
        {
            // Removes the image entry at the 0-based index iposition, keeping the order of the
            // rest. A position outside the list leaves it unchanged.
            LinkedList<EFFECTTYPEIMAGE> templist = new LinkedList<EFFECTTYPEIMAGE>();

            for (int i = 0; i < fxsauxnode.List_Image.Count; i++)
            {
                EFFECTTYPEIMAGE effecttypeimageau = fxsauxnode.List_Image.ElementAt(i);
                if (i != iposition)
                {
                    templist.AddLast(effecttypeimageau);
                }
            }

            //copy back to original
            fxsauxnode.List_Image.Clear();
            for (int i = 0; i < templist.Count; i++)
            {
                EFFECTTYPEIMAGE effecttypeimageau = templist.ElementAt(i);
                fxsauxnode.List_Image.AddLast(effecttypeimageau);
            }
        }
        //************************************************************************
        //************************************************************************
        private void Delete_FXS_Text_By_Position(FXSNode fxsauxnode, int iposition)
        {
            // Same copy-out and copy-back removal by index, for the text entries.
            LinkedList<EFFECTTYPETEXT> templist = new LinkedList<EFFECTTYPETEXT>();

            for (int i = 0; i < fxsauxnode.List_Text.Count; i++)
            {
                EFFECTTYPETEXT effecttypetextau = fxsauxnode.List_Text.ElementAt(i);
                if (i != iposition)
                {
                    templist.AddLast(effecttypetextau);
                }
            }

            //copy back to original
            fxsauxnode.List_Text.Clear();
            for (int i = 0; i < templist.Count; i++)
            {
                EFFECTTYPETEXT effecttypetextau = templist.ElementAt(i);
                fxsauxnode.List_Text.AddLast(effecttypetextau);
            }
        }
        //************************************************************************
        //************************************************************************
        private void Delete_FXS_Rectangle_By_Position(FXSNode fxsauxnode, int iposition)
        {
            // Same removal by index, for the rectangle entries.
            LinkedList<EFFECTTYPERECTANGLE> templist = new LinkedList<EFFECTTYPERECTANGLE>();

            for (int i = 0; i < fxsauxnode.List_Rectangle.Count; i++)
            {
                EFFECTTYPERECTANGLE effecttyperectangleau = fxsauxnode.List_Rectangle.ElementAt(i);
                if (i != iposition)
                {
                    templist.AddLast(effecttyperectangleau);
                }
            }

            //copy back to original
            fxsauxnode.List_Rectangle.Clear();
            for (int i = 0; i < templist.Count; i++)
            {
                EFFECTTYPERECTANGLE effecttyperectangleau = templist.ElementAt(i);
                fxsauxnode.List_Rectangle.AddLast(effecttyperectangleau);
            }
        }
        //************************************************************************
        //************************************************************************
        private void Delete_FXS_Ellipse_By_Position(FXSNode fxsauxnode, int iposition)
        {
            // Same removal by index, for the ellipse entries.
            LinkedList<EFFECTTYPEELLIPSE> templist = new LinkedList<EFFECTTYPEELLIPSE>();

            for (int i = 0; i < fxsauxnode.List_Ellipse.Count; i++)
            {
                EFFECTTYPEELLIPSE effecttypeellipseau = fxsauxnode.List_Ellipse.ElementAt(i);
                if (i != iposition)
                {
                    templist.AddLast(effecttypeellipseau);
                }
            }

            //copy back to original
            fxsauxnode.List_Ellipse.Clear();
            for (int i = 0; i < templist.Count; i++)
            {
                EFFECTTYPEELLIPSE effecttypeellipseau = templist.ElementAt(i);
                fxsauxnode.List_Ellipse.AddLast(effecttypeellipseau);
            }
        }
        //************************************************************************
        //************************************************************************
        private void Delete_FXS_Triangle_By_Position(FXSNode fxsauxnode, int iposition)
        {
            // Same removal by index, for the triangle entries.
            LinkedList<EFFECTTYPETRIANGLE> templist = new LinkedList<EFFECTTYPETRIANGLE>();

            for (int i = 0; i < fxsauxnode.List_Triangles.Count; i++)
            {
                EFFECTTYPETRIANGLE effecttypetriangleau = fxsauxnode.List_Triangles.ElementAt(i);
                if (i != iposition)
                {
                    templist.AddLast(effecttypetriangleau);
                }
            }

            //copy back to original
            fxsauxnode.List_Triangles.Clear();
            for (int i = 0; i < templist.Count; i++)
            {
                EFFECTTYPETRIANGLE effecttypetriangleau = templist.ElementAt(i);
                fxsauxnode.List_Triangles.AddLast(effecttypetriangleau);
            }
        }
        //************************************************************************
        //************************************************************************
        private void Delete_FXS_Transparency_By_Position(FXSNode fxsauxnode, int iposition)
        {
            // Same removal by index, for the transparency entries that every layer type carries.
            LinkedList<EFFECTPARAMTRANSPARENCY> templist = new LinkedList<EFFECTPARAMTRANSPARENCY>();

            for (int i = 0; i < fxsauxnode.List_Transparency.Count; i++)
            {
                EFFECTPARAMTRANSPARENCY effectparamtransparencyau = fxsauxnode.List_Transparency.ElementAt(i);
                if (i != iposition)
                {
                    templist.AddLast(effectparamtransparencyau);
                }
            }

            //copy back to original
            fxsauxnode.List_Transparency.Clear();
            for (int i = 0; i < templist.Count; i++)
            {
                EFFECTPARAMTRANSPARENCY effectparamtransparencyau = templist.ElementAt(i);
                fxsauxnode.List_Transparency.AddLast(effectparamtransparencyau);
            }
        }
        //************************************************************************
        //************************************************************************
        private void Delete_FXS_Spacial_By_Position(FXSNode fxsauxnode, int iposition)
        {
            // Same removal by index, for the position entries that every layer type carries.
            LinkedList<EFFECTPARAMPOSITION> templist = new LinkedList<EFFECTPARAMPOSITION>();

            for (int i = 0; i < fxsauxnode.List_Spacial.Count; i++)
            {
                EFFECTPARAMPOSITION effectparampositionau = fxsauxnode.List_Spacial.ElementAt(i);
                if (i != iposition)
                {
                    templist.AddLast(effectparampositionau);
                }
            }

            //copy back to original
            fxsauxnode.List_Spacial.Clear();
            for (int i = 0; i < templist.Count; i++)
            {
                EFFECTPARAMPOSITION effectparampositionau = templist.ElementAt(i);
                fxsauxnode.List_Spacial.AddLast(effectparampositionau);
            }
        }
        //************************************************************************
        //************************************************************************
        private void Delete_FXS_Keyframe_By_Position(FXSNode fxsauxnode, int iposition)
        {
            // iposition is a frame number, compared against the stored key frame values, not an
            // index. For example, with positions {0, 12, 30} and iposition 12, the match is at i =
            // 1, and positions become {0, 30}.
            LinkedList<int> templist = new LinkedList<int>();

            for (int i = 0; i < fxsauxnode.List_Key_Frame_Positions.Count; i++)
            {
                int iafterframe = fxsauxnode.List_Key_Frame_Positions.ElementAt(i);
                // Key frames whose frame number differs are kept. A frame number that is not in
                // the list leaves all the lists with the same contents.
                if (iafterframe != iposition)
                {
                    templist.AddLast(iafterframe);
                }
                else
                {
                    //erase corresponding keyframe
                    switch (fxsauxnode.m_type)
                    {
                        // The matching index i removes the entry at the same place in the list for
                        // the layer's type. This relies on that list being in the same order as
                        // List_Key_Frame_Positions.
                        case EFFECTTYPES.EFFECT_IMAGE:
                            Delete_FXS_Image_By_Position(fxsauxnode, i);
                            break;
                        case EFFECTTYPES.EFFECT_TEXT:
                            Delete_FXS_Text_By_Position(fxsauxnode, i);
                            break;
                        case EFFECTTYPES.EFFECT_RECTANGLE:
                            Delete_FXS_Rectangle_By_Position(fxsauxnode, i);
                            break;
                        case EFFECTTYPES.EFFECT_ELLIPSE:
                            Delete_FXS_Ellipse_By_Position(fxsauxnode, i);
                            break;
                        case EFFECTTYPES.EFFECT_TRIANGLE:
                            Delete_FXS_Triangle_By_Position(fxsauxnode, i);
                            break;

                    }

                    

                    //other common key frames
                    Delete_FXS_Transparency_By_Position(fxsauxnode, i);
                    Delete_FXS_Spacial_By_Position(fxsauxnode, i);
                }
            }

            //copy back to original
            fxsauxnode.List_Key_Frame_Positions.Clear();
            // The positions list is refilled in place after the other lists have already lost
            // their entry at the matched index.
            for (int i = 0; i < templist.Count; i++)
            {
                int iafterframe = templist.ElementAt(i);
                fxsauxnode.List_Key_Frame_Positions.AddLast(iafterframe);
            }
        }
        //************************************************************************
        //************************************************************************
        private void gvRight_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
        }
        //************************************************************************
        //************************************************************************
    }
}
