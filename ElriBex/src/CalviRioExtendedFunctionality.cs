/*
 * Static helpers for WPF code. They create ComboBox items, search the visual tree, and convert
 * loosely typed values into bool, DateTime, double, int and Thickness. Every TryParse method
 * follows the same steps: it rejects null, then lets CheckValueTypeForConversion accept or refuse
 * the source type by its name, then parses the value's ToString text. Failures are reported
 * through the bool return rather than thrown. None of the methods touch instance state, so the
 * base class contributes nothing to them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Security;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using System.Security.Permissions;
using System.Globalization;
using Microsoft.Win32;
using System.Windows.Media.Animation;
using System.Collections;

namespace ElriBex
{
    public class CalviRioExtendedFunctionality : ZaltefenBaseClass
    {
        /// <summary>
        /// Gates every TryParse below by the source type's name. Identical types pass, and so do
        /// types whose uppercase names match. Otherwise the uppercase source name must appear in
        /// the case list. For example, System.Int32 to bool passes, while System.Decimal to double
        /// is logged and refused.
        /// </summary>
        private static bool CheckValueTypeForConversion(Type convertFromType, Type convertToType)
        {
            if (convertFromType == null || convertToType == null)
                return false;
            if (convertFromType == convertToType)
                return true;
            string convertUpperCase = convertFromType.ToString().ToUpperInvariant();
            if (convertUpperCase == convertToType.ToString().ToUpperInvariant())
                return true;
            // Type.ToString gives the full name, such as "SYSTEM.INT32", so only the case labels
            // written that way match real runtime types.
            switch (convertUpperCase)
            {
                case "DOUBLE":
                case "SYSTEM.DOUBLE":
                case "SYSTEM.SINGLE":
                case "INT":
                case "SYSTEM.INT16":
                case "SYSTEM.INT32":
                case "SYSTEM.INT64":
                case "STRING":
                case "SYSTEM.STRING":
                case "UINT":
                case "SYSTEM.UINT8":
                case "SYSTEM.UINT16":
                case "SYSTEM.UINT32":
                case "SYSTEM.UINT64":
                    break;
                default:
                    // The refusal is logged at Production level, which the logger writes like any
                    // other level.
                    ZaltefenCommonLogger.WriteLine("[SQWPF] ERROR: Not handling value type " + convertUpperCase + " in TryParse " + convertToType.ToString(), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                    return false;
            }
            return true;
        }
        #region Control functions
        /// <summary>
        /// Returns the item even when comboBox is null, in which case it is not attached to
        /// anything.
        /// </summary>
        public static ComboBoxItem CreateComboBoxItem(string content, object tag, ComboBox comboBox)
        {
            ComboBoxItem item = new ComboBoxItem();
            item.Content = content;
            item.Tag = tag;
            if (comboBox != null)
                comboBox.Items.Add(item);
            // Return the item, so you could set foreground, etc...
            return item;
        }
        #endregion
        #region Find Visual Children
        /// <summary>
        /// Yields the first match in the pre-order walk of FindVisualChildren, or null. The walk is
        /// lazy, so it stops at the first hit.
        /// </summary>
        public static childItem FindVisualChild<childItem>(DependencyObject obj)
           where childItem : DependencyObject
        {
            foreach (childItem child in FindVisualChildren<childItem>(obj))
            {
                return child;
            }
            return null;
        }
        /// <summary>
        /// Walks the tree depth-first, yielding each child before its descendants. It recurses into
        /// every child whether or not it matched, so nested matches are included. A null root
        /// yields nothing.
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject depObj) where T : DependencyObject
        {
            if (depObj != null)
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(depObj); i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(depObj, i);
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChild in FindVisualChildren<T>(child))
                    {
                        yield return childOfChild;
                    }
                }
            }
        }
        #endregion
        #region Value type conversion
        /// <summary>
        /// The default value for a failed parse is false.
        /// </summary>
        public static bool TryParseBool(object value, out bool result)
        {
            return TryParseBool(value, false, out result);
        }
        public static bool TryParseBool(object value, bool defaultValue, out bool result)
        {
            // Every early false return leaves the caller's default in result.
            result = defaultValue;
            if (value == null)
                return false;
            // A boxed bool is round-tripped through its "True"/"False" text.
            if (value.GetType() == typeof(bool))
            {
                result = bool.Parse(value.ToString());
                return true;
            }
            if (value.GetType() == typeof(bool) || value.GetType() == typeof(bool?))
                return (bool)value;
            // Strings and the listed numeric types get past here. Other types, such as DateTime,
            // return false with the default.
            if (CheckValueTypeForConversion(value.GetType(), typeof(bool)) == false)
                return false;
            try
            {
                string valueString = value.ToString();
                // bool.TryParse accepts "true"/"false" in any case. When it fails it writes false
                // into result, so the default is no longer held from here on.
                if (bool.TryParse(valueString, out result) == true)
                    return true;
                else if (valueString.ToUpperInvariant() == "1")
                {
                    result = true;
                    return true;
                }
                else if (valueString.ToUpperInvariant() == "0")
                {
                    result = false;
                    return true;
                }
                else
                {
                    // Reached only with text that TryParse already refused, so this throws into
                    // the catch.
                    result = bool.Parse(valueString);
                    return true;
                }
            }
            catch (Exception)
            { }
            return false;
        }
        /// <summary>
        /// Tries progressively looser parses and stops at the first success: invariant culture,
        /// then current culture, then DateTime.TryParse, then reordering three delimited parts.
        /// Result is null whenever false is returned.
        /// </summary>
        public static bool TryParseDateTime(object value, out DateTime? result)
        {
            result = null;
            if (value == null)
                return false;
            // A DateTime source passes because the types are equal. A string passes through the
            // list.
            if (CheckValueTypeForConversion(value.GetType(), typeof(DateTime)) == false)
                return false;
            string valueString = value.ToString();
            try
            {
                // With a DateTime source, Convert returns it unchanged. With a string, it parses
                // the text.
                result = Convert.ToDateTime(value, CultureInfo.InvariantCulture);
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("   Unable to convert with invariant culture: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                result = null;
            }
            if (result != null)
                return true;
            try
            {
                result = Convert.ToDateTime(value, CultureInfo.CurrentCulture);
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("   Unable to convert with current culture: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                result = null;
            }
            if (result != null)
                return true;
            DateTime parsedDateTime = new DateTime();
            try
            {
                if (DateTime.TryParse(value.ToString(), out parsedDateTime) == true)
                    result = parsedDateTime;
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("   Unable to TryParse: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                result = null;
            }
            if (result != null)
                return true;
            /// Some date/time values can come in as year, month, day, time
            /// Check if time is separated, and remove it before trying to determine year, month, day
            if (valueString.Contains(" "))
            {
                // Cuts the text after the first space but keeps that space, so "x/y/z hh:mm"
                // becomes "x/y/z " and the last part carries a trailing space.
                valueString = valueString.Substring(0, valueString.IndexOf(" ") + " ".Length);
            }
            string[] dateArray = null;
            string[] delims = { "/", ".", "-" };
            // A later delimiter overwrites an earlier split, so text containing both "/" and "-"
            // is split on "-".
            foreach (string delim in delims)
            {
                if (valueString.Contains(delim))
                {
                    ZaltefenCommonLogger.WriteLine("   Date contains " + delim, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                    dateArray = valueString.Split(delim.ToCharArray()[0]);
                }
            }
            // Any part count other than three, including text with no delimiter, ends in false.
            if (dateArray != null && dateArray.Length == 3)
            {
                string dateItem1 = dateArray[0];
                string dateItem2 = dateArray[1];
                string dateItem3 = dateArray[2];
                // For each delimiter, tries six orderings of the three parts and parses each with
                // the current culture. The first ordering that parses wins, so for ambiguous parts
                // the earlier orderings decide.
                foreach (string delim in delims)
                {
                    ZaltefenCommonLogger.WriteLine("   Delim for conversion: " + delim, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                    try
                    {
                        result = Convert.ToDateTime(dateItem2 + delim + dateItem1 + delim + dateItem3);
                    }
                    catch (Exception ex)
                    {
                        ZaltefenCommonLogger.WriteLine("   Unable to convert (M D Y): " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                        result = null;
                    }
                    if (result != null)
                        return true;
                    try
                    {
                        result = Convert.ToDateTime(dateItem1 + delim + dateItem2 + delim + dateItem3);
                    }
                    catch (Exception ex)
                    {
                        ZaltefenCommonLogger.WriteLine("   Unable to convert (D M Y): " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                        result = null;
                    }
                    if (result != null)
                        return true;
                    try
                    {
                        result = Convert.ToDateTime(dateItem3 + delim + dateItem2 + delim + dateItem1);
                    }
                    catch (Exception ex)
                    {
                        ZaltefenCommonLogger.WriteLine("   Unable to convert (Y M D): " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                        result = null;
                    }
                    if (result != null)
                        return true;
                    try
                    {
                        result = Convert.ToDateTime(dateItem3 + delim + dateItem1 + delim + dateItem2);
                    }
                    catch (Exception ex)
                    {
                        ZaltefenCommonLogger.WriteLine("   Unable to convert (Y D M): " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                        result = null;
                    }
                    if (result != null)
                        return true;
                    try
                    {
                        result = Convert.ToDateTime(dateItem1 + delim + dateItem3 + delim + dateItem2);
                    }
                    catch (Exception ex)
                    {
                        ZaltefenCommonLogger.WriteLine("   Unable to convert (D Y M): " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                        result = null;
                    }
                    if (result != null)
                        return true;
                    try
                    {
                        result = Convert.ToDateTime(dateItem2 + delim + dateItem3 + delim + dateItem1);
                    }
                    catch (Exception ex)
                    {
                        ZaltefenCommonLogger.WriteLine("   Unable to convert (M Y D): " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
                        result = null;
                    }
                    if (result != null)
                        return true;
                }
            }
            else
            {
                ZaltefenCommonLogger.WriteLine("   Too many delimited values to convert into date: " + valueString, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Verbose);
            }
            return false;
        }
        /// <summary>
        /// Result is NaN on failure, and success is defined as a non-NaN result. A provider of null
        /// means the current culture.
        /// </summary>
        public static bool TryParseDouble(object value, out double result, IFormatProvider provider = null)
        {
            result = double.NaN;
            if (value == null)
                return false;
            if (CheckValueTypeForConversion(value.GetType(), typeof(double)) == false)
                return false;
            string valueString = value.ToString();
            try
            {
                double resultTest = double.NaN;
                double defaultDouble = resultTest;
                // Float plus AllowThousands means that, in an en-US culture, "1,234.5" parses to
                // 1234.5.
                if (double.TryParse(valueString, NumberStyles.Float | NumberStyles.AllowThousands, provider ?? CultureInfo.CurrentCulture, out resultTest))
                {
                    if (resultTest == defaultDouble)
                    {
                        if (resultTest.ToString() == value.ToString())
                            result = resultTest;
                    }
                    else
                        result = resultTest;
                }
            }
            catch (Exception)
            {
                result = double.NaN;
            }
            // The text "NaN" parses to NaN, so it is reported as a failure.
            return !double.IsNaN(result);
        }
        /// <summary>
        /// Result keeps defaultValue unless the text parses with int.TryParse under the current
        /// culture. For example, "12" gives 12, while "12.5" returns false.
        /// </summary>
        public static bool TryParseInt(object value, int defaultValue, out int result)
        {
            result = defaultValue;
            if (value == null)
                return false;
            // A boxed int has type Int32, not Nullable, but passes because "SYSTEM.INT32" is in
            // the list.
            if (CheckValueTypeForConversion(value.GetType(), typeof(int?)) == false)
                return false;
            bool parsed = false;
            try
            {
                int resultTest = int.MinValue;
                int minValue = resultTest;
                if (int.TryParse(value.ToString(), out resultTest))
                {
                    // int.MinValue is accepted only when the input's text equals its canonical
                    // form. " -2147483648", with a leading space, parses but leaves the default.
                    if (resultTest == minValue)
                    {
                        if (resultTest.ToString() == value.ToString())
                            result = resultTest;
                    }
                    else
                        result = resultTest;
                    // In that rejected int.MinValue case, parsed stays false unless the default
                    // itself is int.MinValue.
                    parsed = (result == resultTest);
                }
            }
            catch (Exception)
            {
                result = defaultValue;
            }
            return parsed;
        }
        /// <summary>
        /// Accepts one, two or four comma-separated numbers. "5" gives 5 on every side. "5,10"
        /// gives left and right 5, top and bottom 10. "1,2,3,4" gives left, top, right, bottom.
        /// Numbers are parsed with the current culture.
        /// </summary>
        public static bool TryParseMargin(object value, out Thickness? result)
        {
            result = null;
            if (value == null)
                return false;
            // A string passes. A boxed Thickness has a type name different from Nullable Thickness
            // and is not in the list, so it is refused.
            if (CheckValueTypeForConversion(value.GetType(), typeof(Thickness?)) == false)
                return false;
            string valueString = value.ToString();
            if (string.IsNullOrEmpty(valueString))
                return false;
            valueString = valueString.Trim();
            if (string.IsNullOrEmpty(valueString))
                return false;

            double left = double.NaN;
            double top = double.NaN;
            double right = double.NaN;
            double bottom = double.NaN;

            if (valueString.Contains(","))
            {
                string[] valueArray = valueString.Split(',');
                // Three parts, or more than four, are refused.
                if (valueArray.Length != 2 && valueArray.Length != 4)
                    return false;
                valueArray[0] = valueArray[0].Trim();
                valueArray[1] = valueArray[1].Trim();
                if (string.IsNullOrEmpty(valueArray[0]) || string.IsNullOrEmpty(valueArray[1]))
                    return false;
                if (double.TryParse(valueArray[0].Trim(), out left) == false || double.IsNaN(left))
                    return false;
                if (double.TryParse(valueArray[1], out top) == false || double.IsNaN(top))
                    return false;
                if (valueArray.Length == 2)
                {
                    right = left;
                    bottom = top;
                }
                else
                {
                    valueArray[2] = valueArray[2].Trim();
                    valueArray[3] = valueArray[3].Trim();
                    if (string.IsNullOrEmpty(valueArray[2]) || string.IsNullOrEmpty(valueArray[3]))
                        return false;
                    if (double.TryParse(valueArray[2], out right) == false || double.IsNaN(right))
                        return false;
                    if (double.TryParse(valueArray[3], out bottom) == false || double.IsNaN(bottom))
                        return false;
                }
            }
            else
            {
                if (double.TryParse(valueString, out left) == false || double.IsNaN(left))
                    return false;
                top = left;
                right = left;
                bottom = left;
            }
            if (!double.IsNaN(left) && !double.IsNaN(right) && !double.IsNaN(top) && !double.IsNaN(bottom))
            {
                result = new Thickness(left, top, right, bottom);
            }
            if (result != null)
                return true;
            return false;
        }
        /// <summary>
        /// Same parse as TryParseInt, but failure leaves null instead of a default.
        /// </summary>
        public static bool TryParseNullableInt(object value, out int? result)
        {
            result = null;
            if (value == null)
                return false;
            if (CheckValueTypeForConversion(value.GetType(), typeof(int?)) == false)
                return false;
            try
            {
                int resultTest = int.MinValue;
                int minValue = resultTest;
                if (int.TryParse(value.ToString(), out resultTest))
                {
                    if (resultTest == minValue)
                    {
                        // A mismatched int.MinValue leaves result null, so the method returns
                        // false.
                        if (resultTest.ToString() == value.ToString())
                            result = resultTest;
                    }
                    else
                        result = resultTest;
                }
            }
            catch (Exception)
            {
                result = null;
            }
            if (result != null)
                return true;
            return false;
        }
        #endregion
    }
}
