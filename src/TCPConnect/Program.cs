/*
 * Starts the WinForms app with visual styles and GDI text rendering as default, then runs FormMain
 * until it closes.
 */
using System;
using System.Windows.Forms;

namespace TCPConnect
{
  static class Program
  {
    [STAThread]
    private static void Main()
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new FormMain());
    }
  }
}
