using CyteNor;
using ElriBex;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml;

namespace CalvaLix
{
    /// <summary>
    /// UI to show the user an app update is available and kick it off.
    /// </summary>
    public class VellaVan : UserControl
    {
        #region Routed Events

        /// <summary>
        /// Bubbling routed event raised on this control just before the download window opens, so
        /// handlers on any ancestor element in the tree can react.
        /// </summary>
        public static readonly RoutedEvent DownloadingUpdateEvent = EventManager.RegisterRoutedEvent(
            "DownloadingUpdate", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(VellaVan));

        /// <summary>
        /// CLR wrapper so callers can use += and -= on the routed event; handlers are stored by the
        /// element's routed-event system, not in a delegate field.
        /// </summary>
        public event RoutedEventHandler DownloadingUpdate
        {
            add { AddHandler(DownloadingUpdateEvent, value); }
            remove { RemoveHandler(DownloadingUpdateEvent, value); }
        }

        /// <summary>
        /// Must run on the control's own thread, as with any RaiseEvent call;
        /// DownloadAndCheckUpdate calls it from the prompt window's Closed handler.
        /// </summary>
        private void RaiseDownloadingUpdateEvent()
        {
            RaiseEvent(new RoutedEventArgs(VellaVan.DownloadingUpdateEvent));
        }

        /// <summary>
        /// Bubbling routed event raised at the start of InstallUpdate, before the batch file is
        /// written and before the process may exit.
        /// </summary>
        public static readonly RoutedEvent InstallingUpdateEvent = EventManager.RegisterRoutedEvent(
            "InstallingUpdate", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(VellaVan));

        public event RoutedEventHandler InstallingUpdate
        {
            add { AddHandler(InstallingUpdateEvent, value); }
            remove { RemoveHandler(InstallingUpdateEvent, value); }
        }

        private void RaiseInstallingUpdateEvent()
        {
            RaiseEvent(new RoutedEventArgs(VellaVan.InstallingUpdateEvent));
        }

        #endregion

        #region Properties

        /// <summary>
        /// When true, InstallUpdate starts the batch and returns instead of calling
        /// Environment.Exit, leaving shutdown to the host.
        /// </summary>
        public bool AppWillHandleClosing = false;

        /// <summary>
        /// Backing field starts as true and is replaced by the registry value "CheckForUpdate" when
        /// that parses; when false, PerformCheckForUpdates returns false before any network access.
        /// </summary>
        public bool CheckForUpdate
        {
            get
            {
                return _CheckForUpdate;
            }
        }

        /// <summary>
        /// False until the first appcast parse that completes, which then writes "True" to the
        /// registry; while false, the constructor posts stats at startup.
        /// </summary>
        public bool DidRunOnce
        {
            get
            {
                return _DidRunOnce;
            }
        }

        #endregion
        
        #region Properties (getters)

        /// <summary>
        /// The three getters read from the attribute list built in the constructor; FindAttribute
        /// gives null when the assembly has no attribute of that exact type.
        /// </summary>
        public string AssemblyTitle
        {
            get
            {
                AssemblyTitleAttribute assemblyTitleAttribute = FindAttribute(typeof(AssemblyTitleAttribute)) as AssemblyTitleAttribute;
                return assemblyTitleAttribute.Title;
            }
        }

        public string AssemblyDescription
        {
            get
            {
                AssemblyDescriptionAttribute assemblyDescriptionAttribute = FindAttribute(typeof(AssemblyDescriptionAttribute)) as AssemblyDescriptionAttribute;
                return assemblyDescriptionAttribute.Description;
            }
        }
        
        public string AssemblyCopyright
        {
            get
            {
                AssemblyCopyrightAttribute assemblyCopyrightAttribute = FindAttribute(typeof(AssemblyCopyrightAttribute)) as AssemblyCopyrightAttribute;
                return assemblyCopyrightAttribute.Copyright;
            }
        }

        #endregion

        #region Private vars

