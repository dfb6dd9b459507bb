namespace Process.Imaging
{
	/// <summary>
	/// Hue, Saturation and Luminance.
	/// </summary>
	public class HSL
	{
		/// <summary>
		/// Hue in degrees 0..359, saturation and luminance 0..1.
		/// </summary>
		public int Hue;
		public double Saturation,Luminance;
	}
}
