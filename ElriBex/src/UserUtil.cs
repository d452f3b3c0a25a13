namespace ElriBex
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Attempts to notify application when:
    /// - Session is switched.
    /// - Termianl session is switched.
    /// This is used as a management layer for other parts of this library and isn't
    /// something you just plug into your program randomly.
    /// </summary>
    public static class UserUtil
    {
        /// <summary>
        /// Registers the activation context for the specified window to receive notification of a change in the terminal server session.
        /// </summary>
        /// <param name="hWnd">A handle to the window for which to receive session change notifications.
        /// This window must exist before it is specified to the function.</param>
        /// <param name="dwFlags">NOTIFY_FOR_THIS_SESSION or NOTIFY_FOR_ALL_SESSIONS</param>
        /// <returns>If the function succeeds, value returned is true.  If the function fails, value returned is false.</returns>
        [DllImport("WtsApi32.dll")]
        internal static extern bool WTSRegisterSessionNotification(IntPtr hWnd,
                                                                   [MarshalAs(UnmanagedType.U4)] Int32 dwFlags);

        /// <summary>
        /// Unregisters a window from receiving notifications about change in terminal server session state.
        /// </summary>
        /// <param name="hWnd">A handle to the window for which to stop receiving session change notifications.</param>
        /// <returns>If the function succeeds, value returned is true.  If the function fails, value returned is false.</returns>
        [DllImport("WtsApi32.dll")]
        internal static extern bool WTSUnRegisterSessionNotification(IntPtr hWnd);

        /// <summary>
        /// Retrieves the Terminal Services session currently attached to the physical console.
        /// </summary>
        /// <returns>Returns the identifier of the session attached to the physical console.
        /// The identifier corresponds to the SessionId member of the WTS_SESSION_INFO structure.
        /// If there is no session attached to the physical console, session identifier ((DWORD)-1) is returned.
        /// This can occur if the Terminal Services service is stopped or there are no sessions on which the currently active user has logon privileges.
        /// In such cases, there is no session to be attached to the physical console.
        /// </returns>
        [DllImport("kernel32.dll")]
        internal static extern int WTSGetActiveConsoleSessionId();

        internal const int NOTIFY_FOR_THIS_SESSION = 0;
        internal const int NOTIFY_FOR_ALL_SESSIONS = 1;

        /// <summary>
        /// Windows Message.  Notifies applications of a change in session state.
        /// </summary>
        internal const int WM_WTSSESSION_CHANGE = 0x02B1;

        /// <summary>
        /// Windows Message.  Sent to all windows after a device has been attached or removed.
        /// </summary>
        internal const int WM_DEVICE_CHANGE = 0x0219;

        /// <summary>
        /// Contains options specifying the behavior for when notifying about changes in session state.
        /// </summary>
        internal enum WTSMessage
        {
            /// <summary>
            /// Session was connected to the console terminal.
            /// </summary>
            WTS_CONSOLE_CONNECT = 0x1,
            
            /// <summary>
            /// Session was disconnected from the console terminal.
            /// </summary>
            WTS_CONSOLE_DISCONNECT = 0x2,
            
            /// <summary>
            /// Remote session connection was established from a terminal server client.
            /// </summary>
            WTS_REMOTE_CONNECT = 0x3,
            
            /// <summary>
            /// Remote session was disconnected from a terminal server client.
            /// </summary>
            WTS_REMOTE_DISCONNECT = 0x4,
            
            /// <summary>
            /// A user has logged on to the session.
            /// </summary>
            WTS_SESSION_LOGON = 0x5,
            
            /// <summary>
            /// A user has logged off the session.
            /// </summary>
            WTS_SESSION_LOGOFF = 0x6,
            
            /// <summary>
            /// Session was locked.
            /// </summary>
            WTS_SESSION_LOCK = 0x7,
            
            /// <summary>
            /// Session was unlocked.
            /// </summary>
            WTS_SESSION_UNLOCK = 0x8,
            
            /// <summary>
            /// Session changed its remote control mode.
            /// </summary>
            WTS_SESSION_REMOTE_CONTROL = 0x9,
        }
    }
}
