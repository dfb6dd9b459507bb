using System.Drawing;


namespace ThumbPagesControl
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

		/// <summary>
		/// A .net surrogate for Red, Green, Blue.
		/// </summary>
		public Color Color
		{
			get
			{
				// The alpha is always 255.
				return Color.FromArgb(Red,Green,Blue);
			}
			set
			{
				// The alpha of the assigned colour is dropped.
				Red=value.R;
				Green=value.G;
				Blue=value.B;
			}
		}

		public RGB()
		{
		}

		public RGB(byte red,byte green,byte blue)
		{
			Red=red;
			Green=green;
			Blue=blue;
		}

		public RGB(Color color)
		{
			Red=color.R;
			Green=color.G;
			Blue=color.B;
		}
	}
}
