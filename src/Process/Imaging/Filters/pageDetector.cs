/*
 * Finds the page rectangle and the content rectangle inside a scanned image held as a 2D bool grid
 * indexed [x, y]. getPageArea starts from the full grid and narrows the shared working rectangle
 * area in a fixed order: side edges, then top and bottom, then the book side. The book-side step
 * also sets content's X and Width. reGetPageArea first replaces area with the bounding box of the
 * largest traced region, then runs the same steps. getContent builds on the content column range
 * to find top and bottom and then widens the box. crop1_SidePage also tallies true pixels into
 * numBK, which getPageType reads afterwards.
 */
using System;
using System.Linq;
using System.Drawing;

namespace Process.Imaging.Filters
{
    public class pageDetector
    {

        /// <summary>
        /// binImageBuf is a scratch copy recloned by each step, since highSpeedCombine writes into
        /// it. isCheck marks pixels already visited by the region tracing.
        /// </summary>
        private bool[,] binImage, binImageInvert, binImageBuf, isCheck;
        /// <summary>
        /// Bounding box of the region being traced. It is reset to the empty state x1 = iW, x2 = 0,
        /// so x1 &lt;= x2 signals that a region was traced.
        /// </summary>
        private int x1, x2, y1, y2;
        private int iW, iH;
        /// <summary>
        /// area is the working page rectangle narrowed by each crop step. content is filled in
        /// piecewise: X and Width by crop3_BookSide, and Y and Height by getContent.
        /// </summary>
        private Rectangle area, content;

        private Rectangle pageArea, contentArea;
    

        public Rectangle PageArea
        {
            get { return pageArea; }
        }

        public Rectangle ContentArea
        {
            get { return contentArea; }
        }

        /// <summary>
        /// binImage stays null here, so the detection methods need one of the other constructors.
        /// </summary>
        public pageDetector()
        {
          
            content = new Rectangle(0, 0, 0, 0);
        }

        public pageDetector(bool[,] data, bool[,] dataInvert)
        {
         
            content = new Rectangle(0, 0, 0, 0);
            binImage = data;
            binImageInvert = dataInvert;
            iW = binImage.GetLength(0);
            iH = binImage.GetLength(1);
            area = new Rectangle(0, 0, binImage.GetLength(0), binImage.GetLength(1));
         
        }
        /// <summary>
        /// Converts through rgb2bin and then disposes src, so the caller must not use the bitmap
        /// afterwards.
        /// </summary>
        public pageDetector(Bitmap src)
        {
           
            content = new Rectangle(0, 0, 0, 0);

            rgb2bin rgbToBin = new rgb2bin(src, true);
            if (src != null)
            {
                src.Dispose();
            }

            binImage = rgbToBin.getData();
            binImageInvert = rgbToBin.getDataInvert();
            iW = binImage.GetLength(0);
            iH = binImage.GetLength(1);
            area = new Rectangle(0, 0, binImage.GetLength(0), binImage.GetLength(1));
           
        }

        public enum PageSide
        {
            Right,
            Left,
            Unknow
        }

        /// <summary>
        /// True-pixel tallies from crop1_SidePage: X for columns scanned on the left side, Y for
        /// the right side. They are only ever added to, so repeated runs accumulate.
        /// </summary>
        Point numBK;

        public Rectangle getPageArea()
        {
            area = new Rectangle(0, 0, binImage.GetLength(0), binImage.GetLength(1));
            crop1_SidePage();
            crop2_TopBottom();
            crop3_BookSide();
            pageArea = area;
            return area;
        }

        /// <summary>
        /// Same pipeline as getPageArea, but it starts from preCrop's largest-region box instead of
        /// the full grid.
        /// </summary>
        public Rectangle reGetPageArea()
        {
            area = new Rectangle(0, 0, binImage.GetLength(0), binImage.GetLength(1));
            preCrop();
            crop1_SidePage();
            crop2_TopBottom();
            crop3_BookSide();
            pageArea = area;
            return area;
        }


