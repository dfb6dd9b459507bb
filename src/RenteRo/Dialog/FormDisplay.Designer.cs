namespace RenteRo.Dialog
{
	partial class FormDisplay
	{
		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cmbRotateLeft = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cmbRotateRight = new System.Windows.Forms.ComboBox();
			this.chkGrid = new System.Windows.Forms.CheckBox();
			this.chkCounter = new System.Windows.Forms.CheckBox();
			this.chkMarker = new System.Windows.Forms.CheckBox();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.cmbRotateLeft);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.cmbRotateRight);
			this.groupBox2.Location = new System.Drawing.Point(12, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(260, 80);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Display rotation (degrees)";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(25, 13);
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
			this.cmbRotateLeft.Location = new System.Drawing.Point(60, 20);
			this.cmbRotateLeft.Name = "cmbRotateLeft";
			this.cmbRotateLeft.Size = new System.Drawing.Size(180, 21);
			this.cmbRotateLeft.TabIndex = 1;
			this.cmbRotateLeft.SelectedIndexChanged += new System.EventHandler(this.cmbRotateLeft_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 50);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 13);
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
			this.cmbRotateRight.Location = new System.Drawing.Point(60, 47);
			this.cmbRotateRight.Name = "cmbRotateRight";
			this.cmbRotateRight.Size = new System.Drawing.Size(180, 21);
			this.cmbRotateRight.TabIndex = 3;
			this.cmbRotateRight.SelectedIndexChanged += new System.EventHandler(this.cmbRotateRight_SelectedIndexChanged);
			// 
			// chkGrid
			// 
			this.chkGrid.AutoSize = true;
			this.chkGrid.Location = new System.Drawing.Point(24, 104);
			this.chkGrid.Name = "chkGrid";
			this.chkGrid.Size = new System.Drawing.Size(75, 17);
			this.chkGrid.TabIndex = 1;
			this.chkGrid.Text = "Show grid";
			this.chkGrid.UseVisualStyleBackColor = true;
			// 
			// chkCounter
			// 
			this.chkCounter.AutoSize = true;
			this.chkCounter.Location = new System.Drawing.Point(24, 127);
			this.chkCounter.Name = "chkCounter";
			this.chkCounter.Size = new System.Drawing.Size(92, 17);
			this.chkCounter.TabIndex = 2;
			this.chkCounter.Text = "Show counter";
			this.chkCounter.UseVisualStyleBackColor = true;
			// 
			// chkMarker
			// 
			this.chkMarker.AutoSize = true;
			this.chkMarker.Location = new System.Drawing.Point(24, 150);
			this.chkMarker.Name = "chkMarker";
			this.chkMarker.Size = new System.Drawing.Size(89, 17);
			this.chkMarker.TabIndex = 3;
			this.chkMarker.Text = "Show marker";
			this.chkMarker.UseVisualStyleBackColor = true;
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 182);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 182);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FormDisplay
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(284, 217);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.chkMarker);
			this.Controls.Add(this.chkCounter);
			this.Controls.Add(this.chkGrid);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDisplay";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Display";
			this.Load += new System.EventHandler(this.FormDisplay_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
