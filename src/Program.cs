using System;
using System.Windows.Forms;

namespace StripPhoric
{
	static class Program
	{
		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			SingleInstance.Init("StripPhoric", typeof(MainForm));
		}
	}
}
