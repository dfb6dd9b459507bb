/*
 * Draws per-channel histograms of a bitmap into a picture box, and separately fills float maps
 * with cloud-like noise. Assigning ImageSource builds image statistics and calls GenHistogram.
 * GenHistogram passes the raw channel counts to dwRangeRGB or dwRangeGray, which scale them into
 * the shared gray, red, green and blue arrays, and then plots those arrays as lines and
 * translucent fills. The check boxes and resizing redraw from the cached statistics, and
 * WithOutBlack and WithOutWhite narrow the bin range used by the next redraw. CloudsTexture
 * samples Perlin noise at a random offset and maps each value into the range 0 to 1.
 */
namespace BravoLio
{
	public partial class HistogramControl : System.Windows.Forms.UserControl
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox picHis;
		private System.Windows.Forms.PictureBox picLevel;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox chkB;
		private System.Windows.Forms.CheckBox chkG;
		private System.Windows.Forms.CheckBox chkR;
		private System.Windows.Forms.CheckBox chkL;

		#region "Construct"
		/// <summary>
		/// Every scaled array gets 256 bins before the designer controls exist, and drange starts
		/// at 256 so the scaling loops cover all bins until WithOutWhite changes it.
		/// </summary>
		public HistogramControl()
		{
			gray = new int[256];
			red = new int[256];
			green = new int[256];
			blue = new int[256];
			drange = 256;
			this.InitializeComponent();
		}

		public HistogramControl(int[] Gray)
		{
			gray = new int[256];
			red = new int[256];
			green = new int[256];
			blue = new int[256];
			drange = 256;
			this.InitializeComponent();
		}
		#endregion

		#region "Draw"
		public void DrawHistogram(System.Drawing.Bitmap srcImg)
		{
			this.ImageSource = srcImg;
		}
		#endregion

		#region "ImageSource & ToSource Function"
		public System.Drawing.Bitmap ImageSource
		{
			get
			{
				return srcImage;
			}

			set
			{
				// The control owns the bitmap it is given: the previous one is disposed before the
				// new one is stored, so a caller must not keep using an earlier bitmap after
				// assigning another.
				if (srcImage != null) srcImage.Dispose();
				srcImage = value;
				if (srcImage != null)
				{
					imgStat = new Process.Imaging.ImageStatistics(
						Process.Imaging.Image.Clone(srcImage) );

					// Grayscale images are plotted only through the luminance curve, so L is
					// switched on for them; nothing here switches it off again.
					if (imgStat.IsGrayscale)
						chkL.Checked = true;

					picHis.Image = GenHistogram();
				}
			}
		}

