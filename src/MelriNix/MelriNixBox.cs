/*
 * Shows an image in a host panel, lets the user draw, move and resize a crop rectangle over it,
 * and converts that rectangle into image pixels. viewDisplay sizes the control for the view mode
 * and records in recImage where the image appears; the mouse handlers hit-test and clamp against
 * recImage. Initialize must run before mouse input, and PnView must be set before a view is
 * applied. A typical sequence is OpenFile, then Cropping to start drawing, then Cropped to compute
 * RecSetForCrop.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MelriNix
{
	class MelriNixBox : PictureBox
	{
		public bool SetRec;

		public enum PenWidth { One, Two, Three };
		public enum ViewTypeMode
		{
			FitPage,
			FitWidth,
			FitHeight,
			Actual
		};
		public enum DrawToolType
		{
			Pointer,
			Rectangle,
			NumberOfDrawTools
		}
		public enum DashGridStyle { Dot,Solid,Dash,DoubleDash}
		/// <summary>
		/// Area the image occupies inside the control, in control pixels; being static, it is
		/// shared by every instance.
		/// </summary>
		public static Rectangle recImage;

		// Member variables
		private GraphicsList graphicsList;
		private DrawRectangle resizedObject;    // Object being resized
		private int resizedObjectHandle;         // Which handle is being dragged
		bool openFile;
		bool cropping;
		bool cropped;
		bool resizeForm;
		Panel pnView;
		DrawToolType activeTool;        // Currently selected tool
		ViewTypeMode _viewMode;
		private Point startPoin;
		private Point lastPoint;
		private SelectionMode selectMode;

		/// <summary>
		/// Snapshot of recImage taken when cropping starts; OnResize scales rectangles by the new
		/// recImage size over this snapshot.
		/// </summary>
		private int OldW;
		private int OldH;
		private int OldX;
		private int OldY;

		/// <summary>
		/// Set by OnLoadCompleted and cleared when a new file is chosen, so OnResize does no layout
		/// before an image has loaded.
		/// </summary>
		private bool loadImageCompleted;
		/// <summary>
		/// These appearance settings are static and their properties write straight to them, so a
		/// change affects every instance.
		/// </summary>
		public static Color markColor = Color.White;
		public static DashStyle rectangleDashStyle = DashStyle.Dash;
		public static bool focusShow = true;
		public static Color focusColor = Color.Silver;
		public static Color rectangleColor = Color.White;
		public static PenWidth rectangleWidth = PenWidth.One;

		private Rectangle recSetForCrop;
		/// <summary>
		/// Image kept when cropping starts or ends; a click on empty image area restores it unless
		/// the crop was confirmed.
		/// </summary>
		private Image original;
		private enum SelectionMode { None, NetSelection, Move, Size }
		/// <summary>
		/// Rectangle returned by the last Draw of a selected object in OnPaint, so it is current
		/// only after a repaint.
		/// </summary>
		Rectangle recNew;
		Graphics g;
		public static bool showGrid = false;
		public static Color colorGrid = Color.Silver; 
		public static Color colorGrid2 = Color.Silver; 
		public static DashGridStyle styleGrid = DashGridStyle.Dot;
		public static int sizeGrid = 80;

		public MelriNixBox()
		{
			startPoin = new Point(0, 0);
			lastPoint = new Point(0, 0);
			InitializeComponent();
		}

		/// <summary>
		/// The grid is drawn per object in OnPaint, so turning it on clears the list and adds a
		/// rectangle built from recNew for the grid to draw through; turning it off just clears the
		/// list.
		/// </summary>
		public bool GridShow
		{
			get { return showGrid; }
			set
			{
				showGrid = value;
				if (showGrid)
				{
					RemoveLineCrop();
					AddNewObject( new DrawRectangle( recNew.X, recNew.Y, recNew.Width, recNew.Height));
				}
				else
				{
					RemoveLineCrop();
				}
			}
		}
		public Color GridColor
		{
			get { return colorGrid; }
			set { colorGrid = value; }
		}
		public Color GridColor2
		{
			get { return colorGrid2; }
			set { colorGrid2 = value; }
		}
		public DashGridStyle GridStyle
		{
			get { return styleGrid; }
			set { styleGrid = value; }
		}
		public int GridSize
		{
			get { return sizeGrid; }
			set { sizeGrid = value; }
		}
		public Color MarkColor
		{
			get { return markColor; }
			set { markColor = value; }
		}
		public DashStyle RectangleDashStyle
		{
			get { return rectangleDashStyle; }
			set { rectangleDashStyle = value; }
		}

		public PenWidth RectangleLineWidth
		{
			get { return rectangleWidth; }
			set { rectangleWidth = value; }
		}
		
		public Color RectangleColor
		{
			get { return rectangleColor; }
			set { rectangleColor = value; }
		}
		public Color FocusColor
		{
			get { return focusColor; }
			set { focusColor = value; }
		}
		public bool FocusShow
		{
			get { return focusShow; }
			set { focusShow = value; }
		}
		/// <summary>
		/// Setting true opens the dialog at once; OpenFileDialod resets the flag, so the getter
		/// reads false afterwards.
		/// </summary>
		public bool OpenFile
		{
			get { return openFile; }
			set
			{
				openFile = value;
				OpenFileDialod();
			}
		}
		public Rectangle RecSetForCrop
		{
			get { return recSetForCrop; }
			set { recSetForCrop = value; }
		}
		public Panel PnView
		{ 
			get { return pnView; }
			set { pnView = value; }
		}
		/// <summary>
		/// Clearing SetRec lets the next OnResize rescale the selected rectangle again.
		/// </summary>
		public ViewTypeMode ViewMode
		{
			get { return _viewMode; }
			set
			{
				_viewMode = value;
				viewDisplay( _viewMode);
				SetRec = false;
			}
		}

		public DrawToolType ActiveTool
		{
			get { return activeTool; }
			set { activeTool = value; }
		}

		public bool Cropping
		{
			get
			{
				return cropping;
			}
			set
			{
				cropping = value;
				if (cropping)
				{
					original = Image;
					SetOldSizeImage();
				}
			}
		}
		/// <summary>
		/// Confirms the crop by converting recNew to image pixels, then clears the rectangles and
		/// relays out; Image itself is not changed, the result only lands in RecSetForCrop.
		/// </summary>
		public bool Cropped
		{
			get
			{
				return cropped;
			}
			set 
			{
				cropped = value;
				if(cropped)
				{
					original = Image;
					SetRectangleForCrop();
					RemoveLineCrop();
					viewDisplay( _viewMode);
				}
			}
		}
		public bool ResizeForm
		{
			get { return resizeForm; }
			set {
				resizeForm = value;
			}
		}

		public GraphicsList GraphicsList
		{
			get { return graphicsList; }
			set { graphicsList = value; }
		}
	
		#region "Method"
		/// <summary>
		/// Crop state is reset before the dialog so a previous crop does not carry over.
		/// FilterIndex is 1-based, so 2 preselects the .bmp entry. LoadAsync returns before loading
		/// ends and OnLoadCompleted finishes setup.
		/// </summary>
		void OpenFileDialod()
		{
			if (openFile)
			{
				cropped = false;
				cropping = false;
				openFile = false;
				loadImageCompleted = false;
				openFileDialog.Filter = "All Image Files|*.bmp;*.emf;*.gif|(.bmp)|*.bmp|(.emf)|*.emf|(.exif)|*.exif|(.gif)|*.gif|(.jpg)|*.jpg;*.jpeg|(.ico)|*.ico|(.tiff)|*.tiff|(.png)|*.png|(.wmf)|*.wmf";
				openFileDialog.FilterIndex = 2;
				openFileDialog.RestoreDirectory = true;
				if (openFileDialog.ShowDialog() == DialogResult.OK)
				{
					try
					{
						LoadAsync( openFileDialog.FileName);
					}
					catch (Exception e)
					{
						MessageBox.Show(e.Message);
					}
				}
			}
		}
		/// <summary>
		/// Actual, FitWidth and FitHeight size the control to the image, so recImage starts at 0,0;
		/// FitPage fills the panel and lets Zoom letterbox the image, so recImage is the centred
		/// part. Exceptions, such as a missing image or panel, are swallowed, leaving the layout
		/// partly updated.
		/// </summary>
		public void viewDisplay(ViewTypeMode view)
		{
			try
			{
				_viewMode = view;
				switch (view)
				{
					case ViewTypeMode.Actual:
						pnView.AutoScroll = true;
						SizeMode = PictureBoxSizeMode.AutoSize;
						this.Width  = Image.Width;
						this.Height = Image.Height;
						recImage.Height = this.Height;
						recImage.Width = this.Width;
						recImage.X = 0;
						recImage.Y = 0;
						break;
					case ViewTypeMode.FitWidth:
						pnView.AutoScroll = true;
						SizeMode = PictureBoxSizeMode.Zoom;
						// Example: a 618-pixel panel gives a 600-pixel control, and a 1200x800
						// image gets height 800*600/1200 = 400.
						this.Width  = pnView.Width - 18;
						this.Height = (int)(Image.Height * (((float)(pnView.Width - 18) / (float)Image.Width)));
						recImage.Height = this.Height;
						recImage.Width = this.Width;
						recImage.X = 0;
						recImage.Y = 0;
						break;
					case ViewTypeMode.FitHeight:
						pnView.AutoScroll = true;
						SizeMode = PictureBoxSizeMode.Zoom;
						this.Height = pnView.Height;
						this.Width  = (int)((double)Image.Width / Image.Height * this.Height);
						recImage.Height = this.Height;
						recImage.Width = this.Width;
						recImage.X = 0;
						recImage.Y = 0;
						break;
					case ViewTypeMode.FitPage:
						pnView.AutoScroll = false;
						SizeMode = PictureBoxSizeMode.Zoom;
						this.Height = pnView.Height;
						this.Width  = pnView.Width;
						// Tries full height first and falls back to full width. Example: panel
						// 800x600, image 1200x800 gives width 900, not under 800, so width 800 and
						// height 800/1200*800 = 533.
						recImage.Width = (int)((double)Image.Width / Image.Height * this.Height);
						if (recImage.Width < this.Width)
							recImage.Height = this.Height;
						else
						{
							recImage.Width = this.Width;
							recImage.Height = (int)((double)Image.Height / Image.Width * this.Width);
						}

						// For that example X = 400-400-1 = -1 and Y = 300-266 = 34.
						recImage.X = (int)(pnView.Width * 0.5) - (int)(recImage.Width * 0.5) - 1;
						recImage.Y = (int)(pnView.Height * 0.5) - (int)(recImage.Height * 0.5) ;
						break;
				}
				this.Refresh();
			}
			catch
			{
			}
		}

		bool areaImage(int x, int y)
		{
			if(x >= recImage.X && 	x <= recImage.X+recImage.Width && 	y >= recImage.Y && 	y <= recImage.Y+recImage.Height)
			{
				return true;
			}
			return false;
		}

		void RemoveLineCrop()
		{
			if (this.GraphicsList != null)
			{
				this.GraphicsList.Clear();
				this.Refresh();
			}
		}
		/// <summary>
		/// The new object is selected, and so drawn, only if recNew is off the origin or a press
		/// inside the image is pending; mouseDown is consumed here. Capture keeps move events
		/// arriving while dragging outside the control.
		/// </summary>
		protected void AddNewObject(DrawRectangle o)
		{
			o.Selected = false;
			if (recNew.X != 0 || recNew.Y!= 0 || mouseDown)
			{
				o.Selected = true;
				mouseDown = false;
			}
			this.GraphicsList.Add(o);
			this.Capture = true;
			
			this.Refresh();            // Force repaint
		}
		/// <summary>
		/// Until this runs graphicsList is null, and AddNewObject and the mouse handlers use it
		/// unchecked.
		/// </summary>
		public void Initialize()
		{
			activeTool = DrawToolType.Pointer;
			graphicsList = new GraphicsList();
		}
		public void SetOldSizeImage()
		{
			OldW = recImage.Width;
			OldH = recImage.Height;
			OldX = recImage.X;
			OldY = recImage.Y;
		}
		void RectangleResizeForm()
		{
			if (resizeForm)
			{
				resizeForm = false;
			}
		}

		#endregion "Method"
		/// <summary>
		/// Divides by the display scale, recImage size over Image size; X subtracts the offset only
		/// in FitPage, the only mode where it can be non-zero. Example: recImage -1,34,800x533 over
		/// a 1200x800 image with recNew 99,134,200x100 gives 150,150,300x150.
		/// </summary>
		void SetRectangleForCrop()
		{
			try
			{
				if (_viewMode == ViewTypeMode.FitPage)
				{
					recSetForCrop.X = (int)((((double)recNew.X - (double)recImage.X) / (double)((double)recImage.Width / (double)Image.Width)));
				}
				else
				{
					recSetForCrop.X = (int)(((double)recNew.X) / (double)((double)recImage.Width / (double)Image.Width));
				}
				// Y is measured from the image's top; recImage.Y is 0 outside FitPage.
				recSetForCrop.Y = (int)(((double)recNew.Y - (double)recImage.Y) / (double)((double)recImage.Height / (double)Image.Height));
				recSetForCrop.Width = (int)(((double)recNew.Width) / (double)((double)recImage.Width / (double)Image.Width));
				recSetForCrop.Height = (int)(((double)recNew.Height) / (double)((double)recImage.Height / (double)Image.Height));
			}
			catch
			{
			}
		}
		//Event
		protected override void OnPaint(PaintEventArgs e)
		{
			g = e.Graphics;
			base.OnPaint(e);
			// Draw all objects
			if (graphicsList != null)
			{
				DrawRectangle o; // reusable item
				// Walks the list backwards; only selected objects are drawn, each overwriting
				// recNew, so with several selected the earliest in the list wins. With the grid
				// on, every object draws it.
				int max = graphicsList.Count;
				for (int idx = max - 1; idx >= 0; idx--)
				{
						if (idx < 0 || idx >= max)
						{
							o = null;
						}
						else
						{
							o = graphicsList[idx];
						}
						if (o.Selected)
						{
							recNew = o.Draw(g,recImage);
							o.DrawTracker(g);
						}
						if ( showGrid)
						{
							o.DrawGrid(g,recImage);
						}
				}
			}
		}
		/// <summary>
		/// Scales the selected rectangle by new recImage size over the snapshot, passing old and
		/// new offsets; 800x533 shrinking to 400x266 gives magX 0.5. SetRec allows one ResizePicBox
		/// call, on the first selected object, until ViewMode is set again.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			try
			{
				if (loadImageCompleted)
				{
					viewDisplay( _viewMode);
					double magX = (double)recImage.Width / OldW;
					double magY = (double)recImage.Height / OldH;
					foreach (DrawRectangle o in this.GraphicsList.Selection)
					{
						if ( !SetRec)
						{
							SetRec = true;
							o.ResizePicBox(magX, magY, recImage.X, recImage.Y, OldX, OldY);
						}
					}
					this.Refresh();
				}
			}
			catch
			{}
		}
		/// <summary>
		/// viewDisplay also sets _viewMode, so ViewMode becomes FitPage after every load.
		/// </summary>
		protected override void OnLoadCompleted(System.ComponentModel.AsyncCompletedEventArgs e)
		{
			loadImageCompleted = true;
			viewDisplay(ViewTypeMode.FitPage);
		}
		/// <summary>
		/// Acts only while cropping and for presses inside recImage. The Rectangle tool replaces
		/// all rectangles with a 1x1 one; the pointer looks first for a handle of a selected
		/// rectangle (positive HitTest, resize), then any rectangle body (HitTest zero, move), else
		/// empty space.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			startPoin = new Point(e.X, e.Y);     // Save starting drag point
			if (cropping)
			{
				if (areaImage(e.X, e.Y))
				{
					mouseDown = true;
					if (e.Button == MouseButtons.Left)
					{
						DrawRectangle o;
						if (activeTool == DrawToolType.Rectangle)
						{
							RemoveLineCrop();
							o = new DrawRectangle();
							o.Selected = true;
							AddNewObject(new DrawRectangle(e.X, e.Y, 1, 1));
						}
						else
						{
							selectMode = SelectionMode.None;
							Point point = new Point(e.X, e.Y);
							foreach (DrawRectangle rect in this.GraphicsList.Selection)
							{
								int Size = rect.HitTest(point);
								if (Size > 0)
								{
									selectMode = SelectionMode.Size;
									resizedObject = rect;
									resizedObjectHandle = Size;
									rect.Selected = true;
									break;
								}
							}
							
							if (selectMode == SelectionMode.None)
							{
								int max = this.GraphicsList.Count;
								DrawRectangle foundObject = null;
								//	'Hit-test all objects

								for (int idx = 0; idx < max; idx++)
								{
									if (this.GraphicsList[idx].HitTest(point) == 0)
									{
										foundObject = this.GraphicsList[idx];
										break;
									}
								}
								if (foundObject != null)
								{
									selectMode = SelectionMode.Move;
									foundObject.Selected = true;
									this.Cursor = Cursors.SizeAll;
								}
							}
							if (selectMode == SelectionMode.None)
							{
								selectMode = SelectionMode.NetSelection;
							}
							lastPoint.X = e.X;
							lastPoint.Y = e.Y;
							this.Capture = true;
							this.Refresh();
							// Empty space ends cropping; with recNew reset and mouseDown cleared,
							// the grid holder is added unselected.
							if (selectMode == SelectionMode.NetSelection)
							{
								cropping = false;
								mouseDown = false;
								RemoveLineCrop();
								recNew = new Rectangle(0, 0, 0, 0);
								if (showGrid)
								{
									AddNewObject(new DrawRectangle( recNew.X, recNew.Y, recNew.Width, recNew.Height));
								}
								if (!cropped)
									Image = original;
							}
						}
					}
				}
			}
		}
		int eX;
		int eY;
		/// <summary>
		/// Set by a press inside the image and consumed by AddNewObject.
		/// </summary>
		bool mouseDown=false;
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (cropping)
			{
				if ((e.Button == MouseButtons.Left) || e.Button == MouseButtons.None)
				{
					// Example: recImage X -1 and width 800 turns e.X 850 into 799.
					if (e.X >= recImage.X && e.X <= recImage.X + recImage.Width)
						eX = e.X;
					else if (e.X < recImage.X)
						eX = recImage.X;
					else if (e.X > recImage.X + recImage.Width)
						eX = recImage.X + recImage.Width;
					if (e.Y >= recImage.Y && e.Y <= recImage.Y + recImage.Height)
						eY = e.Y;
					else if (e.Y < recImage.Y)
						eY = recImage.Y;
					else if (e.Y > recImage.Y + recImage.Height)
						eY = recImage.Y + recImage.Height;
					if (activeTool == DrawToolType.Rectangle)
					{
						this.Cursor = Cursors.Default;
						if (e.Button == MouseButtons.Left)
						{
							try
							{
								Point cssPoint = new Point(eX, eY);
								// The drawn rectangle is always GraphicsList[0]; errors such as an
								// empty list are ignored.
								this.GraphicsList[0].MoveHandleTo(cssPoint, 5);
								lastPoint.X = eX;
								lastPoint.Y = eY;
								this.Refresh();
							}catch {}
						}
					}
					else
					{
						try
						{
							Point point = new Point(eX, eY);
                            System.Windows.Forms.Cursor cursor;
							//'Hit test.
							//'if mouse button is not pressed, find object 
							//'underneath it and set cursor
							if (e.Button == MouseButtons.None)
							{
								cursor = null;
								for (int i = 0; i < this.GraphicsList.Count; i++)
								{
									int Size = this.GraphicsList[i].HitTest(point);
									if (Size > 0)//if area of rectangle is down set cursor is Change Size
									{
										cursor = this.GraphicsList[i].GetHandleCursor(Size);//Set Cursor is Change size
										break;
									}
								}

								if (cursor == null)
								{
									cursor = Cursors.Default;
								}
								this.Cursor = cursor;
							}
								//'Left-Drag operation is special case
							else if (e.Button == MouseButtons.Left)
							{
								// Deltas use clamped positions, so moving past the image edge adds
								// no movement.
								int deltaX = eX - lastPoint.X;
								int deltaY = eY - lastPoint.Y;
								lastPoint.X = eX;
								lastPoint.Y = eY;
								if (selectMode == SelectionMode.Size)
								{
									if (resizedObject != null)
									{
										resizedObject.MoveHandleTo(point, resizedObjectHandle);
										this.Refresh();
									}
								}
								if (selectMode == SelectionMode.Move)
								{
									foreach (DrawRectangle o in this.GraphicsList.Selection)
									{
										o.Move(deltaX, deltaY, recImage.X, recImage.Y, recImage.X + recImage.Width, recImage.Y + recImage.Height);
									}
									this.Cursor = Cursors.SizeAll;
									this.Refresh();
								}
							}
						}
						catch
						{
						}
					}
					}
				else
				{
					this.Cursor = Cursors.Default;
				}
				}
			else
			{
				this.Cursor = Cursors.Default;
			}
		}
		/// <summary>
		/// A drawn rectangle is normalized and the tool falls back to Pointer, so the next press
		/// edits rather than redraws; after a handle drag the resized object is normalized and
		/// forgotten. Nothing is done for a move.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			try
			{
				if (cropping)
				{
					if (e.Button == MouseButtons.Left)
					{
						if (activeTool == DrawToolType.Rectangle && areaImage(startPoin.X, startPoin.Y))
						{
							this.GraphicsList[0].Normalize();
							ActiveTool = MelriNixBox.DrawToolType.Pointer;
							this.Capture = false;		// Release the mouse capture
						}
						else
						{
							if (resizedObject != null)
							{
								resizedObject.Normalize();
								resizedObject = null;
							}
						}
						this.Refresh();
					}
				}
			}
			catch
			{}
			}
		private void InitializeComponent()
		{
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog";
			// 
			// MelriNixBox
			// 
			this.BackColor = System.Drawing.Color.White;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
