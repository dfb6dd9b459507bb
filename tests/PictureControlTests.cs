using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PictureControl;
using Xunit;

namespace Tests
{
	// PicViewControl as RenteRo's page viewers and BravoLio's viewer use it: built with the
	// IContainer constructor, docked in an 800x600 form. The page is 1600x1200, its left quarter
	// (x < 400) red and the rest blue, so FitPage shows it at 50 %.
	public class PictureControlTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "picview-" + Guid.NewGuid().ToString("N"));
		readonly Form form = new Form { ClientSize = new Size(800, 600) };
		readonly Container components = new Container();
		readonly PicViewControl pic;

		public PictureControlTests()
		{
			Directory.CreateDirectory(dir);
			pic = new PicViewControl(components) { Dock = DockStyle.Fill };
			form.Controls.Add(pic);
			form.Show();
			Application.DoEvents();
		}

		public void Dispose()
		{
			form.Dispose();
			components.Dispose();
			Directory.Delete(dir, true);
		}

		string Page(string name, ImageFormat format)
		{
			string path = Path.Combine(dir, name);
			using (Bitmap bmp = new Bitmap(1600, 1200, PixelFormat.Format24bppRgb))
			{
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.Blue);
					g.FillRectangle(Brushes.Red, 0, 0, 400, 1200);
				}
				bmp.Save(path, format);
			}
			return path;
		}

		void LoadPage()
		{
			pic.LoadImage(Page("page.png", ImageFormat.Png));
			pic.ViewDisplay(PicViewControl.ViewType.FitPage);
		}

		static void Raise(Control c, string on, EventArgs e)
		{
			typeof(Control).GetMethod(on, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
		}

		static MouseEventArgs Mouse(MouseButtons b, int x, int y)
		{
			return new MouseEventArgs(b, b == MouseButtons.None ? 0 : 1, x, y, 0);
		}

		Color Shown(int x, int y)
		{
			return ((Bitmap)pic.Image).GetPixel(x, y);
		}

		static bool IsRed(Color c) { return c.R > 180 && c.B < 80; }
		static bool IsBlue(Color c) { return c.B > 180 && c.R < 80; }

		[Fact]
		public void LoadsPngAndFitsPage()
		{
			int changed = 0;
			pic.ImageChanged += (s, e) => changed++;
			LoadPage();

			Assert.Equal(1, changed);
			Assert.Equal(new Size(1600, 1200), pic.ImageBitmap.Size);
			Assert.EndsWith("page.png", pic.FileName);
			Assert.Equal(50f, pic.ZoomPercent);
			Assert.True(IsRed(Shown(190, 300)));
			Assert.True(IsBlue(Shown(210, 300)));
		}

		[Fact]
		public void LoadsJpgThroughRawDecoder()
		{
			int completed = 0;
			pic.LoadCompleted += (s, e) => completed++;
			pic.LoadImage(Page("page.JPG", ImageFormat.Jpeg));
			pic.ViewDisplay(PicViewControl.ViewType.FitPage);

			// The decoded preview is scaled back to the camera's full size.
			Assert.Equal(1, completed);
			Assert.Equal(new Size(1600, 1200), pic.ImageBitmap.Size);
			Assert.True(IsRed(pic.ImageBitmap.GetPixel(100, 600)));
			Assert.True(IsBlue(pic.ImageBitmap.GetPixel(1200, 600)));
			Assert.True(IsRed(Shown(150, 300)));
			Assert.True(IsBlue(Shown(300, 300)));
		}

		[Fact]
		public void ZoomsToPercentAndInAndOut()
		{
			LoadPage();

			// At 100 % around the page centre the view shows source x 400..1200: all blue.
			pic.ZoomToPercent(100);
			Assert.Equal(100f, pic.ZoomPercent);
			Assert.True(IsBlue(Shown(10, 500)));

			pic.ZoomOut();
			Assert.Equal(80f, pic.ZoomPercent);
			Assert.True(IsRed(Shown(10, 500)));
			Assert.True(IsBlue(Shown(100, 500)));

			pic.ZoomIn();
			Assert.Equal(100f, pic.ZoomPercent);
			pic.ZoomToPercent(900);
			Assert.Equal(500f, pic.ZoomPercent);
		}

		[Fact]
		public void HoverAndDragPanTheZoomedPage()
		{
			LoadPage();
			pic.ZoomToPercent(100);

			// Hovering builds the hand cursor and frees its icon through user32 DestroyIcon.
			Raise(pic, "OnMouseMove", Mouse(MouseButtons.None, 400, 500));
			Assert.NotEqual(Cursors.Default, pic.Cursor);

			Raise(pic, "OnMouseDown", Mouse(MouseButtons.Left, 400, 500));
			Raise(pic, "OnMouseMove", Mouse(MouseButtons.Left, 600, 500));
			Raise(pic, "OnMouseUp", Mouse(MouseButtons.Left, 600, 500));
			// Dragged 200 px right: source x 200..1000 shows, red up to screen x 200.
			Assert.True(IsRed(Shown(190, 500)));
			Assert.True(IsBlue(Shown(210, 500)));
		}

		[Theory]
		[InlineData(RotateFlipType.RotateNoneFlipNone, 400, 300, 950, 700)]
		[InlineData(RotateFlipType.Rotate90FlipNone, 400, 100, 933, 800)]
		public void CropFrameReportsSourcePixels(RotateFlipType rotate, int x, int y, int w, int h)
		{
			object reported = null;
			pic.CropPointChange += (s, e) => reported = s;
			pic.RotateViewMode = rotate;
			pic.CropCenter = true;
			LoadPage();
			pic.ShowCrop = true;

			// The centred crop is the middle quarter of the page.
			Assert.Equal(new Rectangle(400, 300, 800, 600), pic.CropRectSrc);

			// Drag the bottom-right handle 75 px right and 50 px down.
			Label handle = pic.Controls.OfType<Label>().Single(l => l.Name == "7");
			Point p = handle.Location;
			Raise(handle, "OnMouseDown", Mouse(MouseButtons.Left, 3, 3));
			Raise(handle, "OnMouseMove", Mouse(MouseButtons.Left, 3 + 75, 3 + 50));
			Raise(handle, "OnMouseUp", Mouse(MouseButtons.Left, 3 + 75, 3 + 50));

			Rectangle expected = new Rectangle(x, y, w, h);
			Assert.Equal(expected, pic.CropRectSrc);
			Assert.Equal(expected, reported);
		}

		[Fact]
		public void MagnifierShowsPickedPointAndMovesAndResizes()
		{
			LoadPage();
			pic.ShowMagnify = true;
			Panel mag = pic.Controls.OfType<Panel>().Single();
			Assert.True(mag.Visible);
			// It starts at the page centre (blue), at full resolution.
			Bitmap shown = (Bitmap)mag.BackgroundImage;
			Assert.Equal(new Size(300, 260), shown.Size);
			Assert.True(IsBlue(shown.GetPixel(150, 130)));

			// Pick mode, then a point in the red quarter.
			Label[] tools = mag.Controls.OfType<Label>().ToArray();
			Label move = tools.Single(l => l.Name == "lblMove"), pick = tools.Single(l => l.Name == "lblMag"), grip = tools.Single(l => l.Name == "lblMagResize");
			Raise(pick, "OnClick", EventArgs.Empty);
			Raise(pic, "OnMouseMove", Mouse(MouseButtons.None, 100, 300));
			Raise(pic, "OnMouseDown", Mouse(MouseButtons.Left, 100, 300));
			Assert.True(IsRed(((Bitmap)mag.BackgroundImage).GetPixel(150, 130)));

			Point at = mag.Location;
			Raise(move, "OnMouseDown", Mouse(MouseButtons.Left, 5, 5));
			Raise(move, "OnMouseMove", Mouse(MouseButtons.Left, 55, 25));
			Raise(move, "OnMouseUp", Mouse(MouseButtons.Left, 55, 25));
			Assert.Equal(new Point(at.X + 50, at.Y + 20), mag.Location);

			Raise(grip, "OnMouseDown", Mouse(MouseButtons.Left, 5, 5));
			Raise(grip, "OnMouseMove", Mouse(MouseButtons.Left, 45, 35));
			Assert.Equal(new Size(340, 290), mag.Size);
			// The timer rebuilds the magnified picture once for the new size.
			DateTime end = DateTime.Now.AddSeconds(5);
			while (((Bitmap)mag.BackgroundImage).Width != 340 && DateTime.Now < end)
				Application.DoEvents();
			Raise(grip, "OnMouseUp", Mouse(MouseButtons.Left, 45, 35));
			Assert.Equal(new Size(340, 290), mag.BackgroundImage.Size);
		}

		[Fact]
		public void DrawsCaptionStatusAndAlert()
		{
			LoadPage();
			pic.Caption = "3";
			pic.ShowLabel = true;
			// The counter at the top left dims the red page under it.
			Color label = Shown(30, 45);
			Assert.True(label.R < 200 && label.R > 60, label.ToString());

			pic.StatusCaption = "Cropping...";
			pic.ShowStatus = true;
			Color status = Shown(400, 280);
			Assert.True(status.B < 200 && status.B > 60, status.ToString());

			// The alert replaces the page: only the message box is drawn.
			pic.AlertMessage("Battery Low!");
			Assert.Equal(0, Shown(5, 5).A);
			Color alert = Shown(400, 280);
			Assert.True(alert.A > 0 && alert.B < 60, alert.ToString());
		}

		[Fact]
		public void LiveButtonTogglesWithAndWithoutListener()
		{
			pic.ShowLiveView = true;
			Label live = pic.Controls.OfType<Label>().Single(l => l.Name == "lblLive");
			Assert.True(live.Visible);

			// No listener (BravoLio hooks none): the click only turns the button to live-off.
			Raise(live, "OnClick", EventArgs.Empty);
			Assert.False(pic.IsLiveView);
			Assert.Equal(3, live.ImageIndex);

			object state = null;
			pic.LiveViewChanged += (s, e) => state = s;
			Raise(live, "OnClick", EventArgs.Empty);
			Assert.Equal(true, state);
			Assert.Equal(1, live.ImageIndex);
		}
	}
}
