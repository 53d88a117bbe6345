namespace AxMSTSCLib
{
	/// <summary>
	/// Handler signature for OnChannelReceivedData; the control is the sender.
	/// </summary>
	public delegate void IMsTscAxEvents_OnChannelReceivedDataEventHandler(object sender, IMsTscAxEvents_OnChannelReceivedDataEvent e);
}
