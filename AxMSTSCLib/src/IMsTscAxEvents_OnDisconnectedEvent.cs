/*
 * Holds the integer disconnect reason that the control passes to OnDisconnected.
 */
namespace AxMSTSCLib
{
	public class IMsTscAxEvents_OnDisconnectedEvent
	{
        public int discReason;

		public IMsTscAxEvents_OnDisconnectedEvent(int discReason)
		{
            this.discReason = discReason;
		}
	}
}
