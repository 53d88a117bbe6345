using System;
using System.Linq;
using System.Runtime.InteropServices;
using TerminalServerUtility.TS.Struct;
using TerminalServerUtility.DAL;
namespace TerminalServerUtility.DAL
{
    /// <summary>
    /// Remote desktop Services Session Info
    /// </summary>
    internal class RemoteDesktopServicesSessionInfo
    {
        #region Attributs

        /// <summary>
        /// Server handle passed straight to every WTS and WinStation query; this class never opens
        /// or closes it, so the caller keeps it valid for the object's lifetime.
        /// </summary>
        private IntPtr hServer;
        /// <summary>
        /// Session id used as the target of every query; each property re-queries the server, so
        /// values are read live on each access, not cached.
        /// </summary>
        private int sess;
       
        #endregion Attributs

        #region Constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ServeurHandler">The serveur handler.</param>
        /// <param name="Session">The session.</param>
        public RemoteDesktopServicesSessionInfo(IntPtr ServeurHandler, int Session)
        {
            this.hServer = ServeurHandler;
            this.sess = Session;            
        }
        #endregion Constructor

        #region Public Method

        #region Properties

        /// <summary>
        /// Each of these counters calls GetSessionInfo separately, so reading several properties
        /// makes several native calls and the values may come from different moments.
        /// </summary>
        public int SessionIdFromSessionInfo
        {
            //gets session Id from the WTSINFO structure
            get { return GetSessionInfo().SessionId; }
        }

        public int IncomingBytes
        {
            //gets incoming bytes from the WTSINFO structure
            get { return GetSessionInfo().IncomingBytes; }
        }

        public int OutgoingBytes
        {
            //gets outgoing bytes from the WTSINFO structure
            get { return GetSessionInfo().OutgoingBytes; }
        }

        public int IncomingCompressedBytes
        {
            //gets incoming compressed bytes from the WTSINFO structure
            get { return GetSessionInfo().IncomingCompressedBytes; }
        }

        public int OutgoingCompressedBytes
        {
            //gets outgoing compressed bytes from the WTSINFO structure
            get { return GetSessionInfo().OutgoingCompressedBytes; }
        }

        public string WinNtStationName
        {
            //gets Windows NT station name
            get { return GetWinStationName(); }
        }

        public string UserName
        {
            //gets Connected UserName
            get { return GetUserName(); }
        }
        public string ClientName
        {
            //gets Client Name
            get { return GetClientName(); }
        }

        public uint SessionId
        {
            //gets Session Id
            get { return GetSessionId(); }
        }

        public string ConnectState
        {
            //gets Connect State
            get
            {
                // When the state query fails GetCONNECTSTATE returns a value outside the enum, so a
                // failed read shows "Unknown".
                switch (GetCONNECTSTATE())
                {
                    case WTS_CONNECTSTATE_CLASS.WTSActive:
                        return "Active";
                    case WTS_CONNECTSTATE_CLASS.WTSConnected:
                        return "Connected";
                    case WTS_CONNECTSTATE_CLASS.WTSConnectQuery:
                        return "ConnectQuery";
                    case WTS_CONNECTSTATE_CLASS.WTSShadow:
                        return "Shadow";
                    case WTS_CONNECTSTATE_CLASS.WTSDisconnected:
                        return "Disconnected";
                    case WTS_CONNECTSTATE_CLASS.WTSIdle:
                        return "Idle";
                    case WTS_CONNECTSTATE_CLASS.WTSListen:
                        return "Listen";
                    case WTS_CONNECTSTATE_CLASS.WTSReset:
                        return "Reset";
                    case WTS_CONNECTSTATE_CLASS.WTSDown:
                        return "Down";
                    case WTS_CONNECTSTATE_CLASS.WTSInit:
                        return "Init";
                    default:
                        return "Unknown";
                }
            }
        }

