namespace AxMSTSCLib
{
	/// <summary>
	/// Handler signature for OnReceivedTSPublicKey; set e.pfContinueLogon to continue.
	/// </summary>
	public delegate void IMsTscAxEvents_OnReceivedTSPublicKeyEventHandler(object sender, IMsTscAxEvents_OnReceivedTSPublicKeyEvent e);
}
