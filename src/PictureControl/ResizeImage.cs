/*
 * Resizes a Bitmap either to a fixed width and height or to a percentage of its own size. Method
 * chooses nearest-neighbour, bilinear or bicubic sampling. Apply locks the source and a new
 * destination bitmap, then walks every destination pixel through unsafe byte pointers, writing one
 * byte per pixel for 8-bit indexed images and three for any other format, which is read as 24-bit
 * RGB. When both dimensions shrink, the nearest-neighbour and bilinear modes average a block of
 * source pixels instead of sampling single points. In percentage mode Apply overwrites the stored
 * size fields, so an instance carries state from one call to the next.
 */
using System;

using System.Drawing;
using System.Drawing.Imaging;

namespace PictureControl
{
    public class ResizeImage
    {
        /// <summary>
        /// Every constructor first sets this to Bilinear, and the constructors that take a method
        /// then replace it with the given value.
        /// </summary>
        private InterpolationMethod method;
        /// <summary>
        /// Target size. Constructors store it without clamping; only the NewWidth and NewHeight
        /// setters clamp. A zero size, which is the default, makes Apply return the source
        /// unchanged unless Percent supplies a size.
        /// </summary>
        private int newWidth;
        private int newHeight;
        /// <summary>
        /// Scale in percent, where 0 means the stored width and height are used. When it is
        /// positive, Apply recomputes newWidth and newHeight from each source image and overwrites
        /// any size set earlier.
        /// </summary>
        private int Percent;

        /// <summary>
        /// Clamped to 1..5000, so setting 0 gives 1 and setting 8000 gives 5000.
        /// </summary>
        public int NewWidth
        {
            get { return newWidth; }
            set { newWidth = Math.Max(1, Math.Min(5000, value)); }
        }

        public int NewHeight
        {
            get { return newHeight; }
            set { newHeight = Math.Max(1, Math.Min( 5000, value)); }
        }

        public InterpolationMethod Method
        {
            get { return method; }
            set { method = value; }
        }

        public ResizeImage()
        {
            method = InterpolationMethod.Bilinear;
        }

        public ResizeImage(int newWidth, int newHeight)
        {
            method = InterpolationMethod.Bilinear;
            this.newWidth = newWidth;
            this.newHeight = newHeight;
        }

        public ResizeImage(int newWidth, int newHeight, InterpolationMethod method)
        {
            this.method = InterpolationMethod.Bilinear;
            this.newWidth = newWidth;
            this.newHeight = newHeight;
            this.method = method;
        }

        /// <summary>
        /// Leaves newWidth and newHeight at 0; Apply fills them in from the percentage.
        /// </summary>
        public ResizeImage(int newPercent)
        {
            method = InterpolationMethod.Bilinear;
            this.Percent = newPercent;
        }

        public ResizeImage(int newPercent, InterpolationMethod method)
        {
            this.method = InterpolationMethod.Bilinear;
            this.Percent = newPercent;
            this.method = method;
        }
        // Tạo ảnh mới thay đổi kích cỡ ảnh
        public unsafe Bitmap Apply(Bitmap srcImg)
        {
            // Returns either the source instance itself, when no resize is needed or possible, or
            // a new Bitmap owned by the caller. In the first case, disposing the result also
            // disposes the input.
            int width = srcImg.Width;
            int height = srcImg.Height;

            // Integer arithmetic truncates, so 50% of 640x480 gives 320x240 and 33% of 101 gives
            // 33.
            if (Percent > 0)
            {
                newWidth = Percent * width / 100;
                newHeight = Percent * height / 100;
            }
            // Kiểm tra nếu không cần hoặc không thể thay đổi kích cỡ ảnh
            if ((newWidth == width && newHeight == height) || Percent == 100)
                return srcImg;

            // Reached, for example, with the default constructor and no size set, or at 1% of a
            // 50-pixel-wide image, which truncates to 0.
            if (newWidth <= 0 || newHeight <= 0)
                return srcImg;

            // Đặt lại PixelFormat
            PixelFormat fm = (srcImg.PixelFormat == PixelFormat.Format8bppIndexed) ?
                PixelFormat.Format8bppIndexed : PixelFormat.Format24bppRgb;

            // Tạo BitmapData
            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, fm);

            // The destination matches the format both bitmaps are locked in: 8-bit indexed input
            // gets an image from ImageProcess.CreateGrayscaleImage, and any other input gets a
            // 24-bit RGB bitmap.
            Bitmap dstImg = (fm == PixelFormat.Format8bppIndexed) ?
                ImageProcess.CreateGrayscaleImage(newWidth, newHeight) :
                new Bitmap(newWidth, newHeight, fm);

            BitmapData dstData = dstImg.LockBits(new Rectangle(0, 0, newWidth, newHeight), ImageLockMode.ReadWrite, fm);

