namespace AxMSTSCLib
{
	/// <summary>
	/// Handler signature for OnAutoReconnecting; set e.pArcContinueStatus to answer.
	/// </summary>
	public delegate void IMsTscAxEvents_OnAutoReconnectingEventHandler(object sender, IMsTscAxEvents_OnAutoReconnectingEvent e);
}