		/// <summary>
		/// Draws a strip 256 pixels wide in which column i has the gray colour (i, i, i), so each x
		/// matches the bin index under the histogram.
		/// </summary>
		private System.Drawing.Bitmap GenLevel()
		{
			int w = 256;
			int h = picLevel.Height;

			System.Drawing.Bitmap mBitmap = new System.Drawing.Bitmap(w, h,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			System.Drawing.Graphics mGraphic = System.Drawing.Graphics.FromImage(mBitmap);
			for (int i = 0; i < 256; i++)
			{
				mGraphic.DrawLine(new System.Drawing.Pen(
					System.Drawing.Color.FromArgb(i, i, i)), new System.Drawing.Point(i, 0),
					new System.Drawing.Point(i, h));
			}
			mGraphic.Dispose();
			return mBitmap;
		}

		private System.Drawing.Bitmap GenHistogram()
		{
			int w;
			// The width is at least 256, so every bin gets at least one pixel; step = w / 256, so
			// a width of 512 gives step 2 and bin 100 is drawn at x = 200.
			w = (picHis.Width > 255) ? picHis.Width : 256;
			int h = picHis.Height;

			System.Drawing.Bitmap mBitmap = new System.Drawing.Bitmap(w, h,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);

			System.Drawing.Graphics mGraphic = System.Drawing.Graphics.FromImage(mBitmap);
			mGraphic.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			mGraphic.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.Black),
				new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), mBitmap.Size));

			float step = (float)w / 256.0f;
			// The dwRange calls fill the scaled arrays as a side effect and always return true, so
			// IsGrayscale alone picks which branch runs.
			if (!imgStat.IsGrayscale && dwRangeRGB(
				imgStat.Red.Values,
				imgStat.Green.Values,
				imgStat.Blue.Values, h))
			{
				System.Drawing.PointF[] ptR, ptG, ptB, ptL;
				ptR = new System.Drawing.PointF[256];
				ptG = new System.Drawing.PointF[256];
				ptB = new System.Drawing.PointF[256];
				ptL = new System.Drawing.PointF[256];
				for (int i = 0; i < 256; i++)
				{
					// Image y grows downward, so a bin scaled to the full height h is drawn at y =
					// 0, the top edge.
					ptR[i] = new System.Drawing.PointF(i * step, h - red[i]);
					ptG[i] = new System.Drawing.PointF(i * step, h - green[i]);
					ptB[i] = new System.Drawing.PointF(i * step, h - blue[i]);
					ptL[i] = new System.Drawing.PointF(i * step, h - gray[i]);
				}

				if (chkR.Checked)
				{
					// Each curve is drawn before ClosePolygon runs, because ClosePolygon
					// overwrites the first and last points of the same array with the bottom
					// corners.
					mGraphic.DrawLines(new System.Drawing.Pen(
						System.Drawing.Color.FromArgb(100, 255, 0, 0), 2), ptR);
					mGraphic.FillPolygon(new System.Drawing.SolidBrush(
						System.Drawing.Color.FromArgb(100, 200, 100, 100)),
						this.ClosePolygon(ptR), System.Drawing.Drawing2D.FillMode.Winding);
				}
				if (chkG.Checked)
				{
					mGraphic.DrawLines(new System.Drawing.Pen(
						System.Drawing.Color.FromArgb(100, 0, 255, 0), 2), ptG);
					mGraphic.FillPolygon(new System.Drawing.SolidBrush(
						System.Drawing.Color.FromArgb(100, 100, 200, 100)),
						this.ClosePolygon(ptG), System.Drawing.Drawing2D.FillMode.Winding);
				}
				if (chkB.Checked)
				{
					mGraphic.DrawLines(new System.Drawing.Pen(
						System.Drawing.Color.FromArgb(100, 0, 0, 255), 2), ptB);
					mGraphic.FillPolygon(new System.Drawing.SolidBrush(
						System.Drawing.Color.FromArgb(100, 100, 100, 200)),
						this.ClosePolygon(ptB), System.Drawing.Drawing2D.FillMode.Winding);
				}
				// The luminance curve is drawn after the colour fills so that it lies over them.
				if (chkL.Checked)
				{
					mGraphic.DrawLines(new System.Drawing.Pen(
						System.Drawing.Color.White, 2), ptL);
					mGraphic.FillPolygon(new System.Drawing.SolidBrush(
						System.Drawing.Color.FromArgb(200, 50, 50, 50)),
						this.ClosePolygon(ptL), System.Drawing.Drawing2D.FillMode.Winding);
				}
			}
			if (imgStat.IsGrayscale && dwRangeGray(
				imgStat.Gray.Values, h))
			{
				System.Drawing.PointF[] ptL;
				ptL = new System.Drawing.PointF[256];
				for (int i = 0; i < 256; i++)
					ptL[i] = new System.Drawing.PointF(i * step, h - gray[i]);
				if (chkL.Checked)
				{
					mGraphic.DrawLines(new System.Drawing.Pen(
						System.Drawing.Color.White, 2), ptL);
					mGraphic.FillPolygon(new System.Drawing.SolidBrush(
						System.Drawing.Color.FromArgb(200, 50, 50, 50)),
						this.ClosePolygon(ptL), System.Drawing.Drawing2D.FillMode.Winding);

				}
			}
			mGraphic.Dispose();
			return mBitmap;
		}
		#endregion

		#region "Functions"
		/// <summary>
		/// Changes the given array in place and returns it: point 0 becomes the bottom-left corner
		/// and point 255 the bottom-right corner of picHis, so the filled shape is closed along the
		/// baseline.
		/// </summary>
		private System.Drawing.PointF[] ClosePolygon(System.Drawing.PointF[] inPoint)
		{
			inPoint[0] = new System.Drawing.PointF(0, picHis.Height);
			inPoint[255] = new System.Drawing.PointF(picHis.Width, picHis.Height);
			return inPoint;
		}

		/// <summary>
		/// Uses hist.MaxValue as the starting maximum and raises it for any larger bin in [srange,
		/// drange). Each bin is then scaled to range and truncated; with a maximum of 400 and a
		/// range of 100, a bin of 150 gives 37.
		/// </summary>
		private bool dwRangeGray(int[] values, int range)
		{
			Process.Math.Histogram hist = new Process.Math.Histogram(values);
			int maxv = hist.MaxValue;
			for (int i = srange; i < drange; i++)
				if (maxv < values[i]) maxv = values[i];
			// An all-zero histogram would divide by zero, so the divisor becomes 1 and every bar
			// is 0.
			if (maxv == 0) maxv = 1;
			for (int i = srange; i < drange; i++)
				gray[i] = (int)((float)values[i] / maxv * range);

			// An excluded end bin was left out of the maximum and is zeroed here, so it does not
			// appear at all.
			if (withoutBlack) gray[0] = 0;
			if (withoutWhite) gray[255] = 0;
			return true;
		}

		/// <summary>
		/// A single maximum is shared by the three channels so that their heights stay comparable.
		/// With r = 50, g = 100 and b = 200 as the peak and range 100, the heights are 25, 50 and
		/// 100, and gray is (25 + 50 + 100) / 3, truncated to 58.
		/// </summary>
		private bool dwRangeRGB(int[] r, int[] g, int[] b, int range)
		{
			Process.Math.Histogram histR = new Process.Math.Histogram(r);
			Process.Math.Histogram histG = new Process.Math.Histogram(g);
			Process.Math.Histogram histB = new Process.Math.Histogram(b);

			int maxv = 0;

			for (int i = srange; i < drange; i++)
			{
				if (maxv < r[i]) maxv = r[i];
				if (maxv < g[i]) maxv = g[i];
				if (maxv < b[i]) maxv = b[i];
			}
			if (maxv == 0) maxv = 1;
			for (int i = srange; i < drange; i++)
			{
				red[i] = (int)((float)r[i] / maxv * range);
				green[i] = (int)((float)g[i] / maxv * range);
				blue[i] = (int)((float)b[i] / maxv * range);

				gray[i] = (int)(((float)red[i]+(float)green[i]+(float)blue[i])/3);
			}

			if (withoutBlack)
			{
				red[0] = 0; green[0] = 0; blue[0] = 0;
				gray[0] = 0;
			}
			if (withoutWhite)
			{
				red[255] = 0; green[255] = 0; blue[255] = 0;
				gray[255] = 0;
			}
			return true;
		}
		#endregion

		#region "Properties"
		/// <summary>
		/// Setting this only moves srange to 1 or 0. The change appears on the next GenHistogram,
		/// because the setter does not redraw.
		/// </summary>
		public bool WithOutBlack
		{
			get
			{
				return withoutBlack;
			}
			set
			{
				withoutBlack = value;
				if (withoutBlack)
					srange = 1;
				else
					srange = 0;
			}
		}

		/// <summary>
		/// Moves the exclusive end drange to 255 or 256, so bin 255 is skipped in both the maximum
		/// and the scaling.
		/// </summary>
		public bool WithOutWhite
		{
			get
			{
				return withoutWhite;
			}
			set
			{
				withoutWhite = value;
				if (withoutWhite)
					drange = 255;
				else
					drange = 256;
			}
		}
		#endregion;

		#region "GUI EVENT FUNCTIONS"
		/// <summary>
		/// Redraws only after an image has produced statistics, because GenHistogram reads imgStat.
		/// </summary>
		private void chkR_CheckedChanged(object sender, System.EventArgs e)
		{
			if (imgStat != null) picHis.Image = GenHistogram();
		}

		private void chkG_CheckedChanged(object sender, System.EventArgs e)
		{
			if (imgStat != null) picHis.Image = GenHistogram();
		}

		private void chkB_CheckedChanged(object sender, System.EventArgs e)
		{
			if (imgStat != null) picHis.Image = GenHistogram();
		}

		private void chkL_CheckedChanged(object sender, System.EventArgs e)
		{
			if (imgStat != null) picHis.Image = GenHistogram();
		}
		#endregion

		#region "FormHandler"
		/// <summary>
		/// The gradient is built once, at the picLevel height at load time, and is not rebuilt on
		/// resize.
		/// </summary>
		private void HistogramControl_Load(object sender, System.EventArgs e)
		{
			if (picLevel.Image == null)
				picLevel.Image = GenLevel();
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			base.OnSizeChanged(e);
		}

		/// <summary>
		/// Rebuilds the histogram at the new picHis size, but only if one has already been drawn.
		/// </summary>
		protected override void OnResize(System.EventArgs e)
		{
			base.OnResize(e);
			if (picHis.Image != null)
			{
				picHis.Image = GenHistogram();
				picHis.Refresh();
			}
		}
		#endregion

		#region "BackUps"
		public bool withoutBlack;
		public bool withoutWhite;
		/// <summary>
		/// These arrays hold bar heights in pixels after scaling, not raw pixel counts.
		/// </summary>
		public int[] gray, red, green, blue;
		private Process.Imaging.ImageStatistics imgStat;
		private System.Drawing.Bitmap srcImage;
		/// <summary>
		/// srange is the inclusive first bin and drange the exclusive end of the bins that are
		/// scaled.
		/// </summary>
		private int srange, drange;
		#endregion

	}
}
namespace Process.Imaging.Textures
{
	/// <summary>
	/// Produces a brightness map in which each cell holds a noise value mapped into the range 0 to
	/// 1.
	/// </summary>
	public class CloudsTexture : ITextureGenerator
	{
		private Process.Math.PerlinNoise noise;
		private System.Random rand;
		/// <summary>
		/// This offset is added to both x and y before sampling.
		/// </summary>
		private int r;

		public CloudsTexture()
		{
			noise = new Process.Math.PerlinNoise(1.0 / 32, 1, 0.5, 8);
			rand = new System.Random();
			Reset();
		}

		/// <summary>
		/// The map is indexed [y, x]. Each value is noise * 0.5 + 0.5 clamped to [0, 1], so a noise
		/// value of -0.4 gives 0.3 and 1.2 gives 1.0.
		/// </summary>
		public float[,] Generate(int width, int height)
		{
			float[,] textureMap = new float[height, width];

			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					textureMap[y , x] =
						System.Math.Max(0.0f, System.Math.Min(1.0f,
						(float)noise.Function2D(x + r, y + r) * 0.5f + 0.5f));
				}
			}

			return textureMap;
		}

		/// <summary>
		/// Picks a new offset from 0 to 4999, so the next Generate samples a different area. The
		/// constructor calls it, so the first map is already offset.
		/// </summary>
		public void Reset()
		{
			r = rand.Next(5000);
		}
	}
}
