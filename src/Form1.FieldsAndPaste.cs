/*
 * Holds the form's shared state fields and the handlers for the timeline's right-click paste and
 * key-frame navigation, the two timers that restore the timeline scroll, and the Exit and Help
 * menu items. Each paste handler finds the node for the row under the popup and refuses to act
 * unless the popup column is one of that node's key frames. It then copies fields from one of the
 * saved copy fields into the effect found for i_frame_to_draw, and enables
 * timerUpdateViewportAfterSizeChange so the viewport redraws on a later tick. The key-frame
 * navigation handlers scroll gvRight to the nearest key frame before or after the popup column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace WELTEZA
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Scroll offset for gvRight that timerMoveGVRightHorizontalOffset_Tick applies when it
        /// fires.
        /// </summary>
        private int igvrighthorizontaloffset;
        /// <summary>
        /// Paste sources: the handlers below read these objects without a null check, so the
        /// matching copy field must already hold an object before its paste item is used.
        /// </summary>
        private EFFECTPARAMPOSITION fxsspacialcopy;
        private EFFECTTYPEIMAGE fxsimagecopy;
        private EFFECTTYPETEXT fxstextcopy;
        private EFFECTTYPERECTANGLE fxsrectanglecopy;
        private EFFECTTYPEELLIPSE fxsellipsecopy;
        private EFFECTTYPETRIANGLE fxstrianglecopy;
        /// <summary>
        /// Popup position on the timeline: iyFrameUnderPopupMenu is used as the node index, with
        /// gvRight row iyFrameUnderPopupMenu + 1, and ixFrameUnderPopupMenu as the frame column
        /// index.
        /// </summary>
        private int iyFrameUnderPopupMenu;
        private int ixFrameUnderPopupMenu;
        private DataGridView gvRight;
        private Timer timerUpdateViewportAfterSizeChange;
        private Timer timerMoveGVRightHorizontalOffset;
        private Timer timerRenableGVRightFrameMovingLimitCalculation;
        private bool bforbidgvrighthorizontaloffsetcalculation;
        /// <summary>
        /// Node order here is one behind gvRight's row order; the paste and navigation handlers
        /// rely on this when they pair Rows[index + 1] with ElementAt(index).
        /// </summary>
        private LinkedList<FXSNode> List_FXS_Nodes;
        private int i_frame_to_draw;
        private LinkedList<FXSNode> List_FXS_Nodes_Copy_While_FXS_Selected;
        private EFFECTPARAMTRANSPARENCY fxstransparencycopy;
        private System.Drawing.Size[] sizeCanvasResolutions;
        private System.Drawing.Size sizeaux;
        private System.Drawing.Color color_Canvas_BG;
        private int inumberofframes;
        private int i_gv_selected_row = -1;
        private int i_index_frame_to_draw = -1;
        private string s_Path_Temp;
        private string s_FFmpeg_Log_File;
        private string s_img2webp_File;
        private string s_export_folder;
        private string stempoutputgiffilename;
        // canvas
        private System.Drawing.Rectangle rectangle_Canvas;
        private System.Drawing.Rectangle rectangle_Square_Canvas;
        private System.Drawing.Rectangle rectangle_Canvas_Export;
        private System.Drawing.Rectangle rectangle_Square_Canvas_Export;
        private System.Drawing.Rectangle rectdraw;
        private System.Drawing.PointF ptaux;
        private System.Drawing.Bitmap imgScaled;
        private int i_biggest_canvas_side;
        private int i_biggest_canvas_side_export;
        private int i_canvas_side_w;
        private int i_canvas_side_h;
        private int i_canvas_side_w_export;
        private int i_canvas_side_h_export;
        private float fratiow;
        private float fw1;
        private float fh1;
        private float fwaux1;
        private float fhaux1;
        private int ihaux1;
        private int ir;
        private int ig;
        private int ib;
        private int ialpha;
        private float centerX;
        private float centerY;
        private bool btakepicture;
        private bool bpicturebox1mousedown;
        private int itypeofFXSmousemanipulation;
        private int ibordersizeforFXSmanipulation = 6;
        private int iminimumsidesize = 2;
        private int ixrotationmultiplier = 1;
        // timeline
        private bool bMovingKeyframe;
        private bool bgvrightmousedown;
        private int irowunderkeyframemoving;
        private int iframeunderkeyframemoving;
        private int iframepreviousframemoving;
        private int iframenextframemoving;
        private bool bForcedgvRightRowSelection;
        private bool bbtnAllFXSVisibleStateOn = true;
        // playback
        private int i_play_status;
        private int i_play_direction = 1;
        private int i_play_frame_index;
        private int i_play_last_frame_index;
        // export
        private bool b_exporting;
        private bool bcancelexport;
        private bool b_export_custom_resolution;
        private int i_export_type;
        private int i_export_fpstoexport;
        private int i_export_canvas_side_w;
        private int i_export_canvas_side_h;
        private int i_export_numberloops;
        private int i_export_frame_index;
        private int i_export_last_frame_index;
        private int iprogressoffset;
        private int itotaldurationsFXSanimationinSeconds;
        private int itimerExportGIFCheckFFmpegProgressCount;
        // project files
        private bool bsavingfxs;
        private bool baux;
        private bool blastfxsspacialsizechangedwaswidth;
        // set by code so that the change handlers skip one event
        private bool bForcedTrackBarViewportZoom;
        private bool bForcedTrackbarViewportSizeChange;
        private bool bForcedTrackbarTransparencyValue;
        private bool bForcedtextBoxTransparencyValue_TextChanged;
        private bool bForcedTrackbarSpacialPositionLeft;
        private bool bForcedTrackbarSpacialPositionTop;
        private bool bForcedTrackbarSpacialSizeWidth;
        private bool bForcedTrackbarSpacialSizeHeight;
        private bool bForcedTrackbarSpacialRotationAngle;
        private bool bForcedtextBoxSpacialPositionLeft_TextChanged;
        private bool bForcedtextBoxSpacialPositionTop_TextChanged;
        private bool bForcedtextBoxSpacialSizeWidth_TextChanged;
        private bool bForcedtextBoxSpacialSizeHeight_TextChanged;
        private bool bForcedtextBoxSpacialRotationAngle_TextChanged;
        private bool bForcedtrackBarRectangleBorderWidth_ValueChanged;
        private bool bForcedtrackBarEllipseBorderWidth_ValueChanged;
        private bool bForcedtrackBarTriangleBorderWidth_ValueChanged;
        // captions from lang.ini (SetLang)
        private string simage;
        private string stext;
        private string srectangle;
        private string sellipse;
        private string striangle;
        private string sinsertkeyframe;
        private string sremovekeyframe;
        private string scopy;
        private string spaste;
        private string stransparency;
        private string sspacial;
        private string ssymbol;
        private string scustom;
        private string smsgbox001;
        private string smsgbox002;
        private string smsgbox003;
        private string smsgbox004;
        private string smsgbox005;

        /// <summary>
        /// Pastes every type-specific property, but no position, from the saved copy of the
        /// matching kind onto the clicked node. The node's m_type decides which copy field is read.
        /// </summary>
        private void fXSToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Both lookups throw ArgumentOutOfRangeException if the popup row has no node. For
            // example, when iyFrameUnderPopupMenu is the last node index, row
            // iyFrameUnderPopupMenu + 1 must still exist.
            DataGridViewRow row = gvRight.Rows[iyFrameUnderPopupMenu + 1];
            FXSNode node = List_FXS_Nodes.ElementAt(iyFrameUnderPopupMenu);
            // The key-frame test uses the popup column, while the effect that gets changed is the
            // one returned for i_frame_to_draw. Clicking a column that is not a key frame of this
            // node makes the paste do nothing.
            bool fbkeyframefxs = Is_FXS_Key_Frame(node, ixFrameUnderPopupMenu);
            if (fbkeyframefxs == false)
            {
                return;
            }

            switch (node.m_type)
            {
                // Text paste replaces the string, font family, face colour, the bold, italic,
                // underline and strikeout flags, and the alignment in one step.
                case EFFECTTYPES.EFFECT_TEXT:
                    {
                        EFFECTTYPETEXT TEXTMOD = Return_FXS_Text_By_Frame(node, i_frame_to_draw);
                        if (TEXTMOD == null)
                        {
                            // A null lookup only leaves the switch. The redraw timer below is
                            // still enabled.
                            break;
                        }

                        TEXTMOD.sText = fxstextcopy.sText;
                        TEXTMOD.sFontFamily = fxstextcopy.sFontFamily;
                        TEXTMOD.m_rgbFace = fxstextcopy.m_rgbFace;
                        TEXTMOD.m_bBold = fxstextcopy.m_bBold;
                        TEXTMOD.m_bItalic = fxstextcopy.m_bItalic;
                        TEXTMOD.m_bUnderline = fxstextcopy.m_bUnderline;
                        TEXTMOD.m_bStrikeout = fxstextcopy.m_bStrikeout;
                        TEXTMOD.m_alignment = fxstextcopy.m_alignment;
                    }
                    break;
                // Rectangle, ellipse and triangle pastes each copy the same four fields: border
                // colour, fill flag, fill colour and border width.
                case EFFECTTYPES.EFFECT_RECTANGLE:
                    {
                        EFFECTTYPERECTANGLE RECTMOD = Return_FXS_Rectangle_By_Frame(node, i_frame_to_draw);
                        if (RECTMOD == null)
                        {
                            break;
                        }

                        RECTMOD.m_rgbBorder = fxsrectanglecopy.m_rgbBorder;
                        RECTMOD.m_bShowBackground = fxsrectanglecopy.m_bShowBackground;
                        RECTMOD.m_rgbBackground = fxsrectanglecopy.m_rgbBackground;
                        RECTMOD.m_iBorderSize = fxsrectanglecopy.m_iBorderSize;
                    }
                    break;
                case EFFECTTYPES.EFFECT_ELLIPSE:
                    {
                        EFFECTTYPEELLIPSE ELLIPSEMOD = Return_FXS_Ellipse_By_Frame(node, i_frame_to_draw);
                        if (ELLIPSEMOD == null)
                        {
                            break;
                        }

                        ELLIPSEMOD.m_rgbBorder = fxsellipsecopy.m_rgbBorder;
                        ELLIPSEMOD.m_bShowBackground = fxsellipsecopy.m_bShowBackground;
                        ELLIPSEMOD.m_rgbBackground = fxsellipsecopy.m_rgbBackground;
                        ELLIPSEMOD.m_iBorderSize = fxsellipsecopy.m_iBorderSize;
                    }
                    break;
                case EFFECTTYPES.EFFECT_TRIANGLE:
                    {
                        EFFECTTYPETRIANGLE TRIANGLEMOD = Return_FXS_Triangle_By_Frame(node, i_frame_to_draw);
                        // Written as a positive test instead of an early break, with the same
                        // effect: a null lookup skips the assignments.
                        if (TRIANGLEMOD != null)
                        {
                            TRIANGLEMOD.m_rgbBorder = fxstrianglecopy.m_rgbBorder;
                            TRIANGLEMOD.m_bShowBackground = fxstrianglecopy.m_bShowBackground;
                            TRIANGLEMOD.m_rgbBackground = fxstrianglecopy.m_rgbBackground;
                            TRIANGLEMOD.m_iBorderSize = fxstrianglecopy.m_iBorderSize;
                        }
                    }
                    break;
                // Image paste copies only the image path. The bitmap itself is not copied here.
                case EFFECTTYPES.EFFECT_IMAGE:
                    {
                        EFFECTTYPEIMAGE IMAGEMOD = Return_FXS_Image_By_Frame(node, i_frame_to_draw);
                        if (IMAGEMOD == null)
                        {
                            break;
                        }

                        IMAGEMOD.sPathToImage = fxsimagecopy.sPathToImage;
                    }
                    break;
            }

            // The redraw is deferred to a timer tick instead of being done inline.
            timerUpdateViewportAfterSizeChange.Enabled = true;
        }
        /// <summary>
        /// The spacial paste handlers share one pattern: the same key-frame gate, then copy a
        /// chosen subset of X, Y, W, H or rotation from fxsspacialcopy. X copies only m_X.
        /// </summary>
        private void xToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = gvRight.Rows[iyFrameUnderPopupMenu + 1];
            FXSNode node = List_FXS_Nodes.ElementAt(iyFrameUnderPopupMenu);
            bool fbkeyframefxs = Is_FXS_Key_Frame(node, ixFrameUnderPopupMenu);
            if (fbkeyframefxs == false)
            {
                return;
            }

            // The redraw timer is enabled only when a position object was found for
            // i_frame_to_draw. A null result leaves everything untouched.
            EFFECTPARAMPOSITION POSITION = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
            if (POSITION != null)
            {
                POSITION.m_X = fxsspacialcopy.m_X;

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }
        /// <summary>
        /// Copies only m_Y.
        /// </summary>
        private void yToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = gvRight.Rows[iyFrameUnderPopupMenu + 1];
            FXSNode node = List_FXS_Nodes.ElementAt(iyFrameUnderPopupMenu);
            bool fbkeyframefxs = Is_FXS_Key_Frame(node, ixFrameUnderPopupMenu);
            if (fbkeyframefxs == false)
            {
                return;
            }

            EFFECTPARAMPOSITION POSITION = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
            if (POSITION != null)
            {
                POSITION.m_Y = fxsspacialcopy.m_Y;

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }
        /// <summary>
        /// Copies both m_X and m_Y, so the size stays as it was.
        /// </summary>
        private void xAndYToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = gvRight.Rows[iyFrameUnderPopupMenu + 1];
            FXSNode node = List_FXS_Nodes.ElementAt(iyFrameUnderPopupMenu);
            bool fbkeyframefxs = Is_FXS_Key_Frame(node, ixFrameUnderPopupMenu);
            if (fbkeyframefxs == false)
            {
                return;
            }

            EFFECTPARAMPOSITION POSITION = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
            if (POSITION != null)
            {
                POSITION.m_X = fxsspacialcopy.m_X;
                POSITION.m_Y = fxsspacialcopy.m_Y;

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }
        /// <summary>
        /// Copies only m_W. Nothing here keeps the aspect ratio, so the height stays as it was.
        /// </summary>
        private void wToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = gvRight.Rows[iyFrameUnderPopupMenu + 1];
            FXSNode node = List_FXS_Nodes.ElementAt(iyFrameUnderPopupMenu);
            bool fbkeyframefxs = Is_FXS_Key_Frame(node, ixFrameUnderPopupMenu);
            if (fbkeyframefxs == false)
            {
                return;
            }

            EFFECTPARAMPOSITION POSITION = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
            if (POSITION != null)
            {
                POSITION.m_W = fxsspacialcopy.m_W;

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }
        /// <summary>
        /// Copies only m_H, leaving the width unchanged.
        /// </summary>
        private void hToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = gvRight.Rows[iyFrameUnderPopupMenu + 1];
            FXSNode node = List_FXS_Nodes.ElementAt(iyFrameUnderPopupMenu);
            bool fbkeyframefxs = Is_FXS_Key_Frame(node, ixFrameUnderPopupMenu);
            if (fbkeyframefxs == false)
            {
                return;
            }

            EFFECTPARAMPOSITION POSITION = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
            if (POSITION != null)
            {
                POSITION.m_H = fxsspacialcopy.m_H;

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }
        /// <summary>
        /// Copies m_W and m_H together, so the node takes the copied aspect as well as the copied
        /// size.
        /// </summary>
        private void wAndHToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = gvRight.Rows[iyFrameUnderPopupMenu + 1];
            FXSNode node = List_FXS_Nodes.ElementAt(iyFrameUnderPopupMenu);
            bool fbkeyframefxs = Is_FXS_Key_Frame(node, ixFrameUnderPopupMenu);
            if (fbkeyframefxs == false)
            {
                return;
            }

            EFFECTPARAMPOSITION POSITION = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
            if (POSITION != null)
            {
                POSITION.m_W = fxsspacialcopy.m_W;
                POSITION.m_H = fxsspacialcopy.m_H;

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }
        /// <summary>
        /// Copies position and size but not rotation. Rotation has its own item below.
        /// </summary>
        private void xYWHToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = gvRight.Rows[iyFrameUnderPopupMenu + 1];
            FXSNode node = List_FXS_Nodes.ElementAt(iyFrameUnderPopupMenu);
            bool fbkeyframefxs = Is_FXS_Key_Frame(node, ixFrameUnderPopupMenu);
            if (fbkeyframefxs == false)
            {
                return;
            }

            EFFECTPARAMPOSITION POSITION = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
            if (POSITION != null)
            {
                POSITION.m_X = fxsspacialcopy.m_X;
                POSITION.m_Y = fxsspacialcopy.m_Y;
                POSITION.m_W = fxsspacialcopy.m_W;
                POSITION.m_H = fxsspacialcopy.m_H;

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }
        private void rotationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = gvRight.Rows[iyFrameUnderPopupMenu + 1];
            FXSNode node = List_FXS_Nodes.ElementAt(iyFrameUnderPopupMenu);
            bool fbkeyframefxs = Is_FXS_Key_Frame(node, ixFrameUnderPopupMenu);
            if (fbkeyframefxs == false)
            {
                return;
            }

            EFFECTPARAMPOSITION POSITION = Return_FXS_Spacial_By_Frame(node, i_frame_to_draw);
            if (POSITION != null)
            {
                // The angle is copied as stored, in degrees, with no conversion.
                POSITION.m_Rotation_Angle_In_Degrees = fxsspacialcopy.m_Rotation_Angle_In_Degrees;

                timerUpdateViewportAfterSizeChange.Enabled = true;
            }
        }

        /// <summary>
        /// Scrolls the timeline to the nearest key frame strictly before the popup column. A key
        /// frame at the popup column itself has distance 0 and is skipped.
        /// </summary>
        private void menuitemPreviousKeyFrame_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = gvRight.Rows[iyFrameUnderPopupMenu + 1];
            FXSNode node = List_FXS_Nodes.ElementAt(iyFrameUnderPopupMenu);

            int i_frame = -1;
            int i_frame_distance = -1;
            // The 100000 start value is a sentinel that any real distance replaces. Because the
            // test is a strict less-than, a tie keeps the first such key frame in the list.
            int i_smallest_frame_distance = 100000;
            int i = -1;
            for (int j = 0; j < node.List_Key_Frame_Positions.Count(); j++)
            {
                int i_kf = node.List_Key_Frame_Positions.ElementAt(j);
                i_frame_distance = ixFrameUnderPopupMenu - i_kf;
                // Only positive distances count, so only key frames left of the popup column are
                // candidates.
                if (i_frame_distance > 0)
                {
                    if (i_frame_distance < i_smallest_frame_distance)
                    {
                        i_smallest_frame_distance = i_frame_distance;
                        i = j;
                        i_frame = i_kf;
                    }
                }
            }

            if (i >= 0)
            {
                // Each frame is treated as a 12-pixel column. For key frames 3, 10 and 20 with the
                // popup at 12, the distances are 9, 2 and -8, so 10 wins and the offset becomes
                // 120. If no earlier key frame exists, i stays -1 and no scroll happens.
                gvRight.HorizontalScrollingOffset = 12 * i_frame;
            }
        }
        /// <summary>
        /// Mirror of the previous handler: it picks the closest key frame strictly after the popup
        /// column. With the same 3, 10, 20 and popup 12, it picks 20 and scrolls to 240.
        /// </summary>
        private void menuitemNextKeyFrame_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = gvRight.Rows[iyFrameUnderPopupMenu + 1];
            FXSNode node = List_FXS_Nodes.ElementAt(iyFrameUnderPopupMenu);

            int i_frame = -1;
            int i_frame_distance = -1;
            int i_smallest_frame_distance = 100000;
            int i = -1;
            for (int j = 0; j < node.List_Key_Frame_Positions.Count(); j++)
            {
                int i_kf = node.List_Key_Frame_Positions.ElementAt(j);
                i_frame_distance = ixFrameUnderPopupMenu - i_kf;
                // Negative distances are key frames to the right. They are negated so they can be
                // compared with the smallest distance found so far.
                if (i_frame_distance < 0)
                {
                    if ((i_frame_distance * -1) < i_smallest_frame_distance)
                    {
                        i_smallest_frame_distance = (i_frame_distance * -1);
                        i = j;
                        i_frame = i_kf;
                    }
                }
            }

            if (i >= 0)
            {
                gvRight.HorizontalScrollingOffset = 12 * i_frame;
            }
        }
        /// <summary>
        /// One-shot timer: it disables itself first so the offset is applied once, then starts the
        /// second timer.
        /// </summary>
        private void timerMoveGVRightHorizontalOffset_Tick(object sender, EventArgs e)
        {
            timerMoveGVRightHorizontalOffset.Enabled = false;

            gvRight.HorizontalScrollingOffset = igvrighthorizontaloffset;

            timerRenableGVRightFrameMovingLimitCalculation.Enabled = true;
        }

        /// <summary>
        /// Also one-shot. It clears bforbidgvrighthorizontaloffsetcalculation only one tick after
        /// the offset was applied, so the flag is still set while that scroll change is processed.
        /// </summary>
        private void timerRenableGVRightFrameMovingLimitCalculation_Tick(object sender, EventArgs e)
        {
            timerRenableGVRightFrameMovingLimitCalculation.Enabled = false;
            bforbidgvrighthorizontaloffsetcalculation = false;
        }
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The help file is resolved against the current working directory, not the
            // executable's folder, so a changed working directory changes where it is looked for.
            string sHelpPath = Directory.GetCurrentDirectory();

            switch (Properties.Settings.Default.sLanguage)
            {
                case "english":
                    sHelpPath += "\\Help.CHM";
                    break;
                case "portuguese":
                    sHelpPath += "\\Help-pt.CHM";
                    break;
                case "italian":
                    sHelpPath += "\\Help-it.CHM";
                    break;
                case "french":
                    sHelpPath += "\\Help-fr.CHM";
                    break;
                case "spanish":
                    sHelpPath += "\\Help-sp.CHM";
                    break;
                case "german":
                    sHelpPath += "\\Help-de.CHM";
                    break;
                // Any language value not listed, including empty, falls back to the same Help.CHM
                // that English uses.
                default:
                    sHelpPath += "\\Help.CHM";
                    break;

            }
            // The form is passed as the parent for the help viewer opened on the chosen compiled
            // help file.
            Help.ShowHelp(this, sHelpPath);
        }
    }
}
