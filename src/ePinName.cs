/*
 * Pins 0 to 7 take values 0 to 7; ePinUnknown is 8.
 */
namespace mPCIe_DIO_24s {
    public enum ePinName {
        ePin0,
        ePin1,
        ePin2,
        ePin3,
        ePin4,
        ePin5,
        ePin6,
        ePin7,
        ePinUnknown
    };
}
