/*
 * Class "DrawRectangle"
 */

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MelriNix
{
    /// <summary>
    /// Holds one selection rectangle over an image and everything drawn around it: the outline, an
    /// optional centre cross, a shaded surround, a grid and eight resize handles. Colours, widths,
    /// styles and grid settings are read from static members of MelriNixBox on each draw. The
    /// stored rectangle may have negative width or height while a handle is being dragged. Drawing
    /// always works on a normalized copy, and Normalize fixes the stored value.
    /// </summary>
    class DrawRectangle
    {
        #region DrawRectangle member
        /// <summary>
        /// 四角形
        /// </summary>
        public System.Drawing.Rectangle rectangle;

        //編集中フラグ
        public static Boolean selected;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DrawRectangle() : this(0, 0, 1, 1)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DrawRectangle(int x, int y, int width, int height)
        {
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

        /// <summary>
        /// 編集状態を設定・取得する
        /// </summary>
        public bool Selected
        {
            // Reads and writes the static flag, so selecting one instance selects them all.
            get { return selected; }
            set { selected = value; }
        }

        /// <summary>
        /// UpdateSelectedImage から呼ばれる
        /// 切り取りの元とする範囲
        /// ハンドルの判定はここでおこなわれる
        /// </summary>
        protected Rectangle Rectangle
        {
            // Returns a copy of the struct, so changing a member of the returned value does not
            // touch the field. Assign a whole Rectangle to change it.
            get { return rectangle; }
            set { rectangle = value; }
        }

        /// <summary>
        /// ハンドルの数を取得する
        /// ※ マウスでRectangleを動かしたりするときに使われる
        /// </summary>
        public int HandleCount
        {
            // Handles are numbered 1 to 8, matching the cases in GetHandle, GetHandleCursor and
            // MoveHandleTo.
            get { return 8; }
        }

        /// <summary>
        /// 線の太さを文字列から判別する
        /// </summary>
        /// <param name="str">／文字</param>
        /// <returns>太さ</returns>
        private int CombuilWidth(String str)
        {
            // Any text other than "One", "Two" or "Three" gives 0.
            int size = 0;
            switch (str)
            {
                case "One": size = 1;
                    break;
                case "Two": size = 2;
                    break;
                case "Three": size = 3;
                    break;
            }
            return size;
        }

        /// <summary>
        /// 長方形を描画する
        /// </summary>
        /// <param name="g">を描画するときに使うGraphics</param>
        public System.Drawing.Rectangle Draw(Graphics g, Rectangle recImg)
        {

            // Shades everything outside the selection with black at alpha 128 (about half
            // opacity). The result is the normalized rectangle that was actually drawn.
            SolidBrush BackBrush = new SolidBrush(Color.FromArgb(128, 0, 0, 0));
            // The width setting is turned into its text form so it can be matched against "One",
            // "Two" or "Three".
            Pen pen = new Pen(MelriNixBox.rectangleColor, CombuilWidth("" + MelriNixBox.rectangleWidth));
            pen.DashStyle = MelriNixBox.rectangleDashStyle;

            // A normalized copy is drawn, so a rectangle with negative size from a handle drag
            // still draws in the right place. The stored field is left unchanged.
            Rectangle actualrec = GetNormalizedRectangle(Rectangle);
            // Any exception thrown while drawing is swallowed, and the normalized rectangle is
            // still returned.
            try
            {
                g.DrawRectangle(pen, actualrec);

                #region Focus
                if (MelriNixBox.focusShow == true)
                {
                    SolidBrush focusBrush = new SolidBrush(Color.FromArgb(128, MelriNixBox.focusColor));
                    Pen focusPen = new Pen(focusBrush, 1);
                    // The cross arms reach a tenth of the size from the centre. For actualrec
                    // (100,50,200,80) the centre is (200,90), the horizontal arm runs from x 180
                    // to 220, and the vertical arm runs from y 82 to 98.
                    Point focusW1 = new Point(actualrec.Width / 2 + actualrec.X - actualrec.Width / 10, actualrec.Height / 2 + actualrec.Y);
                    Point focusW2 = new Point(actualrec.Width / 2 + actualrec.X + actualrec.Width / 10, actualrec.Height / 2 + actualrec.Y);
                    Point focusH1 = new Point(actualrec.Width / 2 + actualrec.X, actualrec.Height / 2 + actualrec.Y - actualrec.Height / 10);
                    Point focusH2 = new Point(actualrec.Width / 2 + actualrec.X, actualrec.Height / 2 + actualrec.Y + actualrec.Height / 10);
                    g.DrawLine(focusPen, focusW1, focusW2);
                    g.DrawLine(focusPen, focusH1, focusH2);
                }
                #endregion

                // Four strips cover the area above, below, left and right of the selection. The +1
                // offsets keep the shade off the outline, which a one-pixel pen draws through
                // Right and Bottom. For recImg (0,0,640,480) and actualrec (100,50,200,80): above
                // is (0,0,640,50), below is (0,131,640,350), left is (0,50,100,81) and right is
                // (301,50,339,81).
                recImg1 = new Rectangle(recImg.X, recImg.Y, recImg.Width, actualrec.Y - recImg.Y);
                recImg2 = new Rectangle(recImg.X, actualrec.Y + actualrec.Height + 1, recImg.Width, recImg.Height - (actualrec.Y + actualrec.Height) + recImg.Y);
                recImg3 = new Rectangle(recImg.X, actualrec.Y, actualrec.X - recImg.X, actualrec.Height + 1);
                recImg4 = new Rectangle(actualrec.X + actualrec.Width + 1, actualrec.Y, recImg.Width - (actualrec.X + actualrec.Width) + recImg.X - 1, actualrec.Height + 1);
                g.FillRectangle(BackBrush, recImg1);
                g.FillRectangle(BackBrush, recImg2);
                g.FillRectangle(BackBrush, recImg3);
                g.FillRectangle(BackBrush, recImg4);
                BackBrush.Dispose();
                pen.Dispose();
            }
            catch { }
            return actualrec;
        }
        private Rectangle recImg1;
        private Rectangle recImg2;
        private Rectangle recImg3;
        private Rectangle recImg4;

        /// <summary>
        /// 値を設定する
        /// ※ Form1からMelriNixBoxのメンバに働きかけるために使われる
        /// </summary>
        protected void SetRectangle(
            int x, int y, int width, int height)
        {
            // Width and height are stored as given, so they can be negative when MoveHandleTo
            // passes right < left or bottom < top.
            rectangle.X = x;
            rectangle.Y = y;
            rectangle.Width = width;
            rectangle.Height = height;
        }

        #region HitTest
        /// <summary>
        /// ポイントがクリックしたところにあった場合は真
        /// </summary>
        public int HitTest(Point point)
        {
            // Returns a handle number from 1 to 8, 0 for a point inside the rectangle, or -1 for a
            // miss. Handles are tested first and only while selected, so a handle wins over the
            // interior. On a tiny rectangle where the 7x7 handle squares overlap, the lowest
            // number wins.
            if (Selected)
            {
                for (int i = 1; i <= HandleCount; i++)
                {
                    if (GetHandleRectangle(i).Contains(point))
                        return i;
                }
            }
            // Tests the raw stored rectangle. Rectangle.Contains is false for any point when width
            // or height is negative, so an unnormalized rectangle is hit only through its handles.
            if (PointInObject(point))
                return 0;
            return -1;
        }

        /// <summary>
        /// ハンドルを描画する
        /// </summary>
        public virtual void DrawTracker(Graphics g)
        {
            // Fills the eight 7x7 handle squares in markColor, and only when the shared selected
            // flag is set.
            if (Selected)
            {
                SolidBrush brush = new SolidBrush(MelriNixBox.markColor);

                for (int i = 1; i <= HandleCount; i++)
                    g.FillRectangle(brush, GetHandleRectangle(i));
                brush.Dispose();
            }
        }
        /// <summary>
        /// グリッドを描画する
        /// </summary>
        public virtual void DrawGrid(Graphics g, Rectangle img)
        {
            // The grid is built outward from the image centre, so one horizontal and one vertical
            // line always pass through the middle of img.
            if (!MelriNixBox.showGrid)
            {
                return;
            }
            SolidBrush BackBrush = new SolidBrush(Color.FromArgb(150, MelriNixBox.colorGrid));
            SolidBrush BackBrush2 = new SolidBrush(Color.FromArgb(150, MelriNixBox.colorGrid2));
            Pen gridLine = new Pen(BackBrush, 1);
            Pen gridLine2 = new Pen(BackBrush2, 1);

            // The style is matched by its text name. Any name other than Dot, Solid, Dash or
            // DoubleDash draws nothing.
            switch (MelriNixBox.styleGrid.ToString())
            {
                case "Dot": DrawDot(g, img, gridLine);
                    break;

                case "Solid": DrawCenterRow(g, gridLine, img, 0, "Solid");
                    DrawCenterColumn(g, gridLine, img, 0, "Solid");
                    DrawTopRowLine(g, img, gridLine, 0, "Solid");
                    DrawBottomRowLine(g, img, gridLine, 0, "Solid");
                    DrawTopColumnLine(g, img, gridLine, 0, "Solid");
                    DrawBottomColumnLine(g, img, gridLine, 0, "Solid");
                    break;

                case "Dash": DrawCenterRow(g, gridLine, img, 0, "Dash");
                    DrawCenterColumn(g, gridLine, img, 0, "Dash");
                    DrawTopRowLine(g, img, gridLine, 0, "Dash");
                    DrawBottomRowLine(g, img, gridLine, 0, "Dash");
                    DrawTopColumnLine(g, img, gridLine, 0, "Dash");
                    DrawBottomColumnLine(g, img, gridLine, 0, "Dash");
                    break;

                // DoubleDash first draws the full solid grid in colorGrid, then overlays dashed
                // lines in colorGrid2.
                case "DoubleDash": DrawCenterRow(g, gridLine, img, 0, "Solid");
                    DrawCenterColumn(g, gridLine, img, 0, "Solid");
                    DrawTopRowLine(g, img, gridLine, 0, "Solid");
                    DrawBottomRowLine(g, img, gridLine, 0, "Solid");
                    DrawTopColumnLine(g, img, gridLine, 0, "Solid");
                    DrawBottomColumnLine(g, img, gridLine, 0, "Solid");

                    // diffnum 1 shifts every line of the second pass one pixel down or right, so
                    // the dashed lines sit beside the solid ones instead of on top of them.
                    DrawCenterRow(g, gridLine2, img, 1, "Dash");
                    DrawCenterColumn(g, gridLine2, img, 1, "Dash");
                    DrawTopRowLine(g, img, gridLine2, 1, "Dash");
                    DrawBottomRowLine(g, img, gridLine2, 1, "Dash");
                    DrawTopColumnLine(g, img, gridLine2, 1, "Dash");
                    DrawBottomColumnLine(g, img, gridLine2, 1, "Dash");
                    break;
            }
                    gridLine.Dispose();
                    BackBrush.Dispose();
        }

        /// <summary>
        /// 丸いグリッドを描画する
        /// </summary>
        /// <param name="g">を描画するときに使うGraphics</param>
        private void DrawDot(Graphics g, Rectangle img, Pen gridLine)
        {
            // Each pass adds sizeGrid on top of the loop increment, so dots are sizeGrid + 1
            // pixels apart. With sizeGrid 10 and img.X 0, dots fall at x 0, 11, 22 and so on. Each
            // dot is a two-pixel line from (j, i) to (j + 1, i).
            for (int i = img.Y; i < (img.Height + img.Y); i++)
            {
                for (int j = img.X; j < (img.Width + img.X); j++)
                {
                    Point s = new Point(j, i);
                    Point e = new Point(j + 1, i);
                    g.DrawLine(gridLine, s, e);
                    j += MelriNixBox.sizeGrid;
                }
                i += MelriNixBox.sizeGrid;
            }
        }
        /// <summary>
        /// 真ん中の横列に線を引く
        /// </summary>
        private void DrawCenterRow(Graphics g, Pen gridLine, Rectangle img, int diffnum, String typeLine)
        {
            // The line runs at img.Y + Height / 2 (integer division) plus the offset. For img
            // (0,0,640,480) and diffnum 0 it runs from (0,240) to (640,240).
            Point gridStart = new Point(img.X, (img.Height / 2 + img.Y) + diffnum);
            Point gridEnd = new Point((img.X + img.Width), (img.Height / 2 + img.Y) + diffnum);
            // CombuildDashStyle changes the pen that was passed in, so the style stays on that pen
            // for later calls. Each helper sets it again before drawing for that reason.
            gridLine = CombuildDashStyle(typeLine, gridLine);
            g.DrawLine(gridLine, gridStart, gridEnd);
        }

        /// <summary>
        /// 真ん中の縦列に線を引く
        /// </summary>
        private void DrawCenterColumn(Graphics g, Pen gridLine, Rectangle img, int diffnum, String typeLine)
        {
            Point gridStart = new Point((img.Width / 2) + img.X + diffnum, img.Y);
            Point gridEnd = new Point((img.Width / 2) + img.X + diffnum, img.Y + img.Height);
            gridLine = CombuildDashStyle(typeLine, gridLine);
            g.DrawLine(gridLine, gridStart, gridEnd);
        }

        /// <summary>
        /// 横列の上の線を引く
        /// </summary>
        private void DrawTopRowLine(Graphics g, Rectangle img, Pen gridLine, int diffnum, String typeLine)
        {
            gridLine = CombuildDashStyle(typeLine, gridLine);
            // Starts sizeGrid above the centre and moves up by sizeGrid + 1 while still below
            // img.Y. The centre line itself comes from DrawCenterRow. With Y 0, height 480 and
            // sizeGrid 10, lines fall at 230, 219, 208 and so on.
            for (int i = ((img.Height / 2) + img.Y) - MelriNixBox.sizeGrid; i > img.Y; i--)
            {
                Point gridStart = new Point(img.X, i + diffnum);
                Point gridEnd = new Point(img.Width + img.X, i + diffnum);
                g.DrawLine(gridLine, gridStart, gridEnd);
                i -= MelriNixBox.sizeGrid;
            }
        }

        /// <summary>
        /// 横列の下の線を引く
        /// </summary>
        private void DrawBottomRowLine(Graphics g, Rectangle img, Pen gridLine, int diffnum, String typeLine)
        {
            gridLine = CombuildDashStyle(typeLine, gridLine);
            // Mirrors DrawTopRowLine downward. With the same numbers, lines fall at 250, 261, 272
            // and so on, stopping before img.Y + Height.
            for (int i = ((img.Height / 2) + img.Y) + MelriNixBox.sizeGrid; i < (img.Height + img.Y); i++)
            {
                Point gridStart = new Point(img.X, i + diffnum);
                Point gridEnd = new Point(img.Width + img.X, i + diffnum);
                g.DrawLine(gridLine, gridStart, gridEnd);
                i += MelriNixBox.sizeGrid;
            }
        }

        /// <summary>
        /// 縦列の左の線を引く
        /// </summary>
        private void DrawTopColumnLine(Graphics g, Rectangle img, Pen gridLine, int diffnum, String typeLine)
        {
            gridLine = CombuildDashStyle(typeLine, gridLine);
            // Despite the row-style name, this draws vertical lines left of the vertical centre
            // line, stepping left by sizeGrid + 1.
            for (int i = ((img.Width / 2) + img.X) - MelriNixBox.sizeGrid; i > img.X; i--)
            {
                Point gridStart = new Point(i + diffnum, img.Y);
                Point gridEnd = new Point(i + diffnum, img.Height + img.Y);
                g.DrawLine(gridLine, gridStart, gridEnd);
                i -= MelriNixBox.sizeGrid;
            }
        }

        /// <summary>
        /// 縦列の右の線を引く
        /// </summary>
        private void DrawBottomColumnLine(Graphics g, Rectangle img, Pen gridLine, int diffnum, String typeLine)
        {
            gridLine = CombuildDashStyle(typeLine, gridLine);
            // Draws vertical lines right of the centre, stepping right by sizeGrid + 1 and
            // stopping before img.X + Width.
            for (int i = ((img.Width / 2) + img.X) + MelriNixBox.sizeGrid; i < (img.Width + img.X); i++)
            {
                Point gridStart = new Point(i + diffnum, img.Y);
                Point gridEnd = new Point(i + diffnum, img.Height + img.Y);
                g.DrawLine(gridLine, gridStart, gridEnd);
                i += MelriNixBox.sizeGrid;
            }

        }

        /// <summary>
        /// 与えられた文字列から点線のスタイルを決める
        /// </summary>
        private Pen CombuildDashStyle(String style, Pen gridLine)
        {
            // Any other style text leaves the pen's current dash style unchanged.
            switch (style)
            {
                case "Solid": gridLine.DashStyle = (System.Drawing.Drawing2D.DashStyle.Solid);
                    break;
                case "Dash": gridLine.DashStyle = (System.Drawing.Drawing2D.DashStyle.Dash);
                    break;
            }
            return gridLine;
        }

        /// <summary>
        /// 座標がRectangle内に位置するならtrue
        /// </summary>
        protected bool PointInObject(Point point)
        {
            // Uses the stored rectangle without normalizing it.
            return rectangle.Contains(point);
        }
        #endregion
        #region Move
        /// <summary>
        /// 四角形を移動する
        /// </summary>
        /// <param name="deltaX">横移動距離</param>
        /// <param name="deltaY">縦移動距離</param>
        public void Move(
            int deltaX, int deltaY, int sx, int sy, int ex, int ey)
        {
            //移動時画像境界を超えているかのチェック
            if (rectangle.X + deltaX >= sx && rectangle.Width + (rectangle.X + deltaX) <= ex)
                rectangle.X += deltaX;
            // Each axis is checked on its own. A move that would push the rectangle past the
            // bounds is dropped for that axis only. With X 600, width 50 and ex 640, a deltaX of 5
            // is refused because 655 > 640, but the vertical move can still happen.
            if (rectangle.Y + deltaY >= sy && rectangle.Height + (rectangle.Y + deltaY) <= ey)
                rectangle.Y += deltaY;
        }
        #endregion
        /// <summary>
        /// PictureBoxのサイズ変更時にtest_RecをPictureBox用に再調整する
        /// </summary>
        public void ResizePicBox(double rateWidth, double rateHeight, int x, int y, int ox, int oy)
        {
            //もとの開始位置から描画座標開始位置を引き、新しいサイズに併せて調整
            rectangle.X = (int)((rectangle.X - ox) * rateWidth + x);
            // Maps a position from the old origin (ox, oy) to the new origin (x, y) and scales it.
            // With ox 10, x 20 and rate 2, X 60 becomes (60 - 10) * 2 + 20 = 120. The int cast
            // truncates toward zero.
            rectangle.Y = (int)((rectangle.Y - oy) * rateHeight + y);

            // Size is scaled only, with no offset, and the fraction is truncated. Width 15 at rate
            // 0.5 becomes 7.
            rectangle.Width = (int)(rectangle.Width * rateWidth);
            rectangle.Height = (int)(rectangle.Height * rateHeight);
        }
        /// <summary>
        /// 四角形を正規化する
        /// </summary>
        public void Normalize()
        {
            // Swaps corners so width and height become non-negative. Call it after a handle drag
            // that crossed the opposite edge.
            rectangle = GetNormalizedRectangle(rectangle);
        }
        #region Handle
        /// <summary>
        /// ハンドルの座標を取得する
        /// ※ マウスでRectangleを動かしたりするときに使われる
        /// </summary>
        public Point GetHandle(int handleNumber)
        {
            // Handles run clockwise from the top-left: 1 top-left, 2 top middle, 3 top-right, 4
            // right middle, 5 bottom-right, 6 bottom middle, 7 bottom-left, 8 left middle. Any
            // other number falls back to the top-left from the defaults set below.
            int xCenter, yCenter, xHandle, yHandle;

            // Integer division, so X 100 with width 7 gives a centre at 103.
            xCenter = rectangle.X + rectangle.Width / 2;
            yCenter = rectangle.Y + rectangle.Height / 2;
            xHandle = rectangle.X;
            yHandle = rectangle.Y;

            switch (handleNumber)
            {
                case 1:
                    xHandle = rectangle.X;
                    yHandle = rectangle.Y;
                    break;
                case 2:
                    xHandle = xCenter;
                    yHandle = rectangle.Y;
                    break;
                case 3:
                    xHandle = rectangle.Right;
                    yHandle = rectangle.Y;
                    break;
                case 4:
                    xHandle = rectangle.Right;
                    yHandle = yCenter;
                    break;
                case 5:
                    xHandle = rectangle.Right;
                    yHandle = rectangle.Bottom;
                    break;
                case 6:
                    xHandle = xCenter;
                    yHandle = rectangle.Bottom;
                    break;
                case 7:
                    xHandle = rectangle.X;
                    yHandle = rectangle.Bottom;
                    break;
                case 8:
                    xHandle = rectangle.X;
                    yHandle = yCenter;
                    break;
            }
            return new Point(xHandle, yHandle);
        }

        /// <summary>
        /// ハンドルの矩形を取得する
        /// ※ マウスでRectangleを動かしたりするときに使われる
        /// ※ 描画時に使っている
        /// </summary>
        public virtual Rectangle GetHandleRectangle(int handleNumber)
        {
            Point point = GetHandle(handleNumber);
            // The square is centred on the handle point. Point (100,50) gives (97,47,7,7),
            // covering 97 to 103 on each axis.
            return new Rectangle(point.X - 3, point.Y - 3, 7, 7);
        }

        /// <summary>
        /// ハンドルのカーソルの形を取得する
        /// </summary>
        public Cursor GetHandleCursor(int handleNumber)
        {
            // Opposite handles resize along the same axis, so they share a cursor. Unknown numbers
            // get the default cursor.
            switch (handleNumber)
            {
                case 1: return Cursors.SizeNWSE;
                case 2: return Cursors.SizeNS;
                case 3: return Cursors.SizeNESW;
                case 4: return Cursors.SizeWE;
                case 5: return Cursors.SizeNWSE;
                case 6: return Cursors.SizeNS;
                case 7: return Cursors.SizeNESW;
                case 8: return Cursors.SizeWE;
                default: return Cursors.Default;
            }
        }

        /// <summary>
        /// ハンドルの位置を変更する
        /// </summary>
        public void MoveHandleTo(Point point, int handleNumber)
        {
            // Rebuilds the rectangle from its four edges, replacing the ones this handle moves.
            // For (100,50,200,80) with handle 1 dragged to (350,60), left is 350 and right stays
            // 300, so the width becomes -50 until Normalize runs. Unknown handle numbers rebuild
            // the same rectangle.
            int left, top, right, bottom;

            left = Rectangle.Left;
            top = Rectangle.Top;
            right = Rectangle.Right;
            bottom = Rectangle.Bottom;

            switch (handleNumber)
            {
                case 1:
                    left = point.X;
                    top = point.Y;
                    break;
                case 2:
                    top = point.Y;
                    break;
                case 3:
                    right = point.X;
                    top = point.Y;
                    break;
                case 4:
                    right = point.X;
                    break;
                case 5:
                    right = point.X;
                    bottom = point.Y;
                    break;
                case 6:
                    bottom = point.Y;
                    break;
                case 7:
                    left = point.X;
                    bottom = point.Y;
                    break;
                case 8:
                    left = point.X;
                    break;
            }

            SetRectangle(left, top, right - left, bottom - top);
        }

        #endregion
        /// <summary>
        /// 正規化した四角形を取得する
        /// </summary>
        public static Rectangle GetNormalizedRectangle(
            int x1, int y1, int x2, int y2)
        {
            // Swaps the corners so the result has non-negative size. For (350,50,-50,80), the
            // corners are x1 350 and x2 300, so they swap and give (300,50,50,80).
            if (x2 < x1)
            {
                int tmp = x2;
                x2 = x1;
                x1 = tmp;
            }
            if (y2 < y1)
            {
                int tmp = y2;
                y2 = y1;
                y1 = tmp;
            }
            return new Rectangle(x1, y1, x2 - x1, y2 - y1);
        }

        /// <summary>
        /// 正規化した四角形を取得する
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Rectangle r)
        {
            // Turns position and size into two corners before normalizing.
            return GetNormalizedRectangle(r.X, r.Y, r.X + r.Width, r.Y + r.Height);
        }
        #endregion
    }
}
