namespace WaterMeter
{
	partial class About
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
			this.ManufactureLabel = new System.Windows.Forms.Label();
			this.ProductLabel = new System.Windows.Forms.Label();
			this.AboutText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// ManufactureLabel
			// 
			this.ManufactureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
			this.ManufactureLabel.ForeColor = System.Drawing.Color.DodgerBlue;
			this.ManufactureLabel.Location = new System.Drawing.Point(12, 9);
			this.ManufactureLabel.Name = "ManufactureLabel";
			this.ManufactureLabel.Size = new System.Drawing.Size(260, 20);
			// 
			// ProductLabel
			// 
			this.ProductLabel.Location = new System.Drawing.Point(12, 31);
			this.ProductLabel.Name = "ProductLabel";
			this.ProductLabel.Size = new System.Drawing.Size(260, 20);
			// 
			// AboutText
			// 
			this.AboutText.Location = new System.Drawing.Point(12, 55);
			this.AboutText.Name = "AboutText";
			this.AboutText.Size = new System.Drawing.Size(260, 60);
			// 
			// About
			// 
			this.ClientSize = new System.Drawing.Size(284, 121);
			this.Controls.Add(this.AboutText);
			this.Controls.Add(this.ProductLabel);
			this.Controls.Add(this.ManufactureLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "About";
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.Label ManufactureLabel;
		private System.Windows.Forms.Label ProductLabel;
		private System.Windows.Forms.Label AboutText;
	}
}
