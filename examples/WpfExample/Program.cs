// Opens each CyteNor window and control, and runs CalvaLix's update check:
// WpfExample.exe <appcast feed URL> [stats URL]
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using CalvaLix;
using CyteNor;
using ElriBex;

[assembly: AssemblyProduct("WpfExample"), AssemblyCompany("Example"), AssemblyVersion("1.0.0.0")]

namespace WpfExample
{
    public static class Program
    {
        /// <summary>
        /// WPF needs the UI thread to be single-threaded apartment, and creating its windows and
        /// controls on any other thread throws.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            // Created before the windows and the environment settings, so AppCurrent can hold it
            // and app.Dispatcher is there for the updater below.
            Application app = new Application();

            // what VellaVan's stats read, set as a program would at start-up
            ZaltefenWindowsEnvironment.AppName = "WpfExample";
            ZaltefenWindowsEnvironment.AppVersion = "1.0.0.0";
            ZaltefenWindowsEnvironment.AppCurrent = app;

            Window window = new Window { Title = "CyteNor and CalvaLix", SizeToContent = SizeToContent.WidthAndHeight };
            StackPanel panel = new StackPanel { Margin = new Thickness(10) };
            panel.Children.Add(new NumericTextBox { MinValue = 0, MaxValue = 100, DataPrecision = 2, Text = "42" });
            panel.Children.Add(new CyteNor.DateTimePicker { Label = "When:", DefaultToCurrentDateTime = true });
            window.Content = panel;

            // Each call appends one button to the same panel, so buttons appear under the two
            // controls in the order added. Each click runs its action on the UI thread.
            Action<string, Action> addButton = (text, click) =>
            {
                Button button = new Button { Content = text, Margin = new Thickness(0, 5, 0, 0) };
                button.Click += (s, e) => click();
                panel.Children.Add(button);
            };

            addButton("MessageWindow", () => MessageWindow.ShowDialog("Hello from CyteNor.", "MessageWindow", window));
            addButton("ScreenSelectionAreaWindow", () =>
            {
                // The primary screen size from SystemParameters is in device-independent units,
                // cut to int. The same rectangle is passed as both of the window's first two
                // arguments.
                System.Drawing.Rectangle screen = new System.Drawing.Rectangle(0, 0, (int)SystemParameters.PrimaryScreenWidth, (int)SystemParameters.PrimaryScreenHeight);
                ScreenSelectionAreaWindow selection = new ScreenSelectionAreaWindow(screen, screen, null);
                // ShowDialog blocks until the selection window closes, so the Last values read
                // next are the ones it held when closed.
                selection.ShowDialog();
                MessageWindow.ShowDialog(string.Format("Picked: left {0}, top {1}, width {2}, height {3}", selection.LastLeft, selection.LastTop, selection.LastWidth, selection.LastHeight), window);
            });
            // Shown with Show rather than ShowDialog, so the main window stays usable while the
            // overlay is up.
            addButton("DisplayOverlayWindow", () => new DisplayOverlayWindow(new System.Drawing.Rectangle(100, 100, 300, 200), Colors.Red) { SecondsToDisplayFrame = 3 }.Show());
            addButton("MaskWindow (click it to close)", () =>
            {
                MaskWindow mask = MaskWindow.CreateMaskWindow(100, 100, 300, 200);
                mask.SetBackground(Colors.Black);
                mask.SetOpacity(0.5);
                // This handler is the only way shown to close the mask, which is why the button
                // label says to click it.
                mask.MouseDown += (s, e) => mask.Close();
                mask.Show();
            });
            addButton("Check for updates", () =>
            {
                // With no appcast URL the check cannot be built, so it reports the usage and
                // returns.
                if (args.Length == 0)
                {
                    MessageWindow.ShowDialog("Give the appcast feed URL on the command line.", window);
                    return;
                }
                // Sending stats is on only when a second command-line argument is given, and that
                // argument is then passed as the stats URL; otherwise null.
                VellaVan updater = new VellaVan(args[0], Assembly.GetExecutingAssembly(), args.Length > 1, args.Length > 1 ? args[1] : null);
                // Set before the check starts, so the updater already has this application's
                // dispatcher when it runs.
                updater.UiThreadDispatcher = app.Dispatcher;
                updater.CheckForUpdatesAsync();
            });

            // Run shows the window and blocks in the message loop until the application shuts
            // down.
            app.Run(window);
        }
    }
}
