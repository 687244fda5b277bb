using System;
using System.Windows.Forms;

namespace WaterMeter
{
	public partial class Calculator : Form
	{
		/// <summary>
		/// Takes Main's label texts as shown, such as "77.000°F" or "0.53 Gallon/min", and fills
		/// the fields in °C and Liter/min.
		/// </summary>
		public Calculator(string TempIn, string TempOut, string FlowRate)
		{
			InitializeComponent();
			T_InBox.Text = Celsius(TempIn);
			T_OutBox.Text = Celsius(TempOut);
			FlowBox.Text = FlowRate.Trim();
			if (FlowBox.Text.EndsWith("Gallon/min"))
			{
				FlowBox.Text = (Convert.ToDouble(FlowBox.Text.Replace("Gallon/min", "")) * 3.785411784).ToString("0.00");
			}
			FlowBox.Text = FlowBox.Text.Replace("Liter/min", "").Trim();
		}

		private static string Celsius(string Temp)
		{
			if (Temp.EndsWith("°F"))
			{
				return ((Convert.ToDouble(Temp.Replace("°F", "")) - 32) / 1.8).ToString("0.000");
			}
			return Temp.Replace("°C", "");
		}

		/// <summary>
		/// CalcPower takes the flow in grams per second, so litres per minute are scaled by 1000 / 60.
		/// </summary>
		private void CalculateButton_Click(object sender, EventArgs e)
		{
			double TempIn, TempOut, FlowRate;
			try
			{
				TempIn = Convert.ToDouble(T_InBox.Text);
				TempOut = Convert.ToDouble(T_OutBox.Text);
				FlowRate = Convert.ToDouble(FlowBox.Text);
			}
			catch
			{
				MessageBox.Show("Invalid number", Text);
				return;
			}
			PowerResult.Text = Main.CalcPower(TempIn, TempOut, FlowRate * 1000 / 60).ToString("0.0") + "W";
		}
	}
}
