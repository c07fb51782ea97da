using System;
using System.Linq;
using System.Runtime.InteropServices;


namespace mxirigcs
{
    /// <summary>
    /// Every import sets SetLastError, so when a call returns false, Marshal.GetLastWin32Error
    /// read straight afterwards gives the native error code. Any other P/Invoke made in between
    /// can overwrite that code.
    /// </summary>
    public class mxIrig
    {

        const string mxirigDllName = "mxirig.dll";   // defined in mxirig.dll

        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbGetHardwareID(IntPtr hDev, ref int hwId);

        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern IntPtr mxIrigbOpen(int index);
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern IntPtr mxIrigbClose(IntPtr hDev);
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbGetTime(IntPtr hDev, out RTCTIME rtctime);

        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbSetTime(IntPtr hDev, ref RTCTIME rtctime);

        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbSyncTime(IntPtr hDev, bool toFrom);


        /*
         * SYSCON
         * 18-31 .. 0
         * 16-17 .. reserved
         * 8 - 15 .. source clock domain 0; TIMESRC_FREERUN, 1; TIMESRC_FIBER, 10; TIMESRC_PORT
         * 7 ------------------------- reserved
         * 4-6   ..  not used (LEDS)
         * 0     ---------------------- PORT DIR IN PORT0
         * 
         * INPORTCON
         * 30  ---------------------- INPUT polarity invert; 1, INVERT 0, NOT
         * 18  ---------------------- OUTPUT POLARITY IN PORT1
         * 16-17 ------------ INPUT TYPE; 0, TTL; 1, DIFFERENTIAL; 3, UNKNOWN
         * 15  ---------------------- MODE_FROM_TIMESOURCE (MODE_FROM_FIBER_IN, MODE_FROM_PORT_IN, MODE_IRIGB, MODE_PPS)
         * 12-13 .. output type; 0; TTL, 1; DIFFERENTIAL
         * 4-5   .. output pulse mode; 0; NORMAL, 1; NULL
         * 0-1   .. input & output signal type; 0; TTL, 1; DIFFERENTIAL
         */
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbSetSyncTimeSrc(IntPtr hDev, _RTC_SYNC_SOURCE_ rtcSource);

        /* SYSCON bit 8, 9 */
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbGetSyncTimeSrc(IntPtr hDev, ref _RTC_SYNC_SOURCE_ rtcSource);
        
        /*
         * INTSTS
         * 23 .......... RTC setting status
         * 20 .......... A flag to make sure the input signal is acceptable
         * 19 .......... PPS detection done
         * 18 .......... PPS detection timeout
         * 14 .......... TIMESRC_FIBER, IRIG-B Frame error
         * 13 .......... TIMESRC_FIBER, IRIG-B Parity error
         * 11 .......... TIMESRC_PORT1, IRIG-B Frame error
         * 10 .......... TIMESRC_PORT1, IRIG-B Parity error
         * 5 ........... TIMESRC_FIBER, IRIG-B Signal error
         * 4 ........... TIMESRC_PORT1, IRIG-B Signal error
         * 3 ........... The master module in the optical fiber ring disappeared
         * 0 ........... IRIG-B(000) Valid signals are acceptable
         * 
         * IRIGBDE*CNT
         * 8 ........... Frame error
         * 7 ........... Parity error
         * 0-6 ......... Frame element Count error
         */

        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbGetSignalStatus(IntPtr hDev, _RTC_SYNC_SOURCE_ timeSource, ref _IRIG_SIGNAL_STATUS_ signalStatus);

        //INPORTCON
        // 30    ...... Input polarity invert; 1; invert, 0; not
        // 16-17 ...... Input Signal Type; 0; TTL, 1; DIFFERENTIAL
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbSetInputParityCheckMode(IntPtr hDev, _RTC_SYNC_SOURCE_ dwSource, _PARITY_CHECK_MODE_ dwMode);
        /* INPORTCON, bits 20, 21 */
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbGetInputParityCheckMode(IntPtr hDev, _RTC_SYNC_SOURCE_ dwSource, ref _PARITY_CHECK_MODE_ pdwMode);
        /* OUTPORTCON */
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbSetOutputParityCheckMode(IntPtr hDev, _PARITY_CHECK_MODE_ dwMode);
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbGetOutputParityCheckMode(IntPtr hDev, ref _PARITY_CHECK_MODE_ pdwMode);

