/*
 * Gathers facts about the Windows machine and the running app, and offers desktop-wide controls
 * such as a keyboard hook, taskbar hiding and a single-instance check. Hardware and OS values are
 * read once, on the first read of any of the static properties, by CheckEnvironment, and are then
 * served from private fields. Before calling the startup, stats or output-directory methods,
 * callers must set AppName and AppCurrent, plus AppVersion or AppGuid where CheckRequiredVariables
 * asks for them; otherwise it throws. All keyboard intercepts share one low-level hook: the first
 * AddKeyboardIntercept installs it, KeyboardInterceptingProc matches each key event against the
 * registered key strings, and removing the last intercept unhooks it. The startup log is written
 * into the directory cached by GetDefaultOutputFileDirectory, so that method has to run before any
 * startup logging.
 */
using IWshRuntimeLibrary;
using Microsoft.Win32;
using Zaltefen.Global;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using Screen = System.Windows.Forms.Screen;

namespace ElriBex
{
    /// <summary>
    /// Holds only static members, so all state below is shared by the whole process. Every caller
    /// sees the same intercepts, the same mutex and the same cached machine facts.
    /// </summary>
    public class ZaltefenWindowsEnvironment : ZaltefenBaseClass
    {
        #region member vars

        /// <summary>
        /// Other products, or older variants of this one, that CheckForOtherOpenInstances offers to
        /// close at startup. Only entries whose IDisGUID is set are checked, and an entry whose ID
        /// equals AppGuid is skipped.
        /// </summary>
        public static List<InstalledApp> AltApps = new List<InstalledApp>();
        /// <summary>
        /// The WPF application object. CheckForOtherOpenInstances and GetDefaultOutputFileDirectory
        /// call Shutdown on it, and CheckRequiredVariables throws if it is null.
        /// </summary>
        public static System.Windows.Application AppCurrent;
        /// <summary>
        /// Base of the named single-instance mutex; UserGuid, when set, is appended after a dash.
        /// </summary>
        public static String AppGuid;
        public static String AppName;

        /// <summary>
        /// Set at the end of CheckEnvironment. Every property getter tests it, so the WMI, drive
        /// and memory queries run once per process.
        /// </summary>
        public static bool EnvironmentChecked = false;

        /// <summary>
        /// Mutex names from earlier releases. They are probed only when the current mutex was free,
        /// so an instance of an older build is also treated as already running.
        /// </summary>
        public static List<String> OldAppGuids = new List<String>();

        public static String AppVersion;
        /// <summary>
        /// Turns StartupLogWriteLine and LogInfoAboutOtherOpenInstances on or off. When true, the
        /// startup checks also require AppGuid.
        /// </summary>
        public static bool LogStartup = false;
        /// <summary>
        /// Optional suffix added to every mutex name, so each user gets a separate single-instance
        /// scope; e.g. AppGuid "abc" with UserGuid "u1" gives mutex "Global\{abc-u1}".
        /// </summary>
        public static String UserGuid;

        /// <summary>
        /// Held for the life of the process once this instance wins the single-instance check. The
        /// static reference keeps the mutex open, so later launches see it as taken.
        /// </summary>
        private static Mutex AppMutex = null;
        /// <summary>
        /// Cache filled by the first successful GetDefaultOutputFileDirectory call and also read by
        /// GetStartupLogLocation; it stays null until that call has run.
        /// </summary>
        private static String DefaultOutputFileDirectory;
        /// <summary>
        /// Hook handle returned by SetWindowsHookEx and passed to UnhookWindowsHookEx. Zero means
        /// no hook is installed.
        /// </summary>
        private static int KeyboardInterceptingId = 0;
        /// <summary>
        /// Path of startup.log, computed once by GetStartupLogLocation and reused afterwards.
        /// </summary>
        private static String StartupLogFilePath = null;
        /// <summary>
        /// Three states: null means the taskbar was not hidden by ShowTaskbar; true or false
        /// records whether auto-hide was already on before hiding, so showing it again can restore
        /// the earlier mode.
        /// </summary>
        private static bool? WasTaskbarAlreadyAutoHidden;

        /// <summary>
        /// Keeps the hook delegate referenced from a static field. Without it, the garbage
        /// collector could reclaim the delegate while native code still calls through it.
        /// </summary>
        private static Win32.KeyboardProcDelegate KeyboardInterceptCallbackInstance;
        /// <summary>
        /// Maps an uppercased key string such as "CONTROL+C" to its callback. The callback may be
        /// null, in which case the keys are only swallowed.
        /// </summary>
        private static Dictionary<String, KeyboardInterceptCallback> KeyboardIntercepts;
        /// <summary>
        /// Flat list of every key named by any intercept, with duplicates kept. The hook checks it
        /// first, so only keys listed here go on to the dictionary lookup.
        /// </summary>
        private static List<Keys> KeyboardInterceptsList;

        #endregion member vars

        #region public things

        /// <summary>
        /// Numeric values are cast to int and sent as "cputype" by GetUpdateStats. CheckEnvironment
        /// always assigns X86.
        /// </summary>
        public enum CpuTypes
        {
            MC680x0 = 6,
            X86 = 7,
            MC98000 = 10,
            HPPA = 11,
            ARM = 12,
            MC88000 = 13,
            SPARC = 14,
            I860 = 15,
            POWERPC = 18,
        }

        /// <summary>
        /// Declared in release order; CheckOsVersionMeetsMinimum maps each entry to a major/minor
        /// pair instead of using these ordinals.
        /// </summary>
        public enum WindowsVersions
        {
            TwoThousand = 0,
            XP = 1,
            Vista = 2,
            Seven = 3,
            Eight = 4,
            EightPointOne = 5,
            Ten = 6
        };

        /// <summary>
        /// Chooses which extra fields CheckRequiredVariables demands: General needs only AppName
        /// and AppCurrent, GenerateStats also needs AppVersion, and Startup also needs AppGuid when
        /// LogStartup is on.
        /// </summary>
        private enum CheckVariablesReasonType { General, GenerateStats, Startup }

        /// <summary>
        /// Receives the matched key plus any modifiers that were held, in the order the hook
        /// collected them.
        /// </summary>
        public delegate void KeyboardInterceptCallback(List<Keys> keys);

        public enum TaskbarPosition
        {
            Bottom = 0,
            Left = 1,
            Top = 2,
            Right = 3
        }

        /// <summary>
        /// Stays -1 when no drive root matches the current directory or the free space reads as
        /// zero, so -1 means the value is unknown.
        /// </summary>
        private static double _AvailableDriveCapacity = -1;

        private static uint _CpuSpeed;
        private static CpuTypes _CpuType;
        private static string _CurrentDirectory;
        /// <summary>
        /// Same -1 convention as _AvailableDriveCapacity: -1 means no matching drive was found.
        /// </summary>
        private static double _DriveCapacity = -1;
        private static bool _Is64BitOs;
        private static bool _Is64BitProcess;
        private static double _Memory;
        private static int _NumberOfProcessorCores = 0;
        private static OperatingSystem _OsVersion;
        private static string _RegisteredOrganization;
        /// <summary>
        /// Empty rather than null when WMI gives nothing, so the "manufacturer model" strings built
        /// later never contain the text "null".
        /// </summary>
        private static string _SystemManufacturer = "";
        private static string _SystemModel = "";

        /// <summary>
        /// Values match the WMI Win32_Battery BatteryStatus codes. The underlying type is ushort
        /// because GetBatteryStatusAndLevel casts the boxed WMI value straight to this enum.
        /// </summary>
        public enum BatteryStatuses : ushort
        {
            Unknown = 0,
            Discharging = 1,
            AcConnected = 2,
            FullyCharged = 3,
            Low = 4,
            Critical = 5,
            Charging = 6,
            ChargingAndHigh = 7,
            ChargingAndLow = 8,
            ChargingAndCritical = 9,
            Undefined = 10,
            PartiallyCharged = 11
        }

        /// <summary>
        /// Gets the available capacity in gigabytes.
        /// </summary>
        /// <value>The available drive capacity.</value>
        public static double AvailableDriveCapacity
        {
            // Like every lazy property here, the first read triggers the full CheckEnvironment
            // pass, so even a cheap property can cost WMI queries on first use.
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _AvailableDriveCapacity;
            }
        }

