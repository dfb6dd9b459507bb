/*
 * Turns a grayscale or 24-bit color bitmap into a one-bit image by comparing each pixel to a
 * threshold. Apply first converts 24-bit input to gray with GrayscaleBT709. A global method
 * computes one threshold from ImageStatistics through GetGlobalThreshold. A local method calls
 * GetLocalThreshold for each pixel over a LocalSize square window. Pixels at or above the
 * threshold set their bit in a packed output byte. Threshold is a field that Apply overwrites, so
 * the value it leaves carries into the next call.
 */
using System.Drawing;
using System.Drawing.Imaging;
using Process.Math;

namespace Process.Imaging.Filters
{
    /// <summary>
    /// Summary description for BlackAndWhite.
    /// </summary>
    public class BlackAndWhite : IFilter
    {
        /// <summary>
        /// TMIN and TMAX clamp local thresholds and also decide extreme pixels directly in Apply. A
        /// pixel below TMIN gets threshold TMAX and stays clear, and one above TMAX gets TMIN and
        /// is set.
        /// </summary>
        private const int TMAX = 190; // for locla adaptive threshold calculation
        private const int TMIN = 60; // for locla adaptive threshold calculation

		/// <summary>
		/// The first two constructors leave this at the enum's zero value.
		/// </summary>
		private ThresholdMethod thresholdMethod;
        private int Threshold;
        private int LocalSize;    // local threshold only ... 

