/*
 * Counts how often each value from 0 to 255 occurs by walking the locked bitmap bytes row by row
 * with a pointer. After each row it skips the padding, which is Stride minus the bytes the pixels
 * use. The Bitmap constructor locks and unlocks the image itself. The BitmapData constructors work
 * on data the caller has already locked and leave it locked, and use the given width, height and
 * format as they are. For 8bpp data only Gray is set, and the colour histograms stay null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using Process.Math;

namespace Process.Imaging
{
    /// <summary>
    /// 256-level histograms of an image. An 8bpp image fills Gray only and is grayscale. A colour
    /// image fills Red, Green, Blue, their WithoutBlackWhite versions (pure black and pure white
    /// pixels left out) and Gray (BT709 luminance).
    /// </summary>
    public class ImageStatistics
    {
        private Histogram gray, red, green, blue;
        private Histogram redWithoutBlackWhite, greenWithoutBlackWhite, blueWithoutBlackWhite;
        private bool grayscale;

        public Histogram Gray { get { return gray; } }
        public Histogram Red { get { return red; } }
        public Histogram Green { get { return green; } }
        public Histogram Blue { get { return blue; } }
        public Histogram RedWithoutBlackWhite { get { return redWithoutBlackWhite; } }
        public Histogram GreenWithoutBlackWhite { get { return greenWithoutBlackWhite; } }
        public Histogram BlueWithoutBlackWhite { get { return blueWithoutBlackWhite; } }
        public bool IsGrayscale { get { return grayscale; } }

        /// <summary>
        /// Any format other than 8bpp is read as 24bpp.
        /// </summary>
        public ImageStatistics(Bitmap image)
        {
            // Locking with 24bpp makes GDI+ convert any other format, so ProcessImage then sees
            // either 8bpp or 3-byte pixels.
            PixelFormat fmt = (image.PixelFormat == PixelFormat.Format8bppIndexed) ?
                PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;

            BitmapData data = image.LockBits(new Rectangle(0, 0, image.Width, image.Height),
                ImageLockMode.ReadOnly, fmt);
            ProcessImage(data, image.Width, image.Height, fmt);
            image.UnlockBits(data);
        }

        public ImageStatistics(BitmapData imageData)
        {
            ProcessImage(imageData, imageData.Width, imageData.Height, imageData.PixelFormat);
        }

        public ImageStatistics(BitmapData imageData, int width, int height, PixelFormat pixelFormat)
        {
            ProcessImage(imageData, width, height, pixelFormat);
        }

        private unsafe void ProcessImage(BitmapData data, int width, int height, PixelFormat fmt)
        {
            byte* src = (byte*)data.Scan0.ToPointer();

            if (fmt == PixelFormat.Format8bppIndexed)
            {
                grayscale = true;
                int[] g = new int[256];
                // For example, width 10 with stride 12 leaves 2 padding bytes to skip after each
                // row.
                int offset = data.Stride - width;

                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++, src++)
                        g[*src]++;
                    src += offset;
                }
                gray = new Histogram(g);
                return;
            }

            // 32bpp data steps 4 bytes per pixel, other colour formats 3.
            int pixelSize = System.Drawing.Image.GetPixelFormatSize(fmt) == 32 ? 4 : 3;
            // For example, width 5 at 3 bytes per pixel with stride 16 leaves 1 padding byte per
            // row.
            int srcOffset = data.Stride - width * pixelSize;

            int[] r = new int[256], gr = new int[256], b = new int[256], l = new int[256];
            int[] rw = new int[256], gw = new int[256], bw = new int[256];

            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++, src += pixelSize)
                {
                    // The channels are read at the offsets RGB.R, RGB.G and RGB.B within each
                    // pixel.
                    byte rv = src[RGB.R], gv = src[RGB.G], bv = src[RGB.B];

                    r[rv]++;
                    gr[gv]++;
                    b[bv]++;
                    // The weights sum to 1, so the index stays within 0 to 255. The cast
                    // truncates, so pure red (255, 0, 0) gives 54.19 and lands in bin 54.
                    l[(int)(0.2125 * rv + 0.7154 * gv + 0.0721 * bv)]++;

                    // Only exact black and exact white are left out, and only from the
                    // WithoutBlackWhite counts. A near-black pixel such as (1, 0, 0) is still
                    // counted.
                    if ((rv == 0 && gv == 0 && bv == 0) || (rv == 255 && gv == 255 && bv == 255))
                        continue;

                    rw[rv]++;
                    gw[gv]++;
                    bw[bv]++;
                }
                src += srcOffset;
            }

            red = new Histogram(r);
            green = new Histogram(gr);
            blue = new Histogram(b);
            gray = new Histogram(l);
            redWithoutBlackWhite = new Histogram(rw);
            greenWithoutBlackWhite = new Histogram(gw);
            blueWithoutBlackWhite = new Histogram(bw);
        }
    }
}
