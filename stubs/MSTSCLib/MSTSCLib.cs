// Stand-in for the Remote Desktop client control's interop types (MSTSCLib): declarations only,
// written from what the AxMSTSCLib wrappers and event multicasters call, because the ActiveX
// control (and the interop assembly generated from its type library) cannot be had or hosted here.
namespace MSTSCLib
{
    /// <summary>
    /// Each of these enums has only Unspecified = 0 here, whereas the control's own enums name
    /// their values.
    /// </summary>
    public enum AutoReconnectContinueState
    {
        Unspecified = 0,
    }

    public enum ControlCloseStatus
    {
        Unspecified = 0,
    }

    public enum ExtendedDisconnectReasonCode
    {
        Unspecified = 0,
    }

    /// <summary>
    /// These settings interfaces have no members in this stub, unlike the control's, which carry
    /// the security, advanced and debug settings.
    /// </summary>
    public interface IMsTscSecuredSettings
    {
    }

    public interface IMsTscAdvancedSettings
    {
    }

    public interface IMsTscDebug
    {
    }

    public interface IMsRdpClientSecuredSettings
    {
    }

    public interface IMsRdpClientAdvancedSettings
    {
        string ClearTextPassword { set; }
    }

    public interface IMsRdpClientAdvancedSettings2
    {
    }

    public interface IMsTscAx
    {
        string Server { get; set; }
        string Domain { get; set; }
        string UserName { get; set; }
        string DisconnectedText { get; set; }
        string ConnectingText { get; set; }
        short Connected { get; }
        int DesktopWidth { get; set; }
        int DesktopHeight { get; set; }
        int StartConnected { get; set; }
        int HorizontalScrollBarVisible { get; }
        int VerticalScrollBarVisible { get; }
        string FullScreenTitle { set; }
        int CipherStrength { get; }
        string Version { get; }
        int SecuredSettingsEnabled { get; }
        IMsTscSecuredSettings SecuredSettings { get; }
        IMsTscAdvancedSettings AdvancedSettings { get; }
        IMsTscDebug Debugger { get; }

        void Connect();
        void Disconnect();
        void CreateVirtualChannels(string newVal);
        void SendOnVirtualChannel(string chanName, string chanData);
    }

    public interface IMsRdpClient : IMsTscAx
    {
        int ColorDepth { get; set; }
        IMsRdpClientAdvancedSettings AdvancedSettings2 { get; }
        IMsRdpClientSecuredSettings SecuredSettings2 { get; }
        ExtendedDisconnectReasonCode ExtendedDisconnectReason { get; }
        bool FullScreen { get; set; }

        void SetVirtualChannelOptions(string chanName, int chanOptions);
        int GetVirtualChannelOptions(string chanName);
        ControlCloseStatus RequestClose();
    }

    public interface IMsRdpClient2 : IMsRdpClient
    {
        IMsRdpClientAdvancedSettings2 AdvancedSettings3 { get; }
        string ConnectedStatusText { get; set; }
    }

    public interface IMsTscAxEvents
    {
        void OnConnecting();
        void OnConnected();
        void OnLoginComplete();
        void OnDisconnected(int discReason);
        void OnEnterFullScreenMode();
        void OnLeaveFullScreenMode();
        void OnChannelReceivedData(string chanName, string data);
        void OnRequestGoFullScreen();
        void OnRequestLeaveFullScreen();
        void OnFatalError(int errorCode);
        void OnWarning(int warningCode);
        void OnRemoteDesktopSizeChange(int width, int height);
        void OnIdleTimeoutNotification();
        void OnRequestContainerMinimize();
        void OnConfirmClose(out bool pfAllowClose);
        void OnReceivedTSPublicKey(string publicKey, out bool pfContinueLogon);
        void OnAutoReconnecting(int disconnectReason, int attemptCount, out AutoReconnectContinueState pArcContinueStatus);
    }
}
