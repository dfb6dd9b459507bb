using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenteRo.Parts
{
    /// <summary>
    /// Shows where the right camera is: on this machine (Local), on the helper machine (Network),
    /// or a connection attempt in progress (Connecting). A click is the request to switch; the
    /// owner decides the new mode and sets CameraModeSelected.
    /// </summary>
    public class CameraSwitchMode : Control
    {
        public enum CameraMode { Local, Network, Connecting }

        private CameraMode cameraModeSelected = CameraMode.Local;
        private bool isConnecting;
        private bool camConnected;

        public CameraSwitchMode()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackgroundImage = global::RenteRo.Properties.Resources.NetBg;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.Cursor = Cursors.Hand;
            this.Size = new Size(120, 36);
        }

        public CameraMode CameraModeSelected
        {
            get { return cameraModeSelected; }
            set
            {
                cameraModeSelected = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Set while a connection attempt runs; the owner ignores clicks meanwhile.
        /// </summary>
        public bool IsConnecting
        {
            get { return isConnecting; }
            set
            {
                isConnecting = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Picks the camera icon: CamE when set, CamD otherwise.
        /// </summary>
        public bool CamConnected
        {
            set
            {
                camConnected = value;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Image mode = cameraModeSelected == CameraMode.Local ? global::RenteRo.Properties.Resources.TCP : global::RenteRo.Properties.Resources.Network;
            Image cam = camConnected ? global::RenteRo.Properties.Resources.CamE : global::RenteRo.Properties.Resources.CamD;
            int side = this.Height - 4;
            e.Graphics.DrawImage(mode, 2, 2, side, side);
            e.Graphics.DrawImage(cam, this.Width - side - 2, 2, side, side);
            string text = cameraModeSelected.ToString();
            if (isConnecting && cameraModeSelected != CameraMode.Connecting)
            {
                text = CameraMode.Connecting.ToString();
            }
            Rectangle rc = new Rectangle(side + 4, 0, this.Width - 2 * side - 8, this.Height);
            TextRenderer.DrawText(e.Graphics, text, this.Font, rc, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }
    }
}
