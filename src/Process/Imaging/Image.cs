using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging
{
    /// <summary>
    /// Creates the bitmaps the filters work on: grey and black-and-white images, and deep copies.
    /// </summary>
    public static class Image
    {
        /// <summary>
        /// Copies the pixels row by row into a new bitmap of the same size and format. An indexed
        /// image keeps its palette, and the copy shares nothing with the source, so either one may
        /// be disposed.
        /// </summary>
        public static unsafe Bitmap Clone(Bitmap src)
        {
            int width = src.Width;
            int height = src.Height;
            PixelFormat fmt = src.PixelFormat;

            Bitmap dst = new Bitmap(width, height, fmt);
            if ((fmt & PixelFormat.Indexed) != 0)
                dst.Palette = src.Palette;
            dst.SetResolution(src.HorizontalResolution, src.VerticalResolution);

            BitmapData srcData = src.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, fmt);
            BitmapData dstData = dst.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, fmt);

            // Only the bytes of the pixels are copied, since the two strides may differ.
            int len = (width * System.Drawing.Image.GetPixelFormatSize(fmt) + 7) >> 3;
            byte* s = (byte*)srcData.Scan0.ToPointer();
            byte* d = (byte*)dstData.Scan0.ToPointer();

            for (int y = 0; y < height; y++)
                Win32.memcpy(d + y * dstData.Stride, s + y * srcData.Stride, len);

            dst.UnlockBits(dstData);
            src.UnlockBits(srcData);
            return dst;
        }

        /// <summary>
        /// New 8bpp indexed image whose palette maps index i to grey level i.
        /// </summary>
        public static Bitmap CreateGrayscaleImage(int width, int height)
        {
            Bitmap image = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
            ColorPalette palette = image.Palette;

            for (int i = 0; i < 256; i++)
                palette.Entries[i] = Color.FromArgb(i, i, i);

            image.Palette = palette;
            return image;
        }

        /// <summary>
        /// New 1bpp indexed image, all black: a clear bit is black and a set bit is white.
        /// </summary>
        public static Bitmap CreateBlackWhiteImage(int width, int height)
        {
            Bitmap image = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
            ColorPalette palette = image.Palette;

            palette.Entries[0] = Color.Black;
            palette.Entries[1] = Color.White;

            image.Palette = palette;
            return image;
        }
    }
}
