namespace ThumbPagesControl
{
	/// <summary>
	/// Hue, Saturation and Luminance.
	/// </summary>
	public class HSL
	{
		/// <summary>
		/// No ranges are enforced for any of these values.
		/// </summary>
		public int Hue;
		public double Saturation,Luminance;

		public HSL()
		{
		}

		public HSL(int hue,double saturation,double luminance)
		{
			Hue=hue;
			Saturation=saturation;
			Luminance=luminance;
		}
	}
}
