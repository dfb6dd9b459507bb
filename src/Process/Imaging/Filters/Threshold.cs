using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Global threshold of an image, as NoiseRemoveWithColor.CalThreshold finds it: midway between
    /// the dark valley and the bright peak of the histogram.
    /// </summary>
    public class Threshold
    {
        /// <summary>
        /// Any format other than 8bpp (1bpp too) is read as 24bpp. The image is not changed.
        /// </summary>
        public int GetThreshold(Bitmap srcImg)
        {
            PixelFormat fmt = (srcImg.PixelFormat == PixelFormat.Format8bppIndexed) ?
                PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;

            BitmapData data = srcImg.LockBits(new Rectangle(0, 0, srcImg.Width, srcImg.Height), ImageLockMode.ReadOnly, fmt);
            int threshold = new NoiseRemoveWithColor().CalThreshold(data);
            srcImg.UnlockBits(data);

            return threshold;
        }
    }
}
