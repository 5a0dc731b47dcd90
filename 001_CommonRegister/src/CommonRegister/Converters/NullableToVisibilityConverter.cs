/*
 * Maps whether a bound value is empty to a Visibility, and the converter parameter chooses which
 * pair of states to use. Null, false and empty text count as empty, and any other value counts as
 * set.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;

namespace CommonRegister.Converters
{
    internal class NullableToVisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string valueType = string.Empty;

            if (value is bool && (bool)value == false)
                valueType = string.Empty;
            else if (value != null)
                valueType = value.ToString();

            var pType = parameter as string;

            // This key shows the element only when the value is empty and collapses it otherwise.
            if (pType == Obfuscator.ObfuscatedStrings.Get(24664))
            {
                return string.IsNullOrEmpty(valueType) ? Visibility.Visible : Visibility.Collapsed;
            }

            if (pType == Obfuscator.ObfuscatedStrings.Get(24682))
            {
                return string.IsNullOrEmpty(valueType) ? Visibility.Hidden : Visibility.Visible;
            }

            // Two keys share one pair: Visible when empty and Hidden when set, so the element
            // still keeps its layout space.
            if (pType == Obfuscator.ObfuscatedStrings.Get(24698) || pType == Obfuscator.ObfuscatedStrings.Get(24734))
            {
                return string.IsNullOrEmpty(valueType) ? Visibility.Visible : Visibility.Hidden;
            }

            // When no key matches, for example, "abc" gives Visible and null gives Collapsed.
            return string.IsNullOrEmpty(valueType) ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
