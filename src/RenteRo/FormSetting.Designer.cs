using System.Windows.Forms;
using System.ComponentModel;

namespace RenteRo
{
	partial class FormSetting
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblSample;
		private System.Windows.Forms.NumericUpDown numDigit;
		private System.Windows.Forms.NumericUpDown numStep;
		private System.Windows.Forms.NumericUpDown numStart;
		private System.Windows.Forms.Label lblSam;
		private System.Windows.Forms.TextBox txtSuffix;
		private System.Windows.Forms.TextBox txtPrefix;
		private System.Windows.Forms.Label lblSuffix;
		private System.Windows.Forms.Label lblStep;
		private System.Windows.Forms.Label lblDigit;
		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.Label lblPrefix;

		private System.Windows.Forms.ComboBox cmbRotateRight;
		private System.Windows.Forms.ComboBox cmbRotateLeft;
		private System.Windows.Forms.TextBox txtDesination;
		private System.Windows.Forms.Button btnDestination;

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;


		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtIPAddress;


		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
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
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtDesination = new System.Windows.Forms.TextBox();
			this.btnDestination = new System.Windows.Forms.Button();
			this.lblPrefix = new System.Windows.Forms.Label();
			this.txtPrefix = new System.Windows.Forms.TextBox();
			this.lblStart = new System.Windows.Forms.Label();
			this.numStart = new System.Windows.Forms.NumericUpDown();
			this.lblStep = new System.Windows.Forms.Label();
			this.numStep = new System.Windows.Forms.NumericUpDown();
			this.lblDigit = new System.Windows.Forms.Label();
			this.numDigit = new System.Windows.Forms.NumericUpDown();
			this.lblSuffix = new System.Windows.Forms.Label();
			this.txtSuffix = new System.Windows.Forms.TextBox();
			this.lblSam = new System.Windows.Forms.Label();
			this.lblSample = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbRotateLeft = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbRotateRight = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.txtIPAddress = new System.Windows.Forms.TextBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
			this.groupBox5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numStep)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numDigit)).BeginInit();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.label5);
			this.groupBox5.Controls.Add(this.txtDesination);
			this.groupBox5.Controls.Add(this.btnDestination);
			this.groupBox5.Controls.Add(this.lblPrefix);
			this.groupBox5.Controls.Add(this.txtPrefix);
			this.groupBox5.Controls.Add(this.lblStart);
			this.groupBox5.Controls.Add(this.numStart);
			this.groupBox5.Controls.Add(this.lblStep);
			this.groupBox5.Controls.Add(this.numStep);
			this.groupBox5.Controls.Add(this.lblDigit);
			this.groupBox5.Controls.Add(this.numDigit);
			this.groupBox5.Controls.Add(this.lblSuffix);
			this.groupBox5.Controls.Add(this.txtSuffix);
			this.groupBox5.Controls.Add(this.lblSam);
			this.groupBox5.Controls.Add(this.lblSample);
			this.groupBox5.Location = new System.Drawing.Point(12, 12);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(360, 180);
			this.groupBox5.TabIndex = 0;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "File naming";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 24);
			this.label5.Name = "label5";
			this.label5.TabIndex = 0;
			this.label5.Text = "Destination";
			// 
			// txtDesination
			// 
			this.txtDesination.Location = new System.Drawing.Point(90, 21);
			this.txtDesination.Name = "txtDesination";
			this.txtDesination.Size = new System.Drawing.Size(220, 20);
			this.txtDesination.TabIndex = 1;
			this.txtDesination.TextChanged += new System.EventHandler(this.txtDesination_TextChanged);
			// 
			// btnDestination
			// 
			this.btnDestination.Location = new System.Drawing.Point(316, 19);
			this.btnDestination.Name = "btnDestination";
			this.btnDestination.Size = new System.Drawing.Size(32, 23);
			this.btnDestination.TabIndex = 2;
			this.btnDestination.Text = "...";
			this.btnDestination.UseVisualStyleBackColor = true;
			this.btnDestination.Click += new System.EventHandler(this.btnDestination_Click);
			// 
			// lblPrefix
			// 
			this.lblPrefix.AutoSize = true;
			this.lblPrefix.Location = new System.Drawing.Point(12, 52);
			this.lblPrefix.Name = "lblPrefix";
			this.lblPrefix.TabIndex = 3;
			this.lblPrefix.Text = "Prefix";
			// 
			// txtPrefix
			// 
			this.txtPrefix.Location = new System.Drawing.Point(90, 49);
			this.txtPrefix.Name = "txtPrefix";
			this.txtPrefix.Size = new System.Drawing.Size(100, 20);
			this.txtPrefix.TabIndex = 4;
			this.txtPrefix.TextChanged += new System.EventHandler(this.txtPrefix_TextChanged);
			// 
			// lblSuffix
			// 
			this.lblSuffix.AutoSize = true;
			this.lblSuffix.Location = new System.Drawing.Point(200, 52);
			this.lblSuffix.Name = "lblSuffix";
			this.lblSuffix.TabIndex = 5;
			this.lblSuffix.Text = "Suffix";
			// 
			// txtSuffix
			// 
			this.txtSuffix.Location = new System.Drawing.Point(248, 49);
			this.txtSuffix.Name = "txtSuffix";
			this.txtSuffix.Size = new System.Drawing.Size(100, 20);
			this.txtSuffix.TabIndex = 6;
			this.txtSuffix.TextChanged += new System.EventHandler(this.txtSuffix_TextChanged);
			// 
			// lblStart
			// 
			this.lblStart.AutoSize = true;
			this.lblStart.Location = new System.Drawing.Point(12, 80);
			this.lblStart.Name = "lblStart";
			this.lblStart.TabIndex = 7;
			this.lblStart.Text = "Start";
			// 
			// numStart
			// 
			this.numStart.Location = new System.Drawing.Point(90, 77);
			this.numStart.Maximum = new decimal(new int[] {
			999999,
			0,
			0,
			0});
			this.numStart.Minimum = new decimal(new int[] {
			0,
			0,
			0,
			0});
			this.numStart.Name = "numStart";
			this.numStart.Size = new System.Drawing.Size(70, 20);
			this.numStart.TabIndex = 8;
			this.numStart.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numStart.ValueChanged += new System.EventHandler(this.numStart_ValueChanged);
			// 
			// lblStep
			// 
			this.lblStep.AutoSize = true;
			this.lblStep.Location = new System.Drawing.Point(200, 80);
			this.lblStep.Name = "lblStep";
			this.lblStep.TabIndex = 9;
			this.lblStep.Text = "Step";
			// 
			// numStep
			// 
			this.numStep.Location = new System.Drawing.Point(248, 77);
			this.numStep.Maximum = new decimal(new int[] {
			100,
			0,
			0,
			0});
			this.numStep.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numStep.Name = "numStep";
			this.numStep.Size = new System.Drawing.Size(70, 20);
			this.numStep.TabIndex = 10;
			this.numStep.Value = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numStep.ValueChanged += new System.EventHandler(this.numStep_ValueChanged);
			// 
			// lblDigit
			// 
			this.lblDigit.AutoSize = true;
			this.lblDigit.Location = new System.Drawing.Point(12, 108);
			this.lblDigit.Name = "lblDigit";
			this.lblDigit.TabIndex = 11;
			this.lblDigit.Text = "Digit";
			// 
			// numDigit
			// 
			this.numDigit.Location = new System.Drawing.Point(90, 105);
			this.numDigit.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.numDigit.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			0});
			this.numDigit.Name = "numDigit";
			this.numDigit.Size = new System.Drawing.Size(70, 20);
			this.numDigit.TabIndex = 12;
			this.numDigit.Value = new decimal(new int[] {
			3,
			0,
			0,
			0});
			this.numDigit.ValueChanged += new System.EventHandler(this.numDigit_ValueChanged);
			// 
			// lblSam
			// 
			this.lblSam.AutoSize = true;
			this.lblSam.Location = new System.Drawing.Point(12, 140);
			this.lblSam.Name = "lblSam";
			this.lblSam.TabIndex = 13;
			this.lblSam.Text = "Sample";
			// 
			// lblSample
			// 
			this.lblSample.AutoSize = true;
			this.lblSample.Location = new System.Drawing.Point(90, 140);
			this.lblSample.Name = "lblSample";
			this.lblSample.TabIndex = 14;
			this.lblSample.Text = "";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.cmbRotateLeft);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.cmbRotateRight);
			this.groupBox2.Location = new System.Drawing.Point(12, 198);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(360, 56);
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Display rotation (degrees)";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 24);
			this.label3.Name = "label3";
			this.label3.TabIndex = 0;
			this.label3.Text = "Left";
			// 
			// cmbRotateLeft
			// 
			this.cmbRotateLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRotateLeft.FormattingEnabled = true;
			this.cmbRotateLeft.Items.AddRange(new object[] {
			"0",
			"90",
			"180",
			"270"});
			this.cmbRotateLeft.Location = new System.Drawing.Point(60, 21);
			this.cmbRotateLeft.Name = "cmbRotateLeft";
			this.cmbRotateLeft.Size = new System.Drawing.Size(100, 21);
			this.cmbRotateLeft.TabIndex = 1;
			this.cmbRotateLeft.SelectedIndexChanged += new System.EventHandler(this.cmbRotateLeft_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(190, 24);
			this.label4.Name = "label4";
			this.label4.TabIndex = 2;
			this.label4.Text = "Right";
			// 
			// cmbRotateRight
			// 
			this.cmbRotateRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRotateRight.FormattingEnabled = true;
			this.cmbRotateRight.Items.AddRange(new object[] {
			"0",
			"90",
			"180",
			"270"});
			this.cmbRotateRight.Location = new System.Drawing.Point(248, 21);
			this.cmbRotateRight.Name = "cmbRotateRight";
			this.cmbRotateRight.Size = new System.Drawing.Size(100, 21);
			this.cmbRotateRight.TabIndex = 3;
			this.cmbRotateRight.SelectedIndexChanged += new System.EventHandler(this.cmbRotateRight_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 264);
			this.label2.Name = "label2";
			this.label2.TabIndex = 2;
			this.label2.Text = "Network";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 288);
			this.label1.Name = "label1";
			this.label1.TabIndex = 3;
			this.label1.Text = "Master IP";
			// 
			// txtIPAddress
			// 
			this.txtIPAddress.Location = new System.Drawing.Point(102, 285);
			this.txtIPAddress.Name = "txtIPAddress";
			this.txtIPAddress.Size = new System.Drawing.Size(150, 20);
			this.txtIPAddress.TabIndex = 4;
			this.txtIPAddress.TextChanged += new System.EventHandler(this.txtIPAddress_TextChanged);
			// 
			// btnOK
			// 
			this.btnOK.Location = new System.Drawing.Point(216, 320);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(297, 320);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FormSetting
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(384, 355);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.txtIPAddress);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSetting";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Setting";
			this.Load += new System.EventHandler(this.FormSetting_Load);
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numStep)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numDigit)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