        /// <summary>
        /// Idle time is local now minus the last input time; if GetTimeInfo returns null this
        /// getter throws a NullReferenceException.
        /// </summary>
        public TimeSpan IdleTime
        {
            get
            {
                //gets Idle Time
                return DateTime.Now.Subtract(GetTimeInfo().LastInputTime);
            }
        }

        /// <summary>
        /// Throws when GetTimeInfo returns null, since the null result is dereferenced directly.
        /// </summary>
        public DateTime LogonTime
        {
            //gets Logon Time
            get { return GetTimeInfo().LoginTime; }
        }

        /// <summary>
        /// Returns the struct's ToString, not a formatted address; on a failed or wrongly sized
        /// read it formats a default struct.
        /// </summary>
        public string ClientAddress
        {
            //gets Client Address
            get { return GetClientAddress().ToString(); }
        }
        public int HorizontalResolution
        {
            //gets Client Horizontal Resolution
            get { return GetClientDisplay().HorizontalResolution; }

        }

        public int VerticalResolution
        {
            //gets Client Vertcal Resolution
            get { return GetClientDisplay().VerticalResolution; }

        }

        /// <summary>
        /// Maps the raw ColorDepth code to bits per pixel, e.g. 4 gives 16, 16 gives 15 and 32
        /// gives 32; any unlisted code, including 0 from a failed read, yields 0.
        /// </summary>
        public int ColorDepth
        {
            //gets Client ColorDepth Valiue
            get
            {
                switch (GetClientDisplay().ColorDepth)
                {
                    case 1:
                        return 4;
                    case 2:
                        return 8;
                    case 4:
                        return 16;
                    case 8:
                        return 24;
                    case 16:
                        return 15;
                    case 24:
                        return 24;
                    case 32:
                        return 32;
                    default:
                        return 0;
                }
            }
        }

        public int ClientBuildNumber
        {
            //gets Client Build Number
            get { return GetSessionInfoInt(WTS_INFO_CLASS.WTSClientBuildNumber); }
        }

        #endregion Properties

        #region Key Method

        //
        // key method
        //

        private WTSINFO GetSessionInfo()
        {
            //session info structure pointer
            IntPtr ppSrv = IntPtr.Zero;

            //length of the structure pointer
            Int32 length = 0;

            //read the session info and return
            NativeMethods.WTSQuerySessionInformation(hServer, sess, WTS_INFO_CLASS.WTSSessionInfo, out ppSrv, out length);
            // A zero pointer means the query failed or returned nothing; a default WTSINFO with
            // all counters zero is returned so callers never see null.
            if (ppSrv != IntPtr.Zero)
            {
                //pointer not null, get the data in to the structure
                WTSINFO info = (WTSINFO)Marshal.PtrToStructure(ppSrv, typeof(WTSINFO));
                //free memory
                NativeMethods.WTSFreeMemory(ppSrv);
                //return values
                return info;
            }
            else
            {
                //on error or no value return as blank
                return new WTSINFO();
            }
        }

        /// <summary>
        /// Reads the connect state as a single 32-bit value from the returned buffer.
        /// </summary>
        private WTS_CONNECTSTATE_CLASS GetCONNECTSTATE()
        {
            //session info structure pointer
            IntPtr ppSrv = IntPtr.Zero;

            //length of the structure pointer
            Int32 length = 0;

            //read the session info and return
            NativeMethods.WTSQuerySessionInformation(hServer, sess, WTS_INFO_CLASS.WTSConnectState, out ppSrv, out length);
            if (ppSrv != IntPtr.Zero)
            {
                // The buffer holds one enum value; ReadInt32 reads it before the memory is freed.
                WTS_CONNECTSTATE_CLASS info = (WTS_CONNECTSTATE_CLASS)Marshal.ReadInt32(ppSrv);
                //free memory
                NativeMethods.WTSFreeMemory(ppSrv);
                //return values
                return info;
            }
            else
            {
                return (WTS_CONNECTSTATE_CLASS)(-1);
            }
        }

