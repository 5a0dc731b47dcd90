/*
 * Maps a bound value to Visible or Collapsed. Only a boxed true counts as visible, so null or any
 * non-bool value hides the element, and the parameter "~" flips the result. ConvertBack throws, so
 * bindings using it must be one-way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    /// <summary>
    /// bool 转 Visibility，参数为 ~ 时取反
    /// </summary>
    internal class BooleanToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool isVisible = value is bool && (bool)value;
            // Any parameter other than the exact string "~" leaves the value as is. For example,
            // null with "~" gives Visible, and true with "~" gives Collapsed.
            if (parameter as string == "~")
            {
                isVisible = !isVisible;
            }
            return isVisible ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
