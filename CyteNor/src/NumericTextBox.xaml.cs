/*
 * A text box that accepts only numeric text within configured limits: sign, decimal places, total
 * digits and a minimum/maximum value. Every keystroke is tried on a copy of the text in
 * OnPreviewTextInput and cancelled when TextIsValid rejects the result. Any other change to Text
 * is checked again in TextChanged, and invalid text is cleared. OnPropertyChanged keeps the limits
 * consistent with one another: DataPrecision drives AllowDecimal and DecimalPlacesAllowed, which
 * in turn add or remove flags in the NumberStyles used for parsing. It also resizes the box from
 * MaxSignificantDigits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Globalization;
using ElriBex;

namespace CyteNor
{
    /// <summary>
    /// Interaction logic for NumericTextBox.xaml
    /// </summary>
    public partial class NumericTextBox : TextBox
    {

        #region Dependancy properties

        /// <summary>
        /// Defines whether the control allows decimal points
        /// </summary>
        public bool AllowDecimal
        {

            get
            {
                return (bool)GetValue(AllowDecimalProperty);
            }
            set
            {
                SetValue(AllowDecimalProperty, value);
            }
        }


        /// <summary>
        /// The maximum number of digits allowed; also used to size the control. The default is null.
        /// </summary>
        public int? MaxSignificantDigits
        {
            get
            {
                return (int?)GetValue(MaxSignificantDigitsProperty);
            }
            set
            {
                SetValue(MaxSignificantDigitsProperty, value);
            }
        }


        //when reading for data from the source the DataPrecision property is used to determine the valid precision.
        //if no value is used, the DecimalPlacesAllowed property can be used.
        //not relevant if AllowDecimal is false.
        public int? DataPrecision
        {
            get
            {
                return (int?)GetValue(DataPrecisionProperty);
            }
            set
            {
                SetValue(DataPrecisionProperty, value);
            }
        }


        /// <summary>
        /// Defines whether the control allows negative numbers
        /// </summary>
        public bool AllowNegativeNumbers
        {

            get
            {
                return (bool)GetValue(AllowNegativeNumbersProperty);
            }
            set
            {
                SetValue(AllowNegativeNumbersProperty, value);
            }
        }

        /// <summary>
        /// The amount of decimals the data control allows
        /// Default is 12
        /// </summary>
        public int DecimalPlacesAllowed
        {
            get
            {
                return (int)GetValue(DecimalPlacesAllowedProperty);
            }
            set
            {

                    SetValue(DecimalPlacesAllowedProperty, value);
            }
        }

        /// <summary>
        /// The lowest value allowed
        /// Default is null
        /// </summary>
        public decimal? MinValue
        {
            get
            {
                return (decimal?)GetValue(MinValueProperty);
            }
            set
            {
                    SetValue(MinValueProperty, value);
            }
        }

        /// <summary>
        /// The highest value allowed
        /// Default is null
        /// </summary>
        public decimal? MaxValue
        {
            get
            {
                return (decimal?)GetValue(MaxValueProperty);
            }
            set
            {
                    SetValue(MaxValueProperty, value);
            }
        }

        /// <summary>
        /// A value below a positive MinValue or above a negative MaxValue is accepted while typing
        /// and marked here instead of being rejected.
        /// </summary>
        public bool HasError
        {
            get
            {
                return (bool)GetValue(HasErrorProperty);
            }
            set
            {
                SetValue(HasErrorProperty, value);
            }
        }

        /// <summary>
        /// Reads HasError and builds its message from a negative MaxValue, the only maximum that
        /// flags, or else from MinValue.
        /// </summary>
        public string ValidationToolTipText
        {
            get 
            {
                if(HasError && MaxValue < 0)
                    return string.Format("The value must be less than or equal to {0}", MaxValue.ToString());
                else if(HasError)
                    return string.Format("The value must be greater than or equal to {0}", MinValue.ToString());
                else
                    return String.Empty;
            }
        }

        /// <summary>
        /// Passed to Decimal.TryParse by the two-argument TextIsValid. The defaults allow leading
        /// and trailing white space, a leading sign and a decimal point.
        /// </summary>
        public NumberStyles CurrentNumberStyle
        {
            get
            {
                return _currentNumberStyle;
            }
            set
            {
                _currentNumberStyle = value;
            }
        }



        #endregion

        #region Fields
        /// <summary>
        /// Current culture's decimal separator.
        /// </summary>
        private string _DecimalSeparator = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
        /// <summary>
        /// Current culture's negative sign.
        /// </summary>
        private string _NegativeSign = NumberFormatInfo.CurrentInfo.NegativeSign;
        /// <summary>
        /// The number styles allowed by the Decimal.Parse method.
        /// </summary>
        private NumberStyles _currentNumberStyle = NumberStyles.AllowLeadingWhite |
             NumberStyles.AllowTrailingWhite |
             NumberStyles.AllowLeadingSign |
             NumberStyles.AllowDecimalPoint;

   #endregion

        // Using a DependencyProperty as the backing store for AllowDecimal.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty AllowDecimalProperty =
            DependencyProperty.Register("AllowDecimal", typeof(bool), typeof(NumericTextBox), new PropertyMetadata(true));

        // Using a DependencyProperty as the backing store for MaxSignificantDigits.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MaxSignificantDigitsProperty =
            DependencyProperty.Register("MaxSignificantDigits", typeof(int?), typeof(NumericTextBox), new PropertyMetadata(null));

        // Using a DependencyProperty as the backing store for DataPrecision.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DataPrecisionProperty =
            DependencyProperty.Register("DataPrecision", typeof(int?), typeof(NumericTextBox), new PropertyMetadata(null));

        // Using a DependencyProperty as the backing store for AllowNegativeNumbers.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty AllowNegativeNumbersProperty =
            DependencyProperty.Register("AllowNegativeNumbers", typeof(bool), typeof(NumericTextBox), new PropertyMetadata(true));

        // Using a DependencyProperty as the backing store for DecimalPlacesAllowed.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty DecimalPlacesAllowedProperty =
            DependencyProperty.Register("DecimalPlacesAllowed", typeof(int), typeof(NumericTextBox), new PropertyMetadata(12));

        // Using a DependencyProperty as the backing store for MinValue.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MinValueProperty =
            DependencyProperty.Register("MinValue", typeof(decimal?), typeof(NumericTextBox), new PropertyMetadata(null));

        // Using a DependencyProperty as the backing store for MaxValue.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty MaxValueProperty =
            DependencyProperty.Register("MaxValue", typeof(decimal?), typeof(NumericTextBox), new PropertyMetadata(null));

        /// <summary>
        /// Defaults to false and is written only by TextIsValid during validation.
        /// </summary>
        public static readonly DependencyProperty HasErrorProperty =
            DependencyProperty.Register("HasError", typeof(bool), typeof(NumericTextBox), new PropertyMetadata(false));




        public NumericTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Parses with the current culture. Empty or unparseable text gives null instead of an
        /// exception.
        /// </summary>
        public decimal? GetValue()
        {
            try
            {
                return Convert.ToDecimal(this.Text);
            }
            catch
            {
            }

            return null;
        }

        #region Query property

        public bool SuppressTouchScreenPopUp { get; set; }

        #endregion

        #region Overrides

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);

            // Turning decimals off removes AllowDecimalPoint from the parse style by masking with
            // every flag except that one, so text such as "1.5" then fails to parse.
            if (e.Property == AllowDecimalProperty)
            {
                if (AllowDecimal)
                {
                    CurrentNumberStyle |= NumberStyles.AllowDecimalPoint;
                }
                else
                {
                    CurrentNumberStyle &=
                       NumberStyles.AllowLeadingWhite |
                       NumberStyles.AllowTrailingWhite |
                       NumberStyles.AllowLeadingSign |
                       NumberStyles.AllowTrailingSign |
                       NumberStyles.AllowParentheses |
                       NumberStyles.AllowThousands |
                       NumberStyles.AllowExponent |
                       NumberStyles.AllowCurrencySymbol;
                }
            }
            else if (e.Property == DataPrecisionProperty)
            {
                // A null, zero or negative DataPrecision disables decimals. A positive value sets
                // DecimalPlacesAllowed, which re-enters this method through its own branch.
                if (!DataPrecision.HasValue || DataPrecision <= 0)
                    this.AllowDecimal = false;
                else
                {
                    this.AllowDecimal = true;
                    this.DecimalPlacesAllowed = DataPrecision.Value;
                }
            }
            else if (e.Property == AllowNegativeNumbersProperty)
            {
                if (AllowNegativeNumbers)
                {
                    CurrentNumberStyle |= NumberStyles.AllowLeadingSign;
                }
                else
                {
                    // The mask leaves out AllowLeadingSign, so a leading "-" can no longer be
                    // parsed.
                    CurrentNumberStyle &=
                        NumberStyles.AllowLeadingWhite |
                        NumberStyles.AllowTrailingWhite |
                        NumberStyles.AllowTrailingSign |
                        NumberStyles.AllowParentheses |
                        NumberStyles.AllowDecimalPoint |
                        NumberStyles.AllowThousands |
                        NumberStyles.AllowExponent |
                        NumberStyles.AllowCurrencySymbol;
                }
            }
            else if (e.Property == DecimalPlacesAllowedProperty)
            {
                //set the decimal places anyway
                this.DecimalPlacesAllowed = (this.DecimalPlacesAllowed >= 0 ? this.DecimalPlacesAllowed : 0);

                //but set decimals to false if no decimal places has been set
                this.AllowDecimal = this.DecimalPlacesAllowed > 0;
            }
            else if (e.Property == MinValueProperty)
            {
                this.AllowNegativeNumbers = (this.MinValue < 0);
            }
            else if (e.Property == MaxValueProperty)
            {
                this.AllowNegativeNumbers |= (this.MaxValue < 0);
            }

            // This runs after any dependency property change, including those inherited from
            // TextBox, so the width follows AllowDecimal and MaxSignificantDigits whenever either
            // changes.
            if (this.MaxSignificantDigits != null)
                this.SetTextBoxSize();
        }



        /// <summary>
        /// The proposed text is what the box would hold after this keystroke: the input is inserted
        /// at the caret, or it replaces the selection. Marking the event handled cancels the
        /// keystroke.
        /// </summary>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            string text = "";
            try
            {
                if (SelectionLength == 0)
                {
                    // The caret position is clamped into the text's range before Insert, which
                    // throws for an index outside the string.
                    if (SelectionStart < 0)
                        SelectionStart = 0;
                    else if (SelectionStart > Text.Length)
                        SelectionStart = Text.Length;

                    text = Text.Insert(SelectionStart, e.Text);
                }
                else
                {
                    text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.Text);
                }

                // An ArgumentOutOfRangeException is logged and leaves Handled as it was, so the
                // keystroke goes through and TextChanged checks the text afterwards.
                e.Handled = !TextIsValid(this, text);
            }
            catch (ArgumentOutOfRangeException ex)
            { ZaltefenCommonLogger.WriteLine("NumericTextBox Exception: " + ex.Message); }
            base.OnPreviewTextInput(e);
        }
        #endregion

        #region TextBox event functions

        /// <summary>
        /// Validates with this control's current number style and the current culture.
        /// </summary>
        public static bool TextIsValid(NumericTextBox control, string text)
        {
            return TextIsValid(control, text, control.CurrentNumberStyle, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Checks whether the input results in a valid decimal within the
        /// configured decimal places, significant digits and value range.
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static bool TextIsValid(NumericTextBox control, string text, NumberStyles numberStyle, IFormatProvider formatProvider)
        {
            // The checks run in a fixed order: special prefixes, parse, decimal count, digit
            // count, integer range, then min/max. Only the min/max checks can accept the text
            // while setting HasError.
            decimal previewDecimal = 0;

            //always allow - as the first char, it might be the start of a negative number
            if (control.AllowNegativeNumbers && text == control._NegativeSign)
            {
                // A lone negative sign cannot be parsed but must be allowed so that a negative
                // number can be typed. Example: typing "-" before "5".
                return true;
            }

            //always allow the decimal separator (as the first char !!!)
            if (text.StartsWith(control._DecimalSeparator))
            {
                // ".5" becomes "0.5" so that it parses. The added zero then counts as a digit in
                // the significant-digit check.
                text = "0" + text;
            }

            //support one decimal separator when negative numbers are allowed
            if (text == control._NegativeSign + control._DecimalSeparator)
            {
                // "-." becomes "-0.", which is parseable.
                text = control._NegativeSign + "0" + control._DecimalSeparator;
            }

            if (!Decimal.TryParse(text, numberStyle, formatProvider, out previewDecimal))
            {
                // An empty box holds no value, so no range error stays flagged.
                if (text.Length == 0)
                    control.HasError = false;
                return false;
            }

            int i;
            //check whether the number of decimals is allowed
            if (control.AllowDecimal && text.IndexOf(control._DecimalSeparator) > -1)
            {
                int numberDigitsAfter = 0;

                // Every character after the separator is counted. Example: "12.345" gives 3, which
                // fails when DecimalPlacesAllowed is 2.
                for (i = text.IndexOf(control._DecimalSeparator) + 1; i < text.Length; i++)
                    numberDigitsAfter++;

                if (numberDigitsAfter > control.DecimalPlacesAllowed)
                    return false;
            }

            //check whether the precision is valid.
            int numberSignificantDigits;
            if (control.MaxSignificantDigits != null && control.MaxSignificantDigits > 0)
            {
                // Digits are counted as the string length with the separator and sign removed.
                // Example: "-12.34" gives "1234", which is 4.
                numberSignificantDigits = text.Replace(control._DecimalSeparator, string.Empty).Replace(control._NegativeSign, string.Empty).Length;
       
                if (numberSignificantDigits > control.MaxSignificantDigits.Value)
                    return false;

                    if (control.DataPrecision != null && control.DataPrecision > 0)
                    {
                        //check that there is enough room in the integer part of the number to put the value into it
                        int integerSize = control.MaxSignificantDigits.Value - control.DataPrecision.Value;
                        //now we have an upper and lower.  We need to insert a number and make sure we fit in there.
                        //divide the natural numbers to see if we have enough 9 places.
                        long value = (long)previewDecimal;
                        long max = long.Parse("0".PadRight(integerSize + 1, '9'));
                        long min = long.Parse("-0".PadRight(integerSize + 2, '9'));

                        if (value > max || value < min)
                        {
                            return false;
                        }
                       
                    }
                
            }
            bool isValid = true;
            if(control.MinValue != null)
            {
                // With a positive minimum, smaller values are accepted and flagged, since a number
                // such as 50 passes through 5 while being typed with a minimum of 10.
                if(control.MinValue > 0)
                {
                    if(previewDecimal < control.MinValue)
                    {
                        //flag the error but accept the input
                        control.HasError = true;
                        return true;
                    }
                }
                // For a minimum of zero or below, the value is a hard limit and HasError is
                // cleared.
                control.HasError = false;
                //return if valid entry
                isValid = previewDecimal >= control.MinValue.Value;
            }

            if (control.MaxValue != null)
            {
                // The negative maximum mirrors the positive minimum: while typing -50 with a
                // maximum of -10, the prefix -5 is accepted and flagged.
                if (control.MaxValue < 0)
                {
                    if (previewDecimal > control.MaxValue)
                    {
                        //flag the error but accept the input
                        control.HasError = true;
                        return true;
                    }
                }
                // HasError is cleared here even if the MinValue check above flagged nothing, so
                // the last range check run decides the flag.
                control.HasError = false;
                //return if valid entry
                isValid = isValid && previewDecimal <= control.MaxValue.Value;
            }

            if (isValid)
                return true;
            else return false;
        }


        /// <summary>
        /// Catches changes that do not go through OnPreviewTextInput, such as paste, binding or
        /// code setting Text. Invalid text is replaced by an empty string rather than rejected
        /// piece by piece.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
                if (!TextIsValid(this, this.Text))
                {
                    this.Text = "";
                }
        }

        protected override void OnPreviewMouseDown(MouseButtonEventArgs e)
        {
            base.OnPreviewMouseDown(e);
        }
        #endregion

        #region Helper functions

        /// <summary>
        /// The width comes from the digit count plus one for the separator when decimals are
        /// allowed. Example: 6 digits with decimals gives 7, so the width is 55. Above 15, the
        /// width is automatic with a minimum of 130.
        /// </summary>
        private void SetTextBoxSize()
        {
            if (this.MaxSignificantDigits != null && this.MaxSignificantDigits > 0)
            {
                this.HorizontalAlignment = HorizontalAlignment.Left;
                int characters = this.MaxSignificantDigits.Value;
                if (this.AllowDecimal)
                    characters++;
                if (characters <= 3)
                    this.Width = 35;
                else if (characters <= 7)
                    this.Width = 55;
                else if (characters <= 10)
                    this.Width = 75;
                else if (characters <= 15)
                    this.Width = 110;
                else
                {
                    this.MinWidth = 130;
                    this.Width = Double.NaN;
                }
            }
        }

        /// <summary>
        /// Pads the text to exactly DataPrecision decimals using the current culture. Example:
        /// precision 2 turns "3.5" into "3.50". Unparseable text is left unchanged.
        /// </summary>
        private  void FormatText(NumericTextBox control)
        {
            if (control.AllowDecimal)
            {
                if (control.DataPrecision != null && control.DataPrecision > 0)
                {
                    decimal value;
                    if (!decimal.TryParse(control.Text, out value))
                        return;

                    string precision = string.Empty;
                    precision = precision.PadRight(control.DataPrecision.Value, '0');

                    string formatting = "{0:0." + precision + "}";

                    control.Text = string.Format(formatting, value);
                }

            }

        }

        #endregion


        private void TextBox_LostFocus(object sender, RoutedEventArgs e)
        {
        }

    }
}
