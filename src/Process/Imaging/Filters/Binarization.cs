/*
 * Turns an 8 bpp or 24 bpp bitmap into a new black and white image by setting one bit for each
 * pixel whose gray level reaches a threshold. Colour input is converted to gray first. The
 * threshold is fixed, or the midpoint of the image's gray range, or it is recomputed per pixel
 * from a LocalSize by LocalSize buffer that starts filled with that midpoint.
 */
using System;
using System.Security;
using System.Windows;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
	internal class Binarization : IFilter
	{
		private ThresholdMethod thresholdMethod;
		/// <summary>
		/// Used as it stands unless the method is GlobalMaxMin or a local method; it defaults to
		/// 128.
		/// </summary>
		private int Threshold = 128;
		private int globalThreshold = 128;
		private int LocalSize = 10;
		/// <summary>
		/// Buffer of recent gray values, indexed by (y mod LocalSize, x mod LocalSize); only the
		/// constructors that take arguments allocate it.
		/// </summary>
		private int[] local_arr;

		public Binarization()
		{
			
		}

		public Binarization( int vThreshold )
		{
			Threshold = vThreshold;
			
			local_arr = new int[LocalSize * LocalSize];
		}

		public Binarization( ThresholdMethod vThresholdMethod )
		{
			thresholdMethod = vThresholdMethod;
			local_arr = new int[LocalSize * LocalSize];
		}

		public Binarization( ThresholdMethod vThresholdMethod, int vLocalSize )
		{
			thresholdMethod = vThresholdMethod;
			LocalSize = vLocalSize;
			local_arr = new int[LocalSize * LocalSize];
		}

		private int GobalThreshold( BitmapData imgData )
		{
			ImageStatistics statictics = new ImageStatistics( imgData, imgData.Width, imgData.Height, imgData.PixelFormat );
			// This is the midpoint between min and max. For example, min 40 and max 200 give 120.
			return (int)( ( (float) ( statictics.Gray.Max ) + (float) ( statictics.Gray.Min ) ) / 2 );
		}

		private unsafe int LocalThreshold( BitmapData imgData, int x, int y )
		{
			int tt = 128;

			byte* src = (byte*) imgData.Scan0.ToPointer( );
			local_arr [
				( y % LocalSize ) * LocalSize + ( x % LocalSize ) ] = src [ y * imgData.Stride + x ];
			Process.Math.Histogram statistics = new Process.Math.Histogram( local_arr );

			tt = (int) statistics.Mean;
			return tt;
		}

		private bool SetLocalArr( )
		{
			for ( int i = 0; i < local_arr.Length; i++ )
			{
				// Seeding each slot with the global midpoint means the first local thresholds come
				// from that value rather than from unset slots.
				local_arr [ i ] = globalThreshold;
			}
			return true;
		}

		/// <summary>
		/// Process the filter on the specified image.
		/// </summary>
		/// 
		/// <param name="srcImg">Source image to process.</param>
		/// 
		public unsafe Bitmap Apply( Bitmap srcImg )
		{
			if ( ( srcImg.PixelFormat != PixelFormat.Format24bppRgb ) && ( srcImg.PixelFormat != PixelFormat.Format8bppIndexed ) )
				throw new System.ArgumentException( );
			if ( srcImg.PixelFormat == PixelFormat.Format24bppRgb )
			{
				IFilter grayscale = new GrayscaleBT709( );
				// The conversion runs on a clone, so the grayscale step leaves the caller's bitmap
				// unchanged.
				srcImg = grayscale.Apply( Image.Clone( srcImg ) );
			}

			int width = srcImg.Width;
			int height = srcImg.Height;

			// lock source bitmap data
			BitmapData srcData = srcImg.LockBits(
				new Rectangle( 0, 0, width, height ),
				ImageLockMode.ReadOnly, srcImg.PixelFormat );

			// create new image
			Bitmap dstImg = Image.CreateBlackWhiteImage( width, height );

			// lock destination bitmap data
			BitmapData dstData = dstImg.LockBits(
				new Rectangle( 0, 0, width, height ),
				ImageLockMode.ReadWrite, dstImg.PixelFormat );

			globalThreshold = GobalThreshold( srcData );
			if ( thresholdMethod == ThresholdMethod.GlobalMaxMin )
				Threshold = this.globalThreshold;

			bool useLocal = false;
			// LocalMaxMin, LocalMean and LocalMedian all take the same path below, where the
			// threshold is the Mean that a Histogram over the buffer reports.
			if ( ( thresholdMethod == ThresholdMethod.LocalMaxMin ) ||
				( thresholdMethod == ThresholdMethod.LocalMean ) || ( thresholdMethod == ThresholdMethod.LocalMedian ) )
			{
				useLocal = true;
				SetLocalArr( );
			}

			// do the job
			if ( srcImg.PixelFormat == PixelFormat.Format8bppIndexed )
			{
				int srcOffset = srcData.Stride - width;
				int dstOffset = (int) ( dstData.Stride - (float) width * 0.125 );
				byte* src = (byte*) srcData.Scan0.ToPointer( );
				byte* dst = (byte*) dstData.Scan0.ToPointer( );

				for ( int y = 0; y < height; y++ )
				{
					for ( int x = 0; x < width; x++ )
					{
						if ( x % 8 == 0 )
						{
							if ( x > 0 || y > 0 )
								dst++;
						}
						if ( useLocal )
						{
							// Each pixel overwrites one slot, so the buffer mixes the current
							// row's neighbours with values left from earlier rows; with LocalSize
							// 10, pixel (23, 7) writes slot 7 * 10 + 3 = 73.
							local_arr [
								( y % LocalSize ) * LocalSize + ( x % LocalSize ) ] = *src;
							Process.Math.Histogram statistics = new Process.Math.Histogram( local_arr );
							this.Threshold = (int) statistics.Mean;
						}
						// Only pixels at or above the threshold set their bit; the others stay as
						// the new image was created.
						if ( ( *src ) >= this.Threshold )
						{
							*dst = Process.Math.Bits.SetBit( *dst, (byte) ( x & 0x07 ), true );
						}
						++src;
					}
					src += srcOffset; dst += dstOffset;
				}
			}

			// unlock both images
			dstImg.UnlockBits( dstData );
			srcImg.UnlockBits( srcData );

			return dstImg;
		}
	}
}
