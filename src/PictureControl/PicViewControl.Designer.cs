namespace PictureControl
{
	partial class PicViewControl
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PicViewControl));
			this.lblLive = new System.Windows.Forms.Label();
			this.imgLive = new System.Windows.Forms.ImageList(this.components);
			this.pnMagnify = new System.Windows.Forms.Panel();
			this.lblMove = new System.Windows.Forms.Label();
			this.imgMagnify = new System.Windows.Forms.ImageList(this.components);
			this.lblMag = new System.Windows.Forms.Label();
			this.lblMagResize = new System.Windows.Forms.Label();
			this.imgResize = new System.Windows.Forms.ImageList(this.components);
			this.tmMagGet = new System.Windows.Forms.Timer(this.components);
			this.pnMagnify.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// lblLive
			// 
			this.lblLive.BackColor = System.Drawing.Color.Transparent;
			this.lblLive.Cursor = System.Windows.Forms.Cursors.Hand;
			this.lblLive.ImageIndex = 0;
			this.lblLive.ImageList = this.imgLive;
			this.lblLive.Location = new System.Drawing.Point(10, 10);
			this.lblLive.Name = "lblLive";
			this.lblLive.Size = new System.Drawing.Size(32, 32);
			this.lblLive.TabIndex = 0;
			this.lblLive.Visible = false;
			this.lblLive.Click += new System.EventHandler(this.lblLive_Click);
			this.lblLive.MouseLeave += new System.EventHandler(this.lblLive_MouseLeave);
			this.lblLive.MouseHover += new System.EventHandler(this.lblLive_MouseHover);
			// 
			// imgLive
			// 
			this.imgLive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLive.ImageStream")));
			this.imgLive.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnMagnify
			// 
			this.pnMagnify.Location = new System.Drawing.Point(0, 0);
			this.pnMagnify.Name = "pnMagnify";
			this.pnMagnify.Size = new System.Drawing.Size(300, 260);
			this.pnMagnify.TabIndex = 1;
			this.pnMagnify.Visible = false;
			this.pnMagnify.SizeChanged += new System.EventHandler(this.pnMagnify_SizeChanged);
			this.pnMagnify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnMagnify_MouseMove);
			// 
			// lblMove
			// 
			this.lblMove.BackColor = System.Drawing.Color.Transparent;
			this.lblMove.Cursor = System.Windows.Forms.Cursors.SizeAll;
			this.lblMove.ImageIndex = 0;
			this.lblMove.ImageList = this.imgMagnify;
			this.lblMove.Location = new System.Drawing.Point(4, 4);
			this.lblMove.Name = "lblMove";
			this.lblMove.Size = new System.Drawing.Size(24, 24);
			this.lblMove.TabIndex = 0;
			this.lblMove.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblMove_MouseDown);
			this.lblMove.MouseLeave += new System.EventHandler(this.lblMove_MouseLeave);
			this.lblMove.MouseHover += new System.EventHandler(this.lblMove_MouseHover);
			this.lblMove.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblMove_MouseMove);
			this.lblMove.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblMove_MouseUp);
			// 
			// imgMagnify
			// 
			this.imgMagnify.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgMagnify.ImageStream")));
			this.imgMagnify.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblMag
			// 
			this.lblMag.BackColor = System.Drawing.Color.Transparent;
			this.lblMag.ImageIndex = 2;
			this.lblMag.ImageList = this.imgMagnify;
			this.lblMag.Location = new System.Drawing.Point(29, 4);
			this.lblMag.Name = "lblMag";
			this.lblMag.Size = new System.Drawing.Size(24, 24);
			this.lblMag.TabIndex = 1;
			this.lblMag.Click += new System.EventHandler(this.lblMag_Click);
			this.lblMag.MouseLeave += new System.EventHandler(this.lblMag_MouseLeave);
			this.lblMag.MouseHover += new System.EventHandler(this.lblMag_MouseHover);
			// 
			// lblMagResize
			// 
			this.lblMagResize.BackColor = System.Drawing.Color.Transparent;
			this.lblMagResize.ImageIndex = 0;
			this.lblMagResize.ImageList = this.imgResize;
			this.lblMagResize.Location = new System.Drawing.Point(282, 242);
			this.lblMagResize.Name = "lblMagResize";
			this.lblMagResize.Size = new System.Drawing.Size(16, 16);
			this.lblMagResize.TabIndex = 2;
			this.lblMagResize.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblMagResize_MouseDown);
			this.lblMagResize.MouseHover += new System.EventHandler(this.lblMagResize_MouseHover);
			this.lblMagResize.MouseLeave += new System.EventHandler(this.lblMagResize_MouseLeave);
			this.lblMagResize.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblMagResize_MouseMove);
			this.lblMagResize.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblMagResize_MouseUp);
			// 
			// imgResize
			// 
			this.imgResize.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgResize.ImageStream")));
			this.imgResize.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tmMagGet
			// 
			this.tmMagGet.Interval = 200;
			this.tmMagGet.Tick += new System.EventHandler(this.tmMagGet_Tick);
			this.pnMagnify.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
	}
}
