namespace CanonSDK
{
    partial class CamsControl
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // tmWating
            // 
            this.tmWating.Interval = 100;
            this.tmWating.Tick += new System.EventHandler(this.tmWating_Tick);
            this.ResumeLayout(false);
        }
    }
}
