using System;
using System.Runtime.InteropServices;
using TerminalServerUtility.DAL;

namespace TerminalServerUtility.TS.Struct
{
    /// <summary>
    /// Session info structure for selected session
    /// </summary>
    internal struct WTSINFO
    {
        /// <summary>
        /// Field order must match the native layout read by PtrToStructure; the byte counters are
        /// 32-bit.
        /// </summary>
        public WTS_CONNECTSTATE_CLASS State;
        public int SessionId;
        public int IncomingBytes;
        public int OutgoingBytes;
        public int IncomingCompressedBytes;
        public int OutgoingCompressedBytes;
        public IntPtr WinStationName;
        public IntPtr Domain;
        public IntPtr UserName;
        public LARGE_INTEGER ConnectTime;
        public LARGE_INTEGER DisconnectTime;
        public LARGE_INTEGER LastInputTime;
        public LARGE_INTEGER LogonTime;
        public LARGE_INTEGER CurrentTime;
    }

    /// <summary>
    /// Display properties for session
    /// </summary>
    [StructLayout (LayoutKind.Sequential)]
    public struct WTS_CLIENT_DISPLAY{
        /// <summary>
        /// Sequential layout with three ints makes the size that GetClientDisplay compares against
        /// the returned length.
        /// </summary>
        public int HorizontalResolution;
        public int VerticalResolution;
        public int ColorDepth;
    }
}
