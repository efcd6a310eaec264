// Stand-in for the CAB library (Renvonix.CabDotNet) written for this project.
using System;

namespace Renvonix.CabDotNet
{
    public static class FCntl
    {
        /// <summary>DOS date (year-1980:7, month:4, day:5) and time (hour:5, minute:6, seconds/2:5); a bad value gives 1 January 1980.</summary>
        public static DateTime DateTimeFromDosDateTime(short date, short time)
        {
            int d = date & 0xFFFF, t = time & 0xFFFF;
            try
            {
                return new DateTime(1980 + (d >> 9), (d >> 5) & 15, d & 31, t >> 11, (t >> 5) & 63, (t & 31) * 2);
            }
            catch (ArgumentOutOfRangeException)
            {
                return new DateTime(1980, 1, 1);
            }
        }
    }
}
