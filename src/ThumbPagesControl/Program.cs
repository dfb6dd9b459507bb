/*
 * Entry point: enables visual styles, then runs FormCapture as the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace ThumbPagesControl
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormCapture());
        }
    }
}
