/*
 * Lists numeric register offsets for the port data, direction, interrupt, control and counter
 * registers, and one offset for each port pin. They are bare numbers with no base address in them,
 * so the caller adds them to its own base address.
 */
using System;

namespace mPCIe_DIO_24s
{
    static class RegisterOffsetBase
    {
        /// <summary>
        /// The port data registers are one byte apart, and the direction register follows directly
        /// at 0x03.
        /// </summary>
        public const UInt16 PORTA_REG = 0x00;
        public const UInt16 PORTB_REG = 0x01;
        public const UInt16 PORTC_REG = 0x02;

        public const UInt16 PORT_DIR_REG = 0x03;
        public const UInt16 IO_ENABLE_IOREG = 0x08;

        public const UInt16 GLOBAL_INT_ENABLE_REG = 0x28;
        public const UInt16 GLOBAL_INT_STATUS_CLEAR_REG = 0x29;
        /// <summary>
        /// From 0x34 on the offsets step by four.
        /// </summary>
        public const UInt16 INT_ENABLE_REG = 0x34;
        public const UInt16 INT_STATUS_REG = 0x38;
        public const UInt16 CTRL_REG = 0x3C;
        public const UInt16 QDC_CONFIG_REG = 0x40;
        public const UInt16 QDC_COUNTER_REG = 0x44;
        public const UInt16 MCS_CONFIG_REG = 0x60;
        public const UInt16 MCS_FREQ_REG = 0x64;
        public const UInt16 MCS_COUNT_REG = 0x68;
        //Pin register Address
        public const UInt16 PA0_OFFSET = 0x100;
        /// <summary>
        /// Pin offsets step by 0x100 in order A0 to A7, B0 to B7, C0 to C7, so offset = 0x100 *
        /// (port * 8 + pin + 1) with A, B, C as 0, 1, 2; for PB3 that gives 0x100 * (8 + 3 + 1) =
        /// 0xC00.
        /// </summary>
        public const UInt16 PA1_OFFSET = 0x200;
        public const UInt16 PA2_OFFSET = 0x300;
        public const UInt16 PA3_OFFSET = 0x400;
        public const UInt16 PA4_OFFSET = 0x500;
        public const UInt16 PA5_OFFSET = 0x600;
        public const UInt16 PA6_OFFSET = 0x700;
        public const UInt16 PA7_OFFSET = 0x800;

        public const UInt16 PB0_OFFSET = 0x900;
        public const UInt16 PB1_OFFSET = 0xA00;
        public const UInt16 PB2_OFFSET = 0xB00;
        public const UInt16 PB3_OFFSET = 0xC00;
        public const UInt16 PB4_OFFSET = 0xD00;
        public const UInt16 PB5_OFFSET = 0xE00;
        public const UInt16 PB6_OFFSET = 0xF00;
        public const UInt16 PB7_OFFSET = 0x1000;

        public const UInt16 PC0_OFFSET = 0x1100;
        public const UInt16 PC1_OFFSET = 0x1200;
        public const UInt16 PC2_OFFSET = 0x1300;
        public const UInt16 PC3_OFFSET = 0x1400;
        public const UInt16 PC4_OFFSET = 0x1500;
        public const UInt16 PC5_OFFSET = 0x1600;
        public const UInt16 PC6_OFFSET = 0x1700;
        /// <summary>
        /// The largest pin offset, 0x1800, still fits a UInt16.
        /// </summary>
        public const UInt16 PC7_OFFSET = 0x1800;

        public const UInt32 NOT_USED = 0xAA55;
    }





}