        private WTS_CLIENT_ADDRESS GetClientAddress()
        {            
            IntPtr buffer = IntPtr.Zero;
            Int32 length = 0;
            NativeMethods.WTSQuerySessionInformation(this.hServer, this.sess, WTS_INFO_CLASS.WTSClientAddress, out buffer, out length);
            // The size check rejects a buffer whose length does not match the managed struct, so a
            // layout mismatch yields a default struct instead of garbage. Either way the buffer is
            // freed.
            if ((buffer != IntPtr.Zero) && (length == Marshal.SizeOf(typeof(WTS_CLIENT_ADDRESS))))
            {
                // Copy out before WTSFreeMemory, because the buffer is invalid afterwards.
                WTS_CLIENT_ADDRESS sAddress = (WTS_CLIENT_ADDRESS)Marshal.PtrToStructure(buffer, typeof(WTS_CLIENT_ADDRESS));
                NativeMethods.WTSFreeMemory(buffer);
                return sAddress;
            }
            if (buffer != IntPtr.Zero)
                NativeMethods.WTSFreeMemory(buffer);
            return new WTS_CLIENT_ADDRESS();        
        }

        private WTS_CLIENT_DISPLAY GetClientDisplay()
        {
            IntPtr buffer = IntPtr.Zero;
            Int32 length = 0;
            NativeMethods.WTSQuerySessionInformation(this.hServer, this.sess, WTS_INFO_CLASS.WTSClientDisplay, out buffer, out length);
            // Same length guard as for the client address: only a buffer of exactly the struct
            // size is copied, and any buffer is freed.
            if ((buffer != IntPtr.Zero) && (length == Marshal.SizeOf(typeof(WTS_CLIENT_DISPLAY))))
            {
                WTS_CLIENT_DISPLAY sDisplay = (WTS_CLIENT_DISPLAY)Marshal.PtrToStructure(buffer, typeof(WTS_CLIENT_DISPLAY));
                NativeMethods.WTSFreeMemory(buffer);
                return sDisplay;
            }
            if (buffer != IntPtr.Zero)
                NativeMethods.WTSFreeMemory(buffer);
            return new WTS_CLIENT_DISPLAY();
        }
        #endregion Key Method

        #region Child Method

        private string GetWinStationName()
        {
            return GetSessionInfoString(WTS_INFO_CLASS.WTSWinStationName);
        }

        private string GetUserName()
        {
            return GetSessionInfoString(WTS_INFO_CLASS.WTSUserName);
        }

        private string GetClientName()
        {
            return GetSessionInfoString(WTS_INFO_CLASS.WTSClientName);            
        }

        private uint GetSessionId()
        {           
            return GetSessionInfoUInt(WTS_INFO_CLASS.WTSSessionId); 
        }

        /// <summary>
        /// Shared reader for string-valued info classes; returns an empty string when nothing is
        /// returned.
        /// </summary>
        private string GetSessionInfoString(WTS_INFO_CLASS ClassInfo)
        {
            IntPtr ppSrv = IntPtr.Zero;
            Int32 length = 0;
            NativeMethods.WTSQuerySessionInformation(hServer, sess, ClassInfo, out ppSrv, out length);
            if (ppSrv != IntPtr.Zero)
            {
                // The length is in bytes, so it is turned into characters; the count takes in the
                // terminator, so the string is cut at the first NUL below.
                string sTmp = Marshal.PtrToStringAuto(ppSrv, length / Marshal.SystemDefaultCharSize);
                // IndexOf returns -1 when no NUL is present, and Substring then throws
                // ArgumentOutOfRangeException.
                sTmp = sTmp.Substring(0, sTmp.IndexOf(char.ConvertFromUtf32(0)));
                NativeMethods.WTSFreeMemory(ppSrv);
                return sTmp;
            }
            return string.Empty;        
        }

