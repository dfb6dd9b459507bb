using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ThumbPagesControl;
using Xunit;

namespace Tests
{
	// CaptureThumb as RenteRo's FormMain drives it: built with the IContainer constructor, every
	// event it raises without a null check hooked, AddBook then CapMode New, then the naming
	// (Destination, prefix "pg", 4 digits, Start 1). A capture writes the two page files under
	// NameProp.Destination + LeftName/RightName, hands the paths over in FileLeft/FileRight, then
	// calls MarkLastThumb and SetThumb with the two page bitmaps. Each page is a plain colour, so
	// a file or a tile shows which page it holds.
	public class ThumbPagesControlTests : IDisposable
	{
		readonly string dir = Path.Combine(Path.GetTempPath(), "capthumb-" + Guid.NewGuid().ToString("N"));
		readonly Form form = new Form { ClientSize = new Size(240, 900) };
		readonly Container components = new Container();
		readonly CaptureThumb cap;
		readonly List<CaptureThumb.CaptureMode> modes = new List<CaptureThumb.CaptureMode>();
		bool loaded;

		static readonly Color[] Colours = { Color.Red, Color.Green, Color.Blue, Color.Yellow, Color.Magenta, Color.Cyan, Color.Orange, Color.Purple, Color.Black, Color.Olive };

		public ThumbPagesControlTests()
		{
			Directory.CreateDirectory(dir);
			cap = new CaptureThumb(components) { Dock = DockStyle.Fill };
			cap.AddBooks += delegate { };
			cap.CaptureModeChanged += (mode, e) => modes.Add(mode);
			cap.ItemSelected += delegate { };
			cap.LoadStart += delegate { };
			cap.LoadProgressChanged += delegate { };
			cap.LoadCompleted += delegate { loaded = true; };
			form.Controls.Add(cap);
			form.Show();
			cap.AddBook();
			cap.CapMode = CaptureThumb.CaptureMode.New;
			Settle();
			cap.NameProp = new CaptureThumb.NamingProperty { Destination = dir + Path.DirectorySeparatorChar, Prefix = "pg", Digit = 4, Start = 1, Step = 1 };
		}

		public void Dispose()
		{
			form.Dispose();
			components.Dispose();
			Directory.Delete(dir, true);
		}

		static void Pump(Func<bool> done)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			do
			{
				Application.DoEvents();
			} while (!done() && DateTime.Now < end);
			Application.DoEvents();
		}

		List<dThumb> Thumbs
		{
			get { return cap.books[0].Thumb; }
		}

		static Bitmap Page(Color c)
		{
			Bitmap bmp = new Bitmap(60, 80, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(c);
			}
			return bmp;
		}

		// One spread captured into the current target; spread n gets colours 2n and 2n+1.
		void Capture(int n)
		{
			string left = cap.NameProp.Destination + cap.LeftName + ".png";
			string right = cap.NameProp.Destination + cap.RightName + ".png";
			using (Bitmap l = Page(Colours[2 * n]))
			using (Bitmap r = Page(Colours[2 * n + 1]))
			{
				using (FileStream fs = File.Create(left))
				{
					l.Save(fs, ImageFormat.Png);
				}
				using (FileStream fs = File.Create(right))
				{
					r.Save(fs, ImageFormat.Png);
				}
				cap.FileLeft = left;
				cap.FileRight = right;
				cap.MarkLastThumb();
				cap.SetThumb(l, r);
			}
			Settle();
		}

		// New spreads join the panel later, through BeginInvoke.
		void Settle()
		{
			Pump(() => Thumbs.All(t => cap.Controls.Contains(t)) && Thumbs.Contains(cap.CurrentThumb));
		}

		void Book(int spreads)
		{
			for (int n = 0; n < spreads; n++)
			{
				Capture(n);
			}
		}

		Color OnDisk(string name)
		{
			using (Bitmap b = new Bitmap(Path.Combine(dir, name)))
			{
				return b.GetPixel(30, 40);
			}
		}

		// The tile draws the left page at (5,5) and the right one at half its width, 100x100 each.
		static Color TileLeft(dThumb t)
		{
			return ((Bitmap)t.Image).GetPixel(55, 55);
		}

		static Color TileRight(dThumb t)
		{
			return ((Bitmap)t.Image).GetPixel(t.Width / 2 + 50, 55);
		}

		static void Same(Color expected, Color actual)
		{
			Assert.Equal(expected.ToArgb(), actual.ToArgb());
		}

		[Fact]
		public void NewSpreadsAreFilledFromTwoPageImages()
		{
			Book(2);

			Assert.Equal(3, Thumbs.Count);
			Assert.Equal("pg0001.png", Thumbs[0].FileLeftName);
			Assert.Equal("pg0002.png", Thumbs[0].FileRightName);
			Assert.Equal("pg0003.png", Thumbs[1].FileLeftName);
			Assert.Equal("pg0004.png", Thumbs[1].FileRightName);
			Same(Colours[2], TileLeft(Thumbs[1]));
			Same(Colours[3], TileRight(Thumbs[1]));
			Assert.Same(Thumbs[2], cap.CurrentThumb);
			Assert.True(Thumbs[2].IsNewItem);
			Assert.Equal("pg0005", cap.LeftName);
			Assert.Equal("pg0006", cap.RightName);
			Assert.Contains(Thumbs[2], cap.Controls.OfType<dThumb>());
		}

