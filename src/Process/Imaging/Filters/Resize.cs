using System;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Resizes an image to a percentage of its size; the work is OldResize's.
    /// </summary>
    public class Resize : OldResize
    {
        public Resize(int newPercent)
            : base(newPercent)
        {
        }

        public Resize(int newPercent, InterpolationMethod method)
            : base(newPercent, method)
        {
        }
    }
}
