namespace RenteRo.Parts
{
    partial class CaptureButton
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaptureButton));
            this.bPicCapture = new System.Windows.Forms.PictureBox();
            this.imgCap = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bPicCapture)).BeginInit();
            this.SuspendLayout();
            // 
            // bPicCapture
            // 
            this.bPicCapture.BackColor = System.Drawing.Color.Transparent;
            this.bPicCapture.Location = new System.Drawing.Point(0, 0);
            this.bPicCapture.Margin = new System.Windows.Forms.Padding(0);
            this.bPicCapture.Name = "bPicCapture";
            this.bPicCapture.Size = new System.Drawing.Size(58, 43);
            this.bPicCapture.TabIndex = 1;
            this.bPicCapture.TabStop = false;
            this.bPicCapture.Click += new System.EventHandler(this.bPicCapture_Click);
            // 
            // imgCap
            // 
            this.imgCap.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgCap.ImageStream")));
            this.imgCap.TransparentColor = System.Drawing.Color.Red;
            this.imgCap.Images.SetKeyName(0, "cap_enable.png");
            this.imgCap.Images.SetKeyName(1, "cap_disable.png");
            // 
            // CaptureButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.bPicCapture);
            this.Name = "CaptureButton";
            this.Size = new System.Drawing.Size(58, 43);
            ((System.ComponentModel.ISupportInitialize)(this.bPicCapture)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox bPicCapture;
        private System.Windows.Forms.ImageList imgCap;
    }
}
