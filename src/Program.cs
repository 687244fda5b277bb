/*
 * Builds the main window, starts the received-data pump under Mono, then runs it.
 */
using System;
using System.Windows.Forms;

namespace WaterMeter
{
	static class Program
	{
		[STAThread]
		static void Main()
		{
			Main main = new Main();
			if (Type.GetType("Mono.Runtime") != null) DataReceivedPump.Start(main.COM_PortCurrent);
			Application.Run(main);
		}
	}
}
