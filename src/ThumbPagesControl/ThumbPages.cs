/*
 * Keeps a vertical list of two-page thumbnail items (cThumb) inside a panel, each holding a left
 * and right file plus page numbers and names built from NamingProperty. An operating mode decides
 * which slot takes the next pair of files: a placeholder appended at the end (NewThumb), a
 * placeholder inserted before an existing item (InsertThumb), or an existing item flagged for
 * replacement (ReplaceThumb). Callers set OperateMode and then pass files through SetThumb, which
 * fills the active slot, records the file names in fileList, and moves on to the next slot through
 * Operate, InsertItem or IncrementIndex. Once inserts are finished, BatchRename moves the files
 * through a "tmp" subfolder so their numbers follow thumbnail order again. The fields
 * havingNewItem, newItemIndex, replaceIndex, startRename, haveInsert and afterInsert carry this
 * state between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows.Forms;



namespace ThumbPagesControl
{
    public class ThumbPages : System.Windows.Forms.Panel

    {

        /// <summary>
        /// Handler signatures for the four public events; except selectedIndexChanged, which
        /// forwards the click's EventArgs, the code raises them with a null EventArgs.
        /// </summary>
        public delegate void SelectedIndexChanged(string FileLeft, string FileRight, EventArgs e);
        public delegate void OperateChanged(OperaterMode mode, EventArgs e);
        public delegate void ItemFocusChanged(int item, EventArgs e);
        public delegate void IsFocused(object sender, EventArgs e);


        /// <summary>
        /// Every item is created at 218x133, and ResizePanel grows the panel in multiples of
        /// thumbHeight.
        /// </summary>
        private const int thumbWidth = 218;
        private const int thumbHeight = 133;
        private FileListManage fileList;
        private NamingProperty nameProp;
        /// <summary>
        /// Page-pair list handed in through RecentOld; BatchRename appends every item's file names
        /// to this same list object and passes it to fileList.AddBothList, so the caller's list is
        /// changed in place.
        /// </summary>
        private List<FileListManage.BothPages> recentOld;
        private int startNumber;
        private int counter;
        /// <summary>
        /// Position in Thumb of the item whose Selected flag is set; the SelectedIndex setter
        /// unflags the old item before flagging the new one.
        /// </summary>
        private int selectedIndex;
        /// <summary>
        /// Position of the item flagged to receive files in ReplaceThumb mode; Operate clears that
        /// item's flags each time a mode is applied.
        /// </summary>
        private int replaceIndex;
        private OperaterMode operater;
        private string fileLeft;
        private string fileRight;
        private string leftName;
        private string rightName;
        private int leftNumber;
        private int rightNumber;
        private RotateFlipType leftRotate;
        private RotateFlipType rightRotate;
        private bool enableCapture;
        /// <summary>
        /// True while a placeholder made by NewItem() or InsertItem(int) sits in Thumb waiting for
        /// files; newItemIndex holds its position, and SetThumb or RemoveNewItem clears the flag.
        /// </summary>
        private bool havingNewItem;
        public int newItemIndex;
        /// <summary>
        /// Each item's Index is expected to match its position in this list; InsertItem shifts the
        /// later Index values and RemoveItem renumbers them to keep the two in step.
        /// </summary>
        public List<cThumb> Thumb;
        private Size ThumbSize;

        private bool selected;
        /// <summary>
        /// Lowest position touched by inserts since the last ReColor, or -1 when none is pending;
        /// SetThumb lowers it and ReColor resets it.
        /// </summary>
        private int startRename;
        /// <summary>
        /// Set when an inserted placeholder is filled at a position below startRename; leaving
        /// InsertThumb while this is set makes Operate run BatchRename.
        /// </summary>
        private bool haveInsert;
        private bool isLoadOnly;
        /// <summary>
        /// Set by BatchRename; the next SetThumb or mode change calls ReColor to turn the
        /// renumbered items black again.
        /// </summary>
        private bool afterInsert;
        private SelectedIndexChanged selectedIndexChangedHandler;
        private OperateChanged operateChangedHandler;
        private ItemFocusChanged itemFocusChangedHandler;
        private IsFocused isFocusedHandler;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Normal has no active slot; NewThumb appends a placeholder; InsertThumb inserts a
        /// placeholder before an existing item; ReplaceThumb flags an existing item to take new
        /// files.
        /// </summary>
        public enum OperaterMode
        {
            Normal,
            NewThumb,
            InsertThumb,
            ReplaceThumb
        }

        /// <summary>
        /// File-name settings: a page name is Prefix + number zero-padded to Digit places + Suffix,
        /// placed under Destination, and Start is the number given to the first page.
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
        }
        /// <summary>
        /// startRename starts at -1 so that no rename range is pending until the first inserted
        /// placeholder is filled.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThumbPages() : base()
        {
            this.recentOld = new List<FileListManage.BothPages>();
            this.fileLeft = "";
            this.fileRight = "";
            this.Thumb = new List<cThumb>();
            this.ThumbSize = new Size(thumbWidth, thumbHeight);
            this.startRename = -1;
        
            // This call is required by the designer.
            this.InitializeComponent();
            fileList = new FileListManage();
        }
        /// <summary>
        /// container.Add places the control in the designer's component container, which disposes
        /// it along with the container.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ThumbPages(System.ComponentModel.IContainer container) : base()
        {
            this.recentOld = new List<FileListManage.BothPages>();
            this.fileLeft = "";
            this.fileRight = "";
            this.Thumb = new List<cThumb>();
            this.ThumbSize = new Size(thumbWidth, thumbHeight);
            this.startRename = -1;
            container.Add(this);
            //
            //This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
            fileList = new FileListManage();
        }
        //maintenance the thumbnails
        public NamingProperty NameProp
        {
            get
            {
                return this.nameProp;
            }
            set
            {
                this.nameProp = value;
                //remember the filename number to setting in new item
                if ((this.havingNewItem))
                {
                    // The placeholder's page numbers are recomputed from its position so that a
                    // changed Start takes effect; with newItemIndex 3 and Start 1 it gets pages 7
                    // and 8.
                    var newLeftNumber = this.newItemIndex * 2 + this.nameProp.Start;
                    this.Thumb[this.newItemIndex].PageLeftNumber = newLeftNumber;
                    this.Thumb[this.newItemIndex].PageRightNumber = newLeftNumber + 1;
                    this.Thumb[this.newItemIndex].PageLeftName = this.Naming(newLeftNumber);
                    this.Thumb[this.newItemIndex].PageRightName = this.Naming(newLeftNumber + 1);
                }
                // Only Destination is forwarded to fileList; the other naming fields are used only
                // inside this class.
                this.fileList.Destination = this.nameProp.Destination;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string Naming(int number)
        {
            // PadLeft on the empty string gives Digit zeros, which then serve as a custom numeric
            // format; with Digit 4, Prefix "P" and Suffix "_a", number 7 becomes "P0007_a", and
            // 12345 stays "12345" because the format pads but never truncates.
            var returnValue = "";
            //convert number to filename by format
            returnValue = number.ToString(returnValue.PadLeft(this.nameProp.Digit, '0'));

            return this.nameProp.Prefix + returnValue + this.nameProp.Suffix;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string FileNaming(int number)
        {
            //convert number to filename by format
            var returnValue = this.Naming(number);
            // Destination must be non-empty, because Substring(Length - 1) needs at least one
            // character; a missing trailing backslash is added to nameProp itself, so later reads
            // see it too.
            if ((this.nameProp.Destination.Substring((this.nameProp.Destination.Length - 1)) != @"\"))
            {
                this.nameProp.Destination += @"\";
            }

            returnValue = this.nameProp.Destination + returnValue;

            return returnValue;
        }
        public List<FileListManage.BothPages> RecentOld
        {
            set
            {
                this.recentOld = value;
            }
        }
        public int StartNumber
        {
            get
            {
                return this.startNumber;
            }
            set
            {
                this.startNumber = value;
            }
        }
        public int Counter
        {
            get
            {
                return this.counter;
            }
            set
            {
                this.counter = value;
            }
        }
        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }
            set
            {
                // Values outside 0..Count-1 are ignored without error; the old selectedIndex must
                // still point at an existing item, since its flag is cleared before the switch.
                if ((value < this.Thumb.Count) & (value >= 0))
                {
                    if (value != this.selectedIndex)
                    {
                        this.Thumb[this.selectedIndex].Selected = false;
                        this.selectedIndex = value;
                        this.Thumb[this.selectedIndex].Selected = true;
                    }
                    else
                    {
                        this.Thumb[this.selectedIndex].Selected = true;
                    }
                }
            }
        }
        public int ReplaceIndex
        {
            get
            {
                return this.replaceIndex;
            }
            set
            {
                this.replaceIndex = value;
            }
        }
        public OperaterMode OperateMode
        {
            get
            {
                return this.operater;
            }
            set
            {
                this.Operate(value);
            }
        }
        /// <summary>
        /// Also called with the current mode, from SetThumb and Clear, to re-run that mode's setup
        /// step; only a real change raises operateChanged and can trigger a rename.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Operate(OperaterMode mode)
        {
            // The previous replace target is unflagged first, so at most one item carries the
            // replace and capture flags after the switch below.
            if (this.Thumb.Count > 0)
            {
                this.Thumb[this.replaceIndex].IsReplaceItem = false;
                this.Thumb[this.replaceIndex].EnableCapture = false;

            }
            var reRename = false;
            if (this.operater != mode)
            {
                // Leaving InsertThumb after an insert below startRename asks for a rename of
                // startRename onward once the new mode is set up.
                if (this.operater == OperaterMode.InsertThumb && this.haveInsert)
                {
                    reRename = true;
                }
                // Pending recolouring from an earlier BatchRename is done before the mode changes,
                // while startRename still holds the first renamed position.
                if (this.afterInsert)
                {
                    this.ReColor();
                }
                this.operater = mode;
                if (this.operateChangedHandler != null)
                {
                    this.operateChangedHandler(this.operater, null);
                }
            }
            // InsertThumb starts by inserting before the last item, and ReplaceThumb starts on the
            // last item; both first drop a leftover NewThumb placeholder and step the index back
            // by one.
            switch (this.operater)
            {
                case OperaterMode.Normal:
                    this.RemoveNewItem();
                    break;
                case OperaterMode.NewThumb:
                    this.NewItem();
                    // NewItem has just appended a placeholder, so the rename range ends at Count -
                    // 1 to leave it out; ReplaceThumb adds no item, so its range runs to Count.
                    if (reRename)
                    {
                        this.BatchRename(this.startRename, this.Thumb.Count - 1);
                    }
                    break;
                case OperaterMode.InsertThumb:
                    this.InsertItem((this.Thumb.Count - 1));
                    break;
                case OperaterMode.ReplaceThumb:
                    this.ReplaceItem((this.Thumb.Count - 1));
                    if (reRename)
                    {
                        this.BatchRename(this.startRename, this.Thumb.Count);
                    }
                    break;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RemoveNewItem()
        {
            // The flag is cleared before RemoveItem runs, so a failed or out-of-range removal
            // still leaves no placeholder on record.
            if ((this.havingNewItem))
            {
                this.havingNewItem = false;
                this.RemoveItem(this.newItemIndex);

            }
        }
        public string FileLeft
        {
            get
            {
                return this.fileLeft;
            }
            set
            {
                this.fileLeft = value;
            }
        }
        public string FileRight
        {
            get
            {
                return this.fileRight;
            }
            set
            {
                this.fileRight = value;
            }
        }
        public string LeftName
        {
            get
            {
                // In Normal mode the getter returns whatever was cached last; the cached leftName
                // is also what NewItem(string, string) gives to an appended item.
                if (this.operater == OperaterMode.NewThumb | this.operater == OperaterMode.InsertThumb)
                {
                    this.leftName = this.Thumb[this.newItemIndex].PageLeftName;
                }
                if (this.operater == OperaterMode.ReplaceThumb)
                {
                    this.leftName = this.Thumb[this.replaceIndex].PageLeftName;
                }

                return this.leftName;
            }
        }
        public string RightName
        {
            get
            {
                if (this.operater == OperaterMode.NewThumb | this.operater == OperaterMode.InsertThumb)
                {
                    this.rightName = this.Thumb[this.newItemIndex].PageRightName;
                }
                if (this.operater == OperaterMode.ReplaceThumb)
                {
                    this.rightName = this.Thumb[this.replaceIndex].PageRightName;
                }
                return this.rightName;
            }
        }
        public int LeftNumber
        {
            get
            {
                if (this.operater == OperaterMode.NewThumb | this.operater == OperaterMode.InsertThumb)
                {
                    this.leftNumber = this.Thumb[this.newItemIndex].PageLeftNumber;
                }
                if (this.operater == OperaterMode.ReplaceThumb)
                {
                    this.leftNumber = this.Thumb[this.replaceIndex].PageLeftNumber;
                }

                return this.leftNumber;
            }
        }
        public int RightNumber
        {
            get
            {
                if (this.operater == OperaterMode.NewThumb | this.operater == OperaterMode.InsertThumb)
                {
                    this.rightNumber = this.Thumb[this.newItemIndex].PageRightNumber;
                }
                if (this.operater == OperaterMode.ReplaceThumb)
                {
                    this.rightNumber = this.Thumb[this.replaceIndex].PageRightNumber;
                }

                return this.rightNumber;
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
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCaptureEnabled(bool value)
        {
            // The stored value is copied onto each placeholder or replace target as it is created;
            // the current active item, if any, is updated here as well.
            this.enableCapture = value;
            if (this.Thumb.Count > 0)
            {
                if (this.operater == OperaterMode.NewThumb | this.operater == OperaterMode.InsertThumb)
                {
                    this.Thumb[this.newItemIndex].EnableCapture = value;
                }
                if (this.operater == OperaterMode.ReplaceThumb)
                {
                    this.Thumb[this.replaceIndex].EnableCapture = value;
                }
            }
        }
        public bool Selected
        {
            get
            {
                return this.selected;
            }
            set
            {
                // Any assignment, true or false, raises Is_Focused through ShowSelect.
                this.selected = value;
                this.ShowSelect();
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ResizePanel()
        {
            // Four items give a height of 532; an empty list keeps one slot's height of 133.
            var useHeight = this.Thumb.Count * thumbHeight;
            this.Height = this.Thumb.Count > 0 ? useHeight : thumbHeight;
        }
        /// <summary>
        /// In NewThumb mode an existing placeholder is removed and rebuilt at the end, so repeated
        /// calls do not stack placeholders; in other modes nothing happens.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        //The original of append thumbnail process
        public void NewItem()
        {
            if ((this.havingNewItem) & this.operater == OperaterMode.NewThumb)
            {
                this.RemoveNewItem();

            }

            //New price to capture AND the price of asking
            if ((!this.havingNewItem & this.operater == OperaterMode.NewThumb))
            {
                this.havingNewItem = true;
                var thmb = new cThumb(this.Thumb.Count, this.ThumbSize);
                thmb.Click += new EventHandler(ThumbItem_Click);
                // Numbers come from the item's position: with three items already present and
                // Start 1, the new placeholder gets pages 7 and 8.
                var tmpLeftNumber = this.Thumb.Count * 2 + this.nameProp.Start;
                this.leftNumber = tmpLeftNumber; //we need this value combine filename, but we don't know filename at now yet.
                this.rightNumber = tmpLeftNumber + 1;
                thmb.PageLeftNumber = this.leftNumber;
                thmb.PageRightNumber = this.rightNumber;
                thmb.PageLeftName = this.Naming(this.leftNumber);
                thmb.PageRightName = this.Naming(this.rightNumber);
                thmb.EnableCapture = this.enableCapture;
                this.newItemIndex = thmb.Index;
                this.Thumb.Add(thmb);
                //Deligate procedure of caller

                try
                {
                    // BeginInvoke queues AddControl on the UI thread, so the control is added,
                    // selected and sized later; exceptions from queuing, such as a missing window
                    // handle, are swallowed and the item stays in Thumb without a control.
                    this.BeginInvoke((new InvokeDelegate(this.AddControl)));
                }
                catch (Exception)
                {
                }
                
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        //Append new thumbnail process
        public void NewItem(string FileLeft, string FileRight)
        {
            // Without a placeholder, a complete item is appended from the two files, taking its
            // page names from the cached leftName and rightName; with a placeholder, that
            // placeholder is filled instead and its thumbnail generated.
            if (!this.havingNewItem)
            {
                var thmb = new cThumb(FileLeft, FileRight, this.ThumbSize);
                thmb.Click += new EventHandler(ThumbItem_Click);
                thmb.Index = this.Thumb.Count;
                thmb.PageLeftName = this.leftName;
                thmb.PageRightName = this.rightName;
                this.Thumb.Add(thmb);

                //Deligate procedure of caller
                this.BeginInvoke((new InvokeDelegate(this.AddControl)));

                return;
            }
            if (this.Thumb.Count > 0 && this.newItemIndex < this.Thumb.Count)
            {
                this.Thumb[this.newItemIndex].FileLeft = FileLeft;
                this.Thumb[this.newItemIndex].FileRight = FileRight;
                this.Thumb[this.newItemIndex].GenThumbnail();
                this.havingNewItem = false;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void AddControl()
        {
            // Reads the last item at the moment it runs rather than when it was queued, then
            // selects that item, resizes the panel and reports its position through
            // itemFocusChanged.
            this.Controls.Add(this.Thumb[Thumb.Count - 1]);
            this.SelectedIndex = this.Thumb[this.Thumb.Count - 1].Index;
            this.ResizePanel();
            if (this.itemFocusChangedHandler != null)
            {
                this.itemFocusChangedHandler(this.Thumb.Count - 1, null);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        //Insert thumbnail process
        public void InsertItem(int index)
        {
            if (this.Thumb.Count > 0)
            {
                // Removing the current placeholder shifts later items up by one, so index is
                // decremented to keep pointing at the same item. With a placeholder at 2,
                // InsertItem(4) removes it and inserts before the item now at 3, moving the
                // placeholder down one slot.
                if (this.havingNewItem && this.operater == OperaterMode.InsertThumb)
                {
                    this.RemoveNewItem();
                    index--;
                }
                if (index < this.Thumb.Count && !this.havingNewItem && this.operater == OperaterMode.InsertThumb)
                {
                    this.havingNewItem = true;
                    //reset index value
                    int arrange;
                    // Later items get their Index raised before Insert so that each Index still
                    // matches its position after the new item goes in.
                    for (arrange = index; arrange < this.Thumb.Count; arrange++)
                    {
                        this.Thumb[arrange].Index += 1;
                    }
                    //New price to capture AND the price of asking
                    var thmb = new cThumb(index, this.ThumbSize);
                    // The placeholder is drawn red with "New" names, and its numbers are taken
                    // past the end of the list: with five items and Start 1 it gets 11 and 12.
                    // BatchRename later renumbers the range, and ReColor turns it black.
                    thmb.ForColor = Color.Red;
                    thmb.EnableCapture = this.enableCapture;
                    var tmpLeftNumber = this.Thumb.Count * 2 + this.nameProp.Start;
                    this.leftNumber = tmpLeftNumber; //we need this value combine filename, but we don't know filename at now yet.
                    this.rightNumber = tmpLeftNumber + 1;
                    thmb.PageLeftNumber = this.leftNumber;
                    thmb.PageRightNumber = this.rightNumber;
                    thmb.PageLeftName = "New" + this.Naming(this.leftNumber);
                    thmb.PageRightName = "New" + this.Naming(this.rightNumber);
                    thmb.Click += new EventHandler(ThumbItem_Click);
                    this.newItemIndex = thmb.Index;
                    this.Thumb.Insert(index, thmb);
                    // Positions have shifted, and the SelectedIndex setter only unflags whatever
                    // selectedIndex now points at, so the last item's flag is cleared directly.
                    this.Thumb[Thumb.Count - 1].Selected = false;
                    this.SelectedIndex = this.newItemIndex;
                    //Resize panel control
                    var useHeight = this.Thumb.Count * 138;
                    // Here the height grows by 138 per item instead of going through ResizePanel,
                    // so six items give 828.
                    this.Height = useHeight;
                    
                    //Deligate procedure of caller
                    this.Controls.Add(this.Thumb[index]);
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        //Insert new thumbnail process
        public void InsertItem(int index, string FileLeft, string FileRight)
        {
            // Needs at least two items, NewThumb mode and no pending placeholder; the item is
            // inserted with files but without page numbers or names, and selection and events are
            // left alone.
            if ((this.Thumb.Count > 1))
            {
                if (index < this.Thumb.Count && !this.havingNewItem && this.operater == OperaterMode.NewThumb)
                {
                    //reset index value
                    int arrange;
                    for (arrange = index; arrange < this.Thumb.Count; arrange++)
                    {
                        this.Thumb[arrange].Index += 1;
                    }
                    var thmb = new cThumb(FileLeft, FileRight, this.ThumbSize);
                    thmb.Click += new EventHandler(ThumbItem_Click);
                    thmb.Index = index;
                    this.newItemIndex = thmb.Index;
                    this.Thumb.Insert(index, thmb);
                    var useHeight = this.Thumb.Count * 138;
                    this.Height = useHeight;
                    
                    // The control is added at once, unlike NewItem(), which queues AddControl.
                    this.Controls.Add(this.Thumb[index]);

                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        //Replace thumbnail process
        public void ReplaceItem(int index)
        {
            if ((this.Thumb.Count > 0))
            {
                // A leftover NewThumb placeholder is dropped first and index stepped back, so
                // Operate's call with Count - 1 lands on the last real item.
                if ((this.havingNewItem) & this.operater == OperaterMode.ReplaceThumb && this.Thumb.Count > 0)
                {
                    this.RemoveNewItem();
                    index--;
                }
                if (Thumb.Count > 0 && !havingNewItem && this.operater == OperaterMode.ReplaceThumb && index < Thumb.Count && this.Thumb.Count > 0)
                {
                    //replace at last remain image number
                    this.Thumb[index].IsReplaceItem = true;
                    // The caller unflags the previous target (Operate, IncrementIndex,
                    // DecrementIndex); here the new target is flagged, selected and stored as
                    // replaceIndex.
                    this.Thumb[index].EnableCapture = this.enableCapture;
                    this.SelectedIndex = index;
                    this.ReplaceIndex = index;
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReplaceItem(int index, string FileLeft, string FileRight)
        {
            // Fills the item at index directly; in ReplaceThumb mode SetThumb then moves the flag
            // to the next item through IncrementIndex.
            this.SetThumb(index, FileLeft, FileRight);
            this.havingNewItem = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetThumb()
        {
            // Uses the pair set through FileLeft and FileRight; SetThumb(int, ...) empties both
            // fields afterwards, so each pair is used once.
            this.SetThumb(this.fileLeft, this.fileRight);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddThumb(int Length)
        {
            // Builds Length empty items numbered from 1 regardless of nameProp.Start, with item k
            // getting pages 2k+1 and 2k+2 (the third item gets 5 and 6); numbering restarts at 1
            // on every call, while Index continues from the list's current count.
            int newLength;
            for (newLength = 0; newLength < Length; newLength++)
            {
                var thmb = new cThumb("", "", this.ThumbSize);
                thmb.Click += new EventHandler(ThumbItem_Click);
                thmb.PageLeftNumber = newLength * 2 + 1;
                thmb.PageRightNumber = newLength * 2 + 2;
                thmb.PageLeftName = this.Naming(thmb.PageLeftNumber);
                thmb.PageRightName = this.Naming(thmb.PageRightNumber);
                thmb.Index = this.Thumb.Count;
                this.Thumb.Add(thmb);
                this.Controls.Add(this.Thumb[Thumb.Count - 1]);
            }
            
            this.ResizePanel();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetFileName(string path)
        {
            // Null or empty input gives an empty name; otherwise FileInfo.Name returns the last
            // path component, so "scan\P0007.jpg" gives "P0007.jpg".
            var returnVal = "";
            if ((path != null) && path != "")
            {
                var getInfo = new FileInfo(path);
                returnVal = getInfo.Name;
            }

            return returnVal;
        }
        /// <summary>
        /// When true, SetThumb fills items without adding their names to fileList.
        /// </summary>
        public bool IsLoadOnly
        {
            get
            {
                return this.isLoadOnly;
            }
            set
            {
                this.isLoadOnly = value;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        //Set thumbnail name and parameter
        public void SetThumb(string FileLeft, string FileRight)
        {
            //change replaceIndex or newItemIndex by operater
            var updateIndex = this.selectedIndex;
            // Picks the target slot: the placeholder in NewThumb and InsertThumb, replaceIndex in
            // ReplaceThumb, and the selected item in Normal.
            switch (this.operater)
            {
                case OperaterMode.NewThumb:
                case OperaterMode.InsertThumb:
                    // On the first insert fill, startRename is set past the end and then lowered
                    // to the placeholder's position: with eight items and the placeholder at 3, it
                    // becomes 8 and then 3, and haveInsert is set. Later inserts can only lower
                    // it.
                    if (this.operater == OperaterMode.InsertThumb && this.startRename == -1)
                    {
                        this.startRename = Thumb.Count;
                    }
                    if (this.newItemIndex < this.startRename && this.operater == OperaterMode.InsertThumb)
                    {
                        startRename = newItemIndex;
                        haveInsert = true;
                    }
                    updateIndex = this.newItemIndex;
                    break;
                case OperaterMode.ReplaceThumb:
                    updateIndex = this.replaceIndex;
                    break;
                case OperaterMode.Normal:
                    break;
            }
            //indexing data
            this.SetThumb((updateIndex), FileLeft, FileRight);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        //Set thumbnail name and parameter by index
        public void SetThumb(int index, string FileLeft, string FileRight)
        {
            // Out-of-range indexes are ignored without error.
            if (Thumb.Count > 0 && index >= 0 && index < Thumb.Count)
            {
                if (!this.isLoadOnly)
                {
                    this.Thumb[index].IsNewItem = false;
                    this.Thumb[index].IsReplaceItem = false;
                    this.Thumb[index].Selected = false;
                    this.Thumb[index].EnableCapture = false;
                }    
                this.Thumb[index].FileLeft = FileLeft;
                this.Thumb[index].FileRight = FileRight;
                // The rotation values set through LeftRotate and RightRotate are applied before
                // the thumbnail is generated.
                this.Thumb[index].RotateLeft = this.leftRotate;
                this.Thumb[index].RotateRight = this.rightRotate;
                this.Thumb[index].GenThumbnail();
                // Replace fills and load-only fills are not appended to fileList; in those cases
                // the item's flags are cleared here instead.
                if (!this.isLoadOnly && this.operater != OperaterMode.ReplaceThumb)
                {
                    this.fileList.AddBoth(this.GetFileName(FileLeft), this.GetFileName(FileRight));
                }
                else
                {
                    this.Thumb[index].IsNewItem = false;
                    this.Thumb[index].IsReplaceItem = false;
                    this.Thumb[index].Selected = false;
                    this.Thumb[index].EnableCapture = false;
                }
                this.havingNewItem = false;
                //Change selected item
                if (this.operater == OperaterMode.ReplaceThumb)
                {
                    // Moving on: ReplaceThumb flags the next item; InsertThumb places a new
                    // placeholder right after the filled one (no removal, since havingNewItem is
                    // now false); NewThumb re-runs Operate, which appends a new placeholder.
                    this.IncrementIndex();
                }
                if (this.operater == OperaterMode.InsertThumb)
                {
                    this.InsertItem(newItemIndex + 1);
                }
                if (this.operater == OperaterMode.NewThumb)
                {
                    this.Operate(this.operater);
                }
                this.fileLeft = "";
                this.fileRight = "";
                // Filling the last item, for example replacing the final page pair, leaves nothing
                // to move on to, so the mode switches to NewThumb and a placeholder is appended;
                // in NewThumb mode, Operate above has already appended one, so index is no longer
                // last.
                if (index == this.Thumb.Count - 1)
                {
                    this.OperateMode = OperaterMode.NewThumb;
                }

                //check and recoloring of data
                if (this.afterInsert)
                {
                    // Runs after a BatchRename has set afterInsert, turning the renumbered items
                    // black again.
                    this.ReColor();
                }
                
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReColor()
        {
            int i;
            // Starts at startRename, which BatchRename leaves unchanged, so it needs a pending
            // rename position; afterwards no rename is pending.
            for (i = startRename; i < Thumb.Count; i++)
            {
                Thumb[i].ForColor = Color.Black;
                Thumb[i].Display();
            }
            afterInsert = false;
            startRename = -1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        //Remove thumbnail process
        public void RemoveItem(int index)
        {
            // The selection index moves to the previous item, or to 0, without touching any item's
            // Selected flag.
            if ((index >= 0 && index < this.Thumb.Count && this.Thumb.Count > 0))
            {
                this.Controls.Remove(this.Thumb[index]);
                this.Thumb.RemoveAt(index);

                this.selectedIndex = (index - 1) < 0 ? 0 : index - 1;
                int i;
                // Renumbering starts at newItemIndex, which matches the removed item when a
                // placeholder is dropped: removing position 2 of five gives the former items 3 and
                // 4 the Index values 2 and 3.
                for (i = newItemIndex; i < this.Thumb.Count; i++)
                {
                    this.Thumb[i].Index = i;
                }
                if ((this.operater == OperaterMode.ReplaceThumb || this.operater == OperaterMode.Normal))
                {
                    // In NewThumb and InsertThumb the height is left as is, because the follow-up
                    // NewItem or InsertItem sets it.
                    this.ResizePanel();
                }
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ThumbItem_Click(object sender, EventArgs e)
        {
            this.Selected = true;
            // The selection delegate is called without a null check, so clicking throws if no
            // handler is attached to that event.
            var current = (cThumb)sender;
            // Marking the panel selected raises Is_Focused first; the clicked item is then
            // selected and its file pair reported.
            this.SelectedIndex = current.Index;
            this.selectedIndexChangedHandler(current.FileLeft, current.FileRight, e);

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowSelect()
        {
            try
            {
                // Any exception is swallowed, including the one raised when no Is_Focused handler
                // is attached, so the focus notification is optional.
                this.isFocusedHandler(this, null);
            }
            catch
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
        {
            // Indexes are reset before the list is emptied; Operate then re-applies the current
            // mode, and in NewThumb a stale placeholder flag is cleared by RemoveNewItem (its
            // removal finds nothing) before a new placeholder is appended.
            this.selectedIndex = 0;
            this.replaceIndex = 0;
            this.Thumb.Clear();
            this.Controls.Clear();
            this.Operate(this.operater);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int IncrementIndex()
        {
            // In InsertThumb, InsertItem(newItemIndex + 2) moves the placeholder down one slot:
            // with six items and the placeholder at 3 it moves to 4, and at 4 it stays.
            // itemFocusChanged is raised even when nothing moved.
            var returnValue = this.newItemIndex;
            switch (this.operater)
            {
                case OperaterMode.InsertThumb:
                    if (this.newItemIndex + 2 < this.Thumb.Count)
                    {
                        this.InsertItem((this.newItemIndex + 2));
                    }
                    returnValue = this.newItemIndex;
                    break;
                case OperaterMode.ReplaceThumb:
                    // In ReplaceThumb, the current target is unflagged and the next one flagged;
                    // at the last item nothing changes.
                    if (this.replaceIndex + 1 < this.Thumb.Count)
                    {
                        this.Thumb[replaceIndex].IsReplaceItem = false;
                        this.Thumb[replaceIndex].EnableCapture = false;
                        this.ReplaceItem((this.replaceIndex + 1));
                    }
                    returnValue = this.replaceIndex;
                    break;
            }
            if (this.itemFocusChangedHandler != null)
            {
                this.itemFocusChangedHandler(returnValue, null);
            }

            return returnValue;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int DecrementIndex()
        {
            // The mirror of IncrementIndex: InsertItem(newItemIndex) with the placeholder at 2
            // removes it and reinserts at 1. Outside InsertThumb and ReplaceThumb this returns
            // selectedIndex, while IncrementIndex returns newItemIndex.
            var returnValue = this.selectedIndex;
            switch (this.operater)
            {
                case OperaterMode.InsertThumb:

                    if ((this.newItemIndex - 1) >= 0)
                    {
                        InsertItem(newItemIndex);
                    }
                    returnValue = this.newItemIndex;
                    break;
                case OperaterMode.ReplaceThumb:
                    if ((this.replaceIndex - 1) >= 0)
                    {
                        this.Thumb[replaceIndex].IsReplaceItem = false;
                        this.Thumb[replaceIndex].EnableCapture = false;
                        this.ReplaceItem((this.replaceIndex - 1));
                    }
                    returnValue = this.replaceIndex;
                    break;
            }
            if (this.itemFocusChangedHandler != null)
            {
                this.itemFocusChangedHandler(returnValue, null);
            }

            return returnValue;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BatchRename(int start, int end)
        {
            // Works in two passes: every existing file of items start..end-1 is first moved to
            // Destination + "tmp\" and given its new number, then moved back under its new name,
            // so a new name cannot clash with an old file not yet moved. Destination must end with
            // a separator and the tmp folder must exist, because File.Move does not create
            // directories.
            var destricLeftFile = new List<string>();
            var destricRightFile = new List<string>();

            //Files are assigned a provisional name.
            var tmpPath = this.nameProp.Destination + "tmp" + @"\";
            int i;

            for (i = start; i < end; i++)
            {
                var pageCount = Thumb[i].PageCount;
                // With two pages per item and Start 1, item 3 gets left page 7 and right page 8.
                var newCounter = i * pageCount + this.nameProp.Start;

                var leftFile = "";
                var rightFile = "";

                if (Thumb[i].FileLeft != null)
                {
                    var getFile = new FileInfo(Thumb[i].FileLeft);
                    if (getFile.Exists)
                    {
                        // The temporary name is the position formatted as "0000" followed by the
                        // original name, so item 3's "P0011.jpg" becomes "0003P0011.jpg"; a
                        // leftover file with that name is deleted first so the move can succeed.
                        leftFile = tmpPath + i.ToString("0000") + getFile.Name;
                        if (File.Exists(leftFile))
                        {
                            File.Delete(leftFile);
                        }
                        File.Move(Thumb[i].FileLeft, leftFile);
                        Thumb[i].PageLeftNumber = newCounter;
                        Thumb[i].PageLeftName = this.Naming(newCounter);

                    }
                }
                // An empty entry is added even when there is no file, so entry j stays aligned
                // with item start + j.
                destricLeftFile.Add(leftFile);

                if (Thumb[i].FileRight != null)
                {
                    var getFile = new FileInfo(Thumb[i].FileRight);
                    if (getFile.Exists)
                    {
                        // The right file's prefix uses the "0001" format string rather than
                        // "0000", so it differs from the left file's prefix for the same item.
                        rightFile = tmpPath + i.ToString("0001") + getFile.Name;
                        if (File.Exists(rightFile))
                        {
                            File.Delete(rightFile);
                        }
                        File.Move(Thumb[i].FileRight, rightFile);
                        Thumb[i].PageRightNumber = (newCounter + 1);
                        Thumb[i].PageRightName = this.Naming((newCounter + 1));

                    }
                }
                destricRightFile.Add(rightFile);
            }
            //Files are given a new number
            int j;
            // The second pass reads Thumb[j + startRename], which lines up with the first pass
            // because both callers pass startRename as start.
            for (j = 0; j < (destricLeftFile.Count); j++)
            {
                var sTrueLeftFile = "";
                var sTrueRightFile = "";

                if (destricLeftFile.Count > j & destricLeftFile[j] != "")
                {
                    var getFile = new FileInfo(destricLeftFile[j]);
                    if (getFile.Exists)
                    {
                        // The final name is Destination + the new page name + the file's original
                        // extension.
                        sTrueLeftFile = this.nameProp.Destination + this.Thumb[j + this.startRename].PageLeftName + getFile.Extension;
                        File.Move(destricLeftFile[j], sTrueLeftFile);
                    }
                }

                if (destricRightFile.Count > j && destricRightFile[j] != "")
                {
                    var getFile = new FileInfo(destricRightFile[j]);
                    if (getFile.Exists)
                    {
                        sTrueRightFile = this.nameProp.Destination + this.Thumb[j + this.startRename].PageRightName + getFile.Extension;
                        File.Move(destricRightFile[j], sTrueRightFile);
                    }
                }

                Thumb[j + this.startRename].RenameThumb(sTrueLeftFile, sTrueRightFile);
            }

            // The next SetThumb or mode change will recolour the range; haveInsert is cleared so
            // the same insert does not trigger a second rename.
            this.afterInsert = true;
            this.haveInsert = false;
            // The list is rebuilt from every item except the last (k runs to Count - 2), appended
            // to recentOld, and then passed to fileList.
            var fL = recentOld;
            //files are record in file
            for (var k = 0; k < this.Thumb.Count - 1; k++)
            {
                FileInfo fileleft = null;
                string fnameleft = "";
                string fnameright = "";

                if ((this.Thumb[k].FileLeft != null))
                {
                    fileleft = new FileInfo(Thumb[k].FileLeft);
                }
                fnameleft = fileleft.Name;
                if ((this.Thumb[k].FileRight != null))
                {
                    fnameright = this.GetFileName(this.Thumb[k].FileRight);
                }
                fL.Add(new FileListManage.BothPages(fnameleft, fnameright));
            }
            this.fileList.AddBothList(fL);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetName(string path)
        {
            var returnVal = "";
            var findDel = path;
            // Empty segments are dropped, so a trailing backslash still returns the last folder
            // name: "a\b\" gives "b".
            var strArray = findDel.Split(new[] { @"\" }, StringSplitOptions.RemoveEmptyEntries);

            returnVal = strArray[strArray.Length - 1];
            return returnVal;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClick(EventArgs e)
        {
            // Clicking the panel background also raises Is_Focused.
            base.OnClick(e);
            this.Selected = true;
        }
        //After clicked the thumbnail form panel
        public event SelectedIndexChanged selectedIndexChanged
        {
            // Synchronized locks on this instance, so adding and removing handlers are serialised;
            // raising reads the backing field without that lock.
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add
            {
                selectedIndexChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove
            {
                selectedIndexChangedHandler -= value;
            }
        }
        //Operater change after teh processing is done
        public event OperateChanged operateChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add
            {
                operateChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove
            {
                operateChangedHandler -= value;
            }
        }
        public event ItemFocusChanged itemFocusChanged
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add
            {
                itemFocusChangedHandler += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove
            {
                itemFocusChangedHandler -= value;
            }
        }

        public event IsFocused Is_Focused
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add
            {
                isFocusedHandler += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove
            {
                isFocusedHandler -= value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        //NOTE: The following procedure is required by the Windows.Forms Designer
        //It can be modified using the Windows.Forms Designer.  
        //Do not modify it using the code editor.
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            //ThumbPages
            //
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ResumeLayout(false);

        }
        /// <summary>
        /// A parameterless delegate, used to queue AddControl through BeginInvoke.
        /// </summary>
        public delegate void InvokeDelegate();
    }

}
