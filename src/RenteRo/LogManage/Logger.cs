using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace LogManage
{
    /// <summary>
    /// Collects the program's log lines, each with its time, and shows them in a log window.
    /// AddLog may be called from any thread; the window is created only by ShowLog, on the UI
    /// thread, and new lines reach it through BeginInvoke.
    /// </summary>
    public class Logger
    {
        private readonly List<string> lines = new List<string>();
        private Form frmLog;
        private TextBox txtLog;

        public void AddLog(string message)
        {
            AddLog(message, "");
        }

        public void AddLog(string message, string value)
        {
            string line = DateTime.Now.ToString("HH:mm:ss.fff") + "  " + message;
            if (!string.IsNullOrEmpty(value))
            {
                line += " : " + value;
            }
            Form f;
            lock (lines)
            {
                lines.Add(line);
                f = frmLog;
            }
            if (f != null)
            {
                try
                {
                    f.BeginInvoke(new MethodInvoker(delegate { txtLog.AppendText(line + Environment.NewLine); }));
                }
                catch (InvalidOperationException)
                {
                    // The window was closed meanwhile; the line stays in the list.
                }
            }
        }

        public void ShowLog()
        {
            if (frmLog == null || frmLog.IsDisposed)
            {
                Form f = new Form();
                f.Text = "Log";
                f.Size = new Size(640, 400);
                f.StartPosition = FormStartPosition.CenterParent;
                txtLog = new TextBox();
                txtLog.Multiline = true;
                txtLog.ReadOnly = true;
                txtLog.ScrollBars = ScrollBars.Both;
                txtLog.WordWrap = false;
                txtLog.Dock = DockStyle.Fill;
                f.Controls.Add(txtLog);
                f.FormClosed += delegate { lock (lines) { frmLog = null; } };
                IntPtr handle = f.Handle;
                lock (lines)
                {
                    foreach (string line in lines)
                    {
                        txtLog.AppendText(line + Environment.NewLine);
                    }
                    frmLog = f;
                }
            }
            frmLog.Show();
            frmLog.BringToFront();
        }
    }
}
