/*
 * Scales an image into a fixed-size tile, 100 by 100 unless the two-int constructor sets other
 * sizes, keeping its aspect ratio and centring it inside a one-pixel light-gray frame on a 32-bit
 * ARGB canvas. The path overload loads the image, using CanonSDK.RAW.RAWtoBMP for .CR2 and .CRW
 * files and Bitmap for anything else, then passes it to the Bitmap overload, which does all of the
 * sizing and drawing.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace ThumbPagesControl
{

    public class CreateThumbnail
    {

        /// <summary>
        /// Target tile size in pixels, read by the Bitmap overload of GetThumbnail; the scaled
        /// picture plus its frame always fits inside it.
        /// </summary>
        int newWidth = 100;
        int newHeight = 100;
        float Percent;
	
        public CreateThumbnail()
        {

        }

        public CreateThumbnail(int newWidth , int newHeight)
        {
            this.newWidth = newWidth;
            this.newHeight = newHeight;
        }

        public CreateThumbnail(float newPercent)
        {
            Percent = newPercent;
        }

        private bool ThumbnailCallback()
        {
            return false;
        }

        public Bitmap GetThumbnail(String fileName)
        {
            FileInfo fInfo = new FileInfo(fileName);
            Bitmap srcImg = null;
            // ToUpper makes the extension test case-insensitive, so ".cr2" and ".Cr2" also take
            // the RAW path; that loader is always asked for 100 by 100, whatever newWidth and
            // newHeight hold.
            if (fInfo.Extension.ToUpper() == ".CR2" || fInfo.Extension.ToUpper() == ".CRW")
            {
                CanonSDK.RAW.RAWtoBMP rawConvert = new CanonSDK.RAW.RAWtoBMP();
                srcImg = rawConvert.LoadBitmap(fileName, new Size(100,100));
            }
            else
                srcImg = new Bitmap(fileName);
            Bitmap thumb = GetThumbnail(srcImg);
            srcImg.Dispose();
            return thumb; ;
        }



        /// <summary>
        /// Takes ownership of srcImg and disposes it before returning, so callers must not use the
        /// bitmap they passed in afterwards.
        /// </summary>
        public Bitmap GetThumbnail(Bitmap srcImg)
        {
            /* Callback to abort if thumbnail exits */
            Image.GetThumbnailImageAbort myCallback = new Image.GetThumbnailImageAbort(ThumbnailCallback);


            /* Get height/width from src img */
            int srcHeight = srcImg.Height;
            int srcWidth = srcImg.Width;

            int border = 1;
            // Offset is the border on both sides (2 for a 1-pixel border), subtracted from the
            // scaled size so the frame still fits inside the tile.
            int Offset = border << 1;

            /* Calcualte the percentages */
            float hPercent = ((float)newWidth / (float)srcWidth * 100);
            float vPercent = ((float)newHeight / (float)srcHeight * 100);

            int thumbnailWidth;
            int thumbnailHeight;

            // The smaller ratio is the limiting side. For a 400x200 source and a 100x100 tile,
            // hPercent is 25 and vPercent is 50, so width becomes 100 - 2 = 98 and height becomes
            // 200 * 25 * 0.01 - 2 = 48.
            if (hPercent <= vPercent)
            {
                Percent = hPercent;
                thumbnailWidth = newWidth - Offset;
                thumbnailHeight = (int)(srcHeight * Percent * 0.01f) - Offset;
            }
            else
            {
                Percent = vPercent;
                thumbnailWidth = (int)(srcWidth * Percent * 0.01f) - Offset;
                thumbnailHeight = newHeight - Offset;
            }

            Bitmap thumbnail = new Bitmap(srcImg.GetThumbnailImage(thumbnailWidth, thumbnailHeight, myCallback, IntPtr.Zero));

            int deltaWidth = newWidth - thumbnail.Width;
            int deltaHeight = newHeight - thumbnail.Height;

            Bitmap newBmp = new Bitmap(newWidth, newHeight, PixelFormat.Format32bppArgb);
            // Centres the picture. Continuing the example, deltaWidth is 2 and deltaHeight is 52,
            // so left is 1 and top is 26.
            int left = deltaWidth >> 1;
            int top = deltaHeight >> 1;

            Graphics g = Graphics.FromImage(newBmp);

            // DrawRectangle paints width + 1 pixels, so starting one pixel up and left and passing
            // size + 1 outlines exactly one pixel around the picture.
            g.DrawRectangle(new Pen(new SolidBrush(Color.FromArgb(230, 230, 230))), new Rectangle(left - border, top - border, thumbnailWidth + (border << 1) - 1, thumbnailHeight + (border << 1) - 1));

            g.FillRectangle(new SolidBrush(Color.White), new Rectangle(left - border + 1, top - border + 1, thumbnailWidth + (border << 1) - 2, thumbnailHeight + (border << 1) - 2));
            g.DrawImage(thumbnail, left, top);

            g.Dispose();

            srcImg.Dispose();
            thumbnail.Dispose();
            return newBmp;
        }
    }
}
