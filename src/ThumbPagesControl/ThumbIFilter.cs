using System.Drawing;

namespace ThumbPagesControl
{
    /// <summary>
    /// Declares the same Apply signature as Process.Imaging.Filters.IFilter but is a separate type.
    /// </summary>
    public interface ThumbIFilter
    {
        // Apply filter to an image 
        Bitmap Apply(Bitmap img);
    }
}
