/*
 * Wraps the Windows registry: string reads, typed writes and value deletes under HKCR, HKCU or
 * HKLM, a recursive dump of a key into nested dictionaries, and a few lazily loaded settings. The
 * combined HKEY_CURRENT_USER_AND_LOCAL_MACHINE root means read the current user first and fall
 * back to the machine hive, so per-user values override machine-wide ones; writes refuse it. The
 * settings properties read their value on first access and cache it behind a Loaded flag. Setting
 * LaunchAtLogin writes the per-user Run entry and clears the flag so the next get rereads it.
 * OpenMenuAtStartup and UseRoamingFolder read under SubDirectory, so it must be set before their
 * first read, because the result is cached.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ElriBex
{
    public class ZaltefenWindowsRegistry : ZaltefenBaseClass
    {
        /// <summary>
        /// Each Loaded flag records whether its cached setting has been read; the matching Check
        /// method sets the flag before reading.
        /// </summary>
        static bool LaunchAtLoginLoaded = false;
        /// <summary>
        /// Registry path, relative to the hive, holding this app's own settings; read by
        /// CheckOpenMenuAtStartup and CheckUseRoamingFolder.
        /// </summary>
        public static string SubDirectory;
        static bool OpenMenuAtStartupLoaded = false;
        /// <summary>
        /// Defaults used when the registry holds no usable value: the menu opens at startup and the
        /// roaming folder is off.
        /// </summary>
        static bool _OpenMenuAtStartup = true;
        static bool UseRoamingFolderLoaded = false;
        static bool _UseRoamingFolder = false;

        static bool _LaunchAtLogin;
        public static bool LaunchAtLogin
        {
            get
            {
                if (!LaunchAtLoginLoaded)
                {
                    _LaunchAtLogin = CheckLaunchAtLogin();
                }
                return _LaunchAtLogin;
            }
            set
            {
                _LaunchAtLogin = value;
                StoreLaunchAtLogin(_LaunchAtLogin);
            }
        }

        static bool _LaunchAtLoginSetInLocalMachine;
        /// <summary>
        /// Set to true when the Run value was read from HKLM because HKCU had none; reading it
        /// triggers the same lazy load as LaunchAtLogin.
        /// </summary>
        public static bool LaunchAtLoginSetInLocalMachine
        {
            get
            {
                if (!LaunchAtLoginLoaded)
                {
                    _LaunchAtLogin = CheckLaunchAtLogin();
                }
                return _LaunchAtLoginSetInLocalMachine;
            }
        }

        public static bool OpenMenuAtStartup
        {
            get
            {
                if (!OpenMenuAtStartupLoaded)
                {
                    _OpenMenuAtStartup = CheckOpenMenuAtStartup();
                }
                return _OpenMenuAtStartup;
            }
        }

        public static bool UseRoamingFolder
        {
            get
            {
                if (!UseRoamingFolderLoaded)
                {
                    _UseRoamingFolder = CheckUseRoamingFolder();
                }
                return _UseRoamingFolder;
            }
        }


        /// <summary>
        /// Launch at login counts as on only when the Run value named after the entry assembly
        /// equals that assembly's location, compared case-insensitively. HKCU is checked before
        /// HKLM, and a value in either hive that points elsewhere counts as off.
        /// </summary>
        private static bool CheckLaunchAtLogin()
        {
            LaunchAtLoginLoaded = true;

            System.Reflection.Assembly curAssem = Assembly.GetEntryAssembly();
            string curAssemName = curAssem.GetName().Name;

            RegistryRootKeys hive = RegistryRootKeys.UNKNONWN;
            // The out parameter reports which hive supplied the value, which is how the HKLM case
            // is detected.
            string temp = ZaltefenWindowsRegistry.Read(RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", curAssemName, out hive);
            if (hive == RegistryRootKeys.HKEY_LOCAL_MACHINE)
                _LaunchAtLoginSetInLocalMachine = true;

            if (string.IsNullOrEmpty(temp))
                return false;
            else if (temp.ToUpper() == curAssem.Location.ToUpper())
                return true;
            else
                return false;
        }

        private static bool CheckOpenMenuAtStartup()
        {
            OpenMenuAtStartupLoaded = true;

            string temp = ZaltefenWindowsRegistry.Read(RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE, ZaltefenWindowsRegistry.SubDirectory, "OpenMenuAtStartup");
            bool ret;
            // Only a value that parses as false turns the menu off; a missing, unparsable or true
            // value leaves the default.
            if (!CalviRioExtendedFunctionality.TryParseBool(temp, out ret) || ret)
                return _OpenMenuAtStartup;
            else
                return ret;
        }

        private static bool CheckUseRoamingFolder()
        {
            UseRoamingFolderLoaded = true;

            string temp = ZaltefenWindowsRegistry.Read(RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE, ZaltefenWindowsRegistry.SubDirectory, "UseRoamingFolder");
            bool ret;
            // Mirror of the menu check: only a value that parses as true turns roaming on.
            if (!CalviRioExtendedFunctionality.TryParseBool(temp, out ret) || !ret)
                return _UseRoamingFolder;
            else
                return ret;
        }


        /// <summary>
        /// Always writes to the per-user Run key. Turning the option off stores an empty string
        /// instead of removing the value, and CheckLaunchAtLogin treats an empty value as off.
        /// </summary>
        private static void StoreLaunchAtLogin(bool launchAtLogin)
        {
            System.Reflection.Assembly curAssem = Assembly.GetEntryAssembly();
            string curAssemName = curAssem.GetName().Name;

            string temp = string.Empty;
            if (launchAtLogin)
                temp = curAssem.Location;

            // An empty HKCU value still counts as found, so a later Read with the combined root
            // stops at HKCU and does not fall back to an HKLM entry.
            ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", curAssemName, temp);
            // Clearing the flag makes the next LaunchAtLogin get reread the registry instead of
            // trusting the cached field.
            LaunchAtLoginLoaded = false;
        }

        /// <summary>
        /// Dumps every value and subkey under subDirectory into a dictionary, or returns null for
        /// an unknown root, an empty path, a missing key or a failed read. With the combined root,
        /// HKCU entries are kept and HKLM only adds top-level names that HKCU lacks, so a subkey
        /// present in both is taken whole from HKCU, not merged.
        /// </summary>
        public static Dictionary<string, object> GetAllValues(RegistryRootKeys rootDirectory, string subDirectory)
        {
            if (rootDirectory == RegistryRootKeys.UNKNONWN || string.IsNullOrEmpty(subDirectory)) return null;

            bool readHKCR = false;
            bool readHKCU = false;
            bool readHKLM = false;

            switch (rootDirectory)
            {
                case RegistryRootKeys.HKEY_CLASSES_ROOT:
                    readHKCR = true;
                    break;

                case RegistryRootKeys.HKEY_CURRENT_USER:
                    readHKCU = true;
                    break;

                case RegistryRootKeys.HKEY_LOCAL_MACHINE:
                    readHKLM = true;
                    break;

                case RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE:
                    readHKCU = true;
                    readHKLM = true;
                    break; 

                default:
                    return null;
            }

            Dictionary<string, object> res = null;

            if (readHKCR)
            {
                try
                {
                    using (var key = Registry.ClassesRoot.OpenSubKey(subDirectory))
                    {
                        res = GetAllValues(key);
                    }
                }
                catch (Exception ex)
                {
                    ZaltefenCommonLogger.WriteLine("[SQWPF] [Registry] ERROR: Unable to read all values from registry HKCR\\" + subDirectory + ".  Exception: " + ex.Message,
                        ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);

                }
            }

            if (readHKCU)
            {
                try
                {
                    using (var key = Registry.CurrentUser.OpenSubKey(subDirectory))
                    {
                        res = GetAllValues(key);
                    }
                }
                catch (Exception ex)
                {
                    ZaltefenCommonLogger.WriteLine("[SQWPF] [Registry] ERROR: Unable to read all values from registry HKCU\\" + subDirectory + ".  Exception: " + ex.Message,
                        ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);

                }
            }

            if (readHKLM)
            {
                try
                {
                    Dictionary<string, object> templocal = null;

                    using (var key = Registry.LocalMachine.OpenSubKey(subDirectory))
                    {
                        templocal = GetAllValues(key);
                    }

                    // If the HKCU key was missing, res is null and the HKLM result is used
                    // unchanged.
                    if (readHKCU && res != null)
                    {
                        foreach(var tempLocalPair in templocal)
                        {
                            if (!res.ContainsKey(tempLocalPair.Key))
                                res.Add(tempLocalPair.Key, tempLocalPair.Value);
                        }
                    }
                    else
                    {
                        res = templocal;
                    }
                }
                catch (Exception ex)
                {
                    ZaltefenCommonLogger.WriteLine("[SQWPF] [Registry] ERROR: Unable to read all values from registry HKLM\\" + subDirectory + ".  Exception: " + ex.Message,
                        ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);

                }
            }

            return res;
        }

        /// <summary>
        /// Recursive worker: each subkey becomes a nested dictionary under its name, and each
        /// non-null value is stored under its value name. Subkeys are added first, so a value
        /// sharing a name with a subkey is dropped. Example: a key with subkey A holding x=1 plus a
        /// value y returns A mapped to a dictionary holding x=1, and y mapped to its value.
        /// </summary>
        private static Dictionary<string, object> GetAllValues(RegistryKey key)
        {
            if (key == null) return null;

            Dictionary<string, object> ret = new Dictionary<string, object>();

            if (key.SubKeyCount > 0)
            {
                foreach (var subKeyName in key.GetSubKeyNames())
                {
                    // If opening the subkey throws, this empty dictionary stays and the Count
                    // check below skips the subkey.
                    Dictionary<string, object> subKeyData = new Dictionary<string, object>();

                    try
                    {
                        using (var subKey = key.OpenSubKey(subKeyName))
                        {
                            subKeyData = GetAllValues(subKey);
                        }
                    }
                    catch (Exception ex)
                    {
                        ZaltefenCommonLogger.WriteLine("[SQWPF] [Registry] ERROR: Unable to read all values from subkey " + subKeyName + ".  Exception: " + ex.Message,
                            ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);

                    }

                    // Subkeys with no values or subkeys of their own are left out, so empty
                    // branches vanish from the result.
                    if (subKeyData != null &&
                        subKeyData.Count > 0 &&
                        !ret.ContainsKey(subKeyName))
                    {
                        ret.Add(subKeyName, subKeyData);
                    }
                }
            }
            if (key.ValueCount > 0)
            {
                foreach (var curValueName in key.GetValueNames())
                {
                    try
                    {
                        var value = key.GetValue(curValueName);
                        if (value != null &&
                            !ret.ContainsKey(curValueName))
                        {
                            ret.Add(curValueName, value);
                        }
                    }
                    catch (Exception ex)
                    {
                        ZaltefenCommonLogger.WriteLine("[SQWPF] [Registry] ERROR: Unable to read value " + curValueName + " from key " + key.Name + ".  Exception: " + ex.Message,
                            ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Convenience overload that discards which hive answered.
        /// </summary>
        public static string Read(RegistryRootKeys rootDirectory, string subDirectory, string key)
        {
            RegistryRootKeys hiddenRet = RegistryRootKeys.UNKNONWN;
            return Read(rootDirectory, subDirectory, key, out hiddenRet);
        }

        /// <summary>
        /// Returns the value as a string, or null when the inputs are invalid, nothing is found or
        /// the read throws. actualRootDirectory names the hive the value came from and stays
        /// UNKNONWN whenever null is returned. Any root outside the HKCU, combined and HKLM cases
        /// reads HKCR.
        /// </summary>
        public static string Read(RegistryRootKeys rootDirectory, string subDirectory, string key, out RegistryRootKeys actualRootDirectory)
        {
            actualRootDirectory = RegistryRootKeys.UNKNONWN;

            if (rootDirectory == RegistryRootKeys.UNKNONWN || string.IsNullOrEmpty(subDirectory) || string.IsNullOrEmpty(key)) return null;

            object temp = null;
            string ret = null;

            RegistryKey hive = Registry.ClassesRoot;
            if (rootDirectory == RegistryRootKeys.HKEY_CURRENT_USER || rootDirectory == RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE)
                hive = Registry.CurrentUser;
            else if (rootDirectory == RegistryRootKeys.HKEY_LOCAL_MACHINE)
                hive = Registry.LocalMachine;

            try
            {
                // Registry.GetValue takes a full path, so the hive's name (e.g. HKEY_CURRENT_USER)
                // is prefixed to subDirectory; with the null default it returns null for a missing
                // key or a missing value.
                temp = Registry.GetValue(hive.ToString() + @"\" + subDirectory, key, null);
                // The combined root retries in HKLM only when HKCU gave nothing, so an HKCU value
                // wins even if HKLM also has one.
                if (temp == null && rootDirectory == RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE)
                {
                    hive = Registry.LocalMachine;
                    temp = Registry.GetValue(hive.ToString() + @"\" + subDirectory, key, null);
                }
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unable to read from registry (" + hive.ToString() + @"\" + subDirectory + "). Exception: " + ex.Message,
                    ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);

            }

            // Non-string values are converted with ToString, e.g. a DWORD 1 comes back as "1".
            if (temp == null)
                return null;
            else
                ret = temp.ToString();


            // hive holds the key that answered, after any fallback, so this maps it back to the
            // enum.
            if (hive == Registry.ClassesRoot)
                actualRootDirectory = RegistryRootKeys.HKEY_CLASSES_ROOT;
            else if (hive == Registry.CurrentUser)
                actualRootDirectory = RegistryRootKeys.HKEY_CURRENT_USER;
            else if (hive == Registry.LocalMachine)
                actualRootDirectory = RegistryRootKeys.HKEY_LOCAL_MACHINE;

            return ret;
        }

        /// <summary>
        /// Writes the value with the String kind and skips the explicit key-creation step.
        /// </summary>
        public static bool Write(RegistryRootKeys rootDirectory, string subDirectory, string key, string value)
        {
            return Write(rootDirectory, subDirectory, key, value, RegistryValueKind.String);
        }

        public static bool Write(RegistryRootKeys rootDirectory, string subDirectory, string key, object value, RegistryValueKind valueKind)
        {
            return Write(rootDirectory, subDirectory, key, value, valueKind, false);
        }

        /// <summary>
        /// Returns false for an empty path or name, an unknown or combined root, a failed key
        /// creation or a failed write, and true otherwise. With createDir, the subkey is opened to
        /// test whether it exists and is created if absent, and each handle is closed right away.
        /// </summary>
        public static bool Write(RegistryRootKeys rootDirectory, string subDirectory, string key, object value, RegistryValueKind valueKind, bool createDir)
        {

            if (string.IsNullOrEmpty(subDirectory))
                return false;

            if (rootDirectory == RegistryRootKeys.UNKNONWN || string.IsNullOrEmpty(subDirectory) || string.IsNullOrEmpty(key)) return false;

            if (rootDirectory == RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE) return false; //Can't write to this

            RegistryKey hive = Registry.ClassesRoot;
            if (rootDirectory == RegistryRootKeys.HKEY_CURRENT_USER || rootDirectory == RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE)
                hive = Registry.CurrentUser;
            else if (rootDirectory == RegistryRootKeys.HKEY_LOCAL_MACHINE)
                hive = Registry.LocalMachine;



            if (createDir)
            {
                bool exists = false;
                try
                {
                    RegistryKey existingKey = hive.OpenSubKey(subDirectory);
                    if (existingKey != null)
                        exists = true;
                    existingKey?.Close();
                }
                catch { }
                if (!exists)
                {
                    try
                    {
                        RegistryKey tempKey = hive.CreateSubKey(subDirectory);
                        if (tempKey != null)
                        {
                            ZaltefenCommonLogger.WriteLine("[SQWPF] [REG] Created key: " + rootDirectory.ToString() + " " + subDirectory);
                            tempKey.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        ZaltefenCommonLogger.WriteLine("[SQWPF] [REG] ERROR: Unable to create key: " + rootDirectory.ToString() + " " + subDirectory + ". Exception: " + ex.Message);
                        return false;
                    }
                }
            }


            try
            {
                switch (valueKind)
                {
                    // The String kind uses the overload that infers the kind from the value's
                    // type; any other kind is passed explicitly.
                    case RegistryValueKind.String:
                        Registry.SetValue(hive.ToString() + @"\" + subDirectory, key, value);
                        break;
                    default:
                        Registry.SetValue(hive.ToString() + @"\" + subDirectory, key, value, valueKind);
                        break;
                }
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unable to write to registry (" + hive.ToString() + @"\" + subDirectory + "). Exception: " + ex.Message,
                    ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Deletes one named value, not a key, and only under HKCU; every other root returns false
        /// without touching the registry. Also returns false if the key cannot be opened for
        /// writing or the delete throws, e.g. when the value does not exist.
        /// </summary>
        public static bool Delete(RegistryRootKeys rootDirectory, string subDirectory, string key)
        {
            if (rootDirectory == RegistryRootKeys.UNKNONWN ||
                rootDirectory == RegistryRootKeys.HKEY_CLASSES_ROOT ||
                 rootDirectory == RegistryRootKeys.HKEY_LOCAL_MACHINE ||
                 rootDirectory == RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE) return false; //ignore

            // Opened writable, as DeleteValue requires.
            RegistryKey hive = Registry.CurrentUser.OpenSubKey(subDirectory, true);
            if (hive == null)
                return false;

            try
            {
                hive.DeleteValue(key);
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unable to delete from registry (" + hive.ToString() + "). Exception: " + ex.Message,
                    ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                return false;
            }
            finally
            {
                hive.Close();
            }

            return true;
        }
    }
}
