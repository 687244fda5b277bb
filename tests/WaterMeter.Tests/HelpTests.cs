/*
 * Opens the help document from the menu with xdg-open replaced by a script that copies the file it
 * is given, then checks the copy's text through pdftotext.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace WaterMeter.Tests
{
	public class HelpTests
	{
		[Fact]
		public void HelpDocumentOpensTheUserNotesPdf()
		{
			string path = Environment.GetEnvironmentVariable("PATH");
			// No meter is started, and the program runs from the test binary folder.
			using (App app = new App(null, AppDomain.CurrentDomain.BaseDirectory).Start())
			{
				// The notes start their opener, xdg-open, from PATH; this one keeps the file it gets.
				string opener = Path.Combine(app.Dir, "xdg-open");
				File.WriteAllText(opener, "#!/bin/sh\ncp \"$1\" \"" + app.Dir + "/opened.pdf\"\n");
				Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
				// Putting Dir first makes the script win over any real xdg-open; the finally block
				// restores PATH even on a timeout.
				Environment.SetEnvironmentVariable("PATH", app.Dir + ":" + path);
				try
				{
					app.Click("helpDocumentToolStripMenuItem");
					App.Until(() => File.Exists(Path.Combine(app.Dir, "opened.pdf")));
				}
				finally
				{
					Environment.SetEnvironmentVariable("PATH", path);
				}
				// The dash makes pdftotext write the text to standard output.
				Process pdftotext = Process.Start(new ProcessStartInfo("pdftotext", "\"" + app.Dir + "/opened.pdf\" -") { UseShellExecute = false, RedirectStandardOutput = true });
				string notes = pdftotext.StandardOutput.ReadToEnd();
				Assert.StartsWith("Water Flow Meter - User Notes", notes);
				Assert.Contains("Temperature offset", notes);
				Assert.Contains("BIN_FILE", notes);
			}
		}
	}
}
