/*
 * Starts a mouse gesture on the canvas for the effect layer selected in the grid. For the current
 * frame, it rebuilds that layer's on-screen box from its position parameter, which holds
 * percentages of the largest canvas side and is centred on m_X and m_Y, and tests the click
 * against that box. A centre square selects rotation, the four corner squares select resizing, and
 * anywhere else selects moving; the choice goes into the form field itypeofFXSmousemanipulation.
 * On a hit, the current position, size, rotation and mouse point are copied into the position
 * object's start-of-gesture fields. Text layers first have their box reshaped to the measured
 * text's proportions.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;

namespace WELTEZA
{
    public partial class Form1 : Form
    {
  
        /// <summary>
        /// Handles a press on pictureBox1. On every path past the two opening guards,
        /// bpicturebox1mousedown is set to true at the end. That includes a click outside the box
        /// and a frame with no element.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            // A negative row index means no grid row is selected. Both guards return before the
            // bitmap is created, so nothing needs disposing on these paths.
            if (i_gv_selected_row < 0) return;
            // While bsavingfxs is set, presses are ignored and bpicturebox1mousedown is left as it
            // was.
            if (bsavingfxs) return;
            // The selected grid row index is used directly as the index into List_FXS_Nodes, so
            // the grid rows and the list must be in the same order. ElementAt throws if the index
            // is past the end of the list.
            FXSNode FXS_node = List_FXS_Nodes.ElementAt(i_gv_selected_row);
            // rectFXS is the layer's box in pictureBox1 client coordinates. It is the
            // canvas-relative box shifted by the top-left corner of rectangle_Square_Canvas.
            RectangleF rectFXS;
            // This bitmap only supplies a Graphics so the text case can measure strings at the
            // canvas resolution. It is created on every click, whatever the layer type, and
            // disposed at the end.
            Bitmap bmp = new Bitmap(pictureBox1.Size.Width, pictureBox1.Size.Height);
            Graphics graphics = Graphics.FromImage(bmp);

            // Each case reads the layer's element for i_frame_to_draw and leaves the switch if
            // there is none. A type not listed here matches no case, so no mode is chosen and
            // itypeofFXSmousemanipulation keeps its previous value.
            switch (FXS_node.m_type)
            {
                case EFFECTTYPES.EFFECT_IMAGE:



                    // The element lookup is per frame. A null result means the layer has nothing
                    // at this frame, and the press then only sets the final flag.
                    EFFECTTYPEIMAGE elem_image = Return_FXS_Image_By_Frame(FXS_node, i_frame_to_draw);

                    if (elem_image == null)
                        break;

                    // The image file is opened only to read its pixel dimensions and is disposed
                    // at once, so the file is not left locked. A missing or unreadable path makes
                    // Image.FromFile throw.
                    Image image1 = Image.FromFile(elem_image.sPathToImage);
                    fw1 = image1.Width;
                    fh1 = image1.Height;
                    image1.Dispose();
                    fratiow = fw1 / fh1;


                    // Position and transparency are looked up for the same frame. The position
                    // object is read for the hit test and then written with the start-of-gesture
                    // values below.
                    EFFECTPARAMPOSITION spacial_image = Return_FXS_Spacial_By_Frame(FXS_node, i_frame_to_draw);
                    EFFECTPARAMTRANSPARENCY transparency_image = Return_FXS_Transparency_By_Frame(FXS_node, i_frame_to_draw);

                    //Assuming that the image shouldn't be rotated
                    //Handle sizing

                    fwaux1 = 0;
                    fhaux1 = 0;
                    // m_W and m_H are percentages of i_biggest_canvas_side. For example, m_W 20 on
                    // a 500-pixel side gives a box 100 pixels wide.
                    fwaux1 = spacial_image.m_W * i_biggest_canvas_side / 100;
                    fhaux1 = spacial_image.m_H * i_biggest_canvas_side / 100;
                    iwaux1 = (int)fwaux1;
                    ihaux1 = (int)fhaux1;

                    // m_X and m_Y place the box centre in the same percentage units, and
                    // subtracting half the size gives the top-left corner. For example, m_X 50 on
                    // a 500 side is 250, and with a width of 100 the left edge is 200 on the
                    // canvas.
                    float fxsx = spacial_image.m_X * i_biggest_canvas_side / 100;
                    fxsx = fxsx - fwaux1 / 2.0f;

                    float fxsy = spacial_image.m_Y * i_biggest_canvas_side / 100;
                    fxsy = fxsy - fhaux1 / 2.0f;

                    int iposxaux = (int)fxsx;
                    int iposyaux = (int)fxsy;

                    // Adding rectangle_Square_Canvas.Left and Top moves the box from canvas space
                    // into pictureBox1 space, where e.Location is measured. Continuing the
                    // example, a canvas left of 40 puts the box's left edge at 240.
                    rectFXS = new RectangleF(fxsx + rectangle_Square_Canvas.Left, fxsy + rectangle_Square_Canvas.Top, fwaux1, fhaux1);

                    // The box test is inclusive on all four edges and ignores
                    // m_Rotation_Angle_In_Degrees, so a rotated layer is hit-tested as its
                    // unrotated box. A click outside goes to the else branch, which sets the move
                    // mode without recording any start values.
                    if (e.Location.X >= rectFXS.Left && e.Location.X <= rectFXS.Left + rectFXS.Width &&
                        e.Location.Y >= rectFXS.Top && e.Location.Y <= rectFXS.Top + rectFXS.Height)
                    {
                        //CenterHandleSide defines the clickable region of the center of the rect
                        int CenterHandleSide;
                        // The centre handle is a square whose side is one eighth of the longer box
                        // side. The side is truncated to an int before the integer division. For
                        // example, a 200 by 120 box gives a handle of 25.
                        if (rectFXS.Width > rectFXS.Height)
                        {
                            CenterHandleSide = (int)rectFXS.Width / 8;
                        }
                        else
                            CenterHandleSide = (int)rectFXS.Height / 8;

                        // This centres the handle square inside the box. CenterHandleSide / 2 is
                        // integer division. For example, left 300, width 200 and CenterHandleSide
                        // 25 give 300 + (100 - 12) = 388.
                        int XCenterhit = (int)(rectFXS.Left + (rectFXS.Width / 2 - CenterHandleSide / 2));
                        int YCenterhit = (int)(rectFXS.Top + ((rectFXS.Height / 2) - CenterHandleSide / 2));
                        Rectangle RectCenterHit = new Rectangle(XCenterhit, YCenterhit, CenterHandleSide, CenterHandleSide);

                        //Check if the mouse is clicked on the center rect (draging it)
                        if (e.Location.X >= RectCenterHit.Left && e.Location.X <= RectCenterHit.Left + RectCenterHit.Width &&
                            e.Location.Y >= RectCenterHit.Top && e.Location.Y <= RectCenterHit.Top + RectCenterHit.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_ROTATE; //manipulate center
                            goto RegisterInitialPoints;
                        }

                        // Each corner region is a square of ibordersizeforFXSmanipulation pixels
                        // inside the box at that corner. With the box left at 240, top at 100 and
                        // a border size of 10, the top-left region covers x from 240 to 250 and y
                        // from 100 to 110.
                        if (e.Location.X >= rectFXS.Left &&
                            e.Location.X <= rectFXS.Left + ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y >= rectFXS.Top &&
                            e.Location.Y <= rectFXS.Top + ibordersizeforFXSmanipulation)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_LEFT_TOP;
                            Console.WriteLine("2\n");
                            goto RegisterInitialPoints;
                        }

                        // The right-hand regions are measured back from the right edge, Left +
                        // Width. With left 240 and width 100, the top-right region covers x from
                        // 330 to 340.
                        if (e.Location.X >= rectFXS.Left + rectFXS.Width - ibordersizeforFXSmanipulation
                            &&
                            e.Location.X <= rectFXS.Left + rectFXS.Width
                            &&
                            e.Location.Y >= rectFXS.Top &&
                            e.Location.Y <= rectFXS.Top + ibordersizeforFXSmanipulation)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_RIGHT_TOP;
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left &&
                            e.Location.X <= rectFXS.Left + ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y >= rectFXS.Top + rectFXS.Height - ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y <= rectFXS.Top + rectFXS.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_LEFT_BOTTOM;
                            goto RegisterInitialPoints;
                        }

                        // The last corner test carries the else branch. A click inside the box
                        // that misses the centre and all four corners therefore becomes a move.
                        // Every branch jumps to the same label, so the start values are always
                        // recorded after a hit.
                        if (e.Location.X >= rectFXS.Left + rectFXS.Width - ibordersizeforFXSmanipulation
                            &&
                            e.Location.X <= rectFXS.Left + rectFXS.Width
                            &&
                            e.Location.Y >= rectFXS.Top + rectFXS.Height - ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y <= rectFXS.Top + rectFXS.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_RIGHT_BOTTOM;
                            goto RegisterInitialPoints;
                        }
                        else
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_MOVE;
                            goto RegisterInitialPoints;
                        }

                     // The start values are recorded whichever mode was chosen. They hold m_X,
                     // m_Y, m_W, m_H, the rotation angle and the mouse point as they are at the
                     // moment of the press.
                     RegisterInitialPoints:

                        spacial_image.m_X_On_Start_Of_Moving = spacial_image.m_X;
                        spacial_image.m_Y_On_Start_Of_Moving = spacial_image.m_Y;
                        spacial_image.m_W_On_Start_Of_Sizing = spacial_image.m_W;
                        spacial_image.m_H_On_Start_Of_Sizing = spacial_image.m_H;

                        // The mouse start point is kept in pictureBox1 pixels. The position and
                        // size start values stay in percentage units, and the angle stays in
                        // degrees.
                        spacial_image.i_mouse_x_on_start_of_moving = e.Location.X;
                        spacial_image.i_mouse_y_on_start_of_moving = e.Location.Y;
                        spacial_image.f_Rotation_Angle_In_Degrees_on_start_of_rotation = spacial_image.m_Rotation_Angle_In_Degrees;

                        // Only the image case records pt_Center_On_Start_Of_Sizing. It adds half
                        // the size to m_X and m_Y, all in percentage units. For example, m_X 50
                        // with m_W 20 stores 60.
                        spacial_image.pt_Center_On_Start_Of_Sizing.m_x = spacial_image.m_X + spacial_image.m_W / 2;
                        spacial_image.pt_Center_On_Start_Of_Sizing.m_y = spacial_image.m_Y + spacial_image.m_H / 2;

                    }
                    else
                    {
                        // A click outside the box still sets the move mode, but the
                        // start-of-gesture fields keep whatever values an earlier press left in
                        // them.
                        itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_MOVE;
                    }



                    break;

                case EFFECTTYPES.EFFECT_TEXT:

                 
                    // The text case first fits a font to the stored box and then reshapes the box
                    // to the text's proportions before hit testing. A press on a text layer can
                    // therefore change its m_W or m_H.
                    EFFECTTYPETEXT elem_text = Return_FXS_Text_By_Frame(FXS_node, i_frame_to_draw);

                    if (elem_text == null)
                        break;


                    EFFECTPARAMPOSITION spacial_text = Return_FXS_Spacial_By_Frame(FXS_node, i_frame_to_draw);
                    EFFECTPARAMTRANSPARENCY transparency_text = Return_FXS_Transparency_By_Frame(FXS_node, i_frame_to_draw);

                    //Assuming that the text shouldn't be rotated
                    //Handle sizing
                    fwaux1 = 0;
                    fhaux1 = 0;
                    // This first pixel size comes from the stored m_W and m_H. It serves as the
                    // target for font fitting and is recomputed after the reshape below.
                    fwaux1 = spacial_text.m_W * i_biggest_canvas_side / 100;
                    fhaux1 = spacial_text.m_H * i_biggest_canvas_side / 100;
                    iwaux1 = (int)fwaux1;
                    ihaux1 = (int)fhaux1;

                    float fxsxtext = spacial_text.m_X * i_biggest_canvas_side / 100;
                    fxsxtext = fxsxtext - fwaux1 / 2.0f;

                    float fxsytext = spacial_text.m_Y * i_biggest_canvas_side / 100;
                    fxsytext = fxsytext - fhaux1 / 2.0f;

                    int iposxauxtext = (int)fxsxtext;
                    int iposyauxtext = (int)fxsytext;

                    // ptaux and rectdraw are form fields set from the canvas-relative top-left of
                    // the box before it is reshaped. The hit test itself uses rectFXS.
                    ptaux = new Point(iposxauxtext, iposyauxtext);

                    rectdraw = new Rectangle(iposxauxtext, iposyauxtext, iwaux1, ihaux1);

                    ir = elem_text.m_rgbFace.R;
                    ig = elem_text.m_rgbFace.G;
                    ib = elem_text.m_rgbFace.B;
                    // Transparency times 2.55 is subtracted from 255, so a transparency of 0 gives
                    // a fully opaque alpha of 255. For example, 40 gives 102 and an alpha of 153.
                    // fwaux1 is reused here as scratch space and is overwritten when the box is
                    // rebuilt.
                    fwaux1 = transparency_text.m_transparency * 2.55f;
                    ialpha = (255 - (int)fwaux1);

                    Color color_of_text = Color.FromArgb(ialpha, ir, ig, ib);

                    string s_text_to_draw = elem_text.sText;

                    SolidBrush drawBrush = new SolidBrush(color_of_text);
                    FontStyle fontstyle = FontStyle.Regular;
                    // Fitting starts from a 12-point font. Each trial size builds a new Font,
                    // measures the text with the bitmap's Graphics, and disposes the font.
                    int istartfontsize = 12; // Font size of sample text
                    Font font_sample = new Font(elem_text.sFontFamily, istartfontsize, fontstyle);
                    SizeF stringSize = graphics.MeasureString(s_text_to_draw, font_sample);

                    font_sample.Dispose();

                    // ftextratio is the width-to-height ratio from the 12-point measurement. The
                    // fitting loops do not update it, and the reshape below uses it.
                    float ftextratio = stringSize.Width / stringSize.Height;

                    // Text that is wider than tall is fitted by its width against iwaux1;
                    // otherwise it is fitted by its height against ihaux1. The branch is chosen
                    // once, from the 12-point measurement.
                    if (stringSize.Width > stringSize.Height) //Use width as base
                    {
                        if (stringSize.Width > iwaux1) //Decrease the font size until it fits.
                        {
                            // The shrink loop stops at the first size whose width fits. If the
                            // size reaches 0, it breaks before building a zero-size Font, which
                            // the Font constructor rejects, and stringSize keeps the 1-point
                            // measurement.
                            while (stringSize.Width > iwaux1)
                            {
                                istartfontsize -= 1;
                                // Because the size-0 check comes before new Font, the smallest
                                // size ever tried is 1.
                                if (istartfontsize == 0)
                                {
                                    break;
                                }
                                font_sample = new Font(elem_text.sFontFamily, istartfontsize, fontstyle);
                                stringSize = graphics.MeasureString(s_text_to_draw, font_sample);
                                font_sample.Dispose();
                            }
                        }
                        else //Increase the font size until it fits.
                        {
                            // The grow loop stops at the first size whose width reaches iwaux1, so
                            // the final width can exceed the box by up to one size step. For
                            // example, a 100-pixel box ends on the first size that measures at
                            // least 100.
                            while (stringSize.Width < iwaux1)
                            {
                                istartfontsize += 1;
                                font_sample = new Font(elem_text.sFontFamily, istartfontsize, fontstyle);
                                stringSize = graphics.MeasureString(s_text_to_draw, font_sample);
                                font_sample.Dispose();
                            }

                        }



                    }
                    else //Use height as base
                    {
                        // Tall text is fitted on its height with the same shrink and grow rules.
                        // Only the grow loop has a guard against a zero height.
                        if (stringSize.Height > ihaux1) //Decrease the font size until it fits.
                        {
                            while (stringSize.Height > ihaux1)
                            {
                                istartfontsize -= 1;
                                if (istartfontsize == 0)
                                {
                                    break;
                                }
                                font_sample = new Font(elem_text.sFontFamily, istartfontsize, fontstyle);
                                stringSize = graphics.MeasureString(s_text_to_draw, font_sample);
                                font_sample.Dispose();
                            }
                        }
                        else //Increase the font size until it fits.
                        {
                            // As with width, the loop ends at the first size that reaches the box
                            // height. Empty text measures 0 at every size, so it is not grown.
                            while (stringSize.Height < ihaux1 && stringSize.Height > 0)
                            {
                                istartfontsize += 1;
                                font_sample = new Font(elem_text.sFontFamily, istartfontsize, fontstyle);
                                stringSize = graphics.MeasureString(s_text_to_draw, font_sample);
                                font_sample.Dispose();
                            }

                        }
                    }


                    // The fitted measurement chooses the axis, but the value comes from the
                    // 12-point ratio. For wide text the width is kept and the height is derived:
                    // m_W 30 with a ratio of 3 sets m_H to 10.
                    if (stringSize.Width > stringSize.Height)
                    {
                        float fnewh = spacial_text.m_W;
                        float fnewheightcalculated = fnewh / ftextratio;
                        spacial_text.m_H = fnewheightcalculated;
                    }
                    else if (stringSize.Height > 0)
                    {
                        // For text that is taller than wide, the height is kept and the width is
                        // derived from it. For example, m_H 20 with a ratio of 0.5 sets m_W to 10.
                        // Empty text has no ratio and keeps its box.
                        float fneww = spacial_text.m_H;
                        float fnewwidthcalculated = fneww * ftextratio;
                        spacial_text.m_W = fnewwidthcalculated;
                    }



                    //Now the sizes are ok
                    fwaux1 = spacial_text.m_W * i_biggest_canvas_side / 100;
                    fhaux1 = spacial_text.m_H * i_biggest_canvas_side / 100;
                    iwaux1 = (int)fwaux1;
                    ihaux1 = (int)fhaux1;

                    fxsxtext = spacial_text.m_X * i_biggest_canvas_side / 100;
                    fxsxtext = fxsxtext - fwaux1 / 2.0f;

                    fxsytext = spacial_text.m_Y * i_biggest_canvas_side / 100;
                    fxsytext = fxsytext - fhaux1 / 2.0f;

                    iposxauxtext = (int)fxsxtext;
                    iposyauxtext = (int)fxsytext;


                    // From here on, the hit test matches the image case, with the same handle
                    // size, corner size and test order.
                    rectFXS = new RectangleF(fxsxtext + rectangle_Square_Canvas.Left, fxsytext + rectangle_Square_Canvas.Top, fwaux1, fhaux1);

                    if (e.Location.X >= rectFXS.Left && e.Location.X <= rectFXS.Left + rectFXS.Width &&
                        e.Location.Y >= rectFXS.Top && e.Location.Y <= rectFXS.Top + rectFXS.Height)
                    {
                        //CenterHandleSide defines the clickable region of the center of the rect
                        int CenterHandleSide;
                        if (rectFXS.Width > rectFXS.Height)
                        {
                            CenterHandleSide = (int)rectFXS.Width / 8;
                        }
                        else
                            CenterHandleSide = (int)rectFXS.Height / 8;

                        int XCenterhit = (int)(rectFXS.Left + (rectFXS.Width / 2 - CenterHandleSide / 2));
                        int YCenterhit = (int)(rectFXS.Top + ((rectFXS.Height / 2) - CenterHandleSide / 2));
                        Rectangle RectCenterHit = new Rectangle(XCenterhit, YCenterhit, CenterHandleSide, CenterHandleSide);

                        //Check if the mouse is clicked on the center rect (draging it)
                        if (e.Location.X >= RectCenterHit.Left && e.Location.X <= RectCenterHit.Left + RectCenterHit.Width &&
                            e.Location.Y >= RectCenterHit.Top && e.Location.Y <= RectCenterHit.Top + RectCenterHit.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_ROTATE; //manipulate center
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left &&
                            e.Location.X <= rectFXS.Left + ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y >= rectFXS.Top &&
                            e.Location.Y <= rectFXS.Top + ibordersizeforFXSmanipulation)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_LEFT_TOP;
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left + rectFXS.Width - ibordersizeforFXSmanipulation
                            &&
                            e.Location.X <= rectFXS.Left + rectFXS.Width
                            &&
                            e.Location.Y >= rectFXS.Top &&
                            e.Location.Y <= rectFXS.Top + ibordersizeforFXSmanipulation)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_RIGHT_TOP;
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left &&
                            e.Location.X <= rectFXS.Left + ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y >= rectFXS.Top + rectFXS.Height - ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y <= rectFXS.Top + rectFXS.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_LEFT_BOTTOM;
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left + rectFXS.Width - ibordersizeforFXSmanipulation
                            &&
                            e.Location.X <= rectFXS.Left + rectFXS.Width
                            &&
                            e.Location.Y >= rectFXS.Top + rectFXS.Height - ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y <= rectFXS.Top + rectFXS.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_RIGHT_BOTTOM;
                            goto RegisterInitialPoints;
                        }
                        else
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_MOVE;
                            goto RegisterInitialPoints;
                        }

                    // The text case records the same start values as the image case except
                    // pt_Center_On_Start_Of_Sizing.
                    RegisterInitialPoints:

                        spacial_text.m_X_On_Start_Of_Moving = spacial_text.m_X;
                        spacial_text.m_Y_On_Start_Of_Moving = spacial_text.m_Y;
                        spacial_text.m_W_On_Start_Of_Sizing = spacial_text.m_W;
                        spacial_text.m_H_On_Start_Of_Sizing = spacial_text.m_H;

                        spacial_text.i_mouse_x_on_start_of_moving = e.Location.X;
                        spacial_text.i_mouse_y_on_start_of_moving = e.Location.Y;
                        spacial_text.f_Rotation_Angle_In_Degrees_on_start_of_rotation = spacial_text.m_Rotation_Angle_In_Degrees;


                    }
                    else
                    {
                        itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_MOVE;
                    }

                    drawBrush.Dispose();
                    font_sample.Dispose();

                    break;

                case EFFECTTYPES.EFFECT_RECTANGLE:


                    // The rectangle, ellipse and triangle cases follow one pattern: read the
                    // element, leave on null, build the box from the position parameter, and
                    // hit-test it without changing the stored size.
                    EFFECTTYPERECTANGLE elem_rectangle = Return_FXS_Rectangle_By_Frame(FXS_node, i_frame_to_draw);

                    if (elem_rectangle == null)
                        break;


                    EFFECTPARAMPOSITION spacial_rectangle = Return_FXS_Spacial_By_Frame(FXS_node, i_frame_to_draw);
                    EFFECTPARAMTRANSPARENCY transparency_rectangle = Return_FXS_Transparency_By_Frame(FXS_node, i_frame_to_draw);

                    //Assuming that the image shouldn't be rotated
                    //Handle sizing
                    fwaux1 = 0;
                    fhaux1 = 0;
                    fwaux1 = spacial_rectangle.m_W * i_biggest_canvas_side / 100;
                    fhaux1 = spacial_rectangle.m_H * i_biggest_canvas_side / 100;
                    iwaux1 = (int)fwaux1;
                    ihaux1 = (int)fhaux1;

                    float fxsxrectangle = spacial_rectangle.m_X * i_biggest_canvas_side / 100;
                    fxsxrectangle = fxsxrectangle - fwaux1 / 2.0f;

                    float fxsyrectangle = spacial_rectangle.m_Y * i_biggest_canvas_side / 100;
                    fxsyrectangle = fxsyrectangle - fhaux1 / 2.0f;

                    int iposxaux1 = (int)fxsxrectangle;
                    int iposyaux1 = (int)fxsyrectangle;

                    // ptaux gets the canvas-relative top-left corner before the canvas offset is
                    // added for rectFXS.
                    ptaux = new Point(iposxaux1, iposyaux1);
                    rectFXS = new RectangleF(fxsxrectangle + rectangle_Square_Canvas.Left, fxsyrectangle + rectangle_Square_Canvas.Top, fwaux1, fhaux1);


                    // Because every comparison is inclusive, a box of zero width or height can
                    // still be hit when the click lands exactly on its edge. Its centre handle
                    // then has a side of 0.
                    if (e.Location.X >= rectFXS.Left && e.Location.X <= rectFXS.Left + rectFXS.Width &&
                        e.Location.Y >= rectFXS.Top && e.Location.Y <= rectFXS.Top + rectFXS.Height)
                    {
                        //CenterHandleSide defines the clickable region of the center of the rect
                        int CenterHandleSide;
                        // For a 90 by 300 box the longer side is the height, and the handle side
                        // is 300 / 8 = 37 pixels.
                        if (rectFXS.Width > rectFXS.Height)
                        {
                            CenterHandleSide = (int)rectFXS.Width / 8;
                        }
                        else
                            CenterHandleSide = (int)rectFXS.Height / 8;

                        int XCenterhit = (int)(rectFXS.Left + (rectFXS.Width / 2 - CenterHandleSide / 2));
                        int YCenterhit = (int)(rectFXS.Top + ((rectFXS.Height / 2) - CenterHandleSide / 2));
                        Rectangle RectCenterHit = new Rectangle(XCenterhit, YCenterhit, CenterHandleSide, CenterHandleSide);

                        //Check if the mouse is clicked on the center rect (draging it)
                        if (e.Location.X >= RectCenterHit.Left && e.Location.X <= RectCenterHit.Left + RectCenterHit.Width &&
                            e.Location.Y >= RectCenterHit.Top && e.Location.Y <= RectCenterHit.Top + RectCenterHit.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_ROTATE; //manipulate center

                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left &&
                            e.Location.X <= rectFXS.Left + ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y >= rectFXS.Top &&
                            e.Location.Y <= rectFXS.Top + ibordersizeforFXSmanipulation)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_LEFT_TOP;

                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left + rectFXS.Width - ibordersizeforFXSmanipulation
                            &&
                            e.Location.X <= rectFXS.Left + rectFXS.Width
                            &&
                            e.Location.Y >= rectFXS.Top &&
                            e.Location.Y <= rectFXS.Top + ibordersizeforFXSmanipulation)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_RIGHT_TOP;
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left &&
                            e.Location.X <= rectFXS.Left + ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y >= rectFXS.Top + rectFXS.Height - ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y <= rectFXS.Top + rectFXS.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_LEFT_BOTTOM;
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left + rectFXS.Width - ibordersizeforFXSmanipulation
                            &&
                            e.Location.X <= rectFXS.Left + rectFXS.Width
                            &&
                            e.Location.Y >= rectFXS.Top + rectFXS.Height - ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y <= rectFXS.Top + rectFXS.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_RIGHT_BOTTOM;
                            goto RegisterInitialPoints;
                        }
                        else
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_MOVE;
                            goto RegisterInitialPoints;
                        }
                    

                    // The start values recorded here leave out pt_Center_On_Start_Of_Sizing, as in
                    // the text case.
                    RegisterInitialPoints:

                        spacial_rectangle.m_X_On_Start_Of_Moving = spacial_rectangle.m_X;
                        spacial_rectangle.m_Y_On_Start_Of_Moving = spacial_rectangle.m_Y;
                        spacial_rectangle.m_W_On_Start_Of_Sizing = spacial_rectangle.m_W;
                        spacial_rectangle.m_H_On_Start_Of_Sizing = spacial_rectangle.m_H;

                        spacial_rectangle.i_mouse_x_on_start_of_moving = e.Location.X;
                        spacial_rectangle.i_mouse_y_on_start_of_moving = e.Location.Y;
                        spacial_rectangle.f_Rotation_Angle_In_Degrees_on_start_of_rotation = spacial_rectangle.m_Rotation_Angle_In_Degrees;

                    }
                    else
                    {
                        // A miss leaves the mode at move with no new start values, as in the other
                        // cases.
                        itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_MOVE;
                    } 

                    break;

                case EFFECTTYPES.EFFECT_ELLIPSE:


                    // The ellipse is hit-tested against its bounding box. Clicks in the corners
                    // outside the curve can still select a resize or a move.
                    EFFECTTYPEELLIPSE elem_ellipse = Return_FXS_Ellipse_By_Frame(FXS_node, i_frame_to_draw);

                    if (elem_ellipse == null)
                        break;


                    EFFECTPARAMPOSITION spacial_ellipse = Return_FXS_Spacial_By_Frame(FXS_node, i_frame_to_draw);
                    EFFECTPARAMTRANSPARENCY transparency_ellipse = Return_FXS_Transparency_By_Frame(FXS_node, i_frame_to_draw);

                    //Assuming that the image shouldn't be rotated
                    //Handle sizing
                    fwaux1 = 0;
                    fhaux1 = 0;
                    // The size and position use the same conversion as above: percentages of
                    // i_biggest_canvas_side, with m_X and m_Y as the centre.
                    fwaux1 = spacial_ellipse.m_W * i_biggest_canvas_side / 100;
                    fhaux1 = spacial_ellipse.m_H * i_biggest_canvas_side / 100;
                    iwaux1 = (int)fwaux1;
                    ihaux1 = (int)fhaux1;

                    float fxsxellipse = spacial_ellipse.m_X * i_biggest_canvas_side / 100;
                    fxsxellipse = fxsxellipse - fwaux1 / 2.0f;

                    float fxsyellipse = spacial_ellipse.m_Y * i_biggest_canvas_side / 100;
                    fxsyellipse = fxsyellipse - fhaux1 / 2.0f;

                    int iposxaux2 = (int)fxsxellipse;
                    int iposyaux2 = (int)fxsyellipse;

                    ptaux = new Point(iposxaux2, iposyaux2);
                    rectFXS = new RectangleF(fxsxellipse + rectangle_Square_Canvas.Left, fxsyellipse + rectangle_Square_Canvas.Top, fwaux1, fhaux1);

                    if (e.Location.X >= rectFXS.Left && e.Location.X <= rectFXS.Left + rectFXS.Width &&
                        e.Location.Y >= rectFXS.Top && e.Location.Y <= rectFXS.Top + rectFXS.Height)
                    {
                        //CenterHandleSide defines the clickable region of the center of the rect
                        int CenterHandleSide;
                        if (rectFXS.Width > rectFXS.Height)
                        {
                            CenterHandleSide = (int)rectFXS.Width / 8;
                        }
                        else
                            CenterHandleSide = (int)rectFXS.Height / 8;

                        int XCenterhit = (int)(rectFXS.Left + (rectFXS.Width / 2 - CenterHandleSide / 2));
                        int YCenterhit = (int)(rectFXS.Top + ((rectFXS.Height / 2) - CenterHandleSide / 2));
                        Rectangle RectCenterHit = new Rectangle(XCenterhit, YCenterhit, CenterHandleSide, CenterHandleSide);

                        //Check if the mouse is clicked on the center rect (draging it)
                        if (e.Location.X >= RectCenterHit.Left && e.Location.X <= RectCenterHit.Left + RectCenterHit.Width &&
                            e.Location.Y >= RectCenterHit.Top && e.Location.Y <= RectCenterHit.Top + RectCenterHit.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_ROTATE; //manipulate center

                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left &&
                            e.Location.X <= rectFXS.Left + ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y >= rectFXS.Top &&
                            e.Location.Y <= rectFXS.Top + ibordersizeforFXSmanipulation)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_LEFT_TOP;

                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left + rectFXS.Width - ibordersizeforFXSmanipulation
                            &&
                            e.Location.X <= rectFXS.Left + rectFXS.Width
                            &&
                            e.Location.Y >= rectFXS.Top &&
                            e.Location.Y <= rectFXS.Top + ibordersizeforFXSmanipulation)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_RIGHT_TOP;
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left &&
                            e.Location.X <= rectFXS.Left + ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y >= rectFXS.Top + rectFXS.Height - ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y <= rectFXS.Top + rectFXS.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_LEFT_BOTTOM;
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left + rectFXS.Width - ibordersizeforFXSmanipulation
                            &&
                            e.Location.X <= rectFXS.Left + rectFXS.Width
                            &&
                            e.Location.Y >= rectFXS.Top + rectFXS.Height - ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y <= rectFXS.Top + rectFXS.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_RIGHT_BOTTOM;
                            goto RegisterInitialPoints;
                        }
                        else
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_MOVE;
                            goto RegisterInitialPoints;
                        }


                    // The start values recorded here are the same as in the rectangle case.
                    RegisterInitialPoints:

                        spacial_ellipse.m_X_On_Start_Of_Moving = spacial_ellipse.m_X;
                        spacial_ellipse.m_Y_On_Start_Of_Moving = spacial_ellipse.m_Y;
                        spacial_ellipse.m_W_On_Start_Of_Sizing = spacial_ellipse.m_W;
                        spacial_ellipse.m_H_On_Start_Of_Sizing = spacial_ellipse.m_H;

                        spacial_ellipse.i_mouse_x_on_start_of_moving = e.Location.X;
                        spacial_ellipse.i_mouse_y_on_start_of_moving = e.Location.Y;
                        spacial_ellipse.f_Rotation_Angle_In_Degrees_on_start_of_rotation = spacial_ellipse.m_Rotation_Angle_In_Degrees;
                    }
                    else
                    {
                        itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_MOVE;
                    } 

                    break;

                case EFFECTTYPES.EFFECT_TRIANGLE:

                    // The triangle is likewise tested against its full bounding box rather than
                    // against the triangle's outline.
                    EFFECTTYPETRIANGLE elem_triangle = Return_FXS_Triangle_By_Frame(FXS_node, i_frame_to_draw);

                    if (elem_triangle == null)
                        break;


                    EFFECTPARAMPOSITION spacial_triangle = Return_FXS_Spacial_By_Frame(FXS_node, i_frame_to_draw);
                    EFFECTPARAMTRANSPARENCY transparency_triangle = Return_FXS_Transparency_By_Frame(FXS_node, i_frame_to_draw);

                    //Assuming that the image shouldn't be rotated
                    //Handle sizing
                    fwaux1 = 0;
                    fhaux1 = 0;
                    fwaux1 = spacial_triangle.m_W * i_biggest_canvas_side / 100;
                    fhaux1 = spacial_triangle.m_H * i_biggest_canvas_side / 100;
                    iwaux1 = (int)fwaux1;
                    ihaux1 = (int)fhaux1;

                    float fxsxtriangle = spacial_triangle.m_X * i_biggest_canvas_side / 100;
                    fxsxtriangle = fxsxtriangle - fwaux1 / 2.0f;

                    float fxsytriangle = spacial_triangle.m_Y * i_biggest_canvas_side / 100;
                    fxsytriangle = fxsytriangle - fhaux1 / 2.0f;

                    int iposxaux3 = (int)fxsxtriangle;
                    int iposyaux3 = (int)fxsytriangle;

                    // ptaux again receives the canvas-relative top-left corner, without the
                    // rectangle_Square_Canvas offset.
                    ptaux = new Point(iposxaux3, iposyaux3);

                    rectFXS = new RectangleF(fxsxtriangle + rectangle_Square_Canvas.Left, fxsytriangle + rectangle_Square_Canvas.Top, fwaux1, fhaux1);

                    if (e.Location.X >= rectFXS.Left && e.Location.X <= rectFXS.Left + rectFXS.Width &&
                        e.Location.Y >= rectFXS.Top && e.Location.Y <= rectFXS.Top + rectFXS.Height)
                    {
                        //CenterHandleSide defines the clickable region of the center of the rect
                        int CenterHandleSide;
                        if (rectFXS.Width > rectFXS.Height)
                        {
                            CenterHandleSide = (int)rectFXS.Width / 8;
                        }
                        else
                            CenterHandleSide = (int)rectFXS.Height / 8;

                        int XCenterhit = (int)(rectFXS.Left + (rectFXS.Width / 2 - CenterHandleSide / 2));
                        int YCenterhit = (int)(rectFXS.Top + ((rectFXS.Height / 2) - CenterHandleSide / 2));
                        Rectangle RectCenterHit = new Rectangle(XCenterhit, YCenterhit, CenterHandleSide, CenterHandleSide);

                        //Check if the mouse is clicked on the center rect (draging it)
                        if (e.Location.X >= RectCenterHit.Left && e.Location.X <= RectCenterHit.Left + RectCenterHit.Width &&
                            e.Location.Y >= RectCenterHit.Top && e.Location.Y <= RectCenterHit.Top + RectCenterHit.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_ROTATE; //manipulate center
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left &&
                            e.Location.X <= rectFXS.Left + ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y >= rectFXS.Top &&
                            e.Location.Y <= rectFXS.Top + ibordersizeforFXSmanipulation)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_LEFT_TOP;
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left + rectFXS.Width - ibordersizeforFXSmanipulation
                            &&
                            e.Location.X <= rectFXS.Left + rectFXS.Width
                            &&
                            e.Location.Y >= rectFXS.Top &&
                            e.Location.Y <= rectFXS.Top + ibordersizeforFXSmanipulation)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_RIGHT_TOP;
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left &&
                            e.Location.X <= rectFXS.Left + ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y >= rectFXS.Top + rectFXS.Height - ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y <= rectFXS.Top + rectFXS.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_LEFT_BOTTOM;
                            goto RegisterInitialPoints;
                        }

                        if (e.Location.X >= rectFXS.Left + rectFXS.Width - ibordersizeforFXSmanipulation
                            &&
                            e.Location.X <= rectFXS.Left + rectFXS.Width
                            &&
                            e.Location.Y >= rectFXS.Top + rectFXS.Height - ibordersizeforFXSmanipulation
                            &&
                            e.Location.Y <= rectFXS.Top + rectFXS.Height)
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_SIZE_RIGHT_BOTTOM;
                            goto RegisterInitialPoints;
                        }
                        else
                        {
                            itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_MOVE;
                            goto RegisterInitialPoints;
                        }

                    // The start values recorded here are the same as in the rectangle and ellipse
                    // cases.
                    RegisterInitialPoints:

                        spacial_triangle.m_X_On_Start_Of_Moving = spacial_triangle.m_X;
                        spacial_triangle.m_Y_On_Start_Of_Moving = spacial_triangle.m_Y;
                        spacial_triangle.m_W_On_Start_Of_Sizing = spacial_triangle.m_W;
                        spacial_triangle.m_H_On_Start_Of_Sizing = spacial_triangle.m_H;

                        spacial_triangle.i_mouse_x_on_start_of_moving = e.Location.X;
                        spacial_triangle.i_mouse_y_on_start_of_moving = e.Location.Y;
                        spacial_triangle.f_Rotation_Angle_In_Degrees_on_start_of_rotation = spacial_triangle.m_Rotation_Angle_In_Degrees;
                    }
                    else
                    {
                        // A click outside the triangle's box sets the move mode and leaves the
                        // start values unchanged.
                        itypeofFXSmousemanipulation = FXSMOUSEMANIPULATION.MANIPULATION_MOVE;
                    } 

                    break;

            }

            // The Graphics is disposed before the bitmap it draws on, in the reverse order of
            // creation.
            graphics.Dispose();
            bmp.Dispose();
            // The flag is set on every path past the opening guards, including misses and frames
            // with no element. On its own it does not mean that a layer was hit.
            bpicturebox1mousedown = true;
        }
    }
}
