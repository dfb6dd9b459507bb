using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace RenteRo
{
    public partial class FormPercent : Form
    {
        private IContainer components = null;
        /// <summary>
        /// Enabled only in Load; its tick ends the dialog with Cancel.
        /// </summary>
        private System.Windows.Forms.Timer tmCounter;

        int percent;
        public FormPercent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load reads this once to build the caption, so a change made after Load does not alter
        /// the text on screen.
        /// </summary>
        public int Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        private void FormPercent_Load(object sender, EventArgs e)
        {
            // Replaces the 200 by 50 default with the form's outer size, so the rounded box covers
            // the whole window.
            LabelBorderSize = this.Size;
            tmCounter.Enabled = true;
            // Zero shows no text at all; any other value shows its number and a percent sign, so
            // 45 gives "45%". Because this writes _text directly, a Caption set before Load is
            // replaced here.
            if (percent == 0)
            {
                _text = "";
            }
            else
            {
                _text = percent.ToString() + "%";
            }

        }

        /// <summary>
        /// Balloon Style
        /// </summary>
        public enum ShapeBorderStyles
        {
            ShapeBSNone,
            ShapeBSFixedSingle
        }

        /// <summary>
        /// Balloon Text Alignment.
        /// </summary>
        public enum TextAlignment
        {
            Left,
            Center,
            Right
        }
        private ShapeBorderStyles _borderStyle = ShapeBorderStyles.ShapeBSNone;

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
        }

        /// <summary>
        /// Closing Alert
        /// </summary>
        private void tmCounter_Tick(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown with ShowDialog closes it, so this tick ends
            // the dialog with Cancel unless a key has already closed it.
            this.DialogResult = DialogResult.Cancel;
        }

        // Closing a Dialog with key "I" or "O".
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.I:
                    this.DialogResult = DialogResult.OK;
                    break;
                case Keys.O:
                    this.DialogResult = DialogResult.Abort;
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #region DESIGNER

        private void Drawing()
        {
        }

        /// <summary>
        /// Alignment Setting.
        /// </summary>
        public ContentAlignment LabelAlignment
        {
            // Picks where SetLocation places the box. The setter does not redraw, so the change
            // shows at the next paint.
            get { return labelAlignment; }
            set { labelAlignment = value; }
        }

        /// <summary>
        /// Size Setting. 
        /// </summary>
        public Size LabelBorderSize
        {
            // Width and height of the box, used for the outline, the fill and the text layout.
            get { return labelBorderSize; }
            set { labelBorderSize = value; }
        }

        /// <summary>
        /// Border setting
        /// </summary>
        public ShapeBorderStyles ShapeBorderStyle
        {
            // Only ShapeBSFixedSingle makes DrawLabel draw the outline; ShapeBSNone leaves just
            // the filled background.
            get { return _borderStyle; }
            set
            {
                _borderStyle = value;
                this.Invalidate(); // Redraw.
            }
        }

        /// <summary>
        /// Corner radius in pixels. GetPath doubles it into an arc diameter and clamps it to the
        /// box, and zero or less gives square corners.
        /// </summary>
        private int _radius = 10;
        /// <summary>
        /// Radius of Edge
        /// </summary>
        public int Radius
        {
            get { return _radius; }
            set
            {
                _radius = value;
                this.Invalidate(); // Redraw.
            }
        }
        private Color _backColor = Color.FromArgb(180, 180, 180);

        private Color _borderColor = Color.FromArgb(100, 100, 100);

        /// <summary>
        /// Alpha for the background fill. At 120 out of 255 the grey is about 47 percent opaque, so
        /// the form's own background shows partly through it.
        /// </summary>
        private int _opacity = 120;

        private string _text = "";
        /// <summary>
        /// Caption.<br />
        /// It is overriding text setting.
        /// </summary>
        public string Caption
        {
            get { return _text; }
            set
            {
                _text = value;
                this.Invalidate(); // Redraw.
            }
        }
        protected System.Drawing.ContentAlignment _textAlign = System.Drawing.ContentAlignment.MiddleCenter;
        /// <summary>
        /// When true, DrawText paints the caption with DimmedColor instead of LabelForeColor.
        /// </summary>
        protected bool _isSelected;

        /// <summary>
        /// DrawText measures the caption with this font, and the text rectangle follows that
        /// measured size, not the size of the box.
        /// </summary>
        private Font labelFont = new Font("Comic Sans MS", 40, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        /// <summary>
        /// Font Setting.
        /// </summary>
        public Font LabelFont
        {
            get { return labelFont; }
            set
            {
                labelFont = value;
                this.Invalidate(); // Redraw.
            }
        }

        private Color labelForeColor = Color.White;

        private Color _dimmedColor = Color.Black;
        /// <summary>
        /// Darkener brush setting.
        /// </summary>
        public Color DimmedColor
        {
            get { return _dimmedColor; }
            set
            {
                _dimmedColor = value;
                this.Invalidate(); // Redraw.
            }
        }

        /// <summary>
        /// Top-left corner of the box. SetLocation recomputes it before each outline and fill, and
        /// DrawText adds it to the text offset.
        /// </summary>
        private Point location = new Point();
        private ContentAlignment labelAlignment = ContentAlignment.TopLeft;

        /// <summary>
        /// The size of balloon.
        /// </summary>
        private Size labelBorderSize = new Size(200, 50);
        /// <summary>
        /// Text offset inside the box, set by DrawText. It is kept between paints, so an alignment
        /// DrawText does not handle reuses the previous X (0 before the first paint).
        /// </summary>
        protected int pointX;
        protected int pointY;
        /// <summary>
        /// Box rectangle stored by SetLocation and DrawLabelBackground; DrawText centres the
        /// caption against its width and height.
        /// </summary>
        protected Rectangle iRect = new Rectangle();
        protected Rectangle txtRect = new Rectangle();

        /// <summary>
        /// Fore Color Setting.
        /// </summary>
        public Color LabelForeColor
        {
            get { return labelForeColor; }
            set
            {
                labelForeColor = value;
                this.Invalidate(); // Redraw.
            }
        }

        /// <summary>
        /// Text Alignment Setting.
        /// </summary>
        public ContentAlignment LabelTextAlignment
        {
            // DrawText changes the horizontal position only for MiddleLeft, MiddleCenter and
            // MiddleRight. This setter does not redraw.
            get { return _textAlign; }
            set
            {
                _textAlign = value;
            }
        }

        #endregion // DESIGNER

        #region PRIVATE

        /// <summary>
        /// Drawing Label.
        /// </summary>
        private void DrawLabel(PaintEventArgs pe)
        {
            // Saves the smoothing mode and restores it at the end, so the Graphics is left as it
            // was found. DrawText must come after DrawLabelBackground because it reads the iRect
            // and location that call stores. The fill is inset one pixel, so it does not cover the
            // outline drawn before it.
            SmoothingMode oldSmoothingMode = pe.Graphics.SmoothingMode;
            pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            if (_borderStyle == ShapeBorderStyles.ShapeBSFixedSingle)
            {
                DrawBorder(pe.Graphics);
            }
            DrawLabelBackground(pe.Graphics);
            DrawText(pe);
            pe.Graphics.SmoothingMode = oldSmoothingMode;
        }

        /// <summary>
        /// Drawing Border.
        /// </summary>
        private void DrawBorder(Graphics g)
        {
            // The rectangle shrinks by one pixel because a one-pixel pen outlining a rectangle of
            // width w covers w + 1 pixels. After the shrink, a 200 by 50 box is outlined within
            // exactly 200 by 50 pixels.
            SetLocation();
            Rectangle rc = new Rectangle(
                    location.X,
                    location.Y,
                    labelBorderSize.Width,
                    labelBorderSize.Height);
            rc.Width -= 1;
            rc.Height -= 1;
            using (GraphicsPath path = GetPath(rc, _radius))
                using (Pen borderPen = new Pen(_borderColor))
                    g.DrawPath(borderPen, path);
        }

        /// <summary>
        /// Set Position.
        /// </summary>
        private void SetLocation()
        {
            int horzMargin = 0;
            // Integer halving: a form 301 pixels wide gives 150.
            int centerX = this.Width >> 1; // X of the center of parent.
            switch (labelAlignment)
            {
                case ContentAlignment.TopLeft:
                    location =
                        new Point(horzMargin,
                                  horzMargin);
                    break;
                case ContentAlignment.TopCenter:
                    // Example: a form 300 wide with a box 200 wide gives X = 150 - 100 = 50;
                    // TopRight gives 300 - 200 = 100.
                    location =
                        new Point(centerX - (labelBorderSize.Width >> 1),
                                  horzMargin);
                    break;
                case ContentAlignment.TopRight:
                    location =
                        new Point(this.Width - (labelBorderSize.Width + horzMargin),
                                  horzMargin);
                    break;
                case ContentAlignment.MiddleLeft:
                    // Every middle and bottom alignment, like TopLeft, puts the box at (0, 0);
                    // only TopCenter and TopRight move it.
                    location =
                        new Point(horzMargin, horzMargin);
                    break;
                case ContentAlignment.MiddleCenter:
                    location =
                        new Point(horzMargin, horzMargin);
                    break;
                case ContentAlignment.MiddleRight:
                    location =
                        new Point(horzMargin, horzMargin);
                    break;
                case ContentAlignment.BottomLeft:
                    location =
                        new Point(horzMargin, horzMargin);
                    break;
                case ContentAlignment.BottomCenter:
                    location =
                        new Point(horzMargin, horzMargin);
                    break;
                case ContentAlignment.BottomRight:
                    location =
                        new Point(horzMargin, horzMargin);
                    break;
            }
            Rectangle rcLabel = new Rectangle(
                    location.X, // X
                    location.Y, // Y
                    labelBorderSize.Width,
                    labelBorderSize.Height);
            iRect = rcLabel;
        }

        /// <summary>
        /// Drawing Back Color.
        /// </summary>
        private void DrawLabelBackground(Graphics g)
        {
            SetLocation();
            Rectangle rc = new Rectangle(
            location.X,
            location.Y,
            labelBorderSize.Width,
            labelBorderSize.Height);
            iRect = rc;
            // Insets one pixel on every side so the fill stays inside the outline. At (0, 0), a
            // 200 by 50 box is filled as (1, 1, 198, 48).
            rc.X += 1;
            rc.Y += 1;
            rc.Width -= 2;
            rc.Height -= 2;
            using (GraphicsPath path = GetPath(rc, _radius))
                using (Brush bkgroundBrush = new SolidBrush(
                            Color.FromArgb(_opacity, _backColor)))
                    g.FillPath(bkgroundBrush, path);
        }

        /// <summary>
        /// for Round.
        /// </summary>
        /// <param name="rc">Rectangle most outside</param>
        /// <param name="r">Radius of Corner</param>
        /// <returns>Path</returns>
        protected GraphicsPath GetPath(Rectangle rc, int r)
        {
            int x = rc.X; // X
            int y = rc.Y; // Y
            int w = rc.Width; // W
            int h = rc.Height; // H
            // r becomes the diameter of each corner arc, because AddArc takes the square that
            // bounds the arc.
            r <<= 1;
            GraphicsPath path = new GraphicsPath();
            if (r > 0)
            {
                // Clamping to the shorter side keeps opposite arcs from overlapping. Radius 30 on
                // a 198 by 48 box gives 60, which is cut to 48, so the short ends become full
                // semicircles.
                if (r > h)
                {
                    r = h;
                }
                if (r > w)
                {
                    r = w;
                }
                // The arcs go clockwise from the top-left corner. AddArc joins each arc to the
                // previous one with a straight edge, and CloseFigure adds the remaining left edge.
                path.AddArc(x, y, r, r, 180, 90);
                path.AddArc(x + w - r, y, r, r, 270, 90);
                path.AddArc(x + w - r, y + h - r, r, r, 0, 90);
                path.AddArc(x, y + h - r, r, r, 90, 90);
                path.CloseFigure();
            }
            else
            {
                // A radius of zero or less gives a plain rectangle.
                path.AddRectangle(rc);
            }
            return path;
        }

        /// <summary>
        /// Drawing String
        /// </summary>
        /// <param name="pe">Paint</param>
        protected void DrawText(PaintEventArgs pe)
        {
            SizeF stringSize = pe.Graphics.MeasureString(_text, labelFont);
            Brush forwordBrush;
            Brush dimmedBrush;

            // pointX of the string.
            switch (_textAlign)
            {
                case ContentAlignment.MiddleLeft:
                    pointX = iRect.X;
                    break;
                case ContentAlignment.MiddleCenter:
                    // Example: a box 200 wide and a caption measured at 120 gives (200 - 120) >> 1
                    // = 40. A caption wider than the box gives a negative offset.
                    pointX = (iRect.Width - (int)stringSize.Width) >> 1;
                    break;
                case ContentAlignment.MiddleRight:
                    pointX = iRect.Width - (int)stringSize.Width;
                    break;
                default:
                    break;
            }

            // Vertical centring applies to every alignment: a box 50 high and text 30 high gives
            // 10.
            pointY = (iRect.Height - (int)stringSize.Height) >> 1;


            // The offsets are relative to the box, so location is added. The width gets one extra
            // pixel because the cast drops the fraction (120.6 becomes 120), and a layout
            // rectangle narrower than the measured text could make DrawString wrap or clip it.
            txtRect = new Rectangle(pointX + location.X, pointY + location.Y, (int)stringSize.Width + 1, (int)stringSize.Height);
            forwordBrush = new SolidBrush(labelForeColor);
            dimmedBrush = new SolidBrush(_dimmedColor);
            if (_isSelected)
            {
                pe.Graphics.DrawString(
                    _text,
                    labelFont,
                    dimmedBrush,
                    txtRect);
                return;
            }
            pe.Graphics.DrawString(
                    _text,
                    labelFont,
                    forwordBrush,
                    txtRect);

        }

        /// <summary>
        /// from PAint Event
        /// </summary>
        private void FormPercent_Paint(object sender, PaintEventArgs e)
        {
            // Sets anti-aliasing before DrawLabel, which saves this mode and puts it back after
            // drawing.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            // Drawing the BackGround.
            DrawLabel(e);
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, not when called with
            // disposing false.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion // PRIVATE
    }
}