        /// <summary>
        /// Reads an unsigned 32-bit value; returns 0 when the query yields no buffer, which cannot
        /// be told apart from a real 0.
        /// </summary>
        private uint GetSessionInfoUInt(WTS_INFO_CLASS ClassInfo)
        { 
            IntPtr ppSrv = IntPtr.Zero;
            Int32 length = 0;
            NativeMethods.WTSQuerySessionInformation(hServer, sess, ClassInfo, out ppSrv, out length);
            if (ppSrv != IntPtr.Zero)
            {
                uint uiTmp = (uint)Marshal.ReadInt32(ppSrv);
                NativeMethods.WTSFreeMemory(ppSrv);
                return uiTmp;
            }
            return 0;
        }

        /// <summary>
        /// Signed counterpart of GetSessionInfoUInt, with the same 0 on failure.
        /// </summary>
        private int GetSessionInfoInt(WTS_INFO_CLASS ClassInfo)
        {
            IntPtr ppSrv = IntPtr.Zero;
            Int32 length = 0;
            NativeMethods.WTSQuerySessionInformation(hServer, sess, ClassInfo, out ppSrv, out length);
            if (ppSrv != IntPtr.Zero)
            {
                Int32 iTmp = Marshal.ReadInt32(ppSrv);
                NativeMethods.WTSFreeMemory(ppSrv);
                return iTmp;
            }
            return 0;        
        }
        #endregion Child Method

        /// <summary>
        /// Gets the time info.
        /// </summary>
        /// <returns></returns>
        public SessionTimeInfos GetTimeInfo()
        {
            // Outer try makes the method return null instead of throwing; callers must handle
            // null.
            try
            {
                Log.Debug(System.Reflection.MethodBase.GetCurrentMethod(), "");
                IntPtr buffer = IntPtr.Zero;
                int bytesReturned = 0;
                int length = Marshal.SizeOf(typeof(WINSTATIONINFORMATIONW));
                SessionTimeInfos resultat = null;
                try
                {
                    // Caller-allocated buffer sized to WINSTATIONINFORMATIONW;
                    // WinStationQueryInformation fills it rather than allocating its own.
                    IntPtr ptrLParam = Marshal.AllocHGlobal(length);
                    // Only a query that succeeded has filled the buffer; otherwise it is freed
                    // and null is returned.
                    if (NativeMethods.WinStationQueryInformation(hServer, sess, WINSTATIONINFOCLASS.WinStationInformation,
                                                 ptrLParam, length, out bytesReturned))
                    {
                        WINSTATIONINFORMATIONW sWinStationInfo =
                            (WINSTATIONINFORMATIONW)Marshal.PtrToStructure(ptrLParam, typeof(WINSTATIONINFORMATIONW));
                        // Freed right after copying; if PtrToStructure throws first, the finally
                        // block does not release it.
                        Marshal.FreeHGlobal(ptrLParam);

                        // All four FILETIME fields are converted to DateTime in the same order the
                        // SessionTimeInfos constructor takes them.
                        resultat = new SessionTimeInfos(ConvHelper.FILETIMEToDateTime(sWinStationInfo.ConnectTime),
                                                        ConvHelper.FILETIMEToDateTime(sWinStationInfo.DisconnectTime),
                                                        ConvHelper.FILETIMEToDateTime(sWinStationInfo.LastInputTime),
                                                        ConvHelper.FILETIMEToDateTime(sWinStationInfo.LoginTime));
                        // Connect state is fetched by a separate query, so it may differ from the
                        // moment the times were read.
                        resultat.state = GetCONNECTSTATE();
                    }
                    else
                        Marshal.FreeHGlobal(ptrLParam);
                }
                catch (Exception exc)
                {
                    Log.Error(System.Reflection.MethodBase.GetCurrentMethod(), exc.Message + " " + exc.StackTrace);
                }
                finally
                {
                    // buffer is never assigned, so this release does nothing; the allocation above
                    // is freed separately.
                    if (buffer != IntPtr.Zero)
                        NativeMethods.WTSFreeMemory(buffer);
                }
                return resultat;
            }
            catch (Exception exc)
            {
                Log.Error(System.Reflection.MethodBase.GetCurrentMethod(), exc.Message + " " + exc.StackTrace);
                return null;
            }
        }      
        #endregion Public Method
    }
}
