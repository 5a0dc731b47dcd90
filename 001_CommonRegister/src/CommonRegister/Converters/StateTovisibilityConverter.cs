/*
 * Shows an element only in the CanRegister and RegisterSuccess states. None, IsRegisting,
 * RegisterOutOffNetWork, RegisterFailed, BlackOrWithOutAccount and any value without a named
 * member all give Collapsed.
 */
using CommonRegister.HelpersInternal;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    internal class StateTovisibilityConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value is unboxed straight to RegisterState, so it must hold that enum, and
            // a null value throws here.
            switch ((RegisterState)value)
            {
                case RegisterState.None:
                    {
                        return Visibility.Collapsed;
                    }
                case RegisterState.CanRegister:
                    {
                        return Visibility.Visible;
                    }
                case RegisterState.IsRegisting:
                    {
                        return Visibility.Collapsed;
                    }
                case RegisterState.RegisterSuccess:
                    {
                        return Visibility.Visible;
                    }
                case RegisterState.RegisterOutOffNetWork:
                    {
                        return Visibility.Collapsed;
                    }
                case RegisterState.RegisterFailed:
                    {
                        return Visibility.Collapsed;
                    }
                case RegisterState.BlackOrWithOutAccount:
                    {
                        return Visibility.Collapsed;
                    }
                // This branch catches numeric values that have no named member, for example an
                // out-of-range integer cast to RegisterState.
                default:
                    {
                        return Visibility.Collapsed;
                    }
            }
        }

        /// <summary>
        /// Conversion is one-way, so bindings using this converter must not write back to their
        /// source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
