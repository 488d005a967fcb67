namespace mPCIe_DIO_24s
{
    /// <summary>
    /// eFailure is negative, so a caller can test for failure with a check below zero.
    /// </summary>
    public enum eStatus
    {
        eSuccess = 0,
        eFailure = -1

    } //enum eStatus

    public enum ePortName
    {
        /// <summary>
        /// CALDAVEL Parallel I/O Port A
        /// </summary>
        ePortA = 0,

        /// <summary>
        /// CALDAVEL I/O Port B
        /// </summary>
        ePortB = 1,

        /// <summary>
        /// Port C is addressed as two 4-bit halves, so ePortCL and ePortCH each cover four pins,
        /// not eight.
        /// </summary>
        ePortCL = 2,
        ePortCH = 3,
        /// <summary>
        /// Unknown Port
        /// </summary>
        ePortUnknown = 4,

    } //enum ePortName


    public enum ePinNum
    {
        /// <summary>
        /// Pin 0
        /// </summary>
        ePin0 = 0,

        /// <summary>
        /// Pin 1
        /// </summary>
        ePin1 = 1,

        /// <summary>
        /// Pin 2
        /// </summary>
        ePin2 = 2,

        /// <summary>
        /// Pin 3
        /// </summary>
        ePin3 = 3,

        /// <summary>
        /// Pin 4
        /// </summary>
        ePin4 = 4,

        /// <summary>
        /// Pin 5
        /// </summary>
        ePin5 = 5,

        /// <summary>
        /// Pin 6
        /// </summary>
        ePin6 = 6,

        /// <summary>
        /// Pin 7
        /// </summary>
        ePin7 = 7,

        /// <summary>
        /// Unknown Pin
        /// </summary>
        ePinUnknown = 8,


    } // enum ePinNum
}
