/*
 * Estimates where the bright content of an image lies by counting pixels brighter than a threshold
 * along rows and along columns. GetBorder takes Top and Bottom from the row counts. It then counts
 * columns only between those rows, smooths that column profile and rescales it to 0–255, and reads
 * Left, Right and a dark valley between them (Center) from it. The values come back in the nested
 * Border struct, with Width and Height computed from the edges.
 */
using Process.Math;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    public class BorderDetect
    {
        /// <summary>
        /// 获取怪边值（上下左右中心）
        /// </summary>
        /// <param name="srcImg">待处理图像</param>
        /// <returns>返回怪边值对像</returns>
        public Border GetBorder(Bitmap srcImg)
        {
            // Input that is not 8bpp indexed is converted to grey on a clone, so the caller's
            // bitmap is left alone in that case; the later LockBits always requests 8bpp indexed.
            if (srcImg.PixelFormat != PixelFormat.Format8bppIndexed)
            {
                IFilter Grayscale = new GrayscaleBT709();
                srcImg = Grayscale.Apply(Image.Clone(srcImg));
            }

            Border result = new Border();

            Threshold Thre = new Threshold();
            // Every bright/dark test below compares a single byte against this threshold.
            int threshold = Thre.GetThreshold(Image.Clone(srcImg));

            int width = srcImg.Width;
            int height = srcImg.Height;

            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed);

            //判断是否为8位灰度图
            int pixelSize = srcImg.PixelFormat == PixelFormat.Format8bppIndexed ? 1 : 3;

            //计算偏移值
            int offset = srcData.Stride - width * pixelSize;

            int xx = 0;

            long[] hrzInt = new long[width];

            long[] verInt = new long[height];

            unsafe
            {
                //源图像指针
                byte* src = (byte*)srcData.Scan0.ToPointer();
                int r = 0;
                int g = 0;
                int b = 0;

                for (int x = 0; x < height; x++)
                {
                    verInt[x] = 0;
                }

                int stride = srcData.Stride;

                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++)
                    {
                        // r, g and b all read the same byte, so xx equals that byte. verInt[y]
                        // ends up as the number of pixels in row y brighter than the threshold.
                        r = *src;
                        g = *src;
                        b = *src;

                        xx = (r + g + b) / 3;
                        if (xx > threshold)
                            verInt[y]++;

                        //移动指针
                        src += pixelSize;
                    }
                    src += offset;
                }

                long whiteMax = 0;

                for (int xc = 0; xc < verInt.Length; xc++)
                    if (whiteMax < verInt[xc])
                        whiteMax = verInt[xc];

                int top = 0;
                // A row counts as content when it has at least 90% of the brightest row's count;
                // with whiteMax 800, a row needs 720. Top is searched only in the upper half and
                // stays 0 if no row qualifies. Bottom is searched from the last row up through the
                // lower half and stays at height if none qualifies.
                for (int xc = 0; xc < verInt.Length * 0.5; xc++)
                {
                    if (verInt[xc] >= whiteMax * 0.9)
                    {
                        top = xc;
                        break;
                    }
                }

                result.Top = top;
                int bottom = height;

                for (int xc = verInt.Length - 1; xc > verInt.Length * 0.5; xc--)
                {
                    if (verInt[xc] >= whiteMax * 0.9)
                    {
                        bottom = xc;
                        break;
                    }
                }

                result.Bottom = bottom;

                // Column counts cover rows top to bottom - 1 only, starting the pointer at row
                // top. The loop names are swapped here: x is the row and y is the column.
                src = (byte*)srcData.Scan0.ToPointer() + top * stride;
                for (int x = 0; x < width; x++)
                {
                    hrzInt[x] = 0;
                }

                for (int x = top; x < bottom; x++)
                {
                    for (int y = 0; y < width; y++)
                    {
                        r = *src;
                        g = *src;
                        b = *src;

                        xx = (r + g + b) / 3;
                        if (xx > threshold)
                            hrzInt[y]++;

                        //移动指针
                        src += pixelSize;
                    }
                    //源图像移动offset
                    src += offset;
                }

                int k;
                int s = 10;
                // Each entry becomes the integer mean of a 10-wide window starting 5 to its left,
                // clamped to the array ends; i = 2 averages entries 0..9. Results are written back
                // in place, so windows for later i include values already smoothed. A width under
                // 10 makes j negative.
                for (int i = 0; i < hrzInt.Length; i++)
                {
                    int j = 0;

                    long tempSum = 0;

                    if (i - s / 2 < 0)
                        j = 0;
                    else
                        j = i - s / 2;

                    if (j + s >= hrzInt.Length)
                    {
                        j = hrzInt.Length - s;
                    }

                    for (k = j; k < j + s; k++)
                    {
                        tempSum += hrzInt[k];
                    }

                    tempSum /= s;

                    hrzInt[i] = tempSum;
                }

                long max = 0;

                for (int i = 0; i < hrzInt.Length; i++)
                {
                    if (max < hrzInt[i])
                        max = hrzInt[i];
                }

                float temp = 0.0f;

                for (int i = 0; i < hrzInt.Length; i++)
                {
                    temp = hrzInt[i];
                    // Rescaling makes the largest column value 255, so the grey threshold also
                    // serves as the cut-off on this profile.
                    temp = temp / max * 255;
                    hrzInt[i] = (long)temp;
                }

                // Left is the first column from index 1 within the first quarter that is above the
                // threshold, and stays 0 if none is. Right is the last such column, searched down
                // to the first quarter, and stays at the array length if none is.
                for (int x = 1; x < hrzInt.Length * 0.25; x++)
                {
                    if (hrzInt[x] > threshold)
                    {
                        result.Left = x;
                        break;
                    }
                }

                result.Right = hrzInt.Length;

                for (int x = hrzInt.Length - 1; x > hrzInt.Length * 0.25; x--)
                {
                    if (hrzInt[x] > threshold)
                    {
                        result.Right = x;
                        break;
                    }
                }

                long whiteMin = 255;

                // Center starts at 255, the same number as whiteMin. It moves to the darkest
                // below-threshold column between Left plus 10% of the span and 90% of Right; with
                // Left 100 and Right 900, columns 180 to 809 are searched.
                result.Center = (int)whiteMin;
                for (int x = result.Left + (int)((result.Right - result.Left) * 0.1); x < result.Right * 0.9; x++)
                {
                    if (whiteMin > hrzInt[x] && hrzInt[x] < threshold)
                    {
                        whiteMin = hrzInt[x];
                        result.Center = x;
                    }
                }

                // If that minimum lies on the first searched column or on (int)(Right * 0.9), the
                // midpoint is used instead; with Left 100 and Right 900 that is 500.
                if (result.Center == result.Left + (int)((result.Right - result.Left) * 0.1) || result.Center == (int)(result.Right * 0.9))
                {
                    result.Center = (result.Right - result.Left) / 2 + result.Left;
                }

                srcImg.UnlockBits(srcData);
                // This disposes whatever srcImg refers to: the grey clone after a conversion, but
                // the caller's own bitmap when the input was already 8bpp indexed.
                srcImg.Dispose();
            }

            result.Width = result.Right - result.Left;

            result.Height = result.Bottom - result.Top;

            return result;
        }

        /// <summary>
        /// 怪边值包含（上下左右横向偏移和纵向偏移数据）
        /// </summary>
        public struct Border
        {
            /// <summary>
            /// 上怪边值
            /// </summary>
            public int Top;
            /// <summary>
            /// 下怪边值
            /// </summary>
            public int Bottom;
            /// <summary>
            /// 左怪边值
            /// </summary>
            public int Left;
            /// <summary>
            /// 右怪边值
            /// </summary>
            public int Right;
            /// <summary>
            /// 中间值
            /// </summary>
            public int Center;
            /// <summary>
            /// 图像宽度值
            /// </summary>
            public int Width;
            /// <summary>
            /// 图像高度值
            /// </summary>
            public int Height;
        }
    }
}
