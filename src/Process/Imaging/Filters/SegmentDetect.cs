/*
 * Flood-fills regions of a bitmap in place and returns the same bitmap, choosing the pass by pixel
 * format. For 1bpp and 24bpp images the fill grows from seeds on the image border: 1bpp sets clear
 * bits, and 24bpp repaints pixels darker than a computed threshold with the fill colour. For 8bpp
 * images each pixel below 255 starts a fill that sets connected sub-255 pixels to 0, with a
 * visited grid limiting the spread. Each fill is breadth-first: the current frontier lives in the
 * px/py or psx/psy fields, and the next one is gathered in local lists. Other formats are locked
 * and unlocked unchanged.
 */
using System ;
using System.Collections.Generic ;
using System.Drawing ;
using System.Drawing.Imaging ;
using System.Windows ;

namespace Process.Imaging.Filters
{
    public class SegmentDetect : IFilter
    {

        private int m_gab;
        private Color m_fillColor;
        private int threshold;
        /// <summary>
        /// Frontier coordinates for the 1bpp and 24bpp passes. Apply clears and replaces these
        /// lists during each call, and px[k] and py[k] are always added together as one point.
        /// </summary>
        public List<int> px;
        public List<int> py;
        /// <summary>
        /// Frontier coordinates for the 8bpp pass, handled the same way as px and py.
        /// </summary>
        public List<int> psx;
        public List<int> psy;
        private Color beforColor = Color.Black;
        private Color newColor = Color.White;
        /// <summary>
        /// Nine (dx, dy) offsets including the centre (0, 0), so each expansion step re-examines
        /// the point itself along with its eight-connected neighbours.
        /// </summary>
        int[,] kernel = { { -1, -1 }, { 0, -1    }, { 1, -1 }, 
                          { -1, 0 }, {  0, 0     }, { 1, 0 }, 
                          { -1, 1 }, {  0, 1     }, { 1, 1 } };
        int[,] kernel8 = { 
                          { -1, -1 }, { 0, -1    }, { 1, -1 }, 
                          { -1, 0 },             { 1, 0 }, 
                          { -1, 1 }, { 0, 1      }, { 1, 1 } };

        /// <summary>
        /// Starts with white as the fill colour and 128 as the threshold; Apply overwrites the
        /// threshold before any pass uses it.
        /// </summary>
        public SegmentDetect()
        {
            this.m_fillColor = Color.White;
            this.threshold = 128;
            this.px = new List<int>();
            this.py = new List<int>();
            this.psx = new List<int>();
            this.psy = new List<int>();
        }

        public unsafe Bitmap Apply(Bitmap srcImg)
        {
            // The threshold is computed for every format, but only the 24bpp pass compares against
            // it.
            Threshold decoder = new Threshold();
            this.threshold = decoder.GetThreshold(srcImg);

            int width = srcImg.Width;
            int height = srcImg.Height;
            PixelFormat fmt = srcImg.PixelFormat;
            // Locks in the image's own format with write access, because every pass edits pixel
            // bytes directly in the source bitmap.
            BitmapData data = srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, fmt);
            // Bytes per pixel used for addressing: 1 for 8bpp and 3 otherwise. The 1bpp pass does
            // its own bit addressing and ignores this value.
            int gab = (fmt == PixelFormat.Format8bppIndexed ? 1 : 3);
            // Stride is the byte length of one row including padding, and it is used for every row
            // offset.
            int lineGab = data.Stride;

            // Next-frontier lists. After each expansion round they become the current frontier and
            // fresh lists are allocated, so the old and new frontiers never share a list.
            List<int> tmpX = new List<int>();
            List<int> tmpY = new List<int>();
            List<int> tmpSX = new List<int>();
            List<int> tmpSY = new List<int>();

            // Visited grid for the 8bpp pass, indexed [x, y]; it starts all false.
            bool[,] ioC = new bool[width + 1, height + 1];
            byte* scan0 = (byte*)data.Scan0.ToPointer();

            if (fmt == PixelFormat.Format1bppIndexed)
            {
                //image edit.
                for (int j = 0; j < height; j++)
                {
                    for (int i = 0; i < width; i++)
                    {
                        // On rows other than the first and last, the column jumps to width - 1.
                        // The seeds are therefore every pixel of the top and bottom rows, plus the
                        // rightmost pixel of each row in between, and the loop increment then ends
                        // the row.
                        if ((j > 0) && (j < (height - 1)))
                        {
                            i = width - 1;
                        }

                        this.px.Clear();
                        this.py.Clear();
                        this.px.Add(i);
                        this.py.Add(j);
                        // Each round checks all neighbours of the current frontier, and the fill
                        // stops when a round adds no new points.
                        while (this.px.Count > 0)
                        {
                            //We got the point
                            //search 9 pixels for next look at.
                            int c = this.px.Count;
                            for (int k = 0; k < c; k++)
                            {
                                for (int l = 0; l < 9; l++)
                                {
                                    int xTmp = this.px[k] + kernel[l, 0];
                                    int yTmp = this.py[k] + kernel[l, 1];

                                    //search near pixels.
                                    if ((xTmp >= 0) && (xTmp < width) && (yTmp >= 0) && (yTmp < height))
                                    {
                                        // Finds the byte holding pixel xTmp in a packed 1bpp row,
                                        // at eight pixels per byte; the cast drops the fraction
                                        // and the bit index is xTmp % 8. For example, x = 13 and y
                                        // = 2 with a stride of 4 gives 1.625 + 8, truncated to
                                        // byte 9, and bit 5.
                                        ulong RGB = (ulong)(xTmp * 0.125 + yTmp * lineGab);
                                        byte add = (byte)(xTmp % 8);
                                        bool val = Process.Math.Bits.GetBit(*(scan0 + RGB), add);

                                        // A clear bit is set before it is queued, which keeps the
                                        // same pixel from being queued twice; bits already set
                                        // block the fill.
                                        if (val == false)
                                        {
                                            *(scan0 + RGB) = Process.Math.Bits.SetBit(*(scan0 + RGB), add, true);
                                            tmpX.Add(xTmp);
                                            tmpY.Add(yTmp);
                                        }
                                    }
                                }
                            }
                            // Swaps in the gathered frontier; Clear empties the old list before
                            // the field is pointed at the new one.
                            this.px.Clear();
                            this.py.Clear();
                            this.px = tmpX;
                            this.py = tmpY;
                            tmpX = new List<int>();
                            tmpY = new List<int>();
                        }
                    }
                }
            }

