/*
 * A PictureBox that shows a rectangular selection between the points startW and endW as a red
 * dashed frame with eight MarkControl resize handles: four on the corners and four on the edge
 * midpoints. DrawSelection builds the handles and attaches their mouse events. Pressing a handle
 * records which one was grabbed and where. Each move while the button is held rewrites startW or
 * endW, repositions all handles through DrawMarker and redraws the frame, and release ends the
 * drag. Subscribers to markMoveEvent are told after every drag step and again on release. The
 * frame is painted directly through CreateGraphics, so any Refresh erases it until it is drawn
 * again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MelriNix
{
    public class MelriNixtureBox : PictureBox
    {
        /// <summary>
        /// Corner under the left, top and top-left handles; the frame normalizes it against endW,
        /// but handle placement uses it as given.
        /// </summary>
        public Point startW;
        /// <summary>
        /// Corner under the right, bottom and bottom-right handles.
        /// </summary>
        public Point endW;
        /// <summary>
        /// Only this handle exists before the first DrawSelection; the other seven stay null until
        /// then, so HideMark, ShowMark and DrawMarker need DrawSelection to have run, and moveMark
        /// and DrawSelection test markLeft to detect it.
        /// </summary>
        private BravoLioControl.MarkControl markLeftTop = new BravoLioControl.MarkControl();
        private BravoLioControl.MarkControl markLeft;
        private BravoLioControl.MarkControl markLeftBottom;
        private BravoLioControl.MarkControl markRightTop;
        private BravoLioControl.MarkControl markRight;
        private BravoLioControl.MarkControl markRightBottom;
        private BravoLioControl.MarkControl markTop;
        private BravoLioControl.MarkControl markBottom;
        /// <summary>
        /// Pixels by which a handle is shifted up or left of the point it marks, added back when a
        /// handle position is turned into a corner.
        /// </summary>
        private int pCen = 3;
        /// <summary>
        /// Set true by DrawSelection and false by removeSelect.
        /// </summary>
        public bool select_status = false;
        private Graphics gRec;
        /// <summary>
        /// True from MouseDown on a handle until MouseUp; Mark_MouseMove does nothing otherwise.
        /// </summary>
        private bool isSelected;
        /// <summary>
        /// Mouse position inside the grabbed handle at the press, so the same grab point stays
        /// under the cursor while dragging.
        /// </summary>
        private int _X;
        private int _Y;
        /// <summary>
        /// Which handle is being dragged, decoded from the handle's Name in Mark_MouseDown.
        /// </summary>
        private markSelect markSelected;
        public delegate void markMove(object sender, EventArgs e);
        private event markMove markMoveHandler;

        /// <summary>
        /// Wraps the private markMoveHandler; raised with this box as sender after each drag step
        /// and again on release, so listeners can read startW and endW.
        /// </summary>
        public event markMove markMoveEvent
        {
            add { markMoveHandler += value; }
            remove { markMoveHandler -= value; }
        }

        public void line()
        {
            this.BackColor = Color.Green;
        }


        /// <summary>
        /// 使用两个点 pt1、 pt2 标准化矩形
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        private void NormalizePoints(ref Point pt1, ref Point pt2)
        {
            // Copies are needed because pt1 is overwritten before pt2 is computed from the old
            // values; (50,10) and (20,40) become (20,10) and (50,40).
            Point oldpt1 = pt1;
            Point oldpt2 = pt2;


            pt1.X = System.Math.Min(oldpt1.X, oldpt2.X);
            pt1.Y = System.Math.Min(oldpt1.Y, oldpt2.Y);
            pt2.X = System.Math.Max(oldpt1.X, oldpt2.X);
            pt2.Y = System.Math.Max(oldpt1.Y, oldpt2.Y);

        }
        /// <summary>
        /// Delete Mark
        /// </summary>
        public void HideMark()
        {
            visibleMark(false);
        }
        /// <summary>
        /// Show Mark
        /// </summary>
        public void ShowMark()
        {
            visibleMark(true);
        }
        /// <summary>
        /// Showing also draws the frame; hiding calls Refresh, which repaints the box and wipes a
        /// frame drawn through CreateGraphics.
        /// </summary>
        private void visibleMark(bool vis)
        {

            markLeftTop.Visible = vis;
            markLeft.Visible = vis;
            markLeftBottom.Visible = vis;
            markRightTop.Visible = vis;
            markRight.Visible = vis;
            markRightBottom.Visible = vis;
            markTop.Visible = vis;
            markBottom.Visible = vis;

            // drawSelect
            if (vis)
            {
                gRec = this.CreateGraphics();
                DrawSelectionFrame(gRec);
            }
            else
            {
                this.Refresh();
            }




        } // end visibleMark

        /// <summary>
        /// Draw Select
        /// </summary>
        public void DrawSelectFrame()
        {
            // Refresh wipes the previous frame first, then the frame is drawn at the current
            // startW and endW.
            this.Refresh();
            gRec = this.CreateGraphics();
            DrawSelectionFrame(gRec);
        }

        /// <summary>
        /// Draws the dashed red frame from the normalized corners with 1 added to width and height,
        /// so (10,20) and (30,25) give Rectangle(10,20,21,6).
        /// </summary>
        private void DrawSelectionFrame(Graphics g)
        {
            Point pt1 = startW;
            Point pt2 = endW;

            // normalize the rectangle
            NormalizePoints(ref pt1, ref pt2);

            // create rectangle
            Rectangle rc = new Rectangle(pt1.X, pt1.Y,
                                         pt2.X - pt1.X + 1, pt2.Y - pt1.Y + 1);
            // create a dashed pen of red color
            Pen pen = new Pen(Color.Red);
            pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

            // draw rectangl
            g.DrawRectangle(pen, rc);

        }
        /// <summary>
        /// 左鍵拖曳 重畫 mark
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public void moveMark(Point start, Point end)
        {
            // markLeft is non-null only after DrawSelection has built the handles; before that the
            // call does nothing, and afterwards DrawSelection disposes and rebuilds all handles at
            // the new corners.
            if (markLeft != null)
            {
                startW = start;
                endW = end;
                DrawMarker();
                DrawSelection();
            } // if

        }
        /// <summary>
        /// 清空視窗內容
        /// </summary>
        public void removeSelect()
        {
            // Removes every child control, handles included, without disposing them; the fields
            // still point at them, so the next DrawSelection disposes them.
            this.Controls.Clear();
            select_status = false;
        }
        /// <summary>
        ///  X1 Y1 X2 Y2  決定矩形邊界
        /// </summary>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public void DrawSelection(Point start, Point end)
        {
            // Stores the corners, then rebuilds the frame and handles.
            startW = start;
            endW = end;
            DrawSelection();
        }
        /// <summary>
        /// 畫出外框
        /// </summary>
        public void DrawSelection()
        {

            /// 建立線條
            if (markLeft != null)
            {
                // Handles from an earlier call are hidden, which also wipes the old frame, then
                // every child control is removed and the eight old handles are disposed; because
                // each handle is then new, its mouse handlers are attached only once.
                visibleMark(false);
                this.Controls.Clear();
                foreach (Control oldMark in new Control[] { markLeftTop, markLeft, markLeftBottom, markRightTop, markRight, markRightBottom, markTop, markBottom })
                {
                    oldMark.Dispose();
                }
            }

            // 畫出area
            gRec = this.CreateGraphics();
            // This Graphics is disposed right after drawing.
            DrawSelectionFrame(gRec);
            gRec.Dispose();


            // Corner handles sit at a corner minus pCen on both axes; side handles sit at the edge
            // midpoint with only the cross-edge axis shifted. Example: startW (10,20), endW
            // (110,81) put markLeftTop at (7,17), markLeft at (7,50), markTop at (60,17) and
            // markRightBottom at (107,78).
            markLeftTop = new BravoLioControl.MarkControl(BravoLioControl.MarkControl.CursorSize.SizeNWSE);
            markLeftTop.Location = new Point(startW.X - pCen, startW.Y - pCen);
            markLeft = new BravoLioControl.MarkControl(BravoLioControl.MarkControl.CursorSize.SizeWE);
            markLeft.Location = new Point(startW.X - pCen, startW.Y + (int)((endW.Y - startW.Y) * 0.5));
            markLeftBottom = new BravoLioControl.MarkControl(BravoLioControl.MarkControl.CursorSize.SizeNESW);
            markLeftBottom.Location = new Point(startW.X - pCen, endW.Y - pCen);

            markRightTop = new BravoLioControl.MarkControl(BravoLioControl.MarkControl.CursorSize.SizeNESW);
            markRightTop.Location = new Point(endW.X - pCen, startW.Y - pCen);
            markRight = new BravoLioControl.MarkControl(BravoLioControl.MarkControl.CursorSize.SizeWE);
            markRight.Location = new Point(endW.X - pCen, startW.Y + (int)((endW.Y - startW.Y) * 0.5));
            markRightBottom = new BravoLioControl.MarkControl(BravoLioControl.MarkControl.CursorSize.SizeNWSE);
            markRightBottom.Location = new Point(endW.X - pCen, endW.Y - pCen);

            markTop = new BravoLioControl.MarkControl(BravoLioControl.MarkControl.CursorSize.SizeNS);
            markTop.Location = new Point(startW.X + (int)((endW.X - startW.X) * 0.5), startW.Y - pCen);
            markBottom = new BravoLioControl.MarkControl(BravoLioControl.MarkControl.CursorSize.SizeNS);
            markBottom.Location = new Point(startW.X + (int)((endW.X - startW.X) * 0.5), endW.Y - pCen);

            /// 放置線條
            this.Controls.Add(markLeftTop);
            this.Controls.Add(markLeft);
            this.Controls.Add(markLeftBottom);

            this.Controls.Add(markRightTop);
            this.Controls.Add(markRight);
            this.Controls.Add(markRightBottom);

            this.Controls.Add(markTop);
            this.Controls.Add(markBottom);

            /// 觸發鼠標事件
            markLeftTop.Name = "0";
            // Names "0" to "7" are what Mark_MouseDown switches on and follow the order of
            // markSelect, so names and enum must change together.
            markLeft.Name = "1";
            markLeftBottom.Name = "2";

            markRightTop.Name = "3";
            markRight.Name = "4";
            markRightBottom.Name = "5";

            markTop.Name = "6";
            markBottom.Name = "7";

            // All eight handles share the same three handlers, which tell them apart by sender.
            markLeftTop.MouseUp += new MouseEventHandler(Mark_MouseUp);
            markLeftTop.MouseDown += new MouseEventHandler(Mark_MouseDown);
            markLeftTop.MouseMove += new MouseEventHandler(Mark_MouseMove);

            markLeft.MouseUp += new MouseEventHandler(Mark_MouseUp);
            markLeft.MouseDown += new MouseEventHandler(Mark_MouseDown);
            markLeft.MouseMove += new MouseEventHandler(Mark_MouseMove);

            markLeftBottom.MouseUp += new MouseEventHandler(Mark_MouseUp);
            markLeftBottom.MouseDown += new MouseEventHandler(Mark_MouseDown);
            markLeftBottom.MouseMove += new MouseEventHandler(Mark_MouseMove);

            markRightTop.MouseUp += new MouseEventHandler(Mark_MouseUp);
            markRightTop.MouseDown += new MouseEventHandler(Mark_MouseDown);
            markRightTop.MouseMove += new MouseEventHandler(Mark_MouseMove);

            markRight.MouseUp += new MouseEventHandler(Mark_MouseUp);
            markRight.MouseDown += new MouseEventHandler(Mark_MouseDown);
            markRight.MouseMove += new MouseEventHandler(Mark_MouseMove);

            markRightBottom.MouseUp += new MouseEventHandler(Mark_MouseUp);
            markRightBottom.MouseDown += new MouseEventHandler(Mark_MouseDown);
            markRightBottom.MouseMove += new MouseEventHandler(Mark_MouseMove);

            markTop.MouseUp += new MouseEventHandler(Mark_MouseUp);
            markTop.MouseDown += new MouseEventHandler(Mark_MouseDown);
            markTop.MouseMove += new MouseEventHandler(Mark_MouseMove);

            markBottom.MouseUp += new MouseEventHandler(Mark_MouseUp);
            markBottom.MouseDown += new MouseEventHandler(Mark_MouseDown);
            markBottom.MouseMove += new MouseEventHandler(Mark_MouseMove);
            // Marks a selection as present until removeSelect.
            select_status = true;

        }//drawSelection
        /// <summary>
        /// Maps the handle's Name to markSelected, keeping the previous value for an unknown name,
        /// suspends layout until Mark_MouseUp resumes it, and records the press point in the
        /// handle's own coordinates.
        /// </summary>
        private void Mark_MouseDown(object sender, MouseEventArgs e)
        {
            BravoLioControl.MarkControl markTag = ((BravoLioControl.MarkControl)sender);
            switch (markTag.Name)
            {
                case "0":
                    markSelected = markSelect.LeftTop;
                    break;
                case "1":
                    markSelected = markSelect.Left;
                    break;
                case "2":
                    markSelected = markSelect.LeftBotom;
                    break;
                case "3":
                    markSelected = markSelect.RightTop;
                    break;
                case "4":
                    markSelected = markSelect.Right;
                    break;
                case "5":
                    markSelected = markSelect.RightBottom;
                    break;
                case "6":
                    markSelected = markSelect.Top;
                    break;
                case "7":
                    markSelected = markSelect.Bottom;
                    break;
                default:
                    break;

            }
            this.SuspendLayout();
            isSelected = true;
            _X = e.X;
            _Y = e.Y;
        }

        private void Mark_MouseMove(object sender, MouseEventArgs e)
        {
            if (isSelected)
            {
                // Wipes the frame drawn on the previous step before the corners change.
                this.Refresh();
                BravoLioControl.MarkControl mpBravoLioControl = ((BravoLioControl.MarkControl)sender);
                // New top-left of the dragged handle in box coordinates, keeping the grab point
                // under the cursor: handle Left 97, _X 2 and e.X 7 give 102, a move of 5 pixels
                // right.
                int _xMove = e.X - _X + mpBravoLioControl.Left;
                int _yMove = e.Y - _Y + mpBravoLioControl.Top;
                // mx and my become the dragged handle's final location; side handles overwrite the
                // along-edge coordinate below, so they stay at the edge midpoint and move on one
                // axis only.
                int mx = e.X - _X + mpBravoLioControl.Left;
                int my = e.Y - _Y + mpBravoLioControl.Top;

                switch (markSelected)
                {
                    // Left-side, top and bottom handles add pCen back to turn a handle position
                    // into a corner; the axis a handle does not control is read from markLeftTop
                    // or markRightBottom, which the last DrawMarker or DrawSelection placed from
                    // the corners.
                    case markSelect.LeftTop:
                        startW = new Point(_xMove + pCen, _yMove + pCen);
                        break;
                    case markSelect.Left:
                        startW = new Point(_xMove + pCen, markLeftTop.Location.Y + pCen);
                        // Truncating the decimal half drops the fraction as the (int) casts do, so
                        // a height of 61 gives 30, matching DrawMarker.
                        my = startW.Y + decimal.ToInt32(decimal.Truncate(Convert.ToDecimal((endW.Y - startW.Y) * 0.5)));
                        break;
                    case markSelect.LeftBotom:
                        startW = new Point(_xMove + pCen, markLeftTop.Location.Y + pCen);
                        endW = new Point(markRightBottom.Location.X + pCen, _yMove + pCen);
                        break;
                    case markSelect.RightTop:
                        // RightTop and RightBottom take the raw drag position as the corner
                        // without adding pCen, and shift the handle's own location back by pCen
                        // instead.
                        startW = new Point(markLeftTop.Location.X + pCen, _yMove);
                        endW = new Point(_xMove, markRightBottom.Location.Y + pCen);
                        my = my - pCen;
                        mx = mx - pCen;
                        break;
                    case markSelect.Right:
                        endW = new Point(_xMove + pCen, markRightBottom.Location.Y + pCen);
                        my = startW.Y + decimal.ToInt32(decimal.Truncate(Convert.ToDecimal((endW.Y - startW.Y) * 0.5)));
                        break;
                    case markSelect.RightBottom:
                        endW = new Point(_xMove, _yMove);
                        my = my - pCen;
                        mx = mx - pCen;
                        break;
                    case markSelect.Top:
                        startW = new Point(markLeftTop.Location.X + pCen, _yMove + pCen);
                        mx = startW.X + decimal.ToInt32(decimal.Truncate(Convert.ToDecimal((endW.X - startW.X) * 0.5)));
                        break;
                    case markSelect.Bottom:
                        endW = new Point(markRightBottom.Location.X + pCen, _yMove + pCen);
                        mx = startW.X + decimal.ToInt32(decimal.Truncate(Convert.ToDecimal((endW.X - startW.X) * 0.5)));
                        break;
                    default:
                        break;
                }                    // 繪出mark
                // Moves every handle to match the new corners; the dragged one is set again below.
                DrawMarker();

                /// 畫出area
                Graphics g = this.CreateGraphics();
                DrawSelectionFrame(g);
                g.Dispose();

                Point _point = new Point(mx, my);
                // Overrides the place DrawMarker just gave the dragged handle.
                mpBravoLioControl.Location = _point;
                // Listeners get this box as sender, not the handle.
                if (markMoveHandler != null)
                {
                    markMoveHandler(this, e);
                }
            } // end if(isSelected
        } // end Mark_MouseMove
        /// <summary>
        /// Ends the drag, resumes layout suspended in Mark_MouseDown and notifies listeners once
        /// more with the final corners.
        /// </summary>
        private void Mark_MouseUp(object sender, MouseEventArgs e)
        {


            isSelected = false;
            this.ResumeLayout();
            if (markMoveHandler != null)
            {
                markMoveHandler(this, e);
            }

        }

        /// <summary>
        /// 繪出mark
        /// </summary>
        private void DrawMarker()
        {
            // Repositions the existing eight handles without recreating them, using the same
            // offsets as DrawSelection.
            Point _point = new Point(startW.X - pCen, startW.Y - pCen);
            markLeftTop.Location = _point;
            _point = new Point(startW.X - pCen, startW.Y + (int)((endW.Y - startW.Y) * 0.5));
            markLeft.Location = _point;
            _point = new Point(startW.X - pCen, endW.Y - pCen);
            markLeftBottom.Location = _point;

            _point = new Point(endW.X - pCen, startW.Y - pCen);
            markRightTop.Location = _point;
            _point = new Point(endW.X - pCen, startW.Y + decimal.ToInt32(decimal.Truncate(Convert.ToDecimal((endW.Y - startW.Y) * 0.5))));
            markRight.Location = _point;
            _point = new Point(endW.X - pCen, endW.Y - pCen);
            markRightBottom.Location = _point;

            _point = new Point(startW.X + decimal.ToInt32(decimal.Truncate(Convert.ToDecimal((endW.X - startW.X) * 0.5))), startW.Y - pCen);
            markTop.Location = _point;
            _point = new Point(startW.X + decimal.ToInt32(decimal.Truncate(Convert.ToDecimal((endW.X - startW.X) * 0.5))), endW.Y - pCen);
            markBottom.Location = _point;

        }
        /// <summary>
        /// Values 0 to 7 line up with the handle Names set in DrawSelection.
        /// </summary>
        private enum markSelect
        {
            LeftTop = 0,
            Left = 1,
            LeftBotom = 2,
            RightTop = 3,
            Right = 4,
            RightBottom = 5,
            Top = 6,
            Bottom = 7,
        }
    }

}
