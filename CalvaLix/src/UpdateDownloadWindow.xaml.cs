/*
 * Downloads an update installer to a temporary file, checks its signature and lets the user start
 * it. The constructor picks an unused temp path from the download address, and loading the window
 * calls DownloadInstaller. That WebClient reports progress to the bar and, when it finishes,
 * queues CheckInstallerSigning on the dispatcher. The install button appears only when that check
 * clears InstallerSigningFailed; any failure shows an error and a retry button that restarts the
 * download. Clicking install exposes the path through InstallerPath, while closing any other way
 * asks for confirmation, sets UserCancelled and deletes the downloaded file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CyteNor;
using ElriBex;

namespace CalvaLix
{
    public partial class UpdateDownloadWindow : Window
    {
        #region Loading & Performing Update

        string AppName;
        Version NewVersion;
        Assembly AssemblyToUpdate;
        string DownloadUrl;
        string DsaSignature;
        ImageSource AppIcon;
        /// <summary>
        /// Set once in the constructor and reused by every retry, so each attempt downloads to the
        /// same file.
        /// </summary>
        string TempInstallerPath;
        WebClient DownloadClient;
        /// <summary>
        /// Stays null unless the install button is clicked; the caller reads it through
        /// InstallerPath after the window closes.
        /// </summary>
        string _InstallerPath;
        bool _UserCancelled;
        /// <summary>
        /// Only the install button sets this, so that the Closing handler lets the window close
        /// without the cancel prompt.
        /// </summary>
        bool AllowToClose = false;
        /// <summary>
        /// Holds the result of CheckInstallerSigning; the completion handler reads it to choose
        /// between showing the install button and showing an error with retry.
        /// </summary>
        bool InstallerSigningFailed = false;

        internal string InstallerPath
        {
            get
            {
                return _InstallerPath;
            }
        }

        internal bool UserCancelled
        {
            get
            {
                return _UserCancelled;
            }
        }

        public UpdateDownloadWindow(string appName, Version newVersion, Assembly assemblyToUpdate, string downloadUrl, string dsaSignature, ImageSource appIcon)
        {
            AppName = appName;
            NewVersion = newVersion;
            AssemblyToUpdate = assemblyToUpdate;
            DownloadUrl = downloadUrl;
            DsaSignature = dsaSignature;
            AppIcon = appIcon;

            InitializeComponent();

            if (AppIcon != null)
            {
                Icon = AppIcon;
                IconImage.Source = AppIcon;
            }

          
            Title = "Downloading " + AppName;
            AppNameText.Text = AppName + " " + NewVersion.ToString();

            // figure out the temp file path for the installer
            string filename = DownloadUrl.Split('/').Last();
            // Only a '?' after the first character counts as the start of a query; for a last
            // segment "setup.exe?v=2", the cut at index 9 leaves "setup.exe".
            if (filename.LastIndexOf('?') > 0)
            {
                // strip off any query string
                filename = filename.Substring(0, filename.LastIndexOf('?'));
            }
            // The name passes through the ConvertToValidFileName extension before the extension
            // check, so a last segment such as "latest" ends up as "latest.msi" below.
            filename = filename.ConvertToValidFileName();

            // it's possible the last part of the url doesn't have a file extension.
            if (string.IsNullOrWhiteSpace(Path.GetExtension(filename)))
            {
                // supporting an update based on an MSI file with no extension is unlikely, but a good way to test the update process
                filename = filename + ".msi";
            }
            // %temp% is expanded from the environment, so the file goes into the current user's
            // temp directory.
            TempInstallerPath = Environment.ExpandEnvironmentVariables(@"%temp%\" + filename);
            // When the name is already in use, the current UTC file time is inserted before the
            // extension, turning setup.exe into setup<filetime>.exe. The loop repeats with a fresh
            // time until no such file exists, and each pass appends to the previous result.
            while (File.Exists(TempInstallerPath) == true)
            {
                TempInstallerPath = Path.GetDirectoryName(TempInstallerPath) + Path.DirectorySeparatorChar + Path.GetFileNameWithoutExtension(TempInstallerPath) + DateTime.Now.ToFileTimeUtc() + Path.GetExtension(TempInstallerPath);
            }
        }

        #endregion

        #region Downloading
        private void DownloadClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // A cancelled or failed download swaps the progress bar for the retry button and
            // returns before any signature check.
            if (e.Cancelled == true)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Download was cancelled.");
                ShowRetry(true);
                ShowErrorMessage("Download was cancelled.");
                return;
            }
            else if (e.Error != null)
            {
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Error while downloading: " + e.Error.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                ShowRetry(true);
                ShowErrorMessage("There was an error while downloading.");
                return;
            }

            // Nothing below runs directly in this handler: the check and the UI switch are queued
            // on the application dispatcher at Background priority, so they run after this method
            // returns.
            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Finished downloading to: " + TempInstallerPath, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            
            // switch the UX from the progress bar to the install button
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => {
                // Reads the finished temp file and sets InstallerSigningFailed, which the next
                // lines depend on.
                CheckInstallerSigning();

                DownloadProgressBar.Visibility = Visibility.Hidden;
                // A failed or skipped verification keeps the install button hidden and offers only
                // a retry.
                if (InstallerSigningFailed == true)
                {
                    ShowErrorMessage("The updater was unable to verify the installer.  It could be unsafe to install.");
                    ShowRetry(true);
                    return;
                }
                InstallButton.Visibility = Visibility.Visible;
            }));
        }

        private void DownloadClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // The reported percentage is used directly as the bar's value.
            DownloadProgressBar.Value = e.ProgressPercentage;
        }
        #endregion

        #region Buttons
        private void InstallButton_Click(object sender, RoutedEventArgs e)
        {
            // Copying the path here is what makes InstallerPath non-null for the caller.
            // AllowToClose must be set before Close so that the Closing handler skips the cancel
            // prompt.
            _InstallerPath = TempInstallerPath;
            AllowToClose = true;
            this.Close();
        }

        private void RetryButton_Click(object sender, RoutedEventArgs e)
        {
            // Disabled at once so repeated clicks cannot queue several downloads; ShowRetry(true)
            // enables it again when the next attempt fails.
            RetryButton.IsEnabled = false;
            Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new Action(() => {
                DownloadInstaller();
            }));
        } 

        private void UpdateDownloadWindow_Closing(object sender, CancelEventArgs e)
        {
            if (AllowToClose == false)
            {
                // we're about to close because the user clicked the X button on the window.
                // we need to clean up and let them cancel the operation, if that is what they are trying to do.
                bool? result = new MessageWindow(AppName + " is not done updating.  Are you sure you would like to cancel?", string.Empty, "Yes", "No") { Owner = this }.ShowDialog();
                // Only an explicit true from the dialog counts as yes; false or null takes the
                // else branch and keeps the window open.
                if (result == true)
                {

                    // we're going to cancel
                    _UserCancelled = true;

                    if (DownloadClient != null)
                    {
                        // if there is a download happening, kill it
                        if (DownloadClient.IsBusy == true)
                        {
                            try
                            {
                                // cancelling an async operation doesn't cancel any synchronously running activity, such as writing the file to disk
                                DownloadClient.CancelAsync();
                            }
                            catch (Exception ex)
                            {
                                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to cancel the download client.  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                            }
                        }
                        // Disposed whether or not a transfer was running.
                        DownloadClient.Dispose();
                    }

                    // if we have a temp file, clean it up
                    if (string.IsNullOrWhiteSpace(TempInstallerPath) == false && File.Exists(TempInstallerPath) == true)
                    {
                        // A failed delete is only logged, so the window still closes and the file
                        // may remain in the temp directory.
                        try
                        {
                            File.Delete(TempInstallerPath);
                        }
                        catch (Exception ex)
                        {
                            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to clean up downloaded installer: " + TempInstallerPath + ".  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                        }
                    }
                }
                else
                {
                    // Cancelling the close keeps the window open and leaves any running download
                    // untouched.
                    e.Cancel = true;
                }
            }
        }
        #endregion

        #region Helper Methods
        private void UpdateDownloadWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // This is the only place the first download starts; later attempts come from the retry
            // button.
            DownloadInstaller();
        }

        private void CheckInstallerSigning()
        {
            // an installer that can't be verified is not offered for installation
            InstallerSigningFailed = true;
            // A blank signature here, or any early return below, leaves the flag at true; only a
            // successful verification clears it. If the temp file is missing, the method also ends
            // with the flag set.
            if (string.IsNullOrWhiteSpace(DsaSignature) == false)
            {
                // we were given a signature, so perform a signature check before allow this installer to install itself
                ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Checking installer signing", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                if (File.Exists(TempInstallerPath) == true)
                {
                    Stream publicKeyStream = null;

                    // Takes the first embedded resource whose name contains SQUpdater_DSA.pub,
                    // ignoring case, so a namespace prefix on the resource name still matches.
                    string resourceKeyName = AssemblyToUpdate.GetManifestResourceNames().FirstOrDefault((s) => { return s.IndexOf("SQUpdater_DSA.pub", StringComparison.OrdinalIgnoreCase) > -1; });
                    if (string.IsNullOrEmpty(resourceKeyName) == false)
                    {
                        publicKeyStream = AssemblyToUpdate.GetManifestResourceStream(resourceKeyName);
                    }

                    if (publicKeyStream == null)
                    {
                        // if there is not a public key file in the calling assembly, we can't check the signing, so the installer is not offered
                        ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Assembly being updated does not have signing public key", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                        return;
                    }
                    else
                    {
                        string publicKey = null;
                        try
                        {
                            // Disposing the reader also disposes the resource stream, including
                            // when the read throws.
                            using (StreamReader streamReader = new StreamReader(publicKeyStream))
                            {
                                publicKey = streamReader.ReadToEnd();
                            }
                        }
                        catch (Exception ex)
                        {
                            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to read public key from assembly.  Exeption: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                            return;
                        }

                        if (string.IsNullOrWhiteSpace(publicKey))
                        {
                            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] No key retrieved.  Will not be able to verify signature.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                            return;
                        }

                        // we've got a signature and a file name, make sure the file was signed by the provided signature
                        bool installerSigningOk = VellaVan.VerifyInstallerSigning(TempInstallerPath, DsaSignature, publicKey);
                        // A false result keeps the flag set and logs the signature at verbose
                        // level; only the else branch clears it.
                        if (installerSigningOk == false)
                        {
                            InstallerSigningFailed = true;
                            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Signature verification failed", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER]  Signature: " + (DsaSignature == null ? "[null]" : DsaSignature), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                        }
                        else
                        {
                            InstallerSigningFailed = false;
                        }
                    }
                }
            }
        }

        private void DownloadInstaller()
        {
            // Restores the progress bar and hides the retry button before each attempt, including
            // one started from the retry button.
            ShowRetry(false);
            // A client from an earlier attempt is cancelled if busy, then detached and disposed,
            // so only the new client's handlers stay wired to this window. If that cleanup throws,
            // the attempt stops and offers a retry.
            if (DownloadClient != null)
            {
                if (DownloadClient.IsBusy == true)
                {
                    try
                    {
                        DownloadClient.CancelAsync();
                    }
                    catch (Exception ex)
                    {
                        ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to cancel the download client.  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                    }
                }

                try
                {
                    DownloadClient.DownloadProgressChanged -= DownloadClient_DownloadProgressChanged;
                    DownloadClient.DownloadFileCompleted -= DownloadClient_DownloadFileCompleted;
                    DownloadClient.Dispose();
                    DownloadClient = null;
                }
                catch (Exception ex)
                {
                    ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] ERROR: Unable to clean up old download client.  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                    ShowRetry(true);
                    ShowErrorMessage("There was an error while downloading.");
                    return;
                }
            }

            ZaltefenCommonLogger.WriteLine("[UX] [Update] [SQUPDATER] Starting the download: " + DownloadUrl, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            DownloadClient = new WebClient();
            DownloadClient.DownloadProgressChanged += DownloadClient_DownloadProgressChanged;
            DownloadClient.DownloadFileCompleted += DownloadClient_DownloadFileCompleted;


            // DownloadFileAsync returns at once; progress and completion arrive through the two
            // handlers attached above.
            DownloadClient.DownloadFileAsync(new Uri(DownloadUrl), TempInstallerPath);
        }

        private void ShowErrorMessage(string message)
        {
            // A null or whitespace message hides the error text rather than showing an empty line.
            if (string.IsNullOrWhiteSpace(message) == true)
            {
                ErrorText.Visibility = Visibility.Hidden;
            }
            else
            {
                ErrorText.Text = message;
                ErrorText.Visibility = Visibility.Visible;
            }
        }

        private void ShowRetry(bool show)
        {
            // The progress bar and the retry button are shown one at a time; true also enables the
            // button again after the retry click disabled it.
            if (show == true)
            {
                DownloadProgressBar.Visibility = Visibility.Hidden;
                RetryButton.Visibility = Visibility.Visible;
                RetryButton.IsEnabled = true;
            }
            else
            {
                // Hiding leaves IsEnabled as it is, so after a retry click the button stays
                // disabled until the next ShowRetry(true).
                DownloadProgressBar.Visibility = Visibility.Visible;
                RetryButton.Visibility = Visibility.Hidden;
            }
        }
        #endregion
    }
}
