using System;
using System.Security;
using System.Windows;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
	/// <summary>
	/// Jitter image filter.
	/// </summary>
	/// 
	/// <remarks><para>The filter randomly shuffles pixels within specified
	/// radis.</para>
	/// 
	/// <para>Sample usage:</para>
	/// <code>
	/// // create filter
	/// Jitter filter = new Jitter( 3 );
	/// // apply the filter
	/// filter.Apply( image );
	/// </code>
	/// 
	/// <para><b>Initial image:</b></para>
	/// <img src="img/imaging/sample3.png" width="480" height="361" />
	/// 
	/// <para><b>Result image:</b></para>
	/// <img src="img/imaging/jitter.jpg" width="480" height="361" />
	/// </remarks>
	/// 
	public class Jitter : IFilter
	{
		// jitter radius
		private int		radius;
		private bool	copyBefore;

		/// <summary>
		/// Jitter radius.
		/// </summary>
		public int Radius
		{
			get { return radius; }
			// Clamped to 1..10, so 0 becomes 1 and 15 becomes 10.
			set { radius = System.Math.Max( 1, System.Math.Min( 10, value ) ); }
		}

		/// <summary>
		/// Copy to destination image.
		/// </summary>
		/// 
		/// <remarks><para>The property specifies if source image should be copied to
		/// destination image before procssing. Default value is <b>true</b>.</para></remarks>
		public bool CopyBefore
		{
			get { return copyBefore; }
			set { copyBefore = value; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Jitter"/> class.
		/// </summary>
		public Jitter( ) 
		{
			radius = 2;
			copyBefore = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Jitter"/> class.
		/// </summary>
		/// 
		/// <param name="radius">Jitter radius.</param>
		///
		public Jitter( int radius ) 
		{
			this.radius = 2;
			copyBefore = true;
			// The default is set first and the value then goes through the property, so the clamp
			// applies.
			Radius = radius;
		}

		/// <summary>
		/// Process the filter on the specified image.
		/// </summary>
		/// 
		/// <param name="srcImg">Source image to process.</param>
		/// 
		public unsafe Bitmap Apply( Bitmap srcImg )
		{
			int			width = srcImg.Width;
			int			height = srcImg.Height;

			// lock source
			PixelFormat pixelFormat = ( srcImg.PixelFormat != PixelFormat.Format8bppIndexed ) ? PixelFormat.Format24bppRgb : PixelFormat.Format8bppIndexed;
			BitmapData sourceData = srcImg.LockBits( new Rectangle( 0, 0, width, height ), ImageLockMode.ReadOnly, pixelFormat );

			// create new destination image
			Bitmap dstImg = ( pixelFormat != PixelFormat.Format8bppIndexed ) ?
				new Bitmap( width, height, pixelFormat ) : Image.CreateGrayscaleImage( width, height );

			// lock destination
			BitmapData destData = dstImg.LockBits( new Rectangle( 0, 0, width, height ), ImageLockMode.ReadWrite, pixelFormat );

			// pixel offset
			int pixelSize = ( pixelFormat != PixelFormat.Format8bppIndexed ) ? 3 : 1;
			// Padding bytes at the end of each row. For example, width 5 at 3 bytes is 15 bytes;
			// with a stride of 16 the offset is 1.
			int offset = sourceData.Stride - width * pixelSize;

			// x, y
			int xx, yy;

			// jitter size
			int jitterSize = radius * 2 + 1;
			
			// get random numbers
			Random rand = new Random( );

			// do the job
			byte* src = (byte*) sourceData.Scan0.ToPointer( );
			byte* dst = (byte*) destData.Scan0.ToPointer( );

			// When enabled, pixels whose jittered source falls outside the image keep their own
			// value. The whole locked buffer is copied, padding included.
			if ( copyBefore )
			{
				Win32.memcpy( dst, src, sourceData.Stride * height );
			}

			// for each line
			for ( int y = 0; y < height; y++ )
			{
				// for each pixel
				for ( int x = 0; x < width; x++ )
				{
					// With radius 2, rand.Next(5) - 2 gives -2..2. The x and y offsets are drawn
					// independently.
					xx = x + rand.Next( jitterSize ) - radius;
					yy = y + rand.Next( jitterSize ) - radius;

					// copy pixel
					if ( ( xx >= 0 ) && ( yy >= 0 ) && ( xx < width ) && ( yy < height ) )
					{
						byte* p = src + sourceData.Stride * yy + xx * pixelSize;

						for ( int i = 0; i < pixelSize; i++, dst++, p++ )
						{
							*dst = *p;
						}
					}
					else
					{
						// The pixel is skipped rather than written, so dst stays aligned with x.
						dst += pixelSize;
					}
				}
				dst += offset;
			}

			// unlock both images
			dstImg.UnlockBits( destData );
			srcImg.UnlockBits( sourceData );

			return dstImg;
		}
	}
}
