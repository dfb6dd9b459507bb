using System;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Convert color image to grayscale using the BT709 weights.
    /// </summary>
    public sealed class GrayscaleBT709 : Grayscale
    {
        public GrayscaleBT709()
            : base(0.2125, 0.7154, 0.0721)
        {
        }
    }
}
