using System;
using System.Collections;
using System.Runtime.InteropServices;

using TerminalServerUtility.TS.Enum;

namespace TerminalServerUtility.DAL
{
	/// <summary>
	/// TSHelper will wraps the Native method Call to Termimal Server
	/// </summary>
	internal class TSHelper
	{
		/// <summary>
		/// The constant of current server.
		/// </summary>
		private const int WTS_CURRENT_SERVER_HANDLE = 0;

		/// <summary>
		/// This function will open the specify the terminal server 
		/// and retrun the server handle for the specify server.
		/// if the serverName is empty, it will return the 
		/// hanlde of current server.
		/// </summary>
		/// <param name="serverName">>The name of server.</param>
		/// <returns>Retrun the server hanlde.</returns>
		public IntPtr Open(string serverName)
		{
			try
			{
				if (string.IsNullOrEmpty(serverName))
				{
					// A handle of 0 stands for the local server, so no server is opened and none
					// needs closing.
					return new IntPtr(WTS_CURRENT_SERVER_HANDLE);
				}
				// WTSOpenServer returns zero on failure rather than throwing.
				return NativeMethods.WTSOpenServer(serverName);

			}
			catch (Exception ex)
			{
				Log.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex.Message);
				return IntPtr.Zero;
			}
			
		}

		/// <summary>
		/// Send a message to a specify the terminal server.
		/// </summary>
		/// <param name="hServer">Server hanlder of Terminal Server.</param>
		/// <param name="sessionId">Session Id of Terminal Server.</param>
		/// <param name="title">The title of Message.</param>
		/// <param name="message">The message reply.</param>
		/// <param name="style">The style of message.</param>
		/// <returns>return the result and set the response decided by user. </returns>
		public bool SendMessage(IntPtr hServer, int sessionId, string title, string message, MessageStyle style)
		{
			int response = 0;
			bool result = false;

			try
			{
				// The lengths are in bytes, two per UTF-16 character, e.g. a 5-character title
				// gives 10. Timeout 0 and bWait false make the call return at once without waiting
				// for the user's answer, so response tells you nothing.
				result = NativeMethods.WTSSendMessage(hServer, sessionId, title, title.Length * 2,
						 message, message.Length * 2, (int)(style), 0, ref response, false);
				// This must come right after the native call, before any other call that might
				// overwrite the last error.
				int errorCode = Marshal.GetLastWin32Error();
      
				Console.WriteLine("result:{0}, errorCode:{1}, response:{2}", result, errorCode, response);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
			
			return result;
		}

		/// <summary>
		/// Logoff a session gave session id
		/// </summary>
		/// <param name="hServer">The Server handle</param>
		/// <param name="sessionId">The Session id</param>
		public bool LogoffSession(IntPtr hServer, int sessionId)
		{
			int response = 0;
			bool result = false;

			try
			{
				// With bWait false, the call returns before the logoff has finished.
				result = NativeMethods.WTSLogoffSession(hServer, sessionId, false);
				int errorCode = Marshal.GetLastWin32Error();
      
				Console.WriteLine("result:{0}, errorCode:{1}, response:{2}", result, errorCode, response);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message, ex);
			}
			
			return result;
		}

		/// <summary>
		/// This function will return the account name in the specify the session.
		/// </summary>
		/// <param name="hServer">Server Hanlder</param>
		/// <param name="SessionId">Session ID we want to get the account for.</param>
		/// <returns>Return the account name.</returns>
		public string GetUsernameFromSessionId(IntPtr hServer, int SessionId)
		{

			IntPtr buffer = IntPtr.Zero;
			int bytesReturned = 0;

			string accountName = string.Empty;
			
			NativeMethods.WTSQuerySessionInformation(hServer, SessionId,
				WTS_INFO_CLASS.WTSUserName, out buffer, out bytesReturned);
			if (buffer != IntPtr.Zero)
			{
				// The count returned is in bytes, so it is turned into characters; it takes in the
				// NUL, and cutting at the first NUL keeps only the name. If no NUL is found,
				// IndexOf gives -1 and Substring throws.
				accountName = Marshal.PtrToStringAuto(buffer,bytesReturned / Marshal.SystemDefaultCharSize);
				
				accountName = accountName.Substring(0, accountName.IndexOf(Char.ConvertFromUtf32(0x00)));
				// WTSFreeMemory must release the buffer, because the GC does not manage memory
				// that WTS allocates.
				NativeMethods.WTSFreeMemory(buffer);
				return accountName;
			}
			return string.Empty; 
		}

