using System;

namespace mPCIe_DIO_24s
{
    /// <summary>
    /// This is a class for static values related to the software application
    /// </summary>
    static class DeviceInfo
    {
        public const string DEVICE_NAME = "CALDAVEL mPCIe Card";
        /// <summary>
        /// The identifier compared against the card's reported device ID, so it must match the
        /// hardware value exactly.
        /// </summary>
        public const UInt32 DEVICE_ID = 0xE57;
        public const string SOFTWARE_VERSION = "v1.2";
    }
}
