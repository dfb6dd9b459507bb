/*
 * Registration prompt shown modally by Activation.StartProcess and again after a deactivation. Its
 * title shows the product name and dotted version, and a timer started in the constructor swaps
 * the logo image every 700 ms until the form closes. Register opens the code-entry form next to
 * it, and Exit sets the answer to Exit before closing. Closing any other way leaves the answer for
 * StartProcess to judge.
 */
using System;
using System.Drawing;
using System.Management;
using System.Windows.Forms;

namespace Activation
{
    public partial class frmActivation : Form
    {
        public frmActivation()
        {
            InitializeComponent();
            SetStabilityLogoImage();
            btnRegister.Focus();
            this.Text = Activation.Data.Product.Name + " V." + Activation.InsertDot(Activation.Data.Product.Version);
        }

        private void SetStabilityLogoImage()
        {
            Image logo = Properties.Resources.Stability_Logo_2014, logoBack = Properties.Resources.Stability_Logo_Back_2014;
            pictStability.Image = logo;
            timer1.Interval = 700;
            // The anonymous handler compares against the two loaded images, so each tick swaps to
            // the other one.
            timer1.Tick += delegate(object sender, EventArgs e)
            {
                if (pictStability.Image == logo)
                    pictStability.Image = logoBack;
                else
                    pictStability.Image = logo;
            };
            timer1.Start();
        }

        private void frmActivation_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the blinking so that the timer no longer touches the picture box once the form
            // is closing.
            timer1.Stop();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            // Passes itself along so that the code-entry form can close this prompt after a
            // successful activation. That form opens modeless and centered over this one.
            frmMain frm = new frmMain(this);
            frm.StartPosition = FormStartPosition.Manual;
            frm.Location = new Point(this.Left + (this.Width - frm.Width) / 2, this.Top + (this.Height - frm.Height) / 2);
            frm.Show();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Exit is set before closing, so StartProcess reports Exit no matter how ShowDialog
            // returns.
            Activation.ans = Activation.ActivateAnswer.Exit;
            this.Close();
        }

        private void pictStability_MouseHover(object sender, EventArgs e)
        {
            this.pictStability.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        private void pictStability_MouseLeave(object sender, EventArgs e)
        {
            this.pictStability.Cursor = System.Windows.Forms.Cursors.Arrow;
        }

        private void pictStability_Click(object sender, EventArgs e)
        {
            Activation.OpenInternet("http://www.stability.example");
        }
    }
}
