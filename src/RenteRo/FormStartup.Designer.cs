namespace RenteRo
{
    partial class FormStartup
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStartup));
            this.pnLeft = new System.Windows.Forms.Panel();
            this.lblNewBooks = new System.Windows.Forms.Label();
            this.lblRecentBooks = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.recentMenu = new RenteRo.Dialog.uistartup.RecentMenu();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pnRight = new System.Windows.Forms.Panel();
            this.pnTabBg = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblTabSetting = new System.Windows.Forms.Label();
            this.lblTabMetadata = new System.Windows.Forms.Label();
            this.lblTabAsso = new System.Windows.Forms.Label();
            this.imgTab = new System.Windows.Forms.ImageList(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.pnSetting = new System.Windows.Forms.Panel();
            this.lblBookTitle = new System.Windows.Forms.Label();
            this.txtBookTitle = new System.Windows.Forms.TextBox();
            this.lblDest = new System.Windows.Forms.Label();
            this.txtDestination = new System.Windows.Forms.TextBox();
            this.btnDestination = new System.Windows.Forms.Button();
            this.chkCreateFolder = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtPrefix = new RenteRo.Class.NullableTextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtSuffix = new RenteRo.Class.NullableTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.numStart = new System.Windows.Forms.NumericUpDown();
            this.lblStep = new System.Windows.Forms.Label();
            this.numStep = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.numDigit = new System.Windows.Forms.NumericUpDown();
            this.lblInsDetails = new System.Windows.Forms.Label();
            this.lblSample = new System.Windows.Forms.Label();
            this.panel7 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.rdoL2R = new System.Windows.Forms.RadioButton();
            this.rdoR2L = new System.Windows.Forms.RadioButton();
            this.panel8 = new System.Windows.Forms.Panel();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.rdoInstantRotate = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.lblRotL = new System.Windows.Forms.Label();
            this.cmbRotLeft = new System.Windows.Forms.ComboBox();
            this.lblRotR = new System.Windows.Forms.Label();
            this.cmbRotRight = new System.Windows.Forms.ComboBox();
            this.rdoOrientation = new System.Windows.Forms.RadioButton();
            this.panel6 = new System.Windows.Forms.Panel();
            this.lblOrientL = new System.Windows.Forms.Label();
            this.cmbOrientLeft = new System.Windows.Forms.ComboBox();
            this.lblOrientR = new System.Windows.Forms.Label();
            this.cmbOrientRight = new System.Windows.Forms.ComboBox();
            this.pnMetadata = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new RenteRo.Class.NullableTextBox();
            this.lblSubtitle = new System.Windows.Forms.Label();
            this.txtSubtitle = new RenteRo.Class.NullableTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblAuthorFirstName = new System.Windows.Forms.Label();
            this.txtAuthorFirstName = new RenteRo.Class.NullableTextBox();
            this.lblAuthorMidName = new System.Windows.Forms.Label();
            this.txtAuthorMidName = new RenteRo.Class.NullableTextBox();
            this.lblAuthorLastName = new System.Windows.Forms.Label();
            this.txtAuthorLastName = new RenteRo.Class.NullableTextBox();
            this.lblAuthorDisplayName = new System.Windows.Forms.Label();
            this.txtAuthorDisplayName = new RenteRo.Class.NullableTextBox();
            this.lblAuthorLang = new System.Windows.Forms.Label();
            this.cmbLang = new System.Windows.Forms.ComboBox();
            this.lblAuthorYearPublish = new System.Windows.Forms.Label();
            this.txtYearPublished = new RenteRo.Class.NullableTextBox();
            this.lblDigitizer = new System.Windows.Forms.Label();
            this.lblDigitizerFirstName = new System.Windows.Forms.Label();
            this.txtDigitizerFirstName = new RenteRo.Class.NullableTextBox();
            this.lblDigitizerLastName = new System.Windows.Forms.Label();
            this.txtDigitizerLastName = new RenteRo.Class.NullableTextBox();
            this.lblDigitizerUserName = new System.Windows.Forms.Label();
            this.txtDigitizerUserName = new RenteRo.Class.NullableTextBox();
            this.pnAsso = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.lsbRecentInfo = new System.Windows.Forms.ListBox();
            this.chkLoad = new System.Windows.Forms.CheckBox();
            this.lblAdvance = new System.Windows.Forms.LinkLabel();
            this.lblStart = new System.Windows.Forms.Label();
            this.imgStart = new System.Windows.Forms.ImageList(this.components);
            this.imgBorder = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.folderBrowser = new System.Windows.Forms.FolderBrowserDialog();
            this.pnLeft.SuspendLayout();
            this.pnRight.SuspendLayout();
            this.pnTabBg.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.pnSetting.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel6.SuspendLayout();
            this.pnMetadata.SuspendLayout();
            this.pnAsso.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigit)).BeginInit();
            this.SuspendLayout();
            // 
            // pnLeft
            // 
            this.pnLeft.Controls.Add(this.recentMenu);
            this.pnLeft.Controls.Add(this.panel3);
            this.pnLeft.Controls.Add(this.lblRecentBooks);
            this.pnLeft.Controls.Add(this.lblNewBooks);
            this.pnLeft.Location = new System.Drawing.Point(13, 13);
            this.pnLeft.Name = "pnLeft";
            this.pnLeft.Size = new System.Drawing.Size(292, 465);
            this.pnLeft.TabIndex = 0;
            // 
            // lblNewBooks
            // 
            this.lblNewBooks.BackColor = System.Drawing.Color.Gray;
            this.lblNewBooks.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewBooks.ForeColor = System.Drawing.Color.White;
            this.lblNewBooks.Image = global::RenteRo.Properties.Resources.bar_icon_large_select;
            this.lblNewBooks.Location = new System.Drawing.Point(0, 0);
            this.lblNewBooks.Name = "lblNewBooks";
            this.lblNewBooks.Size = new System.Drawing.Size(292, 40);
            this.lblNewBooks.TabIndex = 0;
            this.lblNewBooks.Text = "New Book";
            this.lblNewBooks.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblNewBooks.Click += new System.EventHandler(this.lblNewBooks_Click);
            this.lblNewBooks.MouseLeave += new System.EventHandler(this.lblNewBooks_MouseLeave);
            this.lblNewBooks.MouseHover += new System.EventHandler(this.lblNewBooks_MouseHover);
            // 
            // lblRecentBooks
            // 
            this.lblRecentBooks.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRecentBooks.Location = new System.Drawing.Point(0, 50);
            this.lblRecentBooks.Name = "lblRecentBooks";
            this.lblRecentBooks.Size = new System.Drawing.Size(292, 20);
            this.lblRecentBooks.TabIndex = 1;
            this.lblRecentBooks.Text = "Recent Books";
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Silver;
            this.panel3.Location = new System.Drawing.Point(0, 72);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(292, 1);
            this.panel3.TabIndex = 0;
            // 
            // recentMenu
            // 
            this.recentMenu.ContextMenuStrip = this.contextMenuStrip1;
            this.recentMenu.Count = 0;
            this.recentMenu.IsRecent = false;
            this.recentMenu.Location = new System.Drawing.Point(0, 78);
            this.recentMenu.Max = 10;
            this.recentMenu.Name = "recentMenu";
            this.recentMenu.SelectedIndex = -1;
            this.recentMenu.Size = new System.Drawing.Size(292, 387);
            this.recentMenu.TabIndex = 2;
            this.recentMenu.RecentSelected += new RenteRo.Dialog.uistartup.RecentMenu.Recent_Selected(this.recentMenu_RecentSelected);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.deleteAllToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(124, 48);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // deleteAllToolStripMenuItem
            // 
            this.deleteAllToolStripMenuItem.Name = "deleteAllToolStripMenuItem";
            this.deleteAllToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.deleteAllToolStripMenuItem.Text = "Delete all";
            this.deleteAllToolStripMenuItem.Click += new System.EventHandler(this.deleteAllToolStripMenuItem_Click);
            // 
            // pnRight
            // 
            this.pnRight.Controls.Add(this.lblStart);
            this.pnRight.Controls.Add(this.lblAdvance);
            this.pnRight.Controls.Add(this.panel2);
            this.pnRight.Controls.Add(this.pnTabBg);
            this.pnRight.Location = new System.Drawing.Point(318, 13);
            this.pnRight.Name = "pnRight";
            this.pnRight.Size = new System.Drawing.Size(471, 465);
            this.pnRight.TabIndex = 1;
            // 
            // pnTabBg
            // 
            this.pnTabBg.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.pnTabBg.Controls.Add(this.tableLayoutPanel1);
            this.pnTabBg.Location = new System.Drawing.Point(0, 0);
            this.pnTabBg.Name = "pnTabBg";
            this.pnTabBg.Size = new System.Drawing.Size(471, 32);
            this.pnTabBg.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 112F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblTabSetting, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTabMetadata, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblTabAsso, 2, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(471, 32);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblTabSetting
            // 
            this.lblTabSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTabSetting.ForeColor = System.Drawing.Color.Black;
            this.lblTabSetting.ImageIndex = 2;
            this.lblTabSetting.ImageList = this.imgTab;
            this.lblTabSetting.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.lblTabSetting.Name = "lblTabSetting";
            this.lblTabSetting.TabIndex = 0;
            this.lblTabSetting.Text = "Setting";
            this.lblTabSetting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTabSetting.Click += new System.EventHandler(this.lblTabSetting_Click);
            this.lblTabSetting.MouseLeave += new System.EventHandler(this.lblTabSetting_MouseLeave);
            this.lblTabSetting.MouseHover += new System.EventHandler(this.lblTabSetting_MouseHover);
            // 
            // lblTabMetadata
            // 
            this.lblTabMetadata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTabMetadata.ForeColor = System.Drawing.Color.White;
            this.lblTabMetadata.ImageIndex = 0;
            this.lblTabMetadata.ImageList = this.imgTab;
            this.lblTabMetadata.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.lblTabMetadata.Name = "lblTabMetadata";
            this.lblTabMetadata.TabIndex = 1;
            this.lblTabMetadata.Text = "Metadata";
            this.lblTabMetadata.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTabMetadata.Click += new System.EventHandler(this.lblTabMetadata_Click);
            this.lblTabMetadata.MouseLeave += new System.EventHandler(this.lblTabMetadata_MouseLeave);
            this.lblTabMetadata.MouseHover += new System.EventHandler(this.lblTabMetadata_MouseHover);
            // 
            // lblTabAsso
            // 
            this.lblTabAsso.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTabAsso.ForeColor = System.Drawing.Color.White;
            this.lblTabAsso.ImageIndex = 3;
            this.lblTabAsso.ImageList = this.imgTab;
            this.lblTabAsso.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.lblTabAsso.Name = "lblTabAsso";
            this.lblTabAsso.TabIndex = 2;
            this.lblTabAsso.Text = "";
            this.lblTabAsso.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblTabAsso.Click += new System.EventHandler(this.lblTabAsso_Click);
            this.lblTabAsso.MouseLeave += new System.EventHandler(this.lblTabAsso_MouseLeave);
            this.lblTabAsso.MouseHover += new System.EventHandler(this.lblTabAsso_MouseHover);
            // 
            // imgTab
            // 
            this.imgTab.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgTab.ImageStream")));
            this.imgTab.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pnSetting);
            this.panel2.Controls.Add(this.pnMetadata);
            this.panel2.Controls.Add(this.pnAsso);
            this.panel2.Location = new System.Drawing.Point(7, 38);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(457, 382);
            this.panel2.TabIndex = 1;
            // 
            // pnSetting
            // 
            this.pnSetting.Controls.Add(this.panel9);
            this.pnSetting.Controls.Add(this.panel8);
            this.pnSetting.Controls.Add(this.panel1);
            this.pnSetting.Controls.Add(this.panel7);
            this.pnSetting.Controls.Add(this.lblSample);
            this.pnSetting.Controls.Add(this.lblInsDetails);
            this.pnSetting.Controls.Add(this.numDigit);
            this.pnSetting.Controls.Add(this.label6);
            this.pnSetting.Controls.Add(this.numStep);
            this.pnSetting.Controls.Add(this.lblStep);
            this.pnSetting.Controls.Add(this.numStart);
            this.pnSetting.Controls.Add(this.label1);
            this.pnSetting.Controls.Add(this.txtSuffix);
            this.pnSetting.Controls.Add(this.label11);
            this.pnSetting.Controls.Add(this.txtPrefix);
            this.pnSetting.Controls.Add(this.label10);
            this.pnSetting.Controls.Add(this.label2);
            this.pnSetting.Controls.Add(this.panel5);
            this.pnSetting.Controls.Add(this.chkCreateFolder);
            this.pnSetting.Controls.Add(this.btnDestination);
            this.pnSetting.Controls.Add(this.txtDestination);
            this.pnSetting.Controls.Add(this.lblDest);
            this.pnSetting.Controls.Add(this.txtBookTitle);
            this.pnSetting.Controls.Add(this.lblBookTitle);
            this.pnSetting.Location = new System.Drawing.Point(0, 0);
            this.pnSetting.Name = "pnSetting";
            this.pnSetting.Size = new System.Drawing.Size(457, 382);
            this.pnSetting.TabIndex = 0;
            // 
            // lblBookTitle
            // 
            this.lblBookTitle.AutoSize = true;
            this.lblBookTitle.Location = new System.Drawing.Point(8, 11);
            this.lblBookTitle.Name = "lblBookTitle";
            this.lblBookTitle.TabIndex = 0;
            this.lblBookTitle.Text = "Book title";
            // 
            // txtBookTitle
            // 
            this.txtBookTitle.Location = new System.Drawing.Point(110, 8);
            this.txtBookTitle.Name = "txtBookTitle";
            this.txtBookTitle.Size = new System.Drawing.Size(335, 20);
            this.txtBookTitle.TabIndex = 1;
            this.txtBookTitle.TextChanged += new System.EventHandler(this.txtBookName_TextChanged);
            this.txtBookTitle.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBookTitle_KeyPress);
            // 
            // lblDest
            // 
            this.lblDest.AutoSize = true;
            this.lblDest.Location = new System.Drawing.Point(8, 39);
            this.lblDest.Name = "lblDest";
            this.lblDest.TabIndex = 2;
            this.lblDest.Text = "Destination";
            // 
            // txtDestination
            // 
            this.txtDestination.Location = new System.Drawing.Point(110, 36);
            this.txtDestination.Name = "txtDestination";
            this.txtDestination.Size = new System.Drawing.Size(295, 20);
            this.txtDestination.TabIndex = 3;
            this.txtDestination.TextChanged += new System.EventHandler(this.txtDesination_TextChanged);
            this.txtDestination.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDestination_KeyPress);
            // 
            // btnDestination
            // 
            this.btnDestination.Location = new System.Drawing.Point(411, 34);
            this.btnDestination.Name = "btnDestination";
            this.btnDestination.Size = new System.Drawing.Size(34, 23);
            this.btnDestination.TabIndex = 4;
            this.btnDestination.Text = "...";
            this.btnDestination.UseVisualStyleBackColor = true;
            this.btnDestination.Click += new System.EventHandler(this.btnDestination_Click);
            // 
            // chkCreateFolder
            // 
            this.chkCreateFolder.AutoSize = true;
            this.chkCreateFolder.Checked = true;
            this.chkCreateFolder.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkCreateFolder.Location = new System.Drawing.Point(110, 62);
            this.chkCreateFolder.Name = "chkCreateFolder";
            this.chkCreateFolder.TabIndex = 5;
            this.chkCreateFolder.Text = "Create a folder named after the book title";
            this.chkCreateFolder.UseVisualStyleBackColor = true;
            this.chkCreateFolder.CheckedChanged += new System.EventHandler(this.chkCreateFolder_CheckedChanged);
            // 
            // panel5
            // 
            this.panel5.BackColor = System.Drawing.Color.Silver;
            this.panel5.Location = new System.Drawing.Point(8, 88);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(437, 1);
            this.panel5.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(8, 96);
            this.label2.Name = "label2";
            this.label2.TabIndex = 6;
            this.label2.Text = "File naming";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 123);
            this.label10.Name = "label10";
            this.label10.TabIndex = 7;
            this.label10.Text = "Prefix";
            // 
            // txtPrefix
            // 
            this.txtPrefix.Location = new System.Drawing.Point(110, 120);
            this.txtPrefix.Name = "txtPrefix";
            this.txtPrefix.Size = new System.Drawing.Size(120, 20);
            this.txtPrefix.TabIndex = 8;
            this.txtPrefix.TextChanged += new System.EventHandler(this.txtPrefix_TextChanged);
            this.txtPrefix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPrefix_KeyPress);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(250, 123);
            this.label11.Name = "label11";
            this.label11.TabIndex = 9;
            this.label11.Text = "Suffix";
            // 
            // txtSuffix
            // 
            this.txtSuffix.Location = new System.Drawing.Point(325, 120);
            this.txtSuffix.Name = "txtSuffix";
            this.txtSuffix.Size = new System.Drawing.Size(120, 20);
            this.txtSuffix.TabIndex = 10;
            this.txtSuffix.TextChanged += new System.EventHandler(this.txtSuffix_TextChanged);
            this.txtSuffix.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSuffix_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 151);
            this.label1.Name = "label1";
            this.label1.TabIndex = 11;
            this.label1.Text = "Start";
            // 
            // numStart
            // 
            this.numStart.Location = new System.Drawing.Point(110, 148);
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
            this.numStart.TabIndex = 12;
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
            this.lblStep.Location = new System.Drawing.Point(195, 151);
            this.lblStep.Name = "lblStep";
            this.lblStep.TabIndex = 13;
            this.lblStep.Text = "Step";
            // 
            // numStep
            // 
            this.numStep.Location = new System.Drawing.Point(235, 148);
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
            this.numStep.Size = new System.Drawing.Size(55, 20);
            this.numStep.TabIndex = 14;
            this.numStep.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numStep.ValueChanged += new System.EventHandler(this.numStep_ValueChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(305, 151);
            this.label6.Name = "label6";
            this.label6.TabIndex = 15;
            this.label6.Text = "Digits";
            // 
            // numDigit
            // 
            this.numDigit.Location = new System.Drawing.Point(345, 148);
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
            this.numDigit.Size = new System.Drawing.Size(55, 20);
            this.numDigit.TabIndex = 16;
            this.numDigit.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.numDigit.ValueChanged += new System.EventHandler(this.numDigit_ValueChanged);
            // 
            // lblInsDetails
            // 
            this.lblInsDetails.AutoSize = true;
            this.lblInsDetails.Location = new System.Drawing.Point(8, 179);
            this.lblInsDetails.Name = "lblInsDetails";
            this.lblInsDetails.TabIndex = 17;
            this.lblInsDetails.Text = "Sample";
            // 
            // lblSample
            // 
            this.lblSample.AutoSize = true;
            this.lblSample.Location = new System.Drawing.Point(110, 179);
            this.lblSample.Name = "lblSample";
            this.lblSample.TabIndex = 18;
            this.lblSample.Text = "";
            // 
            // panel7
            // 
            this.panel7.BackColor = System.Drawing.Color.Silver;
            this.panel7.Location = new System.Drawing.Point(8, 202);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(437, 1);
            this.panel7.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rdoR2L);
            this.panel1.Controls.Add(this.rdoL2R);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Location = new System.Drawing.Point(8, 208);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(437, 28);
            this.panel1.TabIndex = 19;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0, 7);
            this.label9.Name = "label9";
            this.label9.TabIndex = 0;
            this.label9.Text = "Page turn";
            // 
            // rdoL2R
            // 
            this.rdoL2R.AutoSize = true;
            this.rdoL2R.Checked = true;
            this.rdoL2R.Location = new System.Drawing.Point(102, 5);
            this.rdoL2R.Name = "rdoL2R";
            this.rdoL2R.TabIndex = 1;
            this.rdoL2R.TabStop = true;
            this.rdoL2R.Text = "Left to right";
            this.rdoL2R.UseVisualStyleBackColor = true;
            this.rdoL2R.CheckedChanged += new System.EventHandler(this.rdoL2R_CheckedChanged);
            // 
            // rdoR2L
            // 
            this.rdoR2L.AutoSize = true;
            this.rdoR2L.Location = new System.Drawing.Point(242, 5);
            this.rdoR2L.Name = "rdoR2L";
            this.rdoR2L.TabIndex = 2;
            this.rdoR2L.TabStop = true;
            this.rdoR2L.Text = "Right to left";
            this.rdoR2L.UseVisualStyleBackColor = true;
            this.rdoR2L.CheckedChanged += new System.EventHandler(this.rdoR2L_CheckedChanged);
            // 
            // panel8
            // 
            this.panel8.BackColor = System.Drawing.Color.Silver;
            this.panel8.Location = new System.Drawing.Point(8, 242);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(437, 1);
            this.panel8.TabIndex = 0;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.panel6);
            this.panel9.Controls.Add(this.rdoOrientation);
            this.panel9.Controls.Add(this.panel4);
            this.panel9.Controls.Add(this.rdoInstantRotate);
            this.panel9.Controls.Add(this.label5);
            this.panel9.Location = new System.Drawing.Point(8, 248);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(437, 130);
            this.panel9.TabIndex = 20;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(0, 4);
            this.label5.Name = "label5";
            this.label5.TabIndex = 0;
            this.label5.Text = "Rotation (degrees clockwise)";
            // 
            // rdoInstantRotate
            // 
            this.rdoInstantRotate.AutoSize = true;
            this.rdoInstantRotate.Location = new System.Drawing.Point(0, 24);
            this.rdoInstantRotate.Name = "rdoInstantRotate";
            this.rdoInstantRotate.TabIndex = 1;
            this.rdoInstantRotate.TabStop = true;
            this.rdoInstantRotate.Text = "Rotate the captured images";
            this.rdoInstantRotate.UseVisualStyleBackColor = true;
            this.rdoInstantRotate.CheckedChanged += new System.EventHandler(this.rdoInstantRotate_CheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.cmbRotRight);
            this.panel4.Controls.Add(this.lblRotR);
            this.panel4.Controls.Add(this.cmbRotLeft);
            this.panel4.Controls.Add(this.lblRotL);
            this.panel4.Location = new System.Drawing.Point(20, 46);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(417, 26);
            this.panel4.TabIndex = 2;
            // 
            // lblRotL
            // 
            this.lblRotL.AutoSize = true;
            this.lblRotL.Location = new System.Drawing.Point(0, 5);
            this.lblRotL.Name = "lblRotL";
            this.lblRotL.TabIndex = 0;
            this.lblRotL.Text = "Left";
            // 
            // cmbRotLeft
            // 
            this.cmbRotLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRotLeft.FormattingEnabled = true;
            this.cmbRotLeft.Items.AddRange(new object[] {
            "90",
            "270"});
            this.cmbRotLeft.Location = new System.Drawing.Point(40, 2);
            this.cmbRotLeft.Name = "cmbRotLeft";
            this.cmbRotLeft.Size = new System.Drawing.Size(150, 21);
            this.cmbRotLeft.TabIndex = 1;
            this.cmbRotLeft.SelectedIndexChanged += new System.EventHandler(this.cmbRotLeft_SelectedIndexChanged);
            // 
            // lblRotR
            // 
            this.lblRotR.AutoSize = true;
            this.lblRotR.Location = new System.Drawing.Point(210, 5);
            this.lblRotR.Name = "lblRotR";
            this.lblRotR.TabIndex = 2;
            this.lblRotR.Text = "Right";
            // 
            // cmbRotRight
            // 
            this.cmbRotRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRotRight.FormattingEnabled = true;
            this.cmbRotRight.Items.AddRange(new object[] {
            "90",
            "270"});
            this.cmbRotRight.Location = new System.Drawing.Point(250, 2);
            this.cmbRotRight.Name = "cmbRotRight";
            this.cmbRotRight.Size = new System.Drawing.Size(150, 21);
            this.cmbRotRight.TabIndex = 3;
            this.cmbRotRight.SelectedIndexChanged += new System.EventHandler(this.cmbRotRight_SelectedIndexChanged);
            // 
            // rdoOrientation
            // 
            this.rdoOrientation.AutoSize = true;
            this.rdoOrientation.Location = new System.Drawing.Point(0, 76);
            this.rdoOrientation.Name = "rdoOrientation";
            this.rdoOrientation.TabIndex = 3;
            this.rdoOrientation.TabStop = true;
            this.rdoOrientation.Text = "Rotate the display only";
            this.rdoOrientation.UseVisualStyleBackColor = true;
            this.rdoOrientation.CheckedChanged += new System.EventHandler(this.rdoOrientation_CheckedChanged);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.cmbOrientRight);
            this.panel6.Controls.Add(this.lblOrientR);
            this.panel6.Controls.Add(this.cmbOrientLeft);
            this.panel6.Controls.Add(this.lblOrientL);
            this.panel6.Location = new System.Drawing.Point(20, 98);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(417, 26);
            this.panel6.TabIndex = 4;
            // 
            // lblOrientL
            // 
            this.lblOrientL.AutoSize = true;
            this.lblOrientL.Location = new System.Drawing.Point(0, 5);
            this.lblOrientL.Name = "lblOrientL";
            this.lblOrientL.TabIndex = 0;
            this.lblOrientL.Text = "Left";
            // 
            // cmbOrientLeft
            // 
            this.cmbOrientLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrientLeft.FormattingEnabled = true;
            this.cmbOrientLeft.Items.AddRange(new object[] {
            "90",
            "270"});
            this.cmbOrientLeft.Location = new System.Drawing.Point(40, 2);
            this.cmbOrientLeft.Name = "cmbOrientLeft";
            this.cmbOrientLeft.Size = new System.Drawing.Size(150, 21);
            this.cmbOrientLeft.TabIndex = 1;
            this.cmbOrientLeft.SelectedIndexChanged += new System.EventHandler(this.cmbOrientLeft_SelectedIndexChanged);
            // 
            // lblOrientR
            // 
            this.lblOrientR.AutoSize = true;
            this.lblOrientR.Location = new System.Drawing.Point(210, 5);
            this.lblOrientR.Name = "lblOrientR";
            this.lblOrientR.TabIndex = 2;
            this.lblOrientR.Text = "Right";
            // 
            // cmbOrientRight
            // 
            this.cmbOrientRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrientRight.FormattingEnabled = true;
            this.cmbOrientRight.Items.AddRange(new object[] {
            "90",
            "270"});
            this.cmbOrientRight.Location = new System.Drawing.Point(250, 2);
            this.cmbOrientRight.Name = "cmbOrientRight";
            this.cmbOrientRight.Size = new System.Drawing.Size(150, 21);
            this.cmbOrientRight.TabIndex = 3;
            this.cmbOrientRight.SelectedIndexChanged += new System.EventHandler(this.cmbOrientRight_SelectedIndexChanged);
            // 
            // pnMetadata
            // 
            this.pnMetadata.Controls.Add(this.txtDigitizerUserName);
            this.pnMetadata.Controls.Add(this.lblDigitizerUserName);
            this.pnMetadata.Controls.Add(this.txtDigitizerLastName);
            this.pnMetadata.Controls.Add(this.lblDigitizerLastName);
            this.pnMetadata.Controls.Add(this.txtDigitizerFirstName);
            this.pnMetadata.Controls.Add(this.lblDigitizerFirstName);
            this.pnMetadata.Controls.Add(this.lblDigitizer);
            this.pnMetadata.Controls.Add(this.txtYearPublished);
            this.pnMetadata.Controls.Add(this.lblAuthorYearPublish);
            this.pnMetadata.Controls.Add(this.cmbLang);
            this.pnMetadata.Controls.Add(this.lblAuthorLang);
            this.pnMetadata.Controls.Add(this.txtAuthorDisplayName);
            this.pnMetadata.Controls.Add(this.lblAuthorDisplayName);
            this.pnMetadata.Controls.Add(this.txtAuthorLastName);
            this.pnMetadata.Controls.Add(this.lblAuthorLastName);
            this.pnMetadata.Controls.Add(this.txtAuthorMidName);
            this.pnMetadata.Controls.Add(this.lblAuthorMidName);
            this.pnMetadata.Controls.Add(this.txtAuthorFirstName);
            this.pnMetadata.Controls.Add(this.lblAuthorFirstName);
            this.pnMetadata.Controls.Add(this.label3);
            this.pnMetadata.Controls.Add(this.txtSubtitle);
            this.pnMetadata.Controls.Add(this.lblSubtitle);
            this.pnMetadata.Controls.Add(this.txtTitle);
            this.pnMetadata.Controls.Add(this.lblTitle);
            this.pnMetadata.Location = new System.Drawing.Point(0, 0);
            this.pnMetadata.Name = "pnMetadata";
            this.pnMetadata.Size = new System.Drawing.Size(457, 382);
            this.pnMetadata.TabIndex = 1;
            this.pnMetadata.Visible = false;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(16, 11);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title";
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(120, 8);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(325, 20);
            this.txtTitle.TabIndex = 1;
            // 
            // lblSubtitle
            // 
            this.lblSubtitle.AutoSize = true;
            this.lblSubtitle.Location = new System.Drawing.Point(16, 38);
            this.lblSubtitle.Name = "lblSubtitle";
            this.lblSubtitle.TabIndex = 2;
            this.lblSubtitle.Text = "Subtitle";
            // 
            // txtSubtitle
            // 
            this.txtSubtitle.Location = new System.Drawing.Point(120, 35);
            this.txtSubtitle.Name = "txtSubtitle";
            this.txtSubtitle.Size = new System.Drawing.Size(325, 20);
            this.txtSubtitle.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(8, 66);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "Author";
            // 
            // lblAuthorFirstName
            // 
            this.lblAuthorFirstName.AutoSize = true;
            this.lblAuthorFirstName.Location = new System.Drawing.Point(16, 89);
            this.lblAuthorFirstName.Name = "lblAuthorFirstName";
            this.lblAuthorFirstName.TabIndex = 5;
            this.lblAuthorFirstName.Text = "First name";
            // 
            // txtAuthorFirstName
            // 
            this.txtAuthorFirstName.Location = new System.Drawing.Point(120, 86);
            this.txtAuthorFirstName.Name = "txtAuthorFirstName";
            this.txtAuthorFirstName.Size = new System.Drawing.Size(325, 20);
            this.txtAuthorFirstName.TabIndex = 6;
            // 
            // lblAuthorMidName
            // 
            this.lblAuthorMidName.AutoSize = true;
            this.lblAuthorMidName.Location = new System.Drawing.Point(16, 116);
            this.lblAuthorMidName.Name = "lblAuthorMidName";
            this.lblAuthorMidName.TabIndex = 7;
            this.lblAuthorMidName.Text = "Middle name";
            // 
            // txtAuthorMidName
            // 
            this.txtAuthorMidName.Location = new System.Drawing.Point(120, 113);
            this.txtAuthorMidName.Name = "txtAuthorMidName";
            this.txtAuthorMidName.Size = new System.Drawing.Size(325, 20);
            this.txtAuthorMidName.TabIndex = 8;
            // 
            // lblAuthorLastName
            // 
            this.lblAuthorLastName.AutoSize = true;
            this.lblAuthorLastName.Location = new System.Drawing.Point(16, 143);
            this.lblAuthorLastName.Name = "lblAuthorLastName";
            this.lblAuthorLastName.TabIndex = 9;
            this.lblAuthorLastName.Text = "Last name";
            // 
            // txtAuthorLastName
            // 
            this.txtAuthorLastName.Location = new System.Drawing.Point(120, 140);
            this.txtAuthorLastName.Name = "txtAuthorLastName";
            this.txtAuthorLastName.Size = new System.Drawing.Size(325, 20);
            this.txtAuthorLastName.TabIndex = 10;
            // 
            // lblAuthorDisplayName
            // 
            this.lblAuthorDisplayName.AutoSize = true;
            this.lblAuthorDisplayName.Location = new System.Drawing.Point(16, 170);
            this.lblAuthorDisplayName.Name = "lblAuthorDisplayName";
            this.lblAuthorDisplayName.TabIndex = 11;
            this.lblAuthorDisplayName.Text = "Display name";
            // 
            // txtAuthorDisplayName
            // 
            this.txtAuthorDisplayName.Location = new System.Drawing.Point(120, 167);
            this.txtAuthorDisplayName.Name = "txtAuthorDisplayName";
            this.txtAuthorDisplayName.Size = new System.Drawing.Size(325, 20);
            this.txtAuthorDisplayName.TabIndex = 12;
            // 
            // lblAuthorLang
            // 
            this.lblAuthorLang.AutoSize = true;
            this.lblAuthorLang.Location = new System.Drawing.Point(16, 197);
            this.lblAuthorLang.Name = "lblAuthorLang";
            this.lblAuthorLang.TabIndex = 13;
            this.lblAuthorLang.Text = "Language";
            // 
            // cmbLang
            // 
            this.cmbLang.FormattingEnabled = true;
            this.cmbLang.Location = new System.Drawing.Point(120, 194);
            this.cmbLang.Name = "cmbLang";
            this.cmbLang.Size = new System.Drawing.Size(325, 21);
            this.cmbLang.TabIndex = 14;
            this.cmbLang.TextChanged += new System.EventHandler(this.cmbLang_TextChanged);
            // 
            // lblAuthorYearPublish
            // 
            this.lblAuthorYearPublish.AutoSize = true;
            this.lblAuthorYearPublish.Location = new System.Drawing.Point(16, 224);
            this.lblAuthorYearPublish.Name = "lblAuthorYearPublish";
            this.lblAuthorYearPublish.TabIndex = 15;
            this.lblAuthorYearPublish.Text = "Year published";
            // 
            // txtYearPublished
            // 
            this.txtYearPublished.Location = new System.Drawing.Point(120, 221);
            this.txtYearPublished.Name = "txtYearPublished";
            this.txtYearPublished.Size = new System.Drawing.Size(325, 20);
            this.txtYearPublished.TabIndex = 16;
            // 
            // lblDigitizer
            // 
            this.lblDigitizer.AutoSize = true;
            this.lblDigitizer.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDigitizer.Location = new System.Drawing.Point(8, 252);
            this.lblDigitizer.Name = "lblDigitizer";
            this.lblDigitizer.TabIndex = 17;
            this.lblDigitizer.Text = "Digitizer";
            // 
            // lblDigitizerFirstName
            // 
            this.lblDigitizerFirstName.AutoSize = true;
            this.lblDigitizerFirstName.Location = new System.Drawing.Point(16, 275);
            this.lblDigitizerFirstName.Name = "lblDigitizerFirstName";
            this.lblDigitizerFirstName.TabIndex = 18;
            this.lblDigitizerFirstName.Text = "First name";
            // 
            // txtDigitizerFirstName
            // 
            this.txtDigitizerFirstName.Location = new System.Drawing.Point(120, 272);
            this.txtDigitizerFirstName.Name = "txtDigitizerFirstName";
            this.txtDigitizerFirstName.Size = new System.Drawing.Size(325, 20);
            this.txtDigitizerFirstName.TabIndex = 19;
            // 
            // lblDigitizerLastName
            // 
            this.lblDigitizerLastName.AutoSize = true;
            this.lblDigitizerLastName.Location = new System.Drawing.Point(16, 302);
            this.lblDigitizerLastName.Name = "lblDigitizerLastName";
            this.lblDigitizerLastName.TabIndex = 20;
            this.lblDigitizerLastName.Text = "Last name";
            // 
            // txtDigitizerLastName
            // 
            this.txtDigitizerLastName.Location = new System.Drawing.Point(120, 299);
            this.txtDigitizerLastName.Name = "txtDigitizerLastName";
            this.txtDigitizerLastName.Size = new System.Drawing.Size(325, 20);
            this.txtDigitizerLastName.TabIndex = 21;
            // 
            // lblDigitizerUserName
            // 
            this.lblDigitizerUserName.AutoSize = true;
            this.lblDigitizerUserName.Location = new System.Drawing.Point(16, 329);
            this.lblDigitizerUserName.Name = "lblDigitizerUserName";
            this.lblDigitizerUserName.TabIndex = 22;
            this.lblDigitizerUserName.Text = "User name";
            // 
            // txtDigitizerUserName
            // 
            this.txtDigitizerUserName.Location = new System.Drawing.Point(120, 326);
            this.txtDigitizerUserName.Name = "txtDigitizerUserName";
            this.txtDigitizerUserName.Size = new System.Drawing.Size(325, 20);
            this.txtDigitizerUserName.TabIndex = 23;
            // 
            // pnAsso
            // 
            this.pnAsso.Controls.Add(this.chkLoad);
            this.pnAsso.Controls.Add(this.lsbRecentInfo);
            this.pnAsso.Controls.Add(this.label4);
            this.pnAsso.Location = new System.Drawing.Point(0, 0);
            this.pnAsso.Name = "pnAsso";
            this.pnAsso.Size = new System.Drawing.Size(457, 382);
            this.pnAsso.TabIndex = 2;
            this.pnAsso.Visible = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 8);
            this.label4.Name = "label4";
            this.label4.TabIndex = 0;
            this.label4.Text = "Captured pages of this book";
            // 
            // lsbRecentInfo
            // 
            this.lsbRecentInfo.FormattingEnabled = true;
            this.lsbRecentInfo.Location = new System.Drawing.Point(8, 28);
            this.lsbRecentInfo.Name = "lsbRecentInfo";
            this.lsbRecentInfo.Size = new System.Drawing.Size(441, 316);
            this.lsbRecentInfo.TabIndex = 1;
            // 
            // chkLoad
            // 
            this.chkLoad.AutoSize = true;
            this.chkLoad.Checked = true;
            this.chkLoad.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkLoad.Location = new System.Drawing.Point(8, 354);
            this.chkLoad.Name = "chkLoad";
            this.chkLoad.TabIndex = 2;
            this.chkLoad.Text = "Load the captured pages into the thumbnail strip";
            this.chkLoad.UseVisualStyleBackColor = true;
            this.chkLoad.CheckedChanged += new System.EventHandler(this.chkLoad_CheckedChanged);
            // 
            // lblAdvance
            // 
            this.lblAdvance.AutoSize = true;
            this.lblAdvance.Location = new System.Drawing.Point(7, 438);
            this.lblAdvance.Name = "lblAdvance";
            this.lblAdvance.TabIndex = 2;
            this.lblAdvance.TabStop = true;
            this.lblAdvance.Text = "Network...";
            this.lblAdvance.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblAdvance_LinkClicked);
            // 
            // lblStart
            // 
            this.lblStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStart.ImageIndex = 0;
            this.lblStart.ImageList = this.imgStart;
            this.lblStart.Location = new System.Drawing.Point(351, 426);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(120, 36);
            this.lblStart.TabIndex = 3;
            this.lblStart.Text = "Start";
            this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblStart.Click += new System.EventHandler(this.lblStart_Click);
            this.lblStart.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblStart_MouseDown);
            this.lblStart.MouseLeave += new System.EventHandler(this.lblStart_MouseLeave);
            this.lblStart.MouseHover += new System.EventHandler(this.lblStart_MouseHover);
            // 
            // imgStart
            // 
            this.imgStart.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgStart.ImageStream")));
            this.imgStart.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // imgBorder
            // 
            this.imgBorder.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgBorder.ImageSize = new System.Drawing.Size(16, 16);
            this.imgBorder.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // folderBrowser
            // 
            this.folderBrowser.Description = "Select the destination folder";
            // 
            // FormStartup
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(798, 490);
            this.Controls.Add(this.pnRight);
            this.Controls.Add(this.pnLeft);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormStartup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Book";
            this.Load += new System.EventHandler(this.FormStartup_Load);
            this.pnLeft.ResumeLayout(false);
            this.pnRight.ResumeLayout(false);
            this.pnRight.PerformLayout();
            this.pnTabBg.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.pnSetting.ResumeLayout(false);
            this.pnSetting.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.pnMetadata.ResumeLayout(false);
            this.pnMetadata.PerformLayout();
            this.pnAsso.ResumeLayout(false);
            this.pnAsso.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numDigit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnMetadata;
        private System.Windows.Forms.Label lblDigitizerUserName;
        private System.Windows.Forms.Label lblDigitizerLastName;
        private System.Windows.Forms.Label lblDigitizerFirstName;
        private System.Windows.Forms.Label lblAuthorYearPublish;
        private System.Windows.Forms.Label lblAuthorLang;
        private System.Windows.Forms.Label lblAuthorDisplayName;
        private System.Windows.Forms.Label lblAuthorLastName;
        private System.Windows.Forms.Label lblAuthorMidName;
        private System.Windows.Forms.Label lblAuthorFirstName;
        private System.Windows.Forms.Label lblSubtitle;
        private RenteRo.Class.NullableTextBox txtSubtitle;
        private RenteRo.Class.NullableTextBox txtDigitizerUserName;
        private RenteRo.Class.NullableTextBox txtDigitizerLastName;
        private RenteRo.Class.NullableTextBox txtDigitizerFirstName;
        private RenteRo.Class.NullableTextBox txtAuthorDisplayName;
        private RenteRo.Class.NullableTextBox txtAuthorLastName;
        private RenteRo.Class.NullableTextBox txtAuthorMidName;
        private RenteRo.Class.NullableTextBox txtAuthorFirstName;
        private System.Windows.Forms.ComboBox cmbLang;
        private System.Windows.Forms.Panel pnSetting;
        private System.Windows.Forms.TextBox txtDestination;
        private System.Windows.Forms.Button btnDestination;
        private System.Windows.Forms.Label lblSample;
        private System.Windows.Forms.NumericUpDown numDigit;
        private System.Windows.Forms.NumericUpDown numStep;
        private System.Windows.Forms.NumericUpDown numStart;
        private System.Windows.Forms.Label lblInsDetails;
        private RenteRo.Class.NullableTextBox txtSuffix;
        private System.Windows.Forms.Label lblStep;
        private System.Windows.Forms.Label lblDest;
        private RenteRo.Class.NullableTextBox txtTitle;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblDigitizer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblRecentBooks;
        private System.Windows.Forms.Label lblNewBooks;
        private System.Windows.Forms.FolderBrowserDialog folderBrowser;
        private System.Windows.Forms.LinkLabel lblAdvance;
        private System.Windows.Forms.ListBox lsbRecentInfo;
        private System.Windows.Forms.CheckBox chkLoad;
        private System.Windows.Forms.TextBox txtBookTitle;
        private System.Windows.Forms.Label lblBookTitle;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteAllToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkCreateFolder;
        private System.Windows.Forms.ToolTip toolTip1;
        private RenteRo.Class.NullableTextBox txtYearPublished;
        private System.Windows.Forms.Panel pnAsso;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rdoR2L;
        private System.Windows.Forms.RadioButton rdoL2R;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblRotL;
        private System.Windows.Forms.Label lblRotR;
        private System.Windows.Forms.RadioButton rdoInstantRotate;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ComboBox cmbRotRight;
        private System.Windows.Forms.ComboBox cmbRotLeft;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ComboBox cmbOrientRight;
        private System.Windows.Forms.ComboBox cmbOrientLeft;
        private System.Windows.Forms.RadioButton rdoOrientation;
        private System.Windows.Forms.Label lblOrientR;
        private System.Windows.Forms.Label lblOrientL;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label lblTabSetting;
        private System.Windows.Forms.ImageList imgTab;
        private System.Windows.Forms.Label lblTabMetadata;
        private System.Windows.Forms.Label lblTabAsso;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ImageList imgBorder;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.Panel pnTabBg;
        private RenteRo.Class.NullableTextBox txtPrefix;
        private RenteRo.Dialog.uistartup.RecentMenu recentMenu;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.ImageList imgStart;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel pnRight;
        private System.Windows.Forms.Panel pnLeft;
    }
}
