using System;
using System.Security;
using System.Windows;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
	/// <summary>
	/// Convert grayscale image to RGB image.
	/// </summary>
	/// 
	/// <remarks><para>Convert 8 bpp grayscale image to 24. All three color components in result image contain the 
	/// same intensity.</para></remarks>
	/// 
	public sealed class GrayscaleToRGB : IFilter
	{
		/// <summary>
		/// Process the filter on the specified image.
		/// </summary>
		/// 
		/// <param name="srcImg">Source image to process.</param>
		/// 
		public unsafe Bitmap Apply( Bitmap srcImg )
		{
			// Only 8 bpp indexed input is accepted. The palette is not read; the index byte is
			// copied as the intensity.
			if ( srcImg.PixelFormat != PixelFormat.Format8bppIndexed )
				throw new System.ArgumentException( );

			int width = srcImg.Width;
			int height = srcImg.Height;

			// lock source bitmap data
			BitmapData srcData = srcImg.LockBits(
				new Rectangle( 0, 0, width, height ),
				ImageLockMode.ReadOnly, PixelFormat.Format8bppIndexed );
			// create new image of required format
			Bitmap dstImg = new Bitmap( width, height, PixelFormat.Format24bppRgb );
			// lock destination bitmap data
			BitmapData dstData = dstImg.LockBits(
				new Rectangle( 0, 0, width, height ),
				ImageLockMode.ReadWrite, PixelFormat.Format24bppRgb );

			// The two strides pad differently. For example, at width 10 the source rows are 10
			// bytes and the destination rows 30 bytes, each rounded up to its own stride.
			int srcOffset = srcData.Stride - width;
			int dstOffset = dstData.Stride - width * 3;

			// do the job
			byte* src = (byte*) srcData.Scan0.ToPointer( );
			byte* dst = (byte*) dstData.Scan0.ToPointer( );

			for ( int y = 0; y < height; y++ )
			{
				for ( int x = 0; x < width; x++ )
				{
					// A 24 bpp pixel is stored as B, G, R, and all three get the same value.
					dst[2] = dst[1] = dst[0] = *src;
					++src; dst += 3;
				}
				src += srcOffset; dst += dstOffset;
			}

			// unlock both images
			dstImg.UnlockBits( dstData );
			srcImg.UnlockBits( srcData );

			return dstImg;
		}
	}
}
