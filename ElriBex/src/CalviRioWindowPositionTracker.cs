/*
 * Watches a WPF window's location, size and state events and reports the settled position through
 * a caller-supplied delegate. Each event stops and restarts a 250 ms DispatcherTimer, so a drag
 * that fires many events produces one callback, 250 ms after the last event. On the tick, a
 * WindowPosition snapshot is taken using the three Track flags, stored, and passed to the
 * delegate. A static dictionary keeps one tracker per window. BeginTrackingWindowPosition replaces
 * any existing tracker, and StopTrackingWindowPosition detaches the event handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Interop;

namespace ElriBex
{
    public class CalviRioWindowPositionTracker
    {
        public delegate void WindowPositionChangedDelegate(Window window, WindowPosition windowPosition);
        /// <summary>
        /// These public flags are read on every event and tick, so changing them after tracking
        /// starts takes effect immediately. State changes are ignored unless TrackMaximized is set.
        /// </summary>
        public bool TrackLocation = true;
        public bool TrackSize = true;
        public bool TrackMaximized = false;
        /// <summary>
        /// The handlers are kept in fields so the exact same delegates can be removed in
        /// ClearPositionTrackingEvents.
        /// </summary>
        private EventHandler LocationChangedEventHandler;
        private WindowPositionChangedDelegate PositionChangedDelegate;
        private System.Windows.Threading.DispatcherTimer PositionChangedTimer;
        private SizeChangedEventHandler SizeChangedEventHandler;
        private EventHandler StateChangedEventHandler;
        private Window Window;
        /// <summary>
        /// The last snapshot delivered. It is also consulted to suppress tracking while that
        /// snapshot is being applied back to the window.
        /// </summary>
        private WindowPosition WindowPosition;
        /// <summary>
        /// Created lazily on the first Begin call. It holds each window until
        /// StopTrackingWindowPosition removes it.
        /// </summary>
        private static Dictionary<Window, CalviRioWindowPositionTracker> WindowPositionTrackingDictionary;
        /// <summary>
        /// Private, so trackers exist only through BeginTrackingWindowPosition. The timer is
        /// created stopped and ticks on the dispatcher of the thread that constructs it.
        /// </summary>
        private CalviRioWindowPositionTracker(Window window, WindowPositionChangedDelegate windowPositionChangedDelegate)
        {
            Window = window;
            PositionChangedDelegate = windowPositionChangedDelegate;
            LocationChangedEventHandler = new EventHandler(PositionTrackedWindow_LocationChanged);
            SizeChangedEventHandler = new SizeChangedEventHandler(PositionTrackedWindow_SizeChanged);
            StateChangedEventHandler = new EventHandler(PositionTrackedWindow_StateChanged);
            Window.LocationChanged += LocationChangedEventHandler;
            Window.SizeChanged += SizeChangedEventHandler;
            Window.StateChanged += StateChangedEventHandler;
            PositionChangedTimer = new System.Windows.Threading.DispatcherTimer();
            PositionChangedTimer.Interval = new TimeSpan(0, 0, 0, 0, 250);
            PositionChangedTimer.Tick += new EventHandler(PositionChangedTimer_Tick);
        }
        private void PositionTrackedWindow_LocationChanged(object sender, EventArgs e)
        {
            if (TrackLocation == false)
                return;
            // Stopping before the validity check means an invalid moment also cancels any pending
            // callback.
            PositionChangedTimer.Stop();
            if (CheckIsValidPositionShift() == false)
                return;
            PositionChangedTimer.Start();
        }
        private void PositionTrackedWindow_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (TrackSize == false)
                return;
            PositionChangedTimer.Stop();
            if (CheckIsValidPositionShift() == false)
                return;
            PositionChangedTimer.Start();
        }
        private void PositionTrackedWindow_StateChanged(object sender, EventArgs e)
        {
            if (TrackMaximized == false)
                return;
            PositionChangedTimer.Stop();
            if (CheckIsValidPositionShift() == false)
                return;
            PositionChangedTimer.Start();
        }
        private void PositionChangedTimer_Tick(object sender, EventArgs e)
        {
            // Stopping here makes the timer fire once per burst of events. Validity is checked
            // again because the window may have been hidden during the 250 ms delay.
            PositionChangedTimer.Stop();
            if (CheckIsValidPositionShift() == false)
                return;
            WindowPosition windowPositionFromWindow = WindowPosition.GetWindowPosition(Window, TrackLocation, TrackSize, TrackMaximized);
            // A null snapshot skips the callback and keeps the previous WindowPosition.
            if (windowPositionFromWindow == null)
                return;
            WindowPosition = windowPositionFromWindow;
            PositionChangedDelegate(Window, WindowPosition);
        }
        private bool CheckIsValidPositionShift()
        {
            if (Window.IsLoaded == false || Window.IsVisible == false)
                return false;
            // Blocks events caused by the tracker's own snapshot being applied, so applying a
            // position does not report it back again.
            if (WindowPosition != null && WindowPosition.IsApplyingPositionToWindow == true)
                return false;
            return true;
        }
        /// <summary>
        /// Stops the timer first so no tick fires after the handlers are removed. Each handler
        /// field is nulled, so a repeated call skips the ones already removed.
        /// </summary>
        private void ClearPositionTrackingEvents()
        {
            if (Window == null)
                return;
            PositionChangedTimer.Stop();
            if (SizeChangedEventHandler != null)
            {
                try
                {
                    Window.SizeChanged -= SizeChangedEventHandler;
                    SizeChangedEventHandler = null;
                }
                catch (Exception ex)
                {
                    ZaltefenCommonLogger.WriteLine("[SQWPF] [WNDPOSTRACK] ERROR: Unable to clear size changed event.  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                }
            }
            if (LocationChangedEventHandler != null)
            {
                try
                {
                    Window.LocationChanged -= LocationChangedEventHandler;
                    LocationChangedEventHandler = null;
                }
                catch (Exception ex)
                {
                    ZaltefenCommonLogger.WriteLine("[SQWPF] [WNDPOSTRACK] ERROR: Unable to clear location changed event.  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                }
            }
            if (StateChangedEventHandler != null)
            {
                try
                {
                    Window.StateChanged -= StateChangedEventHandler;
                    StateChangedEventHandler = null;
                }
                catch (Exception ex)
                {
                    ZaltefenCommonLogger.WriteLine("[SQWPF] [WNDPOSTRACK] ERROR: Unable to clear state changed event.  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Error);
                }
            }
        }
        /// <summary>
        /// Returns null for a null window or delegate. An existing tracker for the window is
        /// stopped first, so the Add below never meets a duplicate key.
        /// </summary>
        public static CalviRioWindowPositionTracker BeginTrackingWindowPosition(Window window, WindowPositionChangedDelegate windowPositionChangedDelegate)
        {
            if (window == null || windowPositionChangedDelegate == null)
                return null;

            if (WindowPositionTrackingDictionary == null)
                WindowPositionTrackingDictionary = new Dictionary<Window, CalviRioWindowPositionTracker>();
            if (WindowPositionTrackingDictionary.ContainsKey(window))
                StopTrackingWindowPosition(window);
            CalviRioWindowPositionTracker positionTracker = new CalviRioWindowPositionTracker(window, windowPositionChangedDelegate);
            WindowPositionTrackingDictionary.Add(window, positionTracker);
            return positionTracker;
        }
        /// <summary>
        /// Removes the dictionary entry before detaching events. An untracked or null window does
        /// nothing.
        /// </summary>
        public static void StopTrackingWindowPosition(Window window)
        {
            if (window == null)
                return;
            CalviRioWindowPositionTracker positionTracker = null;
            if (WindowPositionTrackingDictionary != null && WindowPositionTrackingDictionary.Count > 0 && WindowPositionTrackingDictionary.ContainsKey(window))
            {
                positionTracker = WindowPositionTrackingDictionary[window];
                WindowPositionTrackingDictionary.Remove(window);
            }
            if (positionTracker != null)
            {
                positionTracker.ClearPositionTrackingEvents();
                positionTracker = null;
            }
        }
    }
}
