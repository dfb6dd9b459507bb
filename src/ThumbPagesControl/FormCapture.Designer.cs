namespace ThumbPagesControl {
  partial class FormCapture {
    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      this.capThumb = new ThumbPagesControl.CaptureThumb(this.components);
      this.btnNewThumb = new System.Windows.Forms.Button();
      this.chkEnable = new System.Windows.Forms.CheckBox();
      this.btnSet = new System.Windows.Forms.Button();
      this.btnUp = new System.Windows.Forms.Button();
      this.btnDown = new System.Windows.Forms.Button();
      this.btnReset = new System.Windows.Forms.Button();
      this.cmbMode = new System.Windows.Forms.ComboBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.radioButton1 = new System.Windows.Forms.RadioButton();
      this.radioButton2 = new System.Windows.Forms.RadioButton();
      this.radioButton3 = new System.Windows.Forms.RadioButton();
      this.radioButton4 = new System.Windows.Forms.RadioButton();
      this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // capThumb
      // 
      this.capThumb.AutoScroll = true;
      this.capThumb.BackColor = System.Drawing.Color.DimGray;
      this.capThumb.Dock = System.Windows.Forms.DockStyle.Left;
      this.capThumb.Location = new System.Drawing.Point(0, 0);
      this.capThumb.Name = "capThumb";
      this.capThumb.Size = new System.Drawing.Size(232, 561);
      this.capThumb.TabIndex = 0;
      this.capThumb.AddBooks += new ThumbPagesControl.CaptureThumb.addBooks(this.capThumb_AddBooks);
      this.capThumb.CaptureModeChanged += new ThumbPagesControl.CaptureThumb.captureModeChanged(this.capThumb_CaptureModeChanged);
      this.capThumb.CommandBookRename += new ThumbPagesControl.CaptureThumb.commandBookRename(this.capThumb_CommandBookRename);
      this.capThumb.CommandSetting += new ThumbPagesControl.CaptureThumb.commandSetting(this.capThumb_CommandSetting);
      this.capThumb.ItemSelected += new ThumbPagesControl.CaptureThumb.itemSelect(this.capThumb_ItemSelected);
      this.capThumb.LoadCompleted += new ThumbPagesControl.CaptureThumb.loadCompleted(this.capThumb_LoadCompleted);
      this.capThumb.LoadProgressChanged += new ThumbPagesControl.CaptureThumb.loadProgressChanged(this.capThumb_LoadProgressChanged);
      this.capThumb.LoadStart += new ThumbPagesControl.CaptureThumb.loadStart(this.capThumb_LoadStart);
      this.capThumb.RemoveBooks += new ThumbPagesControl.CaptureThumb.removeBooks(this.capThumb_RemoveBooks);
      // 
      // btnNewThumb
      // 
      this.btnNewThumb.Location = new System.Drawing.Point(248, 12);
      this.btnNewThumb.Name = "btnNewThumb";
      this.btnNewThumb.Size = new System.Drawing.Size(75, 23);
      this.btnNewThumb.TabIndex = 1;
      this.btnNewThumb.Text = "New";
      this.btnNewThumb.UseVisualStyleBackColor = true;
      this.btnNewThumb.Click += new System.EventHandler(this.btnNewThumb_Click);
      // 
      // chkEnable
      // 
      this.chkEnable.AutoSize = true;
      this.chkEnable.Location = new System.Drawing.Point(337, 16);
      this.chkEnable.Name = "chkEnable";
      this.chkEnable.Size = new System.Drawing.Size(59, 17);
      this.chkEnable.TabIndex = 2;
      this.chkEnable.Text = "Enable";
      this.chkEnable.UseVisualStyleBackColor = true;
      this.chkEnable.CheckedChanged += new System.EventHandler(this.chkEnable_CheckedChanged);
      // 
      // btnSet
      // 
      this.btnSet.Location = new System.Drawing.Point(248, 41);
      this.btnSet.Name = "btnSet";
      this.btnSet.Size = new System.Drawing.Size(75, 23);
      this.btnSet.TabIndex = 3;
      this.btnSet.Text = "Set";
      this.btnSet.UseVisualStyleBackColor = true;
      this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
      // 
      // btnUp
      // 
      this.btnUp.Location = new System.Drawing.Point(248, 70);
      this.btnUp.Name = "btnUp";
      this.btnUp.Size = new System.Drawing.Size(75, 23);
      this.btnUp.TabIndex = 4;
      this.btnUp.Text = "Up";
      this.btnUp.UseVisualStyleBackColor = true;
      this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
      // 
      // btnDown
      // 
      this.btnDown.Location = new System.Drawing.Point(329, 70);
      this.btnDown.Name = "btnDown";
      this.btnDown.Size = new System.Drawing.Size(75, 23);
      this.btnDown.TabIndex = 5;
      this.btnDown.Text = "Down";
      this.btnDown.UseVisualStyleBackColor = true;
      this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
      // 
      // btnReset
      // 
      this.btnReset.Location = new System.Drawing.Point(248, 99);
      this.btnReset.Name = "btnReset";
      this.btnReset.Size = new System.Drawing.Size(75, 23);
      this.btnReset.TabIndex = 6;
      this.btnReset.Text = "Reset";
      this.btnReset.UseVisualStyleBackColor = true;
      this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
      // 
      // cmbMode
      // 
      this.cmbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbMode.FormattingEnabled = true;
      this.cmbMode.Items.AddRange(new object[] {
            "Normal",
            "New",
            "Insert",
            "Replace"});
      this.cmbMode.Location = new System.Drawing.Point(248, 128);
      this.cmbMode.Name = "cmbMode";
      this.cmbMode.Size = new System.Drawing.Size(156, 21);
      this.cmbMode.TabIndex = 7;
      this.cmbMode.SelectedIndexChanged += new System.EventHandler(this.cmbMode_SelectedIndexChanged);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.radioButton4);
      this.groupBox1.Controls.Add(this.radioButton3);
      this.groupBox1.Controls.Add(this.radioButton2);
      this.groupBox1.Controls.Add(this.radioButton1);
      this.groupBox1.Location = new System.Drawing.Point(248, 155);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(156, 116);
      this.groupBox1.TabIndex = 8;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Mode";
      // 
      // radioButton1
      // 
      this.radioButton1.AutoSize = true;
      this.radioButton1.Location = new System.Drawing.Point(6, 19);
      this.radioButton1.Name = "radioButton1";
      this.radioButton1.Size = new System.Drawing.Size(58, 17);
      this.radioButton1.TabIndex = 0;
      this.radioButton1.TabStop = true;
      this.radioButton1.Text = "Normal";
      this.radioButton1.UseVisualStyleBackColor = true;
      this.radioButton1.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
      // 
      // radioButton2
      // 
      this.radioButton2.AutoSize = true;
      this.radioButton2.Location = new System.Drawing.Point(6, 42);
      this.radioButton2.Name = "radioButton2";
      this.radioButton2.Size = new System.Drawing.Size(47, 17);
      this.radioButton2.TabIndex = 1;
      this.radioButton2.TabStop = true;
      this.radioButton2.Text = "New";
      this.radioButton2.UseVisualStyleBackColor = true;
      this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
      // 
      // radioButton3
      // 
      this.radioButton3.AutoSize = true;
      this.radioButton3.Location = new System.Drawing.Point(6, 65);
      this.radioButton3.Name = "radioButton3";
      this.radioButton3.Size = new System.Drawing.Size(51, 17);
      this.radioButton3.TabIndex = 2;
      this.radioButton3.TabStop = true;
      this.radioButton3.Text = "Insert";
      this.radioButton3.UseVisualStyleBackColor = true;
      this.radioButton3.CheckedChanged += new System.EventHandler(this.radioButton3_CheckedChanged);
      // 
      // radioButton4
      // 
      this.radioButton4.AutoSize = true;
      this.radioButton4.Location = new System.Drawing.Point(6, 88);
      this.radioButton4.Name = "radioButton4";
      this.radioButton4.Size = new System.Drawing.Size(65, 17);
      this.radioButton4.TabIndex = 3;
      this.radioButton4.TabStop = true;
      this.radioButton4.Text = "Replace";
      this.radioButton4.UseVisualStyleBackColor = true;
      this.radioButton4.CheckedChanged += new System.EventHandler(this.radioButton4_CheckedChanged);
      // 
      // propertyGrid1
      // 
      this.propertyGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.propertyGrid1.Location = new System.Drawing.Point(248, 277);
      this.propertyGrid1.Name = "propertyGrid1";
      this.propertyGrid1.Size = new System.Drawing.Size(264, 272);
      this.propertyGrid1.TabIndex = 9;
      // 
      // FormCapture
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(524, 561);
      this.Controls.Add(this.propertyGrid1);
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.cmbMode);
      this.Controls.Add(this.btnReset);
      this.Controls.Add(this.btnDown);
      this.Controls.Add(this.btnUp);
      this.Controls.Add(this.btnSet);
      this.Controls.Add(this.chkEnable);
      this.Controls.Add(this.btnNewThumb);
      this.Controls.Add(this.capThumb);
      this.Name = "FormCapture";
      this.Text = "FormCapture";
      this.Load += new System.EventHandler(this.FormCapture_Load);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
  }
}
