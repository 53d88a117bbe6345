/*
 * Forwards the IMsTscAxEvents callbacks of the remote desktop COM control to an AxMsRdpClient
 * wrapper, one .NET event per callback. Arguments are wrapped in a per-event args object, or an
 * empty EventArgs, and handed to the parent's matching Raise method with the parent as sender. For
 * the callbacks with out parameters, the answer returned to the control is whatever the handlers
 * leave in the args object.
 */
namespace AxMSTSCLib {

	using System.Runtime.InteropServices;

	/// <summary>
	/// No class interface is generated, so COM sees this sink only as an IMsTscAxEvents
	/// implementation.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxMsRdpClientEventMulticaster : MSTSCLib.IMsTscAxEvents {

		/// <summary>
		/// Target of every forwarded event and the sender handlers receive; assigned only by the
		/// constructor.
		/// </summary>
		private AxMsRdpClient parent;

		public AxMsRdpClientEventMulticaster(AxMsRdpClient parent) {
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

		/// <summary>
		/// Channel name and payload are passed to handlers as given, with no checking here.
		/// </summary>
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
		/// Handlers vote by setting pfAllowClose on e; its value after RaiseConfirmClose returns
		/// becomes the answer the control receives.
		/// </summary>
		public virtual void OnConfirmClose(out bool pfAllowClose) {
			IMsTscAxEvents_OnConfirmCloseEvent e = new IMsTscAxEvents_OnConfirmCloseEvent();
			parent.RaiseConfirmClose(parent, e);
			pfAllowClose = e.pfAllowClose;
		}

		/// <summary>
		/// The server key goes to handlers as given. Whether logon continues depends on the
		/// pfContinueLogon they leave in e, read after RaiseReceivedTSPublicKey returns.
		/// </summary>
		public virtual void OnReceivedTSPublicKey(string publicKey, out bool pfContinueLogon) {
			IMsTscAxEvents_OnReceivedTSPublicKeyEvent e = new IMsTscAxEvents_OnReceivedTSPublicKeyEvent(publicKey);
			parent.RaiseReceivedTSPublicKey(parent, e);
			pfContinueLogon = e.pfContinueLogon;
		}

		/// <summary>
		/// The control receives the continue state from e after handlers run, letting them choose
		/// how reconnecting proceeds.
		/// </summary>
		public virtual void OnAutoReconnecting(int disconnectReason, int attemptCount, out MSTSCLib.AutoReconnectContinueState pArcContinueStatus) {
			IMsTscAxEvents_OnAutoReconnectingEvent e = new IMsTscAxEvents_OnAutoReconnectingEvent(disconnectReason, attemptCount);
			parent.RaiseAutoReconnecting(parent, e);
			pArcContinueStatus = e.pArcContinueStatus;
		}
	}
}
