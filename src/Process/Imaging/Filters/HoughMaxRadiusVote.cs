using System;
using System.Security;
using System.Windows;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
	/// <summary>
	/// Hough Voting - for calculate the skew and angle of input image.
	/// </summary>
	/// 
	/// <remarks><para>Only 8 bpp grayscale images are supported presently.</para>
	/// 
	/// <para>Sample usage:</para>
	/// <code>
	/// HoughMaxRadiusVote mrv = new HoughMaxRadiusVote( image);
	/// Console.WriteLine( mrv.GetSkew );
	/// </code>
	/// 
	/// <para><b>Initial image:</b></para>
	/// <img src="img/imaging/coins_grayscale.jpg" width="500" height="359" />
	/// 
	/// <para><b>Result image:</b></para>
	/// <img src="img/imaging/houghlines.jpg" width="500" height="359" />
	/// </remarks>
	/// 
	public class HoughMaxRadiusVote
	{
		/// <summary>
		/// Accumulator cells above half the strongest vote count as lines.
		/// </summary>
		private const double		THRESHOLD	= 0.5;
		private const int			RATIO		= 4;
		private const int			houghMin	= 0;
		/// <summary>
		/// There are 1800 angle bins of 0.1 degree each, since thetaStep is pi / 1800 radians.
		/// </summary>
		private const int			houghHeight	= 1800;
		private const double		thetaStep	= 1.74532925199433E-03;

		// find the slopes for interval from -10 to 10
		private int			intervalDegree;

		// hough transform map
		private long[,]		houghMap;
		private float[]		sinMap;
		private float[]		cosMap;

		// rotation angle of image
		private float			skew;
		private float			peak;

		/// <summary>
		/// Return the skew of the scanned image to this program.
		/// </summary>
		/// 
		public float GetSkew
		{
			get { return skew; }
		}

		/// <summary>
		/// Angle of the strongest line, in tenths of a degree.
		/// </summary>
		/// 
		public float GetPeak
		{
			get { return peak; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HoughMaxRadiusVote"/> class.
		/// </summary>
		/// 
		public HoughMaxRadiusVote( )
		{
			// 默认 10 度
			intervalDegree = 100;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HoughMaxRadiusVote"/> class.
		/// </summary>
		/// 
		/// <param name="srcImg">Source image to process.</param>
		/// 
		public HoughMaxRadiusVote( Bitmap srcImg )
		{
			// 默认 10 度
			intervalDegree = 100;

			ProcessImage( srcImg );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HoughMaxRadiusVote"/> class.
		/// </summary>
		/// 
		/// <param name="srcImg">Source image to process.</param>
		/// <param name="interval">Scanning interval in degree. Permissible from 1 to 45.</param>
		/// 
		public HoughMaxRadiusVote( Bitmap srcImg, float interval )
		{
			// 默认 10 度
			intervalDegree = 100;

			// The interval is stored in tenths of a degree, so 10 becomes 100. Values outside
			// 1..45 keep the default of 100.
			if ( interval >= 1.0 && interval <= 45.0 )
				intervalDegree = (int) ( interval * 10 );

			ProcessImage( srcImg );
		}
		
		// Fill SIN/COS tables
		private void MapSinCos( )
		{
			sinMap = new float[houghHeight];
			cosMap = new float[houghHeight];

			for ( int t = 0; t < houghHeight; t++ )
			{
				sinMap[t] = (float) System.Math.Sin( t * thetaStep );
				cosMap[t] = (float) System.Math.Cos( t * thetaStep );
			}
		}

		// 处理图像
		unsafe private void ProcessImage( System.Drawing.Bitmap srcImg )
		{
			// 1. 建立 SIN/COS 映射
			MapSinCos( );

			// 2. 找边缘
			IFilter canny = new CannyEdgeDetector( );

			IFilter resize = new Resize( 30, InterpolationMethod.NearestNeighbor );

			Bitmap CpyImg = canny.Apply( resize.Apply( Image.Clone( srcImg ) ) );

			int width = CpyImg.Width;
			int height = CpyImg.Height;

			int halfWidth = width >> 1;
			int halfHeight = height >> 1;

			BitmapData data = CpyImg.LockBits( new Rectangle( 0, 0, width, height ), ImageLockMode.ReadOnly, CpyImg.PixelFormat );

			Bitmap tmpImg = ( CpyImg.PixelFormat == PixelFormat.Format8bppIndexed ) ?
				Image.CreateGrayscaleImage( width, height ) : new Bitmap( width, height, CpyImg.PixelFormat );

			BitmapData tmpData = tmpImg.LockBits( new Rectangle( 0, 0, width, height ), ImageLockMode.ReadWrite, CpyImg.PixelFormat );

			Win32.memcpy( tmpData.Scan0, data.Scan0, data.Stride * height );
			tmpImg.UnlockBits( tmpData );

			int offset = data.Stride - width;
			// 3. 初始化空间
			int radius = (int) ( System.Math.Sqrt( 2 ) * System.Math.Max( width, height ) );

			int houghWidth = radius << 1;
			
			houghMap = new long[houghWidth, houghHeight];

			// scan binary image
			byte* src = (byte*) data.Scan0.ToPointer( );

			// Only angles near 0, 90 and 180 degrees are voted on. With an interval of 100, the
			// windows are bins 0..100, 801..999 and 1700..1799, each clamped to its 45 degree
			// quadrant.
			int scopeRight	= intervalDegree;

			if ( scopeRight > 450 ) scopeRight = 450;
			if ( scopeRight < 0 ) scopeRight = 0;

			int scopeLeftLow		= 900 - intervalDegree;
			
			if ( scopeLeftLow < 450 ) scopeLeftLow = 450;
			if ( scopeLeftLow > 900 ) scopeLeftLow = 900;

			int scopeLeftHigh	= 900 + intervalDegree;

			if ( scopeLeftHigh < 900 ) scopeLeftHigh = 900;
			if ( scopeLeftHigh > 1350 ) scopeLeftHigh = 1350;

			int scopleHigh	= houghHeight - intervalDegree;

			if ( scopleHigh > houghHeight ) scopleHigh = houghHeight;
			if ( scopleHigh < 1350 ) scopleHigh = 1350;

			// 4. 投票
			for ( int y = 0; y < height; y++ )
			{
				// One byte per pixel, and the row padding is skipped after each row.
				for ( int x = 0; x < width; x++, ++src )
				{
					// only object
					if ( ( *src ) > 128 )
					{
						for ( int t = 0; t < houghHeight; t++ )
						{
							// distance calculation
							if ( ( t >= 0 && t <= scopeRight ) || ( t > scopeLeftLow && t < scopeLeftHigh ) || ( t >= scopleHigh && t < houghHeight ) )
							{
								// Distance in normal form, shifted by radius so the index is never
								// negative.
								int r = (int) ( cosMap[t] * ( x - halfWidth ) + sinMap[t] * ( y - halfHeight ) ) + radius;
								if ( r >= 0 && r < houghWidth )
								{
									houghMap[r, t] += 1;
								}
							}
						}
					}
				}
				src += offset;
			}
			CpyImg.UnlockBits(data);
			CpyImg.Dispose();
			skew = FindRadius( );
		}
		
		private float FindRadius( )
		{
			int   height = houghMap.GetLength( 1 );
			int   width = houghMap.GetLength( 0 );
			long  max = 0;

			// 找到极大值、该点表示边缘最长的边缘
			for ( int i = 0; i < width; i++ )
			{
				for ( int j = 0; j < height; j++ )
				{
					if ( houghMap[i, j] > max )
					{
						max = houghMap[i, j];
						peak = j;
					}
				}
			}
			// The peak bin is mapped to signed tenths of a degree. For example, 905 gives -5, 30
			// gives -30 and 1790 gives 10.
			if (peak>450 && peak<1350)
				peak = 900 - peak;
			else if ( peak <= 450 )
				peak = 0 - peak;
			else if (peak >= 1350)
				peak = 1800 - peak;
			// Counts, for each angle, the number of cells above half the maximum.
			int thres = (int) ( max * THRESHOLD );
			int[] slope = new int[houghHeight];

			// 计算不同角度线的数量
			for ( int j = 0; j < width; j++ )
				for ( int i = 0; i < height; i++ )
					if ( houghMap[j, i] > thres )
						slope[i]++;

			// 找到 最多线的角度
			int angle = 0;
			for ( int j = 0; j < slope.Length; j++ )
			{
				// Strict comparison keeps the lowest bin when counts are tied.
				if ( slope[j] > slope[angle] )
					angle = j;
			}

			// 调整角度
			if ( angle > 450 && angle < 1350 )
				angle = 900 - angle;
			else if ( angle <= 450 )
				angle = -angle;
			else if ( angle >= 1350 )
				angle = 1800 - angle;

			// Tenths are converted to degrees, so -5 becomes -0.5.
			return (float) ( angle / 10f );
		}
	}
}
