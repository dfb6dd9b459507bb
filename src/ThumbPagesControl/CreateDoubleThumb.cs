/*
 * Builds one side-by-side thumbnail from two page bitmaps. The sized constructors record the
 * canvas size and each page's file name, and Apply draws the left bitmap near the top-left corner
 * and the right bitmap starting at the horizontal midpoint.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ThumbPagesControl {
    public class CreateDoubleThumb 
    {
        string  labelLeft ;
        string  labelRight ;
        int     width = 0 ;
        int     height = 0 ;

        public CreateDoubleThumb() 
        {
        }

        public CreateDoubleThumb(cThumb.Pages pageLeft,cThumb.Pages pageRight, int Width,int Height) 
        {
            if (pageLeft.ThumbFile != null) {
                labelLeft = pageLeft.ThumbFile.Name ;
            }
            if (pageRight.ThumbFile != null) {
                labelRight = pageRight.ThumbFile.Name ;
            }
            width = Width ;
            height = Height ;
        }

        public CreateDoubleThumb(dThumb.Pages pageLeft,dThumb.Pages pageRight, int Width,int Height) 
        {
            if (pageLeft.ThumbFile != null) {
                labelLeft = pageLeft.ThumbFile.Name ;
            }
            if (pageRight.ThumbFile != null) {
                labelRight = pageRight.ThumbFile.Name ;
            }
            width = Width ;
            height = Height;
        }

        public Bitmap Apply( Bitmap bmpLeft, Bitmap bmpRight ) {
            // Needs width and height from a sized constructor, because the Bitmap constructor does
            // not accept a zero size.
            Bitmap bmpThumb = new Bitmap(width,height, PixelFormat.Format32bppArgb)  ;
            Graphics g = Graphics.FromImage(bmpThumb);
            Brush sb = new SolidBrush(Color.White);
            if (bmpLeft != null) { 
                // The image is drawn at its own size with a 5-pixel margin, and nothing here
                // scales it to fit.
                g.DrawImage(bmpLeft,5,5,bmpLeft.Width,bmpLeft.Height) ;
            }
            if (bmpRight != null) { 
                // width >> 1 is half the canvas width; for example, 200 gives 100.
                g.DrawImage(bmpRight,(width >> 1),5,bmpRight.Width,bmpRight.Height) ;
            }
            sb.Dispose();
            g.Dispose();
            return  bmpThumb;
        }
    }
}
