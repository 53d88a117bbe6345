/*
 * Holds the integer error code from the control's fatal error callback.
 */
namespace AxMSTSCLib
{
	public class IMsTscAxEvents_OnFatalErrorEvent
	{
		public int errorCode;
		
		public IMsTscAxEvents_OnFatalErrorEvent(int errorCode)
		{
			this.errorCode = errorCode;
		}
	}
}
