namespace RenteRo.Parts
{
    partial class ExposureCompensation
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExposureCompensation));
            this.imgScale = new System.Windows.Forms.ImageList(this.components);
            this.picPoint = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPoint)).BeginInit();
            this.SuspendLayout();
            // 
            // imgScale
            // 
            this.imgScale.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgScale.ImageStream")));
            this.imgScale.TransparentColor = System.Drawing.Color.Transparent;
            this.imgScale.Images.SetKeyName(0, "ND_3_0.png");
            this.imgScale.Images.SetKeyName(1, "ND_2_66.png");
            this.imgScale.Images.SetKeyName(2, "ND_2_5.png");
            this.imgScale.Images.SetKeyName(3, "ND_2_33.png");
            this.imgScale.Images.SetKeyName(4, "ND_2_0.png");
            this.imgScale.Images.SetKeyName(5, "ND_1_67.png");
            // 
            // picPoint
            // 
            this.picPoint.Image = global::RenteRo.Properties.Resources.cursor;
            this.picPoint.Location = new System.Drawing.Point(79, 9);
            this.picPoint.Name = "picPoint";
            this.picPoint.Size = new System.Drawing.Size(3, 4);
            this.picPoint.TabIndex = 0;
            this.picPoint.TabStop = false;
            // 
            // ExposureCompensation
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.picPoint);
            this.Name = "ExposureCompensation";
            this.Size = new System.Drawing.Size(114, 15);
            ((System.ComponentModel.ISupportInitialize)(this.picPoint)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox picPoint;
        private System.Windows.Forms.ImageList imgScale;
    }
}
