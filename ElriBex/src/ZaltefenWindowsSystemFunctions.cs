/*
 * Reads Windows shell and system state for the app: a file's icon, a process owner through WMI,
 * and the taskbar auto-hide state. Both taskbar methods build their SHAppBarMessage data through
 * CreateTaskbarData.
 */
using System;
using System.Drawing;
using System.Management;
using System.Runtime.InteropServices;
using Zaltefen.Global;

namespace ElriBex
{
    public static class ZaltefenWindowsSystemFunctions
    {
        public static Icon GetFileIcon(string path, bool largeIcon)
        {
            IntPtr[] large = new IntPtr[1];
            IntPtr[] small = new IntPtr[1];
            // Asks for one icon at index 0 in each size; a return of 0 means nothing was
            // extracted, so the caller gets null.
            if (Win32.ExtractIconEx(path, 0, large, small, 1) == 0)
            {
                return null;
            }

            IntPtr handle = largeIcon ? large[0] : small[0];
            // Clone gives an Icon that owns its own copy, which is why both native handles can be
            // destroyed right after. A zero handle for the requested size yields null.
            Icon icon = handle == IntPtr.Zero ? null : (Icon)Icon.FromHandle(handle).Clone();
            Win32.DestroyIcon(large[0]);
            Win32.DestroyIcon(small[0]);
            return icon;
        }

        public static string GetProcessOwner(int processId)
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * From Win32_Process Where ProcessID = " + processId))
            {
                foreach (ManagementObject process in searcher.Get())
                {
                    string[] owner = new string[2];
                    // GetOwner returns 0 on success and fills the user at index 0 and the domain
                    // at index 1, joined as domain, backslash, user. With no match or no success
                    // the method returns null.
                    if (Convert.ToInt32(process.InvokeMethod("GetOwner", owner)) == 0)
                    {
                        return owner[1] + "\\" + owner[0];
                    }
                }
            }
            return null;
        }

        public static Win32.AppBarStates GetTaskbarState()
        {
            Win32.APPBARDATA data = CreateTaskbarData();
            return (Win32.AppBarStates)Win32.SHAppBarMessage(Win32.ABM_GETSTATE, ref data).ToInt32();
        }

        public static void SetTaskbarState(Win32.AppBarStates state)
        {
            Win32.APPBARDATA data = CreateTaskbarData();
            data.lParam = (IntPtr)state;
            Win32.SHAppBarMessage(Win32.ABM_SETSTATE, ref data);
        }

        private static Win32.APPBARDATA CreateTaskbarData()
        {
            Win32.APPBARDATA data = new Win32.APPBARDATA();
            // SHAppBarMessage needs cbSize set. Messages target the Shell_TrayWnd window, the
            // taskbar.
            data.cbSize = Marshal.SizeOf(typeof(Win32.APPBARDATA));
            data.hWnd = (IntPtr)Win32.FindWindow("Shell_TrayWnd", null);
            return data;
        }
    }
}
