/*
 * Holds the integer warning code from the control's warning callback.
 */
namespace AxMSTSCLib
{
	public class IMsTscAxEvents_OnWarningEvent
	{
		public int warningCode;
		
		public IMsTscAxEvents_OnWarningEvent(int warningCode)
		{
			this.warningCode = warningCode;
		}
	}
}
