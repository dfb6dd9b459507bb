/*
 * Displays a battery icon picked from an image list by charge band, with a separate image when the
 * control is disabled. Setting BatteryLevel or toggling Enabled recomputes the image; until one of
 * those happens, the picture stays blank. Mouse hover and leave events on the inner picture are
 * raised as the control's own events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace RenteRo.Parts
{
	public class Battery:UserControl 
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox picBat;
		private System.Windows.Forms.ImageList image32;
		private System.Windows.Forms.ImageList imgBat;
		private int battery_Level;

		protected override void Dispose(bool disposing) 
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Battery));
			this.image32 = new System.Windows.Forms.ImageList(this.components);
			this.picBat = new System.Windows.Forms.PictureBox();
			this.imgBat = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.picBat)).BeginInit();
			this.SuspendLayout();
			// 
			// image32
			// 
			this.image32.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("image32.ImageStream")));
			this.image32.TransparentColor = System.Drawing.Color.Transparent;
			this.image32.Images.SetKeyName(0, "");
			this.image32.Images.SetKeyName(1, "");
			this.image32.Images.SetKeyName(2, "");
			this.image32.Images.SetKeyName(3, "");
			this.image32.Images.SetKeyName(4, "");
			this.image32.Images.SetKeyName(5, "");
			this.image32.Images.SetKeyName(6, "");
			// 
			// picBat
			// 
			this.picBat.Dock = System.Windows.Forms.DockStyle.Fill;
			this.picBat.Location = new System.Drawing.Point(0, 0);
			this.picBat.Margin = new System.Windows.Forms.Padding(0);
			this.picBat.Name = "picBat";
			this.picBat.Size = new System.Drawing.Size(68, 56);
			this.picBat.TabIndex = 0;
			this.picBat.TabStop = false;
			this.picBat.MouseLeave += new System.EventHandler(this.picBat_MouseLeave);
			this.picBat.MouseHover += new System.EventHandler(this.picBat_MouseHover);
			// 
			// imgBat
			// 
			this.imgBat.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgBat.ImageStream")));
			this.imgBat.TransparentColor = System.Drawing.Color.Transparent;
			this.imgBat.Images.SetKeyName(0, "");
			this.imgBat.Images.SetKeyName(1, "");
			this.imgBat.Images.SetKeyName(2, "");
			this.imgBat.Images.SetKeyName(3, "");
			this.imgBat.Images.SetKeyName(4, "");
			this.imgBat.Images.SetKeyName(5, "");
			this.imgBat.Images.SetKeyName(6, "");
			// 
			// Battery
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.picBat);
			this.Name = "Battery";
			this.Size = new System.Drawing.Size(68, 56);
			((System.ComponentModel.ISupportInitialize)(this.picBat)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		public Battery()
		{
			this.battery_Level = 100;
			this.InitializeComponent();
			
			// Sizes the control to match a single icon from the list.
			this.Size = imgBat.ImageSize;
		}

		public int BatteryLevel
		{
			get
			{
				return this.battery_Level;
			}
			set
			{
				// Values above 100 are clamped to 100; negative values are kept as they are.
				this.battery_Level = value;
				if (this.battery_Level > 100)
				{
					this.battery_Level = 100;
				}
				this.BatteryLevelChanged();
			}
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			this.BatteryLevelChanged();
		}

		private void BatteryLevelChanged()
		{
			// Image bands: disabled or level 0 gives image 0, level 1 gives 1, 2–30 gives 2, 31–50
			// gives 3, 51–80 gives 4, 81–100 gives 5, and a negative level gives 6. Later checks
			// overwrite earlier ones, so a level of 40 first sets 1 and then 3.
			int num = 0;
			if (this.Enabled)
			{
				if (this.battery_Level < 0)
				{
					num = 6;
				}
				if (this.battery_Level >= 1)
				{
					num = 1;
				}
				if ((this.battery_Level > 1) && (this.battery_Level <= 30))
				{
					num = 2;
				}
				if ((this.battery_Level > 30) && (this.battery_Level <= 50))
				{
					num = 3;
				}
				if ((this.battery_Level > 50) && (this.battery_Level <= 80))
				{
					num = 4;
				}
				if ((this.battery_Level > 80) && (this.battery_Level <= 100))
				{
					num = 5;
				}
			}
			else
			{
				num = 0;
			}
			picBat.Image = this.imgBat.Images[num];
		}

		private void picBat_MouseHover(object sender, EventArgs e)
		{
			base.OnMouseHover(e);
		}

		private void picBat_MouseLeave(object sender, EventArgs e)
		{
			base.OnMouseLeave(e);
		}
	}
}
