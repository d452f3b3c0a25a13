/*
 * Shows a dialog that offers an available update. The constructor stores the app name, both
 * versions, the release-notes address and the icon, fills the text fields, and points the embedded
 * browser at the release notes. Each of the three buttons records one choice and closes the
 * window. The caller reads that choice through UserPromptChoice after the dialog has closed.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace CalvaLix
{
    public partial class AppUpdateWindow : Window
    {
        String AppName;
        Version NewVersion;
        Version InstalledVersion;
        String ReleaseNotesUrl;
        ImageSource AppIcon;

        /// <summary>
        /// Only the three button handlers set this field; if the window closes any other way, it
        /// keeps the enum's default value.
        /// </summary>
        VellaVan.AppUpdateUserPromptChoices _UserPromptChoice;

        internal VellaVan.AppUpdateUserPromptChoices UserPromptChoice
        {
            get
            {
                return _UserPromptChoice;
            }
        }

        public AppUpdateWindow(string appName, Version newVersion, Version installedVersion, string releaseNotesUrl, ImageSource appIcon)
        {
            AppName = appName;
            NewVersion = newVersion;
            InstalledVersion = installedVersion;
            ReleaseNotesUrl = releaseNotesUrl;
            AppIcon = appIcon;

            // The fields can be assigned before InitializeComponent, but the named controls used
            // below exist only after it, so the icon and text assignments must follow it.
            InitializeComponent();

            // set the window icon
            if (AppIcon != null)
            {
                Icon = AppIcon;
                IconImage.Source = AppIcon;
            }

            Title = AppName + " Update";

            AppNameText.Text = AppName;
            NewVersionText.Text = NewVersion.ToString();
            InstalledVersionText.Text = InstalledVersion.ToString();
            ReleaseNotesBrowser.Navigate(ReleaseNotesUrl);
        }

        private void InstallUpdateButton_Click(object sender, RoutedEventArgs e)
        {
            _UserPromptChoice = VellaVan.AppUpdateUserPromptChoices.InstallUpdate;
            this.Close();
        }

        private void RemindMeLaterButton_Click(object sender, RoutedEventArgs e)
        {
            _UserPromptChoice = VellaVan.AppUpdateUserPromptChoices.RemindMeLater;
            this.Close();
        }

        private void SkipThisVersionButton_Click(object sender, RoutedEventArgs e)
        {
            _UserPromptChoice = VellaVan.AppUpdateUserPromptChoices.SkipThisVersion;
            this.Close();
        }
    }
}
