namespace AxMSTSCLib
{
	/// <summary>
	/// Handler signature for OnDisconnected; the control is the sender.
	/// </summary>
	public delegate void IMsTscAxEvents_OnDisconnectedEventHandler(object sender, IMsTscAxEvents_OnDisconnectedEvent e);
}
