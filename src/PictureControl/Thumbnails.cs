/*
 * Fits a bitmap inside a 300 by 300 box while keeping its aspect ratio, trims two pixels from each
 * dimension, and draws the result onto a new 32-bit ARGB canvas that is gab pixels larger, over a
 * faint light gray border and fill. The input bitmap is disposed, so callers must not use it
 * afterward.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace PictureControl
{
    class Thumbnails
    {
        private int newWidth;
        private int newHeight;

        private float Percent = 0;

        private int gab;

        public Thumbnails()
        {
            newWidth = 300;
            newHeight = 300;

            gab = 10;
        }

        /// <summary>
        /// Returning false tells GetThumbnailImage never to abort.
        /// </summary>
        private bool ThumbnailCallback()
        {
            return false;
        }

        public int Gab
        {
            get { return gab; }
            set { gab = value; }
        }

        public Bitmap GetThumbnail(Bitmap srcImg)
        {
            Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);

            int width = srcImg.Width;
            int height = srcImg.Height;
            int Byte = 1;

            int doubleByte = Byte << 1;

            float scaleWidth = (float)newWidth / (float)width * 100;
            float scaleHeight = (float)newHeight / (float)height * 100;

            int nWidth, nHeight;

            // The smaller percentage wins so both sides fit; for a 600 by 300 source, 50 beats
            // 100, giving 298 by 148 and a 308 by 158 canvas with gab 10.
            if (scaleWidth < scaleHeight)
            {
                Percent = scaleWidth;
                nWidth = newWidth - doubleByte;
                nHeight = (int)((float)height * (float)Percent * 0.01f) - doubleByte;
            }
            else
            {
                Percent = scaleHeight;
                nWidth = (int)((float)width * (float)Percent * 0.01f) - doubleByte;
                nHeight = newHeight - doubleByte;
            }

            var nsrcImg = new Bitmap(srcImg.GetThumbnailImage(nWidth, nHeight, myCallback, IntPtr.Zero));

            Bitmap bitmap = new Bitmap(nWidth + gab, nHeight + gab, PixelFormat.Format32bppArgb);

            Graphics g = Graphics.FromImage(bitmap);

            g.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(100, 230, 230, 230))), new Rectangle(0, 0, nWidth + gab - 1, nHeight + gab - 1));
            g.FillRectangle(new SolidBrush(Color.FromArgb(40, 230, 230, 230)), new Rectangle(1, 1, nWidth + gab - 2, nHeight + gab - 2));

            // Offsetting by half of gab leaves a margin on the top and left.
            g.DrawImage(nsrcImg, gab >> 1, gab >> 1);

            g.Dispose();
            srcImg.Dispose();
            nsrcImg.Dispose();

            return bitmap;
        }
    }
}
