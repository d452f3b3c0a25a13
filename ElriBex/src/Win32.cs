/*
 * P/Invoke declarations for Windows APIs. They cover a low-level keyboard hook, taskbar app bar
 * state, finding and showing windows, extracting and freeing icons, querying memory status and
 * reading access token information. There is no logic here. Callers must fill structures correctly
 * and release any handles they receive.
 */
using System;
using System.Runtime.InteropServices;

namespace Zaltefen.Global
{
    public class Win32
    {
        #region Keyboard hook

        public const int WH_KEYBOARD_LL = 13;
        public const int WM_KEYDOWN = 0x0100;
        public const int WM_KEYUP = 0x0101;
        public const int WM_SYSKEYDOWN = 0x0104;
        public const int WM_SYSKEYUP = 0x0105;

        /// <summary>
        /// The delegate passed to SetWindowsHookEx must stay referenced for as long as the hook is
        /// installed, or the garbage collector can reclaim it while native code still calls it.
        /// </summary>
        public delegate int KeyboardProcDelegate(int nCode, int wParam, ref KEYBOARDHOOKSTRUCT lParam);

        /// <summary>
        /// Sequential layout keeps the field order the native keyboard hook structure expects.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct KEYBOARDHOOKSTRUCT
        {
            public int vkCode;
            public int scanCode;
            public int flags;
            public int time;
            public int dwExtraInfo;
        }

        /// <summary>
        /// Returns the hook handle, or 0 on failure. That handle is what UnhookWindowsHookEx and
        /// CallNextHookEx take.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SetWindowsHookEx(int idHook, KeyboardProcDelegate lpfn, IntPtr hMod, int dwThreadId);

        [DllImport("user32.dll")]
        public static extern int UnhookWindowsHookEx(int hHook);

        /// <summary>
        /// Passes the event on to later hooks in the chain.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int CallNextHookEx(int hHook, int nCode, int wParam, ref KEYBOARDHOOKSTRUCT lParam);

        /// <summary>
        /// The high bit is set, making the short negative, while the key is down. The low bit
        /// reflects the toggle state.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern short GetKeyState(int nVirtKey);

        #endregion

        #region Windows and taskbar

        /// <summary>
        /// Flag values that can be combined, as returned by ABM_GETSTATE and passed in lParam for
        /// ABM_SETSTATE.
        /// </summary>
        public enum AppBarStates
        {
            AutoHide = 0x01,
            AlwaysOnTop = 0x02
        }

        public const int ABM_GETSTATE = 0x04;
        public const int ABM_SETSTATE = 0x0A;

        /// <summary>
        /// cbSize must be set to the marshalled size of this structure before it is passed to
        /// SHAppBarMessage.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct APPBARDATA
        {
            public int cbSize;
            public IntPtr hWnd;
            public uint uCallbackMessage;
            public uint uEdge;
            public RECT rc;
            public IntPtr lParam;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }

        [DllImport("shell32.dll")]
        public static extern IntPtr SHAppBarMessage(int dwMessage, ref APPBARDATA pData);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        public static extern int ShowWindow(int hwnd, int nCmdShow);

        #endregion

        #region Icons

        /// <summary>
        /// Each handle written into the arrays must later be released with DestroyIcon.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern uint ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, uint nIcons);

        [DllImport("user32.dll")]
        public static extern bool DestroyIcon(IntPtr hIcon);

        #endregion

        #region System information

        /// <summary>
        /// Declared as a class so it marshals by reference. dwLength is preset to the structure
        /// size, which GlobalMemoryStatusEx requires.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class MEMORYSTATUSEX
        {
            public uint dwLength = (uint)Marshal.SizeOf(typeof(MEMORYSTATUSEX));
            public uint dwMemoryLoad;
            public ulong ullTotalPhys;
            public ulong ullAvailPhys;
            public ulong ullTotalPageFile;
            public ulong ullAvailPageFile;
            public ulong ullTotalVirtual;
            public ulong ullAvailVirtual;
            public ulong ullAvailExtendedVirtual;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GlobalMemoryStatusEx([In, Out] MEMORYSTATUSEX lpBuffer);

        /// <summary>
        /// Numbering starts at 1 and continues implicitly, so inserting or reordering members would
        /// shift every value passed to GetTokenInformation.
        /// </summary>
        public enum TokenInformationClass
        {
            TokenUser = 1,
            TokenGroups,
            TokenPrivileges,
            TokenOwner,
            TokenPrimaryGroup,
            TokenDefaultDacl,
            TokenSource,
            TokenType,
            TokenImpersonationLevel,
            TokenStatistics,
            TokenRestrictedSids,
            TokenSessionId,
            TokenGroupsAndPrivileges,
            TokenSessionReference,
            TokenSandBoxInert,
            TokenAuditPolicy,
            TokenOrigin,
            TokenElevationType,
            TokenLinkedToken,
            TokenElevation
        }

        public enum TokenElevationType
        {
            TokenElevationTypeDefault = 1,
            TokenElevationTypeFull,
            TokenElevationTypeLimited
        }

        /// <summary>
        /// ReturnLength reports the number of bytes written, or the size needed when the buffer is
        /// too small.
        /// </summary>
        [DllImport("advapi32.dll", SetLastError = true)]
        public static extern bool GetTokenInformation(IntPtr TokenHandle, TokenInformationClass TokenInformationClass, IntPtr TokenInformation, int TokenInformationLength, out int ReturnLength);

        #endregion
    }
}
