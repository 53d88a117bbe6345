/*
 * Carries the handlers' answer to a close request; pfAllowClose starts false.
 */
namespace AxMSTSCLib
{
	public class IMsTscAxEvents_OnConfirmCloseEvent
	{
        public bool pfAllowClose;
		
		public IMsTscAxEvents_OnConfirmCloseEvent()
		{
		}
	}
}