            // Bytes per pixel in the locked buffers; every loop below steps its pointers by this
            // amount.
            int pixelSize = (fm == PixelFormat.Format8bppIndexed) ? 1 : 3;

            int srcStride = srcData.Stride;
            int srcUnreadedOffset = srcStride - pixelSize * width;

            int dstStride = dstData.Stride;
            // Padding at the end of each destination row, skipped after each row is written. For
            // example, 5 pixels at 3 bytes take 15 bytes of a 16-byte stride, so 1 byte is
            // skipped.
            int dstUnreadedOffset = dstStride - pixelSize * newWidth;

            // Source pixels per destination pixel in each direction. 640 to 320 gives 2.0 and 100
            // to 40 gives 2.5, while values below 1 mean the image is being enlarged.
            float xFactor = (float)width / newWidth;
            float yFactor = (float)height / newHeight;

            // These pointers stay valid only until UnlockBits at the end, which runs after all
            // writes.
            byte* src = (byte*)srcData.Scan0.ToPointer();
            byte* dst = (byte*)dstData.Scan0.ToPointer();

            switch (method) // Tạo ảnh mới tuỳ thuộc phương pháp nội suy
            {
                case InterpolationMethod.NearestNeighbor: // Nội suy điểm ảnh gần nhất
                    {
                        // When the image shrinks in both directions, a block of pixels is
                        // averaged; otherwise a single source pixel is copied.
                        if (newHeight < height && newWidth < width)
                        {
                            // The block size is the truncated factor, so 2.5 averages 2 pixels in
                            // each direction, starting at (int)(x*xFactor), and factors between 1
                            // and 2 average only one. Both factors exceed 1 in this branch, so
                            // count is never zero.
                            int I = (int)xFactor;
                            int J = (int)yFactor;

                            for (int y = 0; y < newHeight; y++)
                            {
                                for (int x = 0; x < newWidth; x++)
                                {
                                    // A fresh, zeroed accumulator for each destination pixel,
                                    // pinned so it can be indexed through a pointer.
                                    fixed (double* sums = new double[pixelSize])
                                    {
                                        float count = 0;

                                        for (int j = 0; j < J; j++)
                                        {
                                            for (int i = 0; i < I; i++)
                                            {
                                                int srcX = (int)(x * xFactor + i);
                                                int srcY = (int)(y * yFactor + j);
                                                // Byte offset of the pixel: the column times the
                                                // pixel size, plus the row times the source stride,
                                                // which includes row padding.
                                                ulong srcOffset = (ulong)(srcX * pixelSize + srcY * srcStride);

                                                for (int v = 0; v < pixelSize; v++)
                                                    sums[v] += src[srcOffset + (ulong)v];

                                                count++;
                                            }
                                        }

                                        for (int v = 0; v < pixelSize; v++)
                                        {
                                            // The cast to byte truncates the mean, so 127.9 is
                                            // stored as 127.
                                            dst[v] = (byte)(sums[v] / count);
                                        }
                                    }

                                    // dst advances one pixel here because the writes above are
                                    // relative to its current position.
                                    dst += pixelSize;
                                }
                                dst += dstUnreadedOffset;
                            }
                        }
                        else
                        {
                            for (int y = 0; y < newHeight; y++)
                            {
                                // The source row is the truncated scaled row; with yFactor 0.5,
                                // destination rows 0 and 1 both read source row 0.
                                int collectOffsetY = (int)(y * yFactor);

                                for (int x = 0; x < newWidth; x++)
                                {
                                    int collectOffsetX = (int)(x * xFactor);

                                    // Points at the first channel of the chosen source pixel; the
                                    // inner loop copies pixelSize bytes and advances both
                                    // pointers.
                                    byte* s = src + (collectOffsetY * srcStride) + collectOffsetX * pixelSize;

                                    for (int v = 0; v < pixelSize; v++)
                                    {
                                        *dst = *s;
                                        dst++;
                                        s++;
                                    }
                                }
                                dst += dstUnreadedOffset;
                            }
                        }
                    }
                    break;

                case InterpolationMethod.Bilinear: // Nội suy song tuyến tính
                    {
                        // Reductions use area-weighted averaging. Each destination pixel covers
                        // the source span from x*xFactor to (x+1)*xFactor and from y*yFactor to
                        // (y+1)*yFactor, and partly covered edge pixels contribute in proportion
                        // to the fraction covered.
                        if (newHeight < height && newWidth < width)
                        {
                            float area; // diện tích số lượng điểm
                            float area_x, area_y;

                            for (int y = 0; y < newHeight; y++)
                            {
                                for (int x = 0; x < newWidth; x++)
                                {
                                    fixed (double* sums = new double[pixelSize])
                                    {
                                        float count = 0;

                                        area_x = 1;
                                        area_y = 1;

                                        // Number of source rows the span touches. Example: with
                                        // yFactor 2.5 and y = 1, the span runs from 2.5 to 5.0, so
                                        // J = 5 - 2 + 1 = 4, covering rows 2 to 5 with weights
                                        // 0.5, 1, 1 and 0, totalling 2.5.
                                        int J = (int)((y + 1) * yFactor) - (int)(y * yFactor) + 1;

                                        for (int j = 0; j < J; j++)
                                        {
                                            if (j == J - 1) // Xét dòng cuối cùng 
                                            {
                                                // The last row's weight is the fractional part of
                                                // the span's end; when the end is a whole number,
                                                // this row gets weight 0.
                                                area_y = (y + 1) * yFactor;
                                                area_y = area_y - (float)Math.Floor(area_y);
                                            }
                                            else if (j == 0 && y != 0) // Xét dòng đầu tiên
                                            {
                                                // The first row's weight is the part from the span
                                                // start up to the next whole row. For y = 0 the
                                                // start is 0, so the else branch gives that row
                                                // weight 1.
                                                area_y = (y * yFactor);
                                                area_y = (float)Math.Ceiling(area_y) - area_y;
                                            }
                                            else
                                                area_y = 1; // Những dòng giữa

                                            // Columns are counted and weighted the same way as
                                            // rows, recomputed for each row j; area_x holds the
                                            // column weight.
                                            int I = (int)((x + 1) * xFactor) - (int)(x * xFactor) + 1;

                                            for (int i = 0; i < I; i++)
                                            {
                                                if (i == I - 1) // Dòng cuối cùng
                                                {
                                                    area_x = (x + 1) * xFactor;
                                                    area_x = area_x - (float)Math.Floor(area_x);
                                                }
                                                else if (i == 0 && x != 0) // Dòng đầu tiên
                                                {
                                                    area_x = (x * xFactor);
                                                    area_x = (float)Math.Ceiling(area_x) - area_x;
                                                }
                                                else
                                                    area_x = 1; // Những dòng giữa

                                                int srcX = (int)(x * xFactor + i);
                                                int srcY = (int)(y * yFactor + j);

                                                // The last row or column of a span can fall just
                                                // past the image edge, for example srcY equal to
                                                // height for the final destination row. Such samples
                                                // are skipped and left out of count.
                                                if (srcX >= 0 && srcX < width && srcY >= 0 && srcY < height)
                                                {
                                                    ulong srcOffset = (ulong)(srcX * pixelSize + srcY * srcStride);

                                                    for (int v = 0; v < pixelSize; v++)
                                                        sums[v] += (src[srcOffset + (ulong)v] * area_x * area_y);

                                                    // count sums the weights, so dividing by it below
                                                    // normalises the result; an interior pixel at factor
                                                    // 2.5 has a total weight of 6.25.
                                                    count += (area_x * area_y);
                                                }
                                            }
                                        }

                                        for (int v = 0; v < pixelSize; v++)
                                        {
                                            dst[v] = (byte)(sums[v] / count);
                                        }
                                    }

                                    dst += pixelSize;
                                }
                                dst += dstUnreadedOffset;
                            }
                        }
                        else
                        {
                            // Last valid row and column indices, used to keep the second sample
                            // inside the image at the bottom and right edges.
                            int Y = height - 1;
                            int X = width - 1;

                            for (int y = 0; y < newHeight; y++)
                            {
                                // Maps the destination row to a source position without half-pixel
                                // centring. With yFactor 0.5, y = 3 gives Ys = 1.5, so rows 1 and
                                // 2 are used with aY = bY = 0.5.
                                float Ys = y * yFactor;
                                int Y0 = (int)Ys;
                                // On the last source row the second sample repeats the first, so
                                // reads never pass the image.
                                int Y1 = (Y0 != Y) ? Y0 + 1 : Y0;
                                float bY = Ys - Y0;
                                float aY = 1.0f - bY;

                                byte* pS0 = src + Y0 * srcStride;
                                byte* pS1 = src + Y1 * srcStride;

                                for (int x = 0; x < newWidth; x++)
                                {
                                    float Xs = x * xFactor;
                                    int X0 = (int)Xs;
                                    int X1 = (X0 != X) ? X0 + 1 : X0;
                                    float bX = Xs - X0;
                                    float aX = 1.0f - bX;

                                    // The first channel bytes of the four neighbours; all four
                                    // pointers advance together for each channel below.
                                    byte* pS00 = pS0 + X0 * pixelSize;
                                    byte* pS01 = pS0 + X1 * pixelSize;
                                    byte* pS10 = pS1 + X0 * pixelSize;
                                    byte* pS11 = pS1 + X1 * pixelSize;

                                    for (int i = 0; i < pixelSize; i++)
                                    {
                                        // Interpolates horizontally on both rows, then vertically;
                                        // the horizontal results are truncated to bytes before the
                                        // vertical step.
                                        byte dX0 = (byte)(aX * *(pS00) + bX * *(pS01));
                                        byte dX1 = (byte)(aX * *(pS10) + bX * *(pS11));

                                        *(dst)++ = (byte)(aY * dX0 + bY * dX1);

                                        ++pS00; ++pS01; ++pS10; ++pS11;
                                    }
                                }
                                dst += dstUnreadedOffset;
                            }
                        }
                    }
                    break;

                // Used for both enlarging and shrinking; it samples a 4x4 neighbourhood and never
                // averages larger blocks.
                case InterpolationMethod.Bicubic: // Nội suy song bậc ba
                    {
                        int Y = height - 1;
                        int X = width - 1;

                        // The same computation appears twice: once for one byte per pixel and once
                        // for three RGB channels.
                        if (pixelSize == 1)
                        {
                            for (int y = 0; y < newHeight; y++)
                            {
                                // The half-pixel shift centres the samples. The int cast truncates
                                // toward zero, so y = 0 gives Ys = -0.5, Yi = 0 and Yf = -0.5.
                                float Ys = y * yFactor - .5f;
                                int Yi = (int)Ys;
                                float Yf = Ys - Yi;

                                for (int x = 0; x < newWidth; x++)
                                {
                                    float Xs = x * xFactor - .5f;
                                    int Xi = (int)Xs;
                                    float Xf = Xs - Xi;

                                    float g = 0.0f;

                                    // Rows Yi-1 to Yi+2 and columns Xi-1 to Xi+2 are weighted by
                                    // Interpolation.BiCubicKernel of their offset from the sample
                                    // position.
                                    for (int i = -1; i <= 2; i++)
                                    {
                                        float ky = Interpolation.BiCubicKernel(Yf - i);
                                        int Yii = Yi + i;

                                        // Clamping repeats the border pixels for neighbours that
                                        // fall outside the image.
                                        if (Yii < 0) Yii = 0; else if (Yii > Y) Yii = Y;

                                        for (int j = -1; j <= 2; j++)
                                        {
                                            float kx = ky * Interpolation.BiCubicKernel(j - Xf);
                                            int Xjj = Xi + j;

                                            if (Xjj < 0) Xjj = 0; else if (Xjj > X) Xjj = X;

                                            // With one byte per pixel, the column index is also
                                            // the byte offset within the row.
                                            g += kx * *(src + Yii * srcStride + Xjj);
                                        }
                                    } // i

                                    *dst = (byte)g;
                                    dst++;
                                }
                                dst += dstUnreadedOffset;
                            }
                        }
                        else
                        {
                            for (int y = 0; y < newHeight; y++)
                            {
                                float Ys = y * yFactor - .5f;
                                int Yi = (int)Ys;
                                float Yf = Ys - Yi;

                                for (int x = 0; x < newWidth; x++)
                                {
                                    float Xs = x * xFactor - .5f;
                                    int Xi = (int)Xs;
                                    float Xf = Xs - Xi;

                                    float r = 0.0f;
                                    float g = 0.0f;
                                    float b = 0.0f;

                                    for (int i = -1; i <= 2; i++)
                                    {
                                        float ky = Interpolation.BiCubicKernel(Yf - i);
                                        int Yii = Yi + i;

                                        if (Yii < 0) Yii = 0; else if (Yii > Y) Yii = Y;

                                        for (int j = -1; j <= 2; j++)
                                        {
                                            float kx = ky * Interpolation.BiCubicKernel(j - Xf);
                                            int Xjj = Xi + j;

                                            if (Xjj < 0) Xjj = 0; else if (Xjj > X) Xjj = X;

                                            // Three bytes per pixel; RGB.R, RGB.G and RGB.B give
                                            // each channel's offset within the pixel.
                                            byte* s = src + Yii * srcStride + Xjj * 3;

                                            r += kx * s[RGB.R];
                                            g += kx * s[RGB.G];
                                            b += kx * s[RGB.B];
                                        }
                                    }

                                    // The channel sums are truncated to bytes by the cast.
                                    dst[RGB.R] = (byte)r;
                                    dst[RGB.G] = (byte)g;
                                    dst[RGB.B] = (byte)b;

                                    dst += 3;
                                }
                                dst += dstUnreadedOffset;
                            }
                        }
                    }
                    break;
            }
            // Both bitmaps are unlocked before returning; the source still belongs to the caller
            // and is not disposed here.
            dstImg.UnlockBits(dstData);
            srcImg.UnlockBits(srcData);

            return dstImg;
        }
    }
}
