/*
 * Runs the start dialog where the user picks a recent book or sets up a new one, edits its
 * file-naming settings and its metadata, and saves them through CaptureControl. The three bottom
 * panels pnFirst, pnSecond and pnThird act as wizard pages, and SelectPage shows one of them.
 * Change handlers copy each control's value into nameProp. btnNext_Click checks the entered title
 * and folder against capcon.bookPropArr to choose the next page. btnStart_Click creates the
 * folder, registers the book, and writes the metadata and page-list XML files. ModeSelect is read
 * in FormStart_Load, so it has to be set before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using RenteRo.Class;
namespace RenteRo
{
	public partial class FormStart : System.Windows.Forms.Form
	{
		
		/// <summary>
		/// Base file name, without ".xml", of the metadata document that CreateMetaXml writes and
		/// LoadMetaXml reads in the book's destination folder.
		/// </summary>
		private const string metaXmlName = "BririrelCapture";
		/// <summary>
		/// Base file name of the page-list XML that btnStart_Click looks for in the destination
		/// before asking FileListManage to create it.
		/// </summary>
		private const string listFilesXmlName = "ListFiles";
		/// <summary>
		/// Fixed form width that SizeControl applies each time the option panel is toggled.
		/// </summary>
		private const int sizeWidth = 471;
		private const int optHeight = 80;
		
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox picTitle;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label lblDigitizerUserName;
		private System.Windows.Forms.Label lblDigitizerLastName;
		private System.Windows.Forms.Label lblDigitizerFirstName;
		private System.Windows.Forms.Label lblAuthorYearPublish;
		private System.Windows.Forms.Label lblAuthorLang;
		private System.Windows.Forms.Label lblAuthorDisplayName;
		private System.Windows.Forms.Label lblAuthorLastName;
		private System.Windows.Forms.Label lblAuthorMidName;
		private System.Windows.Forms.Label lblAuthorFirstName;
		private System.Windows.Forms.Label lblSubtitle;
		private RenteRo.Class.TextBoxCool txtSubtitle;
		private RenteRo.Class.TextBoxCool txtDigitizerUserName;
		private RenteRo.Class.TextBoxCool txtDigitizerLastName;
		private RenteRo.Class.TextBoxCool txtDigitizerFirstName;
		private RenteRo.Class.TextBoxCool txtAuthorDisplayName;
		private RenteRo.Class.TextBoxCool txtAuthorLastName;
		private RenteRo.Class.TextBoxCool txtAuthorMidName;
		private RenteRo.Class.TextBoxCool txtAuthorFirstName;
		private System.Windows.Forms.ComboBox cmbLang;
		private System.Windows.Forms.Panel pnFirst;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Panel pnNew;
		private System.Windows.Forms.TextBox txtDestination;
		private System.Windows.Forms.Button btnDestination;
		private System.Windows.Forms.Label lblSample;
		private System.Windows.Forms.NumericUpDown numDigit;
		private System.Windows.Forms.NumericUpDown numStep;
		private System.Windows.Forms.NumericUpDown numStart;
		private System.Windows.Forms.Label lblSam;
		private System.Windows.Forms.TextBox txtSuffix;
		private System.Windows.Forms.Label lblSuffix;
		private System.Windows.Forms.Label lblStep;
		private System.Windows.Forms.Label lblDigit;
		private System.Windows.Forms.Label lblStart;
		private System.Windows.Forms.TextBox txtBookPrefix;
		private System.Windows.Forms.Label lblBookPrefix;
		private System.Windows.Forms.Panel pnRecent;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Panel pnOption;
		private System.Windows.Forms.Panel pnSecond;
		private System.Windows.Forms.Panel panel9;
		private System.Windows.Forms.Label lblDest;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.CheckBox chkPageTurn;
		private System.Windows.Forms.Label lblDigitizer;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label lblRecentBooks;
		private System.Windows.Forms.Label lblNewBooks;
		private System.Windows.Forms.FolderBrowserDialog folderBrowser;
		private System.Windows.Forms.LinkLabel lblOption;
		private System.Windows.Forms.LinkLabel lblMore;
		private System.Windows.Forms.ListView lsvRecent;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.LinkLabel lblAdvance;
		private System.Windows.Forms.Panel pnThird;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnLoadRecentCancel;
		private System.Windows.Forms.Button btnLoadRecentOK;
		private System.Windows.Forms.Label lblRecentInfo;
		private System.Windows.Forms.ListBox lsbRecentInfo;
		private System.Windows.Forms.CheckBox chkLoad;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.ColumnHeader columnDate;
		/// <summary>
		/// File pairs that LoadFileList read from the destination. SelectPage(0) clears them again.
		/// </summary>
		public List<ThumbPagesControl.FileListManage.BothPages> RecentFileList = new List<ThumbPagesControl.FileListManage.BothPages>();
		private System.Windows.Forms.TextBox txtBookTitle;
		private System.Windows.Forms.Label lblBookTitle;
		
		/// <summary>
		/// Book settings being edited. NewMode replaces them with a default book, and a recent-list
		/// selection replaces them with the chosen entry. Most change handlers write straight into
		/// this object, so they rely on it having been set first.
		/// </summary>
		public CaptureControl.BookProperty nameProp;
		/// <summary>
		/// netProp and disProp are taken from capcon right after its settings are loaded in the
		/// constructor.
		/// </summary>
		public CaptureControl.NetworkProperty netProp;
		public CaptureControl.Orientation disProp;
		/// <summary>
		/// meta holds the language tables and the metadata fields written to XML. capcon holds the
		/// stored settings, including the recent-book list bookPropArr.
		/// </summary>
		private MetaData meta = new MetaData();
		private CaptureControl capcon = new CaptureControl();
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem deleteAllToolStripMenuItem;
		private System.Windows.Forms.CheckBox chkCreateFolder;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.TextBox txtFolderName;
		private System.Windows.Forms.Label lblFolderName;
		private RenteRo.Class.TextBoxCool txtYearPublished;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Label colours: use for active text, unuse for the greyed recent header when no book is
		/// stored, and colorNotValid for a field that failed validation.
		/// </summary>
		private System.Drawing.Color use = Color.FromArgb(0, 0, 0);
		private System.Drawing.Color unuse = Color.FromArgb(136, 136, 136);
		private System.Drawing.Color colorNotValid = Color.FromArgb(180, 0, 0);
		/// <summary>
		/// ShowOption drives pnOption visibility in SizeControl. showMore chooses whether
		/// LoadRecent lists every recent book or only the first two.
		/// </summary>
		bool ShowOption = false;
		bool showMore = false;
		/// <summary>
		/// Mirrors chkLoad and is exposed through NeedLoad. It starts true, so it stays true if the
		/// checkbox is never toggled.
		/// </summary>
		bool needLoadFiles = true;
		/// <summary>
		/// True when the user came through the "New" row, so a matching recent entry found in
		/// btnNext_Click is replaced when Start is pressed. False for an existing recent book.
		/// </summary>
		bool isReplaceRecent = true;
		/// <summary>
		/// While true, the folder name follows the book title as it is typed.
		/// </summary>
		bool sameName = true;
		/// <summary>
		/// Index in bookPropArr of the recent book whose name and folder both matched in
		/// btnNext_Click. It is used by RemoveRecentAt in btnStart_Click and by UpdateAt in
		/// btnLoadRecentOK_Click. The value -1 means no match, and RemoveRecentAt ignores it.
		/// </summary>
		int recentIndex = -1;
		/// <summary>
		/// Number of non-empty file names counted by LoadFileList; each pair can add up to two.
		/// </summary>
		public int FileRecentCount = 0;
		/// <summary>
		/// Normal runs the new-or-recent wizard. Setting edits a book with its title, destination
		/// and naming fields locked. CaptureProperties shows only the metadata page, with Save
		/// &amp; Back and Cancel buttons.
		/// </summary>
		public enum OperateMode
		{
			Normal,
			Setting,
			CaptureProperties
		}
		OperateMode modeSelect = OperateMode.Normal;
		/// <summary>
		/// Disposes the designer components only on an explicit Dispose call, not when run from the
		/// finalizer.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Tells whether the existing file list should be loaded, as last set by chkLoad.
		/// </summary>
		public bool NeedLoad
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return needLoadFiles;
			}
		}
		/// <summary>
		/// Order matters. InitializeComponent must run before any control is touched. LoadSetting
		/// must run before networkProperty is read and before LoadRecent reads bookPropArr.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public FormStart()
		{
			
			InitializeComponent();

            // All three pages share the bottom dock; SelectPage keeps only one visible at a time.
            pnFirst.Dock = DockStyle.Bottom;
            pnSecond.Dock = DockStyle.Bottom;
            pnThird.Dock = DockStyle.Bottom;
			
			capcon.LoadSetting();
			netProp = capcon.networkProperty;
			disProp = capcon.DisplayOrientation;
			LoadRecent();
			// Language Code
			meta.LoadLanguage();
			// Items are added in LanguageList order, so combo index i maps to LanguageList[i].
			// CreateMetaXml and LoadMetaXml rely on that mapping.
			for( int i = 0; i < meta.LanguageList.Count; ++i )
			{
				string temp = meta.LanguageList[i] + " : " + meta.LanguageFullName[i];
				cmbLang.Items.Add( temp );
			}
			
			// Set Prefer Size
			SizeControl();
		}
		/// <summary>
		/// Resets the width and shows or hides pnOption from ShowOption, with the link text
		/// switching between "&lt;&lt;" and "&gt;&gt;". StartPosition only has effect before the
		/// form is first shown.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SizeControl()
		{
			Width = sizeWidth;
			if( ShowOption == true ){
				lblOption.Text = "Option <<";
				pnOption.Visible = true;
			}else{
				lblOption.Text = "Option >>";
				pnOption.Visible = false;
			}
			StartPosition = FormStartPosition.CenterScreen;
		}
		/// <summary>
		/// Page 0 is the name and location page, 1 the metadata page, and 2 the existing-file list.
		/// Going to page 0 also clears RecentFileList, so backing out drops the pairs LoadFileList
		/// read. Any other number leaves visibility unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SelectPage( int page )
		{
			switch( page )
			{
				case 0:// Normal
					pnSecond.Visible = false;
					pnThird.Visible = false;
					pnFirst.Visible = true;
					RecentFileList.Clear();
					break;
				case 1:// Capture Properties
					pnFirst.Visible = false;
					pnThird.Visible = false;
					pnSecond.Visible = true;
					break;
				case 2:// Recent Setting
					pnFirst.Visible = false;
					pnSecond.Visible = false;
					pnThird.Visible = true;
					break;
			}
		}
		/// <summary>
		/// Pushes nameProp into the controls and refreshes the sample name. Assigning a
		/// NumericUpDown.Value outside its Minimum..Maximum throws, so Start, Step and Digit must
		/// lie within the designer ranges.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetValue()
		{
			txtBookTitle.Text = nameProp.Name;
			txtBookPrefix.Text = nameProp.Prefix;
			txtDestination.Text = nameProp.Destination;
			txtSuffix.Text = nameProp.Suffix;
			numStart.Value = nameProp.Start;
			numStep.Value = nameProp.Step;
			numDigit.Value = nameProp.Digit;
			// [ Book Setting ]
			chkPageTurn.Checked = nameProp.TurnRightLeft;
			
			// Show sample naming
			ShowSample();
		}
		/// <summary>
		/// Rebuilds the recent list from bookPropArr. With 5 stored books and showMore false,
		/// numRow becomes 2, giving two books plus "New" (3 rows). With showMore true, all 5 plus
		/// "New" are shown and the name column narrows to 280. With 1 or 2 books, lblMore stays
		/// hidden. With none, the list is hidden and the header is greyed. "New" is always the last
		/// row, which lsvRecent_ItemSelectionChanged relies on.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadRecent()
		{
			lsvRecent.Items.Clear();
			
			lsvRecent.Visible = false;
			lblMore.Visible = false;
			lblRecentBooks.ForeColor = unuse;
			columnName.Width = 300;
			if( capcon != null )
			{
				if( capcon.bookPropArr != null )
				{
					int numRow = (int)capcon.bookPropArr.Count;
					
					if( numRow > 0 ){
						// Recent Topic
						lblRecentBooks.ForeColor = use;
						
						if( numRow > 2 ){
							lblMore.Visible = true;
							if( showMore ){
								lblMore.Text = "Shows less  <<";
								columnName.Width = 280;
							}else{
								lblMore.Text = "Shows more  >>";
								numRow = 2;
							}
						}
						
						
						for (int i = 0; i < numRow; i++) 
						{
							// DateSpan turns the book's UpToDate value into the text of the date
							// column.
							string date = capcon.DateSpan( capcon.bookPropArr[i].UpToDate );
							string name = capcon.bookPropArr[i].Name;
							System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem( name );
							item.SubItems.Add( date);
							item.ToolTipText = name;
							item.ForeColor = Color.FromArgb( 64, 64, 64 );
							lsvRecent.Items.Add( item );
						} 
						
						string new_name = "New";
						System.Windows.Forms.ListViewItem item2 = new System.Windows.Forms.ListViewItem( new_name );
						item2.ForeColor = Color.CornflowerBlue;
						item2.ToolTipText = "Create New One";
						lsvRecent.Items.Add( item2 );

						lsvRecent.Visible = true;
					}
				}
			}
		}
		/// <summary>
		/// Copies the metadata controls into meta and writes the metadata XML into the destination.
		/// A combo index of -1 (nothing chosen) gives an empty language code. Destination must be
		/// non-empty because its last character is read. The appended backslash stays in
		/// nameProp.Destination afterwards.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CreateMetaXml()
		{
			meta.Title = txtTitle.Text;
			meta.SubTitle = txtSubtitle.Text;
			meta.AuthorFirstName = txtAuthorFirstName.Text;
			meta.AuthorMidleName = txtAuthorMidName.Text;
			meta.AuthorLastName = txtAuthorLastName.Text;
			meta.AuthorDisplayName = txtAuthorDisplayName.Text;
			int temp = cmbLang.SelectedIndex;
			meta.LanguageCode = ( temp >= 0 )?meta.LanguageList[temp]:"";
			meta.YearPublished = txtYearPublished.Text;
			meta.DigitizerFirtName = txtDigitizerFirstName.Text;
			meta.DigitizerLastName = txtDigitizerLastName.Text;
			meta.DigitizerUserName = txtDigitizerUserName.Text;
			
			if( nameProp.Destination.Substring(nameProp.Destination.Length - 1, 1) != @"\" )
			{
				nameProp.Destination += @"\";
			}
			string save_dir = nameProp.Destination + metaXmlName + ".xml";
			meta.CreateXml( save_dir );
			
		}
		/// <summary>
		/// When the metadata XML exists, fills the metadata page from it. Otherwise it only seeds
		/// the title from the book name, and the other fields keep whatever they held. Destination
		/// must be non-empty, and a trailing backslash is added to it.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void LoadMetaXml()
		{
			if( nameProp.Destination.Substring(nameProp.Destination.Length - 1, 1) != @"\" )
			{
				nameProp.Destination += @"\";
			}
			string doc_dir = nameProp.Destination + metaXmlName + ".xml";
			if( System.IO.File.Exists( doc_dir ) ){
				meta.LoadXml( doc_dir );
				
				txtTitle.Text = meta.Title;
				txtSubtitle.Text = meta.SubTitle;
				txtAuthorFirstName.Text = meta.AuthorFirstName;
				txtAuthorMidName.Text = meta.AuthorMidleName;
				txtAuthorLastName.Text = meta.AuthorLastName;
				txtAuthorDisplayName.Text = meta.AuthorDisplayName;
				
				// Linear search for the stored language code. An unknown or empty code leaves
				// index at -1, which clears the combo selection.
				int index = -1;
				string code = meta.LanguageCode;
				for( int i = 0; i < meta.LanguageList.Count; i++ ){
					if( code == meta.LanguageList[i] ){
						index = i;
						break;
					}
				}
				cmbLang.SelectedIndex = index;
				txtYearPublished.Text = meta.YearPublished;
				txtDigitizerFirstName.Text = meta.DigitizerFirtName;
				txtDigitizerLastName.Text = meta.DigitizerLastName;
				txtDigitizerUserName.Text = meta.DigitizerUserName;
			}else{
				txtTitle.Text = nameProp.Name;
			}
		}
		
		/// <summary>
		/// Returns false only when the destination folder is missing; an existing but empty folder
		/// returns true. For pairs ("a","b") and ("c",""), FileRecentCount is 3. The list box then
		/// reads "Total Files = 3", a separator line, "a -- b", "c -- ". chkLoad is enabled only
		/// when at least one pair was found.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool LoadFileList()
		{
			bool ret = false;
			if( Directory.Exists( nameProp.Destination ) ){
				ret = true;
				
				ThumbPagesControl.FileListManage flm = new ThumbPagesControl.FileListManage();
				flm.Destination = nameProp.Destination;
				List<ThumbPagesControl.FileListManage.BothPages> tempList = flm.GetListFile();
				RecentFileList = tempList;
				lsbRecentInfo.Items.Clear();
				
				if( tempList.Count > 0 )
				{
					chkLoad.Enabled = true;
					FileRecentCount = 0;
					for( int i = 0; i < tempList.Count; i ++ )
					{
						// Both lines are inserted at the top only after the loop, because the
						// total is not known until every pair is counted.
						string RecentName = tempList[i].Left + " -- " + tempList[i].Right;
						if( tempList[i].Left != "" ){
							FileRecentCount++;
						}
						if( tempList[i].Right != "" ){
							FileRecentCount++;
						}
						lsbRecentInfo.Items.Add( RecentName );
					}
					lsbRecentInfo.Items.Insert( 0, "Total Files = "+ FileRecentCount.ToString() );
					lsbRecentInfo.Items.Insert( 1, "---------------------------------" );
				}
				else
				{
					chkLoad.Enabled = false;
				}
			}else{
				chkLoad.Enabled = false;
			}
			return ret;
		}
		/// <summary>
		/// Builds the destination that would be used, with the folder name appended when
		/// chkCreateFolder is checked. It compares that string case-insensitively with each stored
		/// destination and returns the first matching index, or -1. Example: "D:\Books" with folder
		/// "Vol1" is checked as "D:\Books\Vol1". A stored path that differs only by a trailing
		/// backslash does not match.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int CheckDupFolder()
		{
			int ret = -1;
			if( capcon != null )
			{
				string checkDest = txtDestination.Text.Trim();
				if( chkCreateFolder.Checked )
				{
					if( checkDest.Substring( checkDest.Length - 1, 1 ) != @"\" ){
						checkDest += @"\";
					}
					checkDest += txtFolderName.Text.Trim();
				}
				
				for( int i = 0; i < capcon.bookPropArr.Count; i++ )
				{
					if( capcon.bookPropArr[i].Destination.ToLower() == checkDest.ToLower() )
					{
						ret = i;
						break;
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// Returns the index of the first recent book whose name equals the trimmed title, ignoring
		/// case, or -1.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private int CheckDupName()
		{
			int ret = -1;
			if( capcon != null )
			{
				for( int i = 0; i < capcon.bookPropArr.Count; i++ )
				{
					if( capcon.bookPropArr[i].Name.ToLower() == txtBookTitle.Text.Trim().ToLower() )
					{
						ret = i;
						break;
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// Leaves a unique title unchanged. While the title matches a recent book, it tries
		/// Book00001, Book00002 and so on (five-digit zero padding) and keeps the folder name in
		/// step. The loop stops once index reaches 10000 even if the last name still collides.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RenameDupName()
		{
			if( capcon != null )
			{
				int index = 1;
				bool isDuplicate = true;
				while( isDuplicate && index < 10000 ){
					isDuplicate = false;
					if( CheckDupName() > -1 )
					{
						isDuplicate = true;
						txtBookTitle.Text = "Book" + string.Format("{0:00000}", index);
						txtFolderName.Text = txtBookTitle.Text;
						index ++;
					}
				}
			}
		}
		/// <summary>
		/// Out-of-range indexes, including the default recentIndex of -1, are ignored. Callers
		/// delete from the highest index down so earlier removals cannot shift indexes still to be
		/// removed, then reload with LoadSetting.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void RemoveRecentAt( int index )
		{
			if( capcon != null )
			{
				if( index > -1 && index < capcon.bookPropArr.Count )
				{
					capcon.DeleteXmlNodeAt( index );
				}
			}
		}
		/// <summary>
		/// Acts only in Normal mode and resets the title label colour on every call. An empty title
		/// disables Next and marks the label red. A title with a rooted destination enables Next,
		/// unless create-folder is checked and the folder name is blank.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void NameLocateValid()
		{
			lblBookTitle.ForeColor = Color.FromArgb( 64, 64, 64 );
			if( modeSelect == OperateMode.Normal ){
				if( txtBookTitle.Text.Trim().Length > 0 )
				{
					if( System.IO.Path.IsPathRooted( txtDestination.Text.Trim() ) )
					{
						btnNext.Enabled = true;
						if( chkCreateFolder.Checked )
						{
							if( txtFolderName.Text.Trim().Length > 0 )
							{
								btnNext.Enabled = true;
							}
							else
							{
								btnNext.Enabled = false;
							}
						}
					}
				}
				else
				{
					btnNext.Enabled = false;
					lblBookTitle.ForeColor = colorNotValid;
				}
			}
		}
		/// <summary>
		/// Returns false when any character is one of ? : * &lt; &gt; | \ / " or the single quote;
		/// an empty string returns true. The key handlers pass one typed character at a time.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool ValidChar( string msg )
		{
			bool ret = true;
			for( int i = 0; i < msg.Length; i++ )
			{
				string c = msg.Substring( i, 1 );
				if(c == "?"||c == ":"||c == "*"
				   ||c == "<"||c == ">"||c == "|"
				   ||c == @"\"||c == "/"||c == @""""
				   ||c == "'")
				{
					ret = false;
					break;
				}
			}
			return ret;
		}
		/// <summary>
		/// Same check as ValidChar, but ":", "\" and "/" are allowed so drive letters and
		/// separators can be typed into a path.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool ValidCharDir( string msg )
		{
			bool ret = true;
			for( int i = 0; i < msg.Length; i++ )
			{
				string c = msg.Substring( i, 1 );
				if(c == "?"||c == "*"
				   ||c == "<"||c == ">"||c == "|"
				   ||c == "\""
				   ||c == "'")
				{
					ret = false;
					break;
				}
			}
			return ret;
		}
		/// <summary>
		/// Read by FormStart_Load and the button handlers to choose behaviour, so it must be set
		/// before the dialog is shown.
		/// </summary>
		public OperateMode ModeSelect
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return modeSelect;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				modeSelect = value;
			}
		}
		/// <summary>
		/// Starts a fresh book from capcon's defaults, using the saved resume folder when it still
		/// exists. SetValue must run before RenameDupName, because RenameDupName checks the title
		/// text that SetValue fills in.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void NewMode()
		{
			nameProp = capcon.DefaultBook();
			if( Directory.Exists( capcon.GetResumePath() ) ){
				nameProp.Destination = capcon.GetResumePath();
			}
			SetValue();
			RenameDupName();
			txtBookTitle.Select();
			
			// Visibliliy
			lblNewBooks.Text = "New Book";
			chkCreateFolder.Visible = true;
			chkCreateFolder.Checked = true;
			txtFolderName.Visible = true;
			lblFolderName.Visible = true;
			txtBookTitle.Enabled = true;
			txtDestination.Enabled = true;
			btnDestination.Enabled = true;
			
			ShowOption = false;
			SizeControl();
		}
		/// <summary>
		/// Fills the controls from the current nameProp and opens the option panel. The tooltip on
		/// lblDest shows the full destination, which may be wider than the box.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SettingMode()
		{
			SetValue();
			toolTip1.SetToolTip( lblDest, txtDestination.Text );
			ShowOption = true;
			SizeControl();
		}
		/// <summary>
		/// Needs nameProp set by the caller with a non-empty Destination, since LoadMetaXml reads
		/// the metadata file from there.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void CapPropMode()
		{
			LoadMetaXml();
			SelectPage( 1 );
		}
		/// <summary>
		/// Relabels the buttons and sets their DialogResult for the mode. A button with a
		/// DialogResult other than None closes the modal dialog after its Click handler runs. In
		/// Setting, btnCancel closes with OK and btnNext closes with Cancel. In CaptureProperties,
		/// Back saves and closes with OK, and Start closes with Cancel. CaptureProperties changes
		/// only the buttons; CapPropMode picks the page.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void SetInterface()
		{
			switch( modeSelect )
			{
				case OperateMode.Normal:
					pnRecent.Visible = true;
					pnNew.Dock = DockStyle.None;
					pnOption.Visible = false;
					lblOption.Visible = true;
					
					btnCancel.Text = "&Cancel";
					btnCancel.DialogResult = DialogResult.Cancel;
					btnNext.Text = "&Next >";
					btnNext.DialogResult = DialogResult.None;
					btnBack.Text = "< &Back";
					btnBack.DialogResult = DialogResult.None;
					btnStart.Text = "&Start";
					btnStart.DialogResult = DialogResult.OK;
					lblAdvance.Visible = false;
					
					// Create Folder
					chkCreateFolder.Visible = true;
					txtFolderName.Visible = true;
					lblFolderName.Visible = true;
					txtBookTitle.Enabled = true;
					txtDestination.Enabled = true;
					btnDestination.Enabled = true;
					break;
				case OperateMode.Setting:
					pnRecent.Visible = false;
					pnNew.Dock = DockStyle.Top;
					lblNewBooks.Text = "Book Setting";
					pnOption.Visible = true;
					ShowOption = true;
					lblOption.Visible = false;
					
					btnCancel.Text = "&OK";
					btnCancel.DialogResult = DialogResult.OK;
					btnNext.Text = "&Cancel";
					btnNext.DialogResult = DialogResult.Cancel;
					lblAdvance.Visible = true;
					
					chkCreateFolder.Visible = false;
					txtFolderName.Visible = false;
					lblFolderName.Visible = false;
					txtBookTitle.Enabled = false;
					txtDestination.Enabled = false;
					btnDestination.Enabled = false;
					txtBookPrefix.Enabled = false;
					txtSuffix.Enabled = false;
					numStart.Enabled = false;
					numDigit.Enabled = false;
					numStep.Enabled = false;
					break;
				case OperateMode.CaptureProperties:
					btnBack.Text = "Save && &Back";
					btnBack.DialogResult = DialogResult.OK;
					btnStart.Text = "Cance&l";
					btnStart.DialogResult = DialogResult.Cancel;
					break;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ShowSample()
		{
			lblSample.Text = fileNaming();
		}
		/// <summary>
		/// Builds three sample names from Start, stepping by Step, each zero-padded to Digit
		/// characters. Prefix "pg", empty suffix, start 1, step 2, digit 3 gives "pg001 &amp; pg003
		/// &amp; pg005" (21 characters), to which " ....." is added. Text longer than 32 characters
		/// is cut to 32 and given "...". A number already Digit or more characters long gets no
		/// padding.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private string fileNaming()
		{
			string text = "";
			int step = (int)numStep.Value;
			int start = (int)numStart.Value;
			int digit = (int)numDigit.Value;
			for( int i = 0; i < 3; i++ )
			{
				string text2 = start.ToString();
				if (text2.Length < digit)
				{
					for (int j = 0; j < digit - start.ToString().Length; j++)
					{
						text2 = "0" + text2;
					}
				}
				if (i > 0)
				{
					text += " & ";
				}
				text = text + txtBookPrefix.Text.Trim() + text2 + txtSuffix.Text.Trim();
				start += step;
			}
			if (text.Length > 32)
			{
				text = text.Substring(0, 32) + "...";
			}
			else
			{
				text += " .....";
			}
			return text;
		}
		/// <summary>
		/// Only selection events are handled. The last row is always "New" and starts a new book
		/// that may replace a matching entry. Any other row indexes bookPropArr directly, which is
		/// valid because LoadRecent adds the rows in the same order. That book is opened with
		/// title, destination and folder fields locked.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lsvRecent_ItemSelectionChanged(object sender, System.Windows.Forms.ListViewItemSelectionChangedEventArgs e)
		{
			if (e.IsSelected)
			{
				if (e.ItemIndex == lsvRecent.Items.Count - 1)
				{
					// New Book
					isReplaceRecent = true;
					toolTip1.RemoveAll();
					NewMode();
				}
				else if(e.ItemIndex < capcon.bookPropArr.Count)
				{
					isReplaceRecent = false;
					nameProp = capcon.bookPropArr[e.ItemIndex];
					lblNewBooks.Text = "Book Properties";
					toolTip1.SetToolTip( lblDest, txtDestination.Text );
					
					chkCreateFolder.Visible = false;
					chkCreateFolder.Checked = false;
					txtFolderName.Visible = false;
					lblFolderName.Visible = false;
					txtBookTitle.Enabled = false;
					txtDestination.Enabled = false;
					btnDestination.Enabled = false;
					
					SettingMode();
				}

			}
		}
		
		/// <summary>
		/// Index of the row currently highlighted by hover; -1 means none.
		/// </summary>
		int curentHover = -1;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lsvRecent_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
		{
			// The guard stops curentHover from indexing past the list after LoadRecent has rebuilt
			// it with fewer rows.
			if( curentHover < lsvRecent.Items.Count )
			{
				if( e.Item.Index != curentHover )
				{
					if( curentHover >= 0 )
					{
						// The old row is restored to the form background before the hovered row is
						// highlighted, so only one row is highlighted at a time.
						lsvRecent.Items[ curentHover ].BackColor = this.BackColor;
					}
					e.Item.BackColor = Color.FromArgb( 170, 180, 180 );
					curentHover = e.Item.Index;
				}
			}
		}
		/// <summary>
		/// SetInterface runs first so the button labels and DialogResults match the mode before the
		/// mode-specific values are filled in.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void FormStart_Load(object sender, System.EventArgs e)
		{
			SetInterface();
			switch( modeSelect )
			{
				case OperateMode.Normal:
					LoadRecent();
					NewMode();
					break;
				case OperateMode.Setting:
					SettingMode();
					break;
				case OperateMode.CaptureProperties:
					CapPropMode();
					break;
			}
		}
		/// <summary>
		/// Stores the trimmed title and revalidates. While sameName is set, the folder name copies
		/// the title. For example, typing "Vol" fills the folder with "Vol" until the user edits
		/// the folder directly. Clearing both fields links them again.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void txtBookName_TextChanged(object sender, System.EventArgs e)
		{
			nameProp.Name = txtBookTitle.Text.Trim();
			NameLocateValid();
			
			if( txtFolderName.Text.Length == 0 && txtBookTitle.Text.Length == 0 ){
				sameName = true;
			}
			
			if( sameName == true ){
				txtFolderName.Text = txtBookTitle.Text;
			}
		}
		/// <summary>
		/// Stores the trimmed destination and revalidates the Next button.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void txtDesination_TextChanged(object sender, System.EventArgs e)
		{
			nameProp.Destination = txtDestination.Text.Trim();
			NameLocateValid();
		}
		/// <summary>
		/// Stores the trimmed prefix from txtBookPrefix and refreshes the sample name.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void txtBookTitle_TextChanged(object sender, System.EventArgs e)
		{
			nameProp.Prefix = txtBookPrefix.Text.Trim();
			ShowSample();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void txtBookPrefix_KeyPress(object sender, KeyPressEventArgs e)
		{
			// A disallowed key is discarded by replacing it with the null character.
			if( !ValidChar( e.KeyChar.ToString() ) )
			{
				e.KeyChar = '\0';
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void txtSuffix_TextChanged(object sender, System.EventArgs e)
		{
			nameProp.Suffix = txtSuffix.Text.Trim();
			ShowSample();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void txtSuffix_KeyPress(object sender, KeyPressEventArgs e)
		{
			if( !ValidChar( e.KeyChar.ToString() ) )
			{
				e.KeyChar = '\0';
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void numStart_ValueChanged(object sender, System.EventArgs e)
		{
			// Each numeric handler stores its value in nameProp and redraws the sample so the
			// preview follows the spinners.
			nameProp.Start = (int)numStart.Value;
			ShowSample();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void numStep_ValueChanged(object sender, System.EventArgs e)
		{
			nameProp.Step =(int)numStep.Value;
			ShowSample();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void numDigit_ValueChanged(object sender, System.EventArgs e)
		{
			nameProp.Digit = (int)numDigit.Value;
			ShowSample();
		}
		/// <summary>
		/// Opens the browser at the typed folder when it exists. Otherwise it opens at the root of
		/// the drive the application started from. The chosen path is written back only on OK.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnDestination_Click(object sender, System.EventArgs e)
		{
			folderBrowser.SelectedPath = (Directory.Exists(txtDestination.Text))?txtDestination.Text:Path.GetPathRoot( Application.StartupPath );
			if( folderBrowser.ShowDialog() == System.Windows.Forms.DialogResult.OK )
			{
				txtDestination.Text = folderBrowser.SelectedPath;
			}
		}
		/// <summary>
		/// Toggles between the first two recent books and all of them, then rebuilds the list.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lblMore_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			showMore = !showMore;
			LoadRecent();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lblOption_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			ShowOption = !ShowOption;
			SizeControl();
		}
		/// <summary>
		/// Edits capcon.networkProperty in a modal dialog and applies it only on OK. A form shown
		/// with ShowDialog is not disposed on close, hence the explicit Dispose.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void lblAdvance_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			RenteRo.Dialog.FormNetwork formNetwork = new RenteRo.Dialog.FormNetwork();
			formNetwork.netProp = capcon.networkProperty;
			if( formNetwork.ShowDialog() == System.Windows.Forms.DialogResult.OK )
			{
				capcon.networkProperty = formNetwork.netProp;
			}
			formNetwork.Dispose();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void contextMenuStrip1_VisibleChanged(object sender, System.EventArgs e)
		{
			// Delete is offered only when a row is selected when the menu opens or closes.
			deleteToolStripMenuItem.Enabled = ( lsvRecent.SelectedItems.Count > 0 )? true : false;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void deleteToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Walks the selection from the end down and skips the last row, which is "New". It
			// then reloads settings and the list and goes back to a fresh new book.
			for( int i = lsvRecent.SelectedItems.Count - 1; i >= 0; i-- ){
				int selIndex = lsvRecent.SelectedItems[i].Index;
				if( selIndex < lsvRecent.Items.Count - 1 )
				{
					RemoveRecentAt( selIndex );
				}
			}
			capcon.LoadSetting();
			LoadRecent();
			NewMode();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void deleteAllToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Removes every stored entry from the highest index down, then reloads and starts a
			// new book.
			for( int i = capcon.bookPropArr.Count - 1; i >= 0; i-- )
			{
				RemoveRecentAt( i );
			}
			capcon.LoadSetting();
			LoadRecent();
			NewMode();
		}
		/// <summary>
		/// Normal mode only. LoadMetaXml runs first so the metadata page shows any existing file.
		/// When name and folder match the same index, or neither matches, the flow continues. When
		/// only one matches, or they match different books, the user gets a message instead, and
		/// the name message takes precedence.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if( modeSelect == OperateMode.Normal )
			{
				LoadMetaXml();
				int DupNameIndex = CheckDupName();
				int DupFolderIndex = CheckDupFolder();
				if( DupFolderIndex == DupNameIndex )
				{
					if( DupFolderIndex == -1 )
					{
						// Neither matched, so nothing should be replaced at Start.
						isReplaceRecent = false;
						
						// Only the base destination must exist here; the book's own folder is
						// created in btnStart_Click.
						if( DirExists( txtDestination.Text.Trim() ) )
						{
							SelectPage(1);
							txtTitle.Text = nameProp.Name;
							txtTitle.Select();
						}
					}
					else
					{
						// Remembered for RemoveRecentAt on Start and for UpdateAt on the file-list
						// page.
						recentIndex = DupFolderIndex;
						if( isReplaceRecent )
						{
							DialogResult dr;
							dr = MessageBox.Show("Overwrite Recent Book?", "Book Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Information);
							// The overwrite path needs both a Yes answer and an existing base
							// folder before showing the metadata page.
							if( dr == DialogResult.Yes && DirExists( txtDestination.Text.Trim() ) )
							{
								SelectPage(1);
								txtTitle.Text = nameProp.Name;
								txtTitle.Select();
							}
						}
						else//isReplaceRecent = false;
						{
							// An existing recent book opens the file-list page only when its
							// folder still exists. Otherwise the user is told that a new file
							// list will be made and goes on to the metadata page.
							if( LoadFileList() )
							{
								SelectPage(2);
							}
							else
							{
								MessageBox.Show( "Books folder & filename not compatible with BririrelCapture."+
								                 " Bririrel Capture will create new file list.", "Information",
								                MessageBoxButtons.OK, MessageBoxIcon.Information );
								SelectPage(1);
							}
						}
					}
				}
				else
				{
					if( DupNameIndex > -1 )
					{
						MessageBox.Show( "Book name that you typed had been used already. Please choice another book name", "Duplicated Book Name",
						                MessageBoxButtons.OK, MessageBoxIcon.Information );
						txtBookTitle.Select();
					}
					else if( DupFolderIndex > -1 )
					{
						MessageBox.Show( "Destination path has been used in another book. " +
						                "Please choice another book name or destination path",
						                "Duplicated Book Name",
						                MessageBoxButtons.OK, MessageBoxIcon.Information );
						txtDestination.Select();
					}
				}
			}
		}
		/// <summary>
		/// Besides returning the result, it recolours lblDest. On a missing folder it marks the
		/// label red and moves focus to the destination box.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private bool DirExists( string path )
		{
			bool ret = true;
			
			lblDest.ForeColor = Color.FromArgb( 64, 64, 64 );
			
			if( !Directory.Exists( path ) )
			{
				ret = false;
				lblDest.ForeColor = colorNotValid;
				txtDestination.Select();
			}
			
			return ret;
		}
		/// <summary>
		/// In Setting mode this button reads OK and writes nameProp into recent entry 0. In other
		/// modes it only closes through its DialogResult.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			if( modeSelect == OperateMode.Setting )
			{
				capcon.UpdateAt( 0, nameProp );
			}
		}
		/// <summary>
		/// Normal mode only. The typed base path is kept as the resume path before the folder name
		/// is appended, so the next NewMode starts in the parent folder. The replaced entry, if
		/// any, is removed before AddBook, and LoadSetting then refreshes bookPropArr.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnStart_Click(object sender, System.EventArgs e)
		{
			if( modeSelect == OperateMode.Normal )
			{
				string curentPath = txtDestination.Text.Trim();//For resume
				
				if( chkCreateFolder.Checked )
				{
					if( txtDestination.Text.Substring(txtDestination.Text.Length - 1, 1) != @"\" ){
						txtDestination.Text += @"\";
					}
					txtDestination.Text += txtFolderName.Text.Trim();
				}
				if( !Directory.Exists( txtDestination.Text ) )
				{
					Directory.CreateDirectory( txtDestination.Text );
				}
				
				if( isReplaceRecent )
				{
					RemoveRecentAt( recentIndex );
				}
				
				capcon.AddBook( nameProp );
				capcon.SetResumePath( curentPath );
				capcon.LoadSetting();
				
				// nameProp.Destination, not txtDestination.Text, is read here. It holds the
				// extended folder path only once the destination change handler has stored it.
				string path = nameProp.Destination;
				if( Directory.Exists( path ) )
				{
					if( path.Substring( path.Length - 1, 1) != @"\" ){
						path += @"\";
					}
					string file = path + metaXmlName + ".xml";
					if( System.IO.File.Exists( file ) )
					{
						DialogResult dr;
						dr = MessageBox.Show( "Overwrite MetaData?", "Metadata Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Information );
						// Answering No keeps the existing metadata file and skips CreateMetaXml.
						if( dr == DialogResult.Yes )
						{
							File.Delete( file );
							CreateMetaXml();
						}
					}
					else
					{
						CreateMetaXml();
					}
					
					// List Files Manage
					ThumbPagesControl.FileListManage flm = new ThumbPagesControl.FileListManage();
					flm.Destination = nameProp.Destination;
					if( path.Substring( path.Length - 1, 1) != @"\" ){
						path += @"\";
					}
					string file2 = path + listFilesXmlName + ".xml";
					if( System.IO.File.Exists( file2 ) )
					{
						// An existing page list with entries is overwritten only after a Yes
						// answer. An existing but empty list is recreated without asking.
						List<ThumbPagesControl.FileListManage.BothPages> res = flm.GetListFile();
						if( res.Count > 0 ){
							DialogResult dr;
							dr = MessageBox.Show("Overwrite Data?", "Sanner Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Information );
							if( dr == DialogResult.Yes )
							{
								File.Delete( file2 );
								flm.CreateXml();
							}
						}else{
							flm.CreateXml();
						}
					}
					else
					{
						flm.CreateXml();
					}
				}
			}
		}
		
		
		/// <summary>
		/// On the metadata-only screen this saves the metadata, and the button's OK result closes
		/// the dialog. Otherwise it returns from the metadata page to the first page.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			if( modeSelect == OperateMode.CaptureProperties )
			{
				CreateMetaXml();
			}
			else
			{
				SelectPage(0);
				txtBookTitle.Select();
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnLoadRecentCancel_Click(object sender, System.EventArgs e)
		{
			// Returning to page 0 also drops the file pairs read by LoadFileList.
			SelectPage( 0 );
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void chkLoad_CheckedChanged(object sender, System.EventArgs e)
		{
			needLoadFiles = chkLoad.Checked;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void chkCreateFolder_CheckedChanged(object sender, System.EventArgs e)
		{
			// The folder-name box is usable only while create-folder is checked, and Next is
			// rechecked since a blank folder name matters only then.
			txtFolderName.Enabled = chkCreateFolder.Checked;
			lblFolderName.Enabled = chkCreateFolder.Checked;
			NameLocateValid();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void txtFolderName_TextChanged(object sender, System.EventArgs e)
		{
			// Editing the folder to differ from the title stops it following the title. Clearing
			// both fields restores the link.
			NameLocateValid();
			if( txtFolderName.Text != txtBookTitle.Text ){
				sameName = false;
			}
			
			if( txtFolderName.Text.Length == 0 && txtBookTitle.Text.Length == 0 ){
				sameName = true;
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void btnLoadRecentOK_Click(object sender, System.EventArgs e)
		{
			// Writes the edited settings over the recent entry matched in btnNext_Click.
			capcon.UpdateAt( recentIndex, nameProp );
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void cmbLang_TextChanged(object sender, System.EventArgs e)
		{
			// FindString matches items that start with the text, ignoring case. Text that starts
			// no language item is cleared, so only listed languages can be kept.
			if( cmbLang.FindString( cmbLang.Text ) == -1 )
			{
				cmbLang.Text = "";
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void txtBookTitle_KeyPress(object sender, KeyPressEventArgs e)
		{
			if( !ValidChar( e.KeyChar.ToString() ) )
			{
				e.KeyChar = '\0';
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void txtFolderName_KeyPress(object sender, KeyPressEventArgs e)
		{
			if( !ValidChar( e.KeyChar.ToString() ) )
			{
				e.KeyChar = '\0';
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void txtDestination_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Destination uses the path check, which allows ":", "\" and "/".
			if( !ValidCharDir( e.KeyChar.ToString() ) )
			{
				e.KeyChar = '\0';
			}
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Escape sets DialogResult to Cancel, which closes a modal dialog. The key is still
			// passed on to the base handler.
			if( keyData == Keys.Escape )
			{
				this.DialogResult = DialogResult.Cancel;
			}
			return base.ProcessCmdKey (ref msg, keyData);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void chkPageTurn_CheckedChanged(object sender, System.EventArgs e)
		{
			// Stores the page-turn direction flag straight from the checkbox.
			nameProp.TurnRightLeft = chkPageTurn.Checked;
		}
	}
}
