/*
 * Crops a bitmap to the borders reported by BorderDetect, taking the horizontal span from the part
 * chosen by cropSelect. Apply gets the border and picks a start and end x. It then hands the
 * rectangle from top to bottom border to the Crop filter. For Both no crop runs and the input
 * bitmap comes back as it was.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Summary description for Filters.
    /// </summary>
    internal class AutoCrop : IFilter 
    {

        public enum CropSelect
        {
            Single,
            Both,
            LeftOnly,
            RightOnly
        }

        /// <summary>
        /// Set by the second constructor; the parameterless one leaves it at the enum default,
        /// Single.
        /// </summary>
        private CropSelect cropSelect;
        public Bitmap       CropLeft;
        public Bitmap       CropRight;

        public AutoCrop( )
        {
        }

        public AutoCrop( CropSelect c_select )
        {
            cropSelect = c_select;
        }
 
        public Bitmap Apply ( Bitmap srcImg )
        {
            BorderDetect    bd = new BorderDetect( );
            BorderDetect.Border     border;
            border  = new BorderDetect.Border( );

			border             = bd.GetBorder( srcImg );
            
            int xStart;
            int xLen;

            xStart = 0;
            xLen = srcImg.Width;

            // xLen holds an end x rather than a width, and Crop gets xLen - xStart as its width.
            // For example, under LeftOnly with Left 20 and Center 300, the crop starts at 20 and
            // is 280 wide.
            switch (cropSelect)
            {
                case CropSelect.Single:
                    xStart = border.Left;
                    xLen = border.Right;
                    break;

                case CropSelect.Both:
                    xStart = border.Left;
                    xLen = border.Right;
                    break;

                case CropSelect.LeftOnly:
                    xStart = border.Left;
                    xLen = border.Center;
                    break;

                case CropSelect.RightOnly:
                    xStart = border.Center;
                    xLen = border.Right;
                    break;
            }
            
            if ( cropSelect != CropSelect.Both )
            {
                IFilter     f = new Crop( xStart, border.Top, xLen - xStart, border.Bottom - border.Top );
                srcImg = f.Apply( srcImg );
            }
            
            return srcImg;
        }
	}
}
