namespace RenteRo
{
    partial class FormPercent
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmCounter = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tmCounter
            // 
            this.tmCounter.Interval = 1000;
            this.tmCounter.Tick += new System.EventHandler(this.tmCounter_Tick);
            // 
            // FormPercent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(220, 110);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormPercent";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormPercent";
            this.Load += new System.EventHandler(this.FormPercent_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FormPercent_Paint);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
