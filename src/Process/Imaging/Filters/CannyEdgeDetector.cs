using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Canny edge detector. The grey image is smoothed with a Gaussian (sigma 1.4, 5 x 5), Sobel
    /// gradients are thinned to their local maxima along the gradient direction and scaled so the
    /// strongest is 255, and then a pixel is an edge if it is at least 100, or at least 20 with an
    /// edge of at least 100 next to it. The result is a new 8bpp image, edges 255 and the rest 0.
    /// Colour input is converted to grey first; the source is not changed.
    /// </summary>
    public class CannyEdgeDetector : IFilter
    {
        private const int lowThreshold = 20;
        private const int highThreshold = 100;

        public unsafe Bitmap Apply(Bitmap srcImg)
        {
            // GaussianBlur disposes its input, which here is the grey copy.
            Bitmap blurImg = new GaussianBlur(1.4, 5).Apply(new GrayscaleBT709().Apply(srcImg));
            int width = blurImg.Width;
            int height = blurImg.Height;

            BitmapData srcData = blurImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            int stride = srcData.Stride;
            byte* src = (byte*)srcData.Scan0.ToPointer();

            float[,] gradients = new float[width, height];
            // Direction of the gradient rounded to 0, 45, 90 or 135 degrees.
            byte[,] orients = new byte[width, height];
            float maxGradient = float.NegativeInfinity;

            for (int y = 1; y < height - 1; y++)
            {
                byte* p = src + y * stride + 1;
                for (int x = 1; x < width - 1; x++, p++)
                {
                    int gx = p[-stride + 1] + 2 * p[1] + p[stride + 1] - p[-stride - 1] - 2 * p[-1] - p[stride - 1];
                    int gy = p[stride - 1] + 2 * p[stride] + p[stride + 1] - p[-stride - 1] - 2 * p[-stride] - p[-stride + 1];

                    gradients[x, y] = (float)System.Math.Sqrt(gx * gx + gy * gy);
                    if (gradients[x, y] > maxGradient)
                        maxGradient = gradients[x, y];

                    double a = System.Math.Atan2(gy, gx) * 180 / System.Math.PI;
                    if (a < 0)
                        a += 180;
                    orients[x, y] = (byte)((a < 22.5 || a >= 157.5) ? 0 : (a < 67.5) ? 45 : (a < 112.5) ? 90 : 135);
                }
            }
            blurImg.UnlockBits(srcData);
            blurImg.Dispose();

            Bitmap dstImg = Image.CreateGrayscaleImage(width, height);
            BitmapData dstData = dstImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);
            int dstStride = dstData.Stride;
            byte* dst = (byte*)dstData.Scan0.ToPointer();

            // Non-maximum suppression: a pixel is kept only if neither neighbour across the edge
            // has a larger gradient.
            for (int y = 1; y < height - 1; y++)
            {
                for (int x = 1; x < width - 1; x++)
                {
                    float g = gradients[x, y];
                    float g1, g2;

                    switch (orients[x, y])
                    {
                        case 0: g1 = gradients[x - 1, y]; g2 = gradients[x + 1, y]; break;
                        case 45: g1 = gradients[x - 1, y - 1]; g2 = gradients[x + 1, y + 1]; break;
                        case 90: g1 = gradients[x, y - 1]; g2 = gradients[x, y + 1]; break;
                        default: g1 = gradients[x - 1, y + 1]; g2 = gradients[x + 1, y - 1]; break;
                    }

                    dst[y * dstStride + x] = (g < g1 || g < g2 || maxGradient <= 0) ? (byte)0 : (byte)(g / maxGradient * 255);
                }
            }

            // Hysteresis.
            for (int y = 1; y < height - 1; y++)
            {
                for (int x = 1; x < width - 1; x++)
                {
                    byte* p = dst + y * dstStride + x;
                    if (*p >= highThreshold)
                        continue;

                    if (*p >= lowThreshold &&
                        (p[-dstStride - 1] >= highThreshold || p[-dstStride] >= highThreshold || p[-dstStride + 1] >= highThreshold ||
                         p[-1] >= highThreshold || p[1] >= highThreshold ||
                         p[dstStride - 1] >= highThreshold || p[dstStride] >= highThreshold || p[dstStride + 1] >= highThreshold))
                        continue;

                    *p = 0;
                }
            }

            // What is left is an edge.
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                    if (dst[y * dstStride + x] != 0)
                        dst[y * dstStride + x] = 255;

            dstImg.UnlockBits(dstData);
            return dstImg;
        }
    }
}
