using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
	/// <summary>
	/// Dilatation - Grayscale Image Dilatation.
	/// </summary>
	/// 
	/// <remarks>Source image must be 8 bpp indexed image. The mirror of Erosion: each output
	/// pixel is the maximum of its neighbourhood.</remarks>
	/// 
	public class Dilatation : IFilter
	{
		/// <summary>
		/// The default 3x3 element of all ones makes each output pixel the maximum of its 3x3
		/// neighbourhood.
		/// </summary>
		private short[,] se = { { 1, 1, 1 }, { 1, 1, 1 }, { 1, 1, 1 } };
		private int size = 3;

		/// <summary>
		/// Initializes a new instance of the <see cref="Dilatation"/> class.
		/// </summary>
		public Dilatation( )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Dilatation"/> class.
		/// </summary>
		/// 
		/// <param name="se">Structuring element</param>
		/// 
		public Dilatation( short[,] se )
		{
			int n = se.GetLength( 0 );
			
			// The element must be square, odd-sized and between 3 and 25.
			if ( ( n != se.GetLength( 1 ) ) || ( n < 3 ) || ( n > 25 ) || ( ( n % 2 ) == 0 ) )
				throw new System.ArgumentException( );

			// The array is stored by reference, so later changes by the caller alter this filter.
			this.se = se;
			size = n;
		}

		/// <summary>
		/// Process the filter on the specified image.
		/// </summary>
		/// 
		/// <param name="srcImg">Source image to process.</param>
		/// 
		public unsafe Bitmap Apply( Bitmap srcImg )
		{
			if ( srcImg.PixelFormat != PixelFormat.Format8bppIndexed )
				throw new System.ArgumentException( );

			int width = srcImg.Width;
			int height = srcImg.Height;

			// lock source bitmap data
			BitmapData srcData = srcImg.LockBits(
				new Rectangle( 0, 0, width, height ),
				ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed );
			// create destination image
			Bitmap dstImg = Image.CreateGrayscaleImage( width, height );
			// lock destination bitmap data
			BitmapData dstData = dstImg.LockBits(
				new Rectangle( 0, 0, width, height ),
				ImageLockMode.ReadWrite, PixelFormat.Format8bppIndexed );

			int stride = dstData.Stride;
			int offset = stride - width;

			// structuring element processing
			int i, j, ii, jj, k, mn;
			// For size 5, sizeh is 2 and the offsets run from -2 to 2.
			int sizeh = size >> 1;
			byte s, m;

			// do the job
			byte* src = (byte*) srcData.Scan0.ToPointer( );
			byte* dst = (byte*) dstData.Scan0.ToPointer( );

			// for each line of src
			for ( int ly = 0; ly < height; ly++ )
			{
				// for each pixel of src
				for ( int lx = 0; lx < width; lx++ )
				{
					// for each structuring element value
					m = (byte) 0;

					for ( i = 0; i < size; i++ )
					{
						ii = i - sizeh;

						j = ly + ii; // translated j

						if ( j < 0 )
							continue;

						// Later rows only move further down, so the loop can stop here.
						if ( j >= height )
							break;

						for ( k = 0; k < size; k++ )
						{
							jj = k - sizeh;
							mn = lx + jj; // translated mn

							if ( ( mn < 0 ) || ( mn >= width ) )
								continue;

							if ( se[i, k] == 1 )
							{
								// src points at the current pixel, so neighbours are addressed
								// relative to it.
								s = src[ii * stride + jj];
								if ( s > m )
									m = s;
							}
						}
					}
					*dst = m;
					++src; ++dst;
				}
				// Both images share width and format, and the offset from the destination stride
				// is applied to both.
				src += offset; dst += offset;
			}

			// unlock both images
			dstImg.UnlockBits( dstData );
			srcImg.UnlockBits( srcData );

			return dstImg;
		}
	}
}
