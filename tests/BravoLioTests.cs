using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BravoLio;
using PictureControl;
using Xunit;

namespace Tests
{
	// BravoLio's jobs as its menus run them: FormMain is shown, each menu item is clicked, and
	// the file dialogs are answered the way a user types a path and presses Open / Save.
	public class BravoLioTests : IDisposable
	{
		// Mono's file dialogs start in the last folder used by any program (~/.mono/mwf_config)
		// and fail when it is gone, so the folder stays (emptied) and the dialogs start in it.
		readonly string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "bravolio");
		readonly FormMain form = new FormMain();
		readonly Timer answer = new Timer { Interval = 100 };
		string answerPath;
		int answerTicks;

		public BravoLioTests()
		{
			Directory.CreateDirectory(dir);
			answer.Tick += Answer_Tick;
			Field<FileDialog>("openFileDlg").InitialDirectory = dir;
			Field<FileDialog>("saveFileDlg").InitialDirectory = dir;
			form.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			answer.Dispose();
			form.Close();
			form.Dispose();
			foreach (string file in Directory.GetFiles(dir))
				File.Delete(file);
		}

		T Field<T>(string name)
		{
			return (T)typeof(FormMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		PicViewControl View { get { return Field<PicViewControl>("picView"); } }
		Bitmap Shown { get { return View.ImageBitmap; } }
		string[] Log { get { return Field<ListBox>("listLog").Items.Cast<string>().ToArray(); } }

		void Click(string item)
		{
			Field<ToolStripItem>(item).PerformClick();
			Application.DoEvents();
		}

		// Clicks item, whose handler opens a file dialog; the dialog gets path and is confirmed.
		void ClickAndChoose(string item, string path)
		{
			answerPath = path;
			answerTicks = 0;
			answer.Start();
			Click(item);
			answer.Stop();
		}

		void Answer_Tick(object sender, EventArgs e)
		{
			// The latest shown ones: forms of other tests may still be listed.
			Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
			Form box = open.LastOrDefault(f => f.GetType().Name == "MessageBoxForm");
			Form dlg = open.LastOrDefault(f => f.GetType().Name == "DialogForm");
			if (dlg == null)
				return;
			// The dialog is answered once it has settled (Mono's hangs when Open is pressed while
			// it still fills its list), and Open is pressed after this tick, so that the timer
			// still runs under a message box of the dialog, which is then closed. A dialog still
			// open after 10 s is cancelled, so a failing job cannot hang the run.
			if (box != null)
				box.Close();
			else if (++answerTicks > 100)
				dlg.Close();
			else if (answerTicks == 5)
			{
				dlg.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = answerPath;
				Button accept = (Button)dlg.AcceptButton;
				dlg.BeginInvoke(new Action(() => accept.PerformClick()));
			}
		}

		string Save(Bitmap bmp, string name, ImageFormat format)
		{
			string path = Path.Combine(dir, name);
			bmp.Save(path, format);
			bmp.Dispose();
			return path;
		}

		// 80 x 60: a light page (230) with dark text blocks; the left quarter is red.
		static Bitmap Photo()
		{
			Bitmap b = new Bitmap(80, 60, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.FromArgb(230, 230, 230));
				for (int y = 10; y < 50; y += 10)
					g.FillRectangle(Brushes.Black, 30, y, 40, 4);
				g.FillRectangle(Brushes.Red, 0, 0, 20, 60);
			}
			return b;
		}

		// A 600 x 800 scan: a white page with lines of words on a dark (40) background, turned by
		// angle degrees.
		static Bitmap Scan(float angle)
		{
			Bitmap b = new Bitmap(600, 800, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(b))
			{
				g.Clear(Color.FromArgb(40, 40, 40));
				g.TranslateTransform(300, 400);
				g.RotateTransform(angle);
				g.FillRectangle(Brushes.White, -250, -350, 500, 700);
				for (int y = -300; y <= 300; y += 30)
					for (int x = -200; x < 200; x += 30)
						g.FillRectangle(Brushes.Black, x, y, 22, 10);
			}
			return b;
		}

		static bool IsRed(Color c) { return c.R > 180 && c.G < 80 && c.B < 80; }

		void OpenPhoto()
		{
			ClickAndChoose("openToolStripMenuItem", Save(Photo(), "photo.png", ImageFormat.Png));
		}

		[Fact]
		public void OpenShowsTheImageItsInfoAndHistogram()
		{
			string path = Save(Photo(), "photo.png", ImageFormat.Png);
			ClickAndChoose("openToolStripMenuItem", path);

			Assert.Equal(new Size(80, 60), Shown.Size);
			Assert.True(IsRed(Shown.GetPixel(5, 5)));
			string info = Field<TextBox>("txtInfo").Text;
			Assert.Contains("Path : " + path, info);
			Assert.Contains("Width : 80", info);
			Assert.Contains("Height : 60", info);
			Assert.Contains("PixelFormat : Format", info);
			HistogramControl histogram = Field<HistogramControl>("histogram");
			Assert.Same(Shown, histogram.ImageSource);
			// Red curve: the page (230) is the peak, the red quarter shows at 255, and there is
			// no red at 128.
			Assert.Equal(histogram.red.Max(), histogram.red[230]);
			Assert.True(histogram.red[255] > 0);
			Assert.Equal(0, histogram.red[128]);
		}

		[Fact]
		public void ChannelBoxesCanBeUntickedBeforeAnImageIsOpen()
		{
			HistogramControl histogram = Field<HistogramControl>("histogram");
			CheckBox red = (CheckBox)typeof(HistogramControl).GetField("chkR", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(histogram);
			red.Checked = false;
			Assert.Null(histogram.ImageSource);
		}

		[Fact]
		public void OpenCr2GoesThroughTheSimulatedCanonSdk()
		{
			ClickAndChoose("openToolStripMenuItem", Save(Photo(), "IMG_0001.CR2", ImageFormat.Jpeg));

			Assert.Equal(new Size(80, 60), Shown.Size);
			Assert.True(IsRed(Shown.GetPixel(5, 30)));
			Assert.Contains("Width : 80", Field<TextBox>("txtInfo").Text);
		}

		[Theory]
		[InlineData("levelToolStripMenuItem")]
		[InlineData("brightnessContrastToolStripMenuItem")]
		[InlineData("sharpenToolStripMenuItem")]
		[InlineData("blackBorderRemovalToolStripMenuItem")]
		[InlineData("despeckleToolStripMenuItem")]
		[InlineData("backgroundRemovalToolStripMenuItem")]
		[InlineData("localizedToolStripMenuItem")]
		[InlineData("grayscaleToolStripMenuItem")]
		[InlineData("blackWhiteToolStripMenuItem")]
		[InlineData("cannyToolStripMenuItem")]
		[InlineData("differenceToolStripMenuItem")]
		[InlineData("homogenityToolStripMenuItem")]
		[InlineData("sobelToolStripMenuItem")]
		[InlineData("runToolStripMenuItem")]
		public void EachFilterMenuShowsItsResultOfTheOpenImage(string item)
		{
			OpenPhoto();
			Bitmap before = Shown;
			Click(item);

			Assert.NotSame(before, Shown);
			Assert.Equal(new Size(80, 60), Shown.Size);
			Assert.Equal("OK..", Log.Last());
		}

		[Fact]
		public void CloneMakesTheResultTheBaseThatReloadShows()
		{
			OpenPhoto();
			Click("grayscaleToolStripMenuItem");
			Click("reloadImageToolStripMenuItem");
			Assert.Equal(PixelFormat.Format24bppRgb, Shown.PixelFormat);

			Click("grayscaleToolStripMenuItem");
			Click("cloneImageToolStripMenuItem");
			Click("blackWhiteToolStripMenuItem");
			Assert.Equal(PixelFormat.Format1bppIndexed, Shown.PixelFormat);
			Click("reloadImageToolStripMenuItem");
			Assert.Equal(PixelFormat.Format8bppIndexed, Shown.PixelFormat);
		}

		[Fact]
		public void AutoDeskewStraightensATiltedScan()
		{
			ClickAndChoose("openToolStripMenuItem", Save(Scan(3), "scan.png", ImageFormat.Png));
			Click("deskewToolStripMenuItem");
			double first = double.Parse(Log.Last(l => l.StartsWith("Skew : ")).Substring(7));
			Assert.InRange(Math.Abs(first), 2, 4);

			// Deskew works on the shown image: measured again, the page is straight.
			Click("deskewToolStripMenuItem");
			double second = double.Parse(Log.Last(l => l.StartsWith("Skew : ")).Substring(7));
			Assert.InRange(second, -1, 1);
		}

		[Fact]
		public void SkewTrackbarTurnsTheBaseImageByATenthOfItsValue()
		{
			ClickAndChoose("openToolStripMenuItem", Save(Scan(0), "scan.png", ImageFormat.Png));
			TrackBar tgSkew = Field<TrackBar>("tgSkew");
			tgSkew.Value = 30;
			typeof(FormMain).GetMethod("tgSkew_Scroll", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { tgSkew, EventArgs.Empty });

			Assert.Contains("Skew Angle : 3", Log);
			Assert.Equal(new Size(600, 800), Shown.Size);
			// Turned 3 degrees about the centre, the page's top-left corner (50, 50) moves off
			// the page's corner: it is background now.
			Color corner = Shown.GetPixel(52, 52);
			Assert.True(corner.R < 128, corner.ToString());
		}

		[Fact]
		public void Rotate180And270TurnTheOpenImage()
		{
			OpenPhoto();
			Click("toolStripMenuItem3");
			Assert.Equal(new Size(80, 60), Shown.Size);
			Assert.True(IsRed(Shown.GetPixel(75, 30)));

			// A further 270 degrees clockwise: the red side, now on the right, goes to the top.
			Click("toolStripMenuItem4");
			Assert.Equal(new Size(60, 80), Shown.Size);
			Assert.True(IsRed(Shown.GetPixel(30, 5)));
			Assert.False(IsRed(Shown.GetPixel(30, 75)));
		}

		[Fact]
		public void RotateNinetyRewritesTheChosenFile()
		{
			string path = Save(Photo(), "photo.jpg", ImageFormat.Jpeg);
			OpenPhoto();
			ClickAndChoose("toolStripMenuItem2", path);

			using (Bitmap turned = new Bitmap(path))
			{
				Assert.Equal(new Size(60, 80), turned.Size);
				Assert.True(IsRed(turned.GetPixel(30, 5)));
			}
			// The open image stays as it was.
			Assert.Equal(new Size(80, 60), Shown.Size);
		}

		[Fact]
		public void PageDetectionFramesThePageAndItsContent()
		{
			ClickAndChoose("openToolStripMenuItem", Save(Scan(0), "scan.png", ImageFormat.Png));
			Click("pageDetectionToolStripMenuItem");

			// The page is 500 x 700 at (50, 50); its lines of words reach near its edges, so the
			// content frame (red, drawn last) lies on the page frame.
			Assert.Equal("OK..", Log.Last());
			int[] page = Log.First(l => l.StartsWith("page...")).Split(new[] { '=', ',', '}' }).Where(p => p.Length > 0 && char.IsDigit(p[0])).Select(int.Parse).ToArray();
			Assert.InRange(page[0], 48, 52);
			Assert.InRange(page[1], 48, 52);
			Assert.InRange(page[2], 496, 504);
			Assert.InRange(page[3], 696, 704);
			Assert.Contains(Log, l => l.StartsWith("content...{X="));
			Assert.True(IsRed(Shown.GetPixel(300, page[1])));
			Assert.True(IsRed(Shown.GetPixel(300, page[1] + page[3])));
		}

		[Fact]
		public void ContentDetectionFramesTheContentOfTheShownImage()
		{
			ClickAndChoose("openToolStripMenuItem", Save(Scan(0), "scan.png", ImageFormat.Png));
			Click("contentDetectionToolStripMenuItem");

			Assert.Equal(new Size(600, 800), Shown.Size);
			Assert.Contains(Enumerable.Range(0, 800), y => Shown.GetPixel(300, y).ToArgb() == Color.Green.ToArgb());
		}

		[Fact]
		public void ViewMenuZoomsAndTogglesGridAndMagnifier()
		{
			OpenPhoto();
			Click("actualToolStripMenuItem");
			Assert.Equal(100f, View.ZoomPercent);
			Click("zoomInToolStripMenuItem");
			Assert.True(View.ZoomPercent > 100f);
			Click("zoomOutToolStripMenuItem");
			Assert.Equal(100f, View.ZoomPercent);
			Click("fitWindowsToolStripMenuItem");
			Assert.Equal(PicViewControl.ViewType.FitPage, View.ViewMode);
			Click("fitWidthToolStripMenuItem");
			Assert.Equal(PicViewControl.ViewType.FitWidth, View.ViewMode);
			Click("fitHeightToolStripMenuItem");
			Assert.Equal(PicViewControl.ViewType.FitHeight, View.ViewMode);

			Click("toolStripBtGrid");
			Assert.True(View.ShowGrid);
			Assert.True(Field<ToolStripMenuItem>("showGridToolStripMenuItem").Checked);
			Click("showMagnifyToolStripMenuItem");
			Assert.True(View.ShowMagnify);
			Assert.True(Field<ToolStripButton>("toolStripBtMagnify").Checked);
			Click("showMagnifyToolStripMenuItem");
			Assert.False(View.ShowMagnify);
		}

		[Fact]
		public void SaveAsWritesAJpegAtQualityHundred()
		{
			OpenPhoto();
			string path = Path.Combine(dir, "saved.jpg");
			ClickAndChoose("saveAsToolStripMenuItem", path);

			string plain = Path.Combine(dir, "plain.jpg");
			Shown.Save(plain, ImageFormat.Jpeg);
			using (Bitmap saved = new Bitmap(path))
			{
				Assert.Equal(ImageFormat.Jpeg.Guid, saved.RawFormat.Guid);
				Assert.Equal(new Size(80, 60), saved.Size);
				Assert.True(IsRed(saved.GetPixel(5, 30)));
			}
			// The encoder's default quality (75) gives a smaller file than quality 100.
			Assert.True(new FileInfo(path).Length > new FileInfo(plain).Length);
		}
	}
}
