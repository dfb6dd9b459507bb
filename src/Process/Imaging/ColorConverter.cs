/*
 * Converts between RGB bytes and HSL values, where Hue is in degrees from 0 to 359 and Saturation
 * and Luminance lie between 0 and 1. Both methods write into the object passed as their second
 * argument. HSL2RGB computes each channel with Hue2RGB, shifting the hue by a third of a turn for
 * red and blue.
 */
namespace Process.Imaging
{
	/// <summary>
	/// Conversions between RGB and HSL colour values.
	/// </summary>
	public static class ColorConverter
	{
		/// <summary>
		/// Pure red gives hue 0, pure blue 240; a grey has hue 0 and saturation 0.
		/// </summary>
		public static void RGB2HSL(RGB rgb, HSL hsl)
		{
			double r = rgb.Red / 255.0;
			double g = rgb.Green / 255.0;
			double b = rgb.Blue / 255.0;

			double min = System.Math.Min(System.Math.Min(r, g), b);
			double max = System.Math.Max(System.Math.Max(r, g), b);
			double delta = max - min;

			hsl.Luminance = (max + min) / 2;

			if (delta == 0)
			{
				hsl.Hue = 0;
				hsl.Saturation = 0.0;
				return;
			}

			// Dividing by the sum or by its complement keeps saturation within 0 to 1. For pure
			// red, L is 0.5 and S is 1/(2-1) = 1.
			hsl.Saturation = (hsl.Luminance < 0.5) ? (delta / (max + min)) : (delta / (2 - max - min));

			double hue;
			if (r == max)
				hue = (g - b) / delta;
			else if (g == max)
				hue = 2 + (b - r) / delta;
			else
				hue = 4 + (r - g) / delta;

			hue *= 60;
			if (hue < 0)
				hue += 360;

			// Adding 360 turns a negative hue such as -60 into 300, and % 360 keeps 360 out.
			hsl.Hue = (int)hue % 360;
		}

		public static void HSL2RGB(HSL hsl, RGB rgb)
		{
			if (hsl.Saturation == 0)
			{
				// Adding 0.5 rounds to the nearest byte, so L = 0.5 gives 128.
				rgb.Red = rgb.Green = rgb.Blue = (byte)(hsl.Luminance * 255 + 0.5);
				return;
			}

			double h = hsl.Hue / 360.0;
			double v2 = (hsl.Luminance < 0.5) ?
				(hsl.Luminance * (1 + hsl.Saturation)) :
				((hsl.Luminance + hsl.Saturation) - (hsl.Luminance * hsl.Saturation));
			double v1 = 2 * hsl.Luminance - v2;

			rgb.Red = (byte)(255 * Hue2RGB(v1, v2, h + 1.0 / 3) + 0.5);
			rgb.Green = (byte)(255 * Hue2RGB(v1, v2, h) + 0.5);
			rgb.Blue = (byte)(255 * Hue2RGB(v1, v2, h - 1.0 / 3) + 0.5);
		}

		private static double Hue2RGB(double v1, double v2, double vH)
		{
			// vH is first wrapped into 0 to 1, then the ramp rises, stays flat, falls and stays
			// low across the sixths of the circle.
			if (vH < 0)
				vH += 1;
			if (vH > 1)
				vH -= 1;
			if ((6 * vH) < 1)
				return (v1 + (v2 - v1) * 6 * vH);
			if ((2 * vH) < 1)
				return v2;
			if ((3 * vH) < 2)
				return (v1 + (v2 - v1) * ((2.0 / 3) - vH) * 6);
			return v1;
		}
	}
}
