/*
 * A test window for a 24-line digital I/O card. It shows ports A, B, CL and CH as panels of
 * per-pin controls, writes each pin's chosen function into card registers through the AIOWDM
 * read/write calls, and reads results back once a second. Static state lets static entry points
 * such as UpdatePinConfig, UpdateOutputState and SetOutputCtrlBit reach the form's panels. That
 * state is the form instance, the per-pin function table, and the pins claimed by the quadrature
 * counter, its index pin and the quadrature generator. MainForm_Load must run before those entry
 * points: it sets the form instance, builds the pin controls, clears the interrupt enable
 * register, and starts the poll timer and a background thread that waits for interrupts and logs
 * them. A successful UpdatePinConfig records the pin's function, and PeriodicTimer_Tick uses that
 * record to choose which register to read for each pin before UIUpdateInput shows the text on the
 * UI thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using AIOWDMNet;

namespace mPCIe_DIO_24s
{
    public partial class Main_Form : Form
    {
        #region Class Members
        #region Constants
        /// <summary>
        /// One count of the card's timing registers. TimemSecToRegData and RegDataToTimeKiloSec
        /// both scale by it, so 1 ms is 0.001 / 8e-9 = 125000 counts, and a 16-bit field holds at
        /// most 0xFFFF * 8 ns, about 0.524 ms.
        /// </summary>
        private const double TIME_ONE_LSB = 8e-9; // 8ns
        #endregion Constants
        #region Public Members
        /// <summary>
        /// Set by UpdateStartupConfig and passed to RelChangeMapping: true selects the IO mapped
        /// driver, false the memory mapped one.
        /// </summary>
        public static bool IsIoMapped = false;
        #endregion Public Members

        #region Private Members
        /// <summary>
        /// Result of the card query in UpdateCardInfo, which clears every field first and fills
        /// them only when the device ID matches.
        /// </summary>
        private struct mPCIeCardData//store board
        {
            /// <summary>
            /// True only after QueryCardInfo returned the expected DeviceInfo.DEVICE_ID.
            /// </summary>
            public bool isValid;
            public bool isSelected;
            /// <summary>
            /// Copied from QueryCardInfo only when the ID matches; otherwise left at 0.
            /// </summary>
            public uint deviceID;
            /// <summary>
            /// Base address reported by QueryCardInfo for a matching card; 0 otherwise.
            /// </summary>
            public uint baseAddress;
        }

        /// <summary>
        /// Static, so there is one record for the process; UpdateCardInfo overwrites it each time
        /// it runs.
        /// </summary>
        private static mPCIeCardData cardData;
        /// <summary>
        /// Set in MainForm_Load. The static methods reach controls and pinConfigRegBaseAddress
        /// through it, so most of them throw NullReferenceException if called before the form has
        /// loaded. GetFlowLytPanDetails is the exception and returns null instead.
        /// </summary>
        private static Main_Form mainForm;
        /// <summary>
        /// Built by UpdateStartupConfig. UpdateCardInfo later assigns it as the whole log text,
        /// which replaces anything tbLog held before.
        /// </summary>
        private static string startupMessage;
        #endregion Private Members

        #region Public Members
        /// <summary>
        /// Indexed [port, pin]: port 0..3 is A, B, CL, CH as PeriodicTimer_Tick casts them, and pin
        /// is 0..7. UpdatePinConfig stores the whole parameter set on success; UpdateOutputState
        /// writes single fields of an entry directly.
        /// </summary>
        public static UpdateConfigParam[,] ConfigurationParam = new UpdateConfigParam[4, 8];//user defined struct
        /// <summary>
        /// True while one pin holds the quadrature generator (eGenQuad). Together with mcsPortName
        /// and mcsPinNumber it lets only that pin reprogram the generator until it is released.
        /// </summary>
        public static bool IsMcsUsed = false;
        /// <summary>
        /// True while a pin pair holds the quadrature counter. A new eCntQuadPulse request programs
        /// registers only if this is false or the request comes from the pin already holding the
        /// counter.
        /// </summary>
        public static bool IsQdcUsed = false;
        /// <summary>
        /// Card index passed to every AIOWDM call; stays 0 unless UpdateStartupConfig sets it.
        /// </summary>
        public static int cardNumber = 0;
        #endregion Public Members

        #region Private Members
        /// <summary>
        /// Mirrors the Automode checkbox. While true, SetOutputCtrlBit shows a message and writes
        /// nothing.
        /// </summary>
        private static bool isAutomodeEnabled = false;

        /// <summary>
        /// What PeriodicTimer_Tick reads and shows for each [port, pin]. Only a successful
        /// UpdatePinConfig writes it; for eCntQuadPulse it also marks pin + 1 so both pins of the
        /// pair are polled for the counter.
        /// </summary>
        private static eAltFunction[,] enabledAlternateFunction = new eAltFunction[4, 8];//store which akternate function is selected

        // This variable used for Log version of application only.
        private static uint interruptStatusRegData = 0;
        /// <summary>
        /// Runs ProcessIrqThread, which blocks in WaitForIRQ. It writes interruptStatusRegData, and
        /// the UI thread reads it and clears its bits in PeriodicTimer_Tick without a lock. It is a
        /// background thread, so the process exits even while it waits in the driver.
        /// </summary>
        private static Thread irqThreadHandler = null;

        //Mcs variables
        private static ePortName mcsPortName = ePortName.ePortUnknown;
        /// <summary>
        /// ePortUnknown and ePinUnknown mean no pin holds the generator. eGenQuad sets both, and
        /// eGenIn or eGenOut on the same pin resets them together with IsMcsUsed. SetMCSCtrlBit
        /// acts only for this pin.
        /// </summary>
        private static ePinNum mcsPinNumber = ePinNum.ePinUnknown;

        //Quadrature variables
        private static ePortName qdcPortName = ePortName.ePortUnknown;
        /// <summary>
        /// First pin of the quadrature counter pair; its partner is the next pin number. eGenIn or
        /// eGenOut on this pin releases the counter, a counter reset is accepted only from the
        /// partner pin, and GetQdcPortPinDetails exposes the pair.
        /// </summary>
        private static ePinNum qdcPinNumber = ePinNum.ePinUnknown;

        //Quadrature index pin variables
        private static ePortName qdcResetPortName = ePortName.ePortUnknown;
        /// <summary>
        /// Index (reset) pin of the quadrature counter, stored when an eCntQuadPulse reset
        /// configuration arrives. ProcessIrqThread does not log interrupts from this pin when it
        /// lies on port CL.
        /// </summary>
        private static ePinNum qdcResetPinNumber = ePinNum.ePinUnknown;
        #endregion Private Members

        #region Private Members
        /// <summary>
        /// Base offset of each pin's configuration register, rows A, B, CL, CH and columns pin
        /// 0..7. CL fills columns 0..3 with PC0..PC3 and CH fills columns 4..7 with PC4..PC7, so a
        /// CH pin is addressed by its port C pin number. NOT_USED fills the rest. Per-pin registers
        /// sit at fixed offsets from these bases: +0x4 counter, +0x8 pulse times, +0xC duty times,
        /// +0x14 period, +0x18 PWM times, +0x1C and +0x20 pulse-train data.
        /// </summary>
        private uint[,] pinConfigRegBaseAddress = new uint[,]{
            {RegisterOffsetBase.PA0_OFFSET, RegisterOffsetBase.PA1_OFFSET, RegisterOffsetBase.PA2_OFFSET, RegisterOffsetBase.PA3_OFFSET,
             RegisterOffsetBase.PA4_OFFSET, RegisterOffsetBase.PA5_OFFSET, RegisterOffsetBase.PA6_OFFSET, RegisterOffsetBase.PA7_OFFSET},
            {RegisterOffsetBase.PB0_OFFSET, RegisterOffsetBase.PB1_OFFSET, RegisterOffsetBase.PB2_OFFSET, RegisterOffsetBase.PB3_OFFSET,
             RegisterOffsetBase.PB4_OFFSET, RegisterOffsetBase.PB5_OFFSET, RegisterOffsetBase.PB6_OFFSET, RegisterOffsetBase.PB7_OFFSET},
            {RegisterOffsetBase.PC0_OFFSET, RegisterOffsetBase.PC1_OFFSET, RegisterOffsetBase.PC2_OFFSET, RegisterOffsetBase.PC3_OFFSET,
             RegisterOffsetBase.NOT_USED, RegisterOffsetBase.NOT_USED, RegisterOffsetBase.NOT_USED, RegisterOffsetBase.NOT_USED},
            {RegisterOffsetBase.NOT_USED, RegisterOffsetBase.NOT_USED, RegisterOffsetBase.NOT_USED, RegisterOffsetBase.NOT_USED,
             RegisterOffsetBase.PC4_OFFSET, RegisterOffsetBase.PC5_OFFSET, RegisterOffsetBase.PC6_OFFSET, RegisterOffsetBase.PC7_OFFSET}
        };
        #endregion Private Members
        #endregion Class Members
        /// <summary>
        /// Only builds the designer controls; all runtime setup that needs the card or the static
        /// state waits for MainForm_Load.
        /// </summary>
        public Main_Form()
        {
            InitializeComponent();
        }
        #region Public Methods
        /// <summary>
        /// This function is used from StartUp configuration.
        /// </summary>
        /// <param name="cardId"></param>
        /// <param name="ioMapped">: True : IO Mapped Driver.
        /// False: Memory Mapped Driver.</param>
        /// <returns>Value returned by driver function
        /// RelChangeMapping()</returns>
        public ushort UpdateStartupConfig(int cardId, bool ioMapped)
        {
            // Stored before the driver call, so later AIOWDM calls use this card even when the
            // remapping fails.
            cardNumber = cardId;
            IsIoMapped = ioMapped;
            tbLog.Clear();
            // The text is only stored here; UpdateCardInfo puts it at the top of the log when the
            // form loads.
            if (ioMapped)
                startupMessage = "Driver is configured as IO mapped.\r\n";
            else
                startupMessage = "Driver is configured as Memory mapped.\r\n";

            // A non-zero result means failure. It is logged in hex (for example 31 appears as 1F)
            // and returned unchanged to the caller.
            ushort ret = AIOWDM.RelChangeMapping(cardNumber, ioMapped);
            if(ret != 0)
                tbLog.AppendText("Configuration of driver mapping failed, return value: " + ret.ToString("X"));
            return ret;
        }

        /// <summary>
        /// This function updates alternate functions to be used at remote end.
        /// </summary>
        /// <param name="configParam"></param>
        /// <returns>eSuccess : if parameteres are updated at remote.
        /// eFailure : Invalid values, no change in remote.</returns>
        public static eStatus UpdatePinConfig(UpdateConfigParam configParam)
        {
            // Text shown in the pin control for the output functions that describe their settings:
            // pulse train, duty cycle and quadrature generator.
            string configMsg;
            // Set to false only by the pulse-train and duty-cycle range checks and by an
            // unrecognised function. Every other branch, including ones that end up writing no
            // register, reaches the recording step at the end.
            bool isSuccess = true;
            uint regData = 0;
            uint readData = 0;//card specific
            // Starts as success and is overwritten from isSuccess after the switch, so the switch
            // cases never return early.
            eStatus ret = eStatus.eSuccess;

            // Each case programs the card for one pin function. Most cases identify the pin
            // through pinConfigRegBaseAddress[port, pin], so PortName and PinNumber must be valid
            // 0..3 and 0..7 indexes.
            switch (configParam.AltFun)
            {
                // Returns the pin to plain input. The pin is also released from the quadrature
                // counter and the quadrature generator if it held either of them.
                case eAltFunction.eGenIn: // General Purpose Input

                    // On Previous configuration if QDC Reset pin
                    // we need to free it here because User has chosen this pin
                    // as General input
                    if ((qdcResetPortName != configParam.PortName) ||
                        qdcResetPinNumber != configParam.PinNumber)
                    {
                        // Read-modify-write of the pin's configuration register: only IDBE_BIT
                        // changes and all other bits keep their values. The step is skipped when
                        // the pin is the current quadrature index pin, whose register is left
                        // untouched.
                        regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber];
                        readData = AIOWDM.RelInPortL(cardNumber, regData);
                        // First turn ON Debounce Circuit.
                        if (configParam.EnableDebounce)
                            readData = readData | RegData.IDBE_BIT;
                        else
                            readData = readData & ~RegData.IDBE_BIT;

                        AIOWDM.RelOutPortL(cardNumber, regData, readData);
                    }

                    // On Previous configuration if Quad Port Used.
                    if ((qdcPortName == configParam.PortName &&
                        qdcPinNumber == configParam.PinNumber))
                    {
                        // The index pin belongs to the counter being released, so its interrupt
                        // enable bit is cleared, its ResetOnEvent box unchecked and its record
                        // forgotten. Only after that is the counter itself freed.
                        if (qdcResetPortName != ePortName.ePortUnknown)
                        {
                            // if user enabled resetONEvent on Previous index pin we need to uncheck while chaning configurarion.
                            mainForm.UpdateInterruptEnableRegister(false, qdcResetPortName, qdcResetPinNumber);
                           
                            // UncheckResetOnEvent finds its control through qdcPortName and
                            // qdcPinNumber, so it must run before those are reset a few lines
                            // below.
                            UncheckResetOnEvent();
                            qdcResetPortName = ePortName.ePortUnknown;
                            qdcResetPinNumber = ePinNum.ePinUnknown;
                        }


                        // Clearing the pair record together with IsQdcUsed and zeroing
                        // QDC_CONFIG_REG lets a later eCntQuadPulse request from any pin claim the
                        // counter.
                        qdcPortName = ePortName.ePortUnknown;
                        qdcPinNumber = ePinNum.ePinUnknown;

                        // Disable reset pin UI.
                        DisableQdcResetPin(false,qdcResetPortName,qdcResetPinNumber);

                        // The zero written to QDC_CONFIG_REG next clears QDC_SEL, the pair number
                        // and QDC_ENABLE_IDX in one write.
                        IsQdcUsed = false;
                        // Reset the register.
                        AIOWDM.RelOutPortL(cardNumber, RegisterOffsetBase.QDC_CONFIG_REG, 0);
                    }


                    // On Previous configuration if Mcs Port Used.
                    if (mcsPortName == configParam.PortName &&
                        mcsPinNumber == configParam.PinNumber)
                    {
                        // User has chosen this pin for AIO operations
                        // It will reset the control register and all the MCS operations.
                        AIOWDM.RelOutPortL(cardNumber, RegisterOffsetBase.MCS_CONFIG_REG, 0);
                        // With the generator record cleared, the next eGenQuad request from any
                        // pin passes the ownership check in that case.
                        mcsPortName = ePortName.ePortUnknown;
                        mcsPinNumber = ePinNum.ePinUnknown;
                        IsMcsUsed = false;
                    }
                    break;

                // ConfigPulseDetect sets the edge or pulse type in the pin register and updates
                // the pin's interrupt enable bit.
                case eAltFunction.ePulseDetect:
                    mainForm.ConfigPulseDetect(configParam);
                    break;

                // Rising-edge detection. The user is asked with a modal Yes/No box whether the pin
                // should raise interrupts, and the call does not continue until the box is
                // answered.
                case eAltFunction.eLtoHDetect:
                    // Answering No passes false to UpdateInterruptEnableRegister, which clears
                    // this pin's bit in the interrupt enable register.
                    bool enblIrq = false;
                    DialogResult dlgResult;
                    // Ask user if he wants to enable interrupt for this pin.
                    dlgResult = MessageBox.Show("Do you want to enable IRQ for this pin", "Setting", MessageBoxButtons.YesNo);
                    if (dlgResult == DialogResult.Yes)
                        enblIrq = true;

                    // Read-modify-write: after the low four bits are cleared and ALT_FUN_L2H set,
                    // all bits above the low nibble keep their earlier values.
                    regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber];
                    readData = AIOWDM.RelInPortL(cardNumber, regData);
                    // First clear Rising/Falling edge detect
                    readData = readData & 0xFFFFFFF0;

                    // Update event detection type to Rising Edge.
                    readData = readData | RegData.ALT_FUN_L2H;

                    // Update interrupt enable if required.
                    if (enblIrq)
                        readData = readData | RegData.IRQ_EN;

                    // The pin register is written before the interrupt enable register, so the
                    // detection type is in place when the pin's interrupt bit is set.
                    AIOWDM.RelOutPortL(cardNumber, regData, readData);

                    // Update Interrupt Enalbe register.
                    mainForm.UpdateInterruptEnableRegister(enblIrq, configParam.PortName, configParam.PinNumber);
                    break;

                // Event counting: ConfigPulseCount writes the threshold register before the
                // detection type.
                case eAltFunction.eCntPulse:
                    mainForm.ConfigPulseCount(configParam);
                    break;

                // The three measurement functions only set the pin's function field;
                // PeriodicTimer_Tick reads each result from its own per-pin register.
                case eAltFunction.eMeasPulseHigh:
                    mainForm.ConfigMeasurePulseDuration(configParam);
                    break;

                case eAltFunction.eMeasFreq:
                    mainForm.ConfigMeasureFrequency(configParam);
                    break;

                case eAltFunction.eMeasDutyCycle:
                    mainForm.ConfigMeasureDutyCycle(configParam);
                    break;


                // Quadrature counting has three modes chosen by flags. IsResetConfig adds or
                // removes the index pin, ResetCounter pulses the counter reset, and otherwise the
                // pin pair starting at this pin claims the counter.
                case eAltFunction.eCntQuadPulse:
                    if (configParam.QdcConfig.IsResetConfig)
                    {
                        /*
                         * It is used by-
                         * 1. Disable Reset Pin
                         * 2. Configure Reset pin
                         */
                        if (configParam.QdcConfig.QdcResetTriggerType != eConfigParam.eNone)
                        {
                            
                            // Enable QDC Index Pin
                            mainForm.EnableQdcIndexPin(true);
                            
                            // Save Index pin.
                            qdcResetPortName = configParam.QdcConfig.QdcResetPortName;
                            // Stored before DisableQdcResetPin is called with the same values. The
                            // disable branch and the eGenIn and eGenOut cases later find the index
                            // pin only through this pair, and ProcessIrqThread reads it too.
                            qdcResetPinNumber = configParam.QdcConfig.QdcResetPinNumber;

                            // Disable reset pin UI.
                            DisableQdcResetPin(true,configParam.QdcConfig.QdcResetPortName, configParam.QdcConfig.QdcResetPinNumber);
                        }
                        else // Disable QDC Reset Pin
                        {
                            // Removing the index pin writes 0 to the configuration register of the
                            // pin in configParam, clears the stored index pin's interrupt enable
                            // bit and QDC_ENABLE_IDX, and updates its control. Only then is the
                            // record cleared, because those calls use it.
                            regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber];
                            readData = 0x00000000;
                            AIOWDM.RelOutPortL(cardNumber, regData, readData);
                            mainForm.UpdateInterruptEnableRegister(false, qdcResetPortName, qdcResetPinNumber);
                            mainForm.EnableQdcIndexPin(false);
                           
                            // Disable reset pin UI.
                            DisableQdcResetPin(false,qdcResetPortName, qdcResetPinNumber);
                            qdcResetPortName = ePortName.ePortUnknown;
                            qdcResetPinNumber = ePinNum.ePinUnknown;

                            // Recording the pin as eGenIn makes PeriodicTimer_Tick read it as a
                            // plain input afterwards.
                            configParam.AltFun = eAltFunction.eGenIn;
                        }
                    }
                    else if (configParam.ResetCounter)
                    {
                        /*FPGA_QDC_RESET_COUNTER_ADDRESS Counter Reset*/
                        if (qdcPortName == configParam.PortName && (int)qdcPinNumber == ((int)configParam.PinNumber - 1))
                        {
                            // The counter reset is honoured only when the request comes from the
                            // partner pin. For a pair claimed on A2, it is accepted from A3.
                            // QDC_RST is written high and then low, the same pulse as
                            // ResetQdcCounter, and all other bits keep their values.
                            regData = RegisterOffsetBase.QDC_CONFIG_REG;
                            readData = AIOWDM.RelInPortL(cardNumber, regData);
                            readData = readData | RegData.QDC_RST;
                            AIOWDM.RelOutPortL(cardNumber, regData, readData);
                            readData = readData & ~RegData.QDC_RST;
                            AIOWDM.RelOutPortL(cardNumber, regData, readData);
                            /* Reset AISTREAM_QDC_CNT_LAST only when we resetting the counter.
                             * So that continuous acquisition will not be interrupted */
                            configParam.AltFun = eAltFunction.eGenIn;
                        }
                    }
                    else
                    {
                        // Not used by any other pin.
                        if (!IsQdcUsed || ((qdcPortName == configParam.PortName && qdcPinNumber == configParam.PinNumber)))
                        {
                            // Claiming the pair zeroes both pins' configuration registers.
                            // PinNumber must be at most 6 here, because pin + 1 indexes the next
                            // column of the eight-column table.
                            regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber];
                            AIOWDM.RelOutPortL(cardNumber, regData, 0);
                            regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber + 1];
                            AIOWDM.RelOutPortL(cardNumber, regData, 0);
                            // Mark Quadrature is used.
                            IsQdcUsed = true;
                            qdcPortName = configParam.PortName;
                            qdcPinNumber = configParam.PinNumber;

                            // QDC_CONFIG_REG is written as a whole: QDC_SEL plus the pair number,
                            // with every other bit, QDC_ENABLE_IDX included, written as 0.
                            regData = RegisterOffsetBase.QDC_CONFIG_REG;
                            readData = RegData.QDC_SEL;
                            // For port B pin 2 the pair number is 2 / 2 + 5 = 6.
                            readData |= GetQuadraturePairNumber(configParam.PortName, configParam.PinNumber);

                            AIOWDM.RelOutPortL(cardNumber, regData, readData);
                        }
                    }
                    break;

                // Writing 0 to the pin's configuration register drops any alternate output
                // function, leaving a plain output. The generator and the counter are then
                // released if this pin held them.
                case eAltFunction.eGenOut:

                    // On Previous configuration if Mcs Port Used.
                    regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber];
                    AIOWDM.RelOutPortL(cardNumber, regData, 0);

                    if (mcsPortName == configParam.PortName &&
                        mcsPinNumber == configParam.PinNumber)
                    {
                        // User has chosen this pin for GPO operations
                        // It will reset the control register and all the MCS operations.
                        AIOWDM.RelOutPortL(cardNumber, RegisterOffsetBase.MCS_CONFIG_REG, 0);
                        mcsPortName = ePortName.ePortUnknown;
                        mcsPinNumber = ePinNum.ePinUnknown;
                        IsMcsUsed = false;
                    }


                    // On Previous configuration if Quad Port Used.
                    if (qdcPortName == configParam.PortName &&
                        qdcPinNumber == configParam.PinNumber)
                    {
                        // Same release of the index pin as in the eGenIn case. Both
                        // UncheckResetOnEvent and the interrupt update must run before qdcPortName
                        // and qdcPinNumber are cleared below.
                        if (qdcResetPortName != ePortName.ePortUnknown)
                        {
                            // if user enabled resetONEvent on Previous index pin we need to uncheck while chaning configurarion.
                            UncheckResetOnEvent();
                            mainForm.UpdateInterruptEnableRegister(false, qdcResetPortName, qdcResetPinNumber);

                            DisableQdcResetPin(false,qdcResetPortName, qdcResetPinNumber);
                            qdcResetPortName = ePortName.ePortUnknown;
                            qdcResetPinNumber = ePinNum.ePinUnknown;
                        }

                        // Reset the register.
                        AIOWDM.RelOutPortL(cardNumber, RegisterOffsetBase.QDC_CONFIG_REG, 0);

                        qdcPortName = ePortName.ePortUnknown;
                        qdcPinNumber = ePinNum.ePinUnknown;
                        IsQdcUsed = false;
                    }
                    break;

                // Pulse train: high time, low time and count must each fit 16 bits. At 8 ns per
                // count, 0.5 ms becomes 62500 and is accepted, while 1 ms becomes 125000 and is
                // rejected.
                case eAltFunction.eGenPulseTrain:
                    uint timeMsecHi;
                    uint timeMsecLow;
                    uint pulseCount;

                    // TimemSecToRegData truncates, so any fraction of an 8 ns count is dropped.
                    timeMsecHi = TimemSecToRegData(configParam.PulseTrainConfig.PulseLengthMilliSec);
                    timeMsecLow = TimemSecToRegData(configParam.PulseTrainConfig.TimeBetweenPulsesMilliSec);
                    pulseCount = configParam.PulseTrainConfig.PulseCount;

                    // Total Pulse Count Value exceeds
                    if (timeMsecHi > 0xFFFF || timeMsecLow > 0xFFFF || pulseCount > 0xFFFF)
                    {
                        // The message lists every field that is out of range. No register is
                        // written, and because isSuccess becomes false the pin's previous record
                        // is kept.
                        MessageBox.Show(String.Format("{0}{1}{2}",
                            (timeMsecHi > 0xFFFF) ? "Pulse High Duration is out of Range\r\n" : "",
                            (timeMsecLow > 0xFFFF) ? "Pulse Low Duration is out of Range\r\n" : "",
                            (pulseCount > 0xFFFF) ? "Pulse Count is out of Range\r\n" : ""), "Error");
                        UpdateDisplay(configParam, "Out of range");
                        isSuccess = false;
                    }
                    else
                    {
                        // Display text is in microseconds, so 0.25 ms and 10 pulses shows "250μs
                        // 10 P".
                        configMsg = configParam.PulseTrainConfig.PulseLengthMilliSec * 1000 + "μs " + configParam.PulseTrainConfig.PulseCount + " P";
                        UpdateDisplay(configParam, configMsg);

                        // Only ePulseDirLow and ePulseDirHigh write the function register. Any
                        // other direction leaves it as it was, although the timing and count
                        // registers below are still written.
                        if (configParam.PulseTrainConfig.PulseDir == eConfigParam.ePulseDirLow)
                        {
                            regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber];
                            readData = RegData.ALT_FUN_OPTG;//bit 16 need to change to change the output to low.
                            AIOWDM.RelOutPortL(cardNumber, regData, readData);
                        }
                        else if (configParam.PulseTrainConfig.PulseDir == eConfigParam.ePulseDirHigh)
                        {
                            regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber];
                            readData = RegData.ALT_FUN_OPTG | RegData.OPTG_DIR;// 19th bit 18 need to change to increase the count
                            AIOWDM.RelOutPortL(cardNumber, regData, readData);
                        }
                        // Write 4 and 5th byte
                        regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber] + 0x1c;
                        // High time goes in the upper 16 bits and low time in the lower. With
                        // 62500 (0xF424) and 12500 (0x30D4) the word is 0xF42430D4.
                        readData = (timeMsecHi << 16) | timeMsecLow;
                        AIOWDM.RelOutPortL(cardNumber, regData, readData);
                        // Write 6th and 7th byte
                        regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber] + 0x20;
                        // The count was checked against 0xFFFF above, so it fits the register's
                        // lower 16 bits.
                        AIOWDM.RelOutPortL(cardNumber, regData, pulseCount);
                    }
                    break;

                // The duty cycle splits the period into an on time (time1) and the remainder
                // (time2). At 25 % of 0.4 ms, time1 is 0.1 ms (12500 counts) and time2 is 0.3 ms
                // (37500 counts).
                case eAltFunction.eGenDutyCycle:
                    float time1, time2;
                    time1 = (configParam.DutyCycleConfig.DutyCycle * configParam.DutyCycleConfig.TimePeriodMilliSec) / 100;
                    time2 = configParam.DutyCycleConfig.TimePeriodMilliSec - time1;

                    uint time1MsecRegData = TimemSecToRegData(time1);
                    uint time2MsecRegData = TimemSecToRegData(time2);

                    // Both parts must fit 16 bits, so the period can be at most about 0.524 ms.
                    if (time1MsecRegData > 0xFFFF || time2MsecRegData > 0xffff)
                    {
                        MessageBox.Show("Entered Time Period is out of range", "Error");
                        UpdateDisplay(configParam, "Out of range");
                        isSuccess = false;
                    }
                    else
                    {
                        // Text shown in the pin control, for example "DC:25%".
                        configMsg = "DC:" + configParam.DutyCycleConfig.DutyCycle.ToString() + "%";
                        UpdateDisplay(configParam, configMsg);

                        // Change From GPO to AO-DutyCycle
                        ChangeOutputAltFunction(configParam.PortName, configParam.PinNumber, RegData.ALT_FUN_OPWM);

                        // Both 16-bit times go into the single register at +0x18.
                        regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber] + 0x18;

                        // When one part is zero (0 % or 100 %), the halves swap. At 100 %,
                        // normally full<<16 | 0, the full count goes to the low half instead; at 0
                        // %, normally 0<<16 | full, it goes to the high half.
                        if (time1MsecRegData == 0 || time2MsecRegData == 0)
                        {
                            readData = (time2MsecRegData << 16 | time1MsecRegData);
                        }
                        else
                        {
                            readData = (time1MsecRegData << 16 | time2MsecRegData);
                        }
                        AIOWDM.RelOutPortL(cardNumber, regData, readData);
                    }
                    break;

                // Quadrature generator. The pin shows its direction and step count, for example "F
                // : 100 Steps", before the ownership check, so the text changes even when another
                // pin holds the generator.
                case eAltFunction.eGenQuad:

                    if (configParam.McsConfig.Direction == eConfigParam.eDirForward)
                        configMsg = "F : " + configParam.McsConfig.OffsetCount + " Steps";
                    else
                        configMsg = "R : " + configParam.McsConfig.OffsetCount + " Steps";

                    UpdateDisplay(configParam, configMsg);

                    // Not used by any other pin.
                    if (!IsMcsUsed || (mcsPortName == configParam.PortName && mcsPinNumber == configParam.PinNumber))
                    {
                        // Mark Mcs is used.
                        IsMcsUsed = true;
                        // The pin becomes the generator's owner. eGenIn or eGenOut on this same
                        // pin frees it again.
                        mcsPortName = configParam.PortName;
                        mcsPinNumber = configParam.PinNumber;

                        // Update Base Frequency.
                        regData = RegisterOffsetBase.MCS_FREQ_REG;
                        // One period in ms is 1 / BaseFreqKhz, and half of it is written as the
                        // frequency count. At 10 kHz this is 0.1 ms = 12500 counts, and 6250 is
                        // written.
                        float pulseWidthMilliSecHi = (1f / configParam.McsConfig.BaseFreqKhz);//milliSec
                        readData = TimemSecToRegData(pulseWidthMilliSecHi) / 2;

                        AIOWDM.RelOutPortL(cardNumber, regData, readData);

                        // Update Offset Count
                        regData = RegisterOffsetBase.MCS_COUNT_REG;
                        // Number of steps the generator produces, written unchanged.
                        readData = configParam.McsConfig.OffsetCount;
                        AIOWDM.RelOutPortL(cardNumber, regData, readData);

                        // MCS offset generator control and status register
                        regData = RegisterOffsetBase.MCS_CONFIG_REG;
                        uint regDataTemp;
                        // The low nibble is cleared before the pair number is ORed in, so an
                        // earlier pair number cannot remain; pair numbers 1..12 fit those four
                        // bits.
                        regDataTemp = AIOWDM.RelInPortB(cardNumber, regData);
                        regDataTemp = regDataTemp & 0xFFFFFFF0;

                        readData = regDataTemp | RegData.MCS_SEL | GetQuadraturePairNumber(configParam.PortName, configParam.PinNumber);
                        // Its default
                        readData = readData & ~RegData.MCS_CTRL;

                        // MCS_DIR set means forward and cleared means reverse. MCS_CTRL was
                        // cleared just above, so this write programs the generator without setting
                        // that bit; SetMCSCtrlBit sets it later.
                        if (configParam.McsConfig.Direction == eConfigParam.eDirForward)
                            readData = readData | RegData.MCS_DIR;
                        else
                            readData = readData & ~RegData.MCS_DIR;

                        // Enable Quad Generator
                        AIOWDM.RelOutPortL(cardNumber, regData, readData);
                    }
                // The generator registers are written only for the owning pin or when no pin owns
                // the generator.
                break;

                // An unknown function writes nothing and returns eFailure, leaving the pin's
                // earlier record in place.
                default:
                    isSuccess = false;
                    break;
            }

            // The record is written after the switch because some cases change configParam.AltFun,
            // so the stored function is the final one.
            if (isSuccess)
            {
                ret = eStatus.eSuccess;
                // Both tables use the same [port, pin] indexes. PeriodicTimer_Tick uses
                // enabledAlternateFunction to decide which register to poll for each pin.
                ConfigurationParam[(int)configParam.PortName, (int)configParam.PinNumber] = configParam;
                enabledAlternateFunction[(int)configParam.PortName, (int)configParam.PinNumber] = configParam.AltFun;
                // The partner pin is marked so the counter value is polled for both pins. Pin 7
                // has no partner column, so it is skipped.
                if (configParam.AltFun == eAltFunction.eCntQuadPulse && (int)configParam.PinNumber < 7)
                    enabledAlternateFunction[(int)configParam.PortName, (int)configParam.PinNumber + 1] = eAltFunction.eCntQuadPulse;
            }
            else
            {
                // On failure neither table changes, so the pin stays polled as it was before the
                // call.
                ret = eStatus.eFailure;
            }
            return ret;
        }

        /// <summary>
        /// This function writes the digital value in GPO Mode.
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="pinNum"></param>
        /// <param name="value"></param>
        public static eStatus UpdateOutputState(ePortName portName, ePinNum pinNum, bool value)
        {
            // Always returns eSuccess; the driver calls report no status here.
            eStatus ret = eStatus.eSuccess;
            // The port data register is read as a byte into a ushort so SetClearPin can work on
            // it.
            ushort writeData = 0;

            // The record is updated before the hardware write and does not touch
            // enabledAlternateFunction, so the poll keeps treating the pin as before.
            ConfigurationParam[(int)portName, (int)pinNum].PortName = portName;
            ConfigurationParam[(int)portName, (int)pinNum].PinNumber = pinNum;
            ConfigurationParam[(int)portName, (int)pinNum].AltFun = eAltFunction.eGenOut;
            ConfigurationParam[(int)portName, (int)pinNum].OutputState = value;

            // Read-modify-write of the port data byte, so the other pins of the port keep their
            // levels.
            if (portName == ePortName.ePortA)
            {
                writeData = AIOWDM.RelInPortB(cardNumber, RegisterOffsetBase.PORTA_REG);
                writeData = mainForm.SetClearPin(writeData, (ushort)pinNum, value);
                AIOWDM.RelOutPortB(cardNumber, RegisterOffsetBase.PORTA_REG, (byte)writeData);
            }
            else if (portName == ePortName.ePortB)
            {
                writeData = AIOWDM.RelInPortB(cardNumber, RegisterOffsetBase.PORTB_REG);
                writeData = mainForm.SetClearPin(writeData, (ushort)pinNum, value);
                AIOWDM.RelOutPortB(cardNumber, RegisterOffsetBase.PORTB_REG, (byte)writeData);
            }
            else if (portName == ePortName.ePortCL || portName == ePortName.ePortCH)
            {
                // CL and CH share PORTC_REG. CH pins carry numbers 4..7, so the pin number is also
                // the bit in the shared byte: setting CH pin 5 sets 0x20.
                writeData = AIOWDM.RelInPortB(cardNumber, RegisterOffsetBase.PORTC_REG);
                writeData = mainForm.SetClearPin(writeData, (ushort)pinNum, value);
                AIOWDM.RelOutPortB(cardNumber, RegisterOffsetBase.PORTC_REG, (byte)writeData);
            }
            return ret;
        }

        /// <summary>
        /// This function updates the UI with input value or count.
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="pinNum"></param>
        /// <param name="param"></param>
        /// <param name="data"></param>
        /// 
        public void UpdateInputState(ePortName portName, ePinNum pinNum, eConfigParam param, uint data)
        {
            // Uses the panel of the loaded form. UpdateInputParams does the control update on the
            // UI thread.
            FlowLayoutPanel flwLytPan = mainForm.GetFlowLytPanDetails(portName);
            UpdateInputParams(flwLytPan, pinNum, param, data);
        }



        /// <summary>
        /// This function toggles the UI for Quadrature Mode.
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="pinNum"></param>
        public static void updateQuadratureInputUI(ePortName pName, ePinNum pNum)
        {
            // Marks the pin as control 1 and the next pin as control 2 of the quadrature counter.
            // For pin 7 no control matches pin + 1, so only one control changes.
            ucPinConfig inputPinUserCtrl = null;
            FlowLayoutPanel flowLytPan = mainForm.GetFlowLytPanDetails(pName);
            try
            {
                // The loop runs through Invoke on the UI thread, so this can be called from any
                // thread. Invoke waits until the loop has finished.
                MethodInvoker del = new MethodInvoker(() =>
                    {
                        foreach (Control ctrl in flowLytPan.Controls)
                        {
                            if (ctrl is ucPinConfig)
                            {
                                inputPinUserCtrl = ctrl as ucPinConfig;
                                if ((int)pNum == inputPinUserCtrl.PinNumber)
                                {
                                    ucPinConfig.UpdateQuadratureUI(inputPinUserCtrl, 1, eAltFunction.eCntQuadPulse);
                                }
                                if (((int)pNum + 1) == inputPinUserCtrl.PinNumber)
                                {
                                    ucPinConfig.UpdateQuadratureUI(inputPinUserCtrl, 2, eAltFunction.eCntQuadPulse);
                                }
                            }
                        }
                    });
                // Any exception, for example when the form is not loaded yet, is shown in a
                // message box rather than passed to the caller.
                mainForm.Invoke(del);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// Same marking as updateQuadratureInputUI, but for the quadrature generator (eGenQuad).
        /// </summary>
        public static void updateQuadratureOutputUI(ePortName pName, ePinNum pNum)
        {
            ucPinConfig inputPinUserCtrl = null;
            FlowLayoutPanel flowLytPan = mainForm.GetFlowLytPanDetails(pName);
            try
            {
                MethodInvoker del = new MethodInvoker(() =>
                {
                    foreach (Control ctrl in flowLytPan.Controls)
                    {
                        if (ctrl is ucPinConfig)
                        {
                            inputPinUserCtrl = ctrl as ucPinConfig;
                            if ((int)pNum == inputPinUserCtrl.PinNumber)
                            {
                                ucPinConfig.UpdateQuadratureUI(inputPinUserCtrl, 1, eAltFunction.eGenQuad);
                            }
                            if (((int)pNum + 1) == inputPinUserCtrl.PinNumber)
                            {
                                ucPinConfig.UpdateQuadratureUI(inputPinUserCtrl, 2, eAltFunction.eGenQuad);
                            }
                        }
                    }
                });
                mainForm.Invoke(del);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// This function will uncheck the ResetOnEvent checkbox.
        /// </summary>
        public static void UncheckResetOnEvent()
        {
            // Finds the control of the counter pin in qdcPortName and qdcPinNumber, not the index
            // pin. Callers must use it while those fields still name the pair.
            ucPinConfig inputPinUserCtrl = null;
            FlowLayoutPanel flowLytPan = mainForm.GetFlowLytPanDetails(qdcPortName);
            try
            {
                MethodInvoker del = new MethodInvoker(() =>
                {
                    foreach (Control ctrl in flowLytPan.Controls)
                    {
                        if (ctrl is ucPinConfig)
                        {
                            inputPinUserCtrl = ctrl as ucPinConfig;
                            if ((int)qdcPinNumber == inputPinUserCtrl.PinNumber)
                            {
                                inputPinUserCtrl.UpdateResetOnEventCheckBox(false);
                            }
                        }
                    }
                });
                mainForm.Invoke(del);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// This function checks for QDC port & pin.
        /// </summary>
        /// <returns></returns>
        public static Tuple<ePortName, ePinNum> GetQdcPortPinDetails()
        {
            // (ePortUnknown, ePinUnknown) means no pin currently holds the quadrature counter.
            return new Tuple<ePortName, ePinNum>(qdcPortName, qdcPinNumber);
        }
        #endregion Public Methods

        #region Private Methods

        private void UpdateCardInfo()
        {
            // The 0x100 start value of iNumAddressSpace is replaced by the out parameter whenever
            // QueryCardInfo is reached.
            uint iDeviceID, iBaseAddress, iNumAddressSpace = 0x100;
            string pszDevDesc;

            // Cleared first so that a failed or unmatched query leaves no earlier card data
            // behind.
            cardData.isValid = false;
            cardData.isSelected = false;
            cardData.deviceID = 0;
            cardData.baseAddress = 0;


            // Replaces the whole log with the startup message before card messages are appended.
            tbLog.Text = startupMessage;
            int numOfBoards=AIOWDM.GetNumCards();
            // With no card found, the log explains what to check, both labels show the device as
            // missing, and cardData stays cleared.
            if (numOfBoards == 0)
            {
                statusStrip.Text = "No Card Found, NumCards = 0";
                tbLog.AppendText("No cards were found!   \r\n");
                tbLog.AppendText("This may mean the card is not installed.  \r\n");
                tbLog.AppendText("Check Device Manager for a card and its status.  \r\n");
                tbLog.AppendText("You may consider rebooting your system.  \r\n");

                lbDeviceInfo.Text = "Unknown Device";
                statusStripDeviceLabel.Text = "Device not Connected";

            }
            else
            {
                unchecked
                {
                    // The returned status is not examined. Only the reported device ID decides
                    // whether the card is accepted.
                    uint status=AIOWDM.QueryCardInfo(cardNumber, out iDeviceID, out iBaseAddress, out iNumAddressSpace, out pszDevDesc);
                    switch (iDeviceID)
                    {
                        // A matching ID marks the card valid and stores its base address; any
                        // other ID leaves cardData cleared and shows "Unknown Device".
                        case DeviceInfo.DEVICE_ID:
                            lbDeviceInfo.Text = DeviceInfo.DEVICE_NAME;
                            statusStripDeviceLabel.Text = DeviceInfo.DEVICE_NAME + "Connected";
                            cardData.isValid = true;
                            cardData.deviceID = iDeviceID;
                            cardData.baseAddress = iBaseAddress;
                            break;
                        default:
                            lbDeviceInfo.Text = "Unknown Device";
                            statusStripDeviceLabel.Text = "Unknown Device";
                            break;
                    }

                }// end of unchecked
            }

        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            this.Text = this.Text + " " + DeviceInfo.SOFTWARE_VERSION;
            // The Run button stays hidden; it has no Click handler here.
            btAOPRun.Visible = false;

            // Must come before every other step, because the static helpers reach controls and
            // register tables only through mainForm.
            mainForm = this;

            // Item order matches the eDirection casts used by the direction handlers, which use
            // SelectedIndex as the direction.
            string[] dirItems = new string[2]{"Input",
                "Output"};
            cbDirPortA.Items.AddRange(dirItems);
            cbDirPortB.Items.AddRange(dirItems);
            cbDirPortCL.Items.AddRange(dirItems);
            cbDirPortCH.Items.AddRange(dirItems);
            //By default set the index to Input.
            cbDirPortA.SelectedIndex = (int)eDirection.eInput;
            cbDirPortB.SelectedIndex = (int)eDirection.eInput;
            cbDirPortCL.SelectedIndex = (int)eDirection.eInput;
            cbDirPortCH.SelectedIndex = (int)eDirection.eInput;

            // Ports A and B get controls for pins 0..7, CL for pins 0..3 and CH for pins 4..7.
            UserControlAdd(ePortName.ePortA);
            UserControlAdd(ePortName.ePortB);
            UserControlAdd(ePortName.ePortCL);
            UserControlAdd(ePortName.ePortCH);
            // The pin controls did not exist when the direction handlers ran above, so their
            // function lists are set to the input choices here.
            UserControlInit(fLytPanPortA);
            UserControlInit(fLytPanPortB);
            UserControlInit(fLytPanPortCL);
            UserControlInit(fLytPanPortCH);

            // Runs after the controls exist, and replaces the log text with the startup message
            // and card details.
            UpdateCardInfo();

            // Default.
            AIOWDM.RelOutPortL(cardNumber, RegisterOffsetBase.INT_ENABLE_REG, RegData.GRST_BIT);
            // Writing GRST_BIT and then 0 ends with 0 in every bit of the interrupt enable
            // register, so no pin interrupt or auto mode bit stays set from earlier use.
            AIOWDM.RelOutPortL(cardNumber, RegisterOffsetBase.INT_ENABLE_REG, 0);
            // Ticks every 1000 ms on the UI thread and refreshes every pin's display.
            PeriodicTimer.Start();

            // Used only in Log version of the Application.
            irqThreadHandler = new Thread(ProcessIrqThread);
            // Highest priority so the thread handles an interrupt as soon as WaitForIRQ returns.
            irqThreadHandler.Priority = ThreadPriority.Highest;
            // Abort can't end a wait inside the driver, so the thread must not hold the process.
            irqThreadHandler.IsBackground = true;
            // Started last, after the card info is known and interrupt enables are cleared.
            irqThreadHandler.Start();
        }

        /// <summary>
        /// Handles form closing event.
        /// Removes the handle and release inactive buffers.
        /// </summary>
        private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Runs before the interrupt thread is stopped.
            StartUpWinForm.CloseStartupConfig();
           
            // This is used only with Log version of the Application.
            irqThreadHandler.Abort();
            // Releases the form's components while the form is still closing.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Adds the pin configuration controls of a port.
        /// </summary>
        private void UserControlAdd(ePortName pName)
        {
            // Runs eight times for every port. For CL only pins 0..3 and for CH only pins 4..7 are
            // added; controls made for other pins are left unused.
            for (int pinNumber = 0; pinNumber < 8; pinNumber++)
            {
                ucPinConfig ucPinCfg = new ucPinConfig();
                ucPinCfg.PinNumber = pinNumber;

                if (pName == ePortName.ePortA)
                {
                    // A and B controls carry their own letter. Both C panels use 'C', with the
                    // port C pin number as PinNumber and in the name.
                    ucPinCfg.PortName = 'A';
                    ucPinCfg.Name = "A" + pinNumber;
                    fLytPanPortA.Controls.Add(ucPinCfg);
                }
                else if (pName == ePortName.ePortB)
                {
                    ucPinCfg.PortName = 'B';
                    ucPinCfg.Name = "B" + pinNumber;
                    fLytPanPortB.Controls.Add(ucPinCfg);
                }
                else if (pName == ePortName.ePortCL && pinNumber < 4)
                {
                    ucPinCfg.PortName = 'C';
                    ucPinCfg.Name = "C" + pinNumber;
                    fLytPanPortCL.Controls.Add(ucPinCfg);
                }
                else if (pName == ePortName.ePortCH && pinNumber > 3)
                {
                    ucPinCfg.PortName = 'C';
                    ucPinCfg.Name = "C" + pinNumber;
                    fLytPanPortCH.Controls.Add(ucPinCfg);
                }
            }
        }

        /// <summary>
        /// Sets the alternate functions of all pins of a panel to input.
        /// </summary>
        /// <param name="flwLytPan"></param>
        private void UserControlInit(FlowLayoutPanel flwLytPan)
        {
            // Every control gets the input function list, matching the Input direction chosen in
            // MainForm_Load.
            eDirection selectedIndex = eDirection.eInput;
            ucPinConfig inputPinUserCtrl = null;

            try
            {
                MethodInvoker del = new MethodInvoker(() =>
                    {
                        foreach (Control ctrl in flwLytPan.Controls)
                        {
                            if (ctrl is ucPinConfig)
                            {
                                inputPinUserCtrl = ctrl as ucPinConfig;
                                inputPinUserCtrl.UpdatePinAlternateFunction(selectedIndex, inputPinUserCtrl.PortName, inputPinUserCtrl.PinNumber);
                            }
                        }
                    });
                // Called on the UI thread from MainForm_Load, so Invoke runs the loop at once.
                Invoke(del);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// This function toggles the counter reset bit to reset counter value.
        /// </summary>
        private void ResetQdcCounter()
        {
            // Pulses QDC_RST high and then low, keeping the other bits. It is the same sequence
            // UpdatePinConfig writes inline for a counter reset.
            uint regData = RegisterOffsetBase.QDC_CONFIG_REG;
            uint readData = AIOWDM.RelInPortL(cardNumber, regData);
            readData = readData | RegData.QDC_RST;
            AIOWDM.RelOutPortL(cardNumber, regData, readData);
            readData = readData & ~RegData.QDC_RST;
            AIOWDM.RelOutPortL(cardNumber, regData, readData);
        }

        /// <summary>
        /// It returns the time stamp.
        /// </summary>
        /// <returns>Returns time stamp.</returns>
        private string GetTimeStamp()
        {
            // Colons separate the date parts as well as the time. The trailing " - " makes the
            // stamp a prefix for a log line.
            return (System.DateTime.Now.ToString("yyyy:MM:dd HH:mm:ss - "));
        }

        /// <summary>
        /// This function processes interrupt.
        /// </summary>
        private void ProcessIrqThread()
        {
            // It never exits on its own; the abort in FormClosing or the process's end stops it.
            uint pinIrqBit = 0; 
            // message is captured by the lambda passed to Invoke. Invoke is synchronous, so each
            // value is read before the next loop pass changes it.
            string message = null;
            uint enabledIrqTmp = 0;

            // This loop will be exited when thread is aborted.
            // Thread will be aborted when
            // User closes application.
            while (true)
            {
                // Driver will pend in this call till IRQ occurs.
                if (AIOWDM.WaitForIRQ(cardNumber) != 0)
                {
                    // IRQ has occurred , now find the interrupt status.
                    interruptStatusRegData = AIOWDM.RelInPortL(cardNumber, RegisterOffsetBase.INT_STATUS_REG);
                    // Status is masked with the enable register so only pins whose interrupt is
                    // enabled are logged.
                    uint interruptEnableRegData = AIOWDM.RelInPortL(cardNumber, RegisterOffsetBase.INT_ENABLE_REG);
                    // Clear the IRQ bits by writing max value.
                    AIOWDM.RelOutPortB(cardNumber, RegisterOffsetBase.GLOBAL_INT_STATUS_CLEAR_REG, RegData.GLOBAL_INT_STATUS_CLEAR);

                    // Pin bits start at bit 8: A0..A7 are bits 8..15, B0..B7 bits 16..23, C0..C7
                    // bits 24..31. After the shift, A2 (status 0x400) becomes bit 2 and is logged
                    // as Port A[2].
                    enabledIrqTmp = (interruptStatusRegData & interruptEnableRegData);
                    enabledIrqTmp >>= 8;
                    // To find out which pin has generated IRQ.
                    for (int bitNumber = 0; bitNumber < 24; bitNumber++)
                    {
                        // Reset for every bit. An index pin interrupt leaves it null, so nothing
                        // is logged for that pin.
                        message = null;
                        pinIrqBit = enabledIrqTmp & (uint)(1 << bitNumber);
                        if (pinIrqBit != 0)
                        {
                            if (bitNumber < 8)
                            {
                                message = GetTimeStamp() + "Interrupt on Port A[" + bitNumber.ToString() + "]\r\n";
                            }
                            else if (bitNumber < 16)
                            {
                                message = GetTimeStamp() + "Interrupt on Port B[" + (bitNumber - 8).ToString() + "]\r\n";
                            }
                            else if (bitNumber < 20)
                            {
                                // Check if QDC Index has generated IRQ.
                                if (qdcResetPortName == ePortName.ePortCL &&
                                    qdcResetPinNumber == (ePinNum)(bitNumber - 16))
                                {
                                      // QDC Index IRQ.
                                }
                                else
                                {
                                    // Port - CL.
                                    message = GetTimeStamp() + "Interrupt on Port CL[" + (bitNumber - 16).ToString() + "]\r\n";
                                }
                            }
                            else if (bitNumber < 24)
                            {
                                // Bits 20..23 are port C pins 4..7, so subtracting 16 gives the CH
                                // pin number used in the CH panel.
                                message = GetTimeStamp() + "Interrupt on Port CH[" + (bitNumber - 16).ToString() + "]\r\n";
                            }

                            if (message != null)
                            {
                                // Invoke blocks this thread until the UI thread has appended the
                                // line, so log lines keep their order.
                                Invoke(new MethodInvoker(() =>
                                {
                                    tbLog.AppendText(message);

                                }));
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// This function converts integer value to
        /// equivalent register value.
        /// </summary>
        /// <param name="timeMilliSec"></param>
        /// <returns>The value to be written in register.</returns>
        private static uint TimemSecToRegData(float timeMilliSec)
        {
            // Milliseconds to 8 ns counts, truncated: 0.1 ms gives 0.0001 / 8e-9 = 12500.
            return (uint)((timeMilliSec / 1000) / TIME_ONE_LSB);//convert into register value.
        }

        /// <summary>
        /// This function converts register value to
        /// Equivalent Time in kilo seconds.
        /// </summary>
        /// <param name="registerData"></param>
        /// <returns>The time in KiloSeconds</returns>
        private static float RegDataToTimeKiloSec(uint registerData)
        {
            // Counts to seconds divided by 1000. 12500 counts gives 1e-4 s, returned as 1e-7;
            // callers multiply by 1e9 to get 100 µs.
            return (float)((registerData * (TIME_ONE_LSB)) / 1000);
        }

        /// <summary>
        /// This function configures card with
        /// given filter configuration.
        /// </summary>
        /// <param name="configParam"></param>
        private void ConfigPulseDetect(UpdateConfigParam configParam)
        {
            // Read-modify-write of the pin register. After the low nibble is cleared, only the
            // chosen trigger type is set; any other trigger value leaves the nibble at 0.
            uint regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber];
            uint readData = AIOWDM.RelInPortL(cardNumber, regData);
            // First clear Rising/Falling edge detect
            readData = readData & 0xFFFFFFF0;

            // Update event detection type.
            if (configParam.PulseDetectConfig.TriggerType == eConfigParam.eFallingEdge)
                readData = readData | RegData.ALT_FUN_H2L;
            else if (configParam.PulseDetectConfig.TriggerType == eConfigParam.eRisingEdge)
                readData = readData | RegData.ALT_FUN_L2H;
            else if (configParam.PulseDetectConfig.TriggerType == eConfigParam.eLowPulse)
                readData = readData | RegData.ALT_FUN_LOW_Pulse;
            // Each trigger type sets one flag, so at most one of these conditions holds and the
            // separate if does not change the result.
            if (configParam.PulseDetectConfig.TriggerType == eConfigParam.eHighPulse)
                readData = readData | RegData.ALT_FUN_HIGH_Pulse;

            // Update interrupt enable if required.
            if (configParam.PulseDetectConfig.EnableIrq)
                readData = readData | RegData.IRQ_EN;

            // The interrupt enable register is updated after the pin register, and for both
            // EnableIrq values, so turning the option off clears the pin's bit.
            AIOWDM.RelOutPortL(cardNumber, regData, readData);

            // Update Interrupt Enalbe register.
            UpdateInterruptEnableRegister(configParam.PulseDetectConfig.EnableIrq, configParam.PortName, configParam.PinNumber);
        }

        /// <summary>
        /// This function configures card with
        /// given Event Counter configuration.
        /// </summary>
        /// <param name="configParam"></param>
        private void ConfigPulseCount(UpdateConfigParam configParam)
        {
            // First Config Event Count Limit.
            uint regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber] + 0x4;
            // The threshold goes in the upper 16 bits and the rest of the register is written as
            // 0. A threshold of 100 gives 0x00640000; bits above 16 are lost in the shift.
            uint readData = ((uint)configParam.EventCounterConfig.CounterThreshold) << 16;

            AIOWDM.RelOutPortL(cardNumber, regData, readData);

            // Config Event Count.
            regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber];
            // The detection type is written after the threshold, using the same low-nibble pattern
            // as ConfigPulseDetect.
            readData = AIOWDM.RelInPortL(cardNumber, regData);
            // First clear Rising/Falling edge detect
            readData = readData & 0xFFFFFFF0;

            // Update event detction type.
            if (configParam.EventCounterConfig.TriggerType == eConfigParam.eFallingEdge)
                readData = readData | RegData.ALT_FUN_H2L;
            else if (configParam.EventCounterConfig.TriggerType == eConfigParam.eRisingEdge)
                readData = readData | RegData.ALT_FUN_L2H;
            else if (configParam.EventCounterConfig.TriggerType == eConfigParam.eLowPulse)
                readData = readData | RegData.ALT_FUN_LOW_Pulse;
            else if (configParam.EventCounterConfig.TriggerType == eConfigParam.eHighPulse)
                readData = readData | RegData.ALT_FUN_HIGH_Pulse;

            // No interrupt bit is touched here. The count is polled from bits 24..31 of the +0x4
            // register.
            AIOWDM.RelOutPortL(cardNumber, regData, readData);
        }

        /// <summary>
        /// This function configures card with
        /// given pulse high measure configuration.
        /// </summary>
        /// <param name="configParam"></param>
        private void ConfigMeasurePulseDuration(UpdateConfigParam configParam)
        {
            uint regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber];
            uint readData = AIOWDM.RelInPortL(cardNumber, regData);
            // The mask clears only bits 4..7 and sets the pulse-high function code. The low-nibble
            // trigger type stays as it was, and the result is read at +0x8.
            readData = (readData & 0xFFFFFF0F) | RegData.ALT_FUN_IPHL;
            AIOWDM.RelOutPortL(cardNumber, regData, readData);
        }

        /// <summary>
        /// This function configures card with
        /// given Frequency Measure configuration.
        /// </summary>
        /// <param name="configParam"></param>
        private void ConfigMeasureFrequency(UpdateConfigParam configParam)
        {
            uint regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber];
            uint readData = AIOWDM.RelInPortL(cardNumber, regData);
            // Same function-field update; the period is read back from +0x14.
            readData = (readData & 0xFFFFFF0F) | RegData.ALT_FUN_IFQM;
            AIOWDM.RelOutPortL(cardNumber, regData, readData);
        }

        /// <summary>
        /// This function configures card with
        /// given Duty Cycle Measure configuration.
        /// </summary>
        /// <param name="configParam"></param>
        private void ConfigMeasureDutyCycle(UpdateConfigParam configParam)
        {
            uint regData = mainForm.pinConfigRegBaseAddress[(ushort)configParam.PortName, (ushort)configParam.PinNumber];
            uint readData = AIOWDM.RelInPortL(cardNumber, regData);
            // Same function-field update; the two duty-cycle times are read back from +0xC.
            readData = (readData & 0xFFFFFF0F) | RegData.ALT_FUN_IPWM;
            AIOWDM.RelOutPortL(cardNumber, regData, readData);
        }

        /// <summary>
        /// This function changes the digital value on pin output.
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="PinNum"></param>
        public static void SetOutputCtrlBit(ePortName portName, ePinNum PinNum)
        {
            // The whole control register is written with a single bit, so no other bit is set by
            // this call.
            uint controlData = 0;
            if (isAutomodeEnabled)
            {
                MessageBox.Show("Application is running in auto mode. Writing to the Control Register has no effect");
                return;
            }

            // Port A pin n becomes bit n, B pin n bit n + 8 and C pin n bit n + 16 before the
            // shift below.
            if (portName == ePortName.ePortA)
                controlData = (uint)1 << (ushort)PinNum;
            else if (portName == ePortName.ePortB)
                controlData = (uint)1 << ((ushort)PinNum + 8);
            else if (portName == ePortName.ePortCL || portName == ePortName.ePortCH)
                controlData = (uint)1 << ((ushort)PinNum + 16);

            // The shift moves the bit to the same layout as the interrupt registers: B3 becomes 1
            // << 11, then 1 << 19 = 0x80000. C7 becomes bit 31, which still fits.
            controlData <<= 8;

            // Register 0x3c : Output Control Register.
            AIOWDM.RelOutPortL(cardNumber, RegisterOffsetBase.CTRL_REG, controlData);
        }

        /// <summary>
        /// This function changes the digital value on pin output.
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="pNum"></param>
        public static void SetMCSCtrlBit(ePortName pName, ePinNum pNum)
        {
            uint regAdd = 0;
            uint regData = 0;

            // Only the generator's owning pin can trigger it. MCS_CTRL is ORed into the current
            // register value, and UpdatePinConfig clears it at the next eGenQuad configuration.
            if ((pName == mcsPortName) && (pNum == mcsPinNumber))
            {
                //Control and Status Register For MCS
                regAdd = RegisterOffsetBase.MCS_CONFIG_REG;
                //Read Curent Value From Control Register and Set Software Trigger Bit
                regData = AIOWDM.RelInPortL(cardNumber, regAdd) | RegData.MCS_CTRL;
                //Restart
                AIOWDM.RelOutPortL(cardNumber, regAdd, regData);
            }
        }

        /// <summary>
        /// This function is used to update alernate function box.
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="dir"></param>
        private void UpdateAlternateFunctions(FlowLayoutPanel flowLytPan, eDirection dir)
        {
            // Changes each pin control's function list for the new direction; no card register is
            // written here.
            ucPinConfig pinConfigUserControl = null;
            try
            {
                MethodInvoker del = new MethodInvoker(() =>
                    {
                        foreach (Control ctrl in flowLytPan.Controls)
                        {
                            if (ctrl is ucPinConfig)
                            {
                                pinConfigUserControl = ctrl as ucPinConfig;
                                pinConfigUserControl.UpdatePinAlternateFunction(dir, pinConfigUserControl.PortName, pinConfigUserControl.PinNumber);
                            }
                        }
                    });

                // Called from the direction handlers on the UI thread, so the loop runs at once.
                Invoke(del);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// This function is used to change port direction.
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="dir"></param>
        private void ChangePortDirection(ePortName portName, eDirection dir)
        {
            // The direction register is read and written back as a byte, with only the chosen
            // port's *_DIR_IN bit changed.
            uint writeData = 0;
            //Read Current Direction Controlx
            writeData = AIOWDM.RelInPortB(cardNumber, RegisterOffsetBase.PORT_DIR_REG);
            //Set Dir to Input
            if (dir == eDirection.eInput)
            {
                // Switching to input only changes the direction bit; the port's data register
                // keeps its value.
                if (portName == ePortName.ePortA)
                    writeData |= RegData.PORTA_DIR_IN;
                else if (portName == ePortName.ePortB)
                    writeData |= RegData.PORTB_DIR_IN;
                else if (portName == ePortName.ePortCL)
                    writeData |= RegData.PORTCL_DIR_IN;
                else if (portName == ePortName.ePortCH)
                    writeData |= RegData.PORTCH_DIR_IN;
                //Write Back
                AIOWDM.RelOutPortB(cardNumber, RegisterOffsetBase.PORT_DIR_REG, (byte)writeData);
            }
            else                                  //Set Dir to Output
            {
                if (portName == ePortName.ePortA)
                    writeData &= ~RegData.PORTA_DIR_IN;
                else if (portName == ePortName.ePortB)
                    writeData &= ~RegData.PORTB_DIR_IN;
                else if (portName == ePortName.ePortCL)
                    writeData &= ~RegData.PORTCL_DIR_IN;
                else if (portName == ePortName.ePortCH)
                    writeData &= ~RegData.PORTCH_DIR_IN;
                //Write Back
                AIOWDM.RelOutPortB(cardNumber, RegisterOffsetBase.PORT_DIR_REG, (byte)writeData);

                //Reset Data Output Reg
                if (portName == ePortName.ePortA)
                {
                    // After switching to output, the port's data bits are cleared so its pins
                    // start low.
                    AIOWDM.RelOutPortB(cardNumber, RegisterOffsetBase.PORTA_REG, 0);
                }
                else if (portName == ePortName.ePortB)
                {
                    AIOWDM.RelOutPortB(cardNumber, RegisterOffsetBase.PORTB_REG, 0);
                }
                else if (portName == ePortName.ePortCL)
                {
                    //Read Current Value
                    writeData = AIOWDM.RelInPortB(cardNumber, RegisterOffsetBase.PORTC_REG);
                    //preserve the upper nibble value and clear only lower nibble.
                    AIOWDM.RelOutPortB(cardNumber, RegisterOffsetBase.PORTC_REG, (byte)(writeData & 0xF0));
                }
                else if (portName == ePortName.ePortCH)
                {
                    //read current value
                    writeData = AIOWDM.RelInPortB(cardNumber, RegisterOffsetBase.PORTC_REG);
                    // preserve the lower nibble value and clear only upper nibble.
                    AIOWDM.RelOutPortB(cardNumber, RegisterOffsetBase.PORTC_REG, (byte)(writeData & 0x0F));
                }
            }
        }

        /// <summary>
        /// This function is used to get flow layout panel details.
        /// </summary>
        /// <param name="pName"></param>
        /// <returns></returns>
        private FlowLayoutPanel GetFlowLytPanDetails(ePortName pName)
        {
            FlowLayoutPanel flwLytPan = null;

            // Returns null only when the form has not loaded. Any other port value, including
            // ePortUnknown, falls through to the CH panel.
            if( mainForm == null) return flwLytPan;
            
            if (pName == ePortName.ePortA)
                flwLytPan = mainForm.fLytPanPortA;
            else if (pName == ePortName.ePortB)
                flwLytPan = mainForm.fLytPanPortB;
            else if (pName == ePortName.ePortCL)
                flwLytPan = mainForm.fLytPanPortCL;
            else
                flwLytPan = mainForm.fLytPanPortCH;

            return flwLytPan;
        }

        /// <summary>
        /// This function is used to update the UI for Input Pin.
        /// </summary>
        /// <param name="pName"></param>
        /// <param name="pNum"></param>
        /// <param name="altFun"></param>
        /// <param name="msgToDisplay1"></param>
        /// <param name="msgToDisplay2"></param>
        private void UIUpdateInput(ePortName pName, ePinNum pNum, eAltFunction altFun, string msgToDisplay1, string msgToDisplay2)
        {
            ucPinConfig usrCtrl;


            // Callers must allow a null panel; this method returns without a UI update in that
            // case.
            FlowLayoutPanel flowLytPan = GetFlowLytPanDetails(pName);

            if (flowLytPan == null) return;

            try
            {
                MethodInvoker del = new MethodInvoker(() =>
                    {
                        foreach (Control ctrl in flowLytPan.Controls)
                        {
                            if (ctrl is ucPinConfig)
                            {
                                usrCtrl = ctrl as ucPinConfig;
                                //Check for the Pin Used  for QDC(2 pins for QDC that is Data and Clk)

                                if (usrCtrl.PinNumber == (int)pNum)
                                {
                                    // Functions without a case here, such as eGenOut,
                                    // eGenPulseTrain, eGenDutyCycle, eGenQuad and eCntQuadPulse on
                                    // its first pin, leave the matching control unchanged.
                                    switch (altFun)
                                    {
                                        case eAltFunction.eGenIn:
                                            usrCtrl.UpdateGenInState(msgToDisplay1);
                                            break;

                                        case eAltFunction.ePulseDetect:
                                        case eAltFunction.eLtoHDetect:
                                            usrCtrl.UpdateDisplayConfig(msgToDisplay1);
                                            break;

                                        case eAltFunction.eCntPulse:
                                            usrCtrl.UpdateFrequency(msgToDisplay1);
                                            break;

                                        case eAltFunction.eMeasPulseHigh:
                                            // Only this case uses msgToDisplay2, filled by the
                                            // eMeasPulseHigh branch of PeriodicTimer_Tick.
                                            usrCtrl.UpdatePulseHighMeasure(msgToDisplay1, msgToDisplay2);
                                            break;

                                        case eAltFunction.eMeasFreq:
                                            usrCtrl.UpdateFrequency(msgToDisplay1);
                                            break;

                                        case eAltFunction.eMeasDutyCycle:
                                            usrCtrl.UpdateDutyCycleValue(msgToDisplay1);
                                            break;
                                    }

                                }
                                else if (altFun == eAltFunction.eCntQuadPulse && (usrCtrl.PinNumber == (int)pNum + 1))
                                {
                                    //Update counter display in controlpin+1 of Qdc
                                    usrCtrl.UpdateDisplayConfig(msgToDisplay1);
                                }
                            }
                        }
                    });

                // PeriodicTimer_Tick calls this for each of 32 pins per tick, and each call is one
                // synchronous Invoke.
                mainForm.Invoke(del);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
        #endregion Private Methods
        /// <summary>
        /// The pin controls' function lists are updated before the card's direction register is
        /// changed.
        /// </summary>
        private void cbDirPortA_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmBox = (ComboBox)sender;

            UpdateAlternateFunctions(fLytPanPortA, (eDirection)cmBox.SelectedIndex);
            ChangePortDirection(ePortName.ePortA, (eDirection)cmBox.SelectedIndex);
        }
       
        private void cbDirPortB_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmBox = (ComboBox)sender;

            UpdateAlternateFunctions(fLytPanPortB, (eDirection)cmBox.SelectedIndex);
            ChangePortDirection(ePortName.ePortB, (eDirection)cmBox.SelectedIndex);
        }

        /// <summary>
        /// For CL and CH, ChangePortDirection clears only that half's nibble of the shared port C
        /// data register when the half becomes an output.
        /// </summary>
        private void cbDirPortCL_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmBox = (ComboBox)sender;

            UpdateAlternateFunctions(fLytPanPortCL, (eDirection)cmBox.SelectedIndex);
            ChangePortDirection(ePortName.ePortCL, (eDirection)cmBox.SelectedIndex);
        }

        private void cbDirPortCH_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox cmBox = (ComboBox)sender;

            UpdateAlternateFunctions(fLytPanPortCH, (eDirection)cmBox.SelectedIndex);
            ChangePortDirection(ePortName.ePortCH, (eDirection)cmBox.SelectedIndex);
        }

        private void btClearLog_Click(object sender, EventArgs e)
        {
            // Nothing is cleared unless the user answers Yes.
            DialogResult dlgResult = MessageBox.Show("This will clear the log data. Do you want to continue?", "Warning", MessageBoxButtons.YesNo);
            if (dlgResult == DialogResult.Yes)
                tbLog.Clear();
        }

        private void chkbxEnableAutomode_CheckedChanged(object sender, EventArgs e)
        {
            // 0x34 : Interrupt Enable Register.
            // 0x34 bit2 - DO AUTO Operation.
            uint regAdd = RegisterOffsetBase.INT_ENABLE_REG;
            // Read-modify-write of the interrupt enable register: only AOP_BIT changes, so pin
            // interrupt enables are kept. The flag is changed together with the bit, so
            // SetOutputCtrlBit matches the hardware state.
            uint readData = AIOWDM.RelInPortL(cardNumber, regAdd);

            if (chkbxEnableAutomode.Checked)
            {
                isAutomodeEnabled = true;
                readData |= RegData.AOP_BIT;
            }
            else
            {
                isAutomodeEnabled = false;
                readData &= ~RegData.AOP_BIT;
            }
            AIOWDM.RelOutPortL(cardNumber, regAdd, readData);
        }

        /// <summary>
        /// This function displays the value in UI.
        /// </summary>
        private void PeriodicTimer_Tick(object sender, EventArgs e)
        {
            // Both CL and CH read the shared PORTC_REG.
            uint[] regOffsetSelected = new uint[4] { RegisterOffsetBase.PORTA_REG, RegisterOffsetBase.PORTB_REG, RegisterOffsetBase.PORTC_REG, RegisterOffsetBase.PORTC_REG };//should by used to read port variables.
            uint regAdd = 0;
            uint tempData = 0;
            uint irqStatusRegValue = 0;
            uint inputPortData = 0;

            string msgToDisplay1 = null;
            string msgToDisplay2 = null;

            // Port data is read at most once per port and the interrupt status at most once per
            // tick, however many pins use them.
            bool isInpPortDataRead = false;
            bool isIrqStatusRead = false;
            bool isIRQOccurred = false;

            for (ushort portNum = 0; portNum < 4; portNum++)
            {
                // Reset for every port, because each port has its own data register.
                isInpPortDataRead = false;
                for (ushort pinNum = 0; pinNum < 8; pinNum++)
                {
                    switch (enabledAlternateFunction[portNum, pinNum])
                    {
                        case eAltFunction.eGenIn://General purpose input
                            msgToDisplay1 = null;

                            // Avoid reading port more than once
                            if (!isInpPortDataRead)
                            {
                                // CH pins carry numbers 4..7, so testing bit pinNum of the port C
                                // byte gives the right pin.
                                inputPortData = AIOWDM.RelInPortB(cardNumber, regOffsetSelected[portNum]);
                                isInpPortDataRead = true;
                            }

                            if ((inputPortData & (1 << pinNum)) == 0)
                                msgToDisplay1 = "Low";
                            else
                                msgToDisplay1 = "High";
                            break;

                        case eAltFunction.ePulseDetect://interrupt input
                                msgToDisplay1 = "--";
                            // By default assume IRQ has not occurred for the pin.
                            isIRQOccurred = false;
                            if (!isIrqStatusRead)
                            {
                                // The live status is ORed with the copy latched by
                                // ProcessIrqThread. An interrupt that thread has already cleared
                                // in the card is therefore still shown once.
                                irqStatusRegValue = AIOWDM.RelInPortL(cardNumber, RegisterOffsetBase.INT_STATUS_REG) | interruptStatusRegData;
                                isIrqStatusRead = true;
                            }
                            // Mask the Interrupt stat register with selected port pin.
                            if (portNum == 0)
                            {
                                // Port A pins are bits 8..15, B 16..23 and C 24..31, matching
                                // UpdateInterruptEnableRegister. Only the latched copy's bit is
                                // cleared; the card register is not written here.
                                if ((((irqStatusRegValue >> 8) & 0xff) & (1 << pinNum)) != 0)
                                {
                                    isIRQOccurred = true;
                                    // After reading the reg value Just update stored value to 0,to detect new interrupt.
                                    interruptStatusRegData = interruptStatusRegData & ~(0x01u << (pinNum + 8));
                                }
                            }
                            else if (portNum == 1)
                            {
                                if ((((irqStatusRegValue >> 16) & 0xff) & (1 << pinNum)) != 0)
                                {
                                    isIRQOccurred = true;
                                    // After reading the reg value Just update stored value to 0,to detect new interrupt.
                                    interruptStatusRegData = interruptStatusRegData & ~(0x01u << (pinNum + 16));
                                }
                            }
                            else if (portNum == 2 || portNum == 3)
                            {
                                if ((((irqStatusRegValue >> 24) & 0xff) & (1 << pinNum)) != 0)
                                {
                                    isIRQOccurred = true;
                                    // After reading the reg value Just update stored value to 0,to detect new interrupt.
                                    interruptStatusRegData = interruptStatusRegData & ~(0x01u << (pinNum + 24));
                                }
                            }


                            // The pin's configuration register is read to name the detection type
                            // that is set. If none of the four flags is set, "--" is shown.
                            if (isIRQOccurred)
                            {
                                // Get Register address
                                regAdd = pinConfigRegBaseAddress[portNum, pinNum];
                                // Read Data
                                tempData = AIOWDM.RelInPort(cardNumber, regAdd);
                                if ((tempData & RegData.ALT_FUN_H2L) != 0)        //Falling edge
                                    msgToDisplay1 = "Falling Edge";
                                else if ((tempData & RegData.ALT_FUN_L2H) != 0)        //Rising edge
                                    msgToDisplay1 = "Rising Edge";
                                else if ((tempData & RegData.ALT_FUN_LOW_Pulse) != 0)         //Low pulse
                                    msgToDisplay1 = "Low Pulse";
                                else if ((tempData & RegData.ALT_FUN_HIGH_Pulse) != 0)        //High pulse
                                    msgToDisplay1 = "High Pulse";
                                else
                                    msgToDisplay1 = "--";
                            }
                            break;

                        // Same status test as ePulseDetect. This function only detects rising
                        // edges, so no register read is needed to name the event.
                        case eAltFunction.eLtoHDetect://interrupt time

                            msgToDisplay1 = "--";
                            if (!isIrqStatusRead)
                            {
                                irqStatusRegValue = AIOWDM.RelInPortL(cardNumber, RegisterOffsetBase.INT_STATUS_REG) | interruptStatusRegData;
                                isIrqStatusRead = true;
                            }
                            // Mask the Interrupt stat register with selected port pin.
                            if (portNum == 0)
                            {
                                if ((((irqStatusRegValue >> 8) & 0xff) & (1 << pinNum)) != 0)
                                {
                                    msgToDisplay1 = "Rising Edge";
                                    // After reading the reg value Just update stored value to 0,to detect new interrupt.
                                    interruptStatusRegData = interruptStatusRegData & ~(0x01u << (pinNum + 8));
                                }
                            }
                            else if (portNum == 1)
                            {
                                if ((((irqStatusRegValue >> 16) & 0xff) & (1 << pinNum)) != 0)
                                {
                                    msgToDisplay1 = "Rising Edge";
                                    // After reading the reg value Just update stored value to 0,to detect new interrupt.
                                    interruptStatusRegData = interruptStatusRegData & ~(0x01u << (pinNum + 16));
                                }
                            }
                            else if (portNum == 2 || (portNum == 3))
                            {
                                if ((((irqStatusRegValue >> 24) & 0xff) & (1 << pinNum)) != 0)
                                {
                                    msgToDisplay1 = "Rising Edge";
                                    // After reading the reg value Just update stored value to 0,to detect new interrupt.
                                    interruptStatusRegData = interruptStatusRegData & ~(0x01u << (pinNum + 24));
                                }
                            }
                            break;

                        case eAltFunction.eCntPulse://Counter
                            // The count sits in bits 24..31, so 0..255 is shown; when ECOFF_BIT is
                            // set, "Overflow" is shown instead.
                            regAdd = pinConfigRegBaseAddress[portNum, pinNum] + 0x4;
                            tempData = AIOWDM.RelInPortL(cardNumber, regAdd);
                            if ((tempData & RegData.ECOFF_BIT) != 0)
                            {
                                msgToDisplay1 = "Overflow";
                            }
                            else
                            {
                                // For a register value of 0x05640000 the shift leaves 5.
                                tempData >>= 24;
                                msgToDisplay1 = tempData.ToString();
                            }
                            break;

                        case eAltFunction.eMeasPulseHigh: //time

                            // The low 16 bits hold the high time and the upper 16 bits the low
                            // time. Each is at most 0xFFFF * 8 ns, about 524.28 µs.
                            regAdd = pinConfigRegBaseAddress[portNum, pinNum] + 0x8;
                            tempData = AIOWDM.RelInPortL(cardNumber, regAdd);
                            float pulseWidthKiloSecHi = RegDataToTimeKiloSec(tempData & 0xFFFF);
                            float pulseWidthKiloSecLow = RegDataToTimeKiloSec(tempData >> 16);

                            // Values under 1 µs are shown in ns. For example, 50 counts = 400 ns
                            // is 0.4 µs, whose ushort cast is 0, so 400 ns is shown; 12500 counts
                            // is shown as 100 µs.
                            if (((ushort)(pulseWidthKiloSecHi * (1000 * 1000 * 1000))) == 0)
                                msgToDisplay1 = System.Math.Round(pulseWidthKiloSecHi * 1e12f, 2).ToString() + " ns";
                            else
                                msgToDisplay1 = System.Math.Round(pulseWidthKiloSecHi * (1000 * 1000 * 1000), 2).ToString() + " us";

                            if (((ushort)(pulseWidthKiloSecLow * (1000 * 1000 * 1000))) == 0)
                                msgToDisplay2 = System.Math.Round(pulseWidthKiloSecLow * 1e12f, 2).ToString() + " ns";
                            else
                                msgToDisplay2 = System.Math.Round(pulseWidthKiloSecLow * (1000 * 1000 * 1000), 2).ToString() + " us";

                            break;


                        case eAltFunction.eMeasDutyCycle://Time similar to case eAltFunction.eMeasPulseHigh

                            // Duty cycle is first time / (first + second) * 100. With 3000 and
                            // 1000 counts the result is 75. A zero first time shows "--".
                            regAdd = pinConfigRegBaseAddress[portNum, pinNum] + 0xC;
                            tempData = AIOWDM.RelInPortL(cardNumber, regAdd);
                            float pulseWidthKiloSec1 = RegDataToTimeKiloSec(tempData & 0xFFFF);
                            float pulseWidthKiloSec2 = RegDataToTimeKiloSec(tempData >> 16);
                            if (pulseWidthKiloSec1 != 0)
                            {
                                msgToDisplay1 = System.Math.Round((pulseWidthKiloSec1 / (pulseWidthKiloSec1 + pulseWidthKiloSec2)) * 100, 2).ToString();
                            }
                            else
                            {
                                msgToDisplay1 = "--";
                            }
                            break;

                        case eAltFunction.eMeasFreq://Time Similar to case eAltFunction.eMeasPulseHigh
                            regAdd = pinConfigRegBaseAddress[portNum, pinNum] + 0x14;
                            tempData = AIOWDM.RelInPortL(cardNumber, regAdd);
                            // A zero count gives 0 seconds, and the float division then yields
                            // infinity rather than throwing, so the tempData test below still
                            // runs.
                            double pulseFreq = 1 / RegDataToTimeKiloSec(tempData);


                            // A zero count shows "--". Values of 1 MHz and above are shown in MHz,
                            // 1 kHz and above in kHz, otherwise in Hz with four decimals.
                            if (tempData == 0)
                            {
                                msgToDisplay1 = "--";
                            }
                            else
                            {
                                // Converts the inverted value to hertz, as set out in
                                // RegDataToTimeKiloSec.
                                pulseFreq /= 1000;
                                // 125000 counts (1 ms) shows "1 KHz"; 8 counts (64 ns) gives
                                // 15625000 Hz and shows "15.63 MHz".
                                if (pulseFreq >= 1000000)
                                    msgToDisplay1 = System.Math.Round(pulseFreq / 1000000, 2).ToString() + " MHz";
                                else if (pulseFreq >= 1000)
                                    msgToDisplay1 = System.Math.Round(pulseFreq / 1000, 2).ToString() + " KHz";
                                else
                                    msgToDisplay1 = System.Math.Round(pulseFreq, 4).ToString() + " Hz";
                            }

                            break;

                        case eAltFunction.eCntQuadPulse:
                            // Read as int, so a counter with its top bit set appears as a negative
                            // count. Both pins of the pair read it, but only the partner pin shows
                            // it.
                            msgToDisplay1 = ((int)AIOWDM.RelInPortL(cardNumber, RegisterOffsetBase.QDC_COUNTER_REG)).ToString();
                            break;

                        default:
                            // To avoid warning...
                            break;
                    }
                    // Called for every one of the 32 pin slots, including slots with no control in
                    // their panel, where no control matches.
                    UIUpdateInput((ePortName)portNum, (ePinNum)pinNum,
                        enabledAlternateFunction[portNum, pinNum], msgToDisplay1, msgToDisplay2);
                }
            }
        }

        private void btClearCounter_Click(object sender, EventArgs e)
        {
            // After Yes, GRSTC_BIT is written high and then low, and the other interrupt enable
            // bits keep their values.
            DialogResult dlgResult = MessageBox.Show("This will reset all the counter values. Do you want to continue?", "Warning", MessageBoxButtons.YesNo);
            if (dlgResult == DialogResult.Yes)
            {
                // Read the current status register.
                uint regAdd = RegisterOffsetBase.INT_ENABLE_REG;
                uint regData = AIOWDM.RelInPortL(cardNumber, regAdd);
                // Set the bit0
                regData = regData | RegData.GRSTC_BIT;
                AIOWDM.RelOutPortL(cardNumber, regAdd, regData);
                // Unset the bit0
                regData = regData & ~RegData.GRSTC_BIT;
                AIOWDM.RelOutPortL(cardNumber, regAdd, regData);
            }
        }

        private static void UpdateDisplay(UpdateConfigParam configParam, string msg)
        {
            ucPinConfig usrCtrl;
            FlowLayoutPanel flowLytPan = null;

            // Same panel choice as GetFlowLytPanDetails, made inline; it needs mainForm to be set.
            if (configParam.PortName == ePortName.ePortA)
                flowLytPan = mainForm.fLytPanPortA;
            else if (configParam.PortName == ePortName.ePortB)
                flowLytPan = mainForm.fLytPanPortB;
            else if (configParam.PortName == ePortName.ePortCL)
                flowLytPan = mainForm.fLytPanPortCL;
            else
                flowLytPan = mainForm.fLytPanPortCH;

            try
            {
                MethodInvoker del = new MethodInvoker(() =>
                    {
                        foreach (Control ctrl in flowLytPan.Controls)
                        {
                            if (ctrl is ucPinConfig)
                            {
                                usrCtrl = ctrl as ucPinConfig;

                                if ((int)configParam.PinNumber == usrCtrl.PinNumber)
                                {
                                    // Shows the configuration text in the pin control, not a
                                    // measured value.
                                    usrCtrl.UpdateDisplayConfig(msg);
                                }
                            }
                        }
                    });
                mainForm.Invoke(del);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.ToString());
            }
        }

        private static void ChangeOutputAltFunction(ePortName pName, ePinNum pNum, uint writeData)
        {
            // Writes the full value, so every other bit of the pin's configuration register
            // becomes whatever writeData holds.
            uint regData = mainForm.pinConfigRegBaseAddress[(ushort)pName, (ushort)pNum];
            AIOWDM.RelOutPortL(cardNumber, regData, writeData);
        }

        private static ushort GetQuadraturePairNumber(ePortName pName, ePinNum pNum)
        {
            // Pairs number 1..4 on A, 5..8 on B and 9..12 on C. For example, C6 gives 6 / 2 + 9 =
            // 12. A port outside these returns 0.
            ushort pairNumber = 0;
            try
            {
                if (pName == ePortName.ePortA)
                    pairNumber = (ushort)((ushort)pNum / 2 + 1);
                else if (pName == ePortName.ePortB)
                    pairNumber = (ushort)((ushort)pNum / 2 + 5);
                else if (pName == ePortName.ePortCL || pName == ePortName.ePortCH)
                    pairNumber = (ushort)((ushort)pNum / 2 + 9);
            }
            catch
            {
                // 255 is the value returned when the calculation throws.
                pairNumber = 255;
                MessageBox.Show("Failed to get pair number from pName and pNum");
            }

            return pairNumber;
        }

        /// <summary>
        /// This function is used to disable the QDC Reset pin.
        /// QDC Reset Pin should not be used by any other pin at the time.
        /// </summary>
        /// <param name="isDisable">true : disable the pin. false : Enable the Pin.</param>
        /// <param name="pName"></param>
        /// <param name="pNum"></param>
        private static void DisableQdcResetPin(bool isDisable, ePortName pName, ePinNum pNum)
        {
            // isDisable true marks the control as the counter's index pin and false releases it.
            // The change is made on the UI thread.
            ucPinConfig inputPinUserCtrl = null;
            FlowLayoutPanel flowLytPan = null;

            flowLytPan = mainForm.GetFlowLytPanDetails(pName);

            if (flowLytPan == null) return;
         

            try
            {
                MethodInvoker del = new MethodInvoker(() =>
                {
                    foreach (Control ctrl in flowLytPan.Controls)
                    {
                        if (ctrl is ucPinConfig)
                        {
                            inputPinUserCtrl = ctrl as ucPinConfig;
                            if ((int)pNum == inputPinUserCtrl.PinNumber)
                            {
                                inputPinUserCtrl.UpdateQdcResetPin(inputPinUserCtrl, isDisable);
                            }
                        }
                    }
                });
                mainForm.Invoke(del);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// This function is used to set or clear particular bit.
        /// </summary>
        /// <param name="data"></param>
        /// <param name="pinNum"></param>
        /// <param name="setBit"></param>
        /// <returns></returns>
        private ushort SetClearPin(ushort data, ushort pinNum, bool setBit)
        {
            // Returns data with one bit changed. For 0x0F, setting pin 5 gives 0x2F and clearing
            // pin 1 gives 0x0D.
            ushort tmp = 0;
            if (setBit)
            {
                tmp = (ushort)(data | (ushort)(1 << pinNum));
            }
            else
            {
                tmp = (ushort)(data & (ushort)(~(1 << pinNum)));
            }
            return tmp;
        }

        private void UpdateInputParams(FlowLayoutPanel flowLytPan, ePinNum pinNum, eConfigParam param, uint data)
        {
            // Only the control whose PinNumber equals pinNum receives the value, on the UI thread.
            ucPinConfig inputPinUserCtrl = null;
            try
            {
                MethodInvoker del = new MethodInvoker(() =>
                    {
                        foreach (Control ctrl in flowLytPan.Controls)
                        {
                            if (ctrl is ucPinConfig)
                            {
                                inputPinUserCtrl = ctrl as ucPinConfig;
                                if ((int)pinNum == inputPinUserCtrl.PinNumber)
                                {
                                    inputPinUserCtrl.UpdateInputValue(param, data);
                                }
                            }
                        }
                    });
                Invoke(del);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }

        /// <summary>
        /// The interrupt enable register uses the same bit layout as the status register: A at bit
        /// 8 + pin, B at 16 + pin, C at 24 + pin.
        /// </summary>
        private void UpdateInterruptEnableRegister(bool enableInterrupt, ePortName pName, ePinNum pNum)
        {
            // Ignore request if Port Name or Pin Number is not valid.
            if (pName == ePortName.ePortUnknown && pNum == ePinNum.ePinUnknown)
                return;

            // 0x34 : Interrupt Enable Register.
            uint regAdd = RegisterOffsetBase.INT_ENABLE_REG;
            // Read-modify-write, so only this pin's enable bit changes.
            uint readData = AIOWDM.RelInPortL(cardNumber, regAdd);

            // Update interrupt enable if required.
            if (enableInterrupt)
            {
                // Enabling also writes GLOBAL_INT_ENABLE. Disabling never clears the global
                // enable, even when no pin bit remains set.
                if (pName == ePortName.ePortA)
                    readData = (readData | (uint)(0x00000001 << ((ushort)pNum + 8)));
                else if (pName == ePortName.ePortB)
                    readData = (readData | (uint)(0x00000001 << ((ushort)pNum + 16)));
                else if (pName == ePortName.ePortCL || pName == ePortName.ePortCH)
                    readData = (readData | (uint)(0x00000001 << ((ushort)pNum + 24)));

                // Set Interrupt Control bit
                AIOWDM.RelOutPortB(cardNumber, RegisterOffsetBase.GLOBAL_INT_ENABLE_REG, RegData.GLOBAL_INT_ENABLE);
            }
            else
            {
                if (pName == ePortName.ePortA)
                    readData = (readData & (uint)~(0x00000001 << ((ushort)pNum + 8)));
                else if (pName == ePortName.ePortB)
                    readData = (readData & (uint)~(0x00000001 << ((ushort)pNum + 16)));
                else if (pName == ePortName.ePortCL || pName == ePortName.ePortCH)
                    readData = (readData & (uint)~(0x00000001 << ((ushort)pNum + 24)));
            }
            AIOWDM.RelOutPortL(cardNumber, regAdd, readData);
        }

        /// <summary>
        /// Enables or disables the QDC index pin.
        /// </summary>
        /// <param name="isEnable"></param>
        private void EnableQdcIndexPin(bool isEnable)
        {
            // Read-modify-write of QDC_CONFIG_REG that changes only QDC_ENABLE_IDX.
            uint regAdd = RegisterOffsetBase.QDC_CONFIG_REG;
            uint regData = AIOWDM.RelInPortL(cardNumber, regAdd);

            if (isEnable)
                regData |= RegData.QDC_ENABLE_IDX;
            else
                regData &= ~RegData.QDC_ENABLE_IDX;

            AIOWDM.RelOutPortL(cardNumber, regAdd, regData);
        }

        private void btTestButton_Click(object sender, EventArgs e)
        {
            // The poll is stopped while the modal register tool is open, because WinForms timer
            // ticks would still fire during ShowDialog. It restarts when the tool closes.
            PeriodicTimer.Stop();
            TestUIWinform testUIForm = new TestUIWinform();
            testUIForm.ShowDialog();
            PeriodicTimer.Start();
        }

        private void btDriverLog_Click(object sender, EventArgs e)
        {
            // Shows the driver log window modally; the poll timer keeps running meanwhile.
            AIOWDMLog driverLog = new AIOWDMLog();
            driverLog.ShowDialog();
        }
    }
}
