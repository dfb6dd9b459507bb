/*
 * A PictureBox that shows one tile for a pair of pages, left and right, each optionally tied to an
 * image file. ThreadGenThumbnail and GenThumbnail(bool) scale each page through CreateThumbnail
 * and apply its stored rotate or flip. They then merge both pages into DoubleThumb with
 * CreateDoubleThumb, or pick a placeholder resource when the item is new. Display rebuilds the
 * whole Image through DrawThumb, and the setters of Index, Selected, IsReplaceItem and
 * EnableCapture call it, so changing any of them repaints at once. thumbCreated records whether a
 * build finished, and a click retries the build before selecting the tile.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.IO;
using Images = Process.Imaging.Image;

namespace ThumbPagesControl {
    public class cThumb : PictureBox {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// A struct, so pageLeft and pageRight are changed in place through the fields themselves;
        /// a copy taken from them would not write back.
        /// </summary>
        public struct Pages {
            public string Name;
            public int Number;
            public FileInfo ThumbFile;
            public Bitmap ThumbBitmap;
        }

        /// <summary>
        /// Chooses the placeholder a new item shows: BookDriveCapture uses NewDisable, any other
        /// mode uses LoadWaiting.
        /// </summary>
        public enum ThumbMode
        {
            BookDriveCapture = 0,
            BookDriveEditor
        }

        Pages pageLeft = new Pages();
        Pages pageRight = new Pages();

        /// <summary>
        /// Applied to each page thumbnail after scaling and before the two are merged; setting them
        /// does not rebuild anything until the next GenThumbnail.
        /// </summary>
        RotateFlipType leftRotate;
        RotateFlipType rightRotate;

        private int startPosition;
        private int index;
        private int book_index;
        private bool isNewItem = false;
        private bool isReplace = false;
        private bool isSelected = false;
        private bool enableCapture = false;

        /// <summary>
        /// Optional in-memory sources. GenThumbnail(true) uses them in place of the files, then
        /// sets them to null, so each bitmap serves a single build.
        /// </summary>
        public Bitmap bmpLeft = null;
        public Bitmap bmpRight = null;

        ThumbMode thumbMode;

        /// <summary>
        /// The merged two-page image drawn over the tile. BothThumb can supply it from outside and
        /// marks thumbCreated, so OnClick skips the rebuild.
        /// </summary>
        Bitmap DoubleThumb;
        bool thumbCreated = false;
        private int pageCount;
        private Color foreColor = Color.Black;
        /// <summary>
        /// Count of 'a' characters that first fill 100 pixels in the label font; 0 means not
        /// measured yet, and DrawThumb measures it on first use.
        /// </summary>
        private int maxLabel = 0;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // PictureThumb
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(200, 100);

            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Constructors
        public cThumb() {           
            InitializeComponent();
        }

        public cThumb(System.ComponentModel.IContainer container) {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Marks the item as new, so the build shows a placeholder instead of page images; setting
        /// Index already repaints once before the thumbnail exists.
        /// </summary>
        public cThumb(int itemIndex, Size size) {
            Size = size;
            Index = itemIndex;
            IsNewItem = true;

            GenThumbnail();
        }

        public cThumb(int itemIndex, Size size, ThumbMode mode) {
            Size = size;
            Index = itemIndex;
            IsNewItem = true;
            thumbMode = mode;

            GenThumbnail();
        }

        /// <summary>
        /// A path that does not exist is skipped and leaves that side's ThumbFile null, so the side
        /// stays empty and pageCount counts only existing files.
        /// </summary>
        public cThumb(String FileLeft, String FileRight, Size size) {
            if (File.Exists(FileLeft)) {
                pageLeft.ThumbFile = new FileInfo(FileLeft);
                pageLeft.Name = pageLeft.ThumbFile.Name;
            }
            if (File.Exists(FileRight)) {
                pageRight.ThumbFile = new FileInfo(FileRight);
                pageRight.Name = pageRight.ThumbFile.Name;
            }
            Size = size;

            GenThumbnail();
        }

        public cThumb(int itemIndex, String FileLeft, String FileRight, Size size) {
            Size = size;
            Index = itemIndex;

            if (File.Exists(FileLeft)) {
                pageLeft.ThumbFile = new FileInfo(FileLeft);
                pageLeft.Name = pageLeft.ThumbFile.Name;
            }
            if (File.Exists(FileRight)) {
                pageRight.ThumbFile = new FileInfo(FileRight);
                pageRight.Name = pageRight.ThumbFile.Name;
            }
            GenThumbnail();
        }
        #endregion

        #region Property methods

        /// <summary>
        /// The FileLeft and FileRight setters ignore missing paths, so a bad name keeps the old
        /// file. Names are then refreshed and Display repaints the labels without rescaling any
        /// images.
        /// </summary>
        public void RenameThumb(string left, string right)
        {
            FileLeft = left;
            FileRight = right;
            if(pageLeft.ThumbFile != null)
                pageLeft.Name = pageLeft.ThumbFile.Name;
            if (pageRight.ThumbFile != null)
                pageRight.Name = pageRight.ThumbFile.Name;
            Display();
        }

        public RotateFlipType RotateLeft {
            get {
                return leftRotate;
            }
            set { leftRotate = value; }
        }
        public RotateFlipType RotateRight {
            get {
                return rightRotate;
            }
            set { rightRotate = value; }
        }

        public int StartPosition {
            get { return startPosition; }
            set { startPosition = value; }
        }

        public int Index {
            get { return index; }
            set {
                index = value;
                Display();
            }
        }

        public int BookIndex {
            get { return book_index; }
            set { book_index = value; }
        }

        public bool IsNewItem {
            get { return isNewItem; }
            set { isNewItem = value; }
        }

        public bool IsReplaceItem {
            get { return isReplace; }
            set { 
                isReplace = value;
                Display();
            }
        }

        public bool Selected {
            get { return isSelected; }
            set {
                isSelected = value;
                Display();
            }
        }

        public bool EnableCapture {
            get { return enableCapture; }
            set {
                enableCapture = value;
                Display();
            }
        }

        /// <summary>
        /// Returns the full path, or null when no file is set. The setter silently ignores null,
        /// empty or nonexistent paths.
        /// </summary>
        public String FileLeft {
            get {
                if (pageLeft.ThumbFile != null) {
                    return pageLeft.ThumbFile.FullName;
                }
                else
                    return null;
            }
            set {
                if (value != null && value != "" && File.Exists(value)) {
                    pageLeft.ThumbFile = new FileInfo(value);
                }
            }
        }

        public String FileRight {
            get {
                if (pageRight.ThumbFile != null) {
                    return pageRight.ThumbFile.FullName;
                }
                else
                    return null;
            }
            set {
                if (value != null && value != "" && File.Exists(value)) {
                    pageRight.ThumbFile = new FileInfo(value);
                }
            }
        }

        public ThumbMode ThumbModeSelect
        {
            set { thumbMode = value; }
            get { return thumbMode; }
        }

        /// <summary>
        /// Write-only; stores the result of Images.Clone for the next GenThumbnail(true) to
        /// consume.
        /// </summary>
        public Bitmap BmpLeft
        {
            set { bmpLeft = Images.Clone(value); }
        }

        public Bitmap BmpRight
        {
            set { bmpRight = Images.Clone(value); }
        }

        public String PageLeftName {
            get {
                return pageLeft.Name;
            }
            set { pageLeft.Name = value; }
        }

        public String PageRightName {
            get {
                return pageRight.Name;
            }
            set { pageRight.Name = value; }
        }

        public int PageLeftNumber {
            get {
                return pageLeft.Number;
            }
            set { pageLeft.Number = value; }
        }

        public int PageRightNumber {
            get {
                return pageRight.Number;
            }
            set { pageRight.Number = value; }
        }

        /// <summary>
        /// The setter does not repaint; the new image appears on the next Display.
        /// </summary>
        public Bitmap BothThumb {
            get {
                return DoubleThumb;
            }
            set {
                DoubleThumb = value;
                thumbCreated = true;
                BackColor = Color.White;
                this.SizeMode = PictureBoxSizeMode.StretchImage;
            }
        }
        #endregion

        #region Thumbnail methods
        /// <summary>
        /// When CreateAlway is true and bmpLeft or bmpRight is set, that side is scaled from memory
        /// instead of its file, but only if the side also has a ThumbFile. Any exception is
        /// swallowed, and thumbCreated is left as it was.
        /// </summary>
        public void GenThumbnail(bool CreateAlway) {
            BackColor = Color.White;
            this.SizeMode = PictureBoxSizeMode.StretchImage;
            try {
                CreateThumbnail c = new CreateThumbnail();

                int nLeft = 0;
                int nRight = 0;

                if (pageLeft.ThumbFile != null) {
                    if (bmpLeft != null && CreateAlway != false)
                    {
                        pageLeft.ThumbBitmap = c.GetThumbnail(bmpLeft);
                        bmpLeft.Dispose();
                        bmpLeft = null;
                        if (leftRotate != RotateFlipType.RotateNoneFlipNone)
                            pageLeft.ThumbBitmap.RotateFlip(leftRotate);
                    }
                    else
                    {
                        pageLeft.ThumbBitmap = c.GetThumbnail(pageLeft.ThumbFile.FullName);
                        if (leftRotate != RotateFlipType.RotateNoneFlipNone)
                            pageLeft.ThumbBitmap.RotateFlip(leftRotate);
                    }
                    nLeft = 1;
                }
                if (pageRight.ThumbFile != null) {
                    if (bmpRight != null && CreateAlway != false)
                    {
                        pageRight.ThumbBitmap = c.GetThumbnail(bmpRight);
                        bmpRight.Dispose();
                        bmpRight = null;
                        if (rightRotate != RotateFlipType.RotateNoneFlipNone)
                            pageRight.ThumbBitmap.RotateFlip(rightRotate);
                    }
                    else
                    {
                        pageRight.ThumbBitmap = c.GetThumbnail(pageRight.ThumbFile.FullName);
                        if (rightRotate != RotateFlipType.RotateNoneFlipNone)
                            pageRight.ThumbBitmap.RotateFlip(rightRotate);
                    }
                    nRight = 1;
                }
                // Number of sides with a file: 0, 1 or 2.
                pageCount = nLeft + nRight;

                Font font = new Font(FontFamily.GenericSansSerif, 8.5f, FontStyle.Regular);

                // A new item shows only a placeholder, and page names are not refreshed from the
                // files.
                if (isNewItem) {
                    if (thumbMode == ThumbMode.BookDriveCapture)
                        DoubleThumb = ThumbPagesControl.Properties.Resources.NewDisable;
                    else
                        DoubleThumb = ThumbPagesControl.Properties.Resources.LoadWaiting;
                }
                else {
                    // Receives both Pages structs and the control's current size, so resizing
                    // needs a rebuild for the merged image to match.
                    CreateDoubleThumb cd = new CreateDoubleThumb(pageLeft, pageRight, Width ,Height);
                    DoubleThumb = cd.Apply(pageLeft.ThumbBitmap, pageRight.ThumbBitmap);
                    if (pageLeft.ThumbFile != null) pageLeft.Name = pageLeft.ThumbFile.Name;
                    if (pageRight.ThumbFile != null) pageRight.Name = pageRight.ThumbFile.Name;
                }
                Display();
            }
            catch{
            }
        }

        /// <summary>
        /// Clearing thumbCreated forces ThreadGenThumbnail to rebuild; the work runs on the calling
        /// thread.
        /// </summary>
        public void GenThumbnail() {
            thumbCreated = false;
            ThreadGenThumbnail();
        }

        /// <summary>
        /// Always reads from the files, never from bmpLeft or bmpRight, and does nothing once a
        /// build has succeeded.
        /// </summary>
        private void ThreadGenThumbnail() {
            if (!thumbCreated) {
                BackColor = Color.White;
                this.SizeMode = PictureBoxSizeMode.StretchImage;
                try {
                    CreateThumbnail c = new CreateThumbnail();

                    int nLeft = 0;
                    int nRight = 0;

                    if (pageLeft.ThumbFile != null) {
                        pageLeft.ThumbBitmap = c.GetThumbnail(pageLeft.ThumbFile.FullName);
                        if (leftRotate != RotateFlipType.RotateNoneFlipNone)
                        {
                            pageLeft.ThumbBitmap.RotateFlip(leftRotate);
                        }                           
                        nLeft = 1;
                    }
                    if (pageRight.ThumbFile != null) {
                        pageRight.ThumbBitmap = c.GetThumbnail(pageRight.ThumbFile.FullName);
                        if (rightRotate != RotateFlipType.RotateNoneFlipNone)
                        {
                            pageRight.ThumbBitmap.RotateFlip(rightRotate);
                        }
                            
                        nRight = 1;
                    }
                    pageCount = nLeft + nRight;

                    Font font = new Font(FontFamily.GenericSansSerif, 8.5f, FontStyle.Regular);

                    if (isNewItem) {
                        if (thumbMode == ThumbMode.BookDriveCapture)
                            DoubleThumb = ThumbPagesControl.Properties.Resources.NewDisable;
                        else
                            DoubleThumb = ThumbPagesControl.Properties.Resources.LoadWaiting;
                    }
                    else {
                        CreateDoubleThumb cd = new CreateDoubleThumb(pageLeft, pageRight, Width, Height);
                        DoubleThumb = cd.Apply(pageLeft.ThumbBitmap, pageRight.ThumbBitmap);
                        if (pageLeft.ThumbFile != null) pageLeft.Name = pageLeft.ThumbFile.Name;
                        if (pageRight.ThumbFile != null) pageRight.Name = pageRight.ThumbFile.Name;
                    }
                    Display();
                    // Set only after Display, so a failure at any step leaves it false and the
                    // next click tries again.
                    thumbCreated = true;
                }
                catch {
                    thumbCreated = false;
                }
            }
        }



        public int PageCount {
            get {
                return pageCount;
            }
            set { pageCount = value; }
        }

        public Color ForColor {
            get {
                return foreColor;
            }
            set { foreColor = value; }
        }

        /// <summary>
        /// Layers are drawn in order, each covering the earlier ones: selection mask, file-name
        /// labels at y 106, DoubleThumb, then the replace and capture overlays. Labels stay visible
        /// only where DoubleThumb leaves them uncovered.
        /// </summary>
        private Bitmap DrawThumb() {
            Bitmap ret = new Bitmap(Width, Height, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(ret);
            g.FillRectangle(new SolidBrush(Color.White), new Rectangle(new Point(5, 5), this.Size));

            Bitmap BitmapMask = null;

            if (isSelected) {
                BitmapMask = ThumbPagesControl.Properties.Resources.Select;
                g.DrawImage(BitmapMask, 0, 0);
            }

            Brush bWhite = new SolidBrush(foreColor);
            Font font = new Font(FontFamily.GenericSansSerif, 8.5f, FontStyle.Regular);

            if (maxLabel == 0) {
                maxLabel = MaxLabel(font, 100, g);
            }
            if (pageLeft.Name != null && pageLeft.Name != "") {
                if (pageLeft.ThumbBitmap != null || DoubleThumb != null) {
                    SizeF horizontalScale = g.MeasureString(pageLeft.Name, font);
                    // A name wider than 100 pixels is shortened, and the shortened form is written
                    // back to the page, so it persists. A 60-pixel name gets x = (100 - 60) / 2 +
                    // 5 = 25, centred in the left 100-pixel slot.
                    if (horizontalScale.Width > 100) {
                        pageLeft.Name = LabelCut(pageLeft.Name, font, maxLabel);
                    }
                    float x = ((100 - horizontalScale.Width)/2) + 5;
                    g.DrawString(pageLeft.Name, font, bWhite, new PointF(x, 106));
                }
            }
            if (pageRight.Name != null && pageRight.Name != "") {
                if (pageRight.ThumbBitmap != null || DoubleThumb != null) {
                    SizeF horizontalScale = g.MeasureString(pageRight.Name, font);
                    if (horizontalScale.Width > 100) {
                        pageRight.Name = LabelCut(pageRight.Name, font, maxLabel);
                    }
                    // Same centring, shifted by half the control width. With Width 210, a 60-pixel
                    // name starts at 25 + 105 = 130.
                    float x = ((100 - horizontalScale.Width) / 2) + (5) + (Width >> 1);
                    g.DrawString(pageRight.Name, font, bWhite, new PointF(x, 106));
                }
            }

            bWhite.Dispose();
            font.Dispose();

            if (DoubleThumb != null) {
                g.DrawImage(DoubleThumb, 0, 0);
            }

            if (isReplace) {
                BitmapMask = ThumbPagesControl.Properties.Resources.NewDisable;
                g.DrawImage(BitmapMask, 0, 0);
            }

            if (enableCapture) {
                BitmapMask = ThumbPagesControl.Properties.Resources.New;
                g.DrawImage(BitmapMask, 0, 0);
            }

            g.Dispose();
            return ret;
        }

        /// <summary>
        /// Keeps the first 2 characters, then "...", then the last maxLabel - 5 characters. With
        /// maxLabel 15 and "scan_page_000123.jpg", this gives "sc...000123.jpg". Shorter names
        /// are returned unchanged.
        /// </summary>
        private string LabelCut(string inString, Font font, int maxLabel) {
            if (maxLabel < 5 || inString.Length < maxLabel - 3)
                return inString;
            // With maxLabel at least 5 and length at least maxLabel - 3, the tail start Length -
            // maxLabel + 5 is at least 2, so head and tail never overlap and both Substring calls
            // stay in range.
            string outString = inString.Substring(0, 2)
                + "..."
                + inString.Substring(inString.Length - maxLabel + 5, maxLabel - 5);
            return outString;
        }

        /// <summary>
        /// Adds one 'a' at a time until the string measures at least width; if 17 letters are the
        /// first to reach 100 pixels, it returns 17. It returns 0 when 99 letters fall short, which
        /// leaves names uncut and makes DrawThumb measure again next time.
        /// </summary>
        private int MaxLabel(Font font, int width, Graphics g) {
            string temp = "";
            int max=0;
            for (int i = 1; i < 100; ++i) {
                temp += "a";
                if (g.MeasureString(temp, font).Width >= width) {
                    max = i;
                    break;
                }
            }
            return max;
        }

        /// <summary>
        /// Rebuilds the full tile from current state, so marks drawn straight onto Image by
        /// DrawIndex or DrawWaiting vanish on the next call.
        /// </summary>
        public void Display() {
            this.Image = DrawThumb();
        }

        /// <summary>
        /// Draws the index and control location in red onto the existing Image in place; any
        /// drawing error is ignored.
        /// </summary>
        public void DrawIndex()
        {
            try
            {
                if (this.Image != null)
                {
                    Graphics g = Graphics.FromImage(this.Image);
                    Brush bRed = new SolidBrush(Color.Red);
                    Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular);
                    g.DrawString(index.ToString() + "/" + this.Location.ToString(), font, bRed, 5, 5);
                    bRed.Dispose();
                    g.Dispose();
                }
            }
            catch { }
        }

        public void DrawWaiting()
        {
            try
            {
                // Draws only while neither page has a thumbnail bitmap yet, as a gray frame inset
                // 4 pixels with a gray caption.
                if (this.Image != null && pageLeft.ThumbBitmap == null && pageRight.ThumbBitmap == null)
                {
                    Graphics g = Graphics.FromImage(this.Image);
                    Brush bGray = new SolidBrush(Color.Gray);
                    Font font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
                    g.DrawRectangle(new Pen(Color.Gray), new Rectangle(4, 4, this.Width - 12 , this.Height - 12));
                    g.DrawString("Chờ load ảnh...", font, bGray, 5, 5);
                    bGray.Dispose();
                    g.Dispose();
                }
            }
            catch { }
        }
        #endregion

        #region Event methods

        /// <summary>
        /// Retries the build if it never ran or last failed, repaints, then sets Selected, whose
        /// setter repaints again with the selection mask.
        /// </summary>
        protected override void OnClick(EventArgs e) {
            base.OnClick(e);
            if (!thumbCreated) {
                ThreadGenThumbnail();
            }
            Display();
            Selected = true;
        }
        #endregion
    }
}
