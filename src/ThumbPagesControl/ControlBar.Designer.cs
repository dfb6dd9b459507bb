namespace ThumbPagesControl
{
    partial class ControlBar
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlBar));
            this.tablePanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.picPM = new System.Windows.Forms.PictureBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.txtEdit = new System.Windows.Forms.TextBox();
            this.chkBook = new System.Windows.Forms.CheckBox();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.panel7 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pL = new System.Windows.Forms.PictureBox();
            this.pLR = new System.Windows.Forms.PictureBox();
            this.pR = new System.Windows.Forms.PictureBox();
            this.pSet = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.imgControl = new System.Windows.Forms.ImageList(this.components);
            this.imgControl2 = new System.Windows.Forms.ImageList(this.components);
            this.imgControl3 = new System.Windows.Forms.ImageList(this.components);
            this.tablePanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picPM)).BeginInit();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.panel7.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pLR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.SuspendLayout();
            // 
            // tablePanel
            // 
            this.tablePanel.ColumnCount = 1;
            this.tablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.tablePanel.Controls.Add(this.panel7, 0, 1);
            this.tablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel.Location = new System.Drawing.Point(0, 0);
            this.tablePanel.Margin = new System.Windows.Forms.Padding(0);
            this.tablePanel.Name = "tablePanel";
            this.tablePanel.RowCount = 2;
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tablePanel.Size = new System.Drawing.Size(212, 54);
            this.tablePanel.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.picPM, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel4, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkBook, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.picClose, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(212, 23);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // picPM
            // 
            this.picPM.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picPM.Name = "picPM";
            this.picPM.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picPM.TabIndex = 0;
            this.picPM.TabStop = false;
            this.picPM.Click += new System.EventHandler(this.picPM_Click);
            this.picPM.MouseLeave += new System.EventHandler(this.picPM_MouseLeave);
            this.picPM.MouseHover += new System.EventHandler(this.picPM_MouseHover);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.SystemColors.Control;
            this.panel4.Controls.Add(this.txtEdit);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Margin = new System.Windows.Forms.Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(2, 4, 2, 2);
            this.panel4.TabIndex = 1;
            // 
            // txtEdit
            // 
            this.txtEdit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEdit.Name = "txtEdit";
            this.txtEdit.ReadOnly = true;
            this.txtEdit.TabIndex = 0;
            this.txtEdit.Click += new System.EventHandler(this.txtEdit_Click);
            this.txtEdit.DoubleClick += new System.EventHandler(this.txtEdit_DoubleClick);
            this.txtEdit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtEdit_KeyUp);
            this.txtEdit.Leave += new System.EventHandler(this.txtEdit_Leave);
            // 
            // chkBook
            // 
            this.chkBook.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkBook.Name = "chkBook";
            this.chkBook.TabIndex = 2;
            this.chkBook.UseVisualStyleBackColor = true;
            // 
            // picClose
            // 
            this.picClose.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picClose.Name = "picClose";
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picClose.TabIndex = 3;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            this.picClose.MouseLeave += new System.EventHandler(this.picClose_MouseLeave);
            this.picClose.MouseHover += new System.EventHandler(this.picClose_MouseHover);
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.tableLayoutPanel2);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.Margin = new System.Windows.Forms.Padding(0);
            this.panel7.Name = "panel7";
            this.panel7.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 6;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pL, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.pLR, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.pR, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.pSet, 4, 0);
            this.tableLayoutPanel2.Controls.Add(this.pictureBox2, 5, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // pL
            // 
            this.pL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pL.Name = "pL";
            this.pL.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pL.TabIndex = 1;
            this.pL.TabStop = false;
            this.pL.Click += new System.EventHandler(this.pL_Click);
            this.pL.MouseLeave += new System.EventHandler(this.pL_MouseLeave);
            this.pL.MouseHover += new System.EventHandler(this.pL_MouseHover);
            // 
            // pLR
            // 
            this.pLR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pLR.Name = "pLR";
            this.pLR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pLR.TabIndex = 2;
            this.pLR.TabStop = false;
            this.pLR.Click += new System.EventHandler(this.pLR_Click);
            this.pLR.MouseLeave += new System.EventHandler(this.pLR_MouseLeave);
            this.pLR.MouseHover += new System.EventHandler(this.pLR_MouseHover);
            // 
            // pR
            // 
            this.pR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pR.Name = "pR";
            this.pR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pR.TabIndex = 3;
            this.pR.TabStop = false;
            this.pR.Click += new System.EventHandler(this.pR_Click);
            this.pR.MouseLeave += new System.EventHandler(this.pR_MouseLeave);
            this.pR.MouseHover += new System.EventHandler(this.pR_MouseHover);
            // 
            // pSet
            // 
            this.pSet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pSet.Name = "pSet";
            this.pSet.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pSet.TabIndex = 4;
            this.pSet.TabStop = false;
            this.pSet.Click += new System.EventHandler(this.pSet_Click);
            this.pSet.MouseLeave += new System.EventHandler(this.pSet_MouseLeave);
            this.pSet.MouseHover += new System.EventHandler(this.pSet_MouseHover);
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabIndex = 5;
            this.pictureBox2.TabStop = false;
            // 
            // imgControl
            // 
            this.imgControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgControl.ImageStream")));
            this.imgControl.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgControl2
            // 
            this.imgControl2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgControl2.ImageStream")));
            this.imgControl2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgControl3
            // 
            this.imgControl3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgControl3.ImageStream")));
            this.imgControl3.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ControlBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tablePanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ControlBar";
            this.Size = new System.Drawing.Size(212, 54);
            this.Load += new System.EventHandler(this.ControlBar_Load);
            this.tablePanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picPM)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.panel7.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pLR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
