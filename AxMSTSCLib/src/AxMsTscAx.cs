/*
 * Wraps a COM remote desktop client control as a Windows Forms control. AttachInterfaces casts the
 * hosted object to MSTSCLib.IMsTscAx and stores it in ocx, and from then on every property and
 * method forwards to that interface. Each member first checks ocx and throws
 * InvalidActiveXStateException while it is null, that is, before the interface has been attached.
 * CreateSink builds an AxMsTscAxEventMulticaster and advises it on the control's IMsTscAxEvents
 * connection point, so COM callbacks reach the RaiseOnOn methods, which invoke the delegates that
 * callers attached through the public events. DetachSink ends that delivery through the saved
 * cookie.
 */
namespace AxMSTSCLib
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// ActiveX host class wraps Microsoft Terminal Services Client Control.
	/// </summary>
	[DesignTimeVisible(true)]
	[DefaultEvent("OnConnecting")]
	[ClsidAttribute("{a41a4187-5a86-4e26-b40a-856f9035d9cb}")]
	public class AxMsTscAx : AxHost
	{
		/// <summary>
		/// Typed view of the hosted COM object, set only by AttachInterfaces; it stays null until
		/// then, and every member below tests it before forwarding.
		/// </summary>
		private MSTSCLib.IMsTscAx ocx = null;
		/// <summary>
		/// Sink object that receives the control's COM events; created in CreateSink and held here
		/// for the lifetime of the control.
		/// </summary>
		private AxMsTscAxEventMulticaster eventMulticaster = null;
		/// <summary>
		/// Token returned when the sink is advised; DetachSink calls Disconnect on it to stop event
		/// delivery.
		/// </summary>
		private ConnectionPointCookie cookie = null;

		/// <summary>
		/// The base class creates the COM object from this CLSID string; no typed interface is
		/// available until AttachInterfaces has run.
		/// </summary>
		public AxMsTscAx() : base("a41a4187-5a86-4e26-b40a-856f9035d9cb")
		{
		}


		#region Attributes

		/// <summary>
		/// DispId gives the dispatch identifier of the matching COM member; Hidden stops the
		/// designer from writing the value into generated initialization code, the same for every
		/// property below.
		/// </summary>
		[DispId(1)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Server
		{
			get
			{
				// Guard repeated in every accessor and method: use before the COM object is
				// attached raises InvalidActiveXStateException naming the member and whether it
				// was a get, a set or an invoke.
				if (ocx == null) throw new InvalidActiveXStateException("Server", ActiveXInvokeKind.PropertyGet);
				return ocx.Server;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Server", ActiveXInvokeKind.PropertySet);
				ocx.Server = value;
			}
		}

		[DispId(2)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Domain
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("Domain", ActiveXInvokeKind.PropertyGet);
				return ocx.Domain;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("Domain", ActiveXInvokeKind.PropertySet);
				ocx.Domain = value;
			}
		}

		[DispId(3)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string UserName
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("UserName", ActiveXInvokeKind.PropertyGet);
				return ocx.UserName;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("UserName", ActiveXInvokeKind.PropertySet);
				ocx.UserName = value;
			}
		}

		[DispId(4)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string DisconnectedText
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("DisconnectedText", ActiveXInvokeKind.PropertyGet);
				return ocx.DisconnectedText;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("DisconnectedText", ActiveXInvokeKind.PropertySet);
				ocx.DisconnectedText = value;
			}
		}

		[DispId(5)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string ConnectingText
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("ConnectingText", ActiveXInvokeKind.PropertyGet);
				return ocx.ConnectingText;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("ConnectingText", ActiveXInvokeKind.PropertySet);
				ocx.ConnectingText = value;
			}
		}

		/// <summary>
		/// Read-only and typed short; the value is returned exactly as the control gives it, with
		/// no conversion to bool.
		/// </summary>
		[DispId(6)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual short Connected
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("Connected", ActiveXInvokeKind.PropertyGet);
				return ocx.Connected;
			}
		}

		[DispId(12)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int DesktopWidth
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("DesktopWidth", ActiveXInvokeKind.PropertyGet);
				return ocx.DesktopWidth;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("DesktopWidth", ActiveXInvokeKind.PropertySet);
				ocx.DesktopWidth = value;
			}
		}

		[DispId(13)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int DesktopHeight
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("DesktopHeight", ActiveXInvokeKind.PropertyGet);
				return ocx.DesktopHeight;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("DesktopHeight", ActiveXInvokeKind.PropertySet);
				ocx.DesktopHeight = value;
			}
		}

		[DispId(16)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int StartConnected
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("StartConnected", ActiveXInvokeKind.PropertyGet);
				return ocx.StartConnected;
			}
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("StartConnected", ActiveXInvokeKind.PropertySet);
				ocx.StartConnected = value;
			}
		}

		/// <summary>
		/// Read-only because only a getter is declared, as with VerticalScrollBarVisible,
		/// CipherStrength, Version and SecuredSettingsEnabled.
		/// </summary>
		[DispId(17)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int HorizontalScrollBarVisible
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("HorizontalScrollBarVisible", ActiveXInvokeKind.PropertyGet);
				return ocx.HorizontalScrollBarVisible;
			}
		}

		[DispId(18)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int VerticalScrollBarVisible
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("VerticalScrollBarVisible", ActiveXInvokeKind.PropertyGet);
				return ocx.VerticalScrollBarVisible;
			}
		}
		
		/// <summary>
		/// Write-only because only a setter is declared; Browsable(false) also keeps it out of the
		/// property grid.
		/// </summary>
		[DispId(19)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public virtual string FullScreenTitle
		{
			set
			{
				if (ocx == null) throw new InvalidActiveXStateException("FullScreenTitle", ActiveXInvokeKind.PropertySet);
				ocx.FullScreenTitle = value;
			}
		}

		[DispId(20)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int CipherStrength
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("CipherStrength", ActiveXInvokeKind.PropertyGet);
				return ocx.CipherStrength;
			}
		}

		[DispId(21)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string Version
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("Version", ActiveXInvokeKind.PropertyGet);
				return ocx.Version;
			}
		}

		[DispId(22)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int SecuredSettingsEnabled
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("SecuredSettingsEnabled", ActiveXInvokeKind.PropertyGet);
				return ocx.SecuredSettingsEnabled;
			}
		}

		/// <summary>
		/// Returns the control's own settings object, so calls made on it go to the COM object and
		/// not through this wrapper or its null guard.
		/// </summary>
		[DispId(97)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public virtual MSTSCLib.IMsTscSecuredSettings SecuredSettings
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("SecuredSettings", ActiveXInvokeKind.PropertyGet);
				return ocx.SecuredSettings;
			}
		}

		[DispId(98)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual MSTSCLib.IMsTscAdvancedSettings AdvancedSettings
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("AdvancedSettings", ActiveXInvokeKind.PropertyGet);
				return ocx.AdvancedSettings;
			}
		}
		

		[DispId(99)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public virtual MSTSCLib.IMsTscDebug Debugger
		{
			get
			{
				if (ocx == null) throw new InvalidActiveXStateException("Debugger", ActiveXInvokeKind.PropertyGet);
				return ocx.Debugger;
			}
		}

		#endregion

        #region Events

		/// <summary>
		/// Each event keeps its subscribers in a private delegate field behind explicit add and
		/// remove accessors, and the matching RaiseOnOn method reads that field. Adding an event
		/// therefore needs a field, the accessors, a raise method and a multicaster callback.
		/// </summary>
		private EventHandler onConnectingEvent;
		public event EventHandler OnConnecting
		{
			add { onConnectingEvent += value; }
			remove { onConnectingEvent -= value; }
		}

		private EventHandler onConnectedEvent;
		public event EventHandler OnConnected
		{
			add { onConnectedEvent += value; }
			remove { onConnectedEvent -= value; }
		}

		private EventHandler onLoginCompleteEvent;
		public event EventHandler OnLoginComplete
		{
			add { onLoginCompleteEvent += value; }
			remove { onLoginCompleteEvent -= value; }
		}

		/// <summary>
		/// Events that carry data use their own argument class and delegate type instead of
		/// EventArgs; the multicaster fills the argument object from the COM callback parameters.
		/// </summary>
		private IMsTscAxEvents_OnDisconnectedEventHandler onDisconnectedEvent;
		public event IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnected
		{
			add { onDisconnectedEvent += value; }
			remove { onDisconnectedEvent -= value; }
		}

		private EventHandler onEnterFullScreenModeEvent;
		public event EventHandler OnEnterFullScreenMode
		{
			add { onEnterFullScreenModeEvent += value; }
			remove { onEnterFullScreenModeEvent -= value; }
		}

		private EventHandler onLeaveFullScreenModeEvent;
		public event EventHandler OnLeaveFullScreenMode
		{
			add { onLeaveFullScreenModeEvent += value; }
			remove { onLeaveFullScreenModeEvent -= value; }
		}

		private IMsTscAxEvents_OnChannelReceivedDataEventHandler onChannelReceivedDataEvent;
		public event IMsTscAxEvents_OnChannelReceivedDataEventHandler OnChannelReceivedData
		{
			add { onChannelReceivedDataEvent += value; }
			remove { onChannelReceivedDataEvent -= value; }
		}

		private EventHandler onRequestGoFullScreenEvent;
		public event EventHandler OnRequestGoFullScreen
		{
			add { onRequestGoFullScreenEvent += value; }
			remove { onRequestGoFullScreenEvent -= value; }
		}

		private EventHandler onRequestLeaveFullScreenEvent;
		public event EventHandler OnRequestLeaveFullScreen
		{
			add { onRequestLeaveFullScreenEvent += value; }
			remove { onRequestLeaveFullScreenEvent -= value; }
		}

		private IMsTscAxEvents_OnFatalErrorEventHandler onFatalErrorEvent;
		public event IMsTscAxEvents_OnFatalErrorEventHandler OnFatalError
		{
			add { onFatalErrorEvent += value; }
			remove { onFatalErrorEvent -= value; }
		}

		private IMsTscAxEvents_OnWarningEventHandler onWarningEvent;
		public event IMsTscAxEvents_OnWarningEventHandler OnWarning
		{
			add { onWarningEvent += value; }
			remove { onWarningEvent -= value; }
		}

		private IMsTscAxEvents_OnRemoteDesktopSizeChangeEventHandler onRemoteDesktopSizeChangeEvent;
		public event IMsTscAxEvents_OnRemoteDesktopSizeChangeEventHandler OnRemoteDesktopSizeChange
		{
			add { onRemoteDesktopSizeChangeEvent += value; }
			remove { onRemoteDesktopSizeChangeEvent -= value; }
		}

		private EventHandler onIdleTimeoutNotificationEvent;
		public event EventHandler OnIdleTimeoutNotification
		{
			add { onIdleTimeoutNotificationEvent += value; }
			remove { onIdleTimeoutNotificationEvent -= value; }
		}

		private EventHandler onRequestContainerMinimizeEvent;
		public event EventHandler OnRequestContainerMinimize
		{
			add { onRequestContainerMinimizeEvent += value; }
			remove { onRequestContainerMinimizeEvent -= value; }
		}

		/// <summary>
		/// Handlers answer by setting pfAllowClose on the argument object; the multicaster copies
		/// it back to the control after the whole invocation list has run.
		/// </summary>
		private IMsTscAxEvents_OnConfirmCloseEventHandler onConfirmCloseEvent;
		public event IMsTscAxEvents_OnConfirmCloseEventHandler OnConfirmClose
		{
			add { onConfirmCloseEvent += value; }
			remove { onConfirmCloseEvent -= value; }
		}

		/// <summary>
		/// Handlers decide through pfContinueLogon, which stays false unless one of them sets it.
		/// </summary>
		private IMsTscAxEvents_OnReceivedTSPublicKeyEventHandler onReceivedTSPublicKeyEvent;
		public event IMsTscAxEvents_OnReceivedTSPublicKeyEventHandler OnReceivedTSPublicKey
		{
			add { onReceivedTSPublicKeyEvent += value; }
			remove { onReceivedTSPublicKeyEvent -= value; }
		}

		/// <summary>
		/// Handlers answer through pArcContinueStatus, which the multicaster hands back to the
		/// control once they return.
		/// </summary>
		private IMsTscAxEvents_OnAutoReconnectingEventHandler onAutoReconnectingEvent;
		public event IMsTscAxEvents_OnAutoReconnectingEventHandler OnAutoReconnecting
		{
			add { onAutoReconnectingEvent += value; }
			remove { onAutoReconnectingEvent -= value; }
		}
        #endregion

		#region Methods
			
		public virtual void Connect()
		{
			if (ocx == null) throw new InvalidActiveXStateException("Connect", ActiveXInvokeKind.MethodInvoke);
			ocx.Connect();
		}
		
		public virtual void Disconnect()
		{
			if (ocx == null) throw new InvalidActiveXStateException("Disconnect", ActiveXInvokeKind.MethodInvoke);
			ocx.Disconnect();
		}
		
		/// <summary>
		/// The string is passed to the control as is; no parsing or checking happens on the managed
		/// side.
		/// </summary>
		public virtual void CreateVirtualChannels(string newVal)
		{
			if (ocx == null) throw new InvalidActiveXStateException("CreateVirtualChannels", ActiveXInvokeKind.MethodInvoke);
			ocx.CreateVirtualChannels(newVal);
		}
		
		/// <summary>
		/// Both strings go to the control unchanged; data coming the other way arrives through
		/// OnChannelReceivedData as a channel name and a data string.
		/// </summary>
		public virtual void SendOnVirtualChannel(string chanName, string chanData)
		{
			if (ocx == null) throw new InvalidActiveXStateException("SendOnVirtualChannel", ActiveXInvokeKind.MethodInvoke);
			ocx.SendOnVirtualChannel(chanName, chanData);
		}
		
		/// <summary>
		/// Reads ocx, so it depends on AttachInterfaces having stored the interface first. The
		/// cookie advises the multicaster on the IMsTscAxEvents connection point, and from then on
		/// each COM event calls a multicaster method, which calls a RaiseOnOn method here.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxMsTscAxEventMulticaster(this);
				cookie = new ConnectionPointCookie(ocx, eventMulticaster, typeof(MSTSCLib.IMsTscAxEvents));
			}
			catch (Exception)
			{
			}

		}

		/// <summary>
		/// Unadvises the sink that CreateSink registered, so the control stops calling the
		/// multicaster and the public events stop firing.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// GetOcx returns the underlying COM object. Every property and method relies on the cast
		/// to IMsTscAx, and if the cast fails ocx stays null, so they throw
		/// InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (MSTSCLib.IMsTscAx)GetOcx();
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#region EventMulticaster
		
		/// <summary>
		/// Called by the multicaster with this control as the sender. The null check skips the call
		/// when nothing is subscribed, and the handlers run synchronously inside the COM callback.
		/// </summary>
		internal void RaiseOnOnConnecting(object sender, EventArgs e)
		{
			if(onConnectingEvent != null) onConnectingEvent(sender, e);
		}
		
		internal void RaiseOnOnConnected(object sender, EventArgs e)
		{
			if(onConnectedEvent != null) onConnectedEvent(sender, e);
		}
		
		internal void RaiseOnOnLoginComplete(object sender, EventArgs e)
		{
			if(onLoginCompleteEvent != null) onLoginCompleteEvent(sender, e);
		}
		
		/// <summary>
		/// The same argument object goes to every handler in turn, so handlers can read discReason,
		/// and for the events that expect an answer the object carries that answer back.
		/// </summary>
		internal void RaiseOnOnDisconnected(object sender, IMsTscAxEvents_OnDisconnectedEvent e)
		{
			if(onDisconnectedEvent != null) onDisconnectedEvent(sender, e);
		}
		
		internal void RaiseOnOnEnterFullScreenMode(object sender, EventArgs e)
		{
			if(onEnterFullScreenModeEvent != null) onEnterFullScreenModeEvent(sender, e);
		}
		
		internal void RaiseOnOnLeaveFullScreenMode(object sender, EventArgs e)
		{
			if(onLeaveFullScreenModeEvent != null) onLeaveFullScreenModeEvent(sender, e);
		}
		
		internal void RaiseOnOnChannelReceivedData(object sender, IMsTscAxEvents_OnChannelReceivedDataEvent e)
		{
			if(onChannelReceivedDataEvent != null) onChannelReceivedDataEvent(sender, e);
		}
		
		internal void RaiseOnOnRequestGoFullScreen(object sender, EventArgs e)
		{
			if(onRequestGoFullScreenEvent != null) onRequestGoFullScreenEvent(sender, e);
		}
		
		internal void RaiseOnOnRequestLeaveFullScreen(object sender, EventArgs e)
		{
			if(onRequestLeaveFullScreenEvent != null) onRequestLeaveFullScreenEvent(sender, e);
		}
		
		internal void RaiseOnOnFatalError(object sender, IMsTscAxEvents_OnFatalErrorEvent e)
		{
			if(onFatalErrorEvent != null) onFatalErrorEvent(sender, e);
		}
		
		internal void RaiseOnOnWarning(object sender, IMsTscAxEvents_OnWarningEvent e)
		{
			if(onWarningEvent != null) onWarningEvent(sender, e);
		}
		
		internal void RaiseOnOnRemoteDesktopSizeChange(object sender, IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent e)
		{
			if(onRemoteDesktopSizeChangeEvent != null) onRemoteDesktopSizeChangeEvent(sender, e);
		}
		
		internal void RaiseOnOnIdleTimeoutNotification(object sender, EventArgs e)
		{
			if(onIdleTimeoutNotificationEvent != null) onIdleTimeoutNotificationEvent(sender, e);
		}
		
		internal void RaiseOnOnRequestContainerMinimize(object sender, EventArgs e)
		{
			if(onRequestContainerMinimizeEvent != null) onRequestContainerMinimizeEvent(sender, e);
		}
		
		/// <summary>
		/// All handlers share one argument object, so when several set pfAllowClose, the last one
		/// invoked decides.
		/// </summary>
		internal void RaiseOnOnConfirmClose(object sender, IMsTscAxEvents_OnConfirmCloseEvent e)
		{
			if(onConfirmCloseEvent != null) onConfirmCloseEvent(sender, e);
		}
		
		internal void RaiseOnOnReceivedTSPublicKey(object sender, IMsTscAxEvents_OnReceivedTSPublicKeyEvent e)
		{
			if(onReceivedTSPublicKeyEvent != null) onReceivedTSPublicKeyEvent(sender, e);
		}
		
		internal void RaiseOnOnAutoReconnecting(object sender, IMsTscAxEvents_OnAutoReconnectingEvent e)
		{
			if(onAutoReconnectingEvent != null) onAutoReconnectingEvent(sender, e);
		}
		#endregion

	}
}
