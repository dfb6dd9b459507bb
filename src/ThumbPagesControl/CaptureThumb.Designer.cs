namespace ThumbPagesControl
{
    partial class CaptureThumb
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.tmReScroll = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tmReScroll
            // 
            this.tmReScroll.Interval = 50;
            this.tmReScroll.Tick += new System.EventHandler(this.tmReScroll_Tick);
            // 
            // CaptureThumb
            // 
            this.AutoScroll = true;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
