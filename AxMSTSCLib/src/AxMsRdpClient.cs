/*
 * Wraps an ActiveX remote desktop client control in a Windows Forms AxHost so it can be placed on
 * forms and driven from .NET code. After AxHost creates the ActiveX object, AttachInterfaces
 * stores its interface in ocx. Every public method and property accessor then forwards straight to
 * ocx, and throws InvalidActiveXStateException while ocx is null. CreateSink connects a sink
 * object, which is given this control, to the object's IMsTscAxEvents connection point, and
 * DetachSink cuts that link. The internal Raise methods invoke the per-event delegate fields that
 * the synchronized add and remove accessors maintain, so code in this assembly can pass events on
 * to subscribers.
 */
namespace AxMSTSCLib
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// DesignTimeVisible lets the designer show the control. DefaultEvent makes OnConnecting the
    /// handler the designer generates on double-click. ClsidAttribute records the same class id
    /// that the constructor passes to AxHost, so the two strings must stay identical.
    /// </summary>
    [DesignTimeVisible(true), DefaultEvent("OnConnecting"), AxHost.ClsidAttribute("{7cacbd7b-0d99-468f-ac33-22e495c0afe5}")]
    public class AxMsRdpClient : AxHost
    {
        /// <summary>
        /// Interface of the live ActiveX object, set by AttachInterfaces. It is null before that
        /// call, and also when the cast there fails, which is why every forwarding member checks it
        /// first.
        /// </summary>
        private MSTSCLib.IMsRdpClient ocx;
        /// <summary>
        /// Sink object created in CreateSink and registered with the control's connection point for
        /// the IMsTscAxEvents interface.
        /// </summary>
        private AxMsRdpClientEventMulticaster eventMulticaster;
        /// <summary>
        /// Handle for the event connection, which DetachSink disconnects. It stays null if
        /// CreateSink failed before or while building it.
        /// </summary>
        private ConnectionPointCookie cookie;
        /// <summary>
        /// Each delegate field from here down backs one public event. The add and remove accessors
        /// combine delegates into it, the matching Raise method invokes it, and null means there
        /// are no subscribers.
        /// </summary>
        private EventHandler connectingHandler;
        private EventHandler connectedHandler;
        private EventHandler loginCompleteHandler;
        private IMsTscAxEvents_OnDisconnectedEventHandler disconnectedHandler;
        private EventHandler enterFullScreenModeHandler;
        private EventHandler leaveFullScreenModeHandler;
        private IMsTscAxEvents_OnChannelReceivedDataEventHandler channelReceivedDataHandler;
        private EventHandler requestGoFullScreenHandler;
        private EventHandler requestLeaveFullScreenHandler;
        private IMsTscAxEvents_OnFatalErrorEventHandler fatalErrorHandler;
        private IMsTscAxEvents_OnWarningEventHandler warningHandler;
        private IMsTscAxEvents_OnRemoteDesktopSizeChangeEventHandler remoteDesktopSizeChangeHandler;
        private EventHandler idleTimeoutNotificationHandler;
        private EventHandler requestContainerMinimizeHandler;
        private IMsTscAxEvents_OnConfirmCloseEventHandler confirmCloseHandler;
        private IMsTscAxEvents_OnReceivedTSPublicKeyEventHandler receivedTSPublicKeyHandler;
        private IMsTscAxEvents_OnAutoReconnectingEventHandler autoReconnectingHandler;

        /// <summary>
        /// Passes the control's class id to AxHost, which uses it to create the ActiveX object
        /// later. No interface has been attached yet, so ocx is null when this constructor returns.
        /// </summary>
        public AxMsRdpClient() : base("7cacbd7b-0d99-468f-ac33-22e495c0afe5")
        {
        }

        /// <summary>
        /// Asks the ActiveX object to close and returns its ControlCloseStatus unchanged. The
        /// wrapper makes no decision of its own here.
        /// </summary>
        public virtual MSTSCLib.ControlCloseStatus RequestClose()
        {
            // ocx stays null before AxHost attaches the object or when the cast in
            // AttachInterfaces failed. Without this check the call would surface as a
            // NullReferenceException rather than as the AxHost state error.
            if (this.ocx == null)
            {
                // The first argument is the member name the exception reports; here it is the
                // result of StringPool.j for a constant used only by this member. MethodInvoke
                // tells the exception that a method, not a property, was called.
                throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151346), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.RequestClose();
        }

        /// <summary>
        /// Called by AxHost once the ActiveX object exists. It casts the object returned by GetOcx
        /// to the client interface and keeps the result in ocx for all forwarding members.
        /// </summary>
        protected override void AttachInterfaces()
        {
            // A failed GetOcx or cast is swallowed, which leaves ocx null. From then on every
            // forwarding member throws InvalidActiveXStateException rather than failing at this
            // point.
            try
            {
                this.ocx = (MSTSCLib.IMsRdpClient)this.GetOcx();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forwards Connect to the ActiveX object. The method returns void, so any outcome has to
        /// be read afterwards, for example from Connected or through the events.
        /// </summary>
        public virtual void Connect()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151107), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Connect();
        }

        /// <summary>
        /// Called by AxHost to hook up events. It builds a sink holding a reference to this control
        /// and connects it to the object's IMsTscAxEvents connection point. Because it reads ocx,
        /// it depends on AttachInterfaces having set that field first.
        /// </summary>
        protected override void CreateSink()
        {
            // Any failure while connecting is swallowed, and cookie then stays null. In that case
            // no events arrive through this connection, but the forwarding methods and properties
            // are unaffected.
            try
            {
                this.eventMulticaster = new AxMsRdpClientEventMulticaster(this);
                // The type argument names the outgoing interface whose connection point receives
                // the sink. The resulting cookie is kept so DetachSink can undo the connection.
                this.cookie = new ConnectionPointCookie(this.ocx, this.eventMulticaster, typeof(MSTSCLib.IMsTscAxEvents));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The Raise methods share one shape: they pass sender and arguments unchanged to the
        /// event's delegate field and do nothing when it is null. They are internal, so only code
        /// in this assembly can fire the public events.
        /// </summary>
        internal void RaiseLoginComplete(object sender, System.EventArgs e)
        {
            // Delegate.Remove yields null once the last handler is removed, so this test covers
            // both the never-subscribed and the fully unsubscribed states. Invoking a null
            // delegate would throw NullReferenceException.
            if (this.loginCompleteHandler != null)
            {
                this.loginCompleteHandler(sender, e);
            }
        }

        /// <summary>
        /// Hands the disconnect argument object to subscribers as it is. Nothing here reads or
        /// alters its contents.
        /// </summary>
        internal void RaiseDisconnected(object sender, IMsTscAxEvents_OnDisconnectedEvent e)
        {
            if (this.disconnectedHandler != null)
            {
                this.disconnectedHandler(sender, e);
            }
        }

        /// <summary>
        /// Channel data arrives as an IMsTscAxEvents_OnChannelReceivedDataEvent and is passed on
        /// untouched. Routing by channel name is left to the handlers.
        /// </summary>
        internal void RaiseChannelReceivedData(object sender, IMsTscAxEvents_OnChannelReceivedDataEvent e)
        {
            if (this.channelReceivedDataHandler != null)
            {
                this.channelReceivedDataHandler(sender, e);
            }
        }

        /// <summary>
        /// Handlers in a multicast delegate run in subscription order, and each one receives the
        /// same argument.
        /// </summary>
        internal void RaiseConfirmClose(object sender, IMsTscAxEvents_OnConfirmCloseEvent e)
        {
            if (this.confirmCloseHandler != null)
            {
                this.confirmCloseHandler(sender, e);
            }
        }

        /// <summary>
        /// If one handler throws, the remaining handlers in the invocation list do not run, and the
        /// exception propagates to the caller of this method.
        /// </summary>
        internal void RaiseFatalError(object sender, IMsTscAxEvents_OnFatalErrorEvent e)
        {
            if (this.fatalErrorHandler != null)
            {
                this.fatalErrorHandler(sender, e);
            }
        }

        /// <summary>
        /// Forwards the public key event as received. Nothing in this class inspects the key or
        /// decides anything about it.
        /// </summary>
        internal void RaiseReceivedTSPublicKey(object sender, IMsTscAxEvents_OnReceivedTSPublicKeyEvent e)
        {
            if (this.receivedTSPublicKeyHandler != null)
            {
                this.receivedTSPublicKeyHandler(sender, e);
            }
        }

        /// <summary>
        /// Passes the size change argument through without reading it. This wrapper does not adjust
        /// its own size in response.
        /// </summary>
        internal void RaiseRemoteDesktopSizeChange(object sender, IMsTscAxEvents_OnRemoteDesktopSizeChangeEvent e)
        {
            if (this.remoteDesktopSizeChangeHandler != null)
            {
                this.remoteDesktopSizeChangeHandler(sender, e);
            }
        }

        internal void RaiseAutoReconnecting(object sender, IMsTscAxEvents_OnAutoReconnectingEvent e)
        {
            if (this.autoReconnectingHandler != null)
            {
                this.autoReconnectingHandler(sender, e);
            }
        }

        internal void RaiseWarning(object sender, IMsTscAxEvents_OnWarningEvent e)
        {
            if (this.warningHandler != null)
            {
                this.warningHandler(sender, e);
            }
        }

        /// <summary>
        /// Events typed as plain EventHandler carry System.EventArgs and go through the same
        /// null-checked invocation as the typed ones.
        /// </summary>
        internal void RaiseConnecting(object sender, System.EventArgs e)
        {
            if (this.connectingHandler != null)
            {
                this.connectingHandler(sender, e);
            }
        }

        internal void RaiseConnected(object sender, System.EventArgs e)
        {
            if (this.connectedHandler != null)
            {
                this.connectedHandler(sender, e);
            }
        }

        internal void RaiseEnterFullScreenMode(object sender, System.EventArgs e)
        {
            if (this.enterFullScreenModeHandler != null)
            {
                this.enterFullScreenModeHandler(sender, e);
            }
        }

        internal void RaiseLeaveFullScreenMode(object sender, System.EventArgs e)
        {
            if (this.leaveFullScreenModeHandler != null)
            {
                this.leaveFullScreenModeHandler(sender, e);
            }
        }

        /// <summary>
        /// Only notifies subscribers. Nothing here changes the FullScreen property, so any switch
        /// is up to a handler.
        /// </summary>
        internal void RaiseRequestGoFullScreen(object sender, System.EventArgs e)
        {
            if (this.requestGoFullScreenHandler != null)
            {
                this.requestGoFullScreenHandler(sender, e);
            }
        }

        internal void RaiseRequestLeaveFullScreen(object sender, System.EventArgs e)
        {
            if (this.requestLeaveFullScreenHandler != null)
            {
                this.requestLeaveFullScreenHandler(sender, e);
            }
        }

        internal void RaiseIdleTimeoutNotification(object sender, System.EventArgs e)
        {
            if (this.idleTimeoutNotificationHandler != null)
            {
                this.idleTimeoutNotificationHandler(sender, e);
            }
        }

        /// <summary>
        /// Only forwards the notification. The wrapper itself does not minimize any container.
        /// </summary>
        internal void RaiseRequestContainerMinimize(object sender, System.EventArgs e)
        {
            if (this.requestContainerMinimizeHandler != null)
            {
                this.requestContainerMinimizeHandler(sender, e);
            }
        }

        /// <summary>
        /// Returns the options integer the ActiveX object reports for chanName. The name is passed
        /// as given, with no check here for null or unknown channel names.
        /// </summary>
        public virtual int GetVirtualChannelOptions(string chanName)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151379), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetVirtualChannelOptions(chanName);
        }

        /// <summary>
        /// Called by AxHost to unhook events. It reverses CreateSink by disconnecting the cookie
        /// from the object's connection point.
        /// </summary>
        protected override void DetachSink()
        {
            try
            {
                // If CreateSink failed, cookie is null and this call throws. The catch absorbs
                // that exception and any COM error, so detaching does not propagate an exception.
                this.cookie.Disconnect();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Forwards Disconnect to the ActiveX object. Like Connect, it returns void and throws
        /// InvalidActiveXStateException if ocx was never attached.
        /// </summary>
        public virtual void Disconnect()
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151121), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.Disconnect();
        }

        /// <summary>
        /// Passes newVal unchanged to the ActiveX object. The wrapper neither parses nor validates
        /// the string.
        /// </summary>
        public virtual void CreateVirtualChannels(string newVal)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151074), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CreateVirtualChannels(newVal);
        }

        /// <summary>
        /// Sends chanData on the channel named chanName. Both strings go to the object as given,
        /// and the call returns nothing.
        /// </summary>
        public virtual void SendOnVirtualChannel(string chanName, string chanData)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151102), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SendOnVirtualChannel(chanName, chanData);
        }

        /// <summary>
        /// Counterpart of GetVirtualChannelOptions: it writes the integer options for chanName,
        /// passing both values unchanged.
        /// </summary>
        public virtual void SetVirtualChannelOptions(string chanName, int chanOptions)
        {
            if (this.ocx == null)
            {
                throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151412), AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.SetVirtualChannelOptions(chanName, chanOptions);
        }

        /// <summary>
        /// The properties from here follow one pattern: check ocx, throw
        /// InvalidActiveXStateException tagged PropertyGet or PropertySet, otherwise forward.
        /// DispId gives the COM dispatch id. Hidden stops the designer from writing the value into
        /// generated code, and Browsable(false) keeps it out of the property grid.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(101)]
        public virtual MSTSCLib.IMsRdpClientAdvancedSettings AdvancedSettings2
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151509), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                // Returns the settings object straight from ocx. This class keeps no field for it,
                // so every read goes back to the ActiveX object.
                return this.ocx.AdvancedSettings2;
            }
        }

        /// <summary>
        /// Read-write integer forwarded in both directions. No range check happens in this wrapper,
        /// so any int reaches the object.
        /// </summary>
        [DispId(100), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int ColorDepth
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151492), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ColorDepth;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151492), AxHost.ActiveXInvokeKind.PropertySet);
                }
                // The getter and setter pass the same constant to StringPool.j, so an error
                // reports the same member name whichever accessor failed.
                this.ocx.ColorDepth = value;
            }
        }

        /// <summary>
        /// Read-only: there is no setter, so assigning to this property does not compile.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(20)]
        public virtual int CipherStrength
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151239), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.CipherStrength;
            }
        }

        /// <summary>
        /// String forwarded both ways unchanged. Null or empty text is passed on as given.
        /// </summary>
        [DispId(5), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string ConnectingText
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150928), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ConnectingText;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150928), AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.ConnectingText = value;
            }
        }

        /// <summary>
        /// Typed short, matching the interface, and returned without being mapped to bool. Callers
        /// compare the raw number themselves.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(6)]
        public virtual short Connected
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150885), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Connected;
            }
        }

        /// <summary>
        /// Browsable(false) combined with Hidden keeps this object-valued property out of both the
        /// property grid and designer-generated code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(99)]
        public virtual MSTSCLib.IMsTscDebug Debugger
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151156), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Debugger;
            }
        }

        /// <summary>
        /// DesktopHeight and DesktopWidth are independent integer pass-throughs. Any pair of values
        /// is forwarded as given, with no bounds or aspect logic in this class.
        /// </summary>
        [DispId(13), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int DesktopHeight
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150856), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DesktopHeight;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150856), AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DesktopHeight = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(12)]
        public virtual int DesktopWidth
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150901), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DesktopWidth;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150901), AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DesktopWidth = value;
            }
        }

        /// <summary>
        /// Same string pass-through as ConnectingText, using its own DispId and member-name
        /// constant.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(4)]
        public virtual string DisconnectedText
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150969), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.DisconnectedText;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150969), AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.DisconnectedText = value;
            }
        }

        /// <summary>
        /// Read-only enum value read from the ActiveX object on each access. The wrapper neither
        /// caches nor translates it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x67)]
        public virtual MSTSCLib.ExtendedDisconnectReasonCode ExtendedDisconnectReason
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151428), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.ExtendedDisconnectReason;
            }
        }

        /// <summary>
        /// Write-only: there is no get accessor, so the title cannot be read back through this
        /// wrapper.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(0x13)]
        public virtual string FullScreenTitle
        {
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151281), AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FullScreenTitle = value;
            }
        }

        /// <summary>
        /// Exposed as int, as the interface types it, and returned without conversion.
        /// VerticalScrollBarVisible follows the same form.
        /// </summary>
        [DispId(17), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int HorizontalScrollBarVisible
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150833), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.HorizontalScrollBarVisible;
            }
        }

        /// <summary>
        /// SecuredSettings2 and SecuredSettings are separate properties with distinct DispIds (102
        /// and 0x61, which is 97) and different return interfaces. Each forwards to its own member
        /// of ocx.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(102)]
        public virtual MSTSCLib.IMsRdpClientSecuredSettings SecuredSettings2
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151469), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SecuredSettings2;
            }
        }

        /// <summary>
        /// Read-only integer taken from the ActiveX object. Nothing here interprets its value.
        /// </summary>
        [DispId(22), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int SecuredSettingsEnabled
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151210), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SecuredSettingsEnabled;
            }
        }

        /// <summary>
        /// Returns whatever settings object the ActiveX object provides. The wrapper does not track
        /// changes made through that object.
        /// </summary>
        [Browsable(false), DispId(98), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual MSTSCLib.IMsTscAdvancedSettings AdvancedSettings
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151197), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.AdvancedSettings;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DispId(0x61)]
        public virtual MSTSCLib.IMsTscSecuredSettings SecuredSettings
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151175), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.SecuredSettings;
            }
        }

        /// <summary>
        /// Read-write integer forwarded unchanged. Nothing in this class reacts to the value being
        /// set.
        /// </summary>
        [DispId(16), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int StartConnected
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150876), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.StartConnected;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150876), AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.StartConnected = value;
            }
        }

        [DispId(0x12), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual int VerticalScrollBarVisible
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150802), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.VerticalScrollBarVisible;
            }
        }

        /// <summary>
        /// Read-only string fetched from ocx on every access.
        /// </summary>
        [DispId(0x15), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Version
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151260), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Version;
            }
        }

        /// <summary>
        /// The only bool property in this class. It is forwarded in both directions without
        /// conversion.
        /// </summary>
        [DispId(0x68), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool FullScreen
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151395), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FullScreen;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151395), AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.FullScreen = value;
            }
        }

        /// <summary>
        /// Server, Domain and UserName are string pass-throughs. Null or empty values are forwarded
        /// as given, with no checks in this class.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(1)]
        public virtual string Server
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150992), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Server;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150992), AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Server = value;
            }
        }

        [DispId(2), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string Domain
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151005), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.Domain;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236151005), AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Domain = value;
            }
        }

        [DispId(3), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string UserName
        {
            get
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150954), AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.UserName;
            }
            set
            {
                if (this.ocx == null)
                {
                    throw new AxHost.InvalidActiveXStateException(StringPool.j(-236150954), AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.UserName = value;
            }
        }

        /// <summary>
        /// Each event from here on has explicit add and remove accessors over its private field.
        /// MethodImplOptions.Synchronized locks on this instance, so two concurrent subscriptions
        /// on one control cannot overwrite each other's update to the field.
        /// </summary>
        public event IMsTscAxEvents_OnAutoReconnectingEventHandler OnAutoReconnecting
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                // Delegate.Combine returns value when the field is null and appends it otherwise.
                // Adding the same handler twice makes it run twice: adding h, h and then k gives
                // the list h, h, k.
                this.autoReconnectingHandler = (IMsTscAxEvents_OnAutoReconnectingEventHandler)Delegate.Combine(this.autoReconnectingHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Delegate.Remove drops only the last occurrence, so removing h from h, h, k
                // leaves h, k. Removing a handler that is not in the list leaves the field
                // unchanged, and removing the sole handler sets the field to null.
                this.autoReconnectingHandler = (IMsTscAxEvents_OnAutoReconnectingEventHandler)Delegate.Remove(this.autoReconnectingHandler, value);
            }
        }

        public event IMsTscAxEvents_OnChannelReceivedDataEventHandler OnChannelReceivedData
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.channelReceivedDataHandler = (IMsTscAxEvents_OnChannelReceivedDataEventHandler)Delegate.Combine(this.channelReceivedDataHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.channelReceivedDataHandler = (IMsTscAxEvents_OnChannelReceivedDataEventHandler)Delegate.Remove(this.channelReceivedDataHandler, value);
            }
        }

        public event IMsTscAxEvents_OnConfirmCloseEventHandler OnConfirmClose
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.confirmCloseHandler = (IMsTscAxEvents_OnConfirmCloseEventHandler)Delegate.Combine(this.confirmCloseHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.confirmCloseHandler = (IMsTscAxEvents_OnConfirmCloseEventHandler)Delegate.Remove(this.confirmCloseHandler, value);
            }
        }

        public event EventHandler OnConnected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.connectedHandler = (EventHandler)Delegate.Combine(this.connectedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.connectedHandler = (EventHandler)Delegate.Remove(this.connectedHandler, value);
            }
        }

        /// <summary>
        /// OnConnecting is the DefaultEvent named in the class attributes. Its accessors work like
        /// every other event here.
        /// </summary>
        public event EventHandler OnConnecting
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.connectingHandler = (EventHandler)Delegate.Combine(this.connectingHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.connectingHandler = (EventHandler)Delegate.Remove(this.connectingHandler, value);
            }
        }

        public event IMsTscAxEvents_OnDisconnectedEventHandler OnDisconnected
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.disconnectedHandler = (IMsTscAxEvents_OnDisconnectedEventHandler)Delegate.Combine(this.disconnectedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.disconnectedHandler = (IMsTscAxEvents_OnDisconnectedEventHandler)Delegate.Remove(this.disconnectedHandler, value);
            }
        }

        public event EventHandler OnEnterFullScreenMode
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.enterFullScreenModeHandler = (EventHandler)Delegate.Combine(this.enterFullScreenModeHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.enterFullScreenModeHandler = (EventHandler)Delegate.Remove(this.enterFullScreenModeHandler, value);
            }
        }

        /// <summary>
        /// Subscribers are invoked through RaiseFatalError. Nothing in this class reacts to the
        /// error itself.
        /// </summary>
        public event IMsTscAxEvents_OnFatalErrorEventHandler OnFatalError
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.fatalErrorHandler = (IMsTscAxEvents_OnFatalErrorEventHandler)Delegate.Combine(this.fatalErrorHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.fatalErrorHandler = (IMsTscAxEvents_OnFatalErrorEventHandler)Delegate.Remove(this.fatalErrorHandler, value);
            }
        }

        public event EventHandler OnIdleTimeoutNotification
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.idleTimeoutNotificationHandler = (EventHandler)Delegate.Combine(this.idleTimeoutNotificationHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.idleTimeoutNotificationHandler = (EventHandler)Delegate.Remove(this.idleTimeoutNotificationHandler, value);
            }
        }

        public event EventHandler OnLeaveFullScreenMode
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.leaveFullScreenModeHandler = (EventHandler)Delegate.Combine(this.leaveFullScreenModeHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.leaveFullScreenModeHandler = (EventHandler)Delegate.Remove(this.leaveFullScreenModeHandler, value);
            }
        }

        public event EventHandler OnLoginComplete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.loginCompleteHandler = (EventHandler)Delegate.Combine(this.loginCompleteHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.loginCompleteHandler = (EventHandler)Delegate.Remove(this.loginCompleteHandler, value);
            }
        }

        public event IMsTscAxEvents_OnReceivedTSPublicKeyEventHandler OnReceivedTSPublicKey
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.receivedTSPublicKeyHandler = (IMsTscAxEvents_OnReceivedTSPublicKeyEventHandler)Delegate.Combine(this.receivedTSPublicKeyHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.receivedTSPublicKeyHandler = (IMsTscAxEvents_OnReceivedTSPublicKeyEventHandler)Delegate.Remove(this.receivedTSPublicKeyHandler, value);
            }
        }

        /// <summary>
        /// Backs RaiseRemoteDesktopSizeChange. Handlers receive the argument object exactly as
        /// passed to that method.
        /// </summary>
        public event IMsTscAxEvents_OnRemoteDesktopSizeChangeEventHandler OnRemoteDesktopSizeChange
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.remoteDesktopSizeChangeHandler = (IMsTscAxEvents_OnRemoteDesktopSizeChangeEventHandler)Delegate.Combine(this.remoteDesktopSizeChangeHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.remoteDesktopSizeChangeHandler = (IMsTscAxEvents_OnRemoteDesktopSizeChangeEventHandler)Delegate.Remove(this.remoteDesktopSizeChangeHandler, value);
            }
        }

        public event EventHandler OnRequestContainerMinimize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.requestContainerMinimizeHandler = (EventHandler)Delegate.Combine(this.requestContainerMinimizeHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.requestContainerMinimizeHandler = (EventHandler)Delegate.Remove(this.requestContainerMinimizeHandler, value);
            }
        }

        public event EventHandler OnRequestGoFullScreen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.requestGoFullScreenHandler = (EventHandler)Delegate.Combine(this.requestGoFullScreenHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.requestGoFullScreenHandler = (EventHandler)Delegate.Remove(this.requestGoFullScreenHandler, value);
            }
        }

        public event EventHandler OnRequestLeaveFullScreen
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.requestLeaveFullScreenHandler = (EventHandler)Delegate.Combine(this.requestLeaveFullScreenHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.requestLeaveFullScreenHandler = (EventHandler)Delegate.Remove(this.requestLeaveFullScreenHandler, value);
            }
        }

        /// <summary>
        /// Last of the events. It uses the same synchronized combine and remove pattern, and
        /// RaiseWarning reads warningHandler.
        /// </summary>
        public event IMsTscAxEvents_OnWarningEventHandler OnWarning
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.warningHandler = (IMsTscAxEvents_OnWarningEventHandler)Delegate.Combine(this.warningHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.warningHandler = (IMsTscAxEvents_OnWarningEventHandler)Delegate.Remove(this.warningHandler, value);
            }
        }
    }
}
