using System;
using System.Security;
using System.Windows;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
	/// <summary>
	/// Erosion - Grayscale Image Erosion.
	/// </summary>
	/// 
	/// <remarks><para>Source image must be 8 bpp indexed image (convert image if required using palette
	/// 0:255, i.e. level of gray 0 equal 0 valued pixels).</para>
	/// 
	/// <para>Sample usage:</para>
	/// <code>
	/// // create filter
	/// Erosion erosion = new Erosion( );
	/// // apply the filter
	/// erosion.Apply( image );
	/// </code>
	/// 
	/// <para><b>Initial image:</b></para>
	/// <img src="img/imaging/sample11.bmp" width="256" height="256" />
	/// 
	/// <para><b>Result image:</b></para>
	/// <img src="img/imaging/erosion.bmp" width="256" height="256" />
	/// </remarks>
	/// 
	public class Erosion : IFilter
	{
		/// <summary>
		/// The default 3x3 element of all ones makes each output pixel the minimum of its 3x3
		/// neighbourhood.
		/// </summary>
		private short[,] se = { { 1, 1, 1 }, { 1, 1, 1 }, { 1, 1, 1 } };
		private int size = 3;
		/// <summary>
		/// Set by Dilatation: each output pixel is then the maximum of its neighbourhood.
		/// </summary>
		protected bool maximum = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="Erosion"/> class.
		/// </summary>
		public Erosion( )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Erosion"/> class.
		/// </summary>
		/// 
		/// <param name="se">Structuring element</param>
		/// 
		public Erosion( short[,] se )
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
					m = maximum ? (byte) 0 : (byte) 255;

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
								if ( maximum ? s > m : s < m )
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
