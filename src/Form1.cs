/*
 * Main window of an animation editor that builds a layer list, a keyframe timeline and a preview
 * canvas. The constructor sets up the node lists, the preset canvas sizes, a fixed frame count and
 * a temporary log path, and fills the resolution popup. Form1_Load runs SetLang to read every
 * caption from lang.ini, restores the canvas colour and zoom from the settings, then lays out the
 * canvas. Draw_pbCanvas_According_to_ViewPort_Size turns the chosen resolution into export
 * rectangles, and fits an on-screen copy into the zoomed viewport through
 * Return_Best_Size_for_Photo_Inside_Area. RefreshTablegvLeft and RefreshTablegvRight rebuild both
 * grids from List_FXS_Nodes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace WELTEZA
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sets up the lists and the size table before InitializeComponent, then adds the presets
        /// to the popup, which only exists once InitializeComponent has run.
        /// </summary>
        public Form1()
        {
            // Holds the effect nodes in display order; each node fills one row in both gvLeft and
            // gvRight.
            List_FXS_Nodes = new LinkedList<FXSNode>();
            List_FXS_Nodes_Copy_While_FXS_Selected = new LinkedList<FXSNode>();
            // The resolution popup lists these in the same order, then the custom size.
            sizeCanvasResolutions = new Size[] { new Size(468, 60), new Size(728, 90), new Size(120, 600), new Size(160, 600),
                new Size(250, 250), new Size(300, 250), new Size(640, 480), new Size(800, 600), new Size(1024, 768),
                new Size(1280, 720), new Size(1920, 1080) };
            // Fixes the timeline at 100 frames: RefreshTablegvRight makes one column per frame,
            // and Form1_Load derives the duration in seconds from this count.
            inumberofframes = 100;
            s_Path_Temp = Path.GetTempPath();
            // Path.GetTempPath ends with a directory separator, so the log file is named with a
            // new GUID and sits straight inside the temp folder; each run gets its own file.
            s_FFmpeg_Log_File = string.Format("{0}{1}.log", s_Path_Temp, Guid.NewGuid());
            s_img2webp_File = "img2webp";
            InitializeComponent();
            for (int i = 0; i < sizeCanvasResolutions.Length; i++)
            {
                // Builds the "WxH" caption, for example "728x90";
                // popupmenuCanvasResolution_ItemClicked finds the preset again by comparing
                // against text in this same format.
                string res = string.Format("{0}x{1}", sizeCanvasResolutions[i].Width, sizeCanvasResolutions[i].Height);
                // Insert at position i, rather than Add, puts the presets ahead of the items the
                // designer already placed in the popup.
                popupmenuCanvasResolution.Items.Insert(i, new ToolStripMenuItem(res));
            }
        }
        /// <summary>
        /// Rebuilds gvLeft with one row per node, in list order: kind, name, visible, delete, up
        /// and down.
        /// </summary>
        private void RefreshTablegvLeft()
        {
            // Removes every row first, so the grid never keeps rows for deleted nodes; row i then
            // matches node i.
            gvLeft.Rows.Clear();
            for (int i = 0; i < List_FXS_Nodes.Count(); i++)
            {
                FXSNode oFXSNode = List_FXS_Nodes.ElementAt(i);
                Bitmap bmpkind;
                // Any node type without its own case, the triangle among them, gets the triangle
                // icon.
                switch (oFXSNode.m_type)
                {
                    case EFFECTTYPES.EFFECT_IMAGE: bmpkind = WELTEZA.Properties.Resources.pictures_icon; break;
                    case EFFECTTYPES.EFFECT_TEXT: bmpkind = WELTEZA.Properties.Resources.text_x_bibtex_icon; break;
                    case EFFECTTYPES.EFFECT_RECTANGLE: bmpkind = WELTEZA.Properties.Resources.rectangleicon24; break;
                    case EFFECTTYPES.EFFECT_ELLIPSE: bmpkind = WELTEZA.Properties.Resources.ellipseicon24; break;
                    default: bmpkind = WELTEZA.Properties.Resources.triangleicon24; break;
                }
                Bitmap bmpvisible = oFXSNode.bVisible ? WELTEZA.Properties.Resources.eye24 : WELTEZA.Properties.Resources.eye24transparent;
                // The order of the values must match the designer's column order in gvLeft.
                gvLeft.Rows.Add(bmpkind, oFXSNode.sName, bmpvisible, WELTEZA.Properties.Resources.delete24,
                    WELTEZA.Properties.Resources.Up, WELTEZA.Properties.Resources.Down);
            }
            // Paints the new rows at once, so that Select_gvLeft_Line finds them displayed.
            gvLeft.Refresh();
        }
        /// <summary>
        /// Rebuilds gvRight as a timeline bound to a DataTable: row 0 is a ruler of frame numbers,
        /// and each following row shows one node's keyframes. Column x stands for frame x, so node
        /// i's row is at index i + 1.
        /// </summary>
        private void RefreshTablegvRight()
        {
            // Drops the old columns before rebinding; any exception from clearing is ignored and
            // the rebuild goes on.
            try
            {
                gvRight.Columns.Clear();
            }
            catch { }
            DataTable oDataTable = new DataTable();
            List<DataColumn> listofcolumns = new List<DataColumn>();
            // Every frame gets one Bitmap column named col_0 to col_{n-1}; later code addresses
            // cells only by these names.
            for (int i = 0; i < inumberofframes; i++)
            {
                string cname = string.Format("col_{0}", i);
                listofcolumns.Add(new DataColumn(cname, typeof(System.Drawing.Bitmap)));
            }
            oDataTable.Columns.AddRange(listofcolumns.ToArray());
            // This first row is the ruler; its cells are 12x12 bitmaps that either show one digit
            // or the plain keyframeoff image.
            DataRow dr = oDataTable.NewRow();
            bool bdrawingrulerdigits = false;
            // The ruler state carries across loop passes: a number's digits go one per cell into
            // the columns that follow it.
            int irulerdigitcount = -1;
            int irulerdigitindex = -1;
            // Holds the digits of the current frame number; six places cover numbers up to 999999.
            string[] srulerdigits = new string[6];
            for (int i = 0; i < inumberofframes; i++)
            {
                                
                string cname = string.Format("col_{0}", i);

                Bitmap bmp = new Bitmap(12, 12);
                Graphics gg = Graphics.FromImage(bmp);

                // Each frame whose 1-based number is a multiple of ten starts a label. For
                // example, i = 9 gives "10": col_9 draws "1" and col_10 draws "0". With 100
                // frames, i = 99 gives "100", but no column follows col_99, so only "1" appears.
                if((i+1) % 10 == 0)
                {
                    string splusvalue = string.Format("{0}", i + 1);
                    irulerdigitcount = splusvalue.Length;
                    irulerdigitindex = 0;
                    while (irulerdigitindex < splusvalue.Length)
                    {
                        srulerdigits[irulerdigitindex] = splusvalue.Substring(irulerdigitindex, 1);
                        irulerdigitindex++;
                    }
                    bdrawingrulerdigits = true;
                    Font myfont = new Font("Verdana", 8);
                    SolidBrush myBrush = new SolidBrush(Color.Black);
                    Point myPoint = new Point(0, 0);
                    // The first digit goes in the cell of the multiple of ten itself; setting the
                    // index to 1 lets the next cells go on from the second digit.
                    gg.DrawString(srulerdigits[0], myfont, myBrush, myPoint);
                    irulerdigitindex = 1;
                    myBrush.Dispose();
                    myfont.Dispose();
                    dr[cname] = bmp;

                }else
                {
                    // Still inside a label: this cell shows the next digit, and its own bitmap is
                    // stored in the cell.
                    if (bdrawingrulerdigits)
                    {
                        Font myfont = new Font("Verdana", 8);
                        SolidBrush myBrush = new SolidBrush(Color.Black);
                        Point myPoint = new Point(0, 0);
                        gg.DrawString(srulerdigits[irulerdigitindex], myfont, myBrush, myPoint);
                        myBrush.Dispose();
                        myfont.Dispose();
                        irulerdigitindex++;
                        // Once every digit is drawn the flag clears, so later cells fall back to
                        // keyframeoff until the next multiple of ten.
                        if (!(irulerdigitindex < irulerdigitcount))
                        {
                            bdrawingrulerdigits = false;
                        }
                        dr[cname] = bmp;

                    }
                    else{
                        // Cells without a digit share the resource image, so the unused 12x12
                        // bitmap is released here.
                        dr[cname] = WELTEZA.Properties.Resources.keyframeoff;
                        bmp.Dispose();
                    }
                }
                gg.Dispose();
            }
            oDataTable.Rows.Add(dr);
            for (int i = 0; i < List_FXS_Nodes.Count(); i++)
            {
                FXSNode oFXSNode = List_FXS_Nodes.ElementAt(i);
                DataRow drfxs = oDataTable.NewRow(); 
                // ElementAt(0) throws if a node has no keyframe positions, so each node must hold
                // at least one before the grid is rebuilt.
                int ikeypos = 0;
                int ikey = oFXSNode.List_Key_Frame_Positions.ElementAt(ikeypos);
                // Every cell starts as keyframeoff; the next loop then marks only the keyframe
                // frames.
                for (int x = 0; x < inumberofframes; x++)
                {
                    string cname = string.Format("col_{0}", x);
                    drfxs[cname] = WELTEZA.Properties.Resources.keyframeoff;
                }
                for (int x = 0; x < oFXSNode.List_Key_Frame_Positions.Count; x++)
                {
                    // A position builds a column name directly, so it must lie between 0 and
                    // inumberofframes - 1, or the lookup of a column that does not exist throws.
                    int ikeyframeposit = oFXSNode.List_Key_Frame_Positions.ElementAt(x);
                    string cname = string.Format("col_{0}", ikeyframeposit);
                    drfxs[cname] = WELTEZA.Properties.Resources.keyframeon;
                }
                oDataTable.Rows.Add(drfxs);
                // Binding creates the grid columns from the table. This runs inside the node loop,
                // so with no nodes the table is never bound.
                gvRight.DataSource = oDataTable;

            }
            // Widths are set only when nodes exist, because the columns exist only after the
            // binding inside the node loop.
            if (List_FXS_Nodes.Count() > 0)
            {
                for (int i = 0; i < inumberofframes; i++)
                {
                    gvRight.Columns[i].Width = 12;
                }
            }
        }
        /// <summary>
        /// Returns a new bitmap scaled to the given size; a zero or negative width or height
        /// becomes 1x1, since Bitmap cannot be built with a size below one. The caller owns the
        /// result.
        /// </summary>
        public static Bitmap resizeImage(Bitmap imgToResize, Size size)
        {
            if (size.Width <= 0 || size.Height <= 0)
            {
                size = new Size(1, 1);
            }
            return (new Bitmap(imgToResize, size));
        }

        /// <summary>
        /// Works in two passes. First it computes the export geometry at the chosen pixel size.
        /// Then it computes the on-screen geometry: the canvas is fitted into the viewport, scaled
        /// by the zoom percent, and centred in panelViewport.
        /// </summary>
        void Draw_pbCanvas_According_to_ViewPort_Size()
        {
            // Uses the custom width and height when bCustomCanvasSize is set; otherwise it looks
            // up the preset by the stored index.
            if (WELTEZA.Properties.Settings.Default.bCustomCanvasSize)
            {
                sizeaux = new Size(WELTEZA.Properties.Settings.Default.iwCustomCanvasSize, WELTEZA.Properties.Settings.Default.ihCustomCanvasSize);
            }else
            {
                sizeaux = sizeCanvasResolutions[WELTEZA.Properties.Settings.Default.i_Canvas_Resolution_Index];
            }
            int iwinrect = sizeaux.Width;
            int ihinrect = sizeaux.Height;
            Size sizeaux2 = new Size(iwinrect, ihinrect);
            // The longer side sets the edge of the square export area; a square canvas takes its
            // width.
            if (sizeaux2.Width >= sizeaux2.Height)
            {
                i_biggest_canvas_side_export = sizeaux2.Width;
            }else
            {
                i_biggest_canvas_side_export = sizeaux2.Height;
            }
            i_canvas_side_w_export = sizeaux2.Width;
            i_canvas_side_h_export = sizeaux2.Height;
            float fw = sizeaux2.Width;
            float fh = sizeaux2.Height;
            float fxframe = fw;
            float fyframe = fh;
            int ixframe = (int)fxframe;
            int iyframe = (int)fyframe;
            Size sizeframe = new Size(ixframe, iyframe);
            int xcanvasexportpos=0;
            int ycanvasexportpos=0;
            // Centres the canvas on its shorter axis inside that square. For example, 728x90 gives
            // a side of 728, y = 364 - 45 = 319, so the canvas is at (0, 319, 728, 90). A square
            // canvas takes the else branch with x = 0.
            if (sizeaux2.Width > sizeaux2.Height)
            {
                xcanvasexportpos=0;
                ycanvasexportpos = (i_biggest_canvas_side_export/2)- (sizeaux2.Height/2);
            }else
            {
                xcanvasexportpos = (i_biggest_canvas_side_export / 2) - (sizeaux2.Width / 2);
                ycanvasexportpos = 0;
            }
            rectangle_Canvas_Export = new Rectangle(xcanvasexportpos, ycanvasexportpos, sizeaux2.Width, sizeaux2.Height);
            rectangle_Square_Canvas_Export = new Rectangle(0, 0, i_biggest_canvas_side_export, i_biggest_canvas_side_export); 
            // Scales the viewport panel by the zoom percent; for example, an 800x600 panel at zoom
            // 50 gives a 400x300 area to fit into.
            iwinrect = (this.panelViewport.Width * WELTEZA.Properties.Settings.Default.i_viewpoert_zoom)/100;
            ihinrect = (this.panelViewport.Height * WELTEZA.Properties.Settings.Default.i_viewpoert_zoom) / 100;
            // The field sizeaux is passed by value, so the fit works on a copy, even though the
            // helper writes sizeaux itself.
            sizeaux2 = Return_Best_Size_for_Photo_Inside_Area(new Size(iwinrect, ihinrect), sizeaux);
            if (sizeaux2.Width >= sizeaux2.Height)
            {
                i_biggest_canvas_side = sizeaux2.Width;
            }
            else
            {
                i_biggest_canvas_side = sizeaux2.Height;
            }
            i_canvas_side_w = sizeaux2.Width;
            i_canvas_side_h = sizeaux2.Height;
            fw = sizeaux2.Width;
            fh = sizeaux2.Height;
            // Keeps the width-to-height ratio of the displayed canvas in the fratiow field.
            fratiow = fw / fh;
            float fperccentcanvasviewport = (float)WELTEZA.Properties.Settings.Default.i_Viewport_Size;
            fxframe = fw / fperccentcanvasviewport;
            fyframe = fxframe / fratiow;
            ixframe = (int)fxframe;
            iyframe = (int)fyframe;
            sizeframe = new Size(ixframe, iyframe);
            pbCanvas.Size = sizeaux2;
            // Centres the canvas in the panel; a canvas larger than the panel gets a negative Left
            // or Top.
            int XCanvasPos = (this.panelViewport.Width / 2) - (this.pbCanvas.Width / 2);
            int YCanvasPos = (this.panelViewport.Height / 2) - (this.pbCanvas.Height / 2);
            // The square display area is centred in the same way, using its longer side.
            int XSquareCanvasPos = (this.panelViewport.Width / 2) - (this.i_biggest_canvas_side / 2);
            int YSquareCanvasPos = (this.panelViewport.Height / 2) - (this.i_biggest_canvas_side / 2);
            this.pbCanvas.Left = XCanvasPos;
            this.pbCanvas.Top = YCanvasPos;

            rectangle_Canvas = new Rectangle(XCanvasPos, YCanvasPos, sizeaux2.Width, sizeaux2.Height);
            rectangle_Square_Canvas = new Rectangle(XSquareCanvasPos, YSquareCanvasPos, i_biggest_canvas_side, i_biggest_canvas_side);
            // Repaints at once so the canvas shows its new size and position.
            this.pbCanvas.Refresh();
        }

        /// <summary>
        /// Fits sizephoto to sizehostframe in steps of 10 pixels, keeping the aspect ratio.
        /// Landscape and square sizes (ratio &gt;= 1) are fitted by width only, and portrait sizes
        /// by height only; the other side is never compared with the host. Writes its working size
        /// into the shared sizeaux field.
        /// </summary>
        Size Return_Best_Size_for_Photo_Inside_Area(Size sizehostframe, Size sizephoto)
        {
            Size sizefinal = new Size(0, 0);
            float fwidth = sizephoto.Width; 
            float fheight = sizephoto.Height;
            float fratio = fwidth / fheight;
            // Example: a 728x90 photo in a 400x300 host has a ratio of about 8.09. The width steps
            // down 728, 718 and so on to 398, the first value not above 400, and the height
            // becomes (int)(398 / 8.09) = 49.
            if (fratio >= 1)//photo is sleeping type
            {
                if (sizephoto.Width > sizehostframe.Width)
                {
                    sizeaux = sizephoto;
                    // Shrinking stops at the first width at or below the host width, so the result
                    // may be up to 9 pixels narrower than the host.
                    while (sizeaux.Width > sizehostframe.Width)
                    {
                        sizeaux.Width = sizeaux.Width - 10;
                    }
                    fwidth = sizeaux.Width;
                    fheight = fwidth / fratio;
                    int iheight = (int)fheight;
                    sizefinal = new Size(sizeaux.Width, iheight);
                }
                else
                {
                    sizeaux = sizephoto;
                    // Growing stops at the first width at or above the host width, so the result
                    // may be up to 9 pixels wider than the host.
                    while (sizeaux.Width < sizehostframe.Width)
                    {
                        sizeaux.Width = sizeaux.Width + 10;
                    }
                    fwidth = sizeaux.Width;
                    fheight = fwidth / fratio;
                    int iheight = (int)fheight;
                    sizefinal = new Size(sizeaux.Width, iheight);
                }
            }
            else
            {//photo is standing type
                if (sizephoto.Height > sizehostframe.Height)
                {
                    sizeaux = sizephoto;
                    // Same stepping as the landscape case, applied to the height; the width then
                    // follows as height times ratio.
                    while (sizeaux.Height > sizehostframe.Height)
                    {
                        sizeaux.Height = sizeaux.Height - 10;
                    }
                    fheight = sizeaux.Height;
                    fwidth = fheight * fratio;
                    int iwidth = (int)fwidth;
                    sizefinal = new Size(iwidth, sizeaux.Height);
                }
                else
                {
                    sizeaux = sizephoto;
                    while (sizeaux.Height < sizehostframe.Height)
                    {
                        sizeaux.Height = sizeaux.Height + 10;
                    }
                    fheight = sizeaux.Height;
                    fwidth = fheight * fratio;
                    int iwidth = (int)fwidth;
                    sizefinal = new Size(iwidth, sizeaux.Height);
                }
            }
            return (sizefinal);
        }

    

        /// <summary>
        /// Reads every caption and message string from lang.ini. The section is the sLanguage
        /// setting, and "-1" is passed as the fallback argument of READ_VALUE. Some strings go
        /// straight into controls, and others are kept in fields for later menus and message boxes.
        /// </summary>
        private void SetLang()
        {
            string _LANG_= WELTEZA.Properties.Settings.Default.sLanguage;
            string langfile = System.IO.Directory.GetCurrentDirectory();
            // The file path is built from the current working directory, not from the program's
            // folder, so the directory the program starts in decides which lang.ini is read.
            langfile = langfile + "\\lang.ini";
            #region MakeLangMainToolbar
            /// toolstrip buttons...
            string sword = READ_VALUE(_LANG_, "IDD_DIALOGEMAILLIST_IDCANCEL6", langfile, "-1");
            this.btnNew.Text=sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_FOLDER_NAME_OPEN", langfile, "-1");
            this.btnOpen.Text = sword;
            sword = READ_VALUE(_LANG_, "IDR_MENUMAIN_FILE_SAVE", langfile, "-1");
            this.btnSave.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00006", langfile, "-1");
            string sadd = READ_VALUE(_LANG_, "IDR_STR_FOLDER_IMAGE", langfile, "-1");
            // Each add button's caption is a shared prefix plus the kind name; the kind name is
            // also kept in a field.
            this.btnAddImage.Text = sword+" "+sadd;
            simage = sadd;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00006", langfile, "-1");
            sadd = READ_VALUE(_LANG_, "IDR_STR_FOLDER_TEXT", langfile, "-1");
            this.btnAddText.Text = sword + " " + sadd;
            stext = sadd;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00006", langfile, "-1");
            sadd = READ_VALUE(_LANG_, "IDR_STR_FOLDER_SHAPES_RECTANGLE", langfile, "-1");
            this.btnAddRectangle.Text = sword + " " + sadd;
            srectangle = sadd;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00006", langfile, "-1");
            sadd = READ_VALUE(_LANG_, "IDR_STR_FOLDER_SHAPES_ELLIPSE", langfile, "-1");
            this.btnAddEllipse.Text = sword + " " + sadd;
            sellipse = sadd;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00006", langfile, "-1");
            sadd = READ_VALUE(_LANG_, "IDR_STR_FOLDER_SHAPES_TRIANGLE", langfile, "-1");
            this.btnAddTriangle.Text = sword + " " + sadd;
            striangle = sadd;
            /// edit buttons too
            sword = READ_VALUE(_LANG_, "IDR_STR_COLOR", langfile, "-1");
            this.btnColor.Text = sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_NAME_RESOLUTION", langfile, "-1");
            this.toolStripButton1.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_DIALOGTOOLBAR_TOOLTIP08", langfile, "-1");
            this.toolStripButton3.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_STR_DURATION", langfile, "-1");
            this.btnDuration.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_CHROMACAM_DIALOG_IDC_STATIC001", langfile, "-1");
            this.btnFPS.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00003", langfile, "-1");
            this.btnAddLayer.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00011", langfile, "-1");
            this.btnPlayBackwards.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_STR_PLAY", langfile, "-1");
            this.btnPlay.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_DIALOGRECQUALITY_IDC_STATIC7", langfile, "-1");
            this.btnPause.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_DIALOGRECQUALITY_IDC_STATIC8", langfile, "-1");
            this.toolStripButton2.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00009", langfile, "-1");
            this.btnExport.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_CHROMACAM_DIALOG_IDC_BUTTON1", langfile, "-1");
            this.btnImageOpen.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00007", langfile, "-1");
            this.btnImageLibrary.Text = sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_FOLDER_TEXT", langfile, "-1");
            this.label1.Text = sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_TEXT_FONT", langfile, "-1");
            this.label2.Text = sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_FACE", langfile, "-1");
            this.label16.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00012", langfile, "-1");
            this.btnTextFontChange.Text = sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_BORDER", langfile, "-1");
            this.label4.Text = sword;
            this.label7.Text = sword;
            this.label10.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00013", langfile, "-1");
            this.label5.Text = sword;
            this.label6.Text = sword;
            this.label8.Text = sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_FILL", langfile, "-1");
            this.checkBoxRectangleFill.Text=sword;
            this.checkBoxEllipseFill.Text=sword;
            this.checkBoxTriangleFill.Text=sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_LEFT", langfile, "-1");
            this.label12.Text=sword;
            sword = READ_VALUE(_LANG_, "IDD_STR_WIDTH", langfile, "-1");
            this.label13.Text=sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_TOP", langfile, "-1");
            this.label15.Text=sword;
            sword = READ_VALUE(_LANG_, "IDD_STR_HEIGTH", langfile, "-1");
            this.label14.Text=sword;
            sword = READ_VALUE(_LANG_, "IDD_STR_ROTATE", langfile, "-1");
            this.label17.Text=sword;
            sword = READ_VALUE(_LANG_, "IDD_KEEP_ASPECT_RATIO", langfile, "-1");
            this.checkBoxSpacialKeepAspectRatio.Text=sword;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00010", langfile, "-1");
            this.btnSpacialRotationSetToZero.Text=sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_TRANSPARENCY", langfile, "-1");
            this.label11.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00005", langfile, "-1");
            this.label3.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_GENERAL_MBCANCEL", langfile, "-1");
            this.btnExportCancel.Text = sword;
            #endregion
            #region MakeLangMainMainMenu
            sword = READ_VALUE(_LANG_,"IDR_STR_FOLDER_IMAGE", langfile, "-1");
            this.imageToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_FOLDER_TEXT", langfile, "-1");
            this.textToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_FOLDER_SHAPES_RECTANGLE", langfile, "-1");
            this.rectangleToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_FOLDER_SHAPES_ELLIPSE", langfile, "-1");
            this.ellipseToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_FOLDER_SHAPES_TRIANGLE", langfile, "-1");
            this.triangleToolStripMenuItem.Text = sword;
            // These strings are stored in fields rather than set on controls, so that menus and
            // labels built later can reuse them.
            this.sinsertkeyframe = READ_VALUE(_LANG_, "IDR_STR_INSERT_KEY_FRAME", langfile, "-1");
            this.sremovekeyframe = READ_VALUE(_LANG_, "IDR_STR_REMOVE_KEY_FRAME", langfile, "-1");
            this.scopy =READ_VALUE(_LANG_, "IDR_MENUMAIN_FILE_COPY", langfile, "-1");
            this.spaste = READ_VALUE(_LANG_, "IDR_MENUMAIN_FILE_PASTE", langfile, "-1");
            this.stransparency = READ_VALUE(_LANG_, "IDR_STR_TRANSPARENCY", langfile, "-1");
            this.sspacial = READ_VALUE(_LANG_, "IDD_WELTEZA_00014", langfile, "-1");
            this.ssymbol = READ_VALUE(_LANG_, "IDD_WELTEZA_00017", langfile, "-1");
            this.copyToolStripMenuItem.Text = scopy;
            this.pasteToolStripMenuItem.Text = spaste;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00015", langfile, "-1");
            menuitemPreviousKeyFrame.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00016", langfile, "-1");
            menuitemNextKeyFrame.Text = sword;
            fXSToolStripMenuItem.Text= ssymbol;
            fXSToolStripMenuItem1.Text = ssymbol;
            transparencyToolStripMenuItem.Text = stransparency;
            transparencyToolStripMenuItem1.Text = stransparency;
            spacialToolStripMenuItem.Text = sspacial;
            spacialToolStripMenuItem1.Text = sspacial;
            sword = READ_VALUE(_LANG_, "IDD_STR_ROTATE", langfile, "-1");
            this.rotationToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00004", langfile, "-1");
            this.fileToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_WELTEZA_00018", langfile, "-1");
            this.exitToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDR_STR_START_MENU_HELP", langfile, "-1");
            this.helpToolStripMenuItem.Text = sword;
            this.contentsToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_DIALOGBUYNOW_IDBUY", langfile, "-1");
            this.buyNowToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_ABOUT", langfile, "-1");
            this.aboutToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_TMP3058", langfile, "-1");
            this.updatesToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_OFFER", langfile, "-1");
            this.offerToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_OFFER_TEXT", langfile, "-1");
            this.purchaseLifetimeToolStripMenuItem.Text = sword;
            // Message box texts, read once here and kept for later use.
            this.smsgbox001 = READ_VALUE(_LANG_, "IDD_TMP_000081", langfile, "-1");
            this.smsgbox002 = READ_VALUE(_LANG_, "IDD_TMP_000082", langfile, "-1");
            this.smsgbox003 = READ_VALUE(_LANG_, "IDD_TMP_000083", langfile, "-1");
            this.smsgbox004 = READ_VALUE(_LANG_, "IDD_TMP_000084", langfile, "-1");
            this.smsgbox005 = READ_VALUE(_LANG_, "IDD_TMP_000085", langfile, "-1");
            sword = READ_VALUE(_LANG_, "IDR_STR_LEFT", langfile, "-1");
            string sxcaption = sword;
            xToolStripMenuItem.Text= sxcaption;
            sword = READ_VALUE(_LANG_, "IDR_STR_TOP", langfile, "-1");
            string sycaption = sword;
            yToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_STR_WIDTH", langfile, "-1");
            string swcaption = sword;
            wToolStripMenuItem.Text = sword;
            sword = READ_VALUE(_LANG_, "IDD_STR_HEIGTH", langfile, "-1");
            string shcaption = sword;
            hToolStripMenuItem.Text = sword;
            // The combined menu captions are joined with ", " from the four single captions read
            // just above.
            sword = sxcaption + ", " + sycaption;
            this.xAndYToolStripMenuItem.Text = sword;
            sword = swcaption + ", " + shcaption;
            this.wAndHToolStripMenuItem.Text = sword;
            sword = sxcaption + ", " + sycaption + ", " + swcaption + ", " + shcaption;
            this.xYWHToolStripMenuItem.Text = sword;
            // scustom must be set before Form1_Load and popupmenuCanvasResolution_ItemClicked
            // build the custom item caption from it.
            this.scustom = READ_VALUE(_LANG_,"IDD_TMP_000086", langfile, "-1");
            #endregion
        }
        private void Form1_Load(object sender, EventArgs e)
        {
            // SetLang runs first because the custom item caption built further down needs scustom.
            SetLang();
            string ssetting = WELTEZA.Properties.Settings.Default.AppTitleBar;
            this.Text = ssetting;
            string sver = "Animated Banner Maker v.:";
            this.Text = "Animated Banner Maker";
            ssetting = WELTEZA.Properties.Settings.Default.AppVersion;
            sver = sver + ssetting;
            sver = sver + " DralaNex Software";
            sver = sver + " - ";
            // The status bar text differs between the trial version and the full version.
            if (!WELTEZA.Properties.Settings.Default.TrialVersion)
            {
                sver = sver + WELTEZA.Properties.Settings.Default.AppTitleBar;
            }
            else
            {
                sver = sver + " Evaluation Version ";
            }
            this.statusStrip1.Items[0].Text = sver;
            // The buy and update menu items are hidden outside the trial version.
            if (!WELTEZA.Properties.Settings.Default.TrialVersion)
            {
                this.buyNowToolStripMenuItem.Visible = false;
                this.updatesToolStripMenuItem.Visible = false;
            }

            // An empty colour setting is replaced by opaque green, stored as Color.ToString(),
            // which reads "Color [A=255, R=0, G=255, B=0]". ColorFromString parses that same
            // format back.
            if (WELTEZA.Properties.Settings.Default.color_Canvas_BG.Length==0)
            {
                WELTEZA.Properties.Settings.Default.color_Canvas_BG = Color.FromArgb(0, 255, 0).ToString();
                WELTEZA.Properties.Settings.Default.Save();
            }
            color_Canvas_BG = ColorFromString(WELTEZA.Properties.Settings.Default.color_Canvas_BG);
            pbCanvas.BackColor = color_Canvas_BG;
            btnColor.BackColor = color_Canvas_BG;
            bForcedTrackBarViewportZoom = false;
            this.trackBarViewportZoom.Value = WELTEZA.Properties.Settings.Default.i_viewpoert_zoom;
            string scustomcaption = string.Format("{0} -> {1}x{2}", this.scustom, WELTEZA.Properties.Settings.Default.iwCustomCanvasSize, WELTEZA.Properties.Settings.Default.ihCustomCanvasSize);
            this.customToolStripMenuItem.Text = scustomcaption;
            // Integer division of the frame count by FPS + 1; for example, at 24 FPS, 100 / 25
            // gives 4 seconds.
            WELTEZA.Properties.Settings.Default.iDurationInSeconds = this.inumberofframes / (WELTEZA.Properties.Settings.Default.iFPS + 1);
            WELTEZA.Properties.Settings.Default.appPath = Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            WELTEZA.Properties.Settings.Default.Save();
            // Tabs 1 to 7 start disabled and only tab 0 can be used.
            tabControlFXSControls.TabPages[1].Enabled = false;
            tabControlFXSControls.TabPages[2].Enabled = false;
            tabControlFXSControls.TabPages[3].Enabled = false;
            tabControlFXSControls.TabPages[4].Enabled = false;
            tabControlFXSControls.TabPages[5].Enabled = false;
            tabControlFXSControls.TabPages[6].Enabled = false;
            tabControlFXSControls.TabPages[7].Enabled = false;
            // Lays out the canvas once the zoom and size settings are in place, then starts the
            // timer so pictureBox1 is redrawn.
            Draw_pbCanvas_According_to_ViewPort_Size();
            this.timerUpdateViewportAfterSizeChange.Enabled = true;
        }
        /// <summary>
        /// Reads the R=, G= and B= numbers out of a Color.ToString() string. Alpha is ignored, so
        /// the result is always opaque. For "Color [A=255, R=0, G=255, B=0]": R runs to the next
        /// comma ("0"), G gives "255", and B runs to "]" ("0"). A string without these markers,
        /// such as a named colour's "Color [Green]", throws.
        /// </summary>
        Color ColorFromString(string scolor)
        {
            int indx = scolor.IndexOf("R=");
            int indx2 = scolor.IndexOf(",", indx);
            string sred = scolor.Substring(indx + 2, indx2 - (indx + 2));
            indx = scolor.IndexOf("G=");
            indx2 = scolor.IndexOf(",", indx);
            string sgreen = scolor.Substring(indx + 2, indx2 - (indx + 2));
            indx = scolor.IndexOf("B=");
            indx2 = scolor.IndexOf("]", indx);
            string sblue = scolor.Substring(indx + 2, indx2 - (indx + 2));
            int ired = Int32.Parse(sred.Trim());
            int igreen = Int32.Parse(sgreen.Trim());
            int iblue = Int32.Parse(sblue.Trim());
            return Color.FromArgb(ired, igreen, iblue);
        }
        private void btnResolution_Click(object sender, EventArgs e)
        {

        }

        private void btnColor_Click(object sender, EventArgs e)
        {

        }

        private void trackBarViewPortSize_ValueChanged(object sender, EventArgs e)
        {
            // A value set by code raises this flag, which skips one timer start and is then reset;
            // a change made by the user starts the timer.
            if (bForcedTrackbarViewportSizeChange)
            {
                bForcedTrackbarViewportSizeChange = false;
            }else
            this.timerUpdateViewportAfterSizeChange.Enabled = true;
        }

        /// <summary>
        /// Works as a one-shot timer: it turns itself off and then asks pictureBox1 to repaint.
        /// </summary>
        private void timerUpdateViewportAfterSizeChange_Tick(object sender, EventArgs e)
        {
            this.timerUpdateViewportAfterSizeChange.Enabled = false;
            this.pictureBox1.Invalidate();
        }

        private void popupmenuCanvasResolution_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            int index = -1;
            // The custom item is found by its caption, so this format must stay the same as the
            // one used in Form1_Load and below.
            string wat = string.Format("{0} -> {1}x{2}", this.scustom, WELTEZA.Properties.Settings.Default.iwCustomCanvasSize, WELTEZA.Properties.Settings.Default.ihCustomCanvasSize);
            if (wat == e.ClickedItem.Text)
            {
                FormCustomCanvasSize frm = new FormCustomCanvasSize();
                frm.iw = WELTEZA.Properties.Settings.Default.iwCustomCanvasSize;
                frm.ih = WELTEZA.Properties.Settings.Default.ihCustomCanvasSize;
                frm.ShowDialog();
                // bok, iw and ih stay readable after the window is released.
                frm.Dispose();
                // If the dialog is cancelled, the method returns early: the settings stay as they
                // were and the canvas is not redrawn.
                if (!frm.bok)
                    return;
                WELTEZA.Properties.Settings.Default.bCustomCanvasSize = true;
                WELTEZA.Properties.Settings.Default.iwCustomCanvasSize = frm.iw;
                WELTEZA.Properties.Settings.Default.ihCustomCanvasSize = frm.ih;
                WELTEZA.Properties.Settings.Default.Save();
                wat = string.Format("{0} -> {1}x{2}", this.scustom, WELTEZA.Properties.Settings.Default.iwCustomCanvasSize, WELTEZA.Properties.Settings.Default.ihCustomCanvasSize);
                this.customToolStripMenuItem.Text = wat;
            }
            else
            {
                // A preset is matched by its "WxH" caption, built in the constructor's format; if
                // nothing matches, index stays -1 and is saved as it is.
                for (int i = 0; i < this.sizeCanvasResolutions.Count(); i++)
                {
                    string res = string.Format("{0}x{1}", sizeCanvasResolutions[i].Width, sizeCanvasResolutions[i].Height);
                    if (res == e.ClickedItem.Text)
                    {
                        index = i;
                        break;
                    }
                }
                WELTEZA.Properties.Settings.Default.bCustomCanvasSize = false;
                WELTEZA.Properties.Settings.Default.i_Canvas_Resolution_Index = index;
                WELTEZA.Properties.Settings.Default.Save();
            }
            // Redraws the canvas for the new size and starts the timer to repaint pictureBox1.
            Draw_pbCanvas_According_to_ViewPort_Size();
            this.timerUpdateViewportAfterSizeChange.Enabled = true;
        }

    }
}
