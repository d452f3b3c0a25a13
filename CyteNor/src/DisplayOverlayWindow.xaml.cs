/*
 * Shows a borderless, always-on-top window whose only visible part is a coloured border drawn
 * around a given screen rectangle. When the window loads, it starts a DispatcherTimer if
 * SecondsToDisplayFrame is set, and the first tick stops the timer and closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using ElriBex;


namespace CyteNor
{
    /// <summary>
    /// Interaction logic for DisplayOverlayWindow.xaml
    /// </summary>
    public partial class DisplayOverlayWindow : Window
    {
        /// <summary>
        /// Must be set before the window is shown, because only the Loaded handler reads it; null
        /// keeps the frame open until something else closes it.
        /// </summary>
        public Int32? SecondsToDisplayFrame = null;
        
        public ImageSource WindowIcon
        {
            set
            {
                this.Icon = value;
            }
        }

        public DisplayOverlayWindow(System.Drawing.Rectangle frame, Color color)
        {
            InitializeComponent();

            // The rectangle's values are copied unchanged as the WPF position and size.
            this.Left = frame.X;
            this.Top = frame.Y;
            this.Width = frame.Width;
            this.Height = frame.Height;

            brdr.BorderBrush = new SolidColorBrush(color);
        }

        private void DisplayOverlayWindow_Loaded(object sender, RoutedEventArgs e)
        {
            StartShowFrameTimer();
        }


        void ShowFrameTimer_Tick(object sender, EventArgs e)
        {
            ((System.Windows.Threading.DispatcherTimer)sender).Stop();
            Close();
        }

        void StartShowFrameTimer()
        {
            if (!SecondsToDisplayFrame.HasValue )
            {
                return;
            }

            System.Windows.Threading.DispatcherTimer showFrameTimer = new System.Windows.Threading.DispatcherTimer();
            // Whole seconds only, so a value of 5 gives a five-second interval.
            showFrameTimer.Interval = new TimeSpan(0, 0, SecondsToDisplayFrame.Value);
            showFrameTimer.Tick += new EventHandler(ShowFrameTimer_Tick);
            showFrameTimer.Start();
        }
    }
}
