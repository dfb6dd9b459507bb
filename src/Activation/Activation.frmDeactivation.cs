/*
 * Confirmation dialog for releasing this machine's registration. It shows the stored registration
 * code grouped by four characters and offers OK only when a code exists. OK sends a token built by
 * GenToken, followed by "|" and the stored activation code, to the server. A reply starting
 * "deactivate,success" clears the local records through ClearFileForDeactivate, then this dialog
 * closes and the registration form opens centered over the host form so the user can register
 * again; any other reply is shown to the user as an error.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Activation
{
    public partial class frmDeActivation : Form
    {
        public frmDeActivation()
        {
            InitializeComponent();
            lblWarning.Text = "ระบบจะทำการยกเลิกการลงทะเบียน ให้ท่านกรุณาตรวจสอบ จำนวนสมัครอีกครั้ง เพื่อป้องกันความไม่เข้าใจผิด ";
            lblRegCode.Text = Activation.InsertPlace(Activation.DataSysFile.RegistrationCode);
            // The labels and the OK button depend on a registration code being stored, so an
            // unregistered install can only cancel.
            lblRegisted.Visible = (Activation.DataSysFile.RegistrationCode != "");
            lblRegCode.Visible = (Activation.DataSysFile.RegistrationCode != "");
            btnCancel.Focus();
            if (!lblRegCode.Visible) btnOK.Visible = false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string token = Activation.GenToken(Activation.DataSysFile.RegistrationCode);
            if (token.Trim() != "")
            {
                token += "|" + Activation.DataSysFile.ActivationCode;
                string ansDeact = Activation.SendDataToServer(token, "deactivate");
                if (ansDeact != "")
                {
                    try
                    {
                        string[] tmp = ansDeact.Split(',');
                        // A reply with fewer than three comma-separated parts throws here, and the
                        // empty catch ignores it without a message.
                        ansDeact = tmp[2];
                        if ((tmp[0] == "deactivate") && (tmp[1] == "success"))
                        {
                            // Sets ans to Unknow and rewrites both records before the user is
                            // told. The Deactivate caller checks that value after this dialog
                            // closes.
                            Activation.ClearFileForDeactivate();
                            MessageBox.Show("ระบบลบข้อมูลการลงทะเบียนเรียบร้อยแล้ว จะต้องทำการ : กดปุ่ม Register > ใส่ " + (Activation.DataSysFile.RegistrationCode == "" ? "รหัสลงทะเบียน 12 หลัก" : "รหัสลงทะเบียน 12/16 หลักชุดใหม่") + " > ปุ่ม OK จึงจะใช้งานโปรแกรมได้อีกครั้ง หากท่านไม่มีการลงทะเบียน ระบบจะปิดตัวเอง", "ยกเลิกการลงทะเบียน", MessageBoxButtons.OK, MessageBoxIcon.Information);

                            this.Close();
                            frmActivation frm = new frmActivation();
                            frm.StartPosition = FormStartPosition.Manual;
                            // Centers the form on Activation.frmMain. For example, a host 800 wide
                            // at left 100 and a form 400 wide give 100 + 200 = 300.
                            frm.Location = new Point(Activation.frmMain.Left + (Activation.frmMain.Width - frm.Width) / 2, Activation.frmMain.Top + (Activation.frmMain.Height - frm.Height) / 2);
                            frm.ShowDialog();
                        }
                        else
                        {
                            MessageBox.Show(ansDeact, "เกิดความผิดพลาด", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                    }
                    catch
                    {
                    }
                }
                else
                {
                    MessageBox.Show("ไม่สามารถยกเลิกการลงทะเบียนได้ เนื่องจากขาดการเชื่อมต่อกับเครือข่าย", "เกิดความผิดพลาด", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
    }
}