        public Rectangle getContent()
        {
            // content.Width stays 0 until crop3_BookSide has run, so the page area is computed on
            // first use.
            if (content.Width == 0)
            {
                getPageArea();
            }

            binImageBuf = (bool[,])binImage.Clone();
            int a, b;

            int top = area.Y;
            int bottom = area.Y + area.Height - 1;

            // Top edge: the first row in the upper half whose span across content's columns holds
            // three false pixels in a row. Setting b to the limit ends the loop. If no row
            // qualifies, top stays at area.Y.
            for (b = 0; b < area.Height / 2; b++)
            {
                int count;
                for (a = 0, count = 0; a < content.Width && count < 3; a++)
                {
                    if (!binImageBuf[a + content.X, b + area.Y])
                    {
                        count++;
                    }
                    else
                    {
                        count = 0;
                    }
                }
                if (count == 3)
                {
                    top = b + area.Y;
                    b = area.Height / 2;
                }
            }

            // The bottom edge is found the same way, walking up from the last row to just below
            // the middle. Without a match it stays at the area's last row.
            for (b = area.Height - 1; b > area.Height / 2; b--)
            {
                int count;
                for (a = 0, count = 0; a < content.Width && count < 3; a++)
                {
                    if (!binImageBuf[a + content.X, b + area.Y])
                    {
                        count++;
                    }
                    else
                    {
                        count = 0;
                    }
                }
                if (count == 3)
                {
                    bottom = area.Y + b;
                    b = area.Height / 2;
                }
            }
            content.Y = top;
            content.Height = 1 + bottom - top;

            // Grow the box vertically while its top or bottom edge row still holds a false pixel,
            // stopping at the area bounds. Resetting i restarts the scan along the new edge row.
            for (int i = 0; i < content.Width; i++)
            {
                if (content.Y > area.Y && !binImageBuf[i + content.X, content.Y])
                {
                    content.Y -= 1;
                    content.Height += 1;
                    i = 0;
                }
                if ((content.Y + content.Height < area.Y + area.Height) && !binImageBuf[i + content.X, content.Y + content.Height - 1])
                {
                    content.Height += 1;
                    i = 0;
                }

            }
            // Then grow horizontally the same way, checking the left and right edge columns.
            for (int i = 0; i < content.Height; i++)
            {
                if (content.X > area.X && !binImageBuf[content.X, i + content.Y])
                {
                    content.X -= 1;
                    content.Width += 1;
                    i = 0;
                }

                if ((content.X + content.Width < area.X + area.Width) && !binImageBuf[content.X + content.Width - 1, i + content.Y])
                {
                    content.Width += 1;
                    i = 0;
                }
            }
            contentArea = content;
            return content;
        }

        /// <summary>
        /// Called by trace when the box gains a new edge. With x = -1, y is the new edge row. The
        /// row one step inward (direction +1 for a top edge, -1 for a bottom edge) is cleared
        /// except its two end pixels. The edge row across x1..x2 is set true and unvisited, so
        /// tracing runs along the box outline instead of through its inside. Otherwise the same is
        /// done to columns.
        /// </summary>
        private void highSpeedCombine(int x, int y, int direction)
        {
            // Nothing happens while the box is still empty, as when a region's first pixel has set
            // x1 but not yet x2.
            if (x2 < x1 || y2 < y1)
            {
                return;
            }
            if (x == -1)
            {
                for (int i = x1; i <= x2; i++)
                {
                    binImageBuf[i, y + direction] = false;
                }
                binImageBuf[x1, y + direction] = true;
                binImageBuf[x2, y + direction] = true;
                for (int i = x1; i <= x2; i++)
                {
                    binImageBuf[i, y] = true;
                    isCheck[i, y] = false;
                }
            }
            else
            {
                for (int j = y1; j <= y2; j++)
                {
                    binImageBuf[x + direction, j] = false;
                }
                binImageBuf[x + direction, y1] = true;
                binImageBuf[x + direction, y2] = true;
                for (int j = y1; j <= y2; j++)
                {
                    binImageBuf[x, j] = true;
                    isCheck[x, j] = false;
                }
            }
        }

