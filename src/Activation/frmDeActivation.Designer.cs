namespace Activation
{
	partial class frmDeActivation
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeActivation));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tbStart = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.picIcon = new System.Windows.Forms.PictureBox();
			this.lblProductName = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblReg = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblAct = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.lblStartMsg = new System.Windows.Forms.Label();
			this.lblStartMsg2 = new System.Windows.Forms.Label();
			this.btnAccept = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tbProcess = new System.Windows.Forms.TabPage();
			this.lblHeadPro = new System.Windows.Forms.Label();
			this.lbProcess = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.lblMsgProcess = new System.Windows.Forms.Label();
			this.tbEnd = new System.Windows.Forms.TabPage();
			this.lblEndHead = new System.Windows.Forms.Label();
			this.lblEndMsg = new System.Windows.Forms.Label();
			this.lblEndMsg2 = new System.Windows.Forms.Label();
			this.btnDeActOff = new System.Windows.Forms.Button();
			this.btnFinish = new System.Windows.Forms.Button();
			this.tbOff = new System.Windows.Forms.TabPage();
			this.lblHeadOff = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnExitOff = new System.Windows.Forms.Button();
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.imgLogo = new System.Windows.Forms.ImageList(this.components);
			this.tabControl1.SuspendLayout();
			this.tbStart.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).BeginInit();
			this.tbProcess.SuspendLayout();
			this.tbEnd.SuspendLayout();
			this.tbOff.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
			this.tabControl1.Controls.Add(this.tbStart);
			this.tabControl1.Controls.Add(this.tbProcess);
			this.tabControl1.Controls.Add(this.tbEnd);
			this.tabControl1.Controls.Add(this.tbOff);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.ItemSize = new System.Drawing.Size(0, 1);
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(510, 500);
			this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
			this.tabControl1.TabIndex = 0;
			// 
			// tbStart
			// 
			this.tbStart.Controls.Add(this.panel1);
			this.tbStart.Controls.Add(this.lblStartMsg);
			this.tbStart.Controls.Add(this.lblStartMsg2);
			this.tbStart.Controls.Add(this.btnAccept);
			this.tbStart.Controls.Add(this.btnCancel);
			this.tbStart.Location = new System.Drawing.Point(4, 5);
			this.tbStart.Name = "tbStart";
			this.tbStart.Size = new System.Drawing.Size(502, 491);
			this.tbStart.TabIndex = 0;
			this.tbStart.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel1.Controls.Add(this.picIcon);
			this.panel1.Controls.Add(this.lblProductName);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.lblReg);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.lblAct);
			this.panel1.Controls.Add(this.label11);
			this.panel1.Controls.Add(this.label12);
			this.panel1.Location = new System.Drawing.Point(12, 12);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(476, 100);
			this.panel1.TabIndex = 0;
			// 
			// picIcon
			// 
			this.picIcon.Location = new System.Drawing.Point(10, 10);
			this.picIcon.Name = "picIcon";
			this.picIcon.Size = new System.Drawing.Size(48, 48);
			this.picIcon.TabIndex = 0;
			this.picIcon.TabStop = false;
			// 
			// lblProductName
			// 
			this.lblProductName.AutoSize = true;
			this.lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblProductName.Location = new System.Drawing.Point(70, 10);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new System.Drawing.Size(0, 16);
			this.lblProductName.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(70, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(103, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Registration Code :";
			// 
			// lblReg
			// 
			this.lblReg.AutoSize = true;
			this.lblReg.Location = new System.Drawing.Point(190, 40);
			this.lblReg.Name = "lblReg";
			this.lblReg.Size = new System.Drawing.Size(0, 13);
			this.lblReg.TabIndex = 3;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(70, 62);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(91, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Activation Code :";
			// 
			// lblAct
			// 
			this.lblAct.AutoSize = true;
			this.lblAct.Location = new System.Drawing.Point(190, 62);
			this.lblAct.Name = "lblAct";
			this.lblAct.Size = new System.Drawing.Size(0, 13);
			this.lblAct.TabIndex = 5;
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(430, 40);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(0, 13);
			this.label11.TabIndex = 6;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Location = new System.Drawing.Point(430, 62);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(0, 13);
			this.label12.TabIndex = 7;
			// 
			// lblStartMsg
			// 
			this.lblStartMsg.Location = new System.Drawing.Point(12, 124);
			this.lblStartMsg.Name = "lblStartMsg";
			this.lblStartMsg.Size = new System.Drawing.Size(476, 170);
			this.lblStartMsg.TabIndex = 1;
			// 
			// lblStartMsg2
			// 
			this.lblStartMsg2.Location = new System.Drawing.Point(12, 300);
			this.lblStartMsg2.Name = "lblStartMsg2";
			this.lblStartMsg2.Size = new System.Drawing.Size(476, 140);
			this.lblStartMsg2.TabIndex = 2;
			// 
			// btnAccept
			// 
			this.btnAccept.Location = new System.Drawing.Point(413, 454);
			this.btnAccept.Name = "btnAccept";
			this.btnAccept.Size = new System.Drawing.Size(75, 28);
			this.btnAccept.TabIndex = 3;
			this.btnAccept.Text = "PROCESS";
			this.btnAccept.UseVisualStyleBackColor = true;
			this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(332, 454);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 28);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "CANCEL";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// tbProcess
			// 
			this.tbProcess.Controls.Add(this.lblHeadPro);
			this.tbProcess.Controls.Add(this.lbProcess);
			this.tbProcess.Controls.Add(this.progressBar1);
			this.tbProcess.Controls.Add(this.lblMsgProcess);
			this.tbProcess.Location = new System.Drawing.Point(4, 5);
			this.tbProcess.Name = "tbProcess";
			this.tbProcess.Size = new System.Drawing.Size(502, 491);
			this.tbProcess.TabIndex = 1;
			this.tbProcess.UseVisualStyleBackColor = true;
			// 
			// lblHeadPro
			// 
			this.lblHeadPro.AutoSize = true;
			this.lblHeadPro.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeadPro.Location = new System.Drawing.Point(12, 12);
			this.lblHeadPro.Name = "lblHeadPro";
			this.lblHeadPro.Size = new System.Drawing.Size(0, 16);
			this.lblHeadPro.TabIndex = 0;
			// 
			// lbProcess
			// 
			this.lbProcess.AutoSize = true;
			this.lbProcess.Location = new System.Drawing.Point(12, 60);
			this.lbProcess.Name = "lbProcess";
			this.lbProcess.Size = new System.Drawing.Size(0, 13);
			this.lbProcess.TabIndex = 1;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(12, 84);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(476, 23);
			this.progressBar1.TabIndex = 2;
			// 
			// lblMsgProcess
			// 
			this.lblMsgProcess.Location = new System.Drawing.Point(12, 120);
			this.lblMsgProcess.Name = "lblMsgProcess";
			this.lblMsgProcess.Size = new System.Drawing.Size(476, 80);
			this.lblMsgProcess.TabIndex = 3;
			// 
			// tbEnd
			// 
			this.tbEnd.Controls.Add(this.lblEndHead);
			this.tbEnd.Controls.Add(this.lblEndMsg);
			this.tbEnd.Controls.Add(this.lblEndMsg2);
			this.tbEnd.Controls.Add(this.btnDeActOff);
			this.tbEnd.Controls.Add(this.btnFinish);
			this.tbEnd.Location = new System.Drawing.Point(4, 5);
			this.tbEnd.Name = "tbEnd";
			this.tbEnd.Size = new System.Drawing.Size(502, 491);
			this.tbEnd.TabIndex = 2;
			this.tbEnd.UseVisualStyleBackColor = true;
			// 
			// lblEndHead
			// 
			this.lblEndHead.AutoSize = true;
			this.lblEndHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblEndHead.Location = new System.Drawing.Point(12, 12);
			this.lblEndHead.Name = "lblEndHead";
			this.lblEndHead.Size = new System.Drawing.Size(0, 16);
			this.lblEndHead.TabIndex = 0;
			// 
			// lblEndMsg
			// 
			this.lblEndMsg.Location = new System.Drawing.Point(12, 60);
			this.lblEndMsg.Name = "lblEndMsg";
			this.lblEndMsg.Size = new System.Drawing.Size(476, 60);
			this.lblEndMsg.TabIndex = 1;
			// 
			// lblEndMsg2
			// 
			this.lblEndMsg2.Location = new System.Drawing.Point(12, 130);
			this.lblEndMsg2.Name = "lblEndMsg2";
			this.lblEndMsg2.Size = new System.Drawing.Size(476, 60);
			this.lblEndMsg2.TabIndex = 2;
			// 
			// btnDeActOff
			// 
			this.btnDeActOff.Location = new System.Drawing.Point(252, 454);
			this.btnDeActOff.Name = "btnDeActOff";
			this.btnDeActOff.Size = new System.Drawing.Size(155, 28);
			this.btnDeActOff.TabIndex = 3;
			this.btnDeActOff.Text = "DE-ACTIVATE OFFLINE";
			this.btnDeActOff.UseVisualStyleBackColor = true;
			this.btnDeActOff.Visible = false;
			this.btnDeActOff.Click += new System.EventHandler(this.btnDeActOff_Click);
			// 
			// btnFinish
			// 
			this.btnFinish.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnFinish.Location = new System.Drawing.Point(413, 454);
			this.btnFinish.Name = "btnFinish";
			this.btnFinish.Size = new System.Drawing.Size(75, 28);
			this.btnFinish.TabIndex = 4;
			this.btnFinish.Text = "OK";
			this.btnFinish.UseVisualStyleBackColor = true;
			// 
			// tbOff
			// 
			this.tbOff.Controls.Add(this.lblHeadOff);
			this.tbOff.Controls.Add(this.label3);
			this.tbOff.Controls.Add(this.btnExitOff);
			this.tbOff.Location = new System.Drawing.Point(4, 5);
			this.tbOff.Name = "tbOff";
			this.tbOff.Size = new System.Drawing.Size(502, 491);
			this.tbOff.TabIndex = 3;
			this.tbOff.UseVisualStyleBackColor = true;
			// 
			// lblHeadOff
			// 
			this.lblHeadOff.AutoSize = true;
			this.lblHeadOff.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblHeadOff.Location = new System.Drawing.Point(12, 12);
			this.lblHeadOff.Name = "lblHeadOff";
			this.lblHeadOff.Size = new System.Drawing.Size(160, 16);
			this.lblHeadOff.TabIndex = 0;
			this.lblHeadOff.Text = "De-Activation off line";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 60);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(476, 140);
			this.label3.TabIndex = 1;
			// 
			// btnExitOff
			// 
			this.btnExitOff.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnExitOff.Location = new System.Drawing.Point(413, 454);
			this.btnExitOff.Name = "btnExitOff";
			this.btnExitOff.Size = new System.Drawing.Size(75, 28);
			this.btnExitOff.TabIndex = 2;
			this.btnExitOff.Text = "EXIT";
			this.btnExitOff.UseVisualStyleBackColor = true;
			// 
			// timer2
			// 
			this.timer2.Interval = 100;
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
			// 
			// imgLogo
			// 
			this.imgLogo.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLogo.ImageStream")));
			this.imgLogo.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// frmDeActivation
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(510, 500);
			this.Controls.Add(this.tabControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDeActivation";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmDeActivation_new_Load);
			this.tabControl1.ResumeLayout(false);
			this.tbStart.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picIcon)).EndInit();
			this.tbProcess.ResumeLayout(false);
			this.tbProcess.PerformLayout();
			this.tbEnd.ResumeLayout(false);
			this.tbEnd.PerformLayout();
			this.tbOff.ResumeLayout(false);
			this.tbOff.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
