/*
 * Drives the app's secondary windows (About, text terminal, chart and calculator) through App,
 * with each read or change of a control wrapped in app.Ui. Controls are found by name with
 * App.Field or app.Get, and buttons and menu items are pressed with app.Click or PerformClick.
 * Each test starts its own App in a using block, so windows left open are disposed with it. Live
 * readings are awaited with App.Until or app.UntilUi.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace WaterMeter.Tests
{
	public class WindowTests
	{
		static T Opened<T>(App app) where T : Form
		{
			// Single throws unless exactly one form of type T is open, so this also checks that a
			// menu click opened one window and not several.
			return app.Ui(() => Application.OpenForms.OfType<T>().Single());
		}

		static void Key(TextBox box, char key)
		{
			// Control.OnKeyPress is protected, so it is reached by reflection. Calling it raises
			// the box's KeyPress handlers as if the key had been typed.
			typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { new KeyPressEventArgs(key) });
		}

		[Fact]
		public void AboutShowsVersionsSensorAndTheSplashIsClosed()
		{
			using (App app = new App().Start())
			{
				Assert.Empty(app.Ui(() => Application.OpenForms.OfType<About>().ToList()));
				app.Click("aboutToolStripMenuItem1");
				About about = Opened<About>(app);
				Assert.Equal("Mivelin Optr.", app.Ui(() => App.Field<Label>(about, "ManufactureLabel").Text));
				Assert.Equal("Mivelin Optr.  Water Flow Meter.\rPC Ver.:1.12,  F/W: 1.13\rWFM-10(S/N:1234)", app.Ui(() => App.Field<Label>(about, "AboutText").Text));
			}
		}

		[Fact]
		public void TerminalSendsTypedLinesEditsAndRepeatsAndReopens()
		{
			using (App app = new App().Start())
			{
				app.Click("textTerminalToolStripMenuItem");
				TextTerminal terminal = app.Get<TextTerminal>("TextTerm");
				Assert.True(app.Ui(() => terminal.Visible));
				app.Ui(() => terminal.ReceiveFromCOM.Clear());
				// Types V, X, backspace, E and Enter. The expected echo "$VE" shows that the
				// backspace removed the X before the line was sent.
				app.Ui(() => { foreach (char c in "VX\bE\r") Key(terminal.SendToCOM, c); });
				Assert.Contains("$VE\r\n*WM1.13\r\n", app.Ui(() => terminal.ReceiveFromCOM.Text));
				// Enter on an empty line is expected to resend the last command.
				app.Ui(() => { terminal.ReceiveFromCOM.Clear(); Key(terminal.SendToCOM, '\r'); });
				Assert.StartsWith("$VE\r\n", app.Ui(() => terminal.ReceiveFromCOM.Text));

				app.Ui(() => terminal.Close());
				// Closing hides the terminal rather than disposing it, so the same instance can be
				// shown again.
				Assert.False(app.Ui(() => terminal.Visible || terminal.IsDisposed));
				app.Click("textTerminalToolStripMenuItem");
				Assert.True(app.Ui(() => terminal.Visible));
			}
		}

		[Fact]
		public void ChartGrowsShowsDisconnectRestartsAndReenablesItsButton()
		{
			using (App app = new App().Start())
			{
				app.Click("OpenChartButton");
				Chart chart = app.Main.GraphsChart;
				Assert.Equal(5, app.Ui(() => chart.myGraphControl.GraphPane.CurveList.Count));
				App.Until(() => Main.PowerLine.Points.Count >= 2);
				// While the chart is open, its opening button stays disabled.
				Assert.False(app.Ui(() => app.Get<Button>("OpenChartButton").Enabled));

				app.Click("SerialPortStatusButton");
				Assert.Equal("Sensor Disconnect", app.Ui(() => chart.myGraphControl.GraphPane.Title.IsVisible ? chart.myGraphControl.GraphPane.Title.Text : ""));
				app.Click("SerialPortStatusButton");
				Assert.Equal(0, app.Ui(() => Main.PowerLine.Points.Count));
				App.Until(() => Main.TempDeltaLine.Points.Count >= 1);
				// After a reconnect, the X values start again near zero.
				Assert.True(Main.TempDeltaLine.Points[0].X < 0.1);

				app.Ui(() => chart.Close());
				Assert.True(app.Ui(() => app.Get<Button>("OpenChartButton").Enabled));
			}
		}

		[Fact]
		public void CalculatorTakesThePresentReadingInCelsiusAndLitresAndComputesPower()
		{
			using (App app = new App().Start())
			{
				app.Ui(() => app.Get<ComboBox>("WaterTemperatureUnits").SelectedIndex = 1);
				app.Ui(() => app.Get<ComboBox>("WaterFlowRateUnits").SelectedIndex = 1);
				// Waiting for the °F reading ensures the unit change has taken effect before the
				// calculator is opened.
				app.UntilUi(() => app.Text("T_OUT") == "80.600°F");
				app.Click("calculatorToolStripMenuItem");
				Calculator calculator = Opened<Calculator>(app);
				Func<string, TextBox> box = name => App.Field<TextBox>(calculator, name);
				Assert.Equal(new[] { "25.000", "27.000", "2.01" }, app.Ui(() => new[] { box("T_InBox").Text, box("T_OutBox").Text, box("FlowBox").Text }));

				app.Ui(() => { box("T_InBox").Text = "20"; box("T_OutBox").Text = "22"; box("FlowBox").Text = "1"; });
				app.Ui(() => App.Field<Button>(calculator, "CalculateButton").PerformClick());
				Assert.Equal("139.5W", app.Ui(() => App.Field<Label>(calculator, "PowerResult").Text));
				// An empty flow value is rejected with a message, and the previous result stays.
				app.Ui(() => { box("FlowBox").Text = ""; App.Field<Button>(calculator, "CalculateButton").PerformClick(); });
				Assert.True(app.Said("Invalid number"));
				Assert.Equal("139.5W", app.Ui(() => App.Field<Label>(calculator, "PowerResult").Text));
			}
		}
	}
}
