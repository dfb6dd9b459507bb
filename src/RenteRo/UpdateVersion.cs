/*
 * Dialog that shows the running version next to the one returned by CheckUpdate.CheckVersion, and
 * enables the download button only when the two differ. Load puts a placeholder in the
 * latest-version label and starts a worker thread. Checking runs on that thread and sends each
 * label and button change back to the form's thread with Invoke. The download button opens a web
 * address with the system's default handler.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using RenteRo.Properties;
using System.Diagnostics;

namespace RenteRo
{
    public partial class UpdateVersion : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button btnDownload;
        private Button btnClose;
        private Label label1;
        private Label lblLatestversion;
        private Label label3;
        private Label lblCurrentVersion;

        public UpdateVersion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// open browse for download latest version
        /// </summary>
        private void btnDownload_Click(object sender, EventArgs e)
        {
            try
            {
                // Process.Start with a web address passes it to the system's default handler. Any
                // exception here is shown as a message rather than passed on.
                System.Diagnostics.Process.Start("http://download.example/bookdrive");
            }
            catch
            {
                MessageBox.Show("Opps, Cannot open browse.");
            }   
        }

        /// <summary>
        /// close the form
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// loading
        /// </summary>
        private void Update_Load(object sender, EventArgs e)
        {
            lblLatestversion.Text = "Loading...";
            // The check runs on its own thread, so the form appears and shows the placeholder
            // while CheckVersion works. A new Thread is a foreground thread, so the process does
            // not exit until the check returns.
            Thread thread = new Thread(new ThreadStart(Checking));
            thread.Start();
        }

        /// <summary>
        /// checking a new version
        /// </summary>
        private void Checking()
        {
            CheckUpdate check = new CheckUpdate();
            try
            {
                // The labels and the button are set on the form's own thread.
                this.Invoke(new MethodInvoker(delegate { lblCurrentVersion.Text = check.AssemblyVersion; }));
                // Called outside Invoke so the form's thread is not blocked while it runs. Invoke
                // waits for its delegate to finish, so the current-version label is already filled
                // when the next block compares it.
                string latest = check.CheckVersion();
                this.Invoke(new MethodInvoker(delegate
                {
                    lblLatestversion.Text = latest;
                    // Compares the label texts, so any difference, not only a newer version,
                    // enables the download button.
                    if (lblCurrentVersion.Text != lblLatestversion.Text)
                    {
                        btnDownload.Enabled = true;
                    }
                    else
                    {
                        btnDownload.Enabled = false;
                    }
                }));
            }
            catch (InvalidOperationException)
            {
                // The form was closed before the check ended.
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
    }
}
