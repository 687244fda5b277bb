/*
 * Shows Main's five shared static curves on a ZedGraph pane, each colored and added once when the
 * window is built, so readings that Main appends to those lines appear here. ResetChart empties
 * the same shared lines and raises Main's first-point flag. Closing the window calls back into
 * Main through the stored reference.
 */
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;

namespace WaterMeter
{
	public partial class Chart : Form
	{
		/// <summary>
		/// Kept only so the close handler can reach this Main instance.
		/// </summary>
		private Main m_Main;

		/// <summary>
		/// The pane shows Main's five static lines, which AddNewDataOnChart fills.
		/// </summary>
		public Chart(Main main)
		{
			m_Main = main;
			InitializeComponent();
			GraphPane pane = myGraphControl.GraphPane;
			pane.Title.IsVisible = false;
			pane.XAxis.Title.Text = "Time (s)";
			pane.YAxis.Title.Text = "Value";
			Main.PowerLine.Color = Color.Red;
			Main.FlowRateLine.Color = Color.Blue;
			Main.TempInLine.Color = Color.Green;
			Main.TempOutLine.Color = Color.Orange;
			Main.TempDeltaLine.Color = Color.Purple;
			pane.CurveList.Add(Main.PowerLine);
			pane.CurveList.Add(Main.FlowRateLine);
			pane.CurveList.Add(Main.TempInLine);
			pane.CurveList.Add(Main.TempOutLine);
			pane.CurveList.Add(Main.TempDeltaLine);
			// Recomputes axis ranges for the curves just added.
			pane.AxisChange();
		}

		/// <summary>
		/// Clears the lines; time starts again at the next reading.
		/// </summary>
		public void ResetChart()
		{
			Main.PowerLine.Clear();
			Main.FlowRateLine.Clear();
			Main.TempInLine.Clear();
			Main.TempOutLine.Clear();
			Main.TempDeltaLine.Clear();
			Main.FirstPointFlag = true;
		}

		private void Chart_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Lets Main offer the chart button again once this window has closed.
			m_Main.EnableOpenChartButton();
		}
	}
}
