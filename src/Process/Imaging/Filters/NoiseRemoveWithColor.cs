/*
 * Removes small dark specks from 1-bit, 8-bit indexed or 24-bit RGB bitmaps and returns a new
 * bitmap. Apply copies the source pixels into a new locked bitmap, computes a brightness threshold
 * with CalThreshold for the non-binary formats, then runs one format-specific pass that edits the
 * copy in place. Each pass scans rows left to right. On a candidate pixel (a zero bit, or a value
 * below the threshold) it grows an 8-connected region into the shared px/py lists until the region
 * holds more than noiseSize pixels. A region that stays small is erased or recolored; a larger one
 * makes the scan skip ahead past its dark run. px and py are cleared after each seed, so they hold
 * state only during one region search.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;


using Process.Math;

namespace Process.Imaging.Filters {
    /// <summary>
    /// 노이즈 제거
    /// </summary>
    public sealed class NoiseRemoveWithColor : IFilter {
        /// <summary>
        /// 검색시 찾은 좌표를 입력 받음
        /// </summary>
        public List<int> px;
        /// <summary>
        /// px and py are parallel lists: entry n holds the x and y of the n-th pixel of the current
        /// region. In the 24-bit pass x is a byte offset within the row, not a pixel index.
        /// </summary>
        public List<int> py;
        /// <summary>
        /// 노이즈 제거 사이즈
        /// </summary>
        private int noiseSize = 1;

        /// <summary>
        /// In the 8- and 24-bit passes, values below this count as dark. Apply overwrites it with
        /// CalThreshold's result before those passes, and the value stays set on the instance
        /// afterward.
        /// </summary>
        private int threshold = 128;
        /// <summary>
        /// 8Bit kernel , 노이즈 제거시 필요한 이진화된 배열값
        /// </summary>
        private int[,] kernel = new int[,] { 
            { -1, -1 }, { 0, -1 }, { 1, -1 }, 
            { -1, 0 }, { 0, 0 }, { 1,  0 }, 
            { -1, 1 }, { 0, 1 }, { 1, 1 } 
        };
        /// <summary>
        /// 24Bit kernel
        /// </summary>
        private int[,] kernel24 = new int[,] { 
            { -3, -1 }, { 0, -1 }, { 3, -1 }, 
            { -3, 0 }, { 0, 0 }, { 3, 0 }, 
            { -3, 1 }, { 0, 1 }, { 3, 1 } 
        };

        /// <summary>
        /// 노이즈 제거시 사용될 픽셀 좌표를 초기화 한다.
        /// </summary>
        public NoiseRemoveWithColor() {
            px = new List<int>();
            py = new List<int>();
            px.Clear();
            py.Clear();
        }

        /// <summary>
        /// 생성자, 노이즈 제거 사이즈를 설정한다.
        /// </summary>
        /// <param name="NoiseSize">노이즈 제거 사이즈</param>
        public NoiseRemoveWithColor(int NoiseSize) {
            px = new List<int>();
            py = new List<int>();
            px.Clear();
            py.Clear();
            // Regions of at most this many pixels are treated as noise. With the default of 1,
            // only a pixel with no dark neighbor is removed. With 0 or less, the seed alone
            // already exceeds the limit, so nothing is removed.
            noiseSize = NoiseSize;
        }

        /// <summary>
        /// Any other pixel format throws ArgumentException. The caller's srcImg is unlocked and
        /// disposed here, so it must not be used after the call; the result is the processed copy.
        /// </summary>
        public Bitmap Apply(Bitmap srcImg) {
            int _imgWidth = srcImg.Width;
            int _imgHeight = srcImg.Height;
            /* 지원하지 않는 픽셀 형식인 경우 예외처리 */
            if (srcImg.PixelFormat != PixelFormat.Format1bppIndexed && srcImg.PixelFormat != PixelFormat.Format8bppIndexed && srcImg.PixelFormat != PixelFormat.Format24bppRgb)
                throw new ArgumentException();

            PixelFormat format = srcImg.PixelFormat;
            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, _imgWidth, _imgHeight),
                ImageLockMode.ReadOnly, format);
            Bitmap dstBitmap = format == PixelFormat.Format8bppIndexed ? Image.CreateGrayscaleImage(_imgWidth, _imgHeight) : new Bitmap(_imgWidth, _imgHeight, format);
            BitmapData dstData = dstBitmap.LockBits(new Rectangle(0, 0, _imgWidth, _imgHeight),
                    ImageLockMode.ReadWrite, format);
            // Copying stride times height bytes gives the passes their own buffer to modify while
            // srcData is only read.
            Win32.memcpy(dstData.Scan0, srcData.Scan0, srcData.Stride * _imgHeight);
            /* Binary가 아니면 */
            if (format != PixelFormat.Format1bppIndexed)
                this.threshold = this.CalThreshold(dstData);
            // Exactly one of these passes runs, chosen by the format validated above.
            if (format == PixelFormat.Format1bppIndexed)
                Process1Bit(dstData);
            if (format == PixelFormat.Format8bppIndexed)
                Process8Bit(dstData);
            if (format == PixelFormat.Format24bppRgb)
                Process24Bit(dstData);
            // Both bitmaps are unlocked before srcImg is disposed.
            dstBitmap.UnlockBits(dstData);
            srcImg.UnlockBits(srcData);
            srcImg.Dispose();
            return dstBitmap;
        }

        /// <summary>
        /// 이진화된 한픽셀인 Bit단위 노이즈 제거 한다.(8픽셀 기준)
        /// </summary>
        /// <param name="data">이진화된 이미지 BitmapData</param>
        private unsafe void Process1Bit(BitmapData data) {
            int _imgWidth = data.Width;
            int _imgHeight = data.Height;
            double width = (double)_imgWidth;
            // canBits is the number of bytes that hold one row's pixels. For example, width 20
            // gives 3 bytes, the last one partly used.
            int canBits = (int)System.Math.Ceiling(width / 8);
            int _stride = data.Stride;
            int nX;
            int srchCnt;
            int i, x, y, j;
            // ncnt records the largest x on the seed's row that was added to the region, so the
            // scan can later jump past pixels already covered.
            int ncnt = 0;
            int nTemp;
            byte nIdx;
            byte addr;
            int tempAddr;

            byte* ptr = (byte*)data.Scan0.ToPointer();

            for (y = 0; y < _imgHeight; y++) {
                x = 0;
                for (nX = 0; nX < canBits; nX++) {
                    for (j = 0; j < 8 && x < _imgWidth; x++, j++) {
                        // Pixels are packed most significant bit first: pixel x sits in byte x/8
                        // under mask 0x80 >> (x%8).
                        addr = (byte)(*(ptr + (nX + y * _stride)) & (0x80 >> j));
                        if (addr == 0)  /* 찾으면  */
                        {
                            px.Add(x);
                            py.Add(y);
                            srchCnt = px.Count;
                            // Breadth-first growth: srchCnt is refreshed after each entry is
                            // expanded, so i goes on to entries added by earlier expansions.
                            // Growth stops once the list holds more than noiseSize pixels.
                            for (i = 0; i < srchCnt && srchCnt <= this.noiseSize; i++) {
                                for (int k = 0; k < 9; k++) {
                                    int tmpX = px[i] + kernel[k, 0];
                                    int tmpY = py[i] + kernel[k, 1];
                                    // nTemp starts as the byte of the center pixel, and the two
                                    // cases below move it when a left or right neighbor falls in
                                    // the adjacent byte. Example: px[i]=8 is bit 0 of byte 1, and
                                    // its left neighbor x=7 gets nTemp 0 and nIdx 7.
                                    nTemp = px[i] / 8;
                                    nIdx = (byte)(tmpX % 8); /* 0 ~ 7 */
                                    byte nRemain = (byte)(px[i] % 8);/* 0 ~ 7 */
                                    // k%3 equal to 0 selects the kernel's left column and k%3
                                    // equal to 2 its right column.
                                    if (nRemain == 0 && (k % 3) == 0) {
                                        nTemp = nTemp + kernel[k, 0];
                                        nIdx = 7;
                                    } else if (nRemain == 7 && (k % 3) == 2) {
                                        nTemp = nTemp + kernel[k, 0];
                                        nIdx = 0;
                                    }
                                    // Neighbors outside the image are rejected before any memory
                                    // is read.
                                    if (tmpX >= 0 && tmpX < _imgWidth && tmpY >= 0 && tmpY < _imgHeight) {
                                        addr = (byte)(*(ptr + (nTemp + (tmpY * _stride))) & (0x80 >> nIdx));
                                        if (addr == 0) {
                                            bool checkDuplicate = true;
                                            // A neighbor is added only if it is not already among
                                            // the first srchCnt entries.
                                            for (int z = 0; z < srchCnt && checkDuplicate != false; z++) {
                                                if (tmpX == px[z] && tmpY == py[z])
                                                    checkDuplicate = false;
                                            }
                                            if (checkDuplicate == true) {
                                                if (tmpX > ncnt && tmpY == y)
                                                    ncnt = tmpX;
                                                px.Add(tmpX);
                                                py.Add(tmpY);
                                            }
                                        }
                                    }

                                }
                                srchCnt = px.Count;
                            }
                            // Small region: every one of its bits is set to 1, so the scan later
                            // in this row or in later rows no longer sees it as a candidate.
                            if (srchCnt <= this.noiseSize) {
                                for (int z = 0; z < srchCnt; z++) {
                                    int temp = px[z] / 8;
                                    int index = px[z] % 8;
                                    tempAddr = temp + (py[z] * _stride);
                                    *(ptr + tempAddr) = (byte)(*(ptr + tempAddr) | (byte)(0x80 >> index));
                                }
                            } else {
                                // Large region: ncnt is pushed along the seed's row over
                                // consecutive zero bits, so scanning resumes after the whole run.
                                bool notNoise = true;
                                while (ncnt < _imgWidth && notNoise != false) {
                                    nTemp = ncnt / 8;
                                    nIdx = (byte)(ncnt % 8);
                                    tempAddr = nTemp + (y * _stride);
                                    addr = (byte)(*(ptr + tempAddr) & (0x80 >> nIdx));
                                    if (addr == 0) {
                                        ++ncnt;
                                    } else {
                                        notNoise = false;
                                    }
                                }
                            }
                            px.Clear();
                            py.Clear();
                        }
                        // The scan jumps to ncnt. nX moves by the number of byte boundaries
                        // crossed, and j moves to the bit within the new byte. The for loop's
                        // increments then advance one more pixel: x=3 and ncnt=20 give nX+=2,
                        // x=20, j=4, and scanning continues at x=21.
                        if (ncnt > x) {
                            nX = nX + (ncnt / 8 - x / 8);
                            x = ncnt;
                            j = ncnt % 8;
                        }
                        // Resetting ncnt for every pixel means a jump uses only positions found
                        // from the current seed.
                        ncnt = 0;
                    }
                }
            }
        }

        /// <summary>
        /// 이진화된 한픽셀인 8Bit단위 노이즈 제거 한다.(8픽셀 기준)
        /// </summary>
        /// <param name="data">이진화된 이미지 BitmapData</param>
        private unsafe void Process8Bit(BitmapData data) {
            int _imgWidth = data.Width;
            int _imgHeight = data.Height;
            int _stride = data.Stride;
            int i;
            int x;
            int y;
            // j plays the role of ncnt in the 1-bit pass: the furthest same-row x reached from the
            // current seed.
            int j = 0;

            byte* ptr = (byte*)data.Scan0.ToPointer();

            for (y = 0; y < _imgHeight; y++) {
                x = 0;
                while (x < _imgWidth) {
                    // There is one byte per pixel, and a value below the threshold is a candidate.
                    if (*(ptr + x + (y * _stride)) < this.threshold)  /* 찾으면  */
                    {
                        px.Add(x);
                        py.Add(y);
                        int srchCnt = px.Count;
                        for (int z = 0; z < srchCnt && srchCnt <= this.noiseSize; z++) {
                            for (i = 0; i < 9; i++) {
                                int tmpX = px[z] + kernel[i, 0];
                                int tmpY = py[z] + kernel[i, 1];
                                if (tmpX >= 0 && tmpX < _imgWidth && tmpY >= 0 && tmpY < _imgHeight) {
                                    if (*(ptr + tmpX + (tmpY * _stride)) < this.threshold) {
                                        bool checkDuplicate = true;
                                        for (int k = 0; k < srchCnt && checkDuplicate != false; k++) {
                                            if (tmpX == px[k] && tmpY == py[k])
                                                checkDuplicate = false;
                                        }
                                        if (checkDuplicate == true) {
                                            if (tmpX > j && tmpY == y)
                                                j = tmpX;
                                            px.Add(tmpX);
                                            py.Add(tmpY);
                                        }
                                    }
                                }

                            }
                            srchCnt = px.Count;
                        }
                        if (srchCnt <= this.noiseSize) {
                            // max and count are declared outside the per-pixel loop. Each region
                            // pixel therefore gets the integer mean of every at-or-above-threshold
                            // neighbor value gathered so far for this region, including values
                            // already written for earlier region pixels.
                            int max = 0, count = 0;
                            for (int z = 0; z < srchCnt; z++) {
                                for (i = 0; i < 9; i++) {
                                    int tmpX = px[z] + kernel[i, 0];
                                    int tmpY = py[z] + kernel[i, 1];
                                    if (tmpX >= 0 && tmpX < _imgWidth && tmpY >= 0 && tmpY < _imgHeight) {
                                        if (*(ptr + tmpX + (tmpY * _stride)) >= this.threshold) {
                                            max += *(ptr + tmpX + (tmpY * _stride));
                                            ++count;
                                        }
                                    }
                                }
                                // A pixel keeps its value while no bright neighbor has been
                                // counted.
                                if (count > 0) {
                                    *(ptr + px[z] + (py[z] * _stride)) = (byte)(max / count);
                                }
                            }
                        } else {
                            // Large region: j advances along the seed's row while values stay
                            // below the threshold.
                            bool notNoise = true;
                            while (j < _imgWidth && notNoise != false) {
                                if (*(ptr + j + (y * _stride)) < this.threshold) {
                                    ++j;
                                } else {
                                    notNoise = false;
                                }
                            }
                        }
                        px.Clear();
                        py.Clear();
                    }

                    // Scanning resumes after the furthest covered x; ++x then steps one pixel past
                    // it.
                    if (j > x) {
                        x = j;
                    }
                    ++x;
                    j = 0;
                }
            }
        }


        /// <summary>
        /// 24비트 컬러 이미지에 대한 노이즈 제거
        /// </summary>
        /// <param name="data">24비트 컬러 이미지 BitmapData</param>
        private unsafe void Process24Bit(BitmapData data) {
            int _imgWidth = data.Width;
            int _imgHeight = data.Height;
            // len is the byte count of a row's pixels. x and all region coordinates are byte
            // offsets stepping by 3, and kernel24 shifts horizontally by 3 bytes so it still
            // addresses whole pixels. Example: the pixel at offset 6 has left and right neighbors
            // at offsets 3 and 9.
            int len = _imgWidth * 3;
            int stride = data.Stride;
            int i;
            int x;
            int y;
            int j = 0;
            // xPos and yPos collect the region plus its 3x3 surroundings, the set of pixels to be
            // recolored.
            List<int> xPos = new List<int>();
            List<int> yPos = new List<int>();
            byte* ptr = (byte*)data.Scan0.ToPointer();

            for (y = 0; y < _imgHeight; y++) {
                x = 0;
                while (x < len) {
                    int index = x + (y * stride);
                    // Brightness is the integer mean of the three channel bytes.
                    int tmpColor = (*(ptr + index) + *(ptr + index + 1) + *(ptr + index + 2)) / 3;
                    if (tmpColor < this.threshold)  /* 찾으면  */
                    {
                        px.Add(x);
                        py.Add(y);
                        int srchCnt = px.Count;
                        for (i = 0; i < srchCnt && srchCnt <= this.noiseSize; i++) {
                            for (int z = 0; z < 9; z++) {
                                int tmpX = px[i] + kernel24[z, 0];
                                int tmpY = py[i] + kernel24[z, 1];
                                if (tmpX >= 0 && tmpX < len && tmpY >= 0 && tmpY < _imgHeight) {
                                    index = tmpX + (tmpY * stride);
                                    tmpColor = (*(ptr + index) + *(ptr + index + 1) + *(ptr + index + 2)) / 3;
                                    if (tmpColor < this.threshold) {
                                        bool checkDuplicate = true;
                                        for (int k = 0; k < srchCnt && checkDuplicate != false; k++) {
                                            if (tmpX == px[k] && tmpY == py[k])
                                                checkDuplicate = false;
                                        }
                                        if (checkDuplicate == true) {
                                            if (tmpX > j && tmpY == y)
                                                j = tmpX;
                                            px.Add(tmpX);
                                            py.Add(tmpY);
                                        }
                                    }
                                }
                            }
                            srchCnt = px.Count;
                        }

                        /* 검색된 픽셀의 수가 노이즈 크기보다 작을 경우에는 노이즈를 제거함 */
                        if (srchCnt <= this.noiseSize) {
                            // The region is dilated by one pixel and each position is stored once.
                            // tmpCnt is refreshed after each region pixel, so the duplicate check
                            // covers everything added so far.
                            int tmpCnt = 0;
                            for (int z = 0; z < srchCnt; z++) {
                                for (int m = 0; m < 9; m++) {
                                    int tmpX = px[z] + kernel24[m, 0];
                                    int tmpY = py[z] + kernel24[m, 1];
                                    if (tmpX >= 0 && tmpX < len && tmpY >= 0 && tmpY < _imgHeight) {
                                        bool checkDuplicate = true;
                                        for (int k = 0; k < tmpCnt && checkDuplicate != false; k++) {
                                            if (tmpX == xPos[k] && tmpY == yPos[k]) {
                                                checkDuplicate = false;
                                                break;
                                            }
                                        }
                                        if (checkDuplicate == true) {
                                            xPos.Add(tmpX);
                                            yPos.Add(tmpY);
                                        }
                                    }
                                }
                                tmpCnt = xPos.Count;
                            }
                            // Each collected pixel takes, per channel, the mean of those neighbors
                            // that are at or above the threshold and brighter than the pixel
                            // itself. Unlike the 8-bit pass, the sums restart for every pixel. A
                            // pixel with no such neighbor keeps its color.
                            for (int c = 0; c < tmpCnt; c++) {
                                int max = 0, max1 = 0, max2 = 0, count = 0;

                                index = xPos[c] + (yPos[c] * stride);
                                int tmpClor = (*(ptr + index) + *(ptr + index + 1) + *(ptr + index + 2)) / 3;

                                for (i = 0; i < 9; i++) {
                                    int tmpX = xPos[c] + kernel24[i, 0];
                                    int tmpY = yPos[c] + kernel24[i, 1];
                                    if (tmpX >= 0 && tmpX < len && tmpY >= 0 && tmpY < _imgHeight) {
                                        index = tmpX + (tmpY * stride);
                                        tmpColor = (*(ptr + index) + *(ptr + index + 1) + *(ptr + index + 2)) / 3;
                                        if ((tmpColor) >= this.threshold) {
                                            if (tmpColor > tmpClor) {
                                                max += *(ptr + index);
                                                max1 += *(ptr + index + 1);
                                                max2 += *(ptr + index + 2);
                                                ++count;
                                            }
                                        }
                                    }
                                }
                                if (count > 0) {
                                    index = xPos[c] + yPos[c] * stride;
                                    *(ptr + index) = (byte)(max / count);
                                    *(ptr + index + 1) = (byte)(max1 / count);
                                    *(ptr + index + 2) = (byte)(max2 / count);
                                }
                            }
                        } else {
                            // Large region: j advances by whole pixels along the seed's row while
                            // their brightness stays below the threshold.
                            bool notNoise = true;
                            while (j < len && notNoise != false) {
                                int index2 = j + (y * stride);
                                int tmpColor2 = (*(ptr + index2) + *(ptr + index2 + 1) + *(ptr + index2 + 2)) / 3;
                                if (tmpColor2 < this.threshold) {
                                    j += 3;
                                } else {
                                    notNoise = false;
                                }
                            }
                        }
                        px.Clear();
                        py.Clear();
                        // xPos and yPos are cleared together with px and py, so each seed starts
                        // from empty lists.
                        xPos.Clear();
                        yPos.Clear();
                    }

                    // The scan resumes after the furthest covered offset, then x += 3 moves one
                    // pixel past it.
                    if (j > x) {
                        x = j;
                    }
                    x += 3;
                    j = 0;
                }
            }
        }

        /// <summary>
        /// Builds a histogram of all pixel bytes. It takes one level where the lower half of the
        /// histogram falls off and another at the brightest well-populated level, and returns their
        /// midpoint, or 128 when that midpoint is 0 or not below 256.
        /// </summary>
        public unsafe int CalThreshold(BitmapData data) {
            int width = data.Width;
            int height = data.Height;
            int bytePerPixel = data.PixelFormat == PixelFormat.Format8bppIndexed ? 1 : 3;
            int len = width * bytePerPixel;
            // fixseg is the row padding skipped after each row's len bytes. For 24-bit data each
            // channel byte counts as its own sample.
            int fixseg = data.Stride - len;
            // mThreshold is half of width plus height; for example, 640x480 gives 560. A level
            // counts as populated only above this count.
            long mThreshold = (width + height) >> 1;
            long[] his = new long[256];

            byte* pdata = (byte*)(void*)data.Scan0;
            for (int j = 0; j < height; j++) {
                for (int i = 0; i < len; i++) {
                    his[(*(pdata++))] += 1;
                }
                pdata += fixseg;
            }

            long divmin = long.MinValue;
            long divmax = long.MaxValue;

            // Over levels 0 to 127, divmin ends as the largest count and divmax as the smallest
            // nonzero count, and divcenter is their midpoint.
            for (int t = 0; t < 128; t++) {
                if (his[t] > divmin)
                    divmin = his[t];

                if ((his[t] < divmax) && (his[t] > 0))
                    divmax = his[t];
            }

            long divcenter = (divmin + divmax) >> 1;

            for (int t = 128; t < 256; t++) {
                if (his[t] > divmin)
                    divmin = his[t];

                if ((his[t] < divmax) && (his[t] > 0))
                    divmax = his[t];
            }


            //최소분포값
            int t0 = 0;
            bool searching = true;
            // Finds a level whose count is above divcenter while the next level's count is below
            // it. Because t0++ runs once more after the match, t0 stops one past that level. With
            // no match t0 ends at 127.
            for (; t0 < 127 && searching != false; t0++) {
                if (his[t0] > divcenter && his[t0 + 1] < divcenter)
                    searching = false;
            }

            searching = true;
            // From there the search keeps descending while counts fall. t0 again stops one past
            // the first level whose count does not exceed the next, and that gives mincnt.
            for (; t0 < 127 && searching != false; t0++) {
                if (his[t0] <= his[t0 + 1])
                    searching = false;
            }

            long mincnt = t0;

            //최대분포값
            int maxdiv = 255;
            searching = true;
            // maxdiv becomes the highest level whose count exceeds mThreshold, or 0 if no level
            // does.
            while (maxdiv > 0 && searching != false) {
                if (his[maxdiv] > mThreshold)
                    searching = false;
                else
                    --maxdiv;
            }

            long maxcnt = maxdiv;

            // Example: mincnt 40 and maxcnt 200 give 120.
            int emin = (int)((maxcnt + mincnt) >> 1);

            if (emin > 0 && emin < 256)
                return emin;

            return 128;
        }
    }
}
