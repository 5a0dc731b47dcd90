/*
 * Defines WPF attached properties so that XAML styles and templates can put corner radii, an
 * image, visibility flags and text strings on any element. Each property is a static
 * DependencyProperty field paired with static Get/Set accessors that call the element's
 * GetValue/SetValue; XAML finds those accessors by the "Get"/"Set" plus registered-name
 * convention. Every registration uses AffectsRender and Inherits, so a value set on a container
 * flows down the element tree, and a change triggers a re-render. The class holds no state of its
 * own; all values live in each element's property store.
 */
using System.Windows;
using System.Windows.Media;

namespace IxdeNia.Attibutes
{
    /// <summary>
    /// Owner type passed to every RegisterAttached call below; all of its members are static.
    /// </summary>
    public class CommonAttribute
    {
        /// <summary>
        /// Defaults to new CornerRadius(), which has all four radii at zero. Because of Inherits, a
        /// radius set on a panel is seen by every descendant that reads it, unless a descendant
        /// sets its own value.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(CommonAttribute), new FrameworkPropertyMetadata(new CornerRadius(), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Defaults to null, so a template that reads it gets null until some ancestor or the
        /// element itself sets an image.
        /// </summary>
        public static readonly DependencyProperty SourceProperty = DependencyProperty.RegisterAttached("Source", typeof(ImageSource), typeof(CommonAttribute), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Separate from UIElement.Visibility, so setting it hides nothing unless a style or
        /// template binds to it; the default is Visible.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty = DependencyProperty.RegisterAttached("Visibility", typeof(Visibility), typeof(CommonAttribute), new FrameworkPropertyMetadata(Visibility.Visible, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// XAML must use the registered name "TextboBoxCornerRadius", which matches the Get/Set
        /// accessors below.
        /// </summary>
        public static readonly DependencyProperty TextboBoxCornerRadiusProperty = DependencyProperty.RegisterAttached("TextboBoxCornerRadius", typeof(CornerRadius), typeof(CommonAttribute), new FrameworkPropertyMetadata(new CornerRadius(), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Default is null, so an element without a local or inherited value reads null.
        /// </summary>
        public static readonly DependencyProperty TextContentProperty = DependencyProperty.RegisterAttached("TextContent", typeof(string), typeof(CommonAttribute), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty TextContentHintProperty = DependencyProperty.RegisterAttached("TextContentHint", typeof(string), typeof(CommonAttribute), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Defaults to false, so the unboxing cast in GetVisibilityBool always has a bool to work
        /// on.
        /// </summary>
        public static readonly DependencyProperty VisibilityBoolProperty = DependencyProperty.RegisterAttached("VisibilityBool", typeof(bool), typeof(CommonAttribute), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// Registered separately from CornerRadius so that one element can carry different radii
        /// for different parts.
        /// </summary>
        public static readonly DependencyProperty BtnCornerRadiusProperty = DependencyProperty.RegisterAttached("BtnCornerRadius", typeof(CornerRadius), typeof(CommonAttribute), new FrameworkPropertyMetadata(new CornerRadius(), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        public static readonly DependencyProperty CornerComboRadiusProperty = DependencyProperty.RegisterAttached("CornerComboRadius", typeof(CornerRadius), typeof(CommonAttribute), new FrameworkPropertyMetadata(new CornerRadius(), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));

        #region Attached
        #region CornerRadius
        /// <summary>
        /// AttachedPropertyBrowsableForType limits designer browsing of this property to
        /// FrameworkElement and its subclasses. The cast cannot fail on an unset property, because
        /// GetValue then returns the registered zero-radius default. A null obj throws, as in every
        /// accessor here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetCornerRadius(DependencyObject obj)
        {
            return (CornerRadius)obj.GetValue(CornerRadiusProperty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCornerRadius(DependencyObject obj, CornerRadius value)
        {
            // Sets a local value, which takes precedence over any inherited value for this element
            // and becomes the value its own descendants inherit.
            obj.SetValue(CornerRadiusProperty, value);
        }
        #endregion

        #region Source
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static ImageSource GetSource(DependencyObject obj)
        {
            // Returns null both when nothing is set and when null was set explicitly; the two
            // cases look the same to a caller.
            return (ImageSource)obj.GetValue(SourceProperty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetSource(DependencyObject obj, ImageSource value)
        {
            obj.SetValue(SourceProperty, value);
        }
        #endregion

        #region Visibility
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Visibility GetVisibility(DependencyObject obj)
        {
            return (Visibility)obj.GetValue(VisibilityProperty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetVisibility(DependencyObject obj, Visibility value)
        {
            // Writes only the attached property, not the element's own UIElement.Visibility.
            obj.SetValue(VisibilityProperty, value);
        }
        #endregion

        #region TextBoxCornerRadius
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetTextboBoxCornerRadius(DependencyObject obj)
        {
            // Reads the same property slot that GetCornerRadius does not touch, so the two radii
            // can differ on one element.
            return (CornerRadius)obj.GetValue(TextboBoxCornerRadiusProperty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetTextboBoxCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(TextboBoxCornerRadiusProperty, value);
        }
        #endregion

        #region TextContent
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static string GetTextContent(DependencyObject obj)
        {
            // The stored value is a string or null, and ?. keeps a null value as null instead of
            // throwing on ToString.
            return obj.GetValue(TextContentProperty)?.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetTextContent(DependencyObject obj, string value)
        {
            obj.SetValue(TextContentProperty, value);
        }
        #endregion

        #region TextContentHint
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static string GetTextContentHint(DependencyObject obj)
        {
            // Same null handling as GetTextContent: an unset hint comes back as null, not as an
            // empty string.
            return obj.GetValue(TextContentHintProperty)?.ToString();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetTextContentHint(DependencyObject obj, string value)
        {
            obj.SetValue(TextContentHintProperty, value);
        }
        #endregion

        #region VisibilityBool
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static bool GetVisibilityBool(DependencyObject obj)
        {
            // Unboxes directly; since the default is false, an unset element yields false instead
            // of throwing.
            return (bool)obj.GetValue(VisibilityBoolProperty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetVisibilityBool(DependencyObject obj, bool value)
        {
            // Setting false locally on a child overrides a true inherited from its parent.
            obj.SetValue(VisibilityBoolProperty, value);
        }
        #endregion

        #region BtnCornerRadius
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetBtnCornerRadius(DependencyObject obj)
        {
            // Unset elements return a zero CornerRadius, the registered default.
            return (CornerRadius)obj.GetValue(BtnCornerRadiusProperty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetBtnCornerRadius(DependencyObject obj, CornerRadius value)
        {
            obj.SetValue(BtnCornerRadiusProperty, value);
        }
        #endregion

        #region CornerComboRadius
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetCornerComboRadius(DependencyObject obj)
        {
            // Read independently of the other three radius properties; setting CornerRadius does
            // not change this value.
            return (CornerRadius)obj.GetValue(CornerComboRadiusProperty);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SetCornerComboRadius(DependencyObject obj, CornerRadius value)
        {
            // A value set here is inherited by the element's descendants, so it also reaches
            // nested elements that read CornerComboRadius.
            obj.SetValue(CornerComboRadiusProperty, value);
        }
        #endregion 
        #endregion
    }
}
