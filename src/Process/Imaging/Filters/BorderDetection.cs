/*
 * Finds a top and a bottom border row from the number of bright pixels in each row and draws a
 * diagnostic picture of the result. Apply takes a cutoff from Threshold and counts the pixels
 * brighter than it in each row. It picks the borders from those counts, then counts bright pixels
 * per column between the borders and smooths those counts. The result is a new 24bpp bitmap 256
 * pixels wider and taller than the source. It holds the source in the top-left, a red bar per row
 * in the right strip, a red bar per column in the bottom strip, and green lines across the full
 * width at the two border rows.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    class BorderDetection : IFilter
    {
        #region Image Processing Filters(АцАш АЫУт)
        public BorderDetection()
        {
        }

        /// <summary>
        /// Apply filter: copies the image and draws row/column histograms and the detected top and bottom borders
        /// </summary>
        public unsafe Bitmap Apply(Bitmap srcImg)
        {
            Threshold threshold = new Threshold();
            int thresholdValue = threshold.GetThreshold(srcImg);

            int width = srcImg.Width;
            int height = srcImg.Height;

            // Locked as 24bpp, so GDI+ supplies three-byte pixels whatever the stored format, and
            // the channel offsets below apply.
            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            Bitmap dstImg = new Bitmap(width + 256, height + 256, PixelFormat.Format24bppRgb);
            BitmapData dstData = dstImg.LockBits(new Rectangle(0, 0, dstImg.Width, dstImg.Height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb);

            int srcPixelSize = 3;
            // The output is created 24bpp, so this is 3.
            int dstPixelSize = (dstImg.PixelFormat == PixelFormat.Format8bppIndexed) ? 1 : 3;

            int srcOffset = srcData.Stride - width * srcPixelSize;
            // Padding at the end of each output row beyond its width+256 pixels.
            int dstOffset = dstData.Stride - dstImg.Width * dstPixelSize;

            long[] colHist = new long[width];
            long[] rowHist = new long[height];

            byte* src = (byte*)srcData.Scan0.ToPointer();
            byte* dst = (byte*)dstData.Scan0.ToPointer();
            int gray = 0;

            for (int y = 0; y < height; y++)
                rowHist[y] = 0;

            // row histogram
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Gray level is the integer mean of the three channels; only pixels strictly
                    // above the cutoff are counted.
                    gray = (*(src + RGB.R) + *(src + RGB.G) + *(src + RGB.B)) / 3;
                    if (gray > thresholdValue) rowHist[y]++;

                    src += srcPixelSize;
                }
                src += srcOffset;
            }

            long maxRow = 0;
            for (int i = 0; i < rowHist.Length; i++)
            {
                if (maxRow < rowHist[i]) maxRow = rowHist[i];
            }

            // top border
            int top = 0;
            // Top is the first row in the upper half whose count reaches 90% of the busiest row's
            // count; with maxRow 400 a row needs 360. If no row qualifies, top stays 0.
            for (int i = 0; i < rowHist.Length * 0.5; i++)
            {
                if (rowHist[i] >= maxRow * 0.9)
                {
                    top = i;
                    break;
                }
            }

            // bottom border
            int bottom = height;
            // Bottom is the last row in the lower half that passes the same 90% test, or height
            // when none does.
            for (int i = rowHist.Length - 1; i > rowHist.Length * 0.5; i--)
            {
                if (rowHist[i] >= maxRow * 0.9)
                {
                    bottom = i;
                    break;
                }
            }

            // column histogram
            src = (byte*)srcData.Scan0.ToPointer() + top * srcData.Stride;

            for (int x = 0; x < width; x++)
                colHist[x] = 0;

            // Columns are counted only over rows top to bottom-1.
            for (int y = top; y < bottom; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    gray = (*(src + RGB.R) + *(src + RGB.G) + *(src + RGB.B)) / 3;
                    if (gray > thresholdValue) colHist[x]++;

                    src += srcPixelSize;
                }
                src += srcOffset;
            }

            // copy the image
            src = (byte*)srcData.Scan0.ToPointer();
            dst = (byte*)dstData.Scan0.ToPointer();

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    *(dst + RGB.R) = *(src + RGB.R);
                    *(dst + RGB.G) = *(src + RGB.G);
                    *(dst + RGB.B) = *(src + RGB.B);

                    src += 3;
                    dst += 3;
                }
                src += srcOffset;
                // After each copied row, skip the 256-pixel strip and the padding to reach the
                // start of the next row.
                dst += 256 * dstPixelSize;
                dst += dstOffset;
            }

            // draw row histogram on the right side
            dst = (byte*)dstData.Scan0.ToPointer();
            dstOffset = dstData.Stride - dstImg.Width * dstPixelSize;

            for (int y = 0; y < height; y++)
            {
                // Skip the copied image part of the row to reach the right strip.
                dst += width * dstPixelSize;
                // Bar length is scaled to 0..255 against the busiest row. For example, 50 of 200
                // gives 63.75, which Convert.ToInt32 rounds to 64, so strip pixels 0..64 are red
                // and the rest white.
                int length = (maxRow == 0) ? 0 : Convert.ToInt32(Convert.ToDouble(rowHist[y]) / Convert.ToDouble(maxRow) * 255d);

                for (int x = 0; x < 256; x++)
                {
                    if (width + x <= length + width)
                    {
                        *(dst + RGB.R) = 255;
                        *(dst + RGB.G) = 0;
                        *(dst + RGB.B) = 0;
                    }
                    else
                    {
                        *(dst + RGB.R) = 255;
                        *(dst + RGB.G) = 255;
                        *(dst + RGB.B) = 255;
                    }
                    dst += dstPixelSize;
                }
                dst += dstOffset;
            }

            // smooth column histogram
            int window = 10;
            for (int i = 0; i < colHist.Length; i++)
            {
                int start = 0;
                long sum = 0;

                if (i - window / 2 < 0) start = 0;
                else start = i - window / 2;

                // Shift the window left so it stays inside the array. For example, with 100
                // columns and i = 97, start 92 is moved to 90, averaging columns 90..99.
                if (start + window >= colHist.Length) start = colHist.Length - window;

                for (int k = start; k < start + window; k++)
                    sum += colHist[k];

                // Integer mean of the 10 window values, stored back into the same array.
                sum /= window;
                colHist[i] = sum;
            }

            long maxCol = 0;
            for (int i = 0; i < colHist.Length; i++)
            {
                if (maxCol < colHist[i]) maxCol = colHist[i];
            }

            // draw column histogram below
            dst = (byte*)dstData.Scan0.ToPointer();
            dstOffset = dstData.Stride - dstImg.Width * dstPixelSize;
            // Start at the first output row below the copied image.
            dst += height * dstData.Stride;

            for (int y = 0; y < 256; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int length = (maxCol == 0) ? 0 : Convert.ToInt32(Convert.ToDouble(colHist[x]) / Convert.ToDouble(maxCol) * 255d);

                    // Equivalent to y <= length, so each column's bar hangs down from the image
                    // edge by its scaled length.
                    if (height + y <= length + height)
                    {
                        *(dst + RGB.R) = 255;
                        *(dst + RGB.G) = 0;
                        *(dst + RGB.B) = 0;
                    }
                    else
                    {
                        *(dst + RGB.R) = 255;
                        *(dst + RGB.G) = 255;
                        *(dst + RGB.B) = 255;
                    }
                    dst += dstPixelSize;
                }
                // Skip this output row's right strip and padding.
                dst += 256 * dstPixelSize + dstOffset;
            }

            // top border line
            dst = (byte*)dstData.Scan0.ToPointer();
            // Border lines are drawn on the output rows top and bottom; bottom = height falls on
            // the first row of the bottom strip.
            dst += top * dstData.Stride;
            // Each line spans the whole output width, across the row-histogram strip too.
            for (int x = 0; x < dstImg.Width; x++)
            {
                *(dst + RGB.R) = 0;
                *(dst + RGB.G) = 255;
                *(dst + RGB.B) = 0;
                dst += 3;
            }

            // bottom border line
            dst = (byte*)dstData.Scan0.ToPointer();
            dst += bottom * dstData.Stride;
            for (int x = 0; x < dstImg.Width; x++)
            {
                *(dst + RGB.R) = 0;
                *(dst + RGB.G) = 255;
                *(dst + RGB.B) = 0;
                dst += 3;
            }

            dstImg.UnlockBits(dstData);
            srcImg.UnlockBits(srcData);

            return dstImg;
        }
        #endregion
    }
}
