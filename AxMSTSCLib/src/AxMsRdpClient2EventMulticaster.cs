/*
 * Receives the IMsTscAxEvents callbacks of the remote desktop COM control and forwards each one to
 * the AxMsRdpClient2 wrapper as a .NET event. Each callback packs its arguments into an event-args
 * object, or a plain EventArgs when it has none. It then calls the matching Raise method on the
 * stored parent, passing the parent itself as sender. Three callbacks answer the control through
 * out parameters, which are read back from the args object after handlers have run, so the
 * handlers decide the reply.
 */
namespace AxMSTSCLib {

	using System.Runtime.InteropServices;

	/// <summary>
	/// With ClassInterfaceType.None no class interface is exposed to COM, so the control reaches
	/// this object only through IMsTscAxEvents.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxMsRdpClient2EventMulticaster : MSTSCLib.IMsTscAxEvents {

		/// <summary>
		/// Wrapper that every callback raises its event on and also passes as sender; it is set
		/// once, in the constructor.
		/// </summary>
		private AxMsRdpClient2 parent;

		public AxMsRdpClient2EventMulticaster(AxMsRdpClient2 parent) {
			this.parent = parent;
		}

		public virtual void OnConnecting() {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseConnecting(parent, e);
		}

		public virtual void OnConnected() {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseConnected(parent, e);
		}

		public virtual void OnLoginComplete() {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseLoginComplete(parent, e);
		}

		/// <summary>
		/// The disconnect reason code goes into the args object unchanged for handlers to read.
		/// </summary>
		public virtual void OnDisconnected(int discReason) {
			IMsTscAxEvents_OnDisconnectedEvent e = new IMsTscAxEvents_OnDisconnectedEvent(discReason);
			parent.RaiseDisconnected(parent, e);
		}

		public virtual void OnEnterFullScreenMode() {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseEnterFullScreenMode(parent, e);
		}

		public virtual void OnLeaveFullScreenMode() {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseLeaveFullScreenMode(parent, e);
		}

		public virtual void OnChannelReceivedData(string chanName, string data) {
			IMsTscAxEvents_OnChannelReceivedDataEvent e = new IMsTscAxEvents_OnChannelReceivedDataEvent(chanName, data);
			parent.RaiseChannelReceivedData(parent, e);
		}

		public virtual void OnRequestGoFullScreen() {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseRequestGoFullScreen(parent, e);
		}

		public virtual void OnRequestLeaveFullScreen() {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseRequestLeaveFullScreen(parent, e);
		}

		public virtual void OnFatalError(int errorCode) {
			IMsTscAxEvents_OnFatalErrorEvent e = new IMsTscAxEvents_OnFatalErrorEvent(errorCode);
			parent.RaiseFatalError(parent, e);
		}

		public virtual void OnWarning(int warningCode) {
			IMsTscAxEvents_OnWarningEvent e = new IMsTscAxEvents_OnWarningEvent(warningCode);
			parent.RaiseWarning(parent, e);
		}

		public virtual void OnRemoteDesktopSizeChange(int width, int height) {
			IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent e = new IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent(width, height);
			parent.RaiseRemoteDesktopSizeChange(parent, e);
		}

		public virtual void OnIdleTimeoutNotification() {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseIdleTimeoutNotification(parent, e);
		}

		public virtual void OnRequestContainerMinimize() {
			System.EventArgs e = new System.EventArgs();
			parent.RaiseRequestContainerMinimize(parent, e);
		}

		/// <summary>
		/// The reply is copied out of e only after RaiseConfirmClose returns, so the value left by
		/// the last handler that set pfAllowClose wins. If no handler changes it, the control gets
		/// whatever the args object held when it was built.
		/// </summary>
		public virtual void OnConfirmClose(out bool pfAllowClose) {
			IMsTscAxEvents_OnConfirmCloseEvent e = new IMsTscAxEvents_OnConfirmCloseEvent();
			parent.RaiseConfirmClose(parent, e);
			pfAllowClose = e.pfAllowClose;
		}

		public virtual void OnReceivedTSPublicKey(string publicKey, out bool pfContinueLogon) {
			IMsTscAxEvents_OnReceivedTSPublicKeyEvent e = new IMsTscAxEvents_OnReceivedTSPublicKeyEvent(publicKey);
			parent.RaiseReceivedTsPublicKey(parent, e);
			pfContinueLogon = e.pfContinueLogon;
		}

		/// <summary>
		/// Both counts pass through unchanged; the continue state handed back to the control is
		/// read from e once all handlers have run.
		/// </summary>
		public virtual void OnAutoReconnecting(int disconnectReason, int attemptCount, out MSTSCLib.AutoReconnectContinueState pArcContinueStatus) {
			IMsTscAxEvents_OnAutoReconnectingEvent e = new IMsTscAxEvents_OnAutoReconnectingEvent(disconnectReason, attemptCount);
			parent.RaiseAutoReconnecting(parent, e);
			pArcContinueStatus = e.pArcContinueStatus;
		}
	}
}
