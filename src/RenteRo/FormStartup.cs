/*
 * Drives the book dialog in three modes: Normal starts a new book or reopens one from the recent
 * list, Setting edits a book's capture settings, and Metadata edits only its descriptive metadata.
 * The constructor loads saved settings and recent books through CaptureControl. FormStartup_Load
 * then branches on ModeSelect, so the mode has to be set before the form loads. Each edit control
 * writes straight into bookProp from its change handler, and ShowSample rebuilds the file-name
 * preview from the same values. Clicking Start runs StartBook, which creates the folder, updates
 * the recent list and writes the metadata and page-list files, then closes the dialog with OK;
 * bookProp, netProp, RecentFileList and NeedLoad stay public for the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using ThumbPagesControl;

namespace RenteRo
{
    public partial class FormStartup : Form
    {
        /// <summary>
        /// Normal shows the recent-book panel in the wide layout. Setting and Metadata hide it and
        /// use the narrow layout; FormStartup_Load picks the starting path from this value.
        /// </summary>
        public enum OperateMode
        {
            Normal = 0,
            Setting = 1,
            Metadata = 2 
        }

        #region "Constant"
        /// <summary>
        /// File name of the metadata file inside the book's destination folder; CreateMetaXml and
        /// LoadMetaXml append it after making sure the folder path ends with a backslash.
        /// </summary>
        private const string metaXmlName = "BririrelCapture";
        /// <summary>
        /// Page-list file name that StartBook looks for in the book folder to decide whether
        /// existing scans must be confirmed before they are replaced.
        /// </summary>
        private const string listFilesXmlName = "ListFiles.xml";
        private const int sizeWidth = 471;  //508-37
        /// <summary>
        /// Used by fileNaming as the longest preview it shows: a longer sample is cut to 80
        /// characters and ends with an ellipsis instead of the extension.
        /// </summary>
        private const int optHeight = 80;
        #endregion

        #region "Public variables"
        /// <summary>
        /// Page pairs read from the selected recent book's folder by LoadFileRecent; it stays empty
        /// for a new book.
        /// </summary>
        public List<FileListManage.BothPages> RecentFileList = new List<FileListManage.BothPages>();
        /// <summary>
        /// The book being edited; each setting control writes to it in its change handler, and
        /// StartBook persists it. SettingMode and CapPropMode never assign it, so in those modes it
        /// is used as it stands.
        /// </summary>
        public CaptureControl.BookProperty bookProp;
        /// <summary>
        /// Network settings, copied from capcon after the constructor's LoadSetting, after the
        /// network dialog is accepted, and after StartBook rereads the settings.
        /// </summary>
        public CaptureControl.NetworkProperty netProp;
        /// <summary>
        /// Mirrors the load-pages check box through needLoadFiles; it starts true, matching that
        /// box's designer default.
        /// </summary>
        public bool NeedLoad
        {
            get { return needLoadFiles; }
        }   
        #endregion
        #region "Private variables"
        /// <summary>
        /// for metadata
        /// </summary>
        private MetaData meta = new MetaData();
        /// <summary>
        /// Source of the saved settings, the recent-book list (bookPropArr) and the resume path.
        /// StartBook and the delete handlers write back through it, then call LoadSetting to
        /// reread.
        /// </summary>
        private CaptureControl capcon = new CaptureControl();
        /// <summary>
        /// for UI
        /// </summary>
        private Color use = Color.FromArgb(0, 0, 0),
            unuse = Color.FromArgb(136, 136, 136);
        private bool ShowOption = false,
                    showMore = false;
        private bool needLoadFiles = true;
        /// <summary>
        /// for save recent book
        /// </summary>
        private bool isReplaceRecent = true;
        /// <summary>
        /// Index in capcon.bookPropArr of the recent book being edited, or -1 for a new book;
        /// RemoveRecentAt ignores -1, so StartBook then removes no entry.
        /// </summary>
        private int recentIndex = -1;
        /// <summary>
        /// Number of captured page images, one for each non-empty left or right side, set by
        /// LoadFileRecent.
        /// </summary>
        public int FileRecentCount = 0;

        #endregion
        #region "Construct and UI related"
        /// <summary>
        /// The panel moves stack the three tab panels at one spot inside panel2, so tabSelect only
        /// has to toggle Visible. Settings are loaded before netProp is copied and before
        /// LoadRecent reads bookPropArr.
        /// </summary>
        public FormStartup()
        {
            InitializeComponent();
            SizeControl();

            // pnSetting only position at panel null
            pnSetting.Location = new Point(0, 0);
            pnSetting.Size = new Size(457, 382);
            pnMetadata.Location = pnSetting.Location;
            pnMetadata.Size = pnSetting.Size;
            pnAsso.Location = pnSetting.Location;
            pnAsso.Size = pnSetting.Size;

            capcon.LoadSetting();
            netProp = capcon.networkProperty;
            LoadRecent();
            SetProp();
            meta.LoadLanguage();
            
            // set Language
            string cOption;
            // Combo item i is built from LanguageList[i], so CreateMetaXml and LoadMetaXml convert
            // between SelectedIndex and language code by position; the two lists must keep the
            // same order.
            for (int i = 0; i < meta.LanguageList.Count; i++)
            {
                cOption = meta.LanguageList[i] + " - " + meta.LanguageFullName[i];
                cmbLang.Items.Add(cOption);
            }
        }

        /// <summary>
        /// Normal mode shows the recent-book panel in a wide window; the other modes hide it and
        /// move the right panel to the left edge. Image index 0 or 3 selects the Start button's
        /// image set, matching the hover and press handlers. The constructor calls this while
        /// modeSelect still holds its default Normal, so each mode path in FormStartup_Load calls
        /// it again.
        /// </summary>
        private void SizeControl()
        {
            if(modeSelect == OperateMode.Normal)
            {
                lblStart.ImageIndex = 0;
                this.Text = "";

                this.Size = new Size(814, 529);
                
                pnLeft.Visible = true;
                pnRight.Location = new Point(13 + 305, 13);
            } else {
                lblStart.ImageIndex = 3;
                this.Size = new Size(508, 529);
                pnLeft.Visible = false;
                pnRight.Location = new Point(12, 13);
                this.ResumeLayout();
            }
            
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// Copies the rotation settings from bookProp into the radio buttons and combo boxes. A
        /// stored 1 selects index 0 ("90") and a 3 selects index 1 ("270"), the inverse of the
        /// SelectedIndex * 2 + 1 mapping in the combo handlers; any other value leaves the combo
        /// unchanged. SetRotateEnable is called directly because a radio assignment that leaves the
        /// state unchanged raises no CheckedChanged.
        /// </summary>
        private void SetProp()
        {
            rdoInstantRotate.Checked = bookProp.isInstantRotate;
            rdoOrientation.Checked = !bookProp.isInstantRotate;
            
            int value = bookProp.RotateLeft;
            switch (value)
            {
                case 1:
                    cmbRotLeft.SelectedIndex = 0;
                    break;
                case 3:
                    cmbRotLeft.SelectedIndex = 1;
                    break;
            }

            value = bookProp.RotateRight;
            switch (value)
            {
                case 1:
                    cmbRotRight.SelectedIndex = 0;
                    break;
                case 3:
                    cmbRotRight.SelectedIndex = 1;
                    break;
            }
            value = bookProp.OrientLeft;
            switch (value)
            {
                case 1:
                    cmbOrientLeft.SelectedIndex = 0;
                    break;
                case 3:
                    cmbOrientLeft.SelectedIndex = 1;
                    break;
            }
            value = bookProp.OrientRight;
            switch (value)
            {
                case 1:
                    cmbOrientRight.SelectedIndex = 0;
                    break;
                case 3:
                    cmbOrientRight.SelectedIndex = 1;
                    break;
            }
            SetRotateEnable();
        }

        /// <summary>
        /// Each assignment raises that control's change handler, which writes the trimmed value
        /// back into bookProp and refreshes the sample, so afterwards bookProp matches what the
        /// controls show. NumericUpDown throws when a value is outside its range (Start 0-999999,
        /// Step 1-100, Digits 1-10), so bookProp has to stay within those ranges.
        /// </summary>
        private void SetValue()
        {
            txtBookTitle.Text = bookProp.Name;
            txtPrefix.Text = bookProp.Prefix;
            txtDestination.Text = bookProp.Destination;
            txtSuffix.Text = bookProp.Suffix;
            numStart.Value = bookProp.Start;
            numStep.Value = bookProp.Step;
            numDigit.Value = bookProp.Digit;
            rdoR2L.Checked = bookProp.TurnRightLeft;
            SetProp();

            ShowSample();
        }

        /// <summary>
        /// To load recent books from the file to list box
        /// </summary>
        private void LoadRecent()
        {
            // Entries are built in bookPropArr order, each as the name, a DateSpan label and a
            // tab-separated fixed suffix; recentMenu_RecentSelected uses the index it receives
            // directly in bookPropArr. The menu is only assigned when at least one book exists.
            if (capcon != null && capcon.bookPropArr != null)
            {
                int cnt = capcon.bookPropArr.Count;
                if (cnt > 0)
                {
                    List<string> lst = new List<string>();
                    for (int i = 0; i < cnt; i++)
                    {
                        string date = DateSpan(capcon.bookPropArr[i].UpToDate);
                        string name = capcon.bookPropArr[i].Name;

                        lst.Add(name + "   " + date + "\tdummy");
                    }
                    recentMenu.RecentBook = lst;
                }
            }
        }

        /// <summary>
        /// Returns "Today" plus the short time for the current day, and "Yesterday" when year and
        /// month match and the day of month is one less (day 14 against today's 15). Any other past
        /// time gets the date as year-month-day without zero padding. Across a month boundary the
        /// previous day therefore shows the plain date, and a time later than now yields an empty
        /// string.
        /// </summary>
        public string DateSpan(DateTime dateTime)
        {
            string text = "";
            string dateFormat = "yyyy-M-d";
            DateTime today = DateTime.Now;

            if (dateTime <= today)
            {
                text = dateTime.ToString(dateFormat);

                if (today.Year == dateTime.Year && today.Month == dateTime.Month)
                {
                    if (today.Day == dateTime.Day)
                    {
                        text = "Today " + dateTime.ToShortTimeString();
                    }
                    else if (today.Day - dateTime.Day == 1)
                    {
                        text = "Yesterday";
                    }
                }
            }
            
            return text;
        }

        /// <summary>
        /// Copies each metadata box into meta; a language index of -1 stores an empty code. It
        /// needs a non-empty bookProp.Destination, because the last-character check calls Substring
        /// with Length - 1. The trailing backslash is added to bookProp.Destination itself, not to
        /// a local copy.
        /// </summary>
        private void CreateMetaXml()
        {
            meta.Title = txtTitle.Text;
            meta.SubTitle = txtSubtitle.Text;
            meta.AuthorFirstName = txtAuthorFirstName.Text;
            meta.AuthorMidleName = txtAuthorMidName.Text;
            meta.AuthorLastName = txtAuthorLastName.Text;
            meta.AuthorDisplayName = txtAuthorDisplayName.Text;
            int index = cmbLang.SelectedIndex;
            meta.LanguageCode = index >= 0 ? meta.LanguageList[index] : "";
            meta.YearPublished = txtYearPublished.Text;
            meta.DigitizerFirtName = txtDigitizerFirstName.Text;
            meta.DigitizerLastName = txtDigitizerLastName.Text;
            meta.DigitizerUserName = txtDigitizerUserName.Text;

            if (bookProp.Destination.Substring(bookProp.Destination.Length - 1, 1) != "\\")
            {
                bookProp.Destination += "\\";
            }
            string path = bookProp.Destination + metaXmlName;
           
            meta.CreateXml(path);
        }
        /// <summary>
        /// Fills the metadata tab from the book folder's metadata file. The linear search maps the
        /// stored code back to a combo position; an unknown code keeps index -1 and clears the
        /// selection. When no file exists, only the title is filled, from the book name.
        /// </summary>
        private void LoadMetaXml()
        {
            if (bookProp.Destination.Substring(bookProp.Destination.Length - 1, 1) != "\\")
            {
                bookProp.Destination += "\\";
            }
            string path = bookProp.Destination + metaXmlName;
            if (System.IO.File.Exists(path))
            {
                meta.LoadXml(path);
                txtTitle.Text = meta.Title;
                txtSubtitle.Text = meta.SubTitle;
                txtAuthorFirstName.Text = meta.AuthorFirstName;
                txtAuthorMidName.Text = meta.AuthorMidleName;
                txtAuthorLastName.Text = meta.AuthorLastName;
                txtAuthorDisplayName.Text = meta.AuthorDisplayName;
                int index = -1;
                string code = meta.LanguageCode;
                for (int i = 0; i < meta.LanguageList.Count; i++)
                {
                    if (code == meta.LanguageList[i])
                    {
                        index = i;
                        break;
                    }
                }
                cmbLang.SelectedIndex = index;
                txtYearPublished.Text = meta.YearPublished;
                txtDigitizerFirstName.Text = meta.DigitizerFirtName;
                txtDigitizerLastName.Text = meta.DigitizerLastName;
                txtDigitizerUserName.Text = meta.DigitizerUserName;
            } else {
                txtTitle.Text = bookProp.Name;
            }
        }

        private bool LoadFileList()
        {
            bool result = false;
            if(System.IO.Directory.Exists(bookProp.Destination))
            {
                result = true;

                ThumbPagesControl.FileListManage fileMan = new FileListManage();
                fileMan.Destination = bookProp.Destination;
                List<FileListManage.BothPages> files = fileMan.GetListFile();
                this.RecentFileList = files;
                lsbRecentInfo.Items.Clear();
                
                if (files.Count > 0)
                {
                    chkLoad.Enabled = true;
                    FileRecentCount = 0;
                    for(int i=0;i<files.Count;i++)
                    {
                        
                        string item = files[i].Left + " | " + files[i].Right;
                        if(files[i].Left != "")
                        {
                            this.FileRecentCount += 1;
                        }
                        if (files[i].Right != "")
                        {
                            this.FileRecentCount += 1;
                        }
                        lsbRecentInfo.Items.Add(item);
                       
                    }
                    lsbRecentInfo.Items.Insert(0, "Captures " + FileRecentCount.ToString());
                    lsbRecentInfo.Items.Insert(1, "---LEFT / RIGHT---");
                } else {
                    chkLoad.Enabled = false;
                }
            } else {
                chkLoad.Enabled = false;
            }
            return result;
        }

        /// <summary>
        /// Fills the associate list from the book folder's page list and returns the list box item
        /// count, which recentMenu_RecentSelected uses to enable the associate tab. Example: three
        /// pairs, one with an empty right side, give FileRecentCount 5 and the items "Captures 5",
        /// "---LEFT / RIGHT---" and three "left | right" rows, so it returns 5. A folder with no
        /// pairs returns 0 and disables the load check box.
        /// </summary>
        private int LoadFileRecent()
        {
            if (System.IO.Directory.Exists(bookProp.Destination))
            {
                ThumbPagesControl.FileListManage fileMan = new FileListManage();
                fileMan.Destination = bookProp.Destination;
                List<FileListManage.BothPages> files = fileMan.GetListFile();
                
                this.RecentFileList = files;
                lsbRecentInfo.Items.Clear();
                
                if (files.Count > 0)
                {
                    chkLoad.Enabled = true;
                    FileRecentCount = 0;
                    for(int i=0;i<files.Count;i++)
                    {
                        
                        string item = files[i].Left + " | " + files[i].Right;
                        if(files[i].Left != "")
                        {
                            this.FileRecentCount += 1;
                        }
                        if (files[i].Right != "")
                        {
                            this.FileRecentCount += 1;
                        }
                        lsbRecentInfo.Items.Add(item);
                       
                    }
                    lsbRecentInfo.Items.Insert(0, "Captures " + FileRecentCount.ToString());
                    lsbRecentInfo.Items.Insert(1, "---LEFT / RIGHT---");
                } else {
                    chkLoad.Enabled = false;
                }
            } else {
                chkLoad.Enabled = false;
            }

            return lsbRecentInfo.Items.Count;
        }

        private int CheckDupFolder()
        {
            int resInt = -1;
            if (capcon != null)
            {
                string comPath = txtDestination.Text.Trim();
                if (chkCreateFolder.Checked && comPath.Substring(comPath.Length - 1, 1) != "\\")
                {
                    comPath += "\\";
                }

                for (int i = 0; i < capcon.bookPropArr.Count; i++)
                {
                    if (capcon.bookPropArr[i].Destination.ToLower() == comPath.ToLower())
                    {
                        resInt = i;
                        break;
                    }
                }
            }

            return resInt;
        }

        /// <summary>
        /// Proposes a folder name made of "Book" and six zero-padded digits, trying 0 upward until
        /// no subfolder has exactly that name (a case-sensitive comparison). With subfolders
        /// Book000000 and Book000001 the result is Book000002. The search stops after index 9999
        /// and returns the last name it tried.
        /// </summary>
        private string getDuplicateBookFolder()
        {
            int idx = 0;

            string resStr = "Book000000";

            string checkPath = bookProp.Destination;
            DirectoryInfo destPath = new DirectoryInfo(checkPath);
            DirectoryInfo[] nDir = destPath.Exists ? destPath.GetDirectories() : new DirectoryInfo[0];
            // When the destination is missing or has no subfolders, the starting value "Book000000" is returned
            // without any search.
            if (nDir.Length > 0)
            {
                bool onLoop = true;
                while (onLoop && idx < 10000)
                {
                    bool haveDup = false;
                    for (int j = 0; j < nDir.Length; j++)
                    {
                        resStr = "Book" + string.Format("{0:D6}", idx);
                        if (resStr == nDir[j].Name)
                        {
                            haveDup = true;
                            j = nDir.Length;
                        }
                    }
                    if (!haveDup)
                    {
                        onLoop = false;
                    }
                    idx++;
                }
            }
            return resStr;
        }

        /// <summary>
        /// Out-of-range indexes, including the -1 used for a new book, are ignored, so callers need
        /// no check of their own.
        /// </summary>
        private void RemoveRecentAt(int index)
        {
            if (capcon != null)
            {
                if (index > -1 && index < capcon.bookPropArr.Count)
                {
                    capcon.DeleteXmlNodeAt(index);
                }
            }
        }

        private Color colorNotValid = Color.FromArgb(180, 0, 0);
        /// <summary>
        /// In Normal mode the title label turns red when the trimmed title is empty and goes back
        /// to grey otherwise. The label colour is the method's only effect, and in the other modes
        /// it stays grey.
        /// </summary>
        private void NameLocateValid()
        {
            lblBookTitle.ForeColor = Color.FromArgb(64, 64, 64);

            if (modeSelect == OperateMode.Normal)
            {
                if (txtBookTitle.Text.Trim().Length > 0)
                {
                    if (Path.IsPathRooted(txtDestination.Text.Trim()) && chkCreateFolder.Checked)
                    {
                        return;
                    }
                }
                else
                {
                    lblBookTitle.ForeColor = colorNotValid;
                }
            } 
        }

        /// <summary>
        /// Returns false if msg contains any of the nine characters Windows forbids in file names;
        /// the KeyPress handlers pass one typed character at a time.
        /// </summary>
        private bool ValidChar(string msg)
        {
            bool result = true;
            for (int i = 0; i < msg.Length; i++)
            {
                string s = msg.Substring(i, 1);
                if (s == @"\" || s == "/" || s == ":" || s == "*" || s == "?" || s == "\"" || s == "<" || s == ">" || s == "|")
                {
                    result = false;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// The same check for the destination box, except that \ and / are let through so that a
        /// path with separators can be typed.
        /// </summary>
        private bool ValidCharDir(string msg)
        {
            bool result = true;
            for (int i = 0; i < msg.Length; i++)
            {
                string s = msg.Substring(i, 1);
                if (s == ":" || s == "*" || s == "?" || s == "\"" || s == "<" || s == ">" || s == "|")
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        #endregion

        #region "Mode"

        /// <summary>
        /// Must be set through ModeSelect before the form loads, because FormStartup_Load branches
        /// on it once; its default is Normal.
        /// </summary>
        private OperateMode modeSelect;

        public OperateMode ModeSelect
        {
            get { return modeSelect; }
            set { modeSelect = value; }
        }

        /// <summary>
        /// Resets the dialog to a fresh book from capcon's defaults and starts in the last used
        /// folder if that folder still exists. The title is proposed after SetValue so that
        /// getDuplicateBookFolder searches the destination SetValue has just written into bookProp.
        /// Setting the title raises txtBookName_TextChanged, which stores it as bookProp.Name.
        /// </summary>
        private void NewMode()
        {
            bookProp = capcon.DefaultBook();
            if (Directory.Exists(capcon.GetResumePath()))
            {
                bookProp.Destination = capcon.GetResumePath();
            }

            SetValue();
            txtBookTitle.Text = getDuplicateBookFolder();
            txtBookTitle.Select();

            chkCreateFolder.Visible = true;
            chkCreateFolder.Checked = true;
            txtBookTitle.Enabled = true;
            txtDestination.Enabled = true;
            btnDestination.Enabled = true;
            ShowOption = false;
            SizeControl();
        }

        /// <summary>
        /// Index of the visible tab: 0 settings, 1 metadata, 2 associate. It starts at 0 to match
        /// the designer, where only pnSetting is visible.
        /// </summary>
        private int tabselected;
        /// <summary>
        /// True when the selected recent book has captured pages; only then can the associate tab
        /// be opened.
        /// </summary>
        private bool haveAsso = false;
        /// <summary>
        /// False while a recent book is selected. It turns off the New Book hover images and
        /// decides in StartBook whether the resume path is saved.
        /// </summary>
        private bool isNewBook = true;
        /// <summary>
        /// The tool tip on the destination label shows the full path, which may not fit in the box.
        /// </summary>
        private void SettingMode()
        {
            SizeControl();
            SetValue();
            toolTip1.SetToolTip(lblDest, txtDestination.Text);
            ShowOption = true;
        }

        /// <summary>
        /// Switches to the metadata tab before filling it; tabselected starts at 0, so tabSelect(1)
        /// really changes the tab.
        /// </summary>
        private void CapPropMode()
        {
            SizeControl();
            lblTabMetadata_Click(this, EventArgs.Empty);
            LoadMetaXml();
        }

        #endregion

        #region "Control Event"

        private void ShowSample()
        {
            lblSample.Text = fileNaming();
        }

        /// <summary>
        /// Builds three sample names, each prefix + zero-padded number + suffix, joined by
        /// underscores, for Start, Start + Step and Start + 2 * Step. Example: prefix "p", Start 1,
        /// Step 2, Digits 3 give "p001_p003_p005.png". A number longer than Digits is not cut. A
        /// result over optHeight (80) characters is cut to 80 and gets "..." instead of ".png".
        /// </summary>
        private string fileNaming()
        {
            string sample = "";
            int step = (int)numStep.Value;
            int num = (int)numStart.Value;
            int dg = (int)numDigit.Value;
            for (int i = 0; i < 3; i++)
            {
                string tmp = num.ToString();
                if (tmp.Length < dg)
                {
                    // The pad count comes from num, whose text equals tmp before padding starts,
                    // so exactly dg minus that length zeros are added.
                    for (int j = 0; j < dg - num.ToString().Length; j++)
                    {
                        tmp = "0" + tmp;
                    }
                }

                if (i > 0) sample += "_";
                sample += txtPrefix.Text.Trim() + tmp + txtSuffix.Text.Trim();
                num += step;
            }
            if (sample.Length > optHeight)
                sample = sample.Substring(0, optHeight) + "...";
            else
                sample += ".png";

            return sample;
        }

        /// <summary>
        /// Normal mode reloads the recent list and starts a new book; the other two modes show the
        /// existing bookProp.
        /// </summary>
        private void FormStartup_Load(object sender, EventArgs e)
        {
            switch (modeSelect)
            {
                case OperateMode.Normal:
                    LoadRecent();
                    NewMode();
                    break;
                case OperateMode.Setting:
                    SettingMode();
                    break;
                case OperateMode.Metadata:
                    CapPropMode();
                    break;
            }
        }

        /// <summary>
        /// Wired to the book title box; keeps bookProp.Name equal to the trimmed title.
        /// </summary>
        private void txtBookName_TextChanged(object sender, EventArgs e)
        {
            bookProp.Name = txtBookTitle.Text.Trim();
            NameLocateValid();

        }

        /// <summary>
        /// Wired to the destination box. The trimmed path goes straight into bookProp.Destination,
        /// which StartBook later extends with the title when a folder is to be created.
        /// </summary>
        private void txtDesination_TextChanged(object sender, EventArgs e)
        {
            bookProp.Destination = txtDestination.Text.Trim();
            NameLocateValid();

        }

        private void txtBookTitle_TextChanged(object sender, EventArgs e)
        {
            bookProp.Prefix = txtPrefix.Text.Trim();
            ShowSample();
        }

        private void txtPrefix_TextChanged(object sender, EventArgs e)
        {
            bookProp.Prefix = txtPrefix.Text.Trim();
            ShowSample();
        }

        /// <summary>
        /// Replacing KeyChar with '\0' stops the rejected character from being inserted.
        /// </summary>
        private void txtPrefix_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!ValidChar(e.KeyChar.ToString()))
            {
                e.KeyChar = '\0';
            }
        }

        private void txtSuffix_TextChanged(object sender, EventArgs e)
        {
            bookProp.Suffix = txtSuffix.Text.Trim();
            ShowSample();
        }

        private void txtSuffix_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!ValidChar(e.KeyChar.ToString()))
            {
                e.KeyChar = '\0';
            }
        }

        /// <summary>
        /// The number handlers store the value as int and redraw the preview; the designer ranges
        /// keep the casts in range.
        /// </summary>
        private void numStart_ValueChanged(object sender, EventArgs e)
        {
            bookProp.Start = (int)numStart.Value;
            ShowSample();
        }

        private void numStep_ValueChanged(object sender, EventArgs e)
        {
            bookProp.Step = (int)numStep.Value;
            ShowSample();
        }

        private void numDigit_ValueChanged(object sender, EventArgs e)
        {
            bookProp.Digit = (int)numDigit.Value;
            ShowSample();
        }

        /// <summary>
        /// Opens the browser on the current destination if that folder exists, otherwise on the
        /// root of the drive the application started from. Accepting sets the box, and its
        /// TextChanged handler copies the path into bookProp.
        /// </summary>
        private void btnDestination_Click(object sender, EventArgs e)
        {
            folderBrowser.SelectedPath = Directory.Exists(txtDestination.Text) ?
                 txtDestination.Text :
                 Path.GetPathRoot(Application.StartupPath);
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                txtDestination.Text = folderBrowser.SelectedPath;
            }
        }

        private void lblMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            showMore = !showMore;
            LoadRecent();
        }

        private void lblOption_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowOption = !ShowOption;
            SizeControl();
        }

        /// <summary>
        /// Accepted network settings are stored in capcon and saved at once, whether or not the
        /// book dialog is later confirmed. The child dialog is disposed in either case.
        /// </summary>
        private void lblAdvance_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Dialog.FormNetwork network = new RenteRo.Dialog.FormNetwork();
            network.netProp = capcon.networkProperty;

            if (network.ShowDialog() == DialogResult.OK)
            {
                capcon.networkProperty = network.netProp;
                netProp = network.netProp;
                capcon.SaveSetting();
            }
            network.Dispose();
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Removes entries from the last index down, so each index is still in range when its turn
        /// comes. The settings are then reread, the list rebuilt and the form reset to a new book.
        /// </summary>
        private void deleteAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            for (int i = capcon.bookPropArr.Count - 1; i >= 0; i--)
            {
                RemoveRecentAt(i);
            }
            capcon.LoadSetting();
            LoadRecent();
            NewMode();
        }

        private bool DirExists(string path)
        {
            bool exts = true;

            // check if directory exist.
            lblDest.ForeColor = Color.FromArgb(64, 64, 64);
            if (!System.IO.Directory.Exists(path))
            {
                exts = false;

                lblDest.ForeColor = colorNotValid;
                txtDestination.Select();
            }
            return exts;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (modeSelect == OperateMode.Setting)
            {
                capcon.UpdateAt(0, bookProp);
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            
            
            if (modeSelect == OperateMode.Normal)
            {
                string tempDest = txtDestination.Text.Trim();
                if (chkCreateFolder.Checked && txtDestination.Text.Substring(txtDestination.Text.Length - 1, 1) != "\\")
                {
                    txtDestination.Text += "\\";
                }
                if (!System.IO.Directory.Exists(txtDestination.Text))
                {
                    System.IO.Directory.CreateDirectory(txtDestination.Text);
                }

                if (isReplaceRecent)
                {
                    RemoveRecentAt(recentIndex);
                }
                
                capcon.AddBook(bookProp);
                capcon.SetResumePath(tempDest);
                capcon.LoadSetting();
                netProp = capcon.networkProperty;



                string path = bookProp.Destination;
                if (System.IO.Directory.Exists(path))
                {
                    // write metadata file
                    if (path.Substring(path.Length - 1, 1) != "\\")
                    {
                        path += "\\";
                    }
                    string filePath = path + metaXmlName;
                    if (System.IO.File.Exists(filePath))
                    {
                        DialogResult res = MessageBox.Show("Metadata file is exist.\r\n\r\nAre you want to overwrite progress?", "Write File", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (res == DialogResult.Yes)
                        {
                            System.IO.File.Delete(filePath);
                            CreateMetaXml();
                        }
                    }
                    else
                    {
                        CreateMetaXml();
                    }

                    FileListManage fileMan = new FileListManage();
                    fileMan.Destination = bookProp.Destination;
                    if (path.Substring(path.Length - 1, 1) != "\\")
                    {
                        path += "\\";
                    }
                    string listFile = path + listFilesXmlName;
                    if (System.IO.File.Exists(listFile))
                    {
                        List<FileListManage.BothPages> files = fileMan.GetListFile();
                        if(files.Count >0)
                        {
                            DialogResult res = MessageBox.Show("Have scanned files.!!!\r\n\r\nAre you want to overwrite progress?", "Write File", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (res == DialogResult.Yes)
                            {
                                System.IO.File.Delete(listFile);
                                fileMan.CreateXml();
                            }
                        }
                        else
                        {
                            fileMan.CreateXml();
                        }
                    }
                    else
                    {
                        fileMan.CreateXml();
                    }
                }
            }
        }

        #endregion

        #region "Mini control"

        private void chkLoad_CheckedChanged(object sender, EventArgs e)
        {
            needLoadFiles = chkLoad.Checked;
        }

        private void chkCreateFolder_CheckedChanged(object sender, EventArgs e)
        {
            NameLocateValid();
        }

        private void btnLoadRecentOK_Click(object sender, EventArgs e)
        {
            capcon.UpdateAt(recentIndex, bookProp);
        }

        /// <summary>
        /// FindString looks for an item that begins with the text, ignoring case. Typed text that
        /// begins no item is cleared, so only listed languages can stay in the box.
        /// </summary>
        private void cmbLang_TextChanged(object sender, EventArgs e)
        {
            if(cmbLang.FindString(cmbLang.Text) == -1)
            {
                cmbLang.Text = "";
            }
        }

        private void txtBookTitle_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!ValidChar(e.KeyChar.ToString()))
            {
                e.KeyChar = '\0';
            }
        }

        private void txtDestination_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!ValidCharDir(e.KeyChar.ToString()))
            {
                e.KeyChar = '\0';
            }
       }

        /// <summary>
        /// Escape sets DialogResult to Cancel, which closes the dialog when it is shown modally;
        /// the key still goes on to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
                DialogResult = DialogResult.Cancel;

            return base.ProcessCmdKey(ref msg, keyData);

        }
        #endregion

        #region "By Custom"

        private void lblTabSetting_Click(object sender, EventArgs e)
        {
            tabSelect(0);
        }

        private void lblTabMetadata_Click(object sender, EventArgs e)
        {
            tabSelect(1);
        }

        /// <summary>
        /// Ignored until HaveAsso is set, so the blank tab cannot be opened.
        /// </summary>
        private void lblTabAsso_Click(object sender, EventArgs e)
        {
            if (haveAsso)
                tabSelect(2);
        }

        /// <summary>
        /// Image index 3 draws the tab as unavailable with no text, 0 as unselected, 2 as selected
        /// and 1 as hovered, and the hover handlers skip index 3. Enabling the tab keeps the
        /// selected look if it is already the current tab.
        /// </summary>
        private bool HaveAsso
        {
            get { return haveAsso; }
            set
            {
                haveAsso = value;
                if (haveAsso)
                {
                    if (tabselected != 2)
                    {
                        lblTabAsso.ImageIndex = 0;
                        lblTabAsso.ForeColor = Color.White;
                    }
                    lblTabAsso.Text = "Associate";
                }
                else
                {
                    lblTabAsso.ImageIndex = 3;
                    lblTabAsso.Text = "";
                }
            }
        }
        /// <summary>
        /// to changed to current tab
        /// </summary>
        /// <param name="tab"></param>
        private void tabSelect(int tab)
        {
            // Highlights and shows the new tab, then dims and hides the previous one; choosing the
            // current tab does nothing. Both steps for tab 2 run only while haveAsso is true.
            if (tabselected != tab)
            {
                switch (tab)
                {
                    case 0:
                        lblTabSetting.ImageIndex = 2;
                        lblTabSetting.ForeColor = Color.Black;
                        pnSetting.Visible = true;
                        break;
                    case 1:
                        lblTabMetadata.ImageIndex = 2;
                        lblTabMetadata.ForeColor = Color.Black;
                        pnMetadata.Visible = true;
                        break;
                    case 2:
                        if (haveAsso)
                        {
                            lblTabAsso.ImageIndex = 2;
                            lblTabAsso.ForeColor = Color.Black;
                            pnAsso.Visible = true;
                        }
                        break;
                }

                switch (tabselected)
                {
                    case 0:
                        lblTabSetting.ImageIndex = 0;
                        lblTabSetting.ForeColor = Color.White;
                        pnSetting.Visible = false;
                        break;
                    case 1:
                        lblTabMetadata.ImageIndex = 0;
                        lblTabMetadata.ForeColor = Color.White;
                        pnMetadata.Visible = false;
                        break;
                    case 2:
                        if (haveAsso)
                        {
                            lblTabAsso.ImageIndex = 0;
                            lblTabAsso.ForeColor = Color.White;
                            pnAsso.Visible = false;
                        }
                        break;
                }
                tabselected = tab;
            }
        }


        /// <summary>
        /// Hover images apply only to a tab that is not selected, so the selected look is not
        /// overwritten.
        /// </summary>
        private void lblTabSetting_MouseHover(object sender, EventArgs e)
        {
            if(tabselected !=0)
                lblTabSetting.ImageIndex = 1;
        }
        private void lblTabSetting_MouseLeave(object sender, EventArgs e)
        {
            if (tabselected != 0)
                lblTabSetting.ImageIndex = 0;
        }
        private void lblTabMetadata_MouseHover(object sender, EventArgs e)
        {
            if (tabselected != 1)
                lblTabMetadata.ImageIndex = 1;
        }
        private void lblTabMetadata_MouseLeave(object sender, EventArgs e)
        {
            if (tabselected != 1)
                lblTabMetadata.ImageIndex = 0;
        }
        private void lblTabAsso_MouseHover(object sender, EventArgs e)
        {
            if (lblTabAsso.ImageIndex != 3 && tabselected !=2)
                lblTabAsso.ImageIndex = 1;
        }
        private void lblTabAsso_MouseLeave(object sender, EventArgs e)
        {
            if (lblTabAsso.ImageIndex != 3 && tabselected != 2)
                lblTabAsso.ImageIndex = 0;
        }

        /// <summary>
        /// The hover images apply only while a recent book is selected; while New Book is active it
        /// keeps its selected image.
        /// </summary>
        private void lblNewBooks_MouseHover(object sender, EventArgs e)
        {
            if(!isNewBook)
                this.lblNewBooks.Image = global::RenteRo.Properties.Resources.bar_icon_large_hover;
        }

        private void lblNewBooks_MouseLeave(object sender, EventArgs e)
        {
            if (!isNewBook)
                this.lblNewBooks.Image = global::RenteRo.Properties.Resources.bar_icon_large_normal;
        }

        /// <summary>
        /// Switching back from a recent book clears the associate tab and resets recentIndex to -1,
        /// so StartBook removes no recent entry. It then builds a new book and returns to the
        /// settings tab.
        /// </summary>
        private void lblNewBooks_Click(object sender, EventArgs e)
        {
            if(!isNewBook)
            {
                HaveAsso = false;
                isNewBook = true;
                recentMenu.IsRecent = false;
                this.lblNewBooks.Image = global::RenteRo.Properties.Resources.bar_icon_large_select;
                this.lblNewBooks.ForeColor = Color.White;
                isReplaceRecent = true;
                recentIndex = -1;
                NewMode();
                this.lblTabSetting_Click(sender, e);
            }
        }

        /// <summary>
        /// Title, destination and folder creation are locked for an existing book. Unchecking the
        /// folder box keeps StartBook from appending the title to its destination a second time.
        /// The associate tab is enabled only when LoadFileRecent finds pages.
        /// </summary>
        private void recentMenu_RecentSelected(int RecentIndex)
        {
            isNewBook = false;
            this.lblNewBooks.Image = global::RenteRo.Properties.Resources.bar_icon_large_normal;
            this.lblNewBooks.ForeColor = Color.Black;

            if (RecentIndex < capcon.bookPropArr.Count)
            {
                recentIndex = RecentIndex;
                // This takes the entry from capcon's list directly. Later edits in the dialog
                // change that copy, which StartBook stores in place of entry recentIndex.
                bookProp = capcon.bookPropArr[RecentIndex];
                toolTip1.SetToolTip(lblDest, txtDestination.Text);
                chkCreateFolder.Visible = false;
                chkCreateFolder.Checked = false;
                txtBookTitle.Enabled = false;
                txtDestination.Enabled = false;
                btnDestination.Enabled = false;
                SettingMode();
                LoadMetaXml();
                if (LoadFileRecent() > 0)
                {
                    HaveAsso = true;
                }
                else
                {
                    HaveAsso = false;
                    if (tabselected == 2)
                        tabSelect(0);
                    tabSelect(tabselected);
                }
            }
        }

        /// <summary>
        /// Images 0-2 are the normal, hover and pressed states in Normal mode and 3-5 the same
        /// states in the other modes, matching SizeControl.
        /// </summary>
        private void lblStart_MouseLeave(object sender, EventArgs e)
        {
            if (modeSelect == OperateMode.Normal)
                lblStart.ImageIndex = 0;
            else
                lblStart.ImageIndex = 3;
        }

        private void lblStart_MouseHover(object sender, EventArgs e)
        {
            if (modeSelect == OperateMode.Normal)
                lblStart.ImageIndex = 1;
            else
                lblStart.ImageIndex = 4;
        }

        private void lblStart_MouseDown(object sender, MouseEventArgs e)
        {
            if (modeSelect == OperateMode.Normal)
                lblStart.ImageIndex = 2;
            else
                lblStart.ImageIndex = 5;
        }

        /// <summary>
        /// Setting DialogResult closes a modal dialog with OK once StartBook finishes. In Setting
        /// mode StartBook writes nothing, so the edited bookProp alone carries the changes.
        /// </summary>
        private void lblStart_Click(object sender, EventArgs e)
        {
            StartBook();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Commits the Normal-mode start: builds the book folder, records the book in the recent
        /// list, then writes the metadata and scan-list files, asking before replacing either one.
        /// Metadata mode writes the metadata file; Setting mode writes nothing here.
        /// </summary>
        private void StartBook()
        {
            if (modeSelect == OperateMode.Normal)
            {
                // tempDest keeps the folder the user chose, before the title is added, and is
                // saved as the resume path that NewMode offers next time.
                string tempDest = txtDestination.Text.Trim();
                if (chkCreateFolder.Checked)
                {
                    if (txtDestination.Text.Substring(txtDestination.Text.Length - 1, 1) != "\\")
                    {
                        txtDestination.Text += "\\";
                    }
                    // Example: "C:\Scans" with title "Book000002" becomes "C:\Scans\Book000002".
                    // Appending the backslash above raised TextChanged, which overwrote
                    // bookProp.Destination before this line replaces it.
                    bookProp.Destination = txtDestination.Text.Trim() + txtBookTitle.Text.Trim();
                }
                if (!System.IO.Directory.Exists(bookProp.Destination))
                {
                    System.IO.Directory.CreateDirectory(bookProp.Destination);
                }

                // For a recent book the old entry is removed before AddBook stores the edited
                // bookProp; for a new book recentIndex is -1, so nothing is removed.
                if (isReplaceRecent)
                {
                    RemoveRecentAt(recentIndex);
                }

                capcon.AddBook(bookProp);
                if(isNewBook)
                    capcon.SetResumePath(tempDest);
                // Rereading the settings refreshes bookPropArr and the network settings after the
                // add.
                capcon.LoadSetting();
                netProp = capcon.networkProperty;

                string path = bookProp.Destination;
                if (System.IO.Directory.Exists(path))
                {
                    // write metadata file
                    if (path.Substring(path.Length - 1, 1) != "\\")
                    {
                        path += "\\";
                    }
                    string filePath = path + metaXmlName;
                    // Choosing No keeps the existing metadata file, and the current fields are not
                    // written.
                    if (System.IO.File.Exists(filePath))
                    {
                        DialogResult res = MessageBox.Show("Metadata file is exist.\r\n\r\nAre you want to overwrite progress?", "Write File", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                        if (res == DialogResult.Yes)
                        {
                            System.IO.File.Delete(filePath);
                            CreateMetaXml();
                        }
                    }
                    else
                    {
                        CreateMetaXml();
                    }

                    FileListManage fileMan = new FileListManage();
                    fileMan.Destination = bookProp.Destination;
                    if (path.Substring(path.Length - 1, 1) != "\\")
                    {
                        path += "\\";
                    }
                    string listFile = path + listFilesXmlName;
                    // An existing page list is replaced without asking when it lists no pages, and
                    // only after confirmation when it already lists scanned pages; No keeps it.
                    if (System.IO.File.Exists(listFile))
                    {
                        List<FileListManage.BothPages> files = fileMan.GetListFile();
                        if (files.Count > 0)
                        {
                            DialogResult res = MessageBox.Show("Have scanned files.!!!\r\n\r\nAre you want to overwrite progress?", "Write File", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (res == DialogResult.Yes)
                            {
                                System.IO.File.Delete(listFile);
                                fileMan.CreateXml();

                            }
                        }
                        else
                        {
                            fileMan.CreateXml();

                        }
                    }
                    else
                    {
                        fileMan.CreateXml();

                    }
                }
            }
            else if (modeSelect == OperateMode.Metadata)
            {
                // Metadata mode saves only the metadata file, into bookProp.Destination.
                CreateMetaXml();
            }
        }


        #endregion

        /// <summary>
        /// Each rotation radio handler unchecks the other option, stores whether captured images
        /// are rotated, and updates which combos are enabled.
        /// </summary>
        private void rdoInstantRotate_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoInstantRotate.Checked)
            { rdoOrientation.Checked = false; }
            bookProp.isInstantRotate = rdoInstantRotate.Checked;
            SetRotateEnable();
        }


        /// <summary>
        /// Only the combo pair that belongs to the checked rotation option can be edited.
        /// </summary>
        private void SetRotateEnable()
        {
            cmbRotLeft.Enabled = rdoInstantRotate.Checked;
            cmbRotRight.Enabled = rdoInstantRotate.Checked;
            lblRotL.Enabled = rdoInstantRotate.Checked;
            lblRotR.Enabled = rdoInstantRotate.Checked;
            cmbOrientLeft.Enabled = rdoOrientation.Checked;
            cmbOrientRight.Enabled = rdoOrientation.Checked;
            lblOrientL.Enabled = rdoOrientation.Checked;
            lblOrientR.Enabled = rdoOrientation.Checked;
        }
        private void rdoOrientation_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoOrientation.Checked)
            { rdoInstantRotate.Checked = false; }
            bookProp.isInstantRotate = rdoInstantRotate.Checked;
            SetRotateEnable();
        }

        /// <summary>
        /// Index 0 ("90") stores 1 and index 1 ("270") stores 3; SetProp maps these back to the
        /// combo index.
        /// </summary>
        private void cmbRotLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            bookProp.RotateLeft = (cmbRotLeft.SelectedIndex * 2) + 1;
        }

        private void cmbRotRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            bookProp.RotateRight = (cmbRotRight.SelectedIndex * 2) + 1;
        }

        private void cmbOrientLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            bookProp.OrientLeft = (cmbOrientLeft.SelectedIndex * 2) + 1;
        }

        private void cmbOrientRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            bookProp.OrientRight = (cmbOrientRight.SelectedIndex * 2) + 1;
        }

        /// <summary>
        /// Both page-turn handlers read rdoR2L, so whichever button raises the event, TurnRightLeft
        /// is true only for right to left.
        /// </summary>
        private void rdoL2R_CheckedChanged(object sender, EventArgs e)
        {
            bookProp.TurnRightLeft = rdoR2L.Checked;
        }

        private void rdoR2L_CheckedChanged(object sender, EventArgs e)
        {
            bookProp.TurnRightLeft = rdoR2L.Checked;
        }


    }
}
