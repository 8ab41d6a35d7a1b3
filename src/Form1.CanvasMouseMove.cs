/*
 * Handles mouse movement over the canvas picture box for the layer selected in the grid. While the
 * button is held (bpicturebox1mousedown), the mode in itypeofFXSmousemanipulation chooses one of
 * three actions: moving, resizing from one of four corners, or rotating. The matching branch
 * rewrites the layer's position record for the frame in i_frame_to_draw, using the pointer offset
 * since the press and the values saved at that press, and then enables a timer so the view is
 * refreshed. With the button up, it rebuilds the layer's box in picture-box pixels and sets a
 * cursor that names the handle under the pointer. For text layers it also refits the stored width
 * or height to the aspect of the measured string.
 */
using System.Linq;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Drawing;
#pragma warning disable CS0219

namespace WELTEZA
{
    public partial class Form1 : Form
    {
        // MOUSE
        private void pictureBox1_MouseMove(object sender, MouseEventArgs e) {
            // With no layers there is nothing to act on. Returning here also keeps the ElementAt
            // call below from running on an empty list.
            if (List_FXS_Nodes.Count == 0) { return; }
            // A negative row means no layer is selected in the grid. In that case the handler
            // neither edits values nor changes the cursor.
            if (i_gv_selected_row < 0) { return; }
            // While bsavingfxs is set, every mouse move is ignored. Neither a drag nor the text
            // hover write-back can then alter layer values.
            if (bsavingfxs) { return; }

            // i_gv_selected_row is used directly as a list index, so it must be below
            // List_FXS_Nodes.Count, or ElementAt throws ArgumentOutOfRangeException. The grid row
            // and the list position are taken to match one to one.
            FXSNode m_fxs = List_FXS_Nodes.ElementAt(i_gv_selected_row);

            // These locals are shared by all branches below. Each branch assigns them before
            // reading them, so no value carries over from one mouse move to the next.
            float f_deltax; float f_deltay;
            // Both ratios are only used by the four sizing modes, where they hold the canvas side
            // divided by 2.2.
            float f_W___RATIO; float f_H___RATIO;

            // A fresh bitmap and Graphics are made on every mouse move, after the early returns.
            // Only the text hover case uses g, to measure strings, and both are disposed at the
            // end of the handler.
            Bitmap myBitmap = new Bitmap(pictureBox1.Size.Width, pictureBox1.Size.Height);
            Graphics g = Graphics.FromImage(myBitmap);

            // CLIQUE ESQUERDO PRESSIONADO
            if (bpicturebox1mousedown)
            {
                // MOVING FXS
                switch (itypeofFXSmousemanipulation)
                {
                    // The mode switch has no default case. A mode other than the six handled here
                    // changes nothing, yet the timer below is still enabled. Each inner switch
                    // covers image, text, rectangle, ellipse and triangle layers only and leaves
                    // any other layer type untouched.
                    case FXSMOUSEMANIPULATION.MANIPULATION_MOVE:
                        // All five type cases in the move mode run the same arithmetic on an
                        // EFFECTPARAMPOSITION. The layer type only decides which case is entered,
                        // not how the new position is computed.
                        switch (m_fxs.m_type)
                        {
                            case EFFECTTYPES.EFFECT_IMAGE:
                                // The position record is looked up for the frame being shown, so a
                                // drag edits only that frame's record. A null result leaves this
                                // inner switch with nothing changed.
                                EFFECTPARAMPOSITION eFxSC_Image = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Image == null) { break; }

                                // Offsets are measured from the pointer position saved at the
                                // press, not from the previous move. Each move rebuilds the
                                // position from the start values, so the result depends only on
                                // where the pointer is now and not on the path taken to get there.
                                f_deltax = e.Location.X - eFxSC_Image.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Image.i_mouse_y_on_start_of_moving;
                                // Taking the absolute value and then testing the sign below
                                // amounts to adding the signed offset. f_absdeltax and the other
                                // locals declared in this first case belong to the whole switch
                                // block, so later cases assign them without declaring them again.
                                // Moving or deleting this case means moving those declarations
                                // too.
                                float f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                float f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                // Pixels become a percentage of the canvas. On a canvas 500 pixels
                                // wide, a 50 pixel drag gives 100 * 50 / 500 = 10. Positions are
                                // stored as percentages, so the hover branch below converts them
                                // back to pixels. A zero-width canvas makes this float division
                                // give infinity, or NaN when the offset is also zero.
                                float f_xincrementpercentage = 100 * f_absdeltax / (float)rectangle_Square_Canvas.Width;
                                float f_yincrementpercentage = 100 * f_absdeltay / (float)rectangle_Square_Canvas.Height;
                                float f_x = 0;
                                // The (int) cast drops the fraction of the start X before the
                                // offset is applied. A start X of 12.7 with a 10 percent drag to
                                // the right gives 12 + 10 = 22, and the same drag to the left
                                // gives 2.
                                if (f_deltax < 0) { f_x = (int)eFxSC_Image.m_X_On_Start_Of_Moving - f_xincrementpercentage; }
                                else { f_x = (int)eFxSC_Image.m_X_On_Start_Of_Moving + f_xincrementpercentage; }
                                // m_X now holds the new centre, with 0 and 100 meaning the canvas
                                // edges. No move case limits it to that range, so a layer can be
                                // dragged past the edge.
                                eFxSC_Image.m_X = f_x;
                                float f_y = 0;
                                // Here the start Y is used without an (int) cast, so its fraction
                                // is kept. A start Y of 12.7 with a 10 percent drag downward gives
                                // 22.7.
                                if (f_deltay < 0) { f_y = eFxSC_Image.m_Y_On_Start_Of_Moving - f_yincrementpercentage; }
                                else { f_y = eFxSC_Image.m_Y_On_Start_Of_Moving + f_yincrementpercentage; }
                                eFxSC_Image.m_Y = f_y;
                                // This break leaves only the inner type switch. The break after
                                // that switch then ends the move mode.
                                break;

                            // Text layers move exactly as images do, except that both start
                            // coordinates are truncated by (int).
                            case EFFECTTYPES.EFFECT_TEXT:
                                EFFECTPARAMPOSITION eFxSC_Text = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Text == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Text.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Text.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                // Same scaling as for images: 100 times the pixel offset over the
                                // canvas width, or over the height for Y. A drag across the full
                                // canvas width therefore changes m_X by 100.
                                f_xincrementpercentage = 100 * f_absdeltax / (float)rectangle_Square_Canvas.Width;
                                f_yincrementpercentage = 100 * f_absdeltay / (float)rectangle_Square_Canvas.Height;
                                f_x = 0;
                                if (f_deltax < 0) { f_x = (int)eFxSC_Text.m_X_On_Start_Of_Moving - f_xincrementpercentage; }
                                else { f_x = (int)eFxSC_Text.m_X_On_Start_Of_Moving + f_xincrementpercentage; }
                                eFxSC_Text.m_X = f_x;
                                f_y = 0;
                                // For Y the canvas height is the divisor. With a canvas 400 pixels
                                // high and a 40 pixel drag upward, a start Y of 50 becomes 50 - 10
                                // = 40.
                                if (f_deltay < 0) { f_y = (int)eFxSC_Text.m_Y_On_Start_Of_Moving - f_yincrementpercentage; }
                                else { f_y = (int)eFxSC_Text.m_Y_On_Start_Of_Moving + f_yincrementpercentage; }
                                eFxSC_Text.m_Y = f_y;
                                break;

                            // Rectangle layers use the same move arithmetic, with truncated start
                            // values.
                            case EFFECTTYPES.EFFECT_RECTANGLE:
                                EFFECTPARAMPOSITION eFxSC_Rectangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Rectangle == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Rectangle.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Rectangle.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_xincrementpercentage = 100 * f_absdeltax / (float)rectangle_Square_Canvas.Width;
                                f_yincrementpercentage = 100 * f_absdeltay / (float)rectangle_Square_Canvas.Height;
                                f_x = 0;
                                if (f_deltax < 0) { f_x = (int)eFxSC_Rectangle.m_X_On_Start_Of_Moving - f_xincrementpercentage; }
                                else { f_x = (int)eFxSC_Rectangle.m_X_On_Start_Of_Moving + f_xincrementpercentage; }
                                eFxSC_Rectangle.m_X = f_x;
                                f_y = 0;
                                if (f_deltay < 0) { f_y = (int)eFxSC_Rectangle.m_Y_On_Start_Of_Moving - f_yincrementpercentage; }
                                else { f_y = (int)eFxSC_Rectangle.m_Y_On_Start_Of_Moving + f_yincrementpercentage; }
                                eFxSC_Rectangle.m_Y = f_y;
                                break;

                            // Ellipse layers move by the same rule. The extra parentheses around
                            // the cast do not change the result.
                            case EFFECTTYPES.EFFECT_ELLIPSE:
                                EFFECTPARAMPOSITION eFxSC_Ellipse = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Ellipse == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Ellipse.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Ellipse.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_xincrementpercentage = 100 * f_absdeltax / (float)rectangle_Square_Canvas.Width;
                                f_yincrementpercentage = 100 * f_absdeltay / (float)rectangle_Square_Canvas.Height;
                                f_x = 0;
                                if (f_deltax < 0) { f_x = ((int)eFxSC_Ellipse.m_X_On_Start_Of_Moving) - f_xincrementpercentage; }
                                else { f_x = ((int)eFxSC_Ellipse.m_X_On_Start_Of_Moving) + f_xincrementpercentage; }
                                eFxSC_Ellipse.m_X = f_x;
                                f_y = 0;
                                if (f_deltay < 0) { f_y = ((int)eFxSC_Ellipse.m_Y_On_Start_Of_Moving) - f_yincrementpercentage; }
                                else { f_y = ((int)eFxSC_Ellipse.m_Y_On_Start_Of_Moving) + f_yincrementpercentage; }
                                eFxSC_Ellipse.m_Y = f_y;
                                break;

                            // Triangle layers are moved with the same formula and the same
                            // truncation of the start coordinates.
                            case EFFECTTYPES.EFFECT_TRIANGLE:
                                EFFECTPARAMPOSITION eFxSC_Triangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Triangle == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Triangle.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Triangle.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_xincrementpercentage = 100 * f_absdeltax / (float)rectangle_Square_Canvas.Width;
                                f_yincrementpercentage = 100 * f_absdeltay / (float)rectangle_Square_Canvas.Height;
                                f_x = 0;
                                if (f_deltax < 0) { f_x = ((int)eFxSC_Triangle.m_X_On_Start_Of_Moving) - f_xincrementpercentage; }
                                else { f_x = ((int)eFxSC_Triangle.m_X_On_Start_Of_Moving) + f_xincrementpercentage; }
                                eFxSC_Triangle.m_X = f_x;
                                f_y = 0;
                                if (f_deltay < 0) { f_y = ((int)eFxSC_Triangle.m_Y_On_Start_Of_Moving) - f_yincrementpercentage; }
                                else { f_y = ((int)eFxSC_Triangle.m_Y_On_Start_Of_Moving) + f_yincrementpercentage; }
                                eFxSC_Triangle.m_Y = f_y;
                                break;
                        }
                        // Ends the move mode. Control then reaches the line that enables the
                        // redraw timer.
                        break;

                    // Top-left corner sizing. Dragging left grows the width and dragging right
                    // shrinks it; dragging up grows the height and dragging down shrinks it. m_X
                    // and m_Y are not touched, and the hover branch places the box centred on
                    // them, so the box changes size on both sides of its centre instead of staying
                    // pinned at the opposite corner.
                    case FXSMOUSEMANIPULATION.MANIPULATION_SIZE_LEFT_TOP:
                        switch (m_fxs.m_type)
                        {
                            case EFFECTTYPES.EFFECT_IMAGE:
                                EFFECTPARAMPOSITION eFxSC_Image = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Image == null) { break; }

                                // Sizing reuses the press point stored in the
                                // i_mouse_*_on_start_of_moving fields, while the sizes start from
                                // m_W_On_Start_Of_Sizing and m_H_On_Start_Of_Sizing. Both sets
                                // must hold the values from the press.
                                f_deltax = e.Location.X - eFxSC_Image.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Image.i_mouse_y_on_start_of_moving;

                                // Holds the absolute horizontal offset. Only the sign of f_deltax
                                // decides whether the width grows or shrinks below.
                                float f_M_X_increment = f_deltax;
                                if (f_deltax < 0) { f_M_X_increment = -1 * f_deltax; }
                                float f_M_Y_increment = f_deltay;
                                if (f_deltay < 0) { f_M_Y_increment = -1 * f_deltay; }

                                // Size changes are scaled against the canvas side divided by 2.2,
                                // not the whole side, so a drag changes size 2.2 times as much as
                                // the same drag changes position. A canvas 440 pixels wide gives a
                                // divisor of 200.
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;

                                // With that divisor of 200, a 20 pixel drag gives 100 * 20 / 200 =
                                // 10 percent added to or removed from the width.
                                float w_incrementpercentage = 100 * f_M_X_increment / f_W___RATIO;
                                float h_incrementpercentage = 100 * f_M_Y_increment / f_H___RATIO;
                                float W_auxiliar = 0;
                                float H_auxiliar = 0;

                                // A leftward offset grows the width. A start width of 30.6 is
                                // truncated to 30, so a 10 percent drag to the left gives 40 and
                                // the same drag to the right gives 20.
                                if (f_deltax < 0) { W_auxiliar = (int)eFxSC_Image.m_W_On_Start_Of_Sizing + w_incrementpercentage; }
                                else { W_auxiliar = (int)eFxSC_Image.m_W_On_Start_Of_Sizing - w_incrementpercentage; }

                                // CONTROL WIDTH SIZE
                                if (W_auxiliar < iminimumsidesize) {
                                    // When the width would fall below iminimumsidesize, it is not
                                    // stored and the height step is skipped. The layer keeps the
                                    // size left by the previous move, and sendMouseUp is called on
                                    // this move.
                                    sendMouseUp();
                                }
                                else {
                                    // The width is stored before the height is checked. If the
                                    // height test below fails, this move still keeps the new
                                    // width.
                                    eFxSC_Image.m_W = W_auxiliar;
                                    H_auxiliar = 0;
                                    // An upward offset, where f_deltay is negative, grows the
                                    // height, matching the top edge being dragged.
                                    if (f_deltay < 0) { H_auxiliar = (int)eFxSC_Image.m_H_On_Start_Of_Sizing + h_incrementpercentage; }
                                    else { H_auxiliar = (int)eFxSC_Image.m_H_On_Start_Of_Sizing - h_incrementpercentage; }

                                    // CONTROL HEIGHT SIZE
                                    if (H_auxiliar < iminimumsidesize) {
                                        // A height below the minimum leaves m_H at its previous
                                        // value, while m_W keeps the value just written.
                                        sendMouseUp();
                                    }
                                    else eFxSC_Image.m_H = H_auxiliar;
                                }
                                break;

                            // Text layers resize from the top-left with the same formula. The
                            // hover branch can later replace one side from the text's measured
                            // aspect, so a resized text box may change shape again once the button
                            // is released.
                            case EFFECTTYPES.EFFECT_TEXT:
                                EFFECTPARAMPOSITION eFxSC_Text = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Text == null) { break; }

                                // Here too, the offsets come from the press point saved in the
                                // moving fields.
                                f_deltax = e.Location.X - eFxSC_Text.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Text.i_mouse_y_on_start_of_moving;

                                f_M_X_increment = f_deltax;
                                if (f_deltax < 0) { f_M_X_increment = -1 * f_deltax; }
                                f_M_Y_increment = f_deltay;
                                if (f_deltay < 0) { f_M_Y_increment = -1 * f_deltay; }

                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;

                                w_incrementpercentage = 100 * f_M_X_increment / f_W___RATIO;
                                h_incrementpercentage = 100 * f_M_Y_increment / f_H___RATIO;
                                W_auxiliar = 0;
                                H_auxiliar = 0;

                                // A leftward offset grows the text width: the truncated start
                                // width plus the percentage, or minus it for a rightward offset.
                                if (f_deltax < 0) { W_auxiliar = (int)eFxSC_Text.m_W_On_Start_Of_Sizing + w_incrementpercentage; }
                                else { W_auxiliar = (int)eFxSC_Text.m_W_On_Start_Of_Sizing - w_incrementpercentage; }

                                // CONTROL WIDTH SIZE
                                if (W_auxiliar < iminimumsidesize) {
                                    sendMouseUp();
                                }
                                else {
                                    // H_auxiliar is assigned on both branches below before it is
                                    // read, so no earlier value reaches m_H.
                                    eFxSC_Text.m_W = W_auxiliar;
                                    if (f_deltay < 0) { H_auxiliar = (int)eFxSC_Text.m_H_On_Start_Of_Sizing + h_incrementpercentage; }
                                    else { H_auxiliar = (int)eFxSC_Text.m_H_On_Start_Of_Sizing - h_incrementpercentage; }

                                    // CONTROL HEIGHT SIZE
                                    if (H_auxiliar < iminimumsidesize) {
                                        sendMouseUp();
                                    }
                                    else eFxSC_Text.m_H = H_auxiliar;
                                }
                                break;

                            // Rectangle layers resize from the top-left exactly as images do.
                            case EFFECTTYPES.EFFECT_RECTANGLE:
                                EFFECTPARAMPOSITION eFxSC_Rectangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Rectangle == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Rectangle.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Rectangle.i_mouse_y_on_start_of_moving;

                                f_M_X_increment = f_deltax;
                                if (f_deltax < 0) { f_M_X_increment = -1 * f_deltax; }
                                f_M_Y_increment = f_deltay;
                                if (f_deltay < 0) { f_M_Y_increment = -1 * f_deltay; }

                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;

                                w_incrementpercentage = 100 * f_M_X_increment / f_W___RATIO;
                                h_incrementpercentage = 100 * f_M_Y_increment / f_H___RATIO;
                                W_auxiliar = 0;
                                H_auxiliar = 0;

                                // As in the image example, a divisor of 200 and a 40 pixel drag to
                                // the left add 20 to the truncated start width.
                                if (f_deltax < 0) { W_auxiliar = (int)eFxSC_Rectangle.m_W_On_Start_Of_Sizing + w_incrementpercentage; }
                                else { W_auxiliar = (int)eFxSC_Rectangle.m_W_On_Start_Of_Sizing - w_incrementpercentage; }

                                // CONTROL WIDTH SIZE
                                if (W_auxiliar < iminimumsidesize) {
                                    sendMouseUp();
                                }
                                else {
                                    eFxSC_Rectangle.m_W = W_auxiliar;

                                    if (f_deltay < 0) { H_auxiliar = (int)eFxSC_Rectangle.m_H_On_Start_Of_Sizing + h_incrementpercentage; }
                                    else { H_auxiliar = (int)eFxSC_Rectangle.m_H_On_Start_Of_Sizing - h_incrementpercentage; }

                                    // CONTROL HEIGHT SIZE
                                    if (H_auxiliar < iminimumsidesize) {
                                        sendMouseUp();
                                    }
                                    else eFxSC_Rectangle.m_H = H_auxiliar;
                                }
                                break;

                            // Ellipse layers use the top-left sizing rule unchanged.
                            case EFFECTTYPES.EFFECT_ELLIPSE:
                                EFFECTPARAMPOSITION eFxSC_Ellipse = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Ellipse == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Ellipse.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Ellipse.i_mouse_y_on_start_of_moving;

                                f_M_X_increment = f_deltax;
                                if (f_deltax < 0) { f_M_X_increment = -1 * f_deltax; }
                                f_M_Y_increment = f_deltay;
                                if (f_deltay < 0) { f_M_Y_increment = -1 * f_deltay; }

                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;

                                w_incrementpercentage = 100 * f_M_X_increment / f_W___RATIO;
                                h_incrementpercentage = 100 * f_M_Y_increment / f_H___RATIO;
                                W_auxiliar = 0;
                                H_auxiliar = 0;

                                if (f_deltax < 0) { W_auxiliar = (int)eFxSC_Ellipse.m_W_On_Start_Of_Sizing + w_incrementpercentage; }
                                else { W_auxiliar = (int)eFxSC_Ellipse.m_W_On_Start_Of_Sizing - w_incrementpercentage; }

                                // CONTROL WIDTH SIZE
                                if (W_auxiliar < iminimumsidesize) {
                                    sendMouseUp();
                                }
                                else {
                                    eFxSC_Ellipse.m_W = W_auxiliar;

                                    H_auxiliar = 0;
                                    if (f_deltay < 0) { H_auxiliar = (int)eFxSC_Ellipse.m_H_On_Start_Of_Sizing + h_incrementpercentage; }
                                    else { H_auxiliar = (int)eFxSC_Ellipse.m_H_On_Start_Of_Sizing - h_incrementpercentage; }

                                    // CONTROL HEIGHT SIZE
                                    if (H_auxiliar < iminimumsidesize) {
                                        sendMouseUp();
                                    }
                                    else eFxSC_Ellipse.m_H = H_auxiliar;
                                }
                                break;

                            // Triangle layers use the same top-left rule, including the order of
                            // checks: width first, then height.
                            case EFFECTTYPES.EFFECT_TRIANGLE:
                                EFFECTPARAMPOSITION eFxSC_Triangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Triangle == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Triangle.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Triangle.i_mouse_y_on_start_of_moving;

                                f_M_X_increment = f_deltax;
                                if (f_deltax < 0) { f_M_X_increment = -1 * f_deltax; }
                                f_M_Y_increment = f_deltay;
                                if (f_deltay < 0) { f_M_Y_increment = -1 * f_deltay; }

                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;

                                w_incrementpercentage = 100 * f_M_X_increment / f_W___RATIO;
                                h_incrementpercentage = 100 * f_M_Y_increment / f_H___RATIO;
                                W_auxiliar = 0;
                                H_auxiliar = 0;

                                if (f_deltax < 0) { W_auxiliar = (int)eFxSC_Triangle.m_W_On_Start_Of_Sizing + w_incrementpercentage; }
                                else { W_auxiliar = (int)eFxSC_Triangle.m_W_On_Start_Of_Sizing - w_incrementpercentage; }

                                // CONTROL WIDTH SIZE
                                if (W_auxiliar < iminimumsidesize) {
                                    sendMouseUp();
                                }
                                else {
                                    eFxSC_Triangle.m_W = W_auxiliar;

                                    if (f_deltay < 0) { H_auxiliar = (int)eFxSC_Triangle.m_H_On_Start_Of_Sizing + h_incrementpercentage; }
                                    else { H_auxiliar = (int)eFxSC_Triangle.m_H_On_Start_Of_Sizing - h_incrementpercentage; }

                                    // CONTROL HEIGHT SIZE
                                    if (H_auxiliar < iminimumsidesize) {
                                        sendMouseUp();
                                    }
                                    else eFxSC_Triangle.m_H = H_auxiliar;
                                }
                                break;
                        }
                        // Ends the top-left sizing mode.
                        break;

