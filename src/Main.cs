/*
 * Runs a serial-connected water meter from the main window. It finds and opens the port,
 * identifies the device and its firmware, and switches it into continuous reporting. Each report
 * line is then parsed into temperatures, flow and power for the labels, the CSV log and the chart
 * lines. Commands go out as "$" + text + "\r"; the synchronous SendCommand detaches the
 * DataReceived handler while it reads replies itself, so command replies and continuous reports do
 * not compete for the same lines. Reports arrive on the port thread and reach printRESALT on the
 * UI thread through BeginInvoke, and a 10-second UI timer restarted by each report closes the port
 * when reports stop. PowerW with PowerPointIndex, ContinuousModeCode, FirmWareVersion and the two
 * log writers are shared by all of these paths, so the writers and TextTerm must exist before any
 * command is sent.
 */
using System;
using System.Drawing;
using System.IO.Ports;
using System.Security.AccessControl;
using System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using ZedGraph;
using System.Diagnostics;

namespace WaterMeter
{
	public partial class Main : Form
	{
		public const string ManufactureName = "Mivelin Optr.";
		public const string ProdName = "Water Flow Meter.";
		/// <summary>
		/// Shown only in the About dialog text.
		/// </summary>
		private const double PCprogramVer = 1.12;
		/// <summary>
		/// OpenPortAndConnections refuses a device whose firmware is below this, but only when its
		/// check flag is true.
		/// </summary>
		private const double FW_MinVer = 1.04;
		/// <summary>
		/// The "VE" reply starts with one of these two codes, which picks CurrentDeviceAndMode;
		/// anything else counts as an unknown device.
		/// </summary>
		private const string WaterFlowMeterAPCode = "WM";
		private const string WaterFlowMeterDLCode = "WD";
		private const string UnknownDeviceCode = " ";
		private const string GallonUnits = " Gallon/min";
		private const string LiterUnits = " Liter/min";
		/// <summary>
		/// The exact texts compared against the reply to "CS 0" in ContinuousModeQuery; "6" has no
		/// enum member and falls to Full there.
		/// </summary>
		private const string CS_str_Off_0 = "0";
		private const string CS_str_Stop_1 = "1";
		private const string CS_str_PowerOnly_2 = "2";
		private const string CS_str_PowerFull_3 = "3";
		private const string CS_str_PowerTest_6 = "6";
		/// <summary>
		/// Set from the "VE" reply and reset to 0 by ClosePort. It gates the FL and SX commands,
		/// the CS 6 choice and the firmware update comparison.
		/// </summary>
		public double FirmWareVersion = 0.00;
		public double FW_VerWithMaxFlowRate = 1.07;
		public double FW_VerWithCommandPM = 1.13;

		/// <summary>
		/// Each value equals the number sent after "CS", which lets ContinuousModeQuery cast the
		/// parsed reply number straight to this type.
		/// </summary>
		public enum ContinuousMode
		{
			Off = 0,
			Stop = 1,
			PowerOnly = 2,
			Full = 3
		}

		/// <summary>
		/// printRESALT parses lines only while this is Full, so reports received in any other mode
		/// are ignored.
		/// </summary>
		private ContinuousMode ContinuousModeCode = ContinuousMode.Stop;

		enum SerialPortStatus
		{
			Connect = 1,
			Disconnect = 2
		}

		private SerialPortStatus SP_Status = SerialPortStatus.Disconnect;
		/// <summary>
		/// Offset_Click uses this to choose between "OT 2" and "OT 1 0", and it also drives the
		/// button's black or transparent look.
		/// </summary>
		private bool TemperatureOffsetUse = false;
		public bool ComPortAutoSerachEn = false;
		/// <summary>
		/// True when a file named test.test exists in the working directory. It shows the
		/// development controls, parses extra report fields and makes Full mode send "CS 6".
		/// </summary>
		public bool DevelopmentModeEn = false;

		private DateTime StartGraph = new DateTime();
		/// <summary>
		/// While true, AddNewDataOnChart and the connect and disconnect paths touch GraphsChart.
		/// EnableOpenChartButton clears it.
		/// </summary>
		private bool GraphsChartOpenned = false;

		private TextTerminal TextTerm;
		/// <summary>
		/// Receives every sent command, every line read, the port search steps and every
		/// MessagePopUp text, so it must be assigned before any of those run.
		/// </summary>
		private System.IO.StreamWriter CommunicationMonitoringFile;
		private System.IO.StreamWriter DataCollectionFile;
		public Chart GraphsChart;

		private const string FahrenheitUnit = "°F";
		private const string CelsiusUnit = "°C";
		/// <summary>
		/// These unit strings are appended to label texts and compared by value in printRESALT, so
		/// a unit change shows up on the next report.
		/// </summary>
		private string TemperatureUnit = CelsiusUnit;
		private string FlowMeterUnit = LiterUnits;
		/// <summary>
		/// Command collects terminal keystrokes until Enter; LastCommand keeps the last line sent,
		/// both for the repeat-on-empty-Enter behaviour and for the timer check against "stop".
		/// </summary>
		private string LastCommand = "";
		private string Command = "";

		public struct typCriticalWaterFlow
		{
			public Double Min;
			public Double Max;

			public typCriticalWaterFlow(double min, double max)
			{
				Min = min;
				Max = max;
			}
		}

		/// <summary>
		/// Milliseconds (Ticks / 10000) of the last parsed report, used by SendCommand(comm,
		/// MessageEn) to delay sends that come close to the next report.
		/// </summary>
		private long LastTimePrint = 0;

		/// <summary>
		/// Static lines kept for the chart window. Their labels are fixed in °C and litres, which
		/// is why printRESALT passes unconverted values.
		/// </summary>
		public static LineItem PowerLine = new LineItem("Power(W)");
		public static LineItem FlowRateLine = new LineItem("Flow(Liter/min)");
		public static LineItem TempInLine = new LineItem("T:In(°C)");
		public static LineItem TempOutLine = new LineItem("T:Out(°C)");
		public static LineItem TempDeltaLine = new LineItem("T:Out-In(°C)");

		private DeviceAndMode CurrentDeviceAndMode = DeviceAndMode.Unknown;

		/// <summary>
		/// A single power sample above this value shows label_OVER. OpenPortAndConnections resets
		/// it to 120000 and may replace it with the "SX" reply.
		/// </summary>
		private double OverPowerVal = 120000;
		private enum DeviceAndMode { WaterFlowMeterAP, WaterFlowMeterDL, Unknown };

		/// <summary>
		/// While true, the next chart point sets StartGraph, so that point becomes time zero on the
		/// x axis.
		/// </summary>
		public static bool FirstPointFlag = true;

		/// <summary>
		/// Defaults used until the device replies, with Min 1 and Max 1000; printRESALT compares
		/// each flow reading against these limits.
		/// </summary>
		public typCriticalWaterFlow CriticalWaterFlow = new typCriticalWaterFlow(1, 1000);

		/// <summary>
		/// Watchdog: printRESALT stops it and starts it again on each report, so it fires only
		/// after 10 s without a parsed report.
		/// </summary>
		private System.Windows.Forms.Timer aTimer = new System.Windows.Forms.Timer();

		/// <summary>
		/// With one sample per TimeBetweenMeasures_ms, 20 s gives 20 / (1000 / 1000) = 20 samples
		/// for the standard deviation.
		/// </summary>
		private const double TimeForSTD_s = 20;
		/// <summary>
		/// Ring buffer of the latest 100 power samples; PowerPointIndex is the slot the next report
		/// writes, and older samples are read backwards from it with wrap-around.
		/// </summary>
		private double[] PowerW = new double[PowerArrayLength];
		private const int PowerArrayLength = 100;
		private const double TimeBetweenMeasures_ms = 1000;
		private int PowerPointIndex = 0;

		public Main()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The startup order matters. The culture, log writers and TextTerm are set up before the
		/// first connection attempt because SendCommand and MessagePopUp write to them, and the
		/// splash form is closed only after connecting.
		/// </summary>
		private void MainWind_Load(object sender, EventArgs e)
		{
			About a = new About("");
			a.Text = "";
			a.Size = new Size(230, 125);
			a.StartPosition = FormStartPosition.CenterScreen;
			a.ControlBox = false;
			a.Show();
			CultureInfo ci;
			try
			{
				ci = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
				ci.NumberFormat.NumberDecimalSeparator = ".";
			}
			catch
			{
				ci = new System.Globalization.CultureInfo("en-US");
			}
			Thread.CurrentThread.CurrentCulture = ci;
			DevelopmentModeEn = File.Exists("test.test");
			Test1_Button.Visible = DevelopmentModeEn;
			Test2_Button.Visible = DevelopmentModeEn;
			groupBox_Development.Visible = DevelopmentModeEn;

			this.Text = "Mivelin Optr. Water Flow Meter.";
			FlowErrorMessage.Text = "";
			SensorNameBanner.Text = "";
			SensorNumberBanner.Text = "";
			TemperatureOffset.Text = "0.0";

			// The logs go under the user's Personal folder, while ReadCOMportSetup and
			// WriteCOMportSetup use a folder under LocalApplicationData.
			string SettingsFolderPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal), "WaterFlowMeterApp");
			if (!System.IO.Directory.Exists(SettingsFolderPath))
			{
				try
				{
					DirectorySecurity sec = new DirectorySecurity(SettingsFolderPath, AccessControlSections.All);
					System.IO.Directory.CreateDirectory(SettingsFolderPath, sec);
				}
				catch
				{
					System.IO.Directory.CreateDirectory(SettingsFolderPath);
				}
			}

