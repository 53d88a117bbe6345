using System;

namespace TerminalServerUtility.DAL
{
    /// <summary>
    /// Session info classes
    /// </summary>
    public enum WTS_INFO_CLASS
    {
        /// <summary>
        /// Member order sets the numeric value passed to WTSQuerySessionInformation, so entries
        /// must not be reordered or inserted.
        /// </summary>
        WTSInitialProgram,
        WTSApplicationName,
        WTSWorkingDirectory,
        WTSOEMId,
        WTSSessionId,
        WTSUserName,
        WTSWinStationName,
        WTSDomainName,
        WTSConnectState,
        WTSClientBuildNumber,
        WTSClientName,
        WTSClientDirectory,
        WTSClientProductId,
        WTSClientHardwareId,
        WTSClientAddress,
        WTSClientDisplay,
        WTSClientProtocolType,
        WTSIdleTime,
        WTSLogonTime,
        WTSIncomingBytes,
        WTSOutgoingBytes,
        WTSIncomingFrames,
        WTSOutgoingFrames,
        WTSClientInfo,
        WTSSessionInfo,
    }

    /// <summary>
    /// Only the one class this tool queries is declared; its value is fixed explicitly at 8.
    /// </summary>
    internal enum WINSTATIONINFOCLASS
    {
        WinStationInformation = 8,
    }

    /// <summary>
    /// WTS connection states
    /// </summary>
    public enum WTS_CONNECTSTATE_CLASS
    {
        /// <summary>
        /// Implicit values from 0 are matched against the native state codes, so order matters here
        /// too.
        /// </summary>
        WTSActive,              // User logged on to WinStation
        WTSConnected,           // WinStation connected to client
        WTSConnectQuery,        // In the process of connecting to client
        WTSShadow,              // Shadowing another WinStation
        WTSDisconnected,        // WinStation logged on without client
        WTSIdle,                // Waiting for client to connect
        WTSListen,              // WinStation is listening for connection
        WTSReset,               // WinStation is being reset
        WTSDown,                // WinStation is down due to error
        WTSInit,                // WinStation in initialization
    }

    /// <summary>
    /// RDP Transport types
    /// </summary>
    public enum WTS_PROTOCOL_TYPE : ushort
    {
        /// <summary>
        /// Underlying type ushort matches the 16-bit protocol type value.
        /// </summary>
        WTS_PROTOCOL_TYPE_CONSOLE = 0,	// Console
        WTS_PROTOCOL_TYPE_ICA = 1,
        WTS_PROTOCOL_TYPE_RDP = 2,
    }

    /// <summary>
    /// Terminal Server session info
    /// </summary>
    internal struct WTS_SESSION_INFO
    {
        /// <summary>
        /// Field order and types mirror the native session record for marshalling.
        /// </summary>
        public Int32 SessionId;
        public IntPtr pWinStationName;
        public WTS_CONNECTSTATE_CLASS State;
    }

    /// <summary>
    /// Extended Terminal Server session information and client properties
    /// </summary>
    public struct WTS_SESSION_INFO_EXT
    {
        public UInt32 WTSClientHardwareId;
        public string WTSClientDir;
        public UInt16 WTSClientProductId;
        public WTS_PROTOCOL_TYPE WTSClientProtocolType;
        public WTS_CONNECTSTATE_CLASS WTSConnectState;
        public string WTSDomainName;
        public string WTSOEMId;
    }

}
