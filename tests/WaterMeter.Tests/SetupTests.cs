/*
 * Drives the meter setup dialog: Open posts the menu click without waiting, Edit and Click work
 * its controls by field name, and Escape closes it and waits on the posted click. Open and Escape
 * share SetupClick, so each Open must be followed by an Escape before the next Open. The tests
 * check the values shown, the commands in the terminal, the message box texts and the COM_PORT.ini
 * file.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace WaterMeter.Tests
{
	/// <summary>
	/// Setup opens METER_SETUP modally; the tests reach it on the program's thread while it is open.
	/// </summary>
	public class SetupTests
	{
		/// <summary>
		/// Flags for reaching the protected members of Control and METER_SETUP.
		/// </summary>
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
		/// <summary>
		/// Pending menu click from the last Open; Escape ends it.
		/// </summary>
		IAsyncResult SetupClick;

		METER_SETUP Open(App app)
		{
			// BeginInvoke, because the click shows the dialog modally and Invoke would block the
			// test until the dialog closed.
			SetupClick = app.Main.BeginInvoke((Action)(() => app.Get<ToolStripMenuItem>("setupToolStripMenuItem").PerformClick()));
			METER_SETUP setup = null;
			// Polls on the program's thread until a visible METER_SETUP is open.
			App.Until(() => (setup = app.Ui(() => Application.OpenForms.OfType<METER_SETUP>().FirstOrDefault(f => f.Visible))) != null);
			return setup;
		}

		static string Text(App app, METER_SETUP setup, string name)
		{
			return app.Ui(() => App.Field<Control>(setup, name).Text);
		}

		/// <summary>
		/// Types into a box as a user does: focus comes in, the text changes, focus leaves.
		/// </summary>
		static void Edit(App app, METER_SETUP setup, string name, string text)
		{
			app.Ui(() =>
			{
				TextBox box = App.Field<TextBox>(setup, name);
				// OnEnter and OnLeave are protected, so they are called by reflection to run the
				// box's Enter and Leave handlers as a user's focus change would.
				typeof(Control).GetMethod("OnEnter", Members).Invoke(box, new object[] { EventArgs.Empty });
				box.Text = text;
				typeof(Control).GetMethod("OnLeave", Members).Invoke(box, new object[] { EventArgs.Empty });
			});
		}

		static void Click(App app, METER_SETUP setup, string name)
		{
			app.Ui(() => App.Field<Button>(setup, name).PerformClick());
		}

		/// <summary>
		/// Presses Esc and waits until Main has done its work after the dialog.
		/// </summary>
		void Escape(App app, METER_SETUP setup)
		{
			// ProcessDialogKey with Escape closes the dialog as the key would.
			app.Ui(() => typeof(METER_SETUP).GetMethod("ProcessDialogKey", Members).Invoke(setup, new object[] { Keys.Escape }));
			app.Main.EndInvoke(SetupClick);
		}

		static string Ini()
		{
			// The same ini that App wrote, found under the test's XDG_DATA_HOME.
			return File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("XDG_DATA_HOME"), "Mivelin Optronics", "WaterFlowMeterApp", "COM_PORT.ini"));
		}

		[Fact]
		public void ComPortChoiceIsWrittenAtOnce()
		{
			using (App app = new App().Start())
			{
				METER_SETUP setup = Open(app);
				// Shows the port from the ini at 4800 baud.
				Assert.Equal("COM1 AT 4800 BAUD\r", Text(app, setup, "ComPortInformation"));
				app.Ui(() => App.Field<CheckBox>(setup, "COM_PortAutoSearch").Checked = true);
				// Ticking auto search rewrites the ini at once with AUTO on the first line and
				// disables the port list.
				Assert.StartsWith("AUTO\n", Ini());
				Assert.False(app.Ui(() => App.Field<ComboBox>(setup, "COM_PortNameCombox").Enabled));
				app.Ui(() => App.Field<CheckBox>(setup, "COM_PortAutoSearch").Checked = false);
				// Adding and selecting COM7 writes MANUAL, then COM7.
				app.Ui(() => { ComboBox ports = App.Field<ComboBox>(setup, "COM_PortNameCombox"); ports.SelectedIndex = ports.Items.Add("COM7"); });
				Assert.Equal("MANUAL\nCOM7\n", Ini());
				Assert.True(app.Ui(() => App.Field<ComboBox>(setup, "COM_PortNameCombox").Enabled));
				Escape(app, setup);
			}
		}

		[Fact]
		public void BaudRateIsShownAndSet()
		{
			using (App app = new App().Start())
			{
				METER_SETUP setup = Open(app);
				Assert.Equal("9600", Text(app, setup, "BaudRateChoice"));
				// Picking 19200 sends $BD 19200, which the meter echoes as *19200.
				app.Ui(() => App.Field<ComboBox>(setup, "BaudRateChoice").SelectedItem = "19200");
				Assert.EndsWith("$BD 19200\r\n*19200\r\n", app.Terminal());
				Escape(app, setup);
			}
		}

		[Fact]
		public void CalibrationFactorsAreShownAndSavedAfterTheQuestion()
		{
			using (App app = new App().Start())
			{
				METER_SETUP setup = Open(app);
				Assert.Equal(new[] { "1.0000", "1064nm", "808nm", "1.0000" }, new[] { "CalFactorGlobal", "WLname1", "WLname3", "CalFactor_UserWL_3" }.Select(n => Text(app, setup, n)));
				// The fourth user wavelength box is hidden.
				Assert.False(app.Ui(() => App.Field<TextBox>(setup, "CalFactor_UserWL_4").Visible));
				// Factors are sent times 10000: 1.2345 goes as $CQ 1 12345, and 0.9 as $CQ 2 9000
				// after $WI 2 selects that wavelength.
				Edit(app, setup, "CalFactorGlobal", "1.2345");
				Edit(app, setup, "CalFactor_UserWL_2", "0.9");
				Click(app, setup, "SaveSettingButton");
				// Exactly the question and the Saved note appear, nothing else.
				Assert.Equal(new[] { "Are you sure you want to change Calibration Factor?", "Saved" }, app.Messages);
				Assert.Contains("$CQ 1 12345\r", app.Terminal());
				Assert.Contains("$WI 2\r\n*OK\r\n$CQ 2 9000\r", app.Terminal());
				Escape(app, setup);

				// The save leaves the meter on the wavelength it was using.
				app.Ui(() => app.Get<TextTerminal>("TextTerm").ReceiveFromCOM.Clear());
				setup = Open(app);
				// Reopening reads the meter back, and the saved factors show with four decimals.
				Assert.Contains("*DISCRETE 1 ", app.Terminal());
				Assert.Equal(new[] { "1.2345", "1.0000", "0.9000" }, new[] { "CalFactorGlobal", "CalFactor_UserWL_1", "CalFactor_UserWL_2" }.Select(n => Text(app, setup, n)));
				Escape(app, setup);
			}
		}

		[Fact]
		public void CriticalFlowIsSavedWithFlOrCvAndLowAboveHighAsksFirst()
		{
			using (App app = new App().Start())
			{
				METER_SETUP setup = Open(app);
				// Defaults read 0.500 low and 10.000 high.
				Assert.Equal("0.500 10.000", Text(app, setup, "CriticalLowWaterFlow") + " " + Text(app, setup, "CriticalHighWaterFlow"));
				Edit(app, setup, "CriticalLowWaterFlow", "20");
				app.Answer = DialogResult.No;
				// A low of 20 above the high of 10 asks first, and answering No saves nothing.
				Click(app, setup, "SaveSettingButton");
				Assert.Equal(new[] { "Critical value low more than high. Change?", "No Change" }, app.Messages);
				Edit(app, setup, "CriticalLowWaterFlow", "1.5");
				Click(app, setup, "SaveSettingButton");
				// Flows go out zero-padded to eleven characters with three decimals, 1.5 as
				// 0000001.500; the low goes as $FL 1 and the high as $FL 2, then $HC.
				Assert.Contains("$FL 1 0000001.500\r\n*OK\r\n$FL 2 0000010.000\r\n*OK\r\n$HC\r", app.Terminal());
				Assert.Equal("Saved", app.Messages.Last());
				Escape(app, setup);
				// Main's own limit takes the new low once the dialog has closed.
				Assert.Equal(1.5, app.Main.CriticalWaterFlow.Min);

				app.Click("SerialPortStatusButton");
				// After disconnecting, a meter reporting version 1.05 disables the high box, and
				// the low goes as $CV in thousandths, 0.8 as 800.
				app.StartMeter("--version 1.05");
				setup = Open(app);
				Assert.False(app.Ui(() => App.Field<TextBox>(setup, "CriticalHighWaterFlow").Enabled));
				Edit(app, setup, "CriticalLowWaterFlow", "0.8");
				Click(app, setup, "SaveSettingButton");
				Assert.Contains("$CV800\r\n*OK\r\n$HC\r", app.Terminal());
				Escape(app, setup);
			}
		}

		[Fact]
		public void SaveSettingAnswersAndBadNumbersAreRefused()
		{
			using (App app = new App().Start())
			{
				METER_SETUP setup = Open(app);
				// Both a non-number and 2.5 are refused with the same message, and the box returns
				// to 1.0000.
				foreach (string bad in new[] { "abc", "2.5" })
				{
					Edit(app, setup, "CalFactorGlobal", bad);
					Assert.Equal("Invalid number or wrong number", app.Messages.Last());
					Assert.Equal("1.0000", Text(app, setup, "CalFactorGlobal"));
				}
				Edit(app, setup, "CriticalHighWaterFlow", "200");
				// 200 is not kept either, and the box returns to 10.000.
				Assert.Equal("10.000", Text(app, setup, "CriticalHighWaterFlow"));
				app.Messages.Clear();
				Click(app, setup, "SaveSettingButton");
				// With nothing changed, save only reports No Change.
				Assert.Equal(new[] { "No Change" }, app.Messages);

				Edit(app, setup, "CriticalHighWaterFlow", "20");
				// The meter is stopped before the save, so the valid change ends in Not Saved.
				app.StopMeter();
				Click(app, setup, "SaveSettingButton");
				Assert.Equal("Not Saved", app.Messages.Last());
				Escape(app, setup);
			}
		}

		[Fact]
		public void TubingIsShownSavedRefusedAndHiddenWithoutIt()
		{
			using (App app = new App())
			{
				// Written before Start, as in the development test, so the program finds it at
				// startup.
				File.WriteAllText("test.test", "");
				app.Start();
				METER_SETUP setup = Open(app);
				// The defaults 2.000 and 10.000 show 0.16 and 0.21L.
				Assert.Equal(new[] { "2.000", "10.000", "0.16", "0.21L" }, new[] { "textBoxTubingLength", "textBoxTubingDiameter", "labelValueTubing", "labelSysValue" }.Select(n => Text(app, setup, n)));
				app.Ui(() => { App.Field<TextBox>(setup, "textBoxTubingLength").Text = "3"; App.Field<TextBox>(setup, "textBoxTubingDiameter").Text = "8"; });
				Click(app, setup, "SaveTubingParametersButton");
				// Length and diameter go out times 1000, so 3 and 8 become $PM 3000 8000, and the
				// shown value drops to 0.15.
				Assert.Contains("$PM 3000 8000\r", app.Terminal());
				Assert.Equal("0.15", Text(app, setup, "labelValueTubing"));
				app.Ui(() => App.Field<TextBox>(setup, "textBoxTubingLength").Text = "abc");
				Click(app, setup, "SaveTubingParametersButton");
				// Bad input gives exactly one message.
				Assert.Equal(new[] { "Bad Tubing Length/Diameter Value" }, app.Messages);
				Escape(app, setup);

				app.Click("SerialPortStatusButton");
				// Both a meter without tubing and one reporting version 1.12 hide the tubing
				// group.
				foreach (string meter in new[] { "--no-tubing", "--version 1.12" })
				{
					app.StartMeter(meter);
					setup = Open(app);
					Assert.False(app.Ui(() => App.Field<GroupBox>(setup, "groupBox_TubingParameters").Visible), meter);
					Escape(app, setup);
				}
			}
		}

		[Fact]
		public void EscapeClosesAndTheMeterIsRestoredOrClosedAgain()
		{
			using (App app = new App().Start())
			{
				METER_SETUP setup = Open(app);
				// Opening the dialog sends $CS 1.
				Assert.Contains("$CS 1\r", app.Terminal());
				app.Ui(() => app.Get<TextTerminal>("TextTerm").ReceiveFromCOM.Clear());
				Escape(app, setup);
				Assert.Empty(app.Ui(() => Application.OpenForms.OfType<METER_SETUP>().ToList()));
				// On close the meter gets $CS 3, $OT, $FL 0 and $EM 1 in that order, the last
				// answered *OK, and readings then resume.
				Assert.Matches(new Regex(@"\$CS 3\r.*\$OT\r.*\$FL 0\r.*\$EM 1\r\n\*OK\r\n", RegexOptions.Singleline), app.Terminal());
				app.UntilUi(() => app.Text("POWER_W") != "0.0W");

				// With the program disconnected first, the dialog still enables the meter's group,
				// and closing it leaves the port closed and the button on Connect.
				app.Click("SerialPortStatusButton");
				setup = Open(app);
				Assert.True(app.Ui(() => App.Field<GroupBox>(setup, "GroupInsideMeter").Enabled));
				Escape(app, setup);
				Assert.False(app.Ui(() => app.Main.COM_PortCurrent.IsOpen));
				Assert.Equal("Connect", app.Text("SerialPortStatusButton"));
			}
		}
	}
}
