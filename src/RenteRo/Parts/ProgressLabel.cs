using System;
using System.Drawing;
using System.Windows.Forms;

namespace RenteRo.Parts
{
    /// <summary>
    /// Status line of one camera: the caption is drawn over a progress bar that fills to Value
    /// percent (0 to 100). Both setters only redraw, so they may be set from the camera threads.
    /// </summary>
    public class ProgressLabel : Control
    {
        private string caption = "";
        private int value;

        public ProgressLabel()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            this.BackgroundImage = global::RenteRo.Properties.Resources.PG_BG;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ForeColor = Color.White;
            this.Size = new Size(200, 20);
        }

        public string Caption
        {
            get { return caption; }
            set
            {
                caption = value;
                this.Invalidate();
            }
        }

        public int Value
        {
            set
            {
                this.value = Math.Max(0, Math.Min(100, value));
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (value > 0)
            {
                using (Brush bar = new SolidBrush(Color.FromArgb(120, Color.SteelBlue)))
                {
                    e.Graphics.FillRectangle(bar, 0, 0, this.Width * value / 100, this.Height);
                }
            }
            TextRenderer.DrawText(e.Graphics, caption, this.Font, this.ClientRectangle, this.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }
}
