using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Sobel edge detector: each pixel becomes |Gx| + |Gy| of the 3 x 3 Sobel kernels, clamped to
    /// 255. Colour input is converted to grey first; the result is a new 8bpp image whose outer
    /// frame of pixels is black.
    /// </summary>
    public class SobelEdgeDetector : IFilter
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
                    int gx = p[-stride + 1] + 2 * p[1] + p[stride + 1] - p[-stride - 1] - 2 * p[-1] - p[stride - 1];
                    int gy = p[stride - 1] + 2 * p[stride] + p[stride + 1] - p[-stride - 1] - 2 * p[-stride] - p[-stride + 1];
                    int g = System.Math.Abs(gx) + System.Math.Abs(gy);

                    *dst = (byte)((g > 255) ? 255 : g);
                }
            }

            dstImg.UnlockBits(dstData);
            grayImg.UnlockBits(srcData);
            grayImg.Dispose();

            return dstImg;
        }
    }
}
