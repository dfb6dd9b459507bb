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
	}
}
