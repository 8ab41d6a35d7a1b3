/*
 * Edits and reads the keyframes of effect layers shown on the gvRight timeline grid. Each FXSNode
 * keeps its keyframes as parallel lists. List_Key_Frame_Positions holds frame numbers in insertion
 * order, and the type list (image, text, rectangle, ellipse or triangle), List_Transparency and
 * List_Spacial hold that keyframe's settings at the same index. A press on the grid stores the
 * layer and frame in ixFrameUnderPopupMenu and iyFrameUnderPopupMenu, then either opens the frame
 * menu or starts a keyframe drag with the neighbouring keyframes recorded; the menu's insert or
 * remove item acts on those stored fields. Inserting appends to the lists, copying settings from a
 * nearby keyframe, and Return_FXS_Text_By_Frame blends the text colour between the keyframes
 * around a frame.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using WELTEZA.Properties;

namespace WELTEZA
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// The clicked layer index and frame go into iyFrameUnderPopupMenu and
        /// ixFrameUnderPopupMenu, which insertOrRemoveKeyframeToolStripMenuItem_Click reads later,
        /// so a menu item acts on the cell that was pressed. A right click opens the frame menu.
        /// Any other button pressed on a keyframe cell starts a keyframe drag and records the
        /// nearest keyframes on each side.
        /// </summary>
        private void gvRight_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // While a keyframe drag is under way, further presses are ignored, so the drag fields
            // set below are not overwritten in the middle of a drag.
            if (this.bMovingKeyframe)
                return;
            
            // The flag is set before the header check below, so it also becomes true after a press
            // on row 0 or on a header cell.
            this.bgvrightmousedown = true;
            int irow = e.RowIndex;
            
            // Row 0 and row or column headers carry no node. Grid row irow maps to
            // List_FXS_Nodes[irow - 1], and the column index is the frame number.
            if (irow <= 0 || e.ColumnIndex < 0) return;
            
            int icolumn = e.ColumnIndex;

            // ElementAt throws ArgumentOutOfRangeException if irow - 1 is not a valid index into
            // List_FXS_Nodes.
            FXSNode fxsnodeaux = this.List_FXS_Nodes.ElementAt<FXSNode>(irow - 1);
            if (e.Button == MouseButtons.Right)
            {
                this.iyFrameUnderPopupMenu = irow - 1;
                this.ixFrameUnderPopupMenu = icolumn;
                
                // The menu is set up according to whether this exact frame is a keyframe. An empty
                // frame offers only insert. A keyframe offers remove, plus copy, paste, previous
                // and next with their separators.
                bool bkeyframe = this.Is_FXS_Key_Frame(fxsnodeaux, this.ixFrameUnderPopupMenu);
                if (!bkeyframe)
                {
                    this.menuitemInsertOrRemoveKeyFrame.Text = this.sinsertkeyframe;
                    this.menuitemInsertOrRemoveKeyFrame.Image = Resources.keyframeon;
                    this.copyToolStripMenuItem.Visible = false;
                    this.pasteToolStripMenuItem.Visible = false;
                    this.menuitemPreviousKeyFrame.Visible = false;
                    this.menuitemNextKeyFrame.Visible = false;
                    this.toolStripSeparator9.Visible = false;
                    this.toolStripSeparator10.Visible = false;
                    this.toolStripSeparator11.Visible = false;
                    this.toolStripSeparator12.Visible = false;
                }
                else
                {
                    this.menuitemInsertOrRemoveKeyFrame.Text = this.sremovekeyframe;
                    this.menuitemInsertOrRemoveKeyFrame.Image = Resources.delete24;
                    this.menuitemPreviousKeyFrame.Visible = true;
                    this.menuitemNextKeyFrame.Visible = true;
                    this.copyToolStripMenuItem.Visible = true;
                    this.pasteToolStripMenuItem.Visible = true;
                    this.toolStripSeparator9.Visible = true;
                    this.toolStripSeparator10.Visible = true;
                    this.toolStripSeparator11.Visible = true;
                    this.toolStripSeparator12.Visible = true;
                }
                // Cursor.Position is in screen coordinates. PointToClient converts it to the
                // form's client area, because Show(this, point) places the menu relative to the
                // form rather than the grid.
                this.popupmenuRightClickOnFrame.Show(this, this.PointToClient(Cursor.Position));
                
                return;
            }
            else
            {
                // Other buttons record the cell in the same fields, so the menu handler and the
                // drag both refer to the same layer and frame.
                this.iyFrameUnderPopupMenu = irow - 1;
                this.ixFrameUnderPopupMenu = icolumn;
                
                bool bkeyframe = this.Is_FXS_Key_Frame(fxsnodeaux, this.ixFrameUnderPopupMenu);
                
                // A press on a cell without a keyframe only records the cell and starts no drag.
                if (bkeyframe)
                {
                    // Drag and Drop keyframe in the Right Side DataGridView
                    this.bMovingKeyframe = true;
                    // The dragged keyframe's layer index and its starting frame are kept here for
                    // the rest of the drag.
                    this.irowunderkeyframemoving = irow - 1;
                    this.iframeunderkeyframemoving = this.ixFrameUnderPopupMenu;
                    this.iframepreviousframemoving = -1;
                    // 100000 means no distance has been found yet. A keyframe 100000 or more
                    // frames away is never picked as a neighbour.
                    int ismallestdistance = 100000;
                    int iframeprevious = -1;
                    int idistance = -1;
                    // Finds the closest keyframe strictly before the pressed frame. Example: with
                    // keyframes at 0, 25 and 10 and frame 10 pressed, 0 gives distance 10 while 25
                    // and 10 are skipped, so iframeprevious becomes 0. It stays -1 when no
                    // keyframe lies before.
                    for (int j = 0; j < fxsnodeaux.List_Key_Frame_Positions.Count; j++)
                    {
                        int iposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(j);
                        if (iposition < this.ixFrameUnderPopupMenu)
                        {
                            idistance = this.ixFrameUnderPopupMenu - iposition;
                            if (idistance < ismallestdistance)
                            {
                                ismallestdistance = idistance;
                                iframeprevious = iposition;
                            }
                        }
                    }
                    ismallestdistance = 100000;
                    idistance = -1;
                    // Reset here so that a drag with no later keyframe leaves -1 rather than the
                    // value from an earlier drag.
                    this.iframenextframemoving = -1;
                    // The same search for the closest keyframe strictly after the frame. With
                    // keyframes at 0, 25 and 10 and frame 10, it gives 25, and -1 when the pressed
                    // keyframe is the last one.
                    for (int k = 0; k < fxsnodeaux.List_Key_Frame_Positions.Count; k++)
                    {
                        int iposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(k);
                        if (this.ixFrameUnderPopupMenu < iposition)
                        {
                            idistance = iposition - this.ixFrameUnderPopupMenu;
                            if (idistance < ismallestdistance)
                            {
                                ismallestdistance = idistance;
                                this.iframenextframemoving = iposition;
                            }
                        }
                    }
                    this.iframepreviousframemoving = iframeprevious;
                }
                return;
            }
        }

        /// <summary>
        /// Appends a placeholder image entry, a keyframe position of 0 and default transparency and
        /// placement to the node, then shows the placeholder in pbImageImage.
        /// </summary>
        private void Add_New_FXS_Image_to_FXS_Node(FXSNode fxsnodeaux)
        {
            EFFECTTYPEIMAGE effecttypeimage = new EFFECTTYPEIMAGE();
            // Each Add_New_FXS_*_to_FXS_Node method in this file shows btnAllFXSVisibleState as
            // soon as it adds content to a layer.
            this.btnAllFXSVisibleState.Visible = true;
            effecttypeimage.sPathToImage = Path.GetDirectoryName(Application.ExecutablePath);
            // The placeholder file name depends on the sLanguage setting. An unknown or unset
            // language falls through to default and gets the same file as "english".
            switch (Settings.Default.sLanguage)
            {
                case "english":
                    effecttypeimage.sPathToImage += "\\SelectImage.png";
                    break;
                case "portuguese":
                    effecttypeimage.sPathToImage += "\\SelectImage-pt.png";
                    break;
                case "italian":
                    effecttypeimage.sPathToImage += "\\SelectImage-it.png";
                    break;
                case "french":
                    effecttypeimage.sPathToImage += "\\SelectImage-fr.png";
                    break;
                case "spanish":
                    effecttypeimage.sPathToImage += "\\SelectImage-sp.png";
                    break;
                case "german":
                    effecttypeimage.sPathToImage += "\\SelectImage-de.png";
                    break;
                default:
                    effecttypeimage.sPathToImage += "\\SelectImage.png";
                    break;
            }
            // Image.FromFile takes the path as the system writes it.
            effecttypeimage.sPathToImage = effecttypeimage.sPathToImage.Replace('\\', Path.DirectorySeparatorChar);
            fxsnodeaux.List_Image.AddLast(effecttypeimage);
            // The keyframe position added here is always frame 0, whatever frame the caller is
            // working on.
            fxsnodeaux.List_Key_Frame_Positions.AddLast(0);
            this.Add_New_FXS_Transparency_Spacial(fxsnodeaux);
            // Image.FromFile throws if the placeholder file is missing from the executable's
            // folder. The node lists have already been updated before this line runs. The image
            // shown before is released.
            if (this.pbImageImage.Image != null) this.pbImageImage.Image.Dispose();
            this.pbImageImage.Image = Image.FromFile(effecttypeimage.sPathToImage);
        }

        /// <summary>
        /// Appends one transparency entry and one placement entry with fixed defaults: transparency
        /// 0, centre and X, Y, W and H all 50, no rotation and no kept aspect ratio. These entries
        /// land at the same index as the keyframe position the caller has just appended.
        /// </summary>
        private void Add_New_FXS_Transparency_Spacial(FXSNode fxsnodeaux)
        {
            EFFECTPARAMTRANSPARENCY effectparamtransparency = new EFFECTPARAMTRANSPARENCY();
            effectparamtransparency.m_transparency = 0;
            fxsnodeaux.List_Transparency.AddLast(effectparamtransparency);
            EFFECTPARAMPOSITION effectparamposition = new EFFECTPARAMPOSITION();
            EFFECTCOORDINATEPOINT effectcoordinatepoint = new EFFECTCOORDINATEPOINT();
            effectcoordinatepoint.m_x = 50;
            effectcoordinatepoint.m_y = 50;
            effectparamposition.m_pt_Center = effectcoordinatepoint;
            effectparamposition.m_X = 50;
            effectparamposition.m_Y = 50;
            effectparamposition.m_W = 50;
            effectparamposition.m_H = 50;
            effectparamposition.m_Rotation_Angle_In_Degrees = 0;
            effectparamposition.bKeepAspectRatio = false;
            fxsnodeaux.List_Spacial.AddLast(effectparamposition);
        }

        /// <summary>
        /// Appends a default text entry using the stext string, Verdana and a black face colour,
        /// then a keyframe position of 0 and default transparency and placement. The bold, italic,
        /// underline, strikeout and alignment fields keep whatever values a new EFFECTTYPETEXT
        /// starts with.
        /// </summary>
        private void Add_New_FXS_Text_to_FXS_Node(FXSNode fxsnodeaux)
        {
            EFFECTTYPETEXT effecttypetext = new EFFECTTYPETEXT();
            this.btnAllFXSVisibleState.Visible = true;
            effecttypetext.sText = this.stext;
            effecttypetext.sFontFamily = "Verdana";
            effecttypetext.m_rgbFace = Color.Black;
            fxsnodeaux.List_Text.AddLast(effecttypetext);
            fxsnodeaux.List_Key_Frame_Positions.AddLast(0);
            this.Add_New_FXS_Transparency_Spacial(fxsnodeaux);
        }

        /// <summary>
        /// Appends a default rectangle with a yellow border of size 1 over a light blue background,
        /// then a keyframe position of 0 and default transparency and placement.
        /// </summary>
        private void Add_New_FXS_Rectangle_to_FXS_Node(FXSNode fxsnodeaux)
        {
            EFFECTTYPERECTANGLE effecttyperectangle = new EFFECTTYPERECTANGLE();
            this.btnAllFXSVisibleState.Visible = true;
            effecttyperectangle.m_rgbBorder = Color.Yellow;
            effecttyperectangle.m_bShowBackground = true;
            effecttyperectangle.m_rgbBackground = Color.LightBlue;
            effecttyperectangle.m_iBorderSize = 1;
            fxsnodeaux.List_Rectangle.AddLast(effecttyperectangle);
            fxsnodeaux.List_Key_Frame_Positions.AddLast(0);
            this.Add_New_FXS_Transparency_Spacial(fxsnodeaux);
        }

        /// <summary>
        /// Appends a default ellipse with a yellow border of size 1 over a light green background,
        /// then a keyframe position of 0 and default transparency and placement.
        /// </summary>
        private void Add_New_FXS_Ellipse_to_FXS_Node(FXSNode fxsnodeaux)
        {
            EFFECTTYPEELLIPSE effecttypeellipse = new EFFECTTYPEELLIPSE();
            this.btnAllFXSVisibleState.Visible = true;
            effecttypeellipse.m_rgbBorder = Color.Yellow;
            effecttypeellipse.m_bShowBackground = true;
            effecttypeellipse.m_rgbBackground = Color.LightGreen;
            effecttypeellipse.m_iBorderSize = 1;
            fxsnodeaux.List_Ellipse.AddLast(effecttypeellipse);
            fxsnodeaux.List_Key_Frame_Positions.AddLast(0);
            this.Add_New_FXS_Transparency_Spacial(fxsnodeaux);
        }

        /// <summary>
        /// Appends a default triangle with a yellow border of size 1 over a peach background and
        /// m_index_of_vertex_position set to 1, then a keyframe position of 0 and default
        /// transparency and placement.
        /// </summary>
        private void Add_New_FXS_Triangle_to_FXS_Node(FXSNode fxsnodeaux)
        {
            EFFECTTYPETRIANGLE effecttypetriangle = new EFFECTTYPETRIANGLE();
            this.btnAllFXSVisibleState.Visible = true;
            effecttypetriangle.m_rgbBorder = Color.Yellow;
            effecttypetriangle.m_bShowBackground = true;
            effecttypetriangle.m_rgbBackground = Color.PeachPuff;
            effecttypetriangle.m_iBorderSize = 1;
            effecttypetriangle.m_index_of_vertex_position = 1;
            fxsnodeaux.List_Triangles.AddLast(effecttypetriangle);
            fxsnodeaux.List_Key_Frame_Positions.AddLast(0);
            this.Add_New_FXS_Transparency_Spacial(fxsnodeaux);
        }

        /// <summary>
        /// Copies the transparency and placement stored at the given list index into new entries
        /// appended at the end, so a new keyframe starts out looking like that one. The argument is
        /// an index into the node's lists, not a frame number. Both lists are read at that same
        /// index, which relies on them lining up with List_Key_Frame_Positions. An index past the
        /// end makes ElementAt throw.
        /// </summary>
        private void Add_FXS_Transparency_Spacial_to_FXS_Node_According_To_FXS_Node(FXSNode fxsnodeaux, int iindexwithinlistofkeyframepositionpreviousfxsnode)
        {
            EFFECTPARAMTRANSPARENCY effectparamtransparencyprevious = fxsnodeaux.List_Transparency.ElementAt<EFFECTPARAMTRANSPARENCY>(iindexwithinlistofkeyframepositionpreviousfxsnode);
            EFFECTPARAMTRANSPARENCY effectparamtransparency = new EFFECTPARAMTRANSPARENCY();
            effectparamtransparency.m_transparency = effectparamtransparencyprevious.m_transparency;
            fxsnodeaux.List_Transparency.AddLast(effectparamtransparency);
            EFFECTPARAMPOSITION effectparampositionprevious = fxsnodeaux.List_Spacial.ElementAt<EFFECTPARAMPOSITION>(iindexwithinlistofkeyframepositionpreviousfxsnode);
            EFFECTPARAMPOSITION effectparamposition = new EFFECTPARAMPOSITION();
            effectparamposition.m_pt_Center = effectparampositionprevious.m_pt_Center;
            effectparamposition.m_X = effectparampositionprevious.m_X;
            effectparamposition.m_Y = effectparampositionprevious.m_Y;
            effectparamposition.m_W = effectparampositionprevious.m_W;
            effectparamposition.m_H = effectparampositionprevious.m_H;
            effectparamposition.m_Rotation_Angle_In_Degrees = effectparampositionprevious.m_Rotation_Angle_In_Degrees;
            fxsnodeaux.List_Spacial.AddLast(effectparamposition);
        }

        /// <summary>
        /// Toggles a keyframe at the cell stored by gvRight_CellMouseDown. Inserting appends the
        /// frame number and one settings entry per list, copied from a nearby keyframe. Removing
        /// deletes the keyframe unless it is the node's only one.
        /// </summary>
        private void insertOrRemoveKeyframeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Grid rows are one ahead of the node list because row 0 carries no node, hence the +
            // 1.
            DataGridViewRow datagridviewrow = this.gvRight.Rows[this.iyFrameUnderPopupMenu + 1];
            FXSNode fxsnodeaux = this.List_FXS_Nodes.ElementAt<FXSNode>(this.iyFrameUnderPopupMenu);
            // Read before the insert below changes the keyframe list, since the branch taken
            // depends on the state at the moment of the click.
            bool bkeyframe = this.Is_FXS_Key_Frame(fxsnodeaux, this.ixFrameUnderPopupMenu);
            int idif = -1;
            int idifinicial = 100000;
            int iclosestprevious = -1;

            // Finds the index of the nearest keyframe strictly before the clicked frame. Its
            // settings are the ones that get copied into a newly inserted keyframe. If no keyframe
            // lies before the frame, iclosestprevious stays -1.
            for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count<int>(); i++)
            {
                int iposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(i);
                idif = this.ixFrameUnderPopupMenu - iposition;
                // The lists are in insertion order, not sorted, so the result is a list index.
                // Example: positions 0, 20 and 10 with frame 15 give differences 15, -5 and 5, so
                // iclosestprevious is 2, the entry for frame 10.
                if (idif > 0 && idif < idifinicial)
                {
                    idifinicial = idif;
                        iclosestprevious = i;
                }
            }
            // This is the fallback source when the clicked frame lies before every keyframe. It is
            // computed before the new position is appended, so it never points at the new entry.
            int ifirstkeyframeindex = -1;
            // The guard matters because Return_First_Key_List_Index_in_FXS returns 0 rather than
            // -1 for an empty list. Without it, an empty node would take a copy path and ElementAt
            // would throw.
            if (fxsnodeaux.List_Key_Frame_Positions.Count<int>() > 0)
            {
                ifirstkeyframeindex = this.Return_First_Key_List_Index_in_FXS(fxsnodeaux);
            }
            if (!bkeyframe)
            {
                // The frame is appended at the end rather than sorted into place. The settings
                // added below also go at the end, so all lists share the new index.
                fxsnodeaux.List_Key_Frame_Positions.AddLast(this.ixFrameUnderPopupMenu);
                datagridviewrow.Cells[this.ixFrameUnderPopupMenu].Value = Resources.keyframeon;
                // Each case picks its source in the same order: the nearest earlier keyframe, else
                // the earliest keyframe, else a fresh default from Add_New_FXS_*_to_FXS_Node. An
                // m_type with no case here gets the position and the cell image but nothing in the
                // other lists.
                switch (fxsnodeaux.m_type)
                {
                    case EFFECTTYPES.EFFECT_IMAGE:
                        if (iclosestprevious >= 0)
                        {
                            EFFECTTYPEIMAGE effecttypeimageprevious = fxsnodeaux.List_Image.ElementAt<EFFECTTYPEIMAGE>(iclosestprevious);
                            EFFECTTYPEIMAGE effecttypeimage = new EFFECTTYPEIMAGE();
                            // Only the path string is copied. The image file itself is not loaded
                            // here.
                            effecttypeimage.sPathToImage = effecttypeimageprevious.sPathToImage;
                            fxsnodeaux.List_Image.AddLast(effecttypeimage);
                            this.Add_FXS_Transparency_Spacial_to_FXS_Node_According_To_FXS_Node(fxsnodeaux, iclosestprevious);
                            break;
                        }
                        if (ifirstkeyframeindex >= 0)
                        {
                            EFFECTTYPEIMAGE effecttypeimageprevious2 = fxsnodeaux.List_Image.ElementAt<EFFECTTYPEIMAGE>(ifirstkeyframeindex);
                            EFFECTTYPEIMAGE effecttypeimage2 = new EFFECTTYPEIMAGE();
                            effecttypeimage2.sPathToImage = effecttypeimageprevious2.sPathToImage;
                            fxsnodeaux.List_Image.AddLast(effecttypeimage2);
                            this.Add_FXS_Transparency_Spacial_to_FXS_Node_According_To_FXS_Node(fxsnodeaux, ifirstkeyframeindex);
                            break;
                        }
                        // Reached only when the node had no keyframes before this click, so there
                        // is nothing to copy from.
                        this.Add_New_FXS_Image_to_FXS_Node(fxsnodeaux);
                        break;
                    case EFFECTTYPES.EFFECT_TEXT:
                        if (iclosestprevious >= 0)
                        {
                            EFFECTTYPETEXT effecttypetextprevious = fxsnodeaux.List_Text.ElementAt<EFFECTTYPETEXT>(iclosestprevious);
                            EFFECTTYPETEXT effecttypetext = new EFFECTTYPETEXT();
                            // The fields are copied one by one into a new object, so later edits
                            // to either keyframe's text settings leave the other unchanged.
                            effecttypetext.sText = effecttypetextprevious.sText;
                            effecttypetext.sFontFamily = effecttypetextprevious.sFontFamily;
                            effecttypetext.m_rgbFace = effecttypetextprevious.m_rgbFace;
                            effecttypetext.m_bBold = effecttypetextprevious.m_bBold;
                            effecttypetext.m_bItalic = effecttypetextprevious.m_bItalic;
                            effecttypetext.m_bUnderline = effecttypetextprevious.m_bUnderline;
                            effecttypetext.m_bStrikeout = effecttypetextprevious.m_bStrikeout;
                            effecttypetext.m_alignment = effecttypetextprevious.m_alignment;
                            fxsnodeaux.List_Text.AddLast(effecttypetext);
                            this.Add_FXS_Transparency_Spacial_to_FXS_Node_According_To_FXS_Node(fxsnodeaux, iclosestprevious);
                            break;
                        }
                        if (ifirstkeyframeindex >= 0)
                        {
                            EFFECTTYPETEXT effecttypetextprevious2 = fxsnodeaux.List_Text.ElementAt<EFFECTTYPETEXT>(ifirstkeyframeindex);
                            EFFECTTYPETEXT effecttypetext2 = new EFFECTTYPETEXT();
                            effecttypetext2.sText = effecttypetextprevious2.sText;
                            effecttypetext2.sFontFamily = effecttypetextprevious2.sFontFamily;
                            effecttypetext2.m_rgbFace = effecttypetextprevious2.m_rgbFace;
                            effecttypetext2.m_bBold = effecttypetextprevious2.m_bBold;
                            effecttypetext2.m_bItalic = effecttypetextprevious2.m_bItalic;
                            effecttypetext2.m_bUnderline = effecttypetextprevious2.m_bUnderline;
                            effecttypetext2.m_bStrikeout = effecttypetextprevious2.m_bStrikeout;
                            effecttypetext2.m_alignment = effecttypetextprevious2.m_alignment;
                            fxsnodeaux.List_Text.AddLast(effecttypetext2);
                            this.Add_FXS_Transparency_Spacial_to_FXS_Node_According_To_FXS_Node(fxsnodeaux, ifirstkeyframeindex);
                            break;
                        }
                        this.Add_New_FXS_Text_to_FXS_Node(fxsnodeaux);
                        break;
                    case EFFECTTYPES.EFFECT_RECTANGLE:
                        if (iclosestprevious >= 0)
                        {
                            EFFECTTYPERECTANGLE effecttyperectangleprevious = fxsnodeaux.List_Rectangle.ElementAt<EFFECTTYPERECTANGLE>(iclosestprevious);
                            EFFECTTYPERECTANGLE effecttyperectangle = new EFFECTTYPERECTANGLE();
                            // The colours, background flag and border size are copied into a new
                            // object rather than sharing the earlier keyframe's entry.
                            effecttyperectangle.m_rgbBorder = effecttyperectangleprevious.m_rgbBorder;
                            effecttyperectangle.m_bShowBackground = effecttyperectangleprevious.m_bShowBackground;
                            effecttyperectangle.m_rgbBackground = effecttyperectangleprevious.m_rgbBackground;
                            effecttyperectangle.m_iBorderSize = effecttyperectangleprevious.m_iBorderSize;
                            fxsnodeaux.List_Rectangle.AddLast(effecttyperectangle);
                            this.Add_FXS_Transparency_Spacial_to_FXS_Node_According_To_FXS_Node(fxsnodeaux, iclosestprevious);
                            break;
                        }
                        if (ifirstkeyframeindex >= 0)
                        {
                            EFFECTTYPERECTANGLE effecttyperectangleprevious2 = fxsnodeaux.List_Rectangle.ElementAt<EFFECTTYPERECTANGLE>(ifirstkeyframeindex);
                            EFFECTTYPERECTANGLE effecttyperectangle2 = new EFFECTTYPERECTANGLE();
                            effecttyperectangle2.m_rgbBorder = effecttyperectangleprevious2.m_rgbBorder;
                            effecttyperectangle2.m_bShowBackground = effecttyperectangleprevious2.m_bShowBackground;
                            effecttyperectangle2.m_rgbBackground = effecttyperectangleprevious2.m_rgbBackground;
                            effecttyperectangle2.m_iBorderSize = effecttyperectangleprevious2.m_iBorderSize;
                            fxsnodeaux.List_Rectangle.AddLast(effecttyperectangle2);
                            this.Add_FXS_Transparency_Spacial_to_FXS_Node_According_To_FXS_Node(fxsnodeaux, ifirstkeyframeindex);
                            break;
                        }
                        this.Add_New_FXS_Rectangle_to_FXS_Node(fxsnodeaux);
                        break;
                    case EFFECTTYPES.EFFECT_ELLIPSE:
                        if (iclosestprevious >= 0)
                        {
                            EFFECTTYPEELLIPSE effecttypeellipseprevious = fxsnodeaux.List_Ellipse.ElementAt<EFFECTTYPEELLIPSE>(iclosestprevious);
                            EFFECTTYPEELLIPSE effecttypeellipse = new EFFECTTYPEELLIPSE();
                            effecttypeellipse.m_rgbBorder = effecttypeellipseprevious.m_rgbBorder;
                            effecttypeellipse.m_bShowBackground = effecttypeellipseprevious.m_bShowBackground;
                            effecttypeellipse.m_rgbBackground = effecttypeellipseprevious.m_rgbBackground;
                            effecttypeellipse.m_iBorderSize = effecttypeellipseprevious.m_iBorderSize;
                            fxsnodeaux.List_Ellipse.AddLast(effecttypeellipse);
                            this.Add_FXS_Transparency_Spacial_to_FXS_Node_According_To_FXS_Node(fxsnodeaux, iclosestprevious);
                            break;
                        }
                        if (ifirstkeyframeindex >= 0)
                        {
                            EFFECTTYPEELLIPSE effecttypeellipseprevious2 = fxsnodeaux.List_Ellipse.ElementAt<EFFECTTYPEELLIPSE>(ifirstkeyframeindex);
                            EFFECTTYPEELLIPSE effecttypeellipse2 = new EFFECTTYPEELLIPSE();
                            effecttypeellipse2.m_rgbBorder = effecttypeellipseprevious2.m_rgbBorder;
                            effecttypeellipse2.m_bShowBackground = effecttypeellipseprevious2.m_bShowBackground;
                            effecttypeellipse2.m_rgbBackground = effecttypeellipseprevious2.m_rgbBackground;
                            effecttypeellipse2.m_iBorderSize = effecttypeellipseprevious2.m_iBorderSize;
                            fxsnodeaux.List_Ellipse.AddLast(effecttypeellipse2);
                            this.Add_FXS_Transparency_Spacial_to_FXS_Node_According_To_FXS_Node(fxsnodeaux, ifirstkeyframeindex);
                            break;
                        }
                        this.Add_New_FXS_Ellipse_to_FXS_Node(fxsnodeaux);
                        break;
                    case EFFECTTYPES.EFFECT_TRIANGLE:
                        if (iclosestprevious >= 0)
                        {
                            EFFECTTYPETRIANGLE effecttypetriangleprevious = fxsnodeaux.List_Triangles.ElementAt<EFFECTTYPETRIANGLE>(iclosestprevious);
                            EFFECTTYPETRIANGLE effecttypetriangle = new EFFECTTYPETRIANGLE();
                            effecttypetriangle.m_rgbBorder = effecttypetriangleprevious.m_rgbBorder;
                            effecttypetriangle.m_bShowBackground = effecttypetriangleprevious.m_bShowBackground;
                            effecttypetriangle.m_rgbBackground = effecttypetriangleprevious.m_rgbBackground;
                            effecttypetriangle.m_iBorderSize = effecttypetriangleprevious.m_iBorderSize;
                            // The vertex position index is copied along with the colours and
                            // border, so the new keyframe keeps the same triangle shape setting.
                            effecttypetriangle.m_index_of_vertex_position = effecttypetriangleprevious.m_index_of_vertex_position;
                            fxsnodeaux.List_Triangles.AddLast(effecttypetriangle);
                            this.Add_FXS_Transparency_Spacial_to_FXS_Node_According_To_FXS_Node(fxsnodeaux, iclosestprevious);
                            break;
                        }
                        if (ifirstkeyframeindex >= 0)
                        {
                            EFFECTTYPETRIANGLE effecttypetriangleprevious2 = fxsnodeaux.List_Triangles.ElementAt<EFFECTTYPETRIANGLE>(ifirstkeyframeindex);
                            EFFECTTYPETRIANGLE effecttypetriangle2 = new EFFECTTYPETRIANGLE();
                            effecttypetriangle2.m_rgbBorder = effecttypetriangleprevious2.m_rgbBorder;
                            effecttypetriangle2.m_bShowBackground = effecttypetriangleprevious2.m_bShowBackground;
                            effecttypetriangle2.m_rgbBackground = effecttypetriangleprevious2.m_rgbBackground;
                            effecttypetriangle2.m_iBorderSize = effecttypetriangleprevious2.m_iBorderSize;
                            effecttypetriangle2.m_index_of_vertex_position = effecttypetriangleprevious2.m_index_of_vertex_position;
                            fxsnodeaux.List_Triangles.AddLast(effecttypetriangle2);
                            this.Add_FXS_Transparency_Spacial_to_FXS_Node_According_To_FXS_Node(fxsnodeaux, ifirstkeyframeindex);
                            break;
                        }
                        this.Add_New_FXS_Triangle_to_FXS_Node(fxsnodeaux);
                        break;
                }
            }
            else
            {
                // A node always keeps at least one keyframe. With one or none left, smsgbox002 is
                // shown and nothing changes.
                if (fxsnodeaux.List_Key_Frame_Positions.Count <= 1)
                {
                    MessageBox.Show(this.smsgbox002);
                    return;
                }
                datagridviewrow.Cells[this.ixFrameUnderPopupMenu].Value = Resources.keyframeoff;
                // The deletion is addressed by frame number, not by list index.
                this.Delete_FXS_Keyframe_By_Position(fxsnodeaux, this.ixFrameUnderPopupMenu);
                this.RefreshTablegvLeft();
                this.RefreshTablegvRight();
            }
        }

        private void timerDrawFXS_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Frame number of the node's earliest keyframe, or -1 when it has none.
        /// </summary>
        private int Return_First_Key_Frame_Index_in_FXS(FXSNode fxsnodeaux)
        {
            int ifirst = -1;
            foreach (int iposition in fxsnodeaux.List_Key_Frame_Positions)
            {
                // The first value is taken unconditionally because ifirst starts at -1. Example:
                // positions 30, 10 and 20 give 30, then 10, and the result is 10.
                if (ifirst == -1 || iposition < ifirst)
                    ifirst = iposition;
            }
            return ifirst;
        }
        /// <summary>
        /// Index within List_Key_Frame_Positions of the node's earliest keyframe.
        /// </summary>
        private int Return_First_Key_List_Index_in_FXS(FXSNode fxsnodeaux)
        {
            int ifirst = Return_First_Key_Frame_Index_in_FXS(fxsnodeaux);
            // TakeWhile counts the entries before the first one equal to the earliest frame, which
            // is that entry's list index. Example: positions 20, 5 and 5 give an earliest frame of
            // 5 and an index of 1. With an empty list, ifirst is -1, nothing is counted and the
            // result is 0.
            return fxsnodeaux.List_Key_Frame_Positions.TakeWhile(iposition => iposition != ifirst).Count();
        }
        /// <summary>
        /// Highest keyframe frame number over all layers, 0 without layers.
        /// </summary>
        private int Return_Last_Key_Frame_Index_in_FXS()
        {
            // Starting at 0 means the result is never below 0, and it is also 0 when every
            // keyframe sits at frame 0.
            int ilast = 0;
            foreach (FXSNode fxsnodeaux in List_FXS_Nodes)
            {
                foreach (int iposition in fxsnodeaux.List_Key_Frame_Positions)
                {
                    if (iposition > ilast)
                        ilast = iposition;
                }
            }
            return ilast;
        }
        /// <summary>
        /// Returns the list index of the first keyframe at iframenumber, or -1 when that frame has
        /// none. That index addresses the same keyframe in the type, transparency and placement
        /// lists.
        /// </summary>
        private int Index_Of_FXS_Key_Frame(FXSNode fxsnodeaux, int iframenumber)
        {
            int iposition = -1;
            int result = -1;
            for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count<int>(); i++)
            {
                iposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(i);
                if (iposition == iframenumber)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reports whether the given frame holds the earliest keyframe. With no keyframes,
        /// ifirstindex stays -1 and ElementAt throws, so callers must make sure at least one
        /// keyframe exists.
        /// </summary>
        private bool Is_Key_Frame_First(FXSNode fxsnodeaux, int iframenumber)
        {
            bool bfirst = false;
            int iposition = -1;
            int ifirstposition = 100000;
            int ifirstindex = -1;
            for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count<int>(); i++)
            {
                iposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(i);
                // The strict comparison keeps the first of equal positions in list order.
                // Positions of 100000 or more are never chosen, so if all positions are that
                // large, ifirstindex stays -1 and the ElementAt below throws as it does for an
                // empty list.
                if (iposition < ifirstposition)
                {
                    ifirstposition = iposition;
                    ifirstindex = i;
                }
            }
            iposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(ifirstindex);
            if (iposition == iframenumber)
            {
                bfirst = true;
            }
            return bfirst;
        }

        /// <summary>
        /// A linear scan that returns true as soon as any stored position equals the frame. The
        /// mouse handler and the menu handler use it to choose between insert and remove.
        /// </summary>
        private bool Is_FXS_Key_Frame(FXSNode fxsnodeaux, int iframenumber)
        {
            bool result = false;
            int iposition = -1;
            for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count<int>(); i++)
            {
                iposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(i);
                if (iposition == iframenumber)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Gives the text settings in effect at a frame. On a keyframe it returns the stored object
        /// itself, so changes to the result change that keyframe. Before the first keyframe, or
        /// with no keyframes, it returns null. After the last keyframe it returns the last
        /// keyframe's stored object. Between two keyframes it returns a new object with a blended
        /// face colour and the earlier keyframe's other settings.
        /// </summary>
        private EFFECTTYPETEXT Return_FXS_Text_By_Frame(FXSNode fxsnodeaux, int iframenumber)
        {
            EFFECTTYPETEXT textprevious = null;
            EFFECTTYPETEXT textnext = null;
            EFFECTTYPETEXT result = null;
            bool bisfullkeyframe = false;

            int ifullkeyframe = -1;
            int ikeyframeindex = -1;
            for (int i = 0; i < fxsnodeaux.List_Key_Frame_Positions.Count<int>(); i++)
            {
                // The first match wins, and ikeyframeindex becomes the list index used to read
                // List_Text.
                ifullkeyframe = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(i);
                if (ifullkeyframe == iframenumber)
                {
                    bisfullkeyframe = true;
                    ikeyframeindex = i;
                    break;
                }
            }
            int ifirstkeyframe = this.Return_First_Key_Frame_Index_in_FXS(fxsnodeaux);
            // This applies only when the frame is not itself a keyframe: a frame earlier than
            // every keyframe has no text yet.
            if (ikeyframeindex == -1 && ifirstkeyframe > iframenumber)
            {
                return null;
            }
            if (bisfullkeyframe && ikeyframeindex >= 0)
            {
                return fxsnodeaux.List_Text.ElementAt<EFFECTTYPETEXT>(ikeyframeindex);
            }
            int inearestprevious = -1;
            int inearestnext = -1;
            int idif = -1;
            int idifinicial = 100000;
            int iclosest = -1;
            for (int j = 0; j < fxsnodeaux.List_Key_Frame_Positions.Count<int>(); j++)
            {
                int icurrentframeposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(j);
                idif = iframenumber - icurrentframeposition;
                // Finds the nearest keyframe strictly before the frame, by list index.
                // inearestprevious keeps its frame number for the blend below. Example: positions
                // 20 and 10 with frame 13 give 10.
                if (idif > 0 && idif < idifinicial)
                {
                    idifinicial = idif;
                    iclosest = j;
                    inearestprevious = icurrentframeposition;
                }
            }
            if (iclosest >= 0)
            {
                textprevious = fxsnodeaux.List_Text.ElementAt<EFFECTTYPETEXT>(iclosest);
            }
            idif = -1;
            idifinicial = 100000;
            iclosest = -1;
            for (int k = 0; k < fxsnodeaux.List_Key_Frame_Positions.Count<int>(); k++)
            {
                int icurrentframeposition = fxsnodeaux.List_Key_Frame_Positions.ElementAt<int>(k);
                idif = iframenumber - icurrentframeposition;
                // Finds the nearest keyframe strictly after the frame. idif is negative here, so
                // its negation is the distance. With positions 20 and 10 and frame 13, this gives
                // 20.
                if (idif < 0 && idif * -1 < idifinicial)
                {
                    idifinicial = idif * -1;
                    iclosest = k;
                    inearestnext = icurrentframeposition;
                }
            }
            if (iclosest >= 0)
            {
                textnext = fxsnodeaux.List_Text.ElementAt<EFFECTTYPETEXT>(iclosest);
            }
            // Past the last keyframe nothing follows, so the earlier keyframe's stored object is
            // returned unchanged.
            if (textnext == null)
            {
                return textprevious;
            }
            if (result == null)
            {
                result = new EFFECTTYPETEXT();
                // ibetween is the gap between the keyframes on each side and idifferencetoprevious
                // is how far into that gap the frame lies. Example: keyframes at 10 and 20 and
                // frame 13 give 30 percent. ibetween is not zero here, because both neighbours are
                // strictly on either side of the frame.
                int ibetween = inearestnext - inearestprevious;
                int idifferencetoprevious = iframenumber - inearestprevious;
                float fpercent = (float)idifferencetoprevious * 100 / ibetween;
                // The percentage is truncated to an integer. Example: frame 14 between keyframes
                // 10 and 17 gives 57.14, so 57.
                int ipercentage = (int)fpercent;
                // The channel values and partial results are kept in Form1 fields, so each call
                // overwrites them.
                this.irprevious = textprevious.m_rgbFace.R;
                this.igprevious = textprevious.m_rgbFace.G;
                this.ibprevious = textprevious.m_rgbFace.B;
                this.irnext = textnext.m_rgbFace.R;
                this.ignext = textnext.m_rgbFace.G;
                this.ibnext = textnext.m_rgbFace.B;
                this.idifR = 0;
                this.idifG = 0;
                this.idifB = 0;
                // Each channel's difference is taken as a positive amount. The offset is then
                // added when the next value is higher and subtracted when it is lower. Example: R
                // going from 200 to 100 at 30 percent gives a difference of 100, an offset of 30
                // and a final value of 170.
                if (this.irprevious <= this.irnext)
                {
                    this.idifR = this.irnext - this.irprevious;
                }
                else
                {
                    this.idifR = this.irprevious - this.irnext;
                }
                if (this.igprevious <= this.ignext)
                {
                    this.idifG = this.ignext - this.igprevious;
                }
                else
                {
                    this.idifG = this.igprevious - this.ignext;
                }
                if (this.ibprevious <= this.ibnext)
                {
                    this.idifB = this.ibnext - this.ibprevious;
                }
                else
                {
                    this.idifB = this.ibprevious - this.ibnext;
                }
                
                // Integer division truncates: R going from 0 to 255 at 30 percent gives 30 * 255 /
                // 100 = 76. The frame lies strictly between its neighbours, so ipercentage is at
                // most 99 and each final channel stays between the two keyframe values, within 0
                // to 255.
                this.ioffsetRbypercentage = ipercentage * this.idifR / 100;
                this.ioffsetGbypercentage = ipercentage * this.idifG / 100;
                this.ioffsetBbypercentage = ipercentage * this.idifB / 100;
                if (this.irprevious <= this.irnext)
                {
                    this.irfinal = this.irprevious + this.ioffsetRbypercentage;
                }
                else
                {
                    this.irfinal = this.irprevious - this.ioffsetRbypercentage;
                }
                if (this.igprevious <= this.ignext)
                {
                    this.igfinal = this.igprevious + this.ioffsetGbypercentage;
                }
                else
                {
                    this.igfinal = this.igprevious - this.ioffsetGbypercentage;
                }
                if (this.ibprevious <= this.ibnext)
                {
                    this.ibfinal = this.ibprevious + this.ioffsetBbypercentage;
                }
                else
                {
                    this.ibfinal = this.ibprevious - this.ioffsetBbypercentage;
                }
                // Alpha is fixed at 255, so any alpha in the keyframe colours does not carry into
                // blended frames.
                this.colorfinal = Color.FromArgb(255, this.irfinal, this.igfinal, this.ibfinal);
                result.m_rgbFace = this.colorfinal;
                // Every field except the face colour comes from the earlier keyframe, so the text,
                // font and style change only at a keyframe, not gradually.
                result.sText = textprevious.sText;
                result.sFontFamily = textprevious.sFontFamily;
                result.m_alignment = textprevious.m_alignment;
                result.m_bBold = textprevious.m_bBold;
                result.m_bItalic = textprevious.m_bItalic;
                result.m_bUnderline = textprevious.m_bUnderline;
                result.m_bStrikeout = textprevious.m_bStrikeout;
                result.m_alignment = textprevious.m_alignment;
                result.m_bShowBackground = textprevious.m_bShowBackground;
            }
            return result;
        }
    }
}
