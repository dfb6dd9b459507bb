/*
 * Code-entry form opened from the registration prompt. It shows this machine's hardware id
 * (grouped, with a press-and-hold view of the raw id) and reports connectivity. It accepts an
 * activation code and a registration code, checks their lengths, and passes them to
 * Activation.ActivateSoftware; on success it closes itself and the prompt that opened it, so the
 * CheckActivation flow continues with ans set to Full or Lite. Closing it without activating can,
 * in one state, ask whether to return to the prompt or exit. The class name matches the static
 * Activation.frmMain field, but the two are unrelated.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Activation
{
    public partial class frmMain : Form
    {
        frmActivation frmAct = new frmActivation();
        bool activated = false;
        /// <summary>
        /// Expects the frmActivation that opened it; any other form type makes the cast throw. That
        /// form is closed on success and on exit.
        /// </summary>
        public frmMain(Form frm)
        {
            frmAct = (frmActivation)frm;
            InitializeComponent();
            lblRegCode.Text = "รหัสการติดตั้ง : " + Activation.InsertPlace(Activation.Data.HardwareID);
            if (Activation.TestConnectToServer())
                lblInternetStatus.Text = "ติดต่อเซิร์ฟเวอร์ :  เชื่อมต่ออินเตอร์เน็ต";
            else
                lblInternetStatus.Text = "ติดต่อเซิร์ฟเวอร์ :  ไม่สามารถเชื่อมต่ออินเตอร์เน็ต";


            // This check replaces whatever label the server test wrote. The final label reflects
            // only whether the local host name resolves to an address.
            try
            {
                System.Net.Dns.GetHostEntry(System.Net.Dns.GetHostName()).AddressList[0].ToString();
                lblInternetStatus.Text = "ติดต่อเซิร์ฟเวอร์ :  เชื่อมต่ออินเตอร์เน็ต";
            }
            catch
            {
                lblInternetStatus.Text = "ติดต่อเซิร์ฟเวอร์ :  ไม่สามารถเชื่อมต่ออินเตอร์เน็ต";
            }
            btnCancel.Focus();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// While the mouse button is held down, the raw hardware id is shown and the icon switches;
        /// releasing the button hides it again.
        /// </summary>
        private void pictShowRegCode_MouseDown(object sender, MouseEventArgs e)
        {
            this.pictShowRegCode.Image = Properties.Resources.hide;
            lblRegCodeHide.Text = Activation.Data.HardwareID;
            lblRegCodeHide.Visible = true;
        }
        private void pictShowRegCode_MouseUp(object sender, MouseEventArgs e)
        {
            this.pictShowRegCode.Image = Properties.Resources.view;
            lblRegCodeHide.Visible = false;
        }
        private void frmMain_Load(object sender, EventArgs e)
        {
            txbActCode.Focus();
        }
        /// <summary>
        /// Upper-cases the sender's text and restores the caret, which would otherwise jump to the
        /// start when Text is replaced.
        /// </summary>
        private void UpperCaseText(object sender, System.ComponentModel.CancelEventArgs e)
        {
            TextBox txbActCode = (TextBox)sender;
            int iSelectionStart = txbActCode.SelectionStart;
            txbActCode.Text = txbActCode.Text.ToUpper();
            txbActCode.SelectionStart = iSelectionStart;
        }
        /// <summary>
        /// Places the caret at position 2 or 3, depending on whether the third character of the
        /// dash-grouped text is a dash.
        /// </summary>
        private void txbActCode_Click(object sender, EventArgs e)
        {
            txbActCode.SelectionStart = 0;
            if (txbActCode.Text.Length > 0)
            {
                if (Activation.InsertPlace(txbActCode.Text)[2] == '-')
                {
                    txbActCode.SelectionStart = 3;
                }
                else
                {
                    txbActCode.SelectionStart = 2;
                }
            }
        }
        /// <summary>
        /// Suppresses every key except digits, ASCII letters, backspace (8) and Enter (13). Enter
        /// submits the codes directly.
        /// </summary>
        private void txbActCode_KeyPress(object sender, KeyPressEventArgs e)
        {
            char chr = e.KeyChar;
            if (("0123456789").Contains(chr) == false & ("abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ").Contains(chr) == false & chr != (char)8 & chr != (char)13)
            {
                e.Handled = true;
                if (chr == (char)38 && chr == (char)32) e.Handled = false;
            }
            if (chr == (char)13)
            {
                this.btnOK_Click(sender, e);
            }
        }
        /// <summary>
        /// The activation text must be 11-13 characters with exactly 12 non-dash characters. The
        /// registration text must be 15-17 characters with 12 or 16 non-dash characters. Input that
        /// fails these length checks returns without a message; only empty fields or rejected codes
        /// produce one.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            int i = 0;
            int j = 0;
            int intLengthAct = txbActCode.TextLength;
            int intLengthReg = txbRegCode.TextLength;
            if (intLengthAct > 0 && intLengthReg > 0)
            {
                if (intLengthAct < 14 && intLengthAct > 10)
                {
                    string tmpL = txbActCode.Text.Trim();
                    for (i = 0; i < intLengthAct; i++)
                    {
                        if (tmpL.Substring(i, 1) == "-") j++;
                    }
                    if ((intLengthAct - j) == 12)
                    {
                        if (intLengthReg < 18 && intLengthReg > 14)
                        {
                            string tmpR = txbRegCode.Text.Trim();
                            j = 0;
                            for (i = 0; i < intLengthReg; i++)
                            {
                                if (tmpR.Substring(i, 1) == "-") j++;
                            }
                            if ((intLengthReg - j) == 12 || (intLengthReg - j) == 16)
                            {
                                activated = Activation.ActivateSoftware(txbRegCode.Text, txbActCode.Text);
                                if (activated)
                                {
                                    // Both forms are closed before the message appears, so the
                                    // ShowDialog call in StartProcess returns with ans already
                                    // Full or Lite.
                                    this.Close();
                                    frmAct.Close();
                                    MessageBox.Show("การลงทะเบียนโปรแกรม " + Activation.Data.Product.Name + " เรียบร้อยแล้ว", "ลงทะเบียน", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    MessageBox.Show("รหัสลงทะเบียนและรหัสรับรองนี้ ไม่ถูกต้อง กรุณาตรวจสอบด้วยค่ะ", "ผิดพลาด", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show("กรุณาใส่รหัสทั้งสองท่อนก่อนค่ะ", "ผิดพลาด", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// The question appears only when nothing was activated here and ans is Full. Yes keeps
        /// this form open; No closes the prompt as well and sets Exit.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!activated && Activation.ans == Activation.ActivateAnswer.Full)
            {
                DialogResult diaResult = MessageBox.Show("ท่านยังใส่รหัสไม่ครบถ้วน และหากท่านต้องการ\nยกเลิก และกลับไปหน้าลงทะเบียนหลัก\nให้ท่านคลิ๊ก ปุ่ม Yes\nหรือหากท่านต้องการปิดโปรแกรม\nให้ท่านคลิ๊ก ปุ่ม No", "ยังไม่ได้ลงทะเบียน", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (diaResult == DialogResult.Yes)
                {
                    e.Cancel = true;
                }
                else
                {
                    frmAct.Close();
                    e.Cancel = false;
                    Activation.ans = Activation.ActivateAnswer.Exit;
                }
            }
            else
            {
                e.Cancel = false;
            }
        }
    }
}
