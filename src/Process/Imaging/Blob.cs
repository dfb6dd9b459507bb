using System.Drawing;

namespace Process.Imaging
{
    /// <summary>
    /// One object found by BlobCounter: its own image, its top-left corner in the source image,
    /// and that source image.
    /// </summary>
    public class Blob
    {
        private Bitmap image;
        private Point location;
        private Bitmap source;

        public Blob(Bitmap image, Point location, Bitmap source)
        {
            this.image = image;
            this.location = location;
            this.source = source;
        }
    }
}
