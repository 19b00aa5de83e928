using System;
using System.Windows.Forms;

namespace CnC95MPLauncher
{
	static class Program
	{
		/// <summary>
		/// The launcher's own folder, ending with the directory separator: the tiles join the
		/// names of the programs they start to it.
		/// </summary>
		public static string path = AppDomain.CurrentDomain.BaseDirectory;

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new LauncherForm());
		}
	}
}
