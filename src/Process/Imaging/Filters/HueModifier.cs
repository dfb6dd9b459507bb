/*
 * Sets every pixel of a 24bpp RGB bitmap to one fixed hue, keeping the saturation and luminance
 * computed for that pixel. Apply filters a copy and returns a new bitmap, while ApplyInPlace edits
 * the given one. Both lock the pixel data and pass it to ProcessFilter, which walks the rows
 * through an HSL round trip.
 */
using System ;
using System.Drawing ;
using System.Drawing.Imaging ;

namespace Process.Imaging.Filters {
	public class HueModifier : IFilter, IInPlaceFilter {
		private int	hue = 0;

		public int Hue {
			get {
				return hue ;
			}
			set {
				// Clamps to 0..359, so 400 becomes 359 and -5 becomes 0.
				hue = System.Math.Max(0, System.Math.Min(359, value)) ;
			}
		}
		public HueModifier() {
		}
		public HueModifier(int hue) {
			this.hue = hue ;
		}

		public unsafe Bitmap Apply(Bitmap srcImg) {
			// Only 24bpp RGB is accepted, because ProcessFilter assumes three bytes per pixel.
			if (srcImg.PixelFormat  != PixelFormat.Format24bppRgb) {
				throw new ArgumentException() ;
			}
			int	width	= srcImg.Width ;
			int	height	= srcImg.Height ;

			// lock source bitmap data
				BitmapData	srcData	= srcImg.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb) ;
			// create new image
				Bitmap	dstImage	= new Bitmap(width, height, PixelFormat.Format24bppRgb) ;
			// lock destination bitmap data
				BitmapData	dstData	= dstImage.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb) ;
			
			// Copies the whole locked buffer, stride times height bytes, so ProcessFilter edits
			// the new bitmap and the source stays unchanged.
			Win32.memcpy(dstData.Scan0, srcData.Scan0, srcData.Stride * height) ;
			ProcessFilter(dstData) ;

			dstImage.UnlockBits(dstData) ;
			srcImg.UnlockBits(srcData) ;

			return dstImage ;
		}
		public unsafe void ApplyInPlace(Bitmap img) {
			if (img.PixelFormat != PixelFormat.Format24bppRgb) {
				throw new ArgumentException() ;
			}
			int	width	= img.Width ;
			int	height	= img.Height ;

			// lock image
				BitmapData	data = img.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb) ;

			ProcessFilter(data) ;

			img.UnlockBits(data) ;
		}
		private unsafe void ProcessFilter(BitmapData data) {
			int	width	= data.Width;
			int	height	= data.Height;

			RGB		rgb		= new RGB();
			HSL		hsl		= new HSL() ;

			// These are the padding bytes at the end of each row; for example, width 5 uses 15
			// bytes and a stride of 16 leaves 1.
			int		offset	= data.Stride - width * 3 ;
			byte*	dst		= (byte*)data.Scan0.ToPointer() ;

			for (int y = 0 ; y < height ; ++y ) {
				for (int x = 0 ; x < width ; ++x, dst += 3 ) {
					// Pixels are stored blue, green, red, so byte 2 is red.
					rgb.Red		= dst[2] ;
					rgb.Green	= dst[1] ;
					rgb.Blue	= dst[0] ;

					ColorConverter.RGB2HSL(rgb, hsl) ;
					hsl.Hue	= hue ;
					ColorConverter.HSL2RGB(hsl, rgb) ;

					dst[2] = rgb.Red ;
					dst[1] = rgb.Green ;
					dst[0] = rgb.Blue ;
				}
				dst += offset ;
			}
		}
	}
}
