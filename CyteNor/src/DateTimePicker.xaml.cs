/*
 * Combines a calendar date, a typed 12-hour hour and minute and an AM/PM choice into one nullable
 * local DateTime, and splits a DateTime back into those fields. Each child control's change
 * handler forwards to DateTimeChanged unless the SelectedDateTime setter is running, so a
 * programmatic set raises the event once instead of once per field. Focus events of the hour and
 * minute boxes are relayed as events of their own. Arrow and page keys step the minute box, and
 * HasError shows or hides an alert image beside the fields.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace CyteNor
{
    /// <summary>
    /// Interaction logic for DateTimePicker.xaml
    /// </summary>
    public partial class DateTimePicker : UserControl
    {
        /// <summary>
        /// True only while the SelectedDateTime setter writes the fields; the three change handlers
        /// check it to stay silent, and the setter clears it before raising its own single
        /// DateTimeChanged.
        /// </summary>
        bool IsCurrentlySettingSelectedDateTime = false;

        public bool DefaultToCurrentDateTime
        {
            set
            {
                // Fills every field from the current local time through SelectedDateTime, which
                // also raises DateTimeChanged once.
                SelectedDateTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Passes straight through to the DatePicker, limiting the earliest date its calendar
        /// offers; null removes the limit.
        /// </summary>
        public DateTime? DisplayDateStart
        {
            set
            {
                dtpkDate.DisplayDateStart = value;
            }
            get
            {
                return dtpkDate.DisplayDateStart;
            }
        }
        

        bool _HasError = false;
        public bool HasError
        {
            get
            {
                return _HasError;
            }
            set
            {
                _HasError = value;

                // Hidden rather than Collapsed keeps the icon's 16-pixel slot in the layout, so
                // the fields do not shift when the error state changes.
                if (_HasError)
                {
                    imgAlertIcon.Visibility = Visibility.Visible;
                }
                else
                {
                    imgAlertIcon.Visibility = Visibility.Hidden;
                }
            }
        }

        public DateTime? SelectedDate
        {
            get
            {
                return dtpkDate.SelectedDate;
            }
            set
            {
                dtpkDate.SelectedDate = value;
            }
        }

        public DateTime? SelectedDateTime
        {
            get
            {
                // Any empty part yields null rather than a partial time; SelectedPeriod is empty
                // only when no AM/PM item is selected.
                if (!SelectedDate.HasValue || !SelectedHour.HasValue || !SelectedMinute.HasValue || string.IsNullOrEmpty(SelectedPeriod))
                {
                    return null;
                }

                // Converts 12-hour entry to 24-hour: 1 PM becomes 13, 12 PM stays 12, 12 AM
                // becomes 0, and 1 to 11 AM stay as typed.
                int hour = SelectedHour.Value;
                if (SelectedPeriod == "PM" && hour < 12)
                {
                    hour += 12;
                }

                if (SelectedPeriod == "AM" && hour == 12)
                {
                    hour = 0;
                }

                // Seconds are always zero; an hour above 23 or a minute above 59 after conversion
                // makes the DateTime constructor throw ArgumentOutOfRangeException.
                return new DateTime(SelectedDate.Value.Year, SelectedDate.Value.Month, SelectedDate.Value.Day, hour, SelectedMinute.Value, 0, DateTimeKind.Local);
            }
            set
            {
                // Set before touching any field so their change handlers stay silent; both return
                // paths clear it before raising DateTimeChanged.
                IsCurrentlySettingSelectedDateTime = true;

                if (!value.HasValue)
                {
                    // Null empties the date, hour and minute but resets the period to AM rather
                    // than clearing it.
                    SelectedDate = null;
                    SelectedHour = null;
                    SelectedMinute = null;
                    SelectedPeriod = "AM";

                    IsCurrentlySettingSelectedDateTime = false;
                    if (DateTimeChanged != null)
                    {
                        // Raised with null arguments, unlike the handler-forwarded events, which
                        // pass the child control and its event data.
                        DateTimeChanged(this, null);
                    }

                    return;
                }

                SelectedDate = value.Value.Date;

                // Splits 24-hour time into 12-hour form: 13:05 gives 1, PM, 05; 12:30 gives 12,
                // PM; 00:30 gives 12, AM, 30; 09:00 gives 9, AM.
                if (value.Value.Hour >= 12)
                {
                    if (value.Value.Hour > 12)
                    {
                        SelectedHour = value.Value.Hour - 12;
                    }
                    else
                    {
                        SelectedHour = value.Value.Hour;
                    }

                    SelectedPeriod = "PM";
                }
                else 
                {
                    if (value.Value.Hour == 0)
                    {
                        SelectedHour = 12;
                    }
                    else
                    {
                        SelectedHour = value.Value.Hour;
                    }

                    SelectedPeriod = "AM";
                }

                SelectedMinute = value.Value.Minute;

                IsCurrentlySettingSelectedDateTime = false;
                if (DateTimeChanged != null)
                {
                    DateTimeChanged(this, null);
                }
            }
        }

        public string Label
        {
            get
            {
                return txtLabel.Text;
            }
            set
            {
                txtLabel.Text = value;
            }
        }

        public int? SelectedHour
        {
            get
            {
                // An empty box reads as null; other text is parsed with Convert.ToInt32, which
                // throws on non-numeric text.
                if (string.IsNullOrEmpty(numtbHour.Text))
                {
                    return null;
                }

                return Convert.ToInt32(numtbHour.Text);
            }
            set
            {
                // A null value writes an empty string, since a Nullable with no value returns
                // empty from ToString.
                numtbHour.Text = value.ToString();
            }
        }

        public int? SelectedMinute
        {
            get
            {
                if (string.IsNullOrEmpty(numtbMinute.Text))
                {
                    return null;
                }

                return Convert.ToInt32(numtbMinute.Text);
            }
            set
            {
                // Pads single digits so 5 shows as 05; null falls to the else branch and clears
                // the box.
                if (value != null && value < 10)
                {
                    numtbMinute.Text = "0" + value.ToString();
                }
                else
                {
                    numtbMinute.Text = value.ToString();
                }
            }
        }

        public string SelectedPeriod
        {
            get
            {
                // Returns the combo's displayed text, so AM, PM, or empty when nothing is
                // selected.
                return cbPeriod.Text;
            }
            set
            {
                // Matching is case-insensitive and any other string leaves the selection
                // unchanged; index 0 is AM and index 1 is PM, following the item order in the
                // XAML.
                if (value.ToUpper() != "AM" && value.ToUpper() != "PM")
                {
                    return;
                }

                if (value.ToUpper() == "PM")
                {
                    cbPeriod.SelectedIndex = 1;
                }
                else
                {
                    cbPeriod.SelectedIndex = 0;
                }

            }
        }

        public event RoutedEventHandler DateTimeChanged;

        /// <summary>
        /// Serves both numeric boxes and forwards the child's own sender and arguments to
        /// DateTimeChanged subscribers.
        /// </summary>
        private void numtb_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (DateTimeChanged != null && IsCurrentlySettingSelectedDateTime == false)
            {
                DateTimeChanged(sender, e);
            }
        }

        private void cbPeriod_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DateTimeChanged != null && IsCurrentlySettingSelectedDateTime == false)
            {
                DateTimeChanged(sender, e);
            }
        }

        private void dtpkDate_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DateTimeChanged != null && IsCurrentlySettingSelectedDateTime == false)
            {
                DateTimeChanged(sender, e);
            }
        }

        public event RoutedEventHandler HourGotFocus;

        /// <summary>
        /// Relays focus entering the hour box, with the box as sender; the other three focus
        /// handlers follow the same pattern.
        /// </summary>
        private void numtbHour_GotFocus(object sender, RoutedEventArgs e)
        {
            if (HourGotFocus != null)
            {
                HourGotFocus(sender, e);
            }
        }

        public event RoutedEventHandler HourLostFocus;

        private void numtbHour_LostFocus(object sender, RoutedEventArgs e)
        {
            if (HourLostFocus != null)
            {
                HourLostFocus(sender, e);
            }
        }

        public event RoutedEventHandler MinuteGotFocus;

        private void numtbMinute_GotFocus(object sender, RoutedEventArgs e)
        {
            if (MinuteGotFocus != null)
            {
                MinuteGotFocus(sender, e);
            }
        }

        public event RoutedEventHandler MinuteLostFocus;

        private void numtbMinute_LostFocus(object sender, RoutedEventArgs e)
        {
            if (MinuteLostFocus != null)
            {
                MinuteLostFocus(sender, e);
            }
        }

        public DateTimePicker()
        {
            InitializeComponent();
            imgAlertIcon.Source = ElriBex.ZaltefenConversion.ConvertIconToImageSource(System.Drawing.SystemIcons.Warning);
        }


        private void numtbMinute_KeyDown(object sender, KeyEventArgs e)
        {
            ApplyNumericIncrementWithDirection(numtbMinute, e);
        }

        /// <summary>
        /// Maps Up to +1, PageUp (Key.Prior) to +10, Down to -1 and PageDown (Key.Next) to -10; any
        /// other key returns without touching the text.
        /// </summary>
        private void ApplyNumericIncrementWithDirection(NumericTextBox numericTextBox, KeyEventArgs e)
        {
            int increment = 0;

            if (e.Key == Key.Up)
            {
                increment = 1;
            }

            if (e.Key == Key.Prior)
            {
                increment = 10;
            }

            if (e.Key == Key.Down)
            {
                increment = -1;
            }

            if (e.Key == Key.Next)
            {
                increment = -10;
            }

            if (increment == 0)
            {
                return;
            }


            // An empty box is treated as 00 before stepping, so Up on an empty box gives 01.
            if (string.IsNullOrEmpty(numericTextBox.Text))
            {
                numericTextBox.Text = "00";
            }

            // Wraps within 00 to 59 and formats with two digits,
            // so 07 plus 10 gives 17, 00 minus 1 gives 59 and 55 plus 10 gives 05.
            numericTextBox.Text = (((Convert.ToInt32(numericTextBox.Text) + increment) % 60 + 60) % 60).ToString("00");
        }

        public void FocusHour()
        {
            numtbHour.Focus();
        }

        public void FocusMinute()
        {
            numtbMinute.Focus();
        }

        /// <summary>
        /// Clamps the caret position to the text length and places the caret with an empty
        /// selection; with text 12, a position of 5 lands after the 2.
        /// </summary>
        public void SetHourCursor(int position)
        {
            if (position > numtbHour.Text.Length)
            {
                position = numtbHour.Text.Length;
            }

            numtbHour.Select(position, 0);
        }

        public void SetMinuteCursor(int position)
        {
            if (position > numtbMinute.Text.Length)
            {
                position = numtbMinute.Text.Length;
            }

            numtbMinute.Select(position, 0);
        }
    }
}
