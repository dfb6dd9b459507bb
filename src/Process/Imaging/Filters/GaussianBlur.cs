using System;
using System.Security;
using System.Windows;
using System.Drawing;
using System.Drawing.Imaging;

using Process.Math;

namespace Process.Imaging.Filters
{
	/// <summary>
	/// Gaussian blur (linear) filter. 
	/// </summary>
	/// 
	/// <remarks><para>The filter performs image blurring with using Gaussian kernel.</para>
	/// 
	/// <para>Sample usage:</para>
	/// <code>
	/// // create filter
	/// GaussianBlur filter = new GaussianBlur( 4.0 );
	/// // apply the filter
	/// filter.Apply( image );
	/// </code>
	/// 
	/// <para><b>Initial image:</b></para>
	/// <img src="img/imaging/sample3.png" width="480" height="361" />
	/// 
	/// <para><b>Result image:</b></para>
	/// <img src="img/imaging/gaussian_blur.jpg" width="480" height="361" />
	/// </remarks>
	/// 
	public sealed class GaussianBlur : IFilter
	{
		private Correlation		filter;
		private double			sigma;
		private int				size;

		/// <summary>
		/// Gaussian sigma value.
		/// </summary>
		public double Sigma
		{
			get { return sigma; }
			// Clamped to 0.5..5.0. The kernel is rebuilt on every set.
			set { sigma = System.Math.Max( 0.5, System.Math.Min( 5.0, value ) ); CreateFilter( ); }
		}

		/// <summary>
		/// Kernel size.
		/// </summary>
		/// 
		/// <remarks><para>Kernel size is main parameter, which defines radius of blurring.
		/// It is equal (Size - 1) / 2, i.e. Size = 11 defines anblurring radius of 5 pixels.</para></remarks>
		/// 
		public int Size
		{
			get { return size; }
			// OR with 1 forces an odd size, so 10 becomes 11 and 22 becomes 23, which is then
			// clamped to 21.
			set { size = System.Math.Max( 3, System.Math.Min( 21, value | 1 ) ); CreateFilter( ); }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GaussianBlur"/> class.
		/// </summary>
		/// 
		public GaussianBlur( )
		{
			sigma = 1.4;
			size = 5;
			CreateFilter( );
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GaussianBlur"/> class.
		/// </summary>
		/// 
		/// <param name="sigma">Sigma value.</param>
		/// 
		public GaussianBlur( double sigma )
		{
			this.sigma = 1.4;
			size = 5;
			// The fields are preset so that the kernel built by the Sigma setter has a valid size.
			Sigma = sigma;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="GaussianBlur"/> class.
		/// </summary>
		/// 
		/// <param name="sigma">Sigma value.</param>
		/// <param name="size">Kernel size.</param>
		/// 
		public GaussianBlur( double sigma, int size )
		{
			this.sigma = 1.4;
			this.size = 5;
			Sigma = sigma;
			// The kernel is built twice, first with size 5 by Sigma and then again by Size.
			Size = size;
		}

		/// <summary>
		/// Process the filter on the specified image.
		/// </summary>
		/// 
		/// <param name="srcImg">Source image to process.</param>
		/// 
		public Bitmap Apply( Bitmap srcImg )
		{
			// Pixel format rules for the input are those of Correlation.
			return filter.Apply( srcImg );
		}
		
		// Create filter's kernel
		private void CreateFilter( )
		{
			// create gaussian function with required sigma
			Gaussian gf = new Gaussian( sigma );

			// get kernel with desired size
			int[,] kernel = gf.KernelDiscret2D( size );

			// create correlation filter
			filter = new Correlation( kernel );
		}
	}
}
