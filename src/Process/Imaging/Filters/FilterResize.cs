using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Base for filters that resize an image to newWidth x newHeight. An 8bpp source gives an 8bpp
    /// grey result; any other format is read and written as 24bpp.
    /// </summary>
    public abstract class FilterResize : IFilter
    {
        protected int newWidth;
        protected int newHeight;

        protected FilterResize(int newWidth, int newHeight)
        {
            this.newWidth = newWidth;
            this.newHeight = newHeight;
        }

        public Bitmap Apply(Bitmap srcImg)
        {
            int width = srcImg.Width;
            int height = srcImg.Height;
            PixelFormat fmt = (srcImg.PixelFormat == PixelFormat.Format8bppIndexed) ?
                PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;

            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, fmt);
            Bitmap dstImg = (fmt == PixelFormat.Format8bppIndexed) ?
                Image.CreateGrayscaleImage(newWidth, newHeight) : new Bitmap(newWidth, newHeight, fmt);
            BitmapData dstData = dstImg.LockBits(new Rectangle(0, 0, newWidth, newHeight), ImageLockMode.ReadWrite, fmt);

            ProcessFilter(srcData, dstData);

            dstImg.UnlockBits(dstData);
            srcImg.UnlockBits(srcData);

            return dstImg;
        }

        protected abstract void ProcessFilter(BitmapData sourceData, BitmapData destinationData);
    }
}