        /// <summary>
        /// Default used when the registry has no readable "CheckForUpdate" value.
        /// </summary>
        private bool _CheckForUpdate = true;
        /// <summary>
        /// Must be assigned before CheckForUpdatesAsync runs; on the async path a null value makes
        /// PerformCheckForUpdates throw, and DelegateDidCallback logs that exception.
        /// </summary>
        public Dispatcher UiThreadDispatcher;
        private ImageSource AppIcon;
        private string AppName;
        private AppUpdateWindow AppUpdateWindowInstance;
        /// <summary>
        /// Static, so one list is shared by every instance; each construction replaces it, and the
        /// getters and FindAttribute see the list from the most recent constructor.
        /// </summary>
        private static List<Attribute> AssemblyAttributes;
        private Assembly AssemblyToUpdate;
        private string CompanyName;
        private bool EnableStatsUpdate;
        private Version InstalledVersion;
        private string InstallerPath;
        /// <summary>
        /// Null until the registry holds a parsable time or a check completes; it is the base of
        /// the three-hour remind-later window.
        /// </summary>
        private DateTime? LastCheckTime;
        private DateTime? LastProfileUpdate;
        /// <summary>
        /// Highest version seen by any appcast parse of this instance; parsing compares against
        /// this field, so it carries over between checks.
        /// </summary>
        private Version LatestVersion;
        private string LatestReleaseNotesLink;
        private string LatestDownloadLink;
        /// <summary>
        /// Passed unchanged to the download window along with the download link.
        /// </summary>
        private string LatestDsaSignature;
        private string RegistryPath;
        private bool RemindMeLater;
        /// <summary>
        /// Kept as the raw registry string and parsed with new Version only when compared against
        /// the latest version.
        /// </summary>
        private string SkipThisVersion;
        /// <summary>
        /// Set before the stats request is sent, so each instance makes at most one attempt.
        /// </summary>
        private bool StatsUpdated;
        private string StatsEndpoint;
        private UpdateDownloadWindow UpdateDownloadWindowInstance;
        private string UpdateEndpoint;
        
        private bool _DidRunOnce = false;
        /// <summary>
        /// Result read from the prompt window when it closes; Nothing and any unlisted value fall
        /// to the handler's default branch and change no state.
        /// </summary>
        internal enum AppUpdateUserPromptChoices { Nothing,  SkipThisVersion, RemindMeLater, InstallUpdate };
        /// <summary>
        /// Matches PerformCheckForUpdates so CheckForUpdatesAsync can run it through BeginInvoke
        /// and EndInvoke.
        /// </summary>
        private delegate bool CheckForUpdatesAsyncDelegate(bool runAsync);

        #endregion

        #region Constructors (default)

        /// <summary>
        /// Same as the full constructor with no icon.
        /// </summary>
        public VellaVan(string updateEndpoint, Assembly assemblyToUpdate , bool enableStatsUpdate, string statsEndpoint)
            : this(updateEndpoint, assemblyToUpdate, enableStatsUpdate, statsEndpoint, null)
        { }
        
        /// <summary>
        /// Validates inputs, loads assembly attributes, reads saved settings, hooks certificate
        /// validation and may send stats; each failed requirement is logged and thrown as a plain
        /// Exception, so no partly set up instance is returned to the caller.
        /// </summary>
        public VellaVan(string updateEndpoint, Assembly assemblyToUpdate , bool enableStatsUpdate, string statsEndpoint, ImageSource appIcon)
        {
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Initializing updater", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            
            // input validations
            if (string.IsNullOrWhiteSpace(updateEndpoint))
            {
                string message = "No update endpoint provided";
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] " + message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                throw new Exception(message);
            }
            // The endpoint is checked for whitespace only; statsEndpoint may be null because
            // UpdateStats skips empty endpoints.
            if (assemblyToUpdate == null)
            {
                string message = "No assembly to update provided";
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] " + message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                throw new Exception(message);
            }
            
