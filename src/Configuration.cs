using System;

namespace mPCIe_DIO_24s
{
    /// <summary>
    /// The numeric values from eGenIn to eMeasDutyCycle (0 to 7) are input functions, and those
    /// from eGenOut to eGenQuad (8 to 12) are output functions. eNone (13) marks a pin with no
    /// alternate function, so a new member must keep to this grouping.
    /// </summary>
    public enum eAltFunction
    {
        /// <summary>
        /// Comfigure the specified port pin
        /// as a General purpose input
        /// </summary>
        eGenIn = 0,

        /// <summary>
        /// Configure the specified port pin 
        /// for pulse detection
        /// </summary>
        ePulseDetect = 1,

        /// <summary>
        /// Configure the specified port pin 
        /// for low to high detection
        /// </summary>
        eLtoHDetect = 2,

        /// <summary>
        /// Configure the specified port pin 
        /// for Pulse counting
        /// </summary>
        eCntPulse = 3,

        /// <summary>
        /// Configure the specified port pin 
        /// for Quad counting
        /// </summary>
        eCntQuadPulse = 4,

        /// <summary>
        /// Configure the specified port pin 
        /// Measure Pulse or measure Pulse width high
        /// It can be configured for input high
        /// or input low.
        /// </summary>
        eMeasPulseHigh = 5,

        /// <summary>
        /// Measure the frequency of a 
        /// pulse train on a specified port pin.
        /// </summary>
        eMeasFreq = 6,

        /// <summary>
        /// Measure the duty cycle, high and low pulse,
        /// and frequency of a pulse train on a specified port pin.
        /// </summary>
        eMeasDutyCycle = 7,

        /// <summary>
        /// Comfigure the specified port pin as a general purpose output
        /// </summary>
        eGenOut = 8,
        /// <summary>
        /// Configure the specified port for pulse generation
        /// It can be configured for active high or 
        /// active low pulse
        /// </summary>
        eGenPulse = 9,
        /// <summary>
        /// Configure the specified port for pulsetrain generation
        /// avaialble only for port A and B
        /// </summary>
        eGenPulseTrain = 10,

        /// <summary>
        /// Configure the specified port pin for 50% duty cycle generation
        /// </summary>
        eGenDutyCycle = 11,

        /// <summary>
        /// Configure specified port for quad output generation
        /// rising and falling direction.
        /// </summary>
        eGenQuad = 12,

        /// <summary>
        /// No alt function for this pin
        /// </summary>
        eNone = 13,
    }

    /// <summary>
    /// Config parameters for each of the alternate functions
    /// </summary>
    public enum eConfigParam
    {   
        /// <summary>
        /// Different alternate functions reuse these values, so which ones are valid depends on the
        /// struct they are stored in. eNone (11) is distinct from eAltFunction.eNone (13).
        /// </summary>
        eGenOutput = 0,
        eGenInput = 1,
        eRisingEdge = 2,
        eFallingEdge = 3,
        eLowPulse = 4,
        eHighPulse = 5,
        eFreqMeasure = 6,
        ePulseDirHigh = 7,
        ePulseDirLow = 8,
        eDirForward = 9,
        eDirReverse = 10,    
        eNone = 11,
    }


    /// <summary>
    /// Configuration setting for EventCounter function
    /// </summary>
    public struct EventCounterConfig
    {
        /// <summary>
        /// External denounce pulse occurrences
        /// </summary>
        public eConfigParam TriggerType;

        /// <summary>
        /// The counter preset threshold value.
        /// The interrupt will be execuated when the counter
        /// exceeds this counter preset threshold value.
        /// </summary>
        public UInt16 CounterThreshold;
    }

    /// <summary>
    /// Configuration setting for PulseDetect function
    /// </summary>
    public struct DetectPulseConfig
    {
        /// <summary>
        /// External denounce pulse occurrences ..
        /// options are eFallingEdge, eRisingEdge, etc 
        /// </summary>
        public eConfigParam TriggerType;  

        /// <summary>
        /// If true, the application will be
        /// notified once the specified pulse occurrence occurs.
        /// </summary>
        public bool EnableIrq;
    }

    /// <summary>
    /// The reset pin fields are only meaningful when IsResetConfig is true.
    /// </summary>
    public struct QuadratureIpConfig
    {
        public bool IsResetConfig;
        /// <summary>
        /// Port Name //Port A or Port B
        /// </summary>
        public ePortName QdcResetPortName;

        /// <summary>
        /// Pin Number Pin 0 to Pin 7
        /// </summary>
        public ePinNum QdcResetPinNumber;

        /// <summary>
        /// External denounce pulse occurrences
        /// falling ,
        /// </summary>
        public eConfigParam QdcResetTriggerType;
    }

    /// <summary>
    /// The length and gap are floats in milliseconds, so any conversion into hardware ticks has to
    /// handle fractions and non-positive values.
    /// </summary>
    public struct PulseTrainConfig
    {
        /// <summary>
        /// High or Low Pulse
        /// </summary>
        public eConfigParam PulseDir;

        /// <summary>
        /// Pulse length in milli seconds.
        /// </summary>
        public float PulseLengthMilliSec;
        /// <summary>
        /// Number of pulses.
        /// </summary>
        public UInt16 PulseCount;

        /// <summary>
        /// Duration between pulses.
        /// </summary>
        public float TimeBetweenPulsesMilliSec;

    }

    /// <summary>
    /// Configuration setting for DutyCycle function
    /// </summary>
    public struct DutyCycleConfig
    {
        /// <summary>
        /// In milli seconds.
        /// </summary>
        public float TimePeriodMilliSec;

        /// <summary>
        /// In Percentage
        /// </summary>
        public int DutyCycle;
    }

    /// <summary>
    /// eUnknown is outside the two values that a single direction bit can hold.
    /// </summary>
    public enum eDirection
    {
        /// <summary>
        /// CALDAVEL I/O port direction control, The
        /// port direction is an input
        /// </summary>
        eInput = 0,

        /// <summary>
        /// CALDAVEL I/O port direction control, The
        /// port direction is an output
        /// </summary>
        eOutput = 1,

        eUnknown = 2,
    }

    /// <summary>
    /// Direction is expected to be eDirForward or eDirReverse. BaseFreqKhz is given in kilohertz,
    /// not hertz.
    /// </summary>
    public struct MotorOpConfig
    {
        public eConfigParam Direction;
        public float BaseFreqKhz;
        public UInt32 OffsetCount;
    }



    /// <summary>
    /// One struct carries the settings for every alternate function. Only the member that matches
    /// AltFun is relevant, and the others keep their default values.
    /// </summary>
    public struct UpdateConfigParam
    {
        /// <summary>
        /// Defines which CALDAVEL I/O Port. 
        /// </summary>
        public ePortName PortName;

        /// <summary>
        /// Defines which CALDAVEL I/O port. 
        /// </summary>
        public ePinNum PinNumber;

        /// <summary>
        /// Specifies the alt-function. please
        /// refer to the description for the eAltFunction.
        /// </summary>
        public eAltFunction AltFun;

        public bool EnableDebounce;
        public bool ResetCounter;
        public bool OutputState;
        public EventCounterConfig EventCounterConfig;
        public DetectPulseConfig PulseDetectConfig;
        public QuadratureIpConfig QdcConfig;
        public PulseTrainConfig PulseTrainConfig;
        public DutyCycleConfig DutyCycleConfig;        
        public MotorOpConfig McsConfig;
        
    }
    
}
