using System;
using System.Windows.Forms;

namespace RenteRo
{
    /// <summary>
    /// Countdown before the next timed capture. Each time it is shown it counts TimerDelay seconds
    /// down and then closes with OK; Cancel (or Esc) closes it with Cancel, which ends timer mode.
    /// </summary>
    public partial class FormTimeCapture : Form
    {
        private int remain;

        public FormTimeCapture()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The delay in seconds.
        /// </summary>
        public int TimerDelay { get; set; }

        private void FormTimeCapture_VisibleChanged(object sender, EventArgs e)
        {
            // The same instance is shown again for every pair, so the count restarts on each show.
            if (this.Visible)
            {
                remain = TimerDelay;
                lblCount.Text = remain.ToString();
                tmCount.Enabled = true;
            }
            else
            {
                tmCount.Enabled = false;
            }
        }

        private void tmCount_Tick(object sender, EventArgs e)
        {
            remain--;
            lblCount.Text = remain.ToString();
            if (remain <= 0)
            {
                tmCount.Enabled = false;
                this.DialogResult = DialogResult.OK;
            }
        }
    }
}
