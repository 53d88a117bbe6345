/*
 * Holds the remote desktop's new width and height from the size change callback.
 */
namespace AxMSTSCLib
{
	public class IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent
	{
		public	int width;
		public	int height;

		public IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}
}
