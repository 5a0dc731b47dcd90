/*
 * Extends the WPF radio button with dependency properties holding one purchase option's display
 * data: corner radius, a title and its visibility, new, old and monthly prices, a price label, a
 * license text and a boolean flag. Each wrapper only forwards to GetValue and SetValue, so values
 * from XAML, styles, bindings and code share one store. The class adds no behaviour; templates or
 * callers must use these values.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace IxdeNia.Controls
{
    public class OrderRadioButtonEx : RadioButton
    {
        /// <summary>
        /// The default is an all-zero CornerRadius, so corners stay square until a value is set.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty =
            DependencyProperty.Register("CornerRadius", typeof(CornerRadius), typeof(OrderRadioButtonEx), new PropertyMetadata(new CornerRadius()));

        /// <summary>
        /// Collapsed by default, so the title takes no layout space until shown, unlike
        /// VisibilityMonthly, which defaults to Hidden and keeps its space.
        /// </summary>
        public static readonly DependencyProperty VisibilityTitleProperty =
            DependencyProperty.Register("VisibilityTitle", typeof(Visibility), typeof(OrderRadioButtonEx), new PropertyMetadata(Visibility.Collapsed));

        /// <summary>
        /// The default is the four-letter text "null", not a null reference, so an unset title
        /// shows that word.
        /// </summary>
        public static readonly DependencyProperty ComboTitleProperty =
            DependencyProperty.Register("ComboTitle", typeof(String), typeof(OrderRadioButtonEx), new PropertyMetadata("null"));

        /// <summary>
        /// Prices are strings, so no number formatting or validation happens here; the text is
        /// shown as given.
        /// </summary>
        public static readonly DependencyProperty NewPriceProperty =
            DependencyProperty.Register("NewPrice", typeof(String), typeof(OrderRadioButtonEx), new PropertyMetadata("0"));
        public static readonly DependencyProperty PriceLabelProperty =
          DependencyProperty.Register("PriceLabel", typeof(String), typeof(OrderRadioButtonEx), new PropertyMetadata("每年"));

        public static readonly DependencyProperty OldPriceProperty =
          DependencyProperty.Register("OldPrice", typeof(String), typeof(OrderRadioButtonEx), new PropertyMetadata("0"));

        public static readonly DependencyProperty VisibilityMonthlyProperty =
            DependencyProperty.Register("VisibilityMonthly", typeof(Visibility), typeof(OrderRadioButtonEx), new PropertyMetadata(Visibility.Hidden));
        public static readonly DependencyProperty MonthlyPriceProperty =
            DependencyProperty.Register("MonthlyPrice", typeof(String), typeof(OrderRadioButtonEx), new PropertyMetadata("0"));

        public static readonly DependencyProperty LicenseTextProperty =
            DependencyProperty.Register("LicenseText", typeof(String), typeof(OrderRadioButtonEx), new PropertyMetadata("1"));

        public static readonly DependencyProperty TemplateChooseProperty =
           DependencyProperty.Register("TemplateChoose", typeof(Boolean), typeof(OrderRadioButtonEx), new PropertyMetadata(false));

        /// <summary>
        /// Bindings and XAML call SetValue directly and skip these wrappers, so logic added to a
        /// setter would not run for them.
        /// </summary>
        public CornerRadius CornerRadius
        {
            get { return (CornerRadius)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        public Visibility VisibilityTitle
        {
            get { return (Visibility)GetValue(VisibilityTitleProperty); }
            set { SetValue(VisibilityTitleProperty, value); }
        }

        public String ComboTitle
        {
            get
            {
                // ToString is called on the stored object, so the value must not be null; a null
                // stored through SetValue makes this getter throw a NullReferenceException. The
                // other string getters behave the same.
                return GetValue(ComboTitleProperty).ToString();
            }
            set { SetValue(ComboTitleProperty, value); }
        }

        public String NewPrice
        {
            get { return GetValue(NewPriceProperty).ToString(); }
            set { SetValue(NewPriceProperty, value); }
        }
        public String PriceLabel
        {
            get { return GetValue(PriceLabelProperty).ToString(); }
            set { SetValue(PriceLabelProperty, value);
            }
        }

        public String OldPrice
        {
            get { return GetValue(OldPriceProperty).ToString(); }
            set { SetValue(OldPriceProperty, value); }
        }

        public Visibility VisibilityMonthly
        {
            get { return (Visibility)GetValue(VisibilityMonthlyProperty); }
            set { SetValue(VisibilityMonthlyProperty, value); }
        }

        public String MonthlyPrice
        {
            get
            {
                return GetValue(MonthlyPriceProperty).ToString();
            }
            set { SetValue(MonthlyPriceProperty, value); }
        }

        public String LicenseText
        {
            get
            {
                return GetValue(LicenseTextProperty).ToString();
            }
            set { SetValue(LicenseTextProperty, value); }
        }

        public Boolean TemplateChoose
        {
            get { return (Boolean)GetValue(TemplateChooseProperty); }
            set
            {
                SetValue(TemplateChooseProperty, value);
            }
        }

    }
}
