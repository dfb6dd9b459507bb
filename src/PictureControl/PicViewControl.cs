/*
 * Shows a photo in a PictureBox subclass with zoom, pan, a grid, a crop rectangle with drag
 * handles, a thumbnail navigator, a magnifier panel and rounded-box text overlays. Two bitmaps are
 * kept: srcImgOriginal holds the loaded picture, and srcImgProcess is a working copy that
 * RotateView rebuilds from it and rotates for display. Each frame is composed by ViewScreen or
 * Pan, which draw a scaled window of the working copy into a fresh control-sized bitmap, paint the
 * overlays onto it in a fixed order, and assign it to Image. Both share the view state (ratio,
 * ratioZoom, centerPoint, srcStart, startPoint, destX/destY, newWidth/newHeight), and the mouse
 * handlers and handle labels use it to convert between control pixels and image pixels. Crop edits
 * are kept in rotated view coordinates (cropRect), mapped back to unrotated coordinates
 * (cropRectSource), and reported through CropPointChange.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Threading;
using CanonSDK.RAW;
using System.IO;

using PictureControl.Properties;

namespace PictureControl
{
	/// <summary>
	/// UserControl PictureBox Viewer + Pan/Zoom ; Grid; Cropping ; MarkControl ; Thumbnails ; RectroundedcornerLabel and Alert Mesaage
	/// </summary> 
	public partial class PicViewControl : System.Windows.Forms.PictureBox
	{
		#region Designer Controls

		/// <summary>
		/// Designer container whose members are released in Dispose; the timer and image lists of
		/// the magnifier and live label come from InitializeComponent.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label lblLive;
		private System.Windows.Forms.ImageList imgLive;
		private System.Windows.Forms.ImageList imgMagnify;
		private System.Windows.Forms.Label lblMag;
		private System.Windows.Forms.Label lblMove;
		private System.Windows.Forms.Label lblMagResize;
		private System.Windows.Forms.ImageList imgResize;
		private System.Windows.Forms.Panel pnMagnify;
		private System.Windows.Forms.Timer tmMagGet;

		#endregion

		#region Constructor and Destructor

		/// <summary>
		/// Release Resource Objcet
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is released here when disposing is true; the two image
			// buffers are released through DisposeBuffer, which DisposeAll and the finalizer call.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// When true, the next left click over the image reports the image pixel under the cursor
		/// through Point_Change, and OnMouseDown then sets it back to false, so each pick needs a
		/// fresh enable.
		/// </summary>
		[Bindable(false)]
		[Category("Tools")]
		public bool ShowEyeDrop
		{
			get { return showEyeDrop; }
			set { showEyeDrop = value; }
		}

		/// <summary>
		/// Returns the loaded buffer, not the composed frame in Image; RotateImage rotates this
		/// buffer in place, while RotateView only rotates the working copy.
		/// </summary>
		public Bitmap ImageBitmap
		{
			get { return srcImgOriginal; }
		} // Image getter

		public Bitmap SrcImage
		{
			get { return srcImgOriginal; }
		} // Source Image

		/// <summary>
		/// Read by ViewScreen to place a scaled image that is smaller than the control; setting it
		/// does not redraw, so it shows on the next composed frame.
		/// </summary>
		public System.Drawing.ContentAlignment PicViewAlign
		{
			get { return picViewAlign; }
			set { picViewAlign = value; }
		}

		[Category("Tools")]
		[Bindable(true)]
		public bool ShowLabel
		{
			get { return showLabel; }
			// ViewScreen does nothing while no image is loaded, so with no image the counter label
			// appears only through ClearImage or the alert path.
			set { showLabel = value; ViewScreen(); }
		}

		[Category("Tools")]
		[Bindable(true)]
		public bool ShowAlert
		{
			get { return showAlert; }
			// AlertMessage draws only while showAlert is true, so setting false leaves the last
			// alert frame in Image until something else composes a new frame.
			set { showAlert = value; AlertMessage(); }
		}

		[Category("Tools")]
		[Bindable(true)]
		public bool ShowStatus
		{
			get { return showStatus; }
			set
			{
				showStatus = value;
				// hideDrawCrop follows ShowStatus; while it is true, a click on the image in
				// magnifier pick mode turns crop drawing and its handles back on in OnMouseDown.
				hideDrawCrop = value;
				ViewScreen();
			}
		}

		[Bindable(true)]
		[Category("Tools")]
		public bool ShowLiveView
		{
			get { return showLiveView; }
			set
			{
				showLiveView = value;
				SetLivePosition();
			}
		}

		public System.Drawing.ContentAlignment LiveAlignment
		{
			get { return liveAlignment; }
			set { liveAlignment = value; SetLivePosition(); }
		}

		/// <summary>
		/// Only BottomLeft moves the label, 10 px in from the left and bottom edges, and adds it to
		/// the control; every other alignment leaves it where it is and only updates its
		/// visibility.
		/// </summary>
		private void SetLivePosition()
        {
			switch (liveAlignment)
            {
				case System.Drawing.ContentAlignment.BottomLeft:
					lblLive.Location = new Point(10, this.Height - lblLive.Height - 10);
					Controls.Add(lblLive);
					break;
				case System.Drawing.ContentAlignment.BottomRight:
					break;
			}
			if (showLiveView)
				lblLive.Visible = true;
			else
				lblLive.Visible = false;

        }

		#endregion

		#region Sources Variables

		/// <summary>
		/// Image Original and Buffer Image
		/// </summary>
		private Bitmap srcImgProcess = null, srcImgOriginal = null;
		/// <summary>
		/// Start Position Xy
		/// </summary>
		private Point startPoint = new Point( 0, 0 );
		/// <summary>
		/// For Center
		/// </summary>
		private Point centerPoint = new Point( 0, 0 );
		/// <summary>
		/// Top-left corner of the visible window in image pixels; startPoint holds the same corner
		/// in scaled screen pixels (srcStart times ratio).
		/// </summary>
		private Point srcStart = new Point( 0, 0 );
		/// <summary>
		/// For Pan
		/// </summary>
		private Point downPoint = new Point( 0, 0 );
		/// <summary>
		/// Scratch value holding the last control point converted to image pixels, used by the
		/// eyedropper and the magnifier pick.
		/// </summary>
		private Point actualImagePoint = new Point( 0, 0 );
		/// <summary>
		/// Image Alignment
		/// </summary>
		private ContentAlignment picViewAlign = ContentAlignment.MiddleCenter;
		/// <summary>
		/// Is EyeDrop Enable
		/// </summary>
		private bool showEyeDrop = false;
		/// <summary>
		/// Is Label Enable
		/// </summary>
		private bool showLabel = false;  // Is Label Enable
		/// <summary>
		/// Is Alert Message Enable
		/// </summary>
		private bool showAlert = false;    // Is Alert Message Enable
		/// <summary>
		/// Is Status Message Enable
		/// </summary>
		private bool showStatus = false;    // Is Status Message Enable
		/// <summary>
		/// Is Live View Enable
		/// </summary>
		private bool showLiveView = false;    // Is Live View Enable
		/// <summary>
		/// Live Position Alignment
		/// </summary>
		private ContentAlignment liveAlignment = ContentAlignment.BottomLeft;
		/// <summary>
		/// Full path set by LoadImage(string) before decoding; LoadImage(Bitmap) leaves it as it
		/// was.
		/// </summary>
		private string fileName = "";

		/// <summary>
		/// When true, a CR2 or JPG decoded at screen size is scaled back to the size the decoder
		/// reports, with nearest-neighbour sampling.
		/// </summary>
		private bool rawToSameSize = true;
		/// <summary>
		/// Size reported by the decoder for the last CR2 or JPG load; other formats leave it
		/// unchanged.
		/// </summary>
		private Size rawSize = new Size();

		/// <summary>
		/// Is Clear Image Buffer
		/// </summary>
		private bool isClearImage = false;
		/// <summary>
		/// Ratio Image
		/// </summary>
		private float ratio = 1.0f;
		/// <summary>
		/// Ratio Value
		/// </summary>
		private float ratioZoom = 1.0F;
		/// <summary>
		/// New Image Width
		/// </summary>
		private int newWidth;
		/// <summary>
		/// New Image Height
		/// </summary>
		private int newHeight;
		/// <summary>
		/// Destination X
		/// </summary>
		private int destX;  // Destination X
		/// <summary>
		/// Destination Y
		/// </summary>
		private int destY;  // Destination Y

		/// <summary>
		/// Last mode passed to ViewDisplay; ViewScreen and Pan draw the thumbnail only for Zoom and
		/// ZoomPercent, and the magnifier only for the other modes.
		/// </summary>
		private ViewType viewMode;

		#endregion

		#region Navigator

		/// <summary>
		/// When false, DrawThumb draws nothing even in the zoom modes.
		/// </summary>
		private bool showThumb = true;
		/// <summary>
		/// Builds the navigator bitmap from the working copy in RotateView; its Gab value sets the
		/// margin DrawThumb allows for when mapping image pixels onto the thumbnail.
		/// </summary>
		private Thumbnails thumbnail = new Thumbnails();
		/// <summary>
		/// Rebuilt on every RotateView; DrawThumb reads its size to place it, so it must exist
		/// before a zoom-mode frame is drawn.
		/// </summary>
		private Bitmap thumb = null;
		private ContentAlignment thumbAlign = ContentAlignment.TopLeft;

		#endregion

		#region Magnify

		/// <summary>
		/// Magnifier on/off; the ShowMagnify setter also forces a FitPage view and rebuilds the
		/// magnifier bitmap.
		/// </summary>
		private bool showMagnify = false;
		/// <summary>
		/// Cut-out of the working copy around magPoint, sized magSize, shown as the panel
		/// background with a green border drawn into it.
		/// </summary>
		private Bitmap bmpMagnify;
		/// <summary>
		/// Image pixel the magnifier is centred on; (0,0) is taken as unset, and RotateView then
		/// moves it to the image centre.
		/// </summary>
		private Point magPoint = new Point();
		private ContentAlignment magAlign = ContentAlignment.MiddleCenter;
		/// <summary>
		/// Panel size in control pixels, also the size of the cut-out; the resize grip keeps it at
		/// least magSizeMin on each side.
		/// </summary>
		private Size magSize = new Size( 300, 260 );
		/// <summary>
		/// Panel position in control pixels; (0,0) is taken as unset, and DrawMagnify then centres
		/// the panel in the control.
		/// </summary>
		private Point magLocal = new Point( 0, 0 );

		#endregion

		#region Zoom

		/// <summary>
		/// Zoom Value
		/// </summary>
		private float percentZoom = 100.0f;
		/// <summary>
		/// Min Zoom 10%
		/// </summary>
		private int percentZoomMin = 10;
		/// <summary>
		/// Max Zoom 500%
		/// </summary>
		private int percentZoomMax = 500;
		/// <summary>
		/// Step Zoom To 20%
		/// </summary>
		private int percentZoomStep = 20;

		#endregion

		#region Pan
		/// <summary>
		/// IS Pan Enable
		/// </summary>
		private bool canPan = true;
		/// <summary>
		/// Disable Mouse Cursor out of range Image Area.
		/// </summary>
		private bool boundPan = true;

		#endregion

		#region Cursor

		/// <summary>
		/// Cursor bitmaps are turned into icon handles with GetHicon, wrapped in a Cursor, and the
		/// handle in HandPtr is then released with DestroyIcon.
		/// </summary>
		private Bitmap CursorHandDown = Resources.HandDown;
		private Bitmap CursorHandOn = Resources.HandOn;
		private Bitmap CursorEyeDrop = Resources.eyedrop;
		private Bitmap CursorMagnify = Resources.Cursor;
		private IntPtr HandPtr = new System.IntPtr();

		#endregion

		#region Grid

		/// <summary>
		/// Grid Enable
		/// </summary>
		private bool drawGrid = false;
		/// <summary>
		/// Grid Color
		/// </summary>
		private Color gridColor = Color.Gray;
		/// <summary>
		/// Grid Spacing
		/// </summary>
		private int gridStep = 50;
		/// <summary>
		/// Grid DashStyle
		/// </summary>
		private DashStyle gridDashStyle = DashStyle.DashDot;
		/// <summary>
		/// Grid Transparent
		/// </summary>
		private int gridTransparent = 120;

		#endregion

		#region Crop
		/// <summary>
		/// Crop Enable
		/// </summary>
		private bool drawCrop = false;
		/// <summary>
		/// Mark Control For Crop Enable/Disable
		/// </summary>
		private bool showMarker = true;
		/// <summary>
		/// Crop Color
		/// </summary>
		private Color cropColor = Color.Gray;
		/// <summary>
		/// Cros Center Position
		/// </summary>
		private bool cropCenterPos = false;
		/// <summary>
		/// Crop Rectangle
		/// </summary>
		private Rectangle cropRect = new Rectangle( 0, 0, 100, 100 );
		/// <summary>
		/// Source Crop Rectangle 
		/// </summary>
		private Rectangle cropRectSource = new Rectangle( 0, 0, 100, 100 );
		/// <summary>
		/// Dash Style Crop
		/// </summary>
		private DashStyle cropDashStyle = DashStyle.Solid;
		/// <summary>
		/// Crop Line Width
		/// </summary>
		private float cropLineWidth = 1.0f;
		/// <summary>
		/// Set by a left press inside the crop rectangle; while it is true, a left drag moves the
		/// whole crop instead of panning, and mouse up reports the new source rectangle.
		/// </summary>
		private bool canMoveCrop = false;
		#endregion

		#region MarkControl

		/// <summary>
		/// Create 8 Label for Mark
		/// </summary>
		private int point = 8;
		/// <summary>
		/// True once the eight handle labels exist in Controls; AddCropMark then only moves them,
		/// and RemoveCropMark clears it so they are built again.
		/// </summary>
		private bool markAdded = false;
		/// <summary>
		/// Last visibility applied by visibleCropMark.
		/// </summary>
		private bool markVisible = false;
		/// <summary>
		/// Crop Rectangle for Mark Control
		/// </summary>
		private Rectangle crop_rect_mark = new Rectangle();
		/// <summary>
		/// Mark is Select ?
		/// </summary>
		private bool selected = false;
		/// <summary>
		/// Index Label Mark
		/// </summary>
		private int pointSelect = -1;
		/// <summary>
		/// Array of label Mark
		/// </summary>
		private System.Windows.Forms.Label[] lb = new System.Windows.Forms.Label[0];
		/// <summary>
		/// Location of Mark Index Array Label
		/// </summary>
		private Point[] markLocate = new System.Drawing.Point[8];
		/// <summary>
		/// Size Label Mark
		/// </summary>
		private int markSize = 7;
		/// <summary>
		/// Default Mouse Cursor type of Mark Control
		/// </summary>
		private Cursor[] PointCursor = new Cursor[] { Cursors.SizeNWSE,
													Cursors.SizeNS,Cursors.SizeNESW,Cursors.SizeWE,Cursors.SizeWE,
													Cursors.SizeNESW,Cursors.SizeNS,Cursors.SizeNWSE,Cursors.SizeAll};

		/// <summary>
		/// When false, a press or hover inside the crop rectangle no longer starts a whole-crop
		/// move; the handles still resize it.
		/// </summary>
		private bool canMoveAllMark = true;

		#endregion
	
		#region Rotate Mode

		/// <summary>
		/// Rotation currently applied to the working copy, set at the end of RotateView and used to
		/// map crop edits back to the unrotated image.
		/// </summary>
		private RotateFlipType rotateModeView = RotateFlipType.RotateNoneFlipNone;
		/// <summary>
		/// Rotation applied when an image is loaded; setting it through RotateViewMode takes effect
		/// on the next load.
		/// </summary>
		private RotateFlipType rotateMode = RotateFlipType.RotateNoneFlipNone;
		/// <summary>
		/// Last rotation applied to the loaded buffer by RotateImage.
		/// </summary>
		private RotateFlipType rotateModeSource = RotateFlipType.RotateNoneFlipNone;

		#endregion

		#region Other

		/// <summary>
		/// Distance X for Dragging Crop Area
		/// </summary>
		private int cropDistanceX = 0;
		/// <summary>
		/// Distance Y for Dragging Crop Area
		/// </summary>
		private int cropDistanceY = 0;
		/// <summary>
		/// pointChangeHandler receives eyedropper points, cropPointChangeHandler the source crop
		/// rectangle, imageChangedHandler image loads, liveViewChangedHandler live-view toggles.
		/// The point or value travels as the sender argument.
		/// </summary>
		private ActualPointChange pointChangeHandler;
		/// <summary>
		/// Raised with cropRectSource as the sender after a handle or whole-crop drag ends.
		/// </summary>
		private CropPoint_Change cropPointChangeHandler;

		#endregion

		#region AlertMessage

		/// <summary>
		/// Alert box style; the status and counter groups below keep the same set of fields for
		/// their own boxes.
		/// </summary>
		private ShapeBorderStyles alertBorderStyle = ShapeBorderStyles.ShapeBSNone;
		private Color alertBackColor = Color.Black;
		private Color alertBorderColor = Color.White;
		private int alertRadius = 10;
		private int alertOpacity = 125;
		private string alertText;
		protected ContentAlignment alertTextAlign = ContentAlignment.MiddleCenter;
		protected bool alertIsSelected;
		private Point alertLocation = new Point();
		private Color alertDimmedColor = Color.LightGray;
		protected int alertPointX;
		protected int alertPointY;
		protected Rectangle alertIrect = new Rectangle( 0, 0, 0, 0 );
		protected Rectangle alertTxtRect = new Rectangle( 0, 0, 0, 0 );
		private ContentAlignment alertLabelAlignment = ContentAlignment.MiddleCenter;
		/// <summary>
		/// Only the height of this size is kept; AlertDrawLabel sets the width to the measured text
		/// width plus 10 each time it draws.
		/// </summary>
		private Size alertLabelBorderSize = new Size( 100, 50 );
		private Font alertLabelFont = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
		private Color alertLabelForeColor = Color.Black;

		#endregion

		#region StatusMessage

		private ShapeBorderStyles statusBorderStyle = ShapeBorderStyles.ShapeBSNone;
		private Color statusBackColor = Color.Black;
		private Color statusBorderColor = Color.White;
		private int statusRadius = 10;
		private int statusOpacity = 125;
		/// <summary>
		/// Text of the status box, drawn on each ViewScreen frame while showStatus is true.
		/// </summary>
		private string statusText;
		protected ContentAlignment statusTextAlign = ContentAlignment.MiddleCenter;
		protected bool statusIsSelected;
		private Point statusLocation = new Point();
		private Color statusDimmedColor = Color.LightGray;
		protected int statusPointX;
		protected int statusPointY;
		protected Rectangle statusIrect = new Rectangle( 0, 0, 0, 0 );
		protected Rectangle statusTxtRect = new Rectangle( 0, 0, 0, 0 );
		private ContentAlignment statusLabelAlignment = ContentAlignment.MiddleCenter;
		private Size statusLabelBorderSize = new Size( 100, 50 );
		/// <summary>
		/// A separate Font instance per box, so changing one box's font does not affect the others.
		/// </summary>
		private Font statusLabelFont = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
		private Color statusLabelForeColor = Color.Black;
		/// <summary>
		/// ShapeBSFixedSingle draws a one-pixel rounded outline before the filled background;
		/// ShapeBSNone draws the fill only.
		/// </summary>
		public enum ShapeBorderStyles
		{
			ShapeBSNone = 0,
			ShapeBSFixedSingle = 1
		}
		#endregion

		#region LabelCounter

		private ShapeBorderStyles _borderStyle = ShapeBorderStyles.ShapeBSNone;
		private Color _backColor = Color.Black;
		private Color _borderColor = Color.White;
		private int _radius = 10;
		/// <summary>
		/// Alpha of the counter box fill; DrawThumb also uses it for the dark veil outside the
		/// visible area on the thumbnail.
		/// </summary>
		private int _opacity = 125;
		/// <summary>
		/// Counter text drawn in the top-left box; an empty string makes DrawLabel skip the box
		/// entirely.
		/// </summary>
		private string _text = "0/0";
		protected ContentAlignment _textAlign = ContentAlignment.MiddleCenter;
		protected bool _isSelected = false;
		private Color _dimmedColor = Color.LightGray;
		protected int pointX;
		protected int pointY;
		protected Rectangle iRect = new Rectangle( 0, 0, 0, 0 );
		protected Rectangle txtRect = new Rectangle( 0, 0, 0, 0 );
		/// <summary>
		/// The counter box defaults to the top-left corner, 20 px in from both edges.
		/// </summary>
		private ContentAlignment labelAlignment = ContentAlignment.TopLeft;
		private Size labelBorderSize = new Size( 100, 50 );
		private Font labelFont = new Font( "Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(0)));
		private Color labelForeColor = Color.Black;
		private Point location = new Point();

		#endregion

		#region IsLiveView
		/// <summary>
		/// Selects which pair of icons the live label shows; a click toggles it and raises
		/// LiveViewChanged.
		/// </summary>
		bool isLiveView = true;

		#endregion

		/// <summary>
		/// Raised with the control as sender after each LoadImage call that sets the buffers; the
		/// calls are wrapped so that having no subscriber is ignored.
		/// </summary>
		private Image_Changed imageChangedHandler;
		private LiveView_Changed liveViewChangedHandler;

		#region Mag Tool Box

		/// <summary>
		/// True while magnifier pick mode is armed by clicking lblMag; mouse moves then retarget
		/// the magnifier, and the next press on the image ends the mode.
		/// </summary>
		private bool magSelect;
		/// <summary>
		/// Remembers that lblMag_Click turned crop drawing off, so that the magnifier pick in
		/// OnMouseDown can turn it back on.
		/// </summary>
		private bool hideDrawCrop;

		/// <summary>
		/// True between a left press and release on the move grip; MagToolPositionClick holds the
		/// press point in grip coordinates, shared with the resize grip.
		/// </summary>
		private bool magmoveSelect = false;
		Point MagToolPositionClick = new Point();

		private bool magResizeSelect = false;
		/// <summary>
		/// Smallest width and height the resize grip allows for the magnifier panel, in control
		/// pixels.
		/// </summary>
		int magSizeMin = 100;

        #endregion

        #region Immportant
		/// <summary>
		/// Frees the icon handle made by Bitmap.GetHicon once a Cursor has been built from it, so
		/// repeated cursor changes do not accumulate icon handles.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		static extern bool DestroyIcon(IntPtr handle);

		#endregion

        #region Component Designer generated code

        /// <summary>
        /// Only InitializeComponent runs here; the container overload below also positions the live
        /// label and adds the magnifier panel to the control.
        /// </summary>
        public PicViewControl() : base()
        {
			InitializeComponent();
		}

		/// <summary>
		/// The finalizer releases the two image buffers.
		/// </summary>
		~PicViewControl()
        {
			DisposeBuffer();
        }

		public PicViewControl(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			// The designer components have to exist before SetLivePosition and InitMagnify move
			// and parent them.
			InitializeComponent();
			SetLivePosition();
			InitMagnify();
		}

		#endregion



		/// <summary>
		/// Release memory
		/// </summary>
		private void DisposeBuffer()
		{
			// Each buffer is disposed and set to null, so later null checks treat the control as
			// empty; GC.Collect is forced after each release.
			if ( srcImgOriginal != null )
			{
				srcImgOriginal.Dispose();
				srcImgOriginal = null;

				System.GC.Collect();
			}
			if ( srcImgProcess != null )
			{
				srcImgProcess.Dispose(); 
				srcImgProcess = null;
				System.GC.Collect();
			}
		}

		/// <summary>
		/// Releases the buffers, then the control itself through Dispose.
		/// </summary>
		public void DisposeAll()
		{
			DisposeBuffer();
			this.Dispose();
			System.GC.Collect();
		}


		/// <summary>
		/// Both buffers are built as clones of bmp, so the caller keeps ownership of the bitmap
		/// passed in. With a null bitmap the buffers are only emptied, RotateView finds nothing to
		/// draw, and Image keeps its last frame.
		/// </summary>
		public void LoadImage(System.Drawing.Bitmap bmp)
		{
			DisposeBuffer();
			if (bmp != null)
			{
				srcImgOriginal = ImageProcess.Clone(bmp);
				srcImgProcess = ImageProcess.Clone(bmp);
				try
				{
					// An exception here, including the one raised when nobody subscribes, is
					// swallowed so the load still goes on to RotateView.
					imageChangedHandler(this, null);
				}
				catch { }
			}

			// Builds the working copy with the configured rotation, rebuilds the thumbnail and
			// magnifier bitmap, and redraws through ViewDisplay.
			RotateView(rotateMode);

		}


		public string FileName { get => fileName; set => fileName = value; }

		public bool RawToSameSize { get => rawToSameSize; set => rawToSameSize = value; }

		#region load Image
		/// <summary>
		/// Native size of the last CR2 or JPG, as reported by the decoder.
		/// </summary>
		public Size RawSize { get => rawSize;}

		/// <summary>
		/// Load image to memory
		/// </summary>
		/// <param name="path"></param>
		public void LoadImage( string path )
		{
			// A null, empty or missing path returns before anything changes, so the current image
			// stays loaded and no event is raised.
			if ( path == null || path == "" ) return;
			FileInfo fi = new FileInfo( path );
			if ( !fi.Exists ) return;
			fileName = fi.FullName;

			// The extension check is case-insensitive but exact, so only .CR2 and .JPG files go
			// through the RAW decoder; .JPEG and every other extension go to the Bitmap branch.
			if ( fi.Extension.ToUpper() == ".CR2" || fi.Extension.ToUpper() == ".JPG" )
			{
				var raw = new RAWtoBMP();
				// Decoder progress is forwarded as the PictureBox LoadProgressChanged event
				// through raw_loadProgressChanged.
				raw.loadProgressChanged += raw_loadProgressChanged;
				// The decoder is asked for an image sized to the primary monitor; rawToSameSize
				// below decides whether it is scaled back up to the native size.
				Size sz = SystemInformation.PrimaryMonitorSize;
				var bmp = raw.LoadBitmap(path, sz);
				rawSize = raw.ImageSize;
				// The old buffers are released only after decoding, so the previous image stays
				// usable until the new bitmap exists.
				DisposeBuffer();
				if (rawToSameSize)
                {
					// Nearest-neighbour resize to the size the decoder reported, e.g. a 1920x1280
					// decode of a 5472x3648 file becomes 5472x3648 again.
					ResizeImage resize = new ResizeImage(raw.ImageSize.Width, raw.ImageSize.Height, InterpolationMethod.NearestNeighbor);
					bmp = resize.Apply(bmp);
				}
					

				srcImgOriginal = ImageProcess.Clone( bmp );
				srcImgProcess = ImageProcess.Clone( bmp );
				// Both buffers now hold their own clones, so the decoded bitmap is disposed here.
				bmp.Dispose();
				RotateView(rotateMode);
				// The PictureBox LoadCompleted event is raised only on this decoder path, with
				// null arguments.
				OnLoadCompleted(null);
			}
			else
			{
				// Any other format is opened with Bitmap, cloned into both buffers, and the
				// file-backed bitmap is then disposed.
				Bitmap img = new Bitmap(path);
				DisposeBuffer();
				srcImgOriginal = ImageProcess.Clone(img);
				srcImgProcess = ImageProcess.Clone(img);
				img.Dispose();
				RotateView(rotateMode);
			}

			try
			{
				// Raised after either branch, with the control as sender and null arguments.
				imageChangedHandler(this, null);
			}
			catch {}
		}

		/// <param name="e"></param>
		protected override void OnLoadCompleted( System.ComponentModel.AsyncCompletedEventArgs e )
		{
			base.OnLoadCompleted( e );
		}

		/// <summary>
		/// Puts a file straight into Image, rotated by rotateMode, without touching the buffers;
		/// zoom, pan and crop keep working on the buffered image, and the next composed frame
		/// replaces this one.
		/// </summary>
		public void LoadView(string path)
        {
			Bitmap img = new Bitmap(path);
			img.RotateFlip(rotateMode);
			// The displayed image is disposed before it is replaced.
			if (this.Image != null)
				this.Image.Dispose();
			this.Image = ImageProcess.Clone(img);
			img.Dispose();
		}

		/// <summary>
		/// Passes the decoder's progress on as the control's own LoadProgressChanged event.
		/// </summary>
		private void raw_loadProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
		{
			base.OnLoadProgressChanged(e);
		}

		#endregion

		/// <summary>
		/// Rebuilds the working copy from the loaded buffer without applying any rotation, then
		/// redraws in the current view mode; the thumbnail is not rebuilt here.
		/// </summary>
		public void ResetImage()
		{
			if ( srcImgProcess != null )
			{
				srcImgProcess.Dispose(); 
				srcImgProcess = null;
			}

			if ( srcImgOriginal != null )
				srcImgProcess = ImageProcess.Clone( srcImgOriginal );

			ViewDisplay(viewMode);
		}

		public ViewType ViewMode
		{
			get { return viewMode; }
			set { viewMode = value; }
		}
		/// <summary>
		/// Setting true releases both buffers; ViewDisplay then finds no image and shows either the
		/// alert or a blank frame with only the grid and label.
		/// </summary>
		public bool ClearImage
		{
			get { return isClearImage; }
			set 
			{
				isClearImage = value;
				if ( isClearImage )
				{
					DisposeBuffer();

				}
				ViewDisplay(viewMode);
			}
		}

		/// <summary>
		/// View Display Image Mode
		/// </summary>
		/// <param name="view"></param>
		public void ViewDisplay(ViewType view)
		{
				if ( srcImgProcess != null )
				{
				viewMode = view;

				switch ( viewMode )
					{
						case ViewType.Actual:
							// Actual shows one image pixel per screen pixel, whatever zoom was set
							// before.
							percentZoom = 100.0f;
							break;
						case ViewType.FitHeight:
							percentZoom = 100.0f * this.Height / srcImgProcess.Height;
							break;
						case ViewType.FitWidth:
							percentZoom = 100.0f * this.Width / srcImgProcess.Width;
							break;
						case ViewType.FitPage:
							float hRatio = 100.0f * this.Width / srcImgProcess.Width;
							float vRatio = 100.0f * this.Height / srcImgProcess.Height;
							percentZoom = ( ( hRatio > vRatio ) ? vRatio : hRatio ) ;
							break;
						case ViewType.Zoom:
							// Clamped to ZoomMin..ZoomMax, 10 to 500 by default, so ZoomIn past
							// the top stays at 500 and ZoomOut past the bottom stays at 10.
							if ( percentZoom < percentZoomMin ) 
								percentZoom = percentZoomMin;
							if ( percentZoom > percentZoomMax ) 
								percentZoom = percentZoomMax;
							break;
						case ViewType.ZoomPercent:
							if ( percentZoom < percentZoomMin ) 
								percentZoom = percentZoomMin;
							if ( percentZoom > percentZoomMax ) 
								percentZoom = percentZoomMax;
							break;
					}

					// ratio maps image pixels to screen pixels and ratioZoom maps screen pixels
					// back, e.g. 250 % gives 2.5 and 0.4.
					ratio = percentZoom * 0.01f;
					ratioZoom = 100.0F / percentZoom;
					ViewScreen();
				}
			else
			{
				// With no image, an active alert wins over the blank frame; with neither an alert
				// nor ClearImage set, nothing is redrawn.
				if ( showAlert ) 
					AlertMessage( alertText );
				else
				{
					if ( isClearImage ) 
						ClearImageMethod();
				}
			}
		}		

		
		/// <summary>
		/// View Display with create panel
		/// </summary>
		public void ViewScreen()
		{			
			// Builds the whole frame: it sizes and aligns the destination, picks the source window
			// around centerPoint, clamps it to the image, draws it, and paints the overlays. It
			// also leaves behind the view state that Pan, the crop code and the mouse handlers
			// read.
			if ( srcImgProcess != null )
			{
				try
				{
					// The scaled size is capped at the control size, so only the visible part is
					// drawn; e.g. a 4000 px width at 50 % gives 2000, capped to an 800 px control.
					newWidth = (int)( srcImgProcess.Width * ratio );
					newHeight = (int)( srcImgProcess.Height * ratio );

					if ( newWidth > this.Width ) 
						newWidth = this.Width;
					if ( newHeight > this.Height )
						newHeight = this.Height;
					// destX and destY are nonzero only when the scaled image is smaller than the
					// control on that axis; they are clamped at 0 otherwise. Alignments that match
					// no case keep the previous offsets.
					switch( picViewAlign ) 
					{
						case ContentAlignment.TopLeft:
							destX = 0;
							destY = 0;
							break;
						case ContentAlignment.TopCenter:
							destX = ( this.Width - newWidth ) >> 1;
							if ( destX < 0 ) destX = 0;
							destY = 0;
							break;
						case ContentAlignment.TopRight:
							destX = this.Width - newWidth ;
							if ( destX < 0 ) destX = 0;
							destY = 0;
							break;
						case ContentAlignment.MiddleLeft:
							destX = 0;
							destY = ( this.Height - newHeight ) >> 1;
							if ( destY < 0 ) 
								destY = 0;
							break;
						case ContentAlignment.MiddleCenter:
							destX = ( this.Width - newWidth ) >>1;
							if ( destX < 0 ) 
								destX = 0;
							destY = ( this.Height - newHeight ) >> 1;
							if ( destY < 0 ) 
								destY = 0;
							break;
						case ContentAlignment.MiddleRight:
							destX = this.Width - newWidth;
							if ( destX < 0 ) 
								destX = 0;
							destY = ( this.Height - newHeight ) >> 1;
							if ( destY < 0 ) destY = 0;
							break;
						case ContentAlignment.BottomLeft:
							destX = 0 ;
							destY = this.Height - newHeight;
							if ( destY < 0 ) 
								destY = 0;
							break;
						case ContentAlignment.BottomCenter:
							destX = ( this.Width - newWidth ) >> 1;
							if ( destX < 0 ) 
								destX = 0;
							destY = this.Height - newHeight;
							if ( destY < 0 ) destY = 0;
							break;
						case ContentAlignment.BottomRight:
							destX = this.Width - newWidth;
							if ( destX < 0 ) 
								destX = 0;
							destY = this.Height - newHeight;
							if ( destY < 0 ) destY = 0;
							break;
					}

					// Keeps the destination at least one pixel so a tiny zoom or control still
					// yields a valid rectangle.
					if ( newWidth < 1 ) 
						newWidth = 1;
					if ( newHeight < 1 ) 
						newHeight = 1;

					// A new control-sized bitmap per frame; overlays are painted into it rather
					// than onto the screen.
					Bitmap b = new Bitmap( this.Width, this.Height );
					Rectangle destRect = new Rectangle( destX, destY, newWidth, newHeight );

					// Size of the source window in image pixels: the destination size times
					// ratioZoom, e.g. 800 screen px at 50 % covers 1600 image px.
					int boundingWidth = (int)( newWidth * ratioZoom );
					int boundingHeight =(int)( newHeight * ratioZoom );

					// The centre is the one kept from the previous view (set below and in Pan),
					// so a zoom change keeps the same image point in the middle of the view.

					srcStart.X = centerPoint.X - ( boundingWidth >> 1 );
					// Upper limit for the window's left edge, so the window does not run past the
					// right edge: with a 4000 px image, an 800 px control and ratioZoom 2 the
					// limit is 2400, and a centre at 3800 would clamp 3000 down to 2400. A
					// negative limit, for an image narrower than the view, ends at 0 through the
					// next check.
					float f = srcImgProcess.Width - this.Width * ratioZoom;
					if ( srcStart.X > (int)f ) 
						srcStart.X = (int)f;
					if ( srcStart.X < 0 ) 
						srcStart.X = 0;
					// The same corner in scaled screen pixels, which Pan adds drag deltas to and
					// the coordinate conversions subtract.
					startPoint.X = (int)( srcStart.X * ratio );

					srcStart.Y = centerPoint.Y - ( boundingHeight >> 1 );
					f = srcImgProcess.Height - this.Height * ratioZoom;
					if ( srcStart.Y > (int)f ) 
						srcStart.Y = (int)f;
					if ( srcStart.Y < 0 ) 
						srcStart.Y = 0;
					startPoint.Y = (int)( srcStart.Y * ratio );

					Rectangle srcRect = new Rectangle( srcStart.X, srcStart.Y, boundingWidth, boundingHeight );
					// The centre is taken again after clamping, so the next zoom starts from the
					// window actually shown.
					centerPoint.X = srcStart.X + ( boundingWidth >> 1 );
					centerPoint.Y = srcStart.Y + ( boundingHeight >> 1 );

					Graphics g = Graphics.FromImage( b );
					g.DrawImage( srcImgProcess, destRect, srcRect, GraphicsUnit.Pixel );

					// Overlays go in this order, each over the last: grid, counter label, crop
					// outline, thumbnail or magnifier, then the status box.
					if ( drawGrid ) 
						Grid( g );

					// The label drawers take PaintEventArgs only to reach the Graphics; the
					// 100x100 clip rectangle is not read by them.
					PaintEventArgs pe = new PaintEventArgs( g, new System.Drawing.Rectangle(0,0,100,100) );

					if ( showLabel ) 
						DrawLabel( pe );
					if ( drawCrop )
					{
						DrawCrop( g );
						// The handles are child Label controls placed over the frame, not pixels
						// in the bitmap, so they are created or moved here rather than drawn.
						if ( showMarker )
							AddCropMark();

	
					}
					// The navigator appears only in the two zoom modes; the magnifier panel is
					// refreshed only in the fit and actual modes.
					if ( viewMode == ViewType.Zoom || viewMode == ViewType.ZoomPercent )
						DrawThumb( g, srcRect );
					else
						if ( showMagnify )
						DrawMagnify( g, srcRect );
					
					if (showStatus)
						StatusDrawLabel(pe);

					// The panel is a child control, so its visibility follows showMagnify on every
					// frame.
					pnMagnify.Visible = showMagnify;

					g.Dispose();
					pe.Dispose();

					// The repaint requested here shows whatever Image holds at this point; the new
					// frame goes on screen when it is assigned to Image below.
					this.Refresh(); // Fire OnPaint event

					int w = (int)( srcImgProcess.Width * ratio );
					int h = (int)( srcImgProcess.Height * ratio );

					// Panning is allowed only when the scaled image is larger than the visible
					// part on either axis; OnMouseDown and OnMouseMove check canPan before
					// dragging.
					canPan = ( w > newWidth || h > newHeight ) ? true : false ;
					// Image receives a clone, so the working bitmap b can be disposed straight
					// after.
					Image = ImageProcess.Clone( b );

					if ( b != null )
					{
						b.Dispose();
						b = null;
					}
				}
				catch {} 
			}
		}

		#region Navigator

 
		[Category("Tool Navigator")]
		[Bindable(true)]
		[Description("Navigation enable")]
		public bool ShowThumb
		{
			get { return showThumb; }
			set { showThumb = value; }
		}

		[Category("Tool Navigator")]
		[Bindable(true)]
		public ContentAlignment ThumbAlign
		{
			get { return thumbAlign; }
			set { thumbAlign = value; }
		}

		/// <summary>
		/// Draw Thumbnail
		/// </summary>
		/// <param name="g"></param>
		/// <param name="srcRect"></param>
		private void DrawThumb( System.Drawing.Graphics g, System.Drawing.Rectangle srcRect )
		{
			if ( showThumb ) 
			{
				float left = 0;
				float top = 0;
				switch ( thumbAlign ) 
				{
					case ContentAlignment.TopLeft:
						left = 1;
						top = 1;
						break;
					case ContentAlignment.TopRight:
						left = this.Width - thumb.Width - 1;
						top = 1;
						break;
					case ContentAlignment.BottomLeft:
						left = 1;
						top = this.Height - thumb.Height - 1;
						break;
					case ContentAlignment.BottomRight:
						left = this.Width - thumb.Width - 1;
						top = this.Height - thumb.Height - 1;
						break;
				}
				g.DrawImage( thumb, left, top );


				float rto = (float)( thumb.Width - thumbnail.Gab ) / (float)srcImgProcess.Width;

				float offset = thumbnail.Gab / 2f;

				GraphicsPath figure1 = new GraphicsPath();
				GraphicsPath figure2 = new GraphicsPath();

				RectangleF rectFull = new RectangleF( left, top, thumb.Width, thumb.Height );
				RectangleF rectRoi = new RectangleF(	((float)( srcRect.X ) * rto) + left + offset,
														((float)( srcRect.Y ) * rto) + top + offset, 
														((float)(srcRect.Width) * rto), 
														((float)(srcRect.Height) * rto) ); 

				figure1.AddRectangle( rectFull ); // Draw Rectangle Figure 1
				figure2.AddRectangle( rectRoi ); // Draw Rectangle Figure 2

				// Create new region
				Region reg = new Region( figure1);

				// Exclude the second reagion from the first
				reg.Exclude( figure2 );

				Brush b = new SolidBrush(Color.FromArgb( _opacity, 0, 0, 0 ) );

				g.FillRegion(b, reg);
				g.DrawRectangle( new Pen(Color.FromArgb( 20, Color.White ) ), rectRoi.X, rectRoi.Y, rectRoi.Width, rectRoi.Height );
              
				// The crop rectangle, which is in the same working-copy coordinates as srcRect, is
				// outlined in translucent red on the navigator.
				if ( drawCrop ) 
				{
					float x = ( cropRect.X * rto) + rectFull.X + offset;
					float y = ( cropRect.Y * rto) + rectFull.Y + offset;
					float w = cropRect.Width * rto;
					float h = cropRect.Height * rto;
					g.DrawRectangle( new Pen(Color.FromArgb( 200, 255, 10, 10 ) ), x, y, w, h );
				}
            }
        }

        #endregion

        #region Magnify

        [Bindable(true)]
		[Category("Tool Magnify")]
		public bool ShowMagnify
		{
			// Turning the magnifier on switches to FitPage, which is one of the modes where
			// ViewScreen draws it; turning it off just recomposes. RotateView then rebuilds the
			// working copy and, while showMagnify is true, the magnified bitmap, and redraws
			// again.
			get { return showMagnify; }
			set 
			{
				showMagnify = value;
				if ( showMagnify )
				{
					ViewDisplay(ViewType.FitPage);
				}
				else
				{
					ViewScreen();
				}
				RotateView(rotateModeView);
			}
		}

		/// <summary>
		/// Stored for the designer; the panel's placement is driven by magLocal and the move grip.
		/// </summary>
		[Category("Tool Magnify")]
		[Bindable(true)]
		public ContentAlignment MagAlign
		{
			get { return magAlign; }
			set 
			{ 
				magAlign = value; 
			}

		}

		[Category("Tool Magnify")]
		[Bindable(true)]
		public Size MagnifySize
		{
			// Setting the size does not resize the panel or re-crop the magnifier; the resize grip
			// changes both through magSize and the timer.
			get { return magSize; }
			set 
			{ 
				magSize = value; 
			}
		}


		/// <param name="g"></param>
		/// <param name="srcRect"></param>
		private void DrawMagnify( System.Drawing.Graphics g, System.Drawing.Rectangle srcRect )
		{
			
            if ( showMagnify )
            {
                if (magLocal.X == 0 && magLocal.Y == 0)
                {
                    magLocal.X = (this.Width - magSize.Width) >> 1;
                    magLocal.Y = (this.Height - magSize.Height) >> 1;
                    if (magLocal.X <= 0)
                        magLocal.X = 0;
                    if (magLocal.Y <= 0)
                        magLocal.Y = 0;
                }
                pnMagnify.Location = magLocal;
                pnMagnify.Visible = showMagnify;
                pnMagnify.BackgroundImage = DrawMagBoder(bmpMagnify);
            }
        }

        #endregion

        /// <summary>
        /// Composes an empty control-sized frame with only the grid and counter label, for
        /// ClearImage. Emptying _text first means the DrawLabel call draws nothing, so the counter
        /// stays hidden until Caption is set again. Handles are hidden because there is no image to
        /// crop.
        /// </summary>
        private void ClearImageMethod()
        {
			if ( isClearImage ) 
			{
				_text = "";
				if ( markAdded )
					visibleCropMark(false);
				Bitmap img = new Bitmap( this.Width, this.Height );
				Graphics g = Graphics.FromImage( img );
				
				PaintEventArgs pe = new PaintEventArgs( g, new System.Drawing.Rectangle(0,0,100,100 ) );

				if ( drawGrid ) 
					Grid( g );
				if ( showLabel ) 
					DrawLabel( pe );

				g.Dispose();
				pe.Dispose();

				Image = ImageProcess.Clone( img );

				if ( img != null )
				{
					img.Dispose();
					img = null;
				}

			}
		}

		#region Zoom Method

		/// <summary>
		/// Values below 1 or above the current maximum become 1; the setter does not redraw.
		/// </summary>
		public int ZoomMin
		{
			get { return percentZoomMin; }
			set 
			{
				percentZoomMin = ( value < 1 || value > percentZoomMax ) ? 1 : value; 
			}
		}
		/// <summary>
		/// Values above 1000 or below the current minimum become 1000.
		/// </summary>
		public int ZoomMax
		{
			get { return percentZoomMax; }
			set 
			{
				percentZoomMax = ( value > 1000 || value < percentZoomMin ) ? 1000 : value; 
			}
		}
		public int ZoomStep
		{
			get { return percentZoomStep; }
			set 
			{
				percentZoomStep = ( value < 1 && value > percentZoomMax ) ? 1 : value; 
			}
		}
		/// <summary>
		/// Values above 1000 or below ZoomMin become 1000, e.g. 5 with the default minimum of 10 is
		/// stored as 1000; ViewDisplay in Zoom mode then clamps it to ZoomMax.
		/// </summary>
		public float ZoomPercent
		{
			get { return percentZoom; }
			set 
			{
				percentZoom = ( value > 1000.0f || value < percentZoomMin ) ? 1000.0f : value; 
			}
		}
		/// <summary>
		/// Zoom In
		/// </summary>
		public void ZoomIn()
		{
			percentZoom += percentZoomStep;
			ViewDisplay(ViewType.Zoom);
		}
		/// <summary>
		/// Zoom Out
		/// </summary>
		public void ZoomOut()
		{
			percentZoom -= percentZoomStep;
			ViewDisplay(ViewType.Zoom);
		}
		/// <summary>
		/// Zoom with % value
		/// </summary>
		/// <param name="percent"></param>
		public void ZoomToPercent( float percent )
		{
			percentZoom = percent;
			ViewDisplay(ViewType.Zoom);
		}

		#endregion

		#region Pan Method

		/// <summary>
		/// Pan From Mouse Point X,Y
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public void Pan( int x, int y )
		{						
			if ( srcImgProcess != null )
			{
				try
				{
					startPoint.X += x;					
					// The largest startPoint is scaled width minus control width. With a 4000 px
					// image at 50 % in an 800 px control that is 1200, and at that edge srcStart
					// is taken from the image size, 4000 - 1600 = 2400, so the window ends on the
					// last column.
					float f = srcImgProcess.Width * ratio - this.Width;
					if ( startPoint.X > (int)f ) 
					{
						startPoint.X = (int)f;
						srcStart.X = (int)( srcImgProcess.Width - this.Width * ratioZoom );
					}
					else
						srcStart.X = (int)( startPoint.X * ratioZoom );
	
					// A negative start, which includes the case where the image is narrower than
					// the control, resets both the screen and image origin to 0.
					if ( startPoint.X < 0 ) 
						startPoint.X = srcStart.X = 0;

					startPoint.Y += y;					
					f = srcImgProcess.Height * ratio - this.Height;
					if ( startPoint.Y > (int)f ) 
					{
						startPoint.Y = (int)f ;
						srcStart.Y = (int)( (float)srcImgProcess.Height - (float)(int)(this.Height * ratioZoom));
					}
					else
						srcStart.Y = (int)( startPoint.Y * ratioZoom );
	
					if ( startPoint.Y < 0 ) 
						startPoint.Y = srcStart.Y = 0;

					Rectangle destRect = new Rectangle( destX, destY, newWidth, newHeight );

					int boundingWidth = (int)( newWidth * ratioZoom );
					int boundingHeight =(int)( newHeight * ratioZoom );

					Rectangle srcRect = new Rectangle( srcStart.X, srcStart.Y, boundingWidth, boundingHeight );
			
					// The centre is kept so that a later zoom through ViewScreen stays on the
					// panned position.
					centerPoint.X = srcStart.X + ( boundingWidth >> 1 );
					centerPoint.Y = srcStart.Y + ( boundingHeight >> 1 );

					// Unlike ViewScreen, Pan disposes the current Image and draws straight into a
					// new one; the status box is not painted on these frames.
					if ( Image != null )
					{
						Image.Dispose();
						Image = null;
					}

					Image = new Bitmap( this.Width, this.Height  );
					Graphics g = Graphics.FromImage( Image );
					g.DrawImage( srcImgProcess, destRect, srcRect, GraphicsUnit.Pixel );
			
					if ( drawGrid ) 
						Grid( g );

					PaintEventArgs pe = new PaintEventArgs( g, new System.Drawing.Rectangle(0,0,100,100) );
					if ( showLabel )
						DrawLabel( pe );

					if ( drawCrop )
					{
						DrawCrop( g );
						if ( showMarker )
							AddCropMark();
					}
					if ( viewMode == ViewType.Zoom || viewMode == ViewType.ZoomPercent )
						DrawThumb( g, srcRect );
					else
						if ( showMagnify )
							DrawMagnify( g, srcRect );

					pnMagnify.Visible = showMagnify;

					g.Dispose();
					pe.Dispose();

					this.Refresh();
				}
				catch {}
			}
		}

		#endregion

		#region Grid

		[Bindable(true)]
		[Category("Tools")]
		public bool ShowGrid
		{
			get { return drawGrid; }
			// The grid is drawn in control coordinates, so it stays fixed on screen while the
			// image is panned or zoomed.
			set { drawGrid = value; ViewScreen(); }
		}
		[Bindable(true)]
		[Category("Grid")]
		[Description("Grid Color Setting")]
		public Color GridColor
		{
			get { return gridColor; }
			set { gridColor = value; }
		}
		[Bindable(true)]
		[Category("Grid")]
		[Description("Grid Step Setting")]
		public int GridStep
		{
			get { return gridStep; }
			// Values from 4 to 999 are kept; anything else, including 1000 and above, becomes 3.
			set { gridStep = ( value > 3 && value < 1000 ) ? value : 3; }
		}
		[Bindable(true)]
		[Category("Grid")]
		[Description("Grid Dash Style Setting")]
		public DashStyle GridDashStyle
		{
			get { return gridDashStyle; }
			set { gridDashStyle = value; }
		}
		[Bindable(true)]
		[Category("Grid")]
		[Description("Grid Transparent Setting")]
		public int GridTransparent
		{
			get { return gridTransparent; }
			set 
			{ 
				// Used as the alpha of the grid pen and clamped to 0..255.
				gridTransparent = value < 0 ? 0 : value; 
				if ( gridTransparent > 255 ) gridTransparent = 255;
			}
		}
		/// <param name="g"></param>
		private void Grid( Graphics g )
		{
			Color col = Color.FromArgb( gridTransparent, gridColor );
			Pen p = new Pen( col );
			p.DashStyle = gridDashStyle;

			int y = gridStep;
		
			while ( y < this.Height ) 
			{
				g.DrawLine( p, 0, y, this.Width - 1, y );
				y += gridStep;
			}
			int x = gridStep;
			while ( x < this.Width ) 
			{
				g.DrawLine( p, x, 0, x, this.Height - 1 );
				x += gridStep;
			}
			p.Dispose();
		}
		#endregion

		#region Crop 

		[Bindable(true)]
		[Category("Tools")]
		public bool ShowMarker
		{
			get { return showMarker; }
			set { showMarker = value; }
		}

		[Bindable(true)]
		[Category("Tools")]
		public bool ShowCrop
		{
			// Turning crop off also hides the handle labels, which are separate controls and would
			// otherwise stay on screen.
			get { return drawCrop; }
			set 
			{ 
				drawCrop = value; 
				if ( !drawCrop && markAdded ) visibleCropMark( false );
				ViewScreen(); 
			}
		}

		[Bindable(true)]
		[Category("Tools")]
		public bool ShowCropMark
		{
			// Write-only switch that sets both crop drawing and the handles without redrawing; the
			// change shows on the next composed frame.
			set 
			{ 
				drawCrop = value;
				showMarker = value;
				if ( !drawCrop && markAdded ) visibleCropMark( false );
			}
		}

		[Bindable(true)]
		[Category("Crop")]
		[Description("Crop Color Setting")]
		public Color CropColor
		{
			get { return cropColor; }
			set { cropColor = value; }
		}
		[Bindable(true)]
		[Category("Crop")]
		[Description("Source Crop Rectangle Setting")]
		public Rectangle CropRectSrc
		{
			// Crop rectangle in unrotated image pixels; RotateView maps it into working-copy
			// coordinates, and every crop edit maps back into it.
			get { return cropRectSource; }
			set { cropRectSource = value; }
		}
		[Bindable(true)]
		[Category("Crop")]
		[Description("Crop Rectangle Setting")]
		public Rectangle CropRect
		{
			// Crop rectangle in working-copy pixels, after rotation; it is replaced from
			// CropRectSrc on each RotateView.
			get { return cropRect; }
			set { cropRect = value; }
		}
		[Bindable(true)]
		[Category("Crop")]
		[Description("Crop Width Setting")]
		public int CropWidth
		{
			get { return cropRect.Width; }
			set { cropRect.Width = value; }
		}
		[Bindable(true)]
		[Category("Crop")]
		[Description("Crop Height Setting")]
		public int CropHeight
		{
			get { return cropRect.Height; }
			set { cropRect.Height = value; }

		}
		[Bindable(true)]
		[Category("Crop")]
		[Description("Crop Center position Setting")]
		public bool CropCenter
		{
			// When true and the crop is still 100x100, CropArea replaces it with a centred
			// rectangle half the image size, e.g. a 4000x3000 image gives 2000x1500 at (1000,
			// 750).
			get { return cropCenterPos; }
			set { cropCenterPos = value; }

		}

		[Bindable(true)]
		[Category("Crop")]
		[Description("Crop Dash Style Setting")]
		public DashStyle CropDashStyle
		{
			get { return cropDashStyle; }
			set { cropDashStyle = value; }
		}
		[Bindable(true)]
		[Category("Crop")]
		[Description("Crop line width setting")]
		public float CropLineWidth
		{
			get { return cropLineWidth; }
			set { cropLineWidth = value; }
		}

		[Bindable(true)]
		[Category("Crop")]
		[Description("Can be move all mark")]
		public bool CanMoveAllMark
		{
			get { return canMoveAllMark; }
			set
            {
				canMoveAllMark = value;
            }
		}

		/// <summary>
		/// Keeps cropRect inside the working copy by moving it, refreshes cropRectSource, and
		/// converts the rectangle into control pixels for drawing and handle placement. The
		/// conversion is image times ratio minus startPoint plus the destination offset, e.g. left
		/// 1000 at 50 % with startPoint.X 200 and destX 0 lands at 300.
		/// </summary>
		private void CropArea()
		{
			if ( srcImgProcess != null )
			{
				if ( cropCenterPos && cropRect.Width == 100 && cropRect.Height == 100 )
				{
					int hw = srcImgProcess.Width >> 1;
					int hh = srcImgProcess.Height >> 1;
					cropRect.X = hw >> 1;
					cropRect.Y = hh >> 1;
					cropRect.Width = hw;
					cropRect.Height = hh;


				}
				if ( cropRect.X < 0 ) 
					cropRect.X = 0;
				if ( cropRect.Y < 0 ) 
					cropRect.Y = 0;

				// An overhang on the right or bottom is removed by shifting the rectangle back,
				// keeping its size.
				if ( cropRect.Right > srcImgProcess.Width ) 
					cropRect.X = srcImgProcess.Width - cropRect.Width;

				if ( cropRect.Bottom > srcImgProcess.Height ) 
					cropRect.Y = srcImgProcess.Height - cropRect.Height;

				RotateCropViewToSource(rotateModeView);

				int ll = (int)( cropRect.Left * ratio) - startPoint.X + destX;
				int tt = (int)( cropRect.Top * ratio) - startPoint.Y + destY;
				int rr = (int)( cropRect.Right * ratio) - startPoint.X + destX;
				int bb = (int)( cropRect.Bottom * ratio) - startPoint.Y + destY;
				crop_rect_mark = new Rectangle( ll, tt, rr - ll, bb - tt );

				
			}
		}

		/// <param name="g"></param>
		private void DrawCrop( Graphics g )
		{
			if(srcImgProcess != null)
			{
				CropArea();
				Pen p = new Pen( cropColor );
				p.Width = cropLineWidth;
				p.DashStyle = cropDashStyle;

				g.DrawRectangle( p, crop_rect_mark );
			}

		}

		/// <summary>
		/// Maps the view crop back to the unrotated image, the inverse of the mapping in
		/// RotateView. Example: a 4000x3000 image rotated 90 gives a 3000x4000 working copy, and a
		/// view crop at (100, 200) sized 300x400 maps to (200, 3000 - 400 = 2600) sized 400x300.
		/// Flip values match no case and leave cropRectSource unchanged.
		/// </summary>
		private void RotateCropViewToSource(RotateFlipType rotate)
        {
			switch (rotate)
            {
				case RotateFlipType.RotateNoneFlipNone:
					cropRectSource = new Rectangle(cropRect.X, cropRect.Y, cropRect.Width, cropRect.Height);
					break;
				case RotateFlipType.Rotate90FlipNone:
					cropRectSource = new Rectangle(cropRect.Top, srcImgProcess.Width - cropRect.Right, cropRect.Height, cropRect.Width);
					break;
				case RotateFlipType.Rotate180FlipNone:
					cropRectSource = new Rectangle(srcImgProcess.Width - cropRect.Right, srcImgProcess.Height - cropRect.Bottom, cropRect.Width, cropRect.Height);
					break;
				case RotateFlipType.Rotate270FlipNone:
					cropRectSource = new Rectangle(srcImgProcess.Height - cropRect.Bottom, cropRect.Left, cropRect.Height, cropRect.Width);
					break;
			}

		}

		/// <summary>
		/// Live preview while a handle or the whole crop is dragged. Refresh repaints the current
		/// frame, then a dashed outline is drawn straight onto the control surface. The outline
		/// lasts until the next frame, which ViewScreen draws solid on mouse up.
		/// </summary>
		private void DrawCroping()
		{
			if( srcImgProcess != null )
			{
				this.Refresh();
				Graphics g = this.CreateGraphics();

				Pen p = new Pen( cropColor );
				p.Width = cropLineWidth;
				p.DashStyle = DashStyle.Dash;
				
				g.DrawRectangle( p, crop_rect_mark );

				p.Dispose();
				
				g.Dispose();
				if ( showMarker )
				{
					AddCropMark();
				}
			}
		}
		/// <summary>
		/// The first call creates the eight handle labels, named by their index so the mouse
		/// handlers can tell which one is dragged, and adds them to the control. Later calls only
		/// move them to the current positions and show them again.
		/// </summary>
		private void AddCropMark()
		{
			if ( !markAdded )
			{
				MarkLocation();
				markAdded = true;
				lb = new System.Windows.Forms.Label[point];
				for ( int i = 0; i < point; i++ )
				{		
					lb[i] = new System.Windows.Forms.Label();
					lb[i].BackColor = Color.FromArgb(200, Color.Yellow);
					lb[i].BorderStyle = BorderStyle.None;
					lb[i].Size = new Size( markSize, markSize );
					lb[i].Location = markLocate[i];
					lb[i].Cursor = PointCursor[i];
					lb[i].Name = i.ToString();

					// The handles share the crop drag handlers; their MouseMove reports
					// coordinates relative to the label, and the handler adds the label's own
					// location.
					lb[i].MouseMove += new MouseEventHandler(PicViewControl_MouseMove);
					lb[i].MouseDown += new MouseEventHandler(PicViewControl_MouseDown);
					lb[i].MouseUp += new MouseEventHandler(PicViewControl_MouseUp);

					this.Controls.Add( lb[i] );
				}
			}
			else
			{
				MarkLocation();
				for ( int i = 0; i < point; i++ )
				{
					lb[i].Location = markLocate[i];
					lb[i].Visible = true;
				}

			}
		}

		/// <summary>
		/// Does nothing until the handles exist.
		/// </summary>
		private void visibleCropMark( bool visible )
		{
			if ( markAdded )
			{
				markVisible = visible;
				for ( int i = 0; i < point; i++ )
					lb[i].Visible = visible;
			}
		}

		/// <summary>
		/// Removes and disposes every handle and clears markAdded, so the next AddCropMark builds a
		/// new set; any failure is shown in a message box.
		/// </summary>
		private void RemoveCropMark()
		{
			if ( markAdded )
			{
				markAdded = false;

				for ( int i = 0; i < point; i++ )
				{
					try
					{
						this.Controls.Remove( lb[i] );
						lb[i].Dispose();		
					}
					catch ( Exception e )
					{
						MessageBox.Show( e.ToString() );
					}
				}
			}
		}
		/// <summary>
		/// Centres each handle on a corner or edge midpoint by subtracting half the handle size, 3
		/// px for the default 7. Indexes are 0 top-left, 1 top-middle, 2 top-right, 3 middle-left,
		/// 4 middle-right, 5 bottom-left, 6 bottom-middle, 7 bottom-right, which matches the order
		/// of PointCursor.
		/// </summary>
		private void MarkLocation()
		{
			int hh = markSize >> 1;
			int hw = crop_rect_mark.Width >> 1;
			int hh2 = crop_rect_mark.Height >> 1;

			markLocate[0] = new Point( crop_rect_mark.X - hh, crop_rect_mark.Y - hh );
			markLocate[1] = new Point( crop_rect_mark.X + hw - hh, crop_rect_mark.Y - hh );
			markLocate[2] = new Point( crop_rect_mark.Right - hh, crop_rect_mark.Y - hh );
			markLocate[3] = new Point( crop_rect_mark.X - hh, crop_rect_mark.Y + hh2 - hh );
			markLocate[4] = new Point( crop_rect_mark.Right - hh, crop_rect_mark.Y + hh2 - hh );
			markLocate[5] = new Point( crop_rect_mark.X - hh, crop_rect_mark.Bottom - hh );
			markLocate[6] = new Point(crop_rect_mark.X + hw - hh, crop_rect_mark.Bottom - hh);
			markLocate[7] = new Point( crop_rect_mark.Right - hh, crop_rect_mark.Bottom - hh );
		}

		/// <summary>
		/// Ends a handle drag, recomposes the frame so the solid outline and thumbnail match, and
		/// reports cropRectSource as the sender of CropPointChange.
		/// </summary>
		private void PicViewControl_MouseUp(object sender, MouseEventArgs e)
		{
			pointSelect = -1;
			selected = false;
			try{
				ViewScreen();
				this.cropPointChangeHandler( cropRectSource, null );
			}
			catch { }
		}

		private void PicViewControl_MouseDown(object sender, MouseEventArgs e)
		{
			Label l = (Label)sender;
			// The label name holds its handle index, set in AddCropMark.
			pointSelect = Int32.Parse(l.Name);
			selected = true;
		}

		/// <summary>
		/// Resizes the crop while the pressed handle is dragged. The pointer is clamped to the
		/// image as it appears on screen, whose left edge is destX - startPoint.X; e.g. with
		/// startPoint.X 200 at 50 % on a 4000 px image the range is -200 to 1800. Handles on the
		/// left or top edge keep the opposite edge fixed and accept only points before it; the
		/// others accept only points past the left or top edge.
		/// </summary>
		private void PicViewControl_MouseMove(object sender, MouseEventArgs e)
		{
			Label l = (Label)sender;
			int i = Int32.Parse(l.Name);
			if ( selected == true && pointSelect == i )
			{
				int xx = l.Location.X + e.Location.X;
				int min_x = destX - startPoint.X;
				int max_x = (int)( srcImgProcess.Width * ratio ) + min_x;

				if ( xx < min_x ) 
					xx = min_x;

				if ( xx > max_x ) 
					xx = max_x;

				int yy = l.Location.Y + e.Location.Y;

				int min_y = destY - startPoint.Y;
				int max_y = (int)( srcImgProcess.Height * ratio ) + min_y;

				if ( yy < min_y ) 
					yy = min_y;

				if ( yy > max_y ) 
					yy = max_y;


				Point p = new Point( xx, yy );
				Point rb = new Point( crop_rect_mark.Right, crop_rect_mark.Bottom );
				switch ( i ) 
				{
					case 0 : 
						if ( xx < rb.X ) 
						{
							crop_rect_mark.X = p.X;
							crop_rect_mark.Width = rb.X - p.X;
						}
						if ( yy < rb.Y ) 
						{
							crop_rect_mark.Y = p.Y;
							crop_rect_mark.Height = rb.Y - p.Y;
						}
						break;
					case 1 :
						if ( yy < rb.Y ) 
						{
							crop_rect_mark.Y = p.Y;
							crop_rect_mark.Height = rb.Y - p.Y;
						}
						break;
					case 2 : 
						if ( p.X - crop_rect_mark.X > 0 )
							crop_rect_mark.Width = p.X - crop_rect_mark.X;
	
						if ( yy < rb.Y ) 
						{
							crop_rect_mark.Y = p.Y;
							crop_rect_mark.Height = rb.Y - p.Y;
						}
						break;
					case 3 : 
						if ( xx < rb.X ) 
						{
							crop_rect_mark.X = p.X;
							crop_rect_mark.Width = rb.X - p.X;
						}
						break;
					case 4 : 
						if ( p.X - crop_rect_mark.X > 0 )
							crop_rect_mark.Width = p.X - crop_rect_mark.X;
						break;
					case 5 : 
						if ( xx < rb.X ) 
						{
							crop_rect_mark.X = p.X;
							crop_rect_mark.Width = rb.X - p.X;
						}
						if ( p.Y - crop_rect_mark.Y > 0 )
							crop_rect_mark.Height = p.Y - crop_rect_mark.Y;
						break;
					case 6 : 
						if ( p.Y - crop_rect_mark.Y > 0 )
							crop_rect_mark.Height = p.Y - crop_rect_mark.Y;
						break;
					case 7 :
						if ( p.X - crop_rect_mark.X > 0 )
							crop_rect_mark.Width = p.X - crop_rect_mark.X;
	
						if ( p.Y - crop_rect_mark.Y > 0 )
							crop_rect_mark.Height = p.Y - crop_rect_mark.Y;
						break;
				}
	
				// Only handles that move the left or top edge change X or Y, converted back to
				// image pixels, e.g. screen x 300 with startPoint.X 200, destX 0 and ratioZoom 2
				// gives 1000.
				if ( i != 4 && i != 6 && i != 7 ) 
				{
					if ( i == 0 || i == 3 || i == 5 )
						cropRect.X = (int)( ( crop_rect_mark.X + startPoint.X - destX) * ratioZoom);
					if ( i == 0 || i == 1 || i == 2 )
						cropRect.Y = (int)( ( crop_rect_mark.Y + startPoint.Y - destY) * ratioZoom);
				}

				// Width and height are always taken from the screen rectangle, so they are rounded
				// through ratioZoom on every move.
				cropRect.Width = (int)( crop_rect_mark.Width * ratioZoom );
				cropRect.Height = (int) ( crop_rect_mark.Height * ratioZoom );

				// Keeps the unrotated rectangle current during the drag; it is reported to
				// listeners only on mouse up.
				RotateCropViewToSource(rotateModeView);

				DrawCroping();
			}
		}

		#endregion

		#region Rotate

		[Bindable(true)]
		[Category("Tools")]
		public RotateFlipType RotateViewMode
		{
			get { return rotateMode; }
			set { rotateMode = value; }
		}

		/// <param name="rotate"></param>
		public void RotateView( RotateFlipType rotate )
		{
			if ( srcImgProcess != null ) 
			{
				srcImgProcess.Dispose(); 
				srcImgProcess = null;
			}

			if ( srcImgOriginal != null )
			{
				srcImgProcess = ImageProcess.Clone( srcImgOriginal );

				cropRect = new Rectangle( cropRectSource.X, cropRectSource.Y, cropRectSource.Width, cropRectSource.Height );
				switch (rotate)
				{
					case RotateFlipType.Rotate90FlipNone :
						// Height and Width are read before RotateFlip runs, so they are the
						// unrotated size; this mapping is the inverse of the one in
						// RotateCropViewToSource.
						cropRect = new Rectangle( srcImgProcess.Height - cropRect.Bottom, cropRect.Left, cropRect.Height, cropRect.Width );
						srcImgProcess.RotateFlip( RotateFlipType.Rotate90FlipNone );
						break;
					case RotateFlipType.Rotate180FlipNone :
						cropRect = new Rectangle( srcImgProcess.Width - cropRect.Right, srcImgProcess.Height - cropRect.Bottom, cropRect.Width, cropRect.Height );
						srcImgProcess.RotateFlip( RotateFlipType.Rotate180FlipNone );
						break;
					case RotateFlipType.Rotate270FlipNone : 
						cropRect = new Rectangle( cropRect.Top, srcImgProcess.Width - cropRect.Right, cropRect.Height, cropRect.Width );
						srcImgProcess.RotateFlip( RotateFlipType.Rotate270FlipNone );
						break;
					case RotateFlipType.RotateNoneFlipNone :
						break;
				}

				// The thumbnail is built from a separate clone of the rotated copy.
				thumb = thumbnail.GetThumbnail( ImageProcess.Clone( srcImgProcess ) );
				
				if ( magPoint.X == 0 && magPoint.Y == 0 )
				{
					magPoint.X = srcImgProcess.Width >> 1;
					magPoint.Y = srcImgProcess.Height >> 1;
				}
				try
				{
					// The magnified bitmap is rebuilt only while the magnifier is on; a failure
					// leaves the previous one.
					if(showMagnify)
						bmpMagnify = GetMagnifyImage( ImageProcess.Clone( srcImgProcess ) );
				}
				catch {}
				// Recorded before the redraw, because ViewDisplay leads to CropArea, which maps
				// crop edits back with this value.
				rotateModeView = rotate;
				ViewDisplay(viewMode);
			}
		}

		/// <param name="image"></param>
		/// <returns></returns>
		private Bitmap GetMagnifyImage( Bitmap image )
		{
			int hw = magSize.Width >> 1;
			int hh = magSize.Height >> 1;
			int x = magPoint.X - hw;
			if ( x < 0 ) x = 0;
			if ( x + magSize.Width > image.Width - 1 ) 
				x = image.Width - magSize.Width - 1;
			int y = magPoint.Y - hh;
			if ( y < 0 ) y = 0;
			if ( y + magSize.Height > image.Height - 1 ) 
				y = image.Height - magSize.Height - 1;


			Rectangle r = new Rectangle( x, y, magSize.Width, magSize.Height );
			Crop c = new Crop(r);
			return c.Apply( image );
		}

		/// <param name="rotate"></param>
		public void RotateImage( RotateFlipType rotate )
		{
			rotateModeSource = rotate;

			switch (rotate)
			{
				case RotateFlipType.Rotate90FlipNone :
					cropRectSource = new Rectangle( srcImgOriginal.Height - cropRectSource.Bottom, cropRectSource.Left, cropRectSource.Height, cropRectSource.Width );
					srcImgOriginal.RotateFlip( RotateFlipType.Rotate90FlipNone );
					break;
				case RotateFlipType.Rotate180FlipNone :
					cropRectSource = new Rectangle( srcImgOriginal.Width - cropRectSource.Right, srcImgOriginal.Height - cropRectSource.Bottom, cropRectSource.Width, cropRectSource.Height );
					srcImgOriginal.RotateFlip( RotateFlipType.Rotate180FlipNone );
					break;
				case RotateFlipType.Rotate270FlipNone : 
					cropRectSource = new Rectangle( cropRectSource.Top, srcImgOriginal.Width - cropRectSource.Right, cropRectSource.Height, cropRectSource.Width );
					srcImgOriginal.RotateFlip( RotateFlipType.Rotate270FlipNone );
					break;
				case RotateFlipType.RotateNoneFlipNone :
					break;
			}

			RotateView( rotateModeView );
		}
		#endregion

		/// <param name="e"></param>
		protected override void OnMouseDown( MouseEventArgs e )
		{
			if ( srcImgProcess != null )
			{
				if ( e.Button == MouseButtons. Left  )
				{
					downPoint = e.Location;

					if ( showEyeDrop )
					{
						// Control pixel to image pixel: add the pan origin, remove the alignment
						// offset, then scale by ratioZoom; e.g. (150 + 200 - 0) * 2 gives 700.
						actualImagePoint.X = (int)( ( startPoint.X + e.X - destX ) * ratioZoom);
						actualImagePoint.Y = (int)( ( startPoint.Y + e.Y - destY ) * ratioZoom);
						try
						{
							if ( actualImagePoint.X >= 0 && actualImagePoint.X < srcImgProcess.Width &&
								actualImagePoint.Y >= 0 && actualImagePoint.Y < srcImgProcess.Height )
							{
								// The pixel travels as the sender, and only points inside the
								// image are reported; the finally block turns the eyedropper off
								// in every case, so the same click then goes on to the pan and
								// crop checks below.
								this.pointChangeHandler( actualImagePoint, null );
							}
						}
						catch {}
						finally { showEyeDrop = false; }
					}
                    
					if ( showEyeDrop == false )
					{
						if ( drawCrop == false  )
						{
							// Pan is armed only when the press lands on the drawn image and the
							// image is larger than the view; boundPan carries that to OnMouseMove.
							if ( e.X > destX && e.X < destX + newWidth &&
								e.Y > destY && e.Y < destY + newHeight && canPan )
							{
								HandPtr = CursorHandDown.GetHicon();
								this.Cursor = new Cursor( HandPtr );
								DestroyIcon(HandPtr);
								boundPan = true;
							}
							else
							{
								this.Cursor = Cursors.Default;
								boundPan = false;
							}
						}

						if ( drawCrop == true && magSelect==false )
						{
							// A press inside the crop starts a whole-crop move. The offset from
							// the crop's top-left corner is kept in image pixels, so the crop does
							// not jump to the pointer when the drag begins.
							if ( e.X > crop_rect_mark.Left && e.X < crop_rect_mark.Right && e.Y > crop_rect_mark.Top && 
								e.Y < crop_rect_mark.Bottom && canMoveAllMark )
							{
								canMoveCrop = true;
								if (canMoveAllMark)
									this.Cursor = Cursors.SizeAll;

								Point p = new Point( 0, 0 );
								p.X = (int)( ( startPoint.X + e.X - destX ) * ratioZoom);
								p.Y = (int)( ( startPoint.Y + e.Y - destY ) * ratioZoom );
								if ( p.X >= 0 && p.X < srcImgProcess.Width &&
									p.Y >= 0 && p.Y < srcImgProcess.Height )
								{
									cropDistanceX = p.X - cropRect.X;
									cropDistanceY = p.Y - cropRect.Y;
								}
							}
							else
							{								
								canMoveCrop = false;
								// Outside the crop, a drag pans instead, gated by canPan rather
								// than boundPan.
								if ( canPan == true )
								{
									HandPtr = CursorHandDown.GetHicon();
									this.Cursor = new Cursor( HandPtr );
									DestroyIcon(HandPtr);
								}
								else
									this.Cursor = Cursors.Default;
							}    
						}						
					}

                    //Magnify Selected
                    if (showMagnify & magSelect)
                    {
						this.Cursor = System.Windows.Forms.Cursors.Default;
						lblMag.ImageIndex = 2;
						// A press in magnifier pick mode gives the crop back if lblMag_Click had
						// hidden it.
						if (hideDrawCrop)
						{
                            AddCropMark();
							hideDrawCrop = false;
							drawCrop = true;
							canMoveAllMark = true;
							ViewScreen();
						}

						magSelect = false;
					}

				}
				else
				{
					showEyeDrop = false;
				}
			}
			base.OnMouseDown (e);
		}

		/// <param name="e"></param>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			if ( srcImgProcess != null ) 
			{

				if ( showEyeDrop )
				{
					actualImagePoint.X = (int)( ( startPoint.X + e.X - destX ) * ratioZoom);
					actualImagePoint.Y = (int)( ( startPoint.Y + e.Y - destY ) * ratioZoom );
					try
					{
						if ( actualImagePoint.X >= 0 && actualImagePoint.X < srcImgProcess.Width &&
							actualImagePoint.Y >= 0 && actualImagePoint.Y < srcImgProcess.Height )	
						{
							HandPtr = CursorEyeDrop.GetHicon();
							this.Cursor = new Cursor( HandPtr );
							DestroyIcon(HandPtr);
						}
					}
					catch
					{
						this.Cursor = Cursors.Default;
					}
				}


				if ( !showEyeDrop && magSelect==false )
				{
					if ( e.Button == MouseButtons.Left )
					{
						int x = downPoint.X - e.X;
						int y = downPoint.Y - e.Y;
						if ( drawCrop )
						{
							if ( canMoveCrop & canMoveAllMark)
							{
								// Pointer to image pixels minus the stored grab offset; the result
								// is then clamped so the crop stays inside the image without
								// changing size.
								cropRect.X = (int)( ( startPoint.X + e.X - destX ) * ratioZoom ) - cropDistanceX;
								cropRect.Y = (int)( ( startPoint.Y + e.Y - destY ) * ratioZoom ) - cropDistanceY;
								
								if ( cropRect.X < 0 ) 
									cropRect.X = 0;
								if ( cropRect.Y < 0 ) 
									cropRect.Y = 0;

								if ( cropRect.Right > srcImgProcess.Width ) 
									cropRect.X = srcImgProcess.Width - cropRect.Width;

								if ( cropRect.Bottom > srcImgProcess.Height ) 
									cropRect.Y = srcImgProcess.Height - cropRect.Height;

								// CropArea recomputes the screen rectangle from the moved crop
								// before the dashed preview is drawn.
								CropArea();
								DrawCroping();
							}
							else if ( canPan )
							{
								downPoint = e.Location;
								Pan( x, y );
							}
						}
						else 
						{
							if ( boundPan )
							{
								downPoint = e.Location;
								Pan( x, y );
							}
						}
					}

					if ( e.Button == MouseButtons.None )
					{
						if ( drawCrop )
						{
                            
							if ( e.X > crop_rect_mark.Left && e.X < crop_rect_mark.Right && e.Y > crop_rect_mark.Top && 
								e.Y < crop_rect_mark.Bottom && canMoveAllMark)
							{
								if ( canMoveAllMark)
									this.Cursor = Cursors.SizeAll;
							}
							else if ( canPan )
							{
								HandPtr = CursorHandOn.GetHicon();
								this.Cursor = new Cursor( HandPtr );
								DestroyIcon(HandPtr);
							}
							else
							{
								this.Cursor = Cursors.Default;
							}
						}	
						else
						{
							if ( e.X > destX && e.X < destX + newWidth && e.Y > destY && 
								e.Y < destY + newHeight && canPan )
							{
								HandPtr = CursorHandOn.GetHicon();
                                this.Cursor = new Cursor( HandPtr );
								DestroyIcon(HandPtr);
							}
							else
							{
								this.Cursor = Cursors.Default;
							}
						}
					}
				}

				if ( showMagnify && magSelect == true)
				{
					HandPtr = CursorMagnify.GetHicon();
					this.Cursor = new Cursor( HandPtr );
					DestroyIcon(HandPtr);

					actualImagePoint.X = (int)((startPoint.X + e.X - destX) * ratioZoom);
					actualImagePoint.Y = (int)((startPoint.Y + e.Y - destY) * ratioZoom);
					// The magnifier is centred 10 image pixels down and right of the pointer; the
					// window is re-cut and the whole frame recomposed on every move.
					actualImagePoint.X += 10;
					actualImagePoint.Y += 10;

					magPoint.X = actualImagePoint.X;
					magPoint.Y = actualImagePoint.Y;
					bmpMagnify = GetMagnifyImage(ImageProcess.Clone(srcImgProcess));
					ViewScreen();
					
				}
			}
			base.OnMouseMove (e);
		}

		/// <param name="e"></param>
		protected override void OnMouseUp( MouseEventArgs e )
		{
			if ( srcImgProcess != null ) 
			{
				// Only a whole-crop move is finalized here; handle drags report through the handle
				// label's own MouseUp.
				if ( e.Button == MouseButtons.Left )
				{
					if ( drawCrop )
					{
						if ( canMoveCrop )
						{
							ViewScreen();
							try
							{
								this.cropPointChangeHandler( cropRectSource, null );
							}
							catch {}
						}
					}
				}
			}
			base.OnMouseUp (e);
		}

		/// <param name="e"></param>
		protected override void OnSizeChanged(EventArgs e)
		{
			// A resize recomputes the zoom for the fit modes and moves the live label back to its
			// corner.
			base.OnSizeChanged (e);
			ViewDisplay(viewMode);
			SetLivePosition();
		}
		public event ActualPointChange Point_Change
		{
			// Subscribers receive the picked pixel as a boxed Point in the sender argument and
			// null event arguments.
			add { pointChangeHandler += value; }
			remove { pointChangeHandler -= value; }
		}
		public event CropPoint_Change CropPointChange
		{
			add { cropPointChangeHandler += value; }
			remove { cropPointChangeHandler -= value; }
		}
		public delegate void ActualPointChange( object sender, EventArgs e );
		public delegate void CropPoint_Change( object sender, EventArgs e );

		public enum TextAlignment
		{
			Left = 0,
			Center = 1,
			Right = 2
		}

		/// <summary>
		/// ZoomPercent is handled the same way as Zoom everywhere in this class.
		/// </summary>
		public enum ViewType
		{
			FitPage, 
			FitWidth, 
			FitHeight, 
			Actual, 
			Zoom,
			ZoomPercent
		}


		#region Alert Message
		[Category("Alert Message")]
		[Bindable(true)]
		public ContentAlignment AlertLabelAlignment
		{
			get { return alertLabelAlignment; }
			set { alertLabelAlignment = value; }
		}
		[Category("Alert Message")]
		[Bindable(true)]
		public Size AlertLabelBorderSize
		{
			get { return alertLabelBorderSize; }
			set { alertLabelBorderSize = value; }
		}
		[Category("Alert Message")]
		[Bindable(true)]
		[DefaultValue(typeof(Color), "Black")]
		public Color AlertLabelBackColor
		{
			get { return alertBackColor; }
			set
			{
				alertBackColor = value;
				Invalidate();
			}
		}
		[Bindable(true)]
		[Category("Alert Message")]
		[DefaultValue(ShapeBorderStyles.ShapeBSNone)]
		[Description("Style of border to be drawn around control")]
		public ShapeBorderStyles AlertShapeBorderStyle
		{
			get { return alertBorderStyle; }
			set
			{
				alertBorderStyle = value;
				Invalidate();
			}
		}
		[Category("Alert Message")]
		[Description("The border color of the control.")]
		[DefaultValue(typeof(Color), "White")]
		public Color AlertBorderColor
		{
			get { return alertBorderColor; }
			set
			{
				alertBorderColor = value;
				Invalidate();
			}
		}
		[Bindable(true)]
		[Category("Alert Message")]
		[DefaultValue(125)]
		[Description("The alpha value used to blend the control's background. Valid values are 0 through 255.")]
		public int AlertOpacity
		{
			get { return alertOpacity; }
			set
			{
				alertOpacity = value;
				Invalidate();
			}
		}
		[Bindable(true)]
		[Category("Alert Message")]
		[Description("Radius of rounded borders")]
		public int AlertRadius
		{
			get { return alertRadius; }
			set
			{
				alertRadius = value;
				Invalidate();
			}
		}
		[Bindable(true)]
		[Category("Alert Message")]
		[Description("Message")]
		public string AlertCaption
		{
			get { return alertText; }
			set
			{
				alertText = value;
				Invalidate();
			}
		}
		[Category("Alert Message")]
		[Bindable(true)]
		[Description("Label Font")]
		public Font AlertLabelFont
		{
			get { return alertLabelFont; }
			set
			{
				alertLabelFont = value;
				Invalidate();
			}
		}
		[Category("Alert Message")]
		[Bindable(true)]
		[Description("Label Fore Color")]
		public Color AlertLabelForeColor
		{
			get { return alertLabelForeColor; }
			set
			{
				alertLabelForeColor = value;
				Invalidate();
			}
		}

		[Bindable(true)]
		[Category("Alert Message")]
		[Description("Dimmed Color")]
		public Color AlertDimmedColor
		{
			get { return alertDimmedColor; }
			set
			{
				alertDimmedColor = value;
				Invalidate();
			}
		}
		[Bindable(true)]
		[Category("Alert Message")]
		[Description("Text alignment")]
		[DefaultValue(ContentAlignment.MiddleCenter)]
		public ContentAlignment AlertLabelTextAlignment
		{
			get { return alertTextAlign; }
			set{ alertTextAlign = value;}
		}
		/// <summary>
		/// Composes an alert-only frame with no image content and assigns it to Image; grid and
		/// counter are added only when ClearImage is set. Each call forces the alert to the centre,
		/// overwriting AlertLabelAlignment, and hides the crop handles.
		/// </summary>
		public void AlertMessage()
		{
			if ( showAlert )
			{
				if ( markAdded ) visibleCropMark( false );
				Bitmap img = new Bitmap( this.Width, this.Height );
				Graphics g = Graphics.FromImage( img );

				PaintEventArgs pe = new PaintEventArgs( g, new System.Drawing.Rectangle(0,0,100,100) );
				alertLabelAlignment = ContentAlignment.MiddleCenter;
				AlertDrawLabel( pe );
				if ( isClearImage )
				{
					if ( drawGrid ) 
						Grid( g );
					if ( showLabel ) 
						DrawLabel( pe );
				}
			
				g.Dispose();
				pe.Dispose();

				Image = ImageProcess.Clone( img );

				if ( img != null )
				{
					img.Dispose();
					img = null;
				}
			}
		}
		/// <param name="msg"></param>
		public void AlertMessage( string msg )
		{
			// Stores the text and enables the alert before drawing it.
			alertText = msg;
			showAlert = true;
			AlertMessage();
		}
		/// <param name="pe"></param>
		private void AlertDrawLabel( PaintEventArgs pe )
		{
			// Smoothing is switched to anti-alias for the rounded shape and restored after, so
			// later drawing on the same Graphics is unaffected.
			SmoothingMode smooth = pe.Graphics.SmoothingMode;
			pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			if ( alertBorderStyle == ShapeBorderStyles.ShapeBSFixedSingle )
			{
				AlertDrawBorder( pe.Graphics );
			}
			SizeF sz = pe.Graphics.MeasureString( alertText, alertLabelFont );
			// The box width follows the text, measured width plus 10, while the height stays at
			// the configured value, 50 by default.
			alertLabelBorderSize.Width = (int)(sz.Width) + 10;

			AlertDrawLabelBackground( pe.Graphics );
			AlertDrawText( pe );
			pe.Graphics.SmoothingMode = smooth;
		}
		/// <param name="g"></param>
		private void AlertDrawBorder( Graphics g )
		{
			AlertSetLocation();
			Rectangle rect = new Rectangle( alertLocation.X, alertLocation.Y, alertLabelBorderSize.Width, alertLabelBorderSize.Height );
			rect.Width -= 1;
			rect.Height -= 1;

			using ( GraphicsPath path = AlertGetPath( rect, alertRadius ) )
			{
				using ( Pen p = new Pen( alertBorderColor ) )
				{
					g.DrawPath( p, path );
				}
			}
		}
		/// <summary>
		/// Places the box 20 px in from the edges for the given alignment and records its bounds in
		/// alertIrect. Example for MiddleCenter in an 800 px wide control with a 110 px box: x is
		/// 400 - 55 = 345.
		/// </summary>
		private void AlertSetLocation()
		{
			int space = 20;
			int hh = this.Width >> 1;
			int vh = this.Height >> 1;
			switch ( alertLabelAlignment ) 
			{
				case ContentAlignment.TopLeft:
					alertLocation = new Point( space, space );
					break;
				case ContentAlignment.TopCenter:
					alertLocation = new Point( hh - (alertLabelBorderSize.Width >> 1), space );
					break;
				case ContentAlignment.TopRight:
					alertLocation = new Point( this.Width - ( alertLabelBorderSize.Width + space ), space );
					break;
				case ContentAlignment.MiddleLeft:
					alertLocation = new Point( space, vh - ( alertLabelBorderSize.Height >> 1 ) );
					break;
				case ContentAlignment.MiddleCenter:
					alertLocation = new Point( hh - ( alertLabelBorderSize.Width >> 1), 
						vh - ( alertLabelBorderSize.Height >> 1 ) );
					break;
				case ContentAlignment.MiddleRight:
					alertLocation = new Point( this.Width - ( alertLabelBorderSize.Width + space ),
						vh - ( alertLabelBorderSize.Height >> 1 ) );
					break;
				case ContentAlignment.BottomLeft:
					alertLocation = new Point( space, this.Height - ( alertLabelBorderSize.Height + space ) );
					break;
				case ContentAlignment.BottomCenter:
					alertLocation = new Point( hh - ( alertLabelBorderSize.Width >> 1), 
						this.Height - ( alertLabelBorderSize.Height + space ) );
					break;
				case ContentAlignment.BottomRight:
					alertLocation = new Point(	this.Width - ( alertLabelBorderSize.Width + space ),
						this.Height - ( alertLabelBorderSize.Height + space ) );
					break;
			}
			Rectangle rec = new Rectangle( alertLocation.X, alertLocation.Y, alertLabelBorderSize.Width, alertLabelBorderSize.Height );
			alertIrect = rec;
		}
		/// <param name="g"></param>
		private void AlertDrawLabelBackground( Graphics g )
		{
			AlertSetLocation();
			Rectangle r = new Rectangle( alertLocation.X, alertLocation.Y, alertLabelBorderSize.Width, alertLabelBorderSize.Height );
			alertIrect = r;
			// The fill is inset by one pixel on each side so it sits inside the border outline.
			r.X += 1;
			r.Y += 1;
			r.Width -= 2;
			r.Height -= 2;

			using ( GraphicsPath path = AlertGetPath( r, alertRadius ) )
			{
				using ( Brush b = new SolidBrush(Color.FromArgb( alertOpacity, alertBackColor ) ) )
				{
					g.FillPath( b, path );
				}
			}
		}

		/// <param name="rc"></param>
		/// <param name="r"></param>
		/// <returns></returns>
		protected GraphicsPath AlertGetPath( Rectangle rc, int r )
		{
			int x		= rc.X;
			int y		= rc.Y;
			int width	= rc.Width;
			int height	= rc.Height;
			r <<= 1;

			GraphicsPath path = new GraphicsPath();

			if ( r > 0 )
			{
				if ( r > height ) r = height;
				if ( r > width ) r = width;

				path.AddArc( x, y, r, r, 180, 90 );	// top left
				path.AddArc( x + width - r, y, r, r, 270, 90 );	// top right
				path.AddArc( x + width - r, y + height - r, r, r, 0, 90 );	// bottom right
				path.AddArc( x, y + height - r, r, r, 90, 90 );	// bottom left
				path.CloseFigure();
			}
			else
			{
				path.AddRectangle( rc );
			}
			return path;
		}
		/// <param name="pe"></param>
		protected void AlertDrawText( PaintEventArgs pe )
		{
			// For MiddleCenter and MiddleRight the text offset is relative to the box and then
			// added to alertLocation; other alignment values keep the previous alertPointX.
			SizeF sz = pe.Graphics.MeasureString( alertText, alertLabelFont );
			alertLabelBorderSize.Width = (int)(sz.Width) + 10;

			switch ( alertTextAlign ) 
			{
				case ContentAlignment.MiddleLeft: 
					alertPointX = alertIrect.X ;
					break;
				case ContentAlignment.MiddleCenter: 
					alertPointX = ( alertIrect.Width - (int)sz.Width ) >> 1 ;
					break;
				case ContentAlignment.MiddleRight: 
					alertPointX = alertIrect.Width - (int)sz.Width;
					break;
			}
			alertPointY = ( alertIrect.Height - (int)sz.Height ) >> 1 ;
			alertTxtRect = new Rectangle( alertPointX + alertLocation.X, alertPointY + alertLocation.Y, (int)sz.Width + 1, (int)sz.Height );

			Brush b = new SolidBrush( alertLabelForeColor );
			Brush bGray = new SolidBrush(alertDimmedColor);
			// A selected box draws its text in the dimmed color.
			if ( alertIsSelected == true )
				pe.Graphics.DrawString( alertText, alertLabelFont, bGray, alertTxtRect );
			else
				pe.Graphics.DrawString( alertText, alertLabelFont, b, alertTxtRect );
		}



        #endregion

        #region StatusMessage

		/// <summary>
		/// StatusMessage resets this to MiddleCenter, but ViewScreen frames use whatever value it
		/// holds.
		/// </summary>
		[Category("Status Message")]
		[Bindable(true)]
		public ContentAlignment StatusLabelAlignment
		{
			get { return statusLabelAlignment; }
			set { statusLabelAlignment = value; }
		}
		[Category("Status Message")]
		[Bindable(true)]
		public Size StatusLabelBorderSize
		{
			get { return statusLabelBorderSize; }
			set { statusLabelBorderSize = value; }
		}
		[Category("Status Message")]
		[Bindable(true)]
		[DefaultValue(typeof(Color), "Black")]
		public Color StatusLabelBackColor
		{
			get { return statusBackColor; }
			set
			{
				statusBackColor = value;
				Invalidate();
			}
		}
		[Category("Status Message")]
		[Bindable(true)]
		[DefaultValue(ShapeBorderStyles.ShapeBSNone)]
		[Description("Style of border to be drawn around control")]
		public ShapeBorderStyles StatusShapeBorderStyle
		{
			get { return statusBorderStyle; }
			set
			{
				statusBorderStyle = value;
				Invalidate();
			}
		}
		[Category("Status Message")]
		[Description("The border color of the control.")]
		[DefaultValue(typeof(Color), "White")]
		public Color StatusBorderColor
		{
			get { return statusBorderColor; }
			set
			{
				statusBorderColor = value;
				Invalidate();
			}
		}
		[Category("Status Message")]
		[Bindable(true)]
		[DefaultValue(125)]
		[Description("The alpha value used to blend the control's background. Valid values are 0 through 255.")]
		public int StatusOpacity
		{
			get { return statusOpacity; }
			set
			{
				statusOpacity = value;
				Invalidate();
			}
		}
		[Category("Status Message")]
		[Bindable(true)]
		[Description("Radius of rounded borders")]
		public int StatusRadius
		{
			get { return statusRadius; }
			set
			{
				statusRadius = value;
				Invalidate();
			}
		}
		[Category("Status Message")]
		[Bindable(true)]
		[Description("Message")]
		public string StatusCaption
		{
			get { return statusText; }
			set
			{
				statusText = value;
				Invalidate();
			}
		}
		[Category("Status Message")]
		[Bindable(true)]
		[Description("Label Font")]
		public Font StatusLabelFont
		{
			get { return statusLabelFont; }
			set
			{
				statusLabelFont = value;
				Invalidate();
			}
		}
		[Category("Status Message")]
		[Bindable(true)]
		[Description("Label Fore Color")]
		public Color StatusLabelForeColor
		{
			get { return statusLabelForeColor; }
			set
			{
				statusLabelForeColor = value;
				Invalidate();
			}
		}
		[Category("Status Message")]
		[Bindable(true)]
		[Description("Dimmed Color")]
		public Color StatusDimmedColor
		{
			get { return statusDimmedColor; }
			set
			{
				statusDimmedColor = value;
				Invalidate();
			}
		}
		[Category("Status Message")]
		[Bindable(true)]
		[Description("Text alignment")]
		[DefaultValue(ContentAlignment.MiddleCenter)]
		public ContentAlignment StatusLabelTextAlignment
		{
			get { return statusTextAlign; }
			set{ statusTextAlign = value;}
		}
		/// <summary>
		/// Same composition as AlertMessage, for the status box. It is also drawn on every
		/// ViewScreen frame while showStatus is true, above the image and the other overlays.
		/// </summary>
		public void StatusMessage()
		{
			if (showStatus)
			{
				if (markAdded) visibleCropMark(false);
				Bitmap img = new Bitmap(this.Width, this.Height);
				Graphics g = Graphics.FromImage(img);

				PaintEventArgs pe = new PaintEventArgs(g, new System.Drawing.Rectangle(0, 0, 100, 100));
				statusLabelAlignment = ContentAlignment.MiddleCenter;
				StatusDrawLabel(pe);
				if (isClearImage)
				{
					if (drawGrid)
						Grid(g);
					if (showLabel)
						DrawLabel(pe);
				}

				g.Dispose();
				pe.Dispose();

				Image = ImageProcess.Clone(img);

				if (img != null)
				{
					img.Dispose();
					img = null;
				}
			}
		}
		/// <param name="msg"></param>
		public void StatusMessage( string msg )
		{
			// Stores the text and enables the status box before drawing it.
			statusText = msg;
			showStatus = true;
			StatusMessage();
		}
		/// <param name="pe"></param>
		private void StatusDrawLabel( PaintEventArgs pe )
		{
			SmoothingMode smooth = pe.Graphics.SmoothingMode;
			pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

			if ( statusBorderStyle == ShapeBorderStyles.ShapeBSFixedSingle )
			{
				StatusDrawBorder( pe.Graphics );
			}
			// Width follows the text, measured width plus 10, as for the alert box.
			SizeF sz = pe.Graphics.MeasureString( statusText, statusLabelFont );
			statusLabelBorderSize.Width = (int)(sz.Width) + 10;

			StatusDrawLabelBackground( pe.Graphics );
			StatusDrawText( pe );
			pe.Graphics.SmoothingMode = smooth;
		}
		/// <param name="g"></param>
		private void StatusDrawBorder( Graphics g )
		{
			StatusSetLocation();
			Rectangle rect = new Rectangle( statusLocation.X, statusLocation.Y, statusLabelBorderSize.Width, statusLabelBorderSize.Height );
			rect.Width -= 1;
			rect.Height -= 1;

			using ( GraphicsPath path = StatusGetPath( rect, statusRadius ) )
			{
				using ( Pen p = new Pen( statusBorderColor ) )
				{
					g.DrawPath( p, path );
				}
			}
		}
		/// <summary>
		/// Same placement rules as AlertSetLocation, with a 20 px margin, writing statusLocation
		/// and statusIrect.
		/// </summary>
		private void StatusSetLocation()
		{
			int space = 20;
			int hh = this.Width >> 1;
			int vh = this.Height >> 1;
			switch ( statusLabelAlignment ) 
			{
				case ContentAlignment.TopLeft:
					statusLocation = new Point( space, space );
					break;
				case ContentAlignment.TopCenter:
					statusLocation = new Point( hh - (statusLabelBorderSize.Width >> 1), space );
					break;
				case ContentAlignment.TopRight:
					statusLocation = new Point( this.Width - ( statusLabelBorderSize.Width + space ), space );
					break;
				case ContentAlignment.MiddleLeft:
					statusLocation = new Point( space, vh - ( statusLabelBorderSize.Height >> 1 ) );
					break;
				case ContentAlignment.MiddleCenter:
					statusLocation = new Point( hh - ( statusLabelBorderSize.Width >> 1), 
						vh - ( statusLabelBorderSize.Height >> 1 ) );
					break;
				case ContentAlignment.MiddleRight:
					statusLocation = new Point( this.Width - ( statusLabelBorderSize.Width + space ),
						vh - ( statusLabelBorderSize.Height >> 1 ) );
					break;
				case ContentAlignment.BottomLeft:
					statusLocation = new Point( space, this.Height - ( statusLabelBorderSize.Height + space ) );
					break;
				case ContentAlignment.BottomCenter:
					statusLocation = new Point( hh - ( statusLabelBorderSize.Width >> 1), 
						this.Height - ( statusLabelBorderSize.Height + space ) );
					break;
				case ContentAlignment.BottomRight:
					statusLocation = new Point(	this.Width - ( statusLabelBorderSize.Width + space ),
						this.Height - ( statusLabelBorderSize.Height + space ) );
					break;
			}
			Rectangle rec = new Rectangle( statusLocation.X, statusLocation.Y, statusLabelBorderSize.Width, statusLabelBorderSize.Height );
			statusIrect = rec;
		}
		/// <param name="g"></param>
		private void StatusDrawLabelBackground( Graphics g )
		{
			StatusSetLocation();
			Rectangle r = new Rectangle( statusLocation.X, statusLocation.Y, statusLabelBorderSize.Width, statusLabelBorderSize.Height );
			statusIrect = r;
			r.X += 1;
			r.Y += 1;
			r.Width -= 2;
			r.Height -= 2;

			using ( GraphicsPath path = StatusGetPath( r, statusRadius ) )
			{
				using ( Brush b = new SolidBrush(Color.FromArgb( statusOpacity, statusBackColor ) ) )
				{
					g.FillPath( b, path );
				}
			}
		}

		/// <param name="rc"></param>
		/// <param name="r"></param>
		/// <returns></returns>
		protected GraphicsPath StatusGetPath( Rectangle rc, int r )
		{
			int x		= rc.X;
			int y		= rc.Y;
			int width	= rc.Width;
			int height	= rc.Height;
			r <<= 1;

			GraphicsPath path = new GraphicsPath();

			if ( r > 0 )
			{
				if ( r > height ) r = height;
				if ( r > width ) r = width;

				path.AddArc( x, y, r, r, 180, 90 );	// top left
				path.AddArc( x + width - r, y, r, r, 270, 90 );	// top right
				path.AddArc( x + width - r, y + height - r, r, r, 0, 90 );	// bottom right
				path.AddArc( x, y + height - r, r, r, 90, 90 );	// bottom left
				path.CloseFigure();
			}
			else
			{
				path.AddRectangle( rc );
			}
			return path;
		}
		/// <param name="pe"></param>
		protected void StatusDrawText( PaintEventArgs pe )
		{
			// Text offset relative to the box for the Middle alignments, then shifted by
			// statusLocation.
			SizeF sz = pe.Graphics.MeasureString( statusText, statusLabelFont );
			statusLabelBorderSize.Width = (int)(sz.Width) + 10;

			switch ( statusTextAlign ) 
			{
				case ContentAlignment.MiddleLeft: 
					statusPointX = statusIrect.X ;
					break;
				case ContentAlignment.MiddleCenter: 
					statusPointX = ( statusIrect.Width - (int)sz.Width ) >> 1 ;
					break;
				case ContentAlignment.MiddleRight: 
					statusPointX = statusIrect.Width - (int)sz.Width;
					break;
			}
			statusPointY = ( statusIrect.Height - (int)sz.Height ) >> 1 ;
			statusTxtRect = new Rectangle( statusPointX + statusLocation.X, statusPointY + statusLocation.Y, (int)sz.Width + 1, (int)sz.Height );

			Brush b = new SolidBrush( statusLabelForeColor );
			Brush bGray = new SolidBrush(statusDimmedColor);
			if ( statusIsSelected == true ) 
				pe.Graphics.DrawString( statusText, statusLabelFont, bGray, statusTxtRect );
			else
				pe.Graphics.DrawString( statusText, statusLabelFont, b, statusTxtRect );
		}

		#endregion

		#region LabelCounter

		[Category("Label Counter")]
		[Bindable(true)]
		public ContentAlignment LabelAlignment
		{
			get { return labelAlignment; }
			set { labelAlignment = value; }
		}
		[Category("Label Counter")]
		[Bindable(true)]
		public Size LabelBorderSize
		{
			get { return labelBorderSize; }
			set { labelBorderSize = value; }
		}
		[Category("Label Counter")]
		[Bindable(true)]
		[DefaultValue(typeof(Color), "Black")]
		public Color LabelBackColor
		{
			get { return _backColor; }
			set
			{
				_backColor = value;
				Invalidate();
			}
		}
		[Category("Label Counter")]
		[Bindable(true)]
		[DefaultValue(ShapeBorderStyles.ShapeBSNone)]
		[Description("Style of border to be drawn around control")]
		public ShapeBorderStyles ShapeBorderStyle
		{
			get { return _borderStyle; }
			set
			{
				_borderStyle = value;
				Invalidate();
			}
		}
		[Category("Label Counter")]
		[Description("The border color of the control.")]
		[DefaultValue(typeof(Color), "White")]
		public Color BorderColor
		{
			get { return _borderColor; }
			set
			{
				_borderColor = value;
				Invalidate();
			}
		}
		[Category("Label Counter")]
		[Bindable(true)]
		[DefaultValue(125)]
		[Description("The alpha value used to blend the control's background. Valid values are 0 through 255.")]
		public int Opacity
		{
			get { return _opacity; }
			set
			{
				_opacity = value;
				Invalidate();
			}
		}
		[Category("Label Counter")]
		[Bindable(true)]
		[Description("Radius of rounded borders")]
		public int Radius
		{
			get { return _radius; }
			set
			{
				_radius = value;
				Invalidate();
			}
		}
		[Category("Label Counter")]
		[Bindable(true)]
		[Description("Text Counter")]
		public string Caption
		{
			// Refresh only repaints the frame already in Image; the new counter text appears on
			// the next frame from ViewScreen or Pan. The same holds for the Invalidate calls in
			// the other label setters.
			get { return _text; }
			set
			{
				_text = value;
				Refresh();
			}
		}
		[Category("Label Counter")]
		[Bindable(true)]
		[Description("Label Font")]
		public Font LabelFont
		{
			get { return labelFont; }
			set
			{
				labelFont = value;
				Invalidate();
			}
		}
		[Category("Label Counter")]
		[Bindable(true)]
		[Description("Label Fore Color")]
		public Color LabelForeColor
		{
			get { return labelForeColor; }
			set
			{
				labelForeColor = value;
				Invalidate();
			}
		}
		[Category("Label Counter")]
		[Bindable(true)]
		[Description("Dimmed Color")]
		public Color DimmedColor
		{
			get { return _dimmedColor; }
			set
			{
				_dimmedColor = value;
				Invalidate();
			}
		}
		[Category("Label Counter")]
		[Bindable(true)]
		[Description("Text alignment")]
		[DefaultValue(ContentAlignment.MiddleCenter)]
		public ContentAlignment LabelTextAlignment
		{
			get { return _textAlign; }
			set{ _textAlign = value;}
		}
		/// <param name="pe"></param>
		private void DrawLabel( PaintEventArgs pe )
		{
			if ( _text != "" )
			{
				SmoothingMode smooth = pe.Graphics.SmoothingMode;
				pe.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

				if ( _borderStyle == ShapeBorderStyles.ShapeBSFixedSingle )
				{
					DrawBorder( pe.Graphics );
				}
				DrawLabelBackground( pe.Graphics );
				DrawText( pe );
				pe.Graphics.SmoothingMode = smooth;
			}
		}
		/// <param name="g"></param>
		private void DrawBorder( Graphics g )
		{
			SetLocation();
			Rectangle rect = new Rectangle( location.X, location.Y, labelBorderSize.Width, labelBorderSize.Height );
			rect.Width -= 1;
			rect.Height -= 1;

			using ( GraphicsPath path = GetPath( rect, _radius ) )
			{
				using ( Pen p = new Pen( _borderColor ) )
				{
					g.DrawPath( p, path );
				}
			}
		}
		/// <summary>
		/// Default TopLeft puts the counter at (20, 20); other alignments use the same 20 px
		/// margin.
		/// </summary>
		private void SetLocation()
		{
			int space = 20;
			int hh = this.Width >> 1;
			int vh = this.Height >> 1;
			switch ( labelAlignment ) 
			{
				case ContentAlignment.TopLeft:
					location = new Point( space, space );
					break;
				case ContentAlignment.TopCenter:
					location = new Point( hh - (labelBorderSize.Width >> 1), space );
					break;
				case ContentAlignment.TopRight:
					location = new Point( this.Width - ( labelBorderSize.Width + space ), space );
					break;
				case ContentAlignment.MiddleLeft:
					location = new Point( space, vh - ( labelBorderSize.Height >> 1 ) );
					break;
				case ContentAlignment.MiddleCenter:
					location = new Point( hh - ( labelBorderSize.Width >> 1), 
						vh - ( labelBorderSize.Height >> 1 ) );
					break;
				case ContentAlignment.MiddleRight:
					location = new Point( this.Width - ( labelBorderSize.Width + space ),
						vh - ( labelBorderSize.Height >> 1 ) );
					break;
				case ContentAlignment.BottomLeft:
					location = new Point( space, this.Height - ( labelBorderSize.Height + space ) );
					break;
				case ContentAlignment.BottomCenter:
					location = new Point( hh - ( labelBorderSize.Width >> 1), 
						this.Height - ( labelBorderSize.Height + space ) );
					break;
				case ContentAlignment.BottomRight:
					location = new Point(	this.Width - ( labelBorderSize.Width + space ),
						this.Height - ( labelBorderSize.Height + space ) );
					break;
			}
			Rectangle rec = new Rectangle( location.X, location.Y, labelBorderSize.Width, labelBorderSize.Height );
			iRect = rec;
		}
		/// <param name="g"></param>
		private void DrawLabelBackground( Graphics g )
		{
			SetLocation();
			Rectangle r = new Rectangle( location.X, location.Y, labelBorderSize.Width, labelBorderSize.Height );
			iRect = r;
			r.X += 1;
			r.Y += 1;
			r.Width -= 2;
			r.Height -= 2;

			using ( GraphicsPath path = GetPath( r, _radius ) )
			{
				using ( Brush b = new SolidBrush(Color.FromArgb( _opacity, _backColor ) ) )
				{
					g.FillPath( b, path );
				}
			}
		}

		/// <param name="rc"></param>
		/// <param name="r"></param>
		/// <returns></returns>
		protected GraphicsPath GetPath( Rectangle rc, int r )
		{
			int x		= rc.X;
			int y		= rc.Y;
			int width	= rc.Width;
			int height	= rc.Height;
			r <<= 1;

			GraphicsPath path = new GraphicsPath();

			if ( r > 0 )
			{
				if ( r > height ) r = height;
				if ( r > width ) r = width;

				path.AddArc( x, y, r, r, 180, 90 );	// top left
				path.AddArc( x + width - r, y, r, r, 270, 90 );	// top right
				path.AddArc( x + width - r, y + height - r, r, r, 0, 90 );	// bottom right
				path.AddArc( x, y + height - r, r, r, 90, 90 );	// bottom left
				path.CloseFigure();
			}
			else
			{
				path.AddRectangle( rc );
			}
			return path;
		}
		/// <param name="pe"></param>
		protected void DrawText( PaintEventArgs pe )
		{
			// For MiddleCenter the text is centred in the box, e.g. a 100 px box with 40 px text
			// gives an offset of 30 before adding location.
			SizeF sz = pe.Graphics.MeasureString( _text, labelFont );
			switch ( _textAlign ) 
			{
				case ContentAlignment.MiddleLeft: 
					pointX = iRect.X ;
					break;
				case ContentAlignment.MiddleCenter: 
					pointX = ( iRect.Width - (int)sz.Width ) >> 1 ;
					break;
				case ContentAlignment.MiddleRight: 
					pointX = iRect.Width - (int)sz.Width;
					break;
			}
			pointY = ( iRect.Height - (int)sz.Height ) >> 1 ;
			txtRect = new Rectangle( pointX + location.X, pointY + location.Y, (int)sz.Width + 1, (int)sz.Height );

			Brush b = new SolidBrush( labelForeColor );
			Brush bGray = new SolidBrush(_dimmedColor);
			if ( _isSelected == true )
				pe.Graphics.DrawString( _text, labelFont, bGray, txtRect );
			else
				pe.Graphics.DrawString( _text, labelFont, b, txtRect );
		}
        #endregion
        #region
        /// <summary>
        /// Setting the value updates the live icon but does not raise LiveViewChanged; only a click
        /// on the label does.
        /// </summary>
        public bool IsLiveView { get => isLiveView; set
            {
				isLiveView = value;
				SetLiveView();
            } }

		/// <summary>
		/// Icons 0 and 2 are the resting images for on and off; 1 and 3 are their hover variants.
		/// </summary>
		private void SetLiveView()
        {
			if ( isLiveView)
				lblLive.ImageIndex = 0;
			else
				lblLive.ImageIndex = 2;
		}
		private void lblLive_MouseLeave(object sender, EventArgs e)
		{
			SetLiveView();
			
		}

		private void lblLive_MouseHover(object sender, EventArgs e)
		{
			if (isLiveView)
				lblLive.ImageIndex = 1;
			else
				lblLive.ImageIndex = 3;
		}
		/// <summary>
		/// Toggles the state, reports it as the sender, and shows the hover icon because the
		/// pointer is still over the label.
		/// </summary>
		private void lblLive_Click(object sender, EventArgs e)
		{
			isLiveView = !isLiveView;
			// The new live state is passed as the sender, to the listener if there is one.
			liveViewChangedHandler?.Invoke(isLiveView, null);
			if (isLiveView)
				lblLive.ImageIndex = 1;
			else
				lblLive.ImageIndex = 3;

		}

		public event Image_Changed ImageChanged
		{
			add { imageChangedHandler += value; }
			remove { imageChangedHandler -= value; }
		}

		public event LiveView_Changed LiveViewChanged
		{
			add { liveViewChangedHandler += value; }
			remove { liveViewChangedHandler -= value; }
		}
		public delegate void Image_Changed(object sender, EventArgs e);
		public delegate void LiveView_Changed(object sender, EventArgs e);

		#endregion

		#region Control Mag Box

		private void lblMag_MouseHover(object sender, EventArgs e)
        {
			if (magSelect == false)
				lblMag.ImageIndex = 3;
		}

		private void lblMag_MouseLeave(object sender, EventArgs e)
		{
			if(magSelect == false)
				lblMag.ImageIndex = 2;
		}
		/// <summary>
		/// Entering pick mode hides and disables the crop, removes its handles, and sets
		/// hideDrawCrop so a later pick press can restore it. A second click here only puts the
		/// default cursor back.
		/// </summary>
		private void lblMag_Click(object sender, EventArgs e)
		{

			magSelect = !magSelect;
			if (magSelect)
			{
				lblMag.ImageIndex = 3;
				if (drawCrop && hideDrawCrop == false)
				{
					hideDrawCrop = true;
					drawCrop = false;
					canMoveAllMark = false;
                    canMoveCrop = false;
                    RemoveCropMark();
					
				}
                HandPtr = CursorMagnify.GetHicon();
                this.Cursor = new Cursor(HandPtr);
                DestroyIcon(HandPtr);
			}
			else
				this.Cursor = System.Windows.Forms.Cursors.Default;

		}


		private void lblMove_MouseHover(object sender, EventArgs e)
		{
			if(magmoveSelect == false)
				lblMove.ImageIndex = 1;
		}

		private void lblMove_MouseLeave(object sender, EventArgs e)
		{
			if(magmoveSelect == false)
				lblMove.ImageIndex = 0;
		}

		/// <summary>
		/// The press point is stored in grip coordinates; as the grip moves with the panel, each
		/// MouseMove delta from it is the distance to shift.
		/// </summary>
		private void lblMove_MouseDown(object sender, MouseEventArgs e)
		{
			if (showMagnify && e.Button == MouseButtons.Left)
			{      
				MagToolPositionClick = new Point(e.X,e.Y);
				magmoveSelect = true;
			}
		}

		private void lblMove_MouseUp(object sender, MouseEventArgs e)
		{
			if ((e.Button == MouseButtons.Left) && showMagnify && magmoveSelect == true)
			{
				magmoveSelect = false;
			}
		}

		private void lblMove_MouseMove(object sender, MouseEventArgs e)
		{
			if ((e.Button == MouseButtons.Left) && showMagnify && magmoveSelect == true)
			{

				// The panel is kept fully inside the control, using the current magnifier size.
				magLocal.X += (e.Location.X - MagToolPositionClick.X);
				magLocal.Y += (e.Location.Y - MagToolPositionClick.Y);
				if (magLocal.X < 0)
					magLocal.X = 0;
				if (magLocal.X > this.Width - magSize.Width)
					magLocal.X = this.Width - magSize.Width;
				if (magLocal.Y < 0)
					magLocal.Y = 0;
				if (magLocal.Y > this.Height - magSize.Height)
					magLocal.Y = this.Height - magSize.Height;

				pnMagnify.Location = magLocal;

			}

		}

		private void lblMagResize_MouseDown(object sender, MouseEventArgs e)
		{
			if (showMagnify && e.Button == MouseButtons.Left)
			{
				magResizeSelect = true;

				MagToolPositionClick = new Point(e.X, e.Y);
			}
		}

		private void lblMagResize_MouseUp(object sender, MouseEventArgs e)
		{
			if ((e.Button == MouseButtons.Left) && showMagnify  && magResizeSelect == true)
			{
				magResizeSelect = false;
			}

		}

		/// <summary>
		/// The panel grows by the pointer's offset from the press point, at least magSizeMin per
		/// side and no further than the control edge. The grip is then moved back to the
		/// bottom-right corner. Each size change arms tmMagGet through pnMagnify_SizeChanged.
		/// </summary>
		private void lblMagResize_MouseMove(object sender, MouseEventArgs e)
		{
            if ((e.Button == MouseButtons.Left) && showMagnify && magResizeSelect == true)
			{
				magSize.Width += (e.Location.X - MagToolPositionClick.X);
				magSize.Height += (e.Location.Y - MagToolPositionClick.Y);
				if (magSize.Width < magSizeMin)
					magSize.Width = magSizeMin;
				if (magSize.Height < magSizeMin)
					magSize.Height = magSizeMin;
				if (this.Width < pnMagnify.Location.X + magSize.Width)
					magSize.Width = this.Width - pnMagnify.Location.X;
				if (this.Height < pnMagnify.Location.Y + magSize.Height)
					magSize.Height = this.Height - pnMagnify.Location.Y;

				pnMagnify.Size = magSize;
				lblMagResize.Location = new Point(magSize.Width - lblMagResize.Width - 2, magSize.Height - lblMagResize.Height - 2);
			}
		}

		private void lblMagResize_MouseHover(object sender, EventArgs e)
		{
			this.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
		}

		private void lblMagResize_MouseLeave(object sender, EventArgs e)
		{
			this.Cursor = Cursors.Default;
		}

		/// <summary>
		/// Adds the panel to the control and lays out the grips: move and magnifier toggle side by
		/// side 4 px from the top-left, resize grip 2 px from the bottom-right corner.
		/// </summary>
		private void InitMagnify()
        {
			pnMagnify.Size = magSize;
			this.Controls.Add(pnMagnify);
			pnMagnify.Controls.Add(lblMove);
			pnMagnify.Controls.Add(lblMag);
			pnMagnify.Controls.Add(lblMagResize);
			int padding = 4;
			lblMove.Location = new Point(padding, padding);
			lblMag.Location = new Point(lblMove.Location.X + 1 + lblMove.Width, lblMove.Location.Y);
			lblMagResize.Location = new Point(pnMagnify.Width - lblMagResize.Width - 2, pnMagnify.Height - lblMagResize.Height - 2); 
			pnMagnify.Visible = showMagnify;
		}
        #endregion

        #region Mag Left
        /// <summary>
        /// Only resizes made with the grip while the magnifier is on start the timer that re-cuts
        /// the magnified image.
        /// </summary>
        private void pnMagnify_SizeChanged(object sender, EventArgs e)
        {
			if(showMagnify && magResizeSelect)
				tmMagGet.Enabled = true;
        }

        private void tmMagGet_Tick(object sender, EventArgs e)
        {
			// The timer switches itself off first, so each arming produces a single re-cut at the
			// new size.
			tmMagGet.Enabled = false;
			bmpMagnify = GetMagnifyImage(ImageProcess.Clone(srcImgProcess));
			pnMagnify.BackgroundImage = DrawMagBoder(bmpMagnify);
		}

		/// <param name="bmp"></param>
		/// <returns></returns>
		private Bitmap DrawMagBoder(Bitmap bmp)
        {
            // The 2 px green border is drawn into the given bitmap itself, which is returned; it
            // uses the panel size, so it lines up with the panel edges when the bitmap matches the
            // panel.
            Graphics g = Graphics.FromImage(bmp);
            int padding = 4;
            float borderSize = padding / 2f;
            RectangleF rect = new RectangleF(1, 1, pnMagnify.Width-2, pnMagnify.Height-2);
            Brush colbrush = new SolidBrush(Color.FromArgb( 255, 0, 200, 0));
            g.DrawRectangle(new Pen(colbrush, borderSize), rect.X, rect.Y, rect.Width, rect.Height);
			return bmp;
		}
		#endregion

		private void pnMagnify_MouseMove(object sender, MouseEventArgs e)
        {

        }
    }
}
