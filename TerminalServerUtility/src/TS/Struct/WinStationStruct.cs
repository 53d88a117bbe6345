using System;
using System.Runtime.InteropServices;
using FILETIME = System.Runtime.InteropServices.ComTypes.FILETIME;
using TerminalServerUtility.DAL;

namespace TerminalServerUtility.TS.Struct
{
    /// <summary>
    /// A 64-bit time of WTSINFO, counted as a FILETIME.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct LARGE_INTEGER
    {
        public long QuadPart;
    }

    /// <summary>
    /// The buffer WinStationQueryInformation fills for the WinStationInformation class. Only
    /// the session's times are read; the reserved blocks keep their offsets.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct WINSTATIONINFORMATIONW
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 70)]
        public byte[] Reserved1;
        public int LogonId;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1140)]
        public byte[] Reserved2;
        public FILETIME ConnectTime;
        public FILETIME DisconnectTime;
        public FILETIME LastInputTime;
        public FILETIME LoginTime;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1096)]
        public byte[] Reserved3;
        public FILETIME CurrentTime;
    }

    /// <summary>
    /// The times of a session, in local time, and its state when they were read.
    /// </summary>
    public class SessionTimeInfos
    {
        public DateTime ConnectTime;
        public DateTime DisconnectTime;
        public DateTime LastInputTime;
        public DateTime LoginTime;
        public WTS_CONNECTSTATE_CLASS state;

        public SessionTimeInfos(DateTime connectTime, DateTime disconnectTime, DateTime lastInputTime, DateTime loginTime)
        {
            ConnectTime = connectTime;
            DisconnectTime = disconnectTime;
            LastInputTime = lastInputTime;
            LoginTime = loginTime;
        }
    }

    internal static class ConvHelper
    {
        /// <summary>
        /// A FILETIME counts 100 ns steps since 1601 in UTC; the result is local time.
        /// </summary>
        public static DateTime FILETIMEToDateTime(FILETIME fileTime)
        {
            return DateTime.FromFileTime(((long)fileTime.dwHighDateTime << 32) | (uint)fileTime.dwLowDateTime);
        }
    }
}
