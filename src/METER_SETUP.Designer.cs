namespace WaterMeter
{
    partial class METER_SETUP
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(METER_SETUP));
            this.SaveSettingButton = new System.Windows.Forms.Button();
            this.BaudRateChoice = new System.Windows.Forms.ComboBox();
            this.CalFactorGlobal = new System.Windows.Forms.TextBox();
            this.CalibrationFactor = new System.Windows.Forms.Label();
            this.WLname1 = new System.Windows.Forms.Label();
            this.WLname2 = new System.Windows.Forms.Label();
            this.WLname3 = new System.Windows.Forms.Label();
            this.WLname4 = new System.Windows.Forms.Label();
            this.WLname5 = new System.Windows.Forms.Label();
            this.CalFactor_UserWL_1 = new System.Windows.Forms.TextBox();
            this.CalFactor_UserWL_2 = new System.Windows.Forms.TextBox();
            this.CalFactor_UserWL_3 = new System.Windows.Forms.TextBox();
            this.CalFactor_UserWL_4 = new System.Windows.Forms.TextBox();
            this.CalFactor_UserWL_5 = new System.Windows.Forms.TextBox();
            this.CalFactor = new System.Windows.Forms.GroupBox();
            this.CriticalValue = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.CriticalHighWaterFlow = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.CriticalLowWaterFlow = new System.Windows.Forms.TextBox();
            this.GroupInsideMeter = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.COM_PortNameCombox = new System.Windows.Forms.ComboBox();
            this.COM_PortAutoSearch = new System.Windows.Forms.CheckBox();
            this.ComPortInformation = new System.Windows.Forms.Label();
            this.groupBox_TubingParameters = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxTubingDiameter = new System.Windows.Forms.TextBox();
            this.labelSysText = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labelSysValue = new System.Windows.Forms.Label();
            this.labelValueTubing = new System.Windows.Forms.Label();
            this.SaveTubingParametersButton = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxTubingLength = new System.Windows.Forms.TextBox();
            this.CalFactor.SuspendLayout();
            this.CriticalValue.SuspendLayout();
            this.GroupInsideMeter.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox_TubingParameters.SuspendLayout();
            this.SuspendLayout();
            // 
            // SaveSettingButton
            // 
            this.SaveSettingButton.Location = new System.Drawing.Point(6, 300);
            this.SaveSettingButton.Name = "SaveSettingButton";
            this.SaveSettingButton.Size = new System.Drawing.Size(82, 24);
            this.SaveSettingButton.TabIndex = 9;
            this.SaveSettingButton.Text = "Save Setting";
            this.SaveSettingButton.UseVisualStyleBackColor = true;
            this.SaveSettingButton.Click += new System.EventHandler(this.SaveSetting_Click);
            // 
            // BaudRateChoice
            // 
            this.BaudRateChoice.AccessibleDescription = "0";
            this.BaudRateChoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BaudRateChoice.FormattingEnabled = true;
            this.BaudRateChoice.Items.AddRange(new object[] {
            "4800",
            "9600",
            "19200",
            "38400",
            "115200"});
            this.BaudRateChoice.Location = new System.Drawing.Point(16, 19);
            this.BaudRateChoice.Name = "BaudRateChoice";
            this.BaudRateChoice.Size = new System.Drawing.Size(123, 21);
            this.BaudRateChoice.TabIndex = 10;
            this.BaudRateChoice.SelectedIndexChanged += new System.EventHandler(this.BaudRateChoice_SelectedIndexChanged);
            // 
            // CalFactorGlobal
            // 
            this.CalFactorGlobal.Location = new System.Drawing.Point(115, 16);
            this.CalFactorGlobal.Name = "CalFactorGlobal";
            this.CalFactorGlobal.Size = new System.Drawing.Size(124, 20);
            this.CalFactorGlobal.TabIndex = 1;
            this.CalFactorGlobal.Enter += new System.EventHandler(this.AnyTextBoxClicked);
            this.CalFactorGlobal.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // CalibrationFactor
            // 
            this.CalibrationFactor.AutoSize = true;
            this.CalibrationFactor.Location = new System.Drawing.Point(14, 19);
            this.CalibrationFactor.Name = "CalibrationFactor";
            this.CalibrationFactor.Size = new System.Drawing.Size(70, 13);
            this.CalibrationFactor.TabIndex = 11;
            this.CalibrationFactor.Text = "Global Factor";
            // 
            // WLname1
            // 
            this.WLname1.AutoSize = true;
            this.WLname1.Location = new System.Drawing.Point(13, 44);
            this.WLname1.Name = "WLname1";
            this.WLname1.Size = new System.Drawing.Size(96, 13);
            this.WLname1.TabIndex = 14;
            this.WLname1.Text = "Wavelength Name";
            // 
            // WLname2
            // 
            this.WLname2.AutoSize = true;
            this.WLname2.Location = new System.Drawing.Point(13, 71);
            this.WLname2.Name = "WLname2";
            this.WLname2.Size = new System.Drawing.Size(96, 13);
            this.WLname2.TabIndex = 15;
            this.WLname2.Text = "Wavelength Name";
            // 
            // WLname3
            // 
            this.WLname3.AutoSize = true;
            this.WLname3.Location = new System.Drawing.Point(13, 97);
            this.WLname3.Name = "WLname3";
            this.WLname3.Size = new System.Drawing.Size(96, 13);
            this.WLname3.TabIndex = 16;
            this.WLname3.Text = "Wavelength Name";
            // 
            // WLname4
            // 
            this.WLname4.AutoSize = true;
            this.WLname4.Location = new System.Drawing.Point(13, 123);
            this.WLname4.Name = "WLname4";
            this.WLname4.Size = new System.Drawing.Size(96, 13);
            this.WLname4.TabIndex = 17;
            this.WLname4.Text = "Wavelength Name";
            // 
            // WLname5
            // 
            this.WLname5.AutoSize = true;
            this.WLname5.Location = new System.Drawing.Point(13, 149);
            this.WLname5.Name = "WLname5";
            this.WLname5.Size = new System.Drawing.Size(96, 13);
            this.WLname5.TabIndex = 18;
            this.WLname5.Text = "Wavelength Name";
            // 
            // CalFactor_UserWL_1
            // 
            this.CalFactor_UserWL_1.Location = new System.Drawing.Point(115, 41);
            this.CalFactor_UserWL_1.Name = "CalFactor_UserWL_1";
            this.CalFactor_UserWL_1.Size = new System.Drawing.Size(124, 20);
            this.CalFactor_UserWL_1.TabIndex = 2;
            this.CalFactor_UserWL_1.Enter += new System.EventHandler(this.AnyTextBoxClicked);
            this.CalFactor_UserWL_1.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // CalFactor_UserWL_2
            // 
            this.CalFactor_UserWL_2.Location = new System.Drawing.Point(115, 68);
            this.CalFactor_UserWL_2.Name = "CalFactor_UserWL_2";
            this.CalFactor_UserWL_2.Size = new System.Drawing.Size(124, 20);
            this.CalFactor_UserWL_2.TabIndex = 3;
            this.CalFactor_UserWL_2.Enter += new System.EventHandler(this.AnyTextBoxClicked);
            this.CalFactor_UserWL_2.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // CalFactor_UserWL_3
            // 
            this.CalFactor_UserWL_3.Location = new System.Drawing.Point(115, 94);
            this.CalFactor_UserWL_3.Name = "CalFactor_UserWL_3";
            this.CalFactor_UserWL_3.Size = new System.Drawing.Size(124, 20);
            this.CalFactor_UserWL_3.TabIndex = 4;
            this.CalFactor_UserWL_3.Enter += new System.EventHandler(this.AnyTextBoxClicked);
            this.CalFactor_UserWL_3.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // CalFactor_UserWL_4
            // 
            this.CalFactor_UserWL_4.Location = new System.Drawing.Point(115, 120);
            this.CalFactor_UserWL_4.Name = "CalFactor_UserWL_4";
            this.CalFactor_UserWL_4.Size = new System.Drawing.Size(124, 20);
            this.CalFactor_UserWL_4.TabIndex = 5;
            this.CalFactor_UserWL_4.Enter += new System.EventHandler(this.AnyTextBoxClicked);
            this.CalFactor_UserWL_4.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // CalFactor_UserWL_5
            // 
            this.CalFactor_UserWL_5.Location = new System.Drawing.Point(115, 146);
            this.CalFactor_UserWL_5.Name = "CalFactor_UserWL_5";
            this.CalFactor_UserWL_5.Size = new System.Drawing.Size(124, 20);
            this.CalFactor_UserWL_5.TabIndex = 6;
            this.CalFactor_UserWL_5.Enter += new System.EventHandler(this.AnyTextBoxClicked);
            this.CalFactor_UserWL_5.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // CalFactor
            // 
            this.CalFactor.Controls.Add(this.CalibrationFactor);
            this.CalFactor.Controls.Add(this.CalFactorGlobal);
            this.CalFactor.Controls.Add(this.WLname1);
            this.CalFactor.Controls.Add(this.WLname2);
            this.CalFactor.Controls.Add(this.CalFactor_UserWL_5);
            this.CalFactor.Controls.Add(this.WLname3);
            this.CalFactor.Controls.Add(this.CalFactor_UserWL_4);
            this.CalFactor.Controls.Add(this.WLname4);
            this.CalFactor.Controls.Add(this.CalFactor_UserWL_3);
            this.CalFactor.Controls.Add(this.WLname5);
            this.CalFactor.Controls.Add(this.CalFactor_UserWL_2);
            this.CalFactor.Controls.Add(this.CalFactor_UserWL_1);
            this.CalFactor.Location = new System.Drawing.Point(6, 11);
            this.CalFactor.Name = "CalFactor";
            this.CalFactor.Size = new System.Drawing.Size(254, 178);
            this.CalFactor.TabIndex = 29;
            this.CalFactor.TabStop = false;
            this.CalFactor.Text = "User Calibration Factors (0.0002 - 1.9999)";
            // 
            // CriticalValue
            // 
            this.CriticalValue.Controls.Add(this.label2);
            this.CriticalValue.Controls.Add(this.label1);
            this.CriticalValue.Controls.Add(this.label5);
            this.CriticalValue.Controls.Add(this.CriticalHighWaterFlow);
            this.CriticalValue.Controls.Add(this.label7);
            this.CriticalValue.Controls.Add(this.CriticalLowWaterFlow);
            this.CriticalValue.Location = new System.Drawing.Point(6, 195);
            this.CriticalValue.Name = "CriticalValue";
            this.CriticalValue.Size = new System.Drawing.Size(254, 99);
            this.CriticalValue.TabIndex = 30;
            this.CriticalValue.TabStop = false;
            this.CriticalValue.Text = "Water Flow  Rate (0.001 -  100)(Liter/minute)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(134, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(48, 13);
            this.label2.TabIndex = 30;
            this.label2.Text = "Liter/min";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(134, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 13);
            this.label1.TabIndex = 29;
            this.label1.Text = "Liter/min";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(120, 13);
            this.label5.TabIndex = 28;
            this.label5.Text = "Critical High Water Flow";
            // 
            // CriticalHighWaterFlow
            // 
            this.CriticalHighWaterFlow.Location = new System.Drawing.Point(9, 71);
            this.CriticalHighWaterFlow.Name = "CriticalHighWaterFlow";
            this.CriticalHighWaterFlow.Size = new System.Drawing.Size(124, 20);
            this.CriticalHighWaterFlow.TabIndex = 8;
            this.CriticalHighWaterFlow.Enter += new System.EventHandler(this.AnyTextBoxClicked);
            this.CriticalHighWaterFlow.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 16);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(118, 13);
            this.label7.TabIndex = 26;
            this.label7.Text = "Critical Low Water Flow";
            // 
            // CriticalLowWaterFlow
            // 
            this.CriticalLowWaterFlow.Location = new System.Drawing.Point(9, 32);
            this.CriticalLowWaterFlow.Name = "CriticalLowWaterFlow";
            this.CriticalLowWaterFlow.Size = new System.Drawing.Size(124, 20);
            this.CriticalLowWaterFlow.TabIndex = 7;
            this.CriticalLowWaterFlow.Enter += new System.EventHandler(this.AnyTextBoxClicked);
            this.CriticalLowWaterFlow.Leave += new System.EventHandler(this.TextBoxLeave);
            // 
            // GroupInsideMeter
            // 
            this.GroupInsideMeter.Controls.Add(this.SaveSettingButton);
            this.GroupInsideMeter.Controls.Add(this.CalFactor);
            this.GroupInsideMeter.Controls.Add(this.groupBox4);
            this.GroupInsideMeter.Controls.Add(this.CriticalValue);
            this.GroupInsideMeter.Enabled = false;
            this.GroupInsideMeter.Location = new System.Drawing.Point(2, 2);
            this.GroupInsideMeter.Name = "GroupInsideMeter";
            this.GroupInsideMeter.Size = new System.Drawing.Size(270, 390);
            this.GroupInsideMeter.TabIndex = 31;
            this.GroupInsideMeter.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.BaudRateChoice);
            this.groupBox4.Location = new System.Drawing.Point(6, 330);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(255, 46);
            this.groupBox4.TabIndex = 52;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Meter COM port Baud Rate ( next turn on)";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.COM_PortNameCombox);
            this.groupBox3.Controls.Add(this.COM_PortAutoSearch);
            this.groupBox3.Controls.Add(this.ComPortInformation);
            this.groupBox3.Location = new System.Drawing.Point(2, 398);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(270, 75);
            this.groupBox3.TabIndex = 51;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "COM Port  options (On PC)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(3, 18);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(119, 13);
            this.label3.TabIndex = 47;
            this.label3.Text = "Current connection:";
            // 
            // COM_PortNameCombox
            // 
            this.COM_PortNameCombox.FormattingEnabled = true;
            this.COM_PortNameCombox.Location = new System.Drawing.Point(6, 45);
            this.COM_PortNameCombox.Name = "COM_PortNameCombox";
            this.COM_PortNameCombox.Size = new System.Drawing.Size(81, 21);
            this.COM_PortNameCombox.TabIndex = 11;
            this.COM_PortNameCombox.SelectedIndexChanged += new System.EventHandler(this.COM_PortAutoSearchSetingChange);
            // 
            // COM_PortAutoSearch
            // 
            this.COM_PortAutoSearch.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.COM_PortAutoSearch.Location = new System.Drawing.Point(177, 49);
            this.COM_PortAutoSearch.Name = "COM_PortAutoSearch";
            this.COM_PortAutoSearch.Size = new System.Drawing.Size(83, 17);
            this.COM_PortAutoSearch.TabIndex = 12;
            this.COM_PortAutoSearch.Text = "COM AUTO";
            this.COM_PortAutoSearch.UseVisualStyleBackColor = true;
            this.COM_PortAutoSearch.CheckedChanged += new System.EventHandler(this.COM_PortAutoSearchSetingChange);
            // 
            // ComPortInformation
            // 
            this.ComPortInformation.AutoSize = true;
            this.ComPortInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.ComPortInformation.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ComPortInformation.Location = new System.Drawing.Point(119, 18);
            this.ComPortInformation.Name = "ComPortInformation";
            this.ComPortInformation.Size = new System.Drawing.Size(142, 13);
            this.ComPortInformation.TabIndex = 46;
            this.ComPortInformation.Text = "COM  AT 000000 BAUD";
            // 
            // groupBox_TubingParameters
            // 
            this.groupBox_TubingParameters.Controls.Add(this.label9);
            this.groupBox_TubingParameters.Controls.Add(this.textBoxTubingDiameter);
            this.groupBox_TubingParameters.Controls.Add(this.labelSysText);
            this.groupBox_TubingParameters.Controls.Add(this.label4);
            this.groupBox_TubingParameters.Controls.Add(this.labelSysValue);
            this.groupBox_TubingParameters.Controls.Add(this.labelValueTubing);
            this.groupBox_TubingParameters.Controls.Add(this.SaveTubingParametersButton);
            this.groupBox_TubingParameters.Controls.Add(this.label8);
            this.groupBox_TubingParameters.Controls.Add(this.textBoxTubingLength);
            this.groupBox_TubingParameters.Location = new System.Drawing.Point(2, 478);
            this.groupBox_TubingParameters.Name = "groupBox_TubingParameters";
            this.groupBox_TubingParameters.Size = new System.Drawing.Size(269, 104);
            this.groupBox_TubingParameters.TabIndex = 52;
            this.groupBox_TubingParameters.TabStop = false;
            this.groupBox_TubingParameters.Text = "User Tubing Parameters";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 58);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(112, 13);
            this.label9.TabIndex = 35;
            this.label9.Text = "Internal Diameter (mm)";
            // 
            // textBoxTubingDiameter
            // 
            this.textBoxTubingDiameter.Location = new System.Drawing.Point(9, 74);
            this.textBoxTubingDiameter.Name = "textBoxTubingDiameter";
            this.textBoxTubingDiameter.Size = new System.Drawing.Size(124, 20);
            this.textBoxTubingDiameter.TabIndex = 34;
            // 
            // labelSysText
            // 
            this.labelSysText.AutoSize = true;
            this.labelSysText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelSysText.ForeColor = System.Drawing.SystemColors.MenuHighlight;
            this.labelSysText.Location = new System.Drawing.Point(122, 16);
            this.labelSysText.Name = "labelSysText";
            this.labelSysText.Size = new System.Drawing.Size(85, 13);
            this.labelSysText.TabIndex = 33;
            this.labelSysText.Text = "Total Volume:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(145, 73);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 13);
            this.label4.TabIndex = 32;
            this.label4.Text = "Volume(L):";
            // 
            // labelSysValue
            // 
            this.labelSysValue.AutoSize = true;
            this.labelSysValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.labelSysValue.ForeColor = System.Drawing.SystemColors.Highlight;
            this.labelSysValue.Location = new System.Drawing.Point(207, 16);
            this.labelSysValue.Name = "labelSysValue";
            this.labelSysValue.Size = new System.Drawing.Size(53, 13);
            this.labelSysValue.TabIndex = 31;
            this.labelSysValue.Text = "000.00L";
            this.labelSysValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelValueTubing
            // 
            this.labelValueTubing.AutoSize = true;
            this.labelValueTubing.Location = new System.Drawing.Point(212, 73);
            this.labelValueTubing.Name = "labelValueTubing";
            this.labelValueTubing.Size = new System.Drawing.Size(40, 13);
            this.labelValueTubing.TabIndex = 30;
            this.labelValueTubing.Text = "000.00";
            // 
            // SaveTubingParametersButton
            // 
            this.SaveTubingParametersButton.Location = new System.Drawing.Point(143, 47);
            this.SaveTubingParametersButton.Name = "SaveTubingParametersButton";
            this.SaveTubingParametersButton.Size = new System.Drawing.Size(82, 24);
            this.SaveTubingParametersButton.TabIndex = 29;
            this.SaveTubingParametersButton.Text = "Save";
            this.SaveTubingParametersButton.UseVisualStyleBackColor = true;
            this.SaveTubingParametersButton.Click += new System.EventHandler(this.SaveTubingParametersButton_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(6, 19);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(84, 13);
            this.label8.TabIndex = 28;
            this.label8.Text = "Total Length (m)";
            // 
            // textBoxTubingLength
            // 
            this.textBoxTubingLength.Location = new System.Drawing.Point(9, 35);
            this.textBoxTubingLength.Name = "textBoxTubingLength";
            this.textBoxTubingLength.Size = new System.Drawing.Size(124, 20);
            this.textBoxTubingLength.TabIndex = 8;
            // 
            // METER_SETUP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(280, 587);
            this.Controls.Add(this.groupBox_TubingParameters);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.GroupInsideMeter);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "METER_SETUP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SETUP";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.METER_SETUP_FormClosing);
            this.CalFactor.ResumeLayout(false);
            this.CalFactor.PerformLayout();
            this.CriticalValue.ResumeLayout(false);
            this.CriticalValue.PerformLayout();
            this.GroupInsideMeter.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox_TubingParameters.ResumeLayout(false);
            this.groupBox_TubingParameters.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button SaveSettingButton;
        private System.Windows.Forms.ComboBox BaudRateChoice;
        private System.Windows.Forms.TextBox CalFactorGlobal;
        private System.Windows.Forms.Label CalibrationFactor;
        private System.Windows.Forms.Label WLname1;
        private System.Windows.Forms.Label WLname2;
        private System.Windows.Forms.Label WLname3;
        private System.Windows.Forms.Label WLname4;
        private System.Windows.Forms.Label WLname5;
        private System.Windows.Forms.TextBox CalFactor_UserWL_1;
        private System.Windows.Forms.TextBox CalFactor_UserWL_2;
        private System.Windows.Forms.TextBox CalFactor_UserWL_3;
        private System.Windows.Forms.TextBox CalFactor_UserWL_4;
        private System.Windows.Forms.TextBox CalFactor_UserWL_5;
        private System.Windows.Forms.GroupBox CalFactor;
        private System.Windows.Forms.GroupBox CriticalValue;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox CriticalHighWaterFlow;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox CriticalLowWaterFlow;
        private System.Windows.Forms.GroupBox GroupInsideMeter;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox COM_PortNameCombox;
        private System.Windows.Forms.CheckBox COM_PortAutoSearch;
        private System.Windows.Forms.Label ComPortInformation;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox_TubingParameters;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxTubingLength;
        private System.Windows.Forms.Button SaveTubingParametersButton;
        private System.Windows.Forms.Label labelSysValue;
        private System.Windows.Forms.Label labelValueTubing;
        private System.Windows.Forms.Label labelSysText;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxTubingDiameter;

    }
}