        /// <summary>
        /// Constructor.
        /// </summary>
        public BlackAndWhite()
        {
            Threshold = 128;
            LocalSize = 10;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="vThreshold">Thereshold</param>
		public BlackAndWhite ( int vThreshold )
		{
            Threshold = 128;
            LocalSize = 10;

			this.Threshold = vThreshold;
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="vThreshold">Thereshold</param>
        public BlackAndWhite( int vThreshold, ThresholdMethod vThresholdMethod )
        {
            Threshold               = 128;
            LocalSize               = 10;
            this.Threshold          = vThreshold;
            this.thresholdMethod    = vThresholdMethod;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="vThreshold">Thereshold</param>
        public BlackAndWhite( int vThreshold, ThresholdMethod vThresholdMethod, int vLocalSize )
        {
            Threshold               = 128;
            LocalSize               = 10;
            this.Threshold          = vThreshold;
            thresholdMethod         = vThresholdMethod;

            LocalSize               = vLocalSize;

        }

		/// <summary>
		/// pixelFormat is not read, and any local method falls through to 128. GlobalMaxMin takes
		/// the midpoint of the extremes: min 30 and max 220 give 250 &gt;&gt; 1 = 125.
		/// </summary>
		private int GetGlobalThreshold ( ImageStatistics imgStat, PixelFormat pixelFormat )
		{
			int tA = 128;

			switch ( thresholdMethod )
			{
				case ThresholdMethod.GlobalMedian:
					return imgStat.Gray.Median;

				case ThresholdMethod.GlobalMean:
					return (int) imgStat.Gray.Mean;

				case ThresholdMethod.GlobalMaxMin:
					return ( imgStat.Gray.MaxLevel + imgStat.Gray.MinLevel ) >> 1;

				default:
					return tA;
			}
		}

		//
		//  uses a LocalSize x LocalSize window around X, Y
		//
		private unsafe int GetLocalThreshold(BitmapData imgData, int x, int y)
		{
            int tA = 128;
            // tS is half the window, so the window is roughly centred on x, y.
            int tS = (LocalSize >> 1);
            int width = imgData.Width;
            int height = imgData.Height;

            
            // calculate x,y of upper left corner
            int startX = x - tS;
            int startY = y - tS;

            // These steps shift the window so it stays inside the image. With width 100, LocalSize
            // 10 and x 98, startX is 93; since 93 + 5 > 90 it moves to 90, covering columns 90 to
            // 99.
            if (startX < 0) startX = 0;
            if (startY < 0) startY = 0;
            if (startX + tS > (width - LocalSize))  startX = width - LocalSize;
            if (startY + tS > (height - LocalSize)) startY = height - LocalSize;

			int[] vH = new int[256];
			byte* p = (byte*) imgData.Scan0.ToPointer();

			for ( int aY = startY; aY < ( startY + LocalSize ); aY++ ) 
			{
				for ( int aX = startX; aX < ( startX + LocalSize ); aX++ ) 
				{
                    // Indexes one byte per pixel, so the data must be 8-bit.
                    int locIndex = aY * imgData.Stride + aX;
					vH[p[locIndex]]++;
				}
			}

			Histogram   aH  = new Histogram( vH );
            switch (thresholdMethod)
            {
                case ThresholdMethod.LocalMedian:
                    tA = aH.Median;
                    break;

                case ThresholdMethod.LocalMean:
                    tA = (int) aH.Mean;
                    break;

                case ThresholdMethod.LocalMaxMin:
                    tA = ( aH.Max + aH.Min ) >> 1;
                    break;
            }

            // Scales the value to 92.5% and then clamps it to TMIN..TMAX. A mean of 200 becomes
            // 185, and a mean of 50 becomes 46, which is raised to 60.
            tA = (int) (tA * 0.925f);
            if (tA < TMIN) tA = TMIN;
            if (tA > TMAX) tA = TMAX;
            return tA;
        }

        #region IFilter Members
        public unsafe Bitmap Apply(Bitmap srcImg)
        {
			// The grayscale result of Image.Clone(srcImg) replaces srcImg for the rest of the
			// method.
			if ( srcImg.PixelFormat == PixelFormat.Format24bppRgb )
			{
				IFilter     f = new GrayscaleBT709( );
				srcImg = f.Apply( Image.Clone( srcImg ) );
			}

            int width = srcImg.Width;
            int height = srcImg.Height;

			ImageStatistics vIs;

            
            if (thresholdMethod == ThresholdMethod.GlobalMaxMin || thresholdMethod == ThresholdMethod.GlobalMean || thresholdMethod == ThresholdMethod.GlobalMedian)
			{
				vIs = new ImageStatistics( srcImg );
				Threshold = GetGlobalThreshold( vIs, srcImg.PixelFormat );
			}

			BitmapData	srcData = srcImg.LockBits( new Rectangle( 0, 0, width, height ),
				ImageLockMode.ReadOnly, srcImg.PixelFormat );

            // The loop below packs eight pixels per byte, most significant bit first.
            Bitmap      target = Image.CreateBlackWhiteImage( width, height );

			BitmapData	dstData = target.LockBits( new Rectangle( 0, 0, width, height ),
				ImageLockMode.ReadWrite, target.PixelFormat );
			srcImg.Clone( new Rectangle( 0, 0, srcImg.Width, srcImg.Height ), srcImg.PixelFormat );

			if ( srcImg.PixelFormat == PixelFormat.Format8bppIndexed ) 
			{
                int		srcOffset = srcData.Stride - width;
				// A packed row uses width / 8 bytes, and the rest of the stride is skipped. With
				// width 100 and stride 16 this gives (int)(16 - 12.5) = 3.
				int		dstOffset = (int)( dstData.Stride - (double) width * 0.125 );

				byte*	src = (byte *) srcData.Scan0.ToPointer();
				byte*	dst = (byte *) dstData.Scan0.ToPointer();

				for ( int y = 0; y < height; y++ ) 
				{
					for ( int x = 0; x < width; x++ ) 
					{
						// 8 bits per byte
						if ( ( x % 8 ) == 0 )
						{
							// move to next byte
							if ( ( x > 0 ) || ( y > 0 ) ) 
							{
								// dst advances at the start of each group of eight, so the offset
								// added after a row lands it one byte short of the next row. With
								// width 100 and stride 16, a row ends on byte 12, plus 3 is 15,
								// and the step at x 0 reaches 16.
								dst++;
							}
						}

						// check if we need to make local threshold calculation
						if ( thresholdMethod == ThresholdMethod.LocalMaxMin || thresholdMethod == ThresholdMethod.LocalMean || thresholdMethod == ThresholdMethod.LocalMedian )
						{
							// special case for pixel values on or near binarization extremes
							if ( *src < TMIN )
							{
								Threshold = TMAX;
							}
							else if ( *src > TMAX )
							{
								Threshold = TMIN;
							}
							else
							{
								// calculate local threshold
								Threshold = GetLocalThreshold( srcData, x, y );
							}
						}

						// check pixel
						if ( *src >= Threshold )
						{
							// set bit
							*dst |= (byte)( 0x80 >> ( x & 0x07 ) );

						}
						src++;
					}

					src += srcOffset;
					dst += dstOffset;
				} // end for
			}
            // unlock image bitmaps
			target.UnlockBits( dstData );
			srcImg.UnlockBits( srcData );

			return target;
        }

        #endregion
    }
}
