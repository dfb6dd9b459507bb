/*
 * A scrolling panel shows a vertical stack of books. Each book is a ControlBar header followed by
 * rows of cThumb controls, and each row holds a left and a right page file. Bar commands go
 * through Bar_CommandMenu to file dialogs, removal, settings or rename. A load builds rows on the
 * UI thread, posts their addition to Controls through BeginInvoke, then fills them with file names
 * on a worker thread that raises progress events. ReLocation recomputes every bar and row position
 * from the top down, using the scroll offset and each bar's Expand state, and renumbers each bar's
 * TabIndex, which serves as the book index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using CmD6QmcsgiPn76lhP6;

namespace ThumbPagesControl
{
  public class DualThumbnails : System.Windows.Forms.Panel
  {
	// constructors
	#region DualThumbnails()
	public DualThumbnails()
	{
		// Both constructors set the same defaults, so a row built by either is 212 by 133 and uses
		// BookDriveEditor mode until ThumbMode is changed.
		thumbMode = cThumb.ThumbMode.BookDriveEditor;
		ThumbSize = new Size(thumbWidth, thumbHeight);

		books = new List<BookStruct>();
		// miscellaneous control initializations
		thumbBuf = new cThumb();
		thumbBufArr = new List<cThumb>();
		InitializeComponent();
	}

	/// <summary>
	/// Only this constructor creates fileList and registers the panel with the container; with the
	/// parameterless constructor fileList stays null.
	/// </summary>
	public DualThumbnails(System.ComponentModel.IContainer container)
	{
		thumbMode = cThumb.ThumbMode.BookDriveEditor;
		ThumbSize = new Size(thumbWidth, thumbHeight);

		books = new List<BookStruct>();
		// miscellaneous control initializations
		thumbBuf = new cThumb();
		thumbBufArr = new List<cThumb>();
        container.Add(this);
		InitializeComponent();
        fileList = new FileListManage();
    }
    #endregion

    #region Dispose
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }
    #endregion
  
    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
        this.SuspendLayout();
        // 
        // DualThumbnails
        // 
        this.AutoScroll = true;
        this.ResumeLayout(false);

    }
    #endregion

    // fields
    #region Fields
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// One dialog is shared by all three load commands; the load methods read FilterIndex from it
    /// after ShowDialog returns, to choose raw or normal loading.
    /// </summary>
    private OpenFileDialog openFileDialog;

    private bool showControlBar;
    private cThumb.ThumbMode thumbMode;
    private Size ThumbSize;
    /// <summary>
    /// thumbWidth sets every bar's width, and thumbHeight is the vertical step between consecutive
    /// rows and from a book's last row to the next bar.
    /// </summary>
    private const int thumbWidth = 212;
    private const int thumbHeight = 133;
    FileListManage fileList;

    /// <summary>
    /// The position of a book in this list is its index everywhere, and it equals its bar's
    /// TabIndex once ReLocation has run.
    /// </summary>
    public List<BookStruct> books;
    /// <summary>
    /// Set true when the second dialog filter is chosen; while true, the Setting command is
    /// refused. Each worker thread resets it when its load finishes.
    /// </summary>
    private bool isLoadRaw = false;

    cThumb thumbBuf;
    /// <summary>
    /// Row list handed to the worker thread; the load methods assign it just before starting the
    /// thread.
    /// </summary>
    List<cThumb> thumbLoading;
    /// <summary>
    /// BookStruct is a value type, so books[i] yields a copy, but Bar, Thumb and FileOutList are
    /// references, so changes made through them reach the stored book.
    /// </summary>
    public struct BookStruct
    {
        public decimal ThumbSelectedIndex;
        public ControlBar Bar;
        public List<cThumb> Thumb;
        public List<String> FileOutList;
        
    }
    /// <summary>
    /// Rows built by the latest AddThumbList call, held until the posted AddChildThumbList adds
    /// them to Controls.
    /// </summary>
    List<cThumb> thumbBufArr;
    /// <summary>
    /// Last clicked row; its Selected flag is cleared when another row is clicked.
    /// </summary>
    private cThumb currentFocus;
    #endregion

    #region Properties
    public bool ShowControlBar
    {
        get { return showControlBar; }
        set { showControlBar = value; }
    }

  public cThumb.ThumbMode ThumbMode
  {
		get {return thumbMode;}
    set { thumbMode = value;  }
  }
    #endregion

	// event handlers
    #region Event Handling

    void Bar_ExpandView(object sender, EventArgs e)
    {
        // Expanding or collapsing one book changes where every later book starts, so the whole
        // stack is repositioned.
        ReLocation();
    }

    void Bar_CommandMenu(object sender, ControlBar.command cmdname)
    {
        // The bar's TabIndex is used as the book index, which stays valid because RemoveBook calls
        // ReLocation and renumbers the remaining bars.
        ControlBar bar = (ControlBar)sender;
        switch (cmdname)
        {
            case ControlBar.command.LoadBoth:
                {
                    LoadBothPages(bar.TabIndex);
                    break;
                }
            case ControlBar.command.LoadLeft:
                {
                    LoadLeftPages(bar.TabIndex);
                    break;
                }
            case ControlBar.command.LoadRight:
                {
                    LoadRightPages(bar.TabIndex);
                    break;
                }
            case ControlBar.command.Close:
                {
                    RemoveBook(bar.TabIndex);
                    break;
                }
            case ControlBar.command.Setting:
                {

                    // Because each worker resets isLoadRaw when it finishes, the refusal applies
                    // only while a load from the second filter is still running.
                    if (!isLoadRaw)
                    {
                        // The book is passed as sender; being a struct it is boxed as a copy that
                        // still shares the same bar and lists.
                        CommandSetting(books[bar.TabIndex], null, bar.TabIndex);
                    }
                    else
                    {
                        MessageBox.Show("게임북 생성 불가능(RAW 폴더에서는 게임북을 생성 할 수 없습니다.)");
                    }
                    break;
                }
            case ControlBar.command.Rename:
                {
                    CommandBookRename(bar.TitleName, null, bar.TabIndex);
                    break;
                }
        }
    }

    /// <summary>
    /// Loading both pages replaces the book's rows: AddThumbList clears them and pairs the sorted
    /// files two per row.
    /// </summary>
    private void LoadBothPages(int book_index)
    {
        if (LoadPagesDialog() == DialogResult.OK)
        {
            if (openFileDialog.FilterIndex == 2)
            {
                isLoadRaw = true;
            }
            else
            {
                isLoadRaw = false;
            }

            AddThumbList(book_index, SortingName(openFileDialog.FileNames));
        }
    }

    private void LoadLeftPages(int book_index)
    {
        if (LoadPagesDialog() == DialogResult.OK)
        {
            if (openFileDialog.FilterIndex == 2)
            {
                isLoadRaw = true;
            }
            else
            {
                isLoadRaw = false;
            }

            AddThumbListLeft(book_index, SortingName(openFileDialog.FileNames));
        }
    }

    private void LoadRightPages(int book_index)
    {
        if (LoadPagesDialog() == DialogResult.OK)
        {
            if (openFileDialog.FilterIndex == 2)
            {
                isLoadRaw = true;
            }
            else
            {
                isLoadRaw = false;
            }
            AddThumbListRight(book_index, SortingName(openFileDialog.FileNames));
        }
    }

    /// <summary>
    /// Sorting uses the default string comparison, character by character, so "p10.jpg" sorts
    /// before "p2.jpg"; page order follows that.
    /// </summary>
    private string[] SortingName(string[] datas)
    {
        List<string> lists = new List<string>();
        lists.AddRange(datas);

        lists.Sort();

        return lists.ToArray();
    }



    private DialogResult LoadPagesDialog()
    {
        // FilterIndex is reset to 1 on every call, so a raw choice from an earlier load does not
        // carry over to the next dialog.
        openFileDialog.Multiselect = true;
        openFileDialog.Filter = LSH1IvEDia2sKbWgPr.ySdEOnZ47(101342);

        openFileDialog.FilterIndex = 1;
        openFileDialog.Title = LSH1IvEDia2sKbWgPr.ySdEOnZ47(101428);
        return openFileDialog.ShowDialog();
    }
    #endregion

    #region Public Method

    public delegate void InvokeDelegate();

    /// <summary>
    /// The new bar goes below the last book. If that book is expanded and has rows, it goes one
    /// thumbHeight below its last row, otherwise right under its bar. Example: the last bar sits at
    /// Y 0 with height 30 and is collapsed, so the new bar is placed at Y 30.
    /// </summary>
    public void AddBook()
    {
        BookStruct newbook = new BookStruct();
        Point newlocation = new Point();
        if(books.Count > 0)
        {
            BookStruct lastBook = books[books.Count - 1];
            if (lastBook.Thumb.Count > 0 & lastBook.Bar.Expand)
            {
                newlocation = new Point(0, lastBook.Thumb[lastBook.Thumb.Count - 1].Location.Y + thumbHeight);
            }
            else
            {
                newlocation = new Point(0, lastBook.Bar.Location.Y + lastBook.Bar.Height);
            }
        }

        newbook.Bar = new ControlBar();
        newbook.Thumb = new List<cThumb>();
        newbook.FileOutList = new List<string>();

        newbook.Bar.Location = newlocation;
        newbook.Bar.Width = thumbWidth;
        newbook.Bar.CommandMenu += new ControlBar.commandMenu(Bar_CommandMenu);
        newbook.Bar.ExpandView += new ControlBar.expandView(Bar_ExpandView);
        newbook.Bar.Checked = true;
        newbook.Bar.TabStop = true;
        // books.Count is read before the Add, so the TabIndex equals the new book's position in
        // books.
        newbook.Bar.TabIndex = books.Count;
        // The title is a looked-up prefix plus the 1-based book number formatted with a looked-up
        // format string.
        newbook.Bar.TitleName = LSH1IvEDia2sKbWgPr.ySdEOnZ47(101498) + (books.Count + 1).ToString(LSH1IvEDia2sKbWgPr.ySdEOnZ47(101510));

        books.Add(newbook);

        // Adding the bar to Controls is posted through BeginInvoke, so the bar is appended after
        // the current message is handled. The posted call adds this book's own bar.
        this.BeginInvoke(new InvokeDelegate(delegate { Controls.Add(newbook.Bar); }));

        // AddBooks is raised directly before the posted Controls.Add runs, so a handler must be
        // attached and will see the bar not yet parented.
        AddBooks(newbook.Bar, null);
    }

    public void CreateBook()
    {
        // Adds the last book's bar to Controls synchronously; it needs at least one book, because
        // books[-1] throws.
        Controls.Add(books[books.Count - 1].Bar);
    }

    /// <summary>
    /// After the removal, ReLocation shifts each later book up and gives it a TabIndex one lower.
    /// BookStruct equality compares field values, and each book has its own Bar reference, so
    /// Remove matches just this entry.
    /// </summary>
    private void RemoveBook(int book_index)
    {
        //컨트롤 삭제
        Controls.Remove(books[book_index].Bar);
        for (int i = 0; i < books[book_index].Thumb.Count; i++)
        {
            Controls.Remove(books[book_index].Thumb[i]);
        }
        books.Remove(books[book_index]);
        ReLocation();
    }

    /// <summary>
    /// Removes the rows from Controls and the list but keeps the bar, then repositions the books
    /// that follow.
    /// </summary>
    private void ClearThumb(int book_index)
    {
        for (int i = 0; i < books[book_index].Thumb.Count; i++)
        {
            Controls.Remove(books[book_index].Thumb[i]);
        }
        books[book_index].Thumb.Clear();
        ReLocation();
    }

    public void Clear()
    {
        // Removes every bar and row at once, so no ReLocation is needed.
        Controls.Clear();
        books.Clear();
    }
    public void AddThumb(int book_index)
    {
        // Rows always go to the last book: whenever any book exists, book_index is replaced by
        // books.Count - 1.
        if (books.Count > 0)
        {
            book_index = books.Count - 1;
        }
        cThumb Thumb = new cThumb(books[book_index].Thumb.Count, ThumbSize, thumbMode);
        Thumb.PageLeftName = books[book_index].Thumb.Count.ToString();
        Point new_location;
        // The first row sits directly under the bar, and each further row sits one thumbHeight
        // below the previous row. Example: a bar at Y 40 with height 25 puts row 0 at Y 65 and row
        // 1 at Y 198.
        if (books[book_index].Thumb.Count > 0)
        {
            int index = books[book_index].Thumb.Count - 1;
            new_location = new Point(0, books[book_index].Thumb[index].Location.Y + thumbHeight);
        }
        else
        {
            new_location = new Point(0, books[book_index].Bar.Location.Y + books[book_index].Bar.Height + (books[book_index].Thumb.Count * thumbHeight));
        }

        Thumb.Location = new_location;
        Thumb.BookIndex = book_index;
        Thumb.MouseClick += new MouseEventHandler(ct_MouseClick);
        books[book_index].Thumb.Add(Thumb);

        // thumbBuf hands the new row to AddChildThumb, which runs later through BeginInvoke; each
        // posted call sets the buffer to its own row first.
        this.BeginInvoke(new InvokeDelegate(delegate { thumbBuf = Thumb; AddChildThumb(); }));
    }

    void AddChildThumb()
    {
        Controls.Add(thumbBuf);
    }

    /// <summary>
    /// 한번에 여러 게이 포장해서 사용하는 방식
    /// </summary>
    public void AddThumbList(int book_index, int number)
    {
        // This overload always targets the last book and appends number blank rows, numbering each
        // by its position in the book.
        book_index = books.Count - 1;
        thumbBufArr.Clear();
        for (int i = 0; i < number; i++)
        {
            cThumb Thumb = new cThumb(books[book_index].Thumb.Count, ThumbSize, thumbMode);
            Thumb.PageLeftName = books[book_index].Thumb.Count.ToString();

            Point new_location;
            if (books[book_index].Thumb.Count > 0)
            {
                int index = books[book_index].Thumb.Count - 1;
                new_location = new Point(0, books[book_index].Thumb[index].Location.Y + thumbHeight);
            }
            else
            {
                new_location = new Point(0, books[book_index].Bar.Height + (books[book_index].Thumb.Count * thumbHeight));
            }

            Thumb.Location = new_location;
            Thumb.BookIndex = book_index;
            Thumb.MouseClick += new MouseEventHandler(ct_MouseClick);
            books[book_index].Thumb.Add(Thumb);
            thumbBufArr.Add(Thumb);
        }
        // A single posted call adds the whole batch from thumbBufArr to Controls.
        this.BeginInvoke(new InvokeDelegate(AddChildThumbList));
    }

    public void AddThumbList(int book_index, string[] fileList)
    {
        ClearThumb(book_index);
        // Two files per row, rounded up: for 5 files, 5 >> 1 = 2 plus 5 % 2 = 1 gives 3 rows, and
        // row 2 gets only a left page.
        int new_list_cnt = fileList.Length >> 1;
        new_list_cnt = new_list_cnt + fileList.Length % 2;
        thumbBufArr.Clear();
        for (int i = 0; i < new_list_cnt; i++)
        {
            cThumb Thumb = new cThumb(books[book_index].Thumb.Count, ThumbSize, thumbMode);
            Point new_location;
            if (books[book_index].Thumb.Count > 0)
            {
                int index = books[book_index].Thumb.Count - 1;
                new_location = new Point(0, books[book_index].Thumb[index].Location.Y + thumbHeight);
            }
            else
            {
                // This Y leaves out the bar's own location; ReLocation below recomputes every row
                // under its bar's actual position.
                new_location = new Point(0, books[book_index].Bar.Height + (books[book_index].Thumb.Count * thumbHeight));
            }

            Thumb.Location = new_location;
            Thumb.BookIndex = book_index;
            Thumb.MouseClick += new MouseEventHandler(ct_MouseClick);
            books[book_index].Thumb.Add(Thumb);
            thumbBufArr.Add(Thumb);
        }

        this.ReLocation();

        thumbLoading = books[book_index].Thumb;

        this.BeginInvoke(new InvokeDelegate(AddChildThumbList));

        // The thread is created with default settings, so it is a foreground thread and the
        // process keeps running until the load ends.
        Thread job = new Thread(new ParameterizedThreadStart(SetThumbList));
        job.Start(fileList);
    }

    public void AddThumbListLeft(int book_index, string[] fileList)
    {
        // Existing rows are kept; rows are only appended until the count equals the number of
        // files. Example: 3 rows and 5 files add rows 3 and 4; with 2 files nothing is added, rows
        // 0 and 1 get new left pages and row 2 keeps its own.
        int new_list_cnt = fileList.Length;

        // Cleared even when no rows are appended, so the posted AddRange then adds an empty array.
        thumbBufArr.Clear();
        if (books[book_index].Thumb.Count < new_list_cnt)
        {
            for (int i = books[book_index].Thumb.Count; i < new_list_cnt; i++)
            {
                cThumb Thumb = new cThumb(books[book_index].Thumb.Count, ThumbSize, thumbMode);
                Thumb.PageLeftName = books[book_index].Thumb.Count.ToString();
                Point new_location;
                if (books[book_index].Thumb.Count > 0)
                {
                    int index = books[book_index].Thumb.Count - 1;
                    new_location = new Point(0, books[book_index].Thumb[index].Location.Y + thumbHeight);
                }
                else
                {
                    new_location = new Point(0, books[book_index].Bar.Height + (books[book_index].Thumb.Count * thumbHeight));
                }

                Thumb.Location = new_location;
                Thumb.BookIndex = book_index;
                Thumb.MouseClick += new MouseEventHandler(ct_MouseClick);
                books[book_index].Thumb.Add(Thumb);
                thumbBufArr.Add(Thumb);
            }
        }

        this.ReLocation();

        thumbLoading = books[book_index].Thumb;

        this.BeginInvoke(new InvokeDelegate(AddChildThumbList));

        Thread job = new Thread(new ParameterizedThreadStart(SetThumbListLeft));
        job.Start(fileList);
    }

    /// <summary>
    /// right
    /// </summary>
    public void AddThumbListRight(int book_index, string[] fileList)
    {
        // Same row growth as AddThumbListLeft; the worker then writes only the right side of rows
        // 0 to n-1.
        int new_list_cnt = fileList.Length;

        thumbBufArr.Clear();
        if (books[book_index].Thumb.Count < new_list_cnt)
        {
            for (int i = books[book_index].Thumb.Count; i < new_list_cnt; i++)
            {
                cThumb Thumb = new cThumb(books[book_index].Thumb.Count, ThumbSize, thumbMode);
                Thumb.PageLeftName = books[book_index].Thumb.Count.ToString();
                Point new_location;
                if (books[book_index].Thumb.Count > 0)
                {
                    int index = books[book_index].Thumb.Count - 1;
                    new_location = new Point(0, books[book_index].Thumb[index].Location.Y + thumbHeight);
                }
                else
                {
                    new_location = new Point(0, books[book_index].Bar.Height + (books[book_index].Thumb.Count * thumbHeight));
                }

                Thumb.Location = new_location;
                Thumb.BookIndex = book_index;
                Thumb.MouseClick += new MouseEventHandler(ct_MouseClick);
                books[book_index].Thumb.Add(Thumb);
                thumbBufArr.Add(Thumb);
            }
        }

        this.ReLocation();

        thumbLoading = books[book_index].Thumb;

        this.BeginInvoke(new InvokeDelegate(AddChildThumbList));

        Thread job = new Thread(new ParameterizedThreadStart(SetThumbListRight));
        job.Start(fileList);
    }

    private void AddChildThumbList()
    {
        // Adds whatever thumbBufArr holds when the posted call runs.
        Controls.AddRange(thumbBufArr.ToArray());
    }

    /// <summary>
    /// Runs on a worker thread started by AddThumbList. It writes into the row list held in
    /// thumbLoading, which is set just before the thread starts and read once when it begins.
    /// LoadStart, LoadProgressChanged and LoadCompleted are raised
    /// on this thread and are invoked without a null check, so a handler must be attached before
    /// any load and must marshal to the UI thread itself.
    /// </summary>
    private void SetThumbList(object sender)
    {
        LoadStart(this, null, 0);
        string[] fileList = (string[])sender;
        List<cThumb> rows = thumbLoading;
        int new_list_cnt = fileList.Length >> 1;
        new_list_cnt = new_list_cnt + fileList.Length % 2;
        ProgressChangedEventArgs ee = new ProgressChangedEventArgs(0, null);
        int curProgress = 0;
        for (int i = 0; i < new_list_cnt; i++)
        {
            // Percent is truncated from i / count. For 3 rows it gives 0, 33 and 66. The first 0
            // matches the initial args and is not raised, and 100 is never raised; LoadCompleted
            // marks the end.
            curProgress = (int)(((float)i / (float)new_list_cnt) * 100);
            if (curProgress != ee.ProgressPercentage)
            {
                ee = new ProgressChangedEventArgs(curProgress, null);
                LoadProgressChanged(this, ee);
            }
            // Row i takes files 2i and 2i+1. When the count is odd the last row gets an empty
            // right file.
            string left_file = fileList[i << 1];
            string right_file = "";
            if (((i << 1) + 1) < fileList.Length)
            {
                right_file = fileList[(i << 1) + 1];
            }
            // rows holds exactly new_list_cnt entries, because AddThumbList cleared the book and
            // built that many rows.
            SetThumb(rows[i], left_file, right_file);
        }
        LoadCompleted(this, null);
        isLoadRaw = false;
    }

    /// <summary>
    /// Each file fills the left side of row i. The empty string passed for the right side is
    /// ignored by cThumb, so a right page already set on that row stays.
    /// </summary>
    private void SetThumbListLeft(object sender)
    {
        LoadStart(this, null, 0);
        string[] fileList = (string[])sender;
        List<cThumb> rows = thumbLoading;
        // rows has at least this many entries, because AddThumbListLeft extended the book to the
        // file count before starting this thread.
        int new_list_cnt = fileList.Length;
        ProgressChangedEventArgs ee = new ProgressChangedEventArgs(0, null);
        int curProgress = 0;
        for (int i = 0; i < new_list_cnt; i++)
        {
            curProgress = (int)(((float)i / (float)new_list_cnt) * 100);
            if (curProgress != ee.ProgressPercentage)
            {
                ee = new ProgressChangedEventArgs(curProgress, null);
                LoadProgressChanged(this, ee);
            }
            string left_file = fileList[i];
            SetThumb(rows[i], left_file, "");
        }
        LoadCompleted(this, null);
        isLoadRaw = false;
    }

    /// <summary>
    /// Mirror of SetThumbListLeft: each file fills the right side of row i and the left side stays.
    /// </summary>
    private void SetThumbListRight(object sender)
    {
        LoadStart(this, null, 0);
        string[] fileList = (string[])sender;
        List<cThumb> rows = thumbLoading;
        int new_list_cnt = fileList.Length;
        ProgressChangedEventArgs ee = new ProgressChangedEventArgs(0, null);
        int curProgress = 0;
        for (int i = 0; i < new_list_cnt; i++)
        {
            curProgress = (int)(((float)i / (float)new_list_cnt) * 100);
            if (curProgress != ee.ProgressPercentage)
            {
                ee = new ProgressChangedEventArgs(curProgress, null);
                LoadProgressChanged(this, ee);
            }
            string right_file = fileList[i];
            SetThumb(rows[i], "", right_file);
        }
        LoadCompleted(this, null);

        isLoadRaw = false;
    }

    /// <summary>
    /// The loaders call this on their worker thread, so these cThumb setters and GenThumbnail run
    /// off the UI thread; IsNewItem is cleared before the files are set.
    /// </summary>
    public void SetThumb(cThumb thumb, string FileLeft, string FileRight)
    {
        // place a thumbnail image into the control
        thumb.IsNewItem = false;
        thumb.FileLeft = FileLeft;
        thumb.FileRight = FileRight;
        thumb.GenThumbnail();
    }
    #endregion

    #region Private Method

    private void ct_MouseClick(object sender, MouseEventArgs e)
    {
        // The clicked row becomes currentFocus; this method only clears the previous row's
        // Selected flag and leaves the clicked row's own state to cThumb.
        cThumb ct = (cThumb)sender;
        int index = ct.Index;

        if (currentFocus != null)
        {
            currentFocus.Selected = false;
        }
        currentFocus = ct;
        // ItemSelected gets the clicked row as sender and null event args.
        ItemSelected(sender, null);
    }

    /// <summary>
    /// The first bar is placed at minus the scroll value, because child locations in an AutoScroll
    /// panel are relative to the visible area. Example: a scroll of 100 puts it at Y -100 and
    /// everything below follows from it. The method also renumbers every bar's TabIndex.
    /// </summary>
    private void ReLocation()
    {
        for (int i = 0; i < books.Count; i++)
        {
            books[i].Bar.TabIndex = i;

            if(i == 0)
            {
                books[i].Bar.Location = new Point(0, -this.VerticalScroll.Value);
            }
            else
            {
                // A collapsed book, or one without rows, makes the next bar start right under its
                // own bar.
                if(books[i-1].Thumb.Count > 0 & books[i-1].Bar.Expand)
                {
                    books[i].Bar.Location = new Point(0, books[i-1].Thumb[books[i - 1].Thumb.Count-1].Location.Y + thumbHeight);
                }
            else
            {
                    books[i].Bar.Location = new Point(0, books[i - 1].Bar.Location.Y + books[i-1].Bar.Height);
                }
            }

            if (books[i].Bar.Expand)
            {
                for (int j = 0; j < books[i].Thumb.Count; j++)
                {
                    if(j == 0)
                    {
                        books[i].Thumb[j].Location = new Point(0, books[i].Bar.Location.Y + books[i].Bar.Height);
                    }
                    else
                    {
                        books[i].Thumb[j].Location = new Point(0, books[i].Thumb[j-1].Location.Y + thumbHeight);
                    }

                    books[i].Thumb[j].Visible = true;
                }
            }
            else
            {
                // Rows of a collapsed book keep their last positions and are only hidden.
                for (int j = 0; j < books[i].Thumb.Count; j++)
                {
                    books[i].Thumb[j].Visible = false;
                }
            }
        }
    }

    public string[] getLeftList(int book_index)
    {
        List<string> tmp = new List<string>();

        for (int i = 0; i < books[book_index].Thumb.Count; i++)
        {
            // Rows with a null FileLeft are skipped, so the array can be shorter than the row
            // count. Example: 3 rows with the middle one unset return 2 names, and an index into
            // the array no longer matches a row.
            if (books[book_index].Thumb[i].FileLeft != null)
            {
                tmp.Add(books[book_index].Thumb[i].FileLeft);
            }
        }

        return tmp.ToArray();
    }

    public string[] getRightList(int book_index)
    {
        List<string> tmp = new List<string>();

        // Same filtering on FileRight, so the left and right arrays need not line up by index.
        for (int i = 0; i < books[book_index].Thumb.Count; i++)
        {
            if (books[book_index].Thumb[i].FileRight != null)
            {
                tmp.Add(books[book_index].Thumb[i].FileRight);
            }
        }

        return tmp.ToArray();
    }

    #endregion

    #region Custom Event
    public delegate void loadProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e);
    /// <summary>
    /// Raised on the worker thread with percentages from 1 to 99, each only when it differs from
    /// the last one reported.
    /// </summary>
    public event loadProgressChanged LoadProgressChanged;
    public delegate void loadCompleted(object sender, System.EventArgs e);
    /// <summary>
    /// Raised on the worker thread with null args after the last row is filled and before isLoadRaw
    /// is reset.
    /// </summary>
    public event loadCompleted LoadCompleted;
    //3 아이템 선택
    public delegate void itemSelect(object sender, System.EventArgs e);
    public event itemSelect ItemSelected;

    public delegate void addBooks(object sender, System.EventArgs e);
    public event addBooks AddBooks;

    public delegate void removeBooks(object sender, System.EventArgs e, int index);
    public event removeBooks RemoveBooks;

    public delegate void loadStart(object sender, System.EventArgs e, int index);
    /// <summary>
    /// Raised on the worker thread as each load begins, always with index 0 and null args.
    /// </summary>
    public event loadStart LoadStart;

    public delegate void commandSetting(object sender, System.EventArgs e, int index);
    public event commandSetting CommandSetting;

    public delegate void commandBookRename(object sender, System.EventArgs e, int index);
    /// <summary>
    /// For the Rename command, sender is the bar's current title string and index is its TabIndex.
    /// </summary>
    public event commandBookRename CommandBookRename;
    #endregion
  }
}
