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
