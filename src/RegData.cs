/*
 * Holds bit masks that callers combine with bitwise OR and test with AND against register values.
 * Several masks share a bit position, such as AOP_BIT and ALT_FUN_LOW_Pulse at bit 2 or MCS_SEL
 * and QDC_RST at bit 4, so a mask only has meaning beside the register it is used with.
 */
using System;

namespace mPCIe_DIO_24s
{
    static class RegData
    {
        public const UInt32 AOP_BIT = (1 << 2);
        public const UInt32 IO_ENABLE = (1 << 7);                                 /* Enable I/O access */

        public const UInt32 PORTA_DIR_IN = (1 << 4);
        public const UInt32 PORTB_DIR_IN = (1 << 1);
        public const UInt32 PORTCL_DIR_IN = (1 << 0);
        public const UInt32 PORTCH_DIR_IN = (1 << 3);

        /// <summary>
        /// The alternate-function masks fill bits 0 to 7 and so fit a Byte; for example ALT_FUN_L2H
        /// | ALT_FUN_IDBE gives 0x82.
        /// </summary>
        public const Byte ALT_FUN_H2L = (1 << 0);
        public const Byte ALT_FUN_L2H = (1 << 1);
        public const Byte ALT_FUN_LOW_Pulse = (1 << 2);
        public const Byte ALT_FUN_HIGH_Pulse = (1 << 3);
        public const Byte ALT_FUN_IPHL = (1 << 4);
        public const Byte ALT_FUN_IPWM = (1 << 5);
        public const Byte ALT_FUN_IFQM = (1 << 6);
        public const Byte ALT_FUN_IDBE = (1 << 7);
        /// <summary>
        /// These masks sit at bits 16 to 19, past a byte, so they are UInt32.
        /// </summary>
        public const UInt32 ALT_FUN_OPTG = (1 << 16);
        public const UInt32 ALT_FUN_OPWM = (1 << 17);
        public const UInt32 IRQ_EN = (1 << 18);
        public const UInt32 OPTG_DIR = (1 << 19);
        public const UInt32 MCS_SEL = (1 << 4);
        public const UInt32 MCS_DIR = (1 << 6);
        public const UInt32 MCS_CTRL = (1 << 5);
        public const UInt32 QDC_SEL = (1 << 5);
        public const UInt32 QDC_RST = (1 << 4);
        public const UInt32 QDC_ENABLE_IDX = (1 << 6);
        public const UInt32 ECOFF_BIT = (1 << 15);
        public const UInt32 IDBE_BIT = (1 << 7);



        public const UInt32 GRSTC_BIT = (1 << 0);
        public const UInt32 GRST_BIT = (1 << 1);

        /// <summary>
        /// 0xFF covers all eight bits of a byte at once.
        /// </summary>
        public const Byte GLOBAL_INT_ENABLE = 0xFF;
        public const Byte GLOBAL_INT_STATUS_CLEAR = 0xFF;                          /* Clear Int status. */

    }
}
