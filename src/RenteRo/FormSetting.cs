/*
 * Edits three setting objects that the caller assigns to the public fields before showing the
 * dialog: file naming, network address and display rotation. On Load, InitParams copies their
 * values into the controls. Each change handler then writes its control straight back into the
 * matching field, so the fields keep the edits even if the dialog is cancelled. Naming edits also
 * refresh a preview of the next three file names. OK closes the dialog only when the destination
 * folder exists.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;

namespace RenteRo
{
	/// <summary>
	/// Summary description for FormSetting.
	/// </summary>
	public partial class FormSetting : Form
	{
		public CaptureControl.BookProperty nameProp;
		public CaptureControl.NetworkProperty netProp;
		public CaptureControl.Orientation disRotate;

		public FormSetting()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}


		private void FormSetting_Load(object sender, System.EventArgs e)
		{
			InitParams();
		}

		/// <summary>
		/// Initialize all parameters
		/// </summary>
		private void InitParams()
		{
			txtPrefix.Text = nameProp.Prefix;
			txtSuffix.Text = nameProp.Suffix;
			// NumericUpDown throws on out-of-range values, so Digit must be 1–10, Start 0–999999
			// and Step 1–100. Each assignment here also fires its change handler, which writes the
			// value back and redraws the sample.
			numDigit.Value = nameProp.Digit;
			numStart.Value = nameProp.Start;
			numStep.Value = nameProp.Step;
			txtDesination.Text = nameProp.Destination;
			this.ShowSample();

			this.txtIPAddress.Text = netProp.IP;

			// These are indexes into the items 0, 90, 180 and 270, so Left and Right must be 0–3,
			// or -1 for no selection.
			this.cmbRotateLeft.SelectedIndex = disRotate.Left;
			this.cmbRotateRight.SelectedIndex = disRotate.Right;
		}

		/// <summary>
		/// Setting data naming sample
		/// </summary>
		private void ShowSample()
		{
			lblSample.Text = fileNaming();
		}
		/// <summary>
		/// Make file naming sample
		/// </summary>
		/// <returns></returns>
		private string fileNaming()
		{
			// Example: Prefix "A", empty Suffix, Start 1, Step 2 and Digit 3 give "A001_A003_A005"
			// followed by "....". Numbers already wider than Digit are not padded, and text past
			// 28 characters is cut off before the dots are added.
			string sSample = "";
			int num = nameProp.Start;
			for (int i=0; i<3;i++)
			{
				string sNum = num.ToString();
				if ((decimal) sNum.Length<numDigit.Value)
				{
					for (int j=0;j < nameProp.Digit - num.ToString().Length;j++)
						sNum = "0" + sNum;
				}
				if (i>0)
					sSample += "_";
				sSample += txtPrefix.Text + sNum + txtSuffix.Text;
				num += nameProp.Step;
			}
			if (sSample.Length > 28)
				sSample = sSample.Substring(0,28) + "....";
			else
				sSample += "....";
			return sSample;
		}
		private void txtPrefix_TextChanged(object sender, System.EventArgs e)
		{
			nameProp.Prefix = txtPrefix.Text;
			this.ShowSample();
		}

		private void txtSuffix_TextChanged(object sender, System.EventArgs e)
		{
			nameProp.Suffix = txtSuffix.Text;
			this.ShowSample();
		}

		private void numStart_ValueChanged(object sender, System.EventArgs e)
		{
			nameProp.Start = (int) numStart.Value;
			this.ShowSample();
		}

		private void numStep_ValueChanged(object sender, System.EventArgs e)
		{
			nameProp.Step = (int) numStep.Value;
			this.ShowSample();
		}

		private void numDigit_ValueChanged(object sender, System.EventArgs e)
		{
			nameProp.Digit = (int) numDigit.Value;
			this.ShowSample();
		}

		private void btnDestination_Click(object sender, System.EventArgs e)
		{
			folderBrowser.Description = "Select "+ 
				"destination path";
			folderBrowser.ShowNewFolderButton = true;
						
			folderBrowser.SelectedPath = txtDesination.Text;
			if (folderBrowser.ShowDialog() == DialogResult.OK)
			{
				txtDesination.Text = folderBrowser.SelectedPath;
				// Makes the chosen path end in a backslash, so C:\Scans becomes C:\Scans\. Setting
				// Text fires TextChanged, which stores the path in nameProp.Destination.
				if (txtDesination.Text.Substring(txtDesination.Text.Length-1,1) != @"\")
					txtDesination.Text += @"\";
			}
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// If the folder is missing, the dialog stays open. Otherwise setting DialogResult
			// closes it.
			if(!Directory.Exists(nameProp.Destination))
			{
				MessageBox.Show("Not exist path. Please retry");
				return;
			}
			DialogResult = DialogResult.OK;
		}

		private void txtDesination_TextChanged(object sender, System.EventArgs e)
		{
			nameProp.Destination = txtDesination.Text;
		}

		private void txtIPAddress_TextChanged(object sender, System.EventArgs e)
		{
			netProp.IP = this.txtIPAddress.Text;
		}

		private void cmbRotateLeft_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			disRotate.Left = this.cmbRotateLeft.SelectedIndex;
		}

		private void cmbRotateRight_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			disRotate.Right = this.cmbRotateRight.SelectedIndex;
		}
	}
}
