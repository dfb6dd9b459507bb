namespace ThumbPagesControl
{
    // Interpolation methods 
    public enum ThumbInterpolationMethod
    {
        /// <summary>
        /// Declaration order fixes the values: NearestNeighbor 0, Bilinear 1, Bicubic 2.
        /// </summary>
        NearestNeighbor,		// Nearest neighbor method. 
        Bilinear,				// Bilinear interpolation. 
        Bicubic,				// Bicubic interpolation. 
    }
}
