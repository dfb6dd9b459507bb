/*
 * Dialog for editing a left and right rotation choice plus three display toggles. The load handler
 * copies the rotation values from disRotate into the combo boxes, and selection changes write them
 * back, so callers set disRotate before the form loads and read it afterwards.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace RenteRo.Dialog
{
	public partial class FormDisplay : Form
	{
		public CaptureControl.Orientation disRotate;
		private IContainer components;
		private GroupBox groupBox2;
		private Label label4;
		private Label label3;
		private ComboBox cmbRotateLeft;
		private ComboBox cmbRotateRight;
		private Button btnCancel;
		private Button btnOK;
		private CheckBox chkGrid;
		private CheckBox chkCounter;
		private CheckBox chkMarker;

		public FormDisplay()
		{
			InitializeComponent();
		}

		private void FormDisplay_Load(object sender, EventArgs e)
		{
			// Each index must be valid for its combo box, or -1 for no selection; otherwise
			// setting SelectedIndex throws.
			cmbRotateLeft.SelectedIndex = disRotate.Left;
			cmbRotateRight.SelectedIndex = disRotate.Right;
		}

		private void cmbRotateLeft_SelectedIndexChanged(object sender, EventArgs e)
		{
			disRotate.Left = cmbRotateLeft.SelectedIndex;
		}

		private void cmbRotateRight_SelectedIndexChanged(object sender, EventArgs e)
		{
			disRotate.Right = cmbRotateRight.SelectedIndex;
		}

		/// <summary>
		/// The toggles are not stored separately: each property reads or writes its check box
		/// directly.
		/// </summary>
		public bool ShowCounter { get { return chkCounter.Checked; } set { chkCounter.Checked = value; } }

		public bool ShowGrid { get { return chkGrid.Checked; } set { chkGrid.Checked = value; } }

		public bool ShowMarker { get { return chkMarker.Checked; } set { chkMarker.Checked = value; } }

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
