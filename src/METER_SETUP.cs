/*
 * Lets the user view and change meter settings through the serial link held by Main, and also the
 * PC-side COM port choice. The constructor loads the stored port setup. When connected, it stops
 * continuous mode and queries the meter for calibration factors, flow limits, baud rate, user
 * wavelengths and tubing data. Numeric boxes are checked on Leave against the text saved on Enter,
 * and only in-range changes set the two flags that SaveSetting_Click and SetsParameters consume.
 * Wavelength reads and writes select each user wavelength with "WI" and then select the previously
 * active one again when the calls succeed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;


namespace WaterMeter
{
    public partial class METER_SETUP : Form
    {
        /// <summary>
        /// Main form that owns the serial exchange; every meter command in this form goes through
        /// it.
        /// </summary>
        private Main m_WMT;
        /// <summary>
        /// Text a box held when it got focus, set by AnyTextBoxClicked and used by TextBoxLeave
        /// both to compare against and to put back on bad input. One field serves all boxes, since
        /// only one has focus at a time.
        /// </summary>
        private String OldStringInChangedTextBox = "1.000";
        /// <summary>
        /// Set by TextBoxLeave when a calibration box changes to an in-range value. Cleared after a
        /// successful "HC", when the user declines the change, or on any exception in
        /// SetsParameters.
        /// </summary>
        private bool CalibrationFactorWasChanged = false;
        /// <summary>
        /// Same lifecycle as the calibration flag, but for the two flow-rate boxes.
        /// </summary>
        private bool CriticalValueWasChanged = false;

        /// <summary>
        /// SP is only read here for its port name and baud rate. When ConnecOn is false, the meter
        /// group stays disabled as set in the designer and no command is sent.
        /// </summary>
        public METER_SETUP(Main WMT, ref System.IO.Ports.SerialPort SP, Boolean ConnecOn)
        {
            m_WMT = WMT;
            InitializeComponent();

            // The handlers are detached while the stored setup is loaded into the controls, so
            // setting Checked and SelectedIndex below does not write the same values straight back
            // through WriteCOMportSetup.
            COM_PortAutoSearch.CheckedChanged -= COM_PortAutoSearchSetingChange;
            COM_PortNameCombox.SelectedIndexChanged -= COM_PortAutoSearchSetingChange;
            ComPortInformation.Text = "COM  AT 000000 BAUD";
            COM_PortNameCombox.Items.Clear();
            COM_PortNameCombox.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());

            Boolean IsCOMAuto;
            String ComPortName;
            m_WMT.ReadCOMportSetup(out IsCOMAuto, out ComPortName);
            COM_PortAutoSearch.Checked = IsCOMAuto;
            int index = 0;
            try
            {
                // IndexOf gives -1 when the stored name is not among the ports now present, and
                // index -1 leaves the list with no selection.
                index = COM_PortNameCombox.Items.IndexOf(ComPortName);
            }
            catch
            {
                index = 0;
            }
            COM_PortNameCombox.SelectedIndex = index;
            COM_PortAutoSearch.CheckedChanged += COM_PortAutoSearchSetingChange;
            COM_PortNameCombox.SelectedIndexChanged += COM_PortAutoSearchSetingChange;
            // The manual port choice is editable only when auto search is off;
            // COM_PortAutoSearchSetingChange keeps the same rule.
            COM_PortNameCombox.Enabled = !COM_PortAutoSearch.Checked;

            if (ConnecOn)
            {
                Double Koeff = 0;
                String reply;
                Main.typCriticalWaterFlow CriticalWaterFlow;

                // read the status of the water meter and update the setup form with the proper values
                GroupInsideMeter.Enabled = true;
                ComPortInformation.Text = SP.PortName + " AT " + SP.BaudRate.ToString() + " BAUD\r";
                // Continuous mode is stopped before the query commands below are sent.
                m_WMT.ContinuousModeManagement(Main.ContinuousMode.Stop);
                
                m_WMT.SendCommand("CQ", "*", out reply);
                // Takes the six characters that follow the first one of the "CQ" reply, so the
                // reply must be at least seven characters long or Substring throws here, outside
                // any try.
                Koeff = m_WMT.ReturnANSdouble(reply.Substring(1, 6));
                m_WMT.SendCommand("CV", "*", out reply);
                CriticalWaterFlow.Min = Convert.ToDouble(reply);

                // The shown limits come from ReadCriticalValueWaterFlow and use three decimals, so
                // 0.5 shows as 0.500.
                CriticalWaterFlow = m_WMT.ReadCriticalValueWaterFlow();
                CriticalLowWaterFlow.Text = CriticalWaterFlow.Min.ToString("0.000");
                CriticalHighWaterFlow.Text = CriticalWaterFlow.Max.ToString("0.000");
                // With older firmware the high box is disabled, and SetsParameters then sends only
                // "CV" with the low value.
                if (m_WMT.FirmWareVersion < m_WMT.FW_VerWithMaxFlowRate)
                {
                    CriticalHighWaterFlow.Enabled = false;
                }

                m_WMT.SendCommand("BD", "*", out reply);
                BaudRateChoice.Text = reply;

                CalFactorGlobal.Text = Koeff.ToString("0.0000");

                // All five rows start blank and hidden; WaveLengthNames reveals only as many as
                // the meter reports.
                WLname1.Text = "";
                WLname2.Text = "";
                WLname3.Text = "";
                WLname4.Text = "";
                WLname5.Text = "";
                CalFactor_UserWL_1.Visible = false;
                CalFactor_UserWL_2.Visible = false;
                CalFactor_UserWL_3.Visible = false;
                CalFactor_UserWL_4.Visible = false;
                CalFactor_UserWL_5.Visible = false;
                WaveLengthNames();
                SaveSettingButton.Enabled = true;

                // Firmware without "PM" hides the tubing group and shrinks the form by its height
                // so no blank strip remains.
                if (m_WMT.FirmWareVersion < m_WMT.FW_VerWithCommandPM)
                {
                    groupBox_TubingParameters.Visible = false;
                    SaveTubingParametersButton.Enabled = false;
                    this.Height = this.Height - groupBox_TubingParameters.Size.Height;
                }
                else
                {
                    CalculateAndShowValumes();
                }
            }
        }


        private void METER_SETUP_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Sends, for example, "BD 9600" and expects "*9600" back; per the group caption, the new
        /// rate applies at the meter's next power-on.
        /// </summary>
        private void BaudRateChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_WMT.SendCommand("BD " + Convert.ToInt32(BaudRateChoice.Text).ToString("0"), "*" + BaudRateChoice.Text);
        }

        /// <summary>
        /// Reads tubing data with "PM" and, in development mode, "PMDV", then shows the derived
        /// volumes. Only the development-mode block sets the return value, so a swallowed parse
        /// failure in the "PM" part still allows true.
        /// </summary>
        private Boolean CalculateAndShowValumes()
        {
            if (m_WMT.SendCommand("PM", "*", out string reply))
            {
                // A reply containing "No" hides the tubing group and shrinks the form, the same as
                // for firmware without "PM".
                if (reply.Contains("No"))
                {
                    groupBox_TubingParameters.Visible = false;
                    SaveTubingParametersButton.Enabled = false;
                    this.Height = this.Height - groupBox_TubingParameters.Size.Height;
                }
                else
                {
                    try
                    {
                        // The reply holds length and diameter as two integers in thousandths;
                        // "12500 6000" shows as 12.500 m and 6.000 mm.
                        string[] pieces = reply.Split(' ');
                        UInt32 LengthTubing = Convert.ToUInt32(pieces[0]);
                        UInt32 DiameterTubing = Convert.ToUInt32(pieces[1]);
                        Double LengthTubingDOUBLE = (Double)LengthTubing / 1000;
                        Double DiameterTubingDOUBLE = (Double)DiameterTubing / 1000;
                        textBoxTubingLength.Text = LengthTubingDOUBLE.ToString("0.000");
                        textBoxTubingDiameter.Text = DiameterTubingDOUBLE.ToString("0.000");

                        // Cylinder volume in liters: the diameter in mm becomes a radius in
                        // meters, which is squared and multiplied by pi and the length in meters
                        // to give cubic meters, then by 1000 to give liters. For 6 mm and 12.5 m:
                        // 3.14159 × 0.003² × 12.5 × 1000 ≈ 0.35.
                        Double ValumeTubingValue = 3.14159 * (DiameterTubingDOUBLE / 1000 / 2 * (DiameterTubingDOUBLE / 1000 / 2)) * LengthTubingDOUBLE * 1000;
                        labelValueTubing.Text = ValumeTubingValue.ToString("0.00");
                        groupBox_TubingParameters.Visible = true;
                        SaveTubingParametersButton.Enabled = true;
                    }
                    catch
                    {
                    }
                }
            }

            try
            {
                if (m_WMT.DevelopmentModeEn)
                {
                    // The first token of the "PMDV" reply is dropped; the next three are read as
                    // display volume, tubing diameter and tubing length.
                    m_WMT.SendCommand("PMDV", "*", out string tempStr);
                    int index = tempStr.IndexOf(' ');
                    tempStr = tempStr.Substring(index + 1);
                    string[] PMDVparameters = tempStr.Split(' ');

                    Double DisplayVolume = Convert.ToDouble(PMDVparameters[0]);
                    Double TubingDiameterDouble = Convert.ToDouble(PMDVparameters[1]);
                    Double TubingLengthtDouble = Convert.ToDouble(PMDVparameters[2]);

                    // This volume replaces the label set from the "PM" reply and is added to the
                    // display volume to give the total.
                    Double ValumeTubingValue = 3.14159 * (TubingDiameterDouble / 2 * (TubingDiameterDouble / 2)) * TubingLengthtDouble * 1000;
                    labelValueTubing.Text = ValumeTubingValue.ToString("0.00");

                    Double TotalVolume = DisplayVolume + ValumeTubingValue;
                    labelSysText.Visible = true;
                    labelSysValue.Visible = true;
                    // The "0.00L" format appends a literal L, so 1.2 shows as "1.20L".
                    labelSysValue.Text = TotalVolume.ToString("0.00L");
                }
                else
                {
                    // Outside development mode the total volume line is hidden.
                    labelSysText.Visible = false;
                    labelSysValue.Visible = false;
                }
                return true;
            }
            catch
            {
                return false;
            }
        }



        /// <summary>
        /// Validates the box that just lost focus. The first three letters of the control's name
        /// choose the range: "Cal" boxes take 0.0002 to 1.9999 and "Cri" boxes take 0.001 to 100.
        /// An unchanged value is accepted without a range check.
        /// </summary>
        private void TextBoxLeave(object sender, EventArgs e)
        {
            Boolean Error = false;
            Double oldValue = 0;
            Double newValue = 0;

            // sanity check
            try
            {
                // If either conversion fails, an error is marked, and whatever did not parse stays
                // 0.
                oldValue = Convert.ToDouble(OldStringInChangedTextBox);
                newValue = Convert.ToDouble(((TextBox)sender).Text);
            }
            catch
            {
                Error = true;
            }

            Double MinValue = 0;
            Double MaxValue = 0;
            Boolean CalibrationFactorIsChanged = false;
            Boolean CriticalValueIsChanged = false;

            // The control's name, not its reference, picks the range, so renaming a box changes
            // its validation. Any other prefix leaves the range at 0 to 0.
            switch (((TextBox)sender).Name.Substring(0, 3))
            {
                case "Cal":
                    MinValue = 0.0002;
                    MaxValue = 1.9999;
                    CalibrationFactorIsChanged = true;
                    break;

                case "Cri":
                    MinValue = 0.001;
                    MaxValue = 100;
                    CriticalValueIsChanged = true;
                    break;
                default:
                    break;
            }

            // Example: with old "1.000", a new "2.5" in a "Cal" box falls outside 0.0002..1.9999,
            // so the message shows and "1.000" is put back. A new "0.95" sets
            // CalibrationFactorWasChanged instead.
            if (oldValue != newValue)
            {
                if ((newValue > MaxValue) || (newValue < MinValue))
                {
                    Error = true;
                }
                else
                {
                    // we can save setting to the water meter.
                    if (CalibrationFactorIsChanged)
                    {
                        CalibrationFactorWasChanged = true;
                    }

                    if (CriticalValueIsChanged)
                    {
                        CriticalValueWasChanged = true;
                    }
                 
                }
            }

            if (Error)
            {
                // On error the user is told, and the box gets back the text it held on Enter.
                m_WMT.MessagePopUp("Invalid number or wrong number");
                ((TextBox)sender).Text = OldStringInChangedTextBox;
            }

            ((TextBox)sender).Enter += new EventHandler(AnyTextBoxClicked);  // restore Enter handler which was removed when Textbox.text was changed
        }


        /// <summary>
        /// Removes itself so that later Enter events on this box cannot overwrite the saved text
        /// until TextBoxLeave adds it back. It then records the current text as the baseline for
        /// TextBoxLeave.
        /// </summary>
        private void AnyTextBoxClicked(object sender, EventArgs e)
        {
            ((TextBox)sender).Enter -= new EventHandler(AnyTextBoxClicked);    // this activity not traceable so remove it
            OldStringInChangedTextBox = ((TextBox)sender).Text;                  // this line save old string 
        }


        /// <summary>
        /// Sends changed values through SetsParameters, then sends "HC" and expects "*OK" if either
        /// flag is still set. A declined calibration change therefore does not stop a flow-rate
        /// change from reaching "HC". Both flags are cleared only on success; otherwise they stay
        /// set, so the next click tries again.
        /// </summary>
        private void SaveSetting_Click(object sender, EventArgs e)
        {
            SetsParameters();

            if (CriticalValueWasChanged | CalibrationFactorWasChanged)
            {
                if (m_WMT.SendCommand("HC", "*OK"))
                {
                    m_WMT.MessagePopUp("Saved");
                    CalibrationFactorWasChanged = false;
                    CriticalValueWasChanged = false;
                }
                else
                {
                    m_WMT.MessagePopUp("Not Saved");
                }
            }
            else
            {
                // The flags are clear when nothing changed, and also after SetsParameters cleared
                // them on a declined prompt or an exception.
                m_WMT.MessagePopUp("No Change");
            }
        }


        /// <summary>
        /// Writes the changed settings to the meter but does not send "HC". Any exception in the
        /// block clears both flags, so SaveSetting_Click then reports "No Change".
        /// </summary>
        private void SetsParameters()
        {
            double temp = 0;
            String ReplySt;
            bool ProceedWithCV = true;
            bool ProceedWithCQ = true;
            Main.typCriticalWaterFlow CriticalLowHighValues;
            try
            {
                if (CriticalValueWasChanged)
                {
                    // Older firmware takes only the low limit, scaled to thousandths, so 0.5 L/min
                    // becomes "CV500".
                    if (m_WMT.FirmWareVersion < m_WMT.FW_VerWithMaxFlowRate)
                    {
                        temp = Convert.ToDouble(CriticalLowWaterFlow.Text);
                        ReplySt = Math.Round(temp * 1000).ToString();
                        m_WMT.SendCommand("CV" + ReplySt, "*");
                    }
                    else
                    {
                        CriticalLowHighValues.Min = Convert.ToDouble(CriticalLowWaterFlow.Text);
                        CriticalLowHighValues.Max = Convert.ToDouble(CriticalHighWaterFlow.Text);
                        // Equal limits also count as low above high. Declining clears the flag, so
                        // neither the write nor "HC" happens for flow rates.
                        if (CriticalLowHighValues.Min >= CriticalLowHighValues.Max)
                        {
                            DialogResult Dr = MessageBox.Show("Critical value low more than high. Change?", "Set new values", MessageBoxButtons.YesNo);
                            if (Dr != DialogResult.Yes)
                            {
                                CriticalValueWasChanged = false;
                                ProceedWithCV = false;
                            }
                        }

                        if (ProceedWithCV)
                        {
                            m_WMT.WriteCriticalValueWaterFlow(CriticalLowHighValues);
                        }
                    }
                }


                if (CalibrationFactorWasChanged)
                {
                    DialogResult dr;
                    // Only an explicit No cancels; the flag is cleared so "HC" is not sent for
                    // this change.
                    dr = MessageBox.Show("Are you sure you want to change Calibration Factor?", "Warning", MessageBoxButtons.YesNo);
                    if (dr == DialogResult.No)
                    {
                        CalibrationFactorWasChanged = false;
                        ProceedWithCQ = false;
                    }

                    if (ProceedWithCQ)
                    {
                        temp = Convert.ToDouble(CalFactorGlobal.Text);
                        // Factors go to the meter as integers in ten-thousandths, so 0.9876
                        // becomes "CQ 1 9876". Math.Round rounds midpoints to even by default.
                        ReplySt = Math.Round(temp * 10000).ToString();
                        m_WMT.SendCommand("CQ 1 " + ReplySt, "* ");


                        char[] delimiterChars = { ' ' };
                        // The active wavelength is read first so it can be selected again after
                        // the user factors are written.
                        m_WMT.SendCommand("AW", "*DISCRETE ", out ReplySt);
                        // Drops the first two tokens of the "AW" reply, the second being the
                        // active wavelength. What remains is the list of user wavelength names.
                        int Ind = ReplySt.IndexOf(' ');
                        ReplySt = ReplySt.Substring(Ind + 1);
                        Ind = ReplySt.IndexOf(' ');
                        // If no space follows the active wavelength token, IndexOf gives -1 and
                        // Substring throws; control then lands in the catch, which clears both
                        // flags.
                        String ActiveWaveLength = ReplySt.Substring(0, Ind);
                        ReplySt = ReplySt.Substring(Ind + 1);
                        ReplySt = m_WMT.RemoveSpaces(ReplySt);
                        // Splitting with a count of 5 yields at most five names, with the fifth
                        // holding any remainder, and at least one element for any string.
                        string[] WavelengthNames = ReplySt.Split(delimiterChars, 5);  // 5 wave lengths maximum
                        int UserWaveLength = WavelengthNames.Length;

                        // Each user wavelength is selected with "WI n" before its factor is
                        // written with "CQ 2", and the active one is selected again after. The
                        // boxes are read in the same order as the names shown.
                        if (UserWaveLength > 0)
                        {
                            m_WMT.SendCommand("WI 1", "*");
                            temp = Convert.ToDouble(CalFactor_UserWL_1.Text);
                            ReplySt = Math.Round(temp * 10000).ToString();
                            m_WMT.SendCommand("CQ 2 " + ReplySt, "* ");
                        }

                        if (UserWaveLength > 1)
                        {
                            m_WMT.SendCommand("WI 2", "*");
                            temp = Convert.ToDouble(CalFactor_UserWL_2.Text);
                            ReplySt = Math.Round(temp * 10000).ToString();
                            m_WMT.SendCommand("CQ 2 " + ReplySt, "* ");
                        }

                        if (UserWaveLength > 2)
                        {
                            m_WMT.SendCommand("WI 3", "*");
                            temp = Convert.ToDouble(CalFactor_UserWL_3.Text);
                            ReplySt = Math.Round(temp * 10000).ToString();
                            m_WMT.SendCommand("CQ 2 " + ReplySt, "* ");
                        }

                        if (UserWaveLength > 3)
                        {
                            m_WMT.SendCommand("WI 4", "*");
                            temp = Convert.ToDouble(CalFactor_UserWL_4.Text);
                            ReplySt = Math.Round(temp * 10000).ToString();
                            m_WMT.SendCommand("CQ 2 " + ReplySt, "* ");
                        }

                        if (UserWaveLength > 4)
                        {
                            m_WMT.SendCommand("WI 5", "*");
                            temp = Convert.ToDouble(CalFactor_UserWL_5.Text);
                            ReplySt = Math.Round(temp * 10000).ToString();
                            m_WMT.SendCommand("CQ 2 " + ReplySt, "* ");
                        }
                        m_WMT.SendCommand("WI " + ActiveWaveLength, "*");    // restore  WL
                    }
                }
            }
            catch
            {
                CriticalValueWasChanged = false;
                CalibrationFactorWasChanged = false;
            }
        }

        /// <summary>
        /// Fills the user wavelength rows from the "AW" reply. After two tokens are dropped, up to
        /// five names remain, and each name reveals its row with the factor that WL_COEFFICIENT
        /// reads for that index. The constructor calls it after blanking and hiding all rows.
        /// </summary>
        public void WaveLengthNames()
        {
            String tempString;
            int WaveLengthCount;
            int index = 0;
            int index1 = 0;
            char[] delimiterChars = { ' ' };

            m_WMT.SendCommand("AW", "*DISCRETE ", out tempString);
            try
            {
                // extract from the reply the WL description and decimal value
                index = tempString.IndexOf(' ');
                tempString = tempString.Substring(index + 1);
                index1 = tempString.IndexOf(' ');
                tempString = tempString.Substring(index1 + 1);
                tempString = m_WMT.RemoveSpaces(tempString);
                string[] WavelengthNames = tempString.Split(delimiterChars, 5);  // 5 wave lengths maximum
                WaveLengthCount = WavelengthNames.Length;

                // just display the set of user WL
                if (WaveLengthCount > 0)
                {
                    WLname1.Text = WavelengthNames[0];
                    CalFactor_UserWL_1.Visible = true;
                    // Each successful WL_COEFFICIENT call makes four exchanges with the meter, so
                    // five wavelengths cost twenty exchanges plus the "AW" here.
                    CalFactor_UserWL_1.Text = WL_COEFFICIENT(1).ToString("0.0000");
                }

                if (WaveLengthCount > 1)
                {
                    WLname2.Text = WavelengthNames[1];
                    CalFactor_UserWL_2.Visible = true;
                    CalFactor_UserWL_2.Text = WL_COEFFICIENT(2).ToString("0.0000");
                }

                if (WaveLengthCount > 2)
                {
                    WLname3.Text = WavelengthNames[2];
                    CalFactor_UserWL_3.Visible = true;
                    CalFactor_UserWL_3.Text = WL_COEFFICIENT(3).ToString("0.0000");
                }
                if (WaveLengthCount > 3)
                {
                    WLname4.Text = WavelengthNames[3];
                    CalFactor_UserWL_4.Visible = true;
                    CalFactor_UserWL_4.Text = WL_COEFFICIENT(4).ToString("0.0000");
                }

                if (WaveLengthCount > 4)
                {
                    WLname5.Text = WavelengthNames[4];
                    CalFactor_UserWL_5.Visible = true;
                    CalFactor_UserWL_5.Text = WL_COEFFICIENT(5).ToString("0.0000");
                }
              }
              catch
              {
                    // Rows filled before the failure stay shown.
                    m_WMT.MessagePopUp("Problem reading Wavelengths");
              }
        }


        /// <summary>
        /// Reads the factor of user wavelength index while keeping the meter's active wavelength.
        /// It notes the active one from "AW", switches, reads "CQ", then switches back, also on
        /// failure, where it shows a message and returns 0.
        /// </summary>
        private double WL_COEFFICIENT(int index)
        {
            String reply;
            int WaveLength = 0;
            double OutValue = 0;
            int i1 = 0;
            int i2 = 0;

            m_WMT.SendCommand("AW", "*DISCRETE ", out reply);

            try
            {

                i1 = reply.IndexOf(' ');
                reply = reply.Substring(i1 + 1);
                i2 = reply.IndexOf(' ');
                // WaveLength stays 0 until this parse succeeds, and the catch relies on that to
                // decide whether a restore command is needed.
                WaveLength = Convert.ToInt32(reply.Substring(0, i2));      // get active waveLength


                m_WMT.SendCommand("WI " + index.ToString(), "*");          // set WL
                m_WMT.SendCommand("CQ", "*", out reply);                   // readout coefficient

                // extrxact calibration factor from the reply
                i1 = reply.IndexOf(' ');
                // The factor is the third token of the "CQ" reply. A reply with no space after it
                // makes IndexOf return -1 and Substring throw, and the method then returns 0.
                reply = reply.Substring(i1 + 1);
                i1 = reply.IndexOf(' ');
                reply = reply.Substring(i1 + 1);
                i2 = reply.IndexOf(' ');
                
                OutValue = Convert.ToDouble(reply.Substring(0, i2));

                m_WMT.SendCommand("WI " + WaveLength.ToString(), "*");    // restore  WL

              }
              catch
              {
                    if (WaveLength != 0) m_WMT.SendCommand("WI " + WaveLength.ToString(), "*");    // restore  WL
                    m_WMT.MessagePopUp("Problem reading Wavelengths");
              }

            return OutValue;
        }


        /// <summary>
        /// The check box and the port list share this handler; either change saves both current
        /// values at once, and auto search disables the manual list.
        /// </summary>
        private void COM_PortAutoSearchSetingChange(object sender, EventArgs e)
        {
            m_WMT.WriteCOMportSetup(COM_PortAutoSearch.Checked, COM_PortNameCombox.Text);
            COM_PortNameCombox.Enabled = !COM_PortAutoSearch.Checked;
       }

        // to activate Exit on ESC key
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // process Escape key only if no CTRL, ALT or other key is pressed too
            if (Control.ModifierKeys == Keys.None && keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            // All other keys, and Escape with a modifier held, keep the base handling.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Converts meters and millimetres to integer thousandths and sends "PM length diameter";
        /// 12.5 and 6 become "PM 12500 6000". If either value is outside 0 to 2000, nothing is
        /// sent.
        /// </summary>
        private void SaveTubingParametersButton_Click(object sender, EventArgs e)
        {
            Boolean Saved = false;
            try
            {
                Double LengthTubingDOUBLE = Convert.ToDouble(textBoxTubingLength.Text);
                string LengthTubing = Math.Round(LengthTubingDOUBLE * 1000).ToString();
                Double DiameterTubingDOUBLE = Convert.ToDouble(textBoxTubingDiameter.Text);
                string DiameterTubing = Math.Round(DiameterTubingDOUBLE * 1000).ToString();

                if ((LengthTubingDOUBLE < 0) || (LengthTubingDOUBLE > 2000) || (DiameterTubingDOUBLE < 0) || (DiameterTubingDOUBLE > 2000))
                {
                    Saved = false;
                }
                else
                {
                    if (m_WMT.SendCommand("PM " + LengthTubing + " " + DiameterTubing, "*"))
                    {
                       // Re-reads and redraws from the meter. A false from sending "PM" or from
                       // this refresh leads to the error message.
                       Saved = CalculateAndShowValumes();
                    }
                }
            }
            catch
            {
                Saved = false;
            }

            if (!Saved)
                m_WMT.MessagePopUp("Bad Tubing Length/Diameter Value");


        }
    }
}
