/*
 * Maps a bound value to Visibility from its trimmed text: with no parameter, any non-empty text
 * shows the element; with a parameter, the text must equal one of its pipe-separated options,
 * ignoring case under the current culture. Converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    internal class ObjectToVisibility : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // A null value counts as empty text, so it is collapsed unless the parameter has an
            // empty option.
            var sValue = "";

            if (value != null)
                sValue = value.ToString().Trim();

            try
            {
                if (parameter == null)
                {
                    if (string.IsNullOrEmpty(sValue))
                        return Visibility.Collapsed;
                    return Visibility.Visible;
                }

                // Example: parameter "Yes|Ok" and value " ok " trims to "ok", which matches "Ok",
                // giving Visible. Options are not trimmed.
                var options = parameter.ToString().Split('|');

                var bFind = false;

                foreach (var one in options)
                {
                    if (sValue.Equals(one, StringComparison.CurrentCultureIgnoreCase))
                    {
                        bFind = true;
                        break;
                    }
                }

                return bFind ? Visibility.Visible : Visibility.Collapsed;

            }
            catch
            {
                // Any exception thrown during the checks falls back to hiding the element.
                return System.Windows.Visibility.Collapsed;
            }
        }

        #region IValueConverter Members

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion

        #endregion
    }
}
