/*
 * Splits a region of a bool grid into connected groups of false pixels and collects each group's
 * bounding box into a segData. segmentation scans the rectangle row by row, and check both tests
 * and marks a pixel. The first unvisited false pixel of each group starts getObject, which floods
 * the 8-connected group in waves and returns its box. Pixels true in binImage start as visited and
 * points outside the rectangle count as blocked, so groups never cross true pixels or the
 * rectangle edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Process.Imaging.Filters
{
    class pageSegmentation
    {
        private bool[,] binImage, binImageInvert;

        private int iW, iH;
        private Rectangle area, areaSeg;

        private bool[,] binImageBuf, isCheck;

        /// <summary>
        /// binImage stays null here, so segmentation needs the data constructor.
        /// </summary>
        public pageSegmentation()
        {
           
            area = new Rectangle(0, 0, 0, 0);
        }

        public pageSegmentation(bool[,] data, bool[,] dataInvert)
        {
         
            binImage = data;
            binImageInvert = dataInvert;
            iW = binImage.GetLength(0);
            iH = binImage.GetLength(1);
            area = new Rectangle(0, 0, binImage.GetLength(0), binImage.GetLength(1));
        }

        public segData segmentation()
        {
            return segmentation(area);
        }
       

        public segData segmentation(Rectangle areaSegGet)
        {
            segData segdata = new segData(iW, iH, 1-iW,1-iH );
            areaSeg = areaSegGet;
           
            binImageBuf = (bool[,])binImage.Clone();
            // The visited map starts as a copy of the image, so every true pixel counts as already
            // visited.
            isCheck = (bool[,])binImage.Clone();
            Rectangle obj;
            bool Given = false;
            for (int j = 0; j < areaSeg.Height; j++)
            {
                for (int i = 0; i < areaSeg.Width; i++)
                {

                    if (!check(new Point(i + areaSeg.X, j + areaSeg.Y)))
                    {
                        obj = getObject(i + areaSeg.X, j + areaSeg.Y);
                        segdata.addObj(obj);
                        if (!Given)
                        {
                            Given = true;
                        }
                    }
                }
            }
            return segdata;
        }

        public Rectangle getObject(int x, int y)
        {
            // The seed is already marked visited by segmentation's check call. Width and Height
            // hold the largest x and y seen until the end, where they become sizes: x from 3 to 7
            // gives Width = 1 + 7 - 3 = 5.
            Rectangle obj = new Rectangle(x, y, x, y);

            List<System.Drawing.Point> points = new List<Point>();
            List<System.Drawing.Point> newpoints = new List<Point>();
            points.Add(new Point(x, y));
            int[,] aim = new int[8, 2] { { -1, -1 }, { 0, -1 }, { 1, -1 }, 
                                         { 1, 0 },  { 0, 1 },  { -1, 0 },  
                                         { -1, 1 }, { 1, 1 } };
            while (points.Count > 0)
            {
                foreach (Point point in points)
                {

                    obj.X = System.Math.Min(obj.X, point.X);
                    obj.Y = System.Math.Min(obj.Y, point.Y);
                    obj.Width = System.Math.Max(obj.Width, point.X);
                    obj.Height = System.Math.Max(obj.Height, point.Y);

                    for (int i = 0; i < 8; i++)
                    {
                        // check marks the neighbour visited, so each pixel joins a wave at most
                        // once, and the loop ends when a wave finds nothing new.
                        if (!check(new Point(point.X + aim[i, 0], point.Y + aim[i, 1])))
                        {

                            newpoints.Add(new Point(point.X + aim[i, 0], point.Y + aim[i, 1]));
                        }
                    }
                }


                points = newpoints;
                newpoints = new List<Point>();
            }
            obj.Width = 1 + obj.Width - obj.X;
            obj.Height = 1 + obj.Height - obj.Y;
            return obj;
        }

        /// <summary>
        /// Returns true for points outside areaSeg or already visited. Otherwise it marks the point
        /// visited and returns its pixel value, so a false result means a newly reached false
        /// pixel.
        /// </summary>
        public bool check(Point point)
        {
            if (point.X < areaSeg.X + areaSeg.Width && point.X >= areaSeg.X && point.Y < areaSeg.Y + areaSeg.Height && point.Y >= areaSeg.Y)
            {
                if (isCheck[point.X, point.Y])
                {
                    return true;
                }
                else
                {
                    isCheck[point.X, point.Y] = true;
                    return binImageBuf[point.X, point.Y];
                }
            }
            else
            {
                return true;
            }
        }
    }
}
