using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Base for filters that read an 8bpp or 24bpp image and write an 8bpp grey one of the same
    /// size. Other formats are read as 24bpp.
    /// </summary>
    public abstract class FilterAnyToGray : IFilter
    {
        public Bitmap Apply(Bitmap srcImg)
        {
            int width = srcImg.Width;
            int height = srcImg.Height;
            PixelFormat fmt = (srcImg.PixelFormat == PixelFormat.Format8bppIndexed) ?
                PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;

            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, fmt);
            Bitmap dstImg = Image.CreateGrayscaleImage(width, height);
            BitmapData dstData = dstImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed);

            ProcessFilter(srcData, dstData);

            dstImg.UnlockBits(dstData);
            srcImg.UnlockBits(srcData);

            return dstImg;
        }

        protected abstract void ProcessFilter(BitmapData srcData, BitmapData dstData);
    }
}
