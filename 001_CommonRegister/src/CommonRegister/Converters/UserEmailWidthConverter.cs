/*
 * Returns the user email text to show beside an email domain, cut short with "..." when both would
 * overflow a width. It takes seven bound values in a fixed order: the user text, the domain, the
 * border thickness, the font family, the font size, the brush and the maximum width. It measures
 * the text with FormattedText in that font and returns the text either unchanged or truncated.
 * Missing inputs or an unusable width return Binding.DoNothing, so the target keeps its current
 * value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace CommonRegister.Converters
{
    internal class UserEmailWidthConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            string user_email;

            string emailDomain;

            double emailDomainWidth;

            Thickness bordeThickness;

            FontFamily fontFamily;

            double fontSize;

            Brush fontBrush;

            double maxWidth;

            if (values == null)
                return System.Windows.Data.Binding.DoNothing; // Could not find a valid value; use default value.
            if (values.Length != 7)
                return System.Windows.Data.Binding.DoNothing; // Could not find a valid value; use default value.
            if (values[0] == null || values[1] == null)
                return System.Windows.Data.Binding.DoNothing; // Could not find a valid value; use default value.

            user_email = values[0].ToString();

            emailDomain = values[1].ToString();

            bordeThickness = (Thickness)values[2];

            fontFamily = values[3] as FontFamily;

            fontSize = (double)values[4];

            fontBrush = values[5] as Brush;

            maxWidth = (double)values[6];

            // An infinite or NaN width gives no bound to fit against, so nothing is returned.
            if (double.IsInfinity(maxWidth) || double.IsNaN(maxWidth))
                return System.Windows.Data.Binding.DoNothing; // Could not find a valid value; use default value.

            emailDomainWidth = new FormattedText(emailDomain, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, fontBrush).WidthIncludingTrailingWhitespace;

            var userEmailWidth = new FormattedText(user_email, CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, fontBrush).WidthIncludingTrailingWhitespace;

            // Truncation starts only when the user text, the domain and the left and right borders
            // together exceed maxWidth.
            if (userEmailWidth + emailDomainWidth + bordeThickness.Left + bordeThickness.Right > maxWidth)
            {
                // The ellipsis width is measured once here, outside the loop, and added to every
                // candidate below.
                var ellipsesWidth = new FormattedText("...", CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, Brushes.Black).WidthIncludingTrailingWhitespace;

                // Starting at Length-2 drops at least two characters before the "..." is added.
                // For "abcdef" the loop tries "abcd", then "abc", and so on, keeping the first
                // prefix that fits. If even the empty prefix does not fit, no match is found and
                // the full text is returned.
                for (int i = user_email.Length - 2; i >= 0; i--)
                {
                    if (new FormattedText(user_email.Substring(0, i), CultureInfo.InvariantCulture, FlowDirection.LeftToRight, new Typeface(fontFamily.ToString()), fontSize, Brushes.Black).WidthIncludingTrailingWhitespace + ellipsesWidth + emailDomainWidth + bordeThickness.Left + bordeThickness.Right <= maxWidth)
                    {
                        user_email = user_email.Substring(0, i) + "...";

                        break;
                    }
                }
            }

            return user_email;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Returning null means no value is passed back to the sources.
            return null;
        }
    }
}