            if (fmt == PixelFormat.Format8bppIndexed)
            {
                for (int j = 0; j < height; j++)
                {
                    for (int i = 0; i < width; i++)
                    {
                        // With one byte per pixel the offset is the column plus the row times the
                        // stride.
                        ulong offset = (ulong)(i + j * lineGab);
                        // Any value below 255 starts a fill, including pixels already set to 0 by
                        // an earlier fill. For those, neighbours already marked visited stop the
                        // fill from spreading again.
                        if (*(scan0 + offset) < 255)
                        {
                            this.psx.Clear();
                            this.psy.Clear();
                            this.psx.Add(i);
                            this.psy.Add(j);
                            while (this.psx.Count > 0)
                            {
                                //We got the point
                                //search 9 pixels for next look at.
                                int c = this.psx.Count;
                                for (int k = 0; k < c; k++)
                                {
                                    for (int l = 0; l < 9; l++)
                                    {
                                        int xTmp = this.psx[k] + kernel[l, 0];
                                        int yTmp = this.psy[k] + kernel[l, 1];

                                        //search near pixels.
                                        if ((xTmp >= 0) && (xTmp < width) && (yTmp >= 0) && (yTmp < height))
                                        {
                                            ulong rgb = (ulong)(xTmp * gab + yTmp * lineGab);

                                            // A neighbour is set to 0 and queued only if it is
                                            // below 255 and not yet visited. It is marked visited
                                            // either way, so later rounds and later seeds skip it.
                                            if ((*(scan0 + rgb) < 255) && (!ioC[xTmp, yTmp]))
                                            {
                                                *(sbyte*)(scan0 + rgb) = 0;
                                                tmpSX.Add(xTmp);
                                                tmpSY.Add(yTmp);
                                            }
                                            ioC[xTmp, yTmp] = true;
                                        }
                                    }
                                }
                                this.psx.Clear();
                                this.psy.Clear();
                                this.psx = tmpSX;
                                this.psy = tmpSY;
                                tmpSX = new List<int>();
                                tmpSY = new List<int>();
                            }
                        }
                        // Marks the seed itself as visited once its fill is done.
                        ioC[i, j] = true;
                    }
                }
            }

            if (fmt == PixelFormat.Format24bppRgb)
            {
                for (int j = 0; j < height; j++)
                {
                    for (int i = 0; i < width; i++)
                    {
                        // Uses the same border seeding as the 1bpp pass: full top and bottom rows,
                        // and only the last column in between.
                        if ((j > 0) && (j < (height - 1)))
                        {
                            i = width - 1;
                        }

                        this.px.Clear();
                        this.py.Clear();
                        this.px.Add(i);
                        this.py.Add(j);
                        while (this.px.Count > 0)
                        {
                            //We got the point
                            //search 9 pixels for next look at.
                            for (int k = 0; k < this.px.Count; k++)
                            {
                                for (int l = 0; l < 9; l++)
                                {
                                    int xTmp = this.px[k] + kernel[l, 0];
                                    int yTmp = this.py[k] + kernel[l, 1];

                                    //search near pixels.
                                    if ((xTmp >= 0) && (xTmp < width) && (yTmp >= 0) && (yTmp < height))
                                    {
                                        ulong RGB = (ulong)(xTmp * gab + yTmp * lineGab);
                                        // Brightness is the integer mean of the three channel
                                        // bytes; for example, 30, 60 and 90 give 60.
                                        int val = (*(scan0 + RGB + 2) + *(scan0 + RGB + 1) + *(scan0 + RGB)) / 3;

                                        // Only pixels darker than the threshold are filled and
                                        // queued. Repainting with the white fill colour raises the
                                        // mean to 255, so a filled pixel is not queued again as
                                        // long as the threshold is at most 255.
                                        if (val < this.threshold)
                                        {
                                            //白に塗りつぶし
                                            *(scan0 + RGB + 2) = this.m_fillColor.R;
                                            *(scan0 + RGB + 1) = this.m_fillColor.G;
                                            *(scan0 + RGB) = this.m_fillColor.B;

                                            tmpX.Add(xTmp);
                                            tmpY.Add(yTmp);
                                        }
                                    }
                                }
                            }
                            this.px.Clear();
                            this.py.Clear();
                            this.px = tmpX;
                            this.py = tmpY;
                            tmpX = new List<int>();
                            tmpY = new List<int>();
                        }
                    }
                }
            }
            // The returned bitmap is the source object itself, now edited.
            srcImg.UnlockBits(data);

            return srcImg;
        }
    }
}