        /// <summary>
        /// Visits (i, j) once: out-of-range and already visited pixels are skipped, and only true
        /// pixels are traced further.
        /// </summary>
        private void check(int i, int j, int level)
        {
            if (i < iW && i >= 0 && j < iH && j >= 0 && !isCheck[i, j])
            {
                isCheck[i, j] = true;
                if (binImageBuf[i, j])
                {
                    trace(i, j, level);
                }
            }
        }

        /// <summary>
        /// Recursive 8-way flood from (i, j). It grows the bounding box first, so even a pixel past
        /// the depth limit still extends the box.
        /// </summary>
        private void trace(int i, int j, int level)
        {
            if (x1 > i)
            {
                x1 = i;
                highSpeedCombine(i, -1, 1);
            }
            if (x2 < i)
            {
                x2 = i;
                highSpeedCombine(i, -1, -1);
            }
            if (y1 > j)
            {
                y1 = j;
                highSpeedCombine(-1, j, 1);
            }
            if (y2 < j)
            {
                y2 = j;
                highSpeedCombine(-1, j, -1);
            }
            // The depth cap keeps the recursion bounded. Neighbours not reached stay unvisited,
            // and the outer scan in preCrop can start a new region from them.
            if (level > 3000)
            {
                return;
            }
            int[,] Search = new int[8, 2] { { 1, 1 }, { -1, 1 }, { -1, -1 }, { 1, -1 }, { 0, -1 }, { 1, 0 }, { 0, 1 }, { -1, 0 } };
            for (int k = 0; k < 8; k++)
            {
                if (k != 5)
                {
                    check(i + Search[k, 0], j + Search[k, 1], level + 1);
                }
                else
                {
                    // The right neighbour (k = 5) is marked visited and entered when the pixel
                    // above it is true, or always on row 0, rather than by its own value.
                    int x = i + 1;
                    int y = j;
                    if (x < iW && !isCheck[x, y])
                    {
                        isCheck[x, y] = true;
                        if (j > 0)
                        {
                            if (binImageBuf[x, j - 1])
                            {
                                trace(x, y, level + 1);
                            }
                        }
                        else
                        {
                            trace(x, y, level + 1);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Traces every region in row-major order and keeps the largest bounding box. A new box is
        /// first merged into the best one when they overlap. Example: best (0,0,10,10) and new
        /// (8,8,5,5) merge to (0,0,13,13), whose area 169 beats 100. With no traced region, area
        /// becomes an empty rectangle.
        /// </summary>
        private void preCrop()
        {
            binImageBuf = (bool[,])binImage.Clone();
            // Pixels true in binImageInvert start as visited, so tracing never enters them.
            isCheck = (bool[,])binImageInvert.Clone();
            x1 = iW;
            x2 = 0;
            y1 = iH;
            y2 = 0;

            long MaxArea = 0;
            Rectangle bestArea = new Rectangle(0, 0, 0, 0);
            Rectangle R;
            for (int j = 0; j < iH; j++)
            {
                for (int i = 0; i < iW; i++)
                {
                    check(i, j, 0);

                    if (x1 <= x2)
                    {
                        R = new Rectangle(x1, y1, x2 - x1 + 1, y2 - y1 + 1);
                        if (bestArea.Height == 0)
                        {
                            bestArea = R;
                        }
                        if (isOverlap(bestArea, R))
                        {
                            R = merge(bestArea, R);
                        }
                        if (R.Width * R.Height > MaxArea)
                        {
                            bestArea = R;
                            MaxArea = R.Width * R.Height;
                        }
                        x1 = iW;
                        x2 = 0;
                        y1 = iH;
                        y2 = 0;
                    }
                }
            }
            area = bestArea;
        }

        private void crop1_SidePage()
        {
            binImageBuf = (bool[,])binImage.Clone();
            int i;
            // right and left hold column results. A negative value marks a candidate that failed
            // the seven-pixel check, and only its magnitude is used at the end.
            int left = 0, right = area.X + area.Width, top = 0, oldTop = 0, count;
            bool breakLine = false;
            // Scan right-side columns from the edge toward the middle. For each column, top
            // becomes the row just above the first pair of vertically adjacent true pixels, or
            // Height - 3 if there is none. A pair at rows 5 and 6 leaves the loop at 7, giving 4.
            for (i = area.Width - 1; i > 0.5f * area.Width && !breakLine; i--)
            {
                for (top = 0; top < area.Height; top++)
                {
                    if (binImageBuf[i + area.X, top + area.Y]) numBK.Y += 1;
                }
                for (top = 0, count = 0; top < area.Height && count < 2; top++)
                {
                    if (binImageBuf[i + area.X, top + area.Y])
                    {
                        count++;
                    }
                    else
                    {
                        count = 0;
                    }
                }
                top -= 3;

                // A column whose first true pair sits higher than in the previous column is a
                // break-line candidate. It is kept only if the seven pixels inward along the
                // pair's first row are all true.
                if (top < oldTop)
                {
                    breakLine = true;
                    right = i + area.X;
                    for (int k = 0; k < 7 && breakLine != false; k++)
                    {
                        if (!binImageBuf[i + area.X - k, top + area.Y + 1]) { breakLine = false; right = -right; }
                    }
                }
                oldTop = top;
            }

            oldTop = 0;

            // Same scan with rows counted up from the bottom. A confirmed column is merged into
            // right by taking the smaller value.
            breakLine = false;
            for (i = area.Width - 1; i > 0.5f * area.Width && !breakLine; i--)
            {
                for (top = 0; top < area.Height; top++)
                {
                    if (binImageBuf[i + area.X, area.Y + area.Height - (top + 1)]) numBK.Y += 1;
                }
                for (top = 0, count = 0; top < area.Height && count < 2; top++)
                {
                    if (binImageBuf[i + area.X, area.Y + area.Height - (top + 1)])
                    {
                        count++;
                    }
                    else
                    {
                        count = 0;
                    }
                }
                top -= 3;

                if (top < oldTop)
                {
                    breakLine = true;
                    for (int k = 0; k < 7 && breakLine != false; k++)
                    {
                        if (!binImageBuf[i + area.X - k, area.Y + area.Height - (top + 2)]) { breakLine = false; if (right < 0) { right = System.Math.Max(-i - area.X, right); } }
                    }
                    if (breakLine)
                    {
                        right = System.Math.Min(i + area.X, right);
                    }
                }
                oldTop = top;
            }

            oldTop = 0;
            breakLine = false;
            // The left side repeats both scans on absolute columns walking right from area.X, with
            // the seven-pixel check reaching inward to the right.
            for (i = area.X; i < 0.5f * area.Width && !breakLine; i++)
            {
                for (top = 0; top < area.Height; top++)
                {
                    if (binImageBuf[i, top + area.Y]) numBK.X += 1;
                }
                for (top = 0, count = 0; top < area.Height && count < 2; top++)
                {
                    if (binImageBuf[i, top + area.Y])
                    {
                        count++;
                    }
                    else
                    {
                        count = 0;
                    }
                }
                top -= 3;

                if (top < oldTop)
                {
                    breakLine = true;
                    left = i;
                    for (int k = 0; k < 7 && breakLine != false; k++)
                    {
                        if (!binImageBuf[i + k, top + area.Y + 1]) { breakLine = false; left = -left; }
                    }
                }
                oldTop = top;
            }

            oldTop = 0;
            breakLine = false;

            for (i = area.X; i < 0.5f * area.Width && !breakLine; i++)
            {
                for (top = 0; top < area.Height; top++)
                {
                    if (binImageBuf[i, area.Y + area.Height - (top + 1)]) numBK.X += 1;
                }
                for (top = 0, count = 0; top < area.Height && count < 2; top++)
                {
                    if (binImageBuf[i, area.Y + area.Height - (top + 1)])
                    {
                        count++;
                    }
                    else
                    {
                        count = 0;
                    }
                }
                top -= 3;

                if (top < oldTop)
                {
                    breakLine = true;
                    for (int k = 0; k < 7 && breakLine != false; k++)
                    {
                        if (!binImageBuf[i + k, area.Y + area.Height - (top + 2)]) { breakLine = false; if (left < 0) { left = System.Math.Min(-i, left); } }
                    }
                    if (breakLine)
                    {
                        left = System.Math.Max(i, left);
                    }
                }
                oldTop = top;
            }

            // Example: left = -40 and right = 960 give X = 40 and Width = min(921, old width).
            area.X = System.Math.Abs(left);
            area.Width = System.Math.Min(System.Math.Abs(right) + 1 - System.Math.Abs(left), area.Width);
        }

        /// <summary>
        /// Returns Left when more true pixels were tallied on the left-side columns, otherwise
        /// Right, ties included; Unknow is never returned.
        /// </summary>
        public PageSide getPageType()
        {
            PageSide PageType = PageSide.Unknow;
            if (numBK.X > numBK.Y)
            {
                PageType = PageSide.Left;
            }
            else
            {
                PageType = PageSide.Right;
            }

            return PageType;
        }

        /// <summary>
        /// Moves the top edge down one row at a time until row top + 1 has no false pixel above a
        /// true one and at least area.Width / 20 true pixels (40 for a width of 800). The bottom
        /// edge moves up by the mirror rule. An edge that runs out of rows is left untrimmed.
        /// </summary>
        private void crop2_TopBottom()
        {
            binImageBuf = (bool[,])binImage.Clone();
            int top = 0, numWhite = 0, i; ;
            for (i = area.X; i < area.Width; i++)
            {
                if (top + 2 < area.Height)
                {
                    if (!binImageBuf[i, top + area.Y + 1])
                    {
                        if (binImageBuf[i, top + area.Y + 2])
                        {

                            i = 0;
                            numWhite = 0;
                            top++;
                        }
                    }
                    else
                    {
                        numWhite += 1;
                    }
                }
                else
                {
                    top = 0;
                    i = area.Width;
                }
                if (i == area.Width - 1)
                {
                    if (numWhite < area.Width / 20)
                    {
                        i = 0;
                        numWhite = 0;
                        top++;
                    }
                }
            }

            int bottom = 0;
            numWhite = 0;
            for (i = area.X; i < area.Width; i++)
            {
                if (bottom + 2 < area.Height)
                {
                    if (!binImageBuf[i, area.Y + area.Height - (bottom + 2)])
                    {
                        if (binImageBuf[i, area.Y + area.Height - (bottom + 3)])
                        {
                            i = 0;
                            numWhite = 0;
                            bottom++;
                        }
                    }
                    else
                    {
                        numWhite += 1;
                    }
                }
                else
                {
                    bottom = 0;
                    i = area.Width;
                }
                if (i == area.Width - 1)
                {
                    if (numWhite < area.Width / 20)
                    {
                        i = 0;
                        numWhite = 0;
                        bottom++;
                    }
                }
            }

            area.Y = top + area.Y;
            area.Height = area.Height - (top + bottom);
        }

        /// <summary>
        /// In the left quarter, columns are grouped into stretches, each ended by a column with
        /// three consecutive false pixels from the top or by the quarter's end. The longest stretch
        /// sets left to its first column and content.X to its closing column. The right half is
        /// then scanned backward the same way to set the width and content.Width.
        /// </summary>
        private void crop3_BookSide()
        {
            binImageBuf = (bool[,])binImage.Clone();
          
            int i;
            
            int left = area.X, right = 0;
            int maxFlatLeft = 0, maxFlatRight = 0, bestFlatRight = 0;

            for (i = 0; i < area.Width / 4; i++)
            {
                int top;
                int count;
                for (top = 0, count = 0; top < area.Height && count < 3; top++)
                {
                    if (!binImageBuf[i + area.X, top + area.Y])
                    {
                        count++;
                    }
                    else
                    {
                        count = 0;
                    }
                }
                // Example: columns 0..9 lack a false run and column 10 has one. maxFlatLeft then
                // reaches 11 at i = 10, giving left = area.X and content.X = area.X + 10.
                maxFlatLeft++;
                if (count == 3 || i + 1 >= area.Width / 4)
                {
                    if (maxFlatLeft > maxFlatRight)
                    {
                        maxFlatRight = maxFlatLeft;
                        left = area.X + i + 1 - maxFlatLeft;
                        content.X = area.X + i;
                    }
                    maxFlatLeft = 0;
                }
            }
            right = area.Width - left;
            maxFlatLeft = 0;
            for (i = area.Width - 1; i > 0.5f * area.Width; i--)
            {
                int top; int count;
                for (top = 0, count = 0; top < area.Height && count < 3; top++)
                {
                    // If the column would fall past the grid, area.X is pulled left so that i +
                    // area.X is the last column.
                    int testB = binImageBuf.GetLength(0); if (i + area.X >= testB) { area.X = testB - i - 1; }
                    if (!binImageBuf[i + area.X, top + area.Y])
                    {
                        count++;
                    }
                    else
                    {
                        count = 0;
                    }
                }
                maxFlatLeft++;
                if (count == 3 || i + 1 <= area.Width * 3 / 4)
                {
                    if (maxFlatLeft > bestFlatRight)
                    {
                        bestFlatRight = maxFlatLeft;
                        // right here is a width measured from left.
                        right = area.X + i + maxFlatLeft - left;
                        content.Width = 1 + area.X + i - content.X;
                    }
                    maxFlatLeft = 0;
                }
            }

            area.X = left;
            area.Width = right;
        }

        /// <summary>
        /// Uses inclusive pixel bounds. Returns true when a corner of B lies inside A or, after
        /// swapping, a corner of A lies inside B. A cross-shaped overlap with no corner inside the
        /// other is not counted.
        /// </summary>
        private bool isOverlap(Rectangle A, Rectangle B)
        {
            bool LeftInB = B.X >= A.X && B.X <= A.X + A.Width - 1;
            bool RightInB = B.X + B.Width - 1 >= A.X && B.X + B.Width - 1 <= A.X + A.Width - 1;
            bool TopInB = B.Y >= A.Y && B.Y <= A.Y + A.Height - 1;
            bool BottomInB = B.Y + B.Height - 1 >= A.Y && B.Y + B.Height - 1 <= A.Y + A.Height - 1;

            if ((LeftInB && TopInB) || (LeftInB && BottomInB) || (RightInB && TopInB) || (RightInB && BottomInB))
            {
                return true;
            }

            Rectangle S = B; B = A; A = S;
            LeftInB = B.X >= A.X && B.X <= A.X + A.Width - 1;
            RightInB = B.X + B.Width - 1 >= A.X && B.X + B.Width - 1 <= A.X + A.Width - 1;
            TopInB = B.Y >= A.Y && B.Y <= A.Y + A.Height - 1;
            BottomInB = B.Y + B.Height - 1 >= A.Y && B.Y + B.Height - 1 <= A.Y + A.Height - 1;

            if ((LeftInB && TopInB) || (LeftInB && BottomInB) || (RightInB && TopInB) || (RightInB && BottomInB))
            {
                return true;
            }

            else
            {
                return false;
            }
        }

        /// <summary>
        /// Smallest rectangle covering both; right and bottom hold its width and height. For
        /// example, (0,0,10,10) with (8,8,5,5) gives (0,0,13,13).
        /// </summary>
        private Rectangle merge(Rectangle A, Rectangle B)
        {
            int left = System.Math.Min(A.X, B.X);
            int top = System.Math.Min(A.Y, B.Y);

            int right = System.Math.Max(A.X + A.Width - 1, B.X + B.Width - 1) + 1 - left;
            int bottom = System.Math.Max(A.Y + A.Height - 1, B.Y + B.Height - 1) + 1 - top;
            return new Rectangle(left, top, right, bottom);

        }

    }
}
