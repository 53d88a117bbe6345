namespace AxMSTSCLib
{
	/// <summary>
	/// Handler signature for OnConfirmClose; set e.pfAllowClose to allow closing.
	/// </summary>
	public delegate void IMsTscAxEvents_OnConfirmCloseEventHandler(object sender, IMsTscAxEvents_OnConfirmCloseEvent e);
}
