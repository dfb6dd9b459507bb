#region

using System;
using System.Drawing;
using System.Drawing.Imaging;

#endregion

namespace Process.Imaging.Filters {
    // Base class - Correlation
    public class Correlation : IFilter {
        protected int[,] kernel;
        protected int size;

        protected Correlation() {
        }

        // Constructs correlation filter
        public Correlation(int[,] kernel) {
            int k = kernel.GetLength(0);

            // The kernel must be square with an odd size from 3 to 25, so that it has a centre
            // tap.
            if ((k != kernel.GetLength(1)) || (k < 3) || (k > 25) || (k % 2 == 0))
                throw new ArgumentException();

            // The caller's array is stored, not copied.
            this.kernel = kernel;
            this.size = k;
        }

        // Apply filter to image
        public unsafe Bitmap Apply(Bitmap srcImg) {
            // get image rectangle
            int width = srcImg.Width; int height = srcImg.Height; PixelFormat format = (srcImg.PixelFormat == PixelFormat.Format8bppIndexed ? PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb);

            // lock source bitmap data
            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, format); // create new image
            // Formats other than 8bpp indexed are read as 24bpp RGB, and the output has the same
            // format.
            Bitmap dstImage = (format == PixelFormat.Format8bppIndexed ? Image.CreateGrayscaleImage(width, height) : new Bitmap(width, height, format)); // lock destination bitmap data
            BitmapData dstData = dstImage.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, format);

            // processing start and stop X,Y positions
            int stride = srcData.Stride;
            // Bytes to skip at each row end: stride minus the pixel bytes (1 per pixel for grey, 3
            // for RGB).
            int startX = 0; int stopX = width; int startY = 0; int stopY = height; int offset = stride - (format == PixelFormat.Format8bppIndexed ? width : width * 3);

            // kernel size and radius
            int size = this.size; int r = size >> 1;

            // grayscale image
            if (format == PixelFormat.Format8bppIndexed) {
                byte* src = (byte*)srcData.Scan0.ToPointer();
                byte* dst = (byte*)dstData.Scan0.ToPointer();

                for (int y = startY; y < stopY; y++) {
                    for (int x = startX; x < stopX; x++) {
                        long sum = 0, checkSum = 0;
                        int u, v, s, uu, vv, i, j;

                        // for each kernel rows
                        for (u = 0, uu = u - r; u < size; u++, uu = u - r) {
                            // row value
                            i = y + uu; if (i < 0) { continue; } // skip the row, which is off the image
                            if (i >= height) { break; } // no need to process more rows, we are out of image
                            // for each kernel columns
                            for (v = 0, vv = v - r; v < size; v++, vv = v - r) {
                                // column value
                                j = x + vv;

                                // do correlation for pixels which are in the image
                                if (j >= 0 && j < width) {
                                    s = kernel[u, v];
                                    checkSum += s;
                                    // The address is relative to the current source pixel, so uu
                                    // rows and vv columns away.
                                    sum += s * src[uu * stride + vv];
                                }
                            }
                        }

                        // Only the weights that were applied are summed, so edge pixels are
                        // normalised by the in-image part of the kernel. With a 3x3 all-ones
                        // kernel, a corner pixel averages 4 pixels and an interior pixel averages
                        // 9. Kernels whose applied weights sum to zero are not divided, and the
                        // raw sum is clamped.
                        if (checkSum != 0) {
                            sum /= checkSum;
                        }

                        *dst = (sum > 255) ? (byte)255 : ((sum < 0) ? (byte)0 : (byte)sum);
                        // next destination pixel
                        src++; dst++;
                    }
                    // go to the next pixel line
                    src += offset; dst += offset;
                }
            }
            // color image
            else {
                byte* src = (byte*)srcData.Scan0.ToPointer();
                byte* dst = (byte*)dstData.Scan0.ToPointer();

                // for each line
                for (int y = startY; y < stopY; y++) {
                    // for each pixel
                    for (int x = startX; x < stopX; x++) {
                        long checkSum = 0, sumR = 0, sumG = 0, sumB = 0;
                        int u, v, s, uu, vv, i, j;

                        // for each kernel rows
                        for (u = 0, uu = u - r; u < size; u++, uu = u - r) {
                            // row value
                            i = y + uu; if (i < 0) { continue; } // skip the row, which is off the image
                            if (i >= height) { break; } // no need to process more rows, we are out of image
                            // for each kernel columns
                            for (v = 0, vv = v - r; v < size; v++, vv = v - r) {
                                // column value
                                j = x + vv;

                                // do correlation for pixels which are in the image
                                if (j >= 0 && j < width) {
                                    s = kernel[u, v];
                                    // 24bpp pixels are stored as blue, green, red, so p[2] is red
                                    // and p[0] is blue.
                                    byte* p = src + uu * stride + vv * 3; // pixel value
                                    checkSum += s;

                                    sumR += s * p[2];
                                    sumG += s * p[1];
                                    sumB += s * p[0];
                                }
                            }
                        }

                        if (checkSum != 0) {
                            sumR /= checkSum;
                            sumG /= checkSum;
                            sumB /= checkSum;
                        }

                        // check for overflows
                        dst[2] = (sumR > 255) ? (byte)255 : ((sumR < 0) ? (byte)0 : (byte)sumR);
                        dst[1] = (sumG > 255) ? (byte)255 : ((sumG < 0) ? (byte)0 : (byte)sumG);
                        dst[0] = (sumB > 255) ? (byte)255 : ((sumB < 0) ? (byte)0 : (byte)sumB);

                        // next destination pixel
                        src += 3; dst += 3;
                    }
                    // go to the next pixel line
                    src += offset; dst += offset;
                }
            }

            // unlock bitmaps
            dstImage.UnlockBits(dstData); srcImg.UnlockBits(srcData);

            // Disposes the source bitmap, so the caller must use only the returned image.
            srcImg.Dispose(); srcImg = null;

            return dstImage;
        }
    }

    // Convolution filter class
    public class Convolution : Correlation {
        // Constructs convolution filter
        public Convolution(int[,] kernel) {
            int k = kernel.GetLength(0);

            if ((k != kernel.GetLength(1)) || (k < 3) || (k > 25) || (k % 2 == 0))
                throw new ArgumentException();

            // The kernel is copied rotated by 180 degrees, so running correlation with it gives
            // convolution with the original. In a 3x3 kernel, [0,0] takes the value from [2,2].
            this.kernel = new int[k, k];
            size = k;

            // copy kernel values
            for (int u = 0; u < k; u++) {
                for (int v = 0; v < k; v++) {
                    this.kernel[u, v] = kernel[k - u - 1, k - v - 1];
                }
            }
        }
    }
}
