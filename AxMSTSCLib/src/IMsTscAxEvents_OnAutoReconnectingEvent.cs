/*
 * Carries an auto-reconnect callback's disconnect reason and attempt count to handlers, and
 * returns their pArcContinueStatus choice to the control.
 */
namespace AxMSTSCLib
{
	public class IMsTscAxEvents_OnAutoReconnectingEvent
	{
        public int disconnectReason;
        public int attemptCount;
		public MSTSCLib.AutoReconnectContinueState pArcContinueStatus;
		
		public IMsTscAxEvents_OnAutoReconnectingEvent(int disconnectReason, int attemptCount)
		{
            this.disconnectReason = disconnectReason;
            this.attemptCount = attemptCount;
		}
	}
}
