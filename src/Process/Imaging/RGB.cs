namespace Process.Imaging
{
	/// <summary>
	/// Three bytes representing red, green and blue colors.
	/// </summary>
	public class RGB
	{
		/// <summary>
		/// These are byte offsets within a GDI+ pixel, which stores its colours as blue, green,
		/// red.
		/// </summary>
		public const short R=2;
		public const short G=1;
		public const short B=0;

		public byte Red, Green, Blue;
	}
}
