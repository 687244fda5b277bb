// Stand-in for what Mono leaves out: Mono declares SerialPort.DataReceived and never raises it.
// Compiled into the program; Program starts it under Mono only. A background thread raises the
// event as Windows does, through SerialPort's internal OnDataReceived, while bytes wait.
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
				while (true)
				{
					try
					{
						if (port.IsOpen && port.BytesToRead > 0) raise.Invoke(port, args);
					}
					catch
					{
					}
					Thread.Sleep(5);
				}
			});
			pump.IsBackground = true;
			pump.Start();
		}
	}
}
