/*
 * Provides a set of general-purpose WPF attached properties that styles and templates can read and
 * write on any element: corner radii, state brushes, extra icons, text, sizes and a few layout
 * enums. The static constructor registers each property once, and each public static field then
 * holds the identifier that its GetX/SetX pair passes to DependencyObject.GetValue and SetValue.
 * All 29 registrations use AffectsRender and Inherits. A value set on a container therefore flows
 * to its descendants, and a change makes WPF redraw the element. The class keeps no instance
 * state, so every value lives on the target DependencyObject.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Runtime.CompilerServices;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// Every RegisterAttached call passes this class as the owner type, so XAML refers to these
    /// properties as CommonAttachedHelper.Name. Because the class is internal, code outside this
    /// assembly cannot name it.
    /// </summary>
    internal class CommonAttachedHelper
    {
        //构造函数
        [MethodImpl(MethodImplOptions.NoInlining)] public CommonAttachedHelper() { }

        /// <summary>
        /// The identifiers are assigned here rather than in field initializers. An explicit static
        /// constructor runs once, just before the first access to any static member, so every GetX
        /// or SetX call sees a registered identifier. Registering a name twice for this owner
        /// throws ArgumentException, so a new property needs a name not already in this list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static CommonAttachedHelper()
        {
            // The default, default(CornerRadius), is 0 on all four corners. With Inherits, setting
            // 4 on a Grid makes every descendant that calls GetCornerRadius read 4, unless that
            // descendant sets its own local value, which wins.
            CornerRadiusProperty = DependencyProperty.RegisterAttached("CornerRadius", typeof(CornerRadius), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(default(CornerRadius), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            // This property is registered separately from CornerRadius, with its own name and
            // identifier, so an element can carry two independent radii that never affect each
            // other.
            CornerRadius2Property = DependencyProperty.RegisterAttached("CornerRadius2", typeof(CornerRadius), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(default(CornerRadius), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            // Brush registrations default to null, so a template that reads an unset brush, with
            // no ancestor setting it, gets null. Inherits lets one brush set high in the tree
            // reach every descendant that reads it.
            PressCheckBrushProperty = DependencyProperty.RegisterAttached("PressCheckBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            DisableBrushProperty = DependencyProperty.RegisterAttached("DisableBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            ForeOverBrushProperty = DependencyProperty.RegisterAttached("ForeOverBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            ForePressCheckBrushProperty = DependencyProperty.RegisterAttached("ForePressCheckBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            ForeDisableBrushProperty = DependencyProperty.RegisterAttached("ForeDisableBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            // The icon properties are typed object, so registration and the setters accept any
            // value, such as an image, a geometry or a string. Their default is null.
            DisableIconProperty = DependencyProperty.RegisterAttached("DisableIcon", typeof(object), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            ThirdIconProperty = DependencyProperty.RegisterAttached("ThirdIcon", typeof(object), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            PressIconProperty = DependencyProperty.RegisterAttached("PressIcon", typeof(object), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            PressCheckIconProperty = DependencyProperty.RegisterAttached("PressCheckIcon", typeof(object), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            OverBrushProperty = DependencyProperty.RegisterAttached("OverBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            // Each default must be a value of the registered type: Orientation.Horizontal here,
            // and below Visibility.Visible, PlacementMode.Absolute and Dock.Left. An element that
            // never sets Orientation, and has no ancestor that does, reads Horizontal.
            OrientationProperty = DependencyProperty.RegisterAttached("Orientation", typeof(Orientation), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            // Text defaults to null, so GetText returns null when nothing is set on the element or
            // its ancestors.
            TextProperty = DependencyProperty.RegisterAttached("Text", typeof(string), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            // Thickness defaults are all four sides 0. This Padding is its own attached property,
            // separate from Control.Padding.
            PaddingProperty = DependencyProperty.RegisterAttached("Padding", typeof(Thickness), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(default(Thickness), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            ThicknessProperty = DependencyProperty.RegisterAttached("Thickness", typeof(Thickness), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(default(Thickness), FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            // Registration checks the default against the property type. IntValue uses the int
            // literal 0, while the double properties use 0d. A boxed int default on a double
            // property makes RegisterAttached throw ArgumentException, which fails the whole
            // static constructor, and later access to the type then throws
            // TypeInitializationException.
            IntValueProperty = DependencyProperty.RegisterAttached("IntValue", typeof(int), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            // No registration supplies a ValidateValueCallback or CoerceValueCallback, so a double
            // such as DoubleValue stores whatever is set, including negative values or NaN.
            DoubleValueProperty = DependencyProperty.RegisterAttached("DoubleValue", typeof(double), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            StrokeThicknessProperty = DependencyProperty.RegisterAttached("StrokeThickness", typeof(double), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            BoolValueProperty = DependencyProperty.RegisterAttached("BoolValue", typeof(bool), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            // This Visibility belongs to this helper and is separate from UIElement.Visibility.
            // Setting it hides nothing unless a style, template or code reads it and applies it.
            VisibilityProperty = DependencyProperty.RegisterAttached("Visibility", typeof(Visibility), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(Visibility.Visible, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            IconWidthProperty = DependencyProperty.RegisterAttached("IconWidth", typeof(double), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            IconHeightProperty = DependencyProperty.RegisterAttached("IconHeight", typeof(double), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            Icon2Property = DependencyProperty.RegisterAttached("Icon2", typeof(object), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            PressIcon2Property = DependencyProperty.RegisterAttached("PressIcon2", typeof(object), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            IconBrushProperty = DependencyProperty.RegisterAttached("IconBrush", typeof(Brush), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            // PlacementMode is the popup placement enum from System.Windows.Controls.Primitives.
            // The default is Absolute, and storing a value here positions nothing by itself.
            PlacementProperty = DependencyProperty.RegisterAttached("Placement", typeof(PlacementMode), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(PlacementMode.Absolute, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            // This Opacity is separate from UIElement.Opacity and defaults to 0, not 1. A template
            // that binds an element's real Opacity to it, with no value set anywhere up the tree,
            // gets 0, which draws that element fully transparent.
            OpacityProperty = DependencyProperty.RegisterAttached("Opacity", typeof(double), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
            // Dock defaults to Left. It is a separate identifier from DockPanel.Dock, so a
            // DockPanel does not read it when it arranges children.
            DockProperty = DependencyProperty.RegisterAttached("Dock", typeof(Dock), typeof(CommonAttachedHelper), new FrameworkPropertyMetadata(Dock.Left, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
        }

        /// <summary>
        /// This readonly identifier is assigned once by the static constructor and is the key for
        /// this value in each element's property store. XAML resolves
        /// CommonAttachedHelper.CornerRadius through the registered name and the static
        /// GetCornerRadius/SetCornerRadius pair, so the name string and the method suffixes must
        /// stay identical.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty;
        /// <summary>
        /// GetValue returns the local value, else a value inherited from an ancestor, else the
        /// registered default. The unboxing cast therefore never meets null, although a null obj
        /// throws NullReferenceException. AttachedPropertyBrowsableForType only tells designers to
        /// offer the property on FrameworkElement types; it does not limit which DependencyObject
        /// can be passed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetCornerRadius(DependencyObject obj){return(CornerRadius)obj.GetValue(CornerRadiusProperty); }
        /// <summary>
        /// SetValue stores a local value on obj, which overrides any inherited value and becomes
        /// what obj's descendants inherit. Because of AffectsRender, a change triggers a redraw.
        /// GetValue and SetValue must run on the thread that owns obj, or they throw
        /// InvalidOperationException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetCornerRadius(DependencyObject obj, CornerRadius value){obj.SetValue(CornerRadiusProperty, value); }

        /// <summary>
        /// The identifier for the second radius is keyed by the name "CornerRadius2", which matches
        /// the GetCornerRadius2/SetCornerRadius2 suffix.
        /// </summary>
        public static readonly DependencyProperty CornerRadius2Property;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static CornerRadius GetCornerRadius2(DependencyObject obj){return (CornerRadius)obj.GetValue(CornerRadius2Property); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetCornerRadius2(DependencyObject obj, CornerRadius value){obj.SetValue(CornerRadius2Property, value); }

        /// <summary>
        /// The cast of a null default to Brush succeeds, so for an unset brush GetPressCheckBrush
        /// returns null instead of throwing.
        /// </summary>
        public static readonly DependencyProperty PressCheckBrushProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetPressCheckBrush(DependencyObject obj){return(Brush)obj.GetValue(PressCheckBrushProperty); }
        /// <summary>
        /// Passing null stores an explicit local null, which still overrides a brush inherited from
        /// an ancestor. To fall back to inheritance, clear the value with
        /// ClearValue(PressCheckBrushProperty) instead of setting null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetPressCheckBrush(DependencyObject obj, Brush value){obj.SetValue(PressCheckBrushProperty, value); }

        /// <summary>
        /// As with the other brushes, the DisableBrush default is null, and inheritance carries a
        /// value set on a container down to its descendants.
        /// </summary>
        public static readonly DependencyProperty DisableBrushProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetDisableBrush(DependencyObject obj){return(Brush)obj.GetValue(DisableBrushProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetDisableBrush(DependencyObject obj, Brush value){obj.SetValue(DisableBrushProperty, value); }

        /// <summary>
        /// ForeOverBrush is stored apart from OverBrush, so a template can read one value for
        /// backgrounds and another for foregrounds.
        /// </summary>
        public static readonly DependencyProperty ForeOverBrushProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetForeOverBrush(DependencyObject obj){return(Brush)obj.GetValue(ForeOverBrushProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetForeOverBrush(DependencyObject obj, Brush value){obj.SetValue(ForeOverBrushProperty, value); }

        public static readonly DependencyProperty ForePressCheckBrushProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetForePressCheckBrush(DependencyObject obj){return(Brush)obj.GetValue(ForePressCheckBrushProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetForePressCheckBrush(DependencyObject obj, Brush value){obj.SetValue(ForePressCheckBrushProperty, value); }

        /// <summary>
        /// ForeDisableBrush follows the same rules as the other brush pairs: it defaults to null
        /// and a local value, null included, beats an inherited one.
        /// </summary>
        public static readonly DependencyProperty ForeDisableBrushProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetForeDisableBrush(DependencyObject obj){return(Brush)obj.GetValue(ForeDisableBrushProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetForeDisableBrush(DependencyObject obj, Brush value){obj.SetValue(ForeDisableBrushProperty, value); }

        public static readonly DependencyProperty DisableIconProperty;
        /// <summary>
        /// No cast is needed, because the stored object is returned as is, or null when unset.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetDisableIcon(DependencyObject obj){return obj.GetValue(DisableIconProperty); }
        /// <summary>
        /// Any object is accepted. If the same element instance is set on several elements, each
        /// template that tries to place it in its visual tree competes for one visual parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetDisableIcon(DependencyObject obj, object value){obj.SetValue(DisableIconProperty, value); }

        /// <summary>
        /// ThirdIcon is a separate object-typed slot next to the other icon properties, with the
        /// same null default.
        /// </summary>
        public static readonly DependencyProperty ThirdIconProperty;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetThirdIcon(DependencyObject obj){return obj.GetValue(ThirdIconProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetThirdIcon(DependencyObject obj, object value){obj.SetValue(ThirdIconProperty, value); }

        /// <summary>
        /// PressIcon has the same null default and inheritance as the other icon slots.
        /// </summary>
        public static readonly DependencyProperty PressIconProperty;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetPressIcon(DependencyObject obj){return obj.GetValue(PressIconProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetPressIcon(DependencyObject obj, object value){obj.SetValue(PressIconProperty, value); }

        /// <summary>
        /// PressCheckIcon is independent of PressIcon; setting one leaves the other unchanged.
        /// </summary>
        public static readonly DependencyProperty PressCheckIconProperty;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetPressCheckIcon(DependencyObject obj){return obj.GetValue(PressCheckIconProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetPressCheckIcon(DependencyObject obj, object value){obj.SetValue(PressCheckIconProperty, value); }

        /// <summary>
        /// OverBrush defaults to null like the other brushes.
        /// </summary>
        public static readonly DependencyProperty OverBrushProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetOverBrush(DependencyObject obj){return(Brush)obj.GetValue(OverBrushProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetOverBrush(DependencyObject obj, Brush value){obj.SetValue(OverBrushProperty, value); }

        /// <summary>
        /// This Orientation is its own identifier owned by this class. StackPanel and other panels
        /// keep reading their own Orientation properties, not this one.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Orientation GetOrientation(DependencyObject obj){return(Orientation)obj.GetValue(OrientationProperty); }
        /// <summary>
        /// The value is boxed on store. Because no validation callback is registered, an enum value
        /// outside the defined members is stored as given.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetOrientation(DependencyObject obj, Orientation value){obj.SetValue(OrientationProperty, value); }

        /// <summary>
        /// The Text identifier has a null default and inherits down the tree.
        /// </summary>
        public static readonly DependencyProperty TextProperty;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static string GetText(DependencyObject obj){return(string)obj.GetValue(TextProperty); }
        /// <summary>
        /// With Inherits, a string set on a container reaches every descendant that reads GetText,
        /// unless a descendant sets its own value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetText(DependencyObject obj, string value){obj.SetValue(TextProperty, value); }

        /// <summary>
        /// This identifier is distinct from Control.Padding, so setting it does not change a
        /// control's own padding.
        /// </summary>
        public static readonly DependencyProperty PaddingProperty;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Thickness GetPadding(DependencyObject obj){return(Thickness)obj.GetValue(PaddingProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetPadding(DependencyObject obj, Thickness value){obj.SetValue(PaddingProperty, value); }

        /// <summary>
        /// Thickness defaults to 0 on every side.
        /// </summary>
        public static readonly DependencyProperty ThicknessProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Thickness GetThickness(DependencyObject obj) { return (Thickness)obj.GetValue(ThicknessProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetThickness(DependencyObject obj, Thickness value) { obj.SetValue(ThicknessProperty, value); }

        /// <summary>
        /// IntValue is a general-purpose int slot with a default of 0.
        /// </summary>
        public static readonly DependencyProperty IntValueProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static int GetIntValue(DependencyObject obj){return(int)obj.GetValue(IntValueProperty); }
        /// <summary>
        /// The int is boxed on store and unboxed by GetIntValue. Because the setter's parameter is
        /// typed, a non-int cannot reach this property through it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetIntValue(DependencyObject obj, int value){obj.SetValue(IntValueProperty, value); }

        /// <summary>
        /// DoubleValue is a general-purpose double slot with a default of 0.
        /// </summary>
        public static readonly DependencyProperty DoubleValueProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetDoubleValue(DependencyObject obj){return(double)obj.GetValue(DoubleValueProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetDoubleValue(DependencyObject obj, double value){obj.SetValue(DoubleValueProperty, value); }

        /// <summary>
        /// StrokeThickness defaults to 0 and is not tied to Shape.StrokeThickness.
        /// </summary>
        public static readonly DependencyProperty StrokeThicknessProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetStrokeThickness(DependencyObject obj) { return (double)obj.GetValue(StrokeThicknessProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetStrokeThickness(DependencyObject obj, double value) { obj.SetValue(StrokeThicknessProperty, value); }

        /// <summary>
        /// BoolValue defaults to false for any element where neither it nor an ancestor sets the
        /// value.
        /// </summary>
        public static readonly DependencyProperty BoolValueProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static bool GetBoolValue(DependencyObject obj){return(bool)obj.GetValue(BoolValueProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetBoolValue(DependencyObject obj, bool value){obj.SetValue(BoolValueProperty, value); }

        /// <summary>
        /// This Visibility is read only by whatever chooses to read it; it defaults to Visible.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Visibility GetVisibility(DependencyObject obj){return(Visibility)obj.GetValue(VisibilityProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetVisibility(DependencyObject obj, Visibility value){obj.SetValue(VisibilityProperty, value); }

        /// <summary>
        /// IconWidth defaults to 0. A template that sizes an icon from this value without it being
        /// set anywhere up the tree therefore gets width 0.
        /// </summary>
        public static readonly DependencyProperty IconWidthProperty;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetIconWidth(DependencyObject obj) { return (double)obj.GetValue(IconWidthProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetIconWidth(DependencyObject obj, double value) { obj.SetValue(IconWidthProperty, value); }

        /// <summary>
        /// IconHeight behaves the same way as IconWidth, with a default of 0.
        /// </summary>
        public static readonly DependencyProperty IconHeightProperty;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetIconHeight(DependencyObject obj){return(double)obj.GetValue(IconHeightProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetIconHeight(DependencyObject obj, double value){obj.SetValue(IconHeightProperty, value); }

        /// <summary>
        /// Icon2 is an extra object-typed icon slot with a null default.
        /// </summary>
        public static readonly DependencyProperty Icon2Property;
        [MethodImpl(MethodImplOptions.NoInlining)][AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetIcon2(DependencyObject obj) { return obj.GetValue(Icon2Property); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetIcon2(DependencyObject obj, object value) { obj.SetValue(Icon2Property, value); }

        /// <summary>
        /// PressIcon2 is independent of PressIcon and Icon2.
        /// </summary>
        public static readonly DependencyProperty PressIcon2Property;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static object GetPressIcon2(DependencyObject obj) { return obj.GetValue(PressIcon2Property); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetPressIcon2(DependencyObject obj, object value) { obj.SetValue(PressIcon2Property, value); }

        /// <summary>
        /// IconBrush defaults to null and is separate from the foreground brushes above.
        /// </summary>
        public static readonly DependencyProperty IconBrushProperty;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Brush GetIconBrush(DependencyObject obj) { return (Brush)obj.GetValue(IconBrushProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetIconBrush(DependencyObject obj, Brush value) { obj.SetValue(IconBrushProperty, value); }

        /// <summary>
        /// The setter accepts any PlacementMode, and descendants inherit the value.
        /// </summary>
        public static readonly DependencyProperty PlacementProperty;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static PlacementMode GetPlacement(DependencyObject obj) { return (PlacementMode)obj.GetValue(PlacementProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetPlacement(DependencyObject obj, PlacementMode value) { obj.SetValue(PlacementProperty, value); }

        /// <summary>
        /// Any double is stored, since nothing clamps the value to the 0 to 1 range.
        /// </summary>
        public static readonly DependencyProperty OpacityProperty;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static double GetOpacity(DependencyObject obj) { return (double)obj.GetValue(OpacityProperty); }
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetOpacity(DependencyObject obj, double value) { obj.SetValue(OpacityProperty, value); }

        /// <summary>
        /// Dock has a default of Dock.Left.
        /// </summary>
        public static readonly DependencyProperty DockProperty;
        [MethodImpl(MethodImplOptions.NoInlining)]
        [AttachedPropertyBrowsableForType(typeof(FrameworkElement))]
        public static Dock GetDock(DependencyObject obj) { return (Dock)obj.GetValue(DockProperty); }
        /// <summary>
        /// The enum is boxed on store. As with the other setters, the local value overrides
        /// inheritance until ClearValue(DockProperty) removes it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]public static void SetDock(DependencyObject obj, Dock value) { obj.SetValue(DockProperty, value); }
    }
}
