/*
 * Tests image filters on small bitmaps built in code. Gray, Rgb and Bw fill 8bpp, 24bpp and 1bpp
 * bitmaps from a function of (x, y). At and White read results back as raw bytes, bits or colours,
 * and TiltedPage draws a turned grid of blocks for the deskew test. Each test builds its own
 * input, runs one or more filters through Apply, and checks sizes, formats, palettes and chosen
 * pixels. The tests share no state.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using Process.Imaging;
using Process.Imaging.Filters;
using Xunit;
using Image = Process.Imaging.Image;

// The filters of BravoLio's image lab and RenteRo's crop, each on a small generated bitmap.
public class ProcessTests
{
	// 8bpp grey image whose pixel (x, y) is f(x, y).
	static unsafe Bitmap Gray(int w, int h, Func<int, int, int> f)
	{
		// The write below stores one byte per pixel, so this only works if the new bitmap is 8
		// bits per pixel.
		Bitmap b = Image.CreateGrayscaleImage(w, h);
		// Rows are padded to Stride bytes, so pixel (x, y) is at y * Stride + x, not y * w + x.
		BitmapData d = b.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, b.PixelFormat);
		for (int y = 0; y < h; y++)
			for (int x = 0; x < w; x++)
				((byte*)d.Scan0)[y * d.Stride + x] = (byte)f(x, y);
		// Until the bits are unlocked the bitmap cannot be locked again, so At or a filter would
		// fail.
		b.UnlockBits(d);
		return b;
	}

	/// <summary>
	/// SetPixel does the colour conversion, so no stride arithmetic is needed for the 24bpp image.
	/// </summary>
	static Bitmap Rgb(int w, int h, Func<int, int, Color> f)
	{
		Bitmap b = new Bitmap(w, h, PixelFormat.Format24bppRgb);
		for (int y = 0; y < h; y++)
			for (int x = 0; x < w; x++)
				b.SetPixel(x, y, f(x, y));
		return b;
	}

	// 1bpp image, white where f is true.
	static unsafe Bitmap Bw(int w, int h, Func<int, int, bool> f)
	{
		Bitmap b = Image.CreateBlackWhiteImage(w, h);
		BitmapData d = b.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.WriteOnly, b.PixelFormat);
		// Eight pixels share a byte with the leftmost in the high bit: x = 11 sets 0x80 >> 3 =
		// 0x10 in byte 1. Bits are only ORed in, never cleared.
		for (int y = 0; y < h; y++)
			for (int x = 0; x < w; x++)
				if (f(x, y))
					((byte*)d.Scan0)[y * d.Stride + (x >> 3)] |= (byte)(0x80 >> (x & 7));
		b.UnlockBits(d);
		return b;
	}

	// Raw byte of an 8bpp image, or white bit of a 1bpp image (0 / 1).
	static unsafe int At(Bitmap b, int x, int y)
	{
		// The whole image is locked and unlocked on each read, so At can be mixed freely with
		// GetPixel and with filters.
		BitmapData d = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadOnly, b.PixelFormat);
		byte* row = (byte*)d.Scan0 + y * d.Stride;
		// For 1bpp the shift brings pixel x's bit down to bit 0: x = 11 reads byte 1 shifted right
		// by 7 - 3 = 4. Otherwise it returns the byte at x, which is the palette index of an 8bpp
		// image.
		int v = b.PixelFormat == PixelFormat.Format1bppIndexed ? (row[x >> 3] >> (7 - (x & 7))) & 1 : row[x];
		b.UnlockBits(d);
		return v;
	}

	// A 600 x 800 page of words (22 x 10 blocks) on lines 30 pixels apart, turned by angle
	// degrees (clockwise on screen).
	static Bitmap TiltedPage(float angle)
	{
		Bitmap b = new Bitmap(600, 800, PixelFormat.Format24bppRgb);
		using (Graphics g = Graphics.FromImage(b))
		{
			g.Clear(Color.White);
			// Moving the origin to the page centre makes the rotation turn the grid about the
			// middle of the page.
			g.TranslateTransform(300, 400);
			g.RotateTransform(angle);
			// y runs from -300 to 300 (21 lines) and x from -225 to 195 (15 blocks), so the grid
			// spans about 442 x 610 pixels around the centre.
			for (int y = -300; y <= 300; y += 30)
				for (int x = -225; x < 225; x += 30)
					g.FillRectangle(Brushes.Black, x, y, 22, 10);
		}
		return b;
	}

	[Fact]
	public void CropCopiesTheRectangleClippedToTheImageAndKeepsTheSource()
	{
		Bitmap src = Rgb(40, 30, (x, y) => Color.FromArgb(x * 5, y * 5, 7));
		Bitmap part = new Crop(new Rectangle(10, 5, 20, 10)).Apply(src);
		Assert.Equal(new Size(20, 10), part.Size);
		Assert.Equal(PixelFormat.Format24bppRgb, part.PixelFormat);
		// Crop pixel (0, 0) is source (10, 5) = (50, 25, 7). Pixel (19, 9) is source (29, 14) =
		// (145, 70, 7).
		Assert.Equal(Color.FromArgb(50, 25, 7).ToArgb(), part.GetPixel(0, 0).ToArgb());
		Assert.Equal(Color.FromArgb(145, 70, 7).ToArgb(), part.GetPixel(19, 9).ToArgb());

		// PictureControl's magnifier passes a window that starts left of and above the image.
		Bitmap corner = new Crop(new Rectangle(-5, -8, 20, 20)).Apply(src);
		// Clipping (-5, -8, 20, 20) to the 40 x 30 image leaves x 0..14 and y 0..11, a 15 x 12
		// crop that starts at the source origin.
		Assert.Equal(new Size(15, 12), corner.Size);
		Assert.Equal(Color.FromArgb(0, 0, 7).ToArgb(), corner.GetPixel(0, 0).ToArgb());
		Assert.Equal(40, src.Width);

		// A grey page keeps its palette, and 1bpp pages are cut at any bit.
		Bitmap gray = new Crop(3, 2, 5, 4).Apply(Gray(16, 8, (x, y) => x * 10 + y));
		Assert.Equal(PixelFormat.Format8bppIndexed, gray.PixelFormat);
		// Crop pixel (0, 0) is source (3, 2), whose value is 3 * 10 + 2 = 32.
		Assert.Equal(32, At(gray, 0, 0));
		Assert.Equal(Color.FromArgb(77, 77, 77).ToArgb(), gray.Palette.Entries[77].ToArgb());
		// The crop starts at bit 3, not on a byte edge. Its columns are source 3..11, so the white
		// source columns 5 and 11 land at 2 and 8.
		Bitmap bw = new Crop(3, 1, 9, 2).Apply(Bw(20, 4, (x, y) => x == 5 || x == 11));
		Assert.Equal(new[] { 0, 0, 1, 0, 0, 0, 0, 0, 1 }, new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }.Select(x => At(bw, x, 1)));
	}

	[Fact]
	public void AutoDeskewMeasuresTheTiltAndTurnsThePageStraight()
	{
		Bitmap page = TiltedPage(3);
		AutoDeskew deskew = new AutoDeskew(InterpolationMethod.Bilinear);
		Bitmap straight = deskew.Apply(page);
		Assert.InRange(Math.Abs(deskew.skew), 2, 4);
		// The straightened page is measured again and must be within one degree of level.
		Assert.InRange(new HoughMaxRadiusVote(straight).GetSkew, -1, 1);

		// The page turned the other way is measured with the other sign.
		AutoDeskew other = new AutoDeskew(InterpolationMethod.Bilinear);
		other.Apply(TiltedPage(-3));
		Assert.InRange(other.skew * Math.Sign(deskew.skew), -4, -2);

		// Rotate keeps the size when asked and fills the uncovered corners white.
		Bitmap turned = new Rotate(10f, InterpolationMethod.Bilinear, true).Apply(Gray(50, 40, (x, y) => 0));
		// The image is all black and turned by 10 degrees with the size kept. The corner it no
		// longer covers reads 255 and the centre stays 0.
		Assert.Equal(new Size(50, 40), turned.Size);
		Assert.Equal(255, At(turned, 0, 0));
		Assert.Equal(0, At(turned, 25, 20));
	}

	[Fact]
	public void GrayscaleTurnsAColourPageIntoAGreyOne()
	{
		Bitmap src = Rgb(4, 2, (x, y) => x == 0 ? Color.Red : x == 1 ? Color.Lime : x == 2 ? Color.Blue : Color.FromArgb(100, 100, 100));
		Bitmap gray = new GrayscaleBT709().Apply(src);
		Assert.Equal(PixelFormat.Format8bppIndexed, gray.PixelFormat);
		// These are the BT.709 luma weights (about 0.2126, 0.7152, 0.0722) times 255: red 54.2
		// gives 54, green 182.4 gives 182, blue 18.4 gives 18. The grey pixel stays 100.
		Assert.Equal(new[] { 54, 182, 18, 100 }, new[] { At(gray, 0, 1), At(gray, 1, 1), At(gray, 2, 1), At(gray, 3, 1) });
		Assert.Equal(Color.FromArgb(182, 182, 182).ToArgb(), gray.Palette.Entries[182].ToArgb());

		// BravoLio clones every image before a filter: same format, palette and pixels.
		Bitmap copy = Image.Clone(gray);
		// The source is disposed before the checks, so the asserts read only what the copy holds.
		gray.Dispose();
		Assert.Equal(PixelFormat.Format8bppIndexed, copy.PixelFormat);
		Assert.Equal(182, At(copy, 1, 0));
		Assert.Equal(Color.FromArgb(182, 182, 182).ToArgb(), copy.Palette.Entries[182].ToArgb());
	}

	[Fact]
	public void BlackAndWhiteSplitsThePageAtTheMidLevel()
	{
		Bitmap src = Rgb(20, 6, (x, y) => x < 10 ? Color.FromArgb(50, 50, 50) : Color.FromArgb(200, 200, 200));
		Bitmap bw = new BlackAndWhite(128, ThresholdMethod.GlobalMaxMin).Apply(src);
		Assert.Equal(PixelFormat.Format1bppIndexed, bw.PixelFormat);
		for (int y = 0; y < 6; y++)
		{
			// Column 9 is the last dark column (50) and gives bit 0. Column 10 is the first light
			// one (200) and gives bit 1.
			Assert.Equal(0, At(bw, 9, y));
			Assert.Equal(1, At(bw, 10, y));
		}
	}

	[Fact]
	public void LocalThresholdWhitensThePaperAndKeepsTheText()
	{
		Bitmap src = Rgb(30, 30, (x, y) => (x >= 10 && x < 14 && y >= 8 && y < 22) ? Color.FromArgb(40, 40, 40) : Color.FromArgb(200, 200, 200));
		Bitmap result = new LocalThresholdColor().Apply(src);
		Assert.Equal(PixelFormat.Format8bppIndexed, result.PixelFormat);
		// The bar of 40 on paper of 200 is 4 x 14 pixels. (25, 25) is far from it and is pushed to
		// full white, while (11, 15) inside the bar stays dark.
		Assert.Equal(255, At(result, 25, 25));
		Assert.True(At(result, 11, 15) < 100);
	}

	[Theory]
	[InlineData(PixelFormat.Format1bppIndexed)]
	[InlineData(PixelFormat.Format24bppRgb)]
	public void BlackBorderRemovalWhitensTheFrameButNotTheText(PixelFormat format)
	{
		// A 3-pixel black frame around white paper with one black dot (text) inside; 20 pixels
		// wide gives 1bpp rows of 4 bytes.
		Func<int, int, bool> paper = (x, y) => x >= 3 && x < 17 && y >= 3 && y < 13 && !(x == 9 && y == 7);
		// The same predicate builds both formats, so the 1bpp and 24bpp paths are held to
		// identical expectations.
		Bitmap src = format == PixelFormat.Format1bppIndexed ? Bw(20, 16, paper) : Rgb(20, 16, (x, y) => paper(x, y) ? Color.White : Color.Black);
		Bitmap result = new BlackBorderRemoval().Apply(src);
		for (int y = 0; y < 16; y++)
			for (int x = 0; x < 20; x++)
				Assert.Equal(!(x == 9 && y == 7), White(result, x, y));
	}

	static bool White(Bitmap b, int x, int y)
	{
		// Colour images must match opaque white exactly, so a near-white pixel counts as not
		// white.
		return b.PixelFormat == PixelFormat.Format1bppIndexed ? At(b, x, y) == 1 : b.GetPixel(x, y).ToArgb() == Color.White.ToArgb();
	}

	[Fact]
	public void DespeckleRemovesLoneDotsAndKeepsLargerMarks()
	{
		Bitmap src = Rgb(40, 40, (x, y) => (x == 5 && y == 5) || (x >= 20 && x < 25 && y >= 20 && y < 25) ? Color.Black : Color.FromArgb(230, 230, 230));
		// The lone dot at (5, 5) takes the paper colour 230, while the centre of the 5 x 5 block
		// at 20..24 stays black.
		Bitmap result = new NoiseRemoveWithColor(10).Apply(src);
		Assert.Equal(Color.FromArgb(230, 230, 230).ToArgb(), result.GetPixel(5, 5).ToArgb());
		Assert.Equal(Color.Black.ToArgb(), result.GetPixel(22, 22).ToArgb());
	}

	[Theory]
	[InlineData(PixelFormat.Format1bppIndexed)]
	[InlineData(PixelFormat.Format24bppRgb)]
	public void SegmentDetectClearsTheBorderRegionAndKeepsTheInnerSegment(PixelFormat format)
	{
		// A black frame 2 pixels wide surrounds white paper with a black 3 x 3 square at x 8..10,
		// y 6..8. After filtering, only that square may stay non-white.
		Func<int, int, bool> paper = (x, y) => x >= 2 && x < 18 && y >= 2 && y < 14 && !(x >= 8 && x < 11 && y >= 6 && y < 9);
		Bitmap src = format == PixelFormat.Format1bppIndexed ? Bw(20, 16, paper) : Rgb(20, 16, (x, y) => paper(x, y) ? Color.White : Color.Black);
		Bitmap result = new SegmentDetect().Apply(src);
		for (int y = 0; y < 16; y++)
			for (int x = 0; x < 20; x++)
				Assert.Equal(!(x >= 8 && x < 11 && y >= 6 && y < 9), White(result, x, y));
	}

	[Fact]
	public void ToneFiltersBrightenStretchAndSharpen()
	{
		// Brightness/contrast (20, 20): (i - 128) * 120 / 100 + 128 + 25.
		Bitmap bc = new BrightnessContrast(20, 20).Apply(Gray(8, 8, (x, y) => x < 4 ? 128 : 60));
		// 128 gives 0 * 1.2 + 153 = 153. 60 gives (60 - 128) * 120 / 100 = -81 (integer division
		// truncates), and -81 + 153 = 72.
		Assert.Equal(153, At(bc, 0, 0));
		Assert.Equal(72, At(bc, 7, 0));

		// Auto level stretches 40..200 to 0..255.
		Bitmap level = new AutoLevel().Apply(Rgb(10, 10, (x, y) => x < 5 ? Color.FromArgb(40, 40, 40) : Color.FromArgb(200, 200, 200)));
		Assert.Equal(Color.Black.ToArgb(), level.GetPixel(0, 0).ToArgb());
		Assert.Equal(Color.White.ToArgb(), level.GetPixel(9, 9).ToArgb());

		// Sharpen leaves flat areas and steepens an edge.
		Bitmap sharp = new Sharpen().Apply(Gray(12, 12, (x, y) => x < 6 ? 100 : 150));
		// (1, 6) is far from the edge between columns 5 and 6 and stays 100. The dark side of the
		// edge undershoots and the light side overshoots.
		Assert.Equal(100, At(sharp, 1, 6));
		Assert.True(At(sharp, 5, 6) < 100);
		Assert.True(At(sharp, 6, 6) > 150);
	}

	[Fact]
	public void PageAndContentDetectionFindThePageAndItsText()
	{
		// Lines of text (x 15..84, y 25..49) on a white 80 x 62 page photographed on black.
		Func<int, int, bool> text = (x, y) => x >= 15 && x < 85 && y >= 25 && y < 50 && (y % 4) < 2;
		// The white page covers x 10..89 and y 10..71 on black. The text rows are the y with y % 4
		// < 2, from 25 to 49.
		Bitmap photo = Rgb(100, 80, (x, y) => text(x, y) ? Color.FromArgb(30, 30, 30) :
			x >= 10 && x < 90 && y >= 10 && y < 72 ? Color.White : Color.Black);
		Rectangle page = new pageDetector(photo).getPageArea();
		// Right and Bottom are exclusive, so the exact page would give 10, 90, 10 and 72. Each
		// bound is allowed one pixel either way.
		Assert.InRange(page.Left, 9, 11);
		Assert.InRange(page.Right, 89, 91);
		Assert.InRange(page.Top, 9, 11);
		Assert.InRange(page.Bottom, 71, 73);

		// BravoLio's content detection binarises the shown page itself, then draws on it.
		Bitmap shown = Rgb(100, 80, (x, y) => text(x, y) ? Color.FromArgb(30, 30, 30) : Color.White);
		rgb2bin bin = new rgb2bin(shown, true);
		Rectangle content = new pageDetector(bin.getData(), bin.getDataInvert()).getContent();
		Assert.InRange(content.Left, 13, 15);
		Assert.InRange(content.Right, 85, 87);
		Assert.InRange(content.Top, 23, 25);
		Assert.InRange(content.Bottom, 50, 52);
		// The shown bitmap still clones at its full width after being binarised and drawn on.
		Assert.Equal(100, ((Bitmap)shown.Clone()).Width);
	}

	[Fact]
	public void CropSegmentCropsEachPageOfABookWithTheSamePadding()
	{
		// The page of the test above; the reference is 4 pixels wider than the page and reaches
		// below it, so the content crop is padded (2 left and right, 8 below).
		Func<int, int, bool> text = (x, y) => x >= 15 && x < 85 && y >= 25 && y < 50 && (y % 4) < 2;
		// A factory gives each Apply its own fresh photo.
		Func<Bitmap> photo = () => Rgb(100, 80, (x, y) => text(x, y) ? Color.FromArgb(30, 30, 30) :
			x >= 10 && x < 90 && y >= 10 && y < 72 ? Color.White : Color.Black);
		CropSegment crop = new CropSegment(CropSegment.CropOptional.LocalContent, new Crop.Padding(), new Rectangle(8, 10, 84, 70), ContentAlignment.TopLeft);
		// The reference rectangle (8, 10, 84, 70) is 4 pixels wider than the page and reaches y
		// 80, below the page bottom at 72.
		Size first = crop.Apply(photo()).Size;
		Assert.True(crop.InnerPad.Bottom > 0);
		// A second identical page through the same CropSegment must come out the same size as the
		// first.
		Assert.Equal(first, crop.Apply(photo()).Size);
	}

	[Fact]
	public void HistogramStatisticsCountTheLevelsOfEachChannel()
	{
		Bitmap src = Rgb(10, 4, (x, y) => x < 5 ? Color.FromArgb(10, 20, 30) : x < 9 ? Color.FromArgb(200, 100, 50) : Color.White);
		ImageStatistics stat = new ImageStatistics(src);
		Assert.False(stat.IsGrayscale);
		// The image has 4 rows: 5 columns of (10, 20, 30), 4 of (200, 100, 50) and 1 of white.
		// That gives 5 * 4 = 20, 4 * 4 = 16 and 1 * 4 = 4.
		Assert.Equal(20, stat.Red.Values[10]);
		Assert.Equal(16, stat.Green.Values[100]);
		Assert.Equal(4, stat.Blue.Values[255]);
		// The white column is left out of the WithoutBlackWhite histograms, so blue 255 counts 0
		// while red 200 keeps its 16.
		Assert.Equal(0, stat.BlueWithoutBlackWhite.Values[255]);
		Assert.Equal(16, stat.RedWithoutBlackWhite.Values[200]);

		ImageStatistics gray = new ImageStatistics(Gray(4, 4, (x, y) => x < 2 ? 10 : 30));
		Assert.True(gray.IsGrayscale);
		// Eight pixels are 10 and eight are 30: mean 20, and each is 10 from the mean, so the
		// standard deviation is 10. The median reported is the lower middle value, 10.
		Assert.Equal(20, gray.Gray.Mean);
		Assert.Equal(10, gray.Gray.StdDev);
		Assert.Equal(10, gray.Gray.Median);
		Assert.Equal(30, gray.Gray.Max);
	}

	[Fact]
	public void EdgeDetectorsMarkTheEdgesOfAColourImage()
	{
		Bitmap src = Rgb(30, 30, (x, y) => x >= 10 && x < 20 && y >= 10 && y < 20 ? Color.White : Color.FromArgb(20, 40, 60));
		foreach (IFilter detector in new IFilter[] { new CannyEdgeDetector(), new SobelEdgeDetector(), new DifferenceEdgeDetector(), new HomogenityEdgeDetector() })
		{
			Bitmap edges = detector.Apply(src);
			Assert.Equal(PixelFormat.Format8bppIndexed, edges.PixelFormat);
			// (15, 15) inside the white square and (4, 4) in the flat background must both be 0.
			Assert.Equal(0, At(edges, 15, 15));
			Assert.Equal(0, At(edges, 4, 4));
			// The square's edges lie between 9 and 10 on each axis, and either side may carry the
			// mark. The detector's name is the failure message.
			Assert.True(At(edges, 10, 15) > 128 || At(edges, 9, 15) > 128, detector.GetType().Name);
			Assert.True(At(edges, 15, 10) > 128 || At(edges, 15, 9) > 128, detector.GetType().Name);
		}
	}

	[Fact]
	public void BackgroundRemovalTreatsA32BitPageLikeA24BitOne()
	{
		// BravoLio opens PNG pages as 32bpp ARGB: unevenly lit paper with blocks of dark text.
		Func<int, int, Color> page = (x, y) => x % 9 < 3 && y % 7 < 3 ? Color.FromArgb(20, 20, 20) : Color.FromArgb(150 + x, 150 + y, 140 + x);
		Bitmap rgb = new BackgroundRemoval().Apply(Rgb(90, 90, page));
		// The Bitmap(Image) constructor makes a 32bpp ARGB copy, so this run takes the ARGB path
		// on the same pixels.
		Bitmap argb = new BackgroundRemoval().Apply(new Bitmap(Rgb(90, 90, page)));
		Assert.Equal(PixelFormat.Format32bppArgb, argb.PixelFormat);
		// (80, 80) is paper, since 80 % 9 = 8, and comes out pure white.
		Assert.Equal(Color.White.ToArgb(), rgb.GetPixel(80, 80).ToArgb());
		for (int y = 0; y < 90; y++)
			for (int x = 0; x < 90; x++)
				Assert.Equal(rgb.GetPixel(x, y).ToArgb(), argb.GetPixel(x, y).ToArgb());
	}
}