                    // Top-right corner sizing. Dragging right grows the width and dragging left
                    // shrinks it. As with the top-left corner, dragging up grows the height and
                    // dragging down shrinks it.
                    case FXSMOUSEMANIPULATION.MANIPULATION_SIZE_RIGHT_TOP:
                        switch (m_fxs.m_type)
                        {
                            case EFFECTTYPES.EFFECT_IMAGE:
                                EFFECTPARAMPOSITION eFxSC_Image = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Image == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Image.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Image.i_mouse_y_on_start_of_moving;
                                // These locals are declared again because this inner switch is a
                                // separate block from the top-left one. Within this block they are
                                // once more shared by the later cases.
                                float f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                float f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                // Same scaling as the top-left mode. A canvas side of 330 pixels
                                // gives a divisor of 150, so a 15 pixel offset is 10 percent.
                                float w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                float h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;
                                float W_auxiliar = 0;
                                float H_auxiliar = 0;
                                // The sign rule is the opposite of the top-left corner: a leftward
                                // offset subtracts. A start width of 25 with a 10 percent drag to
                                // the right becomes 35, and with the same drag to the left it
                                // becomes 15.
                                if (f_deltax < 0) { W_auxiliar = (int)eFxSC_Image.m_W_On_Start_Of_Sizing - w_incrementpercentage; }
                                else { W_auxiliar = (int)eFxSC_Image.m_W_On_Start_Of_Sizing + w_incrementpercentage; }

                                // controle tamanho Width
                                if (W_auxiliar < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Image.m_W = W_auxiliar;

                                    // The height sign rule matches the top-left corner: an upward
                                    // offset, where f_deltay is negative, adds.
                                    if (f_deltay < 0) { H_auxiliar = (int)eFxSC_Image.m_H_On_Start_Of_Sizing + h_incrementpercentage; }
                                    else { H_auxiliar = (int)eFxSC_Image.m_H_On_Start_Of_Sizing - h_incrementpercentage; }

                                    // controle tamanho Height
                                    if (H_auxiliar < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Image.m_H = H_auxiliar;
                                }
                                break;

                            // Text layers follow the top-right rule.
                            case EFFECTTYPES.EFFECT_TEXT:
                                EFFECTPARAMPOSITION eFxSC_Text = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Text == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Text.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Text.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;
                                W_auxiliar = 0;
                                H_auxiliar = 0;
                                // A rightward offset grows the text width, as in the image case.
                                if (f_deltax < 0) { W_auxiliar = (int)eFxSC_Text.m_W_On_Start_Of_Sizing - w_incrementpercentage; }
                                else { W_auxiliar = (int)eFxSC_Text.m_W_On_Start_Of_Sizing + w_incrementpercentage; }
                                
                                // controle tamanho Width
                                if (W_auxiliar < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Text.m_W = W_auxiliar;

                                    // As for the other layers in this mode, moving down shrinks
                                    // the height and moving up grows it.
                                    if (f_deltay < 0) { H_auxiliar = (int)eFxSC_Text.m_H_On_Start_Of_Sizing + h_incrementpercentage; }
                                    else { H_auxiliar = (int)eFxSC_Text.m_H_On_Start_Of_Sizing - h_incrementpercentage; }

                                    // controle tamanho Height
                                    if (H_auxiliar < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Text.m_H = H_auxiliar;
                                }
                                break;

                            // Rectangle layers use the top-right rule unchanged.
                            case EFFECTTYPES.EFFECT_RECTANGLE:
                                EFFECTPARAMPOSITION eFxSC_Rectangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Rectangle == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Rectangle.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Rectangle.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;
                                W_auxiliar = 0;
                                H_auxiliar = 0;
                                if (f_deltax < 0) { W_auxiliar = (int)eFxSC_Rectangle.m_W_On_Start_Of_Sizing - w_incrementpercentage; }
                                else { W_auxiliar = (int)eFxSC_Rectangle.m_W_On_Start_Of_Sizing + w_incrementpercentage; }

                                // controle tamanho Width
                                if (W_auxiliar < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Rectangle.m_W = W_auxiliar;

                                    if (f_deltay < 0) { H_auxiliar = (int)eFxSC_Rectangle.m_H_On_Start_Of_Sizing + h_incrementpercentage; }
                                    else { H_auxiliar = (int)eFxSC_Rectangle.m_H_On_Start_Of_Sizing - h_incrementpercentage; }

                                    // controle tamanho Height
                                    if (H_auxiliar < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Rectangle.m_H = H_auxiliar;
                                }

                                break;

                            // Ellipse layers use the top-right rule. H_auxiliar is set to zero
                            // again before use, which has no effect because both branches assign
                            // it.
                            case EFFECTTYPES.EFFECT_ELLIPSE:
                                EFFECTPARAMPOSITION eFxSC_Ellipse = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Ellipse == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Ellipse.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Ellipse.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;
                                W_auxiliar = 0;
                                H_auxiliar = 0;
                                if (f_deltax < 0) { W_auxiliar = (int)eFxSC_Ellipse.m_W_On_Start_Of_Sizing - w_incrementpercentage; }
                                else { W_auxiliar = (int)eFxSC_Ellipse.m_W_On_Start_Of_Sizing + w_incrementpercentage; }

                                // controle tamanho Width
                                if (W_auxiliar < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Ellipse.m_W = W_auxiliar;

                                    H_auxiliar = 0;
                                    if (f_deltay < 0) { H_auxiliar = (int)eFxSC_Ellipse.m_H_On_Start_Of_Sizing + h_incrementpercentage; }
                                    else { H_auxiliar = (int)eFxSC_Ellipse.m_H_On_Start_Of_Sizing - h_incrementpercentage; }
                                    
                                    // controle tamanho Height
                                    if (H_auxiliar < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Ellipse.m_H = H_auxiliar;
                                }

                                break;

                            // Triangle layers use the top-right rule.
                            case EFFECTTYPES.EFFECT_TRIANGLE:
                                EFFECTPARAMPOSITION eFxSC_Triangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Triangle == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Triangle.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Triangle.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;
                                // H_auxiliar is not reset in this case. It is assigned on both
                                // branches before being read, so a value from an earlier case
                                // never reaches m_H.
                                W_auxiliar = 0;
                                if (f_deltax < 0) { W_auxiliar = (int)eFxSC_Triangle.m_W_On_Start_Of_Sizing - w_incrementpercentage; }
                                else { W_auxiliar = (int)eFxSC_Triangle.m_W_On_Start_Of_Sizing + w_incrementpercentage; }
                                
                                // controle tamanho Width
                                if (W_auxiliar < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Triangle.m_W = W_auxiliar;

                                    if (f_deltay < 0) { H_auxiliar = (int)eFxSC_Triangle.m_H_On_Start_Of_Sizing + h_incrementpercentage; }
                                    else { H_auxiliar = (int)eFxSC_Triangle.m_H_On_Start_Of_Sizing - h_incrementpercentage; }

                                    // controle tamanho Height
                                    if (H_auxiliar < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Triangle.m_H = H_auxiliar;
                                }
                                break;
                        }
                        // Ends the top-right sizing mode.
                        break;

                    // Bottom-left corner sizing. Dragging left grows the width and dragging right
                    // shrinks it; dragging down grows the height and dragging up shrinks it.
                    case FXSMOUSEMANIPULATION.MANIPULATION_SIZE_LEFT_BOTTOM:
                        switch (m_fxs.m_type)
                        {
                            case EFFECTTYPES.EFFECT_IMAGE:
                                EFFECTPARAMPOSITION eFxSC_Image = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Image == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Image.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Image.i_mouse_y_on_start_of_moving;
                                float f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                float f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                float w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                float h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;

                                // Despite their names, f_deltaw and f_deltah hold the new width
                                // and height, not differences. They are compared with
                                // iminimumsidesize directly.
                                float f_deltaw = 0;
                                float f_deltah = 0;

                                // A leftward offset adds. A start width of 50 with a 5 percent
                                // drag to the left gives 55, and the same drag to the right gives
                                // 45.
                                if (f_deltax < 0) { f_deltaw = (int)eFxSC_Image.m_W_On_Start_Of_Sizing + w_incrementpercentage; }
                                else { f_deltaw = (int)eFxSC_Image.m_W_On_Start_Of_Sizing - w_incrementpercentage; }

                                // A width below the minimum leaves both sides unchanged on this
                                // move and calls sendMouseUp.
                                if (f_deltaw < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Image.m_W = f_deltaw;

                                    // A downward offset, where f_deltay is positive, grows the
                                    // height here. This is the reverse of the two top corners.
                                    if (f_deltay < 0) { f_deltah = (int)eFxSC_Image.m_H_On_Start_Of_Sizing - h_incrementpercentage; }
                                    else { f_deltah = (int)eFxSC_Image.m_H_On_Start_Of_Sizing + h_incrementpercentage; }

                                    // The same minimum applies to the height. The width written
                                    // above stays even if this test fails.
                                    if (f_deltah < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Image.m_H = f_deltah;
                                }
                                break;

                            // Text layers use the bottom-left rule unchanged.
                            case EFFECTTYPES.EFFECT_TEXT:
                                EFFECTPARAMPOSITION eFxSC_Text = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Text == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Text.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Text.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;

                                f_deltaw = 0;
                                f_deltah = 0;

                                // Same width rule as for images: the truncated start width plus
                                // the percentage for leftward motion, minus it for rightward
                                // motion.
                                if (f_deltax < 0) { f_deltaw = (int)eFxSC_Text.m_W_On_Start_Of_Sizing + w_incrementpercentage; }
                                else { f_deltaw = (int)eFxSC_Text.m_W_On_Start_Of_Sizing - w_incrementpercentage; }

                                if (f_deltaw < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Text.m_W = f_deltaw;

                                    if (f_deltay < 0) { f_deltah = (int)eFxSC_Text.m_H_On_Start_Of_Sizing - h_incrementpercentage; }
                                    else { f_deltah = (int)eFxSC_Text.m_H_On_Start_Of_Sizing + h_incrementpercentage; }

                                    if (f_deltah < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Text.m_H = f_deltah;
                                }
                                break;

                            // Rectangle layers use the bottom-left rule unchanged.
                            case EFFECTTYPES.EFFECT_RECTANGLE:
                                EFFECTPARAMPOSITION eFxSC_Rectangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Rectangle == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Rectangle.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Rectangle.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;

                                f_deltaw = 0;
                                f_deltah = 0;

                                if (f_deltax < 0) { f_deltaw = (int)eFxSC_Rectangle.m_W_On_Start_Of_Sizing + w_incrementpercentage; }
                                else { f_deltaw = (int)eFxSC_Rectangle.m_W_On_Start_Of_Sizing - w_incrementpercentage; }

                                if (f_deltaw < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Rectangle.m_W = f_deltaw;

                                    if (f_deltay < 0) { f_deltah = (int)eFxSC_Rectangle.m_H_On_Start_Of_Sizing - h_incrementpercentage; }
                                    else { f_deltah = (int)eFxSC_Rectangle.m_H_On_Start_Of_Sizing + h_incrementpercentage; }

                                    if (f_deltah < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Rectangle.m_H = f_deltah;
                                }
                                break;

                            // Ellipse layers use the bottom-left rule. f_deltah is set to zero
                            // inside the else branch, just before both of its assignments.
                            case EFFECTTYPES.EFFECT_ELLIPSE:
                                EFFECTPARAMPOSITION eFxSC_Ellipse = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Ellipse == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Ellipse.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Ellipse.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;

                                f_deltaw = 0;
                                if (f_deltax < 0) { f_deltaw = (int)eFxSC_Ellipse.m_W_On_Start_Of_Sizing + w_incrementpercentage; }
                                else { f_deltaw = (int)eFxSC_Ellipse.m_W_On_Start_Of_Sizing - w_incrementpercentage; }

                                if (f_deltaw < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Ellipse.m_W = f_deltaw;

                                    f_deltah = 0;
                                    if (f_deltay < 0) { f_deltah = (int)eFxSC_Ellipse.m_H_On_Start_Of_Sizing - h_incrementpercentage; }
                                    else { f_deltah = (int)eFxSC_Ellipse.m_H_On_Start_Of_Sizing + h_incrementpercentage; }

                                    if (f_deltah < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Ellipse.m_H = f_deltah;
                                }

                                break;

                            // Triangle layers use the bottom-left rule.
                            case EFFECTTYPES.EFFECT_TRIANGLE:
                                EFFECTPARAMPOSITION eFxSC_Triangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Triangle == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Triangle.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Triangle.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;

                                f_deltaw = 0;
                                if (f_deltax < 0) { f_deltaw = (int)eFxSC_Triangle.m_W_On_Start_Of_Sizing + w_incrementpercentage; }
                                else { f_deltaw = (int)eFxSC_Triangle.m_W_On_Start_Of_Sizing - w_incrementpercentage; }

                                if (f_deltaw < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Triangle.m_W = f_deltaw;

                                    if (f_deltay < 0) { f_deltah = (int)eFxSC_Triangle.m_H_On_Start_Of_Sizing - h_incrementpercentage; }
                                    else { f_deltah = (int)eFxSC_Triangle.m_H_On_Start_Of_Sizing + h_incrementpercentage; }

                                    if (f_deltah < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Triangle.m_H = f_deltah;
                                }
                                break;
                        }
                        // Ends the bottom-left sizing mode.
                        break;

                    // Bottom-right corner sizing. Both sides follow the pointer directly: dragging
                    // right grows the width and dragging down grows the height, and the opposite
                    // directions shrink them.
                    case FXSMOUSEMANIPULATION.MANIPULATION_SIZE_RIGHT_BOTTOM:
                        switch (m_fxs.m_type)
                        {
                            case EFFECTTYPES.EFFECT_IMAGE:
                                EFFECTPARAMPOSITION eFxSC_Image = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Image == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Image.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Image.i_mouse_y_on_start_of_moving;
                                float f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                float f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                float w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                float h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;

                                float f_deltaw = 0;
                                float f_deltah = 0;

                                // With a canvas side of 220 the divisor is 100. A start width of
                                // 20 with a 30 pixel drag to the right becomes 20 + 30 = 50.
                                if (f_deltax < 0) { f_deltaw = (int)eFxSC_Image.m_W_On_Start_Of_Sizing - w_incrementpercentage; }
                                else { f_deltaw = (int)eFxSC_Image.m_W_On_Start_Of_Sizing + w_incrementpercentage; }

                                if (f_deltaw < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Image.m_W = f_deltaw;

                                    f_deltah = 0;
                                    // A downward offset grows the height, as in the bottom-left
                                    // mode.
                                    if (f_deltay < 0) { f_deltah = (int)eFxSC_Image.m_H_On_Start_Of_Sizing - h_incrementpercentage; }
                                    else { f_deltah = (int)eFxSC_Image.m_H_On_Start_Of_Sizing + h_incrementpercentage; }

                                    if (f_deltah < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Image.m_H = f_deltah;
                                }
                                break;

                            // Text layers use the bottom-right rule unchanged.
                            case EFFECTTYPES.EFFECT_TEXT:
                                EFFECTPARAMPOSITION eFxSC_Text = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Text == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Text.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Text.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;

                                f_deltaw = 0;
                                f_deltah = 0;

                                if (f_deltax < 0) { f_deltaw = (int)eFxSC_Text.m_W_On_Start_Of_Sizing - w_incrementpercentage; }
                                else { f_deltaw = (int)eFxSC_Text.m_W_On_Start_Of_Sizing + w_incrementpercentage; }

                                if (f_deltaw < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Text.m_W = f_deltaw;

                                    f_deltah = 0;
                                    if (f_deltay < 0) { f_deltah = (int)eFxSC_Text.m_H_On_Start_Of_Sizing - h_incrementpercentage; }
                                    else { f_deltah = (int)eFxSC_Text.m_H_On_Start_Of_Sizing + h_incrementpercentage; }

                                    if (f_deltah < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Text.m_H = f_deltah;
                                }
                                break;

                            // Rectangle layers use the bottom-right rule unchanged.
                            case EFFECTTYPES.EFFECT_RECTANGLE:
                                EFFECTPARAMPOSITION eFxSC_Rectangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Rectangle == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Rectangle.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Rectangle.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;

                                f_deltaw = 0;
                                f_deltah = 0;

                                if (f_deltax < 0) { f_deltaw = (int)eFxSC_Rectangle.m_W_On_Start_Of_Sizing - w_incrementpercentage; }
                                else { f_deltaw = (int)eFxSC_Rectangle.m_W_On_Start_Of_Sizing + w_incrementpercentage; }

                                if (f_deltaw < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Rectangle.m_W = f_deltaw;

                                    if (f_deltay < 0) { f_deltah = (int)eFxSC_Rectangle.m_H_On_Start_Of_Sizing - h_incrementpercentage; }
                                    else { f_deltah = (int)eFxSC_Rectangle.m_H_On_Start_Of_Sizing + h_incrementpercentage; }

                                    if (f_deltah < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Rectangle.m_H = f_deltah;
                                }
                                break;

                            // Ellipse layers use the bottom-right rule.
                            case EFFECTTYPES.EFFECT_ELLIPSE:
                                EFFECTPARAMPOSITION eFxSC_Ellipse = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Ellipse == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Ellipse.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Ellipse.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;

                                f_deltaw = 0;
                                if (f_deltax < 0) { f_deltaw = (int)eFxSC_Ellipse.m_W_On_Start_Of_Sizing - w_incrementpercentage; }
                                else { f_deltaw = (int)eFxSC_Ellipse.m_W_On_Start_Of_Sizing + w_incrementpercentage; }

                                if (f_deltaw < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Ellipse.m_W = f_deltaw;

                                    f_deltah = 0;
                                    if (f_deltay < 0) { f_deltah = (int)eFxSC_Ellipse.m_H_On_Start_Of_Sizing - h_incrementpercentage; }
                                    else { f_deltah = (int)eFxSC_Ellipse.m_H_On_Start_Of_Sizing + h_incrementpercentage; }

                                    if (f_deltah < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Ellipse.m_H = f_deltah;
                                }

                                break;

                            // Triangle layers use the bottom-right rule.
                            case EFFECTTYPES.EFFECT_TRIANGLE:
                                EFFECTPARAMPOSITION eFxSC_Triangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Triangle == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Triangle.i_mouse_x_on_start_of_moving;
                                f_deltay = e.Location.Y - eFxSC_Triangle.i_mouse_y_on_start_of_moving;
                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_absdeltay = f_deltay;
                                if (f_deltay < 0) { f_absdeltay = -1 * f_deltay; }
                                f_W___RATIO = rectangle_Square_Canvas.Width / 2.2f;
                                f_H___RATIO = rectangle_Square_Canvas.Height / 2.2f;
                                w_incrementpercentage = 100 * f_absdeltax / f_W___RATIO;
                                h_incrementpercentage = 100 * f_absdeltay / f_H___RATIO;

                                f_deltaw = 0;
                                if (f_deltax < 0) { f_deltaw = (int)eFxSC_Triangle.m_W_On_Start_Of_Sizing - w_incrementpercentage; }
                                else { f_deltaw = (int)eFxSC_Triangle.m_W_On_Start_Of_Sizing + w_incrementpercentage; }

                                if (f_deltaw < iminimumsidesize) { sendMouseUp(); }
                                else {
                                    eFxSC_Triangle.m_W = f_deltaw;

                                    if (f_deltay < 0) { f_deltah = (int)eFxSC_Triangle.m_H_On_Start_Of_Sizing - h_incrementpercentage; }
                                    else { f_deltah = (int)eFxSC_Triangle.m_H_On_Start_Of_Sizing + h_incrementpercentage; }

                                    if (f_deltah < iminimumsidesize) { sendMouseUp(); }
                                    else eFxSC_Triangle.m_H = f_deltah;
                                }
                                break;
                        }
                        // Ends the bottom-right sizing mode.
                        break;
                        
                    // Rotation reads only the horizontal pointer offset. Vertical motion has no
                    // effect on the angle.
                    case FXSMOUSEMANIPULATION.MANIPULATION_ROTATE:
                        switch (m_fxs.m_type)
                        {
                            case EFFECTTYPES.EFFECT_IMAGE:
                                EFFECTPARAMPOSITION eFxSC_Image = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Image == null) { break; }

                                // The offset is again measured from the press point, and the angle
                                // is rebuilt from the angle saved at the start of the rotation.
                                f_deltax = e.Location.X - eFxSC_Image.i_mouse_x_on_start_of_moving;
                                // ixrotationmultiplier scales the pixel offset before the angle is
                                // computed. A negative multiplier reverses the turning direction,
                                // and zero stops rotation.
                                f_deltax *= ixrotationmultiplier;

                                float f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                // The scaled offset is multiplied by 100 and divided by 360, so
                                // each unit is 100/360 of a degree. A scaled offset of 36 turns
                                // the layer 10 degrees.
                                float f_xincrementpercentage = 100 * f_absdeltax / 360;
                                float f_angle = 0;
                                if (f_deltax < 0) {
                                    // The start angle is truncated before the offset is
                                    // subtracted. Only the lower limit is checked on this branch:
                                    // a start of -170.5 becomes -170, and a 20 degree turn to the
                                    // left would give -190, which is clamped to -180.
                                    f_angle = (int)eFxSC_Image.f_Rotation_Angle_In_Degrees_on_start_of_rotation - f_xincrementpercentage;
                                    if (f_angle < -180) { f_angle = -180; }
                                }
                                else {
                                    // Only the upper limit is checked on this branch. A start of
                                    // 170 with a 20 degree turn to the right gives 190, which is
                                    // clamped to 180.
                                    f_angle = (int)eFxSC_Image.f_Rotation_Angle_In_Degrees_on_start_of_rotation + f_xincrementpercentage;
                                    if (f_angle > 180) { f_angle = 180; }
                                }

                                // Only the live angle is written. The start angle stays as it was,
                                // so the next move recomputes from the same base.
                                eFxSC_Image.m_Rotation_Angle_In_Degrees = f_angle;

                                break;

                            // Text layers rotate by the same rule and the same clamps.
                            case EFFECTTYPES.EFFECT_TEXT:
                                EFFECTPARAMPOSITION eFxSC_Text = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Text == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Text.i_mouse_x_on_start_of_moving;
                                f_deltax *= ixrotationmultiplier;

                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_xincrementpercentage = 100 * f_absdeltax / 360;
                                f_angle = 0;
                                if (f_deltax < 0) {
                                    f_angle = (int)eFxSC_Text.f_Rotation_Angle_In_Degrees_on_start_of_rotation - f_xincrementpercentage;
                                    if (f_angle < -180) { f_angle = -180; }
                                }
                                else {
                                    f_angle = (int)eFxSC_Text.f_Rotation_Angle_In_Degrees_on_start_of_rotation + f_xincrementpercentage;
                                    if (f_angle > 180) { f_angle = 180; }
                                }

                                eFxSC_Text.m_Rotation_Angle_In_Degrees = f_angle;

                                break;

                            // Rectangle layers rotate by the same rule.
                            case EFFECTTYPES.EFFECT_RECTANGLE:
                                EFFECTPARAMPOSITION eFxSC_Rectangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Rectangle == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Rectangle.i_mouse_x_on_start_of_moving;
                                f_deltax *= ixrotationmultiplier;

                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_xincrementpercentage = 100 * f_absdeltax / 360;
                                f_angle = 0;
                                if (f_deltax < 0) {
                                    f_angle = (int)eFxSC_Rectangle.f_Rotation_Angle_In_Degrees_on_start_of_rotation - f_xincrementpercentage;
                                    if (f_angle < -180) { f_angle = -180; }
                                }
                                else {
                                    f_angle = (int)eFxSC_Rectangle.f_Rotation_Angle_In_Degrees_on_start_of_rotation + f_xincrementpercentage;
                                    if (f_angle > 180) { f_angle = 180; }
                                }

                                eFxSC_Rectangle.m_Rotation_Angle_In_Degrees = f_angle;

                                break;

                            // Ellipse layers rotate by the same rule.
                            case EFFECTTYPES.EFFECT_ELLIPSE:
                                EFFECTPARAMPOSITION eFxSC_Ellipse = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Ellipse == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Ellipse.i_mouse_x_on_start_of_moving;
                                f_deltax *= ixrotationmultiplier;

                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_xincrementpercentage = 100 * f_absdeltax / 360;
                                f_angle = 0;
                                if (f_deltax < 0) {
                                    f_angle = (int)eFxSC_Ellipse.f_Rotation_Angle_In_Degrees_on_start_of_rotation - f_xincrementpercentage;
                                    if (f_angle < -180) { f_angle = -180; }
                                }
                                else {
                                    f_angle = (int)eFxSC_Ellipse.f_Rotation_Angle_In_Degrees_on_start_of_rotation + f_xincrementpercentage;
                                    if (f_angle > 180) { f_angle = 180; }
                                }

                                eFxSC_Ellipse.m_Rotation_Angle_In_Degrees = f_angle;

                                break;

                            // Triangle layers rotate by the same rule.
                            case EFFECTTYPES.EFFECT_TRIANGLE:
                                EFFECTPARAMPOSITION eFxSC_Triangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                                if (eFxSC_Triangle == null) { break; }

                                f_deltax = e.Location.X - eFxSC_Triangle.i_mouse_x_on_start_of_moving;
                                f_deltax *= ixrotationmultiplier;

                                f_absdeltax = f_deltax;
                                if (f_deltax < 0) { f_absdeltax = -1 * f_deltax; }
                                f_xincrementpercentage = 100 * f_absdeltax / 360;
                                f_angle = 0;
                                if (f_deltax < 0) {
                                    f_angle = (int)eFxSC_Triangle.f_Rotation_Angle_In_Degrees_on_start_of_rotation - f_xincrementpercentage;
                                    if (f_angle < -180) { f_angle = -180; }
                                }
                                else {
                                    f_angle = (int)eFxSC_Triangle.f_Rotation_Angle_In_Degrees_on_start_of_rotation + f_xincrementpercentage;
                                    if (f_angle > 180) { f_angle = 180; }
                                }

                                eFxSC_Triangle.m_Rotation_Angle_In_Degrees = f_angle;

                                break;
                        }
                        break;
                }

                // The drag branch does not redraw directly. It enables this timer after every move
                // with the button down, including moves where no value changed.
                timerUpdateViewportAfterSizeChange.Enabled = true;
            }

            // POINTER OVER RESIZE HANDLE    /////
            else
            {
                // Reads the same element as before the branch. The index has not changed since
                // then.
                m_fxs = List_FXS_Nodes.ElementAt(i_gv_selected_row);

                // Only these are locals. fwaux1, fhaux1, iwaux1, ihaux1, ptaux, rectdraw and the
                // colour values written below are Form1 members declared outside this method, so
                // the values left in them stay visible to other members.
                Rectangle h;
                float f_w;
                float f_h;
                float fXaux1;
                float fYaux1;
                int FXSX1aux1;
                int FXSY1aux1;

                switch (m_fxs.m_type)
                {
                    // For image layers, the hover box comes from the stored percentages, and the
                    // image file is read to get its proportions.
                    case EFFECTTYPES.EFFECT_IMAGE:
                        // If no image record exists for this frame, the cursor is left as it is.
                        EFFECTTYPEIMAGE EFX_Image = Return_FXS_Image_By_Frame(m_fxs, i_frame_to_draw);
                        if (EFX_Image == null) { break; }
                        
                        // The file is opened on every mouse move with the button up.
                        // Image.FromFile throws if the path does not exist or is not a readable
                        // image, and nothing in this handler catches that.
                        Image user_Image = Image.FromFile(EFX_Image.sPathToImage);

                        // CALCULAR PROPORCAO
                        fw1 = user_Image.Width;
                        // fw1, fh1 and fratiow are Form1 members, so the image's size and
                        // width-to-height ratio stay available after this handler returns.
                        fh1 = user_Image.Height;
                        fratiow = fw1 / fh1;
                        // Disposing right away releases the file, which Image.FromFile keeps
                        // locked while the Image is alive.
                        user_Image.Dispose();

                        // The position record gives the box. The transparency record is fetched
                        // here as well, but the image case reads no value from it.
                        EFFECTPARAMPOSITION eFc_SC_Image = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                        EFFECTPARAMTRANSPARENCY myTransparencyImage = Return_FXS_Transparency_By_Frame(m_fxs, i_frame_to_draw);

                        fwaux1 = 0;
                        fhaux1 = 0;
                        // Percentages are converted against i_biggest_canvas_side. With m_W 20 and
                        // a biggest side of 500, the box is 20 * 500 / 100 = 100 pixels wide.
                        fwaux1 = eFc_SC_Image.m_W * i_biggest_canvas_side / 100.0f;
                        fhaux1 = eFc_SC_Image.m_H * i_biggest_canvas_side / 100.0f;
                        // Truncation to whole pixels can make the box one pixel smaller than the
                        // float size.
                        iwaux1 = (int)fwaux1;
                        ihaux1 = (int)fhaux1;

                        // m_X and m_Y are the centre, so half the size is subtracted to get the
                        // top-left corner. With m_X 50, a width of 100 and a side of 500, the left
                        // edge is 250 - 50 = 200.
                        fXaux1 = eFc_SC_Image.m_X * i_biggest_canvas_side / 100.0f;
                        fXaux1 = fXaux1 - (fwaux1 / 2.0f);
                        fYaux1 = eFc_SC_Image.m_Y * i_biggest_canvas_side / 100.0f;
                        fYaux1 = fYaux1 - (fhaux1 / 2.0f);

                        FXSX1aux1 = (int)fXaux1;
                        FXSY1aux1 = (int)fYaux1;

                        // Adding the canvas origin turns canvas coordinates into picture-box
                        // coordinates, the same space as e.Location.
                        h = new Rectangle(FXSX1aux1 + rectangle_Square_Canvas.Left, FXSY1aux1 + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                        // The bounds are inclusive on all four sides, so the right and bottom edge
                        // pixels also count as inside.
                        if (e.Location.X >= h.Left && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + h.Height))
                        {
                            int imiddlehandleside;
                            // The middle handle is a square one eighth of the box's longer side. A
                            // box of 160 by 80 gives a side of 20.
                            if (h.Width > h.Height) { imiddlehandleside = h.Width / 8; } else { imiddlehandleside = h.Height / 8; }

                            // The square is centred in the box. For the 160 by 80 box, it starts
                            // 80 - 10 = 70 pixels from the left and 40 - 10 = 30 pixels from the
                            // top.
                            int iLEFT = h.Left + ((h.Width / 2) - (imiddlehandleside / 2));
                            int iTOP = h.Top + ((h.Height / 2) - (imiddlehandleside / 2));
                            Rectangle rmiddle = new Rectangle(iLEFT, iTOP, imiddlehandleside, imiddlehandleside);
                            // The tests run in a fixed order: middle, then the NW, NE, SW and SE
                            // corners, each a square of ibordersizeforFXSmanipulation pixels. On a
                            // small box, where the middle square overlaps a corner, the middle
                            // wins. The SizeWE cursor there matches rotation reading only
                            // horizontal offset.
                            if (e.Location.X >= rmiddle.Left && e.Location.X <= (rmiddle.Left + rmiddle.Width) && e.Location.Y >= rmiddle.Top && e.Location.Y <= (rmiddle.Top + rmiddle.Height))
                            { this.Cursor = Cursors.SizeWE; }
                            else if (e.Location.X >= h.Left && e.Location.X <= (h.Left + ibordersizeforFXSmanipulation) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + ibordersizeforFXSmanipulation))
                            { this.Cursor = Cursors.PanNW; }
                            else if (e.Location.X >= h.Left + h.Width - ibordersizeforFXSmanipulation && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + ibordersizeforFXSmanipulation))
                            { this.Cursor = Cursors.PanNE; }
                            else if (e.Location.X >= h.Left && e.Location.X <= (h.Left + ibordersizeforFXSmanipulation) && e.Location.Y >= h.Top + h.Height - ibordersizeforFXSmanipulation && e.Location.Y <= (h.Top + h.Height))
                            { this.Cursor = Cursors.PanSW; }
                            else if (e.Location.X >= h.Left + h.Width - ibordersizeforFXSmanipulation && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top + h.Height - ibordersizeforFXSmanipulation && e.Location.Y <= (h.Top + h.Height))
                            { this.Cursor = Cursors.PanSE; }
                            else { this.Cursor = Cursors.SizeAll; }
                        }
                        else
                        { this.Cursor = Cursors.Default; }
                        // Any other point inside the box gets SizeAll, and a point outside gets
                        // Default.
                        break;

                    // For text layers, the hover path also changes data: it measures the string
                    // and writes one side of the stored box back before the hit test.
                    case EFFECTTYPES.EFFECT_TEXT:
                        EFFECTTYPETEXT EFX_Text = Return_FXS_Text_By_Frame(m_fxs, i_frame_to_draw);
                        if (EFX_Text == null) { break; }                    

                        // The position and transparency records are read without a null check. The
                        // text record checked above is the only guard in this case.
                        EFFECTPARAMPOSITION eFc_SC_Text = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                        EFFECTPARAMTRANSPARENCY myTransparencyText = Return_FXS_Transparency_By_Frame(m_fxs, i_frame_to_draw);

                        fwaux1 = 0;
                        fhaux1 = 0;
                        fwaux1 = eFc_SC_Text.m_W * i_biggest_canvas_side / 100.0f;
                        fhaux1 = eFc_SC_Text.m_H * i_biggest_canvas_side / 100.0f;
                        iwaux1 = (int)fwaux1;
                        ihaux1 = (int)fhaux1;

                        fXaux1 = eFc_SC_Text.m_X * i_biggest_canvas_side / 100.0f;
                        fXaux1 = fXaux1 - (fwaux1 / 2.0f);
                        fYaux1 = eFc_SC_Text.m_Y * i_biggest_canvas_side / 100.0f;
                        fYaux1 = fYaux1 - (fhaux1 / 2.0f);

                        FXSX1aux1 = (int)fXaux1;
                        FXSY1aux1 = (int)fYaux1;

                        // ptaux gets the box's top-left in canvas coordinates, without the canvas
                        // offset.
                        ptaux = (PointF)new Point(FXSX1aux1, FXSY1aux1);

                        // rectdraw is also in canvas coordinates. The box used for the hit test is
                        // built separately further down, with the canvas offset.
                        rectdraw = new Rectangle(FXSX1aux1, FXSY1aux1, iwaux1, ihaux1);

                        // The text colour comes from m_rgbFace, with alpha derived from the
                        // transparency below.
                        ir = EFX_Text.m_rgbFace.R;
                        ig = EFX_Text.m_rgbFace.G;
                        ib = EFX_Text.m_rgbFace.B;
                        // fwaux1 is reused here to hold the transparency scaled to 0 to 255. A
                        // transparency of 0 gives an alpha of 255. The (int) cast truncates, so a
                        // product just under a whole number drops to the number below.
                        fwaux1 = myTransparencyText.m_transparency * (float)2.55;
                        ialpha = 255 - (int)fwaux1;
                        Color myColor_AI;
                        // Color.FromArgb throws ArgumentException when a component is outside 0 to
                        // 255, so m_transparency must stay between 0 and 100 for the alpha to be
                        // valid.
                        myColor_AI = Color.FromArgb(ialpha, ir, ig, ib);
                        string sTextToDisplay = EFX_Text.sText;
                        // The brush is created and disposed in this case without drawing anything.
                        SolidBrush drawBrush_= new SolidBrush(myColor_AI);

                        FontStyle ffs;
                        ffs = FontStyle.Regular;
                        int fsize;
                        fsize = 12;
                        System.Drawing.Font found;
                        // Measuring starts from a 12-point regular font in the layer's font
                        // family. Each later size creates and disposes its own Font.
                        found = new Font(EFX_Text.sFontFamily, fsize, ffs);

                        SizeF mysizeResultingText;
                        // This measurement is the reason the scratch bitmap and g exist.
                        // MeasureString needs a Graphics, and it returns an empty size for an
                        // empty string.
                        mysizeResultingText = g.MeasureString(sTextToDisplay, found);
                        found.Dispose();

                        // The ratio comes from this first 12-point measurement, before any
                        // resizing loop. Text measuring 120 by 20 gives 6, and empty text gives 0
                        // / 0, which is NaN.
                        float fRATIO = mysizeResultingText.Width / mysizeResultingText.Height;

                        // The longer side of the measured text decides which box side the font is
                        // fitted to: the width for wide text, the height otherwise.
                        if (mysizeResultingText.Width > mysizeResultingText.Height)
                        {
                            if (mysizeResultingText.Width > iwaux1)
                            {
                                // Shrinks one point at a time until the text is no wider than the
                                // box in pixels.
                                while (mysizeResultingText.Width > iwaux1)
                                {
                                    fsize--;
                                    // The loop stops before a size of 0 is used, because the Font
                                    // constructor rejects a size of 0 or less. Text still too wide
                                    // at 1 point keeps its last measurement.
                                    if (fsize == 0) { break; }
                                    found = new Font(EFX_Text.sFontFamily, fsize, ffs);
                                    mysizeResultingText = g.MeasureString(sTextToDisplay, found);
                                    found.Dispose();
                                }
                            }
                            else
                            {
                                // Grows one point at a time until the text width reaches the box
                                // width. The last step can leave the text slightly wider. There is
                                // no upper size limit, so a very wide box needs many measurements.
                                while (mysizeResultingText.Width < iwaux1)
                                {
                                    fsize++;

                                    found = new Font(EFX_Text.sFontFamily, fsize, ffs);
                                    mysizeResultingText = g.MeasureString(sTextToDisplay, found);
                                    found.Dispose();
                                }
                            }
                        }
                        else
                        {
                            // Tall text, or text whose two measured sides are equal, is fitted to
                            // the box height instead.
                            if (mysizeResultingText.Height > ihaux1)
                            {
                                // Shrinks by height with the same stop before size 0 as the width
                                // loop above.
                                while (mysizeResultingText.Height > ihaux1)
                                {
                                    fsize--;
                                    if (fsize == 0) { break; }

                                    found = new Font(EFX_Text.sFontFamily, fsize, ffs);
                                    mysizeResultingText = g.MeasureString(sTextToDisplay, found);
                                    found.Dispose();
                                }
                            }
                            else
                            {
                                // This is the growing case for tall text; the last step can leave
                                // the text slightly taller than ihaux1. Empty text measures 0 at
                                // every size, so it is not grown.
                                while (mysizeResultingText.Height < ihaux1 && mysizeResultingText.Height > 0)
                                {
                                    fsize++;

                                    found = new Font(EFX_Text.sFontFamily, fsize, ffs);
                                    mysizeResultingText = g.MeasureString(sTextToDisplay, found);
                                    found.Dispose();
                                }
                            }
                        }

                        // Hovering writes the fitted aspect back into the stored position for this
                        // frame. Text that is wider than tall keeps m_W and gets m_H = m_W /
                        // fRATIO; otherwise m_H stays and m_W = m_H * fRATIO. For example, fRATIO
                        // 4 with m_W 40 gives m_H 10. This runs on every button-up mouse move over
                        // any text layer, even when nothing was dragged. Empty text has no ratio
                        // and keeps its box.
                        if (mysizeResultingText.Width > mysizeResultingText.Height)
                        {
                            f_w = eFc_SC_Text.m_W;
                            f_h = f_w / fRATIO;
                            eFc_SC_Text.m_H = f_h;
                        }
                        else if (mysizeResultingText.Height > 0)
                        {
                            f_h = eFc_SC_Text.m_H;
                            f_w = f_h * fRATIO;
                            eFc_SC_Text.m_W = f_w;
                        }

                        // The box is rebuilt from the values just written, so the hit test uses
                        // the refitted aspect. With m_W 40 and m_H 10 on a side of 500, the box is
                        // 200 by 50 pixels.
                        fwaux1 = eFc_SC_Text.m_W * i_biggest_canvas_side / 100.0f;
                        fhaux1 = eFc_SC_Text.m_H * i_biggest_canvas_side / 100.0f;
                        iwaux1 = (int)fwaux1;
                        ihaux1 = (int)fhaux1;

                        fXaux1 = eFc_SC_Text.m_X * i_biggest_canvas_side / 100.0f;
                        fXaux1 = fXaux1 - (fwaux1 / 2.0f);
                        fYaux1 = eFc_SC_Text.m_Y * i_biggest_canvas_side / 100.0f;
                        fYaux1 = fYaux1 - (fhaux1 / 2.0f);

                        FXSX1aux1 = (int)fXaux1;
                        FXSY1aux1 = (int)fYaux1;

                        // From here on the hit test and cursor choice are the same as for image
                        // layers.
                        h = new Rectangle(FXSX1aux1 + rectangle_Square_Canvas.Left, FXSY1aux1 + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                        if (e.Location.X >= h.Left && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + h.Height))
                        {
                            int imiddlehandleside;
                            if (h.Width > h.Height) { imiddlehandleside = h.Width / 8; }
                            else { imiddlehandleside = h.Height / 8; }

                            int iLEFT = h.Left + ((h.Width / 2) - (imiddlehandleside / 2));
                            int iTOP = h.Top + ((h.Height / 2) - (imiddlehandleside / 2));
                            Rectangle rmiddle = new Rectangle(iLEFT, iTOP, imiddlehandleside, imiddlehandleside);
                            if (e.Location.X >= rmiddle.Left && e.Location.X <= (rmiddle.Left + rmiddle.Width) && e.Location.Y >= rmiddle.Top && e.Location.Y <= (rmiddle.Top + rmiddle.Height))
                            { this.Cursor = Cursors.SizeWE; }
                            else if (e.Location.X >= h.Left && e.Location.X <= (h.Left + ibordersizeforFXSmanipulation) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + ibordersizeforFXSmanipulation))
                            { this.Cursor = Cursors.PanNW; }
                            else if (e.Location.X >= h.Left + h.Width - ibordersizeforFXSmanipulation && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + ibordersizeforFXSmanipulation))
                            { this.Cursor = Cursors.PanNE; }
                            else if (e.Location.X >= h.Left && e.Location.X <= (h.Left + ibordersizeforFXSmanipulation) && e.Location.Y >= h.Top + h.Height - ibordersizeforFXSmanipulation && e.Location.Y <= (h.Top + h.Height))
                            { this.Cursor = Cursors.PanSW; }
                            else if (e.Location.X >= h.Left + h.Width - ibordersizeforFXSmanipulation && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top + h.Height - ibordersizeforFXSmanipulation && e.Location.Y <= (h.Top + h.Height))
                            { this.Cursor = Cursors.PanSE; }
                            else { this.Cursor = Cursors.SizeAll; }
                        }
                        else
                        { this.Cursor = Cursors.Default; }
                        // Disposed only when the text case completes without throwing.
                        drawBrush_.Dispose();
                        break;

                    // For rectangle layers, the box is built and hit-tested as for images, with no
                    // file read and no write-back.
                    case EFFECTTYPES.EFFECT_RECTANGLE:
                        EFFECTTYPERECTANGLE EFX_Rectangle = Return_FXS_Rectangle_By_Frame(m_fxs, i_frame_to_draw);
                        if (EFX_Rectangle == null) { break; }

                        EFFECTPARAMPOSITION eFc_SC_Rectangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                        EFFECTPARAMTRANSPARENCY myTransparencyRectangle = Return_FXS_Transparency_By_Frame(m_fxs, i_frame_to_draw);

                        fwaux1 = 0;
                        fhaux1 = 0;
                        fwaux1 = eFc_SC_Rectangle.m_W * i_biggest_canvas_side / 100.0f;
                        fhaux1 = eFc_SC_Rectangle.m_H * i_biggest_canvas_side / 100.0f;
                        iwaux1 = (int)fwaux1;
                        ihaux1 = (int)fhaux1;

                        fXaux1 = eFc_SC_Rectangle.m_X * i_biggest_canvas_side / 100.0f;
                        fXaux1 = fXaux1 - (fwaux1 / 2.0f);
                        fYaux1 = eFc_SC_Rectangle.m_Y * i_biggest_canvas_side / 100.0f;
                        fYaux1 = fYaux1 - (fhaux1 / 2.0f);

                        FXSX1aux1 = (int)fXaux1;
                        FXSY1aux1 = (int)fYaux1;

                        // ptaux receives the unoffset top-left, as in the text case.
                        ptaux = (PointF)new Point(FXSX1aux1, FXSY1aux1);

                        // The canvas offset is added here so the box matches e.Location.
                        h = new Rectangle(FXSX1aux1 + rectangle_Square_Canvas.Left, FXSY1aux1 + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                        if (e.Location.X >= h.Left && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + h.Height))
                        {
                            int imiddlehandleside;
                            if (h.Width > h.Height) { imiddlehandleside = h.Width / 8; }
                            else { imiddlehandleside = h.Height / 8; }
                            int iLEFT = h.Left + ((h.Width / 2) - (imiddlehandleside / 2));
                            int iTOP = h.Top + ((h.Height / 2) - (imiddlehandleside / 2));
                            Rectangle rmiddle = new Rectangle(iLEFT, iTOP, imiddlehandleside, imiddlehandleside);
                            if (e.Location.X >= rmiddle.Left && e.Location.X <= (rmiddle.Left + rmiddle.Width) && e.Location.Y >= rmiddle.Top && e.Location.Y <= (rmiddle.Top + rmiddle.Height))

                            { this.Cursor = Cursors.SizeWE; }
                            else if (e.Location.X >= h.Left && e.Location.X <= (h.Left + ibordersizeforFXSmanipulation) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + ibordersizeforFXSmanipulation))
                            { this.Cursor = Cursors.PanNW; }
                            else if (e.Location.X >= h.Left + h.Width - ibordersizeforFXSmanipulation && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + ibordersizeforFXSmanipulation))
                            { this.Cursor = Cursors.PanNE; }
                            else if (e.Location.X >= h.Left && e.Location.X <= (h.Left + ibordersizeforFXSmanipulation) && e.Location.Y >= h.Top + h.Height - ibordersizeforFXSmanipulation && e.Location.Y <= (h.Top + h.Height))
                            { this.Cursor = Cursors.PanSW; }
                            else if (e.Location.X >= h.Left + h.Width - ibordersizeforFXSmanipulation && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top + h.Height - ibordersizeforFXSmanipulation && e.Location.Y <= (h.Top + h.Height))
                            { this.Cursor = Cursors.PanSE; }
                            else { this.Cursor = Cursors.SizeAll; }
                        }
                        else
                        { this.Cursor = Cursors.Default; }

                        break;

                    // Ellipse layers use the rectangle hover logic unchanged. The hit box is the
                    // bounding rectangle, so the corners outside the ellipse still count as
                    // inside.
                    case EFFECTTYPES.EFFECT_ELLIPSE:
                        EFFECTTYPEELLIPSE EFX_Ellipse = Return_FXS_Ellipse_By_Frame(m_fxs, i_frame_to_draw);
                        if (EFX_Ellipse == null) { break; }

                        EFFECTPARAMPOSITION eFc_SC_Ellipse = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                        EFFECTPARAMTRANSPARENCY myTransparencyEllipse = Return_FXS_Transparency_By_Frame(m_fxs, i_frame_to_draw);

                        fwaux1 = 0;
                        fhaux1 = 0;
                        fwaux1 = eFc_SC_Ellipse.m_W * i_biggest_canvas_side / 100.0f;
                        fhaux1 = eFc_SC_Ellipse.m_H * i_biggest_canvas_side / 100.0f;
                        iwaux1 = (int)fwaux1;
                        ihaux1 = (int)fhaux1;

                        fXaux1 = eFc_SC_Ellipse.m_X * i_biggest_canvas_side / 100.0f;
                        fXaux1 = fXaux1 - (fwaux1 / 2.0f);
                        fYaux1 = eFc_SC_Ellipse.m_Y * i_biggest_canvas_side / 100.0f;
                        fYaux1 = fYaux1 - (fhaux1 / 2.0f);

                        FXSX1aux1 = (int)fXaux1;
                        FXSY1aux1 = (int)fYaux1;

                        ptaux = (PointF)new Point(FXSX1aux1, FXSY1aux1);

                        h = new Rectangle(FXSX1aux1 + rectangle_Square_Canvas.Left, FXSY1aux1 + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                        if (e.Location.X >= h.Left && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + h.Height))
                        {
                            int imiddlehandleside;
                            if (h.Width > h.Height) { imiddlehandleside = h.Width / 8; } else { imiddlehandleside = h.Height / 8; }
                            int iLEFT = h.Left + ((h.Width / 2) - (imiddlehandleside / 2));
                            int iTOP = h.Top + ((h.Height / 2) - (imiddlehandleside / 2));
                            Rectangle rmiddle = new Rectangle(iLEFT, iTOP, imiddlehandleside, imiddlehandleside);
                            if (e.Location.X >= rmiddle.Left && e.Location.X <= (rmiddle.Left + rmiddle.Width) && e.Location.Y >= rmiddle.Top && e.Location.Y <= (rmiddle.Top + rmiddle.Height))
                            { this.Cursor = Cursors.SizeWE; }
                            else if (e.Location.X >= h.Left && e.Location.X <= (h.Left + ibordersizeforFXSmanipulation) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + ibordersizeforFXSmanipulation))
                            { this.Cursor = Cursors.PanNW; }
                            else if (e.Location.X >= h.Left + h.Width - ibordersizeforFXSmanipulation && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + ibordersizeforFXSmanipulation))
                            { this.Cursor = Cursors.PanNE; }
                            else if (e.Location.X >= h.Left && e.Location.X <= (h.Left + ibordersizeforFXSmanipulation) && e.Location.Y >= h.Top + h.Height - ibordersizeforFXSmanipulation && e.Location.Y <= (h.Top + h.Height))
                            { this.Cursor = Cursors.PanSW; }
                            else if (e.Location.X >= h.Left + h.Width - ibordersizeforFXSmanipulation && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top + h.Height - ibordersizeforFXSmanipulation && e.Location.Y <= (h.Top + h.Height))
                            { this.Cursor = Cursors.PanSE; }
                            else { this.Cursor = Cursors.SizeAll; }
                        }
                        else
                        { this.Cursor = Cursors.Default; }

                        break;

                    // Triangle layers use the same bounding-rectangle hover logic.
                    case EFFECTTYPES.EFFECT_TRIANGLE:
                        EFFECTTYPETRIANGLE EFX_Triangle = Return_FXS_Triangle_By_Frame(m_fxs, i_frame_to_draw);
                        if (EFX_Triangle == null) { break; }

                        EFFECTPARAMPOSITION eFc_SC_Triangle = Return_FXS_Spacial_By_Frame(m_fxs, i_frame_to_draw);
                        EFFECTPARAMTRANSPARENCY myTransparencyTriangle = Return_FXS_Transparency_By_Frame(m_fxs, i_frame_to_draw);

                        fwaux1 = 0;
                        fhaux1 = 0;
                        fwaux1 = eFc_SC_Triangle.m_W * i_biggest_canvas_side / 100.0f;
                        fhaux1 = eFc_SC_Triangle.m_H * i_biggest_canvas_side / 100.0f;
                        iwaux1 = (int)fwaux1;
                        ihaux1 = (int)fhaux1;

                        fXaux1 = eFc_SC_Triangle.m_X * i_biggest_canvas_side / 100.0f;
                        fXaux1 = fXaux1 - (fwaux1 / 2.0f);
                        fYaux1 = eFc_SC_Triangle.m_Y * i_biggest_canvas_side / 100.0f;
                        fYaux1 = fYaux1 - (fhaux1 / 2.0f);

                        FXSX1aux1 = (int)fXaux1;
                        FXSY1aux1 = (int)fYaux1;

                        ptaux = (PointF)new Point(FXSX1aux1, FXSY1aux1);

                        h = new Rectangle(FXSX1aux1 + rectangle_Square_Canvas.Left, FXSY1aux1 + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                        if (e.Location.X >= h.Left && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + h.Height))
                        {
                            int imiddlehandleside;
                            if (h.Width > h.Height) { imiddlehandleside = h.Width / 8; } else { imiddlehandleside = h.Height / 8; }
                            int iLEFT = h.Left + ((h.Width / 2) - (imiddlehandleside / 2));
                            int iTOP = h.Top + ((h.Height / 2) - (imiddlehandleside / 2));
                            Rectangle rmiddle = new Rectangle(iLEFT, iTOP, imiddlehandleside, imiddlehandleside);
                            if (e.Location.X >= rmiddle.Left && e.Location.X <= (rmiddle.Left + rmiddle.Width) && e.Location.Y >= rmiddle.Top && e.Location.Y <= (rmiddle.Top + rmiddle.Height))
                            { this.Cursor = Cursors.SizeWE; }
                            else if (e.Location.X >= h.Left && e.Location.X <= (h.Left + ibordersizeforFXSmanipulation) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + ibordersizeforFXSmanipulation))
                            { this.Cursor = Cursors.PanNW; }
                            else if (e.Location.X >= h.Left + h.Width - ibordersizeforFXSmanipulation && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top && e.Location.Y <= (h.Top + ibordersizeforFXSmanipulation))
                            { this.Cursor = Cursors.PanNE; }
                            else if (e.Location.X >= h.Left && e.Location.X <= (h.Left + ibordersizeforFXSmanipulation) && e.Location.Y >= h.Top + h.Height - ibordersizeforFXSmanipulation && e.Location.Y <= (h.Top + h.Height))
                            { this.Cursor = Cursors.PanSW; }
                            else if (e.Location.X >= h.Left + h.Width - ibordersizeforFXSmanipulation && e.Location.X <= (h.Left + h.Width) && e.Location.Y >= h.Top + h.Height - ibordersizeforFXSmanipulation && e.Location.Y <= (h.Top + h.Height))
                            { this.Cursor = Cursors.PanSE; }
                            else { this.Cursor = Cursors.SizeAll; }
                        }
                        else
                        { this.Cursor = Cursors.Default; }
                        break;
                }
            }
            // Every break in both switches reaches this line, so g and its bitmap are disposed on
            // each path that does not throw.
            g.Dispose();
            // The bitmap is disposed after g, the Graphics drawn from it.
            myBitmap.Dispose();
        }
    }
}
