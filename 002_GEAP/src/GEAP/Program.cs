using System;
using System.Windows.Forms;

namespace GEAP {
	internal static class Program {
		/// <summary>
		/// Ponto de entrada principal para o aplicativo.
		/// </summary>
		[STAThread]
		static void Main() {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			// MainWindow shows this splash during loading and disposes it when loading ends.
			Application.Run(new MainWindow(new Forms.Credits.SplashScreen()));
		}
	}
}
