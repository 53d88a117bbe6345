/*
 * Formats byte counts in the unit set in ConfigurationHelper.Unit, and time spans as short day,
 * hour, minute and second text, for display.
 */
using System;

namespace TerminalServerUtility.Misc
{
    public static class UnitHelper
    {
        /// <summary>
        /// Each step divides by 1024 in integer arithmetic, dropping fractions before formatting:
        /// 1,572,864 bytes in Megabyte becomes 1536, then 1, shown as "1 Mb". A unit with no case
        /// returns an empty string.
        /// </summary>
        public static string ConvertToBaseUnit(long ByteValue)
        {
            switch (ConfigurationHelper.Unit)
            {
                case BaseUnit.Byte:
                    return String.Format("{0:#,###.##} B", ByteValue);
                case BaseUnit.Kilobyte:
                    return String.Format("{0:#,###.##} Kb", (ByteValue / 1024));
                case BaseUnit.Megabyte:
                    return String.Format("{0:#,###.##} Mb", (ByteValue / 1024) / 1024);
                case BaseUnit.Gigabyte:
                    return String.Format("{0:#,###.##} Gb", ((ByteValue / 1024) / 1024) / 1024);
                case BaseUnit.Terabyte:
                    return String.Format("{0:#,###.##} Tb", (((ByteValue / 1024) / 1024) / 1024) / 1024);
            }

            return "";
        }

        /// <summary>
        ///   Converts a timespan value into a short string.
        /// </summary>
        /// <param name="span"> the Timespan </param>
        internal static string FormatTimeSpan(TimeSpan span)
        {
            // Zero parts are left out: 1 day, 0 hours, 3 minutes, 5 seconds gives "1d 3m 5s"; a
            // span under one second, or a negative one, gives an empty string.
            var ret = string.Empty;

            if (span.Days > 0)
            {
                ret = span.Days + "d ";
                span = span.Subtract(new TimeSpan(span.Days, 0, 0, 0));
            }

            if (span.Hours > 0)
            {
                ret += span.Hours + "h ";
                span = span.Subtract(new TimeSpan(0, span.Hours, 0, 0));
            }

            if (span.Minutes > 0)
            {
                ret += span.Minutes + "m ";
                span = span.Subtract(new TimeSpan(0, 0, span.Minutes, 0));
            }

            if (span.Seconds > 0)
                ret += span.Seconds + "s";

            return ret;
        }
    }
}