        /*
         * NLEDCON
         * 7-13 ..........10; 0; 10 BIT PULSE OUT, 1; MODULATED SINE OUT
         * 8-9 
         * 0-6 ...... width of low/high level, unit : 0.1ms
         */

        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbSetPpsWidth(IntPtr hDev, int pulseWidth);

        /// <summary>
        /// Per the NLEDCON notes, the width is in units of 0.1 ms, so a value of 10 means 1 ms.
        /// </summary>
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbGetPpsWidth(IntPtr hDev, ref int pulseWidth);


        //INPORTCON   Port index 0; Port 0 of module, 1; Port 1 of module
        /*
         * 30 .................... Polarity, 1; invert, 
         * 18 .................... Output Port Polarity(0, normal, 1; invert)
         * 16-17 ................. Input Signal type; 0; TTL, 1; DIFFERENTIAL, 3; unknown
         * 15 .................... MODE_FROM_TIMESOURCE
         * 12-13 ................. Output Signal type; 0; TTL, 1; DIFFERENTIAL, 
         * 4-5 ................... Output pulse mode; 0; NORMAL, 1; IDLE
         * 0-1 ................... Signal type(0, TTL; 1, DIFFERENTIAL)
         */

        /// <summary>
        /// for DE2 module PORT0 should be port 0, PORT1 should be port 1
        /// for DA200-4IO or DA200-2IO PORT0 should be port 1, PORT1 should be PORT2
        /// PORT_FIBER(The logic port which should be used to configure the direction of path 1)
        /// </summary>
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbSetInputSignalType(IntPtr hDev, _PORT_LIST_ port, _SIGNAL_TYPE_ type, bool invert);
        /// <summary>
        /// The ref arguments are outputs written by the driver. Their values before the call only
        /// matter if the call fails and leaves them untouched.
        /// </summary>
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbGetInputSignalType(IntPtr hDev, _PORT_LIST_ port, ref _SIGNAL_TYPE_ type, ref bool invert);

        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbSetOutputSignalType(IntPtr hDev, _PORT_LIST_ port, _SIGNAL_TYPE_ type, _OUTPUT_MODE_ mode, bool invert);
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbGetOutputSignalType(IntPtr hDev, _PORT_LIST_ port, ref _SIGNAL_TYPE_ type, ref _OUTPUT_MODE_ mode, ref bool invert);

        /// <summary>
        /// The port here is a plain int, not _PORT_LIST_, so PORT_FIBER numbering does not apply.
        /// </summary>
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbSetDigitalOutputSignal(IntPtr hDev, int port, int value);
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbGetDigitalOutputSignal(IntPtr hDev, int port, ref int value);
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbGetDigitalInputSignal(IntPtr hDev, int port, ref int value);
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxIrigbGetFpgaBuildDate(IntPtr hDev, ref uint value);

        /* INTAMSK
         * 23 ........... RTC setting status
         * 20 ........... Fiber In, Frame Error
         * 19 ........... Fiber In, Parity Error
         * 18 ........... Port 0, Frame Error
         * 17 ........... Port 0, Parity Error
         */
        
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxirigb_setclrreg(IntPtr hDev, UInt32 address, UInt32 setbits, UInt32 clrbits);
        /// <summary>
        /// This writes the whole register value. mxirigb_setclrreg instead takes separate masks of
        /// bits to set and bits to clear.
        /// </summary>
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxirigb_setreg(IntPtr hDev, UInt32 address, UInt32 value);
        /// <summary>
        /// pValue receives the register contents. A _FPGA_REGS_ member can be cast to UInt32 for
        /// the address.
        /// </summary>
        [DllImport(mxirigDllName, SetLastError = true)]
        public static extern bool mxirigb_getreg(IntPtr hDev, UInt32 address, ref UInt32 pValue);

