using System;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Replaces each pixel by the mean of its 3 x 3 neighbourhood (a Correlation with a kernel of
    /// ones), so single dark pixels no longer stand out. Like Correlation it disposes the source.
    /// </summary>
    public class Localized : Correlation
    {
        public Localized()
            : base(new int[,] { { 1, 1, 1 }, { 1, 1, 1 }, { 1, 1, 1 } })
        {
        }
    }
}
