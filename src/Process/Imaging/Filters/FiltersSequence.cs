using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Interface for all general filters.
    /// </summary>
    public interface IFilter
    {
        // Apply filter to an image
        Bitmap Apply(Bitmap img);
    }

    /// <summary>
    /// Interface for filters which depend on image size or support in-place
    /// transformation.
    /// </summary>
    public interface IInPlaceFilter
    {
        // Apply filter to an image (in-place)
        void ApplyInPlace(Bitmap img);
    }
}
