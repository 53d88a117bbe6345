using System;
using System.Runtime.InteropServices;
using TerminalServerUtility.DAL;

namespace TerminalServerUtility.TS.Struct
{
    /// <summary>
    /// Session info structure for selected session
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    internal struct WTSINFO
    {
        /// <summary>
        /// Field order must match the native layout read by PtrToStructure; the byte and frame
        /// counters are 32-bit, and the names are fixed-length character arrays held inline.
        /// </summary>
        public WTS_CONNECTSTATE_CLASS State;
        public int SessionId;
        public int IncomingBytes;
        public int OutgoingBytes;
        public int IncomingFrames;
        public int OutgoingFrames;
        public int IncomingCompressedBytes;
        public int OutgoingCompressedBytes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string WinStationName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 17)]
        public string Domain;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 21)]
        public string UserName;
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
