namespace RenteRo
{
    partial class FormMain
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newBookToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fullScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.counterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showMarkerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showMarkerLRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showMagnifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.fitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom25 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom50 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom75 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom100 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom150 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom200 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom300 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom400 = new System.Windows.Forms.ToolStripMenuItem();
            this.zoom500 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.liveViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.endLiveViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.captureToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.captureEnterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cropAndCaptureLREnterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.testCaptureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.doubleReplaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.leftReplaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.rightReplaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.insertCaptureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceCaptureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetCounterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.cropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cropAndCaptureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.manualCropModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoCropModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSepVGlass = new System.Windows.Forms.ToolStripSeparator();
            this.liftUpVShapeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liftDownVShapeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.captureSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bookInfomationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.slaveConnectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connectToSlaveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.invertCameraToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cropToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.showLogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutRenteRoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.checkUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.onlineSupportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.activationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deactivateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMain = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.tblThumb = new System.Windows.Forms.TableLayoutPanel();
            this.pnTopLeft = new System.Windows.Forms.Panel();
            this.cameraMode = new RenteRo.Parts.CameraSwitchMode();
            this.timerBtn = new RenteRo.Parts.TimerButton();
            this.tgBtnReplace = new RenteRo.Parts.ToggleButton();
            this.tgBtnInsert = new RenteRo.Parts.ToggleButton();
            this.lblCropMode = new System.Windows.Forms.Label();
            this.imgCropMode = new System.Windows.Forms.ImageList(this.components);
            this.lblManualCrop = new System.Windows.Forms.Label();
            this.lblAutoCrop = new System.Windows.Forms.Label();
            this.cameraControl1 = new CanonSDK.CameraControl();
            this.cameraControl2 = new CanonSDK.CameraControl();
            this.masterControl = new TCPConnect.Master.MasterControl();
            this.capThumb = new ThumbPagesControl.CaptureThumb(this.components);
            this.tblCapture = new System.Windows.Forms.TableLayoutPanel();
            this.pnCapture = new System.Windows.Forms.Panel();
            this.tblLeft = new System.Windows.Forms.TableLayoutPanel();
            this.tblLCDLeft = new System.Windows.Forms.TableLayoutPanel();
            this.lblCamLeft = new System.Windows.Forms.Label();
            this.batCamLeft = new RenteRo.Parts.Battery();
            this.camLCDLeft = new RenteRo.Parts.CameraLCD();
            this.picLeft = new PictureControl.PicViewControl(this.components);
            this.pgBarLeft = new RenteRo.Parts.ProgressLabel();
            this.tblRight = new System.Windows.Forms.TableLayoutPanel();
            this.tblLCDRight = new System.Windows.Forms.TableLayoutPanel();
            this.lblCamRight = new System.Windows.Forms.Label();
            this.batCamRight = new RenteRo.Parts.Battery();
            this.camLCDRight = new RenteRo.Parts.CameraLCD();
            this.picRight = new PictureControl.PicViewControl(this.components);
            this.pgBarRight = new RenteRo.Parts.ProgressLabel();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.tmReCamera = new System.Windows.Forms.Timer(this.components);
            this.tmReCam2 = new System.Windows.Forms.Timer(this.components);
            this.tmReEnter = new System.Windows.Forms.Timer(this.components);
            this.tmTimer = new System.Windows.Forms.Timer(this.components);
            this.menuMain.SuspendLayout();
            this.statusMain.SuspendLayout();
            this.tblMain.SuspendLayout();
            this.tblThumb.SuspendLayout();
            this.pnTopLeft.SuspendLayout();
            this.tblCapture.SuspendLayout();
            this.pnCapture.SuspendLayout();
            this.tblLeft.SuspendLayout();
            this.tblLCDLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLeft)).BeginInit();
            this.tblRight.SuspendLayout();
            this.tblLCDRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picRight)).BeginInit();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.captureToolStripMenuItem1,
            this.settingToolStripMenuItem1,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(1024, 24);
            this.menuMain.TabIndex = 0;
            this.menuMain.Text = "menuMain";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newBookToolStripMenuItem,
            this.toolStripSeparator1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // newBookToolStripMenuItem
            // 
            this.newBookToolStripMenuItem.Name = "newBookToolStripMenuItem";
            this.newBookToolStripMenuItem.Text = "&New book...";
            this.newBookToolStripMenuItem.Click += new System.EventHandler(this.newBookToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBarToolStripMenuItem,
            this.statusBarToolStripMenuItem,
            this.fullScreenToolStripMenuItem,
            this.toolStripSeparator2,
            this.counterToolStripMenuItem,
            this.showGridToolStripMenuItem,
            this.showMarkerToolStripMenuItem,
            this.showMarkerLRToolStripMenuItem,
            this.showMagnifyToolStripMenuItem,
            this.toolStripSeparator3,
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.toolStripSeparator13,
            this.fitToolStripMenuItem,
            this.zoom25,
            this.zoom50,
            this.zoom75,
            this.zoom100,
            this.zoom150,
            this.zoom200,
            this.zoom300,
            this.zoom400,
            this.zoom500,
            this.toolStripSeparator4,
            this.liveViewToolStripMenuItem,
            this.endLiveViewToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // menuBarToolStripMenuItem
            // 
            this.menuBarToolStripMenuItem.Checked = true;
            this.menuBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuBarToolStripMenuItem.Name = "menuBarToolStripMenuItem";
            this.menuBarToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.M)));
            this.menuBarToolStripMenuItem.Text = "Menu bar";
            this.menuBarToolStripMenuItem.Click += new System.EventHandler(this.menuBarToolStripMenuItem_Click);
            // 
            // statusBarToolStripMenuItem
            // 
            this.statusBarToolStripMenuItem.Checked = true;
            this.statusBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            this.statusBarToolStripMenuItem.Text = "Status bar";
            this.statusBarToolStripMenuItem.Click += new System.EventHandler(this.statusBarToolStripMenuItem_Click);
            // 
            // fullScreenToolStripMenuItem
            // 
            this.fullScreenToolStripMenuItem.Name = "fullScreenToolStripMenuItem";
            this.fullScreenToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F11;
            this.fullScreenToolStripMenuItem.Text = "Full screen";
            this.fullScreenToolStripMenuItem.Click += new System.EventHandler(this.fullScreenToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // counterToolStripMenuItem
            // 
            this.counterToolStripMenuItem.Name = "counterToolStripMenuItem";
            this.counterToolStripMenuItem.Text = "Page number";
            this.counterToolStripMenuItem.Click += new System.EventHandler(this.counterToolStripMenuItem_Click);
            // 
            // showGridToolStripMenuItem
            // 
            this.showGridToolStripMenuItem.Name = "showGridToolStripMenuItem";
            this.showGridToolStripMenuItem.Text = "Grid";
            this.showGridToolStripMenuItem.Click += new System.EventHandler(this.showGridToolStripMenuItem_Click);
            // 
            // showMarkerToolStripMenuItem
            // 
            this.showMarkerToolStripMenuItem.Name = "showMarkerToolStripMenuItem";
            this.showMarkerToolStripMenuItem.Text = "Crop marker";
            this.showMarkerToolStripMenuItem.Click += new System.EventHandler(this.showMarkerToolStripMenuItem_Click);
            // 
            // showMarkerLRToolStripMenuItem
            // 
            this.showMarkerLRToolStripMenuItem.Name = "showMarkerLRToolStripMenuItem";
            this.showMarkerLRToolStripMenuItem.Text = "Crop marker, left and right linked";
            this.showMarkerLRToolStripMenuItem.Click += new System.EventHandler(this.showMarkerLRToolStripMenuItem_Click);
            // 
            // showMagnifyToolStripMenuItem
            // 
            this.showMagnifyToolStripMenuItem.Name = "showMagnifyToolStripMenuItem";
            this.showMagnifyToolStripMenuItem.ShortcutKeyDisplayString = "M";
            this.showMagnifyToolStripMenuItem.Text = "Magnifier";
            this.showMagnifyToolStripMenuItem.Click += new System.EventHandler(this.showMagnifyToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // zoomInToolStripMenuItem
            // 
            this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
            this.zoomInToolStripMenuItem.ShortcutKeyDisplayString = "I";
            this.zoomInToolStripMenuItem.Text = "Zoom in";
            this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.zoomInToolStripMenuItem_Click);
            // 
            // zoomOutToolStripMenuItem
            // 
            this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
            this.zoomOutToolStripMenuItem.ShortcutKeyDisplayString = "O";
            this.zoomOutToolStripMenuItem.Text = "Zoom out";
            this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.zoomOutToolStripMenuItem_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            // 
            // fitToolStripMenuItem
            // 
            this.fitToolStripMenuItem.Name = "fitToolStripMenuItem";
            this.fitToolStripMenuItem.Text = "Fit";
            this.fitToolStripMenuItem.Click += new System.EventHandler(this.fitToolStripMenuItem_Click);
            // 
            // zoom25
            // 
            this.zoom25.Name = "zoom25";
            this.zoom25.Text = "25 %";
            this.zoom25.Click += new System.EventHandler(this.zoom25_Click);
            // 
            // zoom50
            // 
            this.zoom50.Name = "zoom50";
            this.zoom50.Text = "50 %";
            this.zoom50.Click += new System.EventHandler(this.zoom50_Click);
            // 
            // zoom75
            // 
            this.zoom75.Name = "zoom75";
            this.zoom75.Text = "75 %";
            this.zoom75.Click += new System.EventHandler(this.zoom75_Click);
            // 
            // zoom100
            // 
            this.zoom100.Name = "zoom100";
            this.zoom100.Text = "100 %";
            this.zoom100.Click += new System.EventHandler(this.zoom100_Click);
            // 
            // zoom150
            // 
            this.zoom150.Name = "zoom150";
            this.zoom150.Text = "150 %";
            this.zoom150.Click += new System.EventHandler(this.zoom150_Click);
            // 
            // zoom200
            // 
            this.zoom200.Name = "zoom200";
            this.zoom200.Text = "200 %";
            this.zoom200.Click += new System.EventHandler(this.zoom200_Click);
            // 
            // zoom300
            // 
            this.zoom300.Name = "zoom300";
            this.zoom300.Text = "300 %";
            this.zoom300.Click += new System.EventHandler(this.zoom300_Click);
            // 
            // zoom400
            // 
            this.zoom400.Name = "zoom400";
            this.zoom400.Text = "400 %";
            this.zoom400.Click += new System.EventHandler(this.zoom400_Click);
            // 
            // zoom500
            // 
            this.zoom500.Name = "zoom500";
            this.zoom500.Text = "500 %";
            this.zoom500.Click += new System.EventHandler(this.zoom500_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            // 
            // liveViewToolStripMenuItem
            // 
            this.liveViewToolStripMenuItem.Name = "liveViewToolStripMenuItem";
            this.liveViewToolStripMenuItem.Text = "Live view";
            this.liveViewToolStripMenuItem.Click += new System.EventHandler(this.liveViewToolStripMenuItem_Click);
            // 
            // endLiveViewToolStripMenuItem
            // 
            this.endLiveViewToolStripMenuItem.Name = "endLiveViewToolStripMenuItem";
            this.endLiveViewToolStripMenuItem.Text = "End live view";
            this.endLiveViewToolStripMenuItem.Click += new System.EventHandler(this.endLiveViewToolStripMenuItem_Click);
            // 
            // captureToolStripMenuItem1
            // 
            this.captureToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.captureEnterToolStripMenuItem,
            this.cropAndCaptureLREnterToolStripMenuItem,
            this.testCaptureToolStripMenuItem,
            this.toolStripSeparator5,
            this.doubleReplaceToolStripMenuItem,
            this.leftReplaceToolStripMenuItem,
            this.rightReplaceToolStripMenuItem,
            this.toolStripSeparator6,
            this.insertCaptureToolStripMenuItem,
            this.replaceCaptureToolStripMenuItem,
            this.resetCounterToolStripMenuItem,
            this.toolStripSeparator7,
            this.cropToolStripMenuItem,
            this.cropAndCaptureToolStripMenuItem,
            this.toolStripSeparator14,
            this.manualCropModeToolStripMenuItem,
            this.autoCropModeToolStripMenuItem,
            this.toolStripSepVGlass,
            this.liftUpVShapeToolStripMenuItem,
            this.liftDownVShapeToolStripMenuItem});
            this.captureToolStripMenuItem1.Name = "captureToolStripMenuItem1";
            this.captureToolStripMenuItem1.Text = "Capture";
            // 
            // captureEnterToolStripMenuItem
            // 
            this.captureEnterToolStripMenuItem.Name = "captureEnterToolStripMenuItem";
            this.captureEnterToolStripMenuItem.ShortcutKeyDisplayString = "Enter";
            this.captureEnterToolStripMenuItem.Text = "Capture";
            this.captureEnterToolStripMenuItem.Click += new System.EventHandler(this.captureEnterToolStripMenuItem_Click);
            // 
            // cropAndCaptureLREnterToolStripMenuItem
            // 
            this.cropAndCaptureLREnterToolStripMenuItem.Enabled = false;
            this.cropAndCaptureLREnterToolStripMenuItem.Name = "cropAndCaptureLREnterToolStripMenuItem";
            this.cropAndCaptureLREnterToolStripMenuItem.ShortcutKeyDisplayString = "Enter";
            this.cropAndCaptureLREnterToolStripMenuItem.Text = "Crop and capture";
            // 
            // testCaptureToolStripMenuItem
            // 
            this.testCaptureToolStripMenuItem.Name = "testCaptureToolStripMenuItem";
            this.testCaptureToolStripMenuItem.ShortcutKeyDisplayString = "+";
            this.testCaptureToolStripMenuItem.Text = "Test capture";
            this.testCaptureToolStripMenuItem.Click += new System.EventHandler(this.testCaptureToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            // 
            // doubleReplaceToolStripMenuItem
            // 
            this.doubleReplaceToolStripMenuItem.Name = "doubleReplaceToolStripMenuItem";
            this.doubleReplaceToolStripMenuItem.ShortcutKeyDisplayString = "-";
            this.doubleReplaceToolStripMenuItem.Text = "Replace both pages";
            this.doubleReplaceToolStripMenuItem.Click += new System.EventHandler(this.doubleReplaceToolStripMenuItem_Click);
            // 
            // leftReplaceToolStripMenuItem
            // 
            this.leftReplaceToolStripMenuItem.Name = "leftReplaceToolStripMenuItem";
            this.leftReplaceToolStripMenuItem.ShortcutKeyDisplayString = "/";
            this.leftReplaceToolStripMenuItem.Text = "Replace left page";
            this.leftReplaceToolStripMenuItem.Click += new System.EventHandler(this.leftReplaceToolStripMenuItem_Click);
            // 
            // rightReplaceToolStripMenuItem
            // 
            this.rightReplaceToolStripMenuItem.Name = "rightReplaceToolStripMenuItem";
            this.rightReplaceToolStripMenuItem.ShortcutKeyDisplayString = "*";
            this.rightReplaceToolStripMenuItem.Text = "Replace right page";
            this.rightReplaceToolStripMenuItem.Click += new System.EventHandler(this.rightReplaceToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            // 
            // insertCaptureToolStripMenuItem
            // 
            this.insertCaptureToolStripMenuItem.Enabled = false;
            this.insertCaptureToolStripMenuItem.Name = "insertCaptureToolStripMenuItem";
            this.insertCaptureToolStripMenuItem.ShortcutKeyDisplayString = "Ins";
            this.insertCaptureToolStripMenuItem.Text = "Insert mode";
            this.insertCaptureToolStripMenuItem.Click += new System.EventHandler(this.insertCaptureToolStripMenuItem_Click);
            this.insertCaptureToolStripMenuItem.EnabledChanged += new System.EventHandler(this.insertCaptureToolStripMenuItem_EnabledChanged);
            // 
            // replaceCaptureToolStripMenuItem
            // 
            this.replaceCaptureToolStripMenuItem.Enabled = false;
            this.replaceCaptureToolStripMenuItem.Name = "replaceCaptureToolStripMenuItem";
            this.replaceCaptureToolStripMenuItem.ShortcutKeyDisplayString = "Del";
            this.replaceCaptureToolStripMenuItem.Text = "Replace mode";
            this.replaceCaptureToolStripMenuItem.Click += new System.EventHandler(this.replaceCaptureToolStripMenuItem_Click);
            this.replaceCaptureToolStripMenuItem.EnabledChanged += new System.EventHandler(this.replaceCaptureToolStripMenuItem_EnabledChanged);
            // 
            // resetCounterToolStripMenuItem
            // 
            this.resetCounterToolStripMenuItem.Name = "resetCounterToolStripMenuItem";
            this.resetCounterToolStripMenuItem.Text = "Reset counter";
            this.resetCounterToolStripMenuItem.Click += new System.EventHandler(this.resetCounterToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            // 
            // cropToolStripMenuItem
            // 
            this.cropToolStripMenuItem.Enabled = false;
            this.cropToolStripMenuItem.Name = "cropToolStripMenuItem";
            this.cropToolStripMenuItem.ShortcutKeyDisplayString = "C";
            this.cropToolStripMenuItem.Text = "Crop";
            this.cropToolStripMenuItem.Click += new System.EventHandler(this.cropToolStripMenuItem_Click);
            // 
            // cropAndCaptureToolStripMenuItem
            // 
            this.cropAndCaptureToolStripMenuItem.Enabled = false;
            this.cropAndCaptureToolStripMenuItem.Name = "cropAndCaptureToolStripMenuItem";
            this.cropAndCaptureToolStripMenuItem.ShortcutKeyDisplayString = "Num 0";
            this.cropAndCaptureToolStripMenuItem.Text = "Crop and capture";
            this.cropAndCaptureToolStripMenuItem.Click += new System.EventHandler(this.cropAndCaptureToolStripMenuItem_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            // 
            // manualCropModeToolStripMenuItem
            // 
            this.manualCropModeToolStripMenuItem.Checked = true;
            this.manualCropModeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.manualCropModeToolStripMenuItem.Name = "manualCropModeToolStripMenuItem";
            this.manualCropModeToolStripMenuItem.Text = "Manual crop mode";
            this.manualCropModeToolStripMenuItem.Click += new System.EventHandler(this.manualCropModeToolStripMenuItem_Click);
            // 
            // autoCropModeToolStripMenuItem
            // 
            this.autoCropModeToolStripMenuItem.Name = "autoCropModeToolStripMenuItem";
            this.autoCropModeToolStripMenuItem.Text = "Auto crop mode";
            this.autoCropModeToolStripMenuItem.Click += new System.EventHandler(this.autoCropModeToolStripMenuItem_Click);
            // 
            // toolStripSepVGlass
            // 
            this.toolStripSepVGlass.Name = "toolStripSepVGlass";
            this.toolStripSepVGlass.Visible = false;
            // 
            // liftUpVShapeToolStripMenuItem
            // 
            this.liftUpVShapeToolStripMenuItem.Name = "liftUpVShapeToolStripMenuItem";
            this.liftUpVShapeToolStripMenuItem.ShortcutKeyDisplayString = "PgUp";
            this.liftUpVShapeToolStripMenuItem.Text = "Lift up V-shape";
            this.liftUpVShapeToolStripMenuItem.Visible = false;
            this.liftUpVShapeToolStripMenuItem.Click += new System.EventHandler(this.liftUpVShapeToolStripMenuItem_Click);
            // 
            // liftDownVShapeToolStripMenuItem
            // 
            this.liftDownVShapeToolStripMenuItem.Name = "liftDownVShapeToolStripMenuItem";
            this.liftDownVShapeToolStripMenuItem.ShortcutKeyDisplayString = "PgDn";
            this.liftDownVShapeToolStripMenuItem.Text = "Lift down V-shape";
            this.liftDownVShapeToolStripMenuItem.Visible = false;
            this.liftDownVShapeToolStripMenuItem.Click += new System.EventHandler(this.liftDownVShapeToolStripMenuItem_Click);
            // 
            // settingToolStripMenuItem1
            // 
            this.settingToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.captureSettingToolStripMenuItem,
            this.bookInfomationToolStripMenuItem,
            this.toolStripSeparator8,
            this.slaveConnectionToolStripMenuItem,
            this.connectToSlaveToolStripMenuItem,
            this.invertCameraToolStripMenuItem});
            this.settingToolStripMenuItem1.Name = "settingToolStripMenuItem1";
            this.settingToolStripMenuItem1.Text = "&Setting";
            // 
            // captureSettingToolStripMenuItem
            // 
            this.captureSettingToolStripMenuItem.Name = "captureSettingToolStripMenuItem";
            this.captureSettingToolStripMenuItem.Text = "Capture setting...";
            this.captureSettingToolStripMenuItem.Click += new System.EventHandler(this.captureSettingToolStripMenuItem_Click);
            // 
            // bookInfomationToolStripMenuItem
            // 
            this.bookInfomationToolStripMenuItem.Name = "bookInfomationToolStripMenuItem";
            this.bookInfomationToolStripMenuItem.Text = "Book information...";
            this.bookInfomationToolStripMenuItem.Click += new System.EventHandler(this.bookInfomationToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            // 
            // slaveConnectionToolStripMenuItem
            // 
            this.slaveConnectionToolStripMenuItem.Name = "slaveConnectionToolStripMenuItem";
            this.slaveConnectionToolStripMenuItem.Text = "Slave connection...";
            this.slaveConnectionToolStripMenuItem.Click += new System.EventHandler(this.slaveConnectionToolStripMenuItem_Click);
            // 
            // connectToSlaveToolStripMenuItem
            // 
            this.connectToSlaveToolStripMenuItem.Name = "connectToSlaveToolStripMenuItem";
            this.connectToSlaveToolStripMenuItem.Text = "Connect to slave";
            // 
            // invertCameraToolStripMenuItem
            // 
            this.invertCameraToolStripMenuItem.Name = "invertCameraToolStripMenuItem";
            this.invertCameraToolStripMenuItem.Text = "Invert cameras";
            this.invertCameraToolStripMenuItem.Click += new System.EventHandler(this.invertCameraToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cropToolStripMenuItem1,
            this.toolStripSeparator15,
            this.showLogToolStripMenuItem,
            this.settingToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Text = "&Tools";
            // 
            // cropToolStripMenuItem1
            // 
            this.cropToolStripMenuItem1.Name = "cropToolStripMenuItem1";
            this.cropToolStripMenuItem1.Text = "Crop";
            this.cropToolStripMenuItem1.Click += new System.EventHandler(this.cropToolStripMenuItem1_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            // 
            // showLogToolStripMenuItem
            // 
            this.showLogToolStripMenuItem.Name = "showLogToolStripMenuItem";
            this.showLogToolStripMenuItem.Text = "Show log";
            this.showLogToolStripMenuItem.Click += new System.EventHandler(this.showLogToolStripMenuItem_Click);
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Text = "Options";
            this.settingToolStripMenuItem.Click += new System.EventHandler(this.settingToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutRenteRoToolStripMenuItem,
            this.toolStripSeparator10,
            this.checkUpdateToolStripMenuItem,
            this.onlineSupportToolStripMenuItem,
            this.toolStripSeparator11,
            this.activationToolStripMenuItem,
            this.deactivateToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // aboutRenteRoToolStripMenuItem
            // 
            this.aboutRenteRoToolStripMenuItem.Name = "aboutRenteRoToolStripMenuItem";
            this.aboutRenteRoToolStripMenuItem.Text = "About RenteRo";
            this.aboutRenteRoToolStripMenuItem.Click += new System.EventHandler(this.aboutRenteRoToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            // 
            // checkUpdateToolStripMenuItem
            // 
            this.checkUpdateToolStripMenuItem.Name = "checkUpdateToolStripMenuItem";
            this.checkUpdateToolStripMenuItem.Text = "Check for update...";
            this.checkUpdateToolStripMenuItem.Click += new System.EventHandler(this.checkUpdateToolStripMenuItem_Click);
            // 
            // onlineSupportToolStripMenuItem
            // 
            this.onlineSupportToolStripMenuItem.Name = "onlineSupportToolStripMenuItem";
            this.onlineSupportToolStripMenuItem.Text = "Online support";
            this.onlineSupportToolStripMenuItem.Click += new System.EventHandler(this.onlineSupportToolStripMenuItem_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            // 
            // activationToolStripMenuItem
            // 
            this.activationToolStripMenuItem.Name = "activationToolStripMenuItem";
            this.activationToolStripMenuItem.Text = "Activation...";
            this.activationToolStripMenuItem.Click += new System.EventHandler(this.activationToolStripMenuItem_Click);
            // 
            // deactivateToolStripMenuItem
            // 
            this.deactivateToolStripMenuItem.Name = "deactivateToolStripMenuItem";
            this.deactivateToolStripMenuItem.Text = "Deactivate";
            this.deactivateToolStripMenuItem.Click += new System.EventHandler(this.deactivateToolStripMenuItem_Click);
            // 
            // statusMain
            // 
            this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusMain.Location = new System.Drawing.Point(0, 678);
            this.statusMain.Name = "statusMain";
            this.statusMain.Size = new System.Drawing.Size(1024, 22);
            this.statusMain.TabIndex = 2;
            this.statusMain.Text = "statusMain";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(0, 17);
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 2;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Controls.Add(this.tblThumb, 0, 0);
            this.tblMain.Controls.Add(this.tblCapture, 1, 0);
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 24);
            this.tblMain.Margin = new System.Windows.Forms.Padding(0);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 1;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Size = new System.Drawing.Size(1024, 654);
            this.tblMain.TabIndex = 1;
            // 
            // tblThumb
            // 
            this.tblThumb.ColumnCount = 1;
            this.tblThumb.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblThumb.Controls.Add(this.pnTopLeft, 0, 0);
            this.tblThumb.Controls.Add(this.capThumb, 0, 1);
            this.tblThumb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblThumb.Location = new System.Drawing.Point(0, 0);
            this.tblThumb.Margin = new System.Windows.Forms.Padding(0);
            this.tblThumb.Name = "tblThumb";
            this.tblThumb.RowCount = 2;
            this.tblThumb.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 164F));
            this.tblThumb.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblThumb.Size = new System.Drawing.Size(200, 654);
            this.tblThumb.TabIndex = 0;
            // 
            // pnTopLeft
            // 
            this.pnTopLeft.BackgroundImage = global::RenteRo.Properties.Resources.BgTopPanel;
            this.pnTopLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pnTopLeft.Controls.Add(this.cameraMode);
            this.pnTopLeft.Controls.Add(this.timerBtn);
            this.pnTopLeft.Controls.Add(this.tgBtnReplace);
            this.pnTopLeft.Controls.Add(this.tgBtnInsert);
            this.pnTopLeft.Controls.Add(this.lblCropMode);
            this.pnTopLeft.Controls.Add(this.lblManualCrop);
            this.pnTopLeft.Controls.Add(this.lblAutoCrop);
            this.pnTopLeft.Controls.Add(this.cameraControl1);
            this.pnTopLeft.Controls.Add(this.cameraControl2);
            this.pnTopLeft.Controls.Add(this.masterControl);
            this.pnTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnTopLeft.Location = new System.Drawing.Point(0, 0);
            this.pnTopLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pnTopLeft.Name = "pnTopLeft";
            this.pnTopLeft.Size = new System.Drawing.Size(200, 164);
            this.pnTopLeft.TabIndex = 0;
            // 
            // cameraMode
            // 
            this.cameraMode.Location = new System.Drawing.Point(4, 4);
            this.cameraMode.Name = "cameraMode";
            this.cameraMode.Size = new System.Drawing.Size(192, 36);
            this.cameraMode.TabIndex = 0;
            this.toolTip.SetToolTip(this.cameraMode, "Right camera: local or on the slave machine");
            this.cameraMode.Click += new System.EventHandler(this.cameraMode_Click);
            // 
            // timerBtn
            // 
            this.timerBtn.Location = new System.Drawing.Point(4, 46);
            this.timerBtn.Name = "timerBtn";
            this.timerBtn.Size = new System.Drawing.Size(100, 24);
            this.timerBtn.TabIndex = 1;
            this.toolTip.SetToolTip(this.timerBtn, "Timer capture and its delay in seconds");
            // 
            // tgBtnReplace
            // 
            this.tgBtnReplace.ButtonTypes = RenteRo.Parts.ToggleButton.ButtonType.Replace;
            this.tgBtnReplace.Location = new System.Drawing.Point(4, 72);
            this.tgBtnReplace.Name = "tgBtnReplace";
            this.tgBtnReplace.Selected = false;
            this.tgBtnReplace.TabIndex = 2;
            this.toolTip.SetToolTip(this.tgBtnReplace, "Replace (Del)");
            this.tgBtnReplace.Click += new System.EventHandler(this.tgBtnReplace_Click);
            // 
            // tgBtnInsert
            // 
            this.tgBtnInsert.ButtonTypes = RenteRo.Parts.ToggleButton.ButtonType.Insert;
            this.tgBtnInsert.Location = new System.Drawing.Point(48, 72);
            this.tgBtnInsert.Name = "tgBtnInsert";
            this.tgBtnInsert.Selected = false;
            this.tgBtnInsert.TabIndex = 3;
            this.toolTip.SetToolTip(this.tgBtnInsert, "Insert (Ins)");
            this.tgBtnInsert.Click += new System.EventHandler(this.tgBtnInsert_Click);
            // 
            // lblCropMode
            // 
            this.lblCropMode.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblCropMode.ImageIndex = 0;
            this.lblCropMode.ImageList = this.imgCropMode;
            this.lblCropMode.Location = new System.Drawing.Point(4, 114);
            this.lblCropMode.Name = "lblCropMode";
            this.lblCropMode.Size = new System.Drawing.Size(48, 24);
            this.lblCropMode.TabIndex = 4;
            this.toolTip.SetToolTip(this.lblCropMode, "Crop mode");
            this.lblCropMode.Click += new System.EventHandler(this.lblCropMode_Click);
            // 
            // imgCropMode
            // 
            this.imgCropMode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgCropMode.ImageStream")));
            this.imgCropMode.TransparentColor = System.Drawing.Color.Transparent;
            this.imgCropMode.Images.SetKeyName(0, "crop_manual.png");
            this.imgCropMode.Images.SetKeyName(1, "crop_auto.png");
            // 
            // lblManualCrop
            // 
            this.lblManualCrop.AutoSize = true;
            this.lblManualCrop.BackColor = System.Drawing.Color.Transparent;
            this.lblManualCrop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblManualCrop.ForeColor = System.Drawing.Color.Black;
            this.lblManualCrop.Location = new System.Drawing.Point(58, 112);
            this.lblManualCrop.Name = "lblManualCrop";
            this.lblManualCrop.Size = new System.Drawing.Size(65, 13);
            this.lblManualCrop.TabIndex = 5;
            this.lblManualCrop.Text = "Manual crop";
            this.lblManualCrop.Click += new System.EventHandler(this.lblManualCrop_Click);
            // 
            // lblAutoCrop
            // 
            this.lblAutoCrop.AutoSize = true;
            this.lblAutoCrop.BackColor = System.Drawing.Color.Transparent;
            this.lblAutoCrop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblAutoCrop.ForeColor = System.Drawing.Color.Gray;
            this.lblAutoCrop.Location = new System.Drawing.Point(58, 128);
            this.lblAutoCrop.Name = "lblAutoCrop";
            this.lblAutoCrop.Size = new System.Drawing.Size(53, 13);
            this.lblAutoCrop.TabIndex = 6;
            this.lblAutoCrop.Text = "Auto crop";
            this.lblAutoCrop.Click += new System.EventHandler(this.lblAutoCrop_Click);
            // 
            // cameraControl1
            // 
            this.cameraControl1.DeviceIndex = 0;
            this.cameraControl1.Location = new System.Drawing.Point(196, 160);
            this.cameraControl1.Name = "cameraControl1";
            this.cameraControl1.Size = new System.Drawing.Size(1, 1);
            this.cameraControl1.TabIndex = 7;
            this.cameraControl1.DeviceChange += new CanonSDK.CameraControl.Device_Change(this.cameraControl1_DeviceChange);
            this.cameraControl1.DeviceStatus += new CanonSDK.CameraControl.Device_Status(this.cameraControl1_DeviceStatus);
            this.cameraControl1.DeviceError += new CanonSDK.CameraControl.Device_Error(this.cameraControl1_DeviceError);
            this.cameraControl1.DeviceWarning += new CanonSDK.CameraControl.Device_Warning(this.cameraControl1_DeviceWarning);
            this.cameraControl1.LoadProgressChanged += new CanonSDK.CameraControl.Load_ProgressChanged(this.cameraControl1_LoadProgressChanged);
            this.cameraControl1.LoadCompleted += new CanonSDK.CameraControl.Load_Completed(this.cameraControl1_LoadCompleted);
            this.cameraControl1.Property_Changed += new CanonSDK.CameraControl.PropertyChanged(this.cameraControl1_Property_Changed);
            this.cameraControl1.Property_Desc_Changed += new CanonSDK.CameraControl.PropertyDescChanged(this.cameraControl1_Property_Desc_Changed);
            this.cameraControl1.DeviceEvfDataChanged += new CanonSDK.CameraControl.Device_EvfDataChanged(this.cameraControl1_DeviceEvfDataChanged);
            this.cameraControl1.DeviceEvfCompatible += new CanonSDK.CameraControl.Device_EvfCompatible(this.cameraControl1_DeviceEvfCompatible);
            // 
            // cameraControl2
            // 
            this.cameraControl2.DeviceIndex = 1;
            this.cameraControl2.Location = new System.Drawing.Point(197, 160);
            this.cameraControl2.Name = "cameraControl2";
            this.cameraControl2.Size = new System.Drawing.Size(1, 1);
            this.cameraControl2.TabIndex = 8;
            this.cameraControl2.DeviceChange += new CanonSDK.CameraControl.Device_Change(this.cameraControl2_DeviceChange);
            this.cameraControl2.DeviceStatus += new CanonSDK.CameraControl.Device_Status(this.cameraControl2_DeviceStatus);
            this.cameraControl2.DeviceError += new CanonSDK.CameraControl.Device_Error(this.cameraControl2_DeviceError);
            this.cameraControl2.DeviceWarning += new CanonSDK.CameraControl.Device_Warning(this.cameraControl2_DeviceWarning);
            this.cameraControl2.LoadProgressChanged += new CanonSDK.CameraControl.Load_ProgressChanged(this.cameraControl2_LoadProgressChanged);
            this.cameraControl2.LoadCompleted += new CanonSDK.CameraControl.Load_Completed(this.cameraControl2_LoadCompleted);
            this.cameraControl2.Property_Changed += new CanonSDK.CameraControl.PropertyChanged(this.cameraControl2_Property_Changed);
            this.cameraControl2.Property_Desc_Changed += new CanonSDK.CameraControl.PropertyDescChanged(this.cameraControl2_Property_Desc_Changed);
            this.cameraControl2.DeviceEvfDataChanged += new CanonSDK.CameraControl.Device_EvfDataChanged(this.cameraControl2_DeviceEvfDataChanged);
            this.cameraControl2.DeviceEvfCompatible += new CanonSDK.CameraControl.Device_EvfCompatible(this.cameraControl2_DeviceEvfCompatible);
            // 
            // masterControl
            // 
            this.masterControl.Location = new System.Drawing.Point(198, 160);
            this.masterControl.Name = "masterControl";
            this.masterControl.Size = new System.Drawing.Size(1, 1);
            this.masterControl.TabIndex = 9;
            this.masterControl.CamInfoChanged += new TCPConnect.Master.MasterControl.CamInfo_Changed(this.masterControl_CamInfoChanged);
            this.masterControl.CamStatusChanged += new TCPConnect.Master.MasterControl.CamStatus_Changed(this.masterControl_CamStatusChanged);
            this.masterControl.CamSetChanged += new TCPConnect.Master.MasterControl.CamSet_Changed(this.masterControl_CamSetChanged);
            this.masterControl.Property_Desc_Changed += new TCPConnect.Master.MasterControl.PropertyDescChanged(this.masterControl_Property_Desc_Changed);
            this.masterControl.Load_ProgressChanged += new TCPConnect.Master.MasterControl.LoadProgressChanged(this.masterControl_Load_ProgressChanged);
            this.masterControl.Load_Completed += new TCPConnect.Master.MasterControl.LoadCompleted(this.masterControl_Load_Completed);
            this.masterControl.SlaveCaptureError += new TCPConnect.Master.MasterControl.Slave_CaptureError(this.masterControl_SlaveCaptureError);
            this.masterControl.SlaveConnected += new TCPConnect.Master.MasterControl.Slave_Connected(this.masterControl_SlaveConnected);
            this.masterControl.SlaveDisconnected += new TCPConnect.Master.MasterControl.Slave_Disconnected(this.masterControl_SlaveDisconnected);
            this.masterControl.EvfLoad_Completed += new TCPConnect.Master.MasterControl.EvfLoadCompleted(this.masterControl_EvfLoad_Completed);
            this.masterControl.CamEvfChanged += new TCPConnect.Master.MasterControl.CamEvf_Changed(this.masterControl_CamEvfChanged);
            this.masterControl.Logger += new TCPConnect.Master.MasterControl.LogChange(this.masterControl_Logger);
            // 
            // capThumb
            // 
            this.capThumb.Dock = System.Windows.Forms.DockStyle.Fill;
            this.capThumb.Location = new System.Drawing.Point(0, 164);
            this.capThumb.Margin = new System.Windows.Forms.Padding(0);
            this.capThumb.Name = "capThumb";
            this.capThumb.Size = new System.Drawing.Size(200, 490);
            this.capThumb.TabIndex = 1;
            this.capThumb.AddBooks += new ThumbPagesControl.CaptureThumb.addBooks(this.capThumb_AddBooks);
            this.capThumb.CaptureModeChanged += new ThumbPagesControl.CaptureThumb.captureModeChanged(this.capThumb_CaptureModeChanged);
            this.capThumb.CommandBookRename += new ThumbPagesControl.CaptureThumb.commandBookRename(this.capThumb_CommandBookRename);
            this.capThumb.CommandSetting += new ThumbPagesControl.CaptureThumb.commandSetting(this.capThumb_CommandSetting);
            this.capThumb.ItemSelected += new ThumbPagesControl.CaptureThumb.itemSelect(this.capThumb_ItemSelected);
            this.capThumb.LoadCompleted += new ThumbPagesControl.CaptureThumb.loadCompleted(this.capThumb_LoadCompleted);
            this.capThumb.LoadProgressChanged += new ThumbPagesControl.CaptureThumb.loadProgressChanged(this.capThumb_LoadProgressChanged);
            this.capThumb.LoadStart += new ThumbPagesControl.CaptureThumb.loadStart(this.capThumb_LoadStart);
            this.capThumb.RemoveBooks += new ThumbPagesControl.CaptureThumb.removeBooks(this.capThumb_RemoveBooks);
            this.capThumb.CaptureEnabled += new ThumbPagesControl.CaptureThumb.captureEnabled(this.capThumb_CaptureEnabled);
            // 
            // tblCapture
            // 
            this.tblCapture.ColumnCount = 1;
            this.tblCapture.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblCapture.Controls.Add(this.pnCapture, 0, 0);
            this.tblCapture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblCapture.Location = new System.Drawing.Point(200, 0);
            this.tblCapture.Margin = new System.Windows.Forms.Padding(0);
            this.tblCapture.Name = "tblCapture";
            this.tblCapture.RowCount = 1;
            this.tblCapture.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblCapture.Size = new System.Drawing.Size(824, 654);
            this.tblCapture.TabIndex = 1;
            // 
            // pnCapture
            // 
            this.pnCapture.Controls.Add(this.tblLeft);
            this.pnCapture.Controls.Add(this.tblRight);
            this.pnCapture.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnCapture.Location = new System.Drawing.Point(0, 0);
            this.pnCapture.Margin = new System.Windows.Forms.Padding(0);
            this.pnCapture.Name = "pnCapture";
            this.pnCapture.Size = new System.Drawing.Size(824, 654);
            this.pnCapture.TabIndex = 0;
            // 
            // tblLeft
            // 
            this.tblLeft.ColumnCount = 1;
            this.tblLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLeft.Controls.Add(this.tblLCDLeft, 0, 0);
            this.tblLeft.Controls.Add(this.picLeft, 0, 1);
            this.tblLeft.Controls.Add(this.pgBarLeft, 0, 2);
            this.tblLeft.Location = new System.Drawing.Point(0, 0);
            this.tblLeft.Margin = new System.Windows.Forms.Padding(0);
            this.tblLeft.Name = "tblLeft";
            this.tblLeft.RowCount = 3;
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblLeft.Size = new System.Drawing.Size(412, 654);
            this.tblLeft.TabIndex = 0;
            // 
            // tblLCDLeft
            // 
            this.tblLCDLeft.BackgroundImage = global::RenteRo.Properties.Resources.HeaderBlue;
            this.tblLCDLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tblLCDLeft.ColumnCount = 3;
            this.tblLCDLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLCDLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tblLCDLeft.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 164F));
            this.tblLCDLeft.Controls.Add(this.lblCamLeft, 0, 0);
            this.tblLCDLeft.Controls.Add(this.batCamLeft, 1, 0);
            this.tblLCDLeft.Controls.Add(this.camLCDLeft, 2, 0);
            this.tblLCDLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLCDLeft.Location = new System.Drawing.Point(0, 0);
            this.tblLCDLeft.Margin = new System.Windows.Forms.Padding(0);
            this.tblLCDLeft.Name = "tblLCDLeft";
            this.tblLCDLeft.RowCount = 1;
            this.tblLCDLeft.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLCDLeft.Size = new System.Drawing.Size(412, 60);
            this.tblLCDLeft.TabIndex = 0;
            // 
            // lblCamLeft
            // 
            this.lblCamLeft.AutoEllipsis = true;
            this.lblCamLeft.BackColor = System.Drawing.Color.Transparent;
            this.lblCamLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCamLeft.Location = new System.Drawing.Point(3, 0);
            this.lblCamLeft.Name = "lblCamLeft";
            this.lblCamLeft.Size = new System.Drawing.Size(188, 60);
            this.lblCamLeft.TabIndex = 0;
            this.lblCamLeft.Text = "Camera - Left";
            this.lblCamLeft.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // batCamLeft
            // 
            this.batCamLeft.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.batCamLeft.BatteryLevel = 100;
            this.batCamLeft.Location = new System.Drawing.Point(197, 18);
            this.batCamLeft.Name = "batCamLeft";
            this.batCamLeft.Size = new System.Drawing.Size(48, 24);
            this.batCamLeft.TabIndex = 1;
            // 
            // camLCDLeft
            // 
            this.camLCDLeft.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.camLCDLeft.Location = new System.Drawing.Point(250, 1);
            this.camLCDLeft.Name = "camLCDLeft";
            this.camLCDLeft.Size = new System.Drawing.Size(160, 57);
            this.camLCDLeft.TabIndex = 2;
            this.camLCDLeft.Property_Changed += new RenteRo.Parts.CameraLCD.PropertyChanged(this.camLCDLeft_Property_Changed);
            this.camLCDLeft.Is_Focused += new RenteRo.Parts.CameraLCD.IsFocused(this.camLCDLeft_Is_Focused);
            // 
            // picLeft
            // 
            this.picLeft.BackColor = System.Drawing.Color.DimGray;
            this.picLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picLeft.Location = new System.Drawing.Point(0, 60);
            this.picLeft.Margin = new System.Windows.Forms.Padding(0);
            this.picLeft.Name = "picLeft";
            this.picLeft.Size = new System.Drawing.Size(412, 572);
            this.picLeft.TabIndex = 1;
            this.picLeft.TabStop = false;
            this.picLeft.ShowLiveView = true;
            this.picLeft.LiveViewChanged += new PictureControl.PicViewControl.LiveView_Changed(this.picLeft_LiveViewChanged);
            this.picLeft.CropPointChange += new PictureControl.PicViewControl.CropPoint_Change(this.picLeft_CropPointChange);
            this.picLeft.LoadProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.picLeft_LoadProgressChanged);
            this.picLeft.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.picLeft_LoadCompleted);
            // 
            // pgBarLeft
            // 
            this.pgBarLeft.Caption = "";
            this.pgBarLeft.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgBarLeft.Location = new System.Drawing.Point(0, 632);
            this.pgBarLeft.Margin = new System.Windows.Forms.Padding(0);
            this.pgBarLeft.Name = "pgBarLeft";
            this.pgBarLeft.Size = new System.Drawing.Size(412, 22);
            this.pgBarLeft.TabIndex = 2;
            // 
            // tblRight
            // 
            this.tblRight.ColumnCount = 1;
            this.tblRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblRight.Controls.Add(this.tblLCDRight, 0, 0);
            this.tblRight.Controls.Add(this.picRight, 0, 1);
            this.tblRight.Controls.Add(this.pgBarRight, 0, 2);
            this.tblRight.Location = new System.Drawing.Point(412, 0);
            this.tblRight.Margin = new System.Windows.Forms.Padding(0);
            this.tblRight.Name = "tblRight";
            this.tblRight.RowCount = 3;
            this.tblRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblRight.Size = new System.Drawing.Size(412, 654);
            this.tblRight.TabIndex = 1;
            // 
            // tblLCDRight
            // 
            this.tblLCDRight.BackgroundImage = global::RenteRo.Properties.Resources.HeaderBlue;
            this.tblLCDRight.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tblLCDRight.ColumnCount = 3;
            this.tblLCDRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLCDRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 54F));
            this.tblLCDRight.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 164F));
            this.tblLCDRight.Controls.Add(this.lblCamRight, 0, 0);
            this.tblLCDRight.Controls.Add(this.batCamRight, 1, 0);
            this.tblLCDRight.Controls.Add(this.camLCDRight, 2, 0);
            this.tblLCDRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblLCDRight.Location = new System.Drawing.Point(0, 0);
            this.tblLCDRight.Margin = new System.Windows.Forms.Padding(0);
            this.tblLCDRight.Name = "tblLCDRight";
            this.tblLCDRight.RowCount = 1;
            this.tblLCDRight.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblLCDRight.Size = new System.Drawing.Size(412, 60);
            this.tblLCDRight.TabIndex = 0;
            // 
            // lblCamRight
            // 
            this.lblCamRight.AutoEllipsis = true;
            this.lblCamRight.BackColor = System.Drawing.Color.Transparent;
            this.lblCamRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCamRight.Location = new System.Drawing.Point(3, 0);
            this.lblCamRight.Name = "lblCamRight";
            this.lblCamRight.Size = new System.Drawing.Size(188, 60);
            this.lblCamRight.TabIndex = 0;
            this.lblCamRight.Text = "Camera - Right";
            this.lblCamRight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // batCamRight
            // 
            this.batCamRight.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.batCamRight.BatteryLevel = 100;
            this.batCamRight.Location = new System.Drawing.Point(197, 18);
            this.batCamRight.Name = "batCamRight";
            this.batCamRight.Size = new System.Drawing.Size(48, 24);
            this.batCamRight.TabIndex = 1;
            // 
            // camLCDRight
            // 
            this.camLCDRight.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.camLCDRight.Location = new System.Drawing.Point(250, 1);
            this.camLCDRight.Name = "camLCDRight";
            this.camLCDRight.Size = new System.Drawing.Size(160, 57);
            this.camLCDRight.TabIndex = 2;
            this.camLCDRight.Property_Changed += new RenteRo.Parts.CameraLCD.PropertyChanged(this.camLCDRight_Property_Changed);
            this.camLCDRight.Is_Focused += new RenteRo.Parts.CameraLCD.IsFocused(this.camLCDRight_Is_Focused);
            // 
            // picRight
            // 
            this.picRight.BackColor = System.Drawing.Color.DimGray;
            this.picRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picRight.Location = new System.Drawing.Point(0, 60);
            this.picRight.Margin = new System.Windows.Forms.Padding(0);
            this.picRight.Name = "picRight";
            this.picRight.Size = new System.Drawing.Size(412, 572);
            this.picRight.TabIndex = 1;
            this.picRight.TabStop = false;
            this.picRight.ShowLiveView = true;
            this.picRight.LiveViewChanged += new PictureControl.PicViewControl.LiveView_Changed(this.picRight_LiveViewChanged);
            this.picRight.CropPointChange += new PictureControl.PicViewControl.CropPoint_Change(this.picRight_CropPointChange);
            this.picRight.LoadProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.picRight_LoadProgressChanged);
            this.picRight.LoadCompleted += new System.ComponentModel.AsyncCompletedEventHandler(this.picRight_LoadCompleted);
            // 
            // pgBarRight
            // 
            this.pgBarRight.Caption = "";
            this.pgBarRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgBarRight.Location = new System.Drawing.Point(0, 632);
            this.pgBarRight.Margin = new System.Windows.Forms.Padding(0);
            this.pgBarRight.Name = "pgBarRight";
            this.pgBarRight.Size = new System.Drawing.Size(412, 22);
            this.pgBarRight.TabIndex = 2;
            // 
            // tmReCamera
            // 
            this.tmReCamera.Interval = 2000;
            this.tmReCamera.Tick += new System.EventHandler(this.tmReCamera_Tick);
            // 
            // tmReCam2
            // 
            this.tmReCam2.Interval = 2000;
            this.tmReCam2.Tick += new System.EventHandler(this.tmReCam2_Tick);
            // 
            // tmReEnter
            // 
            this.tmReEnter.Interval = 200;
            this.tmReEnter.Tick += new System.EventHandler(this.tmReEnter_Tick);
            // 
            // tmTimer
            // 
            this.tmTimer.Interval = 5000;
            this.tmTimer.Tick += new System.EventHandler(this.tmTimer_Tick);
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.tblMain);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.menuMain);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuMain;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RenteRo";
            this.Activated += new System.EventHandler(this.FormMain_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.statusMain.ResumeLayout(false);
            this.statusMain.PerformLayout();
            this.tblMain.ResumeLayout(false);
            this.tblThumb.ResumeLayout(false);
            this.pnTopLeft.ResumeLayout(false);
            this.pnTopLeft.PerformLayout();
            this.tblCapture.ResumeLayout(false);
            this.pnCapture.ResumeLayout(false);
            this.tblLeft.ResumeLayout(false);
            this.tblLCDLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picLeft)).EndInit();
            this.tblRight.ResumeLayout(false);
            this.tblLCDRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picRight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
