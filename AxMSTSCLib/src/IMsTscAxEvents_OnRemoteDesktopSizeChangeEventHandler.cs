namespace AxMSTSCLib
{
	/// <summary>
	/// Handler signature for OnRemoteDesktopSizeChange; read e.width and e.height.
	/// </summary>
	public delegate void IMsTscAxEvents_OnRemoteDesktopSizeChangeEventHandler(object sender, IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent e);
}