		[Fact]
		public void InsertRenamesPageFilesOnDiskAndRenumbers()
		{
			Book(3);
			cap.CapMode = CaptureThumb.CaptureMode.Insert;
			Assert.Same(Thumbs[2], cap.CurrentThumb);
			// The empty spread sits before the third one but is named past the last page.
			Assert.Equal("pg0007", cap.LeftName);
			Capture(3);
			Assert.Equal(5, Thumbs.Count);
			Assert.Same(Thumbs[3], cap.CurrentThumb);
			Assert.Equal(CaptureThumb.CaptureMode.Insert, modes.Last());

			cap.CapMode = CaptureThumb.CaptureMode.New;
			Settle();

			Assert.Equal(5, Thumbs.Count);
			Assert.Equal(2, cap.LastInsertThumbIndex);
			string[] expected = { "pg0001.png", "pg0002.png", "pg0003.png", "pg0004.png", "pg0005.png", "pg0006.png", "pg0007.png", "pg0008.png" };
			Assert.Equal(expected, Directory.GetFiles(dir).Select(Path.GetFileName).OrderBy(f => f).ToArray());
			// The inserted pages now carry numbers 5 and 6, the old third spread 7 and 8.
			Same(Colours[6], OnDisk("pg0005.png"));
			Same(Colours[7], OnDisk("pg0006.png"));
			Same(Colours[4], OnDisk("pg0007.png"));
			Same(Colours[5], OnDisk("pg0008.png"));
			Assert.Equal("pg0005.png", Thumbs[2].FileLeftName);
			Assert.Equal(Path.Combine(dir, "pg0007.png"), Thumbs[3].FileLeft);
			Assert.Equal(Path.Combine(dir, "pg0008.png"), Thumbs[3].FileRight);
			Assert.Equal(7, Thumbs[3].PageLeftNumber);
			Assert.Equal("pg0009", cap.LeftName);
		}

		[Fact]
		public void ReplaceRetakesTheLastSpreadThenGoesBackToNew()
		{
			Book(3);
			cap.CapMode = CaptureThumb.CaptureMode.Replace;
			Assert.Equal(3, Thumbs.Count);
			Assert.Same(Thumbs[2], cap.CurrentThumb);
			Assert.True(Thumbs[2].IsReplaceItem);
			Assert.Equal("pg0005", cap.LeftName);

			Capture(4);

			Same(Colours[8], OnDisk("pg0005.png"));
			Same(Colours[8], TileLeft(Thumbs[2]));
			Same(Colours[9], TileRight(Thumbs[2]));
			Assert.Equal(CaptureThumb.CaptureMode.New, cap.CapMode);
			Assert.Equal(CaptureThumb.CaptureMode.New, modes.Last());
			Assert.Equal(4, Thumbs.Count);
			Assert.Same(Thumbs[3], cap.CurrentThumb);
			Assert.Equal("pg0007", cap.LeftName);
		}

		[Fact]
		public void IncrementAndDecrementMoveTheTarget()
		{
			Book(3);
			cap.CapMode = CaptureThumb.CaptureMode.Replace;
			cap.Decrement();
			Assert.Same(Thumbs[1], cap.CurrentThumb);
			Assert.True(Thumbs[1].IsReplaceItem);
			Assert.False(Thumbs[2].IsReplaceItem);
			cap.Increment();
			Assert.Same(Thumbs[2], cap.CurrentThumb);
			cap.Increment();
			Settle();
			Assert.Equal(CaptureThumb.CaptureMode.New, cap.CapMode);

			// In Insert the empty spread itself moves, trading places with its neighbour.
			cap.CapMode = CaptureThumb.CaptureMode.Insert;
			dThumb empty = cap.CurrentThumb;
			Assert.Same(empty, Thumbs[2]);
			cap.Decrement();
			Assert.Same(empty, Thumbs[1]);
			Assert.Equal(1, empty.Index);
			Assert.True(empty.Location.Y < Thumbs[2].Location.Y);
			cap.Increment();
			Assert.Same(empty, Thumbs[2]);
			cap.Increment();
			Settle();
			Assert.Equal(CaptureThumb.CaptureMode.New, cap.CapMode);
			Assert.DoesNotContain(empty, Thumbs);
		}

		[Fact]
		public void ClearThumbEmptiesTheBookAndNumberingStartsAgain()
		{
			Book(2);
			cap.ClearThumb(0);

			Assert.Empty(Thumbs);
			Assert.Empty(cap.Controls.OfType<dThumb>());
			Assert.Equal(CaptureThumb.CaptureMode.Normal, cap.CapMode);

			cap.CapMode = CaptureThumb.CaptureMode.New;
			Settle();
			Assert.Equal("pg0001", cap.LeftName);
			Assert.Equal("pg0002", cap.RightName);
		}