			// Rotation runs from oldest to newest, so each file is copied before the next copy
			// overwrites it. RS232.log becomes _1 and _1 becomes _2, keeping four earlier sessions
			// before a fresh RS232.log is opened.
			try
			{
				string str = System.IO.Path.Combine(SettingsFolderPath, "RS232");
				if (System.IO.File.Exists(str + "_3.log")) System.IO.File.Copy(str + "_3.log", str + "_4.log", true);
				if (System.IO.File.Exists(str + "_2.log")) System.IO.File.Copy(str + "_2.log", str + "_3.log", true);
				if (System.IO.File.Exists(str + "_1.log")) System.IO.File.Copy(str + "_1.log", str + "_2.log", true);
				if (System.IO.File.Exists(str + ".log")) System.IO.File.Copy(str + ".log", str + "_1.log", true);
				CommunicationMonitoringFile = new System.IO.StreamWriter(str + ".log", false, System.Text.Encoding.Default);
				// create DateLog file
				DataCollectionFile = new System.IO.StreamWriter(System.IO.Path.Combine(SettingsFolderPath, "DateLog.csv"), false, System.Text.Encoding.Default);
				DataCollectionFile.Write("Time,POWER,STD,T_IN,T_OUT,FLOW_SPEED,dTemp,\n");
			}
			catch
			{
				// If the normal names cannot be opened, the same files are tried again under names
				// starting with "__".
				try
				{
					CommunicationMonitoringFile = new System.IO.StreamWriter(System.IO.Path.Combine(SettingsFolderPath, "__RS232.log"), false, System.Text.Encoding.Default);
					// create DateLog file
					DataCollectionFile = new System.IO.StreamWriter(System.IO.Path.Combine(SettingsFolderPath, "__DateLog.csv"), false, System.Text.Encoding.Default);
					DataCollectionFile.Write("Time,POWER,STD,T_IN,T_OUT,FLOW_SPEED,dTemp,\n");
					MessagePopUp("PROBLEM OPENING LOG FILE\n(Try close others applications or clear disk space)");
				}
				catch
				{
					// Both fields then point at StreamWriter.Null, so later Write and Close calls
					// still work and their output is discarded.
					CommunicationMonitoringFile = DataCollectionFile = System.IO.StreamWriter.Null;
					MessagePopUp("PROBLEM OPENING LOG FILE\n(Try close others applications or clear disk space)");
				}
			}

			// These settings are overwritten again by OpenPortAndConnections; only the port name
			// read from the settings file matters before that runs.
			COM_PortCurrent.PortName = "COM0";
			COM_PortCurrent.BaudRate = 9600;
			COM_PortCurrent.DataBits = 8;
			COM_PortCurrent.Parity = Parity.None;
			COM_PortCurrent.StopBits = StopBits.One;
			COM_PortCurrent.ReadTimeout = 3000;

			string s;
			ReadCOMportSetup(out ComPortAutoSerachEn, out s);
			COM_PortCurrent.PortName = s;

			// ResetResults selects index 0 in the combo boxes, which raises their change handlers
			// and sets the units to litres and Celsius before any report arrives.
			ResetResults();
			TextTerm = new TextTerminal(this);

			ResetPowerArray();
			// The Tick handler is subscribed here only once; calling SetTimer again would attach a
			// second handler.
			SetTimer();

