/*
 * Shows the capture picture as enabled or disabled according to the control's Enabled state, and
 * disables itself when clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenteRo.Parts
{
    public partial class CaptureButton : UserControl
    {
        public CaptureButton()
        {
            InitializeComponent();
            SetImage();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            SetImage();
        }

        private void SetImage()
        {
            int index = 1;
            // When enabled the control shows image 0 (cap_enable) and when disabled image 1 (cap_disable).
            if (this.Enabled == true)
            {
                index = 0;
            }
            bPicCapture.Image = imgCap.Images[index];
        }

        private void bPicCapture_Click(object sender, EventArgs e)
        {
            // Raises this control's own Click first, then disabling fires OnEnabledChanged, which
            // switches to the disabled image.
            base.OnClick(e);
            if (this.Enabled == true)
            {
                this.Enabled = false;
            }
        }
    }
}
