/*
 * Tests the MelriNix picture box controls: the selection marks of MelriNixtureBox, the crop
 * rectangle of MelriNixBox mapped back to image pixels, and how DrawRectangle paints its grid,
 * frame and surrounding shade. Protected mouse handlers are reached without real input, either by
 * subclassing (MouseBox) or through reflection (Mouse). Several tests change MelriNixBox's static
 * drawing settings, which every instance shares, and restore them in finally blocks.
 */
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelriNix;
using Xunit;

public class MelriNixTests
{
	class MouseBox : MelriNixBox
	{
		public void Drag(Point from, Point to)
		{
			OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
			OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
			OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
		}
	}

	/// <summary>
	/// Looks up Control's protected handler by name and invokes it on any control, such as a single
	/// mark, with a left-button event at (x, y).
	/// </summary>
	static void Mouse(Control c, string name, int x, int y)
	{
		typeof(Control).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance)
			.Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
	}

	[Fact]
	public void SelectionMarksFollowTheFrameAndRaiseTheMoveEvent()
	{
		using (Form form = new Form { ClientSize = new Size(400, 300) })
		{
			MelriNixtureBox box = new MelriNixtureBox { Dock = DockStyle.Fill };
			form.Controls.Add(box);
			form.Show();
			box.DrawSelection(new Point(20, 20), new Point(120, 100));
			Assert.True(box.select_status);
			Control[] marks = box.Controls.Cast<Control>().ToArray();
			Assert.Equal(8, marks.Length);
			Control leftTop = marks.Single(m => m.Name == "0");
			Control rightBottom = marks.Single(m => m.Name == "5");
			// Each mark sits 3 pixels up and left of its corner, so corner (20,20) gives (17,17)
			// and corner (120,100) gives (117,97).
			Assert.Equal(new Point(17, 17), leftTop.Location);
			Assert.Equal(new Point(117, 97), rightBottom.Location);

			int moves = 0;
			box.markMoveEvent += (s, e) => { Assert.Same(box, s); moves++; };
			// Dragging mark 0 from (3,3) to (13,8) shifts the start corner by (10,5): (20,20)
			// becomes (30,25) and the mark moves to (27,22). The opposite corner and mark stay
			// put, and the event is raised twice during the drag.
			Mouse(leftTop, "OnMouseDown", 3, 3);
			Mouse(leftTop, "OnMouseMove", 13, 8);
			Mouse(leftTop, "OnMouseUp", 13, 8);
			Assert.Equal(2, moves);
			Assert.Equal(new Point(30, 25), box.startW);
			Assert.Equal(new Point(120, 100), box.endW);
			Assert.Equal(new Point(27, 22), leftTop.Location);
			Assert.Equal(new Point(117, 97), rightBottom.Location);
		}
	}

	[Theory]
	[InlineData(1000, 2000, 349, 100, 499, 500, 333, 333, 500, 1333)]
	[InlineData(2000, 1000, 99, 150, 499, 350, 250, 125, 1000, 500)]
	public void CropRectangleIsInImagePixels(int imageW, int imageH, int x1, int y1, int x2, int y2,
		int cropX, int cropY, int cropW, int cropH)
	{
		using (Form form = new Form { ClientSize = new Size(800, 600) })
		{
			Panel panel = new Panel { Dock = DockStyle.Fill };
			MouseBox box = new MouseBox();
			panel.Controls.Add(box);
			form.Controls.Add(panel);
			form.Show();
			box.Image = new Bitmap(imageW, imageH);
			box.PnView = panel;
			box.Initialize();
			box.ViewMode = MelriNixBox.ViewTypeMode.FitPage;
			box.ActiveTool = MelriNixBox.DrawToolType.Rectangle;
			box.Cropping = true;
			// The drag is in box coordinates, and the expected rectangle is in the bitmap's own
			// pixels. In the first row, a 150 by 400 drag becomes 500 by 1333, a factor of 1/0.3,
			// matching a 2000-high image fitted into 600.
			box.Drag(new Point(x1, y1), new Point(x2, y2));
			box.Cropped = true;
			Assert.Equal(new Rectangle(cropX, cropY, cropW, cropH), box.RecSetForCrop);
		}
	}

	[Fact]
	public void SolidGridAndLineWidthAreDrawn()
	{
		// These settings are static and shared by all boxes, so the finally block puts the
		// defaults back.
		MelriNixBox.showGrid = true;
		MelriNixBox.styleGrid = MelriNixBox.DashGridStyle.Solid;
		MelriNixBox.colorGrid = Color.Red;
		MelriNixBox.rectangleWidth = MelriNixBox.PenWidth.Three;
		MelriNixBox.focusShow = false;
		try
		{
			using (Bitmap bmp = new Bitmap(200, 100))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				DrawRectangle frame = new DrawRectangle(50, 20, 100, 60);
				frame.DrawGrid(g, new Rectangle(0, 0, 200, 100));
				// (30,50) lies on the frame's centre row but left of the frame. Red there shows
				// the grid line runs past the frame within the given bounds.
				Color centreRow = bmp.GetPixel(30, 50);
				Assert.True(centreRow.R > 100 && centreRow.A > 0, centreRow.ToString());

				g.Clear(Color.Black);
				frame.Draw(g, new Rectangle(0, 0, 200, 100));
				// (100,21) is one pixel inside the top edge at y 20. It is white only if the pen
				// is wider than one pixel, as PenWidth.Three makes it.
				Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(100, 21).ToArgb());
			}
		}
		finally
		{
			MelriNixBox.showGrid = false;
			MelriNixBox.styleGrid = MelriNixBox.DashGridStyle.Dot;
			MelriNixBox.colorGrid = Color.Silver;
			MelriNixBox.rectangleWidth = MelriNixBox.PenWidth.One;
			MelriNixBox.focusShow = true;
		}
	}

	[Fact]
	public void ShadeSurroundsTheFrameWhenTheImageSitsLowerInTheBox()
	{
		// focusShow is static and is turned off only for this test.
		MelriNixBox.focusShow = false;
		try
		{
			using (Bitmap bmp = new Bitmap(200, 200))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				// The image fills y 40..159 of the box; the frame spans y 60..120.
				new DrawRectangle(50, 60, 100, 60).Draw(g, new Rectangle(0, 40, 200, 120));
				Assert.Equal(0, bmp.GetPixel(100, 90).A);        // inside the frame: not dimmed
				Assert.NotEqual(0, bmp.GetPixel(100, 50).A);     // above it
				Assert.NotEqual(0, bmp.GetPixel(100, 150).A);    // below it, down to the image bottom
				Assert.NotEqual(0, bmp.GetPixel(20, 115).A);     // left of it, the frame's full height
			}
		}
		finally
		{
			MelriNixBox.focusShow = true;
		}
	}
}
