namespace AxMSTSCLib
{
	/// <summary>
	/// Handler signature for OnFatalError; read e.errorCode for the code.
	/// </summary>
	public delegate void IMsTscAxEvents_OnFatalErrorEventHandler(object sender, IMsTscAxEvents_OnFatalErrorEvent e);
}
