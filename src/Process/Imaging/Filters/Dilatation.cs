namespace Process.Imaging.Filters
{
	/// <summary>
	/// Dilatation - Grayscale Image Dilatation.
	/// </summary>
	/// 
	/// <remarks>Source image must be 8 bpp indexed image. The mirror of Erosion: each output
	/// pixel is the maximum of its neighbourhood.</remarks>
	/// 
	public class Dilatation : Erosion
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Dilatation"/> class.
		/// </summary>
		public Dilatation( )
		{
			maximum = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Dilatation"/> class.
		/// </summary>
		/// 
		/// <param name="se">Structuring element</param>
		/// 
		public Dilatation( short[,] se ) : base( se )
		{
			maximum = true;
		}
	}
}
