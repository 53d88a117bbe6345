/*
 * Receives the COM control's event callbacks and turns each into a managed event on the owning
 * AxMsTscAx. Each callback builds an argument object, which is a plain EventArgs when there is no
 * data, and passes the parent as the sender to the matching RaiseOnOn method. For callbacks with
 * out parameters, it copies the answer back from the argument object after all handlers have
 * returned.
 */
namespace AxMSTSCLib
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// ClassInterfaceType.None means COM sees only the implemented IMsTscAxEvents interface, which
	/// is how the connection point reaches these methods.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxMsTscAxEventMulticaster : MSTSCLib.IMsTscAxEvents
	{
		/// <summary>
		/// Owning control whose RaiseOnOn methods dispatch to the subscribers; set once by the
		/// constructor.
		/// </summary>
		private	AxMsTscAx parent;
		
		public AxMsTscAxEventMulticaster(AxMsTscAx parent)
		{
			this.parent = parent;
		}
		
		public virtual void OnConnecting()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnConnecting(parent, e);
		}
		
		public virtual void OnConnected()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnConnected(parent, e);
		}
		
		public virtual void OnLoginComplete()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnLoginComplete(parent, e);
		}
		
		public virtual void OnDisconnected(int discReason)
		{
            // Callback parameters are copied into the argument object before dispatch, so handlers
            // read them as fields, for example e.discReason.
            IMsTscAxEvents_OnDisconnectedEvent e = new IMsTscAxEvents_OnDisconnectedEvent(discReason);
			parent.RaiseOnOnDisconnected(parent, e);
		}
		
		public virtual void OnEnterFullScreenMode()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnEnterFullScreenMode(parent, e);
		}
		
		public virtual void OnLeaveFullScreenMode()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnLeaveFullScreenMode(parent, e);
		}
		
		public virtual void OnChannelReceivedData(string chanName, string data)
		{
            IMsTscAxEvents_OnChannelReceivedDataEvent e = new IMsTscAxEvents_OnChannelReceivedDataEvent(chanName, data);
			parent.RaiseOnOnChannelReceivedData(parent, e);
		}
		
		public virtual void OnRequestGoFullScreen()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnRequestGoFullScreen(parent, e);
		}
		
		public virtual void OnRequestLeaveFullScreen()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnRequestLeaveFullScreen(parent, e);
		}
		
		public virtual void OnFatalError(int errorCode)
		{
            IMsTscAxEvents_OnFatalErrorEvent e = new IMsTscAxEvents_OnFatalErrorEvent(errorCode);
			parent.RaiseOnOnFatalError(parent, e);
		}
		
		public virtual void OnWarning(int warningCode)
		{
            IMsTscAxEvents_OnWarningEvent e = new IMsTscAxEvents_OnWarningEvent(warningCode);
			parent.RaiseOnOnWarning(parent, e);
		}
		
		public virtual void OnRemoteDesktopSizeChange(int width, int height)
		{
            IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent e = new IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent(width, height);
			parent.RaiseOnOnRemoteDesktopSizeChange(parent, e);
		}
		
		public virtual void OnIdleTimeoutNotification()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnIdleTimeoutNotification(parent, e);
		}
		
		public virtual void OnRequestContainerMinimize()
		{
			EventArgs e = new EventArgs();
			parent.RaiseOnOnRequestContainerMinimize(parent, e);
		}
		
        public virtual void OnConfirmClose(out bool pfAllowClose)
		{
            IMsTscAxEvents_OnConfirmCloseEvent e = new IMsTscAxEvents_OnConfirmCloseEvent();
			parent.RaiseOnOnConfirmClose(parent, e);
			// Read only after all handlers have run; with no subscriber, pfAllowClose keeps its
			// default of false, and that is the value the control receives.
			pfAllowClose = e.pfAllowClose;
		}
		
		public virtual void OnReceivedTSPublicKey(string publicKey, out bool pfContinueLogon)
		{
            IMsTscAxEvents_OnReceivedTSPublicKeyEvent e = new IMsTscAxEvents_OnReceivedTSPublicKeyEvent(publicKey);
			parent.RaiseOnOnReceivedTSPublicKey(parent, e);
            // As with close confirmation, false goes back unless some handler set the flag to
            // true.
            pfContinueLogon = e.pfContinueLogon;
		}
		
        public virtual void OnAutoReconnecting(int disconnectReason, int attemptCount, out MSTSCLib.AutoReconnectContinueState pArcContinueStatus)
		{
            IMsTscAxEvents_OnAutoReconnectingEvent e = new IMsTscAxEvents_OnAutoReconnectingEvent(disconnectReason, attemptCount);
			parent.RaiseOnOnAutoReconnecting(parent, e);
            // With no subscriber this returns default(AutoReconnectContinueState), the enum's zero
            // value.
            pArcContinueStatus = e.pArcContinueStatus;
		}
	}
}
