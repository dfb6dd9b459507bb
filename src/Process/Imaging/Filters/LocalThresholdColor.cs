/*
 * Produces an 8-bit grayscale image in which each pixel that reaches its local threshold becomes
 * 255 and each other pixel keeps its gray value. Apply accepts 24bpp RGB input, which it converts
 * to grayscale first, or 8bpp indexed input. It records the global threshold and window half-size
 * in fields and then walks the source. GetLocalThreshold relies on those fields being set first.
 * The threshold rule is the same as in LocalThreshold; only the output differs.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    public sealed class LocalThresholdColor : IFilter
    {
        //---------------------------- CONST -------------------------
        private const int TMAX = 190;
        /// <summary>
        /// Pixels under TMIN are always copied through and those over TMAX always become 255;
        /// computed thresholds are also clamped to this range.
        /// </summary>
        private const int TMIN = 60;                
        //-------------------------------------------------------------
        private int LocalSize;
        /// <summary>
        /// Becomes 5 once Apply runs: (LocalSize - 1) * 0.5 with LocalSize 11.
        /// </summary>
        private int halfLocalSize;
        /// <summary>
        /// Apply replaces this with the image's global threshold before GetLocalThreshold reads it.
        /// </summary>
        private int GlobalThresholds;
        //-------------------------------------------------------------
        public LocalThresholdColor()
        {
LocalSize=11;
            GlobalThresholds=128;
        }
        public Bitmap Apply(Bitmap srcImg)
        {
            // Any other pixel format throws before a bitmap is locked.
            if (srcImg.PixelFormat != PixelFormat.Format24bppRgb && srcImg.PixelFormat != PixelFormat.Format8bppIndexed)
                throw new System.ArgumentException();

            if (srcImg.PixelFormat == PixelFormat.Format24bppRgb)
            {
                IFilter grayscale = new GrayscaleBT709();
                // From here srcImg names the grayscale result, which is the bitmap that is locked
                // and later unlocked.
                srcImg = grayscale.Apply(Image.Clone(srcImg));
            }
            halfLocalSize = (int)((LocalSize - 1) * 0.5f);
            int localThreshold = 128;                                    // local threshold
            PixelFormat pixelFormat = srcImg.PixelFormat;                // image pixel format            
            Threshold th = new Threshold();
            GlobalThresholds = th.GetThreshold(srcImg);                            // global threshold            
            //      image size       
            int Width = srcImg.Width;                                    // image width
            int Height = srcImg.Height;                                  // image height

            // ------------------- Lock image bits
            BitmapData srcData = srcImg.LockBits(                        // lock source bitmap data
                new Rectangle(0, 0, Width, Height),
                ImageLockMode.ReadOnly, pixelFormat);
            Bitmap dstImage = Image.CreateGrayscaleImage(Width, Height);	// destination 8bit grayscale image
            BitmapData dstData = dstImage.LockBits(                      // lock destination bitmap data
                new Rectangle(0, 0, Width, Height),
                ImageLockMode.ReadWrite, dstImage.PixelFormat);

            // ---------------------------- Process
            if (srcImg.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                // -------------------------- 8 bpp image
                int srcOffset = srcData.Stride - Width;                  // source image
                // Source and destination both use one byte per pixel, so each offset is just the
                // row padding past Width.
                int dstOffset = dstData.Stride - Width;					// dest image

                // do the job
                unsafe
                {
                    byte* src = (byte*)srcData.Scan0.ToPointer();
                    byte* dst = (byte*)dstData.Scan0.ToPointer();

                    for (int y = 0; y < Height; y++)
                    {
                        // src and dst advance together, so dst always addresses the same pixel as
                        // src.
                        for (int x = 0; x < Width; x++, src++, dst++)
                        {
                            // Example: value 40 gets threshold 190 and is copied as 40. Value 200
                            // gets 60 and becomes 255. Value 120 uses the window average.
                            if (*src < TMIN)
                                localThreshold = TMAX;
                            else if (*src > TMAX)
                                localThreshold = TMIN;
                            else
                                localThreshold = GetLocalThreshold(srcData, x, y);


                            // A pixel below its threshold keeps its original value rather than
                            // being set to 0.
                            if (*src >= localThreshold)
                                *dst = 255;
                            else
                                *dst = *src;
                        }
                        src += srcOffset;
                        dst += dstOffset;
                    }
                }
            }

            // unlock images
            dstImage.UnlockBits(dstData);
            // Unlocks the bitmap that was actually read, which is the grayscale copy when the
            // input was colour.
            srcImg.UnlockBits(srcData);

            return dstImage;
        }
        /// <summary>
        /// Reads the clipped window straight from the locked data by Stride, independent of the
        /// running pointers in Apply.
        /// </summary>
        unsafe private int GetLocalThreshold(BitmapData imgData, int x, int y)
        {
            int nTotalCount = 0;
            int nTotalValue = 0;
            int localThreshold = 128;
            int kHeight = imgData.Height;
            int kWidth = imgData.Width;

            int top = y - halfLocalSize;
            int bottom = 0;

            top = y - halfLocalSize;
            bottom = y + halfLocalSize;

            if (top < 0) { top = 0; }
            // Clipping keeps every index inside the image; near an edge the window holds fewer
            // pixels, and the mean divides by that smaller count.
            if (bottom > (kHeight - 1)) { bottom = (kHeight - 1); }

            int left = x - halfLocalSize;
            int right = x + halfLocalSize;

            if (left < 0) { left = 0; }
            if (right > (kWidth - 1)) { right = (kWidth - 1); }

            byte* scan0 = (byte*)imgData.Scan0.ToPointer();

            // The upper bounds are inclusive, so the last row and column of the window are taken
            // in, and the count is at least 1.
            for (int offsetY = top; offsetY <= bottom; offsetY++)
            {
                for (int offsetX = left; offsetX <= right; offsetX++)
                {
                    int pixel = (offsetY * imgData.Stride) + offsetX;
                    nTotalValue += scan0[pixel];
                    nTotalCount++;
                }
            }

            localThreshold = (nTotalValue / nTotalCount);
            // Example: global 100 and mean 150 give 250 / 11 - 11 = 11 and a threshold of 139.
            // With mean 10, nTemp = 110 / 11 - 11 = -1, giving a threshold of 11, which is then
            // raised to TMIN 60.
            int nTemp = (GlobalThresholds + localThreshold) / LocalSize - LocalSize;
            localThreshold -= nTemp;

            // Floors the threshold at nTemp before the final clamp to 60..190.
            if (localThreshold < nTemp)
            {
                localThreshold = nTemp;
            }

            if (localThreshold < TMIN)
            {
                localThreshold = TMIN;
            }
            else if (localThreshold > TMAX)
            {
                localThreshold = TMAX;
            }


            return localThreshold;
        }
    }
}
