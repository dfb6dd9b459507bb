using System.Security;
using System.Windows;
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
	/// <summary>
	/// Closing - applies erosion and dilatation filters to the source image. 
	/// </summary>
	/// 
	/// <remarks><para>Note: source image must have 8 bpp grayscale or 24 bpp color image format.</para>
	/// 
	/// <para>Sample usage:</para>
	/// <code>
	/// // create filter
	/// Closing closing = new Closing( );
	/// // apply the filter
	/// closing.Apply( image );
	/// </code>
	/// 
	/// <para><b>Initial image:</b></para>
	/// <img src="img/imaging/img3_1.png" width="340" height="160" />
	/// 
	/// <para><b>Result image:</b></para>
	/// <img src="img/imaging/img3_2.png" width="340" height="160" />
	/// </remarks>
	/// 
	public class Closing : IFilter
	{
		// closing filter
		private IFilter errosion = new Erosion( );
		/// <summary>
		/// The parameterless constructor leaves each filter with its own default structuring
		/// element.
		/// </summary>
		private IFilter dilatation = new Dilatation( );

		/// <summary>
		/// Initializes a new instance of the <see cref="Closing"/> class.
		/// </summary>
		/// 
		public Closing( )
		{

		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Closing"/> class.
		/// </summary>
		/// 
		/// <param name="se">Structuring element.</param>
		/// 
		public Closing( short[,] se )
		{
			errosion = new Erosion( se );
			dilatation = new Dilatation( se );
		}
		
		/// <summary>
		/// Process the filter on the specified image.
		/// </summary>
		/// 
		/// <param name="srcImg">Source image to process.</param>
		/// 
		public Bitmap Apply( Bitmap srcImg )
		{
			// Dilation runs before erosion, which is what makes this a closing. Erosion accepts
			// only 8 bpp indexed input, so the dilated image must be in that format. Only the
			// intermediate image is disposed; srcImg stays with the caller.
			Bitmap tmp = dilatation.Apply( srcImg );
			Bitmap res = errosion.Apply( tmp );
			tmp.Dispose( );

			return res;
		}
	}
}
