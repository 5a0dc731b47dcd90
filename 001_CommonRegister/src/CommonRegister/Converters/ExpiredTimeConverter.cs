/*
 * Formats a count of seconds after 1970-01-01, with that start converted to local time, as date
 * text. A zero count, or a past moment with no parameter, returns text looked up from application
 * resources instead.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    /// <summary>
    /// 秒数转时间
    /// </summary>
    public class ExpiredTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ulong time = 0;
            if (value != null)
            {
                // A null, negative or non-numeric value fails the parse and leaves time at zero,
                // so it takes the branch just below.
                ulong.TryParse(value.ToString(), out time);
            }
            if (time == 0)
            {
                return Application.Current.TryFindResource(Obfuscator.ObfuscatedStrings.Get(24560)).ToString();
            }
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // For example, 86400 gives exactly one day after the local start date.
            DateTime dt = dtStart.AddSeconds(time);
            if (DateTime.Now > dt)
            {
                // Any non-null parameter keeps the formatted date even for times already passed.
                if (parameter != null)
                {
                    return dt.ToString(Obfuscator.ObfuscatedStrings.Get(18056));
                }
                else
                {
                    return Application.Current.TryFindResource(Obfuscator.ObfuscatedStrings.Get(24602)).ToString();
                }
            }
            return dt.ToString(Obfuscator.ObfuscatedStrings.Get(18056));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
