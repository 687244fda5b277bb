namespace WaterMeter
{
	partial class TextTerminal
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
			this.ReceiveFromCOM = new System.Windows.Forms.TextBox();
			this.SendToCOM = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// ReceiveFromCOM
			// 
			this.ReceiveFromCOM.Location = new System.Drawing.Point(20, 20);
			this.ReceiveFromCOM.Multiline = true;
			this.ReceiveFromCOM.Name = "ReceiveFromCOM";
			this.ReceiveFromCOM.ReadOnly = true;
			this.ReceiveFromCOM.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.ReceiveFromCOM.Size = new System.Drawing.Size(360, 150);
			this.ReceiveFromCOM.TabIndex = 1;
			// 
			// SendToCOM
			// 
			this.SendToCOM.Location = new System.Drawing.Point(20, 190);
			this.SendToCOM.Multiline = true;
			this.SendToCOM.Name = "SendToCOM";
			this.SendToCOM.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.SendToCOM.Size = new System.Drawing.Size(360, 150);
			this.SendToCOM.TabIndex = 0;
			// 
			// TextTerminal
			// 
			this.ClientSize = new System.Drawing.Size(400, 360);
			this.Controls.Add(this.SendToCOM);
			this.Controls.Add(this.ReceiveFromCOM);
			this.Name = "TextTerminal";
			this.Text = "Terminal";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TextTerminal_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		public System.Windows.Forms.TextBox ReceiveFromCOM;
		public System.Windows.Forms.TextBox SendToCOM;
	}
}