        /*
         * time source priority
         * 1) if attached irigb module, IRIGB module has to be used as source clock
         * 2) fiber-in signal goes first. if not available then, port-1 should be used
         * if there is no irigb module attached, no valid signal in fiber-in ring and port-1
         * local time will be used as source clock
         */

    }

    // Start IRIG-B BOARD DEFINITIONS --------------------------------------
    /// <summary>
    /// The ids are explicit and not contiguous: values 3 to 6 have no member. A value read by
    /// mxIrigbGetHardwareID may therefore match no member.
    /// </summary>
    public enum _IRIGB_BOARD_HWID_
    {
        DA_IRIGB_4DIO_PCI104 = 1,
        DE2_IRIGB_4DIO = 2,
        DA_IRIGB_S = 7,
        /// <summary>
        /// MAX_BOARD_HWID is one above the highest listed id (7). It is a bound, not a board.
        /// </summary>
        MAX_BOARD_HWID = 8
    }
    /// <summary>
    /// The card kinds the configuration utility knows, by the id mxIrigbGetHardwareID reports.
    /// </summary>
    public enum _MXIRIG_CARD_ID_
    {
        MXIRIG_PCIE_V1 = 3,
        MXIRIG_PCIE_C37 = 4,
        MXIRIG_USB_1T1D = 5
    }
    /* Registers define */
    /// <summary>
    /// Members after DEVICEID take implicit consecutive values, so DATECODE is 1 and NLEDCON is
    /// 31. Inserting, removing or reordering a member changes the value of every member after
    /// it.
    /// </summary>
    public enum _FPGA_REGS_ : UInt32
    {
        DEVICEID = 0,
        DATECODE,
        SYSCON,
        LPBTCNT,
        INPORTCON,
        OUTPORTCON,
        PORTDAT,
        IRIGBDE0DAT0,
        IRIGBDE0DAT1,
        IRIGBDE0DAT2,
        IRIGBDE0DAT3,
        IRIGBDE0CNT,
        IRIGBDE1DAT0,
        IRIGBDE1DAT1,
        IRIGBDE1DAT2,
        IRIGBDE1DAT3,
        IRIGBDE1CNT,
        PPSCON,
        TMCON,
        INTSTS,
        INTMSK,
        PPSDETIMEOUT,
        RTCCON,
        RTCDAT0,      // 0-3; ns, 4-7; ss, 8-11; mm, 12-15; hh
        RTCDAT1,      // 16-19; dd, 20-23; mm, 24-31; yy
        RTCDAT2,      // 32-35; -- 40-47;
        RTCDAT3,      // 48-55; -- 60-63;
        RTCLS,        // 0-7; leap second offset, 8-15; leap second pmon, 16-23; dst, 24-31; time zone hh:mm
        RTCDST,       // dayling saving time month, day low, high
        SFIFOCON,
        SFIFODAT,
        NLEDCON,
        /// <summary>
        /// MAX_ITEMS equals the number of members above it (32). It is a count, not a register.
        /// </summary>
        MAX_ITEMS
    }

