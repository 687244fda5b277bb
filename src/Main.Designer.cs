namespace WaterMeter
{
	partial class Main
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
			this.SerialPortStatusButton = new System.Windows.Forms.Button();
			this.COM_PortCurrent = new System.IO.Ports.SerialPort(this.components);
			this.T_IN = new System.Windows.Forms.Label();
			this.T_OUT = new System.Windows.Forms.Label();
			this.FLOW_RATE = new System.Windows.Forms.Label();
			this.POWER_W = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.D_TEMP = new System.Windows.Forms.Label();
			this.dTemp = new System.Windows.Forms.Label();
			this.valSTDev = new System.Windows.Forms.Label();
			this.labelStdDev = new System.Windows.Forms.Label();
			this.TemperatureOffsetButton = new System.Windows.Forms.Button();
			this.OpenChartButton = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.AverageNumb = new System.Windows.Forms.ComboBox();
			this.Average = new System.Windows.Forms.Label();
			this.FlowErrorMessage = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.WaveLength = new System.Windows.Forms.ComboBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.SensorNameBanner = new System.Windows.Forms.Label();
			this.Main_Menu = new System.Windows.Forms.MenuStrip();
			this.utilsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.textTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.calculatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.setupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpDocumentToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.Test1_Button = new System.Windows.Forms.Button();
			this.WaterTemperatureGroup = new System.Windows.Forms.GroupBox();
			this.WaterTemperatureUnits = new System.Windows.Forms.ComboBox();
			this.OffsetGroup = new System.Windows.Forms.GroupBox();
			this.SaveCurrentOffset = new System.Windows.Forms.Button();
			this.TemperatureOffset = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.WaterFlowRateGroup = new System.Windows.Forms.GroupBox();
			this.WaterFlowRateUnits = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.SensorNumberBanner = new System.Windows.Forms.Label();
			this.Test2_Button = new System.Windows.Forms.Button();
			this.BeforeDelayTempLabel = new System.Windows.Forms.Label();
			this.DelaySizeLabel = new System.Windows.Forms.Label();
			this.PresentFreqLabel = new System.Windows.Forms.Label();
			this.AverageFlowLabel = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox_Development = new System.Windows.Forms.GroupBox();
			this.label_OVER = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.Main_Menu.SuspendLayout();
			this.WaterTemperatureGroup.SuspendLayout();
			this.OffsetGroup.SuspendLayout();
			this.WaterFlowRateGroup.SuspendLayout();
			this.groupBox_Development.SuspendLayout();
			this.SuspendLayout();
			// 
			// SerialPortStatusButton
			// 
			resources.ApplyResources(this.SerialPortStatusButton, "SerialPortStatusButton");
			this.SerialPortStatusButton.Name = "SerialPortStatusButton";
			this.SerialPortStatusButton.UseVisualStyleBackColor = true;
			this.SerialPortStatusButton.Click += new System.EventHandler(this.OpenCloseCOMport);
			// 
			// COM_PortCurrent
			// 
			this.COM_PortCurrent.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.COM_PORT__DataReceived);
			// 
			// T_IN
			// 
			resources.ApplyResources(this.T_IN, "T_IN");
			this.T_IN.Name = "T_IN";
			// 
			// T_OUT
			// 
			resources.ApplyResources(this.T_OUT, "T_OUT");
			this.T_OUT.Name = "T_OUT";
			// 
			// FLOW_RATE
			// 
			resources.ApplyResources(this.FLOW_RATE, "FLOW_RATE");
			this.FLOW_RATE.Name = "FLOW_RATE";
			// 
			// POWER_W
			// 
			resources.ApplyResources(this.POWER_W, "POWER_W");
			this.POWER_W.Name = "POWER_W";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// D_TEMP
			// 
			resources.ApplyResources(this.D_TEMP, "D_TEMP");
			this.D_TEMP.Name = "D_TEMP";
			// 
			// dTemp
			// 
			resources.ApplyResources(this.dTemp, "dTemp");
			this.dTemp.Name = "dTemp";
			// 
			// valSTDev
			// 
			resources.ApplyResources(this.valSTDev, "valSTDev");
			this.valSTDev.Name = "valSTDev";
			// 
			// labelStdDev
			// 
			resources.ApplyResources(this.labelStdDev, "labelStdDev");
			this.labelStdDev.Name = "labelStdDev";
			// 
			// TemperatureOffsetButton
			// 
			this.TemperatureOffsetButton.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.TemperatureOffsetButton, "TemperatureOffsetButton");
			this.TemperatureOffsetButton.Name = "TemperatureOffsetButton";
			this.TemperatureOffsetButton.UseVisualStyleBackColor = false;
			this.TemperatureOffsetButton.Click += new System.EventHandler(this.Offset_Click);
			// 
			// OpenChartButton
			// 
			resources.ApplyResources(this.OpenChartButton, "OpenChartButton");
			this.OpenChartButton.Name = "OpenChartButton";
			this.OpenChartButton.UseVisualStyleBackColor = true;
			this.OpenChartButton.Click += new System.EventHandler(this.OpenChart_Click);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.Name = "label8";
			// 
			// AverageNumb
			// 
			resources.ApplyResources(this.AverageNumb, "AverageNumb");
			this.AverageNumb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.AverageNumb.FormattingEnabled = true;
			this.AverageNumb.Items.AddRange(new object[] {
			resources.GetString("AverageNumb.Items"),
			resources.GetString("AverageNumb.Items1"),
			resources.GetString("AverageNumb.Items2"),
			resources.GetString("AverageNumb.Items3"),
			resources.GetString("AverageNumb.Items4")});
			this.AverageNumb.Name = "AverageNumb";
			this.AverageNumb.TextChanged += new System.EventHandler(this.AverageChange);
			// 
			// Average
			// 
			resources.ApplyResources(this.Average, "Average");
			this.Average.Name = "Average";
			// 
			// FlowErrorMessage
			// 
			resources.ApplyResources(this.FlowErrorMessage, "FlowErrorMessage");
			this.FlowErrorMessage.ForeColor = System.Drawing.Color.Red;
			this.FlowErrorMessage.Name = "FlowErrorMessage";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// WaveLength
			// 
			resources.ApplyResources(this.WaveLength, "WaveLength");
			this.WaveLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.WaveLength.FormattingEnabled = true;
			this.WaveLength.Name = "WaveLength";
			this.WaveLength.SelectedIndexChanged += new System.EventHandler(this.WaveLengthChange);
			// 
			// pictureBox1
			// 
			this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// SensorNameBanner
			// 
			resources.ApplyResources(this.SensorNameBanner, "SensorNameBanner");
			this.SensorNameBanner.ForeColor = System.Drawing.Color.DodgerBlue;
			this.SensorNameBanner.Name = "SensorNameBanner";
			// 
			// Main_Menu
			// 
			resources.ApplyResources(this.Main_Menu, "Main_Menu");
			this.Main_Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.utilsToolStripMenuItem,
			this.setupToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.Main_Menu.Name = "Main_Menu";
			// 
			// utilsToolStripMenuItem
			// 
			this.utilsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.textTerminalToolStripMenuItem,
			this.calculatorToolStripMenuItem});
			this.utilsToolStripMenuItem.Name = "utilsToolStripMenuItem";
			resources.ApplyResources(this.utilsToolStripMenuItem, "utilsToolStripMenuItem");
			// 
			// textTerminalToolStripMenuItem
			// 
			this.textTerminalToolStripMenuItem.Name = "textTerminalToolStripMenuItem";
			resources.ApplyResources(this.textTerminalToolStripMenuItem, "textTerminalToolStripMenuItem");
			this.textTerminalToolStripMenuItem.Click += new System.EventHandler(this.TextTerminal_Click);
			// 
			// calculatorToolStripMenuItem
			// 
			this.calculatorToolStripMenuItem.Name = "calculatorToolStripMenuItem";
			resources.ApplyResources(this.calculatorToolStripMenuItem, "calculatorToolStripMenuItem");
			this.calculatorToolStripMenuItem.Click += new System.EventHandler(this.SimulationCalculator_Click);
			// 
			// setupToolStripMenuItem
			// 
			this.setupToolStripMenuItem.Name = "setupToolStripMenuItem";
			resources.ApplyResources(this.setupToolStripMenuItem, "setupToolStripMenuItem");
			this.setupToolStripMenuItem.Click += new System.EventHandler(this.METER_SETUP_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.helpDocumentToolStripMenuItem,
			this.newFirmwareToolStripMenuItem,
			this.aboutToolStripMenuItem1});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
			// 
			// helpDocumentToolStripMenuItem
			// 
			this.helpDocumentToolStripMenuItem.Name = "helpDocumentToolStripMenuItem";
			resources.ApplyResources(this.helpDocumentToolStripMenuItem, "helpDocumentToolStripMenuItem");
			this.helpDocumentToolStripMenuItem.Click += new System.EventHandler(this.helpDocumentToolStripMenuItem_Click);
			// 
			// newFirmwareToolStripMenuItem
			// 
			this.newFirmwareToolStripMenuItem.Name = "newFirmwareToolStripMenuItem";
			resources.ApplyResources(this.newFirmwareToolStripMenuItem, "newFirmwareToolStripMenuItem");
			this.newFirmwareToolStripMenuItem.Click += new System.EventHandler(this.newFirmwareToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem1
			// 
			this.aboutToolStripMenuItem1.Name = "aboutToolStripMenuItem1";
			resources.ApplyResources(this.aboutToolStripMenuItem1, "aboutToolStripMenuItem1");
			this.aboutToolStripMenuItem1.Click += new System.EventHandler(this.About_Click);
			// 
			// Test1_Button
			// 
			resources.ApplyResources(this.Test1_Button, "Test1_Button");
			this.Test1_Button.Name = "Test1_Button";
			this.Test1_Button.UseVisualStyleBackColor = true;
			this.Test1_Button.Click += new System.EventHandler(this.Test1_Click);
			// 
			// WaterTemperatureGroup
			// 
			this.WaterTemperatureGroup.Controls.Add(this.WaterTemperatureUnits);
			this.WaterTemperatureGroup.Controls.Add(this.OffsetGroup);
			this.WaterTemperatureGroup.Controls.Add(this.dTemp);
			this.WaterTemperatureGroup.Controls.Add(this.label6);
			this.WaterTemperatureGroup.Controls.Add(this.T_IN);
			this.WaterTemperatureGroup.Controls.Add(this.T_OUT);
			this.WaterTemperatureGroup.Controls.Add(this.label1);
			this.WaterTemperatureGroup.Controls.Add(this.label2);
			this.WaterTemperatureGroup.Controls.Add(this.D_TEMP);
			resources.ApplyResources(this.WaterTemperatureGroup, "WaterTemperatureGroup");
			this.WaterTemperatureGroup.Name = "WaterTemperatureGroup";
			this.WaterTemperatureGroup.TabStop = false;
			// 
			// WaterTemperatureUnits
			// 
			resources.ApplyResources(this.WaterTemperatureUnits, "WaterTemperatureUnits");
			this.WaterTemperatureUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.WaterTemperatureUnits.FormattingEnabled = true;
			this.WaterTemperatureUnits.Items.AddRange(new object[] {
			resources.GetString("WaterTemperatureUnits.Items"),
			resources.GetString("WaterTemperatureUnits.Items1")});
			this.WaterTemperatureUnits.Name = "WaterTemperatureUnits";
			this.WaterTemperatureUnits.SelectedIndexChanged += new System.EventHandler(this.WaterTemperatureUnitsChanged);
			// 
			// OffsetGroup
			// 
			this.OffsetGroup.Controls.Add(this.SaveCurrentOffset);
			this.OffsetGroup.Controls.Add(this.TemperatureOffsetButton);
			this.OffsetGroup.Controls.Add(this.TemperatureOffset);
			this.OffsetGroup.Controls.Add(this.label8);
			resources.ApplyResources(this.OffsetGroup, "OffsetGroup");
			this.OffsetGroup.Name = "OffsetGroup";
			this.OffsetGroup.TabStop = false;
			// 
			// SaveCurrentOffset
			// 
			this.SaveCurrentOffset.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.SaveCurrentOffset, "SaveCurrentOffset");
			this.SaveCurrentOffset.Name = "SaveCurrentOffset";
			this.SaveCurrentOffset.UseVisualStyleBackColor = false;
			this.SaveCurrentOffset.Click += new System.EventHandler(this.SaveCurrentOffset_Click);
			// 
			// TemperatureOffset
			// 
			resources.ApplyResources(this.TemperatureOffset, "TemperatureOffset");
			this.TemperatureOffset.Name = "TemperatureOffset";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// WaterFlowRateGroup
			// 
			this.WaterFlowRateGroup.Controls.Add(this.WaterFlowRateUnits);
			this.WaterFlowRateGroup.Controls.Add(this.FLOW_RATE);
			this.WaterFlowRateGroup.Controls.Add(this.label4);
			resources.ApplyResources(this.WaterFlowRateGroup, "WaterFlowRateGroup");
			this.WaterFlowRateGroup.Name = "WaterFlowRateGroup";
			this.WaterFlowRateGroup.TabStop = false;
			// 
			// WaterFlowRateUnits
			// 
			resources.ApplyResources(this.WaterFlowRateUnits, "WaterFlowRateUnits");
			this.WaterFlowRateUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.WaterFlowRateUnits.FormattingEnabled = true;
			this.WaterFlowRateUnits.Items.AddRange(new object[] {
			resources.GetString("WaterFlowRateUnits.Items"),
			resources.GetString("WaterFlowRateUnits.Items1")});
			this.WaterFlowRateUnits.Name = "WaterFlowRateUnits";
			this.WaterFlowRateUnits.SelectedIndexChanged += new System.EventHandler(this.WaterFlowRateUnitsChanged);
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// SensorNumberBanner
			// 
			resources.ApplyResources(this.SensorNumberBanner, "SensorNumberBanner");
			this.SensorNumberBanner.ForeColor = System.Drawing.Color.DodgerBlue;
			this.SensorNumberBanner.Name = "SensorNumberBanner";
			// 
			// Test2_Button
			// 
			resources.ApplyResources(this.Test2_Button, "Test2_Button");
			this.Test2_Button.Name = "Test2_Button";
			this.Test2_Button.UseVisualStyleBackColor = true;
			this.Test2_Button.Click += new System.EventHandler(this.Test2_Button_Click);
			// 
			// BeforeDelayTempLabel
			// 
			resources.ApplyResources(this.BeforeDelayTempLabel, "BeforeDelayTempLabel");
			this.BeforeDelayTempLabel.Name = "BeforeDelayTempLabel";
			// 
			// DelaySizeLabel
			// 
			resources.ApplyResources(this.DelaySizeLabel, "DelaySizeLabel");
			this.DelaySizeLabel.Name = "DelaySizeLabel";
			// 
			// PresentFreqLabel
			// 
			resources.ApplyResources(this.PresentFreqLabel, "PresentFreqLabel");
			this.PresentFreqLabel.Name = "PresentFreqLabel";
			// 
			// AverageFlowLabel
			// 
			resources.ApplyResources(this.AverageFlowLabel, "AverageFlowLabel");
			this.AverageFlowLabel.Name = "AverageFlowLabel";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.Name = "label7";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// groupBox_Development
			// 
			this.groupBox_Development.Controls.Add(this.AverageFlowLabel);
			this.groupBox_Development.Controls.Add(this.Test2_Button);
			this.groupBox_Development.Controls.Add(this.label10);
			this.groupBox_Development.Controls.Add(this.BeforeDelayTempLabel);
			this.groupBox_Development.Controls.Add(this.label9);
			this.groupBox_Development.Controls.Add(this.Test1_Button);
			this.groupBox_Development.Controls.Add(this.DelaySizeLabel);
			this.groupBox_Development.Controls.Add(this.label7);
			this.groupBox_Development.Controls.Add(this.PresentFreqLabel);
			this.groupBox_Development.Controls.Add(this.label5);
			resources.ApplyResources(this.groupBox_Development, "groupBox_Development");
			this.groupBox_Development.Name = "groupBox_Development";
			this.groupBox_Development.TabStop = false;
			// 
			// label_OVER
			// 
			resources.ApplyResources(this.label_OVER, "label_OVER");
			this.label_OVER.ForeColor = System.Drawing.Color.Red;
			this.label_OVER.Name = "label_OVER";
			// 
			// Main
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label_OVER);
			this.Controls.Add(this.groupBox_Development);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.SensorNumberBanner);
			this.Controls.Add(this.WaterFlowRateGroup);
			this.Controls.Add(this.WaterTemperatureGroup);
			this.Controls.Add(this.Main_Menu);
			this.Controls.Add(this.OpenChartButton);
			this.Controls.Add(this.SensorNameBanner);
			this.Controls.Add(this.WaveLength);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.FlowErrorMessage);
			this.Controls.Add(this.AverageNumb);
			this.Controls.Add(this.Average);
			this.Controls.Add(this.labelStdDev);
			this.Controls.Add(this.valSTDev);
			this.Controls.Add(this.POWER_W);
			this.Controls.Add(this.SerialPortStatusButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.Main_Menu;
			this.MaximizeBox = false;
			this.Name = "Main";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainWind_Closing);
			this.Load += new System.EventHandler(this.MainWind_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.Main_Menu.ResumeLayout(false);
			this.Main_Menu.PerformLayout();
			this.WaterTemperatureGroup.ResumeLayout(false);
			this.WaterTemperatureGroup.PerformLayout();
			this.OffsetGroup.ResumeLayout(false);
			this.OffsetGroup.PerformLayout();
			this.WaterFlowRateGroup.ResumeLayout(false);
			this.WaterFlowRateGroup.PerformLayout();
			this.groupBox_Development.ResumeLayout(false);
			this.groupBox_Development.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Button SerialPortStatusButton;
		public System.IO.Ports.SerialPort COM_PortCurrent;
		public System.Windows.Forms.Label T_IN;
		private System.Windows.Forms.Label T_OUT;
		private System.Windows.Forms.Label FLOW_RATE;
		private System.Windows.Forms.Label POWER_W;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label D_TEMP;
		private System.Windows.Forms.Label dTemp;
		private System.Windows.Forms.Label valSTDev;
		private System.Windows.Forms.Label labelStdDev;
		private System.Windows.Forms.Button TemperatureOffsetButton;
		private System.Windows.Forms.Button OpenChartButton;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox AverageNumb;
		private System.Windows.Forms.Label Average;
		private System.Windows.Forms.Label FlowErrorMessage;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox WaveLength;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label SensorNameBanner;
		private System.Windows.Forms.ToolStripMenuItem utilsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem textTerminalToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem calculatorToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem setupToolStripMenuItem;
		private System.Windows.Forms.MenuStrip Main_Menu;
		private System.Windows.Forms.Button Test1_Button;
		private System.Windows.Forms.ToolStripMenuItem helpDocumentToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newFirmwareToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem1;
		private System.Windows.Forms.GroupBox WaterTemperatureGroup;
		private System.Windows.Forms.GroupBox WaterFlowRateGroup;
		private System.Windows.Forms.GroupBox OffsetGroup;
		private System.Windows.Forms.Label TemperatureOffset;
		private System.Windows.Forms.ComboBox WaterFlowRateUnits;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox WaterTemperatureUnits;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label SensorNumberBanner;
		private System.Windows.Forms.Button SaveCurrentOffset;
		private System.Windows.Forms.Button Test2_Button;
		private System.Windows.Forms.Label BeforeDelayTempLabel;
		private System.Windows.Forms.Label DelaySizeLabel;
		private System.Windows.Forms.Label PresentFreqLabel;
		private System.Windows.Forms.Label AverageFlowLabel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox groupBox_Development;
		private System.Windows.Forms.Label label_OVER;
	}
}
