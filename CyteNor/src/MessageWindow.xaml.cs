/*
 * Shows a modal message with one or two buttons and reports the clicked button's value as the
 * dialog result. Every constructor funnels into CreateMessageWindow, which rejects blank text or
 * text already on screen, records accepted text in the static CurrentMessages list, and puts a
 * bool for each button in its Tag. The click handlers read that Tag back into DialogResult and
 * close the window. The Closed handler then takes the text out of the list so the same message can
 * be shown again. The static ShowDialog overloads build the window, set its owner and run it
 * modally.
 */
using Microsoft.Win32;
using ElriBex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace CyteNor
{
    public partial class MessageWindow : Window
    {
        /// <summary>
        /// Shared by every instance, this holds the texts of the messages on screen and compares
        /// them by string equality. A text is added when a window is accepted and removed when that
        /// window closes.
        /// </summary>
        private static List<String> CurrentMessages = new List<String>();

        /// <summary>
        /// Set when creation is rejected, so that the Closed handler leaves alone the list entry
        /// owned by the other window already showing the same text.
        /// </summary>
        private bool ClosedBecauseError;

        /// <summary>
        /// Chooses which button gets IsDefault, the one that Enter activates.
        /// </summary>
        public enum MessageWindowDefaultButton : int
        {
            FirstButton,
            SecondButton
        }

        private MessageWindowDefaultButton DefaultButton = MessageWindowDefaultButton.FirstButton;

        /// <summary>
        /// Stays null for a rejected window; otherwise it is the key that Closed removes from
        /// CurrentMessages.
        /// </summary>
        private String MessageText = null;

        /// <summary>
        /// Static, so a change applies to every window created afterwards that gets no first-button
        /// text.
        /// </summary>
        public static string OkButtonDefaultText = "OK";
        /// <summary>
        /// Read only in the Loaded handler, so it must be set after construction and before the
        /// window is shown.
        /// </summary>
        public String ExceptionText = null;

        #region Owner

        private Window _Owner = null;
        /// <summary>
        /// This property hides Window.Owner. Centering on the owner only happens when the owner is
        /// set through a MessageWindow-typed reference; a set through a Window reference skips this
        /// code.
        /// </summary>
        public Window Owner
        {
            get
            {
                return _Owner;
            }
            set
            {
                _Owner = value;
                base.Owner = _Owner;
                if (_Owner != null)
                {
                    base.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                }
            }
        }

        #endregion

        /// <summary>
        /// Static icon applied by CreateMessageWindow to every new window. When it is null, the
        /// Loaded handler picks a fallback.
        /// </summary>
        public static System.Windows.Media.ImageSource WindowIcon = null;

        #region constructors

        /// <summary>
        /// Constructors without explicit button values give the first button true and the second
        /// false, so a plain OK/Cancel pair returns true or false.
        /// </summary>
        public MessageWindow(String messageText)
        {
            InitializeComponent();

            CreateMessageWindow(messageText, null, null, true, null, false, MessageWindowDefaultButton.FirstButton);
        }

        public MessageWindow(String messageText, String header)
        {
            InitializeComponent();

            CreateMessageWindow(messageText, header, null, true, null, false, MessageWindowDefaultButton.FirstButton);
        }

        public MessageWindow(String messageText, String header, String okButtonText)
        {
            InitializeComponent();

            CreateMessageWindow(messageText, header, okButtonText, true, null, false, MessageWindowDefaultButton.FirstButton);
        }

        public MessageWindow(String messageText, String header, String okButtonText, String cancelButtonText)
        {
            InitializeComponent();

            CreateMessageWindow(messageText, header, okButtonText, true, cancelButtonText, false, MessageWindowDefaultButton.FirstButton);
        }

        public MessageWindow(String messageText, String header, String okButtonText, String cancelButtonText, MessageWindowDefaultButton defaultButton)
        {
            InitializeComponent();

            CreateMessageWindow(messageText, header, okButtonText, true, cancelButtonText, false, defaultButton);
        }

        public MessageWindow(String messageText, String header, String firstButtonText, bool firstButtonValue, String secondButtonText, bool secondButtonValue)
        {
            InitializeComponent();

            CreateMessageWindow(messageText, header, firstButtonText, firstButtonValue, secondButtonText, secondButtonValue, MessageWindowDefaultButton.FirstButton);
        }

        public MessageWindow(String messageText, String header, String firstButtonText, bool firstButtonValue, String secondButtonText, bool secondButtonValue, MessageWindowDefaultButton defaultButton)
        {
            InitializeComponent();

            CreateMessageWindow(messageText, header, firstButtonText, firstButtonValue, secondButtonText, secondButtonValue, defaultButton);
        }

        #endregion

        #region event handlers

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            ZaltefenCommonLogger.WriteLine("[UX] [MSGWND] MessageWindow, CancelButton_Click", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);

            // When no second-button value was stored, the result defaults to false. The cast sits
            // in a try so that a non-bool Tag keeps this default.
            bool buttonValue = false;

            if (CancelButton.Tag != null)
            {
                try
                {
                    buttonValue = (bool)CancelButton.Tag;
                }
                catch { }
            }

            // WPF throws when DialogResult is set on a window that was not opened with ShowDialog.
            // Catching that lets a window opened with Show still close below.
            try
            {
                base.DialogResult = buttonValue;
            }
            catch { }

            this.Close();
        }

        private void MessageWindow_Closed(object sender, EventArgs e)
        {
            // A rejected window never added its text, and the same text may belong to a window
            // that is still open. Skipping the removal keeps that window's duplicate filter in
            // place.
            if (!ClosedBecauseError)
            {
                if (CurrentMessages.Contains(MessageText))
                    try
                    {
                        CurrentMessages.Remove(MessageText);
                    }
                    catch (Exception ex) { ZaltefenCommonLogger.WriteLine("[UX] [MSGWND] ERROR: Unable to remove MessageWindow text from filter.  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production); }
            }
        }

        private void MessageWindow_Loaded(object sender, RoutedEventArgs e)
        {
            // The icon is filled in this order: one already set, then the owner's icon, then the
            // icon associated with the entry assembly's executable file.
            if (base.Icon == null && base.Owner != null)
                base.Icon = base.Owner.Icon;

            if (base.Icon == null)
            {
                Assembly entryAssembly = System.Reflection.Assembly.GetEntryAssembly();
                System.Drawing.Icon convertedIcon = System.Drawing.Icon.ExtractAssociatedIcon(entryAssembly.Location);
                System.Windows.Media.ImageSource entryIcon = ZaltefenConversion.ConvertIconToImageSource(convertedIcon);
                convertedIcon?.Dispose();
                base.Icon = entryIcon;
            }

            ZaltefenCommonLogger.WriteLine("[UX] [MSGWND] MessageWindow: " + MessageText, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            // ExceptionText is copied here rather than in the constructor because callers set the
            // public field after construction.
            if (!String.IsNullOrEmpty(ExceptionText))
            {
                ExceptionTextBox.Text = ExceptionText;
                ZaltefenCommonLogger.WriteLine("[UX] [MSGWND] MessageWindow, ExceptionText: " + ExceptionText, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Troubleshooting);
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            ZaltefenCommonLogger.WriteLine("[UX] [MSGWND] MessageWindow, OkButton_Click", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);

            // The OK button defaults to true when no value was stored, for example when the
            // first-button text was empty.
            bool buttonValue = true;

            if (OkButton.Tag != null)
            {
                try
                {
                    buttonValue = (bool)OkButton.Tag;
                }
                catch { }
            }

            try
            {
                base.DialogResult = buttonValue;
            }
            catch { }

            this.Close();
        }

        #endregion

        #region methods

        private void CreateMessageWindow(String messageText, String header, String firstButtonText, bool firstButtonValue, String secondButtonText, bool secondButtonValue, MessageWindowDefaultButton defaultButton)
        {
            // Blank or whitespace-only text closes the window straight away and marks it rejected,
            // so Closed does not touch the shared list.
            if (String.IsNullOrWhiteSpace(messageText))
            {
                ZaltefenCommonLogger.WriteLine("[UX] [MSGWND] ERROR: MessageWindow created with null message.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                ClosedBecauseError = true;
                this.Close();
                return;
            }
            else if (CurrentMessages.Contains(messageText))
            {
                ZaltefenCommonLogger.WriteLine("[UX] [MSGWND] MessageWindow created with message already being shown. (\"" + messageText + "\") This duplicate will not be shown.", ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Debug);
                ClosedBecauseError = true;
                this.Close();
                return;
            }

            MessageText = messageText;

            try
            {
                // From here on this text blocks duplicates until MessageWindow_Closed removes it.
                CurrentMessages.Add(MessageText);
            }
            catch (Exception ex) { ZaltefenCommonLogger.WriteLine("[UX] [MSGWND] ERROR: Unable to add MessageWindow text to filter.  Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production); }

            // The parent window's icon is used only when no static icon is set and the parent is
            // exactly of type Window. Otherwise the static icon is assigned, which may be null and
            // is then filled in Loaded.
            if (WindowIcon == null && base.Parent != null && base.Parent.GetType() == typeof(Window))
            {
                Icon = ((Window)base.Parent).Icon;
            }
            else
                base.Icon = WindowIcon;

            MessageTextBlock.Text = messageText;

            // A null header keeps the default title, while an empty string sets an empty title.
            if (header != null)
                base.Title = header;

            // With empty first-button text the Tag stays null, so firstButtonValue is ignored.
            // Example: a null text with a false value shows "OK" and the click still returns true.
            if (!String.IsNullOrEmpty(firstButtonText))
            {
                OkButton.Content = firstButtonText;
                OkButton.Tag = firstButtonValue;
            }
            else
                OkButton.Content = OkButtonDefaultText;

            bool cancelButtonUsedChecker = false;

            // The second button is collapsed in the markup and only appears when text is given for
            // it.
            if (!String.IsNullOrEmpty(secondButtonText))
            {
                CancelButton.Visibility = Visibility.Visible;
                CancelButton.Content = secondButtonText;
                CancelButton.Tag = secondButtonValue;
                cancelButtonUsedChecker = true;
            }

            // Asking for SecondButton as default without a visible second button falls back to the
            // first button, so Enter never targets a hidden button.
            if (!cancelButtonUsedChecker && defaultButton == MessageWindowDefaultButton.SecondButton)
                defaultButton = MessageWindowDefaultButton.FirstButton;

            DefaultButton = defaultButton;

            switch (DefaultButton)
            {
                case MessageWindowDefaultButton.SecondButton:
                    CancelButton.IsDefault = true;
                    OkButton.IsDefault = false;
                    break;
                case MessageWindowDefaultButton.FirstButton:
                default:
                    OkButton.IsDefault = true;
                    break;
            }
        }

        #endregion

        #region static methods

        /// <summary>
        /// Shows a modal messagebox.  Returns the value of the clicked button.
        /// </summary>
        /// <param name="messageText"></param>
        /// <param name="owner"></param>
        /// <returns></returns>
        public static bool? ShowDialog(String messageText, Window owner)
        {
            return ShowDialog(messageText, null, null, true, null, false, MessageWindowDefaultButton.FirstButton, owner);
        }

        /// <summary>
        /// Shows a modal messagebox.  Returns the value of the clicked button.
        /// </summary>
        /// <param name="messageText"></param>
        /// <param name="header"></param>
        /// <returns></returns>
        public static bool? ShowDialog(String messageText, String header, Window owner)
        {
            return ShowDialog(messageText, header, null, true, null, false, MessageWindowDefaultButton.FirstButton, owner);
        }

        /// <summary>
        /// Builds, owns and shows the window modally. The result is the clicked button's stored
        /// value, or null when a blank or duplicate text is skipped.
        /// </summary>
        public static bool? ShowDialog(String messageText, String header, String firstButtonText, bool firstButtonValue, String secondButtonText, bool secondButtonValue, MessageWindowDefaultButton defaultButton, Window owner)
        {
            MessageWindow messageWindow = new MessageWindow(messageText, header, firstButtonText, firstButtonValue, secondButtonText, secondButtonValue, defaultButton);
            // A blank or duplicate text was already closed by the constructor, so nothing is shown.
            if (messageWindow.ClosedBecauseError)
            {
                return null;
            }
            // Set through the MessageWindow-typed variable so that the hiding Owner property also
            // centers the dialog on the owner.
            messageWindow.Owner = owner;
            return messageWindow.ShowDialog();
        }

        #endregion
    }
}
