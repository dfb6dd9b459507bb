/*
 * A vertical column of page-spread thumbnails, grouped under one bar per book, that tracks which
 * spread receives the next captured pair of pages and moves between Normal, New, Insert and
 * Replace capture modes. Spreads come from AddThumb, the AddThumbList overloads or insertThumb,
 * are numbered and named from NamingProperty, and are added to Controls later through BeginInvoke
 * using the thumbBuf and thumbBufArr buffers. Each SetThumb overload fills a spread and then calls
 * ContinueMode, which advances currentThumb according to capMode. changeMode handles mode
 * switches, and when leaving Insert, BatchRename renames the files on disk to match the new order.
 * Capture, mode and scroll logic all work on books[0], so AddBook must run before any spread is
 * added, and NameProp should be set before spreads are numbered.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace ThumbPagesControl
{
    public partial class CaptureThumb : Panel
    {
        /// <summary>
        /// Fixed size of every spread and the vertical step between neighbours. A spread at list
        /// position n sits n * 133 pixels below the first one, for example 266 for the third.
        /// </summary>
        private const int thumbWidth = 212;
        private const int thumbHeight = 133;

        /// <summary>
        /// Receives Destination from the NameProp setter and the list of filled file pairs from
        /// updateFileList.
        /// </summary>
        private FileListManage fileListMan;
        private NamingProperty nameProp;
        private List<FileListManage.BothPages> recentOld;
        private bool selected;
        private bool showControlBar;
        /// <summary>
        /// Cached capture flag that is copied onto whichever spread becomes current. The setter
        /// pushes it to currentThumb and the getter refreshes it from there.
        /// </summary>
        private bool enableCapture;
        /// <summary>
        /// Last file paths given to the control. The parameterless SetThumb writes them into the
        /// current spread, and the list-pages AddThumbList leaves the final pair here.
        /// </summary>
        private string fileLeft;
        private string fileRight;
        /// <summary>
        /// Copied onto a spread by the SetThumb overloads that take files, bitmaps or a spread. The
        /// parameterless SetThumb leaves the spread's rotation as it was.
        /// </summary>
        private System.Drawing.RotateFlipType leftRotate;
        private System.Drawing.RotateFlipType rightRotate;
        private Size ThumbSize;

        /// <summary>
        /// Books in display order. Each book's Thumb list is also its display order, and ReLocation
        /// writes each spread's list position into its Index. Capture and mode code only ever uses
        /// books[0].
        /// </summary>
        public List<BookStruct> books;
        /// <summary>
        /// Single-slot hand-off from the code that creates a spread to AddChildThumb, which runs
        /// later on the UI message loop.
        /// </summary>
        private dThumb thumbBuf;
        /// <summary>
        /// Scroll target last computed by SetScroll, kept so tmReScroll_Tick can apply it again.
        /// </summary>
        private int scrollValue;
        /// <summary>
        /// Book that the string-array SetThumbList worker writes into, set before that thread
        /// starts.
        /// </summary>
        private int bookLoading;

        /// <summary>
        /// Spreads created by one AddThumbList call, added to Controls in one AddRange by
        /// AddChildThumbList. Each AddThumbList call clears it first.
        /// </summary>
        private List<dThumb> thumbBufArr;
        /// <summary>
        /// Null until MarkLastThumb runs, so SetLastThumb requires that call first.
        /// </summary>
        private dThumb lastThumb;
        /// <summary>
        /// Spread last clicked or last filled by a SetThumb overload. SetSelectThumb writes into
        /// it, and ct_MouseClick clears its highlight when another spread is clicked.
        /// </summary>
        private dThumb selectedThumb;
        /// <summary>
        /// Spread that receives the next capture. Only this spread carries EnableCapture, and code
        /// that changes it clears the flag on the old one.
        /// </summary>
        private dThumb currentThumb;
        /// <summary>
        /// Written inside changeMode. ContinueMode, SetScroll, Decrement and Increment branch on
        /// it.
        /// </summary>
        private CaptureMode capMode;
        /// <summary>
        /// True while an empty spread appended for the next capture is waiting at the end of
        /// books[0]. changeMode uses it to decide whether that spread must be removed.
        /// </summary>
        private bool haveNewThumb;
        /// <summary>
        /// When Insert switches to New, this holds the position just before the inserted spread,
        /// clamped at 0.
        /// </summary>
        private int lastInsert;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        /// <summary>
        /// One-shot timer that re-applies scrollValue when a scroll assignment in SetScroll did not
        /// take.
        /// </summary>
        private System.Windows.Forms.Timer tmReScroll;

        /// <summary>
        /// A struct whose fields are all references, so the copy returned by books[i] shares the
        /// same bar and lists. That is why calls like books[i].Thumb.Add change the stored book.
        /// </summary>
        public struct BookStruct
        {
            public ControlBar Bar;
            public List<dThumb> Thumb;
            public List<string> FileOutList;
        }
        /// <summary>
        /// Normal does no automatic advance, New appends an empty spread at the end, Insert puts an
        /// empty spread before the current one, and Replace overwrites existing spreads in order.
        /// </summary>
        public enum CaptureMode {
            Normal, New, Insert, Replace
        }
        /// <summary>
        /// File naming pattern. Destination, Prefix, Start, Digit and Suffix are what Naming,
        /// FileNaming and the numbering code read, where Start is the first page number and Digit
        /// the zero-pad width.
        /// </summary>
        public struct NamingProperty
        {
            public string Destination;
            public string Prefix;
            public int Start;
            public int Digit;
            public string Suffix;
            public int Step;
            public string FileType;
            public bool TurnRightLeft;
        }


        /// <summary>
        /// Parameterless delegate used to marshal work onto the UI thread with Invoke and
        /// BeginInvoke.
        /// </summary>
        public delegate void InvokeDelegate();
        #region declare events
        /// <summary>
        /// Each event stores its subscribers in a private field, and the code raises it by calling
        /// that field directly. The load, selection, add-book and mode events therefore need a
        /// subscriber before the paths that raise them run.
        /// </summary>
        public delegate void loadProgressChanged(object sender, ProgressChangedEventArgs e);
        private loadProgressChanged loadProgressChangedHandler;
        public event loadProgressChanged LoadProgressChanged {
            add {
                loadProgressChangedHandler += value;
            }
            remove {
                loadProgressChangedHandler -= value;
            }
        }
        public delegate void loadCompleted(object sender, EventArgs e);
        private loadCompleted loadCompletedHandler;
        public event loadCompleted LoadCompleted {
            add {
                loadCompletedHandler += value;
            }
            remove {
                loadCompletedHandler -= value;
            }
        }
        public delegate void itemSelect(object sender, EventArgs e);
        private itemSelect itemSelectedHandler;
        public event itemSelect ItemSelected {
            add {
                itemSelectedHandler += value;
            }
            remove {
                itemSelectedHandler -= value;
            }
        }
        public delegate void addBooks(object sender, EventArgs e);
        private addBooks addBooksHandler;
        public event addBooks AddBooks {
            add {
                addBooksHandler += value;
            }
            remove {
                addBooksHandler -= value;
            }
        }
        public delegate void removeBooks(object sender, EventArgs e, int index);
        private removeBooks removeBooksHandler;
        public event removeBooks RemoveBooks {
            add {
                removeBooksHandler += value;
            }
            remove {
                removeBooksHandler -= value;
            }
        }

        public delegate void loadStart(object sender, EventArgs e, int index);
        private loadStart loadStartHandler;
        public event loadStart LoadStart
        {
            add {
                loadStartHandler += value;
            }
            remove {
                loadStartHandler -= value;
            }
        }

        public delegate void commandSetting(object sender, EventArgs e, int index);
        private commandSetting commandSettingHandler;
        public event commandSetting CommandSetting {
            add {
                commandSettingHandler += value;
            }
            remove {
                commandSettingHandler -= value;
            }
        }
        public delegate void commandBookRename(object sender, EventArgs e, int index);
        private commandBookRename commandBookRenameHandler;
        public event commandBookRename CommandBookRename {
            add
            {
                commandBookRenameHandler += value;
            }
            remove
            {
                commandBookRenameHandler -= value;
            }
        }
        /// <summary>
        /// The first argument carries the new mode instead of a sender.
        /// </summary>
        public delegate void captureModeChanged(CaptureMode mode, EventArgs e);
        private captureModeChanged captureModeChangedHandler;
        public event captureModeChanged CaptureModeChanged {
            add {
                captureModeChangedHandler += value;
            }
            remove {
                captureModeChangedHandler -= value;
            }
        }
        /// <summary>
        /// ContinueMode passes the current spread's EnableCapture value, boxed, in the sender
        /// position.
        /// </summary>
        public delegate void captureEnabled(object sender, EventArgs e);
        private captureEnabled captureEnabledHandler;
        public event captureEnabled CaptureEnabled {
            add {
                captureEnabledHandler += value;
            }
            remove {
                captureEnabledHandler -= value;
            }
        }
        #endregion
        /// <summary>
        /// The collections and thumbBuf are created before InitializeComponent, so nothing in the
        /// designer setup meets null lists.
        /// </summary>
        public CaptureThumb() {
            recentOld = new List<FileListManage.BothPages>();
            fileLeft = "";
            fileRight = "";
            ThumbSize = new Size(thumbWidth, thumbHeight);
            books = new List<BookStruct>();
            thumbBuf = new dThumb();
            thumbBufArr = new List<dThumb>();
            InitializeComponent();
            fileListMan = new FileListManage();
        }
        /// <summary>
        /// Registers the control with the given container so the container disposes it, then runs
        /// the same setup as the default constructor.
        /// </summary>
        public CaptureThumb(System.ComponentModel.IContainer container)
        {
            recentOld = new List<FileListManage.BothPages>();
            fileLeft = "";
            fileRight = "";
            ThumbSize = new Size(thumbWidth, thumbHeight);
            books = new List<BookStruct>();
            thumbBuf = new dThumb();
            thumbBufArr = new List<dThumb>();
            container.Add(this);
            InitializeComponent();
            fileListMan = new FileListManage();
        }
        #region property block

        /// <summary>
        /// Setting this re-derives names and paths for the current spread from its position in
        /// books[0]. With Start 1 and the current spread at index 3, the left page becomes 7 and
        /// the right page 8. The new Destination is then passed to fileListMan.
        /// </summary>
        public NamingProperty NameProp
        {
            get
            {
                return nameProp;
            }
            set
            {
                nameProp = value;
                if (books.Count > 0 && currentThumb != null)
                {
                    int number = books[0].Thumb.IndexOf(currentThumb) * 2 + nameProp.Start;
                    SetPropertiesThumb(currentThumb, number);
                }
                fileListMan.Destination = nameProp.Destination;
            }
        }
        /// <summary>
        /// The left page gets number and the right page number + 1, and each gets a display name
        /// and a full path without extension built from the naming pattern.
        /// </summary>
        private void SetPropertiesThumb(dThumb thumb, int number)
        {
            thumb.PageLeftNumber = number;
            thumb.PageLeftName = Naming(number);
            thumb.FileLeft = FileNaming(number);

            thumb.PageRightNumber = number + 1;
            thumb.PageRightName = Naming(number + 1);
            thumb.FileRight = FileNaming(number + 1);
        }
        /// <summary>
        /// Builds a custom format of Digit zeros, so the number is zero-padded but never cut. With
        /// Prefix "p", Digit 4 and Suffix "_a", page 12 gives "p0012_a", while 12345 with Digit 3
        /// stays "12345".
        /// </summary>
        private string Naming(int number)
        {
            string digit = "";
            digit = number.ToString(digit.PadLeft(nameProp.Digit, '0'));
            return nameProp.Prefix + digit + nameProp.Suffix;
        }
        /// <summary>
        /// Returns Destination plus the formatted name, with no extension. Callers such as
        /// BatchRename add the extension themselves.
        /// </summary>
        public string FileNaming(int number)
        {
            string file_name = Naming(number);
            if (!string.IsNullOrEmpty(nameProp.Destination))
            {
                // Appends a trailing backslash to Destination once, changing the stored property.
                // An empty Destination is left as it is.
                if (nameProp.Destination.Substring(nameProp.Destination.Length - 1) != "\\")
                {
                    nameProp.Destination += "\\";
                }
                file_name = nameProp.Destination + file_name;
            }
            return file_name;
        }
        /// <summary>
        /// Write-only; the assigned list replaces the stored reference.
        /// </summary>
        public List<FileListManage.BothPages> RecentOld
        {
            set
            {
                this.recentOld = value;
            }
        }
        public bool Selected
        {
            get
            {
                return selected;
            }
            set
            {
                selected = value;
            }
        }
        public bool ShowControlBar
        {
            get
            {
                return showControlBar;
            }
            set
            {
                showControlBar = value;
            }
        }
        /// <summary>
        /// The getter first reads the flag back from currentThumb, so it reports the spread's own
        /// state whenever a spread is current.
        /// </summary>
        public bool EnableCapture
        {
            get
            {
                if (currentThumb != null)
                {
                    enableCapture = currentThumb.EnableCapture;
                }
                return enableCapture;
            }
            set
            {
                enableCapture = value;
                if (currentThumb != null)
                {
                    currentThumb.EnableCapture = enableCapture;
                }
            }
        }
        /// <summary>
        /// The setter also updates the current spread, so the next parameterless SetThumb and that
        /// spread agree on the file path.
        /// </summary>
        public string FileLeft
        {
            get
            {
                return fileLeft;
            }
            set
            {
                fileLeft = value;
                if (currentThumb != null)
                    currentThumb.FileLeft = fileLeft;
            }
        }
        public string FileRight
        {
            get
            {
                return fileRight;
            }
            set
            {
                fileRight = value;
                if (currentThumb != null)
                    currentThumb.FileRight = fileRight;
            }
        }
        /// <summary>
        /// Returns an empty string when no spread is current.
        /// </summary>
        public string LeftName
        {
            get
            {
                if (currentThumb != null)
                {
                    return currentThumb.PageLeftName;
                }
                return "";
            }
        }
        public string RightName
        {
            get
            {
                if (currentThumb != null)
                {
                    return currentThumb.PageRightName;
                }
                return "";
            }
        }
        /// <summary>
        /// Returns -1 when no spread is current, and likewise for RightNumber.
        /// </summary>
        public int LeftNumber
        {
            get
            {
                int page = -1;
                if (currentThumb != null)
                {
                    page = currentThumb.PageLeftNumber;
                }
                return page;
            }
        }
        public int RightNumber
        {
            get
            {
                int page = -1;
                if (currentThumb != null)
                {
                    page = currentThumb.PageRightNumber;
                }
                return page;
            }
        }
        public RotateFlipType LeftRotate
        {
            get
            {
                return this.leftRotate;
            }
            set
            {
                this.leftRotate = value;
            }
        }
        public RotateFlipType RightRotate
        {
            get
            {
                return this.rightRotate;
            }
            set
            {
                this.rightRotate = value;
            }
        }
        #endregion

        #region ThumbPages control section

        /// <summary>
        /// Shows the file dialog and, on OK, loads the sorted selection as consecutive page pairs
        /// into the given book.
        /// </summary>
        private void LoadBothPages(int book_index)
        {
            if (LoadPagesDialog() == DialogResult.OK)
            {
                AddThumbList(book_index, SortingName(openFileDialog.FileNames));
            }
        }
        /// <summary>
        /// Sorts with the default string comparison, which is not numeric. "page10" therefore comes
        /// before "page2", so pairing depends on zero-padded names.
        /// </summary>
        private string[] SortingName(string[] datas)
        {
            List<string> list = new List<string>();
            list.AddRange(datas);
            list.Sort();
            return list.ToArray();
        }
        /// <summary>
        /// Allows multiple selection. With the default FilterIndex the first entry, gif, is the
        /// filter shown first.
        /// </summary>
        private DialogResult LoadPagesDialog()
        {
            this.openFileDialog.Multiselect = true;
            this.openFileDialog.Filter = "gif file (*.gif)|*.gif|pgm file (*.pgm)|*.pgm|jpg file (*.jpg)|*.jpg|bmp file (*.bmp)|*.bmp|All file (*.*)|*.*";
            this.openFileDialog.Title = "Load Book Pages";
            return this.openFileDialog.ShowDialog();
        }
        /// <summary>
        /// A new book's bar goes below the last thumbnail of the previous book when that book is
        /// expanded and has spreads, otherwise just below its bar. The bar is hidden and added to
        /// Controls later through BeginInvoke; addBooksHandler is raised right away and must have a
        /// subscriber.
        /// </summary>
        public void AddBook()
        {
            BookStruct book = new BookStruct();
            Point p = new Point();
            if (books.Count > 0)
            {
                BookStruct last_book = books[books.Count - 1];
                // Both operands are evaluated because of the non-short-circuit &. If the last
                // spread of the previous book sits at Y 266, the new bar goes to 266 + 133 = 399.
                if (last_book.Thumb.Count > 0 & last_book.Bar.Expand)
                {
                    p = new Point(0, last_book.Thumb[last_book.Thumb.Count - 1].Location.Y + thumbHeight);
                }
                else
                {
                    p = new Point(0, last_book.Bar.Location.Y + last_book.Bar.Height);
                }
            }
            book.Thumb = new List<dThumb>();
            book.FileOutList = new List<string>();
            book.Bar = new ControlBar();
            book.Bar.Location = p;
            book.Bar.Width = thumbWidth;
            book.Bar.Checked = true;
            book.Bar.TabStop = true;
            // Tab order follows book order, and the title uses a one-based count formatted with
            // group separators.
            book.Bar.TabIndex = books.Count;
            book.Bar.TitleName = "Book " + (books.Count + 1).ToString("N0");
            book.Bar.Visible = false;
            books.Add(book);
            // The bar is added on the message loop, so it is not yet in Controls when the handler
            // below runs. The lambda captures book, a struct copy whose Bar references the same
            // control.
            this.BeginInvoke(new InvokeDelegate(delegate { this.Controls.Add(book.Bar); }));
            addBooksHandler(book.Bar, null);
        }
        /// <summary>
        /// Adds the newest book's bar to Controls at once on the calling thread. It throws when no
        /// book exists.
        /// </summary>
        public void CreateBook(){
            this.Controls.Add(books[books.Count - 1].Bar);
        }
        /// <summary>
        /// Removes the bar and the book's spreads from Controls, drops the book, then re-stacks the
        /// remaining spreads.
        /// </summary>
        private void RemoveBook(int book_index)
        {
            this.Controls.Remove(books[book_index].Bar);
            for (int i = 0; i < books[book_index].Thumb.Count; i++)
            {
                this.Controls.Remove(books[book_index].Thumb[i]);
            }
            books.Remove(books[book_index]);
            
            ReLocation();
        }
        /// <summary>
        /// Removes every spread of the book and re-stacks. Switching to Normal only has an effect
        /// when books exist and the mode differs. Coming from Insert it also removes the current
        /// spread, and with a pending new spread it removes that spread.
        /// </summary>
        public void ClearThumb(int book_index) {
            for (int i = 0; i < books[book_index].Thumb.Count;i++ )
            {
                this.Controls.Remove(books[book_index].Thumb[i]);
            }
            books[book_index].Thumb.Clear();
            ReLocation();
            changeMode(CaptureMode.Normal);
        }
        /// <summary>
        /// Removes all child controls, bars included, and all books. currentThumb, selectedThumb,
        /// capMode and haveNewThumb keep their values.
        /// </summary>
        public void Clear()
        {
            this.Controls.Clear();
            books.Clear();
        }
        /// <summary>
        /// Whenever a book exists, the spread goes to the last book, whatever index is passed.
        /// Numbering continues from the spread count: with Start 1 and three spreads, the new one
        /// gets pages 7 and 8.
        /// </summary>
        public void AddThumb(int book_index){
            if (books.Count > 0)
            {
                book_index = books.Count - 1;
            }
            dThumb chld = new dThumb(books[book_index].Thumb.Count, ThumbSize);
            chld.BackColor = this.BackColor;
            SetPropertiesThumb(chld, nameProp.Start + books[book_index].Thumb.Count*2);
            Point p;
            if(books[book_index].Thumb.Count > 0){
                    int last_index = books[book_index].Thumb.Count-1;
                    p = new Point(0, books[book_index].Thumb[last_index].Location.Y+thumbHeight);
            }
            else
            {
                // The spread count is 0 here, so the first spread goes to Y 0.
                p = new Point(0,  books[book_index].Thumb.Count * thumbHeight);
            }
            chld.Location=p;
            chld.BookIndex = book_index;
            // Every spread gets the same click handler, which moves the selection and raises
            // ItemSelected.
            chld.MouseClick+=new MouseEventHandler(ct_MouseClick);
            books[book_index].Thumb.Add(chld);
            // thumbBuf hands the new spread to AddChildThumb, which runs later through
            // BeginInvoke; each posted call sets the buffer to its own spread first.
            this.BeginInvoke(new InvokeDelegate(delegate { thumbBuf = chld; AddChildThumb(); }));
        }
        protected override void OnScroll(ScrollEventArgs se)
        {
            // Only forwards to the base. Scroll position handling lives in SetScroll and
            // AdjustFormScrollbars.
            base.OnScroll(se);
        }
        /// <summary>
        /// Collects the file pairs of every spread in books[0] except the last, which is the one
        /// awaiting capture. It only acts when at least two spreads exist, so four spreads produce
        /// three pairs.
        /// </summary>
        private void updateFileList() {
                List<FileListManage.BothPages> recent = new List<FileListManage.BothPages>();
                if (books[0].Thumb.Count > 1)
                {
                    for (int i = 0; i < books[0].Thumb.Count - 1; i++)
                    {
                        FileListManage.BothPages be = new FileListManage.BothPages(books[0].Thumb[i].FileLeftName, books[0].Thumb[i].FileRightName);
                        recent.Add(be);
                    }
                    fileListMan.AddBothList(recent);
                }
        }
        
        /// <summary>
        /// Any exception is swallowed, so an index that is not in the list, such as -1 from
        /// IndexOf, leaves the book unchanged. It does not re-stack; callers call ReLocation when
        /// they need it.
        /// </summary>
        private void RemoveThumb(int book_index, int thumb_index) {
            if (books[book_index].Thumb.Count > 0) {
                try
                {
                    this.Controls.Remove(books[book_index].Thumb[thumb_index]);
                    books[book_index].Thumb.Remove(books[book_index].Thumb[thumb_index]);
                }
                catch { }
            }
        }
        /// <summary>
        /// Must run on the UI thread. The buffered spread becomes current before SetScroll runs,
        /// because SetScroll measures currentThumb.
        /// </summary>
        private void AddChildThumb() {
                CurrentThumb = thumbBuf;
                this.Controls.Add(thumbBuf);
                SetScroll();
                updateFileList();
        }
        /// <summary>
        /// Scrolls only when the content is taller than the panel and the current spread's bottom
        /// lies beyond the visible height. Child locations here are relative to the visible area.
        /// </summary>
        private void SetScroll() {

                if (currentThumb != null && this.VerticalScroll.Maximum > this.Height)
                {
                    int v_value = this.VerticalScroll.Value;
                    if (this.VerticalScroll.Value + currentThumb.Location.Y + currentThumb.Height > this.Height)
                    {
                        switch (capMode)
                        {
                            // New always scrolls to the end.
                            case CaptureMode.New:
                                v_value = this.VerticalScroll.Maximum - this.Height + 1;
                                break;
                            case CaptureMode.Insert:
                                if (currentThumb.Location.Y + currentThumb.Height > this.Height)
                                {
                                    // Keeps the spreads after the current one below it. With
                                    // Maximum 1000, Height 400, six spreads and the current spread
                                    // at index 2, v = 1000 - 400 - 3 * 133 + 1 = 202.
                                    v_value = this.VerticalScroll.Maximum - this.Height - (books[0].Thumb.Count - currentThumb.Index - 1) * currentThumb.Height + 1;
                                }
                                break;
                            case CaptureMode.Replace:
                                if (currentThumb.Location.Y + currentThumb.Height > this.Height)
                                {
                                    v_value = this.VerticalScroll.Maximum - this.Height - (books[0].Thumb.Count - currentThumb.Index - 1) * currentThumb.Height + 1;
                                }
                                break;
                        }
                    }
                    // A spread above the top edge is brought to the top, so index 2 scrolls to
                    // 266.
                    if (currentThumb.Location.Y <= 0)
                    {
                        v_value = currentThumb.Index * currentThumb.Height;
                    }
                    scrollValue = v_value;
                    // Values outside the scrollbar range are dropped, although scrollValue still
                    // records them.
                    if (v_value >= this.VerticalScroll.Minimum & v_value <= this.VerticalScroll.Maximum)
                    {
                        this.VerticalScroll.Value = v_value;
                        // When the scrollbar does not keep the value, for example during layout,
                        // the timer applies it again on a later tick.
                        if (this.VerticalScroll.Value != v_value)
                        {
                            tmReScroll.Enabled = true;
                        }
                    }
                }
        }

        /// <summary>
        /// Disables itself first, so each retry runs once.
        /// </summary>
        private void tmReScroll_Tick(object sender, EventArgs e)
        {
            tmReScroll.Enabled = false;
            this.VerticalScroll.Value = scrollValue;

        }
        /// <summary>
        /// Runs after the panel recalculates its scrollbars, so the current spread stays in view
        /// when content size changes.
        /// </summary>
        protected override void AdjustFormScrollbars(bool displayScrollbars)
        {
            base.AdjustFormScrollbars(displayScrollbars);
            SetScroll();
        }
        /// <summary>
        /// Appends empty spreads to the last book, whatever index is passed. The first one sits
        /// below the bar's height, and each spread's display name starts as its list position. The
        /// new controls are added later by AddChildThumbList.
        /// </summary>
        public void AddThumbList(int book_index, int number)
        {
            book_index = books.Count - 1;
            thumbBufArr.Clear();
            
            for (int i = 0; i < number; i++)
            {
                dThumb chld = new dThumb(books[book_index].Thumb.Count, ThumbSize);
                chld.PageLeftName = books[book_index].Thumb.Count.ToString();
                Point p;
                if (books[book_index].Thumb.Count > 0)
                {
                    int last_index = books[book_index].Thumb.Count - 1;
                    p = new Point(0, books[book_index].Thumb[last_index].Location.Y + thumbHeight);
                }
                else
                {
                    p = new Point(0, books[book_index].Bar.Height + books[book_index].Thumb.Count * thumbHeight);
                }
                chld.Location = p;
                chld.BookIndex = book_index;
                chld.MouseClick += new MouseEventHandler(ct_MouseClick);
                books[book_index].Thumb.Add(chld);
                thumbBufArr.Add(chld);
            }
            this.BeginInvoke(new InvokeDelegate(AddChildThumbList));
        }
        /// <summary>
        /// Replaces the book's spreads with one spread per pair of files. The pairs are filled on a
        /// worker thread while the empty spreads are added on the UI loop.
        /// </summary>
        public void AddThumbList(int book_index, string[] fileList)
        {
            
            ClearThumb(book_index);
            
            // Rounds up, so a spare left file gets its own spread. Five files give (5 >> 1) + (5 %
            // 2) = 3 spreads.
            int halfLength = (fileList.Length >> 1) + (fileList.Length % 2);

            thumbBufArr.Clear();
            for (int i = 0; i < halfLength; i++)
            {
                dThumb chld = new dThumb(books[book_index].Thumb.Count , ThumbSize);
                chld.PageLeftName = books[book_index].Thumb.Count.ToString();
                Point p;
                if (books[book_index].Thumb.Count > 0)
                {
                    int last_index = books[book_index].Thumb.Count - 1;
                    p = new Point(0, books[book_index].Thumb[last_index].Location.Y + thumbHeight);
                }
                else
                {
                    p = new Point(0, books[book_index].Bar.Height + books[book_index].Thumb.Count * thumbHeight);
                }
                chld.Location = p;
                chld.BookIndex = book_index;
                chld.MouseClick += new MouseEventHandler(ct_MouseClick);
                books[book_index].Thumb.Add(chld);
                thumbBufArr.Add(chld);
            }
            // Restacks every book from the current scroll origin, overriding the bar-relative
            // positions set in the loop.
            ReLocation();
            bookLoading = book_index;
            this.BeginInvoke(new InvokeDelegate(AddChildThumbList));
            // SetThumbList(object) runs off the UI thread and raises the progress events from
            // there; thumbnail and scroll work is invoked on the UI thread.
            Thread t = new Thread(new ParameterizedThreadStart(SetThumbList));
            t.Start(fileList);
        }
        /// <summary>
        /// Rebuilds the book from stored file-name pairs and prefixes each name with Destination.
        /// Page numbers start at 1 here, not at NameProp.Start.
        /// </summary>
        public void AddThumbList(int book_index, List<FileListManage.BothPages> listPages)
        {

            ClearThumb(book_index);
            thumbBufArr.Clear();
            for (int i = 0; i < listPages.Count; i++)
            {
                dThumb chld = new dThumb(books[book_index].Thumb.Count, ThumbSize);
                chld.PageLeftName = books[book_index].Thumb.Count.ToString();
                
                Point p;
                if (books[book_index].Thumb.Count > 0)
                {
                    int last_index = books[book_index].Thumb.Count - 1;
                    p = new Point(0, books[book_index].Thumb[last_index].Location.Y + thumbHeight);
                }
                else
                {
                    p = new Point(0, books[book_index].Bar.Height + books[book_index].Thumb.Count * thumbHeight);
                }
                fileLeft = nameProp.Destination + listPages[i].Left;
                fileRight = nameProp.Destination + listPages[i].Right;
                chld.FileLeft = fileLeft;
                chld.FileRight = fileRight;
                // Display names are the text before the first dot, so "p003.jpg" shows as "p003".
                chld.PageLeftName = listPages[i].Left.Split('.')[0];
                chld.PageRightName = listPages[i].Right.Split('.')[0];
                chld.PageLeftNumber = i * 2 + 1;
                chld.PageRightNumber = chld.PageLeftNumber + 1;
                chld.Location = p;
                chld.BookIndex = book_index;
                chld.Index = i;
                chld.MouseClick += new MouseEventHandler(ct_MouseClick);
                books[book_index].Thumb.Add(chld);
                thumbBufArr.Add(chld);
            }
            ReLocation();
            bookLoading = book_index;
            this.BeginInvoke(new InvokeDelegate(AddChildThumbList));
            // This parameterless worker reads books[0], not book_index.
            Thread t = new Thread(new ThreadStart(this.SetThumbList));
            t.Start();
        }
        /// <summary>
        /// Adds the whole batch in one call. It runs on the message loop after the AddThumbList
        /// that filled the buffer.
        /// </summary>
        private void AddChildThumbList() {
            this.Controls.AddRange(thumbBufArr.ToArray());
        }
        /// <summary>
        /// Worker for the string[] overload; progress is raised only when the whole percent
        /// changes, and ends with loadCompletedHandler. It assumes loadStartHandler,
        /// loadProgressChangedHandler and loadCompletedHandler have subscribers.
        /// </summary>
        private void SetThumbList(object sender) {
            loadStartHandler(this, null, 0);
            string[] fileList = (string[])sender;

            int halfLength = (fileList.Length >> 1) + (fileList.Length % 2);
            ProgressChangedEventArgs proc = new ProgressChangedEventArgs(0, null);
            int PercentProgress = 0;
            for (int i = 0; i < halfLength; i++) {
                // i/halfLength*100 never reaches 100 here; completion is signalled by loadCompletedHandler.
                PercentProgress = (int)(((float)i / (float)halfLength) * 100);
                if (PercentProgress != proc.ProgressPercentage)
                {
                    proc = new ProgressChangedEventArgs(PercentProgress, null);
                    loadProgressChangedHandler(this, proc);
                }

                // i << 1 is 2i, so spread i takes files 2i and 2i + 1. With five files, spread 2
                // gets fileList[4] and an empty right file, because index 5 does not exist.
                string lastFileL = fileList[i << 1];
                string lastFileR = "";
                if (((i << 1) + 1) < fileList.Length) {
                    lastFileR = fileList[(i << 1) + 1];
                }
                // Invoke blocks until the UI thread finishes, so the captured loop variable still
                // holds this iteration's value when the delegate runs.
                this.Invoke(new InvokeDelegate(delegate { SetThumb(books[bookLoading].Thumb[i], lastFileL, lastFileR); }));
            }
            loadCompletedHandler(this, null);

            // Scrolls once after all spreads are filled, on the UI thread.
            this.Invoke(new InvokeDelegate(SetScroll));
        }
        /// <summary>
        /// Worker for the list-pages overload. It refills each spread of books[0] from its stored
        /// paths, and each SetThumb call runs ContinueMode in the mode in force, Normal after the
        /// ClearThumb done by AddThumbList.
        /// </summary>
        private void SetThumbList() {
            loadStartHandler(this, null, 0);
            ProgressChangedEventArgs proc = new ProgressChangedEventArgs(0, null);
            int PercentProgress = 0;
            for (int i = 0; i < books[0].Thumb.Count; i++)
            {
                // With four spreads the percentages are 0, 25, 50 and 75. The first equals the
                // initial value and is not raised.
                PercentProgress = (int)(((float)i / (float)books[0].Thumb.Count) * 100);
                if (PercentProgress != proc.ProgressPercentage)
                {
                    proc = new ProgressChangedEventArgs(PercentProgress, null);
                    loadProgressChangedHandler(this, proc);
                }
                this.Invoke(new InvokeDelegate(delegate { SetThumb(books[0].Thumb[i], books[0].Thumb[i].FileLeft, books[0].Thumb[i].FileRight); }));
            }
            loadCompletedHandler(this, null);
            // Switching to New on the UI thread appends an empty spread for the next capture
            // through changeMode and AddThumb.
            this.Invoke(new InvokeDelegate(delegate
            {
                CapMode = CaptureMode.New;
                haveNewThumb = true;
            }));
        }
        /// <summary>
        /// Requires a current spread. It writes the cached fileLeft and fileRight into it and
        /// rebuilds it, then ContinueMode advances according to capMode.
        /// </summary>
        public void SetThumb()
        {
            dThumb dt = currentThumb;
            dt.IsNewItem = false;
            dt.FileLeft = fileLeft;
            dt.FileRight = fileRight;
            dt.GenThumbnail();
            selectedThumb = dt;
            ContinueMode(capMode);
        }
        /// <summary>
        /// Like the parameterless overload, but it takes the paths as arguments and applies the
        /// stored rotations first.
        /// </summary>
        public void SetThumb(string FileLeft, string FileRight)
        {
            dThumb dt = currentThumb;
            dt.RotateLeft = this.LeftRotate;
            dt.RotateRight = this.RightRotate;
            dt.IsNewItem = false;
            dt.FileLeft = FileLeft;
            dt.FileRight = FileRight;
            dt.GenThumbnail();
            selectedThumb = dt;
            ContinueMode(capMode);
        }
        /// <summary>
        /// Compares the left page name with the right file name up to its first dot and empties
        /// FileRight when they differ. Left name "p0007" with right file "p0007.jpg" keeps the
        /// file.
        /// </summary>
        private void recheck(dThumb thumb)
        {
            string[] lsTmp = thumb.FileRightName.Split('.');
            if (thumb.PageLeftName != lsTmp[0])
            {
                thumb.FileRight = "";
            }
        }
        /// <summary>
        /// A null bitmap leaves that side's existing image, and the paths come from the FileLeft
        /// and FileRight properties. GenThumbnail(true) is the overload this code uses when bitmaps
        /// are supplied.
        /// </summary>
        public void SetThumb(Bitmap bmpLeft, Bitmap bmpRight)
        {
            recheck(currentThumb);

            dThumb dt = currentThumb;
            dt.RotateLeft = this.LeftRotate;
            dt.RotateRight = this.RightRotate;
            dt.IsNewItem = false;
            dt.FileLeft = FileLeft;
            dt.FileRight = FileRight;

            if (bmpLeft != null)
            {
                dt.BmpLeft = bmpLeft;
            }
            if (bmpRight != null)
            {
                dt.BmpRight = bmpRight;
            }
            dt.GenThumbnail(true);
            selectedThumb = dt;
            ContinueMode(capMode);
        }
        /// <summary>
        /// Fills the given spread, which becomes selectedThumb, but ContinueMode still moves
        /// relative to currentThumb.
        /// </summary>
        public void SetThumb(dThumb thumb, string FileLeft, string FileRight)
        {
            thumb.RotateLeft = this.LeftRotate;
            thumb.RotateRight = this.RightRotate;
            thumb.IsNewItem = false;
            thumb.FileLeft = FileLeft;
            thumb.FileRight = FileRight;
            thumb.GenThumbnail();
            selectedThumb = thumb;
            ContinueMode(capMode);
        }
        /// <summary>
        /// Updates the selected spread. It only advances capture when the mode is New, so in other
        /// modes currentThumb stays where it is.
        /// </summary>
        public void SetSelectThumb(Bitmap bmpLeft, Bitmap bmpRight,string fileL,string fileR)
        {
            selectedThumb.FileLeft = fileL;
            selectedThumb.FileRight = fileR;
            if (bmpLeft != null)
            {
                selectedThumb.BmpLeft = bmpLeft;
            }
            if (bmpRight != null)
            {
                selectedThumb.BmpRight = bmpRight;
            }
            selectedThumb.GenThumbnail(true);
            if (capMode == CaptureMode.New)
            {
                ContinueMode(capMode);
            }
        }
        /// <summary>
        /// Remembers the current spread so a later SetLastThumb can fill it after currentThumb has
        /// moved on.
        /// </summary>
        public void MarkLastThumb()
        {
            lastThumb = currentThumb;
        }
        public void SetLastThumb(Bitmap bmpLeft, Bitmap bmpRight, string fileL, string fileR)
        {
            lastThumb.FileLeft = fileL;
            lastThumb.FileRight = fileR;
            if (bmpLeft != null)
            {
                lastThumb.BmpLeft = bmpLeft;
            }
            if (bmpRight != null)
            {
                lastThumb.BmpRight = bmpRight;
            }
            lastThumb.GenThumbnail(true);
            if (capMode == CaptureMode.New)
            {
                ContinueMode(capMode);
            }
        }
        /// <summary>
        /// The sender is always a spread, since this handler is only attached to spreads.
        /// ItemSelected is raised with that spread as sender and needs a subscriber.
        /// </summary>
        private void ct_MouseClick(object sender, MouseEventArgs e)
        {
            dThumb ct = (dThumb)sender;
            ct.Selected = true;
            if (selectedThumb != null)
            {
                selectedThumb.Selected = false;
            }
            selectedThumb = ct;
            selected = true;
            itemSelectedHandler(sender, null);

        }
        /// <summary>
        /// The setter moves the capture flag: the old spread loses EnableCapture and selection, and
        /// the new one gets the cached flag. When no spread was current, the new spread is stored
        /// untouched.
        /// </summary>
        public dThumb CurrentThumb
        {
            get {
                return currentThumb;
            }
            set
            {
                if (currentThumb != null)
                {
                    currentThumb.EnableCapture = false;
                    currentThumb.Selected = false;
                    currentThumb = value;
                    currentThumb.EnableCapture = enableCapture;
                }
                else
                {
                    currentThumb = value;
                }
            }
        }

        /// <summary>
        /// Setting the value routes through changeMode, so assigning the current mode does nothing.
        /// </summary>
        public CaptureMode CapMode
        {
            get
            {
                return capMode;
            }
            set
            {
                changeMode(value);
            }
        }
        public int LastInsertThumbIndex
        {
            get
            {
                return lastInsert;
            }
        }
        /// <summary>
        /// Acts only when books exist and the mode actually changes. Leaving Insert first removes
        /// the empty insert spread, which is still currentThumb, and re-stacks, so each target case
        /// starts from a list without it.
        /// </summary>
        private void changeMode(CaptureMode mode)
        {
            if(books.Count>0){
                if (capMode != mode)
                {
                    if (capMode == CaptureMode.Insert)
                    {
                        RemoveThumb(0, books[0].Thumb.IndexOf(currentThumb));

                        haveNewThumb = false;
                        ReLocation();
                    }
                    switch (mode)
                    {
                        case CaptureMode.Normal:
                            if (haveNewThumb)
                            {
                                // Drops the empty spread appended for New, found by its Index.
                                RemoveThumb(0, currentThumb.Index);
                                haveNewThumb = false;
                            }
                            break;
                        case CaptureMode.New:
                            if (capMode == CaptureMode.Insert)
                            {
                                // currentThumb still refers to the removed insert spread, so its
                                // Index is the insert position. Position 3 records 2, and position
                                // 0 records 0.
                                lastInsert = (currentThumb.Index - 1) >=0? currentThumb.Index - 1:0;
                                // Renames files on disk so their numbers match the order after the
                                // insert.
                                BatchRename(0);
                            }
                            if (currentThumb != null)
                            {
                                currentThumb.IsReplaceItem = false;
                            }
                            // AddThumb posts its work, so currentThumb only becomes the new spread
                            // when AddChildThumb runs on the message loop.
                            AddThumb(0);

                            haveNewThumb = true;
                            // Stored before captureModeChangedHandler, so a handler that sets
                            // CapMode back to New (as FormCapture's radio buttons do) finds nothing
                            // to change.
                            capMode = mode;
                            captureModeChangedHandler(CaptureMode.New, null);
                            break;
                        case CaptureMode.Insert:
                            // Stored before Decrement, because Decrement only swaps spreads while
                            // capMode is Insert.
                            capMode = mode;
                            if (!haveNewThumb)
                            {
                                currentThumb.Selected = false;
                                currentThumb.EnableCapture = false;
                                currentThumb.IsReplaceItem = false;
                                AddThumb(0);

                                // Set directly here instead of waiting for the posted
                                // AddChildThumb, so Decrement can move it at once.
                                currentThumb = books[0].Thumb[books[0].Thumb.Count - 1];
                                currentThumb.EnableCapture = enableCapture;
                            }
                            // Moves the empty spread one place up, so it sits before the last
                            // filled spread. With five filled spreads and the empty one at index
                            // 5, it moves to index 4.
                            Decrement();
                            captureModeChangedHandler(CaptureMode.Insert, null);
                            break;
                        case CaptureMode.Replace:
                            if (haveNewThumb)
                            {
                                RemoveThumb(0, currentThumb.Index);
                            }
                            if (capMode == CaptureMode.Insert)
                            {
                                BatchRename(0);
                            }
                            if (books[0].Thumb.Count > 0)
                            {
                                // Steps back to the spread before the current one. After the empty
                                // spread at index 6 is removed, index 5, the last filled spread,
                                // becomes the one to replace.
                                currentThumb = books[0].Thumb[currentThumb.Index - 1];
                                currentThumb.IsReplaceItem = true;
                                currentThumb.EnableCapture = enableCapture;
                                haveNewThumb = false;
                            }
                            break;
                    }
                    capMode = mode;                 
                }
            }
        }
        /// <summary>
        /// First pass: moves each existing file to its path plus "_", deleting any stale file of
        /// that name. The second pass can then give the final names without meeting a file that a
        /// later spread still holds, as when two spreads exchange numbers. Null paths and missing
        /// files are skipped.
        /// </summary>
        private void BatchRename(int start)
        {
            string file;
            string side;
            for (int i = start; i < books[0].Thumb.Count; i++)
            {
                file = books[0].Thumb[i].FileLeft;
                if (file != null)
                {
                    if (File.Exists(file + "_"))
                    {
                        File.Delete(file + "_");
                    }
                    if (File.Exists(file))
                    {
                        File.Move(file, file + "_");
                    }
                }
                side = books[0].Thumb[i].FileRight;
                if (side != null)
                {
                    if (File.Exists(side + "_"))
                    {
                        File.Delete(side + "_");
                    }
                    if (File.Exists(side))
                    {
                        File.Move(side, side + "_");
                    }
                }
            }
            for (int i = start; i < books[0].Thumb.Count; i++)
            {
                if (books[0].Thumb[i].FileLeft != null)
                {
                    file = books[0].Thumb[i].FileLeft + "_";
                    if (File.Exists(file))
                    {
                        FileInfo fi = new FileInfo(books[0].Thumb[i].FileLeft);
                        // The name comes from the spread's position and keeps the file's
                        // extension. With Start 1, index 2 and a .jpg file, the left file becomes
                        // FileNaming(5) + ".jpg" and the right one FileNaming(6) + ".jpg".
                        string file_name = FileNaming(books[0].Thumb.IndexOf(books[0].Thumb[i]) * 2 + nameProp.Start) + fi.Extension;
                        File.Move(file, file_name);
                        books[0].Thumb[i].FileLeft = file_name;
                    }
                }
               
                if (books[0].Thumb[i].FileRight != null)
                {
                    side = books[0].Thumb[i].FileRight + "_";
                    if (File.Exists(side))
                    {
                        FileInfo fi = new FileInfo(books[0].Thumb[i].FileRight);
                        string file_name = FileNaming(books[0].Thumb.IndexOf(books[0].Thumb[i]) * 2 + nameProp.Start + 1) + fi.Extension;
                        File.Move(side, file_name);
                        books[0].Thumb[i].FileRight = file_name;
                    }
                }
                // Renumbers the spread for its position and resets the red marking that Insert
                // mode applies.
                SetPropertiesThumb(books[0].Thumb[i], i * 2 + nameProp.Start);
                books[0].Thumb[i].ForeColor = Color.Black;
                books[0].Thumb[i].Display();
            }
        }
        /// <summary>
        /// Runs after a spread has been filled, and only when the argument matches capMode; callers
        /// here pass capMode. It then scrolls and reports the current spread's capture flag.
        /// </summary>
        private void ContinueMode(CaptureMode mode)
        {
            if (books.Count > 0)
            {
                if (capMode == mode)
                {
                    switch (mode)
                    {
                        case CaptureMode.New:
                            if (capMode == CaptureMode.Replace)
                            {
                                currentThumb.IsReplaceItem = false;
                            }
                            // SetThumb clears IsNewItem, so a filled spread gets a fresh empty
                            // spread appended after it.
                            if (!currentThumb.IsNewItem)
                            {
                                AddThumb(0);
                                haveNewThumb = true;
                            }
                            break;
                        case CaptureMode.Insert:
                            // Marks the just-filled spread, then opens another empty spread right
                            // after it.
                            currentThumb.ForeColor = Color.Red;
                            insertThumb();
                            captureModeChangedHandler(CaptureMode.Insert, null);
                            break;
                        case CaptureMode.Replace:
                            // Advances to the next spread to overwrite. After the last one it
                            // switches to New, which appends an empty spread.
                            if (currentThumb.Index + 1 < books[0].Thumb.Count)
                            {
                                currentThumb.Selected = false;
                                currentThumb.IsReplaceItem = false;
                                currentThumb.EnableCapture = false;
                                int index = books[0].Thumb.IndexOf(currentThumb);
                                currentThumb = books[0].Thumb[index + 1];
                                currentThumb.IsReplaceItem = true;
                                currentThumb.Selected = true;
                                currentThumb.EnableCapture = enableCapture;
                            }
                            else
                            {
                                changeMode(CaptureMode.New);
                                captureModeChangedHandler(CaptureMode.New, null);
                            }
                            break;
                    }
                    // The captureEnabledHandler call is wrapped because the event may have no
                    // subscribers, making captureEnabledHandler null.
                    SetScroll();
                    try
                    {
                        captureEnabledHandler(currentThumb.EnableCapture, null);
                    }
                    catch { }
                }
            }
        }
        /// <summary>
        /// Inserts an empty spread right after the current one, but only when the current spread is
        /// not last. The new spread is made current directly, and its control is added on the
        /// message loop.
        /// </summary>
        private void insertThumb()
        {
            int book_index = 0;
            int index = books[book_index].Thumb.IndexOf(currentThumb) + 1;
            if (index < books[book_index].Thumb.Count)
            {
                dThumb chld = new dThumb(index, ThumbSize);
                chld.BackColor = this.BackColor;
                // Provisional numbers from the end of the book: with six spreads and Start 1, the
                // new spread gets pages 13 and 14 until BatchRename renumbers everything.
                SetPropertiesThumb(chld, books[book_index].Thumb.Count * 2 + nameProp.Start);
                chld.BookIndex = book_index;
                chld.MouseClick += new MouseEventHandler(ct_MouseClick);
                currentThumb.Selected = false;
                currentThumb.EnableCapture = false;
                books[book_index].Thumb.Insert(index, chld);
                currentThumb = chld;
                currentThumb.Selected = true;
                currentThumb.EnableCapture = enableCapture;
                currentThumb.Index = books[book_index].Thumb.IndexOf(currentThumb);
                thumbBuf = (currentThumb);
                this.BeginInvoke(new InvokeDelegate(AddChildThumb));
                // Shifts every later spread down by one thumbHeight to make room.
                ReLocation();
                SetScroll();
            }
        }
        /// <summary>
        /// In Replace it moves back one spread and stops at index 0. In Insert it moves the empty
        /// spread up by exchanging both list slots and screen locations with its neighbour, so no
        /// full re-stack is needed.
        /// </summary>
        public void Decrement()
        {
            if (books[0].Thumb.Count > 0 )
            {
                if (capMode == CaptureMode.Replace)
                {
                    if (currentThumb.Index > 0)
                    {
                        currentThumb.IsReplaceItem = false;
                        currentThumb.EnableCapture = false;
                        int index = currentThumb.Index;
                        currentThumb = books[0].Thumb[index - 1];
                        currentThumb.IsReplaceItem = true;
                        currentThumb.EnableCapture = enableCapture;
                    }
                }
                if (capMode == CaptureMode.Insert)
                {
                    int nowIndex = books[0].Thumb.IndexOf(currentThumb);
                    if (nowIndex > 0)
                    {
                        dThumb tmp = books[0].Thumb[nowIndex];
                        books[0].Thumb[nowIndex] = books[0].Thumb[nowIndex - 1];
                        books[0].Thumb[nowIndex - 1] = tmp;
                        currentThumb = books[0].Thumb[nowIndex - 1];
                        Point ptmp = books[0].Thumb[nowIndex].Location;
                        books[0].Thumb[nowIndex].Location = books[0].Thumb[nowIndex - 1].Location;
                        books[0].Thumb[nowIndex - 1].Location = ptmp;

                        // Both Index values are refreshed after the swap, so index 4 becomes 3 and
                        // the former spread 3 becomes 4.
                        books[0].Thumb[nowIndex-1].Index = books[0].Thumb.IndexOf(books[0].Thumb[nowIndex - 1]);
                        books[0].Thumb[nowIndex].Index = books[0].Thumb.IndexOf(books[0].Thumb[nowIndex]);
                    }

                }
                SetScroll();
            }
        }
        /// <summary>
        /// In Replace it moves forward and switches to New after the last spread. In Insert it
        /// moves the empty spread down. With six spreads, a spread at index 3 swaps to 4, while one
        /// at 4 swaps to 5 and then New is entered.
        /// </summary>
        public void Increment()
        {
                if (books[0].Thumb.Count > 0)
                {
                    if (capMode == CaptureMode.Replace)
                    {
                        if (currentThumb.Index < books[0].Thumb.Count - 1)
                        {
                            currentThumb.IsReplaceItem = false;
                            currentThumb.EnableCapture = false;
                            int index = currentThumb.Index;
                            currentThumb = books[0].Thumb[index + 1];
                            currentThumb.IsReplaceItem = true;
                            currentThumb.EnableCapture = enableCapture;
                        }
                        else
                        {
                            changeMode(CaptureMode.New);
                        }
                    }
                    if (capMode == CaptureMode.Insert)
                    {
                        // Only when the empty spread is already second to last or last is New
                        // mode entered, after it is moved to the end.
                        if (books[0].Thumb.IndexOf(currentThumb) < books[0].Thumb.Count - 2)
                        {
                            increment_insert_cmd();
                        }
                        else
                        {
                            if (books[0].Thumb.IndexOf(currentThumb) < books[0].Thumb.Count - 1)
                            {
                                increment_insert_cmd();
                            }
                            changeMode(CaptureMode.New);
                        }
                    }
                }
                // Runs even when books[0] has no spreads; SetScroll does nothing without a current
                // spread.
                SetScroll();
        }
        /// <summary>
        /// Mirror of the Insert branch of Decrement. Callers make sure position nowIndex + 1
        /// exists.
        /// </summary>
        private void increment_insert_cmd()
        {
            int nowIndex = books[0].Thumb.IndexOf(currentThumb);
            dThumb tmp = books[0].Thumb[nowIndex];
            books[0].Thumb[nowIndex] = books[0].Thumb[nowIndex + 1];
            books[0].Thumb[nowIndex + 1] = tmp;
            currentThumb = books[0].Thumb[nowIndex + 1];
            Point ptmp = books[0].Thumb[nowIndex].Location;
            books[0].Thumb[nowIndex].Location = books[0].Thumb[nowIndex + 1].Location;
            books[0].Thumb[nowIndex + 1].Location = ptmp;
            books[0].Thumb[nowIndex].Index = books[0].Thumb.IndexOf(books[0].Thumb[nowIndex]);
            books[0].Thumb[nowIndex + 1].Index = books[0].Thumb.IndexOf(books[0].Thumb[nowIndex + 1]);
        }
        /// <summary>
        /// Stacks each book's spreads in list order from the scrolled origin. With scroll value
        /// 100, the spreads land at Y -100, 33 and 166. Index is rewritten to the list position and
        /// every spread is made visible.
        /// </summary>
        private void ReLocation()
        {
            for (int i = 0; i < books.Count; i++)
            {
                for (int j = 0; j < books[i].Thumb.Count; j++)
                {
                    if (j == 0)
                    {
                        books[i].Thumb[j].Location = new Point(0, -this.VerticalScroll.Value);
                    }
                    else
                    {
                        books[i].Thumb[j].Location = new Point(0, books[i].Thumb[j - 1].Location.Y + thumbHeight);
                    }
                    books[i].Thumb[j].Index = books[i].Thumb.IndexOf(books[i].Thumb[j]);
                    books[i].Thumb[j].Visible = true;
                }
            }
        }

        /// <summary>
        /// Skips null paths, so the array can be shorter than the spread count, and left and right
        /// lists need not line up by position.
        /// </summary>
        public string[] getLeftList(int book_index)
        {
            List<string> temp = new List<string>();
            for (int i = 0; i < books[book_index].Thumb.Count; i++)
            {
                    if (books[book_index].Thumb[i].FileLeft != null)
                    {
                        temp.Add(books[book_index].Thumb[i].FileLeft);
                    }
            }
            return temp.ToArray();
        }
        public string[] getRightList(int book_index)
        {
            List<string> temp = new List<string>();
            for (int i = 0; i < books[book_index].Thumb.Count; i++)
            {
                    if (books[book_index].Thumb[i].FileRight != null)
                    {
                        temp.Add(books[book_index].Thumb[i].FileRight);
                    }
            }
            return temp.ToArray();
        }
        #endregion

        /// <summary>
        /// Disposes the designer components, including the timer when it is registered there. The
        /// base Dispose handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