    /// <summary>
    /// The int base keeps each value 32 bits wide when it is passed to the driver. The members
    /// count up from 0, so their order fixes the numbers the driver sees.
    /// </summary>
    public enum _RTC_SYNC_SOURCE_ : int 
    {
        TIMESRC_FREERUN = 0,
        TIMESRC_FIBER,
        TIMESRC_PORT1,
        TIMESRC_UNKNOWN,
        MXIRIG_SYNC_NONE = TIMESRC_FREERUN,
        MXIRIG_SYNC_BY_FIBER = TIMESRC_FIBER,
        MXIRIG_SYNC_BY_IN_PORT_1 = TIMESRC_PORT1
    }
    public enum _SIGNAL_TYPE_ : int
    {
        TYPE_TTL = 0,
        TYPE_DIFFERENTIAL,
        TYPE_UNKNOWN,
        MXIRIG_TYPE_TTL = TYPE_TTL,
        MXIRIG_TYPE_DIF = TYPE_DIFFERENTIAL,
        MXIRIG_TYPE_NONE = TYPE_UNKNOWN
    }
    /// <summary>
    /// This is passed by ref to mxIrigbGetSignalStatus, so these values must match the codes
    /// the driver writes.
    /// </summary>
    public enum _IRIG_SIGNAL_STATUS_ : int
    {
        IRIG_STATUS_NORMAL = 0,
        IRIG_STATUS_OFF_LINE,
        IRIG_STATUS_FRAME_ERROR,
        IRIG_STATUS_PARITY_ERROR,
        IRIG_STATUS_UNKNOWN,
        MXIRIG_STATUS_OFF_LINE = IRIG_STATUS_OFF_LINE
    }

    public enum _PORT_LIST_ : int 
    {
        /// <summary>
        /// Because PORT_FIBER is 0, PORT_1 through PORT_4 have the values 1 through 4.
        /// </summary>
        PORT_FIBER = 0,
        PORT_1,
        PORT_2,
        PORT_3,
        PORT_4,
        PORT_UNKNOWN,
        MXIRIG_FIBER_IN_PORT = PORT_FIBER,
        MXIRIG_IN_PORT_1 = PORT_1,
        MXIRIG_OUT_PORT_2 = PORT_2,
        MXIRIG_OUT_PORT_3 = PORT_3,
        MXIRIG_OUT_PORT_4 = PORT_4,
        MXIRIG_DEFAULT_PORT = PORT_UNKNOWN
    }

    public enum _OUTPUT_MODE_ : int 
    {
        MODE_FROM_FIBER_IN = 0,
        MODE_FROM_PORT1_IN,
        MODE_IRIGB,
        MODE_PPS,
        MODE_UNKNOWN,
        MXIRIG_OUTPUT_MODE_NONE = MODE_UNKNOWN,
        MXIRIG_OUTPUT_PORT_IN_1_TO_OUT_PORT_1 = MODE_FROM_PORT1_IN
    }

    public enum _PARITY_CHECK_MODE_ : int
    {
        /// <summary>
        /// PARITY_CHECK_NONE is 2, so 0 means even parity, not "no check".
        /// </summary>
        PARITY_CHECK_EVEN = 0,
        PARITY_CHECK_ODD,
        PARITY_CHECK_NONE,
        MXIRIG_EVEN = PARITY_CHECK_EVEN
    }
    // End IRIG-B BOARD DEFINITIONS --------------------------------------

    /* RTCTIME -this data structure is included in mxoutput.h */
    /// <summary>
    /// The layout is sequential, so field order and types must match the native structure
    /// exactly. With 7 ints (28 bytes) followed by 8 bytes, reordering or retyping any field
    /// shifts every later field the driver reads or writes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct RTCTIME
    {
        /* Nano second */
        public int nanosec;
        /* Second valid from 0 t0 59 */
        public int sec;
        /* Minutes valid from 0 t0 59 */
        public int min;
        /* Hours 0 to 23 */
        public int hour;
        /* Day of the month 1...31 */
        public int mday;
        /* Month of the year 1->Jan, 2->Feb, ... , 11->Nov, 12->Dec */
        public int mon;
        /* Year 2010 ... 2100 */
        public int year;
        /* Leap second setting 
         * /0x01 ... enable/00 ... disable
         * /0x02 ... positive/negative
         * /0x04 ... 59th second inserted/deleted
         */
        public byte lsp;
        public byte ls;
        public byte dsp;
        public byte dst;
        public byte tzs;
        public byte tzh;
        public byte tz;
        /// <summary>
        /// tq is the last byte of the structure. Adding a field after it changes the size the
        /// driver expects.
        /// </summary>
        public byte tq;
    }

}
