// Stand-in for the card's driver (AIOWDMNet), which can't be had here. It simulates one card,
// number 0, and keeps its registers in memory by offset.
using System;
using System.Collections.Generic;
using System.Threading;

namespace AIOWDMNet
{
    public static class AIOWDM
    {
        /// <summary>
        /// The device ID of the simulated card, the one DeviceInfo.DEVICE_ID names.
        /// </summary>
        private const uint DEVICE_ID = 0xE57;
        private const uint INT_ENABLE_REG = 0x34;
        private const uint INT_STATUS_REG = 0x38;
        private const uint INT_STATUS_CLEAR_REG = 0x29;
        /// <summary>
        /// Pin interrupt bits of 0x34 and 0x38: A 8–15, B 16–23, C 24–31.
        /// </summary>
        private const uint PIN_IRQ_BITS = 0xFFFFFF00;

        private static readonly object registerLock = new object();
        private static readonly Dictionary<uint, uint> registers = new Dictionary<uint, uint>();

        /// <summary>
        /// Time-stamped list of the writes made to the card, shown by AIOWDMLog.
        /// </summary>
        internal static readonly List<string> WriteLog = new List<string>();

        public static int GetNumCards()
        {
            return 1;
        }

        /// <summary>
        /// Nonzero when the card number has no card.
        /// </summary>
        public static uint QueryCardInfo(int cardNum, out uint deviceID, out uint baseAddress, out uint numAddressSpace, out string devDesc)
        {
            bool isCard = cardNum == 0;
            deviceID = isCard ? DEVICE_ID : 0;
            baseAddress = 0;
            numAddressSpace = isCard ? 0x2000u : 0;
            devDesc = isCard ? "Simulated card" : "";
            return isCard ? 0u : 1u;
        }

        /// <summary>
        /// Nonzero when the card number has no card.
        /// </summary>
        public static ushort RelChangeMapping(int cardNum, bool ioMapped)
        {
            return (ushort)(cardNum == 0 ? 0 : 0xFFFF);
        }

        public static byte RelInPortB(int cardNum, uint offset)
        {
            return (byte)RelInPortL(cardNum, offset);
        }

        public static ushort RelInPort(int cardNum, uint offset)
        {
            return (ushort)RelInPortL(cardNum, offset);
        }

        public static uint RelInPortL(int cardNum, uint offset)
        {
            lock (registerLock)
            {
                uint value;
                registers.TryGetValue(offset, out value);
                return value;
            }
        }

        public static void RelOutPortB(int cardNum, uint offset, byte value)
        {
            RelOutPortL(cardNum, offset, value);
        }

        public static void RelOutPortL(int cardNum, uint offset, uint value)
        {
            lock (registerLock)
            {
                registers[offset] = value;
                // A write to the status clear register clears the interrupt status.
                if (offset == INT_STATUS_CLEAR_REG)
                    registers[INT_STATUS_REG] = 0;
                lock (WriteLog)
                    WriteLog.Add(DateTime.Now.ToString("HH:mm:ss.fff") + "  0x" + offset.ToString("X4") + " <- 0x" + value.ToString("X8"));
                Monitor.PulseAll(registerLock);
            }
        }

        /// <summary>
        /// Blocks until a pin interrupt is pending, a bit set in both the status (0x38) and the
        /// enable (0x34) register, then returns nonzero.
        /// </summary>
        public static uint WaitForIRQ(int cardNum)
        {
            lock (registerLock)
            {
                while ((RelInPortL(cardNum, INT_STATUS_REG) & RelInPortL(cardNum, INT_ENABLE_REG) & PIN_IRQ_BITS) == 0)
                    Monitor.Wait(registerLock, 100);
                return 1;
            }
        }
    }
}
