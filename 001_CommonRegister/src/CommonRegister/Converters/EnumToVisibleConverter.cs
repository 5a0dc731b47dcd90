/*
 * Shows an element only when the bound value's text names the same RegisterState as the converter
 * parameter. Anything else gives Collapsed, including null, empty or unparsable input and a
 * parameter that does not parse. ConvertBack throws, so the conversion only runs from source to
 * view.
 */
using CommonRegister.HelpersInternal;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    internal class EnumToVisibleConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            //如果继续控制枚举类型转换，就这里改代码

            if (value == null || string.IsNullOrEmpty(value.ToString()))
            {
                return Visibility.Collapsed;
            }


            // Enum.TryParse accepts a member name or a numeric string. For example, a value of
            // RegisterState.RegisterSuccess with parameter "RegisterSuccess" gives Visible, while
            // parameter "CanRegister" gives Collapsed.
            if (Enum.TryParse<RegisterState>(value.ToString(), out RegisterState state) == false)
            {
                return Visibility.Collapsed;
            }

            RegisterState requestedState = RegisterState.None;
            if (Enum.TryParse<RegisterState>(parameter.ToString(), out requestedState) == true)
            {
                if (requestedState == state)
                {
                    return Visibility.Visible;
                }
                else
                {
                    return Visibility.Collapsed;
                }
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
