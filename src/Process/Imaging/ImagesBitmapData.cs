using System;
using System.Drawing.Imaging;

namespace Process.Imaging
{
    /// <summary>
    /// Wraps locked 8bpp or 24bpp image data and gives the threshold of the window set by
    /// LocalThresholds: the mean grey level of its pixels (BT709 for colour).
    /// </summary>
    public class ImagesBitmapData
    {
        private static int xMin, xMax, yMin, yMax;
        private BitmapData data;

        public ImagesBitmapData(BitmapData data)
        {
            this.data = data;
        }

        /// <summary>
        /// Sets the window, inclusive on both ends, that LocalThreshold reads next.
        /// </summary>
        public static void LocalThresholds(int xMin, int xMax, int yMin, int yMax)
        {
            ImagesBitmapData.xMin = xMin;
            ImagesBitmapData.xMax = xMax;
            ImagesBitmapData.yMin = yMin;
            ImagesBitmapData.yMax = yMax;
        }

        public unsafe int LocalThreshold
        {
            get
            {
                bool gray = data.PixelFormat == PixelFormat.Format8bppIndexed;
                double sum = 0;
                int count = 0;

                for (int y = yMin; y <= yMax; y++)
                {
                    byte* p = (byte*)data.Scan0.ToPointer() + y * data.Stride + xMin * (gray ? 1 : 3);
                    for (int x = xMin; x <= xMax; x++, count++)
                    {
                        if (gray)
                        {
                            sum += *p++;
                        }
                        else
                        {
                            sum += 0.2125 * p[RGB.R] + 0.7154 * p[RGB.G] + 0.0721 * p[RGB.B];
                            p += 3;
                        }
                    }
                }
                return (count == 0) ? 128 : (int)(sum / count);
            }
        }
    }
}
