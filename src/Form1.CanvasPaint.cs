using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics; // for executing external processes
using System.IO; // for manipulating files

namespace WELTEZA
{
    public partial class Form1 : Form
    {
        // Handles the Paint event for the pictureBox1 control.
        // When user edits the project (the canvas, or while the application
        // is playing, or while the application is exporting), this event
        // takes care of redrawing the screen of the application, to either
        // give feedback to user, or to achieve the animation. Also to cater
        // to the user taking photos of this application's screen.
        private void pictureBox1_Paint(object sender, PaintEventArgs e)
        {
            // Returns before anything is read or drawn while bsavingfxs is set, so during that
            // time no node is resized by the text fitting and no frame is exported. The check also
            // comes before i_frame_to_draw is saved, so there is nothing to restore on this early
            // exit.
            if (bsavingfxs == true) return;

            // Reused by every selection outline and centre handle in the screen passes; each pen
            // and brush assigned to these two names is created and disposed inside the same block,
            // so nothing from one node survives to the next.
            Pen pen_handle;
            SolidBrush brush_handle;
            // Holds the pixel box of the node just drawn, before rotation; the selection outline
            // and centre handle are measured from it.
            Rectangle aux2DPoint;
            // Playback swaps i_frame_to_draw to the play position for the length of one screen
            // paint; this copy lets the end of the screen branch put the edited frame back.
            int i_frame_to_draw_before_paint = i_frame_to_draw;

            #region pictureBox1_Paint_NORMALDRAW__AND__EXPORTDRAW_THROUGH_SAME_CODE
            // NORMALDRAW references (exporting is false), while EXPORTDRAW references (exporting is true).
            if ( b_exporting == true)
            {
                // A cancel request is served on the next export paint instead of a frame, so no
                // file is written by this call.
                if (bcancelexport == true)
                {
                    // Both export flags are cleared together, so the next paint takes the screen
                    // branch instead of cancelling again, and timerExporting is switched off so it
                    // stops driving frames.
                    b_exporting = false;
                    bcancelexport = false;
                    panelExportProgress.Visible = false;
                    timerExporting.Enabled = false;
                    // The user interface is given back before the viewport timer is switched on
                    // again, matching the state the application had before the export began.
                    Enable_UI_While_Exporting(true);
                    timerUpdateViewportAfterSizeChange.Enabled = true;
                }
                else
                {
                    // we create a new image with the size of the export canvas
                    // make it the graphics we draw into

                    Size sizeaux = new Size(rectangle_Square_Canvas_Export.Size.Width, rectangle_Square_Canvas_Export.Size.Height);

                    // The working bitmap has the size of rectangle_Square_Canvas_Export and every
                    // node is offset by that rectangle's Left and Top; only
                    // rectangle_Canvas_Export is cut out at the end, and Bitmap.Clone throws if
                    // that rectangle does not lie inside this bitmap.
                    Image bitmapaux = new Bitmap(sizeaux.Width, sizeaux.Height);
                    // All export drawing goes through this Graphics; this branch draws nothing on
                    // e.Graphics, so the control is not repainted while frames are produced. It is
                    // disposed only after the frame file has been written.
                    Graphics graphicsaux = Graphics.FromImage(bitmapaux);

                    var colorforCanvasExport = color_Canvas_BG;
                    // Only the canvas rectangle receives the background colour; a new Bitmap
                    // starts fully transparent, and the uncovered margin is removed by the crop
                    // before saving.
                    var brushaux = new SolidBrush(colorforCanvasExport);
                    graphicsaux.FillRectangle(brushaux, rectangle_Canvas_Export); // Closer to ffmpeg one. If 512, 512 is giving wrong results (aliasing in the border of the video).
                    brushaux.Dispose();

                    // Same last-to-first order as the screen passes, so layering in the video
                    // matches the editor. Visibility is the only filter here: the selected row is
                    // drawn like any other node and gets no outline or handle.
                    int iindaux = List_FXS_Nodes.Count - 1;
                    while (iindaux >= 0)
                    {
                        var node = List_FXS_Nodes.ElementAt(iindaux);

                         // donothing if node is not visible
                        if (node.bVisible == false)
                        {
                            // do nothing
                        }
                        else
                        {
                            // Each case draws one node type; EFFECT_AUDIO and any unknown type
                            // fall through to an empty break and leave the frame untouched.
                            switch (node.m_type)
                            {
                                case EFFECTTYPES.EFFECT_IMAGE:
                                    // Every Return_FXS_*_By_Frame call here is given
                                    // i_export_frame_index, so the image, position and
                                    // transparency all describe the same frame; a null image
                                    // result skips the node for this frame only.
                                    EFFECTTYPEIMAGE fxs_image = Return_FXS_Image_By_Frame(node, i_export_frame_index);
                                    if (fxs_image != null)
                                    {
                                        // The source image is loaded from disk again on every
                                        // frame, and released once it is scaled.
                                        var image = System.Drawing.Image.FromFile(fxs_image.sPathToImage);

                                        // The source size is recorded in fw1, fh1 and fratiow, but
                                        // the drawn size comes only from the position parameters,
                                        // so the image is stretched to the node box whatever its
                                        // own aspect ratio.
                                        fw1 = image.Width;
                                        fh1 = image.Height;

                                        fratiow = fw1 / fh1;

                                        // Position and transparency are looked up for the same
                                        // node and frame as the image; both are read
                                        // unconditionally below, so a node that has an image at
                                        // this frame is expected to have these too.
                                        EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_export_frame_index);
                                        EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_export_frame_index);

                                        fwaux1 = 0;
                                        fhaux1 = 0;

                                        // m_W and m_H are percentages of
                                        // i_biggest_canvas_side_export, so the box scales with the
                                        // export size: with a side of 512, an m_W of 25 gives 25 *
                                        // 512 / 100 = 128 pixels.
                                        fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side_export / 100;
                                        fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side_export / 100;

                                        // Truncated to whole pixels for the Size and Rectangle
                                        // below; a width of 128.9 becomes 128, so a box can be up
                                        // to one pixel narrower than its percentage.
                                        iwaux1 = (int)fwaux1;
                                        ihaux1 = (int)fhaux1;

                                        float posXaux, posYaux;

                                        // m_X and m_Y give the node's centre as percentages of the
                                        // same side, and half the box is subtracted to reach its
                                        // top-left corner: side 512, m_X 50 and a 128-pixel width
                                        // give 256 - 64 = 192.
                                        posXaux = fxs_spacial.m_X * i_biggest_canvas_side_export / 100;
                                        posXaux -= fwaux1 / 2;

                                        posYaux = fxs_spacial.m_Y * i_biggest_canvas_side_export / 100;
                                        posYaux -= fhaux1 / 2;

                                        int x, y;
                                        // The cast truncates toward zero, also for negative
                                        // values, so a node partly past the left edge at -10.6 is
                                        // placed at -10.
                                        x = (int)posXaux;
                                        y = (int)posYaux;

                                        // The image is resampled to exactly the box size, so the
                                        // DrawImage below copies it one to one starting at its
                                        // top-left pixel.
                                        sizeaux = new Size(iwaux1, ihaux1);

                                        // resizeImage takes a Bitmap, hence the cast on the loaded
                                        // image; the loaded original is disposed right after,
                                        // which also releases the file handle that Image.FromFile
                                        // keeps open, so the source file is not left locked
                                        // between frames.
                                        imgScaled = resizeImage((Bitmap)image, sizeaux);
                                        image.Dispose();

                                        ptaux = new PointF(x, y);

                                        // transparency through tinting

                                        System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix();
                                        // Transparency runs from 0, fully opaque, to 100,
                                        // invisible; it becomes an alpha factor: a transparency of
                                        // 50 gives (100 - 50) / 100 = 0.5, halving the alpha of
                                        // every pixel.
                                        var fAlpha = (100 - fxs_transparency.m_transparency) / 100f; // (100-2)/100
                                        matrix.Matrix33 = fAlpha;  // works, although doesn't follow specifications
                                        System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes();
                                        // A new ColorMatrix is the identity, so setting Matrix33
                                        // scales only alpha and leaves the colours as they are;
                                        // the attributes apply it to this bitmap draw and are
                                        // disposed right after it.
                                        attributes.SetColorMatrix(matrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

                                        // The rotation pivot is the box centre in bitmap
                                        // coordinates: square export offset plus top-left corner
                                        // plus half the size; integer division rounds odd sizes
                                        // down, so a 129-pixel box pivots 64 pixels in.
                                        centerX = x + iwaux1 / 2 + rectangle_Square_Canvas_Export.Left;
                                        centerY = y + ihaux1 / 2 + rectangle_Square_Canvas_Export.Top;

                                        {
                                            // Translate, rotate, translate back: the effect is a
                                            // rotation of everything drawn next about (centerX,
                                            // centerY) by m_Rotation_Angle_In_Degrees, clockwise
                                            // for positive angles because the y axis points down.
                                            graphicsaux.TranslateTransform(centerX, centerY);
                                            graphicsaux.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                            graphicsaux.TranslateTransform(-centerX, -centerY);

                                            aux2DPoint = new Rectangle(x + rectangle_Square_Canvas_Export.Left, y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);
                                            // The destination is the unrotated box and the source
                                            // covers the whole scaled image; the rotation set just
                                            // above and the alpha in attributes are both applied
                                            // during this one call.
                                            graphicsaux.DrawImage(imgScaled, aux2DPoint, 0, 0, iwaux1, ihaux1, GraphicsUnit.Pixel, attributes);
                                            imgScaled.Dispose();
                                            attributes.Dispose();

                                            // Clearing the transform after each node keeps one
                                            // node's rotation from carrying into the next, since
                                            // all nodes share graphicsaux; every drawing block in
                                            // this handler ends the same way.
                                            graphicsaux.ResetTransform();
                                        }
                                    }
                                    break;
                                case EFFECTTYPES.EFFECT_TEXT:
                                    // Text is fitted, not sized by a stored font size: the font
                                    // size is searched so the text fills the node box along its
                                    // longer measured side, and the other side of the box is then
                                    // rewritten to the text's aspect ratio.
                                    EFFECTTYPETEXT fxs_text = Return_FXS_Text_By_Frame(node, i_export_frame_index);
                                    if (fxs_text != null)
                                    {
                                        EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_export_frame_index);
                                        EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_export_frame_index);

                                        fwaux1 = 0;
                                        fhaux1 = 0;

                                        // First box size at export scale, computed as for images;
                                        // it is only the target for the fitting and is computed
                                        // again after the write-back below.
                                        fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side_export / 100;
                                        fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side_export / 100;

                                        iwaux1 = (int)fwaux1;
                                        ihaux1 = (int)fhaux1;

                                        float posXaux, posYaux;

                                        posXaux = fxs_spacial.m_X * i_biggest_canvas_side_export / 100;
                                        posXaux -= fwaux1 / 2;

                                        posYaux = fxs_spacial.m_Y * i_biggest_canvas_side_export / 100;
                                        posYaux -= fhaux1 / 2;

                                        int x, y;
                                        x = (int)posXaux;
                                        y = (int)posYaux;

                                        ptaux = new PointF(x, y);
                                        rectdraw = new Rectangle(x, y, iwaux1, ihaux1);

                                        ir = fxs_text.m_rgbFace.R;
                                        ig = fxs_text.m_rgbFace.G;
                                        ib = fxs_text.m_rgbFace.B;

                                        // Text and shapes carry their alpha in the colour itself:
                                        // alpha = 255 - (int)(transparency * 2.55). A transparency
                                        // of 50 gives 127.5, truncated to 127, so alpha 128;
                                        // Color.FromArgb throws for an alpha outside 0 to 255, so
                                        // transparency has to stay within about 0 to 100.
                                        fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                        ialpha = 255 - (int)fwaux1;
                                        
                                        Color colorFace = Color.FromArgb(ialpha, ir, ig, ib);

                                        string sdrawtext = fxs_text.sText;

                                        // As in the selected-item pass, empty text is skipped, since measuring
                                        // an empty string gives a zero height and the fitting would never end.
                                        if (sdrawtext.Length == 0) break;
                                        
                                        // The face brush carries the colour with its alpha; it is
                                        // created only after the empty-text exit, and it is
                                        // disposed together with the final font and string format
                                        // once the text is drawn.
                                        Brush B_face = new SolidBrush(colorFace);

                                        // Bold, italic, underline and strikeout are separate bits
                                        // of FontStyle, so any combination of the four node
                                        // switches can be active at once.
                                        FontStyle font_style = FontStyle.Regular;

                                        if (fxs_text.m_bBold == true)
                                        {
                                            font_style |= FontStyle.Bold;
                                        }

                                        if (fxs_text.m_bItalic == true)
                                        {
                                            font_style |= FontStyle.Italic;
                                        }

                                        if (fxs_text.m_bUnderline == true)
                                        {
                                            font_style |= FontStyle.Underline;
                                        }

                                        if (fxs_text.m_bStrikeout == true)
                                        {
                                            font_style |= FontStyle.Strikeout;
                                        }

                                        // The search starts from 12 points and moves one point per
                                        // step; this first measurement also fixes ratio, which
                                        // later decides the rewritten side of the box.
                                        int fontsize = 12;

                                        // Each font here exists only to be measured and is
                                        // disposed at once; the family comes from the node, and
                                        // the font used for drawing is created again when the size
                                        // has settled.
                                        Font font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                        SizeF sizef = graphicsaux.MeasureString(sdrawtext, font);
                                        font.Dispose();

                                        // Width-to-height ratio of the text at 12 points: text
                                        // measuring 200 by 50 pixels gives 4. Empty text has
                                        // already left the case above, so the measured height is
                                        // not zero here.
                                        float ratio = sizef.Width / sizef.Height;

                                        #region SCALE_TO_FIT_BOUNDING_RECTANGLE
                                        // we adjust size of Font to fit in rectangle
                                        if (sizef.Width > sizef.Height)
                                        {
                                            // Shrinking: if the 12-point text is 300 pixels wide
                                            // in a 200-pixel box, the size drops one point per
                                            // step until the width is at most 200, or stops at 0
                                            // when no size fits.
                                            if (sizef.Width > iwaux1)
                                            {
                                                while (sizef.Width > iwaux1)
                                                {
                                                    // The zero test comes before a font is built,
                                                    // because a Font of size 0 cannot be created;
                                                    // reaching it ends the search with no usable size.
                                                    fontsize--;
                                                    if (fontsize == 0)
                                                        break;

                                                    font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                    sizef = graphicsaux.MeasureString(sdrawtext, font);
                                                    font.Dispose();
                                                }
                                            }
                                            else
                                            {
                                                // Growing: the size rises until the width first
                                                // reaches the box width, so the final text can
                                                // overhang the box by less than one step; a box
                                                // width of 0 or less means no growth at all.
                                                while (sizef.Width < iwaux1)
                                                {
                                                    fontsize++;

                                                    font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                    sizef = graphicsaux.MeasureString(sdrawtext, font);
                                                    font.Dispose();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Tall or square text is fitted the same way, but
                                            // against ihaux1; the branch was picked by the
                                            // 12-point measurement, so the fitting axis does not
                                            // switch during the search.
                                            if (sizef.Height > ihaux1)
                                            {
                                                while (sizef.Height > ihaux1)
                                                {
                                                    fontsize--;
                                                    if (fontsize == 0)
                                                        break;

                                                    font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                    sizef = graphicsaux.MeasureString(sdrawtext, font);
                                                    font.Dispose();
                                                }
                                            }
                                            else
                                            {
                                                // Growth along the height, ending at the first size
                                                // whose measured height reaches the box height.
                                                while (sizef.Height < ihaux1)
                                                {
                                                    fontsize++;

                                                    font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                    sizef = graphicsaux.MeasureString(sdrawtext, font);
                                                    font.Dispose();
                                                }
                                            }
                                        }

                                        // Shrinking that reaches size 0 leaves no font to draw with, so, as for
                                        // the selected layer, nothing is written back and no text is drawn.
                                        if (fontsize == 0) break;

                                        // now we adjust slider for Width or Height, whichever has changed
                                        if (sizef.Width > sizef.Height)
                                        {
                                            // Wide text keeps m_W and gets m_H = m_W / ratio, so
                                            // an m_W of 40 with a ratio of 4 sets m_H to 10; the
                                            // box now matches the text's shape, and every later
                                            // step reads the new value.
                                            float faux1 = fxs_spacial.m_W;
                                            float faux2 = faux1 / ratio;
                                            fxs_spacial.m_H = faux2;

                                            // Truncation for the integer controls: an m_H of 10.7
                                            // is shown as 10.
                                            int iaux = (int)faux2;

                                            // Only when the node being exported is the selected
                                            // row are the height controls updated, so the editor
                                            // shows the fitted value; TrackBar.Value throws if the
                                            // value lies outside the trackbar's Minimum to Maximum
                                            // range.
                                            if (iindaux == i_gv_selected_row)
                                            {
                                                // Setting TrackBar.Value and TextBox.Text raises
                                                // their change events immediately, so each forced
                                                // flag is raised before the assignment and is
                                                // already set when those events run.
                                                bForcedTrackbarSpacialSizeHeight = true;
                                                trackBarSpacialSizeHeight.Value = iaux;

                                                bForcedtextBoxSpacialSizeHeight_TextChanged = true;
                                                textBoxSpacialSizeHeight.Text = iaux.ToString();
                                            }
                                        }
                                        else
                                        {
                                            // Tall or square text keeps m_H and gets m_W = m_H *
                                            // ratio; an m_H of 10 with a ratio of 4 sets m_W to
                                            // 40.
                                            float faux1 = fxs_spacial.m_H;
                                            float faux2 = faux1 * ratio;
                                            fxs_spacial.m_W = faux2;

                                            int iaux = (int)faux2;

                                            // Same row test as for the height, updating the width
                                            // trackbar and text box instead.
                                            if (iindaux == i_gv_selected_row)
                                            {
                                                bForcedTrackbarSpacialSizeWidth = true;
                                                trackBarSpacialSizeWidth.Value = iaux;

                                                bForcedtextBoxSpacialSizeWidth_TextChanged = true;
                                                textBoxSpacialSizeWidth.Text = iaux.ToString();
                                            }
                                        }

                                        #endregion SCALE_TO_FIT_BOUNDING_RECTANGLE

                                        // Box size and corner are recomputed from the rewritten
                                        // m_W and m_H, because the pixels worked out before the
                                        // fitting no longer match the stored box.
                                        fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side_export / 100;
                                        fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side_export / 100;

                                        iwaux1 = (int)fwaux1;
                                        ihaux1 = (int)fhaux1;

                                        posXaux = fxs_spacial.m_X * i_biggest_canvas_side_export / 100;
                                        posXaux -= fwaux1 / 2;

                                        posYaux = fxs_spacial.m_Y * i_biggest_canvas_side_export / 100;
                                        posYaux -= fhaux1 / 2;

                                        x = (int)posXaux;
                                        y = (int)posYaux;

                                        // Font at the fitted size for the actual drawing; it is
                                        // disposed after DrawString together with the format and
                                        // brush.
                                        font = new Font(fxs_text.sFontFamily, fontsize, font_style);

                                        // m_alignment values 0, 1 and 2 map to near, centre and
                                        // far; any other value leaves the format at its default,
                                        // and the drawing switch below then draws nothing for it.
                                        var sf = new StringFormat();

                                        switch (fxs_text.m_alignment)
                                        {
                                            case (0):
                                                sf.Alignment = StringAlignment.Near;
                                                break;
                                            case (1):
                                                sf.Alignment = StringAlignment.Center;
                                                break;
                                            case (2):
                                                sf.Alignment = StringAlignment.Far;
                                                break;
                                            default: break;
                                        }

                                        // The pivot is taken from the rewritten box, so rotated
                                        // text turns about the centre of its fitted box.
                                        centerX = x + iwaux1 / 2 + rectangle_Square_Canvas_Export.Left;
                                        centerY = y + ihaux1 / 2 + rectangle_Square_Canvas_Export.Top;

                                        {
                                            graphicsaux.TranslateTransform(centerX, centerY);
                                            graphicsaux.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                            graphicsaux.TranslateTransform(-centerX, -centerY);

                                            // DrawString gets a point, so alignment works around
                                            // that point; moving it right by half or all of the
                                            // measured width makes centred and far text occupy the
                                            // same span as near text, starting at the box's left
                                            // edge, and only lines shorter than the longest one
                                            // shift.
                                            switch (fxs_text.m_alignment)
                                            {
                                                case (0):
                                                    graphicsaux.DrawString(sdrawtext, font, B_face, x + rectangle_Square_Canvas_Export.Left, y + rectangle_Square_Canvas_Export.Top, sf);
                                                    break;
                                                case (1):
                                                    graphicsaux.DrawString(sdrawtext, font, B_face, x + rectangle_Square_Canvas_Export.Left + sizef.Width / 2, y + rectangle_Square_Canvas_Export.Top, sf);
                                                    break;
                                                case (2):
                                                    graphicsaux.DrawString(sdrawtext, font, B_face, x + rectangle_Square_Canvas_Export.Left + sizef.Width, y + rectangle_Square_Canvas_Export.Top, sf);
                                                    break;
                                                default: break;
                                            }

                                            aux2DPoint = new Rectangle(x + rectangle_Square_Canvas_Export.Left, y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                            // Format, font and brush are released every frame, so
                                            // an export of many frames does not accumulate GDI
                                            // objects from this case.
                                            sf.Dispose();
                                            font.Dispose();
                                            B_face.Dispose();

                                            graphicsaux.ResetTransform();
                                        }
                                    }
                                    break;
                                case EFFECTTYPES.EFFECT_RECTANGLE:
                                    // Rectangles, ellipses and triangles share the box calculation
                                    // used by images and text; they differ only in the fill and
                                    // outline calls.
                                    EFFECTTYPERECTANGLE fxs_rectangle = Return_FXS_Rectangle_By_Frame(node, i_export_frame_index);
                                    if (fxs_rectangle != null)
                                    {
                                        EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_export_frame_index);
                                        EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_export_frame_index);

                                        fwaux1 = 0;
                                        fhaux1 = 0;

                                        // Same percentage-to-pixel scaling at export size; with a
                                        // side of 512, an m_H of 50 gives 256 pixels.
                                        fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side_export / 100;
                                        fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side_export / 100;

                                        iwaux1 = (int)fwaux1;
                                        ihaux1 = (int)fhaux1;

                                        float posXaux, posYaux;

                                        posXaux = fxs_spacial.m_X * i_biggest_canvas_side_export / 100;
                                        posXaux -= fwaux1 / 2;

                                        posYaux = fxs_spacial.m_Y * i_biggest_canvas_side_export / 100;
                                        posYaux -= fhaux1 / 2;

                                        int x, y;
                                        x = (int)posXaux;
                                        y = (int)posYaux;

                                        ptaux = new PointF(x, y);
                                        // Unlike the text case, this rectangle already includes
                                        // the square canvas offset, so it goes straight to the
                                        // fill and outline calls.
                                        rectdraw = new Rectangle(x + rectangle_Square_Canvas_Export.Left,
                                            y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                        ir = fxs_rectangle.m_rgbBorder.R;
                                        ig = fxs_rectangle.m_rgbBorder.G;
                                        ib = fxs_rectangle.m_rgbBorder.B;

                                        // The border alpha comes from the same transparency as the
                                        // fill, so a shape at transparency 50 has both outline and
                                        // fill at alpha 128.
                                        fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                        ialpha = 255 - (int)fwaux1;
                                        Color colorBorder = Color.FromArgb(ialpha, ir, ig, ib);

                                        centerX = x + iwaux1 / 2 + rectangle_Square_Canvas_Export.Left;
                                        centerY = y + ihaux1 / 2 + rectangle_Square_Canvas_Export.Top;

                                        {
                                            // The shape is rotated about its own centre before the
                                            // fill and outline are drawn, so both turn together.
                                            graphicsaux.TranslateTransform(centerX, centerY);
                                            graphicsaux.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                            graphicsaux.TranslateTransform(-centerX, -centerY);

                                            // The fill comes before the outline so the border
                                            // stays on top of it; with m_bShowBackground off only
                                            // the outline is drawn and whatever lies below shows
                                            // through.
                                            if (fxs_rectangle.m_bShowBackground == true)
                                            {
                                                ir = fxs_rectangle.m_rgbBackground.R;
                                                ig = fxs_rectangle.m_rgbBackground.G;
                                                ib = fxs_rectangle.m_rgbBackground.B;

                                                // The background colour repeats the alpha
                                                // calculation, giving the fill the same transparency
                                                // as the border.
                                                fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                                ialpha = 255 - (int)fwaux1;
                                                Color colorBackground = Color.FromArgb(ialpha, ir, ig, ib);

                                                SolidBrush sfaux = new SolidBrush(colorBackground);

                                                graphicsaux.FillRectangle(sfaux, rectdraw);
                                                sfaux.Dispose();
                                            }

                                            // The pen is m_iBorderSize pixels wide and GDI+
                                            // centres it on the box edge by default, so half of a
                                            // thick border lies outside the box.
                                            Pen pen_temp = new Pen(colorBorder, fxs_rectangle.m_iBorderSize);
                                            graphicsaux.DrawRectangle(pen_temp, rectdraw);
                                            pen_temp.Dispose();

                                            aux2DPoint = new Rectangle(x + rectangle_Square_Canvas_Export.Left,
                                                y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                            graphicsaux.ResetTransform();
                                        }
                                    }
                                    break;
                                case EFFECTTYPES.EFFECT_ELLIPSE:
                                    // The ellipse is inscribed in the box: FillEllipse and
                                    // DrawEllipse use rectdraw as its bounding rectangle, so an
                                    // equal width and height give a circle.
                                    EFFECTTYPEELLIPSE fxs_ellipse = Return_FXS_Ellipse_By_Frame(node, i_export_frame_index);
                                    if (fxs_ellipse != null)
                                    {
                                        EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_export_frame_index);
                                        EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_export_frame_index);

                                        fwaux1 = 0;
                                        fhaux1 = 0;

                                        // Export-scale box for the ellipse, computed as for the
                                        // other shapes.
                                        fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side_export / 100;
                                        fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side_export / 100;

                                        iwaux1 = (int)fwaux1;
                                        ihaux1 = (int)fhaux1;

                                        float posXaux, posYaux;

                                        posXaux = fxs_spacial.m_X * i_biggest_canvas_side_export / 100;
                                        posXaux -= fwaux1 / 2;

                                        posYaux = fxs_spacial.m_Y * i_biggest_canvas_side_export / 100;
                                        posYaux -= fhaux1 / 2;

                                        int x, y;
                                        x = (int)posXaux;
                                        y = (int)posYaux;

                                        ptaux = new PointF(x, y);
                                        // Bounding rectangle in bitmap coordinates, square export
                                        // offset included, shared by the fill and the outline.
                                        rectdraw = new Rectangle(x + rectangle_Square_Canvas_Export.Left, y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                        ir = fxs_ellipse.m_rgbBorder.R;
                                        ig = fxs_ellipse.m_rgbBorder.G;
                                        ib = fxs_ellipse.m_rgbBorder.B;

                                        fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                        ialpha = 255 - (int)fwaux1;
                                        Color colorBorder = Color.FromArgb(ialpha, ir, ig, ib);

                                        centerX = x + iwaux1 / 2 + rectangle_Square_Canvas_Export.Left;
                                        centerY = y + ihaux1 / 2 + rectangle_Square_Canvas_Export.Top;

                                        {
                                            graphicsaux.TranslateTransform(centerX, centerY);
                                            graphicsaux.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                            graphicsaux.TranslateTransform(-centerX, -centerY);

                                            // Optional fill inside the ellipse, drawn before its
                                            // outline for the same reason as the rectangle.
                                            if (fxs_ellipse.m_bShowBackground == true)
                                            {
                                                ir = fxs_ellipse.m_rgbBackground.R;
                                                ig = fxs_ellipse.m_rgbBackground.G;
                                                ib = fxs_ellipse.m_rgbBackground.B;

                                                fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                                ialpha = 255 - (int)fwaux1;
                                                Color colorBackground = Color.FromArgb(ialpha, ir, ig, ib);

                                                SolidBrush sfaux = new SolidBrush(colorBackground);

                                                graphicsaux.FillEllipse(sfaux, rectdraw);
                                                sfaux.Dispose();
                                            }

                                            // Outline of the ellipse at m_iBorderSize pixels with
                                            // the border colour.
                                            Pen pen_temp = new Pen(colorBorder, fxs_ellipse.m_iBorderSize);
                                            graphicsaux.DrawEllipse(pen_temp, rectdraw);
                                            pen_temp.Dispose();

                                            aux2DPoint = new Rectangle(x + rectangle_Square_Canvas_Export.Left, y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                            graphicsaux.ResetTransform();
                                        }
                                    }
                                    break;
                                case EFFECTTYPES.EFFECT_TRIANGLE:
                                    // The triangle is built from points inside the node box rather
                                    // than from a rectangle call, so its shape depends on
                                    // m_index_of_vertex_position.
                                    EFFECTTYPETRIANGLE fxs_triangle = Return_FXS_Triangle_By_Frame(node, i_export_frame_index);
                                    if (fxs_triangle != null)
                                    {
                                        EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_export_frame_index);
                                        EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_export_frame_index);

                                        fwaux1 = 0;
                                        fhaux1 = 0;

                                        // Export-scale box for the triangle; the vertices below
                                        // are taken from its corners and edge midpoints.
                                        fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side_export / 100;
                                        fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side_export / 100;

                                        iwaux1 = (int)fwaux1;
                                        ihaux1 = (int)fhaux1;

                                        float posXaux, posYaux;

                                        posXaux = fxs_spacial.m_X * i_biggest_canvas_side_export / 100;
                                        posXaux -= fwaux1 / 2;

                                        posYaux = fxs_spacial.m_Y * i_biggest_canvas_side_export / 100;
                                        posYaux -= fhaux1 / 2;

                                        int x, y;
                                        x = (int)posXaux;
                                        y = (int)posYaux;

                                        ptaux = new PointF(x, y);
                                        // The vertices are computed from this offset rectangle, so
                                        // they already sit in bitmap coordinates.
                                        rectdraw = new Rectangle(x + rectangle_Square_Canvas_Export.Left, y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                        ir = fxs_triangle.m_rgbBorder.R;
                                        ig = fxs_triangle.m_rgbBorder.G;
                                        ib = fxs_triangle.m_rgbBorder.B;

                                        fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                        ialpha = 255 - (int)fwaux1;
                                        Color colorBorder = Color.FromArgb(ialpha, ir, ig, ib);

                                        // Four points with the last equal to the first: DrawLines
                                        // then draws three segments that close the outline, and
                                        // FillPolygon fills the same triangle.
                                        Point[] points = new Point[4];

                                        // For case 1 with the box at (100, 50) and size 80 by 60,
                                        // the points are (140, 50), (180, 110), (100, 110) and
                                        // back to (140, 50). Any value not listed leaves all four
                                        // points at (0, 0).
                                        switch (fxs_triangle.m_index_of_vertex_position)
                                        {
                                            case 0: /* down-right */
                                                // A right triangle on three corners of the box:
                                                // top-left, bottom-right and bottom-left, with the
                                                // right angle at the bottom-left corner.
                                                points[0].X = rectdraw.Left;
                                                points[0].Y = rectdraw.Top;
                                                points[1].X = rectdraw.Left + iwaux1;
                                                points[1].Y = rectdraw.Top + ihaux1;
                                                points[2].X = rectdraw.Left;
                                                points[2].Y = rectdraw.Top + ihaux1;
                                                points[3].X = rectdraw.Left;
                                                points[3].Y = rectdraw.Top;
                                                break;
                                            case 1: /* middle-bottom */
                                                // Integer halving puts the apex of an 81-pixel-wide
                                                // box 40 pixels from its left edge.
                                                points[0].X = rectdraw.Left + iwaux1 / 2;
                                                points[0].Y = rectdraw.Top;
                                                points[1].X = rectdraw.Left + iwaux1;
                                                points[1].Y = rectdraw.Top + ihaux1;
                                                points[2].X = rectdraw.Left;
                                                points[2].Y = rectdraw.Top + ihaux1;
                                                points[3].X = rectdraw.Left + iwaux1 / 2;
                                                points[3].Y = rectdraw.Top;
                                                break;
                                            case 2: /* down-left */
                                                // A right triangle on the top-right, bottom-right
                                                // and bottom-left corners, with the right angle at
                                                // the bottom-right corner.
                                                points[0].X = rectdraw.Left + iwaux1;
                                                points[0].Y = rectdraw.Top;
                                                points[1].X = rectdraw.Left + iwaux1;
                                                points[1].Y = rectdraw.Top + ihaux1;
                                                points[2].X = rectdraw.Left;
                                                points[2].Y = rectdraw.Top + ihaux1;
                                                points[3].X = rectdraw.Left + iwaux1;
                                                points[3].Y = rectdraw.Top;
                                                break;
                                            case 3: /* middle-right */
                                                points[0].X = rectdraw.Left;
                                                // The lone vertex sits at the middle of the left
                                                // edge and the right edge forms the base.
                                                points[0].Y = rectdraw.Top + ihaux1 / 2;
                                                points[1].X = rectdraw.Left + iwaux1;
                                                points[1].Y = rectdraw.Top;
                                                points[2].X = rectdraw.Left + iwaux1;
                                                points[2].Y = rectdraw.Top + ihaux1;
                                                points[3].X = rectdraw.Left;
                                                points[3].Y = rectdraw.Top + ihaux1 / 2;
                                                break;
                                            case 4: /* middle-left */
                                                // The lone vertex sits at the middle of the right
                                                // edge and the left edge forms the base.
                                                points[0].X = rectdraw.Left + iwaux1;
                                                points[0].Y = rectdraw.Top + ihaux1 / 2;
                                                points[1].X = rectdraw.Left;
                                                points[1].Y = rectdraw.Top + ihaux1;
                                                points[2].X = rectdraw.Left;
                                                points[2].Y = rectdraw.Top;
                                                points[3].X = rectdraw.Left + iwaux1;
                                                points[3].Y = rectdraw.Top + ihaux1 / 2;
                                                break;
                                            case 5: /* up-right */
                                                points[0].X = rectdraw.Left;
                                                points[0].Y = rectdraw.Top + ihaux1;
                                                points[1].X = rectdraw.Left + iwaux1;
                                                points[1].Y = rectdraw.Top;
                                                points[2].X = rectdraw.Left + iwaux1;
                                                points[2].Y = rectdraw.Top + ihaux1;
                                                points[3].X = rectdraw.Left;
                                                points[3].Y = rectdraw.Top + ihaux1;
                                                break;
                                            case 6: /* middle-top */
                                                // The apex sits at the middle of the bottom edge and
                                                // the top edge forms the base.
                                                points[0].X = rectdraw.Left + iwaux1 / 2;
                                                points[0].Y = rectdraw.Top + ihaux1;
                                                points[1].X = rectdraw.Left;
                                                points[1].Y = rectdraw.Top;
                                                points[2].X = rectdraw.Left + iwaux1;
                                                points[2].Y = rectdraw.Top;
                                                points[3].X = rectdraw.Left + iwaux1 / 2;
                                                points[3].Y = rectdraw.Top + ihaux1;
                                                break;
                                            case 7: /* up-left */
                                                points[0].X = rectdraw.Left + iwaux1;
                                                points[0].Y = rectdraw.Top + ihaux1;
                                                points[1].X = rectdraw.Left;
                                                points[1].Y = rectdraw.Top + ihaux1;
                                                points[2].X = rectdraw.Left;
                                                points[2].Y = rectdraw.Top;
                                                points[3].X = rectdraw.Left + iwaux1;
                                                points[3].Y = rectdraw.Top + ihaux1;
                                                break;
                                            default:
                                                break;
                                        }

                                        // Pivot at the centre of the box, not of the triangle, so
                                        // every variant turns about the same point.
                                        centerX = x + iwaux1 / 2 + rectangle_Square_Canvas_Export.Left;
                                        centerY = y + ihaux1 / 2 + rectangle_Square_Canvas_Export.Top;

                                        {
                                            graphicsaux.TranslateTransform(centerX, centerY);
                                            graphicsaux.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                            graphicsaux.TranslateTransform(-centerX, -centerY);

                                            // Filled first, then outlined, in the same order as
                                            // the other shapes.
                                            if (fxs_triangle.m_bShowBackground == true)
                                            {
                                                ir = fxs_triangle.m_rgbBackground.R;
                                                ig = fxs_triangle.m_rgbBackground.G;
                                                ib = fxs_triangle.m_rgbBackground.B;

                                                fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                                ialpha = 255 - (int)fwaux1;
                                                Color colorBackground = Color.FromArgb(ialpha, ir, ig, ib);

                                                var sfaux = new SolidBrush(colorBackground);

                                                graphicsaux.FillPolygon(sfaux, points);
                                                sfaux.Dispose();
                                            }

                                            Pen pen_temp = new Pen(colorBorder, fxs_triangle.m_iBorderSize);
                                            // With the closing fourth point, DrawLines outlines
                                            // all three sides; fill and outline use the same
                                            // points, so they stay aligned under rotation.
                                            graphicsaux.DrawLines(pen_temp, points);
                                            pen_temp.Dispose();

                                            aux2DPoint = new Rectangle(x + rectangle_Square_Canvas_Export.Left, y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                            graphicsaux.ResetTransform();
                                        }
                                    }
                                    break;
                                // Audio nodes have nothing visual, so they add nothing to the
                                // frame image.
                                case EFFECTTYPES.EFFECT_AUDIO:
                                    break;
                                default:
                                    break;
                            }
                        }
                        // The decrement sits at the end of the loop body, so it runs for hidden
                        // nodes and after every break out of the switch, including the empty-text
                        // and zero-size text exits.
                        iindaux--;
                    }

                    // Frame files are numbered by i_export_frame_index without padding, for
                    // example frame7.png, inside s_export_folder.
                    string ssaving = s_export_folder + "\\frame" + i_export_frame_index + ".png";
                    // Bitmap.Save takes the path as the system writes it.
                    ssaving = ssaving.Replace('\\', System.IO.Path.DirectorySeparatorChar);

                    // The drawn bitmap is copied and then cut to rectangle_Canvas_Export, so the
                    // saved PNG has exactly the canvas size and none of the transparent margin
                    // around it.
                    Bitmap bitmap = new Bitmap(bitmapaux);
                    var bitmaptosave = bitmap.Clone(rectangle_Canvas_Export, bitmap.PixelFormat); // we use the smaller canvas for ffmpeg speed
                    // If Save throws, the handler is left before the index moves on, so the same
                    // frame number is tried again if another export paint follows.
                    bitmaptosave.Save(ssaving, System.Drawing.Imaging.ImageFormat.Png);
                    bitmaptosave.Dispose();
                    bitmap.Dispose();
                    graphicsaux.Dispose();
                    bitmapaux.Dispose();

                    // One frame per paint: the index advances only after its file is written. With
                    // inumberofframes at 100, frame 100 is still written, the index becomes 101,
                    // and the test below finishes the frame loop in this same paint.
                    i_export_frame_index++;

                    if (i_export_frame_index > inumberofframes)
                    {
                        // The frame timer stops and b_exporting is cleared before the next stage
                        // starts, so later paints go back to the screen branch.
                        timerExporting.Enabled = false;
                        b_exporting = false;

                        // GIF and WebP each continue on their own first-step timer with a fresh
                        // progress range of 400 and an offset of 0; any other export type stops
                        // here with only the frame files written.
                        switch (i_export_type)
                        {
                            case EXPORT_TYPES.EXPORTINGGIF:
                                iprogressoffset = 0;
                                progressBarExport.Maximum = 400;
                                timerExportGIF_Step_1.Enabled = true;
                                break;
                            case EXPORT_TYPES.EXPORTINGWEBP:
                                iprogressoffset = 0;
                                progressBarExport.Maximum = 400;
                                timerExportWebp_Step_1.Enabled = true;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            #endregion
            #region pictureBox1_Paint_NORMALDRAW_ONLY
            else
            {
                // we fill the whole control, that is fine, because that will be seen as the background by the user,
                // (outside of the square canvas which is framed)
                var colorEFF = Color.Black;
                // The black fill starts at (0, 0) with the clip's width and height, which covers
                // the whole control when all of it is being repainted.
                var brushEFF = new SolidBrush(colorEFF);
                var rect = new Rectangle(0, 0, (int)e.Graphics.ClipBounds.Width, (int)e.Graphics.ClipBounds.Height);
                e.Graphics.FillRectangle(brushEFF, rect);
                brushEFF.Dispose();

                // we fill the guides of the smaller canvas which will represent actual video when exported
                var colorSquare = Color.FromArgb(100, 255, 255, 255);
                // The guide square is white at alpha 100 drawn over black, so it shows as grey
                // wherever the canvas background does not cover it.
                var brush = new SolidBrush(colorSquare);
                e.Graphics.FillRectangle(brush, rectangle_Square_Canvas);
                brush.Dispose();

                // we fill the canvas which is contained in the smaller canvas, with its own color
                var colorCanvasBG = color_Canvas_BG;
                var brushCanvasBG = new SolidBrush(colorCanvasBG);
                // rectangle_Canvas gets color_Canvas_BG on top of the guide; only this part
                // corresponds to what the export crop keeps.
                e.Graphics.FillRectangle(brushCanvasBG, rectangle_Canvas);
                brushCanvasBG.Dispose();

                // While playing, the play position replaces i_frame_to_draw for the whole screen
                // branch, so both node passes show the played frame; the saved copy from the start
                // of the handler restores it at the end.
                if (i_play_status == 1)
                {
                    i_frame_to_draw = i_play_frame_index;
                }

                // First screen pass, in the same last-to-first order as export; sizes come from
                // i_biggest_canvas_side and positions are offset by rectangle_Square_Canvas.
                var iind = List_FXS_Nodes.Count - 1;
                while (iind >= 0)
                {
                    var node = List_FXS_Nodes.ElementAt(iind);

                    // we perform an early jump if row is the currently selected one in data grid view,
                    // because that will be redrawn ON TOP of everything
                    if (iind == i_gv_selected_row)
                    {
                        // The index must drop before continue, otherwise the loop would keep
                        // landing on the selected row; if i_gv_selected_row matches no index,
                        // nothing is skipped here.
                        iind--;
                        continue;
                    }

                    // donothing if node is not visible
                    if (node.bVisible == false)
                    {
                        // do nothing
                    }
                    else
                    {
                        // breallyselected stays false throughout this pass, so the outline, handle
                        // and size-control code inside the cases runs only in the selected-row
                        // pass.
                        bool breallyselected = false;

                        switch (node.m_type)
                        {
                            case EFFECTTYPES.EFFECT_IMAGE:
                                // Screen-scale image drawing follows the export steps, with
                                // i_frame_to_draw, i_biggest_canvas_side and
                                // rectangle_Square_Canvas in place of the export values.
                                EFFECTTYPEIMAGE fxs_image = Return_FXS_Image_By_Frame(node, i_frame_to_draw);
                                if (fxs_image != null)
                                {
                                    // The image file is opened on every paint of every visible
                                    // image node, including each playback frame, and released once
                                    // it has been scaled.
                                    var image = System.Drawing.Image.FromFile(fxs_image.sPathToImage);

                                    fw1 = image.Width;
                                    fh1 = image.Height;

                                    fratiow = fw1 / fh1;

                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    // Percentages now scale by the on-screen side: with a side of
                                    // 400, an m_W of 25 is 100 pixels, while the same node exports
                                    // at 128 pixels from a 512 side, so both views keep the same
                                    // proportions.
                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    // Centre-to-corner conversion on screen: side 400, m_X 50 and
                                    // a 100-pixel width give 200 - 50 = 150, before the square
                                    // canvas offset is added.
                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    sizeaux = new Size(iwaux1, ihaux1);

                                    // Scaled to the on-screen box; the scaled copy is disposed
                                    // right after it is drawn, so one exists per image node only
                                    // for the length of its draw.
                                    imgScaled = resizeImage((Bitmap)image, sizeaux);
                                    image.Dispose();
                                    ptaux = new PointF(x, y);

                                    // transparency through tinting

                                    System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix();
                                    // Same alpha factor as in export; a transparency of 0 gives a
                                    // factor of 1 and leaves the image fully opaque.
                                    var fAlpha = (100 - fxs_transparency.m_transparency) / 100f; // (100-2)/100
                                    matrix.Matrix33 = fAlpha;  // works, although doesn't follow specifications
                                    System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes();
                                    attributes.SetColorMatrix(matrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

                                    // Pivot on screen: square canvas offset plus the box's
                                    // top-left corner plus half its size.
                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas.Top;

                                    {
                                        // The rotation is applied to e.Graphics, which every node
                                        // in this paint shares, so it has to be reset before the
                                        // next node is drawn.
                                        e.Graphics.TranslateTransform(centerX, centerY);
                                        e.Graphics.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        e.Graphics.TranslateTransform(-centerX, -centerY);

                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);
                                        // Drawn into the unrotated box with the rotation and alpha
                                        // applied by GDI+ during the call.
                                        e.Graphics.DrawImage(imgScaled, aux2DPoint, 0, 0, iwaux1, ihaux1, GraphicsUnit.Pixel, attributes);
                                        imgScaled.Dispose();
                                        attributes.Dispose();

                                        if (breallyselected == true)
                                        {
                                            // Selection outline: a white rectangle with a pen of
                                            // ibordersizeforFXSmanipulation pixels around the box,
                                            // drawn while the rotation is still active so it turns
                                            // with the node.
                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawRectangle(pen_handle, aux2DPoint);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();

                                            // The centre handle is a circle one eighth of the
                                            // box's longer side: a 160 by 80 box gives a 20-pixel
                                            // handle.
                                            int ibighandle;
                                            if (aux2DPoint.Width > aux2DPoint.Height)
                                            {
                                                ibighandle = aux2DPoint.Width / 8;
                                            }
                                            else
                                            {
                                                ibighandle = aux2DPoint.Height / 8;
                                            }

                                            // Centred on the box: with the box at (100, 50), size
                                            // 160 by 80 and a 20-pixel handle, its corner lands at
                                            // (100 + 80 - 10, 50 + 40 - 10) = (170, 80).
                                            var centerhandleX = aux2DPoint.Left + aux2DPoint.Width / 2 - ibighandle / 2;
                                            var centerhandleY = aux2DPoint.Top + aux2DPoint.Height / 2 - ibighandle / 2;

                                            Rectangle aux2DPointCenter = new Rectangle(centerhandleX, centerhandleY, ibighandle, ibighandle);

                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawEllipse(pen_handle, aux2DPointCenter);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();
                                        }
                                        // Reset after the image and any handle, so the next node
                                        // starts unrotated.
                                        e.Graphics.ResetTransform();
                                    }
                                }
                                break;
                            case EFFECTTYPES.EFFECT_TEXT:
                                // The text fitting is repeated against the on-screen box, so the
                                // font size found follows the screen scale rather than the export
                                // scale.
                                EFFECTTYPETEXT fxs_text = Return_FXS_Text_By_Frame(node, i_frame_to_draw);
                                if (fxs_text != null)
                                {
                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    // On-screen target box for the fitting, from the stored
                                    // percentages before they are rewritten.
                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    ptaux = new PointF(x, y);
                                    rectdraw = new Rectangle(x, y, iwaux1, ihaux1);

                                    ir = fxs_text.m_rgbFace.R;
                                    ig = fxs_text.m_rgbFace.G;
                                    ib = fxs_text.m_rgbFace.B;

                                    // Face alpha from transparency, same formula as in export: a
                                    // transparency of 0 gives 255, fully opaque.
                                    fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                    ialpha = 255 - (int)fwaux1;
                                    Color colorFace = Color.FromArgb(ialpha, ir, ig, ib);

                                    string sdrawtext = fxs_text.sText;

                                    // As in the selected-item pass, empty text is skipped, since measuring
                                    // an empty string gives a zero height and the fitting would never end.
                                    if (sdrawtext.Length == 0) break;

                                    // Brush for the face colour, created only after the empty-text
                                    // exit so that exit needs nothing to dispose.
                                    Brush B_face = new SolidBrush(colorFace);

                                    FontStyle font_style = FontStyle.Regular;

                                    if (fxs_text.m_bBold == true)
                                    {
                                        font_style |= FontStyle.Bold;
                                    }

                                    if (fxs_text.m_bItalic == true)
                                    {
                                        font_style |= FontStyle.Italic;
                                    }

                                    if (fxs_text.m_bUnderline == true)
                                    {
                                        font_style |= FontStyle.Underline;
                                    }

                                    if (fxs_text.m_bStrikeout == true)
                                    {
                                        font_style |= FontStyle.Strikeout;
                                    }

                                    // Same 12-point start as in export; the first measurement is
                                    // taken with e.Graphics, the screen's own Graphics.
                                    int fontsize = 12;

                                    Font font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                    SizeF sizef = e.Graphics.MeasureString(sdrawtext, font);
                                    font.Dispose();

                                    // The aspect ratio is taken before the search, so the
                                    // rewritten side depends only on how the 12-point text
                                    // measures.
                                    float ratio = sizef.Width / sizef.Height;

                                    #region SCALE_TO_FIT_BOUNDING_RECTANGLE
                                    // we adjust size of Font to fit in rectangle
                                    if (sizef.Width > sizef.Height)
                                    {
                                        // Screen shrink: the size drops a point at a time until
                                        // the measured width fits iwaux1 or the size reaches 0.
                                        if (sizef.Width > iwaux1)
                                        {
                                            while (sizef.Width > iwaux1)
                                            {
                                                fontsize--;
                                                if (fontsize == 0)
                                                    break;

                                                font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                sizef = e.Graphics.MeasureString(sdrawtext, font);
                                                font.Dispose();
                                            }
                                        }
                                        else
                                        {
                                            // Screen growth: stops at the first size whose width
                                            // reaches the box width.
                                            while (sizef.Width < iwaux1)
                                            {
                                                fontsize++;

                                                font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                sizef = e.Graphics.MeasureString(sdrawtext, font);
                                                font.Dispose();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Height-based shrink for tall or square text, against the
                                        // on-screen height.
                                        if (sizef.Height > ihaux1)
                                        {
                                            while (sizef.Height > ihaux1)
                                            {
                                                fontsize--;
                                                if (fontsize == 0)
                                                    break;

                                                font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                sizef = e.Graphics.MeasureString(sdrawtext, font);
                                                font.Dispose();
                                            }
                                        }
                                        else
                                        {
                                            // Height-based growth, ending at the first size whose
                                            // height reaches the box height.
                                            while (sizef.Height < ihaux1)
                                            {
                                                fontsize++;

                                                font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                sizef = e.Graphics.MeasureString(sdrawtext, font);
                                                font.Dispose();
                                            }
                                        }
                                    }

                                    // Shrinking that reaches size 0 leaves no font to draw with, so, as for
                                    // the selected layer, nothing is written back and no text is drawn.
                                    if (fontsize == 0) break;

                                    // now we adjust slider for Width or Height, whichever has changed
                                    if (sizef.Width > sizef.Height)
                                    {
                                        // The height is rewritten from the width and ratio here
                                        // too, so on-screen drawing keeps the stored box matched
                                        // to the text's shape.
                                        float faux1 = fxs_spacial.m_W;
                                        float faux2 = faux1 / ratio;
                                        fxs_spacial.m_H = faux2;

                                        int iaux = (int)faux2;

                                        // False in this pass, so for unselected text only the
                                        // stored box changes; the size controls are left alone.
                                        if (breallyselected == true)
                                        {
                                            bForcedTrackbarSpacialSizeHeight = true;
                                            trackBarSpacialSizeHeight.Value = iaux;
                                            bForcedtextBoxSpacialSizeHeight_TextChanged = true;
                                            textBoxSpacialSizeHeight.Text = iaux.ToString();
                                        }
                                    }
                                    else
                                    {
                                        // Tall or square text gets its width rewritten from the
                                        // stored height and the 12-point ratio.
                                        float faux1 = fxs_spacial.m_H;
                                        float faux2 = faux1 * ratio;
                                        fxs_spacial.m_W = faux2;

                                        int iaux = (int)faux2;

                                        if (breallyselected == true)
                                        {
                                            bForcedTrackbarSpacialSizeWidth = true;
                                            trackBarSpacialSizeWidth.Value = iaux;
                                            bForcedtextBoxSpacialSizeWidth_TextChanged = true;
                                            textBoxSpacialSizeWidth.Text = iaux.ToString();
                                        }
                                    }
                                    #endregion SCALE_TO_FIT_BOUNDING_RECTANGLE

                                    // On-screen box and corner recomputed from the rewritten
                                    // values before drawing.
                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side / 100;
                                    posYaux -= fhaux1 / 2;

                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    // Drawing font at the fitted size; it is disposed with the
                                    // format and brush at the end of the drawing block.
                                    font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                    var sf = new StringFormat();

                                    // Same mapping of m_alignment to StringAlignment as in export.
                                    switch (fxs_text.m_alignment)
                                    {
                                        case (0):
                                            sf.Alignment = StringAlignment.Near;
                                            break;
                                        case (1):
                                            sf.Alignment = StringAlignment.Center;
                                            break;
                                        case (2):
                                            sf.Alignment = StringAlignment.Far;
                                            break;
                                        default: break;
                                    }
                                    // The pivot uses the recomputed box, keeping rotation centred
                                    // on the fitted text box.
                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas.Top;

                                    {
                                        e.Graphics.TranslateTransform(centerX, centerY);
                                        e.Graphics.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        e.Graphics.TranslateTransform(-centerX, -centerY);

                                        switch (fxs_text.m_alignment)
                                        {
                                            case (0):
                                                e.Graphics.DrawString(sdrawtext, font, B_face,
                                                    x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, sf);
                                                break;
                                            case (1):
                                                // The anchor moves right by half the measured width,
                                                // so centred text spans the same width as near text.
                                                e.Graphics.DrawString(sdrawtext, font, B_face,
                                                    x + rectangle_Square_Canvas.Left + sizef.Width / 2,
                                                    y + rectangle_Square_Canvas.Top, sf);
                                                break;
                                            case (2):
                                                e.Graphics.DrawString(sdrawtext, font, B_face,
                                                    x + rectangle_Square_Canvas.Left + sizef.Width,
                                                    y + rectangle_Square_Canvas.Top, sf);
                                                break;
                                            default: break;
                                        }

                                        // Box for the outline and handle, matching the fitted text
                                        // box on screen.
                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                                        if (breallyselected == true)
                                        {
                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawRectangle(pen_handle, aux2DPoint);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();

                                            int ibighandle;
                                            if (aux2DPoint.Width > aux2DPoint.Height)
                                            {
                                                ibighandle = aux2DPoint.Width / 8;
                                            }
                                            else
                                            {
                                                ibighandle = aux2DPoint.Height / 8;
                                            }

                                            var centerhandleX = aux2DPoint.Left + aux2DPoint.Width / 2 - ibighandle / 2;
                                            var centerhandleY = aux2DPoint.Top + aux2DPoint.Height / 2 - ibighandle / 2;

                                            Rectangle aux2DPointCenter = new Rectangle(centerhandleX, centerhandleY, ibighandle, ibighandle);

                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawEllipse(pen_handle, aux2DPointCenter);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();
                                        }

                                        // Format, font and brush are released every paint; during
                                        // playback this handler runs once per drawn frame.
                                        sf.Dispose();
                                        font.Dispose();
                                        B_face.Dispose();
                                    }
                                    // The reset sits just outside the inner block here, but it
                                    // still runs before the next node is drawn.
                                    e.Graphics.ResetTransform();
                                }
                                break;
                            case EFFECTTYPES.EFFECT_RECTANGLE:
                                // Screen rectangle: same steps as in export, at screen scale and
                                // offset by rectangle_Square_Canvas.
                                EFFECTTYPERECTANGLE fxs_rectangle = Return_FXS_Rectangle_By_Frame(node, i_frame_to_draw);
                                if (fxs_rectangle != null)
                                {
                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    // Screen-scale size from the stored percentages.
                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    ptaux = new PointF(x, y);
                                    // Offset by the on-screen square canvas so the rectangle sits
                                    // inside the framed area.
                                    rectdraw = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                                    ir = fxs_rectangle.m_rgbBorder.R;
                                    ig = fxs_rectangle.m_rgbBorder.G;
                                    ib = fxs_rectangle.m_rgbBorder.B;

                                    fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                    ialpha = 255 - (int)fwaux1;
                                    // Border alpha from the shared transparency.
                                    Color colorBorder = Color.FromArgb(ialpha, ir, ig, ib);

                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas.Top;

                                    {
                                        e.Graphics.TranslateTransform(centerX, centerY);
                                        e.Graphics.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        e.Graphics.TranslateTransform(-centerX, -centerY);

                                        // Fill first, then outline, as in every shape case.
                                        if (fxs_rectangle.m_bShowBackground == true)
                                        {
                                            ir = fxs_rectangle.m_rgbBackground.R;
                                            ig = fxs_rectangle.m_rgbBackground.G;
                                            ib = fxs_rectangle.m_rgbBackground.B;

                                            fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                            ialpha = 255 - (int)fwaux1;
                                            Color colorBackground = Color.FromArgb(ialpha, ir, ig, ib);

                                            SolidBrush sfaux = new SolidBrush(colorBackground);
                                            e.Graphics.FillRectangle(sfaux, rectdraw);
                                            sfaux.Dispose();
                                        }

                                        // Border pen at m_iBorderSize pixels, centred on the edge
                                        // of the box.
                                        Pen pen_temp = new Pen(colorBorder, fxs_rectangle.m_iBorderSize);
                                        e.Graphics.DrawRectangle(pen_temp, rectdraw);
                                        pen_temp.Dispose();

                                        // The box for the outline and handle equals rectdraw here,
                                        // so the selection frame traces the shape's own bounds.
                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                                        // Not entered in this pass; the selected rectangle gets
                                        // its outline and handle in the second pass.
                                        if (breallyselected == true)
                                        {
                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawRectangle(pen_handle, aux2DPoint);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();

                                            int ibighandle;
                                            if (aux2DPoint.Width > aux2DPoint.Height)
                                            {
                                                ibighandle = aux2DPoint.Width / 8;
                                            }
                                            else
                                            {
                                                ibighandle = aux2DPoint.Height / 8;
                                            }

                                            var centerhandleX = aux2DPoint.Left + aux2DPoint.Width / 2 - ibighandle / 2;
                                            var centerhandleY = aux2DPoint.Top + aux2DPoint.Height / 2 - ibighandle / 2;

                                            Rectangle aux2DPointCenter = new Rectangle(centerhandleX, centerhandleY, ibighandle, ibighandle);

                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawEllipse(pen_handle, aux2DPointCenter);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();
                                        }

                                        // Transform cleared before the next node.
                                        e.Graphics.ResetTransform();
                                    }
                                }
                                break;
                            case EFFECTTYPES.EFFECT_ELLIPSE:
                                // Screen ellipse, inscribed in the on-screen box.
                                EFFECTTYPEELLIPSE fxs_ellipse = Return_FXS_Ellipse_By_Frame(node, i_frame_to_draw);
                                if (fxs_ellipse != null)
                                {
                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    ptaux = new PointF(x, y);
                                    // Bounding rectangle on screen, square canvas offset included.
                                    rectdraw = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                                    ir = fxs_ellipse.m_rgbBorder.R;
                                    ig = fxs_ellipse.m_rgbBorder.G;
                                    ib = fxs_ellipse.m_rgbBorder.B;

                                    fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                    ialpha = 255 - (int)fwaux1;
                                    Color colorBorder = Color.FromArgb(ialpha, ir, ig, ib);

                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas.Top;

                                    {
                                        e.Graphics.TranslateTransform(centerX, centerY);
                                        e.Graphics.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        e.Graphics.TranslateTransform(-centerX, -centerY);

                                        // Optional fill before the outline.
                                        if (fxs_ellipse.m_bShowBackground == true)
                                        {
                                            ir = fxs_ellipse.m_rgbBackground.R;
                                            ig = fxs_ellipse.m_rgbBackground.G;
                                            ib = fxs_ellipse.m_rgbBackground.B;

                                            fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                            ialpha = 255 - (int)fwaux1;
                                            Color colorBackground = Color.FromArgb(ialpha, ir, ig, ib);

                                            SolidBrush sfaux = new SolidBrush(colorBackground);

                                            e.Graphics.FillEllipse(sfaux, rectdraw);
                                            sfaux.Dispose();
                                        }

                                        // Ellipse outline with the border colour and width.
                                        Pen pen_temp = new Pen(colorBorder, fxs_ellipse.m_iBorderSize);
                                        e.Graphics.DrawEllipse(pen_temp, rectdraw);
                                        pen_temp.Dispose();

                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                                        // Handle drawing for ellipses, reached only with the flag
                                        // set.
                                        if (breallyselected == true)
                                        {
                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawRectangle(pen_handle, aux2DPoint);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();

                                            int ibighandle;
                                            if (aux2DPoint.Width > aux2DPoint.Height)
                                            {
                                                ibighandle = aux2DPoint.Width / 8;
                                            }
                                            else
                                            {
                                                ibighandle = aux2DPoint.Height / 8;
                                            }

                                            var centerhandleX = aux2DPoint.Left + aux2DPoint.Width / 2 - ibighandle / 2;
                                            var centerhandleY = aux2DPoint.Top + aux2DPoint.Height / 2 - ibighandle / 2;

                                            Rectangle aux2DPointCenter = new Rectangle(centerhandleX, centerhandleY, ibighandle, ibighandle);

                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawEllipse(pen_handle, aux2DPointCenter);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();
                                        }

                                        e.Graphics.ResetTransform();
                                    }
                                }
                                break;
                            case EFFECTTYPES.EFFECT_TRIANGLE:
                                // Screen triangle: the same vertex table as in export, applied to
                                // the on-screen box.
                                EFFECTTYPETRIANGLE fxs_triangle = Return_FXS_Triangle_By_Frame(node, i_frame_to_draw);
                                if (fxs_triangle != null)
                                {
                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    ptaux = new PointF(x, y);
                                    // The vertices are taken from this offset rectangle, so they
                                    // are already in control coordinates.
                                    rectdraw = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                                    ir = fxs_triangle.m_rgbBorder.R;
                                    ig = fxs_triangle.m_rgbBorder.G;
                                    ib = fxs_triangle.m_rgbBorder.B;

                                    fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                    ialpha = 255 - (int)fwaux1;
                                    Color colorBorder = Color.FromArgb(ialpha, ir, ig, ib);

                                    // Four points with the first repeated last, so the outline
                                    // closes.
                                    Point[] points = new Point[4];

                                    // Same vertex layouts as in export; any unlisted value leaves
                                    // every point at (0, 0).
                                    switch (fxs_triangle.m_index_of_vertex_position)
                                    {
                                        case 0: /* down-right */
                                            points[0].X = rectdraw.Left;
                                            points[0].Y = rectdraw.Top;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left;
                                            points[3].Y = rectdraw.Top;
                                            break;
                                        case 1: /* middle-bottom */
                                            points[0].X = rectdraw.Left + iwaux1 / 2;
                                            points[0].Y = rectdraw.Top;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left + iwaux1 / 2;
                                            points[3].Y = rectdraw.Top;
                                            break;
                                        case 2: /* down-left */
                                            points[0].X = rectdraw.Left + iwaux1;
                                            points[0].Y = rectdraw.Top;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left + iwaux1;
                                            points[3].Y = rectdraw.Top;
                                            break;
                                        case 3: /* middle-right */
                                            points[0].X = rectdraw.Left;
                                            points[0].Y = rectdraw.Top + ihaux1 / 2;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top;
                                            points[2].X = rectdraw.Left + iwaux1;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left;
                                            points[3].Y = rectdraw.Top + ihaux1 / 2;
                                            break;
                                        case 4: /* middle-left */
                                            points[0].X = rectdraw.Left + iwaux1;
                                            points[0].Y = rectdraw.Top + ihaux1 / 2;
                                            points[1].X = rectdraw.Left;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top;
                                            points[3].X = rectdraw.Left + iwaux1;
                                            points[3].Y = rectdraw.Top + ihaux1 / 2;
                                            break;
                                        case 5: /* up-right */
                                            points[0].X = rectdraw.Left;
                                            points[0].Y = rectdraw.Top + ihaux1;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top;
                                            points[2].X = rectdraw.Left + iwaux1;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left;
                                            points[3].Y = rectdraw.Top + ihaux1;
                                            break;
                                        case 6: /* middle-top */
                                            points[0].X = rectdraw.Left + iwaux1 / 2;
                                            points[0].Y = rectdraw.Top + ihaux1;
                                            points[1].X = rectdraw.Left;
                                            points[1].Y = rectdraw.Top;
                                            points[2].X = rectdraw.Left + iwaux1;
                                            points[2].Y = rectdraw.Top;
                                            points[3].X = rectdraw.Left + iwaux1 / 2;
                                            points[3].Y = rectdraw.Top + ihaux1;
                                            break;
                                        case 7: /* up-left */
                                            points[0].X = rectdraw.Left + iwaux1;
                                            points[0].Y = rectdraw.Top + ihaux1;
                                            points[1].X = rectdraw.Left;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top;
                                            points[3].X = rectdraw.Left + iwaux1;
                                            points[3].Y = rectdraw.Top + ihaux1;
                                            break;
                                        default:
                                            break;
                                    }

                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas.Top;

                                    {
                                        e.Graphics.TranslateTransform(centerX, centerY);
                                        e.Graphics.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        e.Graphics.TranslateTransform(-centerX, -centerY);

                                        // The fill is drawn before the closing outline.
                                        if (fxs_triangle.m_bShowBackground == true)
                                        {
                                            ir = fxs_triangle.m_rgbBackground.R;
                                            ig = fxs_triangle.m_rgbBackground.G;
                                            ib = fxs_triangle.m_rgbBackground.B;

                                            fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                            ialpha = 255 - (int)fwaux1;
                                            Color colorBackground = Color.FromArgb(ialpha, ir, ig, ib);

                                            var sfaux = new SolidBrush(colorBackground);

                                            // Fills the triangle formed by the points.
                                            e.Graphics.FillPolygon(sfaux, points);
                                            sfaux.Dispose();
                                        }

                                        // Outline pen at m_iBorderSize pixels.
                                        Pen pen_temp = new Pen(colorBorder, fxs_triangle.m_iBorderSize);
                                        e.Graphics.DrawLines(pen_temp, points);
                                        pen_temp.Dispose();

                                        // The selection box is the whole node box, not the
                                        // triangle's outline.
                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);
                                        if (breallyselected == true)
                                        {
                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawRectangle(pen_handle, aux2DPoint);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();

                                            int ibighandle;
                                            if (aux2DPoint.Width > aux2DPoint.Height)
                                            {
                                                ibighandle = aux2DPoint.Width / 8;
                                            }
                                            else
                                            {
                                                ibighandle = aux2DPoint.Height / 8;
                                            }

                                            var centerhandleX = aux2DPoint.Left + aux2DPoint.Width / 2 - ibighandle / 2;
                                            var centerhandleY = aux2DPoint.Top + aux2DPoint.Height / 2 - ibighandle / 2;

                                            Rectangle aux2DPointCenter = new Rectangle(centerhandleX, centerhandleY, ibighandle, ibighandle);

                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawEllipse(pen_handle, aux2DPointCenter);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();
                                        }
                                        // Transform cleared before the next node.
                                        e.Graphics.ResetTransform();
                                    }
                                }
                                break;
                            // Nothing is drawn for audio nodes on screen either.
                            case EFFECTTYPES.EFFECT_AUDIO:
                                break;
                            default:
                                break;
                        }
                    }

                    // The index always moves on here, including after hidden nodes and early
                    // breaks.
                    iind--;
                }
                #region revalidate_selected_row_node_for_FXS_TOP_of_EVERYTHING__subroutine
                // we support redrawing the selected row node of datagridview on TOP 
                // of everything else, because we support mouse dragging with handles 
                // even when edge of control cannot possibly fit bounding rects of manipulation
                // with their handles
                iind = List_FXS_Nodes.Count - 1;
                // Second pass: walks the list again only to find i_gv_selected_row and draw it
                // after everything else, with its outline and handle. It does not check bVisible,
                // so the selected node is drawn even when hidden; an index that matches no node,
                // such as -1, draws nothing.
                while (iind >= 0)
                {
                    var node = List_FXS_Nodes.ElementAt(iind);

                    // we skip every iteration other than the one matching the selected row node
                    if (iind != i_gv_selected_row)
                    {
                        // Every other index is stepped over; the loop still runs down to 0 after
                        // the match.
                        iind--;
                        continue;
                    }
                    else
                    {
                        // Set to true here, so each case draws the white outline and centre handle
                        // and text updates the size controls.
                        bool breallyselected = true;

                        switch (node.m_type)
                        {
                            case EFFECTTYPES.EFFECT_IMAGE:
                                // The selected image is drawn from i_frame_to_draw, so during
                                // playback it follows the played frame like everything else.
                                EFFECTTYPEIMAGE fxs_image = Return_FXS_Image_By_Frame(node, i_frame_to_draw);
                                if (fxs_image != null)
                                {
                                    // The file is reloaded for the selected image as well, on
                                    // every paint.
                                    var image = System.Drawing.Image.FromFile(fxs_image.sPathToImage);

                                    fw1 = image.Width;
                                    fh1 = image.Height;

                                    fratiow = fw1 / fh1;

                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    // Same on-screen scaling as in the first pass, so the selected
                                    // node lands exactly where it would have been drawn there.
                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    sizeaux = new Size(iwaux1, ihaux1);

                                    // Scaled copy for this draw only; it is disposed right after
                                    // use.
                                    imgScaled = resizeImage((Bitmap)image, sizeaux);
                                    image.Dispose();
                                    ptaux = new PointF(x, y);

                                    // transparency through tinting

                                    System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix();
                                    // Alpha factor as before; the selection frame drawn after it
                                    // uses opaque white regardless of the node's transparency.
                                    var fAlpha = (100 - fxs_transparency.m_transparency) / 100f; // (100-2)/100
                                    matrix.Matrix33 = fAlpha;  // works, although doesn't follow specifications
                                    System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes();
                                    attributes.SetColorMatrix(matrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas.Top;

                                    {
                                        // Rotation about the node centre; the outline and handle
                                        // drawn after it rotate with the node.
                                        e.Graphics.TranslateTransform(centerX, centerY);
                                        e.Graphics.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        e.Graphics.TranslateTransform(-centerX, -centerY);

                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);
                                        e.Graphics.DrawImage(imgScaled, aux2DPoint, 0, 0, iwaux1, ihaux1, GraphicsUnit.Pixel, attributes);
                                        imgScaled.Dispose();
                                        attributes.Dispose();

                                        // Always entered in this pass: outline and handle are
                                        // drawn over the image.
                                        if (breallyselected == true)
                                        {
                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawRectangle(pen_handle, aux2DPoint);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();

                                            // Handle size from the longer side: a 64 by 200 box
                                            // gives 200 / 8 = 25 pixels.
                                            int ibighandle;
                                            if (aux2DPoint.Width > aux2DPoint.Height)
                                            {
                                                ibighandle = aux2DPoint.Width / 8;
                                            }
                                            else
                                            {
                                                ibighandle = aux2DPoint.Height / 8;
                                            }

                                            var centerhandleX = aux2DPoint.Left + aux2DPoint.Width / 2 - ibighandle / 2;
                                            var centerhandleY = aux2DPoint.Top + aux2DPoint.Height / 2 - ibighandle / 2;

                                            Rectangle aux2DPointCenter = new Rectangle(centerhandleX, centerhandleY, ibighandle, ibighandle);

                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawEllipse(pen_handle, aux2DPointCenter);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();
                                        }
                                        // The transform is reset after the handle, so the
                                        // following passes start unrotated.
                                        e.Graphics.ResetTransform();
                                    }
                                }
                                break;
                            case EFFECTTYPES.EFFECT_TEXT:
                                // The selected text is fitted like any text node; in addition its
                                // fitted width or height is pushed into the size controls.
                                EFFECTTYPETEXT fxs_text = Return_FXS_Text_By_Frame(node, i_frame_to_draw);
                                if (fxs_text != null)
                                {
                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    ptaux = new PointF(x, y);
                                    rectdraw = new Rectangle(x, y, iwaux1, ihaux1);

                                    ir = fxs_text.m_rgbFace.R;
                                    ig = fxs_text.m_rgbFace.G;
                                    ib = fxs_text.m_rgbFace.B;

                                    fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                    ialpha = 255 - (int)fwaux1;
                                    Color colorFace = Color.FromArgb(ialpha, ir, ig, ib);

                                    // Empty text for the selected row is handled by the condition
                                    // below instead of an early break.
                                    string sdrawtext = fxs_text.sText;

                                    // With empty text nothing is measured, written back or drawn,
                                    // so the selected text node then shows neither text nor
                                    // outline.
                                    if (sdrawtext.Length > 0)
                                    {
                                        Brush B_face = new SolidBrush(colorFace);

                                        FontStyle font_style = FontStyle.Regular;

                                        if (fxs_text.m_bBold == true)
                                        {
                                            font_style |= FontStyle.Bold;
                                        }

                                        if (fxs_text.m_bItalic == true)
                                        {
                                            font_style |= FontStyle.Italic;
                                        }

                                        if (fxs_text.m_bUnderline == true)
                                        {
                                            font_style |= FontStyle.Underline;
                                        }

                                        if (fxs_text.m_bStrikeout == true)
                                        {
                                            font_style |= FontStyle.Strikeout;
                                        }

                                        // The search starts at 12 points here too, independently
                                        // of the size the first pass may have found.
                                        int fontsize = 12;

                                        Font font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                        // Measured with the screen Graphics, so the fitted size
                                        // matches the screen pass.
                                        SizeF sizef = e.Graphics.MeasureString(sdrawtext, font);
                                        font.Dispose();

                                        // Aspect ratio at 12 points, used to rewrite the box after
                                        // the search.
                                        float ratio = sizef.Width / sizef.Height;

                                        #region SCALE_TO_FIT_BOUNDING_RECTANGLE
                                        // we adjust size of Font to fit in rectangle
                                        if (sizef.Width > sizef.Height)
                                        {
                                            // Shrinking along the width for wide text, stopping at
                                            // 0 if nothing fits.
                                            if (sizef.Width > iwaux1)
                                            {
                                                while (sizef.Width > iwaux1)
                                                {
                                                    fontsize--;
                                                    if (fontsize == 0)
                                                        break;

                                                    font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                    sizef = e.Graphics.MeasureString(sdrawtext, font);
                                                    font.Dispose();
                                                }
                                            }
                                            else
                                            {
                                                // Growing along the width until the text first
                                                // reaches the box width.
                                                while (sizef.Width < iwaux1)
                                                {
                                                    fontsize++;

                                                    font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                    sizef = e.Graphics.MeasureString(sdrawtext, font);
                                                    font.Dispose();
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Height-based shrink for tall or square text.
                                            if (sizef.Height > ihaux1)
                                            {
                                                while (sizef.Height > ihaux1)
                                                {
                                                    fontsize--;
                                                    if (fontsize == 0)
                                                        break;

                                                    font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                    sizef = e.Graphics.MeasureString(sdrawtext, font);
                                                    font.Dispose();
                                                }
                                            }
                                            else
                                            {
                                                // Height-based growth for tall or square text.
                                                while (sizef.Height < ihaux1)
                                                {
                                                    fontsize++;

                                                    font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                    sizef = e.Graphics.MeasureString(sdrawtext, font);
                                                    font.Dispose();
                                                }
                                            }
                                        }

                                        // A search that ran down to size 0 skips the write-back
                                        // and drawing, so the size controls keep their previous
                                        // values and no outline appears.
                                        if (fontsize > 0)
                                        {

                                            // now we adjust slider for Width or Height, whichever has changed
                                            if (sizef.Width > sizef.Height)
                                            {
                                                // Height rewritten from the width: m_W 30 with ratio
                                                // 3 gives m_H 10.
                                                float faux1 = fxs_spacial.m_W;
                                                float faux2 = faux1 / ratio;
                                                fxs_spacial.m_H = faux2;

                                                int iaux = (int)faux2;

                                                // No row check is needed: this pass only draws the
                                                // selected row, so the height controls always follow
                                                // the fitted text.
                                                bForcedTrackbarSpacialSizeHeight = true;
                                                trackBarSpacialSizeHeight.Value = iaux;
                                                bForcedtextBoxSpacialSizeHeight_TextChanged = true;
                                                textBoxSpacialSizeHeight.Text = iaux.ToString();
                                            }
                                            else
                                            {
                                                // Width rewritten from the height: m_H 10 with ratio
                                                // 3 gives m_W 30.
                                                float faux1 = fxs_spacial.m_H;
                                                float faux2 = faux1 * ratio;
                                                fxs_spacial.m_W = faux2;

                                                int iaux = (int)faux2;

                                                // Width controls updated unconditionally, for the
                                                // same reason as the height.
                                                bForcedTrackbarSpacialSizeWidth = true;
                                                trackBarSpacialSizeWidth.Value = iaux;
                                                bForcedtextBoxSpacialSizeWidth_TextChanged = true;
                                                textBoxSpacialSizeWidth.Text = iaux.ToString();
                                            }
                                            #endregion SCALE_TO_FIT_BOUNDING_RECTANGLE

                                            // Box recomputed from the rewritten values before
                                            // drawing the text and its outline.
                                            fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side / 100;
                                            fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side / 100;

                                            iwaux1 = (int)fwaux1;
                                            ihaux1 = (int)fhaux1;

                                            posXaux = fxs_spacial.m_X * i_biggest_canvas_side / 100;
                                            posXaux -= fwaux1 / 2;

                                            posYaux = fxs_spacial.m_Y * i_biggest_canvas_side / 100;
                                            posYaux -= fhaux1 / 2;

                                            x = (int)posXaux;
                                            y = (int)posYaux;

                                            // Drawing font at the fitted size; disposed at the end
                                            // of the drawing block.
                                            font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                            var sf = new StringFormat();

                                            // Same alignment mapping as the other text cases.
                                            switch (fxs_text.m_alignment)
                                            {
                                                case (0):
                                                    sf.Alignment = StringAlignment.Near;
                                                    break;
                                                case (1):
                                                    sf.Alignment = StringAlignment.Center;
                                                    break;
                                                case (2):
                                                    sf.Alignment = StringAlignment.Far;
                                                    break;
                                                default: break;
                                            }
                                            centerX = x + iwaux1 / 2 + rectangle_Square_Canvas.Left;
                                            centerY = y + ihaux1 / 2 + rectangle_Square_Canvas.Top;

                                            {
                                                e.Graphics.TranslateTransform(centerX, centerY);
                                                e.Graphics.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                                e.Graphics.TranslateTransform(-centerX, -centerY);

                                                // Point-anchored drawing with the same right shift
                                                // by half or all of the measured width.
                                                switch (fxs_text.m_alignment)
                                                {
                                                    case (0):
                                                        e.Graphics.DrawString(sdrawtext, font, B_face,
                                                            x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, sf);
                                                        break;
                                                    case (1):
                                                        e.Graphics.DrawString(sdrawtext, font, B_face,
                                                            x + rectangle_Square_Canvas.Left + sizef.Width / 2,
                                                            y + rectangle_Square_Canvas.Top, sf);
                                                        break;
                                                    case (2):
                                                        e.Graphics.DrawString(sdrawtext, font, B_face,
                                                            x + rectangle_Square_Canvas.Left + sizef.Width,
                                                            y + rectangle_Square_Canvas.Top, sf);
                                                        break;
                                                    default: break;
                                                }

                                                // The outline box is the fitted text box, so the
                                                // selection frame shows the rewritten size.
                                                aux2DPoint = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                                                // Always true in this pass; outline and centre
                                                // handle are drawn over the text.
                                                if (breallyselected == true)
                                                {
                                                    brush_handle = new SolidBrush(Color.White);
                                                    pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                                    e.Graphics.DrawRectangle(pen_handle, aux2DPoint);
                                                    pen_handle.Dispose();
                                                    brush_handle.Dispose();

                                                    int ibighandle;
                                                    if (aux2DPoint.Width > aux2DPoint.Height)
                                                    {
                                                        ibighandle = aux2DPoint.Width / 8;
                                                    }
                                                    else
                                                    {
                                                        ibighandle = aux2DPoint.Height / 8;
                                                    }

                                                    var centerhandleX = aux2DPoint.Left + aux2DPoint.Width / 2 - ibighandle / 2;
                                                    var centerhandleY = aux2DPoint.Top + aux2DPoint.Height / 2 - ibighandle / 2;

                                                    Rectangle aux2DPointCenter = new Rectangle(centerhandleX, centerhandleY, ibighandle, ibighandle);

                                                    brush_handle = new SolidBrush(Color.White);
                                                    pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                                    e.Graphics.DrawEllipse(pen_handle, aux2DPointCenter);
                                                    pen_handle.Dispose();
                                                    brush_handle.Dispose();
                                                }

                                                sf.Dispose();
                                                font.Dispose();
                                                B_face.Dispose();
                                            }
                                            // The reset is inside the size check, which is also
                                            // the only place this case sets a transform.
                                            e.Graphics.ResetTransform();
                                        }
                                    }
                                }
                                break;
                            case EFFECTTYPES.EFFECT_RECTANGLE:
                                // Selected rectangle, drawn last and then outlined.
                                EFFECTTYPERECTANGLE fxs_rectangle = Return_FXS_Rectangle_By_Frame(node, i_frame_to_draw);
                                if (fxs_rectangle != null)
                                {
                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    ptaux = new PointF(x, y);
                                    // On-screen bounds with the square canvas offset.
                                    rectdraw = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                                    ir = fxs_rectangle.m_rgbBorder.R;
                                    ig = fxs_rectangle.m_rgbBorder.G;
                                    ib = fxs_rectangle.m_rgbBorder.B;

                                    fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                    ialpha = 255 - (int)fwaux1;
                                    Color colorBorder = Color.FromArgb(ialpha, ir, ig, ib);

                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas.Top;

                                    {
                                        e.Graphics.TranslateTransform(centerX, centerY);
                                        e.Graphics.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        e.Graphics.TranslateTransform(-centerX, -centerY);

                                        // Fill before outline, then the selection frame on top.
                                        if (fxs_rectangle.m_bShowBackground == true)
                                        {
                                            ir = fxs_rectangle.m_rgbBackground.R;
                                            ig = fxs_rectangle.m_rgbBackground.G;
                                            ib = fxs_rectangle.m_rgbBackground.B;

                                            fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                            ialpha = 255 - (int)fwaux1;
                                            Color colorBackground = Color.FromArgb(ialpha, ir, ig, ib);

                                            SolidBrush sfaux = new SolidBrush(colorBackground);
                                            e.Graphics.FillRectangle(sfaux, rectdraw);
                                            sfaux.Dispose();
                                        }

                                        Pen pen_temp = new Pen(colorBorder, fxs_rectangle.m_iBorderSize);
                                        e.Graphics.DrawRectangle(pen_temp, rectdraw);
                                        pen_temp.Dispose();

                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                                        // The white frame is drawn over the shape's own border,
                                        // which it shares the same box with.
                                        if (breallyselected == true)
                                        {
                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawRectangle(pen_handle, aux2DPoint);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();

                                            int ibighandle;
                                            if (aux2DPoint.Width > aux2DPoint.Height)
                                            {
                                                ibighandle = aux2DPoint.Width / 8;
                                            }
                                            else
                                            {
                                                ibighandle = aux2DPoint.Height / 8;
                                            }

                                            var centerhandleX = aux2DPoint.Left + aux2DPoint.Width / 2 - ibighandle / 2;
                                            var centerhandleY = aux2DPoint.Top + aux2DPoint.Height / 2 - ibighandle / 2;

                                            Rectangle aux2DPointCenter = new Rectangle(centerhandleX, centerhandleY, ibighandle, ibighandle);

                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawEllipse(pen_handle, aux2DPointCenter);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();
                                        }

                                        e.Graphics.ResetTransform();
                                    }
                                }
                                break;
                            case EFFECTTYPES.EFFECT_ELLIPSE:
                                // Selected ellipse, inscribed in the same box its selection frame
                                // uses.
                                EFFECTTYPEELLIPSE fxs_ellipse = Return_FXS_Ellipse_By_Frame(node, i_frame_to_draw);
                                if (fxs_ellipse != null)
                                {
                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    ptaux = new PointF(x, y);
                                    // On-screen bounding rectangle.
                                    rectdraw = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                                    ir = fxs_ellipse.m_rgbBorder.R;
                                    ig = fxs_ellipse.m_rgbBorder.G;
                                    ib = fxs_ellipse.m_rgbBorder.B;

                                    fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                    ialpha = 255 - (int)fwaux1;
                                    Color colorBorder = Color.FromArgb(ialpha, ir, ig, ib);

                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas.Top;

                                    {
                                        e.Graphics.TranslateTransform(centerX, centerY);
                                        e.Graphics.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        e.Graphics.TranslateTransform(-centerX, -centerY);

                                        if (fxs_ellipse.m_bShowBackground == true)
                                        {
                                            ir = fxs_ellipse.m_rgbBackground.R;
                                            ig = fxs_ellipse.m_rgbBackground.G;
                                            ib = fxs_ellipse.m_rgbBackground.B;

                                            fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                            ialpha = 255 - (int)fwaux1;
                                            Color colorBackground = Color.FromArgb(ialpha, ir, ig, ib);

                                            SolidBrush sfaux = new SolidBrush(colorBackground);

                                            // Optional fill before the outline.
                                            e.Graphics.FillEllipse(sfaux, rectdraw);
                                            sfaux.Dispose();
                                        }

                                        Pen pen_temp = new Pen(colorBorder, fxs_ellipse.m_iBorderSize);
                                        e.Graphics.DrawEllipse(pen_temp, rectdraw);
                                        pen_temp.Dispose();

                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                                        // Outline and handle for the selected ellipse.
                                        if (breallyselected == true)
                                        {
                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawRectangle(pen_handle, aux2DPoint);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();

                                            int ibighandle;
                                            if (aux2DPoint.Width > aux2DPoint.Height)
                                            {
                                                ibighandle = aux2DPoint.Width / 8;
                                            }
                                            else
                                            {
                                                ibighandle = aux2DPoint.Height / 8;
                                            }

                                            var centerhandleX = aux2DPoint.Left + aux2DPoint.Width / 2 - ibighandle / 2;
                                            var centerhandleY = aux2DPoint.Top + aux2DPoint.Height / 2 - ibighandle / 2;

                                            Rectangle aux2DPointCenter = new Rectangle(centerhandleX, centerhandleY, ibighandle, ibighandle);

                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawEllipse(pen_handle, aux2DPointCenter);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();
                                        }

                                        e.Graphics.ResetTransform();
                                    }
                                }
                                break;
                            case EFFECTTYPES.EFFECT_TRIANGLE:
                                // Selected triangle, drawn with the same vertex table as the other
                                // passes.
                                EFFECTTYPETRIANGLE fxs_triangle = Return_FXS_Triangle_By_Frame(node, i_frame_to_draw);
                                if (fxs_triangle != null)
                                {
                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    ptaux = new PointF(x, y);
                                    rectdraw = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);

                                    ir = fxs_triangle.m_rgbBorder.R;
                                    ig = fxs_triangle.m_rgbBorder.G;
                                    ib = fxs_triangle.m_rgbBorder.B;

                                    fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                    ialpha = 255 - (int)fwaux1;
                                    Color colorBorder = Color.FromArgb(ialpha, ir, ig, ib);

                                    // Closing fourth point included, as elsewhere.
                                    Point[] points = new Point[4];

                                    // Same vertex layouts; an unlisted value leaves all points at
                                    // (0, 0).
                                    switch (fxs_triangle.m_index_of_vertex_position)
                                    {
                                        case 0: /* down-right */
                                            points[0].X = rectdraw.Left;
                                            points[0].Y = rectdraw.Top;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left;
                                            points[3].Y = rectdraw.Top;
                                            break;
                                        case 1: /* middle-bottom */
                                            points[0].X = rectdraw.Left + iwaux1 / 2;
                                            points[0].Y = rectdraw.Top;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left + iwaux1 / 2;
                                            points[3].Y = rectdraw.Top;
                                            break;
                                        case 2: /* down-left */
                                            points[0].X = rectdraw.Left + iwaux1;
                                            points[0].Y = rectdraw.Top;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left + iwaux1;
                                            points[3].Y = rectdraw.Top;
                                            break;
                                        case 3: /* middle-right */
                                            points[0].X = rectdraw.Left;
                                            points[0].Y = rectdraw.Top + ihaux1 / 2;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top;
                                            points[2].X = rectdraw.Left + iwaux1;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left;
                                            points[3].Y = rectdraw.Top + ihaux1 / 2;
                                            break;
                                        case 4: /* middle-left */
                                            points[0].X = rectdraw.Left + iwaux1;
                                            points[0].Y = rectdraw.Top + ihaux1 / 2;
                                            points[1].X = rectdraw.Left;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top;
                                            points[3].X = rectdraw.Left + iwaux1;
                                            points[3].Y = rectdraw.Top + ihaux1 / 2;
                                            break;
                                        case 5: /* up-right */
                                            points[0].X = rectdraw.Left;
                                            points[0].Y = rectdraw.Top + ihaux1;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top;
                                            points[2].X = rectdraw.Left + iwaux1;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left;
                                            points[3].Y = rectdraw.Top + ihaux1;
                                            break;
                                        case 6: /* middle-top */
                                            points[0].X = rectdraw.Left + iwaux1 / 2;
                                            points[0].Y = rectdraw.Top + ihaux1;
                                            points[1].X = rectdraw.Left;
                                            points[1].Y = rectdraw.Top;
                                            points[2].X = rectdraw.Left + iwaux1;
                                            points[2].Y = rectdraw.Top;
                                            points[3].X = rectdraw.Left + iwaux1 / 2;
                                            points[3].Y = rectdraw.Top + ihaux1;
                                            break;
                                        case 7: /* up-left */
                                            points[0].X = rectdraw.Left + iwaux1;
                                            points[0].Y = rectdraw.Top + ihaux1;
                                            points[1].X = rectdraw.Left;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top;
                                            points[3].X = rectdraw.Left + iwaux1;
                                            points[3].Y = rectdraw.Top + ihaux1;
                                            break;
                                        default:
                                            break;
                                    }

                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas.Top;

                                    {
                                        e.Graphics.TranslateTransform(centerX, centerY);
                                        e.Graphics.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        e.Graphics.TranslateTransform(-centerX, -centerY);

                                        // Fill before the outline.
                                        if (fxs_triangle.m_bShowBackground == true)
                                        {
                                            ir = fxs_triangle.m_rgbBackground.R;
                                            ig = fxs_triangle.m_rgbBackground.G;
                                            ib = fxs_triangle.m_rgbBackground.B;

                                            fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                            ialpha = 255 - (int)fwaux1;
                                            Color colorBackground = Color.FromArgb(ialpha, ir, ig, ib);

                                            var sfaux = new SolidBrush(colorBackground);

                                            e.Graphics.FillPolygon(sfaux, points);
                                            sfaux.Dispose();
                                        }

                                        Pen pen_temp = new Pen(colorBorder, fxs_triangle.m_iBorderSize);
                                        // Closed outline through the repeated first point.
                                        e.Graphics.DrawLines(pen_temp, points);
                                        pen_temp.Dispose();

                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas.Left, y + rectangle_Square_Canvas.Top, iwaux1, ihaux1);
                                        // The selection frame encloses the whole node box around
                                        // the triangle.
                                        if (breallyselected == true)
                                        {
                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawRectangle(pen_handle, aux2DPoint);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();

                                            int ibighandle;
                                            if (aux2DPoint.Width > aux2DPoint.Height)
                                            {
                                                ibighandle = aux2DPoint.Width / 8;
                                            }
                                            else
                                            {
                                                ibighandle = aux2DPoint.Height / 8;
                                            }

                                            var centerhandleX = aux2DPoint.Left + aux2DPoint.Width / 2 - ibighandle / 2;
                                            var centerhandleY = aux2DPoint.Top + aux2DPoint.Height / 2 - ibighandle / 2;

                                            Rectangle aux2DPointCenter = new Rectangle(centerhandleX, centerhandleY, ibighandle, ibighandle);

                                            brush_handle = new SolidBrush(Color.White);
                                            pen_handle = new Pen(brush_handle, ibordersizeforFXSmanipulation);
                                            e.Graphics.DrawEllipse(pen_handle, aux2DPointCenter);
                                            pen_handle.Dispose();
                                            brush_handle.Dispose();
                                        }
                                        // Transform cleared before the snapshot code below can
                                        // run.
                                        e.Graphics.ResetTransform();
                                    }
                                }
                                break;
                            // Audio nodes have nothing to show, even when selected.
                            case EFFECTTYPES.EFFECT_AUDIO:
                                break;
                            default:
                                break;
                        }
                    }

                    // Index stepping after the selected row keeps the loop running down to 0.
                    iind--;
                }
                #endregion revalidate_selected_row_node_for_FXS_TOP_of_EVERYTHING__subroutine
                // Puts the edited frame back after playback drew i_play_frame_index, so after this
                // paint the field holds what it held before; the snapshot below therefore uses the
                // restored frame.
                if (i_play_status == 1)
                {
                    i_frame_to_draw = i_frame_to_draw_before_paint;
                }

                // A snapshot request is served once: the flag is cleared first, so repaints while
                // the save dialog is open do not start another snapshot.
                if (btakepicture == true)
                {
                    btakepicture = false;

                    // With no nodes the request is dropped without a dialog or file, and the
                    // handler ends here.
                    if (List_FXS_Nodes.Count == 0) return;

                    Size sizeaux = new Size(rectangle_Square_Canvas_Export.Size.Width, rectangle_Square_Canvas_Export.Size.Height);
                    // Same bitmap layout as export: square export size, with
                    // rectangle_Canvas_Export cut out at the end.
                    Image bitmapaux = new Bitmap(sizeaux.Width, sizeaux.Height);
                    Graphics graphicsaux = Graphics.FromImage(bitmapaux);

                    var blackforexportbitmap = Color.Black;
                    var blackBrushforexportbitmap = new SolidBrush(blackforexportbitmap);
                    Rectangle rectexportbitmap = new Rectangle(0, 0, sizeaux.Width, sizeaux.Height);
                    // The whole bitmap is filled black before the red-tinted square and the canvas
                    // colour; the crop is rectangle_Canvas_Export, which the canvas colour covers
                    // completely, so the black and red layers show only where that colour is not
                    // opaque.
                    graphicsaux.FillRectangle(blackBrushforexportbitmap, rectexportbitmap);
                    blackBrushforexportbitmap.Dispose();

                    // we fill the guides of the smaller canvas which will represent actual video when exported
                    var colorforSquare = Color.FromArgb(100, 255, 0, 0);
                    var brushSquare = new SolidBrush(colorforSquare);
                    graphicsaux.FillRectangle(brushSquare, rectangle_Square_Canvas_Export); // because without it, the video inside would be off by few pixels all around
                    brushSquare.Dispose();

                    var colorforCanvasExport = color_Canvas_BG;
                    var brushaux = new SolidBrush(colorforCanvasExport);
                    // Canvas background at export position, so the snapshot and the exported
                    // frames have the same backdrop.
                    graphicsaux.FillRectangle(brushaux, rectangle_Canvas_Export);
                    brushaux.Dispose();

                    // Snapshot pass: every visible node, the selected one included and without
                    // handles, drawn at export scale from i_frame_to_draw.
                    iind = List_FXS_Nodes.Count - 1;
                    while (iind >= 0)
                    {
                        var node = List_FXS_Nodes.ElementAt(iind);
                        
                        // Hidden nodes are skipped by stepping the index before continue.
                        if (node.bVisible == false)
                        {
                            iind--;
                            continue;
                        }

                        switch (node.m_type)
                        {
                            case EFFECTTYPES.EFFECT_IMAGE:
                                // Image at the current edited frame, scaled by the export side
                                // instead of the screen side.
                                EFFECTTYPEIMAGE fxs_image = Return_FXS_Image_By_Frame(node, i_frame_to_draw);
                                if (fxs_image != null)
                                {
                                    // Reloaded from disk for the snapshot and released after
                                    // scaling.
                                    var image = System.Drawing.Image.FromFile(fxs_image.sPathToImage);

                                    fw1 = image.Width;
                                    fh1 = image.Height;

                                    fratiow = fw1 / fh1;

                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    // Export-scale size: the same node is 128 pixels wide here for
                                    // m_W 25 on a 512 side.
                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side_export / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side_export / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side_export / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side_export / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    sizeaux = new Size(iwaux1, ihaux1);

                                    // Scaled copy used for this one draw and disposed right after
                                    // it.
                                    imgScaled = resizeImage((Bitmap)image, sizeaux);
                                    image.Dispose();
                                    ptaux = new PointF(x, y);

                                    // transparency through tinting

                                    System.Drawing.Imaging.ColorMatrix matrix = new System.Drawing.Imaging.ColorMatrix();
                                    // Alpha factor from transparency, as in the other passes.
                                    var fAlpha = (100 - fxs_transparency.m_transparency) / 100f; // (100-2)/100
                                    matrix.Matrix33 = fAlpha;  // works, although doesn't follow specifications
                                    System.Drawing.Imaging.ImageAttributes attributes = new System.Drawing.Imaging.ImageAttributes();
                                    attributes.SetColorMatrix(matrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);

                                    // Pivot in bitmap coordinates with the square export offset.
                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas_Export.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas_Export.Top;

                                    {
                                        graphicsaux.TranslateTransform(centerX, centerY);
                                        graphicsaux.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        graphicsaux.TranslateTransform(-centerX, -centerY);

                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas_Export.Left, y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);
                                        // Drawn with rotation and alpha into the snapshot bitmap.
                                        graphicsaux.DrawImage(imgScaled, aux2DPoint, 0, 0, iwaux1, ihaux1, GraphicsUnit.Pixel, attributes);
                                        imgScaled.Dispose();
                                        attributes.Dispose();
                                        graphicsaux.ResetTransform();
                                    }
                                }
                                break;
                            case EFFECTTYPES.EFFECT_TEXT:
                                // Snapshot text is fitted against the export-scale box, measured
                                // with the snapshot bitmap's Graphics.
                                EFFECTTYPETEXT fxs_text = Return_FXS_Text_By_Frame(node, i_frame_to_draw);
                                if (fxs_text != null)
                                {
                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    // Export-scale target box for the fitting.
                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side_export / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side_export / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side_export / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side_export / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    ptaux = new PointF(x, y);
                                    rectdraw = new Rectangle(x, y, iwaux1, ihaux1);

                                    ir = fxs_text.m_rgbFace.R;
                                    ig = fxs_text.m_rgbFace.G;
                                    ib = fxs_text.m_rgbFace.B;

                                    fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                    ialpha = 255 - (int)fwaux1;
                                    Color colorFace = Color.FromArgb(ialpha, ir, ig, ib);

                                    string sdrawtext = fxs_text.sText;

                                    // As in the selected-item pass, empty text is skipped, since measuring
                                    // an empty string gives a zero height and the fitting would never end.
                                    if (sdrawtext.Length == 0) break;

                                    Brush B_face = new SolidBrush(colorFace);

                                    FontStyle font_style = FontStyle.Regular;

                                    if (fxs_text.m_bBold == true)
                                    {
                                        font_style |= FontStyle.Bold;
                                    }

                                    if (fxs_text.m_bItalic == true)
                                    {
                                        font_style |= FontStyle.Italic;
                                    }

                                    if (fxs_text.m_bUnderline == true)
                                    {
                                        font_style |= FontStyle.Underline;
                                    }

                                    if (fxs_text.m_bStrikeout == true)
                                    {
                                        font_style |= FontStyle.Strikeout;
                                    }

                                    int fontsize = 12;

                                    // Fitting starts at 12 points as in every text case.
                                    Font font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                    // Measured with graphicsaux, the Graphics of the snapshot
                                    // bitmap.
                                    SizeF sizef = graphicsaux.MeasureString(sdrawtext, font);
                                    font.Dispose();

                                    // Ratio for the write-back, from the 12-point measurement.
                                    float ratio = sizef.Width / sizef.Height;

                                    #region SCALE_TO_FIT_BOUNDING_RECTANGLE
                                    // we adjust size of Font to fit in rectangle
                                    if (sizef.Width > sizef.Height)
                                    {
                                        // Shrinking by width until the text fits or the size
                                        // reaches 0.
                                        if (sizef.Width > iwaux1)
                                        {
                                            while (sizef.Width > iwaux1)
                                            {
                                                fontsize--;
                                                if (fontsize == 0)
                                                    break;

                                                font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                sizef = graphicsaux.MeasureString(sdrawtext, font);
                                                font.Dispose();
                                            }
                                        }
                                        else
                                        {
                                            // Growing by width until the text first reaches the
                                            // box width.
                                            while (sizef.Width < iwaux1)
                                            {
                                                fontsize++;

                                                font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                sizef = graphicsaux.MeasureString(sdrawtext, font);
                                                font.Dispose();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // Shrinking by height for tall or square text.
                                        if (sizef.Height > ihaux1)
                                        {
                                            while (sizef.Height > ihaux1)
                                            {
                                                fontsize--;
                                                if (fontsize == 0)
                                                    break;

                                                font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                sizef = graphicsaux.MeasureString(sdrawtext, font);
                                                font.Dispose();
                                            }
                                        }
                                        else
                                        {
                                            // Growing by height for tall or square text.
                                            while (sizef.Height < ihaux1)
                                            {
                                                fontsize++;

                                                font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                                sizef = graphicsaux.MeasureString(sdrawtext, font);
                                                font.Dispose();
                                            }
                                        }
                                    }

                                    // Shrinking that reaches size 0 leaves no font to draw with, so, as for
                                    // the selected layer, nothing is written back and no text is drawn.
                                    if (fontsize == 0) break;

                                    // now we adjust slider for Width or Height, whichever has changed
                                    if (sizef.Width > sizef.Height)
                                    {
                                        // The snapshot also rewrites the stored height from the
                                        // width and ratio.
                                        float faux1 = fxs_spacial.m_W;
                                        float faux2 = faux1 / ratio;
                                        fxs_spacial.m_H = faux2;

                                        int iaux = (int)faux2;

                                        // Snapshot text can still update the size controls when it
                                        // is the selected row, as in export.
                                        if (iind == i_gv_selected_row)
                                        {
                                            bForcedTrackbarSpacialSizeHeight = true;
                                            trackBarSpacialSizeHeight.Value = iaux;

                                            bForcedtextBoxSpacialSizeHeight_TextChanged = true;
                                            textBoxSpacialSizeHeight.Text = iaux.ToString();
                                        }
                                    }
                                    else
                                    {
                                        // Width rewritten from the stored height for tall or
                                        // square text.
                                        float faux1 = fxs_spacial.m_H;
                                        float faux2 = faux1 * ratio;
                                        fxs_spacial.m_W = faux2;

                                        int iaux = (int)faux2;

                                        // Width controls updated only for the selected row.
                                        if (iind == i_gv_selected_row)
                                        {
                                            bForcedTrackbarSpacialSizeWidth = true;
                                            trackBarSpacialSizeWidth.Value = iaux;

                                            bForcedtextBoxSpacialSizeWidth_TextChanged = true;
                                            textBoxSpacialSizeWidth.Text = iaux.ToString();
                                        }
                                    }

                                    #endregion SCALE_TO_FIT_BOUNDING_RECTANGLE

                                    // Box recomputed at export scale after the write-back.
                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side_export / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side_export / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side_export / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side_export / 100;
                                    posYaux -= fhaux1 / 2;

                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    // Drawing font at the fitted size.
                                    font = new Font(fxs_text.sFontFamily, fontsize, font_style);
                                    var sf = new StringFormat();

                                    // Alignment mapping as elsewhere.
                                    switch (fxs_text.m_alignment)
                                    {
                                        case (0):
                                            sf.Alignment = StringAlignment.Near;
                                            break;
                                        case (1):
                                            sf.Alignment = StringAlignment.Center;
                                            break;
                                        case (2):
                                            sf.Alignment = StringAlignment.Far;
                                            break;
                                        default: break;
                                    }
                                    // Pivot from the recomputed box, in bitmap coordinates.
                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas_Export.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas_Export.Top;

                                    {
                                        graphicsaux.TranslateTransform(centerX, centerY);
                                        graphicsaux.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        graphicsaux.TranslateTransform(-centerX, -centerY);

                                        // Point-anchored drawing, shifted right for centred and
                                        // far alignment.
                                        switch (fxs_text.m_alignment)
                                        {
                                            case (0):
                                                graphicsaux.DrawString(sdrawtext, font, B_face, x + rectangle_Square_Canvas_Export.Left, y + rectangle_Square_Canvas_Export.Top, sf);
                                                break;
                                            case (1):
                                                graphicsaux.DrawString(sdrawtext, font, B_face, x + rectangle_Square_Canvas_Export.Left + sizef.Width / 2, y + rectangle_Square_Canvas_Export.Top, sf);
                                                break;
                                            case (2):
                                                graphicsaux.DrawString(sdrawtext, font, B_face, x + rectangle_Square_Canvas_Export.Left + sizef.Width, y + rectangle_Square_Canvas_Export.Top, sf);
                                                break;
                                            default: break;
                                        }

                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas_Export.Left, y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                        // Format, font and brush are released once the text is
                                        // drawn.
                                        sf.Dispose();
                                        font.Dispose();
                                        B_face.Dispose();

                                        graphicsaux.ResetTransform();
                                    }
                                }
                                break;
                            case EFFECTTYPES.EFFECT_RECTANGLE:
                                // Snapshot rectangle at export scale.
                                EFFECTTYPERECTANGLE fxs_rectangle = Return_FXS_Rectangle_By_Frame(node, i_frame_to_draw);
                                if (fxs_rectangle != null)
                                {
                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    // Export-scale size from the stored percentages.
                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side_export / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side_export / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side_export / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side_export / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    ptaux = new PointF(x, y);
                                    // Bitmap coordinates with the square export offset.
                                    rectdraw = new Rectangle(x + rectangle_Square_Canvas_Export.Left,
                                        y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                    ir = fxs_rectangle.m_rgbBorder.R;
                                    ig = fxs_rectangle.m_rgbBorder.G;
                                    ib = fxs_rectangle.m_rgbBorder.B;

                                    fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                    ialpha = 255 - (int)fwaux1;
                                    Color colorBorder = Color.FromArgb(ialpha, ir, ig, ib);

                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas_Export.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas_Export.Top;

                                    {
                                        graphicsaux.TranslateTransform(centerX, centerY);
                                        graphicsaux.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        graphicsaux.TranslateTransform(-centerX, -centerY);

                                        // Fill before outline.
                                        if (fxs_rectangle.m_bShowBackground == true)
                                        {
                                            ir = fxs_rectangle.m_rgbBackground.R;
                                            ig = fxs_rectangle.m_rgbBackground.G;
                                            ib = fxs_rectangle.m_rgbBackground.B;

                                            fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                            ialpha = 255 - (int)fwaux1;
                                            Color colorBackground = Color.FromArgb(ialpha, ir, ig, ib);

                                            SolidBrush sfaux = new SolidBrush(colorBackground);

                                            graphicsaux.FillRectangle(sfaux, rectdraw);
                                            sfaux.Dispose();
                                        }

                                        // Outline at m_iBorderSize pixels.
                                        Pen pen_temp = new Pen(colorBorder, fxs_rectangle.m_iBorderSize);
                                        graphicsaux.DrawRectangle(pen_temp, rectdraw);
                                        pen_temp.Dispose();

                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas_Export.Left,
                                            y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                        graphicsaux.ResetTransform();
                                    }
                                }
                                break;
                            case EFFECTTYPES.EFFECT_ELLIPSE:
                                // Snapshot ellipse at export scale.
                                EFFECTTYPEELLIPSE fxs_ellipse = Return_FXS_Ellipse_By_Frame(node, i_frame_to_draw);
                                if (fxs_ellipse != null)
                                {
                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side_export / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side_export / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side_export / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side_export / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    ptaux = new PointF(x, y);
                                    // Bounding rectangle in bitmap coordinates.
                                    rectdraw = new Rectangle(x + rectangle_Square_Canvas_Export.Left,
                                        y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                    ir = fxs_ellipse.m_rgbBorder.R;
                                    ig = fxs_ellipse.m_rgbBorder.G;
                                    ib = fxs_ellipse.m_rgbBorder.B;

                                    fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                    ialpha = 255 - (int)fwaux1;
                                    Color colorBorder = Color.FromArgb(ialpha, ir, ig, ib);

                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas_Export.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas_Export.Top;

                                    {
                                        graphicsaux.TranslateTransform(centerX, centerY);
                                        graphicsaux.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        graphicsaux.TranslateTransform(-centerX, -centerY);

                                        if (fxs_ellipse.m_bShowBackground == true)
                                        {
                                            ir = fxs_ellipse.m_rgbBackground.R;
                                            ig = fxs_ellipse.m_rgbBackground.G;
                                            ib = fxs_ellipse.m_rgbBackground.B;

                                            fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                            ialpha = 255 - (int)fwaux1;
                                            Color colorBackground = Color.FromArgb(ialpha, ir, ig, ib);

                                            SolidBrush sfaux = new SolidBrush(colorBackground);

                                            // Optional fill inside the ellipse.
                                            graphicsaux.FillEllipse(sfaux, rectdraw);
                                            sfaux.Dispose();
                                        }

                                        Pen pen_temp = new Pen(colorBorder, fxs_ellipse.m_iBorderSize);
                                        graphicsaux.DrawEllipse(pen_temp, rectdraw);
                                        pen_temp.Dispose();

                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas_Export.Left, y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                        graphicsaux.ResetTransform();
                                    }
                                }
                                break;
                            case EFFECTTYPES.EFFECT_TRIANGLE:
                                // Snapshot triangle at export scale.
                                EFFECTTYPETRIANGLE fxs_triangle = Return_FXS_Triangle_By_Frame(node, i_frame_to_draw);
                                if (fxs_triangle != null)
                                {
                                    EFFECTPARAMPOSITION fxs_spacial = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
                                    EFFECTPARAMTRANSPARENCY fxs_transparency = Return_FXS_Transparency_By_Frame(node, i_frame_to_draw);

                                    fwaux1 = 0;
                                    fhaux1 = 0;

                                    fwaux1 = fxs_spacial.m_W * i_biggest_canvas_side_export / 100;
                                    fhaux1 = fxs_spacial.m_H * i_biggest_canvas_side_export / 100;

                                    iwaux1 = (int)fwaux1;
                                    ihaux1 = (int)fhaux1;

                                    float posXaux, posYaux;

                                    posXaux = fxs_spacial.m_X * i_biggest_canvas_side_export / 100;
                                    posXaux -= fwaux1 / 2;

                                    posYaux = fxs_spacial.m_Y * i_biggest_canvas_side_export / 100;
                                    posYaux -= fhaux1 / 2;

                                    int x, y;
                                    x = (int)posXaux;
                                    y = (int)posYaux;

                                    ptaux = new PointF(x, y);
                                    rectdraw = new Rectangle(x + rectangle_Square_Canvas_Export.Left,
                                        y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                    ir = fxs_triangle.m_rgbBorder.R;
                                    ig = fxs_triangle.m_rgbBorder.G;
                                    ib = fxs_triangle.m_rgbBorder.B;

                                    fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                    ialpha = 255 - (int)fwaux1;
                                    Color colorBorder = Color.FromArgb(ialpha, ir, ig, ib);

                                    // Four points, the first repeated, so the outline closes.
                                    Point[] points = new Point[4];

                                    // Same vertex layouts as the other passes.
                                    switch (fxs_triangle.m_index_of_vertex_position)
                                    {
                                        case 0: /* down-right */
                                            points[0].X = rectdraw.Left;
                                            points[0].Y = rectdraw.Top;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left;
                                            points[3].Y = rectdraw.Top;
                                            break;
                                        case 1: /* middle-bottom */
                                            points[0].X = rectdraw.Left + iwaux1 / 2;
                                            points[0].Y = rectdraw.Top;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left + iwaux1 / 2;
                                            points[3].Y = rectdraw.Top;
                                            break;
                                        case 2: /* down-left */
                                            points[0].X = rectdraw.Left + iwaux1;
                                            points[0].Y = rectdraw.Top;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left + iwaux1;
                                            points[3].Y = rectdraw.Top;
                                            break;
                                        case 3: /* middle-right */
                                            points[0].X = rectdraw.Left;
                                            points[0].Y = rectdraw.Top + ihaux1 / 2;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top;
                                            points[2].X = rectdraw.Left + iwaux1;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left;
                                            points[3].Y = rectdraw.Top + ihaux1 / 2;
                                            break;
                                        case 4: /* middle-left */
                                            points[0].X = rectdraw.Left + iwaux1;
                                            points[0].Y = rectdraw.Top + ihaux1 / 2;
                                            points[1].X = rectdraw.Left;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top;
                                            points[3].X = rectdraw.Left + iwaux1;
                                            points[3].Y = rectdraw.Top + ihaux1 / 2;
                                            break;
                                        case 5: /* up-right */
                                            points[0].X = rectdraw.Left;
                                            points[0].Y = rectdraw.Top + ihaux1;
                                            points[1].X = rectdraw.Left + iwaux1;
                                            points[1].Y = rectdraw.Top;
                                            points[2].X = rectdraw.Left + iwaux1;
                                            points[2].Y = rectdraw.Top + ihaux1;
                                            points[3].X = rectdraw.Left;
                                            points[3].Y = rectdraw.Top + ihaux1;
                                            break;
                                        case 6: /* middle-top */
                                            points[0].X = rectdraw.Left + iwaux1 / 2;
                                            points[0].Y = rectdraw.Top + ihaux1;
                                            points[1].X = rectdraw.Left;
                                            points[1].Y = rectdraw.Top;
                                            points[2].X = rectdraw.Left + iwaux1;
                                            points[2].Y = rectdraw.Top;
                                            points[3].X = rectdraw.Left + iwaux1 / 2;
                                            points[3].Y = rectdraw.Top + ihaux1;
                                            break;
                                        case 7: /* up-left */
                                            points[0].X = rectdraw.Left + iwaux1;
                                            points[0].Y = rectdraw.Top + ihaux1;
                                            points[1].X = rectdraw.Left;
                                            points[1].Y = rectdraw.Top + ihaux1;
                                            points[2].X = rectdraw.Left;
                                            points[2].Y = rectdraw.Top;
                                            points[3].X = rectdraw.Left + iwaux1;
                                            points[3].Y = rectdraw.Top + ihaux1;
                                            break;
                                        default:
                                            break;
                                    }

                                    centerX = x + iwaux1 / 2 + rectangle_Square_Canvas_Export.Left;
                                    centerY = y + ihaux1 / 2 + rectangle_Square_Canvas_Export.Top;

                                    {
                                        graphicsaux.TranslateTransform(centerX, centerY);
                                        graphicsaux.RotateTransform(fxs_spacial.m_Rotation_Angle_In_Degrees);
                                        graphicsaux.TranslateTransform(-centerX, -centerY);

                                        if (fxs_triangle.m_bShowBackground == true)
                                        {
                                            ir = fxs_triangle.m_rgbBackground.R;
                                            ig = fxs_triangle.m_rgbBackground.G;
                                            ib = fxs_triangle.m_rgbBackground.B;

                                            fwaux1 = fxs_transparency.m_transparency * 2.55f;
                                            ialpha = 255 - (int)fwaux1;
                                            Color colorBackground = Color.FromArgb(ialpha, ir, ig, ib);

                                            var sfaux = new SolidBrush(colorBackground);

                                            graphicsaux.FillPolygon(sfaux, points);
                                            sfaux.Dispose();
                                        }

                                        // Outline through all four points, closing the triangle.
                                        Pen pen_temp = new Pen(colorBorder, fxs_triangle.m_iBorderSize);
                                        graphicsaux.DrawLines(pen_temp, points);
                                        pen_temp.Dispose();

                                        aux2DPoint = new Rectangle(x + rectangle_Square_Canvas_Export.Left, y + rectangle_Square_Canvas_Export.Top, iwaux1, ihaux1);

                                        graphicsaux.ResetTransform();
                                    }
                                }
                                break;
                            // Audio nodes add nothing to the snapshot.
                            case EFFECTTYPES.EFFECT_AUDIO:
                                break;
                            default:
                                break;
                        }

                        // The index steps on after every node and every break.
                        iind--;
                    }

                    // The dialog opens from inside the paint handler; the snapshot is already
                    // fully rendered, so the paint Graphics is not used again after this point.
                    SaveFileDialog saveFileDialog1 = new SaveFileDialog();
                    // The suggested name is smsgbox001 with .png appended, and the filter offers
                    // only PNG files.
                    saveFileDialog1.FileName = smsgbox001 + ".png";
                    saveFileDialog1.Filter = "Png files (*.png)|*.png";

                    // Modal, so this paint does not finish until the user answers.
                    DialogResult dr = saveFileDialog1.ShowDialog();

                    // The snapshot's Graphics is released as soon as the dialog closes, whatever
                    // the answer.
                    graphicsaux.Dispose();

                    // On cancel the bitmap is released too and nothing is written.
                    if (dr != DialogResult.OK)
                    {
                        bitmapaux.Dispose();
                        return;
                    }

                    // The user's chosen path, written exactly as entered in the dialog.
                    string ssaving = saveFileDialog1.FileName;

                    // Copied and cut to rectangle_Canvas_Export like an export frame, so a
                    // snapshot has the same size as the video frames.
                    Bitmap bitmap = new Bitmap(bitmapaux);
                    var bitmaptosave = bitmap.Clone(rectangle_Canvas_Export, bitmap.PixelFormat); // we use the smaller canvas for ffmpeg speed
                    // Written as PNG whatever extension the chosen name has.
                    bitmaptosave.Save(ssaving, System.Drawing.Imaging.ImageFormat.Png);
                    bitmaptosave.Dispose();
                    bitmap.Dispose();
                    // All bitmaps of the snapshot are released before the folder is opened.
                    bitmapaux.Dispose();

                    // Opens the folder of the saved file in explorer.exe; Process.Dispose
                    // afterwards releases only this handle, and the started explorer keeps
                    // running.
                    Process process = new Process();
                    process.StartInfo.UseShellExecute = false;
                    process.StartInfo.CreateNoWindow = true;
                    process.StartInfo.FileName = "explorer.exe";
                    // GetDirectoryName removes the file name, so explorer receives only the
                    // folder.
                    process.StartInfo.Arguments = Path.GetDirectoryName(ssaving);
                    process.Start();

                    // cleanup
                    process.Dispose();
                }
            }
            #endregion pictureBox1_Paint_NORMALDRAW_ONLY
        }      
    }
}
