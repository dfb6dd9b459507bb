using System;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Sharpen with SharpenEx's defaults (sigma 1.4, 5 x 5 kernel). Like SharpenEx it disposes
    /// the source image.
    /// </summary>
    public class Sharpen : SharpenEx
    {
    }
}
