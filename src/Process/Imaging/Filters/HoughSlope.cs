using System.Security;
using System.Windows;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters
{
	/// <summary>
	/// Hough Slope  - extract lines from image.
	/// </summary>
	/// 
	public class HoughSlope 
	{
		// Parameters
		/// <summary>
		/// Line angle
		/// </summary>
		public short Theta;
		/// <summary>
		/// Distance from the center of image to line (in pixels).
		/// </summary>
		public short R;
		/// <summary>
		/// Magnitude of line.
		/// </summary>
		public short Value;
	}
}
