/*
 * Hosts a COM remote desktop client control inside a Windows Forms AxHost and exposes its
 * IMsRdpClient2 properties, methods and events as ordinary .NET members. When the host creates the
 * control, AttachInterfaces stores the typed interface in ocx. CreateSink then registers a
 * multicaster on the control's IMsTscAxEvents connection point, and because it uses ocx,
 * AttachInterfaces has to run first. Every property and method throws InvalidActiveXStateException
 * while ocx is null and otherwise forwards the call unchanged. Event subscriptions are stored in
 * private delegate fields through locked accessors, and the internal Raise methods, reachable from
 * the multicaster that receives this instance, invoke those fields.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace AxMSTSCLib
{
    /// <summary>
    /// AxMsRdpClient2 is an ActiveX OCX wrapper class that allows users to consume ActiveX OCX
    /// in .NET as native .NET objects. This class wraps ActiveX OCX and handles bridging required 
    /// between .NET and ActiveX OCX world.
    /// </summary>
    [DesignTimeVisible(true)]
    [DefaultEvent("OnConnecting")]
    [AxHost.Clsid("{3523c2fb-4031-44e4-9a3b-f1e94986ee7f}")]
    public class AxMsRdpClient2 : AxHost
    {
        /// <summary>
        /// Typed interface to the hosted control. It is null until AttachInterfaces assigns it and
        /// stays null if that cast fails; this is the state every member guard tests for.
        /// </summary>
        private MSTSCLib.IMsRdpClient2 ocx;
        /// <summary>
        /// Sink object passed to the connection point in CreateSink. Keeping it in a field means
        /// this wrapper holds a reference to it while the connection is open.
        /// </summary>
        private AxMsRdpClient2EventMulticaster eventMulticaster;
        /// <summary>
        /// Handle for the event connection made in CreateSink, which DetachSink disconnects
        /// through. It stays null if CreateSink failed, and the exception that then occurs in
        /// DetachSink is swallowed there.
        /// </summary>
        private AxHost.ConnectionPointCookie cookie;
        /// <summary>
        /// Backing delegates for the public events, one field per event. Each is null while it has
        /// no subscribers, and the matching Raise method checks for that before invoking. Fields
        /// with a custom delegate type, such as _OnDisconnected, carry an event-argument object
        /// instead of EventArgs.
        /// </summary>
        private EventHandler _OnConnecting;
        private EventHandler _OnConnected;
        private EventHandler _OnLoginComplete;
        private IMsTscAxEvents_OnDisconnectedEventHandler _OnDisconnected;
        private EventHandler _OnEnterFullScreenMode;
        private EventHandler _OnLeaveFullScreenMode;
        private IMsTscAxEvents_OnChannelReceivedDataEventHandler _OnChannelReceivedData;
        private EventHandler _OnRequestGoFullScreen;
        private EventHandler _OnRequestLeaveFullScreen;
        private IMsTscAxEvents_OnFatalErrorEventHandler _OnFatalError;
        private IMsTscAxEvents_OnWarningEventHandler _OnWarning;
        private IMsTscAxEvents_OnRemoteDesktopSizeChangeEventHandler _OnRemoteDesktopSizeChange;
        private EventHandler _OnIdleTimeoutNotification;
        private EventHandler _OnRequestContainerMinimize;
        private IMsTscAxEvents_OnConfirmCloseEventHandler _OnConfirmClose;
        private IMsTscAxEvents_OnReceivedTSPublicKeyEventHandler _OnReceivedTSPublicKey;
        private IMsTscAxEvents_OnAutoReconnectingEventHandler _OnAutoReconnecting;

        //Create ActiveX OCX wrapper
        public AxMsRdpClient2() : base("3523c2fb-4031-44e4-9a3b-f1e94986ee7f")
        {
        }
        /// <summary>
        /// Hidden serialization stops the Windows Forms designer from writing this value into
        /// generated code, so it has to be assigned at run time once the control exists. DispId 1
        /// is the COM dispatch id of the member.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1)]
        public virtual String Server
        {
            get
            {
                // ocx is null before the control has been created or if the interface cast failed.
                // The exception records the member name and that a property read was attempted.
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Server", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // The value comes straight from the control; a failing HRESULT surfaces as an
                // interop exception that is not caught here.
                return this.ocx.Server;
            }
            set
            {
                if (this.ocx == null)
                {
                    // Same guard as the getter, but tagged PropertySet so the exception shows that
                    // a write was attempted.
                    throw new AxHost.InvalidActiveXStateException("Server", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The string is passed unchanged, with no validation or trimming in the wrapper.
                this.ocx.Server = value;
            }
        }
        /// <summary>
        /// Hidden from designer serialization like Server; reads and writes both go directly to the
        /// control behind the same null guard.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(2)]
        public virtual String Domain
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Domain", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returned exactly as the control reports it.
                return this.ocx.Domain;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Domain", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Domain = value;
            }
        }
        /// <summary>
        /// Same get and set pattern as Domain; the designer never persists a user name into
        /// generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(3)]
        public virtual String UserName
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UserName", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UserName;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("UserName", AxHost.ActiveXInvokeKind.PropertySet);
                }
                // Null or empty strings reach the control without any check here.
                this.ocx.UserName = value;
            }
        }
        /// <summary>
        /// Text value passed through both ways as it is; the wrapper keeps no copy of it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(4)]
        public virtual String DisconnectedText
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DisconnectedText", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DisconnectedText;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DisconnectedText", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DisconnectedText = value;
            }
        }
        /// <summary>
        /// Forwarded like DisconnectedText, with DispId 5 and the same guards.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(5)]
        public virtual String ConnectingText
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ConnectingText", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ConnectingText;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ConnectingText", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ConnectingText = value;
            }
        }
        /// <summary>
        /// Read-only, because there is no setter, so assigning Connected does not compile. The
        /// value is a short as the interface exposes it, not a bool.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(6)]
        public virtual short Connected
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Connected", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Connected;
            }
        }
        /// <summary>
        /// The int is forwarded without a range check, so any bounds are left to the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(12)]
        public virtual int DesktopWidth
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DesktopWidth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DesktopWidth;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DesktopWidth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DesktopWidth = value;
            }
        }
        /// <summary>
        /// Set separately from DesktopWidth, so changing both dimensions takes two calls, each with
        /// its own null guard.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(13)]
        public virtual int DesktopHeight
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DesktopHeight", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DesktopHeight;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("DesktopHeight", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DesktopHeight = value;
            }
        }
        /// <summary>
        /// An int flag rather than a bool, forwarded in both directions unchanged.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(16)]
        public virtual int StartConnected
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("StartConnected", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.StartConnected;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("StartConnected", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.StartConnected = value;
            }
        }
        /// <summary>
        /// Read-only int reported by the control; the wrapper offers no setter.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(17)]
        public virtual int HorizontalScrollBarVisible
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("HorizontalScrollBarVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HorizontalScrollBarVisible;
            }
        }
        /// <summary>
        /// Read-only counterpart of HorizontalScrollBarVisible with the same int type.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(18)]
        public virtual int VerticalScrollBarVisible
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("VerticalScrollBarVisible", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VerticalScrollBarVisible;
            }
        }
        /// <summary>
        /// Write-only, since there is no getter. Browsable(false) also hides it from the property
        /// grid, so it can only be set in code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(19)]
        public virtual String FullScreenTitle
        {
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FullScreenTitle", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FullScreenTitle = value;
            }
        }
        /// <summary>
        /// Read-only value reported by the control; nothing is computed in the wrapper.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(20)]
        public virtual int CipherStrength
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("CipherStrength", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CipherStrength;
            }
        }
        /// <summary>
        /// Read-only string taken from the control on each read, not cached.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(21)]
        public virtual String Version
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Version", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Version;
            }
        }
        /// <summary>
        /// Read-only int; a getter with no setter, like CipherStrength.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(22)]
        public virtual int SecuredSettingsEnabled
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SecuredSettingsEnabled", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SecuredSettingsEnabled;
            }
        }
        /// <summary>
        /// Returns the control's settings object itself as a COM interface, so changes made through
        /// it act on the control directly. Browsable(false) keeps it out of the property grid.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(97)]
        public virtual MSTSCLib.IMsTscSecuredSettings SecuredSettings
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SecuredSettings", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SecuredSettings;
            }
        }
        /// <summary>
        /// Same pattern as SecuredSettings: the interface object is handed out, and later calls on
        /// it bypass this wrapper's null guards.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(98)]
        public virtual MSTSCLib.IMsTscAdvancedSettings AdvancedSettings
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AdvancedSettings", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AdvancedSettings;
            }
        }
        /// <summary>
        /// Hands out the control's IMsTscDebug object; it is hidden from the property grid and from
        /// serialization.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(99)]
        public virtual MSTSCLib.IMsTscDebug Debugger
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("Debugger", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Debugger;
            }
        }
        /// <summary>
        /// The int is passed through without checking, so which depths are accepted is decided by
        /// the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(100)]
        public virtual int ColorDepth
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ColorDepth", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ColorDepth;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ColorDepth", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ColorDepth = value;
            }
        }

        /// <summary>
        /// Returns a different interface type, IMsRdpClientAdvancedSettings, from AdvancedSettings,
        /// under dispatch id 101.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(101)]
        public virtual MSTSCLib.IMsRdpClientAdvancedSettings AdvancedSettings2
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AdvancedSettings2", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AdvancedSettings2;
            }
        }
        /// <summary>
        /// Returns IMsRdpClientSecuredSettings, which is a separate interface from the one
        /// SecuredSettings returns.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(102)]
        public virtual MSTSCLib.IMsRdpClientSecuredSettings SecuredSettings2
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("SecuredSettings2", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SecuredSettings2;
            }
        }
        /// <summary>
        /// Read-only enum value as reported by the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(103)]
        public virtual MSTSCLib.ExtendedDisconnectReasonCode ExtendedDisconnectReason
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ExtendedDisconnectReason", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ExtendedDisconnectReason;
            }
        }
        /// <summary>
        /// Unlike Connected, this is exposed as a bool for both reading and writing.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(104)]
        public virtual bool FullScreen
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FullScreen", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FullScreen;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("FullScreen", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FullScreen = value;
            }
        }
        /// <summary>
        /// The number in the property name and the number in the interface name differ:
        /// AdvancedSettings3 returns IMsRdpClientAdvancedSettings2.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(200)]
        public virtual MSTSCLib.IMsRdpClientAdvancedSettings2 AdvancedSettings3
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("AdvancedSettings3", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AdvancedSettings3;
            }
        }
        /// <summary>
        /// Read and write pass the string straight to the control, as the other text properties do.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(201)]
        public virtual String ConnectedStatusText
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ConnectedStatusText", AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ConnectedStatusText;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException("ConnectedStatusText", AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ConnectedStatusText = value;
            }
        }

        // Handle Ax events
        public event EventHandler OnConnecting
        {
            // Synchronized on an instance accessor takes a lock on this object. Because of that
            // lock, concurrent subscribe and unsubscribe calls on one wrapper cannot lose a
            // handler while the delegate is being combined.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate combination appends the handler, so adding the same handler twice makes
                // it run twice per event.
                _OnConnecting += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                // Removal drops the last matching occurrence; removing a handler that was never
                // added leaves the field unchanged.
                _OnConnecting -= value;
            }
        }
        /// <summary>
        /// Same locked add and remove as OnConnecting, feeding _OnConnected, which RaiseConnected
        /// invokes.
        /// </summary>
        public event EventHandler OnConnected
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnConnected += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnConnected -= value;
            }
        }
        /// <summary>
        /// Handlers stored here run only when RaiseLoginComplete is called.
        /// </summary>
        public event EventHandler OnLoginComplete
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnLoginComplete += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnLoginComplete -= value;
            }
        }
        /// <summary>
        /// Uses the custom delegate type so that handlers receive the disconnect event-argument
        /// object.
        /// </summary>
        public event IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnected
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnDisconnected += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnDisconnected -= value;
            }
        }
        /// <summary>
        /// Plain EventHandler event backed by _OnEnterFullScreenMode.
        /// </summary>
        public event EventHandler OnEnterFullScreenMode
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnEnterFullScreenMode += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnEnterFullScreenMode -= value;
            }
        }
        /// <summary>
        /// Paired with OnEnterFullScreenMode; each has its own field and lock-protected accessors.
        /// </summary>
        public event EventHandler OnLeaveFullScreenMode
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnLeaveFullScreenMode += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnLeaveFullScreenMode -= value;
            }
        }
        /// <summary>
        /// Handlers receive the channel-data argument object that RaiseChannelReceivedData passes
        /// along.
        /// </summary>
        public event IMsTscAxEvents_OnChannelReceivedDataEventHandler OnChannelReceivedData
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnChannelReceivedData += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnChannelReceivedData -= value;
            }
        }
        /// <summary>
        /// Backed by _OnRequestGoFullScreen; subscribing alone does not change FullScreen.
        /// </summary>
        public event EventHandler OnRequestGoFullScreen
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnRequestGoFullScreen += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnRequestGoFullScreen -= value;
            }
        }
        public event EventHandler OnRequestLeaveFullScreen
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnRequestLeaveFullScreen += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnRequestLeaveFullScreen -= value;
            }
        }
        /// <summary>
        /// Custom delegate type, so handlers get an IMsTscAxEvents_OnFatalErrorEvent object rather
        /// than EventArgs.
        /// </summary>
        public event IMsTscAxEvents_OnFatalErrorEventHandler OnFatalError
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnFatalError += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnFatalError -= value;
            }
        }
        /// <summary>
        /// Warning handlers are combined into _OnWarning under the same instance lock.
        /// </summary>
        public event IMsTscAxEvents_OnWarningEventHandler OnWarning
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnWarning += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnWarning -= value;
            }
        }
        /// <summary>
        /// Handlers receive the size-change argument object exactly as RaiseRemoteDesktopSizeChange
        /// gets it.
        /// </summary>
        public event IMsTscAxEvents_OnRemoteDesktopSizeChangeEventHandler OnRemoteDesktopSizeChange
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnRemoteDesktopSizeChange += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnRemoteDesktopSizeChange -= value;
            }
        }
        public event EventHandler OnIdleTimeoutNotification
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnIdleTimeoutNotification += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnIdleTimeoutNotification -= value;
            }
        }
        public event EventHandler OnRequestContainerMinimize
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnRequestContainerMinimize += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnRequestContainerMinimize -= value;
            }
        }
        /// <summary>
        /// Handlers receive the confirm-close argument object; this wrapper never inspects or
        /// changes it.
        /// </summary>
        public event IMsTscAxEvents_OnConfirmCloseEventHandler OnConfirmClose
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnConfirmClose += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnConfirmClose -= value;
            }
        }
        /// <summary>
        /// Stored in _OnReceivedTSPublicKey, which RaiseReceivedTsPublicKey invokes (note the
        /// different capitalisation of the two names).
        /// </summary>
        public event IMsTscAxEvents_OnReceivedTSPublicKeyEventHandler OnReceivedTSPublicKey
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnReceivedTSPublicKey += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnReceivedTSPublicKey -= value;
            }
        }
        /// <summary>
        /// Last of the events; backed by _OnAutoReconnecting with the same locking pattern.
        /// </summary>
        public event IMsTscAxEvents_OnAutoReconnectingEventHandler OnAutoReconnecting
        {
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                _OnAutoReconnecting += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                _OnAutoReconnecting -= value;
            }
        }

        // Calling methods
        public virtual void SetVirtualChannelOptions(String chanName, int chanOptions)
        {
            // Method guards use MethodInvoke, so the exception reports a method call rather than a
            // property access.
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SetVirtualChannelOptions", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The channel name and option flags go to the control unchanged.
            this.ocx.SetVirtualChannelOptions(chanName, chanOptions);
        }
        public virtual int GetVirtualChannelOptions(String chanName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("GetVirtualChannelOptions", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the control's option value for the named channel without interpreting it.
            return this.ocx.GetVirtualChannelOptions(chanName);
        }
        public virtual MSTSCLib.ControlCloseStatus RequestClose()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("RequestClose", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Returns the control's ControlCloseStatus value unchanged, so the caller acts on what
            // the control reports.
            return this.ocx.RequestClose();
        }
        public virtual void Connect()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Connect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Passes the call through with no arguments; whatever properties were assigned earlier
            // are already held by the control, and nothing is returned here.
            this.ocx.Connect();
        }
        public virtual void Disconnect()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("Disconnect", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Forwarded with no arguments, behind the same null guard as Connect.
            this.ocx.Disconnect();
        }
        public virtual void CreateVirtualChannels(String newVal)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("CreateVirtualChannels", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // The string is handed to the control unparsed.
            this.ocx.CreateVirtualChannels(newVal);
        }
        public virtual void SendOnVirtualChannel(String chanName, String chanData)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException("SendOnVirtualChannel", AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            // Channel data travels as a String, forwarded without encoding or conversion here.
            this.ocx.SendOnVirtualChannel(chanName, chanData);
        }

        /// <summary>
        /// IConnectionPoint sink creation. Called right after AttachInterfaces. Control can 
        /// use this opportunity to attach to events it is interested in.
        /// </summary>
        protected override void CreateSink()
        {
            // Create the sink and register:
            try
            {
                // The multicaster receives this wrapper so it can reach the internal Raise
                // methods.
                eventMulticaster = new AxMsRdpClient2EventMulticaster(this);
                // Creating the cookie advises the multicaster on the control's IMsTscAxEvents
                // connection point, which relies on ocx being set already. If advising fails, the
                // empty catch leaves events unconnected without any error, and subscribed handlers
                // are then never invoked.
                cookie = new AxHost.ConnectionPointCookie(this.ocx, eventMulticaster, typeof(MSTSCLib.IMsTscAxEvents));
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Detaches from connection points we are interested in
        /// </summary>
        protected override void DetachSink()
        {
            // Exceptions are swallowed so that teardown of the host continues even when the
            // connection is already gone or was never made.
            try
            {
                // Unadvises the sink. If cookie is null because CreateSink failed, the resulting
                // NullReferenceException is caught below.
                cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// AxHost override that binds the typed interface once the underlying COM object exists.
        /// </summary>
        protected override void AttachInterfaces()
        {
            try
            {
                // GetOcx returns the created COM object, and the cast queries it for
                // IMsRdpClient2. If the object lacks that interface, the InvalidCastException is
                // swallowed and ocx stays null, so every later member call throws
                // InvalidActiveXStateException.
                this.ocx = (MSTSCLib.IMsRdpClient2)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }
        // Delegates to event sinks
        internal void RaiseConnecting(object sender, EventArgs e)
        {
            // With no subscribers the field is null and the event is dropped. Otherwise every
            // handler in the invocation list runs in subscription order with the sender and
            // arguments as received.
            if (_OnConnecting != null)
            {
                _OnConnecting(sender, e);
            }
        }
        internal void RaiseConnected(object sender, EventArgs e)
        {
            // Same null check as RaiseConnecting, applied to _OnConnected.
            if (_OnConnected != null)
            {
                _OnConnected(sender, e);
            }
        }
        internal void RaiseLoginComplete(object sender, EventArgs e)
        {
            // Invokes _OnLoginComplete only when at least one handler is subscribed.
            if (_OnLoginComplete != null)
            {
                _OnLoginComplete(sender, e);
            }
        }
        internal void RaiseDisconnected(object sender, IMsTscAxEvents_OnDisconnectedEvent e)
        {
            // The disconnect argument object is passed to handlers as received; nothing here reads
            // or alters it.
            if (_OnDisconnected != null)
            {
                _OnDisconnected(sender, e);
            }
        }
        internal void RaiseEnterFullScreenMode(object sender, EventArgs e)
        {
            // Forwards sender and EventArgs unchanged to the full-screen-entry handlers.
            if (_OnEnterFullScreenMode != null)
            {
                _OnEnterFullScreenMode(sender, e);
            }
        }
        internal void RaiseLeaveFullScreenMode(object sender, EventArgs e)
        {
            // Mirrors RaiseEnterFullScreenMode for the leave notification.
            if (_OnLeaveFullScreenMode != null)
            {
                _OnLeaveFullScreenMode(sender, e);
            }
        }
        internal void RaiseChannelReceivedData(object sender, IMsTscAxEvents_OnChannelReceivedDataEvent e)
        {
            // Channel-data arguments reach every subscribed handler untouched; no copy is made.
            if (_OnChannelReceivedData != null)
            {
                _OnChannelReceivedData(sender, e);
            }
        }
        internal void RaiseRequestGoFullScreen(object sender, EventArgs e)
        {
            // Does nothing when no handler has subscribed to OnRequestGoFullScreen.
            if (_OnRequestGoFullScreen != null)
            {
                _OnRequestGoFullScreen(sender, e);
            }
        }
        internal void RaiseRequestLeaveFullScreen(object sender, EventArgs e)
        {
            // Invokes the leave-request handlers with the sender as given, not with this wrapper.
            if (_OnRequestLeaveFullScreen != null)
            {
                _OnRequestLeaveFullScreen(sender, e);
            }
        }
        internal void RaiseFatalError(object sender, IMsTscAxEvents_OnFatalErrorEvent e)
        {
            // Fatal-error arguments go to handlers unchanged; an exception thrown by a handler
            // propagates back to the caller of this method.
            if (_OnFatalError != null)
            {
                _OnFatalError(sender, e);
            }
        }
        internal void RaiseWarning(object sender, IMsTscAxEvents_OnWarningEvent e)
        {
            // Warning arguments are forwarded as received to every subscribed handler.
            if (_OnWarning != null)
            {
                _OnWarning(sender, e);
            }
        }
        internal void RaiseRemoteDesktopSizeChange(object sender, IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent e)
        {
            // Passes the size-change argument object through without reading it.
            if (_OnRemoteDesktopSizeChange != null)
            {
                _OnRemoteDesktopSizeChange(sender, e);
            }
        }
        internal void RaiseIdleTimeoutNotification(object sender, EventArgs e)
        {
            // Same null-checked invocation as the other EventArgs-based Raise methods.
            if (_OnIdleTimeoutNotification != null)
            {
                _OnIdleTimeoutNotification(sender, e);
            }
        }
        internal void RaiseRequestContainerMinimize(object sender, EventArgs e)
        {
            // Invokes _OnRequestContainerMinimize; the wrapper itself takes no action on the
            // container.
            if (_OnRequestContainerMinimize != null)
            {
                _OnRequestContainerMinimize(sender, e);
            }
        }
        internal void RaiseConfirmClose(object sender, IMsTscAxEvents_OnConfirmCloseEvent e)
        {
            // Handlers share one argument object, so a change one handler makes to it is visible
            // to the handlers that run after it.
            if (_OnConfirmClose != null)
            {
                _OnConfirmClose(sender, e);
            }
        }
        internal void RaiseReceivedTsPublicKey(object sender, IMsTscAxEvents_OnReceivedTSPublicKeyEvent e)
        {
            // Forwards the public-key argument object to the handlers stored in
            // _OnReceivedTSPublicKey.
            if (_OnReceivedTSPublicKey != null)
            {
                _OnReceivedTSPublicKey(sender, e);
            }
        }
        internal void RaiseAutoReconnecting(object sender, IMsTscAxEvents_OnAutoReconnectingEvent e)
        {
            // Final Raise method; invokes _OnAutoReconnecting with the argument object as
            // received, or does nothing when it is null.
            if (_OnAutoReconnecting != null)
            {
                _OnAutoReconnecting(sender, e);
            }
        }
    }
}
