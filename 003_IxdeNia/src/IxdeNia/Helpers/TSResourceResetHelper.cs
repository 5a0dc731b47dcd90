/*
 * Holds static appearance settings for the program's WPF windows and writes named color values
 * into shared resources by key. Most setters take a color string, convert it with
 * AidedBase.GetStrColor or GetColorBrush, and pass the result to ResetResource under a fixed key.
 * Font, icon, banner, corner radii and title height are kept in static properties with private
 * setters, and SetWinFontFamily copies the font onto a given window. SetProductMinPid resets form
 * state, stores the id and reinitializes data, in that order. Several setters write keys that
 * SetAccentcolor also writes, so call order decides which value is passed last.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;
using IxdeNia.Helpers.Context;
using static IxdeNia.Helpers.Context.AidedBase;

namespace IxdeNia.Helpers
{
  /// <summary>
  /// Every member is static and the class has no instance state. Each stored setting lasts for the
  /// process and is shared by all code that reads it. The only way to change a stored setting is
  /// through its setter here, because every property has a private set.
  /// </summary>
  public class TSResourceResetHelper
  {
    #region # 成员
    #region 产品最小ID
    /// <summary>
    /// Changes the product id and rebuilds dependent data. The three steps must stay in this order:
    /// reset the form-fill flag, assign the id, then reinitialize.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetProductMinPid(int minpid)
    {
      // Runs before the id changes. GripDataReset catches its own exceptions, so a failure there
      // is logged and the id is still assigned.
      GripDataReset();
      // ProductMinPid is reached through the using static import of AidedBase, so this writes
      // shared state and does not touch a local field.
      ProductMinPid = minpid;
      // Called after the assignment so that anything InitData reads from ProductMinPid already
      // sees the new value. Moving it above the assignment would initialize with the old id.
      InitData();
    }
    #endregion

    #region 重置自动填充表单数据
    /// <summary>
    /// Only raises GAHelpers._isFirstStrat back to true. It is internal, so code outside this
    /// assembly can trigger it only through SetProductMinPid.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void GripDataReset()
    {
      // Any exception from the assignment is caught and logged instead of propagating. Callers
      // such as SetProductMinPid therefore always continue to their next step.
      try
      {
        // Setting the flag to true again when it is already true has no further effect, so
        // repeated resets are harmless.
        GAHelpers._isFirstStrat = true;
      }
      catch (Exception ex)
      {
        // The null-conditional call means nothing is logged when LogProt is null. The exception is
        // then dropped silently.
        LogProt?.Error("重置自动填充表单数据异常！", ex);
      }
    }
    #endregion

    #region 下单主广告
    /// <summary>
    /// Typed as object, so any value is accepted and stored as given. Passing null clears it.
    /// Callers that read it must cast it themselves.
    /// </summary>
    internal static object OrderPriceWinBanner { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

    /// <summary>
    /// Public setter for the private-set property above. It performs no check, so a later call
    /// simply replaces the earlier banner.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetOrderPriceWinBanner(object banner) { OrderPriceWinBanner = banner; }
    #endregion
    #region 窗口图标
    /// <summary>
    /// 窗口图标
    /// </summary>
    internal static ImageSource WinBannerIoc { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
    /// <summary>
    /// Stores the window icon image as given. Null is accepted and leaves WinBannerIoc empty for
    /// any code that reads it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetWinBannerIoc(ImageSource banner) { WinBannerIoc = banner; }
    #endregion
    #region 窗口字体
    /// <summary>
    /// 窗口字体
    /// </summary>
    internal static FontFamily WinFontFamily { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
    /// <summary>
    /// Only stores the font. No window changes until SetWinFontFamily is called for it, so windows
    /// created before this call keep their old font unless that method runs again.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetFontFamily(FontFamily family) { WinFontFamily = family; }

    /// <summary>
    /// Applies the stored font to one window. Call it after SetFontFamily, otherwise it does
    /// nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWinFontFamily(Window win)
    {
      // When no font has been stored, the window keeps its existing FontFamily. When a font is
      // stored, win must not be null, or setting the property throws NullReferenceException.
      if (WinFontFamily != null)
        win.FontFamily = WinFontFamily;
    }
    #endregion
    #region 窗口角度
    /// <summary>
    /// 窗口角度
    /// </summary>
    internal static CornerRadius WinCornerRadius { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; } = new CornerRadius(5);
    /// <summary>
    /// WinCornerRadius starts as new CornerRadius(5), which gives all four corners a radius of 5
    /// until this setter replaces it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWinCornerRadius(CornerRadius radius) { WinCornerRadius = radius; }
    #endregion
    #region 输入框角度
    /// <summary>
    /// 输入框角度
    /// </summary>
    internal static CornerRadius TextboBoxCornerRadius { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; } = new CornerRadius(5);
    /// <summary>
    /// The text box radius also defaults to a uniform CornerRadius(5). It is independent of the
    /// window and button radii, so each must be set separately.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTextboBoxCornerRadius(CornerRadius radius) { TextboBoxCornerRadius = radius; }
    #endregion
    #region 按钮角度
    /// <summary>
    /// 按钮角度
    /// </summary>
    internal static CornerRadius ButtonCornerRadius { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; } = new CornerRadius(5);
    /// <summary>
    /// Button corners start at a uniform 5 like the other two radii. Only this setter changes them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetButtonCornerRadius(CornerRadius radius) { ButtonCornerRadius = radius; }
    #endregion
    #region 窗口标题高度
    /// <summary>
    /// The title bar height defaults to 44 device-independent units. The setter applies no range
    /// check, so zero or negative values are stored as given.
    /// </summary>
    internal static double TitleHeight { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; } = 44;
    /// <summary>
    /// Replaces TitleHeight with no validation.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTitleHeight(double height) { TitleHeight = height; }
    #endregion

    #region 设置产品名
    /// <summary>
    /// 设置产品名
    /// </summary>
    /// <param name="name"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetProProductName(string name = "Peldabex") { ResetResource("ProductName", name); }

    /// <summary>
    /// 插件选中样式，true为类型1 ，false：类型2
    /// </summary>
    /// <param name="value"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboCheckedStye(string value) { if (bool.TryParse(value, out var isChecked)) { IxdeNia.Helpers.Context.AidedBase.ComboIsCheckedType = isChecked; } }

    /// <summary>
    /// 是否受理条约
    /// </summary>
    /// <param name="value"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetIsAcceptTerms(string value) { if (bool.TryParse(value, out var accept)) { AcceptTerms = accept; } }
    #endregion

    #region 主颜色解析
    /// <summary>
    /// Sets the main accent color and spreads it across several related keys in one call. A single
    /// input therefore recolors the accent, the checked item background, the check box, the
    /// projection borders and the quick-button gradients together.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAccentcolor(string color)
    {
      // The string is converted once and the result is reused for every key below. All of those
      // keys receive the same converted value. If the conversion fails, nothing has been written
      // yet.
      var newThemeColor = GetStrColor(color);
      //主色
      ResetResource("AccentColor", newThemeColor);
      // Writes the same key as SetOrderContentBackCheckedColorStart. Whichever of the two runs
      // later supplies the final value.
      ResetResource("ProjectionContentBackCheckedColorStart", newThemeColor);
      // The end stop gets the same color as the start, so the checked background gradient shows a
      // single flat accent until one stop is overridden separately.
      ResetResource("ProjectionContentBackCheckedColorEnd", newThemeColor);
      // Shared with SetOrderCheckBoxBackColor, which also uses GetStrColor. Calling that setter
      // after this one replaces the accent here.
      ResetResource("CheckBoxBackColor", newThemeColor);
      // This border key receives a value from ColorAddTransparency built from the accent and the
      // suffix string "32", not the raw accent. SetOrderBorderBackColorOne writes this key with a
      // plain converted color.
      ResetResource("ProjectionBorderBackColorOne", ColorAddTransparency(newThemeColor, "32"));
      // Same derivation as the line above, with the suffix "8C". The two border keys therefore get
      // different values derived from one accent. SetOrderBorderBackColorTwo also writes this key.
      ResetResource("ProjectionBorderBackColorTwo", ColorAddTransparency(newThemeColor, "8C"));
      // SetOrderProjectionColor writes AccentColorTwo too, so a theme that sets both should call
      // SetAccentcolor first if the specific value must win.
      ResetResource("AccentColorTwo", newThemeColor);
      //快捷按钮底色
      ResetResource("ButtonMassageBackLeftColorStart", newThemeColor);
      ResetResource("ButtonMassageBackLeftColorEnd", newThemeColor);
      ResetResource("ButtonMassageBackRightColorStart", newThemeColor);
      ResetResource("ButtonMassageBackRightColorEnd", newThemeColor);
    }

    /// <summary>
    /// 主背景浅灰显示
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAccentBackcolor(string color)
    {
      // Writes ThemeBackColorGreyVital. This key is separate from BackgroundGreyVital, which
      // SetBackgroundGreyVital sets, so the two do not overwrite each other.
      ResetResource("ThemeBackColorGreyVital", Context.AidedBase.GetStrColor(color));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetAccentcolorTwo(string color)
    {
      // AccentColorTwoThree is a different key from AccentColorTwo, so this setter does not
      // interact with SetAccentcolor or SetOrderProjectionColor.
      ResetResource("AccentColorTwoThree", Context.AidedBase.GetStrColor(color));
    }
    #endregion

    /// <summary>
    /// 【主色】错误提示
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetErrorPrompt(string color)
    {
      // Error prompt color, converted with GetStrColor like the other accent-family keys in this
      // part of the class.
      ResetResource("AccentColorPrompt", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 【主色】提示色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetSuccesPrompt(string color)
    {
      // Writes AccentColorPromptThree, a separate key from the error prompt's AccentColorPrompt,
      // so the two can be set independently.
      ResetResource("AccentColorPromptThree", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 一级文本
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOneLevelText(string color)
    {
      // First-level text color.
      ResetResource("FontOneLevelText", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 二级文本
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetTwoLevelText(string color)
    {
      // Second-level text color. It is set independently of FontOneLevelText.
      ResetResource("FontTwoLevelText", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 弹窗提示和图标色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPromptAndIocn(string color)
    {
      // A single key covers both prompt text and prompt icon color, so they cannot differ unless
      // another key is introduced.
      ResetResource("PromptAndIocn", Context.AidedBase.GetStrColor(color));
    }
    #region 背景灰色系解析
    /// <summary>
    /// 浅灰
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBackgroundGreyVital(string color)
    {
      // Light grey background key. It uses GetStrColor, like the other grey background setter
      // below.
      ResetResource("BackgroundGreyVital", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 灰色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetBackgroundGrey(string color)
    {
      // Standard grey background.
      ResetResource("BackgroundGrey", Context.AidedBase.GetStrColor(color));
    }
    #endregion


    #region 窗口色系支持
    /// <summary>
    /// 窗口标题色系
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWinTilteColor(string color)
    {
      // The window color setters in this group all use GetColorBrush rather than GetStrColor. A
      // maintainer adding a window key should match the helper the consuming resource expects.
      ResetResource("WinTilteColorBK", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 窗口边框色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWinBorderBrush(string color)
    {
      // Window border brush.
      ResetResource("WinBorderBrush", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 窗口背景
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWinBackGround(string color)
    {
      // Window background brush.
      ResetResource("WinBackGround", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 关闭窗口颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCloseColor(string color)
    {
      // Normal close-button color. Focus and disabled states use their own keys, below.
      ResetResource("WinCloseColorBK", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 关闭按钮高亮
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCloseFouscColor(string color)
    {
      // Close-button highlight state.
      ResetResource("WinCloseFouscColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 关闭按钮禁用色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCloseDisableColor(string color)
    {
      // Close-button disabled state.
      ResetResource("WinCloseDisableColor", Context.AidedBase.GetColorBrush(color));
    }
    #endregion


    #region 插件色系支持
    #region 明细插件色值
    /// <summary>
    /// 明细插件边框色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderBorderColor(string color)
    {
      // Unchecked border of the detail item. BorderCheckedColor, below, holds the checked state,
      // so both must be set to theme both states.
      ResetResource("BorderColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件边框色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderBorderCheckedColor(string color)
    {
      // Checked-state counterpart of BorderColor.
      ResetResource("BorderCheckedColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件背景开始颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderContentBackColorStart(string color)
    {
      // Unchecked background gradient start. Unlike the checked stops, no other setter in the
      // class writes this key.
      ResetResource("ProjectionContentBackColorStart", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 明细插件背景结尾颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderContentBackColorEnd(string color)
    {
      // Unchecked gradient end.
      ResetResource("ProjectionContentBackColorEnd", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 明细插件背景开始颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderContentBackCheckedColorStart(string color)
    {
      // Overrides the value SetAccentcolor wrote for this key if called after it. Calling it
      // before has no lasting effect once SetAccentcolor runs.
      ResetResource("ProjectionContentBackCheckedColorStart", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 明细插件背景结尾颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderContentBackCheckedColorEnd(string color)
    {
      // Same ordering rule as the start stop: SetAccentcolor also writes this key.
      ResetResource("ProjectionContentBackCheckedColorEnd", Context.AidedBase.GetStrColor(color));
    }

    /// <summary>
    /// 推荐标签背景
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderRecommendLabelMinRadiuColor(string color)
    {
      // Unchecked recommend-label background, converted as a brush.
      ResetResource("LabelMinRadiuColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 推荐标签背景
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderRecommendLabelMinRadiuIsCheckedColor(string color)
    {
      // Checked-state recommend-label background.
      ResetResource("LabelMinRadiuIsCheckedColor", Context.AidedBase.GetColorBrush(color));
    }

    /// <summary>
    /// 明细插件复选框背景
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderCheckBoxBackColor(string color)
    {
      // The value SetAccentcolor stored under CheckBoxBackColor is replaced when this runs later.
      ResetResource("CheckBoxBackColor", Context.AidedBase.GetStrColor(color));
    }

    /// <summary>
    /// 明细插件外框背景 灰色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderBorderBackColorOne(string color)
    {
      // Writes a plain converted color to a key that SetAccentcolor fills with a
      // ColorAddTransparency result. Whichever call runs last decides the key's value.
      ResetResource("ProjectionBorderBackColorOne", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 明细插件外框背景 深灰
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderBorderBackColorTwo(string color)
    {
      // Same interplay with SetAccentcolor as BorderBackColorOne, for the second border key.
      ResetResource("ProjectionBorderBackColorTwo", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 明细插件外框背景 灰色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderBorderBackCheckedColorOne(string color)
    {
      // Checked-state keys for borders One and Two are written only here, never by SetAccentcolor.
      ResetResource("ProjectionBorderBackCheckedColorOne", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 明细插件外框背景 深灰
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderBorderBackCheckedColorTwo(string color)
    {
      // Checked-state border Two.
      ResetResource("ProjectionBorderBackCheckedColorTwo", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 明细插件外框背景 深灰
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderBorderBackColorThree(string color)
    {
      // GetColorBrush resolves through the using static import to the same AidedBase method the
      // other setters name in full. Unlike One and Two, the Three border key is converted as a
      // brush.
      ResetResource("ProjectionBorderBackColorThree", GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件外框背景 深灰
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderBorderBackCheckedColorThree(string color)
    {
      // Checked-state border Three, also converted as a brush.
      ResetResource("ProjectionBorderBackCheckedColorThree", Context.AidedBase.GetColorBrush(color));
    }


    /// <summary>
    /// 色系内 推荐色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderProjectionColor(string color)
    {
      // Writes AccentColorTwo, which SetAccentcolor also sets, so the later of the two calls wins.
      ResetResource("AccentColorTwo", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 明细插件图标颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderCheckedIocColor(string color)
    {
      // Unchecked icon color. CheckedIocColorTwo, below, covers the checked state.
      ResetResource("CheckedIocColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件选中图标颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderCheckedIocColorTwo(string color)
    {
      // Checked icon color.
      ResetResource("CheckedIocColorTwo", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件图标背景
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderCheckedIocBackColor(string color)
    {
      // Unchecked icon background.
      ResetResource("CheckedIocBackColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件选中图标背景
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderCheckedIocBackColorTwo(string color)
    {
      // Checked icon background.
      ResetResource("CheckedIocBackColorTwo", Context.AidedBase.GetColorBrush(color));
    }

    /// <summary>
    /// 明细插件推荐标签色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderRecommendLabelColor(string color)
    {
      // Recommend label color.
      ResetResource("RecommendLabelColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件推荐标签标题色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderRecommendLabelTitleColor(string color)
    {
      // Recommend label title color.
      ResetResource("RecommendLabelTitleColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件推荐色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderRecommendTextColor(string color)
    {
      // Recommend text has separate unchecked and checked keys, and this writes the unchecked one.
      ResetResource("RecommendTextColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件推荐色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderRecommendTextCheckedColor(string color)
    {
      // Checked recommend text.
      ResetResource("RecommendTextCheckedColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件新价格
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderNewPriceTextColor(string color)
    {
      // New price text, unchecked state.
      ResetResource("NewPriceTextColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件新价格
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderNewPriceTextCheckedColor(string color)
    {
      // New price text, checked state.
      ResetResource("NewPriceTextCheckedColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件后续按月颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderFollowMonthTextColor(string color)
    {
      // Follow-on monthly text, unchecked state.
      ResetResource("FollowMonthTextColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件后续按月颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderFollowMonthTextCheckedColor(string color)
    {
      // Follow-on monthly text, checked state.
      ResetResource("FollowMonthTextCheckedColor", Context.AidedBase.GetColorBrush(color));
    }



    /// <summary>
    /// 明细插件价格详细外背景
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderDetailBackColor(string color)
    {
      // Price detail outer background, unchecked.
      ResetResource("OrderDetailBackColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件价格详细外背景
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderDetailBackCheckedColor(string color)
    {
      // Price detail outer background, checked.
      ResetResource("OrderDetailBackCheckedColor", Context.AidedBase.GetColorBrush(color));
    }

    /// <summary>
    /// 明细插件价格二次确定左右颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderDetailLeftRightColor(string color)
    {
      // Left/right color used on the price confirmation step.
      ResetResource("OrderDetailLeftRightColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件价格二次确定图标颜色色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderDetailLeftRightIocColor(string color)
    {
      // Icon color on the same confirmation step.
      ResetResource("OrderDetailLeftRightIocColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件价格详细遮罩
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboLeftRightMaskColor(string color)
    {
      // Converted with GetStrColor rather than a brush, unlike most of the detail keys around it.
      ResetResource("ComboLeftRightMaskColor", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 明细插件价格详细页
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderDetailPageColor(string color)
    {
      // Price detail page color, unchecked.
      ResetResource("OrderDetailPageColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件价格详细页选中
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetOrderDetailPageCheckedColor(string color)
    {
      // Price detail page color, checked.
      ResetResource("OrderDetailPageCheckedColor", Context.AidedBase.GetColorBrush(color));
    }

    /// <summary>
    /// 明细插件输入框背景
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboTextBoxPhoneBackColor(string color)
    {
      // The phone text box has separate keys for background, brush, text, focus and error. Each
      // must be set on its own.
      ResetResource("ComboTextBoxPhoneBackColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件输入框刷颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboTextBoxPhoneBrushColor(string color)
    {
      // Brush key for the phone input box.
      ResetResource("ComboTextBoxPhoneBrushColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件输入字体色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboTextBoxPhoneTextColor(string color)
    {
      // Text color of the phone input box.
      ResetResource("ComboTextBoxPhoneTextColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 输入框高亮颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboTextBoxPhoneFouseColor(string color)
    {
      // Focus highlight of the phone input box.
      ResetResource("ComboTextBoxPhoneFouseColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 输入框错误颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboTextBoxPhoneErrorColor(string color)
    {
      // Error-state color of the phone input box.
      ResetResource("ComboTextBoxPhoneErrorColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件验证码 字体颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboVerifyCodeColor(string color)
    {
      // Verification code text color.
      ResetResource("ComboVerifyCodeColor", Context.AidedBase.GetColorBrush(color));
    }

    /// <summary>
    /// 明细插件提交按钮色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboSubmitBtnTextColor(string color)
    {
      // Submit button text color.
      ResetResource("ComboSubmitBtnTextColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件提交按钮背景色开始
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboSubmitBtnTextBackColorStart(string color)
    {
      // Writes the same key as SetMassageBackLeftBtnColorStart and SetAccentcolor, so these
      // setters are interchangeable and the last call wins.
      ResetResource("ButtonMassageBackLeftColorStart", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 明细插件提交按钮背景色结尾
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboSubmitBtnTextBackColorEnd(string color)
    {
      // Shares its key with SetMassageBackLeftBtnColorEnd and SetAccentcolor.
      ResetResource("ButtonMassageBackLeftColorEnd", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 明细插件提交按钮高亮色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboSubmitBtnTextFouseColor(string color)
    {
      // Submit button focus color, converted as a brush.
      ResetResource("ComboSubmitBtnTextFouseColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 明细插件提交按钮色图标颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboSubmitBtnTextIocColor(string color)
    {
      // Converted with GetStrColor, while the submit button's text and focus colors above use
      // GetColorBrush.
      ResetResource("ComboSubmitBtnTextIocColor", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 明细插件l链接色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetComboHyperlinkColor(string color)
    {
      // Hyperlink color in the detail item.
      ResetResource("ComboHyperlinkColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 窗口底部辅助
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWinButtomAidedTextColor(string color)
    {
      // Auxiliary text at the bottom of the window.
      ResetResource("WinButtomAidedTextColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// Toast 错误图标背景
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetWinToastErrorIocBackColor(string color)
    {
      // Background behind the toast's error icon.
      ResetResource("WinToastErrorIocBackColor", Context.AidedBase.GetColorBrush(color));
    }

    /// <summary>
    /// 极度相信按钮 按钮色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMassageTextLeftBtnColor(string color)
    {
      // Left button text color.
      ResetResource("ButtonMassageTextLeftColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 极度相信按钮 按钮色-支付遮罩
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMassageTextRightBtnColor(string color)
    {
      // Right button text color.
      ResetResource("ButtonMassageTextRightColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 极度相信按钮背景颜色开始
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMassageBackLeftBtnColorStart(string color)
    {
      // Duplicates the effect of SetComboSubmitBtnTextBackColorStart, because both write
      // ButtonMassageBackLeftColorStart.
      ResetResource("ButtonMassageBackLeftColorStart", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 极度相信按钮背景颜色结尾
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMassageBackLeftBtnColorEnd(string color)
    {
      // Same key as SetComboSubmitBtnTextBackColorEnd.
      ResetResource("ButtonMassageBackLeftColorEnd", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 极度相信按钮背景颜色开始
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMassageBackRightBtnColorStart(string color)
    {
      // The right gradient stops are written only here and by SetAccentcolor.
      ResetResource("ButtonMassageBackRightColorStart", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 极度相信按钮背景颜色结尾
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMassageBackRightBtnColorEnd(string color)
    {
      // Right gradient end. SetAccentcolor also writes it.
      ResetResource("ButtonMassageBackRightColorEnd", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 极度相信按钮 按钮Fouse色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMassageTextFouseLeftBtnColor(string color)
    {
      // Focus text color for the left button.
      ResetResource("ButtonMassageTextFouseLeftColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 极度相信按钮 背景顏色Fouse-支付遮罩
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMassageBackFouseRightBtnColor(string color)
    {
      // Focus background color for the right button.
      ResetResource("ButtonMassageBackFouseRightColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 极度相信按钮 背景顏色-支付遮罩 出错时 重试按钮 
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetMassageBackIsOutBuyIocnColor(string color)
    {
      // Background of the retry button shown on error.
      ResetResource("ButtonMassageBackIsOutBuyIocnColor", Context.AidedBase.GetColorBrush(color));
    }

    /// <summary>
    ///支付插件 数据区域色值Color
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPayComboDataBackColor(string color)
    {
      // Data area of the pay item, converted as a brush.
      ResetResource("PayComboDataBackColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    ///支付插件 返回按钮色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPayComboReturnIocColor(string color)
    {
      // Return button normal color. The focus state has its own key, below.
      ResetResource("PayComboReturnIocColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    ///支付插件 返回按钮色FouseColor
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPayComboReturnIocFouseColor(string color)
    {
      // Return button focus color.
      ResetResource("PayComboReturnIocFouseColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    ///支付插件 内区域 遮罩色值Color
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPayComboWinMaskColor(string color)
    {
      // Inner mask of the pay window.
      ResetResource("PayComboWinMaskColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-二维码-图标颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPayComboQRcodeIocColor(string color)
    {
      // QR code icon color.
      ResetResource("PayComboQRcodeIocColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-二维码遮罩有点击-非载入中
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPayComboQRcodeMaskColor(string color)
    {
      // QR code mask in the clickable, not-loading state.
      ResetResource("PayComboQRcodeMaskColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-二维码遮罩no点击载入中-背景颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPayComboQRcodeMaskBackIocColor(string color)
    {
      // Background of the QR code mask in the loading state.
      ResetResource("PayComboQRcodeMaskBackIocColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-二维码遮罩 图标
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetPayComboQRcodeMaskIocColor(string color)
    {
      // Icon on the QR code mask.
      ResetResource("PayComboQRcodeMaskIocColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-激活加载图标色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetActivationLoadingIocColor(string color)
    {
      // The activation loading, success and failure states each take an icon key and a text key.
      // Set all six to theme every state.
      ResetResource("ActivationLoadingIocColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-激活加载文字色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetActivationLoadingTextColor(string color)
    {
      // Loading text color.
      ResetResource("ActivationLoadingTextColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-激活成功IOC色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetActivationSuccesIocColor(string color)
    {
      // Success icon color.
      ResetResource("ActivationSuccesIocColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-激活成功文字色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetActivationSuccesTextColor(string color)
    {
      // Success text color.
      ResetResource("ActivationSuccesTextColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-失败IOC色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetActivationFailedIocColor(string color)
    {
      // Failure icon color.
      ResetResource("ActivationFailedIocColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-失败文字色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetActivationFailedTextColor(string color)
    {
      // Failure text color.
      ResetResource("ActivationFailedTextColor", Context.AidedBase.GetColorBrush(color));
    }

    /// <summary>
    /// 支付插件-复制成功IOC色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCopySuccesIocColor(string color)
    {
      // Copy success icon color.
      ResetResource("CopySuccesIocColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-复制成功背景色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCopySuccesBackGroundColor(string color)
    {
      // Copy success background, converted as a brush.
      ResetResource("CopySuccesBackGroundColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-复制成功边框内背景色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCopySuccesBorderInnyColor(string color)
    {
      // The inner border key is converted with GetStrColor, unlike the other copy-success keys,
      // which use GetColorBrush.
      ResetResource("CopySuccesBorderInnyColor", Context.AidedBase.GetStrColor(color));
    }
    /// <summary>
    /// 支付插件-复制成功-字体色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetCopySuccesTextColor(string color)
    {
      // Copy success text color.
      ResetResource("CopySuccesTextColor", Context.AidedBase.GetColorBrush(color));
    }


    /// <summary>
    /// 支付插件-体验页- 外边框颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetActivationPageOrderBorderColor(string color)
    {
      // Trial page outer border color.
      ResetResource("ActivationPageOrderBorderColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-体验页- 背景颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetActivationPageOrderBackColor(string color)
    {
      // Trial page background color.
      ResetResource("ActivationPageOrderBackColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-体验页- 邮箱文字色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetActivationPageRegisterEmailTextColor(string color)
    {
      // Email text color on the trial page.
      ResetResource("ActivationPageRegisterEmailTextColor", Context.AidedBase.GetColorBrush(color));
    }
    /// <summary>
    /// 支付插件-体验页- 验证码文字色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static void SetActivationPageRegisterCodeTexColor(string color)
    {
      // Code text color on the trial page.
      ResetResource("ActivationPageRegisterCodeTexColor", Context.AidedBase.GetColorBrush(color));
    }
    #endregion
    #endregion

    #endregion
  }
}
