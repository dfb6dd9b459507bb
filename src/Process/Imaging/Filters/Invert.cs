/*
 * Inverts every data byte to 255 minus its value, for 8bpp indexed and 24bpp RGB bitmaps. Apply
 * writes the result into a new bitmap and leaves the source alone, while ApplyInPlace changes the
 * given bitmap; both lock the bits and pass them to ProcessFilter, which walks each row and skips
 * the stride padding.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// 輝度を反転させるフィルタ
    /// </summary>
    public sealed class Invert : IFilter, IInPlaceFilter
    {
        /// <summary>
        /// 処理を適用した画像を返します
        /// </summary>
        /// <param name="srcImg">入力画像</param>
        /// <returns>出力画像</returns>
        public Bitmap Apply(Bitmap srcImg)
        {
            int width = srcImg.Width;
            int height = srcImg.Height;

            // Any format other than 8bpp indexed is locked as 24bpp RGB, so GDI+ converts it on
            // the way in.
            PixelFormat pixFmt = 
                srcImg.PixelFormat == PixelFormat.Format8bppIndexed ? 
                PixelFormat.Format8bppIndexed : 
                PixelFormat.Format24bppRgb;

            BitmapData srcData = srcImg.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.ReadOnly, pixFmt);

            Bitmap dstImg = pixFmt == PixelFormat.Format8bppIndexed ?
                Image.CreateGrayscaleImage(width, height) :
                new Bitmap(width, height, pixFmt);

            BitmapData dstData = dstImg.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.ReadWrite, pixFmt);

            // The copy includes padding, which ProcessFilter then skips.
            Win32.memcpy(dstData.Scan0, srcData.Scan0, srcData.Stride * height);

            ProcessFilter(dstData, pixFmt);

            dstImg.UnlockBits(dstData);
            srcImg.UnlockBits(srcData);

            return dstImg;
        }

        /// <summary>
        /// 指定された画像の上に反転フィルタを適用します
        /// </summary>
        /// <param name="img">入出力画像</param>
        public void ApplyInPlace(Bitmap img)
        {
            if (img.PixelFormat != PixelFormat.Format8bppIndexed &&
                img.PixelFormat != PixelFormat.Format24bppRgb)
            {
                // ApplyInPlace, unlike Apply, rejects other formats instead of converting them.
                throw new ArgumentException();
            }

            int width = img.Width;
            int height = img.Height;

            BitmapData imgData = img.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.ReadWrite, img.PixelFormat);

            ProcessFilter(imgData, img.PixelFormat);

            img.UnlockBits(imgData);
        }

        private unsafe void ProcessFilter(BitmapData data, PixelFormat fmt)
        {
            int width = data.Width;
            int height = data.Height;
            // pixels is the byte width of one row and diff the padding to skip; example: width 10
            // at 24 bpp with stride 32 gives 30 and 2.
            int pixels = width * (fmt == PixelFormat.Format8bppIndexed ? 1 : 3);
            int diff = data.Stride - pixels;

            byte* p = (byte*)data.Scan0.ToPointer();

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < pixels; x++)
                {
                    *p = (byte)(255 - *p); p++;
                }
                p += diff;
            }
        }
    }
}