		/// <summary>
		/// This function will enumerate all terminal services sessions on the current server. 
		/// </summary>
		/// <returns>Returns as a enumeration of session ids.</returns>
		public IEnumerable EnumAllSessionsId()
		{
			Log.Debug(System.Reflection.MethodBase.GetCurrentMethod(), " ");
			WTS_SESSION_INFO[] arrWTSSessionInfo = EnumSessions();
			if (arrWTSSessionInfo != null)
			{
				foreach(WTS_SESSION_INFO session in arrWTSSessionInfo)
				{
					yield return session.SessionId;
				}
			}
		}

		/// <summary>
		/// This function will enumerate all terminal services sessions on the specified terminal server. 
		/// </summary>
		/// <param name="hServer">The Server Hanlder.</param>
		/// <returns>Returns as a enumeration of session ids.</returns>
		public IEnumerable EnumAllSessionsId(IntPtr hServer)
		{
			WTS_SESSION_INFO[] arrWTSSessionInfo = EnumSessions(hServer);
			if (arrWTSSessionInfo != null)
			{
				foreach(WTS_SESSION_INFO session in arrWTSSessionInfo)
				{
					yield return session.SessionId;
				}
			}
		}

		#region PRIVATE METHODS
		/// <summary>
		/// This function will enumerate all terminal services sessions on the local terminal server. 
		/// </summary>
		/// <returns>Returns as a enumeration of WTS_SESSION_INFO structure </returns>
		private static WTS_SESSION_INFO[] EnumSessions()
		{
			try
			{
				Log.Debug(System.Reflection.MethodBase.GetCurrentMethod(), "");
				return EnumSessions(new IntPtr(WTS_CURRENT_SERVER_HANDLE));
			}
			catch (Exception ex)
			{
				Log.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex.Message);
				return null;
			}
		}

		/// <summary>
		///  This function will enumerate all terminal services sessions on a specified terminal server.
		/// </summary>
		/// <param name="hServer">The handle to a terminal server, retrieve by call the WTSOpenServer function 
		/// or WTS_CURRENT_SERVER_HANDLE for current server.</param>
		/// <returns>Returns as a enumeration of WTS_SESSION_INFO structure</returns>
		private static WTS_SESSION_INFO[] EnumSessions(IntPtr hServer)
		{
			try
			{
				Log.Debug(System.Reflection.MethodBase.GetCurrentMethod(), "");
				IntPtr pSessionInfo = IntPtr.Zero;
				int Count = 0;
				WTS_SESSION_INFO[] results = null;
				int dataSize = Marshal.SizeOf(typeof(WTS_SESSION_INFO));
				
				try
				{

					// Reserved must be 0 and Version must be 1, as the WTS API requires.
					if (NativeMethods.WTSEnumerateSessions(hServer, 0, 1, ref pSessionInfo, ref Count))
					{
						results = new WTS_SESSION_INFO[Count];
						for(int i = 0; i< Count;i++)
						{
							// The array elements sit one after another, every dataSize bytes.
							// Going through Int64 keeps the pointer whole in a 64-bit process.
							results[i] = (WTS_SESSION_INFO)Marshal.PtrToStructure(new IntPtr(pSessionInfo.ToInt64() + i * dataSize),typeof(WTS_SESSION_INFO) );
						}
					}
				}
				catch(Exception ex)
				{
					throw new Exception(ex.Message, ex);
				}
				finally
				{
					// The buffer is freed in finally, so it is released even if copying the
					// structures fails. The copies stay valid after the free.
					if (pSessionInfo != IntPtr.Zero)
						NativeMethods.WTSFreeMemory(pSessionInfo);
				}
				// Null means the enumeration failed. A server with no sessions gives an empty
				// array.
				return results;
			}
			catch (Exception ex)
			{
				Log.Error(System.Reflection.MethodBase.GetCurrentMethod(), ex.Message);
				return null;
			}
		}
		#endregion
	}
}
