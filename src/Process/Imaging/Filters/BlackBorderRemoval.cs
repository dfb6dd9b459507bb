/*
 * Clears dark areas that touch the image edge by flood-filling inward from edge seed pixels,
 * changing the bitmap in place. Apply gets a brightness threshold from Threshold and locks the
 * pixels. For each seed it runs a breadth-first fill over 8-connected neighbours: the current
 * frontier lives in the px/py fields and the next one in local lists, which are swapped in after
 * each pass. Separate branches handle 1-bit, 8-bit indexed and 24-bit RGB layouts. Any other pixel
 * format matches no branch, and the image comes back unchanged.
 */
using Process.Math;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Apply uses the px/py fields as its working frontier, so two Apply calls running at once on
    /// one instance would share and overwrite those lists.
    /// </summary>
    public class BlackBorderRemoval : IFilter //外侧黑框去除
    {
        /// <summary>
        /// 邻域大小
        /// </summary>
        int m_gab = 5;
        //图像里的填充色
        Color m_fillColor = Color.White;
        //图像阈值
        private int threshold = 128;
        //所要闭合操作的对象在x轴的坐标
        public List<int> px = new List<int>();
        //所要闭合操纵的对象在y轴上的坐标
        public List<int> py = new List<int>();
        //欲修改像素点的原色
        private Color beforColor = Color.Black;
        //欲修改像素点的新色
        private Color newColor = Color.White;
        //遍历数组
        private int[,] kernel = new int[,]{
            {-1,-1},{0,-1},{1,-1},{-1,0},{1,0},{-1,1},{0,1},{1,1}
        };

        /// <summary>
        /// 去除外侧黑边
        /// </summary>
        public BlackBorderRemoval()
        {
        }

        /// <summary>
        /// 去除外侧黑边
        /// </summary>
        /// <param name="Gab">邻域值</param>
        public BlackBorderRemoval(int Gab)
        {
            m_gab = Gab;
        }

        /// <summary>
        /// 去除外侧黑边
        /// </summary>
        /// <param name="Gab">邻域值</param>
        /// <param name="fillColor">用户指定颜色</param>
        public BlackBorderRemoval(int Gab, Color fillColor)
        {
            m_gab = Gab;
            // fillColor is what border pixels become: all three channels in 24-bit images, and the
            // integer mean of R, G and B as a single byte in 8-bit images.
            m_fillColor = fillColor;
        }

        /// <summary>
        /// 开始去除指定图像的外侧黑色边框
        /// </summary>
        /// <param name="srcImg">待处理图像</param>
        /// <returns>返回字节流图像</returns>
        public Bitmap Apply(System.Drawing.Bitmap srcImg)
        {
            // The threshold is recomputed from the image on every call, replacing the field's
            // default of 128; in the 8- and 24-bit branches, pixels below it count as border.
            Threshold Thre = new Threshold();
            threshold = Thre.GetThreshold(srcImg);
            int width = srcImg.Width;
            int height = srcImg.Height;
            PixelFormat type = srcImg.PixelFormat;
            // The lock keeps the image's own format and asks for read-write access because the
            // fill writes straight into the pixel buffer; UnlockBits at the end writes the changes
            // back.
            BitmapData srcData = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, type);
            //判断是否为8位彩色图
            int pixelSize = srcImg.PixelFormat == PixelFormat.Format8bppIndexed ? 1 : 3;
            
            // Stride is the byte length of one row including padding, so a pixel's byte is found
            // as x * bytesPerPixel + y * stride, not x + y * width.
            int stride = srcData.Stride;
            //首次储存填充点的x坐标轴
            List<int> px = new List<int>();
            //首次储存填充点的y坐标轴
            List<int> py = new List<int>();

            unsafe
            {
                //源图像指针
                byte* src = (byte*)srcData.Scan0.ToPointer();

                // 1-bit rows pack eight pixels per byte. This branch works on bits alone, using
                // neither the threshold nor the fill colour; a pixel whose bit reads false is set
                // to true and queued.
                if (type == PixelFormat.Format1bppIndexed)
                {
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            // On every row except the first and last, x jumps straight to width -
                            // 1. The seeds are therefore every pixel of the top and bottom rows
                            // plus the rightmost pixel of each inner row; in a 4x4 image they are
                            // (0..3,0), (3,1), (3,2) and (0..3,3).
                            if ((y > 0) && (y < height - 1)) x = width - 1;
                            //每次执行清除集合中的点坐标
                            this.px.Clear();
                            this.py.Clear();
                            // The seed itself is never tested or changed; only its eight
                            // neighbours are, so it just starts the fill.
                            this.px.Add(x);
                            this.py.Add(y);
                            //判断当前所操作对象的集合长度是否为零(改集合中有操作对象，则继续循环)
                            while (this.px.Count > 0)
                            {
                                //定义当前坐标操作对象的长度
                                int index = this.px.Count;
                                //遍历操作坐标集合
                                for (int i = 0; i < index; i++)
                                {
                                    // kernel holds the eight offsets around a pixel, (-1,-1) to
                                    // (1,1) without (0,0), so the fill grows diagonally as well;
                                    // neighbours outside the image are skipped by the bounds
                                    // checks below.
                                    for (int j = 0; j < 8; j++)
                                    {
                                        //计算在x轴上的操作位置
                                        int x1 = this.px[i] + kernel[j, 0];
                                        //计算在y轴上的操作位置
                                        int y2 = this.py[i] + kernel[j, 1];
                                        //判断在x轴上的位置上是否为零和小于图像的宽度
                                        if ((x1 >= 0) && (x1 < width))
                                        {
                                            //判断在y轴上的位置上是否为零和小于图像的高度
                                            if ((y2 >= 0) && (y2 < height))
                                            {
                                                // x1 * .125 is x1 / 8 computed in double and
                                                // truncated by the cast, giving the byte that holds
                                                // the pixel. For example, x1 = 13 on row 2 with
                                                // stride 4 gives byte 1 + 8 = 9, and bit position 13
                                                // & 7 = 5 inside it.
                                                ulong p = (ulong)(x1 * .125 + y2 * stride);
                                                byte po = (byte)(x1 & 0x7);
                                                bool bit = Bits.GetBit(*(src + p), po);
                                                if (!bit)
                                                {
                                                    *(src + p) = Bits.SetBit(*(src + p), po,true);
                                                    px.Add(x1);
                                                    py.Add(y2);
                                                }
                                                
                                            }
                                        }
                                    }
                                }
                                    // Swap frontiers: the neighbours found in this pass become the
                                    // current list, and fresh locals collect the next pass. The
                                    // while loop ends after a pass that finds no new pixel.
                                    this.px.Clear();
                                    this.py.Clear();
                                    this.px = px;
                                    this.py = py;
                                    px = new List<int>();
                                    py = new List<int>();
                            }

                        }
                    }
                }
                // Here each pixel is one byte compared directly with the threshold, so the stored
                // byte is treated as a grey level.
                if (type == PixelFormat.Format8bppIndexed)
                {
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            if ((y > 0) && (y < height - 1)) x = width - 1;
                            //每次执行清除集合中的点坐标
                            this.px.Clear();
                            this.py.Clear();
                            this.px.Add(x);
                            this.py.Add(y);
                            //判断当前所操作对象的集合长度是否为零(改集合中有操作对象，则继续循环)
                            while (this.px.Count > 0)
                            {
                                //定义当前坐标操作对象的长度
                                int index = this.px.Count;
                                //遍历操作坐标集合
                                for (int i = 0; i < index; i++)
                                {
                                    for (int j = 0; j < 8; j++)
                                    {
                                        //计算在x轴上的操作位置
                                        int x1 = this.px[i] + kernel[j, 0];
                                        //计算在y轴上的操作位置
                                        int y2 = this.py[i] + kernel[j, 1];
                                        //判断在x轴上的位置上是否为零和小于图像的宽度
                                        if ((x1 >= 0) && (x1 < width))
                                        {
                                            //判断在y轴上的位置上是否为零和小于图像的高度
                                            if ((y2 >= 0) && (y2 < height))
                                            {
                                                ulong pixelValueIndex = (ulong)(x1 * pixelSize + y2 * stride);
                                                //获取指定像素点上的颜色值
                                                int pixelValue = *(src + pixelValueIndex);
                                                // A replaced pixel is tested again when its own
                                                // neighbours are scanned. The fill therefore stops
                                                // spreading through a pixel only because the value
                                                // written there is not below the threshold.
                                                if (pixelValue < threshold)
                                                {
                                                    //实现删除指定像素点上的颜色值
                                                    *(src + pixelValueIndex) = (byte)((m_fillColor.R + m_fillColor.G + m_fillColor.B) / 3);
                                                    px.Add(x1);
                                                    py.Add(y2);
                                                }
                                            }
                                        }
                                    }
                                }
                                this.px.Clear();
                                this.py.Clear();
                                this.px = px;
                                this.py = py;
                                px = new List<int>();
                                py = new List<int>();
                            }
                        }
                    }
                }
              
                // 24-bit pixels are stored blue, green, red in memory, so offset +2 is red and +0
                // is blue. A pixel is border when the plain mean of its three bytes is below the
                // threshold; for example, (30, 60, 90) averages 60.
                if (type == PixelFormat.Format24bppRgb)
                {
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x <width; x++)
                        {
                            
                            if ((y > 0) && (y < height - 1)) x = width - 1;
                            this.px.Clear();
                            this.py.Clear();
                            this.px.Add(x);
                            this.py.Add(y);
                            while (this.px.Count > 0)
                            {
                                // this.px.Count is read on every iteration, yet it stays fixed
                                // during the pass because new points go into the local lists, not
                                // into this.px.
                                for (int num = 0; num < this.px.Count; num++)
                                {
                                    for (int k = 0; k < 8; k++)
                                    {
                                        int x1 = this.px[num] + kernel[k, 0];
                                        int y1 = this.py[num] + kernel[k, 1];
                                        if ((x1 >= 0) && (x1 < width))
                                        {
                                            if ((y1 >= 0) && (y1 < height))
                                            {
                                                ulong pixelValueIndex = (ulong)(x1 * pixelSize + y1 * stride);
                                                int pixelValue = (*(src + (pixelValueIndex + 2)) + *(src + (pixelValueIndex + 1))
                                                    + *(src + pixelValueIndex)) / 3;
                                                if (pixelValue < threshold)
                                                {
                                                    *(src + (pixelValueIndex + 2)) = m_fillColor.R;
                                                    *(src + (pixelValueIndex + 1)) = m_fillColor.G;
                                                    *(src + pixelValueIndex) = m_fillColor.B;
                                                    px.Add(x1);
                                                    py.Add(y1);
                                                }
                                            }
                                        }
                                    }
                                }
                                this.px.Clear();
                                this.py.Clear();
                                this.px = px;
                                this.py = py;
                                px = new List<int>();
                                py = new List<int>();
                            }
                        }
                    }
                }
               
                //释放图像数据
                srcImg.UnlockBits(srcData);
            }
            // The same bitmap object that was passed in is returned, already changed; no copy is
            // made.
            return srcImg;
        }
     
    }
}
