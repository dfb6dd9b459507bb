using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Rotates an image by an angle in degrees about its centre; a positive angle turns it
    /// counter-clockwise as seen on screen. Uncovered corners are white. With keepSize the result
    /// has the source's size and the corners of the page are cut off; otherwise it grows to hold
    /// the whole rotated page. An 8bpp source gives an 8bpp grey result; any other format is read
    /// and written as 24bpp. The source is not changed.
    /// </summary>
    public class Rotate : IFilter
    {
        private double angle;
        private InterpolationMethod method;
        private bool keepSize;

        public Rotate(double angle, InterpolationMethod method)
        {
            this.angle = angle;
            this.method = method;
        }

        public Rotate(double angle, InterpolationMethod method, bool keepSize)
        {
            this.angle = angle;
            this.method = method;
            this.keepSize = keepSize;
        }

        public unsafe Bitmap Apply(Bitmap srcImg)
        {
            int width = srcImg.Width;
            int height = srcImg.Height;
            double rad = angle * System.Math.PI / 180;
            double cos = System.Math.Cos(rad);
            double sin = System.Math.Sin(rad);

            int newWidth = width, newHeight = height;
            if (!keepSize)
            {
                newWidth = (int)(System.Math.Abs(width * cos) + System.Math.Abs(height * sin) + 0.5);
                newHeight = (int)(System.Math.Abs(width * sin) + System.Math.Abs(height * cos) + 0.5);
            }

            PixelFormat fmt = (srcImg.PixelFormat == PixelFormat.Format8bppIndexed) ?
                PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;
            int pixelSize = (fmt == PixelFormat.Format8bppIndexed) ? 1 : 3;

            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, fmt);
            Bitmap dstImg = (fmt == PixelFormat.Format8bppIndexed) ?
                Image.CreateGrayscaleImage(newWidth, newHeight) : new Bitmap(newWidth, newHeight, fmt);
            BitmapData dstData = dstImg.LockBits(new Rectangle(0, 0, newWidth, newHeight), ImageLockMode.ReadWrite, fmt);

            int srcStride = srcData.Stride;
            int dstOffset = dstData.Stride - newWidth * pixelSize;
            double cx = (width - 1) / 2.0, cy = (height - 1) / 2.0;
            double ncx = (newWidth - 1) / 2.0, ncy = (newHeight - 1) / 2.0;
            int xLimit = width - 1, yLimit = height - 1;

            byte* src = (byte*)srcData.Scan0.ToPointer();
            byte* dst = (byte*)dstData.Scan0.ToPointer();

            for (int y = 0; y < newHeight; y++)
            {
                double dy = y - ncy;
                for (int x = 0; x < newWidth; x++)
                {
                    // Each destination pixel is taken from the source point that the rotation
                    // brings onto it (y grows downwards, so counter-clockwise uses -sin here).
                    double dx = x - ncx;
                    double sx = cx + dx * cos - dy * sin;
                    double sy = cy + dx * sin + dy * cos;

                    if (sx < -0.5 || sy < -0.5 || sx > xLimit + 0.5 || sy > yLimit + 0.5)
                    {
                        for (int i = 0; i < pixelSize; i++)
                            *dst++ = 255;
                        continue;
                    }

                    if (method == InterpolationMethod.NearestNeighbor)
                    {
                        int nx = System.Math.Min(xLimit, System.Math.Max(0, (int)(sx + 0.5)));
                        int ny = System.Math.Min(yLimit, System.Math.Max(0, (int)(sy + 0.5)));
                        byte* p = src + ny * srcStride + nx * pixelSize;
                        for (int i = 0; i < pixelSize; i++)
                            *dst++ = p[i];
                        continue;
                    }

                    // Bilinear: blend the four source pixels around (sx, sy), the last row and
                    // column standing in for their missing neighbours.
                    sx = System.Math.Min(xLimit, System.Math.Max(0, sx));
                    sy = System.Math.Min(yLimit, System.Math.Max(0, sy));
                    int x1 = (int)sx, y1 = (int)sy;
                    int x2 = (x1 == xLimit) ? x1 : x1 + 1;
                    int y2 = (y1 == yLimit) ? y1 : y1 + 1;
                    double fx = sx - x1, fy = sy - y1;

                    byte* p1 = src + y1 * srcStride + x1 * pixelSize;
                    byte* p2 = src + y1 * srcStride + x2 * pixelSize;
                    byte* p3 = src + y2 * srcStride + x1 * pixelSize;
                    byte* p4 = src + y2 * srcStride + x2 * pixelSize;

                    for (int i = 0; i < pixelSize; i++)
                    {
                        *dst++ = (byte)(
                            (1 - fy) * ((1 - fx) * p1[i] + fx * p2[i]) +
                            fy * ((1 - fx) * p3[i] + fx * p4[i]) + 0.5);
                    }
                }
                dst += dstOffset;
            }

            dstImg.UnlockBits(dstData);
            srcImg.UnlockBits(srcData);

            return dstImg;
        }
    }
}
