/*
 * Declares P/Invoke entry points into Wtsapi32.dll and Winsta.dll for Remote Desktop servers. A
 * handle from WTSOpenServer is passed to the session, message and logoff calls, and is released
 * with WTSCloseServer. Buffers that the API allocates and returns through a pointer parameter must
 * be released with WTSFreeMemory once they have been copied out. Because every import sets
 * SetLastError, callers can read Marshal.GetLastWin32Error right after a failed call.
 */
using System;
using System.Runtime.InteropServices;

namespace TerminalServerUtility.DAL
{
	/// <summary>
	/// It will be the wrapper of Native Call API Function
	/// </summary>
	internal class NativeMethods
	{
		#region Wtsapi32.dll

		#region WTSOpenServer WTSCloseServer

		/// <summary>
		/// Returns a handle to the named server, or IntPtr.Zero when it cannot be opened.
		/// </summary>
		[
		DllImport("Wtsapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern IntPtr WTSOpenServer(string pServerName);
		
		/// <summary>
		/// Releases a handle obtained from WTSOpenServer.
		/// </summary>
		[
		DllImport("Wtsapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern void WTSCloseServer(IntPtr hServer);

		#endregion ---

		#region WTSEnumerateSessions
		/// <summary>
		/// Reserved must be 0 and Version must be 1. On success, ppSessionInfo points to pCount
		/// WTS_SESSION_INFO structures laid out back to back, which the caller frees with
		/// WTSFreeMemory.
		/// </summary>
		[
		DllImport("Wtsapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool WTSEnumerateSessions(
			IntPtr hServer,
			[MarshalAs(UnmanagedType.U4)] int Reserved,
			[MarshalAs(UnmanagedType.U4)] int Version,
			ref IntPtr ppSessionInfo,
			ref int pCount);
		#endregion --- WTSEnumerateSessions

		/// <summary>
		/// Querys Session Information
		/// Retrieves session information for the specified session on the specified Terminal Server.
		/// </summary>
		[
		DllImport("Wtsapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool WTSQuerySessionInformation(
			IntPtr hServer,
			int SessionId,
			WTS_INFO_CLASS WTSInfoClass,
			out IntPtr ppBuffer,
			out int pBytesReturned);

		#region WTSSendMessage
		/// <summary>
		/// TitleLength and MessageLength are byte counts. With CharSet.Auto on Windows NT the
		/// strings travel as UTF-16, so a 5-character title is 10 bytes. When bWait is false the
		/// call returns at once and does not wait for the user's answer.
		/// </summary>
		[
		DllImport("Wtsapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool WTSSendMessage(
			IntPtr hServer,
			[MarshalAs(UnmanagedType.I4)] int SessionId,
			string pTitle,
			[MarshalAs(UnmanagedType.U4)] int TitleLength,
			string pMessage,
			[MarshalAs(UnmanagedType.U4)] int MessageLength,
			[MarshalAs(UnmanagedType.U4)] int Style,
			[MarshalAs(UnmanagedType.U4)] int Timeout,
			[MarshalAs(UnmanagedType.U4)] ref int pResponse,
			[MarshalAs(UnmanagedType.Bool)] bool bWait);
		#endregion

		/// <summary>
		/// Frees memory allocated by a Terminal Server function.
		/// </summary>
		[
		DllImport("Wtsapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern void WTSFreeMemory(IntPtr pMemory);

		#region WTSEnumerateServers
		/// <summary>
		/// Enumerates WTS_SERVER_INFO
		/// </summary>
		[
		DllImport("Wtsapi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool WTSEnumerateServers(
			string pDomainName,
			[MarshalAs(UnmanagedType.U4)] int Reserved,
			[MarshalAs(UnmanagedType.U4)] int Version,
			ref IntPtr ppServerInfo,
			ref int pCount);
		#endregion --- WTSEnumerateServers

		#region WTSLogoffSession
		/// <summary>
		/// Logs off a specified session on a specified Terminal Server.
		/// </summary>
		[
		DllImport("wtsapi32.dll", SetLastError = true)]
		public static extern bool WTSLogoffSession(IntPtr hServer, int SessionId, bool bWait);
		#endregion --- WTSLogoffSession
		#endregion Wtsapi32.dll

		#region Winsta.dll

		#region WinStationQueryInformation
		/// <summary>
		/// The caller supplies and owns pWinStationInformation, sized by
		/// WinStationInformationLength bytes; pReturnLength reports how many bytes were written.
		/// </summary>
		[
		DllImport("Winsta.dll", CharSet = CharSet.Auto, SetLastError = true)]
		public static extern bool WinStationQueryInformation(
			IntPtr hServer, 
			[MarshalAs(UnmanagedType.U4)] int LogonId,
			WINSTATIONINFOCLASS WinStationInformationClass,
			IntPtr pWinStationInformation,
			[MarshalAs(UnmanagedType.U4)] int WinStationInformationLength,
			out int pReturnLength);
		#endregion --- WinStationQueryInformation
		#endregion Winsta.dll
	}
}
