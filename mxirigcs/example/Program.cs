/*
 * Parses one command-line time, then uses a single device handle from open to close, printing each
 * value it reads back to the console. Exit code 2 means a bad argument, 1 means no card was
 * opened, and 0 means the whole sequence ran.
 */
using System;
using System.Globalization;

namespace mxirigcs.Example
{
    /// <summary>
    /// Opens card 0, prints its id and FPGA build date, sets its RTC to the time given and reads
    /// it back, then writes and changes the SYSCON register.
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            DateTime time;
            // The argument must match this pattern exactly, with 24-hour hours and zero-padded
            // fields, and is read with the invariant culture so that local settings do not change
            // what parses.
            if (args.Length != 1 || !DateTime.TryParseExact(args[0], "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
            {
                Console.WriteLine("usage: mxirigcsExample \"yyyy-MM-dd HH:mm:ss\"");
                return 2;
            }

            // A zero handle is the only failure this program checks, and every later call reuses
            // this handle until it is closed.
            IntPtr hDev = mxIrig.mxIrigbOpen(0);
            if (hDev == IntPtr.Zero)
            {
                Console.WriteLine("No IRIG-B card found.");
                return 1;
            }

            int hwId = 0;
            uint buildDate = 0;
            mxIrig.mxIrigbGetHardwareID(hDev, ref hwId);
            mxIrig.mxIrigbGetFpgaBuildDate(hDev, ref buildDate);
            Console.WriteLine("Hardware ID: {0}", hwId);
            Console.WriteLine("FPGA build date: 0x{0:X8}", buildDate);

            // The calendar fields are copied as plain integers, with the month counted from 1 as
            // DateTime gives it.
            var rtctime = new RTCTIME();
            rtctime.year = time.Year;
            rtctime.mon = time.Month;
            rtctime.mday = time.Day;
            rtctime.hour = time.Hour;
            rtctime.min = time.Minute;
            rtctime.sec = time.Second;
            mxIrig.mxIrigbSetTime(hDev, ref rtctime);
            // The time is read back into the same struct, so the printed time is what the card
            // holds rather than what was sent.
            mxIrig.mxIrigbGetTime(hDev, out rtctime);
            Console.WriteLine("RTC: {0:0000}-{1:00}-{2:00} {3:00}:{4:00}:{5:00}", rtctime.year, rtctime.mon, rtctime.mday, rtctime.hour, rtctime.min, rtctime.sec);

            uint syscon = 0;
            mxIrig.mxirigb_setreg(hDev, (uint)_FPGA_REGS_.SYSCON, 0x0F);
            mxIrig.mxirigb_getreg(hDev, (uint)_FPGA_REGS_.SYSCON, ref syscon);
            // X2 sets a minimum width, so 0x0F prints as 0F and a value above 0xFF prints with
            // more digits.
            Console.WriteLine("SYSCON: 0x{0:X2}", syscon);
            // Clears bit 0 and sets bit 8.
            mxIrig.mxirigb_setclrreg(hDev, (uint)_FPGA_REGS_.SYSCON, 0x100, 0x01);
            // If the register keeps exactly what is written, 0x0F becomes 0x10E here and prints as
            // 0x10E.
            mxIrig.mxirigb_getreg(hDev, (uint)_FPGA_REGS_.SYSCON, ref syscon);
            Console.WriteLine("SYSCON: 0x{0:X2}", syscon);

            mxIrig.mxIrigbClose(hDev);
            return 0;
        }
    }
}
