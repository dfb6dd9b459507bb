namespace Activation
{
    partial class frmMain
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
            this.lblRegCode = new System.Windows.Forms.Label();
            this.pictShowRegCode = new System.Windows.Forms.PictureBox();
            this.lblRegCodeHide = new System.Windows.Forms.Label();
            this.lblInternetStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txbRegCode = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txbActCode = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictShowRegCode)).BeginInit();
            this.SuspendLayout();
            // 
            // lblRegCode
            // 
            this.lblRegCode.AutoSize = true;
            this.lblRegCode.Location = new System.Drawing.Point(12, 15);
            this.lblRegCode.Name = "lblRegCode";
            this.lblRegCode.Size = new System.Drawing.Size(90, 13);
            this.lblRegCode.TabIndex = 0;
            // 
            // pictShowRegCode
            // 
            this.pictShowRegCode.Image = global::Activation.Properties.Resources.view;
            this.pictShowRegCode.Location = new System.Drawing.Point(356, 12);
            this.pictShowRegCode.Name = "pictShowRegCode";
            this.pictShowRegCode.Size = new System.Drawing.Size(20, 20);
            this.pictShowRegCode.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictShowRegCode.TabIndex = 1;
            this.pictShowRegCode.TabStop = false;
            this.pictShowRegCode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictShowRegCode_MouseDown);
            this.pictShowRegCode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictShowRegCode_MouseUp);
            // 
            // lblRegCodeHide
            // 
            this.lblRegCodeHide.AutoSize = true;
            this.lblRegCodeHide.Location = new System.Drawing.Point(12, 35);
            this.lblRegCodeHide.Name = "lblRegCodeHide";
            this.lblRegCodeHide.Size = new System.Drawing.Size(0, 13);
            this.lblRegCodeHide.TabIndex = 2;
            this.lblRegCodeHide.Visible = false;
            // 
            // lblInternetStatus
            // 
            this.lblInternetStatus.AutoSize = true;
            this.lblInternetStatus.Location = new System.Drawing.Point(12, 55);
            this.lblInternetStatus.Name = "lblInternetStatus";
            this.lblInternetStatus.Size = new System.Drawing.Size(90, 13);
            this.lblInternetStatus.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 87);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "รหัสลงทะเบียน";
            // 
            // txbRegCode
            // 
            this.txbRegCode.Location = new System.Drawing.Point(130, 84);
            this.txbRegCode.Name = "txbRegCode";
            this.txbRegCode.Size = new System.Drawing.Size(246, 20);
            this.txbRegCode.TabIndex = 5;
            this.txbRegCode.Validating += new System.ComponentModel.CancelEventHandler(this.UpperCaseText);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 117);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "รหัสรับรอง";
            // 
            // txbActCode
            // 
            this.txbActCode.Location = new System.Drawing.Point(130, 114);
            this.txbActCode.Name = "txbActCode";
            this.txbActCode.Size = new System.Drawing.Size(246, 20);
            this.txbActCode.TabIndex = 7;
            this.txbActCode.Click += new System.EventHandler(this.txbActCode_Click);
            this.txbActCode.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txbActCode_KeyPress);
            this.txbActCode.Validating += new System.ComponentModel.CancelEventHandler(this.UpperCaseText);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(206, 150);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(82, 28);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "ตกลง";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(294, 150);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(82, 28);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "ยกเลิก";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(388, 190);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txbActCode);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txbRegCode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblInternetStatus);
            this.Controls.Add(this.lblRegCodeHide);
            this.Controls.Add(this.pictShowRegCode);
            this.Controls.Add(this.lblRegCode);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.Text = "ลงทะเบียน";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictShowRegCode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblRegCode;
        private System.Windows.Forms.PictureBox pictShowRegCode;
        private System.Windows.Forms.Label lblRegCodeHide;
        private System.Windows.Forms.Label lblInternetStatus;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txbRegCode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txbActCode;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
