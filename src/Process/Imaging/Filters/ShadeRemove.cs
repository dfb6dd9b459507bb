/*
 * Apply shows a message box and returns the source unchanged unless the format is 8bpp indexed or
 * 24-bit RGB. For those two formats it returns the new bitmap of the same size, with no pixels
 * copied.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Summary description for Filters.
    /// </summary>
    public sealed class ShadeRemove : IFilter
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public ShadeRemove()
        {

        }

        public Bitmap Apply(Bitmap srcImg)
        {

            int width = srcImg.Width;
            int height = srcImg.Height;
            PixelFormat pixelFormat = srcImg.PixelFormat;
            // Bitmap(width, height) uses the default 32bpp ARGB format, whatever the source
            // format.
            Bitmap target = new Bitmap(width, height);

            if (srcImg.PixelFormat != PixelFormat.Format8bppIndexed && srcImg.PixelFormat != PixelFormat.Format24bppRgb)
            {
                MessageBox.Show("Source must be an 8 bpp grayscale image");
                return srcImg;
            }
            else
            {
                return target;
            }
        }

    }
}
