/*
 * Checks that starting the app rotates an existing RS232 log, shows the connected sensor's
 * identity and leaves a DateLog.csv with its column header.
 */
using System.IO;
using Xunit;

namespace WaterMeter.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartRotatesTheLogWritesDateLogAndConnects()
		{
			Directory.CreateDirectory(App.Logs);
			// A previous log is planted so the rotation into RS232_1.log has something to move.
			File.WriteAllText(Path.Combine(App.Logs, "RS232.log"), "previous run");
			using (App app = new App().Start())
			{
				Assert.Equal("previous run", File.ReadAllText(Path.Combine(App.Logs, "RS232_1.log")));
				Assert.Equal("Mivelin Optr. Water Flow Meter. F/W: 1.13 S/N: 1234 Sensor: WFM-10", app.Ui(() => app.Main.Text));
				Assert.Equal("1064nm", app.Text("WaveLength"));
				Assert.Empty(app.Messages);
			}
			// Read only after the using block has disposed the app.
			Assert.Equal("Time,POWER,STD,T_IN,T_OUT,FLOW_SPEED,dTemp,", File.ReadAllLines(Path.Combine(App.Logs, "DateLog.csv"))[0]);
		}
	}
}
