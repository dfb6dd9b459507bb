using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Homogenity edge detector: each pixel becomes the largest difference between it and any of
    /// its eight neighbours. Colour input is converted to grey first; the result is a new 8bpp
    /// image whose outer frame is black.
    /// </summary>
    public class HomogenityEdgeDetector : IFilter
    {
        public unsafe Bitmap Apply(Bitmap srcImg)
        {
            Bitmap grayImg = new GrayscaleBT709().Apply(srcImg);
            int width = grayImg.Width;
            int height = grayImg.Height;

            BitmapData srcData = grayImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            Bitmap dstImg = Image.CreateGrayscaleImage(width, height);
            BitmapData dstData = dstImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

            int stride = srcData.Stride;

            for (int y = 1; y < height - 1; y++)
            {
                byte* p = (byte*)srcData.Scan0.ToPointer() + y * stride + 1;
                byte* dst = (byte*)dstData.Scan0.ToPointer() + y * dstData.Stride + 1;

                for (int x = 1; x < width - 1; x++, p++, dst++)
                {
                    int max = 0;
                    for (int i = -1; i <= 1; i++)
                        for (int j = -1; j <= 1; j++)
                            max = System.Math.Max(max, System.Math.Abs(*p - p[i * stride + j]));

                    *dst = (byte)max;
                }
            }

            dstImg.UnlockBits(dstData);
            grayImg.UnlockBits(srcData);
            grayImg.Dispose();

            return dstImg;
        }
    }
}
