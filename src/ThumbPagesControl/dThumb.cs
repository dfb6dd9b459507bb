/*
 * A PictureBox that shows one book spread as two page thumbnails side by side, with file-name
 * labels and status overlays. Page files or bitmaps come in through the constructors or
 * properties. GenThumbnail turns them into per-page thumbnails, applies each side's rotation and
 * merges them into DoubleThumb. Display then rebuilds the shown Image from DoubleThumb, the labels
 * and the selection, replace and capture flags. The Selected, Index, IsReplaceItem and
 * EnableCapture setters call Display at once, while changing files only updates labels until
 * GenThumbnail runs again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Drawing.Imaging;
using System.Management;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Images = Process.Imaging.Image;


namespace ThumbPagesControl
{
	/// <summary>
	/// dThumb.
	/// </summary>
	public class dThumb : PictureBox
	{
		#region Struct
		/// <summary>
		/// Per-page state. Because it is a struct held in fields, its members are assigned in place
		/// on pageLeft and pageRight, and passing it elsewhere hands over a copy.
		/// </summary>
		public struct Pages
		{
			public string Name;
			public int Number;
			/// <summary>
			/// Null means the side has no page; GenThumbnail, the label logic and the
			/// FileLeft/FileRight getters all test this.
			/// </summary>
			public FileInfo ThumbFile;
			/// <summary>
			/// Built by GenThumbnail. Labels are drawn only when it is non-null, and DrawWaiting
			/// draws only when both sides are null.
			/// </summary>
			public Bitmap ThumbBitmap;
		}
		#endregion
		#region Attribute
		private Pages pageLeft;
		private Pages pageRight;
		/// <summary>
		/// Applied to each side's thumbnail in GenThumbnail after the thumbnail is built, and
		/// RotateNoneFlipNone skips the call. It must be set before GenThumbnail to take effect.
		/// </summary>
		private RotateFlipType leftRotate;
		private RotateFlipType rightRotate;

		private int startPosition;		    //开始位置;
		private int index;					//排列序号,从零开始;
		private int book_index;				//所属书序号;
		private bool isNewItem;		        //新建thumbItem;
		private bool isReplace;				//手动替换选择标志;
		private bool isSelected;			//选择状态;
		private bool enableCapture;			//是否允许采集;
		/// <summary>
		/// Optional source bitmaps set through BmpLeft/BmpRight; GenThumbnail(true) consumes and
		/// disposes them.
		/// </summary>
		private Bitmap bmpLeft;
		private Bitmap bmpRight;
		/// <summary>
		/// Holds the merged two-page image, or the NewDisable resource for a new item; DrawThumb
		/// paints it over the labels.
		/// </summary>
		private Bitmap DoubleThumb;
		/// <summary>
		/// Cleared during GenThumbnail() and set afterwards; OnClick regenerates the thumbnail
		/// while it is false.
		/// </summary>
		private bool thumbCreated;
		private int pageCount;
		private string labelLeft = "";
		private string labelRight = "";
		private Color foreColor =Color.Black;		//缩略图上字体颜色;
		/// <summary>
		/// Count of 'S' characters that fill a 100-pixel label slot; it stays 0 until DrawThumb
		/// first measures it.
		/// </summary>
		private int maxLabel;
		private System.ComponentModel.IContainer components;
        
		
		#endregion
		#region Constructors
		/// <summary>
		/// 初始化
		/// </summary>
		/// <param name="container"></param>
		public dThumb(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			// Applies the designer defaults: control back color, single border, no margin and a
			// 200x100 size.
			InitializeComponent();
		
		}
		/// <summary>
		/// 初始化;
		/// </summary>
		public dThumb()
		{
			InitializeComponent();

		}

		/// <summary>
		/// 新建item;
		/// </summary>
		/// <param name="itemIndex">itemIndex</param>
		/// <param name="size">size</param>
		public dThumb(int itemIndex,Size size)
		{
			// These constructors skip InitializeComponent, so the size comes only from the
			// argument and the designer border and back color are not set.
			this.Size=size;
			Index=itemIndex;
			// Marking the item new makes GenThumbnail show the NewDisable resource instead of
			// merging pages.
			IsNewItem=true;
			this.GenThumbnail();
		}
		/// <summary>
		/// 图象文件生成缩略图;
		/// </summary>
		/// <param name="FileLeft">左页图片文件</param>
		/// <param name="FileRight">右页图片文件</param>
		/// <param name="size">缩略图大小</param>
		public dThumb(string FileLeft,string FileRight,Size size)
		{
			// A missing file leaves that side's ThumbFile null, so the item is built with only the
			// other page, or with none.
			if (System.IO.File.Exists(FileLeft))
			{
				pageLeft.ThumbFile=new FileInfo(FileLeft);
			}
			if (System.IO.File.Exists(FileRight))
			{
				pageRight.ThumbFile=new FileInfo(FileRight);
			}

			this.Size=size;
			this.GenThumbnail();
		}


		/// <summary>
		/// 图象文件生成缩略图
		/// </summary>
		/// <param name="itemIndex">序号</param>
		/// <param name="FileLeft">左页图片路径</param>
		/// <param name="FileRight">右页图片路径</param>
		/// <param name="size">缩略图大小</param>
		public dThumb(int itemIndex,string FileLeft,string FileRight,Size size)
		{
			this.Size=size;
			Index=itemIndex;

			if (System.IO.File.Exists(FileLeft))
			{
				pageLeft.ThumbFile=new FileInfo(FileLeft);
			}

			if (System.IO.File.Exists(FileRight))
			{
				pageRight.ThumbFile=new FileInfo(FileRight);
			}

			this.GenThumbnail();
		}

		/// <summary>
		/// 图象定义文件；
		/// </summary>
		/// <param name="left">图象文件1带路径</param>
		/// <param name="right">图象文件2带路径</param>
		public void RenameThumb(string left,string right)
		{
			// The setters ignore paths that are empty or do not exist, keeping the previous file.
			this.FileLeft=left;
			this.FileRight=right;
			if(this.pageLeft.ThumbFile!=null)
				labelLeft=pageLeft.ThumbFile.Name;
			if(this.pageRight.ThumbFile!=null)
				labelRight=pageRight.ThumbFile.Name;

			// Only the labels change here; the page thumbnails stay as they were until
			// GenThumbnail runs again.
			this.Display();
		}

		public void RenameThumb()
		{
			if(this.pageLeft.ThumbFile!=null)
				labelLeft=pageLeft.ThumbFile.Name;
			if(this.pageRight.ThumbFile!=null)
				labelRight=pageRight.ThumbFile.Name;

			this.Display();

		}

		#endregion
		#region Properties
		public RotateFlipType RotateLeft
		{
			get{return leftRotate;}
			set{leftRotate=value;}
		}
		public RotateFlipType RotateRight
		{
			get{return rightRotate;}
			set{rightRotate=value;}
		}
		/// <summary>
		/// 开始位置;
		/// </summary>
		public int StartPosition
		{
			get{return startPosition;}
			set{startPosition=value;}
		}
		/// <summary>
		/// 序号;
		/// </summary>
		public int Index
		{
			get{return index;}
			set
			{
				index=value;
				// Redraws at once, which also wipes any marks made by DrawIndex or DrawWaiting.
				this.Display();
			}
		}
		/// <summary>
		/// Book的index;
		/// </summary>
		public int BookIndex
		{
			get{return book_index;}
			set{book_index=value;}
		}
		/// <summary>
		///新插入的item生成单页thumbnail
		/// </summary>
		public bool IsNewItem
		{
			get{return isNewItem;}
			set{isNewItem=value;}
		}
		/// <summary>
		/// 替换标志：在thumb图上画“new disable";
		/// </summary>
		public bool IsReplaceItem
		{
			get{return isReplace;}
			set
			{
				isReplace=value;
				this.Display();
			}
		}
		/// <summary>
		/// 选择状态;
		/// </summary>
		public bool Selected
		{
			get{return isSelected;}
			set
			{
				isSelected=value;
				this.Display();
			}
		}

		/// <summary>
		/// 允许采集后在item前端标注“new”；
		/// </summary>
		public bool EnableCapture
		{
			get{return enableCapture;}
			set
			{

				enableCapture=value;
				this.Display();
			}
		}
		/// <summary>
		/// 获取左页文件信息,书写左页文件路径;
		/// </summary>
		public string FileLeft
		{
			get 
			{
				if(pageLeft.ThumbFile!=null)
				{
					return pageLeft.ThumbFile.FullName;
				}
				else
					return null;
			}	
			set
			{
				// Empty or missing paths are ignored without error, leaving the old file and label
				// in place.
				if(value!=null && value!="" && System.IO.File.Exists(value) )
				{
					pageLeft.ThumbFile=new FileInfo(value);
					labelLeft=pageLeft.ThumbFile.Name;
				}
			}
		}
		/// <summary>
		/// 获取右页文件信息,书写右页文件路径;
		/// </summary>
		public string FileRight
		{
			get 
			{
				if(pageRight.ThumbFile!=null)
				{
					return pageRight.ThumbFile.FullName;
				}
				else
					return null;
			}	
			set
			{
				if(value!=null && value!="" && System.IO.File.Exists(value))
				{
					pageRight.ThumbFile=new FileInfo(value);
					labelRight=pageRight.ThumbFile.Name;
				}
			}
		}
		/// <summary>
		/// 左页图象输入为位图
		/// </summary>
		public Bitmap BmpLeft
		{
			set
			{
				// Only stored here. GenThumbnail(true) turns it into the left thumbnail, and only
				// when a left file is also set.
				bmpLeft=Images.Clone(value);
			}
		}

		/// <summary>
		/// 右页图象输入为位图
		/// </summary>
		public Bitmap BmpRight
		{
			set
			{
				bmpRight=Images.Clone(value);
			}
		}

		/// <summary>
		/// 获取左、右页文件名;
		/// </summary>
		public string FileLeftName
		{
			get{return labelLeft;}
			set{labelLeft=value;}
		}
		public string FileRightName
		{
			get{return labelRight;}
			set{labelRight=value;}
		}
		/// <summary>
		/// 左、右页名称;
		/// </summary>
		public string PageLeftName
		{
			get{return pageLeft.Name;}
			set{pageLeft.Name=value;}
		}
		public string PageRightName
		{
			get{return pageRight.Name;}
			set{pageRight.Name=value;}
		}
		/// <summary>
		/// 获取左、右页的序号;
		/// </summary>
		public int PageLeftNumber
		{
			get{return pageLeft.Number;}
			set{pageLeft.Number=value;}
		}
		public int PageRightNumber
		{
			get{return pageRight.Number;}
			set{pageRight.Number=value;}
		}
		private void reCheck()
		{
			// Clears the right page whenever it has a non-empty path; pageRight.ThumbFile must
			// already be non-null.
			if(pageRight.ThumbFile.FullName!="")pageRight.ThumbFile=null;
		}
		/// <summary>
		/// 用获得的数据到生成缩略图;
		/// </summary>
		public void GenThumbnail(bool CreateAlway)
		{
			// StretchImage scales the Image to the control's bounds.
			this.SizeMode = PictureBoxSizeMode.StretchImage;	//设为图片合适;
			// Any failure in building or merging is swallowed: thumbCreated is cleared and the
			// Image is not replaced by this call.
			try
			{

				CreateThumbnail thumbCreater=new CreateThumbnail();	//定义thumb生成器;  

				int flagLeft=0;
				int flagRight=0;

				if(pageLeft.ThumbFile!=null)
				{
					// With CreateAlway true, a supplied bitmap is preferred over the file. It is
					// then disposed and cleared, so a later call falls back to reading the file.
					if (bmpLeft!=null && CreateAlway!=false)
					{
						pageLeft.ThumbBitmap=thumbCreater.GetThumbnail(bmpLeft);
						bmpLeft.Dispose();
						bmpLeft=null;
						if (leftRotate!=RotateFlipType.RotateNoneFlipNone)
						{
							pageLeft.ThumbBitmap.RotateFlip(leftRotate);
						}
					}
					else
					{
						// Otherwise the thumbnail is read from the file path.
						pageLeft.ThumbBitmap = thumbCreater.GetThumbnail(pageLeft.ThumbFile.FullName);
						if (leftRotate!=RotateFlipType.RotateNoneFlipNone)
						{
							pageLeft.ThumbBitmap.RotateFlip(leftRotate);
						}
					}
					flagLeft=1;
				}

				if(pageRight.ThumbFile!=null)
				{
					if (bmpRight!=null && CreateAlway!=false)
					{
						pageRight.ThumbBitmap = thumbCreater.GetThumbnail(bmpRight);
						bmpRight.Dispose();
						bmpRight=null;
						if (rightRotate!=RotateFlipType.RotateNoneFlipNone)
						{
							pageRight.ThumbBitmap.RotateFlip(rightRotate);
						}
					}
					else
					{
						pageRight.ThumbBitmap=thumbCreater.GetThumbnail(pageRight.ThumbFile.FullName);
						if (rightRotate!=RotateFlipType.RotateNoneFlipNone)
						{
							pageRight.ThumbBitmap.RotateFlip(rightRotate);
						}
					}
					flagRight=1;
				}

				// pageCount is 0, 1 or 2 depending on which sides have a file; for example, only a
				// left file gives 1.
				pageCount=flagLeft+flagRight;

				Font font=new Font(FontFamily.GenericSansSerif,8.5f,FontStyle.Regular);
				// A new item shows the fixed NewDisable image and keeps its old labels.
				if(isNewItem)
				{
					DoubleThumb=ThumbPagesControl.Properties.Resources.NewDisable;
				}
				else
				{
					// The page structs are passed by value, so the merger sees a snapshot of the
					// current names, numbers, files and thumbnails.
					CreateDoubleThumb doubleThumb=new CreateDoubleThumb(pageLeft,pageRight,this.Width,this.Height);//定义左右页合并图生成器;
					DoubleThumb=doubleThumb.Apply(pageLeft.ThumbBitmap,pageRight.ThumbBitmap);

					if(pageLeft.ThumbFile!=null)labelLeft=pageLeft.ThumbFile.Name;
					if(pageRight.ThumbFile!=null)labelRight=pageRight.ThumbFile.Name;

				}
				this.Display();//PictureBox显示;
			}
			catch
			{
				thumbCreated =false;
			}

		}
		/// <summary>
		/// item生成缩略图;
		/// </summary>
		public void GenThumbnail()
		{
			// The flag brackets the call; because GenThumbnail(false) catches its own errors, the
			// final assignment always runs.
			thumbCreated=false;
			// Passing false means any bitmaps set through BmpLeft/BmpRight are ignored and the
			// files are read instead.
			this.GenThumbnail(false);
			thumbCreated=true;
		}

		public int PageCount
		{
			get{return pageCount;}
			set{pageCount=value;}
		}
		public Color ForeColor
		{
			get{return foreColor;}
			set{foreColor=value;}
		}


		/// <summary>
		/// 画PictureBox的Image;
		/// </summary>
		private Bitmap DrawThumb()
		{
		

			// A fresh canvas is made each call. Layers are painted in the order background, Select
			// resource, labels, merged thumbnail, replace overlay and capture overlay, so later
			// ones cover earlier ones where they overlap.
			Bitmap retBmp=new Bitmap(this.Width,this.Height,PixelFormat.Format32bppArgb);
			Graphics g=Graphics.FromImage(retBmp);

			g.FillRectangle(new SolidBrush(this.BackColor),new Rectangle(new Point(0,0),this.Size));

			Bitmap InfoThumb=null;
			if(isSelected)
			{
				InfoThumb = ThumbPagesControl.Properties.Resources.Select;
				g.DrawImage(InfoThumb,0,0);
			}
			Brush B=new SolidBrush(foreColor);
			Brush B2=new SolidBrush(Color.White);
			Font font=new Font(FontFamily.GenericSansSerif,8.5f,FontStyle.Regular);
			// Measured once, on first need. If it stays 0, it is retried on the next draw, and
			// LabelCut leaves labels whole.
			if(this.maxLabel==0)
			{
				maxLabel =MaxLabel(font,100,g);
			}
			if(pageLeft.ThumbBitmap!=null && labelLeft!=null && labelLeft!="")
			{
				SizeF SizeLeft;
				SizeLeft=g.MeasureString(labelLeft,font);
				// The shortened text is written back to labelLeft, so FileLeftName returns it
				// afterwards.
				if(SizeLeft.Width>100)
				{
					labelLeft=LabelCut(labelLeft,font,maxLabel);
				}

				// Centers the label in a 100-pixel slot starting at x=5, using the width measured
				// before any cut: a 60-pixel label gives (100-60)/2+5 = 25.
				float posX=(100-SizeLeft.Width)/2+5;
				g.DrawString(labelLeft,font,B2,new PointF(posX,106));
			}

			if(pageRight.ThumbBitmap!=null && labelRight!=null && labelRight!="")
			{
				SizeF SizeRight;
				SizeRight=g.MeasureString(labelRight,font);
				if(SizeRight.Width>100)
				{
					labelRight=LabelCut(labelRight,font,maxLabel);
				}

				// The right slot is shifted by half the control width: with Width 200, the same
				// label lands at 25+100 = 125.
				float posX=(100-SizeRight.Width)/2+5+(this.Width>>1);
				g.DrawString(labelRight,font,B2,new PointF(posX,106));
			}
			
			B.Dispose();
			font.Dispose();

			if(DoubleThumb!=null)
			{
				g.DrawImage(DoubleThumb,0,0);
			}

	
			if(isReplace)
			{
				InfoThumb = ThumbPagesControl.Properties.Resources.NewDisable ;
				g.DrawImage(InfoThumb,0,0);
			}

			if(enableCapture)
			{
				InfoThumb = ThumbPagesControl.Properties.Resources.New ;
				g.DrawImage(InfoThumb,0,0);
			}
			g.Dispose();
			return retBmp;
		}

		private string LabelCut(string inString,Font font,int maxLabel)
		{
			// Keeps the first two characters, '...' and the last maxLabel-5 characters, so the
			// result has maxLabel characters. With maxLabel 15, the 20-character
			// 'abcdefghijklmnop.tif' becomes 'ab...klmnop.tif'.
			int tailLength=maxLabel-5;
			// Strings too short to cut, or a maxLabel below 5, are returned unchanged.
			if(tailLength<0 || inString.Length<2+tailLength)
				return inString;
			return inString.Substring(0,2)+"..."+inString.Substring(inString.Length-maxLabel+5,maxLabel-5);
		}
		private int MaxLabel(Font font,int width,Graphics g)
		{
			string tempLabel="";
			int max=0;
			// Grows a run of 'S' up to 99 characters and returns the first length whose measured
			// width reaches the given width, or 0 if none does.
			for(int i=1;i<100;i++)
			{
				tempLabel=tempLabel+"S";
				if(g.MeasureString(tempLabel,font).Width>=width)
				{
					max=i;
					break;
				}
			}
			return max;

		}
		/// <summary>
		/// 刷新picturebox的image显示;
		/// </summary>
		public void Display()
		{
			// Rebuilds the Image entirely from current state, discarding any marks from DrawIndex
			// or DrawWaiting.
			this.Image = this.DrawThumb();
		}

		/// <summary>
		/// 左上角红色数字显示item序号;
		/// </summary>
		public void DrawIndex()
		{
            // Any drawing error is ignored, and the Image is left as it is.
            try
            {
                if (this.Image != null)
                {
                    Graphics g = Graphics.FromImage(Image);
                    Brush B = new SolidBrush(Color.Red);
                    Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Regular);
                    // Draws onto the current Image in red at the top-left: the index, '(' and the
                    // two page names separated by a comma.
                    g.DrawString(index.ToString() + "(" + PageLeftName + "," + PageRightName, font, B, 2, 2);
                    B.Dispose();
                    g.Dispose();

                }

            }
            catch { }

		}
        /// <summary>
        /// 无缩略图时显示等待提示;
        /// </summary>
        public void DrawWaiting()
        {
            try
            {
                // Only items with neither page thumbnail get the placeholder, a gray frame inset
                // by 4 pixels with the waiting text.
                if (this.Image != null && this.pageLeft.ThumbBitmap == null && this.pageRight.ThumbBitmap == null)
                {
                    Graphics g = Graphics.FromImage(Image);
                    Brush B = new SolidBrush(Color.Gray);
                    Font font = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Regular);
                    g.DrawRectangle(new System.Drawing.Pen(Color.Gray), new Rectangle(4, 4,this.Width-12,this.Height-12));
                    g.DrawString("Waiting........", font, B, 5, 5);
                    B.Dispose();
                    g.Dispose();
                }
            }
            catch { }
        }

		#endregion

		#region Event
		protected override void OnClick(System.EventArgs e)
		{
			base.OnClick(e);
			// Clicking an item whose thumbnail has not been built through GenThumbnail() builds it
			// before selecting.
			if(!this.thumbCreated)GenThumbnail();
			// Setting Selected redraws with the Select overlay; only this item's flag is changed.
			Selected=true;
		}
		#endregion

		#region Methods

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					// components is released only on explicit disposal, not from a finalizer.
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// dThumb
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Margin = new System.Windows.Forms.Padding(0);
            this.Size = new System.Drawing.Size(200, 100);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}



}
