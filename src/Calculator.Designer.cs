namespace WaterMeter
{
	partial class Calculator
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
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.T_InBox = new System.Windows.Forms.TextBox();
			this.T_OutBox = new System.Windows.Forms.TextBox();
			this.FlowBox = new System.Windows.Forms.TextBox();
			this.CalculateButton = new System.Windows.Forms.Button();
			this.PowerResult = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(110, 20);
			this.label1.Text = "T In (°C)";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(110, 20);
			this.label2.Text = "T Out (°C)";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 75);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(110, 20);
			this.label3.Text = "Flow (Liter/min)";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(12, 145);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(110, 20);
			this.label4.Text = "Power";
			// 
			// T_InBox
			// 
			this.T_InBox.Location = new System.Drawing.Point(130, 12);
			this.T_InBox.Name = "T_InBox";
			this.T_InBox.Size = new System.Drawing.Size(110, 20);
			this.T_InBox.TabIndex = 0;
			// 
			// T_OutBox
			// 
			this.T_OutBox.Location = new System.Drawing.Point(130, 42);
			this.T_OutBox.Name = "T_OutBox";
			this.T_OutBox.Size = new System.Drawing.Size(110, 20);
			this.T_OutBox.TabIndex = 1;
			// 
			// FlowBox
			// 
			this.FlowBox.Location = new System.Drawing.Point(130, 72);
			this.FlowBox.Name = "FlowBox";
			this.FlowBox.Size = new System.Drawing.Size(110, 20);
			this.FlowBox.TabIndex = 2;
			// 
			// CalculateButton
			// 
			this.CalculateButton.Location = new System.Drawing.Point(130, 105);
			this.CalculateButton.Name = "CalculateButton";
			this.CalculateButton.Size = new System.Drawing.Size(110, 26);
			this.CalculateButton.TabIndex = 3;
			this.CalculateButton.Text = "Calculate";
			this.CalculateButton.UseVisualStyleBackColor = true;
			this.CalculateButton.Click += new System.EventHandler(this.CalculateButton_Click);
			// 
			// PowerResult
			// 
			this.PowerResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.PowerResult.Location = new System.Drawing.Point(130, 142);
			this.PowerResult.Name = "PowerResult";
			this.PowerResult.Size = new System.Drawing.Size(110, 24);
			this.PowerResult.Text = "0.0W";
			// 
			// Calculator
			// 
			this.ClientSize = new System.Drawing.Size(256, 180);
			this.Controls.Add(this.PowerResult);
			this.Controls.Add(this.CalculateButton);
			this.Controls.Add(this.FlowBox);
			this.Controls.Add(this.T_OutBox);
			this.Controls.Add(this.T_InBox);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "Calculator";
			this.Text = "Power Calculator";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox T_InBox;
		private System.Windows.Forms.TextBox T_OutBox;
		private System.Windows.Forms.TextBox FlowBox;
		private System.Windows.Forms.Button CalculateButton;
		private System.Windows.Forms.Label PowerResult;
	}
}
