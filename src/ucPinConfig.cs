using System;
using System.Collections.Generic;
using System.Windows.Forms;

//----------------------------------------------------------------------------
//
// ucPinConfig.cs: A user control used to show individual pin's of a port. Each
//                 pin can be configured for Digital Input, Digital Output, 
//                 or an alternate functionality.
//----------------------------------------------------------------------------
namespace mPCIe_DIO_24s
{
    public partial class ucPinConfig : UserControl
    {
        // alternate function options available per pin
        const string GENERAL_OUTPUT = "General Output";
        const string PULSE_TRAIN_OUTPUT = "Generate Pulse Train";
        const string PWM_OUTPUT = "Generate PWM";
        const string MCS_OUTPUT = "Motor Control Output";
        const string GENERAL_INPUT = "General Input";
        const string DETECT_PULSE_INPUT = "Detect Pulse (Event)";
        const string EVENT_COUNTER_INPUT = "Event Counter";
        const string QDC_INPUT = "Quadrature Pulse Counter";
        const string MEASURE_PULSE_WIDTH = "Measure Pulse Width";
        const string MEASURE_FREQUENCY = "Measure Frequency";
        const string MEASURE_DUTY_CYCLE = "Measure Duty Cycle";
        const string DETECT_LTOH_EVENT = "Detect L-H Event";

        int alternateFunction;  // alternate function number
        char m_portName;  // port name - A/B/C
        int m_pinNumber;  // pin number - 0 to 7

        // static variable to store the last updated pin name
        static string lastUpdatedPinName = null;

        // variable to store this pin's last alt fun value. This is used to detected
        // any error while switching alt function and reverting back to the old value
        int comboboxAltFunPreviousValue = 0;

        #region Public properties

