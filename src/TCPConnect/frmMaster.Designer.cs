namespace TCPConnect
{
    partial class frmMaster
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblSt = new System.Windows.Forms.Label();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.btnConnect = new System.Windows.Forms.Button();
            this.btnDisconnect = new System.Windows.Forms.Button();
            this.cmbCommand = new System.Windows.Forms.ComboBox();
            this.txtParam = new System.Windows.Forms.TextBox();
            this.btnCapture = new System.Windows.Forms.Button();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblCameraName = new System.Windows.Forms.Label();
            this.lblCamNet = new System.Windows.Forms.Label();
            this.picView = new System.Windows.Forms.PictureBox();
            this.picViewR = new System.Windows.Forms.PictureBox();
            this.pgBar = new System.Windows.Forms.ProgressBar();
            this.pgBarR = new System.Windows.Forms.ProgressBar();
            this.lblPercent = new System.Windows.Forms.Label();
            this.btnCap = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tmLoadPic = new System.Windows.Forms.Timer(this.components);
            this.tmReCamera = new System.Windows.Forms.Timer(this.components);
            this.masterControl1 = new TCPConnect.Master.MasterControl();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViewR)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblSt);
            this.groupBox1.Controls.Add(this.txtIP);
            this.groupBox1.Controls.Add(this.btnConnect);
            this.groupBox1.Controls.Add(this.btnDisconnect);
            this.groupBox1.Controls.Add(this.cmbCommand);
            this.groupBox1.Controls.Add(this.txtParam);
            this.groupBox1.Controls.Add(this.btnCapture);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(600, 80);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Slave";
            // 
            // lblSt
            // 
            this.lblSt.AutoSize = true;
            this.lblSt.Location = new System.Drawing.Point(8, 22);
            this.lblSt.Name = "lblSt";
            this.lblSt.Size = new System.Drawing.Size(20, 13);
            this.lblSt.TabIndex = 0;
            this.lblSt.Text = "IP";
            // 
            // txtIP
            // 
            this.txtIP.Location = new System.Drawing.Point(40, 19);
            this.txtIP.Name = "txtIP";
            this.txtIP.Size = new System.Drawing.Size(120, 20);
            this.txtIP.TabIndex = 1;
            // 
            // btnConnect
            // 
            this.btnConnect.Location = new System.Drawing.Point(170, 17);
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Size = new System.Drawing.Size(90, 23);
            this.btnConnect.TabIndex = 2;
            this.btnConnect.Text = "Connect";
            this.btnConnect.UseVisualStyleBackColor = true;
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // btnDisconnect
            // 
            this.btnDisconnect.Location = new System.Drawing.Point(270, 17);
            this.btnDisconnect.Name = "btnDisconnect";
            this.btnDisconnect.Size = new System.Drawing.Size(90, 23);
            this.btnDisconnect.TabIndex = 3;
            this.btnDisconnect.Text = "Disconnect";
            this.btnDisconnect.UseVisualStyleBackColor = true;
            this.btnDisconnect.Click += new System.EventHandler(this.btnDisconnect_Click);
            // 
            // cmbCommand
            // 
            this.cmbCommand.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCommand.Location = new System.Drawing.Point(40, 48);
            this.cmbCommand.Name = "cmbCommand";
            this.cmbCommand.Size = new System.Drawing.Size(220, 21);
            this.cmbCommand.TabIndex = 4;
            // 
            // txtParam
            // 
            this.txtParam.Location = new System.Drawing.Point(270, 48);
            this.txtParam.Name = "txtParam";
            this.txtParam.Size = new System.Drawing.Size(220, 20);
            this.txtParam.TabIndex = 5;
            // 
            // btnCapture
            // 
            this.btnCapture.Location = new System.Drawing.Point(500, 46);
            this.btnCapture.Name = "btnCapture";
            this.btnCapture.Size = new System.Drawing.Size(90, 23);
            this.btnCapture.TabIndex = 6;
            this.btnCapture.Text = "Send";
            this.btnCapture.UseVisualStyleBackColor = true;
            this.btnCapture.Click += new System.EventHandler(this.btnCapture_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 440);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(624, 22);
            this.statusStrip1.TabIndex = 1;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(79, 17);
            this.lblStatus.Text = "Disconnected";
            // 
            // lblCameraName
            // 
            this.lblCameraName.AutoSize = true;
            this.lblCameraName.Location = new System.Drawing.Point(12, 100);
            this.lblCameraName.Name = "lblCameraName";
            this.lblCameraName.Size = new System.Drawing.Size(120, 13);
            this.lblCameraName.TabIndex = 2;
            this.lblCameraName.Text = "Camera Not Connected";
            // 
            // lblCamNet
            // 
            this.lblCamNet.AutoSize = true;
            this.lblCamNet.Location = new System.Drawing.Point(318, 100);
            this.lblCamNet.Name = "lblCamNet";
            this.lblCamNet.Size = new System.Drawing.Size(120, 13);
            this.lblCamNet.TabIndex = 3;
            this.lblCamNet.Text = "Camera Not Connected";
            // 
            // picView
            // 
            this.picView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picView.Location = new System.Drawing.Point(12, 120);
            this.picView.Name = "picView";
            this.picView.Size = new System.Drawing.Size(294, 240);
            this.picView.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picView.TabIndex = 4;
            this.picView.TabStop = false;
            // 
            // picViewR
            // 
            this.picViewR.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picViewR.Location = new System.Drawing.Point(318, 120);
            this.picViewR.Name = "picViewR";
            this.picViewR.Size = new System.Drawing.Size(294, 240);
            this.picViewR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picViewR.TabIndex = 5;
            this.picViewR.TabStop = false;
            // 
            // pgBar
            // 
            this.pgBar.Location = new System.Drawing.Point(12, 366);
            this.pgBar.Name = "pgBar";
            this.pgBar.Size = new System.Drawing.Size(250, 20);
            this.pgBar.TabIndex = 6;
            // 
            // pgBarR
            // 
            this.pgBarR.Location = new System.Drawing.Point(318, 366);
            this.pgBarR.Name = "pgBarR";
            this.pgBarR.Size = new System.Drawing.Size(294, 20);
            this.pgBarR.TabIndex = 7;
            // 
            // lblPercent
            // 
            this.lblPercent.AutoSize = true;
            this.lblPercent.Location = new System.Drawing.Point(268, 370);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(21, 13);
            this.lblPercent.TabIndex = 8;
            this.lblPercent.Text = "0 %";
            // 
            // btnCap
            // 
            this.btnCap.Location = new System.Drawing.Point(12, 400);
            this.btnCap.Name = "btnCap";
            this.btnCap.Size = new System.Drawing.Size(120, 30);
            this.btnCap.TabIndex = 9;
            this.btnCap.Text = "Capture";
            this.btnCap.UseVisualStyleBackColor = true;
            this.btnCap.Click += new System.EventHandler(this.btnCap_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(142, 400);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(120, 30);
            this.button1.TabIndex = 10;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // tmLoadPic
            // 
            this.tmLoadPic.Interval = 500;
            this.tmLoadPic.Tick += new System.EventHandler(this.tmLoadPic_Tick);
            // 
            // tmReCamera
            // 
            this.tmReCamera.Interval = 3000;
            this.tmReCamera.Tick += new System.EventHandler(this.tmReCamera_Tick);
            // 
            // masterControl1
            // 
            this.masterControl1.IPAddress = "";
            this.masterControl1.LocalFolder = "";
            this.masterControl1.Location = new System.Drawing.Point(600, 400);
            this.masterControl1.Name = "masterControl1";
            this.masterControl1.Port = 8090;
            this.masterControl1.Size = new System.Drawing.Size(10, 10);
            this.masterControl1.TabIndex = 11;
            this.masterControl1.CamInfoChanged += new TCPConnect.Master.MasterControl.CamInfo_Changed(this.masterControl1_CamInfoChanged);
            this.masterControl1.CamSetChanged += new TCPConnect.Master.MasterControl.CamSet_Changed(this.masterControl1_CamSetChanged);
            this.masterControl1.Load_Completed += new TCPConnect.Master.MasterControl.LoadCompleted(this.masterControl1_Load_Completed);
            this.masterControl1.Load_ProgressChanged += new TCPConnect.Master.MasterControl.LoadProgressChanged(this.masterControl1_Load_ProgressChanged);
            this.masterControl1.SlaveCaptureError += new TCPConnect.Master.MasterControl.Slave_CaptureError(this.masterControl1_SlaveCaptureError);
            this.masterControl1.SlaveConnected += new TCPConnect.Master.MasterControl.Slave_Connected(this.masterControl1_SlaveConnected);
            this.masterControl1.SlaveDisconnected += new TCPConnect.Master.MasterControl.Slave_Disconnected(this.masterControl1_SlaveDisconnected);
            // 
            // frmMaster
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(624, 462);
            this.Controls.Add(this.masterControl1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnCap);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.pgBarR);
            this.Controls.Add(this.pgBar);
            this.Controls.Add(this.picViewR);
            this.Controls.Add(this.picView);
            this.Controls.Add(this.lblCamNet);
            this.Controls.Add(this.lblCameraName);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.groupBox1);
            this.Name = "frmMaster";
            this.Text = "Master";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMaster_FormClosing);
            this.Load += new System.EventHandler(this.frmMaster_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picViewR)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
