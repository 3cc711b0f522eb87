/*
 * Runs welnonix.Form1 as the main window and returns 0 after it closes.
 */
using System;
using System.Windows.Forms;

internal class Module1
{
	[STAThread]
	internal static int Main(string[] args)
	{
		Application.EnableVisualStyles();
		Application.SetCompatibleTextRenderingDefault(false);
		Application.Run(new welnonix.Form1());
		return 0;
	}
}