            // assignments
            this.UpdateEndpoint = updateEndpoint;
            this.AssemblyToUpdate = assemblyToUpdate;
            this.EnableStatsUpdate = enableStatsUpdate;
            this.StatsEndpoint = statsEndpoint;
            this.AppIcon = appIcon;
            
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     UpdateEndpoint       " + (UpdateEndpoint == null ? "[null]" : UpdateEndpoint), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     EnableStatsUpdate    " + EnableStatsUpdate.ToString(), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     StatsEndpoint        " + (StatsEndpoint == null ? "[null]" : StatsEndpoint), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                
            // get needed assembly info
            if (AssemblyToUpdate.ManifestModule == null)
            {
                // The attribute data below is read from the assembly, so a missing manifest module
                // stops setup here.
                string message = "AssemblyToUpdate has no ManifestModule";
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] " + message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                throw new Exception(message);
            }

            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Reading assembly attributes", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            // Attributes are rebuilt as live objects from metadata by CreateAttribute, one
            // constructor call per attribute, so their properties can be read directly.
            AssemblyAttributes = new List<Attribute>();
            foreach (System.Reflection.CustomAttributeData attributeData in AssemblyToUpdate.GetCustomAttributesData())
            {
                AssemblyAttributes.Add(CreateAttribute(attributeData));
            }
            // An assembly with no assembly-level attributes ends construction here, before product
            // and company lookups.
            if (AssemblyAttributes == null || AssemblyAttributes.Count == 0)
            {
                string message = "Unable to load assembly attributes";
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] " + message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                throw new Exception(message);
            }
            
            // FindAttribute matches exact types only; the as casts give null when the attribute is
            // absent.
            AssemblyProductAttribute appProductAttribute = FindAttribute(typeof(AssemblyProductAttribute)) as AssemblyProductAttribute;
            AssemblyCompanyAttribute appCompanyAttribute = FindAttribute(typeof(AssemblyCompanyAttribute)) as AssemblyCompanyAttribute;
            
            AppName = appProductAttribute.Product;
            CompanyName = appCompanyAttribute.Company;

            if (string.IsNullOrWhiteSpace(AppName))
            {
                string message = "Unable to retrieve app name";
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] " + message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                throw new Exception(message);
            }
            if (string.IsNullOrWhiteSpace(CompanyName))
            {
                string message = "Unable to retrieve company name";
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] " + message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                throw new Exception(message);
            }

            // Four-part version from the assembly name, compared later against each appcast
            // version.
            InstalledVersion = AssemblyToUpdate.GetName().Version;
            
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     AppName             " + AppName, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     CompanyName         " + CompanyName, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     InstalledVersion    " + InstalledVersion.ToString(), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            
            // read / write the RunOnce reg value
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Reading saved values", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            // For company "{company}" and product "{product}" the key is
            // Software\{company}\{product}\AutoUpdate under HKEY_CURRENT_USER; every later
            // registry write targets this path.
            RegistryPath = "Software\\" + CompanyName + "\\" + AppName + "\\AutoUpdate";
            // ParseRegistryValue returns null for a null dictionary or a missing name, so absent
            // settings leave the field defaults in place.
            Dictionary<string, object> registryValues = ZaltefenWindowsRegistry.GetAllValues(RegistryRootKeys.HKEY_CURRENT_USER, RegistryPath);
            string checkForUpdateString = ParseRegistryValue(registryValues, "CheckForUpdate");
            string lastCheckTimeString = ParseRegistryValue(registryValues, "LastCheckTime");
            string skipThisVersionString = ParseRegistryValue(registryValues, "SkipThisVersion");
            string didRunOnceString = ParseRegistryValue(registryValues, "DidRunOnce");
            string lastProfileUpdateString = ParseRegistryValue(registryValues, "LastProfileUpdate");
            string remindMeLaterString = ParseRegistryValue(registryValues, "RemindMeLater");
                        
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     CheckForUpdate      " + (checkForUpdateString == null ? "[null]" : checkForUpdateString), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     LastCheckTime       " + (lastCheckTimeString == null ? "[null]" : lastCheckTimeString), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     SkipThisVersion     " + (skipThisVersionString == null ? "[null]" : skipThisVersionString), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     DidRunOnce          " + (didRunOnceString == null ? "[null]" : didRunOnceString), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     LastProfileUpdate   " + (lastProfileUpdateString == null ? "[null]" : lastProfileUpdateString), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     RemindMeLater       " + (remindMeLaterString == null ? "[null]" : remindMeLaterString), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);

            bool boolValue = false;
            DateTime? dateTimeValue = null;
            
            // Only when the helper reports success does the parsed value replace the current
            // setting.
            if (CalviRioExtendedFunctionality.TryParseBool(checkForUpdateString, _CheckForUpdate, out boolValue))
            {
                _CheckForUpdate = boolValue;
            }
            dateTimeValue = LastCheckTime;
            // LastCheckTime is replaced only by a successful parse that yields a value, so an
            // unreadable string keeps it null.
            if (CalviRioExtendedFunctionality.TryParseDateTime(lastCheckTimeString, out dateTimeValue))
            {
                if (dateTimeValue.HasValue)
                {
                    LastCheckTime = dateTimeValue;
                }
            }
            // Stored as is, possibly null; the check parses it only when non-empty.
            SkipThisVersion = skipThisVersionString;
            if (CalviRioExtendedFunctionality.TryParseBool(didRunOnceString, _DidRunOnce, out boolValue))
            {
                _DidRunOnce = boolValue;
            }
            dateTimeValue = LastCheckTime;
            // Same pattern as LastCheckTime: only a successful parse with a value sets
            // LastProfileUpdate.
            if (CalviRioExtendedFunctionality.TryParseDateTime(lastProfileUpdateString, out dateTimeValue))
            {
                if (dateTimeValue.HasValue)
                {
                    LastProfileUpdate = dateTimeValue;
                }
            }
            // Unparsable or missing values leave RemindMeLater false.
            if (CalviRioExtendedFunctionality.TryParseBool(remindMeLaterString, RemindMeLater, out boolValue))
            {
                RemindMeLater = boolValue;
            }

            // setup validation
            System.Net.ServicePointManager.ServerCertificateValidationCallback += new RemoteCertificateValidationCallback(CertificateValidation);
            
            // update stats
            if (!DidRunOnce)
            {
                // First-run stats; later checks call UpdateStats again, and the StatsUpdated flag
                // stops a second send from this instance.
                UpdateStats();
            }
        }
        
        #endregion

        #region Private methods

        /// <summary>
        /// Runs when the prompt window closes and turns the user's choice into either a download or
        /// a saved setting.
        /// </summary>
        private void AppUpdateWindowInstance_Closed(object sender, System.EventArgs e)
        {
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] App update window closed", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            // The choice is read before the reference is dropped; clearing it lets the next check
            // build a fresh window, since PerformCheckForUpdates only creates one when the field
            // is null.
            AppUpdateUserPromptChoices userPromptChoice = AppUpdateWindowInstance.UserPromptChoice;
            AppUpdateWindowInstance = null;
            
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] User app update choice: " + userPromptChoice.ToString(), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            switch (userPromptChoice)
            {
                case AppUpdateUserPromptChoices.InstallUpdate:
                {
                    // Opens the download window modally from within this Closed handler, so the
                    // handler returns only after that window closes.
                    DownloadAndCheckUpdate();
                }
                    break;
                case AppUpdateUserPromptChoices.RemindMeLater:
                {
                    try
                    {
                        // Saved as bool.ToString(), "True"; together with LastCheckTime, written
                        // by the check that showed this prompt, the next check is skipped until
                        // three hours after it.
                        RemindMeLater = true;
                        ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, RegistryPath, "RemindMeLater", RemindMeLater.ToString());
                    }
                    catch (Exception exception)
                    {
                        ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to save RemindMeLater.  Exception: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                    }
                }
                    break;
                case AppUpdateUserPromptChoices.SkipThisVersion:
                {
                    try
                    {
                        SkipThisVersion = LatestVersion.ToString();
                        ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, RegistryPath, "SkipThisVersion", SkipThisVersion);
                    }
                    catch (Exception exception)
                    {
                        ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to save SkipThisVersion.  Exception: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                    }
                }
                    break;
                default:
                {
                    // do nothing
                }
                    break;
            }
        }

        /// <summary>
        /// Attached to ServicePointManager, so it applies to HTTPS connections made in this process
        /// through that stack, including the appcast download and the stats post. Any policy error
        /// rejects the connection; otherwise only an X509Certificate2 passing Verify, the
        /// framework's basic chain validation, is accepted.
        /// </summary>
        private bool CertificateValidation(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors != SslPolicyErrors.None)
            {
                return false;
            }

            if (certificate is X509Certificate2)
            {
                return ((X509Certificate2)certificate).Verify();
            }

            // Other certificate types are rejected.
            return false;
        }

        /// <summary>
        /// Runs when the download window closes and reads the installer path it produced.
        /// </summary>
        private void UpdateDownloadWindowInstance_Closed(object sender, System.EventArgs e)
        {
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Update download window closed", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            // Read before the reference is cleared so the next DownloadAndCheckUpdate builds a new
            // window.
            InstallerPath = UpdateDownloadWindowInstance.InstallerPath;
            UpdateDownloadWindowInstance = null;
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Installer path: " + (InstallerPath == null ? "[null]" : InstallerPath), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);

            // A null or whitespace path means no installer was produced, and nothing further
            // happens.
            if (!string.IsNullOrWhiteSpace(InstallerPath))
            {
                InstallUpdate();
            }
        }

        /// <summary>
        /// Runs the whole check on the caller's thread, including the modal prompt; returns true
        /// only when a newer, non-skipped version was found and the prompt was shown.
        /// </summary>
        public bool CheckForUpdates()
        {
            return PerformCheckForUpdates(false);
        }

        /// <summary>
        /// Starts the check on a thread-pool thread through the delegate's BeginInvoke and returns
        /// at once; the boolean result is never read.
        /// </summary>
        public void CheckForUpdatesAsync()
        {
            CheckForUpdatesAsyncDelegate checkForUpdatesAsyncDelegate = new CheckForUpdatesAsyncDelegate(PerformCheckForUpdates);
            // The delegate itself is the async state so the callback can call EndInvoke on the
            // same instance.
            checkForUpdatesAsyncDelegate.BeginInvoke(true, DelegateDidCallback, checkForUpdatesAsyncDelegate);
        }

        /// <summary>
        /// EndInvoke rethrows any exception thrown by PerformCheckForUpdates, such as the
        /// missing-dispatcher error, and this catch logs it instead of letting it escape on the
        /// pool thread.
        /// </summary>
        private void DelegateDidCallback(IAsyncResult asyncResult)
        {
            try
            {
                ((CheckForUpdatesAsyncDelegate)asyncResult.AsyncState).EndInvoke(asyncResult);
            }
            catch (Exception exception)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to check for updates.  Exception: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
            }
        }

        /// <summary>
        /// Announces the download, then shows the download window modally; its Closed handler
        /// continues with InstallUpdate when an installer path comes back.
        /// </summary>
        private void DownloadAndCheckUpdate()
        {
            RaiseDownloadingUpdateEvent();
            
            // Reuses an existing window if one is still referenced; the Closed handler resets the
            // field to null.
            if (UpdateDownloadWindowInstance == null)
            {
                UpdateDownloadWindowInstance = new UpdateDownloadWindow(AppName, LatestVersion, AssemblyToUpdate, LatestDownloadLink, LatestDsaSignature, AppIcon);
                UpdateDownloadWindowInstance.Closed += UpdateDownloadWindowInstance_Closed;
            }

            // ShowDialog blocks until the window closes, and the Closed handler attached above
            // runs during that close.
            UpdateDownloadWindowInstance.Topmost = true;
            UpdateDownloadWindowInstance.ShowDialog();
        }

        /// <summary>
        /// Writes a temporary batch file that installs the MSI and relaunches the app, starts it
        /// hidden, then exits the current process unless AppWillHandleClosing is set.
        /// </summary>
        private void InstallUpdate()
        {
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Installing update.");
            
            // Raised before the batch is written, so handlers run while the process is still
            // alive.
            RaiseInstallingUpdateEvent();
            
            // generate batch file to run in separate process 
            string batchFilePath = System.Environment.ExpandEnvironmentVariables("%temp%\\" + System.Guid.NewGuid().ToString() + ".cmd");
            // Percent signs are doubled because cmd expands %name% inside batch files; a path such
            // as C:\Temp\50%off.msi becomes 50%%off.msi. Quotes keep paths with spaces as one
            // argument.
            string batchFileCommand = @"msiexec /i """ + InstallerPath.Replace("%", "%%") + @"""";

            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Generating MSI batch in " + Path.GetFullPath(batchFilePath));
            StreamWriter writer = new StreamWriter(batchFilePath);
            writer.WriteLine(batchFileCommand);
            // After the msiexec line, the batch returns to the app's current directory and reruns
            // the process's full original command line, executable plus arguments, so the app
            // starts again.
            writer.WriteLine(@"cd """ + System.Environment.CurrentDirectory.Replace("%", "%%") + @"""");
            writer.WriteLine(System.Environment.CommandLine);
            writer.Close();
            
            // launch the process
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Going to execute batch: " + batchFilePath);
            // Hidden window, so no console appears while the batch runs.
            Process process = new Process { StartInfo = { FileName = batchFilePath, WindowStyle = ProcessWindowStyle.Hidden } };
            process.Start();
            
            // exit
            if (!AppWillHandleClosing)
            {
                // Ends the process with exit code 0 right after launching the batch.
                System.Environment.Exit(0);
            }
        }

        /// <summary>
        /// Returns the stored value's ToString text, or null when the dictionary is null or the
        /// name is absent.
        /// </summary>
        private string ParseRegistryValue(Dictionary<string, object> regValues, string key)
        {
            string value = null;

            if (regValues != null && regValues.ContainsKey(key))
            {
                value = regValues[key].ToString();
            }

            return value;
        }

        /// <summary>
        /// Order of steps: setting and remind-later gates, dispatcher check, download and parse of
        /// the appcast, saving first-run and last-check state, version and skip comparisons, then
        /// the prompt and stats. Every early exit returns false; true means the prompt was shown.
        /// </summary>
        private bool PerformCheckForUpdates(bool runAsync)
        {
            // check if updates are disabled
            if (!CheckForUpdate)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] CheckForUpdates is turned off.  Not performing check for updates.");
                return false;
            }

            // Remind-later suppresses checks for three hours after the last check; with no saved
            // check time, the flag is simply cleared and the check goes ahead.
            if (RemindMeLater)
            {
                if (LastCheckTime.HasValue)
                {
                    // Example: last check at 10:00 gives 13:00; a check at 12:30 stops here, one
                    // at 13:05 clears the flag and continues.
                    DateTime threeHoursAfterLastCheck = LastCheckTime.Value.AddHours(3);
                    if (DateTime.Now < threeHoursAfterLastCheck)
                    {
                        ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Time to remind later hasn't yet passed.  Not performing check for updates.");
                        return false;
                    }
                }
                
                try
                {
                    // The flag is cleared in memory and in the registry, so one remind-later
                    // choice delays only the next check; a failed write is logged and the check
                    // continues.
                    RemindMeLater = false;
                    ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, RegistryPath, "RemindMeLater", RemindMeLater.ToString());
                }
                catch (Exception exception)
                {
                    ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to save RemindMeLater.  Exception: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                }
            }
            
            // validations
            if (runAsync && UiThreadDispatcher == null)
            {
                // Only the async path needs a dispatcher, because it must marshal window work onto
                // the UI thread; the sync path uses the calling thread.
                string message = "No UI thread dispatcher provided";
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] " + message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                throw new Exception(message);
            }

            // perform check for updates
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Performing check for updates");
            
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Downloading appcast", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            Stream appcastStream = null;
            try
            {
                // The request type comes from the endpoint's scheme; 15000 ms is a 15-second limit
                // on getting the response, and any failure returns false.
                WebRequest webRequest = WebRequest.Create(UpdateEndpoint);
                webRequest.Timeout = 15000;
                WebResponse webResponse = webRequest.GetResponse();
                appcastStream = webResponse.GetResponseStream();
            }
            catch (Exception exception)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to download appcast.  Exception: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                return false;
            }

            // Treated as no update available.
            if (appcastStream == null)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] No appcast stream.  No newer version available.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                return false;
            }
            
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Parsing appcast", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            try
            {
                Version latestVersion = null;
                string releaseNotesLink = null;
                string downloadLink = null;
                string dsaSignature = null;

                // Forward-only streaming parse; setting XmlResolver to null stops the reader from
                // fetching external DTDs or entities.
                XmlTextReader reader = new XmlTextReader(appcastStream);
                reader.XmlResolver = null;
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        switch (reader.Name)
                        {
                            case "sparkle:releaseNotesLink":
                                releaseNotesLink = reader.ReadString();
                                // ReadString returns the element's text; newline characters are
                                // trimmed from both ends here and other whitespace when the item
                                // ends.
                                releaseNotesLink = releaseNotesLink == null ? releaseNotesLink : releaseNotesLink.Trim(new char[] { '\n' });
                                break;
                                
                            case "enclosure":
                                // new Version throws on a missing or malformed sparkle:version,
                                // which reaches the catch below and makes the whole check return
                                // false.
                                latestVersion = new Version(reader.GetAttribute("sparkle:version"));
                                downloadLink = reader.GetAttribute("url");
                                dsaSignature = reader.GetAttribute("sparkle:dsaSignature");
                                break;
                        }
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement)
                    {
                        switch (reader.Name)
                        {
                            case "item":
                                // At each closing item, that item's values win only if its version
                                // is higher than the best so far. Example: items 1.2, 1.3, 1.1
                                // leave LatestVersion at 1.3 with 1.3's links and signature.
                                if (LatestVersion == null || latestVersion.CompareTo(LatestVersion) > 0)
                                {
                                    LatestVersion = latestVersion;
                                    LatestReleaseNotesLink = releaseNotesLink == null ? releaseNotesLink : releaseNotesLink.Trim();
                                    LatestDownloadLink = downloadLink == null ? downloadLink : downloadLink.Trim();
                                    LatestDsaSignature = dsaSignature == null ? dsaSignature : dsaSignature.Trim();
                                }
                                break;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to parse appcast.  Exception: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                return false;
            }
            finally
            {
                // Closes the response stream whether parsing succeeded, threw, or returned early
                // from the catch.
                appcastStream.Close();
            }
            
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     LatestVersion           " +  (LatestVersion == null ? "[null]" : LatestVersion.ToString()), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     LatestReleaseNotesLink  " +  (LatestReleaseNotesLink == null ? "[null]" : LatestReleaseNotesLink), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     LatestDownloadLink      " +  (LatestDownloadLink == null ? "[null]" : LatestDownloadLink), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]     LatestDsaSignature      " +  (LatestDsaSignature == null ? "[null]" : LatestDsaSignature), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);

            if (!DidRunOnce)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Update did run once", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                try
                {
                    // Set only after a completed parse, so a failed download or parse leaves
                    // first-run stats enabled for the next startup.
                    _DidRunOnce = true;
                    ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, RegistryPath, "DidRunOnce", DidRunOnce.ToString());
                }
                catch (Exception exception)
                {
                    ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to update did run once.  Exception: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                }
            }
            
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Update last check time", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            try
            {
                // Recorded whether or not an update exists, so every completed check moves the
                // base of the remind-later window; the string format is the one TryParseDateTime
                // reads back in the constructor.
                LastCheckTime = DateTime.Now;
                ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, RegistryPath, "LastCheckTime", ZaltefenConversion.ConvertDateTimeToString(LastCheckTime.Value));
            }
            catch (Exception exception)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to update last check time.  Exception: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
            }

            // check if latest version is NOT newer than installed version
            if (LatestVersion == null || LatestVersion.CompareTo(InstalledVersion) <= 0)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] No newer version available.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                return false;
            }

            // check if latest version is skippable
            if (!string.IsNullOrEmpty(SkipThisVersion))
            {
                Version skipThisVersion = new Version(SkipThisVersion);
                if (skipThisVersion.Equals(LatestVersion))
                {
                    ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Skipping this version.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                    return false;
                }
            }

            // there is a newer version, prompt for the update
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] There is an update available.  Showing update window.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            // WPF windows belong to the thread that creates them, so on the async path creation
            // goes through the dispatcher, and the show step below uses the same thread.
            if (AppUpdateWindowInstance == null)
            {
                if (runAsync)
                {
                    // Invoke is synchronous, so the window field is set before the code below
                    // reads it.
                    UiThreadDispatcher.Invoke(() =>
                    {
                        AppUpdateWindowInstance = new AppUpdateWindow(AppName, LatestVersion, InstalledVersion, LatestReleaseNotesLink, AppIcon);
                        AppUpdateWindowInstance.Closed += AppUpdateWindowInstance_Closed;
                    });
                }
                else
                {
                    AppUpdateWindowInstance = new AppUpdateWindow(AppName, LatestVersion, InstalledVersion, LatestReleaseNotesLink, AppIcon);
                    AppUpdateWindowInstance.Closed += AppUpdateWindowInstance_Closed;
                }
            }

            // Second chance to send stats when an update is offered; still a no-op if this
            // instance already tried.
            UpdateStats();
            
            if (runAsync)
            {
                // The pool thread waits here until the modal prompt closes on the UI thread, and
                // the Closed handler runs on the UI thread.
                UiThreadDispatcher.Invoke(() =>
                {
                    AppUpdateWindowInstance.Topmost = true;
                    AppUpdateWindowInstance.ShowDialog();
                });
            }
            else
            {
                AppUpdateWindowInstance.Topmost = true;
                AppUpdateWindowInstance.ShowDialog();
            }

            // Reached only after the prompt has been shown and closed.
            return true;
        }

        /// <summary>
        /// Posts a JSON object of environment values to StatsEndpoint at most once per instance;
        /// disabled stats or an empty endpoint return without touching the flag.
        /// </summary>
        private void UpdateStats()
        {
            if (!EnableStatsUpdate || string.IsNullOrWhiteSpace(StatsEndpoint) || StatsUpdated)
            {
                return;
            }

            ZaltefenCommonLogger.WriteLine("[UX] [Update] [Stats] [SQUPDATER] Updating stats", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            // Marked before sending so a failed attempt is not retried by this instance.
            StatsUpdated = true;

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(StatsEndpoint));
            request.ContentType = "application/json";
            request.Method = "POST";

            // A null dictionary means nothing is sent, and the flag stays set.
            Dictionary<string, string> dictionary = ZaltefenWindowsEnvironment.GetUpdateStats();
            if (dictionary != null)
            {
                string json = Newtonsoft.Json.JsonConvert.SerializeObject(dictionary);
                // ASCII encoding replaces any non-ASCII character with '?'; ContentLength must
                // match the bytes written below.
                byte[] payload = new ASCIIEncoding().GetBytes(json);
                request.ContentLength = payload.Length;
                try
                {
                    using (Stream outputStream = request.GetRequestStream())
                    {
                        outputStream.Write(payload, 0, payload.Length);
                    }

                    // For error status codes GetResponse throws a WebException, handled by the
                    // catch; the else branch logs other non-200 codes that return normally, such
                    // as 204.
                    HttpWebResponse response = (HttpWebResponse)request.GetResponse();
                    if (response.StatusCode == HttpStatusCode.OK)
                    {
                        ZaltefenCommonLogger.WriteLine("[UX] [Update] [Stats] [SQUPDATER] Successfully sent system profile", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                    }
                    else
                    {
                        ZaltefenCommonLogger.WriteLine("[UX] [Update] [Stats] [SQUPDATER] Error sending system profile", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                        ZaltefenCommonLogger.WriteLine("[UX] [Update] [Stats] [SQUPDATER]    status code: " + response.StatusCode, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                        ZaltefenCommonLogger.WriteLine("[UX] [Update] [Stats] [SQUPDATER]    status desc: " + response.StatusDescription, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                    }
                    response.Close();
                }
                catch (Exception exception)
                {
                    ZaltefenCommonLogger.WriteLine("[UX] [Update] [Stats] [SQUPDATER] ERROR: Exception sending system profile: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                }
            }
        }

        /// <summary>
        /// Public and static, usable without an instance; returns true only when every input is
        /// present, the file is readable and non-empty, the signature decodes from Base64, the key
        /// loads and the DSA signature matches the file bytes. Each failure is logged and returns
        /// false.
        /// </summary>
        public static bool VerifyInstallerSigning(string installerPath, string dsaSignature, string publicKey)
        {
            if (string.IsNullOrWhiteSpace(installerPath) || string.IsNullOrWhiteSpace(dsaSignature) || string.IsNullOrWhiteSpace(publicKey))
            {
                ZaltefenCommonLogger.WriteLine("[SQUPDATER] [VERIFY] Mising parameters needed to verify.");
                return false;
            }

            if (!File.Exists(installerPath))
            {
                ZaltefenCommonLogger.WriteLine("[SQUPDATER] [VERIFY] ERROR: Installer file doesn't exist: " + installerPath, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                return false;
            }

            byte[] installerBytes = null;
            try
            {
                using (Stream inputStream = File.OpenRead(installerPath))
                {
                    // The whole installer is read into one array sized by the stream length.
                    installerBytes = new byte[inputStream.Length];
                    inputStream.Read(installerBytes, 0, installerBytes.Length);
                }
            }
            catch (Exception exception)
            {
                ZaltefenCommonLogger.WriteLine("[SQUPDATER] [VERIFY] ERROR: Unable to hash installer.  Exeption: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                return false;
            }

            // An empty installer is rejected because there is nothing to verify.
            if (installerBytes == null || installerBytes.Length == 0)
            {
                ZaltefenCommonLogger.WriteLine("[SQUPDATER] [VERIFY] Unable to hash installer", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                return false;
            }

            byte[] unbaseSignature = null;
            try
            {
                // The signature comes as Base64 text; invalid Base64 throws a FormatException,
                // handled here.
                unbaseSignature = Convert.FromBase64String(dsaSignature);
            }
            catch (Exception exception)
            {
                ZaltefenCommonLogger.WriteLine("[SQUPDATER] [VERIFY] ERROR: Unable to un-base signature.  Exeption: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                return false;
            }

            if (unbaseSignature == null || unbaseSignature.Length == 0)
            {
                ZaltefenCommonLogger.WriteLine("[SQUPDATER] [VERIFY] ERROR: Un-based signature is null or empty", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                return false;
            }

            // The key is loaded from the .NET XML key format; only the public parts are needed to
            // verify.
            DSACryptoServiceProvider dsaProvider = new DSACryptoServiceProvider();
            try
            {
                dsaProvider.FromXmlString(publicKey);
            }
            catch (Exception exception)
            {
                ZaltefenCommonLogger.WriteLine("[SQUPDATER] [VERIFY] ERROR: Unable to setup crypto service provider with public key.  Exception: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                return false;
            }

            try
            {
                // VerifyData hashes the bytes with SHA-1 and checks the signature against that
                // hash; a mismatch returns false, while malformed input such as a wrong-length
                // signature throws into the catch.
                if (!dsaProvider.VerifyData(installerBytes, unbaseSignature))
                {
                    ZaltefenCommonLogger.WriteLine("[SQUPDATER] [VERIFY] ERROR: Signature does not match installer.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                    return false;
                }
            }
            catch (Exception exception)
            {
                ZaltefenCommonLogger.WriteLine("[SQUPDATER] [VERIFY] ERROR: Unable to verify signature.  Exception: " + exception.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                return false;
            }

            return true;
        }

        #endregion

        #region Shared methods
        
        /// <summary>
        /// Rebuilds a live attribute from metadata by calling its constructor with the positional
        /// argument values in order, then assigning each named argument to a property or field.
        /// Example: a title attribute with one string argument calls the one-string constructor.
        /// </summary>
        private Attribute CreateAttribute(System.Reflection.CustomAttributeData data)
        {
            // Each argument's Value is passed as stored in the metadata.
            var arguments = from arg in data.ConstructorArguments select arg.Value;
            var attribute = data.Constructor.Invoke(arguments.ToArray()) as Attribute;
            // Named arguments set after construction, e.g. Name = value in the attribute usage,
            // are applied to the new object; properties are checked first, then fields.
            foreach (var namedArg in data.NamedArguments)
            {
                var property = namedArg.MemberInfo as PropertyInfo;
                if (property != null)
                {
                    property.SetValue(attribute, namedArg.TypedValue.Value, null);
                    continue;
                }

                var field = namedArg.MemberInfo as FieldInfo;
                if (field != null)
                {
                    field.SetValue(attribute, namedArg.TypedValue.Value);
                }
            }

            return attribute;
        }

        /// <summary>
        /// Returns the first attribute in list order whose runtime type equals the given type
        /// exactly; derived attribute types do not match, and the result is null when none does.
        /// </summary>
        private Attribute FindAttribute(Type AttributeType)
        {
            foreach (var Attribute in AssemblyAttributes)
            {
                if (Attribute.GetType().Equals(AttributeType))
                {
                    return Attribute;
                }
            }

            return null;
        }
        #endregion
    }
}
