using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TerminalServerUtility.TS
{
    /// <summary>
    /// A helper class for handling remote desktop session's lock/unlock notifications
    /// Reference http://msdn2.microsoft.com/en-us/library/aa383841.aspx
    /// 
    /// Example for Form1  HOWTO:
    /// public partial class Form1 : Form
    /// {
    ///     private void Form1_Load(object sender, EventArgs e)
    ///     {           
    ///         // register for the session notfication events.
    ///         SessionNotificationHelper.RegisterForEvent(this);
    ///            
    ///         // add the event handler for the locked event
    ///         SessionNotificationHelper.OnSessionLock += new EventHandler(sessionLocked);
    ///            
    ///         // add the event handler for the unlocked event
    ///         SessionNotificationHelper.OnSessionUnlock += new EventHandler(sessionUnlocked);
    ///     }
    /// 
    ///     void sessionLocked(object sender, EventArgs e)
    ///     {
    ///         if (SessionNotificationHelper.Locked)
    ///         {
    ///             MessageBox.Show("Lock Event");     
    ///         }
    ///     }
    /// 
    ///     void sessionUnlocked(object sender, EventArgs e)
    ///     {
    ///         MessageBox.Show("Unlock Event");   
    ///     }
    /// 
    ///     #region Overridden methods for extracting Session Lock/Unlock notifications
    /// 
    ///     protected override void WndProc(ref Message m)
    ///     {
    ///         base.WndProc(ref m);
    ///         SessionNotificationHelper.HandleWindowsMessage(ref m);
    ///     }
    /// 
    ///     protected override void OnFormClosing(FormClosingEventArgs e)
    ///     {
    ///         base.OnFormClosing(e);
    /// 
    ///         SessionNotificationHelper.UnregisterForEvent();
    ///     }
    ///     #endregion
    /// }
    /// </summary>
    public static class SessionNotificationHelper
    {
        #region Constants
        // only session notifications involving the session attached to the window are received
        private const int NotifyForThisSession = 0;

        // WM_WTSSESSION_CHANGE message
        private const int SessionChangeMessage = 0x2B1;

        // WTS_SESSION_LOCK
        private const int SessionLockParam = 0x7;

        // WTS_SESSION_UNLOCK
        private const int SessionUnlockParam = 0x8;
        #endregion

        #region DLL Imports
        /// <summary>
        /// The WTSRegisterSessionNotification function registers the specified window to receive 
        /// session change notifications.
        /// </summary>
        /// <param name="hWnd">A handle to the window to be registered for session change notifications.</param>
        /// <param name="dwFlags">A flag that specifies which session notifications are to be received.</param>
        /// <returns>True or false</returns>
        [DllImport("wtsapi32.dll")]
        private static extern bool WTSRegisterSessionNotification(IntPtr hWnd, int dwFlags);

        /// <summary>
        /// The WTSUnRegisterSessionNotification function unregisters the specified window so that it
        /// receives no further session change notifications.
        /// </summary>
        /// <param name="hWnd">The handle to the window that was previously registered to receive
        /// session change notifications by using the WTSRegisterSessionNotification function.</param>
        /// <returns>True or false </returns>
        [DllImport("wtsapi32.dll")]
        private static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);
        #endregion

        // events handler variables. Declared as static for easier usage
        #region Events
        /// <summary>
        /// Fired when the current session is locked.
        /// </summary>
        public static event EventHandler OnSessionLock = null;

        /// <summary>
        /// Fired when the current session is unlocked.
        /// </summary>
        public static event EventHandler OnSessionUnlock = null;
        #endregion

        #region Private Variables
        // flag to know if the calss was initialized properly
        private static bool registered = false;

        // flag to know if we are locked currently
        private static bool locked = false;    

        // handler to the window to which we will be passed the events extracted from the
        // overriden WndProc
        private static IntPtr windowHandler = IntPtr.Zero;
        #endregion

        #region Public Methods
        /// <summary>
        /// Returns the current locked status of the session
        /// </summary>
        public static bool Locked
        {
            // Reflects only lock and unlock messages passed to HandleWindowsMessage; it starts
            // false whatever the real state at registration.
            get { return SessionNotificationHelper.locked; }
        }

        /// <summary>
        /// Registers to extract the Session Lock/Unlock notifications.
        /// The way this method is invoked decides if we are extracting this event directly at 
        /// window level or using message pumping
        /// </summary>
        /// <param name="mainApplicationForm">Instance of the Form1 class if called on the 
        /// Form or null for message pumping</param>
        public static void RegisterForEvent(System.Windows.Forms.Form mainApplicationForm)
        {
            // Every failure is swallowed; check the registered flag only through
            // UnregisterForEvent's behaviour, since no error is surfaced.
            try
            {
                // if called in a Form, store the Window handler
                if (mainApplicationForm != null)
                {
                    // Reading Handle forces creation of the form's window handle if it does not
                    // exist yet.
                    windowHandler = mainApplicationForm.Handle;
                }

                // register to receive Window Session Notifications               
                registered = WTSRegisterSessionNotification(windowHandler, NotifyForThisSession);
            }
            catch (Exception)
            {
            }            
        }

        /// <summary>
        /// Handles the extraction of Session Lock/Unlock messages and passes it to the proper
        /// event handler
        /// </summary>
        /// <param name="m">The Windows message if called on an overridden WndProc method,
        /// else null if message pumping is used</param>
        public static void HandleWindowsMessage(ref Message m)
        {
            try
            {
                // Only WM_WTSSESSION_CHANGE is examined; all other messages pass through
                // untouched.
                if (m.Msg == SessionChangeMessage)
                {
                    // check if the WParam is locked or unlocked
                    if (m.WParam.ToInt32() == SessionLockParam)
                    {
                        // Lock and unlock are told apart by WParam alone; other session change
                        // codes are ignored.
                        sessionLock();
                    }
                    else if (m.WParam.ToInt32() == SessionUnlockParam)
                    {
                        sessionUnlock();
                    }
                    else
                    {
                        // unknown lock/unlock event. Ignore it.
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unregisters itself from receiving session lock/unlock notifications.
        /// </summary>
        public static void UnregisterForEvent()
        {
            // Unregistering only when registration succeeded avoids calling the API with a handle
            // that was never registered.
            try
            {    
                if (SessionNotificationHelper.registered)
                {
                    // Uses the same stored handle as RegisterForEvent, so the form must not have
                    // recreated its handle in between.
                    WTSUnRegisterSessionNotification(windowHandler);
                    // Cleared so a second call, e.g. from repeated closing events, does nothing.
                    SessionNotificationHelper.registered = false;
                }
            }
            catch (Exception)
            {
            }            
        }
        #endregion
        
        #region Private Methods
        /// <summary>
        /// Sends the OnSessionLock events to subscribers (if any) when the current session
        /// is locked
        /// </summary>
        private static void sessionLock()
        {
            // update status
            SessionNotificationHelper.locked = true;
            
            // fire only if we have subscribers
            if (SessionNotificationHelper.OnSessionLock != null)
            {
                // The window handle is passed as sender, not the helper class, since the class is
                // static.
                SessionNotificationHelper.OnSessionLock(windowHandler, new EventArgs());
            }
        }

        /// <summary>
        /// Sends the OnSessionUnlock events to subscribers (if any) when the current session
        /// is unlocked
        /// </summary>
        private static void sessionUnlock()
        {
            // update status
            SessionNotificationHelper.locked = false;
            
            // fire only if we have subscribers
            if (SessionNotificationHelper.OnSessionUnlock != null)
            {
                // Status is set before raising the event, so handlers reading Locked see the new
                // value.
                SessionNotificationHelper.OnSessionUnlock(windowHandler, new EventArgs());
            }
        }
        #endregion
    }
}
