/*
 * Keeps one WPF window holding mouse capture in SubTree mode and takes capture back whenever it
 * slips away inside that window. SetupMouseCapture stores the window and callbacks in static
 * fields and hooks CymeZa_LostMouseCapture. That handler does one of three things: it reports a
 * real loss to the caller, recaptures at once through RecaptureMouse, or, when a descendant
 * Button, ToggleButton or Thumb has taken capture, attaches handlers that recapture after the
 * click, context menu close or drag. UncaptureMouse releases capture, and IgnoreMouseRecapture
 * turns every recapture into a no-op. SetupMouseCapture must run first, since all other calls use
 * the window it stores.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Primitives = System.Windows.Controls.Primitives;

namespace ElriBex
{
    public class CymeZa
    {
        public static MouseEventHandler RecaptureAfterButtonClickHandler;
        /// <summary>
        /// The single window every capture and release targets; each SetupMouseCapture call
        /// replaces it, so only one window is managed at a time.
        /// </summary>
        private static Window MouseCaptureWindow;
        /// <summary>
        /// Called when capture has left the window for good. SetupMouseCapture sets it in the same
        /// step that registers CymeZa_LostMouseCapture, so it is non-null whenever that
        /// registration made the handler run.
        /// </summary>
        private static MouseEventHandler MouseCaptureWindowLostCaptureHandler;
        /// <summary>
        /// Optional callback run first on every lost-capture event with a null sender; it is only
        /// reached if a lost-capture handler was also registered.
        /// </summary>
        private static MouseEventHandler MouseCaptureWindowOnLostMouseCaptureHandler;

        /// <summary>
        /// When true, RecaptureMouse returns at once, which silences both the immediate and the
        /// deferred recapture paths.
        /// </summary>
        public static bool IgnoreMouseRecapture = false;

        #region staticHandlers

        /// <summary>
        /// Attached while a descendant Button or ToggleButton holds capture. It detaches itself
        /// when the sender's exact type is Button or ToggleButton. If the Button has a ContextMenu,
        /// recapture is handed to that menu's Closed event instead of happening now.
        /// </summary>
        private static void RecaptureMouseAfterButton_Click(object sender, RoutedEventArgs e)
        {
            bool bIncludedContextMenuHandler = false;
            if (sender != null)
            {
                if (sender.GetType() == typeof(Button) || sender.GetType() == typeof(Primitives.ToggleButton))
                {
                    if (sender.GetType() == typeof(Button))
                    {
                        Button ButtonSender = (Button)sender;
                        ButtonSender.Click -= RecaptureMouseAfterButton_Click;

                        if (ButtonSender.ContextMenu != null)
                        {
                            bIncludedContextMenuHandler = true;
                            ButtonSender.ContextMenu.Closed += RecaptureMouseAfterContextMenu_Closed;
                        }
                    }
                    else if (sender.GetType() == typeof(Primitives.ToggleButton))
                    {
                        ((Primitives.ToggleButton)sender).Click -= RecaptureMouseAfterButton_Click;
                    }
                }
            }

            if (!bIncludedContextMenuHandler)
            {
                RecaptureMouse(null);
            }
        }

        /// <summary>
        /// Detaches itself from the menu, then recaptures; this pairs with the subscription made in
        /// RecaptureMouseAfterButton_Click.
        /// </summary>
        private static void RecaptureMouseAfterContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(ContextMenu))
            {
                ((ContextMenu)sender).Closed -= RecaptureMouseAfterContextMenu_Closed;
            }

            RecaptureMouse(null);
        }

        /// <summary>
        /// Attached when a descendant Thumb holds capture and recaptures once the drag ends. It
        /// stays attached, so later drags of that Thumb recapture too.
        /// </summary>
        private static void RecaptureMouseAfterThumb_DragCompleted(object sender, RoutedEventArgs e)
        {
            RecaptureMouse(null);
        }

        /// <summary>
        /// Routed LostMouseCapture handler for MouseCaptureWindow; it only acts when the event's
        /// source is a Window that no longer holds capture.
        /// </summary>
        private static void CymeZa_LostMouseCapture(object sender, MouseEventArgs e)
        {
            if (MouseCaptureWindowOnLostMouseCaptureHandler != null) { MouseCaptureWindowOnLostMouseCaptureHandler(null, e); }

            Window w = e.Source as Window;
            if (w == null) { return; }

            if (Mouse.Captured != w)
            {
                // The window itself lost capture, so the decision depends on where capture went.
                if (e.OriginalSource == w)
                {
                    // Capture was released or taken by something outside the window, so the loss
                    // goes to the caller's handler.
                    if (Mouse.Captured == null || !w.IsAncestorOf(Mouse.Captured as DependencyObject))
                    {
                        MouseCaptureWindowLostCaptureHandler(sender, e);
                    }
                    else if (w.IsAncestorOf(Mouse.Captured as DependencyObject))
                    {
                        // A descendant button or thumb has taken capture for its own press or
                        // drag, so recapture waits for its Click or DragCompleted instead of
                        // taking capture back now.
                        if (Mouse.Captured is Button || Mouse.Captured is Primitives.ToggleButton || Mouse.Captured is Primitives.Thumb)
                        {
                            // ToggleButton is not a Button subclass, so each of the three types
                            // reaches its own case.
                            MouseControlType mct = GetMouseControlType(Mouse.Captured.GetType());
                            switch (mct)
                            {
                                case MouseControlType.Button:
                                    ((Button)Mouse.Captured).Click += RecaptureMouseAfterButton_Click;
                                    break;
                                case MouseControlType.ToggleButton:
                                    ((Primitives.ToggleButton)Mouse.Captured).Click += RecaptureMouseAfterButton_Click;
                                    break;
                                case MouseControlType.Thumb:
                                    ((Primitives.Thumb)Mouse.Captured).DragCompleted += RecaptureMouseAfterThumb_DragCompleted;
                                    break;
                            }
                        }
                        else
                        {
                            // Any other descendant holding capture: take it back at once and mark
                            // the event handled.
                            RecaptureMouse(e);
                        }
                    }
                }
                else
                {
                    // The event came from a child element: recapture if that child is inside the
                    // window, otherwise report the loss.
                    if (w.IsAncestorOf(e.OriginalSource as DependencyObject))
                    {
                        RecaptureMouse(e);
                    }
                    else
                    {
                        MouseCaptureWindowLostCaptureHandler(sender, e);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Maps a type, subclasses included, to a control kind. Button is tested first, then Thumb,
        /// then ToggleButton, and anything else is Unknown.
        /// </summary>
        private static MouseControlType GetMouseControlType(Type type)
        {
            if (typeof(Button).IsAssignableFrom(type))
            {
                return MouseControlType.Button;
            }
            else if (typeof(Primitives.Thumb).IsAssignableFrom(type))
            {
                return MouseControlType.Thumb;
            }
            else if (typeof(Primitives.ToggleButton).IsAssignableFrom(type))
            {
                return MouseControlType.ToggleButton;
            }
            else
            {
                return MouseControlType.Unknown;
            }
        }

        private enum MouseControlType
        {
            Unknown = 0,
            Button = 1,
            Thumb = 2,
            ToggleButton = 3
        }

        /// <summary>
        /// Captures the mouse to MouseCaptureWindow in SubTree mode, so the window's descendants
        /// still receive mouse input. The result of Mouse.Capture is only logged, and e, when
        /// given, is marked handled whether capture succeeded or not. Exceptions are logged and
        /// swallowed.
        /// </summary>
        public static void RecaptureMouse(MouseEventArgs e)
        {
            if (IgnoreMouseRecapture)
            {   //If recapturing is disabled, don't recapture.
                return;
            }

            try
            {
                if (Mouse.Capture(MouseCaptureWindow, CaptureMode.SubTree))
                {
                    ZaltefenCommonLogger.WriteLine("Mouse captured", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                }
                else
                {
                    ZaltefenCommonLogger.WriteLine("Failed to capture mouse", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                }

                if (e != null) { e.Handled = true; }
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unabe to recapture mouse.  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
            }
        }

        /// <summary>
        /// Sets up mouse capturing for the provided window. 
        /// Adds appropriate callback functions (provided here) for LostMouseCapture and OnLostMouseCapture
        /// and MouseDownOutsideCaptured (if provided).
        /// Mouse capturing keeps the form from losing context to an external window while being interacted with by the mouse.
        /// </summary>
        /// <param name="window"></param>
        /// <param name="lostCaptureHandler"></param>
        /// <param name="onLostMouseCaptureHandler"></param>
        /// <param name="mouseDownOutsideCaptureHandler"></param>
        public static void SetupMouseCapture(Window window, MouseEventHandler lostCaptureHandler, MouseEventHandler onLostMouseCaptureHandler, MouseButtonEventHandler mouseDownOutsideCaptureHandler)
        {
            MouseCaptureWindow = window;

            //Add functionality for if mouse is dragged outside of application
            if (lostCaptureHandler != null)
            {
                MouseCaptureWindowLostCaptureHandler = lostCaptureHandler;
                // Registered only when a lost-capture handler is given, so this path never runs
                // CymeZa_LostMouseCapture without one.
                Mouse.AddLostMouseCaptureHandler(window, CymeZa_LostMouseCapture);
            }

            if (onLostMouseCaptureHandler != null)
            {
                MouseCaptureWindowOnLostMouseCaptureHandler = onLostMouseCaptureHandler;
            }

            if (mouseDownOutsideCaptureHandler != null)
            {
                // Passed straight to WPF; this class never calls it itself.
                Mouse.AddPreviewMouseDownOutsideCapturedElementHandler(window, mouseDownOutsideCaptureHandler);
            }
        }

        /// <summary>
        /// Releases capture on MouseCaptureWindow. With temporarilyRemoveHandlers,
        /// CymeZa_LostMouseCapture is detached around the release so that the loss it causes is not
        /// answered by an immediate recapture, then re-attached.
        /// </summary>
        public static void UncaptureMouse(bool temporarilyRemoveHandlers)
        {
            ZaltefenCommonLogger.WriteLine("Uncapturing mouse " + ((temporarilyRemoveHandlers) ? "temporarily" : ""), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            if (temporarilyRemoveHandlers) { Mouse.RemoveLostMouseCaptureHandler(MouseCaptureWindow, CymeZa_LostMouseCapture); }
            Mouse.Capture(MouseCaptureWindow, CaptureMode.None);
            if (temporarilyRemoveHandlers) { Mouse.AddLostMouseCaptureHandler(MouseCaptureWindow, CymeZa_LostMouseCapture); }
        }

        /// <summary>
        /// Values are explicit and out of declaration order, with None at -1; any stored or cast
        /// integer depends on these numbers, not on member position.
        /// </summary>
        public enum ResizeDirection
        {
            None = -1,
            All = 0,
            Left = 1,
            TopLeft = 4,
            Top = 3,
            TopRight = 5,
            Right = 2,
            BottomRight = 8,
            Bottom = 6,
            BottomLeft = 7
        }
        public enum MouseDownFunctions
        {
            Nothing = 0,
            Moving = 1,
            Resizing = 2
        }
    }
}
