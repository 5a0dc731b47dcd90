/*
 * Picks the header content shown for a user: ResourceDictionaryHelper.LogonHeader when the bound
 * flag is true, and NoLogonHeader when it is false.
 */
using CommonRegister.Helpers;
using System;
using System.Globalization;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    internal class UserLogonConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This stays null when the chosen header is not set, so the binding gets null rather
            // than falling back to the other header.
            object playLogonHeaderTemp = null;

            // The value is unboxed to bool, so the binding source must supply a bool.
            if ((bool)value == true)
            {
                if (ResourceDictionaryHelper.LogonHeader != null)
                {
                    playLogonHeaderTemp = ResourceDictionaryHelper.LogonHeader;
                }
            }
            else
            {
                if (ResourceDictionaryHelper.NoLogonHeader != null)
                {
                    playLogonHeaderTemp = ResourceDictionaryHelper.NoLogonHeader;
                }
            }
            return playLogonHeaderTemp;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
