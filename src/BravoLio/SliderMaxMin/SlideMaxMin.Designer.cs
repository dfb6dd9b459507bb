using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BravoLio.SliderMaxMin
{
	public partial class SlideMaxMin : UserControl
	{
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SlideMaxMin));
			this.imageTracker = new System.Windows.Forms.ImageList(this.components);
			this.lbMin = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lbMax = new System.Windows.Forms.Label();
			this.lbdiv2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.trackR = new System.Windows.Forms.Label();
			this.trackL = new System.Windows.Forms.Label();
			this.picTrackBG = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picTrackBG)).BeginInit();
			this.SuspendLayout();
			// 
			// imageTracker
			// 
			this.imageTracker.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTracker.ImageStream")));
			this.imageTracker.TransparentColor = System.Drawing.Color.Transparent;
			this.imageTracker.Images.SetKeyName(0, "tracker_down_2.png");
			this.imageTracker.Images.SetKeyName(1, "tracker_down_hover_2.png");
			this.imageTracker.Images.SetKeyName(2, "tracker_left_2.png");
			this.imageTracker.Images.SetKeyName(3, "tracker_left_hover_2.png");
			this.imageTracker.Images.SetKeyName(4, "bg_slide_h_2.png");
			this.imageTracker.Images.SetKeyName(5, "bg_slide_v_2.png");
			// 
			// lbMin
			// 
			this.lbMin.Font = new System.Drawing.Font("Trebuchet MS", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
			this.lbMin.Location = new System.Drawing.Point(23, 0);
			this.lbMin.Name = "lbMin";
			this.lbMin.Size = new System.Drawing.Size(18, 10);
			this.lbMin.TabIndex = 7;
			this.lbMin.Text = "0";
			this.lbMin.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(17, -2);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(10, 13);
			this.label2.TabIndex = 8;
			this.label2.Text = "_";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(17, 300);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(10, 13);
			this.label1.TabIndex = 18;
			this.label1.Text = "_";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lbMax
			// 
			this.lbMax.Font = new System.Drawing.Font("Trebuchet MS", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
			this.lbMax.Location = new System.Drawing.Point(23, 302);
			this.lbMax.Name = "lbMax";
			this.lbMax.Size = new System.Drawing.Size(18, 10);
			this.lbMax.TabIndex = 11;
			this.lbMax.Text = "255";
			this.lbMax.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lbdiv2
			// 
			this.lbdiv2.Font = new System.Drawing.Font("Trebuchet MS", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(222)));
			this.lbdiv2.Location = new System.Drawing.Point(23, 152);
			this.lbdiv2.Name = "lbdiv2";
			this.lbdiv2.Size = new System.Drawing.Size(18, 10);
			this.lbdiv2.TabIndex = 19;
			this.lbdiv2.Text = "128";
			this.lbdiv2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(17, 149);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(10, 13);
			this.label4.TabIndex = 20;
			this.label4.Text = "_";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trackR
			// 
			this.trackR.Cursor = System.Windows.Forms.Cursors.Hand;
			this.trackR.Image = ((System.Drawing.Image)(resources.GetObject("trackR.Image")));
			this.trackR.Location = new System.Drawing.Point(0, 302);
			this.trackR.Name = "trackR";
			this.trackR.Size = new System.Drawing.Size(19, 11);
			this.trackR.TabIndex = 17;
			this.trackR.MouseLeave += new System.EventHandler(this.trackR_MouseLeave);
			this.trackR.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackR_MouseDown);
			this.trackR.MouseMove += new System.Windows.Forms.MouseEventHandler(this.trackR_MouseMove);
			this.trackR.MouseHover += new System.EventHandler(this.trackR_MouseHover);
			this.trackR.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackR_MouseUp);
			// 
			// trackL
			// 
			this.trackL.Cursor = System.Windows.Forms.Cursors.Hand;
			this.trackL.Image = ((System.Drawing.Image)(resources.GetObject("trackL.Image")));
			this.trackL.Location = new System.Drawing.Point(-1, 0);
			this.trackL.Name = "trackL";
			this.trackL.Size = new System.Drawing.Size(19, 11);
			this.trackL.TabIndex = 16;
			this.trackL.MouseLeave += new System.EventHandler(this.trackL_MouseLeave);
			this.trackL.MouseDown += new System.Windows.Forms.MouseEventHandler(this.trackL_MouseDown);
			this.trackL.MouseMove += new System.Windows.Forms.MouseEventHandler(this.trackL_MouseMove);
			this.trackL.MouseHover += new System.EventHandler(this.trackL_MouseHover);
			this.trackL.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackL_MouseUp);
			// 
			// picTrackBG
			// 
			this.picTrackBG.BackColor = System.Drawing.Color.White;
			this.picTrackBG.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picTrackBG.BackgroundImage")));
			this.picTrackBG.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.picTrackBG.Location = new System.Drawing.Point(3, 0);
			this.picTrackBG.Name = "picTrackBG";
			this.picTrackBG.Size = new System.Drawing.Size(10, 313);
			this.picTrackBG.TabIndex = 6;
			this.picTrackBG.TabStop = false;
			// 
			// SlideMaxMin
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.trackR);
			this.Controls.Add(this.trackL);
			this.Controls.Add(this.lbMax);
			this.Controls.Add(this.lbMin);
			this.Controls.Add(this.picTrackBG);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lbdiv2);
			this.Controls.Add(this.label4);
			this.Name = "SlideMaxMin";
			this.Size = new System.Drawing.Size(41, 313);
			this.SizeChanged += new System.EventHandler(this.SlideMaxMin_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.picTrackBG)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private IContainer components;
		private PictureBox picTrackBG;
		private Label lbMin;
		private Label label2;
		private Label trackL;
		private Label trackR;
		private Label label1;
		private Label lbMax;
		private Label lbdiv2;
		private Label label4;
		private ImageList imageTracker;
	}
}
