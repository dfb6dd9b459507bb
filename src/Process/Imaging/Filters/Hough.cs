/*
 * Estimates the skew angle of an image with a Hough line transform limited to angles near
 * horizontal and vertical. The image is cloned, resized and passed through a Canny edge detector.
 * Each edge pixel brighter than 128 then votes into houghMap for every allowed angle, at its
 * line's distance from the image centre. FindRadius takes the strongest cell's angle as peak. For
 * the result, it takes the angle with the most cells above half that strongest count; both are
 * mapped into -45..45 degrees. Only the constructors that take a bitmap run this analysis.
 */
using Process.Math;
using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    public unsafe class Hough
    {
        /// <summary>
        /// Fraction of the strongest vote count that a cell must exceed to be counted in
        /// FindRadius's angle histogram.
        /// </summary>
        private const double THRESHOLD = 0.5;
        private const int RATIO = 4;
        /// <summary>
        /// 最小霍夫值映射域
        /// </summary>
        private const int houghMin = 0;
        /// <summary>
        /// 最大霍夫值映射
        /// </summary>
        private const int houghHeight = 1800;
        /// <summary>
        /// Theta单位步长值
        /// </summary>
        private const double thetaStep = System.Math.PI / houghHeight;
        /// <summary>
        /// 间隔角度值
        /// </summary>
        private int intervalDegree;
        /// <summary>
        /// 长度v=映射域 宽度u=数量
        /// </summary>
        private long[,] houghMap;
        /// <summary>
        /// 正弦值图像映射域
        /// </summary>
        private float[] sinMap;
        /// <summary>
        /// 余弦值图像映射域
        /// </summary>
        private float[] cosMap;
        /// <summary>
        /// 偏斜值
        /// </summary>
        private float skew;

        /// <summary>
        /// 最大峰值
        /// </summary>
        private float peak;

        /// <summary>
        /// 获取偏斜值
        /// </summary>
        public float GetSkew
        {
            get
            {
                return skew;
            }
        }

        /// <summary>
        /// 获取峰值
        /// </summary>
        public float GetPeak
        {
            get
            {
                // peak is kept in tenths of a degree, while GetSkew is in degrees.
                return peak;
            }
        }
        /// <summary>
        /// 初始化矫正函数
        /// </summary>
        public Hough()
        {
            intervalDegree = 100;
        }
        /// <summary>
        /// 初始化矫正函数
        /// </summary>
        /// <param name="srcImg">待矫正图像</param>
        public Hough(Bitmap srcImg)
        {
            intervalDegree = 100;
            ProcessImage(srcImg);
        }
        /// <summary>
        /// 初始化矫正函数
        /// </summary>
        /// <param name="srcImg">待矫正图像</param>
        /// <param name="interval">矫正间隔值</param>
        public Hough(Bitmap srcImg, float interval)
        {
            intervalDegree = 100;
            // interval is given in degrees and stored in tenths, and only values from 1 to 45 are
            // accepted: 2.5 becomes 25, while 0.5 or 60 keep the default of 100 (10 degrees).
            if (interval >= 1.0 && interval <= 45.0)
            {
                intervalDegree = (int)(interval * 10);
            }
            ProcessImage(srcImg);
        }
        /// <summary>
        /// 处理正弦值余弦值一一对比数据
        /// </summary>
        private void MapSinCos()
        {
            sinMap = new float[houghHeight];
            cosMap = new float[houghHeight];
            // Angle index i stands for i * 0.1 degrees, so the tables run from 0 to 179.9 degrees
            // and no trig call is needed per edge pixel.
            for (int i = 0; i < houghHeight; i++)
            {
                sinMap[i] = (float)System.Math.Sin(i * thetaStep);
                cosMap[i] = (float)System.Math.Cos(i * thetaStep);
            }
        }
        /// <summary>
        /// 霍夫变换矫正算法
        /// </summary>
        /// <param name="srcImg">待矫正图像</param>
        private void ProcessImage(Bitmap srcImg)
        {
            MapSinCos();
            IFilter canny = new CannyEdgeDetector();
            IFilter rsz = new Resize(30, InterpolationMethod.NearestNeighbor);
            Bitmap lastBit = canny.Apply(rsz.Apply(Image.Clone(srcImg)));
            int width = lastBit.Width;
            int height = lastBit.Height;
            int width2 = width >> 1;
            int height2 = height >> 1;
            BitmapData lastData = lastBit.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, lastBit.PixelFormat);
            Bitmap destBitmap = lastBit.PixelFormat == PixelFormat.Format8bppIndexed
                ? Image.CreateGrayscaleImage(width, height)
                : new Bitmap(width, height, lastBit.PixelFormat);
            BitmapData destData = destBitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, lastBit.PixelFormat);
            Win32.memcpy(destData.Scan0, lastData.Scan0, lastData.Stride * height);
            destBitmap.UnlockBits(destData);
            //处理后的图像偏移值
            int offset = lastData.Stride - width;

            //计算出图像的对角线长度
            int maxDist = (int)(System.Math.Sqrt(2.0) * System.Math.Max(width, height));

            //由于霍夫变换的映射域上可能区域为（-Dmin~+Dmax）,为了方便计算所以将映射域转为（0~Dmin+Dmax）
            int maxDist2 = maxDist << 1;

            //产生一个霍夫变换映射点对象数组
            houghMap = new long[maxDist2, houghHeight];

            //指向处理图像的指针
            byte* lastPtr = (byte*)lastData.Scan0.ToPointer();

            //处理角度间隔值
            int interval = intervalDegree;
            // The allowed bands, in tenths of a degree, are [0, interval], (900 - d, 900 + d) and
            // [1800 - d, 1800), clamped to stay within 45 degrees of 0, 90 and 180. With the
            // default d = 100 they are 0–100, 801–999 and 1700–1799.
            if (interval > 450) interval = 450;
            if (interval < 0) interval = 0;
            int part2Min = 900 - intervalDegree;
            if (part2Min < 450) part2Min = 450;
            if (part2Min > 900) part2Min = 900;
            int part2Max = 900 + intervalDegree;
            if (part2Max < 900) part2Max = 900;
            if (part2Max > 1350) part2Max = 1350;
            int part1Max = houghHeight - intervalDegree;
            if (part1Max > houghHeight) part1Max = houghHeight;
            if (part1Max < 1350) part1Max = 1350;
            for (int posY = 0; posY < height; posY++)
            {
                for (int posX = 0; posX < width; posX++)
                {
                    // The pointer advances one byte per pixel, and offset = stride - width skips
                    // the row padding, so the edge image is read as 8 bits per pixel.
                    if (*lastPtr > 128)  //对于边缘的前景点
                    {
                        for (int k = 0; k < houghHeight; k++) //每隔0.1度计算一次[0,pi]
                        {
                            if ((k >= 0 && k <= interval)
                                || (k > part2Min && k < part2Max)
                                || (k >= part1Max && k < houghHeight))
                            {
                                //根据以下公式，可求一个距离值，该值为相对原点的偏移（左负右正）
                                int n = (int)(cosMap[k] * (posX - width2) + sinMap[k] * (posY - height2)) + maxDist;
                                // n is the line's signed distance from the image centre, shifted
                                // by maxDist so it can be used as a row index. For a 200 x 100
                                // image, maxDist is 282 and houghMap has 564 rows.
                                if (n >= 0 && n < maxDist2)
                                {
                                    houghMap[n, k]++; //对该点垂线上的点进行映射域上统计
                                }
                            }
                        }
                    }
                    lastPtr++;
                }
                lastPtr += offset;
            }
            lastBit.UnlockBits(lastData);
            lastBit.Dispose();
            skew = FindRadius();
        }

        /// <summary>
        /// 找出查斜角度
        /// </summary>
        /// <returns></returns>
        private float FindRadius()
        {
            int height = houghMap.GetLength(1);//映射域的高度值
            int width = houghMap.GetLength(0);//映射域的宽度值
            long max = 0;//最大统计值
            //扫描所有映射域中上显示最多的像素点
            for (int u = 0; u < width; u++)
                for (int v = 0; v < height; v++)
                {
                    // Strict > keeps the first cell reached in u-then-v order when counts tie;
                    // peak records only that cell's angle index v.
                    if (houghMap[u, v] > max)
                    {
                        max = houghMap[u, v];
                        peak = v;
                    }
                }
            //转化为-45~45度（单位0.1度）
            if (peak > 450 && peak < 1350)
            {
                //45~135 -> 45~-45
                peak = 900 - peak;
            }
            else if (peak <= 450)
            {
                //0~45 -> 0~-45
                peak = -peak;
            }
            else if (peak >= 1350)
            {
                //135~180 -> 45~0
                peak = houghHeight - peak;
            }
            //散射计算
            int threadHold = (int)(max * THRESHOLD);
            // hist[v] counts how many distance cells at angle v exceed half the maximum, so an
            // angle wins by holding many strong lines rather than one very strong line.
            int[] hist = new int[houghHeight];
            for (int u = 0; u < width; u++)
            {
                for (int v = 0; v < height; v++)
                {
                    if (houghMap[u, v] > threadHold)
                    {
                        hist[v]++;
                    }
                }
            }

            //峰值角度
            int index = 0;
            // Ties keep the lowest angle index, since only a strictly larger count replaces index.
            for (int i = 0; i < hist.Length; i++)
            {
                if (hist[i] > hist[index])
                {
                    index = i;
                }
            }

            // The index is mapped to signed tenths of a degree the same way as peak: 905 gives -5,
            // 20 gives -20 and 1790 gives 10. Dividing by 10 then gives degrees, so -5 becomes
            // -0.5.
            if (index > 450 && index < 1350)
            {
                index = 900 - index;
            }
            else if (index <= 450)
            {
                index = -index;
            }
            else if (index >= 1350)
            {
                index = houghHeight - index;
            }


            return (float)(index / (double)10);
        }
    }
}
