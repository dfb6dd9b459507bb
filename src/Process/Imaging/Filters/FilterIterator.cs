using System;
using System.Security;
using System.Windows;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
	/// <summary>
	/// Iterative filter.
	/// </summary>
	/// 
	/// <remarks><para>The filter wraps another filter by applying it for a particular number
	/// of times. <b>Note</b>: source and destination images for the wrapped filter must have
	/// the same pixel format.</para>
	/// </remarks>
	/// 
	public class FilterIterator : IFilter
	{
		private IFilter baseFilter;
		private int		iterations;

		/// <summary>
		/// Base filter to apply iteratively.
		/// </summary>
		/// 
		/// <remarks><para>This is the base filter, which falls wrapped into this
		/// iterative filter.</para></remarks>
		/// 
		public IFilter BaseFilter
		{
			get { return baseFilter; }
			set { baseFilter = value; }
		}

		/// <summary>
		/// Iterations number to apply base filter for.
		/// </summary>
		/// 
		/// <remarks><para>The value sets number of times base filter to apply. For example, if the
		/// value is set to 2, then the base filter will be applied 2 times - first it will
		/// be applied to the source image and then it will be applied to the result image.</para></remarks>
		/// 
		public int Iterations
		{
			get { return iterations; }
			// Clamped to 1..255.
			set { iterations = System.Math.Max( 1, System.Math.Min( 255, value ) ); }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FilterIterator"/> class.
		/// </summary>
		/// 
		public FilterIterator( )
		{
			iterations = 1;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FilterIterator"/> class.
		/// </summary>
		/// 
		/// <param name="baseFilter">Wrapped filter.</param>
		/// 
		public FilterIterator( IFilter baseFilter )
		{
			iterations = 1;
			this.baseFilter = baseFilter;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FilterIterator"/> class.
		/// </summary>
		/// 
		/// <param name="baseFilter">Wrapped filter.</param>
		/// <param name="iterations">Iterations count to apply wrapped filter for.</param>
		/// 
		public FilterIterator( IFilter baseFilter, int iterations )
		{
			this.iterations = 1;
			this.baseFilter = baseFilter;
			// The field is set directly, so the clamp is skipped. A value of 0 or less still gives
			// one application, because Apply always runs the filter once.
			this.iterations = iterations;
		}
		
		/// <summary>
		/// Process the filter on the specified image.
		/// </summary>
		/// 
		/// <param name="srcImg">Source image to process.</param>
		/// 
		public Bitmap Apply( Bitmap srcImg )
		{
			if ( baseFilter == null )
			{
				throw new NullReferenceException( );
			}

			// srcImg is never disposed here; the caller owns it.
			Bitmap	dstImg = baseFilter.Apply( srcImg );
			Bitmap	tmpImg;

			// for each iteration
			for ( int i = 1; i < iterations; i++ )
			{
				tmpImg = dstImg;
				dstImg = baseFilter.Apply( tmpImg );

				// Each intermediate is disposed once the next one exists, so the base filter must
				// return a new bitmap rather than its input.
				tmpImg.Dispose( );
			}
			return dstImg;
		}
	}
}
