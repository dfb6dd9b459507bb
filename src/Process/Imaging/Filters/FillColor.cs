/*
 * Fills a region of dark pixels with white in place, spreading from a seed point in breadth-first
 * waves through each pixel's 3x3 neighbourhood. The constructors seed the frontier lists px and py
 * with one point, and Apply consumes them. Each wave paints every in-bounds dark neighbour of the
 * frontier, and the painted pixels become the next frontier. The fill stops when a wave paints
 * nothing. Only 8bpp indexed and 24bpp RGB bitmaps are changed; other formats are locked and
 * returned untouched.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    class FillColor : IFilter
    {
        /// <summary>
        /// Current frontier x and y coordinates, kept in step by index. Apply leaves them empty, so
        /// a second Apply on the same instance changes nothing unless points are added again.
        /// </summary>
        public List<int> px;
        public List<int> py;
        private Color beforColor;
        private Color newColor;

        private int[,] kernel;

        public FillColor()
        {
            px = new List<int>();
            py = new List<int>();
            beforColor = Color.Black;
            newColor = Color.White;

            // Nine offsets covering the 3x3 block, including (0, 0). The centre offset is what
            // paints the seed pixel itself in the first wave. A light seed is not painted, but its
            // dark neighbours still are, so the fill can start right next to the seed.
            kernel = new int[9, 2] {
                { -1, -1},
                { 0, -1},
                { 1, -1},
                { -1, 0},
                { 0, 0},
                { 1, 0},
                { -1, 1},
                 { 0, 1},
                { 1, 1}
               };


            px.Clear();
            py.Clear();

            px.Add(0);
            py.Add(0);
        }

        /// <summary>
        /// Seeds the fill at StartPoint. A point just outside the image still fills any in-bounds
        /// dark pixel next to it.
        /// </summary>
        public FillColor(Point StartPoint)
        {
            px = new List<int>();
            py = new List<int>();
            beforColor = Color.Black;
            newColor = Color.White;

            kernel = new int[9, 2] {
                { -1, -1},
                { 0, -1},
                { 1, -1},
                { -1, 0},
                { 0, 0},
                { 1, 0},
                { -1, 1},
                 { 0, 1},
                { 1, 1}
               };


            px.Clear();
            py.Clear();

            px.Add(StartPoint.X);
            py.Add(StartPoint.Y);
        }

        unsafe public Bitmap Apply(Bitmap srcImg)
        {
            int w = srcImg.Width;
            int h = srcImg.Height;
            PixelFormat fmt = srcImg.PixelFormat;

            BitmapData bmData = srcImg.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadWrite, fmt);

            // Bytes per pixel: 1 for 8bpp indexed and 3 otherwise. Only the two handled formats
            // below use it.
            int pixelSize = fmt == PixelFormat.Format8bppIndexed ? 1 : 3;

            int stride = bmData.Stride;

            List<int> px_;
            List<int> py_;

            px_ = new List<int>();
            py_ = new List<int>();

            byte* p = (byte*)bmData.Scan0;

            int nc;
            
            if (fmt == PixelFormat.Format8bppIndexed)
            {
                // A painted pixel reads 255 afterwards and fails the below-128 test. So each pixel
                // joins a frontier at most once, and the loop ends once a wave paints nothing.
                while (px.Count > 0)
                {
                     nc = px.Count;

                    for (int i = 0; i < nc; i++)
                    {
                        for (int j = 0; j < 9; j++)
                        {
                            int xx = px[i] + kernel[j, 0];
                            int yy = py[i] + kernel[j, 1];
                            if (xx >= 0 && xx < w && yy >= 0 && yy < h)
                            {
                                // Byte offset of (xx, yy). For example, pixel (2, 1) with stride
                                // 12 in the 24bpp case is 2*3 + 1*12 = 18.
                                ulong index = (ulong)(xx * pixelSize + yy * stride);
                                // In 8bpp indexed data this byte is the palette index, which is
                                // compared and set directly as if it were a gray level.
                                int gray = p[index];
                                if (gray < 128)
                                {
                                    p[index] = 255;
                                    px_.Add(xx);
                                    py_.Add(yy);
                                }
                            }
                        }
                    }
                   px.Clear();
                    py.Clear();

                    // Swap in the pixels painted this wave as the next frontier, with fresh lists
                    // to collect the wave after.
                    px = px_;
                    py = py_;

                    px_ = new List<int>();
                    py_ = new List<int>();
                }
            }

            if (fmt == PixelFormat.Format24bppRgb)
            {
                while (px.Count > 0)
                {
                    
                    for (int i = 0; i < px.Count; i++)
                    {
                        for (int j = 0; j < 9; j++)
                        {
                            int xx = px[i] + kernel[j, 0];
                            int yy = py[i] + kernel[j, 1];
                            if (xx >= 0 && xx < w && yy >= 0 && yy < h)
                            {
                                 ulong offset = (ulong)(xx * pixelSize + yy * stride);                          
                                // Darkness is the mean of the three channel bytes. For example,
                                // (100 + 120 + 140) / 3 = 120 is below 128, so that pixel is
                                // painted.
                                int gray = (p[offset + 2] + p[offset + 1] + p[offset + 0]) / 3;

                                if (gray < 128)
                                {
                                    // Offsets 0, 1 and 2 hold blue, green and red in 24bpp data;
                                    // all three are set to 255 for white.
                                    p[offset + 2] = 255;
                                    p[offset + 1] = 255;
                                    p[offset + 0] = 255;

                                    px_.Add(xx);
                                    py_.Add(yy);
                                }
                            }
                        }
                    }

                    px.Clear();
                    py.Clear();

                    px = px_;
                    py = py_;
                    px_ = new List<int>();
                    py_ = new List<int>();
                }
            }
            // The bitmap is changed in place and the same object is returned.
            srcImg.UnlockBits(bmData);   

            return srcImg;
        }
    }
}
