namespace WaterMeter
{
	partial class Chart
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.myGraphControl = new ZedGraph.ZedGraphControl();
			this.SuspendLayout();
			// 
			// myGraphControl
			// 
			this.myGraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myGraphControl.Location = new System.Drawing.Point(0, 0);
			this.myGraphControl.Name = "myGraphControl";
			this.myGraphControl.Size = new System.Drawing.Size(600, 400);
			this.myGraphControl.TabIndex = 0;
			// 
			// Chart
			// 
			this.ClientSize = new System.Drawing.Size(600, 400);
			this.Controls.Add(this.myGraphControl);
			this.Name = "Chart";
			this.Text = "Graph";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Chart_FormClosed);
			this.ResumeLayout(false);
		}

		public ZedGraph.ZedGraphControl myGraphControl;
	}
}