		// The test program: Set fills the current spread from the two files of the working folder.
		// Its mode radio buttons echo CaptureModeChanged back into CapMode, so Replace running past
		// the last spread must still leave one empty spread, shown and current.
		[Fact]
		public void FormCaptureSetsSpreadsAndFollowsTheModes()
		{
			string cwd = Environment.CurrentDirectory;
			Environment.CurrentDirectory = dir;
			try
			{
				using (Bitmap l = Page(Colours[0]))
				using (Bitmap r = Page(Colours[1]))
				{
					l.Save("bookdrive-capture", ImageFormat.Png);
					r.Save("Singleization.Dat", ImageFormat.Png);
				}
				using (Form test = new FormCapture())
				{
					test.Show();
					Application.DoEvents();
					CaptureThumb strip = (CaptureThumb)test.Controls.Find("capThumb", true)[0];
					Button set = (Button)test.Controls.Find("btnSet", true)[0];
					List<dThumb> spreads = strip.books[0].Thumb;
					Func<bool> shown = () => spreads.All(t => strip.Controls.Contains(t)) && spreads.Contains(strip.CurrentThumb);
					Pump(shown);
					set.PerformClick();
					Pump(shown);
					set.PerformClick();
					Pump(shown);
					Assert.Equal(3, spreads.Count);
					Same(Colours[0], TileLeft(spreads[1]));

					((RadioButton)test.Controls.Find("radioButton4", true)[0]).Checked = true;
					Assert.Same(spreads[1], strip.CurrentThumb);
					set.PerformClick();
					Pump(shown);

					Assert.Equal(CaptureThumb.CaptureMode.New, strip.CapMode);
					Assert.True(((RadioButton)test.Controls.Find("radioButton2", true)[0]).Checked);
					Assert.Equal(3, spreads.Count);
					Assert.Equal(3, strip.Controls.OfType<dThumb>().Count());
					Assert.Same(spreads[2], strip.CurrentThumb);
				}
			}
			finally
			{
				Environment.CurrentDirectory = cwd;
			}
		}

		// FormMain resumes a book from its pair list: names relative to NameProp.Destination. RenteRo's
		// CaptureModeChanged handler sets its buttons, so the New raised at the end must come on the
		// UI thread, not on the loading thread.
		[Fact]
		public void AddThumbListResumesABookFromPagePairs()
		{
			Book(2);
			List<FileListManage.BothPages> pairs = new List<FileListManage.BothPages>
			{
				new FileListManage.BothPages("pg0001.png", "pg0002.png"),
				new FileListManage.BothPages("pg0003.png", "pg0004.png")
			};
			cap.ClearThumb(0);
			List<int> threads = new List<int>();
			cap.CaptureModeChanged += (mode, e) => threads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId);

			cap.AddThumbList(0, pairs);
			Pump(() => loaded && Thumbs.Count == 3);
			Settle();

			Assert.Equal(3, Thumbs.Count);
			Assert.Equal(Path.Combine(dir, "pg0003.png"), Thumbs[1].FileLeft);
			Same(Colours[2], TileLeft(Thumbs[1]));
			Same(Colours[3], TileRight(Thumbs[1]));
			Assert.Equal("pg0005", cap.LeftName);
			Assert.Equal(new[] { System.Threading.Thread.CurrentThread.ManagedThreadId }, threads.ToArray());
			Assert.Equal(CaptureThumb.CaptureMode.New, cap.CapMode);
		}

		// A new book holds only the empty spread: Down in Insert goes back to New.
		[Fact]
		public void IncrementInInsertOnANewBookGoesBackToNew()
		{
			cap.CapMode = CaptureThumb.CaptureMode.Insert;
			cap.Increment();
			Settle();

			Assert.Equal(CaptureThumb.CaptureMode.New, cap.CapMode);
			Assert.Single(Thumbs);
			Assert.Same(Thumbs[0], cap.CurrentThumb);
			Assert.Equal("pg0001", cap.LeftName);
		}

		// Retaking only the right page passes no left bitmap; the tile is rebuilt all the same.
		[Fact]
		public void ReplacingOnlyTheRightPageRedrawsTheSpread()
		{
			Book(1);
			cap.CapMode = CaptureThumb.CaptureMode.Replace;
			string right = Path.Combine(dir, "pg0002.png");
			using (Bitmap r = Page(Colours[9]))
			{
				r.Save(right, ImageFormat.Png);
				cap.FileLeft = Path.Combine(dir, "pg0001.png");
				cap.FileRight = right;
				cap.SetThumb(null, r);
			}
			Settle();

			Same(Colours[0], TileLeft(Thumbs[0]));
			Same(Colours[9], TileRight(Thumbs[0]));
		}
	}
}
