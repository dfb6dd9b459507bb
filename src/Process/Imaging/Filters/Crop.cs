using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Copies a rectangle of an image into a new bitmap of the same format. The rectangle is
    /// clipped to the image, so (-10, -10, 50, 50) on any larger image gives its top-left 40 x 40.
    /// The source is neither changed nor disposed.
    /// </summary>
    public class Crop : IFilter
    {
        /// <summary>
        /// White margins around the cropped part; the crop is placed at (Left, Top).
        /// </summary>
        public struct Padding
        {
            public int Left, Right, Top, Bottom;
        }

        private Rectangle rect;
        private Padding padding;

        public Crop()
        {
        }

        public Crop(Rectangle rect)
        {
            this.rect = rect;
        }

        public Crop(Rectangle rect, Padding padding)
        {
            this.rect = rect;
            this.padding = padding;
        }

        public Crop(int x, int y, int width, int height)
        {
            this.rect = new Rectangle(x, y, width, height);
        }

        public unsafe Bitmap Apply(Bitmap srcImg)
        {
            Rectangle src = Rectangle.Intersect(rect, new Rectangle(0, 0, srcImg.Width, srcImg.Height));
            PixelFormat fmt = srcImg.PixelFormat;
            int bpp = System.Drawing.Image.GetPixelFormatSize(fmt);

            int dstWidth = src.Width + padding.Left + padding.Right;
            int dstHeight = src.Height + padding.Top + padding.Bottom;

            Bitmap dstImg = new Bitmap(dstWidth, dstHeight, fmt);
            if ((fmt & PixelFormat.Indexed) != 0)
                dstImg.Palette = srcImg.Palette;
            dstImg.SetResolution(srcImg.HorizontalResolution, srcImg.VerticalResolution);

            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, srcImg.Width, srcImg.Height), ImageLockMode.ReadOnly, fmt);
            BitmapData dstData = dstImg.LockBits(new Rectangle(0, 0, dstWidth, dstHeight), ImageLockMode.ReadWrite, fmt);

            byte* s = (byte*)srcData.Scan0.ToPointer();
            byte* d = (byte*)dstData.Scan0.ToPointer();

            // The margins are white: all bits set (palette index 255 of a grey image).
            if (padding.Left != 0 || padding.Right != 0 || padding.Top != 0 || padding.Bottom != 0)
            {
                for (int i = 0; i < dstData.Stride * dstHeight; i++)
                    d[i] = 255;
            }

            for (int y = 0; y < src.Height; y++)
            {
                byte* srcRow = s + (src.Y + y) * srcData.Stride;
                byte* dstRow = d + (padding.Top + y) * dstData.Stride;

                if (bpp >= 8)
                {
                    int pixelSize = bpp >> 3;
                    Win32.memcpy(dstRow + padding.Left * pixelSize, srcRow + src.X * pixelSize, src.Width * pixelSize);
                }
                else
                {
                    // 1bpp and 4bpp pixels are moved one at a time, the leftmost pixel in the
                    // high bits of each byte.
                    int mask = (1 << bpp) - 1;
                    for (int x = 0; x < src.Width; x++)
                    {
                        int sb = (src.X + x) * bpp, db = (padding.Left + x) * bpp;
                        int v = (srcRow[sb >> 3] >> (8 - bpp - (sb & 7))) & mask;
                        int shift = 8 - bpp - (db & 7);
                        dstRow[db >> 3] = (byte)((dstRow[db >> 3] & ~(mask << shift)) | (v << shift));
                    }
                }
            }

            dstImg.UnlockBits(dstData);
            srcImg.UnlockBits(srcData);

            return dstImg;
        }
    }
}
