using System;
using System.Windows.Forms;

namespace Activation
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			// Visual styles must be enabled before any window is created, or the controls draw in
			// the classic theme.
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmProgram());
		}
	}
}
