using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Mode of hit-and-miss filter.
    /// </summary>
    public enum HitAndMissMode
    {
        /// <summary>
        /// Standard hit-and-miss.
        /// </summary>
        HitAndMiss,
        /// <summary>
        /// Hit-and-miss used for thinning.
        /// </summary>
        Thinning,
        /// <summary>
        /// Hit-and-miss used for thickening.
        /// </summary>
        Thickening
    }
}
