namespace WELTEZA
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.panelViewport = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pbCanvas = new System.Windows.Forms.PictureBox();
            this.tabControlFXSControls = new System.Windows.Forms.TabControl();
            this.trackBarViewportZoom = new System.Windows.Forms.TrackBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnAllFXSVisibleState = new System.Windows.Forms.Button();
            this.gvLeft = new System.Windows.Forms.DataGridView();
            this.gvRight = new System.Windows.Forms.DataGridView();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.panelExportProgress = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.progressBarExport = new System.Windows.Forms.ProgressBar();
            this.btnExportCancel = new System.Windows.Forms.Button();
            this.tabPage0 = new System.Windows.Forms.TabPage();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.pbImageImage = new System.Windows.Forms.PictureBox();
            this.btnImageOpen = new System.Windows.Forms.Button();
            this.btnImageLibrary = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxTextText = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxTextFontName = new System.Windows.Forms.TextBox();
            this.btnTextFontChange = new System.Windows.Forms.Button();
            this.label16 = new System.Windows.Forms.Label();
            this.btnTextFaceColor = new System.Windows.Forms.Button();
            this.btnTextAlignmentLeft = new System.Windows.Forms.Button();
            this.btnTextAlignmentCenter = new System.Windows.Forms.Button();
            this.btnTextAlignmentRight = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.btnRectangleBorderColor = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.trackBarRectangleBorderWidth = new System.Windows.Forms.TrackBar();
            this.checkBoxRectangleFill = new System.Windows.Forms.CheckBox();
            this.btnRectangleFillColor = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.btnEllipseBorderColor = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.trackBarEllipseBorderWidth = new System.Windows.Forms.TrackBar();
            this.checkBoxEllipseFill = new System.Windows.Forms.CheckBox();
            this.btnEllipseFillColor = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.btnTriangleBorderColor = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.trackBarTriangleBorderWidth = new System.Windows.Forms.TrackBar();
            this.checkBoxTriangleFill = new System.Windows.Forms.CheckBox();
            this.btnTriangleFillColor = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button10 = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.trackBarTransparencyValue = new System.Windows.Forms.TrackBar();
            this.textBoxTransparencyValue = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.trackBarSpacialPositionLeft = new System.Windows.Forms.TrackBar();
            this.textBoxSpacialPositionLeft = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.trackBarSpacialPositionTop = new System.Windows.Forms.TrackBar();
            this.textBoxSpacialPositionTop = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.trackBarSpacialSizeWidth = new System.Windows.Forms.TrackBar();
            this.textBoxSpacialSizeWidth = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.trackBarSpacialSizeHeight = new System.Windows.Forms.TrackBar();
            this.textBoxSpacialSizeHeight = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.trackBarSpacialRotationAngle = new System.Windows.Forms.TrackBar();
            this.textBoxSpacialRotationAngle = new System.Windows.Forms.TextBox();
            this.checkBoxSpacialKeepAspectRatio = new System.Windows.Forms.CheckBox();
            this.btnSpacialRotationSetToZero = new System.Windows.Forms.Button();
            this.btnSpacialRotationPlus90 = new System.Windows.Forms.Button();
            this.btnSpacialRotationMinus90 = new System.Windows.Forms.Button();
            this.btnSpacialAlignmentHorizontalLeft = new System.Windows.Forms.Button();
            this.btnSpacialAlignmentHorizontalCenter = new System.Windows.Forms.Button();
            this.btnSpacialAlignmentHorizontalRight = new System.Windows.Forms.Button();
            this.btnSpacialAlignmentVerticalTop = new System.Windows.Forms.Button();
            this.btnSpacialAlignmentVerticalCenter = new System.Windows.Forms.Button();
            this.btnSpacialAlignmentVerticalBottom = new System.Windows.Forms.Button();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnNew = new System.Windows.Forms.ToolStripButton();
            this.btnOpen = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.btnAddImage = new System.Windows.Forms.ToolStripButton();
            this.btnAddText = new System.Windows.Forms.ToolStripButton();
            this.btnAddRectangle = new System.Windows.Forms.ToolStripButton();
            this.btnAddEllipse = new System.Windows.Forms.ToolStripButton();
            this.btnAddTriangle = new System.Windows.Forms.ToolStripButton();
            this.btnColor = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.btnDuration = new System.Windows.Forms.ToolStripButton();
            this.btnFPS = new System.Windows.Forms.ToolStripButton();
            this.btnAddLayer = new System.Windows.Forms.ToolStripButton();
            this.btnPlayBackwards = new System.Windows.Forms.ToolStripButton();
            this.btnPlay = new System.Windows.Forms.ToolStripButton();
            this.btnPause = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.popupAddNewSymbol = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popupmenuCanvasResolution = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.popupmenuRightClickOnFrame = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buyNowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.offerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.purchaseLifetimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rectangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ellipseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.triangleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.customToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuitemInsertOrRemoveKeyFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fXSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.transparencyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.spacialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fXSToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.transparencyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.spacialToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.xToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xAndYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.hToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wAndHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xYWHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rotationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemPreviousKeyFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.menuitemNextKeyFrame = new System.Windows.Forms.ToolStripMenuItem();
            this.gvLeftColumnKind = new System.Windows.Forms.DataGridViewImageColumn();
            this.gvLeftColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gvLeftColumnVisible = new System.Windows.Forms.DataGridViewImageColumn();
            this.gvLeftColumnDelete = new System.Windows.Forms.DataGridViewImageColumn();
            this.gvLeftColumnUp = new System.Windows.Forms.DataGridViewImageColumn();
            this.gvLeftColumnDown = new System.Windows.Forms.DataGridViewImageColumn();
            this.timerUpdateViewportAfterSizeChange = new System.Windows.Forms.Timer(this.components);
            this.timerMoveGVRightHorizontalOffset = new System.Windows.Forms.Timer(this.components);
            this.timerRenableGVRightFrameMovingLimitCalculation = new System.Windows.Forms.Timer(this.components);
            this.timerSelectGVRowAfterFXSAddition = new System.Windows.Forms.Timer(this.components);
            this.timerForcePbImagePaint = new System.Windows.Forms.Timer(this.components);
            this.timerPlaying = new System.Windows.Forms.Timer(this.components);
            this.timerExporting = new System.Windows.Forms.Timer(this.components);
            this.timerExportGIF_Step_1 = new System.Windows.Forms.Timer(this.components);
            this.timerExportGIF_Step_2 = new System.Windows.Forms.Timer(this.components);
            this.timerExportGIFCheckFFmpegProgress = new System.Windows.Forms.Timer(this.components);
            this.timerExportGIFStep3 = new System.Windows.Forms.Timer(this.components);
            this.timerExportWebp_Step_1 = new System.Windows.Forms.Timer(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.toolStrip2.SuspendLayout();
            this.panelViewport.SuspendLayout();
            this.tabControlFXSControls.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelExportProgress.SuspendLayout();
            this.tabPage0.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanvas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarViewportZoom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRectangleBorderWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEllipseBorderWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTriangleBorderWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparencyValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpacialPositionLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpacialPositionTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpacialSizeWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpacialSizeHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpacialRotationAngle)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.fileToolStripMenuItem,
                        this.helpToolStripMenuItem,
                        this.offerToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Size = new System.Drawing.Size(1280, 24);
            this.menuStrip1.Name = "menuStrip1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.btnNew,
                        this.btnOpen,
                        this.btnSave,
                        this.btnAddImage,
                        this.btnAddText,
                        this.btnAddRectangle,
                        this.btnAddEllipse,
                        this.btnAddTriangle,
                        this.btnColor,
                        this.toolStripButton1,
                        this.toolStripButton3,
                        this.btnDuration,
                        this.btnFPS,
                        this.btnAddLayer});
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.btnPlayBackwards,
                        this.btnPlay,
                        this.btnPause,
                        this.toolStripButton2,
                        this.btnExport});
            this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip2.Location = new System.Drawing.Point(3, 25);
            this.toolStrip2.AutoSize = false;
            this.toolStrip2.Size = new System.Drawing.Size(520, 25);
            this.toolStrip2.Name = "toolStrip2";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip2);
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 24);
            this.toolStripContainer1.Size = new System.Drawing.Size(1280, 52);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1280, 27);
            this.toolStripContainer1.Name = "toolStripContainer1";
            // 
            // panelViewport
            // 
            this.panelViewport.Controls.Add(this.pictureBox1);
            this.panelViewport.Controls.Add(this.pbCanvas);
            this.panelViewport.Location = new System.Drawing.Point(0, 76);
            this.panelViewport.Size = new System.Drawing.Size(876, 400);
            this.panelViewport.BackColor = System.Drawing.Color.DimGray;
            this.panelViewport.Name = "panelViewport";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Size = new System.Drawing.Size(876, 400);
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseMove);
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseUp);
            // 
            // pbCanvas
            // 
            this.pbCanvas.Location = new System.Drawing.Point(0, 0);
            this.pbCanvas.Size = new System.Drawing.Size(100, 100);
            this.pbCanvas.Visible = false;
            this.pbCanvas.Name = "pbCanvas";
            this.pbCanvas.Paint += new System.Windows.Forms.PaintEventHandler(this.pbCanvas_Paint);
            // 
            // tabControlFXSControls
            // 
            this.tabControlFXSControls.Controls.Add(this.tabPage0);
            this.tabControlFXSControls.Controls.Add(this.tabPage1);
            this.tabControlFXSControls.Controls.Add(this.tabPage2);
            this.tabControlFXSControls.Controls.Add(this.tabPage3);
            this.tabControlFXSControls.Controls.Add(this.tabPage4);
            this.tabControlFXSControls.Controls.Add(this.tabPage5);
            this.tabControlFXSControls.Controls.Add(this.tabPage6);
            this.tabControlFXSControls.Controls.Add(this.tabPage7);
            this.tabControlFXSControls.Location = new System.Drawing.Point(884, 76);
            this.tabControlFXSControls.Size = new System.Drawing.Size(396, 355);
            this.tabControlFXSControls.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControlFXSControls.Multiline = true;
            this.tabControlFXSControls.Name = "tabControlFXSControls";
            this.tabControlFXSControls.TabIndex = 7;
            this.tabControlFXSControls.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControlFXSControls_Selecting);
            // 
            // trackBarViewportZoom
            // 
            this.trackBarViewportZoom.Location = new System.Drawing.Point(884, 434);
            this.trackBarViewportZoom.Size = new System.Drawing.Size(396, 40);
            this.trackBarViewportZoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBarViewportZoom.Minimum = 10;
            this.trackBarViewportZoom.Maximum = 200;
            this.trackBarViewportZoom.TickFrequency = 10;
            this.trackBarViewportZoom.Value = 100;
            this.trackBarViewportZoom.Name = "trackBarViewportZoom";
            this.trackBarViewportZoom.TabIndex = 8;
            this.trackBarViewportZoom.ValueChanged += new System.EventHandler(this.trackBarViewportZoom_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAllFXSVisibleState);
            this.panel1.Location = new System.Drawing.Point(0, 479);
            this.panel1.Size = new System.Drawing.Size(300, 22);
            this.panel1.Name = "panel1";
            // 
            // btnAllFXSVisibleState
            // 
            this.btnAllFXSVisibleState.Location = new System.Drawing.Point(0, 0);
            this.btnAllFXSVisibleState.Size = new System.Drawing.Size(300, 22);
            this.btnAllFXSVisibleState.Text = "Show / hide all";
            this.btnAllFXSVisibleState.Visible = false;
            this.btnAllFXSVisibleState.Name = "btnAllFXSVisibleState";
            this.btnAllFXSVisibleState.TabIndex = 10;
            this.btnAllFXSVisibleState.Click += new System.EventHandler(this.btnAllFXSVisibleState_Click);
            // 
            // gvLeft
            // 
            this.gvLeft.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
                        this.gvLeftColumnKind,
                        this.gvLeftColumnName,
                        this.gvLeftColumnVisible,
                        this.gvLeftColumnDelete,
                        this.gvLeftColumnUp,
                        this.gvLeftColumnDown});
            this.gvLeft.Location = new System.Drawing.Point(0, 501);
            this.gvLeft.Size = new System.Drawing.Size(300, 250);
            this.gvLeft.AllowUserToAddRows = false;
            this.gvLeft.AllowUserToDeleteRows = false;
            this.gvLeft.AllowUserToResizeRows = false;
            this.gvLeft.ColumnHeadersVisible = false;
            this.gvLeft.RowHeadersVisible = false;
            this.gvLeft.MultiSelect = false;
            this.gvLeft.RowTemplate.Height = 22;
            this.gvLeft.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gvLeft.Name = "gvLeft";
            this.gvLeft.TabIndex = 11;
            this.gvLeft.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvLeft_CellMouseClick);
            this.gvLeft.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvLeft_CellEndEdit);
            // 
            // gvRight
            // 
            this.gvRight.Location = new System.Drawing.Point(303, 479);
            this.gvRight.Size = new System.Drawing.Size(977, 272);
            this.gvRight.AllowUserToAddRows = false;
            this.gvRight.AllowUserToDeleteRows = false;
            this.gvRight.AllowUserToResizeRows = false;
            this.gvRight.ColumnHeadersVisible = false;
            this.gvRight.RowHeadersVisible = false;
            this.gvRight.MultiSelect = false;
            this.gvRight.RowTemplate.Height = 22;
            this.gvRight.AllowUserToResizeColumns = false;
            this.gvRight.ReadOnly = true;
            this.gvRight.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
            this.gvRight.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.gvRight.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gvRight.Name = "gvRight";
            this.gvRight.TabIndex = 12;
            this.gvRight.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvRight_CellMouseClick);
            this.gvRight.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvRight_CellMouseDown);
            this.gvRight.CellMouseUp += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gvRight_CellMouseUp);
            this.gvRight.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gvRight_CellMouseEnter);
            this.gvRight.ColumnAdded += new System.Windows.Forms.DataGridViewColumnEventHandler(this.gvRight_ColumnAdded);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 758);
            this.statusStrip1.Size = new System.Drawing.Size(1280, 22);
            this.statusStrip1.Name = "statusStrip1";
            // 
            // panelExportProgress
            // 
            this.panelExportProgress.Controls.Add(this.label3);
            this.panelExportProgress.Controls.Add(this.progressBarExport);
            this.panelExportProgress.Controls.Add(this.btnExportCancel);
            this.panelExportProgress.Location = new System.Drawing.Point(250, 200);
            this.panelExportProgress.Size = new System.Drawing.Size(380, 110);
            this.panelExportProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelExportProgress.Visible = false;
            this.panelExportProgress.Name = "panelExportProgress";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 10);
            this.label3.AutoSize = true;
            this.label3.Name = "label3";
            // 
            // progressBarExport
            // 
            this.progressBarExport.Location = new System.Drawing.Point(10, 36);
            this.progressBarExport.Size = new System.Drawing.Size(358, 23);
            this.progressBarExport.Name = "progressBarExport";
            // 
            // btnExportCancel
            // 
            this.btnExportCancel.Location = new System.Drawing.Point(10, 70);
            this.btnExportCancel.Size = new System.Drawing.Size(110, 28);
            this.btnExportCancel.Name = "btnExportCancel";
            this.btnExportCancel.TabIndex = 17;
            this.btnExportCancel.Click += new System.EventHandler(this.btnExportCancel_Click);
            // 
            // tabPage0
            // 
            this.tabPage0.Location = new System.Drawing.Point(4, 22);
            this.tabPage0.Size = new System.Drawing.Size(388, 329);
            this.tabPage0.Text = "Start";
            this.tabPage0.UseVisualStyleBackColor = true;
            this.tabPage0.Name = "tabPage0";
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.pbImageImage);
            this.tabPage1.Controls.Add(this.btnImageOpen);
            this.tabPage1.Controls.Add(this.btnImageLibrary);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Size = new System.Drawing.Size(388, 329);
            this.tabPage1.Text = "Image";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabPage1.Name = "tabPage1";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.label1);
            this.tabPage2.Controls.Add(this.textBoxTextText);
            this.tabPage2.Controls.Add(this.label2);
            this.tabPage2.Controls.Add(this.textBoxTextFontName);
            this.tabPage2.Controls.Add(this.btnTextFontChange);
            this.tabPage2.Controls.Add(this.label16);
            this.tabPage2.Controls.Add(this.btnTextFaceColor);
            this.tabPage2.Controls.Add(this.btnTextAlignmentLeft);
            this.tabPage2.Controls.Add(this.btnTextAlignmentCenter);
            this.tabPage2.Controls.Add(this.btnTextAlignmentRight);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Size = new System.Drawing.Size(388, 329);
            this.tabPage2.Text = "Text";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.tabPage2.Name = "tabPage2";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Controls.Add(this.btnRectangleBorderColor);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.trackBarRectangleBorderWidth);
            this.tabPage3.Controls.Add(this.checkBoxRectangleFill);
            this.tabPage3.Controls.Add(this.btnRectangleFillColor);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Size = new System.Drawing.Size(388, 329);
            this.tabPage3.Text = "Rectangle";
            this.tabPage3.UseVisualStyleBackColor = true;
            this.tabPage3.Name = "tabPage3";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.label7);
            this.tabPage4.Controls.Add(this.btnEllipseBorderColor);
            this.tabPage4.Controls.Add(this.label6);
            this.tabPage4.Controls.Add(this.trackBarEllipseBorderWidth);
            this.tabPage4.Controls.Add(this.checkBoxEllipseFill);
            this.tabPage4.Controls.Add(this.btnEllipseFillColor);
            this.tabPage4.Location = new System.Drawing.Point(4, 22);
            this.tabPage4.Size = new System.Drawing.Size(388, 329);
            this.tabPage4.Text = "Ellipse";
            this.tabPage4.UseVisualStyleBackColor = true;
            this.tabPage4.Name = "tabPage4";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.label10);
            this.tabPage5.Controls.Add(this.btnTriangleBorderColor);
            this.tabPage5.Controls.Add(this.label8);
            this.tabPage5.Controls.Add(this.trackBarTriangleBorderWidth);
            this.tabPage5.Controls.Add(this.checkBoxTriangleFill);
            this.tabPage5.Controls.Add(this.btnTriangleFillColor);
            this.tabPage5.Controls.Add(this.button7);
            this.tabPage5.Controls.Add(this.button6);
            this.tabPage5.Controls.Add(this.button5);
            this.tabPage5.Controls.Add(this.button10);
            this.tabPage5.Controls.Add(this.button8);
            this.tabPage5.Controls.Add(this.button4);
            this.tabPage5.Controls.Add(this.button3);
            this.tabPage5.Controls.Add(this.button2);
            this.tabPage5.Location = new System.Drawing.Point(4, 22);
            this.tabPage5.Size = new System.Drawing.Size(388, 329);
            this.tabPage5.Text = "Triangle";
            this.tabPage5.UseVisualStyleBackColor = true;
            this.tabPage5.Name = "tabPage5";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.label11);
            this.tabPage6.Controls.Add(this.trackBarTransparencyValue);
            this.tabPage6.Controls.Add(this.textBoxTransparencyValue);
            this.tabPage6.Location = new System.Drawing.Point(4, 22);
            this.tabPage6.Size = new System.Drawing.Size(388, 329);
            this.tabPage6.Text = "Transparency";
            this.tabPage6.UseVisualStyleBackColor = true;
            this.tabPage6.Name = "tabPage6";
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.label12);
            this.tabPage7.Controls.Add(this.trackBarSpacialPositionLeft);
            this.tabPage7.Controls.Add(this.textBoxSpacialPositionLeft);
            this.tabPage7.Controls.Add(this.label15);
            this.tabPage7.Controls.Add(this.trackBarSpacialPositionTop);
            this.tabPage7.Controls.Add(this.textBoxSpacialPositionTop);
            this.tabPage7.Controls.Add(this.label13);
            this.tabPage7.Controls.Add(this.trackBarSpacialSizeWidth);
            this.tabPage7.Controls.Add(this.textBoxSpacialSizeWidth);
            this.tabPage7.Controls.Add(this.label14);
            this.tabPage7.Controls.Add(this.trackBarSpacialSizeHeight);
            this.tabPage7.Controls.Add(this.textBoxSpacialSizeHeight);
            this.tabPage7.Controls.Add(this.label17);
            this.tabPage7.Controls.Add(this.trackBarSpacialRotationAngle);
            this.tabPage7.Controls.Add(this.textBoxSpacialRotationAngle);
            this.tabPage7.Controls.Add(this.checkBoxSpacialKeepAspectRatio);
            this.tabPage7.Controls.Add(this.btnSpacialRotationSetToZero);
            this.tabPage7.Controls.Add(this.btnSpacialRotationPlus90);
            this.tabPage7.Controls.Add(this.btnSpacialRotationMinus90);
            this.tabPage7.Controls.Add(this.btnSpacialAlignmentHorizontalLeft);
            this.tabPage7.Controls.Add(this.btnSpacialAlignmentHorizontalCenter);
            this.tabPage7.Controls.Add(this.btnSpacialAlignmentHorizontalRight);
            this.tabPage7.Controls.Add(this.btnSpacialAlignmentVerticalTop);
            this.tabPage7.Controls.Add(this.btnSpacialAlignmentVerticalCenter);
            this.tabPage7.Controls.Add(this.btnSpacialAlignmentVerticalBottom);
            this.tabPage7.Location = new System.Drawing.Point(4, 22);
            this.tabPage7.Size = new System.Drawing.Size(388, 329);
            this.tabPage7.Text = "Position";
            this.tabPage7.UseVisualStyleBackColor = true;
            this.tabPage7.Name = "tabPage7";
            // 
            // pbImageImage
            // 
            this.pbImageImage.Location = new System.Drawing.Point(10, 10);
            this.pbImageImage.Size = new System.Drawing.Size(200, 150);
            this.pbImageImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbImageImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbImageImage.Name = "pbImageImage";
            // 
            // btnImageOpen
            // 
            this.btnImageOpen.Location = new System.Drawing.Point(220, 10);
            this.btnImageOpen.Size = new System.Drawing.Size(155, 28);
            this.btnImageOpen.Name = "btnImageOpen";
            this.btnImageOpen.TabIndex = 27;
            this.btnImageOpen.Click += new System.EventHandler(this.btnImageOpen_Click);
            // 
            // btnImageLibrary
            // 
            this.btnImageLibrary.Location = new System.Drawing.Point(220, 45);
            this.btnImageLibrary.Size = new System.Drawing.Size(155, 28);
            this.btnImageLibrary.Name = "btnImageLibrary";
            this.btnImageLibrary.TabIndex = 28;
            this.btnImageLibrary.Click += new System.EventHandler(this.btnImageLibrary_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.AutoSize = true;
            this.label1.Name = "label1";
            // 
            // textBoxTextText
            // 
            this.textBoxTextText.Location = new System.Drawing.Point(10, 26);
            this.textBoxTextText.Size = new System.Drawing.Size(365, 60);
            this.textBoxTextText.Multiline = true;
            this.textBoxTextText.Name = "textBoxTextText";
            this.textBoxTextText.TabIndex = 30;
            this.textBoxTextText.TextChanged += new System.EventHandler(this.textBoxTextText_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 94);
            this.label2.AutoSize = true;
            this.label2.Name = "label2";
            // 
            // textBoxTextFontName
            // 
            this.textBoxTextFontName.Location = new System.Drawing.Point(10, 112);
            this.textBoxTextFontName.Size = new System.Drawing.Size(250, 23);
            this.textBoxTextFontName.ReadOnly = true;
            this.textBoxTextFontName.Name = "textBoxTextFontName";
            this.textBoxTextFontName.TabIndex = 32;
            // 
            // btnTextFontChange
            // 
            this.btnTextFontChange.Location = new System.Drawing.Point(266, 110);
            this.btnTextFontChange.Size = new System.Drawing.Size(109, 28);
            this.btnTextFontChange.Name = "btnTextFontChange";
            this.btnTextFontChange.TabIndex = 33;
            this.btnTextFontChange.Click += new System.EventHandler(this.btnTextFontChange_Click);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(10, 146);
            this.label16.AutoSize = true;
            this.label16.Name = "label16";
            // 
            // btnTextFaceColor
            // 
            this.btnTextFaceColor.Location = new System.Drawing.Point(10, 164);
            this.btnTextFaceColor.Size = new System.Drawing.Size(80, 28);
            this.btnTextFaceColor.Name = "btnTextFaceColor";
            this.btnTextFaceColor.TabIndex = 35;
            this.btnTextFaceColor.Click += new System.EventHandler(this.btnTextFaceColor_Click);
            // 
            // btnTextAlignmentLeft
            // 
            this.btnTextAlignmentLeft.Location = new System.Drawing.Point(10, 204);
            this.btnTextAlignmentLeft.Size = new System.Drawing.Size(85, 28);
            this.btnTextAlignmentLeft.Text = "Left";
            this.btnTextAlignmentLeft.Name = "btnTextAlignmentLeft";
            this.btnTextAlignmentLeft.TabIndex = 36;
            this.btnTextAlignmentLeft.Click += new System.EventHandler(this.btnTextAlignmentLeft_Click);
            // 
            // btnTextAlignmentCenter
            // 
            this.btnTextAlignmentCenter.Location = new System.Drawing.Point(100, 204);
            this.btnTextAlignmentCenter.Size = new System.Drawing.Size(85, 28);
            this.btnTextAlignmentCenter.Text = "Center";
            this.btnTextAlignmentCenter.Name = "btnTextAlignmentCenter";
            this.btnTextAlignmentCenter.TabIndex = 37;
            this.btnTextAlignmentCenter.Click += new System.EventHandler(this.btnTextAlignmentCenter_Click);
            // 
            // btnTextAlignmentRight
            // 
            this.btnTextAlignmentRight.Location = new System.Drawing.Point(190, 204);
            this.btnTextAlignmentRight.Size = new System.Drawing.Size(85, 28);
            this.btnTextAlignmentRight.Text = "Right";
            this.btnTextAlignmentRight.Name = "btnTextAlignmentRight";
            this.btnTextAlignmentRight.TabIndex = 38;
            this.btnTextAlignmentRight.Click += new System.EventHandler(this.btnTextAlignmentRight_Click);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(10, 8);
            this.label4.AutoSize = true;
            this.label4.Name = "label4";
            // 
            // btnRectangleBorderColor
            // 
            this.btnRectangleBorderColor.Location = new System.Drawing.Point(10, 26);
            this.btnRectangleBorderColor.Size = new System.Drawing.Size(80, 28);
            this.btnRectangleBorderColor.Name = "btnRectangleBorderColor";
            this.btnRectangleBorderColor.TabIndex = 40;
            this.btnRectangleBorderColor.Click += new System.EventHandler(this.btnRectangleBorderColor_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(10, 62);
            this.label5.AutoSize = true;
            this.label5.Name = "label5";
            // 
            // trackBarRectangleBorderWidth
            // 
            this.trackBarRectangleBorderWidth.Location = new System.Drawing.Point(10, 80);
            this.trackBarRectangleBorderWidth.Size = new System.Drawing.Size(170, 45);
            this.trackBarRectangleBorderWidth.Maximum = 20;
            this.trackBarRectangleBorderWidth.Name = "trackBarRectangleBorderWidth";
            this.trackBarRectangleBorderWidth.TabIndex = 42;
            this.trackBarRectangleBorderWidth.ValueChanged += new System.EventHandler(this.trackBarRectangleBorderWidth_ValueChanged);
            // 
            // checkBoxRectangleFill
            // 
            this.checkBoxRectangleFill.Location = new System.Drawing.Point(10, 130);
            this.checkBoxRectangleFill.AutoSize = true;
            this.checkBoxRectangleFill.Name = "checkBoxRectangleFill";
            this.checkBoxRectangleFill.TabIndex = 43;
            this.checkBoxRectangleFill.CheckedChanged += new System.EventHandler(this.checkBoxRectangleFill_CheckedChanged);
            // 
            // btnRectangleFillColor
            // 
            this.btnRectangleFillColor.Location = new System.Drawing.Point(10, 156);
            this.btnRectangleFillColor.Size = new System.Drawing.Size(80, 28);
            this.btnRectangleFillColor.Name = "btnRectangleFillColor";
            this.btnRectangleFillColor.TabIndex = 44;
            this.btnRectangleFillColor.Click += new System.EventHandler(this.btnRectangleFillColor_Click);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(10, 8);
            this.label7.AutoSize = true;
            this.label7.Name = "label7";
            // 
            // btnEllipseBorderColor
            // 
            this.btnEllipseBorderColor.Location = new System.Drawing.Point(10, 26);
            this.btnEllipseBorderColor.Size = new System.Drawing.Size(80, 28);
            this.btnEllipseBorderColor.Name = "btnEllipseBorderColor";
            this.btnEllipseBorderColor.TabIndex = 46;
            this.btnEllipseBorderColor.Click += new System.EventHandler(this.btnEllipseBorderColor_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(10, 62);
            this.label6.AutoSize = true;
            this.label6.Name = "label6";
            // 
            // trackBarEllipseBorderWidth
            // 
            this.trackBarEllipseBorderWidth.Location = new System.Drawing.Point(10, 80);
            this.trackBarEllipseBorderWidth.Size = new System.Drawing.Size(170, 45);
            this.trackBarEllipseBorderWidth.Maximum = 20;
            this.trackBarEllipseBorderWidth.Name = "trackBarEllipseBorderWidth";
            this.trackBarEllipseBorderWidth.TabIndex = 48;
            this.trackBarEllipseBorderWidth.ValueChanged += new System.EventHandler(this.trackBarEllipseBorderWidth_ValueChanged);
            // 
            // checkBoxEllipseFill
            // 
            this.checkBoxEllipseFill.Location = new System.Drawing.Point(10, 130);
            this.checkBoxEllipseFill.AutoSize = true;
            this.checkBoxEllipseFill.Name = "checkBoxEllipseFill";
            this.checkBoxEllipseFill.TabIndex = 49;
            this.checkBoxEllipseFill.CheckedChanged += new System.EventHandler(this.checkBoxEllipseFill_CheckedChanged);
            // 
            // btnEllipseFillColor
            // 
            this.btnEllipseFillColor.Location = new System.Drawing.Point(10, 156);
            this.btnEllipseFillColor.Size = new System.Drawing.Size(80, 28);
            this.btnEllipseFillColor.Name = "btnEllipseFillColor";
            this.btnEllipseFillColor.TabIndex = 50;
            this.btnEllipseFillColor.Click += new System.EventHandler(this.btnEllipseFillColor_Click);
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(10, 8);
            this.label10.AutoSize = true;
            this.label10.Name = "label10";
            // 
            // btnTriangleBorderColor
            // 
            this.btnTriangleBorderColor.Location = new System.Drawing.Point(10, 26);
            this.btnTriangleBorderColor.Size = new System.Drawing.Size(80, 28);
            this.btnTriangleBorderColor.Name = "btnTriangleBorderColor";
            this.btnTriangleBorderColor.TabIndex = 52;
            this.btnTriangleBorderColor.Click += new System.EventHandler(this.btnTriangleBorderColor_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(10, 62);
            this.label8.AutoSize = true;
            this.label8.Name = "label8";
            // 
            // trackBarTriangleBorderWidth
            // 
            this.trackBarTriangleBorderWidth.Location = new System.Drawing.Point(10, 80);
            this.trackBarTriangleBorderWidth.Size = new System.Drawing.Size(170, 45);
            this.trackBarTriangleBorderWidth.Maximum = 20;
            this.trackBarTriangleBorderWidth.Name = "trackBarTriangleBorderWidth";
            this.trackBarTriangleBorderWidth.TabIndex = 54;
            this.trackBarTriangleBorderWidth.ValueChanged += new System.EventHandler(this.trackBarTriangleBorderWidth_ValueChanged);
            // 
            // checkBoxTriangleFill
            // 
            this.checkBoxTriangleFill.Location = new System.Drawing.Point(10, 130);
            this.checkBoxTriangleFill.AutoSize = true;
            this.checkBoxTriangleFill.Name = "checkBoxTriangleFill";
            this.checkBoxTriangleFill.TabIndex = 55;
            this.checkBoxTriangleFill.CheckedChanged += new System.EventHandler(this.checkBoxTriangleFill_CheckedChanged);
            // 
            // btnTriangleFillColor
            // 
            this.btnTriangleFillColor.Location = new System.Drawing.Point(10, 156);
            this.btnTriangleFillColor.Size = new System.Drawing.Size(80, 28);
            this.btnTriangleFillColor.Name = "btnTriangleFillColor";
            this.btnTriangleFillColor.TabIndex = 56;
            this.btnTriangleFillColor.Click += new System.EventHandler(this.btnTriangleFillColor_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(220, 26);
            this.button7.Size = new System.Drawing.Size(45, 45);
            this.button7.Text = "LT";
            this.button7.Name = "button7";
            this.button7.TabIndex = 57;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(270, 26);
            this.button6.Size = new System.Drawing.Size(45, 45);
            this.button6.Text = "T";
            this.button6.Name = "button6";
            this.button6.TabIndex = 58;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(320, 26);
            this.button5.Size = new System.Drawing.Size(45, 45);
            this.button5.Text = "RT";
            this.button5.Name = "button5";
            this.button5.TabIndex = 59;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(220, 76);
            this.button10.Size = new System.Drawing.Size(45, 45);
            this.button10.Text = "L";
            this.button10.Name = "button10";
            this.button10.TabIndex = 60;
            this.button10.Click += new System.EventHandler(this.button10_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(320, 76);
            this.button8.Size = new System.Drawing.Size(45, 45);
            this.button8.Text = "R";
            this.button8.Name = "button8";
            this.button8.TabIndex = 61;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(220, 126);
            this.button4.Size = new System.Drawing.Size(45, 45);
            this.button4.Text = "LB";
            this.button4.Name = "button4";
            this.button4.TabIndex = 62;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(270, 126);
            this.button3.Size = new System.Drawing.Size(45, 45);
            this.button3.Text = "B";
            this.button3.Name = "button3";
            this.button3.TabIndex = 63;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(320, 126);
            this.button2.Size = new System.Drawing.Size(45, 45);
            this.button2.Text = "RB";
            this.button2.Name = "button2";
            this.button2.TabIndex = 64;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(10, 8);
            this.label11.AutoSize = true;
            this.label11.Name = "label11";
            // 
            // trackBarTransparencyValue
            // 
            this.trackBarTransparencyValue.Location = new System.Drawing.Point(10, 26);
            this.trackBarTransparencyValue.Size = new System.Drawing.Size(290, 45);
            this.trackBarTransparencyValue.Maximum = 100;
            this.trackBarTransparencyValue.TickFrequency = 10;
            this.trackBarTransparencyValue.Name = "trackBarTransparencyValue";
            this.trackBarTransparencyValue.TabIndex = 66;
            this.trackBarTransparencyValue.ValueChanged += new System.EventHandler(this.trackBarTransparencyValue_ValueChanged);
            // 
            // textBoxTransparencyValue
            // 
            this.textBoxTransparencyValue.Location = new System.Drawing.Point(310, 26);
            this.textBoxTransparencyValue.Size = new System.Drawing.Size(60, 23);
            this.textBoxTransparencyValue.Name = "textBoxTransparencyValue";
            this.textBoxTransparencyValue.TabIndex = 67;
            this.textBoxTransparencyValue.TextChanged += new System.EventHandler(this.textBoxTransparencyValue_TextChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(10, 2);
            this.label12.AutoSize = true;
            this.label12.Name = "label12";
            // 
            // trackBarSpacialPositionLeft
            // 
            this.trackBarSpacialPositionLeft.AutoSize = false;
            this.trackBarSpacialPositionLeft.Location = new System.Drawing.Point(10, 19);
            this.trackBarSpacialPositionLeft.Size = new System.Drawing.Size(290, 26);
            this.trackBarSpacialPositionLeft.Minimum = 0;
            this.trackBarSpacialPositionLeft.Maximum = 100;
            this.trackBarSpacialPositionLeft.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSpacialPositionLeft.Name = "trackBarSpacialPositionLeft";
            this.trackBarSpacialPositionLeft.TabIndex = 69;
            this.trackBarSpacialPositionLeft.ValueChanged += new System.EventHandler(this.trackBarSpacialPositionLeft_ValueChanged);
            // 
            // textBoxSpacialPositionLeft
            // 
            this.textBoxSpacialPositionLeft.Location = new System.Drawing.Point(310, 19);
            this.textBoxSpacialPositionLeft.Size = new System.Drawing.Size(60, 23);
            this.textBoxSpacialPositionLeft.Name = "textBoxSpacialPositionLeft";
            this.textBoxSpacialPositionLeft.TabIndex = 70;
            this.textBoxSpacialPositionLeft.TextChanged += new System.EventHandler(this.textBoxSpacialPositionLeft_TextChanged);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(10, 46);
            this.label15.AutoSize = true;
            this.label15.Name = "label15";
            // 
            // trackBarSpacialPositionTop
            // 
            this.trackBarSpacialPositionTop.AutoSize = false;
            this.trackBarSpacialPositionTop.Location = new System.Drawing.Point(10, 63);
            this.trackBarSpacialPositionTop.Size = new System.Drawing.Size(290, 26);
            this.trackBarSpacialPositionTop.Minimum = 0;
            this.trackBarSpacialPositionTop.Maximum = 100;
            this.trackBarSpacialPositionTop.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSpacialPositionTop.Name = "trackBarSpacialPositionTop";
            this.trackBarSpacialPositionTop.TabIndex = 72;
            this.trackBarSpacialPositionTop.ValueChanged += new System.EventHandler(this.trackBarSpacialPositionTop_ValueChanged);
            // 
            // textBoxSpacialPositionTop
            // 
            this.textBoxSpacialPositionTop.Location = new System.Drawing.Point(310, 63);
            this.textBoxSpacialPositionTop.Size = new System.Drawing.Size(60, 23);
            this.textBoxSpacialPositionTop.Name = "textBoxSpacialPositionTop";
            this.textBoxSpacialPositionTop.TabIndex = 73;
            this.textBoxSpacialPositionTop.TextChanged += new System.EventHandler(this.textBoxSpacialPositionTop_TextChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(10, 90);
            this.label13.AutoSize = true;
            this.label13.Name = "label13";
            // 
            // trackBarSpacialSizeWidth
            // 
            this.trackBarSpacialSizeWidth.AutoSize = false;
            this.trackBarSpacialSizeWidth.Location = new System.Drawing.Point(10, 107);
            this.trackBarSpacialSizeWidth.Size = new System.Drawing.Size(290, 26);
            this.trackBarSpacialSizeWidth.Minimum = 0;
            this.trackBarSpacialSizeWidth.Maximum = 100;
            this.trackBarSpacialSizeWidth.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSpacialSizeWidth.Name = "trackBarSpacialSizeWidth";
            this.trackBarSpacialSizeWidth.TabIndex = 75;
            this.trackBarSpacialSizeWidth.ValueChanged += new System.EventHandler(this.trackBarSpacialSizeWidth_ValueChanged);
            // 
            // textBoxSpacialSizeWidth
            // 
            this.textBoxSpacialSizeWidth.Location = new System.Drawing.Point(310, 107);
            this.textBoxSpacialSizeWidth.Size = new System.Drawing.Size(60, 23);
            this.textBoxSpacialSizeWidth.Name = "textBoxSpacialSizeWidth";
            this.textBoxSpacialSizeWidth.TabIndex = 76;
            this.textBoxSpacialSizeWidth.TextChanged += new System.EventHandler(this.textBoxSpacialSizeWidth_TextChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(10, 134);
            this.label14.AutoSize = true;
            this.label14.Name = "label14";
            // 
            // trackBarSpacialSizeHeight
            // 
            this.trackBarSpacialSizeHeight.AutoSize = false;
            this.trackBarSpacialSizeHeight.Location = new System.Drawing.Point(10, 151);
            this.trackBarSpacialSizeHeight.Size = new System.Drawing.Size(290, 26);
            this.trackBarSpacialSizeHeight.Minimum = 0;
            this.trackBarSpacialSizeHeight.Maximum = 100;
            this.trackBarSpacialSizeHeight.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSpacialSizeHeight.Name = "trackBarSpacialSizeHeight";
            this.trackBarSpacialSizeHeight.TabIndex = 78;
            this.trackBarSpacialSizeHeight.ValueChanged += new System.EventHandler(this.trackBarSpacialSizeHeight_ValueChanged);
            // 
            // textBoxSpacialSizeHeight
            // 
            this.textBoxSpacialSizeHeight.Location = new System.Drawing.Point(310, 151);
            this.textBoxSpacialSizeHeight.Size = new System.Drawing.Size(60, 23);
            this.textBoxSpacialSizeHeight.Name = "textBoxSpacialSizeHeight";
            this.textBoxSpacialSizeHeight.TabIndex = 79;
            this.textBoxSpacialSizeHeight.TextChanged += new System.EventHandler(this.textBoxSpacialSizeHeight_TextChanged);
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(10, 178);
            this.label17.AutoSize = true;
            this.label17.Name = "label17";
            // 
            // trackBarSpacialRotationAngle
            // 
            this.trackBarSpacialRotationAngle.AutoSize = false;
            this.trackBarSpacialRotationAngle.Location = new System.Drawing.Point(10, 195);
            this.trackBarSpacialRotationAngle.Size = new System.Drawing.Size(290, 26);
            this.trackBarSpacialRotationAngle.Minimum = -180;
            this.trackBarSpacialRotationAngle.Maximum = 180;
            this.trackBarSpacialRotationAngle.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBarSpacialRotationAngle.Name = "trackBarSpacialRotationAngle";
            this.trackBarSpacialRotationAngle.TabIndex = 81;
            this.trackBarSpacialRotationAngle.ValueChanged += new System.EventHandler(this.trackBarSpacialRotationAngle_ValueChanged);
            // 
            // textBoxSpacialRotationAngle
            // 
            this.textBoxSpacialRotationAngle.Location = new System.Drawing.Point(310, 195);
            this.textBoxSpacialRotationAngle.Size = new System.Drawing.Size(60, 23);
            this.textBoxSpacialRotationAngle.Name = "textBoxSpacialRotationAngle";
            this.textBoxSpacialRotationAngle.TabIndex = 82;
            this.textBoxSpacialRotationAngle.TextChanged += new System.EventHandler(this.textBoxSpacialRotationAngle_TextChanged);
            // 
            // checkBoxSpacialKeepAspectRatio
            // 
            this.checkBoxSpacialKeepAspectRatio.Location = new System.Drawing.Point(10, 222);
            this.checkBoxSpacialKeepAspectRatio.AutoSize = true;
            this.checkBoxSpacialKeepAspectRatio.Name = "checkBoxSpacialKeepAspectRatio";
            this.checkBoxSpacialKeepAspectRatio.TabIndex = 83;
            // 
            // btnSpacialRotationSetToZero
            // 
            this.btnSpacialRotationSetToZero.Location = new System.Drawing.Point(10, 244);
            this.btnSpacialRotationSetToZero.Size = new System.Drawing.Size(100, 26);
            this.btnSpacialRotationSetToZero.Name = "btnSpacialRotationSetToZero";
            this.btnSpacialRotationSetToZero.TabIndex = 84;
            this.btnSpacialRotationSetToZero.Click += new System.EventHandler(this.btnSpacialRotationSetToZero_Click);
            // 
            // btnSpacialRotationPlus90
            // 
            this.btnSpacialRotationPlus90.Location = new System.Drawing.Point(115, 244);
            this.btnSpacialRotationPlus90.Size = new System.Drawing.Size(60, 26);
            this.btnSpacialRotationPlus90.Text = "+90";
            this.btnSpacialRotationPlus90.Name = "btnSpacialRotationPlus90";
            this.btnSpacialRotationPlus90.TabIndex = 85;
            this.btnSpacialRotationPlus90.Click += new System.EventHandler(this.btnSpacialRotationPlus90_Click);
            // 
            // btnSpacialRotationMinus90
            // 
            this.btnSpacialRotationMinus90.Location = new System.Drawing.Point(180, 244);
            this.btnSpacialRotationMinus90.Size = new System.Drawing.Size(60, 26);
            this.btnSpacialRotationMinus90.Text = "-90";
            this.btnSpacialRotationMinus90.Name = "btnSpacialRotationMinus90";
            this.btnSpacialRotationMinus90.TabIndex = 86;
            this.btnSpacialRotationMinus90.Click += new System.EventHandler(this.btnSpacialRotationMinus90_Click);
            // 
            // btnSpacialAlignmentHorizontalLeft
            // 
            this.btnSpacialAlignmentHorizontalLeft.Location = new System.Drawing.Point(4, 274);
            this.btnSpacialAlignmentHorizontalLeft.Size = new System.Drawing.Size(60, 26);
            this.btnSpacialAlignmentHorizontalLeft.Text = "Left";
            this.btnSpacialAlignmentHorizontalLeft.Name = "btnSpacialAlignmentHorizontalLeft";
            this.btnSpacialAlignmentHorizontalLeft.TabIndex = 87;
            this.btnSpacialAlignmentHorizontalLeft.Click += new System.EventHandler(this.btnSpacialAlignmentHorizontalLeft_Click);
            // 
            // btnSpacialAlignmentHorizontalCenter
            // 
            this.btnSpacialAlignmentHorizontalCenter.Location = new System.Drawing.Point(67, 274);
            this.btnSpacialAlignmentHorizontalCenter.Size = new System.Drawing.Size(60, 26);
            this.btnSpacialAlignmentHorizontalCenter.Text = "Center";
            this.btnSpacialAlignmentHorizontalCenter.Name = "btnSpacialAlignmentHorizontalCenter";
            this.btnSpacialAlignmentHorizontalCenter.TabIndex = 88;
            this.btnSpacialAlignmentHorizontalCenter.Click += new System.EventHandler(this.btnSpacialAlignmentHorizontalCenter_Click);
            // 
            // btnSpacialAlignmentHorizontalRight
            // 
            this.btnSpacialAlignmentHorizontalRight.Location = new System.Drawing.Point(130, 274);
            this.btnSpacialAlignmentHorizontalRight.Size = new System.Drawing.Size(60, 26);
            this.btnSpacialAlignmentHorizontalRight.Text = "Right";
            this.btnSpacialAlignmentHorizontalRight.Name = "btnSpacialAlignmentHorizontalRight";
            this.btnSpacialAlignmentHorizontalRight.TabIndex = 89;
            this.btnSpacialAlignmentHorizontalRight.Click += new System.EventHandler(this.btnSpacialAlignmentHorizontalRight_Click);
            // 
            // btnSpacialAlignmentVerticalTop
            // 
            this.btnSpacialAlignmentVerticalTop.Location = new System.Drawing.Point(193, 274);
            this.btnSpacialAlignmentVerticalTop.Size = new System.Drawing.Size(60, 26);
            this.btnSpacialAlignmentVerticalTop.Text = "Top";
            this.btnSpacialAlignmentVerticalTop.Name = "btnSpacialAlignmentVerticalTop";
            this.btnSpacialAlignmentVerticalTop.TabIndex = 90;
            this.btnSpacialAlignmentVerticalTop.Click += new System.EventHandler(this.btnSpacialAlignmentVerticalTop_Click);
            // 
            // btnSpacialAlignmentVerticalCenter
            // 
            this.btnSpacialAlignmentVerticalCenter.Location = new System.Drawing.Point(256, 274);
            this.btnSpacialAlignmentVerticalCenter.Size = new System.Drawing.Size(60, 26);
            this.btnSpacialAlignmentVerticalCenter.Text = "Middle";
            this.btnSpacialAlignmentVerticalCenter.Name = "btnSpacialAlignmentVerticalCenter";
            this.btnSpacialAlignmentVerticalCenter.TabIndex = 91;
            this.btnSpacialAlignmentVerticalCenter.Click += new System.EventHandler(this.btnSpacialAlignmentVerticalCenter_Click);
            // 
            // btnSpacialAlignmentVerticalBottom
            // 
            this.btnSpacialAlignmentVerticalBottom.Location = new System.Drawing.Point(319, 274);
            this.btnSpacialAlignmentVerticalBottom.Size = new System.Drawing.Size(60, 26);
            this.btnSpacialAlignmentVerticalBottom.Text = "Bottom";
            this.btnSpacialAlignmentVerticalBottom.Name = "btnSpacialAlignmentVerticalBottom";
            this.btnSpacialAlignmentVerticalBottom.TabIndex = 92;
            this.btnSpacialAlignmentVerticalBottom.Click += new System.EventHandler(this.btnSpacialAlignmentVerticalBottom_Click);
            // 
            // gvLeftColumnKind
            // 
            this.gvLeftColumnKind.Name = "gvLeftColumnKind";
            this.gvLeftColumnKind.Width = 24;
            this.gvLeftColumnKind.ReadOnly = true;
            // 
            // gvLeftColumnName
            // 
            this.gvLeftColumnName.Name = "gvLeftColumnName";
            this.gvLeftColumnName.Width = 180;
            // 
            // gvLeftColumnVisible
            // 
            this.gvLeftColumnVisible.Name = "gvLeftColumnVisible";
            this.gvLeftColumnVisible.Width = 24;
            this.gvLeftColumnVisible.ReadOnly = true;
            // 
            // gvLeftColumnDelete
            // 
            this.gvLeftColumnDelete.Name = "gvLeftColumnDelete";
            this.gvLeftColumnDelete.Width = 24;
            this.gvLeftColumnDelete.ReadOnly = true;
            // 
            // gvLeftColumnUp
            // 
            this.gvLeftColumnUp.Name = "gvLeftColumnUp";
            this.gvLeftColumnUp.Width = 24;
            this.gvLeftColumnUp.ReadOnly = true;
            // 
            // gvLeftColumnDown
            // 
            this.gvLeftColumnDown.Name = "gvLeftColumnDown";
            this.gvLeftColumnDown.Width = 24;
            this.gvLeftColumnDown.ReadOnly = true;
            // 
            // btnNew
            // 
            this.btnNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnNew.Name = "btnNew";
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnSave
            // 
            this.btnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnAddImage
            // 
            this.btnAddImage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddImage.Name = "btnAddImage";
            this.btnAddImage.Click += new System.EventHandler(this.btnAddImage_Click);
            // 
            // btnAddText
            // 
            this.btnAddText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddText.Name = "btnAddText";
            this.btnAddText.Click += new System.EventHandler(this.btnAddText_Click);
            // 
            // btnAddRectangle
            // 
            this.btnAddRectangle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddRectangle.Name = "btnAddRectangle";
            this.btnAddRectangle.Click += new System.EventHandler(this.btnAddRectangle_Click);
            // 
            // btnAddEllipse
            // 
            this.btnAddEllipse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddEllipse.Name = "btnAddEllipse";
            this.btnAddEllipse.Click += new System.EventHandler(this.btnAddEllipse_Click);
            // 
            // btnAddTriangle
            // 
            this.btnAddTriangle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddTriangle.Name = "btnAddTriangle";
            this.btnAddTriangle.Click += new System.EventHandler(this.btnAddTriangle_Click);
            // 
            // btnColor
            // 
            this.btnColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnColor.Name = "btnColor";
            this.btnColor.Click += new System.EventHandler(this.toolStripButton2_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // btnDuration
            // 
            this.btnDuration.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnDuration.Name = "btnDuration";
            this.btnDuration.Click += new System.EventHandler(this.btnDuration_Click);
            // 
            // btnFPS
            // 
            this.btnFPS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnFPS.Name = "btnFPS";
            this.btnFPS.Click += new System.EventHandler(this.btnFPS_Click);
            // 
            // btnAddLayer
            // 
            this.btnAddLayer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnAddLayer.Name = "btnAddLayer";
            this.btnAddLayer.Click += new System.EventHandler(this.btnAddLayer_Click);
            // 
            // btnPlayBackwards
            // 
            this.btnPlayBackwards.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPlayBackwards.Name = "btnPlayBackwards";
            this.btnPlayBackwards.Click += new System.EventHandler(this.btnPlayBackwards_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnPause
            // 
            this.btnPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnPause.Name = "btnPause";
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click_1);
            // 
            // btnExport
            // 
            this.btnExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            // 
            // popupAddNewSymbol
            // 
            this.popupAddNewSymbol.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.imageToolStripMenuItem,
                        this.textToolStripMenuItem,
                        this.rectangleToolStripMenuItem,
                        this.ellipseToolStripMenuItem,
                        this.triangleToolStripMenuItem});
            this.popupAddNewSymbol.Name = "popupAddNewSymbol";
            // 
            // popupmenuCanvasResolution
            // 
            this.popupmenuCanvasResolution.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.customToolStripMenuItem});
            this.popupmenuCanvasResolution.Name = "popupmenuCanvasResolution";
            this.popupmenuCanvasResolution.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.popupmenuCanvasResolution_ItemClicked);
            // 
            // popupmenuRightClickOnFrame
            // 
            this.popupmenuRightClickOnFrame.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.menuitemInsertOrRemoveKeyFrame,
                        this.toolStripSeparator9,
                        this.copyToolStripMenuItem,
                        this.toolStripSeparator10,
                        this.pasteToolStripMenuItem,
                        this.toolStripSeparator11,
                        this.menuitemPreviousKeyFrame,
                        this.toolStripSeparator12,
                        this.menuitemNextKeyFrame});
            this.popupmenuRightClickOnFrame.Name = "popupmenuRightClickOnFrame";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.contentsToolStripMenuItem,
                        this.buyNowToolStripMenuItem,
                        this.updatesToolStripMenuItem,
                        this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // buyNowToolStripMenuItem
            // 
            this.buyNowToolStripMenuItem.Name = "buyNowToolStripMenuItem";
            this.buyNowToolStripMenuItem.Click += new System.EventHandler(this.buyNowToolStripMenuItem_Click);
            // 
            // updatesToolStripMenuItem
            // 
            this.updatesToolStripMenuItem.Name = "updatesToolStripMenuItem";
            this.updatesToolStripMenuItem.Click += new System.EventHandler(this.updatesToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // offerToolStripMenuItem
            // 
            this.offerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.purchaseLifetimeToolStripMenuItem});
            this.offerToolStripMenuItem.Name = "offerToolStripMenuItem";
            // 
            // purchaseLifetimeToolStripMenuItem
            // 
            this.purchaseLifetimeToolStripMenuItem.Name = "purchaseLifetimeToolStripMenuItem";
            this.purchaseLifetimeToolStripMenuItem.Click += new System.EventHandler(this.purchaseLifetimeToolStripMenuItem_Click);
            // 
            // imageToolStripMenuItem
            // 
            this.imageToolStripMenuItem.Name = "imageToolStripMenuItem";
            this.imageToolStripMenuItem.Click += new System.EventHandler(this.imageToolStripMenuItem_Click);
            // 
            // textToolStripMenuItem
            // 
            this.textToolStripMenuItem.Name = "textToolStripMenuItem";
            this.textToolStripMenuItem.Click += new System.EventHandler(this.textToolStripMenuItem_Click);
            // 
            // rectangleToolStripMenuItem
            // 
            this.rectangleToolStripMenuItem.Name = "rectangleToolStripMenuItem";
            this.rectangleToolStripMenuItem.Click += new System.EventHandler(this.rectangleToolStripMenuItem_Click);
            // 
            // ellipseToolStripMenuItem
            // 
            this.ellipseToolStripMenuItem.Name = "ellipseToolStripMenuItem";
            this.ellipseToolStripMenuItem.Click += new System.EventHandler(this.ellipseToolStripMenuItem_Click);
            // 
            // triangleToolStripMenuItem
            // 
            this.triangleToolStripMenuItem.Name = "triangleToolStripMenuItem";
            this.triangleToolStripMenuItem.Click += new System.EventHandler(this.triangleToolStripMenuItem_Click);
            // 
            // customToolStripMenuItem
            // 
            this.customToolStripMenuItem.Name = "customToolStripMenuItem";
            // 
            // menuitemInsertOrRemoveKeyFrame
            // 
            this.menuitemInsertOrRemoveKeyFrame.Name = "menuitemInsertOrRemoveKeyFrame";
            this.menuitemInsertOrRemoveKeyFrame.Click += new System.EventHandler(this.insertOrRemoveKeyframeToolStripMenuItem_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.fXSToolStripMenuItem,
                        this.transparencyToolStripMenuItem,
                        this.spacialToolStripMenuItem});
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            // 
            // fXSToolStripMenuItem
            // 
            this.fXSToolStripMenuItem.Name = "fXSToolStripMenuItem";
            this.fXSToolStripMenuItem.Click += new System.EventHandler(this.fXSToolStripMenuItem_Click);
            // 
            // transparencyToolStripMenuItem
            // 
            this.transparencyToolStripMenuItem.Name = "transparencyToolStripMenuItem";
            this.transparencyToolStripMenuItem.Click += new System.EventHandler(this.transparencyToolStripMenuItem_Click);
            // 
            // spacialToolStripMenuItem
            // 
            this.spacialToolStripMenuItem.Name = "spacialToolStripMenuItem";
            this.spacialToolStripMenuItem.Click += new System.EventHandler(this.spacialToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.fXSToolStripMenuItem1,
                        this.transparencyToolStripMenuItem1,
                        this.spacialToolStripMenuItem1});
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            // 
            // fXSToolStripMenuItem1
            // 
            this.fXSToolStripMenuItem1.Name = "fXSToolStripMenuItem1";
            this.fXSToolStripMenuItem1.Click += new System.EventHandler(this.fXSToolStripMenuItem1_Click);
            // 
            // transparencyToolStripMenuItem1
            // 
            this.transparencyToolStripMenuItem1.Name = "transparencyToolStripMenuItem1";
            this.transparencyToolStripMenuItem1.Click += new System.EventHandler(this.transparencyToolStripMenuItem1_Click);
            // 
            // spacialToolStripMenuItem1
            // 
            this.spacialToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                        this.xToolStripMenuItem,
                        this.yToolStripMenuItem,
                        this.xAndYToolStripMenuItem,
                        this.wToolStripMenuItem,
                        this.hToolStripMenuItem,
                        this.wAndHToolStripMenuItem,
                        this.xYWHToolStripMenuItem,
                        this.rotationToolStripMenuItem});
            this.spacialToolStripMenuItem1.Name = "spacialToolStripMenuItem1";
            // 
            // xToolStripMenuItem
            // 
            this.xToolStripMenuItem.Name = "xToolStripMenuItem";
            this.xToolStripMenuItem.Click += new System.EventHandler(this.xToolStripMenuItem_Click);
            // 
            // yToolStripMenuItem
            // 
            this.yToolStripMenuItem.Name = "yToolStripMenuItem";
            this.yToolStripMenuItem.Click += new System.EventHandler(this.yToolStripMenuItem_Click);
            // 
            // xAndYToolStripMenuItem
            // 
            this.xAndYToolStripMenuItem.Name = "xAndYToolStripMenuItem";
            this.xAndYToolStripMenuItem.Click += new System.EventHandler(this.xAndYToolStripMenuItem_Click);
            // 
            // wToolStripMenuItem
            // 
            this.wToolStripMenuItem.Name = "wToolStripMenuItem";
            this.wToolStripMenuItem.Click += new System.EventHandler(this.wToolStripMenuItem_Click);
            // 
            // hToolStripMenuItem
            // 
            this.hToolStripMenuItem.Name = "hToolStripMenuItem";
            this.hToolStripMenuItem.Click += new System.EventHandler(this.hToolStripMenuItem_Click);
            // 
            // wAndHToolStripMenuItem
            // 
            this.wAndHToolStripMenuItem.Name = "wAndHToolStripMenuItem";
            this.wAndHToolStripMenuItem.Click += new System.EventHandler(this.wAndHToolStripMenuItem_Click);
            // 
            // xYWHToolStripMenuItem
            // 
            this.xYWHToolStripMenuItem.Name = "xYWHToolStripMenuItem";
            this.xYWHToolStripMenuItem.Click += new System.EventHandler(this.xYWHToolStripMenuItem_Click);
            // 
            // rotationToolStripMenuItem
            // 
            this.rotationToolStripMenuItem.Name = "rotationToolStripMenuItem";
            this.rotationToolStripMenuItem.Click += new System.EventHandler(this.rotationToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // menuitemPreviousKeyFrame
            // 
            this.menuitemPreviousKeyFrame.Name = "menuitemPreviousKeyFrame";
            this.menuitemPreviousKeyFrame.Click += new System.EventHandler(this.menuitemPreviousKeyFrame_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            // 
            // menuitemNextKeyFrame
            // 
            this.menuitemNextKeyFrame.Name = "menuitemNextKeyFrame";
            this.menuitemNextKeyFrame.Click += new System.EventHandler(this.menuitemNextKeyFrame_Click);
            // 
            // timerUpdateViewportAfterSizeChange
            // 
            this.timerUpdateViewportAfterSizeChange.Tick += new System.EventHandler(this.timerUpdateViewportAfterSizeChange_Tick);
            // 
            // timerMoveGVRightHorizontalOffset
            // 
            this.timerMoveGVRightHorizontalOffset.Tick += new System.EventHandler(this.timerMoveGVRightHorizontalOffset_Tick);
            // 
            // timerRenableGVRightFrameMovingLimitCalculation
            // 
            this.timerRenableGVRightFrameMovingLimitCalculation.Tick += new System.EventHandler(this.timerRenableGVRightFrameMovingLimitCalculation_Tick);
            // 
            // timerSelectGVRowAfterFXSAddition
            // 
            this.timerSelectGVRowAfterFXSAddition.Tick += new System.EventHandler(this.timerSelectGVRowAfterFXSAddition_Tick);
            // 
            // timerForcePbImagePaint
            // 
            this.timerForcePbImagePaint.Tick += new System.EventHandler(this.timerForcePbImagePaint_Tick);
            // 
            // timerPlaying
            // 
            this.timerPlaying.Tick += new System.EventHandler(this.timerPlaying_Tick);
            // 
            // timerExporting
            // 
            this.timerExporting.Tick += new System.EventHandler(this.timerExporting_Tick);
            // 
            // timerExportGIF_Step_1
            // 
            this.timerExportGIF_Step_1.Tick += new System.EventHandler(this.timerExportGIF_Step_1_Tick);
            // 
            // timerExportGIF_Step_2
            // 
            this.timerExportGIF_Step_2.Tick += new System.EventHandler(this.timerExportGIF_Step_2_Tick);
            // 
            // timerExportGIFCheckFFmpegProgress
            // 
            this.timerExportGIFCheckFFmpegProgress.Tick += new System.EventHandler(this.timerExportGIFCheckFFmpegProgress_Tick);
            // 
            // timerExportGIFStep3
            // 
            this.timerExportGIFStep3.Tick += new System.EventHandler(this.timerExportGIFStep3_Tick);
            // 
            // timerExportWebp_Step_1
            // 
            this.timerExportWebp_Step_1.Tick += new System.EventHandler(this.timerExportWebp_Step_1_Tick);
            // 
            // Form1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1280, 780);
            this.Controls.Add(this.panelExportProgress);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.panelViewport);
            this.Controls.Add(this.tabControlFXSControls);
            this.Controls.Add(this.trackBarViewportZoom);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gvLeft);
            this.Controls.Add(this.gvRight);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCanvas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarViewportZoom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvRight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarRectangleBorderWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarEllipseBorderWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTriangleBorderWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarTransparencyValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpacialPositionLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpacialPositionTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpacialSizeWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpacialSizeHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarSpacialRotationAngle)).EndInit();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage0.ResumeLayout(false);
            this.tabPage0.PerformLayout();
            this.panelExportProgress.ResumeLayout(false);
            this.panelExportProgress.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControlFXSControls.ResumeLayout(false);
            this.panelViewport.ResumeLayout(false);
            this.panelViewport.PerformLayout();
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.Panel panelViewport;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.PictureBox pbCanvas;
        private System.Windows.Forms.TabControl tabControlFXSControls;
        private System.Windows.Forms.TrackBar trackBarViewportZoom;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnAllFXSVisibleState;
        private System.Windows.Forms.DataGridView gvLeft;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.Panel panelExportProgress;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar progressBarExport;
        private System.Windows.Forms.Button btnExportCancel;
        private System.Windows.Forms.TabPage tabPage0;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.TabPage tabPage7;
        private System.Windows.Forms.PictureBox pbImageImage;
        private System.Windows.Forms.Button btnImageOpen;
        private System.Windows.Forms.Button btnImageLibrary;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxTextText;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxTextFontName;
        private System.Windows.Forms.Button btnTextFontChange;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button btnTextFaceColor;
        private System.Windows.Forms.Button btnTextAlignmentLeft;
        private System.Windows.Forms.Button btnTextAlignmentCenter;
        private System.Windows.Forms.Button btnTextAlignmentRight;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnRectangleBorderColor;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TrackBar trackBarRectangleBorderWidth;
        private System.Windows.Forms.CheckBox checkBoxRectangleFill;
        private System.Windows.Forms.Button btnRectangleFillColor;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnEllipseBorderColor;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TrackBar trackBarEllipseBorderWidth;
        private System.Windows.Forms.CheckBox checkBoxEllipseFill;
        private System.Windows.Forms.Button btnEllipseFillColor;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Button btnTriangleBorderColor;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TrackBar trackBarTriangleBorderWidth;
        private System.Windows.Forms.CheckBox checkBoxTriangleFill;
        private System.Windows.Forms.Button btnTriangleFillColor;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TrackBar trackBarTransparencyValue;
        private System.Windows.Forms.TextBox textBoxTransparencyValue;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TrackBar trackBarSpacialPositionLeft;
        private System.Windows.Forms.TextBox textBoxSpacialPositionLeft;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TrackBar trackBarSpacialPositionTop;
        private System.Windows.Forms.TextBox textBoxSpacialPositionTop;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TrackBar trackBarSpacialSizeWidth;
        private System.Windows.Forms.TextBox textBoxSpacialSizeWidth;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TrackBar trackBarSpacialSizeHeight;
        private System.Windows.Forms.TextBox textBoxSpacialSizeHeight;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TrackBar trackBarSpacialRotationAngle;
        private System.Windows.Forms.TextBox textBoxSpacialRotationAngle;
        private System.Windows.Forms.CheckBox checkBoxSpacialKeepAspectRatio;
        private System.Windows.Forms.Button btnSpacialRotationSetToZero;
        private System.Windows.Forms.Button btnSpacialRotationPlus90;
        private System.Windows.Forms.Button btnSpacialRotationMinus90;
        private System.Windows.Forms.Button btnSpacialAlignmentHorizontalLeft;
        private System.Windows.Forms.Button btnSpacialAlignmentHorizontalCenter;
        private System.Windows.Forms.Button btnSpacialAlignmentHorizontalRight;
        private System.Windows.Forms.Button btnSpacialAlignmentVerticalTop;
        private System.Windows.Forms.Button btnSpacialAlignmentVerticalCenter;
        private System.Windows.Forms.Button btnSpacialAlignmentVerticalBottom;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripButton btnNew;
        private System.Windows.Forms.ToolStripButton btnOpen;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.ToolStripButton btnAddImage;
        private System.Windows.Forms.ToolStripButton btnAddText;
        private System.Windows.Forms.ToolStripButton btnAddRectangle;
        private System.Windows.Forms.ToolStripButton btnAddEllipse;
        private System.Windows.Forms.ToolStripButton btnAddTriangle;
        private System.Windows.Forms.ToolStripButton btnColor;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton3;
        private System.Windows.Forms.ToolStripButton btnDuration;
        private System.Windows.Forms.ToolStripButton btnFPS;
        private System.Windows.Forms.ToolStripButton btnAddLayer;
        private System.Windows.Forms.ToolStripButton btnPlayBackwards;
        private System.Windows.Forms.ToolStripButton btnPlay;
        private System.Windows.Forms.ToolStripButton btnPause;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.ContextMenuStrip popupAddNewSymbol;
        private System.Windows.Forms.ContextMenuStrip popupmenuCanvasResolution;
        private System.Windows.Forms.ContextMenuStrip popupmenuRightClickOnFrame;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem buyNowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updatesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem offerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem purchaseLifetimeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem imageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem textToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rectangleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ellipseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem triangleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem customToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuitemInsertOrRemoveKeyFrame;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fXSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem transparencyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem spacialToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fXSToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem transparencyToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem spacialToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem xToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem yToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xAndYToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem hToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem wAndHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem xYWHToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem rotationToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem menuitemPreviousKeyFrame;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem menuitemNextKeyFrame;
        private System.Windows.Forms.DataGridViewImageColumn gvLeftColumnKind;
        private System.Windows.Forms.DataGridViewTextBoxColumn gvLeftColumnName;
        private System.Windows.Forms.DataGridViewImageColumn gvLeftColumnVisible;
        private System.Windows.Forms.DataGridViewImageColumn gvLeftColumnDelete;
        private System.Windows.Forms.DataGridViewImageColumn gvLeftColumnUp;
        private System.Windows.Forms.DataGridViewImageColumn gvLeftColumnDown;
        private System.Windows.Forms.Timer timerSelectGVRowAfterFXSAddition;
        private System.Windows.Forms.Timer timerForcePbImagePaint;
        private System.Windows.Forms.Timer timerPlaying;
        private System.Windows.Forms.Timer timerExporting;
        private System.Windows.Forms.Timer timerExportGIF_Step_1;
        private System.Windows.Forms.Timer timerExportGIF_Step_2;
        private System.Windows.Forms.Timer timerExportGIFCheckFFmpegProgress;
        private System.Windows.Forms.Timer timerExportGIFStep3;
        private System.Windows.Forms.Timer timerExportWebp_Step_1;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}
