using System;
using System.Drawing;
using Process.Math;


namespace Process.Imaging.Filters
{
    /// <summary>
    /// Sharpen (sharpen image using correlation with a Gaussian-based kernel) image processing filter.
    /// </summary>
    public class SharpenEx : IFilter
    {
        private Correlation filter;
        private double      sigma;
        private int         size;

        /// <summary>
        /// Sigma (√ variance) of filter, [0.5, 5].
        /// </summary>
        public double Sigma
        {
            get { return sigma; }
            set
            {
                // Out-of-range values are clamped, not rejected: 0.2 becomes 0.5 and 8 becomes 5.
                // The kernel is rebuilt on every set.
                sigma = System.Math.Max( 0.5, System.Math.Min( 5.0, value ) );
                CreateFilter();
            }
        }

        /// <summary>
        /// Size of filter (kernel), positive odd value.
        /// </summary>
        public int Size
        {
            get { return size; }
            set
            {
                // value | 1 rounds even sizes up to odd (4 → 5), then the result is clamped to
                // 3..21, so the kernel always has a centre.
                size = System.Math.Max( 3, System.Math.Min( 21, value | 1 ) );
                CreateFilter();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SharpenEx"/> class.
        /// </summary>
        public SharpenEx( )
    	{
            sigma = 1.4;
            size  = 5;
            CreateFilter();
    	}

        /// <summary>
        /// Initializes a new instance of the <see cref="SharpenEx"/> class.
        /// </summary>
        /// <param name="sigma">Filter sigma.</param>
        public SharpenEx( double sigma )
        {
            // Defaults are set first so that the Sigma setter builds the kernel with a valid size.
            this.sigma = 1.4;
            this.size  = 5;
            Sigma = sigma;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SharpenEx"/> class.
        /// </summary>
        /// <param name="sigma">Filter sigma.</param>
        /// <param name="size">Filter size.</param>
        public SharpenEx( double sigma, int size )
        {
            this.sigma = 1.4;
            this.size  = 5;
            Sigma = sigma;
            // Each setter rebuilds the filter, so this constructor builds it twice.
            Size = size;
        }

        /// <summary>
        /// Apply filter.
        /// </summary>
        /// <param name="srcImg">Source image (8bpp grayscale image).</param>
        /// <returns>Returns image that processed by filter (8bpp grayscale image).</returns>
    	public Bitmap Apply( Bitmap srcImg )
    	{
            return filter.Apply( srcImg );

    	}

        private void CreateFilter( )
        {
            Gaussian gauss = new Gaussian( sigma );

            int[,] kernel = gauss.KernelDiscret2D( size );
            int sum = 0;
            for ( int i = 0; i < size; i++ )
            {
                for ( int j = 0; j < size; j++ )
                {
                    sum += kernel[i, j];
                }
            }
            int half = size >> 1;
            for ( int i = 0; i < size; i++ )
            {
                for ( int j = 0; j < size; j++ )
                {
                    if ( ( i == half ) && ( j == half ) )
                    {
                        // Negating everything and setting the centre to 2 × sum − centre keeps the
                        // total at sum. Sum 100 with centre 20 gives a centre of 180 and −80 for
                        // the rest.
                        kernel[i, j] = 2 * sum - kernel[i, j];
                    }
                    else
                    {
                        kernel[i, j] = -kernel[i, j];
                    }
                }
            }
            // create filter
            filter = new Correlation( kernel );
        }
    }
}