        /// <summary>
        /// Gets the cpu speed.
        /// </summary>
        /// <value>The cpu speed.</value>
        public static uint CpuSpeed
        {
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _CpuSpeed;
            }
        }

        /// <summary>
        /// Gets the type of the cpu.
        /// </summary>
        /// <value>The type of the cpu.</value>
        public static CpuTypes CpuType
        {
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _CpuType;
            }
        }

        /// <summary>
        /// Gets the current directory for the executing process
        /// </summary>
        /// <value>The current directory.</value>
        public static String CurrentDirectory
        {
            // Gives AppDomain.BaseDirectory, the folder the app was loaded from, not the process
            // working directory; CheckEnvironment also uses it to pick the drive.
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _CurrentDirectory;
            }
        }

        /// <summary>
        /// Gets the size of the drive (in GB)
        /// </summary>
        /// <value>The size of the drive.</value>
        public static double DriveCapacity
        {
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _DriveCapacity;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this <see cref="ZaltefenWindowsEnvironment"/> is containing 64 bit operating system.
        /// </summary>
        /// <value><c>true</c> if is 64 bit OS; otherwise, <c>false</c>.</value>
        public static bool Is64BitOs
        {
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _Is64BitOs;
            }
        }

        public static bool Is64BitProcess
        {
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _Is64BitProcess;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this device is in tablet mode.
        /// </summary>
        /// <value>A value indicating whether this device is in tablet mode.</value>
        public static bool IsInTabletMode
        {
            // Not cached: each read goes back to the registry, so it follows changes while the app
            // runs.
            get { return CheckTabletMode(); }
        }

        /// <summary>
        /// Gets the amount of Ram on the device (in GB)
        /// </summary>
        /// <value>The memory.</value>
        public static double Memory
        {
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _Memory;
            }
        }

        /// <summary>
        /// Gets the number of cpu cores on processor.
        /// </summary>
        /// <value>The number of processor cores.</value>
        public static int NumberOfProcessorCores
        {
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _NumberOfProcessorCores;
            }
        }

        /// <summary>
        /// Gets the version of the OS.  Use OperatingSystem.Platform to determine 64bit (Win32NT) or 32bit (Win32Windows)
        /// </summary>
        /// <value>The OS version.</value>
        public static OperatingSystem OsVersion
        {
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _OsVersion;
            }
        }

        /// <summary>
        /// Gets the os version description.
        /// </summary>
        /// <value>The os version description.</value>
        public static string OsVersionDescription
        {
            get
            {
                // Decodes the major.minor pair; e.g. 6.1 gives "Windows 7" and 6.3 gives "Windows
                // 8.1". Every major version of 10 reads as "Windows 10", and any unlisted pair
                // gives "Unknown".
                switch (OsVersion.Version.Major)
                {
                    case 5:
                        switch (OsVersion.Version.Minor)
                        {
                            case 0:
                                return "Windows 2000";

                            case 1:
                                return "Windows XP";

                            default:
                                return "Unknown";
                        }

                    case 6:
                        switch (OsVersion.Version.Minor)
                        {
                            case 0:
                                return "Windows Vista";

                            case 1:
                                return "Windows 7";

                            case 2:
                                return "Windows 8";

                            case 3:
                                return "Windows 8.1";

                            default:
                                return "Unknown";
                        }

                    case 10:
                        return "Windows 10";

                    default:
                        return "Unknown";
                }
            }
        }

        /// <summary>
        /// Gets the registered organization.
        /// </summary>
        /// <value>The registered organization.</value>
        public static String RegisteredOrganization
        {
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _RegisteredOrganization;
            }
        }

        /// <summary>
        /// Gets the manufacturer of the device.
        /// </summary>
        /// <value>The system manufacturer.</value>
        public static String SystemManufacturer
        {
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _SystemManufacturer;
            }
        }

        /// <summary>
        /// Gets the model of the device.
        /// </summary>
        /// <value>The system model.</value>
        public static String SystemModel
        {
            get
            {
                if (!EnvironmentChecked)
                {
                    CheckEnvironment();
                }
                return _SystemModel;
            }
        }

        /// <summary>
        /// Adds an intercept by registering a callback for keydown.  Multiple Keys supported.
        /// </summary>
        /// <param name="keys">The keys.</param>
        public static void AddKeyboardIntercept(params Keys[] keys)
        {
            AddKeyboardIntercept(null, keys);
        }

        /// <summary>
        /// Adds a keyboard intercept.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="keys">The keys.</param>
        public static void AddKeyboardIntercept(KeyboardInterceptCallback callback, params Keys[] keys)
        {
            // An empty call adds nothing and does not install the hook.
            if (keys == null || keys.Length == 0)
            {
                return;
            }

            // The first intercept creates both collections and installs the global hook.
            // ClearKeyboardIntercepts sets them back to null, so the next Add goes through this
            // path again.
            if (KeyboardIntercepts == null)
            {
                KeyboardIntercepts = new Dictionary<string, KeyboardInterceptCallback>();
                KeyboardInterceptsList = new List<Keys>();
                EnableKeyboardIntercepting(true);
            }

            // Builds the lookup key in the order the caller gave, e.g. (Keys.Control, Keys.C)
            // gives "CONTROL+C". The hook builds its string by putting held modifiers in front of
            // the pressed key, so the order given here must match that order for the entry ever to
            // be hit.
            String keyStr = keys[0].ToString().ToUpper();
            for (int i = 1; i < keys.Length; i++)
            {
                keyStr += "+" + keys[i].ToString().ToUpper();
            }

            // Registering the same combination again replaces its callback. The old copies of its
            // keys are removed from the flat list first, so the list does not grow on each repeat.
            if (KeyboardIntercepts.ContainsKey(keyStr))
            {
                KeyboardIntercepts.Remove(keyStr);
                foreach (Keys key in keys)
                {
                    KeyboardInterceptsList.Remove(key);
                }
            }

            // Each key is added to the flat list once per intercept; e.g. "F1" plus "CONTROL+F1"
            // leaves F1 in the list twice, so removing one intercept does not stop the other from
            // matching.
            KeyboardIntercepts.Add(keyStr, callback);
            foreach (Keys key in keys)
            {
                KeyboardInterceptsList.Add(key);
            }
        }

        /// <summary>
        /// Checks the display sizes for min/max of all screens, taskbar position, and taskbar size.
        /// </summary>
        /// <param name="maxScreenTop">The maximum screen top.</param>
        /// <param name="maxScreenBottom">The maximum screen bottom.</param>
        /// <param name="maxScreenLeft">The maximum screen left.</param>
        /// <param name="maxScreenRight">The maximum screen right.</param>
        /// <param name="taskbarPosition">The taskbar position.</param>
        /// <param name="taskbarSize">Size of the taskbar.</param>
        public static void CheckDisplaySizes(out double maxScreenTop, out double maxScreenBottom, out double maxScreenLeft, out double maxScreenRight, out TaskbarPosition taskbarPosition, out double taskbarSize)
        {
            int displayCount = 0;
            CheckDisplaySizes(out maxScreenTop, out maxScreenBottom, out maxScreenLeft, out maxScreenRight, out taskbarPosition, out taskbarSize, out displayCount);
        }

        /// <summary>
        /// Checks the display sizes for min/max of all screens, taskbar position, and taskbar size.
        /// </summary>
        /// <param name="maxScreenTop">The maximum screen top.</param>
        /// <param name="maxScreenBottom">The maximum screen bottom.</param>
        /// <param name="maxScreenLeft">The maximum screen left.</param>
        /// <param name="maxScreenRight">The maximum screen right.</param>
        /// <param name="taskbarPosition">The taskbar position.</param>
        /// <param name="taskbarSize">Size of the taskbar.</param>
        /// <param name="displayCount">The display count (how many monitors detected).</param>
        public static void CheckDisplaySizes(out double maxScreenTop, out double maxScreenBottom, out double maxScreenLeft, out double maxScreenRight, out TaskbarPosition taskbarPosition, out double taskbarSize, out int displayCount)
        {
            // All four extremes start at 0, so the result is the bounding box of every screen
            // joined with the origin. E.g. a 1920x1080 primary at (0,0) and a 1280x1024 screen on
            // its left give top 0, bottom 1080, left -1280, right 1920.
            double tempMaxScreenTop = 0;
            double tempMaxScreenBottom = 0;
            double tempMaxScreenLeft = 0;
            double tempMaxScreenRight = 0;

            var screens = Screen.AllScreens.ToList();
            displayCount = screens.Count;
            foreach (var s in screens)
            {
                if (s.Bounds.Top < tempMaxScreenTop)
                {
                    tempMaxScreenTop = s.Bounds.Top;
                }
                if (s.Bounds.Bottom > tempMaxScreenBottom)
                {
                    tempMaxScreenBottom = s.Bounds.Bottom;
                }
                if (s.Bounds.Left < tempMaxScreenLeft)
                {
                    tempMaxScreenLeft = s.Bounds.Left;
                }
                if (s.Bounds.Right > tempMaxScreenRight)
                {
                    tempMaxScreenRight = s.Bounds.Right;
                }
            }

            maxScreenTop = tempMaxScreenTop;
            maxScreenBottom = tempMaxScreenBottom;
            maxScreenLeft = tempMaxScreenLeft;
            maxScreenRight = tempMaxScreenRight;

            // Only the primary screen is checked. The side where its working area differs from its
            // bounds is taken as the taskbar edge, tested in the order left, top, right, with
            // bottom as the fallback.
            TaskbarPosition tempTaskbarPosition = TaskbarPosition.Bottom;
            double tempTaskbarSize = 0;
            if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Left != System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Left)
            {
                tempTaskbarPosition = TaskbarPosition.Left;
            }
            else if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Top != System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Top)
            {
                tempTaskbarPosition = TaskbarPosition.Top;
            }
            else if (System.Windows.Forms.Screen.PrimaryScreen.Bounds.Right != System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Right)
            {
                tempTaskbarPosition = TaskbarPosition.Right;
            }

            // Size is the space the working area gives up, e.g. bounds height 1080 with working
            // height 1040 gives 40. A taskbar that takes no space reports Bottom with size 0.
            if (tempTaskbarPosition == TaskbarPosition.Bottom || tempTaskbarPosition == TaskbarPosition.Top)
            {
                tempTaskbarSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            }
            else
            {
                tempTaskbarSize = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width - System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
            }
            taskbarPosition = tempTaskbarPosition;
            taskbarSize = tempTaskbarSize;
        }

        /// <summary>
        /// Checks the environment vars (OS, processor(s), ram, etc).
        /// </summary>
        private static void CheckEnvironment()
        {
            // Returns early when already checked, so calling it directly after any property read
            // is cheap.
            if (EnvironmentChecked)
            {
                return;
            }

            // Each group of queries has its own try, so one failing source leaves only its own
            // fields at their defaults and the rest are still filled.
            try
            {
                _OsVersion = Environment.OSVersion;
                _Is64BitOs = Environment.Is64BitOperatingSystem;
                _Is64BitProcess = Environment.Is64BitProcess;
                _NumberOfProcessorCores = Environment.ProcessorCount;
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unable to retrieve OS info (version, bitness, processor cores).  Exception: " + ex.Message);
            }

            try
            {
                _CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unable to retrieve OS info (current directory).  Exception: " + ex.Message);
            }

            try
            {
                ManagementClass mos = new ManagementClass("Win32_Processor");
                if (mos != null)
                {
                    // Only the first processor instance is read; the loop breaks after it whether
                    // or not the read worked.
                    foreach (ManagementObject queryObj in mos.GetInstances())
                    {
                        try
                        {
                            _CpuSpeed = (uint)queryObj["CurrentClockSpeed"];
                            break;
                        }
                        catch (Exception ex)
                        {
                            ZaltefenCommonLogger.WriteLine("Exception getting cpu speed: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                            break;
                        }
                    }
                    mos.Dispose();
                }
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unable to retrieve OS info (cpu speed).  Exception: " + ex.Message);
            }

            try
            {
                ManagementClass mos = new ManagementClass("Win32_ComputerSystem");
                if (mos != null)
                {
                    // The manufacturer and model come from the first instance only; the break sits
                    // in the model block, so a failed manufacturer read still lets the model be
                    // tried.
                    foreach (ManagementObject queryObj in mos.GetInstances())
                    {
                        try
                        {
                            _SystemManufacturer = queryObj["Manufacturer"].ToString();
                        }
                        catch (Exception ex)
                        {
                            ZaltefenCommonLogger.WriteLine("Exception getting system manufacturer: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                        }
                        try
                        {
                            _SystemModel = queryObj["Model"].ToString();
                            break;
                        }
                        catch (Exception ex)
                        {
                            ZaltefenCommonLogger.WriteLine("Exception getting system model: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                            break;
                        }
                    }
                    mos.Dispose();
                }
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unable to retrieve OS info (manufacturer/model).  Exception: " + ex.Message);
            }

            // Always set to X86 here, with no query behind it.
            _CpuType = CpuTypes.X86;

            // Picks the drive whose root, such as "C:\", is contained case-insensitively in the
            // base directory. E.g. a base directory of "C:\Program Files\App\" matches drive
            // "C:\", whose sizes are then stored.
            if (!String.IsNullOrEmpty(_CurrentDirectory))
            {
                DriveInfo[] dinfos = DriveInfo.GetDrives();
                foreach (var dinfo in dinfos)
                {
                    if (!String.IsNullOrEmpty(dinfo.Name) && _CurrentDirectory.ToLower().Contains(dinfo.Name.ToLower()))
                    {
                        long totalSize = dinfo.TotalSize;
                        if (totalSize > 0)
                        {
                            // Uses decimal gigabytes: 500,107,862,016 bytes gives about 500.1.
                            _DriveCapacity = totalSize / 1e+9;  // gb
                        }
                        long availableSize = dinfo.TotalFreeSpace;
                        if (availableSize > 0)
                        {
                            _AvailableDriveCapacity = availableSize / 1e+9;  // gb
                        }
                    }
                }
            }

            try
            {
                _RegisteredOrganization = ZaltefenWindowsRegistry.Read(RegistryRootKeys.HKEY_LOCAL_MACHINE, "SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion", "RegisteredOrganization");
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unable to retrieve OS info (registered organization).  Exception: " + ex.Message);
            }

            try
            {
                Win32.MEMORYSTATUSEX memStatus = new Win32.MEMORYSTATUSEX();
                // Memory uses binary gigabytes, unlike the drive values: 17,179,869,184 bytes
                // divided by 1024 three times gives 16.0.
                if (Win32.GlobalMemoryStatusEx(memStatus))
                {
                    ulong totalMemLong = memStatus.ullTotalPhys;
                    _Memory = totalMemLong / 1024.0 / 1024.0 / 1024.0;
                }
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unable to retrieve OS info (memory).  Exception: " + ex.Message);
            }

            // Set even if some queries failed, so failed values are not retried later in the
            // process.
            EnvironmentChecked = true;
        }

        /// <summary>
        /// Checks for other instances of this process and enumerates the OldAppGuids.  If any are running, return true.
        /// </summary>
        /// <returns><c>true</c> if other instances of this process are running, <c>false</c> otherwise.</returns>
        public static bool CheckForOtherOpenInstances()
        {
            // CheckRequiredVariables throws on missing settings, so AppName and AppCurrent must be
            // set before this is called.
            if (!CheckRequiredVariables(CheckVariablesReasonType.Startup))
            {
                return false;
            }

            // Alternate products are handled first. If the user refuses to close one, the whole
            // startup is cancelled before this app's own mutex is created.
            if (AltApps != null && AltApps.Count > 0)
            {
                StartupLogWriteLine("   checking for alternate variants (and previous versions of products)");

                bool cancel = false;
                foreach (var app in AltApps)
                {
                    if (app.IDisGUID)
                    {
                        string altAppId = app.ID;
                        if (altAppId != AppGuid)
                        {
                            if (!String.IsNullOrEmpty(UserGuid))
                            {
                                altAppId += "-" + UserGuid;
                            }
                            bool createdAlt = false;

                            // Doubled braces are literal braces, so ID "x" gives "Global\{x}". The
                            // Global prefix makes the name visible across sessions, and the rule
                            // below grants Everyone full access so processes of other users or at
                            // other elevation levels can open the same mutex.
                            string altMutexId = String.Format("Global\\{{{0}}}", altAppId);
                            var altMutexAccessRule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
                            var altMutexSecurity = new MutexSecurity();
                            altMutexSecurity.AddAccessRule(altMutexAccessRule);

                            var altMutex = new Mutex(false, altMutexId, out createdAlt, altMutexSecurity);
                            // A zero timeout makes WaitOne a non-blocking test: false means
                            // another process holds the mutex, so that product is taken to be
                            // running.
                            if (!altMutex.WaitOne(TimeSpan.Zero, false))
                            {
                                StartupLogWriteLine("   found another instance (alt mutex)");
                                var mbResult = System.Windows.MessageBox.Show("Opening " + AppName + " will close " + app.Name + ".  Are you sure you would like to open " + AppName + "?",
                                                                "Close " + app.Name + "?",
                                                                MessageBoxButton.OKCancel,
                                                                MessageBoxImage.Question,
                                                                MessageBoxResult.Cancel);
                                // On OK, every process whose name matches the alternate product is
                                // killed without further prompting.
                                if (mbResult == MessageBoxResult.OK)
                                {
                                    var prevInstances = Process.GetProcessesByName(app.ProcessName);
                                    foreach (var curproc in prevInstances)
                                    {
                                        curproc.Kill();
                                    }
                                }
                                else
                                {
                                    cancel = true;
                                    LogInfoAboutOtherOpenInstances(altMutex);
                                    break;
                                }
                            }
                            altMutex.Close();
                            altMutex = null;
                        }
                    }
                }

                // Cancelling shuts down this app and reports true, the same answer callers get
                // when a duplicate instance is found.
                if (cancel)
                {
                    AppCurrent.Shutdown();
                    return true;
                }
            }

            bool foundExisting = false;
            StartupLogWriteLine("Checking for other open instances of " + AppName);
            StartupLogWriteLine("   appGuid: " + AppGuid);
            StartupLogWriteLine("   userGuid: " + UserGuid);

            string currentMutexId = AppGuid;
            if (!String.IsNullOrEmpty(UserGuid))
            {
                currentMutexId += "-" + UserGuid;
            }

            string mutexId = String.Format("Global\\{{{0}}}", currentMutexId);
            StartupLogWriteLine("   mutexId: " + mutexId);
            bool createdNew = false;

            var mutexAccessRule = new MutexAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), MutexRights.FullControl, AccessControlType.Allow);
            var mutexSecurity = new MutexSecurity();
            mutexSecurity.AddAccessRule(mutexAccessRule);

            // Created unowned, then claimed with a zero-wait WaitOne. A successful claim is kept
            // for the life of the process through AppMutex, and that held mutex is what later
            // launches detect.
            AppMutex = new Mutex(false, mutexId, out createdNew, mutexSecurity);
            StartupLogWriteLine("   created new mutex: " + createdNew);

            if (!AppMutex.WaitOne(TimeSpan.Zero, false))
            {
                StartupLogWriteLine("   found another instance");
                foundExisting = true;
                // Runs before the branch below, so when the current mutex is taken the old GUIDs
                // are never probed.
                LogInfoAboutOtherOpenInstances(AppMutex);
            }
            else if (OldAppGuids != null && OldAppGuids.Count > 0)
            {
                StartupLogWriteLine("   checking for instances using older app guids");
                foreach (string oldAppGuid in OldAppGuids)
                {
                    // Old names are used without the Global prefix or UserGuid, so they only match
                    // mutexes created under those exact legacy names.
                    Mutex oldMutex = new Mutex(true, oldAppGuid);
                    if (!oldMutex.WaitOne(TimeSpan.Zero, false))
                    {
                        StartupLogWriteLine("   found another instance (old mutex)");
                        foundExisting = true;
                        LogInfoAboutOtherOpenInstances(oldMutex);
                        break;
                    }
                }
            }

            // The launch arguments are handed to the running instance before this one shuts down,
            // so a second launch can pass its work to the first.
            if (foundExisting)
            {
                var commandLineArgs = Environment.GetCommandLineArgs();
                ZaltefenSettings.PassCommandLineArgsToSingleInstance(commandLineArgs);
                AppCurrent.Shutdown();
                return true;
            }
            else
            {
                StartupLogWriteLine("   no other open instances found");
            }

            return false;
        }

        /// <summary>
        /// Determines whether the current windows user is an admin.
        /// </summary>
        /// <returns><c>true</c> if [is user admin] [the specified window]; otherwise, <c>false</c>.</returns>
        public static bool CheckIsUserAdmin()
        {
            bool isAdmin = false;

            WindowsIdentity identity = null;
            try
            {
                // When the current identity cannot be read, the method returns false and the token
                // checks below are skipped.
                identity = WindowsIdentity.GetCurrent();
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [SQWPF] Unable to check if user is admin, cannot get current user.  Exception: " + ex.Message);
                return false;
            }

            try
            {
                var principal = new WindowsPrincipal(identity);
                isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException uax)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [SQWPF] Unable to check if user is admin.  UAC Exception: " + uax.Message);
                isAdmin = false;
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [SQWPF] Unable to check if user is admin.  Exception: " + ex.Message);
                isAdmin = false;
            }

            // When the role check says no on Vista or later, the token's elevation type is read.
            // This covers accounts in the Administrators group whose process was started without
            // elevation.
            if (!isAdmin && CheckOsVersionMeetsMinimum(WindowsVersions.Vista))
            {
                // The buffer is one int wide because TokenElevationType comes back as a single
                // 32-bit value, read below with ReadInt32.
                int tokenInfLength = Marshal.SizeOf(typeof(int));
                IntPtr tokenInformation = Marshal.AllocHGlobal(tokenInfLength);

                try
                {
                    IntPtr tkn = identity.Token;
                    var result = Win32.GetTokenInformation(tkn, Win32.TokenInformationClass.TokenElevationType, tokenInformation, tokenInfLength, out tokenInfLength);
                    // A failed call throws from inside this try; the catch logs it and sets the
                    // result to false, so the caller never sees the exception.
                    if (!result)
                    {
                        Exception exception = Marshal.GetExceptionForHR(Marshal.GetHRForLastWin32Error());
                        throw new InvalidOperationException("Couldn't get token information", exception);
                    }

                    Win32.TokenElevationType elevationType = (Win32.TokenElevationType)Marshal.ReadInt32(tokenInformation);

                    switch (elevationType)
                    {
                        case Win32.TokenElevationType.TokenElevationTypeDefault:
                            // User is not using a split token, so they cannot elevate.
                            isAdmin = false;
                            break;

                        case Win32.TokenElevationType.TokenElevationTypeFull:
                            // User has a split token, and the process is running elevated.
                            isAdmin = true;
                            break;

                        // A limited split token also counts as admin here, so the result means
                        // "the user can elevate", not "this process is elevated".
                        case Win32.TokenElevationType.TokenElevationTypeLimited:
                            // User has a split token, but the process is not running elevated.
                            isAdmin = true;
                            break;

                        default:
                            isAdmin = false;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    ZaltefenCommonLogger.WriteLine("[UX] [SQWPF] Unable to check if user is admin through token information.  Exception: " + ex.Message);
                    isAdmin = false;
                }

                // Freed after the try/catch so the unmanaged buffer is also released when the
                // token query throws.
                if (tokenInformation != IntPtr.Zero)
                    Marshal.FreeHGlobal(tokenInformation);
            }

            if (identity != null)
            {
                identity.Dispose();
            }

            return isAdmin;
        }

        /// <summary>
        /// Checks the OS version to see if it meets a minimum.  This uses Windows version descriptions.
        /// </summary>
        /// <param name="osVersion">The minimum OS version you need.</param>
        /// <returns>Boolean value indicating whether the OS version meets the required minimum.</returns>
        public static bool CheckOsVersionMeetsMinimum(WindowsVersions osVersion)
        {
            return CheckOsVersionMeetsMinimum(osVersion, null);
        }

        /// <summary>
        /// Checks the OS version to see if it meets a minimum.  This uses Windows version descriptions.
        /// </summary>
        /// <param name="osVersion">The minimum OS version you need.</param>
        /// <param name="servicePackNumber">The minimum service pack version you need.</param>
        /// <returns>Boolean value indicating whether the OS version meets the required minimum.</returns>
        /// <exception cref="System.ArgumentOutOfRangeException">servicePackNumber cannot be less than 1</exception>
        public static bool CheckOsVersionMeetsMinimum(WindowsVersions osVersion, int? servicePackNumber)
        {
            // Zero or negative service packs are rejected; null means the service pack is not
            // checked.
            if (servicePackNumber != null && servicePackNumber < 1)
            {
                throw new ArgumentOutOfRangeException("servicePackNumber cannot be less than 1");
            }

            int majMinReq = 0;
            int minorReq = 0;

            // Converts the named release into its major.minor pair, e.g. Seven becomes 6.1 and Ten
            // becomes 10.0.
            switch (osVersion)
            {
                case WindowsVersions.TwoThousand:
                    majMinReq = 5;
                    minorReq = 0;
                    break;

                case WindowsVersions.XP:
                    majMinReq = 5;
                    minorReq = 1;
                    break;

                case WindowsVersions.Vista:
                    majMinReq = 6;
                    minorReq = 0;
                    break;

                case WindowsVersions.Seven:
                    majMinReq = 6;
                    minorReq = 1;
                    break;

                case WindowsVersions.Eight:
                    majMinReq = 6;
                    minorReq = 2;
                    break;

                case WindowsVersions.EightPointOne:
                    majMinReq = 6;
                    minorReq = 3;
                    break;

                case WindowsVersions.Ten:
                    majMinReq = 10;
                    minorReq = 0;
                    break;
            }

            // A higher major or higher minor passes straight away. The service pack is compared
            // only when major and minor both equal the requirement, so 6.1 meets Vista SP2
            // whatever its service pack.
            if (OsVersion.Version.Major < majMinReq)
            {
                return false;
            }
            else if (OsVersion.Version.Major == majMinReq)
            {
                if (OsVersion.Version.Minor < minorReq)
                {
                    return false;
                }
                else if (OsVersion.Version.Minor == minorReq && servicePackNumber != null)
                {
                    // Strips the words from the service pack text, e.g. "Service Pack 2" becomes
                    // "SERVICE PACK 2" and then "2", which parses to 2. Any text that does not
                    // reduce to a number fails the check.
                    string sp = OsVersion.ServicePack.ToUpper();
                    if (String.IsNullOrEmpty(sp))
                    {
                        return false;
                    }

                    sp = sp.Replace("SERVICE", "");
                    sp = sp.Replace("PACK", "");
                    sp = sp.Trim();

                    int spNum = 0;
                    if (String.IsNullOrEmpty(sp) || !Int32.TryParse(sp, out spNum))
                    {
                        return false;
                    }

                    if (spNum < servicePackNumber)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Checks the required variables for app operation.
        /// </summary>
        /// <param name="reasonType">Type of the reason.</param>
        /// <returns><c>true</c> if required vars are set, <c>false</c> otherwise.</returns>
        /// <exception cref="System.NotImplementedException">
        /// AppName must be set
        /// or
        /// AppCurrent must be set
        /// or
        /// AppVersion must be set
        /// or
        /// AppGuid must be set to log startup
        /// </exception>
        private static bool CheckRequiredVariables(CheckVariablesReasonType reasonType)
        {
            // Missing settings are reported by throwing, not by returning false, so each caller's
            // false branch is never taken.
            if (String.IsNullOrEmpty(AppName))
            {
                throw new NotImplementedException("AppName must be set");
            }

            if (AppCurrent == null)
            {
                throw new NotImplementedException("AppCurrent must be set");
            }

            if (reasonType == CheckVariablesReasonType.GenerateStats && String.IsNullOrEmpty(AppVersion))
            {
                throw new NotImplementedException("AppVersion must be set");
            }

            if (reasonType == CheckVariablesReasonType.Startup && LogStartup && String.IsNullOrEmpty(AppGuid))
            {
                throw new NotImplementedException("AppGuid must be set to log startup");
            }

            return true;
        }

        /// <summary>
        /// Checks if the device is in tablet mode.
        /// </summary>
        /// <returns>A value indicating whether the device is in tablet mode.</returns>
        private static bool CheckTabletMode()
        {
            // Reads HKCU ImmersiveShell\TabletMode. A missing or unparsable value reads as not in
            // tablet mode.
            var registryValue = ZaltefenWindowsRegistry.Read(RegistryRootKeys.HKEY_CURRENT_USER, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\ImmersiveShell", "TabletMode");
            if (String.IsNullOrEmpty(registryValue))
            {
                return false;
            }

            bool isTabletMode = false;

            if (!CalviRioExtendedFunctionality.TryParseBool(registryValue, out isTabletMode))
            {
                return false;
            }

            return isTabletMode;
        }

        /// <summary>
        /// Clears the keyboard intercepts.
        /// </summary>
        public static void ClearKeyboardIntercepts()
        {
            // Nothing to do when no intercepts exist; in particular the hook is not unhooked a
            // second time.
            if (KeyboardIntercepts == null || KeyboardIntercepts.Count == 0)
            {
                return;
            }

            // Both collections are set to null, not just emptied, because AddKeyboardIntercept
            // re-installs the hook only when it finds the dictionary null.
            KeyboardIntercepts.Clear();
            KeyboardIntercepts = null;

            KeyboardInterceptsList.Clear();
            KeyboardInterceptsList = null;

            EnableKeyboardIntercepting(false);
        }

        /// <summary>
        /// Clears the startup log.
        /// </summary>
        public static void ClearStartupLog()
        {
            // Deletion errors, such as a missing file or a null path, are swallowed, so clearing a
            // log that does not exist is harmless.
            if (!CheckRequiredVariables(CheckVariablesReasonType.Startup))
            {
                return;
            }
            try
            {
                System.IO.File.Delete(GetStartupLogLocation());
            }
            catch
            {
            }
        }

        /// <summary>
        /// Allow/Stop user from opening Task Manager using CTRL+ALT+DEl.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public static void EnableCTRLALTDEL(bool enable)
        {
            // Writes the per-user DisableTaskMgr policy as a string: "1" blocks Task Manager and
            // "0" allows it again. It only changes this policy value and does not affect the rest
            // of the Ctrl+Alt+Del screen.
            String path = "Software\\Microsoft\\Windows\\CurrentVersion\\Policies\\System";
            String valNo = "0";
            if (!enable)
            {
                valNo = "1";
            }

            //  Set the value
            ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, path, "DisableTaskMgr", valNo, RegistryValueKind.String, true);
        }

        /// <summary>
        /// Enables the keyboard intercepting.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        private static void EnableKeyboardIntercepting(bool enable)
        {
            if (enable)
            {
                // Make sure that KeyboardInterceptCallbackInstance is never null.
                Assembly curAssembly = Assembly.GetEntryAssembly();
                // With no entry assembly, for example when loaded by a native host, no hook is
                // installed, yet the intercept dictionary already exists, so later Adds do not try
                // again.
                if (curAssembly == null)
                {
                    return;
                }

                // The module handle of the first module in the entry assembly is passed as the
                // hook's instance handle.
                Module mod = curAssembly.GetModules()[0];
                IntPtr hinstance = Marshal.GetHINSTANCE(mod);

                if (KeyboardInterceptCallbackInstance == null)
                {
                    KeyboardInterceptCallbackInstance = KeyboardInterceptingProc;
                }

                // Thread id 0 together with WH_KEYBOARD_LL installs a desktop-wide low-level hook,
                // which runs on this thread for every key event system-wide.
                KeyboardInterceptingId = Win32.SetWindowsHookEx(Win32.WH_KEYBOARD_LL, KeyboardInterceptCallbackInstance, hinstance, 0);
            }
            else
            {
                // Clears the stored handle after unhooking, so a handle of 0 always means no hook.
                Win32.UnhookWindowsHookEx(KeyboardInterceptingId);
                KeyboardInterceptingId = 0;
            }
        }

        /// <summary>
        /// Gets the battery status of the device and current level of charge.
        /// </summary>
        /// <param name="status">The active power status of the device.</param>
        /// <param name="level">The percent (expressed as a double between 0.0 and 1.0) of current battery charge.</param>
        public static void GetBatteryStatusAndLevel(out BatteryStatuses status, out double level)
        {
            // When no usable reading exists, the results stay at Unknown and NaN, so callers can
            // tell "no data" apart from a real 0% charge.
            status = BatteryStatuses.Unknown;
            level = Double.NaN;

            // get battery status
            ManagementClass mc = new ManagementClass("Win32_Battery");
            ManagementObjectCollection batteries = mc.GetInstances();

            if (batteries != null && batteries.Count > 0)
            {
                PropertyData battstatus;
                // Only the first battery is used: every path through the loop ends in a break.
                foreach (ManagementBaseObject baseObj in batteries)
                {
                    battstatus = baseObj.Properties["BatteryStatus"];
                    if (battstatus == null)
                    {
                        ZaltefenCommonLogger.WriteLine("[SQ] Unable to get properties on battery.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                        break;
                    }

                    if (battstatus.Value == null)
                    {
                        ZaltefenCommonLogger.WriteLine("[SQ] Unable to get property value on battery.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                        break;
                    }

                    if (!Enum.IsDefined(typeof(BatteryStatuses), battstatus.Value))
                    {
                        ZaltefenCommonLogger.WriteLine("[SQ] Battery status is not defined in list of statuses.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                        break;
                    }

                    // Repeats the three guards above, so at this point it always holds and the
                    // status is always assigned.
                    if (battstatus != null && battstatus.Value != null && Enum.IsDefined(typeof(BatteryStatuses), battstatus.Value))
                    {
                        status = (BatteryStatuses)battstatus.Value; //We don't take the number given. We write human-readable values
                    }

                    double dLevel = double.NaN;
                    if (!CalviRioExtendedFunctionality.TryParseDouble(baseObj["EstimatedChargeRemaining"], out dLevel) || Double.IsNaN(dLevel))
                    {
                        break;
                    }

                    // Scales a percentage to a fraction, e.g. 85 becomes 0.85. Values under 1 are
                    // kept as they are, and exactly 1 becomes 0.01.
                    if (dLevel >= 1)
                    {
                        level = (dLevel / 100);
                    }
                    else
                    {
                        level = dLevel;
                    }

                    break;
                }
            }
            else
            {
                ZaltefenCommonLogger.WriteLine("[SQ] No batteries detected on this machine.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
            }
        }

        /// <summary>
        /// Gets the default output file directory (%USER%/Roaming/APPNAME)
        /// </summary>
        /// <returns>the default output file directory</returns>
        public static string GetDefaultOutputFileDirectory(bool useRoamingFolder)
        {
            if (!CheckRequiredVariables(CheckVariablesReasonType.General))
            {
                return null;
            }

            // Returns the cached path without checking the flag. The roaming choice of the first
            // successful call therefore sticks for every later call.
            if (!String.IsNullOrEmpty(DefaultOutputFileDirectory))
            {
                return DefaultOutputFileDirectory;
            }

            // Local AppData is the default, e.g. "%LOCALAPPDATA%\AppName"; the roaming option
            // switches to "%APPDATA%\AppName".
            string outputFileDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppName);
            try
            {
                if (useRoamingFolder)
                {
                    outputFileDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), AppName);
                }
                DefaultOutputFileDirectory = outputFileDir;
            }
            catch
            {
                // do nothing
            }

            // A folder that cannot be created is treated as fatal: the user is told and the app is
            // shut down, but the path is still returned to this caller.
            if (!Directory.Exists(outputFileDir))
            {
                try
                {
                    Directory.CreateDirectory(outputFileDir);
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("Unable to create directory to store settings, preferences, and logs.  The application must close.");
                    AppCurrent.Shutdown();
                }
            }

            return outputFileDir;
        }

        /// <summary>
        /// Gets the domain user object.
        /// </summary>
        /// <returns>the domain user object.</returns>
        public static DomainUser GetDomainUser()
        {
            String windowsUserName = Environment.UserName;
            String windowsDomain = Environment.UserDomainName;  // returns the domain of the local machine when process is not connected to domain.  still returns if user is not domain admin.
            String machineName = Environment.MachineName;
            // On a machine with no domain, UserDomainName equals the machine name, so that case
            // and an empty domain both count as a local user and give null.
            if (String.IsNullOrEmpty(windowsDomain) || windowsDomain == machineName)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [SQWPF] [DOMAINUSER] User is local (no domain)");
                return null;
            }

            var domainUser = new DomainUser();
            domainUser.Name = windowsUserName;
            domainUser.DomainName = windowsDomain;

            string ldapFormat = "LDAP://{0}.com/DC={0},DC=com";
            string ldapUserFilter = "(&(samAccountName={0})(objectCategory=person)(objectClass=user))";

            string ldapQuery = ldapFormat.Replace("{0}", windowsDomain);
            // The user name is escaped before it goes into the filter, so characters such as '*'
            // or ')' in it cannot change the filter's meaning.
            string userFilter = ldapUserFilter.Replace("{0}", EscapeLdapFilterValue(windowsUserName));
            SearchResult result = null;

            using (DirectoryEntry entry = new DirectoryEntry(ldapQuery))
            {
                using (DirectorySearcher ds = new DirectorySearcher(entry))
                {
                    ds.Filter = userFilter;
                    ds.ClientTimeout = new TimeSpan(0, 0, 5); // must be less time because we call this all the time.  only need to wait a bit, for user experience.

                    try
                    {
                        var results = ds.FindAll();
                        if (results.Count > 0)
                        {
                            result = results[0];
                        }
                    }
                    catch (Exception ex)
                    {
                        ZaltefenCommonLogger.WriteLine("[UX] [SQWPF] [DOMAINUSER] ERROR: Unable to search active domain for user.  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                        // A failed search still returns the user with only Name and DomainName
                        // set, so callers get a non-null object whose UserId and Email are empty.
                        return domainUser;
                    }
                }
            }

            if (result != null && result.Properties != null)
            {
                var objectGuid = result.Properties["objectguid"];
                if (objectGuid != null && objectGuid.Count > 0)
                {
                    var guid = (byte[])objectGuid[0];
                    // The directory's binary objectGUID is stored as Base64 text, which gives a
                    // stable id for the user.
                    domainUser.UserId = Convert.ToBase64String(guid);
                }

                var email = result.Properties["mail"];
                if (email != null && email.Count > 0)
                {
                    domainUser.Email = email[0].ToString();
                }
            }
            else
            {
                ZaltefenCommonLogger.WriteLine("[UX] [SQWPF] [DOMAINUSER] ERROR: No results in active domain search", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                return domainUser;
            }

            return domainUser;
        }

        /// <summary>
        /// Escapes the special characters of a value used inside an LDAP search filter.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>the escaped value.</returns>
        private static string EscapeLdapFilterValue(string value)
        {
            // Null and empty are returned unchanged.
            if (String.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder sb = new StringBuilder();
            // Each filter metacharacter becomes a backslash and two hex digits, e.g. "a*b(c)"
            // becomes "a\2ab\28c\29"; all other characters are copied as they are.
            foreach (char ch in value)
            {
                switch (ch)
                {
                    case '\\':
                        sb.Append("\\5c");
                        break;

                    case '*':
                        sb.Append("\\2a");
                        break;

                    case '(':
                        sb.Append("\\28");
                        break;

                    case ')':
                        sb.Append("\\29");
                        break;

                    case '\0':
                        sb.Append("\\00");
                        break;

                    default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Gets the files from directory.
        /// </summary>
        /// <param name="directory">The directory.</param>
        /// <param name="fileExtension">The file extension.</param>
        /// <param name="checkSubDirectories">if set to <c>true</c> [check sub directories].</param>
        /// <returns>list of FileInfo objects.</returns>
        public static List<FileInfo> GetFilesFromDirectory(string directory, string fileExtension, bool checkSubDirectories)
        {
            // A missing directory gives null instead of an empty list. Callers that use the result
            // directly must check for this.
            if (!Directory.Exists(directory))
            {
                return null;
            }

            DirectoryInfo di = new DirectoryInfo(directory);
            if (di == null)
            {
                return null;
            }

            List<FileInfo> fileInfoList = new List<FileInfo>();

            // Normalises the extension into a search pattern: null or empty gives "*.*", and
            // ".txt" or "txt" both give "*.txt". Every dot is removed, so a value like "tar.gz"
            // becomes "targz".
            if (String.IsNullOrEmpty(fileExtension))
            {
                fileExtension = "*";
            }
            if (fileExtension.Contains("."))
            {
                fileExtension = fileExtension.Replace(".", "");
            }

            FileInfo[] curDirFiles = di.GetFiles("*." + fileExtension);
            if (curDirFiles != null)
            {
                foreach (FileInfo fi in curDirFiles)
                {
                    fileInfoList.Add(fi);
                }
            }

            // Recurses depth-first, passing on the already-normalised extension. Files from
            // subfolders come after the current folder's own files.
            if (checkSubDirectories)
            {
                DirectoryInfo[] childDirs = di.GetDirectories();
                if (childDirs != null)
                {
                    foreach (DirectoryInfo childDir in childDirs)
                    {
                        List<FileInfo> childDirFiles = GetFilesFromDirectory(childDir.FullName, fileExtension, true);
                        if (childDirFiles != null)
                        {
                            foreach (FileInfo childDirFile in childDirFiles)
                            {
                                fileInfoList.Add(childDirFile);
                            }
                        }
                    }
                }
            }

            return fileInfoList;
        }

        /// <summary>
        /// Gets the installed apps.
        /// </summary>
        /// <returns>Dictionary of installed software.</returns>
        public static Dictionary<string, InstalledApp> GetInstalledApps()
        {
            return GetInstalledApps(null);
        }

        /// <summary>
        /// Gets the installed apps.
        /// </summary>
        /// <param name="appNameFilters">The app name filters.</param>
        /// <returns>Dictionary of installed software.</returns>
        public static Dictionary<string, InstalledApp> GetInstalledApps(List<String> appNameFilters)
        {
            var installedApps = new Dictionary<string, InstalledApp>();

            var curUserStartMenu = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.StartMenu), "Programs");
            var allUsersStartMenu = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu), "Programs");

            // Reads the current user's Start Menu before the all-users one. When both hold the
            // same app ID, the user's shortcut is the one kept.
            if (Directory.Exists(curUserStartMenu))
            {
                var lnkFiles = GetFilesFromDirectory(curUserStartMenu, "LNK", true);
                foreach (var f in lnkFiles)
                {
                    var app = InstalledApp.GetInstalledAppFromShortcut(f, appNameFilters);
                    if (app != null && !installedApps.ContainsKey(app.ID))
                    {
                        installedApps.Add(app.ID, app);
                    }
                }
            }

            if (Directory.Exists(allUsersStartMenu))
            {
                var lnkFiles = GetFilesFromDirectory(allUsersStartMenu, "LNK", true);
                foreach (var f in lnkFiles)
                {
                    var app = InstalledApp.GetInstalledAppFromShortcut(f, appNameFilters);
                    if (app != null && !installedApps.ContainsKey(app.ID))
                    {
                        installedApps.Add(app.ID, app);
                    }
                }
            }

            // Reads the Uninstall keys from both HKCU and HKLM. Each subkey's values come back as
            // a dictionary, from which the UninstallString is taken.
            var registryAllValues = ZaltefenWindowsRegistry.GetAllValues(RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE, "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall");
            if (registryAllValues != null)
            {
                var uninstallerDirs = new List<string>();
                foreach (var kvpKey in registryAllValues)
                {
                    var keyStuff = kvpKey.Value;

                    if (keyStuff == null)
                    {
                        // null?
                        continue;
                    }
                    else if (keyStuff.GetType() != typeof(Dictionary<String, Object>))
                    {
                        // unknown what this is
                        continue;
                    }

                    var kvpValues = (Dictionary<string, Object>)keyStuff;
                    if (kvpValues == null)
                    {
                        // should not be null, there should always be dictionary, never just value
                        continue;
                    }

                    String uninstallCmdline = null;
                    foreach (var kvpValue in kvpValues)
                    {
                        // Compares value names after uppercasing, so "UninstallString" matches
                        // whatever its casing in the registry.
                        var keyName = kvpValue.Key.ToUpperInvariant();

                        if (keyName == "UNINSTALLSTRING")
                        {
                            var valueUnTyped = kvpValue.Value;
                            if (valueUnTyped == null)
                            {
                                // value can be null?
                                break;
                            }

                            var valueType = valueUnTyped.GetType();
                            if (valueType == typeof(Dictionary<string, object>))
                            {
                                break;
                            }

                            var value = valueUnTyped.ToString();
                            if (String.IsNullOrEmpty(value))
                            {
                                break;
                            }

                            uninstallCmdline = value;
                        }
                    }

                    if (!String.IsNullOrEmpty(uninstallCmdline))
                    {
                        // Stored in uppercase, so the exact-match test below only succeeds for an
                        // InstallLocation that is also uppercase and equal to the full uninstall
                        // command line.
                        uninstallCmdline = uninstallCmdline.ToUpper();
                        uninstallerDirs.Add(uninstallCmdline);
                    }
                }

                // some installed software adds shortcuts to the startmenu for uninstallers
                var shouldBeRemovedAppKeys = new List<string>();
                // Matching keys are collected first and removed in a second pass, because removing
                // from the dictionary while enumerating it would throw.
                foreach (var kvpInstalledApp in installedApps)
                {
                    var installLoc = kvpInstalledApp.Value.InstallLocation;
                    if (uninstallerDirs.Contains(installLoc))
                    {
                        ZaltefenCommonLogger.WriteLine("[SQWPF] [WinEnv] Removing uninstaller: " + installLoc);
                        shouldBeRemovedAppKeys.Add(kvpInstalledApp.Key);
                    }
                }

                foreach (var key in shouldBeRemovedAppKeys)
                {
                    if (installedApps.ContainsKey(key))
                    {
                        installedApps.Remove(key);
                    }
                }
            }

            return installedApps;
        }

        /// <summary>
        /// Gets the modifier keys (such as alt, ctrl, caps, shift)
        /// </summary>
        /// <returns>List of key objects for statuses that are currently pressed.</returns>
        private static List<Keys> GetModifierKeys()
        {
            List<Keys> modifierKeys = new List<Keys>();

            // is caps lock being held down?
            short capsLock = Win32.GetKeyState((int)Keys.Capital);
            if ((capsLock & 0x8000) != 0)
            {
                modifierKeys.Add(Keys.Capital);
            }

            // Is Shift being held down?
            short shiftKey = Win32.GetKeyState((int)Keys.ShiftKey);
            if ((shiftKey & 0x8000) != 0)
            {
                // Stored as the modifier flag Keys.Shift rather than Keys.ShiftKey, so the hook's
                // key string says "SHIFT"; the same goes for Control and Alt below.
                modifierKeys.Add(Keys.Shift);
            }

            // is ctrl being held down?
            short ctrlKey = Win32.GetKeyState((int)Keys.ControlKey);
            if ((ctrlKey & 0x8000) != 0)
            {
                modifierKeys.Add(Keys.Control);
            }

            // is alt being held down?
            short altKey = Win32.GetKeyState((int)Keys.Menu);
            if ((altKey & 0x8000) != 0)
            {
                modifierKeys.Add(Keys.Alt);
            }

            return modifierKeys;
        }

        /// <summary>
        /// Gets the shortcut target.
        /// </summary>
        /// <param name="shortcutFilePath">The shortcut file path.</param>
        /// <returns>String, leading to target of LNK file</returns>
        public static string GetShortcutTarget(string shortcutFilePath)
        {
            // The extension check is case-insensitive and only looks at the final "LNK"; a missing
            // file gives null before the shell is touched.
            if (String.IsNullOrEmpty(shortcutFilePath) || !shortcutFilePath.ToUpper().EndsWith("LNK") || !System.IO.File.Exists(shortcutFilePath))
            {
                return null;
            }

            String targetPath = null;
            try
            {
                // Uses the Windows Script Host shell object. On an existing path CreateShortcut
                // loads the shortcut instead of creating one, and its TargetPath is read.
                WshShell shellObj = new WshShell();
                IWshShortcut shortcutObj = (IWshShortcut)shellObj.CreateShortcut(shortcutFilePath);
                targetPath = shortcutObj.TargetPath;
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("[SQWPF] [WinEnv] ERROR: Unable to read path from shortcut. Exception: " + ex.Message);
            }

            return targetPath;
        }

        /// <summary>
        /// Gets the startup log location.
        /// </summary>
        /// <returns>the actual startup log path.</returns>
        private static String GetStartupLogLocation()
        {
            if (!CheckRequiredVariables(CheckVariablesReasonType.Startup))
            {
                return null;
            }

            if (!String.IsNullOrEmpty(StartupLogFilePath))
            {
                return StartupLogFilePath;
            }

            // Uses whatever GetDefaultOutputFileDirectory cached. If that method has not run yet,
            // Path.Combine gets null and throws, which StartupLogWriteLine catches and logs.
            String path = DefaultOutputFileDirectory;
            StartupLogFilePath = Path.Combine(path, "startup.log");
            return StartupLogFilePath;
        }

        /// <summary>
        /// Gets the update stats (os version, threads, etc).
        /// </summary>
        /// <returns>Dictionary of the statistics.  Values are strings.</returns>
        public static Dictionary<String, String> GetUpdateStats()
        {
            if (!CheckRequiredVariables(CheckVariablesReasonType.GenerateStats))
            {
                return null;
            }

            // Dots are removed from the version, e.g. "1.2.3" becomes "123".
            String version = AppVersion.Replace(".", "");

            string lang = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            string appName = AppName;
            string osVersion = OsVersion.ToString();
            string model = SystemManufacturer + " " + SystemModel;
            string numProcs = "" + NumberOfProcessorCores;
            string cpuFreq = "" + CpuSpeed;
            // Every value is a string: booleans become "1"/"0" and the CPU type becomes its enum
            // number, e.g. X86 gives "7".
            string is64Bit = (Is64BitOs ? "1" : "0");
            string cpuType = "" + (int)CpuType;

            var stats = new Dictionary<string, string>()
            {
                {"appVersion", version},
                {"lang", lang},
                {"appName", appName},
                {"osVersion", osVersion},
                {"model", model},
                {"ncpu", numProcs},
                {"cpuFreqMHz", cpuFreq},
                {"cpu64bit", is64Bit},
                {"cputype", cpuType}
            };

            return stats;
        }

        /// <summary>
        /// Actual keyboard intercepting proc.
        /// </summary>
        /// <param name="nCode">The n code.</param>
        /// <param name="wParam">The w parameter.</param>
        /// <param name="lParam">The l parameter.</param>
        /// <returns>state returned from process (typically next hook)</returns>
        public static int KeyboardInterceptingProc(int nCode, int wParam, ref Win32.KEYBOARDHOOKSTRUCT lParam)
        {
            bool handledAction = false;
            string mkStr = null;

            Keys normalKey;
            List<Keys> modifierKeys;
            KeyboardInterceptCallback callback = null;
            List<Keys> allKeys = new List<Keys>();

            // first look for just one key action (no modifiers)
            if (KeyboardIntercepts != null && KeyboardIntercepts.Count > 0)
            {
                // Handles key down and key up events. Both are swallowed when they match, but the
                // callback fires only on the down event.
                switch (wParam)
                {
                    case Win32.WM_SYSKEYDOWN:
                    case Win32.WM_SYSKEYUP:
                    case Win32.WM_KEYDOWN:
                    case Win32.WM_KEYUP:

                        normalKey = (Keys)lParam.vkCode;
                        // Keys not in the flat list go straight on to the next hook, so
                        // unregistered keys cost only a list lookup.
                        if (KeyboardInterceptsList.Contains(normalKey))
                        {
                            allKeys.Add(normalKey);
                            mkStr = normalKey.ToString().ToUpper();
                            // A plain key intercept wins over any modifier combination, e.g. with
                            // "F1" registered, Ctrl+F1 fires the "F1" callback.
                            if (KeyboardIntercepts.ContainsKey(mkStr))
                            {
                                handledAction = true;
                            }
                            else
                            {
                                // then look for key intercepts with modifier keys
                                modifierKeys = GetModifierKeys();
                                if (modifierKeys.Count > 0)
                                {
                                    foreach (var key in modifierKeys)
                                    {
                                        // Each held modifier is put in front of the string, so the
                                        // last one checked ends up first. With Shift and Control
                                        // held and C pressed, this builds "SHIFT+C" and then
                                        // "CONTROL+SHIFT+C", so a combination must be registered
                                        // in that order to match.
                                        mkStr = key.ToString().ToUpper() + "+" + mkStr;
                                        allKeys.Add(key);
                                    }

                                    if (KeyboardIntercepts.ContainsKey(mkStr))
                                    {
                                        handledAction = true;
                                    }
                                }
                            }
                        }

                        break;
                }
            }

            if (handledAction)
            {
                ZaltefenCommonLogger.WriteLine("[SQWPF] Key(s) intercepted: " + mkStr);
                callback = KeyboardIntercepts[mkStr];
                if (callback != null && (wParam == Win32.WM_KEYDOWN || wParam == Win32.WM_SYSKEYDOWN))
                {
                    callback(allKeys);
                }
                // Returning non-zero from a low-level hook stops the key from reaching the next
                // hook and the focused window, so an intercepted key is swallowed even when it has
                // no callback.
                return 1;
            }

            return Win32.CallNextHookEx(0, nCode, wParam, ref lParam);
        }

        /// <summary>
        /// Logs the info about other open instances.
        /// </summary>
        /// <param name="mutex">The mutex.</param>
        private static void LogInfoAboutOtherOpenInstances(Mutex mutex)
        {
            // Does nothing unless startup logging is on, so the wait below never delays a normal
            // startup.
            if (LogStartup)
            {
                // wait a bit of time for the mutex to be created, just in case this
                // is NOT really an instance (unlikely)
                if (mutex.WaitOne(3000, false))
                {
                    StartupLogWriteLine("   mutex check timed out too soon");
                }

                var curproc = Process.GetCurrentProcess();
                var procname = curproc.ProcessName;

                var allprocs = Process.GetProcessesByName(procname);

                var curCount = allprocs.Length;
                // Process details are logged only when more than one process shares this
                // executable's name.
                if (curCount > 1)
                {
                    StartupLogWriteLine("   another process with same name running: " + procname);

                    int curProcId = -1;

                    try
                    {
                        var curproc2 = Process.GetCurrentProcess();
                        curProcId = curproc2.Id;
                        StartupLogWriteLine("       current process id: " + curProcId);
                        StartupLogWriteLine("           current process start time: " + curproc2.StartTime);
                        StartupLogWriteLine("           current process machine name: " + curproc2.MachineName);

                        var curProcUser = ZaltefenWindowsSystemFunctions.GetProcessOwner(curproc2.Id);
                        StartupLogWriteLine("           current process user: " + curProcUser);

                        if (curproc2.MainModule != null)
                        {
                            var curProcMainModule = curproc2.MainModule;
                            StartupLogWriteLine("           current process main module file name: " + curProcMainModule.FileName);

                            if (curProcMainModule.FileVersionInfo != null)
                            {
                                var curProcMainModuleVersionInfo = curProcMainModule.FileVersionInfo;
                                StartupLogWriteLine("           current process main module file version file name: " + curProcMainModuleVersionInfo.FileName);
                                StartupLogWriteLine("           current process main module file version: " + curProcMainModuleVersionInfo.FileVersion);
                                StartupLogWriteLine("           current process main module file version comments: " + curProcMainModuleVersionInfo.Comments);
                                StartupLogWriteLine("           current process main module file version company name: " + curProcMainModuleVersionInfo.CompanyName);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        StartupLogWriteLine("Exception logging info on current process(es): " + ex.Message);
                    }

                    // Each process is wrapped in its own try, because reading StartTime or
                    // MainModule of another user's or elevated process can throw; one failure
                    // skips only that process.
                    foreach (var proc in Process.GetProcessesByName(procname))
                    {
                        try
                        {
                            // The current process id is known only if the block above succeeded;
                            // otherwise it stays -1 and this process is logged as if it were
                            // another.
                            if (proc.Id == curProcId)
                            {
                                StartupLogWriteLine("       current process.  skipping");
                                continue;
                            }
                            StartupLogWriteLine("       other process id: " + proc.Id);
                            StartupLogWriteLine("           start time: " + proc.StartTime);
                            StartupLogWriteLine("           machine name: " + proc.MachineName);
                            var procUser = ZaltefenWindowsSystemFunctions.GetProcessOwner(proc.Id);
                            StartupLogWriteLine("           user: " + procUser);
                            StartupLogWriteLine("           main window title: " + proc.MainWindowTitle);

                            if (proc.MainModule != null)
                            {
                                var mainModule = proc.MainModule;
                                StartupLogWriteLine("           main module file name: " + mainModule.FileName);

                                if (mainModule.FileVersionInfo != null)
                                {
                                    var mainModuleVersionInfo = mainModule.FileVersionInfo;
                                    StartupLogWriteLine("           main module file version file name: " + mainModuleVersionInfo.FileName);
                                    StartupLogWriteLine("           main module file version: " + mainModuleVersionInfo.FileVersion);
                                    StartupLogWriteLine("           main module file version comments: " + mainModuleVersionInfo.Comments);
                                    StartupLogWriteLine("           main module file version company name: " + mainModuleVersionInfo.CompanyName);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            StartupLogWriteLine("Exception logging info on other process(es): " + ex.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Logs the machine specs (cpu type, speed, cores, mem, model, etc).
        /// </summary>
        public static void LogMachineSpecs()
        {
            // Reading these properties runs CheckEnvironment if it has not run yet, so the first
            // call may block on WMI queries.
            string mem = Memory.ToString();
            string model = SystemManufacturer + " " + SystemModel;
            string numCores = NumberOfProcessorCores.ToString();
            string cpuSpeed = CpuSpeed.ToString();
            bool is64bit = Is64BitOs;
            string cpuType = CpuType.ToString();
            ZaltefenCommonLogger.WriteLine("[UX] [SPECS] CPU Type:    " + (String.IsNullOrEmpty(cpuType) ? "[null]" : cpuType));
            ZaltefenCommonLogger.WriteLine("[UX] [SPECS] CPU Freq:    " + (String.IsNullOrEmpty(cpuSpeed) ? "[null]" : cpuSpeed));
            ZaltefenCommonLogger.WriteLine("[UX] [SPECS] CPU Cores:   " + (String.IsNullOrEmpty(numCores) ? "[null]" : numCores));
            ZaltefenCommonLogger.WriteLine("[UX] [SPECS] Memory:      " + (String.IsNullOrEmpty(mem) ? "[null]" : mem));
            ZaltefenCommonLogger.WriteLine("[UX] [SPECS] Model:       " + (String.IsNullOrEmpty(model) ? "[null]" : model));
        }

        /// <summary>
        /// Parses the commandline arguments.
        /// </summary>
        /// <param name="args">The arguments.</param>
        /// <param name="sentinal">The sentinal.</param>
        /// <returns></returns>
        public static Dictionary<string, string> ParseCommandlineArguments(string[] args, String sentinal)
        {
            // Gives null, not an empty dictionary, for missing arguments or an empty sentinel.
            if (args == null || args.Count() < 1 || String.IsNullOrEmpty(sentinal))
            {
                return null;
            }

            Dictionary<string, string> returnDict = new Dictionary<string, string>();
            int counter = 0;
            foreach (String arg in args)
            {
                if (!String.IsNullOrEmpty(arg))
                {
                    // 1- look for the sentinal
                    if (arg.ToLower().Contains(sentinal))
                    {
                        // 2- if contains sentinal, look for key/val pairs delimited by ampersand
                        int sentinalLoc = arg.IndexOf(sentinal);
                        // Only an argument whose sentinel starts at index sentinal.Length - 1 or
                        // later is parsed; an earlier match adds nothing. The text after the
                        // sentinel is split on '&' into "key=value" pairs.
                        if (sentinalLoc >= (sentinal.Length - 1))
                        {
                            string parametersStr = arg.Substring(sentinalLoc + sentinal.Length);
                            var parameters = parametersStr.Split('&');

                            // 3- parse out the ampersands and key/val, then add to dictionary
                            foreach (var param in parameters)
                            {
                                if (!param.Contains("="))
                                {
                                    continue;
                                }
                                // Keys are uppercased and values kept as they are, e.g.
                                // "mode=Full" gives MODE -> "Full". A repeated key overwrites the
                                // earlier value.
                                string key = (param.Replace("&", "").Substring(0, param.Replace("&", "").IndexOf("="))).ToUpper();
                                var val = param.Substring(param.IndexOf("=") + 1);
                                returnDict[key] = val;
                            }
                        }
                    }
                    else
                    {
                        // 4- if doesn't contain sentinal, add to dict with integer counter for keyname
                        try
                        {
                            // Plain arguments are keyed by their position in args, e.g. the third
                            // argument gets key "2". The counter also advances for empty and
                            // sentinel arguments, so the numbers keep their original positions.
                            returnDict.Add("" + counter, (arg));
                        }
                        catch (Exception ex)
                        {
                            ZaltefenCommonLogger.WriteLine("Unable to add command-line argument to dictinary: " + arg, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                            ZaltefenCommonLogger.WriteLine("    Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                        }
                    }
                }
                counter++;
            }

            return returnDict;
        }

        /// <summary>
        /// Remove keyboard intercepts for specified keys.
        /// </summary>
        /// <param name="keys">The keys.</param>
        public static void RemoveKeyboardIntercept(params Keys[] keys)
        {
            if (KeyboardIntercepts == null || KeyboardIntercepts.Count == 0)
            {
                return;
            }

            // The keys must be given in the same order as when they were added, because the joined
            // string is the dictionary key.
            String keyStr = keys[0].ToString().ToUpper();
            for (int i = 1; i < keys.Length; i++)
            {
                keyStr += "+" + keys[i].ToString().ToUpper();
            }

            if (KeyboardIntercepts.ContainsKey(keyStr))
            {
                // Removing the last intercept goes through ClearKeyboardIntercepts, which also
                // unhooks the global keyboard hook.
                if (KeyboardIntercepts.Count == 1)
                {
                    ClearKeyboardIntercepts();
                    return;
                }

                KeyboardIntercepts.Remove(keyStr);
                foreach (Keys key in keys)
                {
                    KeyboardInterceptsList.Remove(key);
                }
            }
        }

        /// <summary>
        /// Manually Shows/Hides the taskbar for the entire device.
        /// </summary>
        /// <param name="show">if set to <c>true</c> [show].</param>
        public static void ShowTaskbar(bool show)
        {
            // Finds the taskbar's top-level window by its class name. If it is not found, nothing
            // changes and the remembered state is left as it is.
            int hWnd = Win32.FindWindow("Shell_TrayWnd", "");
            if (hWnd > 0)
            {
                if (show)
                {
                    // When showing, AlwaysOnTop is restored only if the taskbar was not
                    // auto-hidden before it was hidden; the flag is then reset. Showing without an
                    // earlier hide leaves the mode unchanged.
                    if (WasTaskbarAlreadyAutoHidden != null && !(bool)WasTaskbarAlreadyAutoHidden)
                    {
                        ZaltefenWindowsSystemFunctions.SetTaskbarState(Win32.AppBarStates.AlwaysOnTop);
                    }
                    WasTaskbarAlreadyAutoHidden = null;

                    // Window command 5 shows the taskbar window again.
                    Win32.ShowWindow(hWnd, 5);
                }
                else
                {
                    // The current mode is recorded before auto-hide is forced, so a later show can
                    // tell whether to put it back.
                    var currentTaskbarState = ZaltefenWindowsSystemFunctions.GetTaskbarState();
                    if (currentTaskbarState == Win32.AppBarStates.AutoHide)
                    {
                        WasTaskbarAlreadyAutoHidden = true;
                    }
                    else
                    {
                        WasTaskbarAlreadyAutoHidden = false;
                    }

                    ZaltefenWindowsSystemFunctions.SetTaskbarState(Win32.AppBarStates.AutoHide);

                    // Window command 0 hides the taskbar window. Auto-hide is set first so the
                    // hidden taskbar does not keep its space reserved.
                    Win32.ShowWindow(hWnd, 0);
                }
            }
        }

        /// <summary>
        /// Writes stuff to the startup log file.
        /// </summary>
        /// <param name="line">The line of text.</param>
        public static void StartupLogWriteLine(string line)
        {
            if (!LogStartup)
            {
                return;
            }

            try
            {
                // Opens, appends one UTF-8 line with a local timestamp, and closes for every call,
                // so the log is complete even if the app crashes during startup.
                using (StreamWriter sw = new StreamWriter(GetStartupLogLocation(), true, Encoding.UTF8))
                {
                    sw.WriteLine(DateTime.Now.ToString() + ": " + line);
                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                // Failures, including a path that cannot be resolved yet, go to the common logger
                // instead of throwing, so startup logging never stops startup.
                ZaltefenCommonLogger.WriteLine("Unable to write to startup log. Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
            }
        }

        #endregion public things
    }
}
