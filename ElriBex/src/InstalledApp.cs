/*
 * Represents one application found on the machine, with its name, executable path, icon and
 * version. The static factory turns a shortcut file into an InstalledApp. It resolves the shortcut
 * target and keeps it only if it is an existing .EXE file. It drops the app if any caller-supplied
 * filter matches the shortcut name, the target or the shortcut path, then fills in the ID, the
 * icon (as an ImageSource and a Base64 string) and the product version from the target. Every
 * rejection returns null, and the later checks also write a verbose log line, so callers must skip
 * null results.
 */
using System;
using System.Drawing;
using System.Windows.Media;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;

namespace ElriBex
{
    public class InstalledApp
    {
        public bool AutoClose;

        public ImageSource Icon;
        public string IconString;
        /// <summary>
        /// Defaults to true and is not set by GetInstalledAppFromShortcut.
        /// </summary>
        public bool IDisGUID = true;
        public string ID;
        public string InstallLocation;
        public string Name;
        public string ProcessName;
        public string Version;


        public InstalledApp()
        {

        }

        /// <summary>
        /// Sets only ID, Name and ProcessName; every other field keeps its default.
        /// </summary>
        public InstalledApp(string id, string name, string processName)
        {
            ID = id;
            Name = name;
            ProcessName = processName;
        }

        public bool Close()
        {
            return false;
        }

        public override string ToString()
        {
            string ret = "InstalledApp";
            ret += ", ID: " + (ID == null ? "[null]" : ID);
            ret += ", Name: " + (Name == null ? "[null]" : Name);
            ret += ", InstallLocation: " + (InstallLocation == null ? "[null]" : InstallLocation);
            // The icon Base64 text is cut to its first 50 characters plus "...", so an
            // 80-character string logs as 50 characters and an ellipsis.
            ret += ", IconString: " + (IconString == null ? "[null]" : IconString.Length > 50 ? IconString.Substring(0, 50) + "..." : IconString);

            return ret;
        }

        /// <summary>
        /// Returns null instead of throwing for a null file, an unresolved or non-.EXE target, a
        /// missing target file or a filter match. Filters match case-insensitively by substring,
        /// blank entries are ignored and the first match ends the search.
        /// </summary>
        internal static InstalledApp GetInstalledAppFromShortcut(FileInfo fileInfo, List<string> filters)
        {
            if (fileInfo == null)
                return null;
            string fileName = fileInfo.Name;

            if(string.IsNullOrEmpty(fileName))
                return null;

            // Strips the extension so the display name is the shortcut's base name, e.g.
            // "Editor.lnk" becomes "Editor".
            if (fileName.EndsWith(fileInfo.Extension))
                fileName = fileName.Substring(0, fileName.Length - fileInfo.Extension.Length);

            string target = ZaltefenWindowsEnvironment.GetShortcutTarget(fileInfo.FullName);

            if (string.IsNullOrEmpty(target))
                return null;

            // The extension test is case-insensitive through ToUpper, so "app.exe" and "APP.EXE"
            // both pass.
            if (!target.ToUpper().EndsWith(".EXE"))
            {
                ZaltefenCommonLogger.WriteLine("[SQWPF] [InstalledApp] Excluding shortcut target because it does not end with approved app extension " + target, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                return null;
            }


            if (!File.Exists(target))
            {
                ZaltefenCommonLogger.WriteLine("[SQWPF] [InstalledApp] ERROR: Could not find/access " + target + " read from " + fileInfo.FullName, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                return null;
            }
                
            // From here on the target is upper-case, so the filter checks, the ID and
            // InstallLocation all use the upper-case path.
            target = target.ToUpper();

            string fileNameUpper = fileName.ToUpper();

            if(filters != null)
            {
                foreach(var fTemp in filters)
                {
                    string f = fTemp.Trim();
                    if (!string.IsNullOrEmpty(f))
                    {
                        if (fileNameUpper.Contains(f.ToUpper()))
                        {
                            ZaltefenCommonLogger.WriteLine("[SQWPF] [InstalledApp] Excluding app " + fileNameUpper + " because of app name containing filter " + f, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                            return null;
                        }
                        else if (target.Contains(f.ToUpper()))
                        {
                            ZaltefenCommonLogger.WriteLine("[SQWPF] [InstalledApp] Excluding app " + fileNameUpper + " because of shortcut target containing filter " + f + ": " + target, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                            return null;
                        }
                        else if(fileInfo.FullName.ToUpper().Contains(f.ToUpper()))
                        {
                            ZaltefenCommonLogger.WriteLine("[SQWPF] [InstalledApp] Excluding app " + fileNameUpper + " because of shortcut file path containing filter " + f + ": " + fileInfo.FullName, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                            return null;
                        }
                    }
                }
            }

            // ID is the text after the last backslash, e.g. C:\TOOLS\EDITOR.EXE gives EDITOR.EXE;
            // a target with no backslash is used whole.
            string id = target;
            if (id.Contains(@"\"))
            {
                int index = id.LastIndexOf(@"\") + 1;
                id = id.Substring(index, id.Length - index).Trim();
            }

            // Prefers the executable's own icon and falls back to the shortcut file's icon when
            // the executable yields none.
            Icon icon = ZaltefenWindowsSystemFunctions.GetFileIcon(target, true);
            if (icon == null)
            {
                ZaltefenCommonLogger.WriteLine("[SQWPF] [InstalledApp] App " + target + " does not have icon in assembly, must use shortcut icon.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                icon = ZaltefenWindowsSystemFunctions.GetFileIcon(fileInfo.FullName, true);
            }
            
            ImageSource iconImgSrc = ZaltefenConversion.ConvertIconToImageSource(icon);

            // Version is the target's ProductVersion, which can be null when the file carries no
            // version resource.
            FileVersionInfo myFileVersionInfo = FileVersionInfo.GetVersionInfo(target);
            string version = myFileVersionInfo.ProductVersion;

            InstalledApp app = new InstalledApp()
            {
                ID = id,
                Name = fileName,
                InstallLocation = target,
                Icon = iconImgSrc,
                IconString = ZaltefenConversion.ConvertImageSourceToBase64String(iconImgSrc),
                Version = version,
            };

            return app;
        }
    }
}
