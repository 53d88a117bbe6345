/*
 * Declares callback signatures for form and connection events. Each one adds an int ListIndex to
 * the usual sender, and the form callbacks also add a window handle.
 */
using System;
using System.Windows.Forms;
using AxMSTSCLib;

namespace TerminalServerUtility.TS
{
    public delegate
    void OnFormShown(object sender, EventArgs e, int ListIndex, IntPtr Handle);

    public delegate
    void OnFormActivated(object sender, EventArgs e, int ListIndex, IntPtr Handle);

    public delegate
    void OnFormClosing(object sender, FormClosingEventArgs e, int ListIndex, IntPtr Handle);

    public delegate
    void Connecting(object sender, EventArgs e, int ListIndex);

    public delegate
    void Connected(object sender, EventArgs e, int ListIndex);

    public delegate
    void ServerSettingsChanged(object sender, string sd, int ListIndex);

    public delegate
    void LoginComplete(object sender, EventArgs e, int ListIndex);

    /// <summary>
    /// Takes the ActiveX control's disconnect event arguments instead of plain EventArgs.
    /// </summary>
    public delegate
    void Disconnected(object sender, IMsTscAxEvents_OnDisconnectedEvent e, int ListIndex);    
}
