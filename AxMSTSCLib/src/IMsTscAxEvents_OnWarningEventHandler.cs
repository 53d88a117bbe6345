namespace AxMSTSCLib
{
	/// <summary>
	/// Handler signature for OnWarning; read e.warningCode for the code.
	/// </summary>
	public delegate void IMsTscAxEvents_OnWarningEventHandler(object sender, IMsTscAxEvents_OnWarningEvent e);
}
