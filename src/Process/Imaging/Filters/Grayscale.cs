using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Convert color image to grayscale: each grey level is cr * red + cg * green + cb * blue.
    /// </summary>
    public class Grayscale : IFilter
    {
        private double cr, cg, cb;

        public Grayscale(double cr, double cg, double cb)
        {
            this.cr = cr;
            this.cg = cg;
            this.cb = cb;
        }

        /// <summary>
        /// Returns a new 8bpp grey image and leaves the source untouched. An 8bpp source comes
        /// back as a copy; any other format is read as 24bpp.
        /// </summary>
        public unsafe Bitmap Apply(Bitmap srcImg)
        {
            if (srcImg.PixelFormat == PixelFormat.Format8bppIndexed)
                return Image.Clone(srcImg);

            int width = srcImg.Width;
            int height = srcImg.Height;

            BitmapData srcData = srcImg.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);

            Bitmap dstImg = Image.CreateGrayscaleImage(width, height);

            BitmapData dstData = dstImg.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

            int srcOffset = srcData.Stride - width * 3;
            int dstOffset = dstData.Stride - width;

            byte* src = (byte*)srcData.Scan0.ToPointer();
            byte* dst = (byte*)dstData.Scan0.ToPointer();

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++, src += 3, dst++)
                {
                    *dst = (byte)(cr * src[RGB.R] + cg * src[RGB.G] + cb * src[RGB.B]);
                }
                src += srcOffset;
                dst += dstOffset;
            }

            dstImg.UnlockBits(dstData);
            srcImg.UnlockBits(srcData);

            return dstImg;
        }
    }
}
