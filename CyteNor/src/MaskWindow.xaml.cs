/*
 * Creates a borderless window sized to a rectangle and fills it with a colour at a chosen opacity
 * to tint what lies beneath. CreateMaskWindow sets position and size, attaches static handlers
 * that only log Loaded, Activated and Closed at debug level, and then optionally shows the window.
 * SetBackground and SetOpacity also log their values before applying them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using ElriBex;

namespace CyteNor
{
    /// <summary>
    /// Interaction logic for MaskWindow.xaml
    /// </summary>
    public partial class MaskWindow : Window
    {
        public MaskWindow()
        {
            InitializeComponent();
        }

        public void SetBackground( Color color )
        {
            ZaltefenCommonLogger.WriteLine("Mask window color: " + color.ToString(), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Debug);

            // The colour fills the grid that covers the whole window; its own alpha combines with
            // the window opacity.
            MainGrid.Background = new SolidColorBrush(color);
        }

        public void SetOpacity(double opacity)
        {
            ZaltefenCommonLogger.WriteLine("Mask window opacity: " + opacity.ToString(), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Debug);

            // Fades everything in the window, from 0 fully clear to 1 solid; the see-through
            // result relies on AllowsTransparency in the XAML.
            this.Opacity = opacity;
        }

        /// <summary>
        /// Creates the window without showing it, so the caller must call Show.
        /// </summary>
        public static MaskWindow CreateMaskWindow(double left, double top, double width, double height)
        {
            return CreateMaskWindow(left, top, width, height, false);
        }

        public static MaskWindow CreateMaskWindow(double left, double top, double width, double height, bool showWindow)
        {
            MaskWindow win = new MaskWindow();

            win.Left = left;
            win.Top = top;
            win.Width = width;
            win.Height = height;

            // The handlers are static and shared by every mask window; each logs only a fixed
            // message and ignores which window sent it.
            win.Loaded += new System.Windows.RoutedEventHandler(MaskWindow_Loaded);
            win.Activated += new EventHandler(MaskWindow_Activated);
            win.Closed += new EventHandler(MaskWindow_Closed);

            if (showWindow)
            {
                win.Show();
            }

            return win;
        }

        private static void MaskWindow_Activated(object sender, EventArgs e)
        {
            ZaltefenCommonLogger.WriteLine("Mask window activated", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Debug);
        }

        private static void MaskWindow_Closed(object sender, EventArgs e)
        {
            ZaltefenCommonLogger.WriteLine("Mask window closed", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Debug);
        }

        private static void MaskWindow_Loaded(object sender, RoutedEventArgs e)
        {
            ZaltefenCommonLogger.WriteLine("Mask window loaded", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Debug);
        }
    }
}
