/*
 * Paints a placeholder bitmap over this TextBox while its text is empty. The constructors build
 * the bitmap from the control's size, back colour and intro string. SetTextIntro draws it straight
 * onto the control surface and switches the refresh timer on or off. SetTextIntro runs at
 * construction, when the control is created and each time it gains focus.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;


namespace RenteRo.Class
{
    public partial class TextBoxCool : TextBox
    {
        #region variable
        /// <summary>
        /// Read by CreateImage when BlankImage is built, so changing it has no visible effect until
        /// the bitmap is rebuilt.
        /// </summary>
        string txtIntro = "";
        Color colorFontBuf;
        Bitmap BlankImage;
        System.ComponentModel.IContainer components;
        System.Windows.Forms.Timer tmRefresh;
        #endregion
        public TextBoxCool()
        {
            txtIntro = "";
            InitializeComponent();
            BlankImage = CreateImage();
            SetTextIntro();
        }
        public TextBoxCool(System.ComponentModel.IContainer container)
        {
            txtIntro = "";
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            InitializeComponent();
            colorFontBuf = this.ForeColor;
            BlankImage = CreateImage();
            SetTextIntro();
        }
        private Bitmap CreateImage()
        {
            // The bitmap takes Width and Height as they are when it is built, so a later resize
            // leaves it at the old size.
            Bitmap bmp = new Bitmap(this.Width, this.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(bmp);
            Brush txtBru = new SolidBrush(Color.Gainsboro);
            // Fills the whole area with BackColor first so the text box underneath is covered,
            // then draws the intro text in Gainsboro at the top-left.
            g.FillRectangle(new SolidBrush(this.BackColor), new Rectangle(new Point(0, 0), this.Size));
            g.DrawString(txtIntro, this.Font, txtBru, new PointF(0f, 0f));
            g.Dispose();
            return bmp;
        }

        private void SetTextIntro()
        {
            // Any exception from creating graphics, drawing or touching the timer is swallowed, so
            // the call then does nothing.
            try
            {
                // Drawing through CreateGraphics is not part of OnPaint, so the next repaint of
                // the control paints over it.
                Graphics g = this.CreateGraphics();
                if (Text == "")
                {
                    g.DrawImage(BlankImage, new Point(0, 0));
                    tmRefresh.Enabled = true;
                }
                else
                {
                    tmRefresh.Enabled = false;
                }
                g.Dispose();
            }
            catch
            {
            }
        }
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            SetTextIntro();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        private void tmRefresh_Tick(object sender, EventArgs e)
        {
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            // Redraws the placeholder before the base focus handling runs.
            SetTextIntro();
            base.OnGotFocus(e);
        }
        /// <summary>
        /// Do cleanup of resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
