/*
 * Writes 255 over the near-white background of an 8bpp indexed or 24bpp RGB scan and blends the
 * pixels where background meets darker content. It works on a new bitmap, which it returns.
 * Thresholds come either from a constructor, lowered by SUB and clamped to 0..255, or, in auto
 * mode, from BackgroundThreshold run on the output data at each Apply. Apply locks both bitmaps,
 * fills the output with Win32.memcpy, picks the thresholds and then calls ProcessFilter.
 * ProcessFilter first writes 255 over pixels at or above the threshold, and AddRim then replaces
 * each such pixel with a 3x3 average wherever a darker pixel is adjacent.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Remove background
    /// </summary>
    public sealed class BGremoveScan : IFilter
    {
        /// <summary>
        /// Subtracted from each supplied threshold, so pixels up to 10 levels darker than the given
        /// value also count as background; a value of 200 becomes 190.
        /// </summary>
        const int SUB = 10;//10 = 0.039 inch ЙРХзБЙАЁ nGraySum/150 КИДй ХЋ ЕЙИЊБтЖЇЙЎ

        //threshold
        bool auto;
        /// <summary>
        /// Cutoffs: a pixel counts as background when its value (every channel for 24bpp) is at or
        /// above them.
        /// </summary>
        int tmaxGray;//АЫСѕЕЧОњДТСі ШЎРЮ
        int tmaxRed;
        int tmaxGreen;
        int tmaxBlue;

        #region ЛѕЗЮПю background ФЃБИЧЯАд ИИЕхБт

        public BGremoveScan()
        {
            // Auto mode: the cutoffs stay 0 here and are filled from BackgroundThreshold on every
            // Apply.
            auto = true;
        }

        public BGremoveScan(int tGray)
        {
            auto = true;

            // Clamp to the byte range. For example, tGray = 5 gives -5 and is clamped to 0, which
            // makes every pixel background; tGray = 300 gives 290 and is clamped to 255.
            tmaxGray = tGray - SUB;
            if (tmaxGray < 0) tmaxGray = 0;
            if (tmaxGray > 255) tmaxGray = 255;

            // The gray cutoff serves all three channels, so a 24bpp image can be filtered with it
            // too.
            tmaxRed = tmaxGreen = tmaxBlue = tmaxGray;

            // Fixed thresholds: Apply skips the automatic estimate.
            auto = false;
        }

        public BGremoveScan(int tR, int tG, int tB)
        {
            auto = true;

            tmaxRed = tR - SUB;
            if (tmaxRed < 0) tmaxRed = 0;
            if (tmaxRed > 255) tmaxRed = 255;

            tmaxGreen = tG - SUB;
            if (tmaxGreen < 0) tmaxGreen = 0;
            if (tmaxGreen > 255) tmaxGreen = 255;

            tmaxBlue = tB - SUB;
            if (tmaxBlue < 0) tmaxBlue = 0;
            if (tmaxBlue > 255) tmaxBlue = 255;

            // The gray cutoff is the integer mean of the clamped channel cutoffs. For example,
            // 200, 180 and 250 become 190, 170 and 240, giving gray 200.
            tmaxGray = (tmaxRed + tmaxGreen + tmaxBlue) / 3;

            auto = false;
        }
        #endregion
        /// <summary>
        /// Apply filter
        /// </summary>
        public Bitmap Apply(Bitmap srcImg)
        {
            // Other formats are reported in a message box, and the input is returned unchanged
            // instead of throwing.
            if (srcImg.PixelFormat != PixelFormat.Format8bppIndexed && srcImg.PixelFormat != PixelFormat.Format24bppRgb)
            {
                MessageBox.Show("Wrong Source Image Format!", "Imaging", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return srcImg;
            }

            int width = srcImg.Width;
            int height = srcImg.Height;

            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, srcImg.PixelFormat);
            // The output keeps the source format; the 8bpp case goes through
            // Image.CreateGrayscaleImage.
            Bitmap dstImg = (srcImg.PixelFormat == PixelFormat.Format8bppIndexed) ? Image.CreateGrayscaleImage(width, height) : new Bitmap(width, height, srcImg.PixelFormat);
            BitmapData dstData = dstImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, srcImg.PixelFormat);

            // Stride*height spans every row including padding; both locks use the same width and
            // pixel format, which in GDI+ gives equal strides.
            Win32.memcpy(dstData.Scan0, srcData.Scan0, srcData.Stride * height);

            if (auto)
            {
                // The estimate is recomputed from the output data on every call, replacing any
                // cutoffs left from a previous image.
                BackgroundThreshold t = new BackgroundThreshold(dstData);
                tmaxRed = t.ThresholdRed;
                tmaxGreen = t.ThresholdGreen;
                tmaxBlue = t.ThresholdBlue;
                tmaxGray = t.ThresholdGray;
            }


            // Thresholding and rim blending both work in place on the output data; the source is
            // only read.
            ProcessFilter(dstData);

            dstImg.UnlockBits(dstData);
            srcImg.UnlockBits(srcData);

            return dstImg;
        }
        /// <summary>
        /// Process the filter on the specified image
        /// </summary>
        private unsafe void ProcessFilter(BitmapData data)
        {
            int width = data.Width;
            int height = data.Height;
            int stride = data.Stride;

            // 1
            #region Binary Image
            // 8 БзЗЙРЬ
            if (data.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                byte* ptr = (byte*)data.Scan0.ToPointer();

                // Row padding at one byte per pixel.
                int offset = stride - width;

                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Pixels at or above the cutoff become 255; darker pixels are left as they
                        // are.
                        if (*ptr >= tmaxGray) *ptr = 255;
                        ++ptr;
                    }
                    ptr += offset;
                }
            }
            // 24 ФУЗЏ
            if (data.PixelFormat == PixelFormat.Format24bppRgb)
            {
                byte* ptr = (byte*)data.Scan0.ToPointer();

                // Row padding after three bytes per pixel.
                int offset = stride - width * 3;

                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // A 24bpp pixel counts only when all three channels reach their cutoffs.
                        if (*(ptr + (RGB.R)) >= tmaxRed && *(ptr + (RGB.G)) >= tmaxGreen && *(ptr + (RGB.B)) >= tmaxBlue)
                            *ptr = *(ptr + (RGB.R)) = *(ptr + (RGB.G)) = 255;

                        ptr += 3;
                    }
                    ptr += offset;
                }
            }
            #endregion

            //2
            AddRim(data);
        }

        /// <summary>
        /// Add the rim
        /// </summary>
        private unsafe void AddRim(BitmapData data)
        {
            int width = data.Width;
            int height = data.Height;
            int stride = data.Stride;

            #region гЊАЁЕЕЗЮ = Add Rim
            // 8 БзЗЙРЬ
            if (data.PixelFormat == PixelFormat.Format8bppIndexed)
            {
                byte* src = (byte*)data.Scan0.ToPointer();

                // Pixels are rewritten in scan order, so neighbours above and to the left already
                // hold their new values when they are read.
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Byte offset of (x, y): one byte per pixel plus a whole stride for each
                        // earlier row.
                        ulong i = (ulong)(x + y * stride);

                        //ЛіРЛ ЙйВйДТ Сп
                        if (*(src + i) >= tmaxGray)
                        {
                            // Sum over the in-bounds 3x3 neighbourhood, the pixel itself included:
                            // background neighbours count as 255 and darker ones by their value.
                            // doIt records whether any darker neighbour was seen.
                            float avg = 0;
                            bool doIt = false;

                            //РЇЗЮ ЧбСй ОЦЗЁЗЮ ЧбСй ОеЕкЗЮ ЧбЧШМП
                            for (int j = -1; j < 2; j++)
                            {
                                for (int k = -1; k < 2; k++)
                                {
                                    int l = x + k;
                                    int m = y + j;
                                    // Neighbours outside the image add nothing to the sum.
                                    if (0 <= l && l < width && 0 <= m && m < height)
                                    {
                                        ulong n = (ulong)(l + m * stride);
                                        // For example, three neighbours of value 30 and six
                                        // background ones give (6*255 + 3*30)/9 = 180, so a
                                        // background pixel next to dark content turns gray, while
                                        // one without dark neighbours is written back as 255.
                                        if (*(src + n) >= tmaxGray)
                                        {
                                            avg += 255;
                                        }
                                        else
                                        {
                                            doIt = true;
                                            avg += *(src + n);
                                        }
                                    }
                                }
                            }
                            *(src + i) = (byte)(doIt == true ? avg / 9 : 255);

                        }
                    }
                }
            }

            // 24 ФУЗЏ
            if (data.PixelFormat == PixelFormat.Format24bppRgb)
            {
                byte* src = (byte*)data.Scan0.ToPointer();

                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // Offset of the pixel's first byte at three bytes per pixel; the channel
                        // bytes sit at RGB.R, RGB.G and RGB.B from there.
                        ulong i = (ulong)(x * 3 + y * stride);
                        // Same rim blending as the gray case, with each channel summed separately
                        // and background judged on all three channels together.
                        if (*(src + i + RGB.R) >= tmaxRed && *(src + i + RGB.G) >= tmaxGreen && *(src + i + RGB.B) >= tmaxBlue)
                        {
                            float r = 0, g = 0, b = 0;
                            bool doIt = false;

                            for (int j = -1; j < 2; j++)
                            {
                                for (int k = -1; k < 2; k++)
                                {
                                    int l = x + k;
                                    int m = y + j;
                                    if (0 <= l && l < width && 0 <= m && m < height)
                                    {
                                        ulong n = (ulong)(l * 3 + m * stride);
                                        if (*(src + n + RGB.R) >= tmaxRed && *(src + n + RGB.G) >= tmaxGreen && *(src + n + RGB.B) >= tmaxBlue)
                                        {
                                            r += 255;
                                            g += 255;
                                            b += 255;
                                        }
                                        else
                                        {
                                            doIt = true;
                                            r += *(src + n + RGB.R);
                                            g += *(src + n + RGB.G);
                                            b += *(src + n + RGB.B);
                                        }
                                    }
                                }
                            }
                            *(src + i + RGB.R) = (byte)(doIt == true ? r / 9 : 255);
                            *(src + i + RGB.G) = (byte)(doIt == true ? g / 9 : 255);
                            *(src + i + RGB.B) = (byte)(doIt == true ? b / 9 : 255);
                        }
                    }
                }
            } //if (data.PixelFormat == PixelFormat.Format24bppRgb)
            #endregion
        } // AddRim
    }
}
