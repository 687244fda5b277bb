/*
 * Runs the program on its own STA thread inside a fresh temporary folder, with a python meter
 * script serving the COM1 port. The constructor points XDG_DATA_HOME and the working folder at
 * that folder and writes a manual COM1 port choice, so Start must come after it for the program to
 * read them. A WinForms timer on the program's thread answers each visible message box, records
 * its text, and picks up Main once no box is open. Tests then reach controls through Ui, Get, Text
 * and Click, which run on that thread, and Dispose closes the program and meter and removes the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WaterMeter.Tests
{
	/// <summary>
	/// Runs the program as Program starts it, in a fresh working folder, against the stand-in
	/// meter. A timer on the program's thread closes each message box with Answer and keeps its text.
	/// </summary>
	public sealed class App : IDisposable
	{
		/// <summary>
		/// Found by walking up from the test binary folder until a folder holding stubs/meter.py is
		/// reached.
		/// </summary>
		public static readonly string Root = FindRoot();
		/// <summary>
		/// The program writes DateLog.csv and RS232.log here; it lies outside Dir, so the logs
		/// outlive Dispose and tests read them after closing.
		/// </summary>
		public static readonly string Logs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "WaterFlowMeterApp");
		/// <summary>
		/// Unique per App; Dispose deletes it with all its contents.
		/// </summary>
		public readonly string Dir = Path.Combine(Path.GetTempPath(), "wfm-" + Guid.NewGuid().ToString("N"));
		public readonly List<string> Messages = new List<string>();
		/// <summary>
		/// Result given to each message box the timer closes; tests change it before a click that
		/// asks a question.
		/// </summary>
		public DialogResult Answer = DialogResult.Yes;
		public Main Main;
		private readonly string OldDir = Environment.CurrentDirectory;
		private Process Meter;
		private Thread UiThread;

		/// <summary>
		/// A null meterArgs starts no meter; workDir replaces Dir as the working folder, though the
		/// data folder and ini still go under Dir.
		/// </summary>
		public App(string meterArgs = "", string workDir = null)
		{
			Directory.CreateDirectory(Dir);
			Environment.CurrentDirectory = workDir ?? Dir;
			// The program reads its COM_PORT.ini under this folder, so the file written next,
			// first line MANUAL and second COM1, sets COM1 as a manual choice.
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Dir, "data"));
			string ini = Path.Combine(Dir, "data", "Mivelin Optronics", "WaterFlowMeterApp", "COM_PORT.ini");
			Directory.CreateDirectory(Path.GetDirectoryName(ini));
			File.WriteAllText(ini, "MANUAL\nCOM1\n");
			if (meterArgs != null) StartMeter(meterArgs);
		}

		static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "stubs", "meter.py"))) dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			return dir;
		}

		public void StartMeter(string args)
		{
			StopMeter();
			// Runs python3 meter.py with readings.txt and the extra arguments in the working
			// folder, then blocks until a COM1 entry appears there, the name the ports open.
			Meter = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", "meter.py") + "\" \"" + Path.Combine(Root, "stubs", "readings.txt") + "\" " + args) { UseShellExecute = false, WorkingDirectory = Environment.CurrentDirectory });
			Until(() => File.Exists("COM1"));
		}

		public void StopMeter()
		{
			// With no meter running there is nothing to stop, so StartMeter can always call this
			// first.
			if (Meter == null) return;
			Meter.Kill();
			Meter.WaitForExit();
			Meter = null;
			// Removing COM1 makes the next StartMeter wait for a fresh entry instead of seeing the
			// old one.
			File.Delete("COM1");
		}

		/// <summary>
		/// Starts the program's entry point on its own thread and waits until Load has finished.
		/// </summary>
		public App Start()
		{
			// The timer is made on the new thread before the entry point runs, so it ticks inside
			// Application.Run and inside each modal message box loop on that thread.
			UiThread = new Thread(() =>
			{
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = 50;
				timer.Tick += (s, e) => CloseMessageBoxes();
				timer.Start();
				// Invokes the program's real entry point, so the Mono pump starts as in a normal
				// run; it returns once Main closes.
				typeof(Main).Assembly.EntryPoint.Invoke(null, null);
				timer.Dispose();
			});
			UiThread.SetApartmentState(ApartmentState.STA);
			UiThread.Start();
			// Allows 30 s instead of the default 15 s.
			Until(() => Main != null, 30);
			return this;
		}

		void CloseMessageBoxes()
		{
			bool none = true;
			// Copied with ToList because setting DialogResult closes the box and changes OpenForms
			// during the loop.
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
			{
				// Mono's message box is found by its type name, and its text is read from the
				// private msgbox_text field.
				if (form.GetType().Name == "MessageBoxForm" && form.Visible)
				{
					lock (Messages) Messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
					// Setting DialogResult on a modal form closes it with that result.
					form.DialogResult = Answer;
					none = false;
				}
			}
			// Main is taken only on a tick with no box open, so startup messages are answered and
			// recorded before Start returns.
			if (none && Main == null) Main = Application.OpenForms.OfType<Main>().FirstOrDefault(f => f.Visible);
		}

		public bool Said(string text)
		{
			// Substring match over every message so far; locked because the timer adds on the
			// program's thread while tests read on theirs.
			lock (Messages) return Messages.Any(m => m.Contains(text));
		}

		public void Ui(Action action)
		{
			// Invoke runs the action on Main's thread and blocks until it ends, rethrowing any
			// exception here.
			Main.Invoke(action);
		}

		public T Ui<T>(Func<T> func)
		{
			return (T)Main.Invoke(func);
		}

		public static T Field<T>(object owner, string name)
		{
			// Looks up an instance field, private or public, by exact name on the owner's runtime
			// type.
			return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
		}

		public T Get<T>(string field)
		{
			return Field<T>(Main, field);
		}

		/// <summary>
		/// Everything the text terminal has shown: each frame sent and each line received.
		/// </summary>
		public string Terminal()
		{
			return Ui(() => Get<TextTerminal>("TextTerm").ReceiveFromCOM.Text);
		}

		public string Text(string field)
		{
			return Ui(() => Get<Control>(field).Text);
		}

		public void Click(string field)
		{
			Ui(() =>
			{
				object item = Get<object>(field);
				// Anything not a Button is cast to a ToolStripItem, so other types fail the cast.
				if (item is Button) ((Button)item).PerformClick(); else ((ToolStripItem)item).PerformClick();
			});
		}

		public static void Until(Func<bool> condition, int seconds = 15)
		{
			Stopwatch watch = Stopwatch.StartNew();
			// Polls every 50 ms; with the default 15 s a condition that stays false throws
			// TimeoutException after about 300 checks.
			while (!condition())
			{
				if (watch.Elapsed.TotalSeconds > seconds) throw new TimeoutException("condition not met in " + seconds + " s");
				Thread.Sleep(50);
			}
		}

		public void UntilUi(Func<bool> condition, int seconds = 15)
		{
			// Each poll runs the condition on the program's thread, since it reads controls.
			Until(() => Ui(condition), seconds);
		}

		public void Dispose()
		{
			// Closing Main ends Application.Run so the UI thread can finish; the join waits at
			// most 20 s.
			if (Main != null) Ui(() => Main.Close());
			if (UiThread != null) UiThread.Join(20000);
			StopMeter();
			// The working folder goes back before Dir is deleted, since Dir may be the current
			// folder.
			Environment.CurrentDirectory = OldDir;
			Directory.Delete(Dir, true);
		}
	}
}
