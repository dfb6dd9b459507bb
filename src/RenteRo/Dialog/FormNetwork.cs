using System;
using System.Windows.Forms;

namespace RenteRo.Dialog
{
	/// <summary>
	/// Edits the address of the master/slave link. Callers set netProp before showing the dialog
	/// and read it back when it returns OK.
	/// </summary>
	public partial class FormNetwork : Form
	{
		public CaptureControl.NetworkProperty netProp;

		public FormNetwork()
		{
			InitializeComponent();
		}

		private void FormNetwork_Load(object sender, EventArgs e)
		{
			txtIP.Text = netProp.IP;
			txtPort.Text = netProp.Port;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			netProp.IP = txtIP.Text.Trim();
			netProp.Port = txtPort.Text.Trim();
			DialogResult = DialogResult.OK;
		}
	}
}