        //--------------------------------------------------------------------------
        // PURPOSE : Get or Set the port name
        //
        // ACCEPTORS : int - to be compatible with DirectUI commands
        // RETURN : int - to be compatible with DirectUI commands
        //--------------------------------------------------------------------------
        public int PortName
        {
            get { return m_portName; }
            set
            {
                // The port is stored as a character code. 'C' with PinNumber 5 shows "PC[5]", and
                // the getter returns the code as an int.
                m_portName = (char)value;
                lbPinName.Text = "P" + m_portName + "[" + m_pinNumber + "]";
            }
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Get or Set the pin number
        //
        // ACCEPTORS : int 
        // RETURN : int
        //--------------------------------------------------------------------------
        public int PinNumber
        {
            get { return m_pinNumber; }
            set
            {
                m_pinNumber = value;
                // Either setter rebuilds the label from both fields, so the label is complete only
                // once both have been set.
                lbPinName.Text = "P" + m_portName + "[" + m_pinNumber + "]";
            }
        }

        public int AltFunction
        {
            get { return alternateFunction; }
            set { alternateFunction = value; }
        }

        #endregion

        #region UserControl Event Functions

        //--------------------------------------------------------------------------
        // PURPOSE : Constructor
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public ucPinConfig()
        {
            InitializeComponent();
        }
        #endregion

        /// <summary>
        /// Retrieves the name of the last updated pin data like port number and pin number
        /// </summary>
        /// <returns>name of the last updated pin</returns>
        public static Tuple<ePortName, ePinNum> GetLastUpdatedPortPinName()
        {
            ePortName portName = ePortName.ePortUnknown;
            ePinNum pinNumber = ePinNum.ePinUnknown;

            // Names are matched exactly, only for pins 0 to 7. A null or unmatched name returns
            // the ePortUnknown/ePinUnknown pair.
            for (int i = 0; i < 8; i++)
            {
                if (lastUpdatedPinName == "A" + i)
                {
                    portName = ePortName.ePortA;
                    pinNumber = (ePinNum)i;
                    break;
                }
                else if (lastUpdatedPinName == "B" + i)
                {
                    portName = ePortName.ePortB;
                    pinNumber = (ePinNum)i;
                    break;
                }
                else if (lastUpdatedPinName == "C" + i)
                {
                    // Port C is split into a low half (pins 0-3) and a high half (pins 4-7). The
                    // pin number is not rebased, so "C5" gives (ePortCH, pin 5).
                    if (i <= 3)
                    {
                        portName = ePortName.ePortCL;
                        pinNumber = (ePinNum)i;
                    }
                    else
                    {
                        portName = ePortName.ePortCH;
                        pinNumber = (ePinNum)i;
                    }
                    break;
                }
            }

            return new Tuple<ePortName, ePinNum>(portName, pinNumber);
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Sends the pulse detection configuration to the library.
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public static void PulseDetectConfigUpdate(eConfigParam triggerType, bool isIrqEnable)
        {
            UpdateConfigParam pinConfig = new UpdateConfigParam();

            // Every static update method takes its pin from lastUpdatedPinName, so the handler
            // that triggers it must set that name first.
            var portPinName = GetLastUpdatedPortPinName();
            pinConfig.PortName = portPinName.Item1;
            pinConfig.PinNumber = portPinName.Item2;
            pinConfig.AltFun = eAltFunction.ePulseDetect;

            pinConfig.PulseDetectConfig.TriggerType = triggerType;
            pinConfig.PulseDetectConfig.EnableIrq = isIrqEnable;

            Main_Form.UpdatePinConfig(pinConfig);
        }


        //--------------------------------------------------------------------------
        // PURPOSE : Sends the pulse train configuration to the library.
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public static void PulseTrainConfigUpdate(eConfigParam pulseDirection, float pulseLengthMilliSec,
                                                  ushort pulseCount, float timeBwPulsesMilliSec)
        {
            UpdateConfigParam pinConfig = new UpdateConfigParam();

            var portPinName = GetLastUpdatedPortPinName();
            pinConfig.PortName = portPinName.Item1;
            pinConfig.PinNumber = portPinName.Item2;
            pinConfig.AltFun = eAltFunction.eGenPulseTrain;

            pinConfig.PulseTrainConfig.PulseDir = pulseDirection;
            pinConfig.PulseTrainConfig.PulseLengthMilliSec = pulseLengthMilliSec;
            pinConfig.PulseTrainConfig.PulseCount = pulseCount;
            pinConfig.PulseTrainConfig.TimeBetweenPulsesMilliSec = timeBwPulsesMilliSec;

            Main_Form.UpdatePinConfig(pinConfig);
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Sends the duty cycle values to the library
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public static void DutyCycleConfigUpdate(float timePeriodMilliSec, int dutyCycle)
        {
            UpdateConfigParam pinConfig = new UpdateConfigParam();

            var portPinName = GetLastUpdatedPortPinName();
            pinConfig.PortName = portPinName.Item1;
            pinConfig.PinNumber = portPinName.Item2;
            pinConfig.AltFun = eAltFunction.eGenDutyCycle;

            pinConfig.DutyCycleConfig.TimePeriodMilliSec = timePeriodMilliSec;
            pinConfig.DutyCycleConfig.DutyCycle = dutyCycle;

            Main_Form.UpdatePinConfig(pinConfig);
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Sends the quadrature counter's reset configuration to the library
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public static void QuadratureControlInputConfigUpdate(string resetSource)
        {
            UpdateConfigParam pinConfig = new UpdateConfigParam();

            // The counter's own pin must be read here, before lastUpdatedPinName is overwritten
            // below. After that point the same lookup returns the reset pin.
            var portPinName = GetLastUpdatedPortPinName();
            pinConfig.PortName = portPinName.Item1;
            pinConfig.PinNumber = portPinName.Item2;
            pinConfig.AltFun = eAltFunction.eCntQuadPulse;

            // resetSource must have a single leading prefix character. For example, "PC2" becomes
            // "C2", which is the form GetLastUpdatedPortPinName matches.
            resetSource = resetSource.Remove(0, 1);
            // This overwrites the shared lastUpdatedPinName with the reset pin, e.g. "C2". Until
            // another handler sets it again, every later GetLastUpdatedPortPinName call resolves
            // to the reset pin, not to the counter's own pin.
            lastUpdatedPinName = resetSource;
            portPinName = GetLastUpdatedPortPinName();
            pinConfig.QdcConfig.IsResetConfig = true;
            pinConfig.QdcConfig.QdcResetPortName = portPinName.Item1;
            pinConfig.QdcConfig.QdcResetPinNumber = portPinName.Item2;

            var result = Main_Form.UpdatePinConfig(pinConfig);

            // On a failed update, Main_Form is asked to undo the Reset on Event tick.
            if (result != eStatus.eSuccess)
                Main_Form.UncheckResetOnEvent();
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Sends the motor control output's configuration to the library.
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public static void MotorControlOutputConfigUpdate(eConfigParam direction, float baseFreqKhz, uint offsetCount)
        {
            UpdateConfigParam pinConfig = new UpdateConfigParam();

            var portPinName = GetLastUpdatedPortPinName();
            pinConfig.PortName = portPinName.Item1;
            pinConfig.PinNumber = portPinName.Item2;
            pinConfig.AltFun = eAltFunction.eGenQuad;

            pinConfig.McsConfig.Direction = direction;
            pinConfig.McsConfig.BaseFreqKhz = baseFreqKhz;
            pinConfig.McsConfig.OffsetCount = offsetCount;

            Main_Form.UpdatePinConfig(pinConfig);
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Sends the timer/counter's configuration to the library
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public static void EventCounterConfigUpdate(eConfigParam countType, ushort countThreshold)
        {
            UpdateConfigParam pinConfig = new UpdateConfigParam();

            var portPinName = GetLastUpdatedPortPinName();
            pinConfig.PortName = portPinName.Item1;
            pinConfig.PinNumber = portPinName.Item2;
            pinConfig.AltFun = eAltFunction.eCntPulse;

            pinConfig.EventCounterConfig.TriggerType = countType;
            pinConfig.EventCounterConfig.CounterThreshold = countThreshold;

            Main_Form.UpdatePinConfig(pinConfig);
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Updates the list of alternate functions available for
        //           each pin of the port
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public void UpdatePinAlternateFunction(eDirection direction, int portName, int pinNum)
        {
            string[] inputList = null;
            string[] outputList = null;

            // In I/O-mapped mode, only plain input and output are offered on every port and pin.
            if (Main_Form.IsIoMapped)
            {

                inputList = new string[] { GENERAL_INPUT };
                outputList = new string[] { GENERAL_OUTPUT };

            }
            else
            {

                // List of alternate functions available for port A
                if (portName == 'A')
                {
                    inputList = new string[] {GENERAL_INPUT, DETECT_PULSE_INPUT, EVENT_COUNTER_INPUT,
                                             MEASURE_PULSE_WIDTH, MEASURE_FREQUENCY, MEASURE_DUTY_CYCLE};

                    outputList = new string[] {GENERAL_OUTPUT};

                }
                else if (portName == 'B')
                {
                    // List of alternate functions available for port B
                    inputList = new string[] {GENERAL_INPUT};

                    outputList = new string[] { GENERAL_OUTPUT, PULSE_TRAIN_OUTPUT, PWM_OUTPUT };
                }
                else if (portName == 'C')
                {
                    // Quadrature input is offered only on C0 and C2, because each pair takes the
                    // next line (C1 or C3). Likewise, motor control output is offered only on C4
                    // and C6, paired with C5 or C7.
                    if (pinNum < 4)
                    {
                        // List of alternate functions available for pin 0 till 3 of port C
                        if (pinNum == 0 || pinNum == 2)
                            inputList = new string[] { GENERAL_INPUT, DETECT_LTOH_EVENT, QDC_INPUT };
                        else
                            inputList = new string[] { GENERAL_INPUT, DETECT_LTOH_EVENT };

                        outputList = new string[] {GENERAL_OUTPUT, PULSE_TRAIN_OUTPUT };
                    }
                    else
                    {
                        // List of alternate functions available for pin 4 till 7 of port C
                        if (pinNum == 4 || pinNum == 6)
                            outputList = new string[] { GENERAL_OUTPUT, PULSE_TRAIN_OUTPUT, MCS_OUTPUT };
                        else
                            outputList = new string[] { GENERAL_OUTPUT, PULSE_TRAIN_OUTPUT };

                        inputList = new string[] {GENERAL_INPUT, DETECT_LTOH_EVENT };
                    }
                }

            }

            if (direction == eDirection.eInput)
            {
                cbAltFun.Items.Clear();
                cbAltFun.Items.AddRange(inputList);
                // Setting index 0 raises SelectedIndexChanged, which immediately sends the first
                // entry's configuration (General Input or General Output) to the hardware. A
                // direction other than eInput or eOutput leaves the list unchanged.
                cbAltFun.SelectedIndex = 0;
            }
            else if (direction == eDirection.eOutput)
            {
                cbAltFun.Items.Clear();
                cbAltFun.Items.AddRange(outputList);
                cbAltFun.SelectedIndex = 0;
            }
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Updates the UI of the quadrature counter
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public static void UpdateQuadratureUI(ucPinConfig userControl, int lineNumber, eAltFunction afFunction)
        {
            // Hides all panels first, so each branch below only needs to reveal the panel for its
            // line. lineNumber 1 is the first line of the pair; any other value is treated as the
            // second.
            userControl.ClearPanel();

            if (afFunction == eAltFunction.eCntQuadPulse)
            {
                if (lineNumber == 1)
                {
                    // Only the first line of a counter pair offers Reset on Event.
                    userControl.panResetOnEvent.Visible = true;
                }
                else
                {
                    // The second line of a counter pair gets an empty, disabled list.
                    // btMotorOpStart_Click uses the empty text to recognise this line.
                    userControl.cbAltFun.Enabled = false;
                    userControl.cbAltFun.Items.Clear();
                    userControl.panMotOp.Visible = true;
                    userControl.btMotorOpStart.Text = "Reset";
                }
            }
            else if (afFunction == eAltFunction.eGenQuad)
            {
                if (lineNumber == 1)
                {
                    userControl.panMotOp.Visible = true;
                    // The first line of a motor control pair gets "Edit", which reopens the
                    // settings dialog in btMotorOpStart_Click.
                    userControl.btMotorOpStart.Text = "Edit";
                }
                else
                {
                    userControl.cbAltFun.Enabled = false;
                    userControl.cbAltFun.Items.Clear();
                    userControl.panMotOp.Visible = true;
                    // ClearPanel always leaves the status box visible, so it is hidden again here,
                    // after that call.
                    userControl.tbMotOpStatus.Visible = false;
                    userControl.btMotorOpStart.Text = "Start";
                }
            }
        }

        // UpdateInputValue: used by pulse detection and general input functionality to 
        // update the status of the input being read - high/low

        //--------------------------------------------------------------------------
        // PURPOSE : updates the input data as well as the edges and pulses detected
        //   - RisingEdgeDetected/FallingEdgeDetected - used by pulse detection 
        //   
        //     and general input functionality to 
        //     update the status of the input being read - high/low
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public void UpdateInputValue(eConfigParam param, double data)
        {
            switch (param)
            {
                case eConfigParam.eGenInput:
                    // Values other than 0 and 1 leave the displayed state unchanged.
                    if (data == 0) tbData.Text = "Low";
                    else if (data == 1) tbData.Text = "High";
                    break;
                // Edge and pulse events are reported in the status box, not in the input data box.
                // Parameters not listed here are ignored.
                case eConfigParam.eRisingEdge:
                    tbMotOpStatus.Text = "Rising Edge Detected";
                    break;
                case eConfigParam.eFallingEdge:
                    tbMotOpStatus.Text = "Falling Edge Detected";
                    break;
                case eConfigParam.eHighPulse:
                    tbMotOpStatus.Text = "High Pulse Detected";
                    break;
                case eConfigParam.eLowPulse:
                    tbMotOpStatus.Text = "Low Pulse Detected";
                    break;
            }
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Update pin 1 of quadrature counter as reset input
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public void UpdateQdcResetPin(ucPinConfig userControl, bool isDisable)
        {
            if (isDisable)
            {
                // Only enabling is applied to userControl. The selection reset below applies to
                // this instance's own list.
                userControl.Enabled = false;
            }
            else
            {
                userControl.Enabled = true;
                // This raises SelectedIndexChanged when the index actually changes, which sends
                // the first entry's configuration.
                cbAltFun.SelectedIndex = 0;
            }

        }

        //--------------------------------------------------------------------------
        // PURPOSE : Updates the textbox of the csounter
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public void UpdateDisplayConfig(string message)
        {
            tbMotOpStatus.Text = message;
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Updates the input state of the pin
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public void UpdateGenInState(string message)
        {
            tbData.Text = message;
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Updates the frequency value being measured by the event counter
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public void UpdateFrequency(string message)
        {
            tbFreq.Text = message;
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Updates the duty cycle value being measured by the event counter
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public void UpdateDutyCycleValue(string message)
        {
            // For example, "50" is displayed as "50 %".
            tbFreq.Text = message + " %";
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Updates the pulse width (high and low)
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public void UpdatePulseHighMeasure(string message1, string message2)
        {
            tbPWHigh.Text = message1;
            tbPWLow.Text = message2;
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Updates the Reset on Event checkbox based on the OpenPort parameter
        //
        // ACCEPTORS :
        //         
        // RETURN :
        //--------------------------------------------------------------------------
        public void UpdateResetOnEventCheckBox(bool isChecked)
        {
            cbResetOnEvent.Checked = isChecked;
        }


        //--------------------------------------------------------------------------
        // PURPOSE : UserControl Event handler
        //
        // ACCEPTORS : sender - reference variable
        //             e - event arguments
        //         
        // RETURN : none
        //--------------------------------------------------------------------------
        private void cbAltFun_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox altfun = (ComboBox)sender;

            Tuple<ePortName, ePinNum> portPinName;
            UpdateConfigParam pinConfig = new UpdateConfigParam();
            string pinName;
            DialogResult dialogResult;

            string selectedItem = altfun.Text;
            // All pin lookups in this class go through this shared static name, which is the host
            // control's Name (e.g. "A3" or "C5"). Any other naming resolves to
            // ePortUnknown/ePinUnknown. The static ...ConfigUpdate methods rely on this value
            // still naming this pin while the modal dialogs opened below are showing.
            lastUpdatedPinName = (altfun.Parent).Name;
            portPinName = GetLastUpdatedPortPinName();
            pinConfig.PortName = portPinName.Item1;
            pinConfig.PinNumber = portPinName.Item2;

            // Re-enabled on every selection. The pair branches disable it again once the user
            // confirms.
            cbAltFun.Enabled = true;
            tbMotOpStatus.Text = "";

            switch (selectedItem)
            {
                case GENERAL_INPUT:
                    ClearPanel();

                    // reveal the general input panel
                    panGenInput.Visible = true;
                    tbData.Text = "--";

                    // Debounce is not offered on port B. The box is disabled and its current state
                    // is still sent below.
                    if (pinConfig.PortName == ePortName.ePortB)
                        chBxDebounce.Enabled = false;

                    // set the alternate function to general input
                    pinConfig.AltFun = eAltFunction.eGenIn;
                    // The checkbox state is kept across selections, so returning to General Input
                    // re-sends the earlier debounce choice.
                    pinConfig.EnableDebounce = chBxDebounce.Checked;
                    Main_Form.UpdatePinConfig(pinConfig);

                    break;

                case DETECT_PULSE_INPUT:
                    ClearPanel();

                    panMotOp.Visible = true;
                    btMotorOpStart.Text = "Clear";

                    DetectPulseConfigWinForm dptConfigWinform = new DetectPulseConfigWinForm();
                    // Nothing is sent to the hardware in this branch itself. The configuration
                    // goes out through the static update methods, which find this pin through
                    // lastUpdatedPinName.
                    dptConfigWinform.ShowDialog();

                    break;

                case DETECT_LTOH_EVENT:
                    ClearPanel();

                    panMotOp.Visible = true;
                    btMotorOpStart.Text = "Clear";

                    pinConfig.AltFun = eAltFunction.eLtoHDetect;
                    Main_Form.UpdatePinConfig(pinConfig);

                    break;

                case EVENT_COUNTER_INPUT:
                    ClearPanel();

                    panFreqMeasure.Visible = true;

                    EventCntConfigWinform eventCntConfigWinform = new EventCntConfigWinform();
                    eventCntConfigWinform.ShowDialog();

                    break;

                case MEASURE_PULSE_WIDTH:
                    ClearPanel();

                    panPWMeasure.Visible = true;
                    pinConfig.AltFun = eAltFunction.eMeasPulseHigh;
                    Main_Form.UpdatePinConfig(pinConfig);

                    break;

                case MEASURE_FREQUENCY:
                    ClearPanel();

                    panFreqMeasure.Visible = true;
                    pinConfig.AltFun = eAltFunction.eMeasFreq;
                    Main_Form.UpdatePinConfig(pinConfig);

                    break;

                case MEASURE_DUTY_CYCLE:
                    ClearPanel();

                    panFreqMeasure.Visible = true;
                    pinConfig.AltFun = eAltFunction.eMeasDutyCycle;
                    Main_Form.UpdatePinConfig(pinConfig);

                    break;

                case QDC_INPUT:
                    if (Main_Form.IsQdcUsed == false)
                    {
                        // conform the user to continue with quadrature counter configuration
                        pinName = lastUpdatedPinName;
                        // This builds the partner line's name from the first line's name. For
                        // example, "C0" gives "C" + (0 + 1) = "C1", and the message reads "Lines
                        // PC0 & PC1".
                        pinName = pinName.Remove(1) + ((ushort)portPinName.Item2 + 1).ToString();
                        dialogResult = MessageBox.Show("Quadrature input is a pair of signals. \r\nLines P" + lastUpdatedPinName +
                                                        " & P" + pinName + " will be configured as Quadrature input. \r\rDo you want to continue?"
                                                        , "Warning", MessageBoxButtons.YesNo);

                        if (dialogResult == DialogResult.Yes)
                        {
                            portPinName = GetLastUpdatedPortPinName();
                            Main_Form.updateQuadratureInputUI(portPinName.Item1, portPinName.Item2);

                            pinConfig.AltFun = eAltFunction.eCntQuadPulse;
                            Main_Form.UpdatePinConfig(pinConfig);

                            // since the quadrature functionality is to be disabled for the second line
                            cbAltFun.Enabled = false;
                        }
                        else
                        {
                            // Setting SelectedIndex raises SelectedIndexChanged again for the
                            // restored entry, which re-applies that entry's configuration. The
                            // restored index is the one captured on the last Click of this list.
                            cbAltFun.SelectedIndex = comboboxAltFunPreviousValue;
                        }
                    }
                    else
                    {
                        // revert to old ALT FUN
                        MessageBox.Show("Only one Quadrature Counter is allowed");
                        cbAltFun.SelectedIndex = comboboxAltFunPreviousValue;
                    }
                    break;

                case GENERAL_OUTPUT:
                    ClearPanel();

                    // If High was checked, this raises rbHigh_CheckedChanged and writes Low to the
                    // pin before the eGenOut configuration below is sent.
                    rbLow.Checked = true;
                    panGenOutput.Visible = true;
                    pinConfig.AltFun = eAltFunction.eGenOut;
                    Main_Form.UpdatePinConfig(pinConfig);

                    break;

                case PULSE_TRAIN_OUTPUT:
                    ClearPanel();

                    panMotOp.Visible = true;
                    btMotorOpStart.Text = "Start";

                    Winform_PulseTrainConfig pulseTrainConfigWinform = new Winform_PulseTrainConfig();
                    pulseTrainConfigWinform.ShowDialog();

                    break;

                case PWM_OUTPUT:
                    ClearPanel();

                    panMotOp.Visible = true;
                    btMotorOpStart.Text = "Start";

                    PWMGenConfigWinform pwmGenConfigWinform = new PWMGenConfigWinform();
                    pwmGenConfigWinform.ShowDialog();

                    break;

                case MCS_OUTPUT:
                    if (Main_Form.IsMcsUsed == false)
                    {
                        // conform the user to continue with quadrature output configuration
                        pinName = lastUpdatedPinName;
                        // Same derivation as for the quadrature input: "C4" gives "C5".
                        pinName = pinName.Remove(1) + ((ushort)portPinName.Item2 + 1).ToString();
                        dialogResult = MessageBox.Show("Quadrature output is a pair of signals. \r\nLines P" + lastUpdatedPinName +
                                                        " & P" + pinName + " will be configured as Quadrature output. \r\rDo you want to continue?"
                                                        , "Warning", MessageBoxButtons.YesNo);

                        if (dialogResult == DialogResult.Yes)
                        {
                            portPinName = GetLastUpdatedPortPinName();
                            Main_Form.updateQuadratureOutputUI(portPinName.Item1, portPinName.Item2);

                            // The motor control settings are sent while this dialog is open. This
                            // relies on lastUpdatedPinName still naming the pair's first line.
                            McsConfigWinForm mcsOutputConfigWinform = new McsConfigWinForm();
                            mcsOutputConfigWinform.ShowDialog();

                            // disable the alt fun of the second line
                            pinConfig.PinNumber = portPinName.Item2 + 1;
                            Main_Form.UpdatePinConfig(pinConfig);

                            // since the quadrature functionality is to be disabled for the second line
                            cbAltFun.Enabled = false;
                        }
                        else
                        {
                            cbAltFun.SelectedIndex = comboboxAltFunPreviousValue;
                        }
                    }
                    else
                    {
                        // revert to old ALT FUN
                        MessageBox.Show("Only one Motor control Output is allowed");
                        cbAltFun.SelectedIndex = comboboxAltFunPreviousValue;
                    }
                    break;

                default:
                    fLytPanAltFun.Controls.Clear();
                    break;
            }
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Event handler - updates output of a pin
        //
        // ACCEPTORS : sender - refference of high radiobutton
        //             e - event arguments
        //         
        // RETURN : none
        //--------------------------------------------------------------------------
        private void rbHigh_CheckedChanged(object sender, EventArgs e)
        {
            // Unhooked while the radio buttons are reverted after a failed write. Otherwise
            // setting Checked inside this handler would raise it again and send the opposite state
            // back to the hardware.
            rbHigh.CheckedChanged -= new System.EventHandler(rbHigh_CheckedChanged);
            lastUpdatedPinName = (fLytPanAltFun.Parent).Name;
            var portPinName = GetLastUpdatedPortPinName();

            // Only rbHigh has a handler. rbLow shares its radio group, so checking Low also
            // unchecks High and arrives here with rbHigh.Checked false.
            if (rbHigh.Checked)
            {
                // if error updating output state
                if (Main_Form.UpdateOutputState(portPinName.Item1, portPinName.Item2, true) != eStatus.eSuccess)
                {
                    rbHigh.Checked = false;
                    rbLow.Checked = true;
                }
            }
            else
            {
                // if error updating output state
                if (Main_Form.UpdateOutputState(portPinName.Item1, portPinName.Item2, false) != eStatus.eSuccess)
                {
                    rbLow.Checked = false;
                    rbHigh.Checked = true;
                }
            }
            rbHigh.CheckedChanged += new System.EventHandler(rbHigh_CheckedChanged);
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Event handler - resets Quadrature Counter of the Port
        //
        // ACCEPTORS : sender - refference of start button
        //             e - event arguments
        //         
        // RETURN : none
        //--------------------------------------------------------------------------
        private void btMotorOpStart_Click(object sender, EventArgs e)
        {
            UpdateConfigParam pinConfig = new UpdateConfigParam();

            lastUpdatedPinName = (fLytPanAltFun.Parent).Name;
            var portPinName = GetLastUpdatedPortPinName();
            pinConfig.PortName = portPinName.Item1;
            pinConfig.PinNumber = portPinName.Item2;

            if (btMotorOpStart.Text == "Clear")
            {
                tbMotOpStatus.Clear();
            }
            else if (btMotorOpStart.Text == "Reset" && cbAltFun.Text == "")
            {
                // Empty text identifies the second line of a quadrature counter pair. "Reset" with
                // a non-empty list does nothing.
                tbMotOpStatus.Text = "0";

                pinConfig.AltFun = eAltFunction.eCntQuadPulse;
                pinConfig.ResetCounter = true;
                Main_Form.UpdatePinConfig(pinConfig);
            }
            else if (btMotorOpStart.Text == "Start")
            {
                // An empty list marks the second line of a motor control pair, because
                // UpdateQuadratureUI clears it. The control bit is addressed through the pair's
                // first line, so pressing Start on C5 sets the bit for pin 4.
                if (cbAltFun.Text == "")
                    Main_Form.SetMCSCtrlBit(pinConfig.PortName, (ePinNum)((int)pinConfig.PinNumber - 1));
                else
                    Main_Form.SetOutputCtrlBit(pinConfig.PortName, pinConfig.PinNumber);

            }
            else if (btMotorOpStart.Text == "Edit")
            {
                // "Edit" appears only on the first line of a motor control pair. The dialog edits
                // that pair's settings.
                McsConfigWinForm mcsConfigWinform = new McsConfigWinForm();
                mcsConfigWinform.ShowDialog();
            }
        }



        //--------------------------------------------------------------------------
        // PURPOSE : Event handler - applies debounce circuit for general input -
        //                           high/low
        //
        // ACCEPTORS : sender - refference of debounce checkbox
        //             e - event arguments
        //         
        // RETURN : none
        //--------------------------------------------------------------------------
        private void chBxDebounce_CheckedChanged(object sender, EventArgs e)
        {
            UpdateConfigParam pinConfig = new UpdateConfigParam();

            lastUpdatedPinName = (fLytPanAltFun.Parent).Name;
            var portPinName = GetLastUpdatedPortPinName();
            pinConfig.AltFun = eAltFunction.eGenIn;
            pinConfig.PortName = portPinName.Item1;
            pinConfig.PinNumber = portPinName.Item2;
            pinConfig.EnableDebounce = chBxDebounce.Checked;
            Main_Form.UpdatePinConfig(pinConfig);
        }

        //--------------------------------------------------------------------------
        // PURPOSE : triggers quadrature reset and updates the reset source
        //
        // ACCEPTORS : sender - refference of reset on event checkbox
        //             e - event arguments
        //         
        // RETURN : none
        //--------------------------------------------------------------------------
        private void cbResetOnEvent_CheckedChanged(object sender, EventArgs e)
        {
            UpdateConfigParam pinConfig = new UpdateConfigParam();
            Tuple<ePortName, ePinNum> portPinName;
            DialogResult dialogResult;
            string pinName = null;

            portPinName = Main_Form.GetQdcPortPinDetails();
            ePortName pName = portPinName.Item1;
            ePinNum pNum = portPinName.Item2;

            // check the first line is PC2 or PC1
            if (Main_Form.ConfigurationParam[(int)pName, (int)pNum].PinNumber == ePinNum.ePin0)
                pinName = "PC2";
            else
                pinName = "PC1";

            if (cbResetOnEvent.Checked)
            {
                // The box sits on the counter's own row, which the update below reads first.
                lastUpdatedPinName = (fLytPanAltFun.Parent).Name;

                // Inform the user about the reset source for Quadrature Counter
                dialogResult = MessageBox.Show("Do you want to enable " + pinName + " as reset source for Quadrature Counter"
                                                        , "Warning", MessageBoxButtons.YesNo);

                // Answering No only unchecks the box. The handler is unhooked meanwhile, so
                // nothing is sent.
                if (dialogResult == DialogResult.Yes)
                    QuadratureControlInputConfigUpdate(pinName);
                else
                {
                    cbResetOnEvent.CheckedChanged -= new System.EventHandler(cbResetOnEvent_CheckedChanged);
                    cbResetOnEvent.Checked = false;
                    cbResetOnEvent.CheckedChanged += new System.EventHandler(cbResetOnEvent_CheckedChanged);
                }
            }
            else
            {
                // Disables the index pin that ticking enabled, whatever pin was touched since.
                lastUpdatedPinName = pinName.Remove(0, 1);
                portPinName = GetLastUpdatedPortPinName();
                pinConfig.PortName = portPinName.Item1;
                pinConfig.PinNumber = portPinName.Item2;
                pinConfig.AltFun = eAltFunction.eCntQuadPulse;
                pinConfig.ResetCounter = false;
                pinConfig.QdcConfig.IsResetConfig = true;
                pinConfig.QdcConfig.QdcResetTriggerType = eConfigParam.eNone;

                Main_Form.UpdatePinConfig(pinConfig);
            }
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Event handler - stores the alat fun value before the current selction
        //
        // ACCEPTORS : sender - refference of combobox
        //             e - event arguments
        //         
        // RETURN : none
        //--------------------------------------------------------------------------
        private void cbAltFun_Click(object sender, EventArgs e)
        {
            // Each pin keeps its own value. It holds the index this list had when it was last
            // clicked, and is used as the revert target when a pair function is refused.
            comboboxAltFunPreviousValue = cbAltFun.SelectedIndex;
        }

        //--------------------------------------------------------------------------
        // PURPOSE : Hides all the panels on the usercontrol
        //
        // ACCEPTORS :
        //         
        // RETURN : none
        //--------------------------------------------------------------------------
        private void ClearPanel()
        {
            panGenOutput.Visible = false;
            panPWMeasure.Visible = false;
            panMotOp.Visible = false;
            panFreqMeasure.Visible = false;
            panGenInput.Visible = false;
            panResetOnEvent.Visible = false;

            tbMotOpStatus.Visible = false;
            // The status box always ends visible. Callers that need it hidden must set that after
            // calling ClearPanel.
            tbMotOpStatus.Visible = true;
        }
    }
}
