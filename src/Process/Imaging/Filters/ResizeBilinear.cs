/*
 * Resizes an image by bilinear interpolation: each destination pixel is mapped back into the
 * source by the ratio of old to new size, and its bytes are a weighted blend of the four
 * surrounding source pixels. 8bpp indexed images are read as one byte per pixel, every other
 * format as three.
 */
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    // Resize image using bilinear method
    public class ResizeBilinear : FilterResize
    {
        /// <summary>
        /// The target size goes to the base class, which supplies newWidth and newHeight.
        /// </summary>
        public ResizeBilinear(int newWidth, int newHeight)
            : base(newWidth, newHeight)
        {
        }

        // Update format 8bpp
        protected override unsafe void ProcessFilter(BitmapData sourceData, BitmapData destinationData)
        {
            // get image dimensions
            int width = sourceData.Width;
            int height = sourceData.Height;
            int channels = (sourceData.PixelFormat == PixelFormat.Format8bppIndexed) ? 1 : 3;

            // get source image size
            int srcStride = sourceData.Stride;
            // Padding after each destination row; stride 304, width 100 and three channels leave
            // 4.
            int dstOffset = destinationData.Stride - channels * newWidth;
            // Shrinking 200 to 100 gives 2.0, so destination x 3 reads source x 6.
            double xFactor = (double)width / newWidth;
            double yFactor = (double)height / newHeight;

            // do the job
            byte* src = (byte*)sourceData.Scan0.ToPointer();
            byte* dst = (byte*)destinationData.Scan0.ToPointer();

            // coordinates of source points and cooefficiens
            double ox, oy, dx, dy, ddx, ddy;
            int ox1, oy1, ox2, oy2;

            // width and height decreased by 1
            int ymax = height - 1;
            int xmax = width - 1;

            // temporary pointer
            byte* tp;
            byte* tp2;
            byte* p1, p2, p3, p4;

            // y coordinates
            for (int y = 0; y < newHeight; y++)
            {
                // Y coordinates
                oy = (double)y * yFactor;
                oy1 = (int)oy;
                // The lower row is clamped to the last row so reads stay inside the image; height
                // 4 to 8 gives y 7 → oy 3.5, oy1 3, oy2 3, dy 0.5.
                oy2 = (oy1 == ymax) ? oy1 : oy1 + 1;
                // dy weights the lower row, ddy the upper.
                dy = oy - (double)oy1;
                ddy = 1.0 - dy;

                // get temp pointers
                tp = src + oy1 * srcStride;
                tp2 = src + oy2 * srcStride;

                // x coordinates
                for (int x = 0; x < newWidth; x++)
                {
                    // X coordinates
                    ox = (double)x * xFactor;
                    ox1 = (int)ox;
                    // Same clamp for the right neighbour column.
                    ox2 = (ox1 == xmax) ? ox1 : ox1 + 1;
                    dx = ox - (double)ox1;
                    ddx = 1.0 - dx;

                    // get four points
                    p1 = tp + ox1 * channels;
                    p2 = tp + ox2 * channels;
                    p3 = tp2 + ox1 * channels;
                    p4 = tp2 + ox2 * channels;

                    // interpolate using 4 points
                    for (int i = 0; i < channels; i++, dst++, p1++, p2++, p3++, p4++)
                    {
                        *dst = (byte)(
                            ddy * (ddx * (*p1) + dx * (*p2)) +
                            dy * (ddx * (*p3) + dx * (*p4))
                            );
                    }
                }
                // dst already advanced per pixel; this skips the row padding.
                dst += dstOffset;
            }
        }
    }
}
