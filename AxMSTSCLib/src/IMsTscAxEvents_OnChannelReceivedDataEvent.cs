/*
 * Holds the channel name and data string from one virtual channel receipt.
 */
namespace AxMSTSCLib
{
	public class IMsTscAxEvents_OnChannelReceivedDataEvent
	{
		public string chanName;
		public string data;
		
		public IMsTscAxEvents_OnChannelReceivedDataEvent(string chanName, string data)
		{
			this.chanName = chanName;
			this.data = data;
		}
	}
}
