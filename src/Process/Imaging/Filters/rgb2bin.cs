/*
 * Turns a bitmap into two boolean maps indexed [x, y]. A pixel is true where its BT709 grayscale
 * value is above a global threshold, the midpoint of the darkest and brightest gray levels. The
 * second map holds the inverse. getData and getDataInvert return these arrays, which stay null
 * until a picture is loaded. GetLocalThreshold picks a threshold from a histogram of a square
 * window held inside the image.
 */
#region

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Process.Math;

#endregion

namespace Process.Imaging.Filters {
    public class rgb2bin {
        /// <summary>
        /// Limits applied to a local threshold after scaling, keeping it within 60 to 190.
        /// </summary>
        private const Int32 TMAX = 190;
        private const Int32 TMIN = 60;
        private bool[,] binImage;
        private bool[,] binImageInvert;
        private Int32 Threshold;
        private Int32 LocalSize;
        private ThresholdMethod thresholdMethod;

        public rgb2bin() {
            this.Threshold = 128;
            LocalSize = 10;
        }

        public rgb2bin(System.Drawing.Bitmap picGet) {
            this.Threshold = 128;
            LocalSize = 10;
            loadPictureSpeed(picGet);
        }

        public rgb2bin(Bitmap picGet, Boolean isSpeed) {
            this.Threshold = 128;
            LocalSize = 10;
            loadPictureSpeed(picGet);
        }

        public bool[,] getData() {
            return this.binImage;
        }

        public bool[,] getDataInvert() {
            return this.binImageInvert;
        }

        public unsafe void loadPictureSpeed(Bitmap picGet) {
            Grayscale gs = new GrayscaleBT709();
            Bitmap img = gs.Apply(picGet);
            int width = img.Width;
            int height = img.Height;
            binImage = new bool[width, height];
            binImageInvert = new bool[width, height];

            BitmapData data;
            data = img.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);
            ImageStatistics imStat = new ImageStatistics(data);
            this.Threshold = GetGlobalThreshold(imStat);
            // Bytes of row padding skipped after each row, e.g. width 10 and stride 12 skip 2.
            int offset = data.Stride - width;
            byte* ptr = (byte*)data.Scan0.ToPointer();

            for (int y = 0; y < height; y++) {
                for (int x = 0; x < width; x++, ptr++) {
                    // The comparison is strict, so with threshold 120 a gray value of 121 is true
                    // and 120 is false.
                    binImage[x, y] = (((*ptr) > this.Threshold) ? true : false);
                    binImageInvert[x, y] = !(binImage[x, y]);
                }
                ptr += offset;
            }
            img.UnlockBits(data);
            img.Dispose();
        }

        private int GetGlobalThreshold(ImageStatistics imgStat) {
            // Midpoint of the darkest and brightest levels, e.g. min 20 and max 220 gives (20 +
            // 220) >> 1 = 120.
            return ((imgStat.Gray.MaxLevel + imgStat.Gray.MinLevel) >> 1);
        }

        private unsafe int GetLocalThreshold(BitmapData imgData, int x, int y) {
            Int32 threshold = 128;
            Int32 halfSize = LocalSize >> 1;
            Int32 width = imgData.Width;
            Int32 height = imgData.Height;

            Int32 tx = x - halfSize;
            Int32 ty = y - halfSize;

            if (tx < 0)
                tx = 0;

            if (ty < 0)
                ty = 0;

            // Shifts the window back inside the image near the far edge, e.g. width 100, LocalSize
            // 10 and x 98 give tx 93, then 90, so columns 90 to 99 are read.
            if (tx + halfSize > width - LocalSize) {
                tx = width - LocalSize;
            }

            if (ty + halfSize > height - LocalSize) {
                ty = height - LocalSize;
            }

            Int32[] hist = new Int32[256];
            byte* ptr = (byte*)imgData.Scan0.ToPointer();

            for (Int32 yy = ty; yy < ty + LocalSize; yy++) {
                for (Int32 xx = tx; xx < tx + LocalSize; xx++) {
                    // The image is 8 bits per pixel, so a pixel's byte sits at row times stride
                    // plus column.
                    Int32 idx = yy * imgData.Stride + xx;
                    hist[ptr[idx]]++;
                }
            }

            Histogram histogram = new Histogram(hist);

            switch (thresholdMethod) {
                case ThresholdMethod.LocalMedian:
                    threshold = histogram.Median;
                    break;
                case ThresholdMethod.LocalMean:
                    threshold = (int)histogram.Mean;
                    break;
                case ThresholdMethod.LocalMaxMin:
                    threshold = (histogram.Max + histogram.Min) >> 1;
                    break;
                default:
                    break;
            }

            // The chosen value is scaled by 0.925, then clamped: a median of 200 gives 185, a mean
            // of 50 gives 46 and is raised to 60.
            threshold = (int)(threshold * 0.925f);
            if (threshold < TMIN)
                threshold = TMIN;
            if (threshold > TMAX)
                threshold = TMAX;

            return threshold;
        }
    }
}
