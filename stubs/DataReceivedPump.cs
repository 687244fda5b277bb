// Stand-in for what Mono leaves out: Mono declares SerialPort.DataReceived and never raises it.
// Compiled into the program; Program starts it under Mono only. A background thread raises the
// event as Windows does, through SerialPort's internal OnDataReceived, when the same count of bytes
// has waited unread over ten checks in a row (50 ms), so that replies that SendCommand reads at once,
// even a quick run of replies of one length, are left to it.
using System.IO.Ports;
using System.Reflection;
using System.Threading;

namespace WaterMeter
{
	static class DataReceivedPump
	{
		public static void Start(SerialPort port)
		{
			BindingFlags internals = BindingFlags.Instance | BindingFlags.NonPublic;
			MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", internals, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
			object[] args = { typeof(SerialDataReceivedEventArgs).GetConstructor(internals, null, new[] { typeof(SerialData) }, null).Invoke(new object[] { SerialData.Chars }) };
			Thread pump = new Thread(() =>
			{
				int last = 0, same = 0;
				while (true)
				{
					try
					{
						int waiting = port.IsOpen ? port.BytesToRead : 0;
						same = waiting > 0 && waiting == last ? same + 1 : 0;
						if (same >= 10) raise.Invoke(port, args);
						last = waiting;
					}
					catch
					{
						last = 0;
					}
					Thread.Sleep(5);
				}
			});
			pump.IsBackground = true;
			pump.Start();
		}
	}
}
