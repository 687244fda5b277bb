/*
 * Runs the program against variants of the meter script to check connecting and refusing, live
 * readings with units and averaging, the commands behind wavelength and offset, and what closing
 * leaves behind. Each test reads the program's fields and the terminal text, which holds the
 * commands sent and the replies.
 */
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WaterMeter.Tests
{
	public class MeterTests
	{
		[Fact]
		public void ConnectRefusesWhatIsNotAnApplicationMeterAndDisconnects()
		{
			// No meter is running, so startup reports no connection.
			using (App app = new App(null).Start())
			{
				Assert.True(app.Said("No connection to Water Flow Meter"));
				// Each row pairs a meter argument with the refusal message it must cause; after
				// each refusal the button still offers Connect.
				string[,] cases = { { "--code WD", "Downloader mode!" }, { "--code XX", "Not Water Flow Sensor!" }, { "--version 1.03", "Bad Firmware Versions" } };
				for (int i = 0; i < cases.GetLength(0); i++)
				{
					app.StartMeter(cases[i, 0]);
					app.Click("SerialPortStatusButton");
					Assert.True(app.Said(cases[i, 1]), cases[i, 1]);
					Assert.Equal("Connect", app.Text("SerialPortStatusButton"));
				}
				app.StartMeter("");
				app.Click("SerialPortStatusButton");
				Assert.Equal("Disconnect", app.Text("SerialPortStatusButton"));
				Assert.True(app.Ui(() => app.Main.COM_PortCurrent.IsOpen));
				app.Click("SerialPortStatusButton");
				Assert.Equal("Connect", app.Text("SerialPortStatusButton"));
				Assert.False(app.Ui(() => app.Main.COM_PortCurrent.IsOpen));
				// Disconnecting ends with $CS 1 answered by *OK.
				Assert.EndsWith("$CS 1\r\n*OK\r\n", app.Terminal());
			}
		}

		[Fact]
		public void LiveReadingsShowUnitsLimitsAverageAndLostConnection()
		{
			using (App app = new App().Start())
			{
				// The readings pass through slow, fast and over-range flow, each waited for in
				// turn.
				app.UntilUi(() => app.Text("FlowErrorMessage") == "FLOW TOO SLOW" && app.Text("FLOW_RATE") == "0.30 Liter/min");
				app.UntilUi(() => app.Text("FlowErrorMessage") == "FLOW TOO FAST" && app.Get<Label>("label_OVER").Visible);
				app.UntilUi(() => app.Text("POWER_W") == "OVER" && app.Text("T_IN") == "----");
				app.Ui(() => app.Get<ComboBox>("AverageNumb").SelectedIndex = 1);
				// Index 1 of the unit boxes picks °F and Gallon/min, as the texts below show.
				app.Ui(() => app.Get<ComboBox>("WaterTemperatureUnits").SelectedIndex = 1);
				app.Ui(() => app.Get<ComboBox>("WaterFlowRateUnits").SelectedIndex = 1);
				// 5 s average of normal, slow, OVER (0), fast, normal.
				app.UntilUi(() => app.Text("FLOW_RATE") == "0.53 Gallon/min" && app.Text("POWER_W") == "464.7W", 20);
				// 25 °C converts as 25 × 1.8 + 32 = 77, while a 2 °C difference is only scaled, 2
				// × 1.8 = 3.6.
				Assert.Equal("77.000°F", app.Text("T_IN"));
				Assert.Equal("3.600°F", app.Text("dTemp"));
				// The averaged reading clears the error text and the OVER label.
				Assert.Equal("", app.Text("FlowErrorMessage"));
				Assert.False(app.Ui(() => app.Get<Label>("label_OVER").Visible));

				app.StopMeter();
				App.Until(() => app.Said("Lost connection to sensor"), 15);
				app.UntilUi(() => app.Text("SerialPortStatusButton") == "Connect");
			}
			// Read after the using block, once the program has closed and written its log.
			string log = File.ReadAllText(Path.Combine(App.Logs, "DateLog.csv"));
			// An OVER row logs dashes for the missing values, and power is logged without its W.
			Assert.Contains(",OVER,---,----,----,2.00 Liter/min,----,\n", log);
			Assert.Contains(",464.7,", log);
		}

		[Fact]
		public void WavelengthAndTemperatureOffsetAreSentAndSaved()
		{
			using (App app = new App().Start())
			{
				app.Ui(() => app.Get<ComboBox>("WaveLength").SelectedIndex = 2);
				// Index 2 is sent as $WI 3, the index plus one.
				Assert.Contains("$WI 3\r", app.Terminal());

				// The first press sends $OT 2 and shows a nonzero offset; the second sends $OT 1
				// 0, answered *0, and shows 0.000°C again.
				app.Click("TemperatureOffsetButton");
				Assert.Contains("$OT 2\r\n", app.Terminal());
				Assert.NotEqual("0.000°C", app.Text("TemperatureOffset"));
				app.Click("TemperatureOffsetButton");
				Assert.Contains("$OT 1 0\r\n*0\r", app.Terminal());
				Assert.Equal("0.000°C", app.Text("TemperatureOffset"));

				Assert.True(app.Ui(() => app.Get<Button>("SaveCurrentOffset").Enabled));
				app.Click("SaveCurrentOffset");
				Assert.Contains("$HC\r\n*OK", app.Terminal());
				// Saving sends $HC and leaves the button disabled.
				Assert.False(app.Ui(() => app.Get<Button>("SaveCurrentOffset").Enabled));

				// A command that times out while the meter stalls leaves the readings coming.
				int meter = App.Field<Process>(app, "Meter").Id;
				// SIGSTOP freezes the meter process, so the wavelength command gets no reply and
				// times out; SIGCONT resumes it.
				Process.Start("kill", "-STOP " + meter).WaitForExit();
				Thread.Sleep(200);
				app.Ui(() => app.Get<ComboBox>("WaveLength").SelectedIndex = 1);
				Process.Start("kill", "-CONT " + meter).WaitForExit();
				Assert.True(app.Said("TimeOut"));
				app.Ui(() => app.Get<TextTerminal>("TextTerm").ReceiveFromCOM.Clear());
				// Clearing first ensures that the *25.000 line is a reading that arrived after the
				// timeout.
				app.UntilUi(() => app.Terminal().Contains("*25.000 "), 8);
			}
		}

		[Fact]
		public void ClosingStopsTheStreamAndClosesPortAndLogs()
		{
			// Disposed by hand rather than by using, so the asserts run after the program has
			// closed.
			App app = new App().Start();
			Main main = app.Main;
			app.UntilUi(() => app.Text("POWER_W") != "0.0W");
			app.Dispose();
			Assert.False(main.COM_PortCurrent.IsOpen);
			// The RS232 log ends with $CS 1 and its *OK, with no command after them.
			Assert.Matches("\\$CS 1\r[^$]*\\*OK\r$", File.ReadAllText(Path.Combine(App.Logs, "RS232.log")));
			// DateLog.csv ends with a finished row.
			Assert.EndsWith(",\n", File.ReadAllText(Path.Combine(App.Logs, "DateLog.csv")));
		}
	}
}
