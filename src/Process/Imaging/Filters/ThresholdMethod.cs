using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Local threshold determination.
    /// </summary>
    public enum ThresholdMethod
    {
        /// <summary>
        /// A fixed value is used as threshold.
        /// </summary>
        Fixed,
        /// <summary>
        /// Mean of the whole image is used as local threshold.
        /// </summary>
        GlobalMean,
        /// <summary>
        /// Median of the whole image is used as local threshold.
        /// </summary>
        GlobalMedian,
        /// <summary>
        /// Mean of the whole image's min and max pixel values is used as local threshold.
        /// </summary>
        GlobalMaxMin,
        /// <summary>
        /// Mean of the local pixels is used as local threshold.
        /// </summary>
        LocalMean,
        /// <summary>
        /// Median of the local pixels is used as local threshold.
        /// </summary>
        LocalMedian,
        /// <summary>
        /// Mean of the local min and max pixel values is used as local threshold.
        /// </summary>
        LocalMaxMin
    }
}
