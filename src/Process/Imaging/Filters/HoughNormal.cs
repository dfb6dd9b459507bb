using System;
using System.Drawing;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Skew of an image in degrees, measured by Hough.
    /// </summary>
    public class HoughNormal : Hough
    {
        public HoughNormal(Bitmap srcImg)
            : base(srcImg)
        {
        }

        public float GetDeskewAngle()
        {
            return GetSkew;
        }
    }
}
