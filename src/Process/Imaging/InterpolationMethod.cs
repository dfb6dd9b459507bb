namespace Process.Imaging
{
    /// <summary>
    /// Interpolation methods.
    /// </summary>
    public enum InterpolationMethod
    {
        /// <summary>
        /// Nearest neighbor method.
        /// </summary>
        NearestNeighbor,
        /// <summary>
        /// Bilinear interpolation.
        /// </summary>
        Bilinear,
        /// <summary>
        /// Bicubic interpolation.
        /// </summary>
        Bicubic,
    }
}
