/*
 * Estimates a background threshold for an 8-bit indexed or 24-bit RGB image, either from
 * per-channel histograms or from the pixel at a given point. Each constructor first sets every
 * threshold to 128; for any other format it shows an error box and keeps those defaults. Otherwise
 * it locks the bitmap if given one and calls FindPointAuto or FindPointManual. The automatic path
 * passes each histogram through HalfMaxHis and then RunDown, and the four properties expose the
 * results.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
namespace Process.Imaging.Filters {
	public class BackgroundThreshold {
		public int ThresholdGray { get { return thdGray; } }
		public int ThresholdRed { get { return thdRed; } }
		public int ThresholdGreen { get { return thdGreen; } }
		public int ThresholdBlue { get { return thdBlue; } }
		/// <summary>
		/// RunDown replaces any result below this, or above 254, with 128.
		/// </summary>
		private const int MINTHRESHOLD = 10;
		private const int RIGHTSHIFT = 6;
		/// <summary>
		/// A bin must hold more than this count to mark the occupied range in HalfMaxHis;
		/// FindPointAuto sets it to a quarter of width plus height.
		/// </summary>
		private int minValue;
		/// <summary>
		/// Negative bound used by RunDown: a rise to the next bin must be smaller than its
		/// magnitude to stop the walk.
		/// </summary>
		private int stopPoint;
		private int xPoint;
		private int yPoint;
		private int thdGray;
		private int thdRed;
		private int thdGreen;
		private int thdBlue;
		public BackgroundThreshold (Bitmap dst) {
			minValue = 1;
			thdGray = thdRed = thdGreen = thdBlue = 128;
			if (dst.PixelFormat != PixelFormat.Format8bppIndexed && dst.PixelFormat != PixelFormat.Format24bppRgb) {
				MessageBox.Show ("Only support Format8bppIndexed and Format24bppRgb",
					"BackgroundThreshold",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			BitmapData data=dst.LockBits(new Rectangle(0,0,dst.Width,dst.Height),ImageLockMode.ReadOnly,dst.PixelFormat);
			FindPointAuto (data);
			dst.UnlockBits(data);
		}
		public BackgroundThreshold (BitmapData data) {
			minValue = 1;
			thdGray = thdRed = thdGreen = thdBlue = 128;
			if (data.PixelFormat != PixelFormat.Format8bppIndexed && data.PixelFormat != PixelFormat.Format24bppRgb) {
				MessageBox.Show ("Only support Format8bppIndexed and Format24bppRgb",
					"BackgroundThreshold",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			FindPointAuto (data);
		}
		public BackgroundThreshold (Bitmap dst,int xx,int yy) {
			minValue = 1;
			thdGray = thdRed = thdGreen = thdBlue = 128;
			if (dst.PixelFormat != PixelFormat.Format8bppIndexed && dst.PixelFormat != PixelFormat.Format24bppRgb) {
				MessageBox.Show("Only support Format8bppIndexed and Format24bppRgb",
					"BackgroundThreshold",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			xPoint = xx;
			yPoint = yy;
			BitmapData data=dst.LockBits(new Rectangle(0,0,dst.Width,dst.Height),ImageLockMode.ReadOnly,dst.PixelFormat);
			FindPointManual(data);
			dst.UnlockBits(data);
		}
		public BackgroundThreshold (BitmapData data,int xx,int yy) {
			minValue = 1;
			thdGray = thdRed = thdGreen = thdBlue = 128;
			if (data.PixelFormat != PixelFormat.Format8bppIndexed && data.PixelFormat != PixelFormat.Format24bppRgb) {
				MessageBox.Show("Only support Format8bppIndexed and Format24bppRgb",
					"BackgroundThreshold",MessageBoxButtons.OK,MessageBoxIcon.Error);
				return;
			}
			xPoint = xx;
			yPoint = yy;
			FindPointManual(data);
		}
		private void FindPointAuto (BitmapData data) {
			int width=data.Width;
			int height=data.Height;
			int stride=data.Stride;
			// For a 640x480 image, (640+480)>>6 = 17, so stopPoint is -17, and minValue is 1120>>2
			// = 280.
			stopPoint = -1 * ((width + height) >> RIGHTSHIFT);
			minValue = (width + height) >> 2;
			unsafe
			{
				if (data.PixelFormat == PixelFormat.Format8bppIndexed) {
					int[] his=new int[256];
					// Stride can exceed the pixel bytes per row; this offset skips the padding at
					// each row end.
					int offset=data.Stride-width;
					byte* imagePointer=(byte*)data.Scan0.ToPointer();
					for (int j=0;j<height;j++) {
						for(int i=0;i<width;i++) {
							his[imagePointer[0]]++;
							imagePointer++;
						}
						imagePointer+=offset;
					}
					thdGray = RunDown (HalfMaxHis (his), his);
					thdRed = thdGreen = thdBlue = thdGray;
				}
				if (data.PixelFormat == PixelFormat.Format24bppRgb) {
					int[] hisRed=new int[256];
					int[] hisGreen=new int[256];
					int[] hisBlue=new int[256];
					int offset=data.Stride-width*3;
					byte* imagePointer=(byte*)data.Scan0.ToPointer();
					for (int j=0;j<height;j++) {
						for (int i=0;i<width;i++) {
							// 24bpp pixels are stored in memory as blue, green, red.
							hisRed[imagePointer[2]]++;
							hisGreen[imagePointer[1]]++;
							hisBlue[imagePointer[0]]++;
							imagePointer+=3;
						}
						imagePointer+=offset;
					}
					thdRed = RunDown(HalfMaxHis(hisRed), hisRed);
					thdGreen = RunDown(HalfMaxHis(hisGreen), hisGreen);
					thdBlue = RunDown(HalfMaxHis(hisBlue), hisBlue);
					thdGray = (thdRed + thdGreen + thdBlue) / 3;
				}
			}
		}
		private void FindPointManual (BitmapData data) {
			int width=data.Width;
			int height=data.Height;
			int stride=data.Stride;
			unsafe
			{
				byte* imagePointer=(byte*)data.Scan0.ToPointer();
				if (data.PixelFormat == PixelFormat.Format8bppIndexed) {
					// One byte per pixel, so the column index is the byte offset within the row.
					int pos=xPoint+yPoint*stride;
					thdGray = (int)imagePointer [pos];
					thdRed = thdGreen = thdBlue = thdGray;
				}
				if (data.PixelFormat == PixelFormat.Format24bppRgb) {
					int pos=xPoint*3+yPoint*stride;
					thdRed = (int)imagePointer[pos+2];
					thdGreen = (int)imagePointer[pos+1];
					thdBlue = (int)imagePointer[pos+0];
					// Gray is the integer mean of the three channels.
					thdGray = (thdRed + thdGreen + thdBlue) / 3;
				}
			}
		}
		/// <summary>
		/// Finds the occupied range of bins, takes the tallest bin from its midpoint up to the
		/// upper bound, then walks down from that peak to where the histogram crosses half the peak
		/// height.
		/// </summary>
		private int HalfMaxHis (int[] his) {
			int min=1;
			bool flag=true;
			while (min < 255 && flag != false) {
				if (his[min] > minValue) flag=false;
				min++;
			}
			int max=254;
			flag=true;
			while (max > 1 && flag != false) {
				if (his[max] > minValue) flag=false;
				max--;
			}
			// The loops leave min one past the first occupied bin and max one below the last.
			int maxPoint = (min + max) >> 1;
			for (int i = maxPoint; i < max; i++) {
				if (his[i] > his[maxPoint]) maxPoint = i;
			}
			int halfMax = his[maxPoint] >> 1;
			flag=true;
			while (maxPoint > 1 && flag != false) {
				if (his[maxPoint] > halfMax && his[maxPoint-1] < halfMax) flag=false;
				// This decrement also runs on the matching step, so the returned index is one
				// below the crossing bin.
				maxPoint--;
			}
			return maxPoint;
		}
		/// <summary>
		/// Walks down from thd until a bin is slightly lower than the bin above it, with a
		/// difference between stopPoint and zero. The decrement after the match returns one bin
		/// lower.
		/// </summary>
		private int RunDown (int thd,int[] his) {
			bool flag=true;
			while (thd > 0 && flag != false) {
				if (his[thd] - his[thd+1]<0 && his[thd] - his[thd+1] >stopPoint) {
					flag=false;
				}
				thd--;
			}
			if (thd < MINTHRESHOLD || thd >254) thd=128;
			return thd;
		}
	}
}
