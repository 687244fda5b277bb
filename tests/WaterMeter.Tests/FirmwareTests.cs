/*
 * Checks the firmware menu against bin files placed in a BIN_FILE folder under the test's working
 * folder, and reads the meter's flash back through a port of its own to see what was written. The
 * second test creates test.test before the program starts, checks the development fields, then
 * runs the checksum test and the progress test.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WaterMeter.Tests
{
	public class FirmwareTests
	{
		/// <summary>
		/// Twenty bytes, 0 to 19, which fill one flash row and part of the next.
		/// </summary>
		static readonly byte[] Bin = Enumerable.Range(0, 20).Select(i => (byte)i).ToArray();

		static void WriteBinFiles(params string[] names)
		{
			// Relative to the working folder, which App set to its own Dir.
			Directory.CreateDirectory("BIN_FILE");
			foreach (string name in names) File.WriteAllBytes(Path.Combine("BIN_FILE", name), Bin);
		}

		/// <summary>
		/// Reads the meter's flash from 0x5000 through its loader, on a port of the test's own.
		/// </summary>
		static string ReadFlash()
		{
			// The program's port is closed at this point, since the update leaves it disconnected.
			using (SerialPort port = new SerialPort("COM1"))
			{
				port.ReadTimeout = 3000;
				port.Open();
				// The first command is sent before the two reads; ReadLine stops at \n, so each
				// returned line keeps its \r.
				port.Write("$DL 777\r$RF 5000\r$RF 5010\r");
				return port.ReadLine() + port.ReadLine();
			}
		}

		[Fact]
		public void NewFirmwareIsOfferedAndWrittenThroughTheLoader()
		{
			// The menu is tried with no bin file, then with WFMA112.bin, whose question is
			// answered No, then with WFMA114.bin, accepted with Yes.
			using (App app = new App().Start())
			{
				app.Click("newFirmwareToolStripMenuItem");
				Assert.True(app.Said("Problem reading/opening bin file for update."));

				WriteBinFiles("WFMA112.bin");
				app.Answer = DialogResult.No;
				app.Click("newFirmwareToolStripMenuItem");
				Assert.True(app.Said("Firmware does not need updating. Update anyway?"));

				WriteBinFiles("WFMA114.bin");
				app.Answer = DialogResult.Yes;
				app.Click("newFirmwareToolStripMenuItem");
				Assert.True(app.Said("Found new firmware version. Update?"));
				Assert.True(app.Said("Firmware update done"));
				Assert.Equal("Connect", app.Text("SerialPortStatusButton"));
				// Each pair of bytes shows as one word with its second byte first, so bytes 00 01
				// read 0100; after byte 19, FFFF fills the rest of the second row.
				Assert.Equal("*0100 0302 0504 0706 0908 0B0A 0D0C 0F0E\r*1110 1312 FFFF FFFF FFFF FFFF FFFF FFFF\r", ReadFlash());

				// With the meter reporting code WD the update still runs and shows only its two
				// messages, and a connect afterwards succeeds.
				app.StartMeter("--code WD");
				app.Messages.Clear();
				app.Click("newFirmwareToolStripMenuItem");
				Assert.Equal(new[] { "Found new firmware version. Update?", "Firmware update done" }, app.Messages);
				app.Click("SerialPortStatusButton");
				Assert.Equal("Disconnect", app.Text("SerialPortStatusButton"));
				Assert.False(app.Said("Downloader mode!"));
			}
		}

		[Fact]
		public void DevelopmentModeStreamsItsFieldsAndTestsChecksumAndProgress()
		{
			// Not started yet, so test.test and the bin file exist before the program starts.
			using (App app = new App())
			{
				File.WriteAllText("test.test", "");
				WriteBinFiles("WFMA114.bin");
				app.Start();
				Assert.True(app.Ui(() => app.Get<GroupBox>("groupBox_Development").Visible && app.Get<Button>("Test1_Button").Visible));
				app.UntilUi(() => app.Text("PresentFreqLabel") == "48.20Hz");
				Assert.Equal(new[] { "25.200°C", "4s", "0.31L/m" }, new[] { app.Text("BeforeDelayTempLabel"), app.Text("DelaySizeLabel"), app.Text("AverageFlowLabel") });
				Assert.Contains("$CS 6\r", app.Terminal());

				app.Click("newFirmwareToolStripMenuItem");
				app.Click("SerialPortStatusButton");
				app.Click("Test1_Button");
				// 0x1B000 bytes are 55296 words; the bin's 10 words are summed as written (0x0100
				// + 0x0302 + ... + 0x1312 = 25690), and the other 55286 count as 0xFFFF each.
				long sum = 0xFFFF * (0x1B000 / 2 - 10L);
				for (int i = 0; i < Bin.Length; i += 2) sum += Bin[i] + Bin[i + 1] * 256;
				// The message list is the failure text, so a wrong sum shows what was actually
				// said.
				Assert.True(app.Said("Checksum:" + sum.ToString("X")), string.Join("|", app.Messages));

				// Mono redraws a shown progress bar at each of Test2's ten million steps (about ten
				// minutes), so the window is hidden while it runs.
				app.Ui(() => app.Main.Visible = false);
				// A button on a hidden window would not click, so the private handler is called
				// directly.
				app.Ui(() => typeof(Main).GetMethod("Test2_Button_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.Main, new object[] { null, EventArgs.Empty }));
				// The form's single ProgressBar is left at 99 after Test2.
				Assert.Equal(100, app.Ui(() => app.Main.Controls.OfType<ProgressBar>().Single().Value) + 1);
			}
		}
	}
}
