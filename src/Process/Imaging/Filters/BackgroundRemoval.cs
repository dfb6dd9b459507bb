/*
 * Removes a near-uniform background from a bitmap and paints it white. Apply runs the Localized
 * filter over Image.Clone of the input, builds per-channel histograms of that result through
 * ImageStatistics, and for each channel picks the lowest level whose count reaches a
 * mode-dependent fraction of that histogram's MaxValue. EstimateBackground turns the Localized
 * image into a background estimate by keeping bright pixels and filling the rest with the picked
 * color. Removal then whitens each source pixel that is close to or brighter than the estimate in
 * every channel. EstimateBackground and Removal dispose the bitmaps they are given and return new
 * ones.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Process.Imaging;

namespace Process.Imaging.Filters {

    /// <summary>
    /// Filter to remove the background from an image.
    /// </summary>
    public class BackgroundRemoval : IFilter {

        #region Properties

        private const int TMAX = 190;
        private const int TMIN = 60;
        private int LocalSize;
        private int halfLocalSize;
        private int GlobalThresholds;
        /// <summary>
        /// Chooses the shift applied to the histogram maxima in Apply; it is set only by the
        /// constructors.
        /// </summary>
        private RemoveMode removeMode;

        /// <summary>
        /// Constructor
        /// </summary>
        public BackgroundRemoval() {
            this.LocalSize = 11;
            this.GlobalThresholds = 128;
            this.removeMode = RemoveMode.TextAndImage;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BackgroundRemoval(RemoveMode mode) {
            this.LocalSize = 11;
            this.GlobalThresholds = 128;
            this.removeMode = RemoveMode.TextAndImage;
            // The mode argument replaces the default assigned on the line above.
            this.removeMode = mode;
        }

        /// <summary>
        /// Mode to remove the background.
        /// <para>ImageCare = Keep most of color in image.</para>
        /// <para>TextAndImage = Balance mode.</para>
        /// <para>TextOnly = Keep mose of color in text.</para>
        /// </summary>
        public enum RemoveMode {
            /// <summary>
            /// In Apply these modes map to a right shift of 1, 2 or 3, which halves the histogram
            /// threshold once, twice or three times.
            /// </summary>
            ImageCare,
            TextAndImage,
            TextOnly
        }

        # endregion

        #region Apply method

        /// <summary>
        /// Removes a monotone background.
        /// </summary>
        /// <param name="srcImg">Source image</param> 
        /// <returns>Background removed image.</returns>
        public Bitmap Apply(Bitmap srcImg) {
            Localized  localized = new Localized();
            // Localized runs on Image.Clone(srcImg) rather than on srcImg, and srcImg itself is
            // later passed to Removal as the source.
            Bitmap estimateBg = localized.Apply(Image.Clone(srcImg));

            // statistics.
            ImageStatistics stat = new ImageStatistics(estimateBg);

            // The value 255 doubles as the marker for "not found yet", and a channel keeps it when
            // no level below 255 reaches its threshold.
            int redMost  = 255;
            int greenMost = 255;
            int blueMost = 255;
            int step = 0;

            // A larger step lowers the threshold, so the search stops at a lower level. For
            // MaxValue 1000, steps 1, 2 and 3 give thresholds 500, 250 and 125.
            switch (this.removeMode) {
                case RemoveMode.ImageCare: step = 1; break; 
                case RemoveMode.TextAndImage: step = 2;  break;
                case RemoveMode.TextOnly: step = 3;  break;
            }

            // Divide the maximum by 2 to the power of step.
            int redThreshold = stat.RedWithoutBlackWhite.MaxValue >>
                                step;
            int greenThreshold = stat.GreenWithoutBlackWhite.MaxValue  >> 
                                step;
            int blueThreshold = stat.BlueWithoutBlackWhite.MaxValue >> 
                                step;

            // Scans levels 0 to 254 upward and keeps only the first match per channel, because the
            // check against 255 fails once a level has been stored.
            for (int i = 0; i < 255; i++) {
                if (stat.RedWithoutBlackWhite.Values[i] >= redThreshold &&
                    redMost == 255) {
                    redMost = i;
                }

                if (stat.GreenWithoutBlackWhite.Values[i] >= greenThreshold &&
                    greenMost == 255) {
                    greenMost = i;
                }

                if (stat.BlueWithoutBlackWhite.Values[i] >= blueThreshold &&
                    blueMost == 255) {
                    blueMost = i;
                }
            }


            Color color = Color.FromArgb(redMost, greenMost, blueMost);
            // EstimateBackground disposes the Localized image it receives, and estimateBg then
            // refers to the new estimate.
            estimateBg = this.EstimateBackground(estimateBg, color);
            // Removal disposes both srcImg and the estimate before it returns the result.
            Bitmap background = Removal(srcImg, estimateBg);
            estimateBg.Dispose();
            srcImg.Dispose();
            return background;
        }

        /// <summary>
        /// Removal background and Re-color
        /// </summary>
        /// <param name="srcImg">Source Image</param>
        /// <param name="cmpImg">Estimated Background Image</param> 
        /// <returns>Processed Image</returns>
        public Bitmap Removal(Bitmap srcImg, Bitmap cmpImg) {

            int width = srcImg.Width;
            int height = srcImg.Height;

            // Both images are locked with the source's size and format, so the estimate has to
            // match the source in size and layout.
            BitmapData srcImgData = srcImg.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.ReadOnly, srcImg.PixelFormat);
            BitmapData cmpImgData = cmpImg.LockBits(
                new Rectangle(0, 0, width, height),
               ImageLockMode.ReadOnly, srcImg.PixelFormat);

            // 8-bit indexed input gets a grayscale output from Image.CreateGrayscaleImage, and
            // other formats get a new bitmap in the same format.
            Bitmap tmpImg = (srcImg.PixelFormat == PixelFormat.Format8bppIndexed) ? Image.CreateGrayscaleImage(width, height) : new Bitmap(srcImg.Width, srcImg.Height, srcImg.PixelFormat);

            BitmapData tmpImgData = tmpImg.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.ReadWrite, tmpImg.PixelFormat);

            // For example, 24bpp gives 3, 32bpp gives 4 and 8bpp gives 1.
            int bytesPerPixel = System.Drawing.Image.GetPixelFormatSize(srcImg.PixelFormat) / 8;

            // Only the row padding is kept here. For example, width 10 at 3 bytes uses 30 bytes,
            // so a stride of 32 leaves 2 bytes to skip after each row.
            int srcStride = srcImgData.Stride - width * bytesPerPixel;
            int tmpStride = tmpImgData.Stride - width * bytesPerPixel;

            unsafe {
                byte* src = (byte*)srcImgData.Scan0.ToPointer();
                byte* cmp = (byte*)cmpImgData.Scan0.ToPointer();
                byte* tmp = (byte*)tmpImgData.Scan0.ToPointer();

                // A pixel counts as background when it is above the estimate minus 20 in every
                // channel. With an estimate of 200, a source value of 185 becomes white, while 175
                // is copied.
                int margin = 20;
                for (int y = 0; y < height; y++) {
                    // The pointers step bytesPerPixel bytes per pixel; a 1-byte pixel is handled
                    // as a single channel.
                    for (int x = 0; x < width; x++, src += bytesPerPixel,
                                              tmp += bytesPerPixel,
                                              cmp += bytesPerPixel) {
                        if (bytesPerPixel == 1) {
                            *tmp = (*src > *cmp - margin) ? (byte)255 : *src;
                            continue;
                        }
                        // The fourth byte is alpha, and it is copied unchanged.
                        if (bytesPerPixel == 4) {
                            *(tmp + 3) = *(src + 3);
                        }
                        // GDI+ stores channels as blue, green, red, so offset 2 is red and offset
                        // 0 is blue.
                        if ((*(src + 2) > *(cmp + 2) - margin) &&
                            (*(src + 1) > *(cmp + 1) - margin) &&
                             (*src > *cmp - margin)) {
                                *(tmp + 2) = 255;     
                                *(tmp + 1) = 255;
                                *tmp = 255;
                        }
                        else {
                            *(tmp + 2) = *(src + 2);
                            *(tmp + 1) = *(src + 1);
                            *tmp = *src;
                        }                  
                    }
                    // Adds only the padding, because the inner loop has already advanced each
                    // pointer across the row's pixels.
                    src += srcStride;
                    tmp += tmpStride;
                    // The compare image is locked in the source's format, so it has the source's
                    // stride and padding.
                    cmp += srcStride;
                }
            }

            tmpImg.UnlockBits(tmpImgData);
            cmpImg.UnlockBits(cmpImgData);
            srcImg.UnlockBits(srcImgData);
            // Both inputs are disposed here, so callers must not use them after this call.
            cmpImg.Dispose();
            srcImg.Dispose();
            return tmpImg;
        }

        /// <summary>
        /// <para>Estimating background by monotone and high luminosity </para>
        /// <para>of global threshold image and Transform the background image</para>
        /// <para>specified color background image.</para>
        /// </summary>
        /// <param name="srcImg">Source Image</param>
        /// <param name="bgColor">Background Color</param> 
        /// <returns>Estimating background processed Image.</returns>
        public Bitmap EstimateBackground(Bitmap srcImg, Color bgColor) {
            int width = srcImg.Width;
            int height = srcImg.Height;

            BitmapData srcImgData = srcImg.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.ReadOnly, srcImg.PixelFormat);

            // Set up a object of destination image.
            Bitmap tmpImg = (srcImg.PixelFormat == PixelFormat.Format8bppIndexed) ? Image.CreateGrayscaleImage(width, height) : new Bitmap(srcImg.Width, srcImg.Height, srcImg.PixelFormat);

            BitmapData tmpImgData = tmpImg.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.ReadWrite, tmpImg.PixelFormat);

            int bytesPerPixel = System.Drawing.Image.GetPixelFormatSize(srcImg.PixelFormat) / 8;

            int srcStride = srcImgData.Stride;
            int tmpStride = tmpImgData.Stride;

            // Each channel of bgColor is lowered by the margin to give the level a pixel must
            // exceed to be kept.
            int margin = 10;
            // Values of 10 or less are clamped to 10, so R 200 gives 190 and R 5 gives 10.
            int jud_R = (bgColor.R > margin) ? bgColor.R - margin : margin;
            int jud_G = (bgColor.G > margin) ? bgColor.G - margin : margin;
            int jud_B = (bgColor.B > margin) ? bgColor.B - margin : margin;

            unsafe {
                byte* src = (byte*)srcImgData.Scan0.ToPointer();
                byte* tmp = (byte*)tmpImgData.Scan0.ToPointer();

                int idx;

                for (int y = 0; y < height; y++) {
                    for (int x = 0; x < width; x++) {
                        // The offset comes from the source stride and is used for both buffers, so
                        // both must share the same row layout.
                        idx = (y * srcImgData.Stride) + (x * bytesPerPixel);
                        // Gray pixels are judged only against the blue component of bgColor and
                        // are filled with it.
                        if (bytesPerPixel == 1) {
                            tmp[idx] = (src[idx] > jud_B) ? src[idx] : bgColor.B;
                            continue;
                        }
                        if (bytesPerPixel == 4) {
                            tmp[idx + 3] = src[idx + 3];
                        }
                        // A pixel is kept only when it is above the lowered color in all three
                        // channels. Any darker channel replaces the whole pixel with bgColor.
                        if ((src[idx + 2] > jud_R) &&
                            (src[idx + 1] > jud_G) &&
                            (src[idx] > jud_B)) {
                            tmp[idx + 2] = src[idx + 2];
                            tmp[idx + 1] = src[idx + 1];
                            tmp[idx] = src[idx];
                        }
                        else {
                            tmp[idx + 2] = bgColor.R;
                            tmp[idx + 1] = bgColor.G;
                            tmp[idx] = bgColor.B;
                        }
                    }
                }
            }

            tmpImg.UnlockBits(tmpImgData);
            srcImg.UnlockBits(srcImgData);
            // The input is disposed here, and Apply hands over the Localized image through this
            // parameter.
            srcImg.Dispose();
            return tmpImg;
        }

        /// <summary>
        /// Not supported for image data; always returns null.
        /// </summary>
        /// <param name="imageData">BitmapData</param>
        /// <returns>null</returns>
        public Bitmap Apply(BitmapData imageData) {
            // No pixel work is done for BitmapData input, so callers have to use the Bitmap
            // overload.
            return null;
        }

        #endregion
    }
}
