/*
 * Passes the reported public key string in, and carries pfContinueLogon, false by default, back
 * out.
 */
namespace AxMSTSCLib
{
	public class IMsTscAxEvents_OnReceivedTSPublicKeyEvent
	{
		public	string publicKey;
		public	bool pfContinueLogon;
		
		public IMsTscAxEvents_OnReceivedTSPublicKeyEvent(string publicKey)
		{
			this.publicKey = publicKey;
		}
	}
}
