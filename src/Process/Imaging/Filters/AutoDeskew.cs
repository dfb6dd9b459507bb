using System;
using System.Drawing;

namespace Process.Imaging.Filters
{
    public class AutoDeskew : IFilter
    {
        InterpolationMethod interpolate;
        /// <summary>
        /// Holds the skew used by the last Apply.
        /// </summary>
        public float skew;
        float skewRef = 0;

        /// <summary>
        /// Initializes a new instance of the AutoDeskew class.
        /// </summary>
        public AutoDeskew()
        {
            interpolate = InterpolationMethod.Bilinear;
        }
        /// <summary>
        /// Initializes a new instance of the AutoDeskew class.
        /// </summary>
        public AutoDeskew(InterpolationMethod interpolation)
        {
            // Overwritten on the next line by the given method.
            interpolate = InterpolationMethod.Bilinear;
            interpolate = interpolation;
        }
        public AutoDeskew(InterpolationMethod interpolation, float SkewRef)
        {
            interpolate = InterpolationMethod.Bilinear;
            interpolate = interpolation;
            skewRef = SkewRef;
        }

        /// <summary>
        /// Apply the filter to the specified image.
        /// </summary>
        public Bitmap Apply(Bitmap srcImg)
        {
            // find document's skew
            HoughMaxRadiusVote vote = new HoughMaxRadiusVote(srcImg);
            skew = vote.GetSkew;

            // A skewRef of 0 means no reference. If the measured skew differs from the reference
            // by more than 10, the reference is used. For example, a reference of 2 and a measured
            // 15 give 2.
            if (skewRef != 0)
            {
                float stemp = skew - skewRef;
                if (System.Math.Abs(stemp) > 10) skew = skewRef;
            }

            // A zero skew returns the input bitmap instance unrotated.
            if (skew != 0)
            {
                // rotation filter
                IFilter rotation = new Rotate(skew, interpolate, true);
                srcImg = rotation.Apply(srcImg);
            }

            return srcImg;
        }
    }
}
