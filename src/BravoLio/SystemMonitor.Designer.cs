namespace BravoLio
{
    partial class SystemMonitor
    {
        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.picMem = new System.Windows.Forms.PictureBox();
            this.button1 = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.picMem)).BeginInit();
            this.SuspendLayout();
            // 
            // picMem
            // 
            this.picMem.BackColor = System.Drawing.Color.Black;
            this.picMem.Location = new System.Drawing.Point(3, 3);
            this.picMem.Name = "picMem";
            this.picMem.Size = new System.Drawing.Size(194, 100);
            this.picMem.TabIndex = 0;
            this.picMem.TabStop = false;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(3, 109);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(84, 114);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "label1";
            // 
            // SystemMonitor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.picMem);
            this.Name = "SystemMonitor";
            this.Size = new System.Drawing.Size(200, 135);
            this.Load += new System.EventHandler(this.SystemMonitor_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picMem)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