			// "EM 0" is sent before configuration commands throughout this class, and "EM 1" is
			// sent after them.
			if (OpenPortAndConnections(true))
			{
				SendCommand("EM 1", "*OK");
			}
			a.Close();
		}

		/// <summary>
		/// Continuous mode is set back to Stop while the port is still open; the log writers are
		/// closed last because the serial calls above write to them.
		/// </summary>
		private void MainWind_Closing(object sender, FormClosingEventArgs e)
		{
			if (COM_PortCurrent.IsOpen)
			{
				ContinuousModeManagement(ContinuousMode.Stop);
				COM_PortCurrent.Close();
			}
			this.Text = "Mivelin Optr. Water Flow Meter.";
			CommunicationMonitoringFile.Close();
			DataCollectionFile.Close();
		}

		/// <summary>
		/// The reply text after '*' looks like "DISCRETE n A B C". The first space skips the
		/// keyword, the number up to the next space is the 1-based current choice, and the rest is
		/// split into at most five items. For "DISCRETE 2 A  B C", the items are A, B and C and the
		/// selected index is 1. Any parse failure shows one popup and leaves the list as far as it
		/// got.
		/// </summary>
		public void ReadWaveLengthName()
		{
			string ANS;
			int n;
			int i = 0;
			int ii = 0;
			char[] delimiterChars = { ' ' };
			string[] words;

			SendCommand("AW", "*DISCRETE ", out ANS);
			try
			{
				i = ANS.IndexOf(' ');
				ANS = ANS.Substring(i + 1);
				ii = ANS.IndexOf(' ');
				n = Convert.ToInt32(ANS.Substring(0, ii));
				ANS = ANS.Substring(ii + 1);
				ANS = RemoveSpaces(ANS);
				words = ANS.Split(delimiterChars, 5);
				WaveLength.Items.Clear();
				WaveLength.Items.AddRange(words);
				WaveLength.SelectedIndex = n - 1;
			}
			catch
			{
				MessagePopUp("Problem Reading Wavelengths ");
			}
		}

		/// <summary>
		/// With firmware older than FW_VerWithMaxFlowRate, nothing is sent and true is returned.
		/// Otherwise Min and Max go as two FL commands with a fixed width, so 12.5 is sent as "FL 1
		/// 0000012.500"; the first failed send stops with false.
		/// </summary>
		public bool WriteCriticalValueWaterFlow(typCriticalWaterFlow CWF)
		{
			if (FirmWareVersion < FW_VerWithMaxFlowRate) return true;

			if (!(SendCommand("FL 1 " + CWF.Min.ToString("0000000.000"), "*")))
			{
				return false;
			}
			if (!(SendCommand("FL 2 " + CWF.Max.ToString("0000000.000"), "*")))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the current field unchanged for older firmware or a failed send. The "FL 0"
		/// reply is split into two values, min then max, and a parse error in it is not caught
		/// here.
		/// </summary>
		public typCriticalWaterFlow ReadCriticalValueWaterFlow()
		{
			typCriticalWaterFlow CWF = CriticalWaterFlow;
			string ANS;
			char[] delimiterChars = { ' ' };
			string[] words;

			if (FirmWareVersion < FW_VerWithMaxFlowRate)
			{
				return CWF;
			}

			if (SendCommand("FL 0", "*", out ANS))
			{
				words = ANS.Split(delimiterChars, 2);
				CWF.Min = Convert.ToDouble(words[0]);
				CWF.Max = Convert.ToDouble(words[1]);
			}
			return CWF;
		}

		/// <summary>
		/// A failed "CV" send leaves 0. The reply is rounded to the nearest integer, so 2.6 gives
		/// 3.
		/// </summary>
		public int ReadCriticalMinWaterFlow()
		{
			string ANS;
			double Val = 0;

			if (SendCommand("CV", "*", out ANS))
				Val = Convert.ToDouble(ANS);

			return (int)Math.Round(Val);
		}

		/// <summary>
		/// Replaces double spaces until the length stops changing, so "a    b" becomes "a  b" and
		/// then "a b"; leading and trailing spaces are trimmed first.
		/// </summary>
		public string RemoveSpaces(String st)
		{
			st = st.Trim();
			int i, t;
			do
			{
				i = st.Length;
				st = st.Replace("  ", " ");
				t = st.Length;

			} while (t != i);
			return st;
		}

		/// <summary>
		/// The file holds two lines, "AUTO" or "MANUAL" and then the port name. ComPortAutoSerachEn
		/// changes only after the file is written, so a failed write leaves the old mode in use.
		/// </summary>
		public void WriteCOMportSetup(bool CheckedEn, string ComPortName)
		{
			string SettingsFolderPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "Mivelin Optronics/WaterFlowMeterApp");
			if (!System.IO.Directory.Exists(SettingsFolderPath))
			{
				try
				{
					DirectorySecurity sec = new DirectorySecurity(SettingsFolderPath, AccessControlSections.All);
					System.IO.Directory.CreateDirectory(SettingsFolderPath, sec);
				}
				catch
				{
					System.IO.Directory.CreateDirectory(SettingsFolderPath);
				}
			}

			// create a writer and open the file
			try
			{
				System.IO.StreamWriter COM_PortFile = new System.IO.StreamWriter(System.IO.Path.Combine(SettingsFolderPath, "COM_PORT.ini"), false, System.Text.Encoding.Default);
				COM_PortFile.WriteLine(CheckedEn ? "AUTO" : "MANUAL");
				COM_PortFile.WriteLine(ComPortName);
				COM_PortFile.Close();
				ComPortAutoSerachEn = CheckedEn;
			}
			catch
			{
				MessagePopUp("PROBLEM OPENING COM_PORT.ini FILE\n(Try close others applications or clear disk space)");
			}
		}

		/// <summary>
		/// Starts from the defaults COM1 and auto search. If the file is missing or unreadable, the
		/// first line is neither keyword, or the second line does not start with "COM", the file is
		/// rewritten with those defaults and the defaults are returned. A one-line file gives a
		/// null second line, and the StartsWith call on it throws into the same catch.
		/// </summary>
		public void ReadCOMportSetup(out bool AutoEn, out string ComPortName)
		{
			string SettingsFolderPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), "Mivelin Optronics/WaterFlowMeterApp");
			if (!System.IO.Directory.Exists(SettingsFolderPath))
			{
				try
				{
					DirectorySecurity sec = new DirectorySecurity(SettingsFolderPath, AccessControlSections.All);
					System.IO.Directory.CreateDirectory(SettingsFolderPath, sec);
				}
				catch
				{
					System.IO.Directory.CreateDirectory(SettingsFolderPath);
				}
			}

			ComPortName = "COM1";
			AutoEn = true;
			Boolean bRewriteComPortFile = false;
			string[] strings = new string[2];
			try
			{
				System.IO.StreamReader COM_PortFile = new System.IO.StreamReader(System.IO.Path.Combine(SettingsFolderPath, "COM_PORT.ini"), System.Text.Encoding.Default);
				strings[0] = COM_PortFile.ReadLine();
				strings[1] = COM_PortFile.ReadLine();
				COM_PortFile.Close();
				// Both comparisons are evaluated because of the non-short-circuit &; the outcome
				// is the same as with &&.
				if ((strings[0] != "AUTO") & (strings[0] != "MANUAL"))
				{
					bRewriteComPortFile = true;
				}
				if (!strings[1].StartsWith("COM"))
				{
					bRewriteComPortFile = true;
				}
			}
			catch
			{
				bRewriteComPortFile = true;
			}
			if (bRewriteComPortFile)
			{
				try
				{
					WriteCOMportSetup(true, "COM1");
				}
				catch
				{
					MessagePopUp("PROBLEM OPENING COM_PORT.ini FILE\n(Try close others applications or clear disk space)");
				}

			}
			else
			{
				ComPortName = strings[1];
				AutoEn = strings[0] == "AUTO";
			}
		}

		private void ResetPowerArray()
		{
			for (int i = 0; i < PowerArrayLength; i++)
			{
				PowerW[i] = 0;
			}
		}

		/// <summary>
		/// Label texts are built with the units in force before the combo box indexes reset them.
		/// The power and deviation labels always show W.
		/// </summary>
		private void ResetResults()
		{
			T_IN.Text = "0.0" + TemperatureUnit;
			T_OUT.Text = "0.0" + TemperatureUnit;
			FLOW_RATE.Text = "0.00" + FlowMeterUnit;
			POWER_W.Text = "0.0W";
			dTemp.Text = "0.0" + TemperatureUnit;
			valSTDev.Text = "0.0W";
			TemperatureOffset.Text = "0.0";
			FlowErrorMessage.Text = "";
			FLOW_RATE.ForeColor = Color.Black;
			TemperatureOffsetButton.BackColor = Color.Transparent;
			TemperatureOffsetButton.ForeColor = Color.Black;
			TemperatureOffsetUse = false;
			AverageNumb.SelectedIndex = 0;
			WaterFlowRateUnits.SelectedIndex = 0;
			WaterTemperatureUnits.SelectedIndex = 0;
		}

		/// <summary>
		/// The trailing " ," makes the timestamp the first field of each log or CSV row.
		/// </summary>
		private string DateTimeString()
		{
			return DateTime.Now.ToString("MM/dd/yy HH:mm:ss.fff ,");
		}

		private string TimeString()
		{
			return DateTime.Now.ToString("HH:mm:ss.fff ,");
		}

		/// <summary>
		/// Public entry point through which TextTerminal forwards its key presses.
		/// </summary>
		public void Stream(System.Object sender, KeyPressEventArgs e)
		{
			SendToCOM_KeyPress(sender, e);
		}

		/// <summary>
		/// Characters build up in Command until CR or LF. An empty Enter resends LastCommand. Each
		/// backspace removes itself and the character before it, so "ab\bc" becomes "ac", and a
		/// leading backspace is simply dropped. A closed port is reopened without the device and
		/// version checks.
		/// </summary>
		private void SendToCOM_KeyPress(System.Object sender, KeyPressEventArgs e)
		{
			char value = e.KeyChar;
			int indBackSpace;
			if ((value == '\r') | (value == '\n'))
			{
				if (Command == "")
				{
					Command = LastCommand;
					TextTerm.SendToCOM.AppendText(Command);
				}
				for (indBackSpace = Command.IndexOf('\b'); indBackSpace != -1; indBackSpace = Command.IndexOf('\b'))
				{
					if (indBackSpace == 0) Command = Command.Substring(indBackSpace + 1);
					else
					{
						Command = Command.Substring(0, indBackSpace - 1) + Command.Substring(indBackSpace + 1);
					}
				}

				if (!COM_PortCurrent.IsOpen)
				{
					if (!OpenPortAndConnections(false))
					{
						return;
					}
				}
				LastCommand = Command;
				// The reply token "\r" matches any line that still holds a carriage return after
				// ReadLine removes the NewLine ending.
				if (SendCommand(Command, "\r"))
				{
					CommunicationMonitoringFile.Write(DateTimeString() + "$" + Command + "\r");
				}
				Command = "";
			}
			else
			{
				Command += value;
			}
		}

		/// <summary>
		/// Returns 0 after an "Error" popup when the text is not an integer, so a failed command
		/// reply reads as offset 0.
		/// </summary>
		public int ReturnANS(string ANS)
		{
			int val = 0;
			try
			{
				val = Convert.ToInt32(ANS);
			}
			catch
			{
				MessagePopUp("Error");
			}
			return val;
		}

		public double ReturnANSdouble(string ANS)
		{
			double val = 0;
			try
			{
				val = Convert.ToDouble(ANS);
			}
			catch
			{
				MessagePopUp("Error");
			}
			return val;
		}

		/// <summary>
		/// This runs on a serial-port worker thread. BeginInvoke hands each line read to the UI
		/// thread for display and parsing. A read timeout hands on nothing.
		/// </summary>
		private void COM_PORT__DataReceived(System.Object sender, SerialDataReceivedEventArgs e)
		{
			string Line;
			try
			{
				Line = COM_PortCurrent.ReadLine();
			}
			catch
			{
				return;
			}
			BeginInvoke(new EventHandler(DisplayText), Line, EventArgs.Empty);
		}
		/// <summary>
		/// The line arrives as the sender argument of the BeginInvoke call, and it is echoed,
		/// parsed and logged on the UI thread.
		/// </summary>
		private void DisplayText(System.Object sender, EventArgs e)
		{
			string Rx = (string)sender;
			TextTerm.ReceiveFromCOM.AppendText(Rx + "\n");
			printRESALT(Rx);
			CommunicationMonitoringFile.Write(DateTimeString() + Rx);
		}

		/// <summary>
		/// Times are in milliseconds (Ticks / 10000). If the last report came between 800 and 1500
		/// ms ago, the method spins until 700 ms after entry. With a report at 0 ms and a send at
		/// 1000 ms, the write goes out at about 1700 ms. A failed write returns false, and shows a
		/// popup only when MessageEn is set.
		/// </summary>
		public bool SendCommand(string comm, bool MessageEn)
		{
			long now = DateTime.Now.Ticks / 10000;
			long diffTime = now - LastTimePrint;
			if ((diffTime > 800) && (diffTime < 1500)) // prevent from collision meseage to COM port
			{
				do
				{
				}
				while ((DateTime.Now.Ticks / 10000 - now) < 700);
			}
			try
			{
				comm = "$" + comm + "\r";
				COM_PortCurrent.Write(comm.ToCharArray(), 0, comm.ToCharArray().Length);
				TextTerm.ReceiveFromCOM.AppendText(comm + "\n");
				CommunicationMonitoringFile.Write(DateTimeString() + comm);
			}
			catch
			{
				if (MessageEn) MessagePopUp("Serial Port Problem");
				return false;
			}
			return true;
		}

		/// <summary>
		/// Gives "times" silent attempts in total and shows one "Error" popup only after the last
		/// one fails; times = 5 means five sends.
		/// </summary>
		public bool SendCommandNtimesTry(string comm, string reply, int times)
		{
			string ANS = "";
			return SendCommandNtimesTry(comm, reply, out ANS, times);
		}
		public bool SendCommandNtimesTry(string comm, string reply, out string ANS, int times)
		{
			int i = 0;
			while (!(SendCommand(comm, reply, out ANS, false)))
			{
				if ((++i) >= times)
				{
					MessagePopUp("Error");
					return false;
				}
			}
			return true;
		}

		public bool SendCommand(string comm, string reply)
		{
			string ANS = "";
			return SendCommand(comm, reply, out ANS);
		}

		public bool SendCommand(string comm, string reply, out string ANS)
		{
			return SendCommand(comm, reply, out ANS, true);
		}

		/// <summary>
		/// Removing a new delegate for the same method detaches the existing handler, so the lines
		/// below are read here and not by COM_PORT__DataReceived. Every return path reattaches it.
		/// Lines are read until one contains the reply token; a match must come within the first
		/// ten lines, and the eleventh read ends the wait as "No Reply". A ReadLine timeout ends it
		/// as "TimeOut", with ANS holding the last line.
		/// </summary>
		public bool SendCommand(string comm, string reply, out string ANS, bool MessageEn)
		{
			string buf = "";
			int counter = 0;

			ANS = "";

			COM_PortCurrent.DataReceived -= new SerialDataReceivedEventHandler(COM_PORT__DataReceived);

			int star_index, question_index, enter_index;

			if (!SendCommand(comm, MessageEn))
			{
				COM_PortCurrent.DataReceived += new SerialDataReceivedEventHandler(COM_PORT__DataReceived);
				if (MessageEn) MessagePopUp("Erroe Send TimeOut");
				return false;
			}
			while (!buf.Contains(reply))
			{
				try
				{
					buf = COM_PortCurrent.ReadLine();
					TextTerm.ReceiveFromCOM.AppendText(buf + "\n");
					CommunicationMonitoringFile.Write(DateTimeString() + buf);
					counter++;
					if (counter > 10) break;
				}
				catch
				{
					COM_PortCurrent.DataReceived += new SerialDataReceivedEventHandler(COM_PORT__DataReceived);
					if (MessageEn) MessagePopUp("TimeOut");
					ANS = buf;
					return false;
				}
			}
			COM_PortCurrent.DataReceived += new SerialDataReceivedEventHandler(COM_PORT__DataReceived);
			if (counter > 10)
			{
				if (MessageEn) MessagePopUp("No Reply");
				ANS = buf;
				return false;
			}
			// ANS is the text between the first '*' (or failing that the first '?') and the first
			// '\r', so "*21.500\r" gives "21.500". A line with no '\r' fails as "No Reply".
			try
			{
				int j = 0;
				star_index = buf.IndexOf('*');
				question_index = buf.IndexOf('?');
				enter_index = buf.IndexOf('\r', j);
				if ((star_index != -1) && (enter_index > star_index))
				{
					j = star_index;
				}
				else
				{
					if ((question_index != -1) && (enter_index > star_index))
					{
						j = question_index;
					}
					else
					{
						if (MessageEn) MessagePopUp("No Reply");
						ANS = buf;
						return false;
					}
				}
				ANS = buf.Substring(j + 1, enter_index - (j + 1));
			}
			catch
			{
				if (MessageEn) MessagePopUp("No Reply");
				ANS = buf;
				return false;
			}
			return true;
		}

		/// <summary>
		/// The x value is the number of seconds since the first point, and the chart is redrawn
		/// only while its window is open.
		/// </summary>
		private void AddNewDataOnChart(double power, double rate, double Ti, double To, double dT)
		{
			if (FirstPointFlag)
			{
				StartGraph = DateTime.Now;
				FirstPointFlag = false;
			}
			double sec = (DateTime.Now - StartGraph).TotalSeconds;

			PowerLine.AddPoint(sec, power);
			FlowRateLine.AddPoint(sec, rate);
			TempInLine.AddPoint(sec, Ti);
			TempOutLine.AddPoint(sec, To);
			TempDeltaLine.AddPoint(sec, dT);

			if (GraphsChartOpenned)
			{
				GraphsChart.myGraphControl.GraphPane.AxisChange();
				GraphsChart.Refresh();
			}
		}

		/// <summary>
		/// The absolute value picks a prefix, and the scaled size then picks the decimals, but the
		/// sign is kept. 12345 scales to 12.345 and prints "12.35k"; -0.0042 prints "-4.200m". Zero
		/// and values below the smallest step keep divider 1, so 0 prints "0.000". Values above
		/// 999999999 are printed unscaled with no decimals.
		/// </summary>
		public string EngineeringFormat(double val)
		{
			string postfix = "";
			double devider = 1;
			string retstr;
			double origval = val;
			val = val < 0 ? -val : val;

			if (val > 999999999)
			{
				postfix = "";
				devider = 1;
			}
			else if (val >= 1000000)
			{
				postfix = "M";
				devider = 1000000;
			}
			else if (val >= 1000)
			{
				postfix = "k";
				devider = 1000;
			}
			else if (val >= 1)
			{
				postfix = "";
				devider = 1;
			}
			else if (val >= 0.001)
			{
				postfix = "m";
				devider = 0.001;
			}
			else if (val >= 0.000001)
			{
				postfix = "u";
				devider = 0.000001;
			}
			else if (val >= 0.000000001)
			{
				postfix = "n";
				devider = 0.000000001;
			}
			else if (val >= 0.000000000001)
			{
				postfix = "p";
				devider = 0.000000000001;
			}
			else if (val >= 0.000000000000001)
			{
				postfix = "f";
				devider = 0.000000000000001;
			}
			origval /= devider;
			val /= devider;
			if (val >= 1000)
			{
				retstr = origval.ToString("0");
			}
			else if (val >= 100)
			{
				retstr = origval.ToString("0.0");
			}
			else if (val >= 10)
			{
				retstr = origval.ToString("0.00");
			}
			else
			{
				retstr = origval.ToString("0.000");
			}

			return retstr + postfix;
		}

		/// <summary>
		/// Expects a line such as "*Tin Tout flow power\r", with four more words in development
		/// mode. Temperatures and flow arrive in °C and litres and are converted only for display.
		/// A line without '*' makes IndexOf throw, and the catch drops it.
		/// </summary>
		private void printRESALT(string buf)
		{
			double T_IN = 0, T_OUT = 0, FLOW_SPEED = 0, FLOW_SPEED_Liter, PowerAver = 0, T_IN_Celsius = 0, T_OUT_Celsius = 0, PresentFreq = 0, BeforeDelayTemp = 0, DelaySize = 0, AverageFlowLast_COnly = 0;
			int i = 0, j = 0;
			string[] words;
			char[] delimiterChars = { ' ' };
			bool bIsOVER;

			try
			{
				if (ContinuousModeCode == ContinuousMode.Full)
				{
					i = buf.IndexOf('*', j);
					j = buf.IndexOf('\r', i);
					if ((j - i) > 0) // test to validate
					{
						// The watchdog is stopped while a report is processed and started again at
						// the end, so each parsed report gives another 10 seconds.
						aTimer.Stop();
						words = buf.Substring(i + 1, j - i - 1).Split(delimiterChars);
						T_IN_Celsius = T_IN = Convert.ToDouble(words[0]);
						T_OUT_Celsius = T_OUT = Convert.ToDouble(words[1]);
						if (TemperatureUnit == FahrenheitUnit)
						{
							T_IN = T_IN * 1.8 + 32;
							T_OUT = T_OUT * 1.8 + 32;
						}

						FLOW_SPEED = Convert.ToDouble(words[2]);
						// Both limits are inclusive: a flow equal to Min shows "FLOW TOO SLOW" and
						// one equal to Max shows "FLOW TOO FAST".
						if (FLOW_SPEED <= CriticalWaterFlow.Min)
						{
							FLOW_RATE.ForeColor = Color.Red;
							FlowErrorMessage.Text = "FLOW TOO SLOW";
						}
						else
						{
							if (FLOW_SPEED >= CriticalWaterFlow.Max)
							{
								FLOW_RATE.ForeColor = Color.Red;
								FlowErrorMessage.Text = "FLOW TOO FAST";
							}
							else
							{
								FLOW_RATE.ForeColor = Color.Black;
								FlowErrorMessage.Text = "";
							}
						}

						// The extra development fields are optional, and a short or bad line just
						// leaves their labels unchanged.
						try
						{
							if (DevelopmentModeEn)
							{
								BeforeDelayTemp = Convert.ToDouble(words[4]);
								PresentFreq = Convert.ToDouble(words[5]);
								DelaySize = Convert.ToDouble(words[6]);
								AverageFlowLast_COnly = Convert.ToDouble(words[7]);
								PresentFreqLabel.Text = PresentFreq.ToString("0.00") + "Hz";
								BeforeDelayTempLabel.Text = BeforeDelayTemp.ToString("0.000") + CelsiusUnit;
								DelaySizeLabel.Text = DelaySize.ToString("0") + "s";
								AverageFlowLabel.Text = AverageFlowLast_COnly.ToString("0.00") + "L/m";
							}
						}
						catch
						{
						}

						FLOW_SPEED_Liter = FLOW_SPEED;
						if (FlowMeterUnit == GallonUnits)
						{
							// Litres per minute divided by 3.785411784 litres per gallon gives
							// gallons per minute.
							FLOW_SPEED /= 3.785411784;
						}

						bIsOVER = words[3].Contains("OVER");
						if (bIsOVER)
						{
							// A 0 is stored for an OVER sample. StandardDeviation skips zeros, but
							// PowerAverCalc counts the 0 in its average.
							PowerW[PowerPointIndex] = 0;
							this.T_IN.Text = "----";
							this.T_OUT.Text = "----";
							FLOW_RATE.Text = FLOW_SPEED.ToString("0.00") + FlowMeterUnit;
							POWER_W.Text = "OVER";
							POWER_W.ForeColor = Color.Red;
							dTemp.Text = "----";
							valSTDev.Text = "---";
							label_OVER.Visible = false;
						}
						else
						{
							PowerW[PowerPointIndex] = Convert.ToDouble(words[3]);
							label_OVER.Visible = PowerW[PowerPointIndex] > OverPowerVal;

							PowerAver = PowerAverCalc(PowerPointIndex);
							this.T_IN.Text = T_IN.ToString("0.000") + TemperatureUnit;
							this.T_OUT.Text = T_OUT.ToString("0.000") + TemperatureUnit;
							FLOW_RATE.Text = FLOW_SPEED.ToString("0.00") + FlowMeterUnit;
							POWER_W.Text = EngineeringFormat(PowerAver) + "W";
							POWER_W.ForeColor = Color.Black;
							dTemp.Text = (T_OUT - T_IN).ToString("0.000") + TemperatureUnit;
							valSTDev.Text = EngineeringFormat(StandardDeviation(PowerW, PowerPointIndex)) + "W";
						}
						buf = "";
						// The CSV columns come from the label texts, so they carry unit suffixes
						// and "----" for an OVER sample; only the power column is written from the
						// number or the word "OVER".
						DataCollectionFile.Write(TimeString() + (bIsOVER ? "OVER" : PowerAver.ToString("0.0")) + "," +
							valSTDev.Text + "," + this.T_IN.Text + "," + this.T_OUT.Text + "," + FLOW_RATE.Text + "," + dTemp.Text + ",\n");
						// The chart always gets °C and the flow before gallon conversion
						// (FLOW_SPEED_Liter), matching the fixed line labels, whatever units are
						// displayed.
						AddNewDataOnChart(PowerAver, FLOW_SPEED_Liter, T_IN_Celsius, T_OUT_Celsius, T_OUT_Celsius - T_IN_Celsius);
						// PowerPointIndex cycles 0..99 as the write position in PowerW.
						PowerPointIndex = (PowerPointIndex < (PowerArrayLength - 1)) ? PowerPointIndex + 1 : 0;
						aTimer.Start();
						LastTimePrint = DateTime.Now.Ticks / 10000;
					}
				}
			}
			catch
			{
				buf = "";
			}
		}

		/// <summary>
		/// The combo box holds seconds; at one sample per second, 5 means the five latest samples.
		/// From index 2, these are read at 2, 1, 0, 99 and 98, because last_count gains 100 once i
		/// passes it. A count under 1 returns the newest sample, and text that is not numeric
		/// throws to the caller.
		/// </summary>
		private double PowerAverCalc(int last_count)
		{
			double n = Convert.ToDouble(AverageNumb.Text);
			double PowerAver = 0;
			int AverageCount = (int)Math.Round(n / (TimeBetweenMeasures_ms / 1000));

			if (AverageCount < 1) return PowerW[last_count];
			if (AverageCount > PowerArrayLength) AverageCount = PowerArrayLength;

			for (int i = 0; i < AverageCount; i++)
			{
				if (last_count < i) last_count += PowerArrayLength;
				PowerAver += PowerW[last_count - i];
			}

			return (PowerAver / AverageCount);
		}

		/// <summary>
		/// Looks back over the latest 20 slots from last_count with the same wrap-around. It keeps
		/// only non-zero samples, so OVER and never-filled slots are excluded, and returns the
		/// sample standard deviation with n - 1, or 0 when fewer than two remain. For {10, 12}, the
		/// mean is 11 and the result is sqrt(2 / 1) = 1.414.
		/// </summary>
		public double StandardDeviation(double[] num, int last_count)
		{
			double numAve = 0, SDev = 0;
			int count = 0;
			int numN = (int)Math.Round(TimeForSTD_s / (TimeBetweenMeasures_ms / 1000));
			double[] num_non0 = new double[PowerArrayLength];

			for (int i = 0; i < numN; i++)
			{
				if (last_count < i) last_count += PowerArrayLength;
				if (num[last_count - i] != 0)
				{
					num_non0[count] = num[last_count - i];
					count++;
				}
			}
			if (count < 2) return 0;
			for (int i = 0; i < count; i++)
			{
				numAve += num_non0[i];
			}
			numAve = numAve / count;
			for (int i = 0; i < count; i++)
			{
				SDev += Math.Pow((num_non0[i] - numAve), 2);
			}
			return Math.Sqrt(SDev / (count - 1));
		}

		public static double CalcWaterSpecificGravity(double temperature)
		{
			// The quadratic gives water density in kg/m³ and the division by 1000 turns it into
			// kg per litre. At 20 °C: 1001.4 - 2.0178 - 1.3276 = 998.05, so 0.998.
			return ((-0.0033191) * temperature * temperature - 0.10089 * temperature + 1001.4) / 1000;
		}
		/// <summary>
		/// Multiplies the density at the inlet temperature by the flow, by 4.193 and by the
		/// temperature rise. A flow of 1 with a 1-degree rise at 20 °C gives 0.998 × 4.193 ≈ 4.185.
		/// </summary>
		public static double CalcPower(double T_In, double T_Out, double WaterFlow)
		{
			double waterSpecificGravity = CalcWaterSpecificGravity(T_In);
			double WaterGramFlowEverySec = waterSpecificGravity * WaterFlow;
			double specificHeatConstant = 4.193;
			double power = (T_Out - T_In) * specificHeatConstant * WaterGramFlowEverySec;

			return power;
		}

		/// <summary>
		/// Accepts whole numbers from 1 to 60. Anything else shows a popup and writes "1" back, and
		/// that write raises TextChanged again with a valid value.
		/// </summary>
		private void AverageChange(System.Object sender, EventArgs e)
		{
			int n = 0;
			try
			{
				n = Convert.ToInt32(AverageNumb.Text);
			}
			catch
			{
				MessagePopUp("Invalid number(1-60)");
				AverageNumb.Text = "1";
				n = 1;
			}
			if ((n > 60) || (n < 1))
			{
				MessagePopUp("Invalid number(1-60)");
				AverageNumb.Text = "1";
			}
		}

		/// <summary>
		/// The SP_Status flag, not IsOpen, picks the action; disconnecting first returns the device
		/// to Stop mode while the port is still open.
		/// </summary>
		private void OpenCloseCOMport(object sender, EventArgs e)
		{
			if (SP_Status == SerialPortStatus.Connect)
			{
				ContinuousModeManagement(ContinuousMode.Stop);
				ClosePort();
			}
			else
			{
				if (OpenPortAndConnections(true))
				{
					SendCommand("EM 1", "*OK");
				}
			}
		}

		/// <summary>
		/// Searches for the device, identifies it, then configures it. Each probe opens the port,
		/// sends "HP" with a 200 ms read timeout and waits for a '*' reply, and the port stays open
		/// at the first baud rate that answers. In manual mode only the configured port is tried,
		/// and an open failure ends the search; in auto mode every system port is tried and an open
		/// failure moves to the next port. CheckDeviceAndVersionFlag false lets loader-mode devices
		/// and old firmware stay connected.
		/// </summary>
		private bool OpenPortAndConnections(bool CheckDeviceAndVersionFlag)
		{
			string[] PortNames = SerialPort.GetPortNames();
			int[] BaudRateArray = { 4800, 9600, 19200, 38400, 115200 };
			bool fFound = false;
			// The timeout saved here is restored after the search; the 3000 set just below does
			// not affect it, because it is read first.
			int OldReadTimeout = COM_PortCurrent.ReadTimeout;
			string ANS = "";

			COM_PortCurrent.PortName = "COM1";
			COM_PortCurrent.BaudRate = 9600;
			COM_PortCurrent.DataBits = 8;
			COM_PortCurrent.Parity = Parity.None;
			COM_PortCurrent.StopBits = StopBits.One;
			COM_PortCurrent.ReadTimeout = 3000;

			string s;
			ReadCOMportSetup(out ComPortAutoSerachEn, out s);

			try
			{
				COM_PortCurrent.PortName = s;
			}
			catch
			{
				COM_PortCurrent.PortName = "COM1";
			}


			Cursor.Current = Cursors.WaitCursor;
			COM_PortCurrent.ReadTimeout = 200;
			COM_PortCurrent.WriteTimeout = 500;

			if (!ComPortAutoSerachEn)
			{
				try
				{
					for (int i = 0; i < BaudRateArray.Length; i++)
					{
						CommunicationMonitoringFile.Write(DateTimeString() + "Try " + COM_PortCurrent.PortName + " " + BaudRateArray[i].ToString() + "\r");
						COM_PortCurrent.BaudRate = BaudRateArray[i];
						try
						{
							COM_PortCurrent.Open();
							COM_PortCurrent.DiscardOutBuffer();
							COM_PortCurrent.DiscardInBuffer();
						}
						catch
						{
							CommunicationMonitoringFile.Write(DateTimeString() + "Port " + COM_PortCurrent.PortName + " unavailable\r");
							break;
						}

						if (SendCommand("HP", "*", out ANS, false))
						{
							fFound = true;
							break;
						}

						CommunicationMonitoringFile.Write(DateTimeString() + ANS + "\r");
						COM_PortCurrent.Close();
					}
					COM_PortCurrent.ReadTimeout = OldReadTimeout;
				}
				catch
				{
					MessagePopUp("No connection to Water Flow Meter – check power is connected and check COM port settings");
					COM_PortCurrent.Close();
					return false; // ignore TimeOut on this Com
				}
			}
			else
			{
				try
				{
					for (int j = 0; j < PortNames.Length; j++)
					{
						COM_PortCurrent.PortName = PortNames[j];   // search in all com ports
						for (int i = 0; i < BaudRateArray.Length; i++)
						{
							CommunicationMonitoringFile.Write(DateTimeString() + "Try " + COM_PortCurrent.PortName + " " + BaudRateArray[i].ToString() + "\r");
							COM_PortCurrent.BaudRate = BaudRateArray[i];
							try
							{
								COM_PortCurrent.Open();
								COM_PortCurrent.DiscardOutBuffer();
								COM_PortCurrent.DiscardInBuffer();
							}
							catch
							{
								CommunicationMonitoringFile.Write(DateTimeString() + "Port " + COM_PortCurrent.PortName + " unavailable\r");
								break;
							}

							if (SendCommand("HP", "*", out ANS, false))
							{
								fFound = true;
								break;
							}

							CommunicationMonitoringFile.Write(DateTimeString() + ANS + "\r");
							COM_PortCurrent.Close();
						}
						if (fFound) break;
					}
					COM_PortCurrent.ReadTimeout = OldReadTimeout;
				}
				catch
				{
					MessagePopUp("No connection to Water Flow Meter – check power is connected and check COM port settings");
					COM_PortCurrent.Close();
					return false; // ignore TimeOut on this Com
				}
			}
			if (COM_PortCurrent.IsOpen)
			{
				try
				{
					COM_PortCurrent.DiscardOutBuffer();
				}
				catch
				{
					fFound = false;
				}
			}
			if (!fFound)
			{
				MessagePopUp("No connection to Water Flow Meter – check power is connected and check COM port settings");
				ClosePort();
				return false;
			}


			long number = 0;
			string Name = "NONE";
			// A "VE" reply such as "WM1.12" identifies the device by its first two letters and the
			// firmware from the rest, giving 1.12. An unknown device always disconnects; a
			// loader-mode one does so only when checks are on.
			if (SendCommandNtimesTry("VE", "*", out ANS, 5))
			{
				if (!ANS.StartsWith(WaterFlowMeterAPCode))
				{
					if (ANS.StartsWith(WaterFlowMeterDLCode))
					{
						CurrentDeviceAndMode = DeviceAndMode.WaterFlowMeterDL;
						if (CheckDeviceAndVersionFlag)
						{
							MessagePopUp("Downloader mode!");
							ClosePort();
							return false;
						}
					}
					else
					{
						CurrentDeviceAndMode = DeviceAndMode.Unknown;
						if (CheckDeviceAndVersionFlag)
						{
							MessagePopUp("Not Water Flow Sensor!");
						}
						ClosePort();
						return false;
					}
				}
				else
				{
					CurrentDeviceAndMode = DeviceAndMode.WaterFlowMeterAP;

				}

				FirmWareVersion = Convert.ToDouble(ANS.Substring(2));

				if (FirmWareVersion < FW_MinVer)  //  Firmware min requrie for bad versions
				{
					if (CheckDeviceAndVersionFlag)
					{
						MessagePopUp("Bad Firmware Versions. Contact Mivelin Optr.");
						ClosePort();
						return false;
					}
				}
			}

			SerialPortStatusButton.Text = "Disconnect";
			SerialPortStatusButton.Enabled = true;
			SP_Status = SerialPortStatus.Connect;
			TemperatureOffsetButton.Enabled = true;
			OpenChartButton.Enabled = !GraphsChartOpenned;
			// The "HI" reply after '*' starts with a space, so splitting " TH 123 NAME" gives an
			// empty string first, the serial number at index 2 and the name at index 3.
			if (SendCommand("HI", "* TH ", out ANS))
			{
				string[] DataSensor = ANS.Split(' ');
				number = Convert.ToInt64(DataSensor[2]);
				Name = DataSensor[3];

				SensorNameBanner.Text = Name;
				SensorNumberBanner.Text = "(S/N:" + number.ToString() + ")";
			}
			this.Text = this.Text + " F/W: " + FirmWareVersion.ToString("0.00") + " S/N: " + number.ToString() + " Sensor: " + Name;

			// Check maximum power for Over label
			OverPowerVal = 120000;
			// "SX" is tried twice if its reply does not parse; if neither reply can be read,
			// OverPowerVal stays at 120000.
			if (FirmWareVersion >= FW_VerWithCommandPM)
			{
				if (SendCommand("SX", "*", out ANS))
				{
					try
					{
						OverPowerVal = Convert.ToDouble(ANS);
					}
					catch            // handle read error
					{
						if (SendCommand("SX", "*", out ANS))
						{
							try
							{
								OverPowerVal = Convert.ToDouble(ANS);
							}
							catch            // handle read error
							{
								OverPowerVal = 120000;
							}
						}
					}
				}
			}

			// A failed "EM 0" skips all of the setup below, but the connection is still reported
			// as successful.
			if (SendCommand("EM 0", "*OK", out ANS, CheckDeviceAndVersionFlag))
			{
				if (ContinuousModeQuery() != ContinuousMode.Full)
				{
					StartContinuousMode();
				}
				// "OT" and "OT 3" replies are in thousandths of a degree, so 1250 is shown as
				// 1.250 °C. The save button is enabled when the current offset differs from the
				// "OT 3" value.
				SendCommand("OT", "*", out ANS);
				int temperatureOffset = ReturnANS(ANS);
				SendCommand("OT 3", "*", out ANS);
				int temperatureOffsetFactory = ReturnANS(ANS);

				if (temperatureOffset != 0)
				{
					TemperatureOffsetButton.BackColor = Color.Black;
					TemperatureOffsetButton.ForeColor = Color.White;
					TemperatureOffsetUse = true;
				}
				if (temperatureOffset != temperatureOffsetFactory)
				{
					SaveCurrentOffset.Enabled = true;
				}

				TemperatureOffset.Text = (temperatureOffset / 1000.0).ToString("0.000°C");
				ReadWaveLengthName();
				// Max first takes 1000. With firmware 1.07 or later both limits are then replaced
				// from the FL 0 reply.
				CriticalWaterFlow.Min = ReadCriticalMinWaterFlow();
				CriticalWaterFlow.Max = 1000;
				CriticalWaterFlow = ReadCriticalValueWaterFlow();
			}
			Cursor.Current = Cursors.Default;

			if (GraphsChartOpenned)
			{
				GraphsChart.myGraphControl.GraphPane.Title.IsVisible = false;
				GraphsChart.ResetChart();
				GraphsChart.myGraphControl.Refresh();
			}

			return true;
		}

		/// <summary>
		/// Places the new chart window 10 pixels to the right of this form, at the same height.
		/// </summary>
		private void OpenChart_Click(object sender, EventArgs e)
		{
			OpenChartButton.Enabled = false;
			GraphsChartOpenned = true;
			GraphsChart = new Chart(this);
			GraphsChart.Show();
			GraphsChart.Location = new Point(Location.X + Size.Width + 10, Location.Y);
			GraphsChart.Size = new Size(GraphsChart.Size.Width, Size.Height);
			GraphsChart.Text = "Graph. " + SensorNameBanner.Text + " F/W: " + FirmWareVersion.ToString("0.00");
		}

		/// <summary>
		/// When off, "OT 2" is sent and the offset it returns is shown; when on, "OT 1 0" is sent
		/// to clear it. Either way the reply is shown in thousandths of a degree, "EM 1" follows,
		/// and saving is enabled.
		/// </summary>
		private void Offset_Click(object sender, EventArgs e)
		{
			string ANS;
			if (SendCommandNtimesTry("EM 0", "*OK", 5))
			{
				if (!TemperatureOffsetUse)
				{
					ANS = "";
					SendCommand("OT 2", "*", out ANS);
					TemperatureOffset.Text = (ReturnANS(ANS) / 1000.0).ToString("0.000°C");
					TemperatureOffsetButton.BackColor = Color.Black;
					TemperatureOffsetButton.ForeColor = Color.White;
					TemperatureOffsetUse = true;
				}
				else
				{
					ANS = "";
					SendCommand("OT 1 0", "*", out ANS);
					TemperatureOffset.Text = (ReturnANS(ANS) / 1000.0).ToString("0.000°C");
					TemperatureOffsetButton.BackColor = Color.Transparent;
					TemperatureOffsetButton.ForeColor = Color.Black;
					TemperatureOffsetUse = false;
				}
				SendCommand("EM 1", "*OK");
				SaveCurrentOffset.Enabled = true;
			}
		}

		/// <summary>
		/// "HC" is retried up to five times; the save button is disabled only when it succeeds, and
		/// "EM 1" is sent either way.
		/// </summary>
		private void SaveCurrentOffset_Click(object sender, EventArgs e)
		{
			if (SendCommandNtimesTry("EM 0", "*OK", 5))
			{
				if (SendCommandNtimesTry("HC", "*OK", 5))
				{
					SaveCurrentOffset.Enabled = false;
				}
				SendCommand("EM 1", "*OK");
			}
		}

		/// <summary>
		/// Connects when needed, stops the watchdog and remembers the continuous mode, then opens
		/// the setup dialog on the same port object. openOK tells the dialog whether the device
		/// answered "EM 0". Afterwards it restores the remembered mode, reloads the offset and flow
		/// limits, and either closes a port it opened itself or sends "EM 1".
		/// </summary>
		private void METER_SETUP_Click(object sender, EventArgs e)
		{
			bool bWasConnect = false, openOK = false;
			ContinuousMode LastContinuousCode = ContinuousMode.Stop;
			string ANS = "";
			int TempOffset;
			if (!COM_PortCurrent.IsOpen)
			{
				bWasConnect = false;
				if (OpenPortAndConnections(true))
				{
					openOK = true;
				}
				else
				{
					openOK = false;
				}
			}
			else
			{
				bWasConnect = true;
				openOK = true;
			}
			if (openOK)
			{
				aTimer.Stop();
				LastContinuousCode = ContinuousModeQuery();
				if (SendCommandNtimesTry("EM 0", "*OK", 6))
				{
					openOK = true;
				}
				else
				{
					openOK = false;
				}
			}

			METER_SETUP frmDialog =
				new METER_SETUP(this, ref COM_PortCurrent, openOK);
			frmDialog.ShowDialog();

			if (openOK)
			{
				ContinuousModeManagement(LastContinuousCode);
				SendCommand("OT", "*", out ANS);
				TempOffset = ReturnANS(ANS);
				if (TempOffset != 0)
				{
					TemperatureOffsetButton.BackColor = Color.Black;
					TemperatureOffsetButton.ForeColor = Color.White;
					TemperatureOffsetUse = true;
				}
				TemperatureOffset.Text = (TempOffset / 1000.0).ToString("0.000°C");
				CriticalWaterFlow.Min = ReadCriticalMinWaterFlow();
				CriticalWaterFlow.Max = 1000;
				CriticalWaterFlow = ReadCriticalValueWaterFlow();

				if (!bWasConnect)
				{
					ClosePort();
				}
				else
				{
					SendCommand("EM 1", "*OK");  // restore to measure situation
				}
			}
		}

		private void SimulationCalculator_Click(object sender, EventArgs e)
		{
			// The calculator receives the label texts as displayed, unit suffixes included.
			Calculator Calc = new Calculator(T_IN.Text, T_OUT.Text, FLOW_RATE.Text);
			Calc.Show();
		}

		/// <summary>
		/// The button is disabled while the port closes and there is a 500 ms pause after the
		/// close. Then the display, wavelength list, title, watchdog, banners and FirmWareVersion
		/// are reset, and an open chart shows "Sensor Disconnect".
		/// </summary>
		private void ClosePort()
		{
			SerialPortStatusButton.Enabled = false;
			if (COM_PortCurrent.IsOpen)
			{
				COM_PortCurrent.Close();
				Thread.Sleep(500);
			}
			TemperatureOffsetButton.Enabled = false;
			OpenChartButton.Enabled = false;
			ResetResults();
			WaveLength.Items.Clear();
			WaveLength.ResetText();
			this.Text = "Mivelin Optr. Water Flow Meter.";
			aTimer.Stop();
			SerialPortStatusButton.Enabled = true;
			SerialPortStatusButton.Text = "Connect";
			SP_Status = SerialPortStatus.Disconnect;
			SensorNameBanner.Text = "";
			SensorNumberBanner.Text = "";
			FirmWareVersion = 0;
			if (GraphsChartOpenned)
			{
				GraphsChart.myGraphControl.GraphPane.Title.IsVisible = true;
				GraphsChart.myGraphControl.GraphPane.Title.Text = "Sensor Disconnect";
				GraphsChart.Refresh();
			}
		}

		/// <summary>
		/// Makes up to ten rounds of up to five "CS 0" attempts each, and stops at the first reply
		/// that matches a known code. If none matches, num stays 0 and the result is Stop. Codes 0
		/// and 1 both map to Stop, and 6 falls to Full. The result is also stored in
		/// ContinuousModeCode.
		/// </summary>
		private ContinuousMode ContinuousModeQuery()
		{
			string s = "";
			int num = 0;
			int i = 0;
			while (i < 10)
			{
				if (SendCommandNtimesTry("CS 0", "*", out s, 5))
				{
					if (s == CS_str_Off_0)
					{
						num = 0;
						break;
					}
					if (s == CS_str_Stop_1)
					{
						num = 1;
						break;
					}
					if (s == CS_str_PowerOnly_2)
					{
						num = 2;
						break;
					}
					if (s == CS_str_PowerFull_3)
					{
						num = 3;
						break;
					}
					if (s == CS_str_PowerTest_6)
					{
						num = 6;
						break;
					}
				}
				i++;
			}
			ContinuousMode retMode = ContinuousMode.Stop;
			switch ((ContinuousMode)num)
			{
				case ContinuousMode.Off:
				case ContinuousMode.Stop:
					retMode = ContinuousMode.Stop;
					break;
				case ContinuousMode.PowerOnly:
					retMode = ContinuousMode.PowerOnly;
					break;
				case ContinuousMode.Full:
					retMode = ContinuousMode.Full;
					break;
				default:
					retMode = ContinuousMode.Full;
					break;
			}
			ContinuousModeCode = retMode;

			return ContinuousModeCode;
		}

		/// <summary>
		/// Queries the device first and returns true without sending anything when it is already in
		/// the requested mode. Off and Stop both send "CS 1" with ten attempts; the other modes get
		/// five.
		/// </summary>
		public bool ContinuousModeManagement(ContinuousMode Mode)
		{
			ContinuousMode Last = ContinuousMode.Stop;
			string CSstr, CSans;
			Last = ContinuousModeQuery();
			if (Last == Mode)
			{
				return true;
			}

			switch (Mode)
			{
				case ContinuousMode.Off:
				case ContinuousMode.Stop:
					if (SendCommandNtimesTry("CS 1", "*", out CSans, 10))
					{
						ContinuousModeCode = ContinuousMode.Stop;
						return true;
					}
					break;
				case ContinuousMode.PowerOnly:
					if (SendCommandNtimesTry("CS 2", "*", out CSans, 5))
					{
						ContinuousModeCode = ContinuousMode.PowerOnly;
						return true;
					}
					break;
				case ContinuousMode.Full:
					CSstr = "CS " + ((DevelopmentModeEn && FirmWareVersion >= FW_VerWithCommandPM) ? CS_str_PowerTest_6 : CS_str_PowerFull_3);
					if (SendCommandNtimesTry(CSstr, "*", out CSans, 5))
					{
						ContinuousModeCode = ContinuousMode.Full;
						return true;
					}
					break;
			}
			return false;
		}
		/// <summary>
		/// Only when the device accepts Full mode and then "EM 1" are the display reset and the
		/// watchdog started.
		/// </summary>
		private void StartContinuousMode()
		{
			if (ContinuousModeManagement(ContinuousMode.Full))
			{
				if (SendCommand("EM 1", "*OK"))
				{
					ResetResults();
					aTimer.Start();
				}
			}
		}

		private void WaveLengthChange(System.Object sender, EventArgs e)
		{
			// The device numbers choices from 1, so the combo index is sent plus one.
			int WL_index = WaveLength.SelectedIndex + 1;
			SendCommand("WI " + WL_index.ToString(), "*");
		}

		//--------------------***TEXT TERMINAL****--------------------

		private void TextTerminal_Click(System.Object sender, EventArgs e)
		{
			TextTerm.Show();
			TextTerm.Location = new Point(Location.X, Location.Y + Size.Height + 5);
			TextTerm.Size = new Size(Size.Width, Size.Height);

			TextTerm.ReceiveFromCOM.Location = new Point(20, 20);
			TextTerm.ReceiveFromCOM.Size = new Size(TextTerm.Size.Width - 40, (TextTerm.Size.Height - 80) / 2);

			TextTerm.SendToCOM.Location = new Point(TextTerm.ReceiveFromCOM.Location.X, TextTerm.ReceiveFromCOM.Location.Y + TextTerm.ReceiveFromCOM.Size.Height + 20);
			TextTerm.SendToCOM.Size = TextTerm.ReceiveFromCOM.Size;
			TextTerm.Text = "Terminal " + SensorNameBanner.Text + " F/W: " + FirmWareVersion.ToString("0.00");
		}

		private void About_Click(object sender, System.EventArgs e)
		{
			string st = "Mivelin Optr.  Water Flow Meter." +
				"\rPC Ver.:" + PCprogramVer.ToString() + ",  F/W: " + FirmWareVersion.ToString("0.00") +
			"\r" + SensorNameBanner.Text + SensorNumberBanner.Text;

			About about = new About(st);
			about.Show();
		}

		/// <summary>
		/// A 10,000 ms interval; the timer starts only when StartContinuousMode or a parsed report
		/// starts it.
		/// </summary>
		public void SetTimer()
		{
			this.aTimer.Tick += new EventHandler(timeOut_Event);
			aTimer.Interval = 10000;
		}
		/// <summary>
		/// Stops itself so only one popup appears, then disconnects unless the last terminal
		/// command was "stop".
		/// </summary>
		private void timeOut_Event(object sender, System.EventArgs e)
		{
			aTimer.Stop();
			MessagePopUp("Lost connection to sensor – check power is connected and check COM port settings");
			if (LastCommand != "stop")
			{
				ClosePort();
			}
		}

		//--------------------***UPDATE DEVICES FIRMWARE OPTION****--------------------

		private void StartUpdateDivice()
		{
			string s = "";
			bool OpenedNow = false;
			if (!COM_PortCurrent.IsOpen)
			{
				if (!OpenPortAndConnections(false))
				{
					MessagePopUp("Not Water Flow Sensor!");
					return;
				}
				OpenedNow = true;
			}

			bool fDL_Mode = false;
			switch (CurrentDeviceAndMode)
			{
				case DeviceAndMode.WaterFlowMeterDL:
					fDL_Mode = true;
					s = "WFMA";
					break;


				case DeviceAndMode.WaterFlowMeterAP:
					s = "WFMA";
					break;

				default:
					s = "";
					break;
			}
			double CheckedFirmwareMaxVer = CheckMaxEnableFirmwareVersionFile(s);
			string newFirmwareNameCode = s + Convert.ToInt32(CheckedFirmwareMaxVer * 100);

			bool DoUpdate = false;
			// A device in loader mode is always offered the update. When no file version was found
			// (0) and the device is not older, nothing is offered.
			if ((FirmWareVersion < CheckedFirmwareMaxVer) || fDL_Mode)
			{
				DialogResult dialogResult = MessageBox.Show("Found new firmware version. Update?", "Update device", MessageBoxButtons.YesNo);
				if (dialogResult == DialogResult.Yes)
				{
					DoUpdate = true;
				}
			}
			else
			{
				if (CheckedFirmwareMaxVer == 0)
				{
					DoUpdate = false;
				}
				else
				{
					DialogResult dialogResult = MessageBox.Show("Firmware does not need updating. Update anyway?", "Update device", MessageBoxButtons.YesNo);
					if (dialogResult == DialogResult.Yes)
					{
						DoUpdate = true;
					}
				}
			}

			if (DoUpdate)
			{
				UpdateFirmware(newFirmwareNameCode);
			}
			if (OpenedNow)
			{
				ClosePort();
			}

		}
		/// <summary>
		/// Looks in BIN_FILE relative to the working directory. The version is the text from the
		/// end of the prefix through the first dot, divided by 100, so "WFMA112.bin" gives 1.12.
		/// The first name that does not parse stops the scan, and slots left unread stay 0 and do
		/// not raise the maximum.
		/// </summary>
		private double CheckMaxEnableFirmwareVersionFile(string PatternNameBinFile)
		{
			double maxVer = 0;
			try
			{
				DirectoryInfo di = new DirectoryInfo(@"BIN_FILE");
				FileInfo[] Files = di.GetFiles(PatternNameBinFile + "*.bin");
				double[] arr = new double[Files.Length];
				int count = 0;
				int startVerInd, VerInd;


				foreach (FileInfo fi in Files)
				{
					startVerInd = PatternNameBinFile.Length;
					VerInd = fi.Name.IndexOf('.') + 1;
					try
					{
						arr[count++] = Convert.ToDouble(fi.Name.Substring(startVerInd, VerInd - startVerInd)) / 100;
					}
					catch
					{
						break; // all files are not from valid format
					}
				}

				foreach (double item in arr)
				{
					if (item > maxVer) maxVer = item;
				}
			}
			catch
			{
				MessagePopUp("Problem reading/opening bin file for update.\n Check BIN_FILE directory");
			}
			return maxVer;
		}

		/// <summary>
		/// Modal, so it blocks the UI thread until dismissed; the message is then logged, which
		/// needs CommunicationMonitoringFile already assigned.
		/// </summary>
		public void MessagePopUp(string mess)
		{
			System.Windows.Forms.MessageBox.Show(mess, this.Text);
			CommunicationMonitoringFile.Write(mess + "\r");
		}

		/// <summary>
		/// Puts the device into its loader with "DL 777" and reconnects without checks. It then
		/// reads 16 bytes per "RF" request from address 0x5000 on as eight hex words, adds all of
		/// them into one sum and shows it in hex.
		/// </summary>
		private void ChekSum()
		{
			string ANS;
			SendCommand("EM 0", "*OK", out ANS, false);
			SendCommand("DL 777", true);
			ClosePort();
			OpenPortAndConnections(false);
			long sum = 0;
			string BlockStr;
			string[] Numbers = new string[8];

			Cursor.Current = Cursors.WaitCursor;
			for (int i = 0; i < 0x1B000; i += 16) // read the main program oly
			{
				BlockStr = (0x5000 + i).ToString("X");
				SendCommand("RF " + BlockStr, "*", out ANS, false);
				Numbers = ANS.Split(' ');

				sum += Convert.ToInt64(Numbers[0], 16);
				sum += Convert.ToInt64(Numbers[1], 16);
				sum += Convert.ToInt64(Numbers[2], 16);
				sum += Convert.ToInt64(Numbers[3], 16);
				sum += Convert.ToInt64(Numbers[4], 16);
				sum += Convert.ToInt64(Numbers[5], 16);
				sum += Convert.ToInt64(Numbers[6], 16);
				sum += Convert.ToInt64(Numbers[7], 16);

			}
			Cursor.Current = Cursors.Default;
			MessagePopUp("Checksum:" + sum.ToString("X"));
		}

		/// <summary>
		/// Writes BIN_FILE/<code>.bin through the loader from 0x5000, as ChekSum reads it back: each
		/// 16-byte block goes as "WF <address> <eight words>", a word's low byte first in the file.
		/// </summary>
		private void UpdateFirmware(string FirmwareNameCode)
		{
			string ANS;
			byte[] Bin;
			try
			{
				Bin = File.ReadAllBytes(Path.Combine("BIN_FILE", FirmwareNameCode + ".bin"));
			}
			catch
			{
				MessagePopUp("Problem reading/opening bin file for update.\n Check BIN_FILE directory");
				return;
			}
			// Only a device in normal mode is first switched into the loader and reconnected; one
			// already in loader mode is written to directly.
			if (CurrentDeviceAndMode == DeviceAndMode.WaterFlowMeterAP)
			{
				SendCommand("EM 0", "*OK", out ANS, false);
				SendCommand("DL 777", true);
				ClosePort();
				OpenPortAndConnections(false);
			}

			Cursor.Current = Cursors.WaitCursor;
			for (int i = 0; i < Bin.Length; i += 16)
			{
				string BlockStr = "WF " + (0x5000 + i).ToString("X");
				for (int k = i; k < i + 16; k += 2)
				{
					// Each word takes its high byte from the second file byte and its low byte
					// from the first, with 0xFF past the end of the file. Bytes 0x34 then 0x12
					// give "1234".
					BlockStr += " " + ((k + 1 < Bin.Length ? Bin[k + 1] : 0xFF) * 256 + (k < Bin.Length ? Bin[k] : 0xFF)).ToString("X4");
				}
				// The first rejected block stops the update there, without sending "DL 0".
				if (!SendCommand(BlockStr, "*OK", out ANS, false))
				{
					Cursor.Current = Cursors.Default;
					MessagePopUp("Firmware update failed at address " + (0x5000 + i).ToString("X"));
					return;
				}
			}
			// "DL 0" is sent only after every block has been accepted, and then the port is
			// closed.
			SendCommand("DL 0", "*OK", out ANS, false);
			ClosePort();
			Cursor.Current = Cursors.Default;
			MessagePopUp("Firmware update done");
		}

		private void Test1_Click(object sender, EventArgs e)
		{
			ChekSum();
		}

		private void helpDocumentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process p = new Process();
			p.EnableRaisingEvents = false;
			// The file name is relative to the working directory.
			p.StartInfo.FileName = "UserNotesWaterFlowMeter.pdf";
			p.Start();
		}

		private void newFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
		{
			StartUpdateDivice();
		}

		private void WaterFlowRateUnitsChanged(object sender, EventArgs e)
		{
			// Index 0 means litres and any other index gallons; the labels change with the next
			// parsed report.
			FlowMeterUnit = WaterFlowRateUnits.SelectedIndex == 0 ? LiterUnits : GallonUnits;
		}

		private void WaterTemperatureUnitsChanged(object sender, EventArgs e)
		{
			TemperatureUnit = WaterTemperatureUnits.SelectedIndex == 0 ? CelsiusUnit : FahrenheitUnit;
		}

		/// <summary>
		/// Clearing GraphsChartOpenned stops AddNewDataOnChart and the connect and disconnect paths
		/// from using GraphsChart.
		/// </summary>
		public void EnableOpenChartButton()
		{
			OpenChartButton.Enabled = true;
			GraphsChartOpenned = false;
		}

		private void Test2_Button_Click(object sender, System.EventArgs e)
		{
			// Each click adds another progress bar to the form and fills it in a tight loop on the
			// UI thread; i × 100 stays below int.MaxValue for every i used.
			ProgressBar Progress = new ProgressBar();
			this.Controls.Add(Progress);
			Progress.Location = new Point(40, 40);
			Progress.Size = new Size(40, 20);
			Progress.Maximum = 100;
			Progress.Minimum = 0;
			Progress.Show();
			Progress.Value = 0;
			for (int i = 0; i < 10000000; i++)
			{
				Progress.Value = ((i * 100) / 10000000);
			}
		}

	}
}
