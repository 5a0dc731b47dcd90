/*
 * Sets up a WPF purchase-dialog library once per AppDomain. A static constructor merges an English
 * language dictionary and a list of XAML style dictionaries into the application resources. It
 * then reads a style settings file and passes each configured color, radius, height and text to
 * TSResourceResetHelper. Host code supplies logging, analytics and registration services through
 * the Init methods, which store them in the shared Context.AidedBase, and it subscribes to the
 * static events. Internal click handlers send an analytics hit through Context.GAHelpers and then
 * raise the matching event. Each load step catches and logs its own exceptions, so a bad resource
 * or setting is logged and does not fail type initialization.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using IxdeNia.Models;
// ReSharper disable once CheckNamespace
namespace IxdeNia.Helpers
{
    /// <summary>
    /// All members are static, and the first access to any of them runs the static constructor, and
    /// with it the whole resource load, before that member's own code runs. This includes
    /// subscribing to an event or calling InitLogger. The events are static too, so each handler,
    /// and the object that owns it, stays referenced until it is removed with -=.
    /// </summary>
    public class TSChinesePurchaseInitHelper
    {
        /// <summary>
        /// 注册 反馈点击 回调方法
        /// </summary>
        public static event Action FeedBackFunc;
        /// <summary>
        /// 注册 跳转购买 回调方法
        /// </summary>
        public static event Action JumpWebBuyFunc;
        /// <summary>
        /// 注册 隐私政策 回调方法
        /// </summary>
        public static event Action PrivacyPolicyFunc;
        /// <summary>
        /// 注册 用户协议 回调方法
        /// </summary>
        public static event Action UserAgreementFunc;
        /// <summary>
        /// 注册 注册成功 回调方法
        /// </summary>
        public static event Action UserRegisterSuccesFunc;
        /// <summary>
        /// Set at the end of AppDomainInitializer whether or not loading succeeded, so a failed
        /// load is never retried. The static constructor already guarantees a single run, so this
        /// flag is a second guard.
        /// </summary>
        private static bool _isInit;

        /// <summary>
        /// Runs on first use of the type. Application.Current must exist by then: if it is null,
        /// the resource calls throw, the exception is caught and logged, no styles load, and
        /// _isInit still becomes true.
        /// </summary>
        static TSChinesePurchaseInitHelper()
        {
            AppDomainInitializer();
        }

        private static void AppDomainInitializer()
        {
            // Returns at once on any later call, so the dictionaries are never merged twice.
            if (_isInit) return;
            // The language strings are merged first, with their own handler, so they still load
            // even if a style dictionary fails. WPF searches merged dictionaries from the last one
            // added backwards, so a key that a later style dictionary also defines is taken from
            // that style dictionary.
            InitLanguageResource();
            try
            {
                // LogProt is null unless Context.AidedBase.LogProt was assigned before this type
                // was first used. In that case this and every other log call in the load are
                // skipped silently. Calling InitLogger counts as a first use and runs this load
                // before its own assignment.
                Helpers.Context.AidedBase.LogProt?.Info(Obfuscator.ObfuscatedStrings.Get(8238));
                // File names under the library's Styles folder, merged in list order. Two entries
                // come from the string table rather than literals. Order matters because a
                // dictionary added later wins on a duplicate key.
                List<string> style = new List<string>
                { Obfuscator.ObfuscatedStrings.Get(8282), "DCstyle.xaml", "DCImgBtnToggleButton.xaml",
                    "DCZBtnCheckBox.xaml", "DCZRadioButton.xaml", Obfuscator.ObfuscatedStrings.Get(8446), "DCDataTemplate.xaml",
                    "DCChinesePurchaseControl.xaml" };
                // If any dictionary fails to load, the exception leaves the loop. The remaining
                // dictionaries and LoadAllDialogStyle are then skipped, and only the catch below
                // runs.
                foreach (string s in style)
                {
                    // Builds a relative pack URI: for example, "DCstyle.xaml" becomes
                    // "/IxdeNia;component/Styles/DCstyle.xaml", resolved against the IxdeNia
                    // assembly's embedded resources.
                    Uri uri = new Uri("/IxdeNia;component/Styles/" + s,
                        UriKind.RelativeOrAbsolute);
                    // Setting Source loads the XAML at this point, so a missing or malformed file
                    // throws here rather than when a control first uses a style.
                    Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = uri });
                }

                // Runs only after every style dictionary merged without throwing, so the
                // configured values are applied after the defaults are in place.
                LoadAllDialogStyle();
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, so type initialization completes and
                // the type stays usable with whatever dictionaries were merged before the failure.
                Helpers.Context.AidedBase.LogProt?.Error("系统初始化失败! REASON:", e);
            }

            // Reached on both success and failure, since the catch above does not return.
            _isInit = true;
        }

        /// <summary>
        /// Same pattern as the other click handlers below: the analytics hit is recorded first,
        /// then the event is raised. If the analytics call throws, the event is not raised. With no
        /// subscribers, ?.Invoke does nothing. Handlers run in subscription order, and an exception
        /// from one stops the rest and reaches this method's caller.
        /// </summary>
        internal static void FeedBack()
        {
            Context.GAHelpers.GAOnlineServiceClicks();
            FeedBackFunc?.Invoke();
        }
        /// <summary>
        /// Records the website-link analytics hit, then notifies JumpWebBuyFunc subscribers.
        /// </summary>
        internal static void JumpWebBuy()
        {
            Context.GAHelpers.GAWebSiteUrlClicks();
            JumpWebBuyFunc?.Invoke();
        }
        /// <summary>
        /// Records the privacy analytics hit, then notifies PrivacyPolicyFunc subscribers.
        /// </summary>
        internal static void PrivacyPolicy()
        {
            Context.GAHelpers.GAPrivacyClicks();
            PrivacyPolicyFunc?.Invoke();
        }
        /// <summary>
        /// Unlike the click handlers, this raises its event without any analytics call.
        /// </summary>
        internal static void UserRegisterSucces()
        {
            UserRegisterSuccesFunc?.Invoke();
        }
        /// <summary>
        /// Records the terms analytics hit, then notifies UserAgreementFunc subscribers.
        /// </summary>
        internal static void UserAgreement()
        {
            Context.GAHelpers.GATermsConditionsClicks();
            UserAgreementFunc?.Invoke();
        }

        /// <summary>
        /// Has its own try/catch, so a failure here is logged, and AppDomainInitializer still goes
        /// on to merge the style dictionaries.
        /// </summary>
        private static void InitLanguageResource()
        {
            try
            {
                // The path is fixed, so only the English dictionary is ever merged by this type.
                string uri = "/IxdeNia;component/Styles/English.xaml";
                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary
                {
                    Source = new Uri(uri, UriKind.RelativeOrAbsolute)
                });
            }
            catch (Exception e)
            {
                // Uses the same message as the outer handler, so only the logged exception tells a
                // language-load failure apart from a style-load failure.
                Helpers.Context.AidedBase.LogProt?.Error("系统初始化失败! REASON:", e);
            }
        }

        /// <summary>
        /// 初始化日志接口
        /// </summary>
        /// <param name="logBase"></param>
        public static void InitLogger(TS.Base.ILogBase logBase)
        {
            // Overwrites any earlier logger. Passing null turns off logging from this type, since
            // every call uses ?. here. Because this call is a first use of the type, the static
            // load runs before the assignment, so that load's messages do not reach logBase unless
            // it was already assigned.
            Helpers.Context.AidedBase.LogProt = logBase;
        }
        /// <summary>
        /// 初始化GA接口
        /// </summary>
        /// <param name="ga"></param>
        public static void InitGABase(TS.Base.IGABase ga)
        {
            // Stored in the shared Context.AidedBase, where other code reads it. A later call
            // replaces the earlier value.
            Helpers.Context.AidedBase.GABasePort = ga;
        }
        /// <summary>
        /// 初始化注册监听类
        /// </summary>
        /// <param name="register"></param>
        public static void InitRegisters(Services.IRegisters register)
        {
            // Stored in the shared Context.AidedBase. As with the other Init methods, the last
            // call wins and null is accepted without a check.
            IxdeNia.Helpers.Context.AidedBase.RegistersPort = register;
        }

        /// <summary>
        /// Reads the style settings and forwards each present value to TSResourceResetHelper. It is
        /// internal and has no guard, so calling it again rereads the file and reapplies every
        /// present value.
        /// </summary>
        internal static void LoadAllDialogStyle()
        {
            try
            {
                // Logged only when LogProt was set before the first use of this type.
                Helpers.Context.AidedBase.LogProt?.Info(Obfuscator.ObfuscatedStrings.Get(8870));

                // The path is relative, so it resolves against the process's current directory,
                // not the assembly folder. If ReadJson returns null, the ?. chain below turns
                // every read into null instead of throwing.
                StyleResource styleResource = Context.AidedBase.ReadJson<StyleResource>("./buypop/AceBackup.Setting");
                // Unlike the settings below, the product name is passed on even when null or
                // empty. For example, a file without a Common section sends null to both
                // SetProProductName and ProducterNmae.
                TSResourceResetHelper.SetProProductName(styleResource?.Common?.product_name);
                Services.BuyShowCountServer.ProducterNmae = styleResource?.Common?.product_name;
                // A static field on BuyShowCountServer, overwritten on every call. It is null when
                // the EmbeddedPurchases section is missing.
                Services.BuyShowCountServer.BuyCountuRL = styleResource?.EmbeddedPurchases?.ShowBuyUrl;
                EmbeddedPurchase embeddedPurchase = styleResource?.EmbeddedPurchases;

                // Without an EmbeddedPurchases section, nothing else is applied and none of the
                // four group loaders run, so the values from the merged dictionaries stay as they
                // were.
                if (embeddedPurchase != null)
                {
                    // Pattern for every string setting: only a non-null, non-empty value is
                    // forwarded, so an empty string in the file keeps the existing value rather
                    // than clearing it. If a setter throws on a value, the catch below skips every
                    // later setting in this method and all four group loaders.
                    if (!string.IsNullOrEmpty(embeddedPurchase.IsAcceptTerms))
                    {
                        TSResourceResetHelper.SetIsAcceptTerms(embeddedPurchase.IsAcceptTerms);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.ComboCheckedStye))
                    {
                        TSResourceResetHelper.SetComboCheckedStye(embeddedPurchase.ComboCheckedStye);
                    }
                    // Numeric settings treat a value of at least 1 as present, so 0, a negative
                    // number or a fraction such as 0.5 is skipped. A value of 8 becomes new
                    // CornerRadius(8), which is the same radius on all four corners.
                    if (embeddedPurchase.WinCornerRadius >= 1)
                    {
                        TSResourceResetHelper.SetWinCornerRadius(new CornerRadius(embeddedPurchase.WinCornerRadius));
                    }

                    // Same rule as the window radius: a value of 6 becomes a uniform
                    // CornerRadius(6), and anything below 1 leaves the text box radius untouched.
                    if (embeddedPurchase.TextboBoxCornerRadius >= 1)
                    {
                        TSResourceResetHelper.SetTextboBoxCornerRadius(new CornerRadius(embeddedPurchase.TextboBoxCornerRadius));
                    }

                    if (embeddedPurchase.ButtonCornerRadius >= 1)
                    {
                        // Same rule applies to buttons, each checked on its own, so setting one
                        // radius never affects another.
                        TSResourceResetHelper.SetButtonCornerRadius(new CornerRadius(embeddedPurchase.ButtonCornerRadius));
                    }

                    // Passed as the raw number rather than wrapped like the radii: a value of 40
                    // goes straight to SetTitleHeight(40).
                    if (embeddedPurchase.WinTopHeight >= 1)
                    {
                        TSResourceResetHelper.SetTitleHeight(embeddedPurchase.WinTopHeight);
                    }

                    // The accent, background, prompt and text colors below are passed as the raw
                    // strings from the file. Any parsing is left to the setter, and a rejected
                    // string throws into this method's catch.
                    if (!string.IsNullOrEmpty(embeddedPurchase.Accentcolor))
                    {
                        TSResourceResetHelper.SetAccentcolor(embeddedPurchase.Accentcolor);
                    }

                    if (!string.IsNullOrEmpty(embeddedPurchase.AccentBackcolor))
                    {
                        TSResourceResetHelper.SetAccentBackcolor(embeddedPurchase.AccentBackcolor);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.AccentcolorTwo))
                    {
                        TSResourceResetHelper.SetAccentcolorTwo(embeddedPurchase.AccentcolorTwo);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.ErrorPrompt))
                    {
                        TSResourceResetHelper.SetErrorPrompt(embeddedPurchase.ErrorPrompt);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.SuccesPrompt))
                    {
                        TSResourceResetHelper.SetSuccesPrompt(embeddedPurchase.SuccesPrompt);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.OneLevelText))
                    {
                        TSResourceResetHelper.SetOneLevelText(embeddedPurchase.OneLevelText);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.TwoLevelText))
                    {
                        TSResourceResetHelper.SetTwoLevelText(embeddedPurchase.TwoLevelText);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.PromptAndIocn))
                    {
                        TSResourceResetHelper.SetPromptAndIocn(embeddedPurchase.PromptAndIocn);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.BackgroundGreyVital))
                    {
                        TSResourceResetHelper.SetBackgroundGreyVital(embeddedPurchase.BackgroundGreyVital);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.BackgroundGrey))
                    {
                        TSResourceResetHelper.SetBackgroundGrey(embeddedPurchase.BackgroundGrey);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.WinTilteColor))
                    {
                        TSResourceResetHelper.SetWinTilteColor(embeddedPurchase.WinTilteColor);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.WinBorderBrush))
                    {
                        TSResourceResetHelper.SetWinBorderBrush(embeddedPurchase.WinBorderBrush);
                    }

                    if (!string.IsNullOrEmpty(embeddedPurchase.WinBackGround))
                    {
                        TSResourceResetHelper.SetWinBackGround(embeddedPurchase.WinBackGround);
                    }

                    // The key CloseBtnColor maps to SetCloseColor. Key and setter names differ
                    // here and in many group setters, so when adding a setting, pair keys with
                    // setters by the code rather than by name.
                    if (!string.IsNullOrEmpty(embeddedPurchase.CloseBtnColor))
                    {
                        TSResourceResetHelper.SetCloseColor(embeddedPurchase.CloseBtnColor);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.CloseBtnFouscColor))
                    {
                        TSResourceResetHelper.SetCloseFouscColor(embeddedPurchase.CloseBtnFouscColor);
                    }
                    if (!string.IsNullOrEmpty(embeddedPurchase.CloseBtnDisableColor))
                    {
                        TSResourceResetHelper.SetCloseDisableColor(embeddedPurchase.CloseBtnDisableColor);
                    }
                    // Each group loader has its own try/catch, so a bad value stops only the rest
                    // of that group and the next group still runs. All four receive the same
                    // non-null section, in this fixed order.
                    LoadDialogStyleCombo(embeddedPurchase);
                    LoadDialogStyleMinor(embeddedPurchase);
                    LoadDialogStylePay(embeddedPurchase);
                    LoadDialogStyleActivation(embeddedPurchase);
                }
            }
            catch (Exception e)
            {
                Helpers.Context.AidedBase.LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(8996), e);
            }
        }
        /// <summary>
        /// Applies the package-option colors. Keys named Combo* go to setters named Order*, for
        /// example ComboBorderColor to SetOrderBorderColor. dialogStyle is not checked for null: a
        /// null argument throws on the first property read, and the exception is caught and logged
        /// here.
        /// </summary>
        internal static void LoadDialogStyleCombo(EmbeddedPurchase dialogStyle)
        {
            try
            {
                if (!string.IsNullOrEmpty(dialogStyle.ComboBorderColor))
                {
                    TSResourceResetHelper.SetOrderBorderColor(dialogStyle.ComboBorderColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboBorderCheckedColor))
                {
                    TSResourceResetHelper.SetOrderBorderCheckedColor(dialogStyle.ComboBorderCheckedColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboContentBackColorStart))
                {
                    TSResourceResetHelper.SetOrderContentBackColorStart(dialogStyle.ComboContentBackColorStart);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboContentBackColorEnd))
                {
                    TSResourceResetHelper.SetOrderContentBackColorEnd(dialogStyle.ComboContentBackColorEnd);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboContentBackCheckedColorStart))
                {
                    TSResourceResetHelper.SetOrderContentBackCheckedColorStart(dialogStyle.ComboContentBackCheckedColorStart);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboContentBackCheckedColorEnd))
                {
                    TSResourceResetHelper.SetOrderContentBackCheckedColorEnd(dialogStyle.ComboContentBackCheckedColorEnd);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendLabelMinRadiuColor))
                {
                    TSResourceResetHelper.SetOrderRecommendLabelMinRadiuColor(dialogStyle.ComboRecommendLabelMinRadiuColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendLabelMinRadiuIsCheckedColor))
                {
                    TSResourceResetHelper.SetOrderRecommendLabelMinRadiuIsCheckedColor(dialogStyle.ComboRecommendLabelMinRadiuIsCheckedColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckBoxBackColor))
                {
                    TSResourceResetHelper.SetOrderCheckBoxBackColor(dialogStyle.ComboCheckBoxBackColor);
                }

                // The max-circle start and end keys go to the numbered setters
                // SetOrderBorderBackColorOne and SetOrderBorderBackColorTwo, and the min-circle
                // keys to the ...Three setters.
                if (!string.IsNullOrEmpty(dialogStyle.ComboMaxRircleStartColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackColorOne(dialogStyle.ComboMaxRircleStartColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboMaxRircleEndColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackColorTwo(dialogStyle.ComboMaxRircleEndColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboMaxRircleStartCheckedColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackCheckedColorOne(dialogStyle.ComboMaxRircleStartCheckedColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboMaxRircleEndCheckedColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackCheckedColorTwo(dialogStyle.ComboMaxRircleEndCheckedColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboMinRircleColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackColorThree(dialogStyle.ComboMinRircleColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboMinRircleCheckedColor))
                {
                    TSResourceResetHelper.SetOrderBorderBackCheckedColorThree(dialogStyle.ComboMinRircleCheckedColor);
                }


                if (!string.IsNullOrEmpty(dialogStyle.ComboProjectionColor))
                {
                    TSResourceResetHelper.SetOrderProjectionColor(dialogStyle.ComboProjectionColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedIocColor))
                {
                    TSResourceResetHelper.SetOrderCheckedIocColor(dialogStyle.ComboCheckedIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedIocColorTwo))
                {
                    TSResourceResetHelper.SetOrderCheckedIocColorTwo(dialogStyle.ComboCheckedIocColorTwo);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedIocBackColor))
                {
                    TSResourceResetHelper.SetOrderCheckedIocBackColor(dialogStyle.ComboCheckedIocBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboCheckedIocBackColorTwo))
                {
                    TSResourceResetHelper.SetOrderCheckedIocBackColorTwo(dialogStyle.ComboCheckedIocBackColorTwo);
                }

                // ComboRecommendLabelBackColor maps to SetOrderRecommendLabelColor, dropping
                // "Back" from the name.
                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendLabelBackColor))
                {
                    TSResourceResetHelper.SetOrderRecommendLabelColor(dialogStyle.ComboRecommendLabelBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendLabelTitleColor))
                {
                    TSResourceResetHelper.SetOrderRecommendLabelTitleColor(dialogStyle.ComboRecommendLabelTitleColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendTextColor))
                {
                    TSResourceResetHelper.SetOrderRecommendTextColor(dialogStyle.ComboRecommendTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboRecommendTextCheckedColor))
                {
                    TSResourceResetHelper.SetOrderRecommendTextCheckedColor(dialogStyle.ComboRecommendTextCheckedColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboNewPriceTextColor))
                {
                    TSResourceResetHelper.SetOrderNewPriceTextColor(dialogStyle.ComboNewPriceTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboNewPriceTextCheckedColor))
                {
                    TSResourceResetHelper.SetOrderNewPriceTextCheckedColor(dialogStyle.ComboNewPriceTextCheckedColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ComboFollowMonthTextColor))
                {
                    TSResourceResetHelper.SetOrderFollowMonthTextColor(dialogStyle.ComboFollowMonthTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboFollowMonthTextCheckedColor))
                {
                    TSResourceResetHelper.SetOrderFollowMonthTextCheckedColor(dialogStyle.ComboFollowMonthTextCheckedColor);
                }


                if (!string.IsNullOrEmpty(dialogStyle.ComboDetailBackColor))
                {
                    TSResourceResetHelper.SetOrderDetailBackColor(dialogStyle.ComboDetailBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboDetailBackCheckedColor))
                {
                    TSResourceResetHelper.SetOrderDetailBackCheckedColor(dialogStyle.ComboDetailBackCheckedColor);
                }
                // The arrow-icon key goes to SetOrderDetailLeftRightIocColor, and the arrow-button
                // background key to SetOrderDetailLeftRightColor.
                if (!string.IsNullOrEmpty(dialogStyle.ComboLeftRightIocColor))
                {
                    TSResourceResetHelper.SetOrderDetailLeftRightIocColor(dialogStyle.ComboLeftRightIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboLeftRightBtnBackColor))
                {
                    TSResourceResetHelper.SetOrderDetailLeftRightColor(dialogStyle.ComboLeftRightBtnBackColor);
                }

                // Breaks the Order* naming: this setter keeps the Combo prefix of its key.
                if (!string.IsNullOrEmpty(dialogStyle.ComboLeftRightMaskColor))
                {
                    TSResourceResetHelper.SetComboLeftRightMaskColor(dialogStyle.ComboLeftRightMaskColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboDetailPageColor))
                {
                    TSResourceResetHelper.SetOrderDetailPageColor(dialogStyle.ComboDetailPageColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ComboDetailPageCheckedColor))
                {
                    TSResourceResetHelper.SetOrderDetailPageCheckedColor(dialogStyle.ComboDetailPageCheckedColor);
                }

            }
            catch (Exception e)
            {
                // This catch covers only this group, so LoadAllDialogStyle continues with
                // LoadDialogStyleMinor.
                Helpers.Context.AidedBase.LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(9038), e);
            }
        }
        /// <summary>
        /// Applies the colors for the text boxes, submit button, link, footer text, toast and
        /// message box. The TextBox* and SubmitBtn* keys feed setters with a Combo prefix, for
        /// example TextBoxBorderColor to SetComboTextBoxPhoneBrushColor. A null argument is caught
        /// and logged like in the combo group.
        /// </summary>
        internal static void LoadDialogStyleMinor(EmbeddedPurchase dialogStyle)
        {
            try
            {
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxBackColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneBackColor(dialogStyle.TextBoxBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxBorderColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneBrushColor(dialogStyle.TextBoxBorderColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxTextColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneTextColor(dialogStyle.TextBoxTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxFouseColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneFouseColor(dialogStyle.TextBoxFouseColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.TextBoxErrorColor))
                {
                    TSResourceResetHelper.SetComboTextBoxPhoneErrorColor(dialogStyle.TextBoxErrorColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.BtnVerifyCodeColor))
                {
                    TSResourceResetHelper.SetComboVerifyCodeColor(dialogStyle.BtnVerifyCodeColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnTextColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextColor(dialogStyle.SubmitBtnTextColor);
                }
                // The submit button background is set as separate start and end values. Each is
                // checked on its own, so the file can supply one without the other.
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnBackStartColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextBackColorStart(dialogStyle.SubmitBtnBackStartColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnBackEndColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextBackColorEnd(dialogStyle.SubmitBtnBackEndColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnFouseColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextFouseColor(dialogStyle.SubmitBtnFouseColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.SubmitBtnIocColor))
                {
                    TSResourceResetHelper.SetComboSubmitBtnTextIocColor(dialogStyle.SubmitBtnIocColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.WinLinkColor))
                {
                    TSResourceResetHelper.SetComboHyperlinkColor(dialogStyle.WinLinkColor);
                }
                // WinbottomAidedTextColor maps to SetWinButtomAidedTextColor, which is spelled
                // differently from the key.
                if (!string.IsNullOrEmpty(dialogStyle.WinbottomAidedTextColor))
                {
                    TSResourceResetHelper.SetWinButtomAidedTextColor(dialogStyle.WinbottomAidedTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ToastErrorIocBackColor))
                {
                    TSResourceResetHelper.SetWinToastErrorIocBackColor(dialogStyle.ToastErrorIocBackColor);
                }

                // The message-box keys are named MassageText*, but the start and end colors go to
                // MassageBack* setters. The left-button focus key goes to
                // SetMassageTextFouseLeftBtnColor, while the right-button focus key goes to
                // SetMassageBackFouseRightBtnColor.
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextLeftBtnColorStart))
                {
                    TSResourceResetHelper.SetMassageBackLeftBtnColorStart(dialogStyle.MassageTextLeftBtnColorStart);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextLeftBtnColorEnd))
                {
                    TSResourceResetHelper.SetMassageBackLeftBtnColorEnd(dialogStyle.MassageTextLeftBtnColorEnd);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextRightBtnColorStart))
                {
                    TSResourceResetHelper.SetMassageBackRightBtnColorStart(dialogStyle.MassageTextRightBtnColorStart);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextRightBtnColorEnd))
                {
                    TSResourceResetHelper.SetMassageBackRightBtnColorEnd(dialogStyle.MassageTextRightBtnColorEnd);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextLeftBtnFouseColor))
                {
                    TSResourceResetHelper.SetMassageTextFouseLeftBtnColor(dialogStyle.MassageTextLeftBtnFouseColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextLeftBtnTextColor))
                {
                    TSResourceResetHelper.SetMassageTextLeftBtnColor(dialogStyle.MassageTextLeftBtnTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextRightBtnTextColor))
                {
                    TSResourceResetHelper.SetMassageTextRightBtnColor(dialogStyle.MassageTextRightBtnTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageTextRightBtnFouseColor))
                {
                    TSResourceResetHelper.SetMassageBackFouseRightBtnColor(dialogStyle.MassageTextRightBtnFouseColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.MassageBackIsOutBuyIocnColor))
                {
                    TSResourceResetHelper.SetMassageBackIsOutBuyIocnColor(dialogStyle.MassageBackIsOutBuyIocnColor);
                }

            }
            catch (Exception e)
            {
                // This catch covers only this group, so the payment and activation groups still
                // run.
                Helpers.Context.AidedBase.LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(9084), e);
            }
        }
        /// <summary>
        /// Applies the payment-page colors with the same guard and error handling as the other
        /// groups. Key and setter names match except that PayComboQRcodeMaskIocBackColor goes to
        /// SetPayComboQRcodeMaskBackIocColor.
        /// </summary>
        internal static void LoadDialogStylePay(EmbeddedPurchase dialogStyle)
        {
            try
            {
                if (!string.IsNullOrEmpty(dialogStyle.PayComboReturnIocColor))
                {
                    TSResourceResetHelper.SetPayComboReturnIocColor(dialogStyle.PayComboReturnIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboReturnIocFouseColor))
                {
                    TSResourceResetHelper.SetPayComboReturnIocFouseColor(dialogStyle.PayComboReturnIocFouseColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.PayComboWinMaskColor))
                {
                    TSResourceResetHelper.SetPayComboWinMaskColor(dialogStyle.PayComboWinMaskColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboQRcodeIocColor))
                {
                    TSResourceResetHelper.SetPayComboQRcodeIocColor(dialogStyle.PayComboQRcodeIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboQRcodeMaskColor))
                {
                    TSResourceResetHelper.SetPayComboQRcodeMaskColor(dialogStyle.PayComboQRcodeMaskColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboQRcodeMaskIocBackColor))
                {
                    TSResourceResetHelper.SetPayComboQRcodeMaskBackIocColor(dialogStyle.PayComboQRcodeMaskIocBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboQRcodeMaskIocColor))
                {
                    TSResourceResetHelper.SetPayComboQRcodeMaskIocColor(dialogStyle.PayComboQRcodeMaskIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.PayComboDataBackColor))
                {
                    TSResourceResetHelper.SetPayComboDataBackColor(dialogStyle.PayComboDataBackColor);
                }
            }
            catch (Exception e)
            {
                // A failure here is logged, and LoadDialogStyleActivation still runs afterwards.
                Helpers.Context.AidedBase.LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(9130), e);
            }
        }
        /// <summary>
        /// Last group. Its ActivationCopy* keys go to SetCopySucces* setters, for example
        /// ActivationCopySucMesBackColor to SetCopySuccesBackGroundColor. The order and register
        /// keys go to SetActivationPage* setters.
        /// </summary>
        internal static void LoadDialogStyleActivation(EmbeddedPurchase dialogStyle)
        {
            try
            {
                if (!string.IsNullOrEmpty(dialogStyle.ActivationLoadingIocColor))
                {
                    TSResourceResetHelper.SetActivationLoadingIocColor(dialogStyle.ActivationLoadingIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationLoadingTextColor))
                {
                    TSResourceResetHelper.SetActivationLoadingTextColor(dialogStyle.ActivationLoadingTextColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ActivationSuccesIocColor))
                {
                    TSResourceResetHelper.SetActivationSuccesIocColor(dialogStyle.ActivationSuccesIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationSuccesTextColor))
                {
                    TSResourceResetHelper.SetActivationSuccesTextColor(dialogStyle.ActivationSuccesTextColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ActivationFailedIocColor))
                {
                    TSResourceResetHelper.SetActivationFailedIocColor(dialogStyle.ActivationFailedIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationFailedTextColor))
                {
                    TSResourceResetHelper.SetActivationFailedTextColor(dialogStyle.ActivationFailedTextColor);
                }

                // ActivationCopyTextColor, further down, also goes to a SetCopySucces* setter,
                // namely SetCopySuccesTextColor.
                if (!string.IsNullOrEmpty(dialogStyle.ActivationCopySuccesIocColor))
                {
                    TSResourceResetHelper.SetCopySuccesIocColor(dialogStyle.ActivationCopySuccesIocColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationCopySucMesBackColor))
                {
                    TSResourceResetHelper.SetCopySuccesBackGroundColor(dialogStyle.ActivationCopySucMesBackColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationCopySucMessBorderInnyColor))
                {
                    TSResourceResetHelper.SetCopySuccesBorderInnyColor(dialogStyle.ActivationCopySucMessBorderInnyColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationCopyTextColor))
                {
                    TSResourceResetHelper.SetCopySuccesTextColor(dialogStyle.ActivationCopyTextColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ActivationOrderBorderColor))
                {
                    TSResourceResetHelper.SetActivationPageOrderBorderColor(dialogStyle.ActivationOrderBorderColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationOrderBackColor))
                {
                    TSResourceResetHelper.SetActivationPageOrderBackColor(dialogStyle.ActivationOrderBackColor);
                }

                if (!string.IsNullOrEmpty(dialogStyle.ActivationRegisterEmailTextColor))
                {
                    TSResourceResetHelper.SetActivationPageRegisterEmailTextColor(dialogStyle.ActivationRegisterEmailTextColor);
                }
                if (!string.IsNullOrEmpty(dialogStyle.ActivationRegisterCodeTextColor))
                {
                    // ActivationRegisterCodeTextColor maps to
                    // SetActivationPageRegisterCodeTexColor, whose name differs from the key.
                    TSResourceResetHelper.SetActivationPageRegisterCodeTexColor(dialogStyle.ActivationRegisterCodeTextColor);
                }
            }
            catch (Exception e)
            {
                // The last catch of the load. A failure here affects only the activation colors
                // applied after the failing one.
                Helpers.Context.AidedBase.LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(9172), e);
            }
        }
    }
}
