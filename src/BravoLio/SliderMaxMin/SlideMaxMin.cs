/*
 * Implements a slider control with one or two draggable thumbs that map pixel offsets along a
 * horizontal or vertical bar onto an integer range from minimum to maximum. SetValueByBarWidth is
 * the central refresh. It takes the bar length from Width or Height, lays out the bar, thumbs and
 * tick labels through SetOrientationOfTracker, recomputes scaleVal and then places each thumb from
 * its stored value. The Minimum, Maximum and TrackerOrientation setters and the SizeChanged
 * handler all call it. The mouse handlers work the other way, turning a dragged pixel offset into
 * leftValue or rigthValue and raising the matching event. Both directions share barWidth and
 * scaleVal, so those must be current before any value-to-pixel conversion.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// MaxMin滑动条，可设置螺旋个数，方向,设置目前值该显示在滑动条的位置
/// </summary>

namespace BravoLio.SliderMaxMin
{
	public partial class SlideMaxMin : UserControl
	{
        /// <summary>
        /// 滑动条方向，默认：水平
        /// </summary>
        public enum OrientationsType
        {
            /// <summary>
            /// 水平
            /// </summary>
            Horizontal = 0,
            /// <summary>
            /// 垂直
            /// </summary>
            Vertical = 1
        }

        /// <summary>
        /// Length of the bar along the slide axis: Width when horizontal, Height when vertical. The
        /// last usable thumb offset is barWidth - 11, because a thumb is 11 pixels thick in either
        /// orientation.
        /// </summary>
        private int barWidth;//控件的宽度
        /// <summary>
        /// Value units per pixel, (maximum - minimum) / (barWidth - 11). Offsets are multiplied by
        /// it to give values, and values are divided by it to give offsets.
        /// </summary>
        private float scaleVal;
        /// <summary>
        /// Scratch result of the latest offset-to-value conversion, shared by both drag handlers.
        /// </summary>
        private int trackVal;
        /// <summary>
        /// Set while the left thumb is held down. startLx and startLy keep the press point inside
        /// the thumb, so each move adds only the pointer's displacement since the press.
        /// </summary>
        private bool dragL;
        private int startLx;
        private int startLy;
        /// <summary>
        /// Same drag state for the right thumb.
        /// </summary>
        private bool dragR;
        private int startRx;
        private int startRy;

        private int minimum;//最小值
        private int maximum;//最大值
        private int leftValue;//左螺旋指针值
        private int rigthValue;//右螺旋纸针值
        private int numberOfTracker;//螺旋个数
        private OrientationsType orientations;//方向

        /// <summary>
        /// Both events are raised with this control as sender and null in place of the EventArgs,
        /// so handlers should read the value properties instead of e.
        /// </summary>
        public delegate void LeftValueChanged(object sender, EventArgs e);

        public delegate void RightValueChanged(object sender, EventArgs e);

        //当值改变时触发的事件 
        private event LeftValueChanged leftValueChangedHandler;
        /// <summary>
        /// Backing delegates for the public leftValueChanged and rightValueChanged event accessors.
        /// </summary>
        private event RightValueChanged rightValueChangedHandler;

        /// <summary>
        /// 构造函数
        /// </summary>
		public SlideMaxMin()
		{
            // Default range is 0 to 256, with the right value one below the top, so the right
            // thumb is placed by division rather than pinned to the end.
            maximum = 256;
            rigthValue = 255;
            numberOfTracker = 1;
			// InitializeComponent must run first, because SetValueByBarWidth repositions the child
			// controls it creates.
			InitializeComponent();
            SetValueByBarWidth();
		}

        #region -- 拖动螺旋 --
        /// <summary>
        /// Pressing records where inside the thumb the pointer went down; the move handler acts
        /// only while dragL is set.
        /// </summary>
        private void trackL_MouseDown(object sender, MouseEventArgs e)
        {
            dragL = true;
            startLx = e.X;
            startLy = e.Y;
        }
        /// <summary>
        /// Computes the left thumb's new offset as its current position plus the pointer's shift
        /// since the press. Example: with scaleVal 1 and minimum 0, a thumb at offset 40 pressed at
        /// x 5 and now at x 25 gives tempL 60 and trackVal 60.
        /// </summary>
        private void trackL_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragL)
            {
                int tempL;
                int tempR;
                if (orientations == OrientationsType.Horizontal)
                    tempL = trackL.Left + e.X - startLx;
                else
                    tempL = trackL.Top + e.Y - startLy;
                // With one thumb the left thumb may reach the right thumb's position. With two
                // thumbs it must stay 10 pixels short of it.
                if (numberOfTracker == 1)
                {
                    if (orientations == OrientationsType.Horizontal)
                        tempR = trackR.Left;
                    else
                        tempR = trackR.Top;
                    trackVal = (int)(tempL * scaleVal + minimum);
                }
                else
                {
                    if (orientations == OrientationsType.Horizontal)
                        tempR = trackR.Left - 10;
                    else
                        tempR = trackR.Top - 10;
                    trackVal = (int)(tempL * scaleVal + minimum);
                }
                // A move outside 0 to tempR is ignored entirely, so the thumb stays where it is
                // and no event is raised.
                if ((tempL >= 0 & tempL <= tempR))
                {
                    if (orientations == OrientationsType.Horizontal)
                        trackL.Left = tempL;
                    else
                        trackL.Top = tempL;
                    if (tempL > 0)
                        leftValue = trackVal;
                    else
                        leftValue = minimum;
                    if (leftValueChangedHandler != null)
                        leftValueChangedHandler(this, null);
                }
            }
        }
        private void trackL_MouseUp(object sender, MouseEventArgs e)
        {
            dragL = false;
        }
        private void trackR_MouseDown(object sender, MouseEventArgs e)
        {
            dragR = true;
            startRx = e.X;
            startRy = e.Y;
        }
        /// <summary>
        /// Same drag scheme for the right thumb, bounded above by barWidth - 11 and below by 10
        /// pixels past the left thumb. Example: barWidth 267 and range 0 to 256 give scaleVal 1;
        /// offset 200 sets rigthValue to 200, and offset 256 sets it to maximum.
        /// </summary>
        private void trackR_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragR)
            {
                int tempR;
                if (orientations == OrientationsType.Horizontal)
                    tempR = trackR.Left + e.X - startRx;
                else
                    tempR = trackR.Top + e.Y - startRy;
                if (orientations == OrientationsType.Horizontal)
                {
                    if ((tempR <= (barWidth - 11) & tempR >= (trackL.Left + 10)))
                    {
                        trackVal = (int)(tempR * scaleVal + minimum);
                        trackR.Left = tempR;
                        // At the far end the value is set to maximum directly, so it reads exactly
                        // maximum whatever rounding the float product and truncation give.
                        if (trackR.Left < barWidth - 11)
                            rigthValue = trackVal;
                        else
                            rigthValue = maximum;
                        if (rightValueChangedHandler != null)
                            rightValueChangedHandler(this, null);
                    }
                }
                else
                    if ((tempR <= (barWidth - 11) & tempR >= (trackL.Top + 10)))
                    {
                        trackVal = (int)(tempR * scaleVal + minimum);
                        trackR.Top = tempR;
                        if (trackR.Top < barWidth - 11)
                            rigthValue = trackVal;
                        else
                            rigthValue = maximum;
                        if (rightValueChangedHandler != null)
                            rightValueChangedHandler(this, null);
                    }
            }
        }
        private void trackR_MouseUp(object sender, MouseEventArgs e)
        {
            dragR = false;
        }
        #endregion

        #region -- 螺旋滑过 --
        /// <summary>
        /// Hover and leave swap the thumb picture between normal and highlighted images: entries 0
        /// and 1 of imageTracker when horizontal, resource images when vertical.
        /// </summary>
        private void trackL_MouseHover(object sender, EventArgs e)
        {
            if (orientations == OrientationsType.Horizontal)
                trackL.Image = imageTracker.Images[1];
            else
                trackL.Image = BravoLio.Properties.Resources.tracker_up_hover_2;
        }
        private void trackL_MouseLeave(object sender, EventArgs e)
        {
            if (orientations == OrientationsType.Horizontal)
                trackL.Image = imageTracker.Images[0];
            else
                trackL.Image = BravoLio.Properties.Resources.tracker_up_2;
        }
        /// <summary>
        /// The right thumb uses the same image pair as the left thumb.
        /// </summary>
        private void trackR_MouseHover(object sender, EventArgs e)
        {
            if (orientations == OrientationsType.Horizontal)
                trackR.Image = imageTracker.Images[1];
            else
                trackR.Image = BravoLio.Properties.Resources.tracker_up_hover_2;
        }
        private void trackR_MouseLeave(object sender, EventArgs e)
        {
            if (orientations == OrientationsType.Horizontal)
                trackR.Image = imageTracker.Images[0];
            else
                trackR.Image = BravoLio.Properties.Resources.tracker_up_2;
        }
        #endregion

        /// <summary>
        /// 设置比例
        /// </summary>
        private void SetScaleVal()
        {
            // Subtracting 11.0f removes the thumb thickness from the usable length and forces
            // float division. Example: barWidth 267 with range 0 to 256 gives 256 / 256.0, which
            // is 1.0.
            scaleVal = (maximum - minimum) / (barWidth - 11.0f);
        }

        #region -- 修改控件刷新属性 --
        /// <summary>
        /// 最小值
        /// </summary>
        public int Minimum
        {
            get { return minimum; }
            set
            {
                // Setting Minimum resets leftValue to the new minimum, rescales, moves the thumbs
                // and relabels.
                minimum = value;
                leftValue = minimum;
                SetValueByBarWidth();
            }
        }
        /// <summary>
        /// 最大值
        /// </summary>
        public int Maximum
        {
            get { return maximum; }
            set
            {
                // Setting Maximum likewise resets rigthValue, rescales, moves the thumbs and
                // relabels.
                maximum = value;
                rigthValue = maximum;
                SetValueByBarWidth();
            }
        }
        /// <summary>
        /// 左螺旋指针值
        /// </summary>
        public int LeftValue
        {
            get { return leftValue; }
            set
            {
                // Values outside minimum to maximum are ignored. An accepted value is stored even
                // when the thumb does not move: the thumb follows only while leftValue is at most
                // rigthValue - 3, and minimum itself pins it at offset 0. Example: scaleVal 2 and
                // minimum 0 put value 100 at offset 50.
                if (value >= minimum & value <= maximum)
                {
                    leftValue = value;
                    if (orientations == OrientationsType.Horizontal)
                    {
                        if (leftValue > minimum)
                        {
                            if (leftValue <= rigthValue - 3)
                                trackL.Left = (int)((leftValue - minimum) / scaleVal);
                        }
                        else
                            trackL.Left = 0;
                    }
                    else
                    {
                        if (leftValue > minimum)
                        {
                            if (leftValue <= rigthValue - 3)
                                trackL.Top = (int)((leftValue - minimum) / scaleVal);
                        }
                        else
                            trackL.Top = 0;
                    }
                }
            }
        }
        /// <summary>
        /// 右螺旋纸针值
        /// </summary>
        public int RigthValue
        {
            get { return rigthValue; }
            set
            {
                // Has no effect while only one thumb is active. maximum pins the thumb at barWidth
                // - 11; other values are divided by scaleVal. lbMax is refreshed here as well.
                if (numberOfTracker == 2 & value >= minimum & value <= maximum)
                {
                    rigthValue = value;
                    if (orientations == OrientationsType.Horizontal)
                    {
                        if (rigthValue < maximum)
                            trackR.Left = (int)((rigthValue - minimum) / scaleVal);
                        else
                            trackR.Left = barWidth - 11;
                    }
                    else
                    {
                        if (rigthValue < maximum)
                            trackR.Top = (int)((rigthValue - minimum) / scaleVal);
                        else
                            trackR.Top = barWidth - 11;
                    }
                    lbMax.Text = maximum.ToString();
                }
            }
        }
        /// <summary>
        /// 螺旋个数
        /// </summary>
        public int NumberOfTracker
        {
            get { return numberOfTracker; }
            set
            {
                // Only 1 or 2 is accepted; other values are ignored. The right thumb's visibility
                // follows the count.
                if (value <= 2 & value > 0)
                {
                    numberOfTracker = value;
                    if (numberOfTracker == 1)
                        trackR.Visible = false;
                    else
                        trackR.Visible = true;
                }
            }
        }
        /// <summary>
        /// 方向
        /// </summary>
        public OrientationsType TrackerOrientation
        {
            get { return orientations; }
            set
            {
                int temp = this.Width;
                temp = this.Height;
                // Switching direction rebuilds the layout and recomputes scaleVal, the thumb
                // positions and the labels from the stored values.
                orientations = value;
                this.SetValueByBarWidth();
            }
        }
        #endregion

        /// <summary>
        /// 当值改变时触发事件
        /// </summary>
        public event LeftValueChanged leftValueChanged
        {
            add { leftValueChangedHandler += value; }
            remove { leftValueChangedHandler -= value; }
        }

        /// <summary>
        /// 当值改变时触发事件
        /// </summary>
        public event RightValueChanged rightValueChanged
        {
            add { rightValueChangedHandler += value; }
            remove { rightValueChangedHandler -= value; }
        }

        /// <summary>
        /// 设置滑动螺旋方向
        /// </summary>
        private void SetOrientationOfTracker()
        {
            // Vertical layout: the bar runs down at x 3 with Height as its length. The 19 by 11
            // thumbs start at the top and bottom ends, and tick marks with the minimum, middle and
            // maximum labels sit to the right. Middle items use barWidth * 0.5 minus a fixed
            // offset; with Height 313, label4 lands at y 151 and lbdiv2 at y 144.
            if (orientations == OrientationsType.Vertical)
            {
                barWidth = this.Height;
                picTrackBG.Size = new Size(10, barWidth);
                picTrackBG.Location = new Point(3, 0);
                picTrackBG.BackgroundImage = imageTracker.Images[5];
                trackL.Size = new Size(19, 11);
                trackL.Location = new Point(-1, 0);
                trackL.Image =BravoLio.Properties.Resources.tracker_up_2;
                trackR.Size = new Size(19, 11);
                trackR.Location = new Point(0, barWidth - 11);
                trackR.Image = BravoLio.Properties.Resources.tracker_up_2;
                label2.Text = "_";
                label2.Size = new Size(10, 13);
                label2.Location = new Point(17, -2);
                this.lbMin.AutoSize = false;
                lbMin.Size = new Size(23, 0);
                this.lbMin.Location = new Point(18, 10);
                label4.Text = "_";
                label4.Size = new Size(10, 13);
                label4.Location = new Point(17, (int)(barWidth * 0.5 - 5.5));
                lbdiv2.Size = new Size(18, 10);
                lbdiv2.Location = new Point(23, (int)(barWidth * 0.5 - 12.5));
                label1.Text = "_";
                label1.Size = new Size(10, 13);
                label1.Location = new Point(17, barWidth - 11);
                lbMax.AutoSize = false;
                lbMax.Size = new Size(18, 10);
                lbMax.Location = new Point(23, barWidth - 15);
            }
            else
            {
                // Horizontal layout: the bar is 10 pixels tall at y 28, the 11 by 19 thumbs
                // overlap it at y 21, tick marks sit at y 12 and labels run along the top at y 1.
                // The thumb positions set here are overwritten by SetValueByBarWidth right after
                // this call.
                barWidth = this.Width;
                picTrackBG.Size = new Size(barWidth, 10);
                picTrackBG.Location = new Point(0, 28);
                picTrackBG.BackgroundImage = imageTracker.Images[4];
                trackL.Size = new Size(11, 19);
                trackL.Location = new Point(0, 21);
                trackL.Image = imageTracker.Images[0];
                trackR.Size = new Size(11, 19);
                trackR.Location = new Point(barWidth - 10, 21);
                trackR.Image = imageTracker.Images[0];
                label2.Text = "l";
                label2.Size = new Size(9, 13);
                label2.Location = new Point(0, 12);
                this.lbMin.AutoSize = true;
                this.lbMin.Size = new Size(9, 9);
                this.lbMin.Location = new Point(0, 1);
                label4.Text = "l";
                label4.Size = new Size(19, 13);
                label4.Location = new Point((int)(barWidth * 0.5 - 5.5), 12);
                lbdiv2.AutoSize = false;
                lbdiv2.Size = new Size(24, 10);
                lbdiv2.Location = new Point((int)(barWidth * 0.5 - 17.5), 1);
                label1.Text = "l";
                label1.Size = new Size(9, 13);
                label1.Location = new Point(barWidth - 11, 12);
                lbMax.AutoSize = true;
                lbMax.Size = new Size(17, 19);
                lbMax.Location = new Point(barWidth - 15, 1);
            }
        }
        /// <summary>
        /// 设置各控件的显示值
        /// </summary>
        private void SetValueByBarWidth()
        {
            // The order matters here: barWidth first, then the layout, then scaleVal, then the
            // thumb positions, because each offset is divided by the freshly computed scaleVal.
            if (orientations == OrientationsType.Horizontal)
                barWidth = this.Width;
            else
                barWidth = this.Height;
            SetOrientationOfTracker();
            SetScaleVal();
            if (orientations == OrientationsType.Horizontal)
            {
                // A thumb at the range end is pinned to offset 0 or barWidth - 11, so the ends are
                // exact. Other values map as (value - minimum) / scaleVal; for example, 128 with
                // minimum 0 and scaleVal 2 gives offset 64.
                if (leftValue > minimum)
                    trackL.Left = (int)((leftValue - minimum) / scaleVal);
                else
                    trackL.Left = 0;

                if (rigthValue < maximum)
                    trackR.Left = (int)((rigthValue - minimum) / scaleVal);
                else
                    trackR.Left = barWidth - 11;
            }
            else
            {
                if (leftValue>minimum)
                    trackL.Top = (int)((leftValue - minimum) / scaleVal);
                else
                    trackL.Top=0;

                if (rigthValue < maximum)
                    trackR.Top = (int)((rigthValue - minimum) / scaleVal);
                else
                    trackR.Top = barWidth - 11;
            }
            lbMax.Text = maximum.ToString();
            lbMin.Text = minimum.ToString();
            // The middle label shows half the sum, taken by integer shift, plus one. The range 0
            // to 256 gives 128 + 1, which is 129.
            lbdiv2.Text = Convert.ToString(((maximum + minimum) >> 1) + 1);
        }

        //控件大小改变事件
        private void SlideMaxMin_SizeChanged(object sender, EventArgs e)
        {
            // Each resize recomputes the layout, the scale and the thumb positions from the stored
            // values, so the values stay fixed while the pixel positions move.
            SetValueByBarWidth();
        }
	}
}
