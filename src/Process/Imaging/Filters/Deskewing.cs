/*
 * Works out a deskew angle on a resized, Canny edge-detected, binarized copy passed to
 * HoughNormal, then rotates the original bitmap by that angle using bilinear interpolation.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Process.Imaging.Filters {
	 // Deskewing algorithm
	 public class Deskewing : IFilter {
		  public short Theta;
		  public short R;
		  public short Value;

		  public Bitmap Apply(Bitmap srcImg) {
				Bitmap resized;

				IFilter filter = new Resize(20);
            resized = filter.Apply(srcImg);

				filter = new CannyEdgeDetector();
				resized = filter.Apply(resized);

				filter = new Binarization();
				resized = filter.Apply(resized);

				HoughNormal normal = new HoughNormal(resized);

				filter = new Rotate(normal.GetDeskewAngle(), InterpolationMethod.Bilinear);
				return filter.Apply(srcImg);
		  }
	 }
}
