namespace BravoLio
{
	partial class HistogramControl
	{
		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.picHis = new System.Windows.Forms.PictureBox();
			this.picLevel = new System.Windows.Forms.PictureBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkL = new System.Windows.Forms.CheckBox();
			this.chkB = new System.Windows.Forms.CheckBox();
			this.chkG = new System.Windows.Forms.CheckBox();
			this.chkR = new System.Windows.Forms.CheckBox();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picHis)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picLevel)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.picHis, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.picLevel, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 2);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 3;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 12F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(288, 194);
			this.tableLayoutPanel1.TabIndex = 0;
			// 
			// picHis
			// 
			this.picHis.BackColor = System.Drawing.Color.Black;
			this.picHis.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picHis.Location = new System.Drawing.Point(0, 0);
			this.picHis.Margin = new System.Windows.Forms.Padding(0);
			this.picHis.Name = "picHis";
			this.picHis.Size = new System.Drawing.Size(288, 156);
			this.picHis.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picHis.TabIndex = 0;
			this.picHis.TabStop = false;
			// 
			// picLevel
			// 
			this.picLevel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picLevel.Location = new System.Drawing.Point(0, 156);
			this.picLevel.Margin = new System.Windows.Forms.Padding(0);
			this.picLevel.Name = "picLevel";
			this.picLevel.Size = new System.Drawing.Size(288, 12);
			this.picLevel.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picLevel.TabIndex = 1;
			this.picLevel.TabStop = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.chkL);
			this.panel1.Controls.Add(this.chkB);
			this.panel1.Controls.Add(this.chkG);
			this.panel1.Controls.Add(this.chkR);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 168);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(288, 26);
			this.panel1.TabIndex = 2;
			// 
			// chkL
			// 
			this.chkL.AutoSize = true;
			this.chkL.Checked = true;
			this.chkL.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkL.Location = new System.Drawing.Point(150, 4);
			this.chkL.Name = "chkL";
			this.chkL.Size = new System.Drawing.Size(32, 17);
			this.chkL.TabIndex = 3;
			this.chkL.Text = "L";
			this.chkL.UseVisualStyleBackColor = true;
			this.chkL.CheckedChanged += new System.EventHandler(this.chkL_CheckedChanged);
			// 
			// chkB
			// 
			this.chkB.AutoSize = true;
			this.chkB.Checked = true;
			this.chkB.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkB.Location = new System.Drawing.Point(102, 4);
			this.chkB.Name = "chkB";
			this.chkB.Size = new System.Drawing.Size(33, 17);
			this.chkB.TabIndex = 2;
			this.chkB.Text = "B";
			this.chkB.UseVisualStyleBackColor = true;
			this.chkB.CheckedChanged += new System.EventHandler(this.chkB_CheckedChanged);
			// 
			// chkG
			// 
			this.chkG.AutoSize = true;
			this.chkG.Checked = true;
			this.chkG.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkG.Location = new System.Drawing.Point(54, 4);
			this.chkG.Name = "chkG";
			this.chkG.Size = new System.Drawing.Size(34, 17);
			this.chkG.TabIndex = 1;
			this.chkG.Text = "G";
			this.chkG.UseVisualStyleBackColor = true;
			this.chkG.CheckedChanged += new System.EventHandler(this.chkG_CheckedChanged);
			// 
			// chkR
			// 
			this.chkR.AutoSize = true;
			this.chkR.Checked = true;
			this.chkR.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkR.Location = new System.Drawing.Point(6, 4);
			this.chkR.Name = "chkR";
			this.chkR.Size = new System.Drawing.Size(34, 17);
			this.chkR.TabIndex = 0;
			this.chkR.Text = "R";
			this.chkR.UseVisualStyleBackColor = true;
			this.chkR.CheckedChanged += new System.EventHandler(this.chkR_CheckedChanged);
			// 
			// HistogramControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "HistogramControl";
			this.Size = new System.Drawing.Size(288, 194);
			this.Load += new System.EventHandler(this.HistogramControl_Load);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picHis)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picLevel)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
