/*
 * Sets up the static WPF resources the registration window draws on. The first use of the class
 * runs Init, which loads the language strings for the current culture from an embedded XML file
 * and a XAML dictionary, reads product info from ProductInfo.json, merges a common XAML
 * dictionary, and fills brush, font-size and title-height resources from RegisterData.json. All
 * state is static, so it is shared by everything in the same AppDomain. Host code can then change
 * the look through the public Set methods: brush, style and size setters write into
 * Application.Current.Resources, while images, window chrome, banners, font and logon-success
 * behaviour are kept in static properties.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Xml;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.ViewModels;
using TS.Base;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// 窗口皮肤设置工具
    /// 对于每一个注册窗口，只有一份这个DLL。所以setting里的静态变量注意了
    /// </summary>
    public class ResourceDictionaryHelper
    {
        /// <summary>
        /// Stays null until SetFontFamily is called, and SetFontFamilyForWindow skips null, so
        /// windows keep their own font by default.
        /// </summary>
        protected static FontFamily _fontFamily;

        /// <summary>
        /// 产品名的资源键
        /// </summary>
        internal const string ProductName = "ProductName";
        /// <summary>
        /// 购买提示格式的资源键（{0} 产品名）
        /// </summary>
        internal const string Buy = "Label_RegisterErrorTip";
        /// <summary>
        /// 欢迎语格式的资源键（{0} 产品名）
        /// </summary>
        internal const string Welcome = "RegisterTipMsg";

        /// <summary>
        /// The static constructor runs before any static member is first used, so Init's loading
        /// has already happened before a host calls InitProductInfo or any Set method, and those
        /// calls override what Init loaded.
        /// </summary>
        static ResourceDictionaryHelper()
        {
            Init();
        }

        /// <summary>
        /// 产品信息
        /// </summary>
        public static ProductInfo ProductInfo { get; private set; } = new ProductInfo();

        /// <summary>
        /// 初始化产品信息
        /// <para>
        /// 页面的Height和Width不能指定，因为页面要根据用户传入的资源动态改变</para>
        /// </summary>
        /// <param name="info"></param>
        public static void InitProductInfo(ProductInfo info)
        {
            // A null info or an empty ProductName throws, and the ProductInfo already in place
            // (default or from ProductInfo.json) is kept.
            if (info == null)
            {
                throw new Exception("ProductInfo不能为空");
            }
            else if (string.IsNullOrEmpty(info.ProductName))
            {
                throw new Exception("ProductInfo.ProductName不能为空");
            }

            // The whole object is replaced, so the Product-to-ProductName fallback that Init
            // applies is not applied here.
            ProductInfo = info;
        }

        /// <summary>
        /// 初始化log对象。
        /// <para>为HelperInternal的LogHelper初始化log对象</para>
        /// </summary>
        /// <param name="logger"></param>
        public static void InitLogger(ILogBase logger, bool isLogTest = false)
        {
            // Hands the logger to LogHelper, which this class's WriteLog and Init both write
            // through.
            LogHelper.InitLogger(logger);
            LogHelper.IsLogTest = isLogTest;
        }

        /// <summary>
        /// 当前使用的语言
        /// </summary>
        public static CultureInfo CurrentCulture { get; private set; } = null;

	/// <summary>
	/// 加载语言资源，避免加载英文到了中文资源里，所以这种方法简单一些
	/// 但是xml资源里的字符串不支持Windows库里的一些关键字，如&等
	/// </summary>
	/// <param name="culture"></param>
	public static void InitLanguageResource(CultureInfo culture)
        {
            // CultureInfo does not overload ==, so this compares references: passing the same
            // instance again skips the reload, while an equal but separate instance reloads. The
            // first call from Init always proceeds because CurrentCulture starts as null.
            if (culture == CurrentCulture)
            {
                return;
            }

            try
            {
                // This must be set before loading, because both loaders choose their file names
                // through GetCurrentLangugeFlag, which reads CurrentCulture.
                CurrentCulture = culture;
                WriteLog($"加载语言资源：{culture}");

                // XML strings go in first and XAML strings second, so a key present in both ends
                // up with the XAML value.
                LoadXmlLanguageResource();
                LoadXamlLanguageResource();
            }
            catch (Exception ex)
            {
                // An exception from either loader is only logged; CurrentCulture keeps the new
                // culture and any strings already written remain.
                WriteLog("InitLanguageResource：" + ex.Message);
            }
        }

        /// <summary>
        /// Guards Init so it runs once; it is set only at the very end of Init.
        /// </summary>
        private static bool _isInit = false;

        private static void LoadXmlLanguageResource()
        {
            Assembly assembly = Assembly.GetExecutingAssembly();

            // The name comes from the language flag, for example en-US gives
            // "CommonRegister.Resources.Stringen.xml" and zh-CN gives
            // "CommonRegister.Resources.String_ZH.xml".
            Stream stream = assembly.GetManifestResourceStream(string.Format("CommonRegister.Resources.String{0}.xml", GetCurrentLangugeFlag()));
            if (stream == null)
            {
                // If there is no embedded file for the current language, the Chinese file is used;
                // if that is missing too, no XML strings are loaded.
                stream = assembly.GetManifestResourceStream(string.Format("CommonRegister.Resources.String{0}.xml", "_ZH"));
                if (stream == null)
                {
                    return;
                }
            }

            // CloseInput = true makes disposing the reader also close the resource stream.
            XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { CloseInput = true });

            // Without a running Application there is no resource dictionary to write to, so the
            // reader is released and nothing is loaded.
            if (reader == null || Application.Current == null)
            {
                reader?.Dispose();
                return;
            }
            try
            {
                // An exception here ends the loop in the empty catch below; entries added before
                // it stay in the application resources.
                while (reader.Read())
                {
                    // Only elements named String are used: the key attribute is the resource key
                    // and the trimmed text is the value, so <String key="A"> Hi </String> stores
                    // "Hi" under "A".
                    if (reader.NodeType == XmlNodeType.Element && reader.Name.Equals("String"))
                    {
                        string key = reader.GetAttribute("key");
                        string val = reader.ReadElementString().Trim();

                        // Adds new keys and overwrites existing ones, so switching language
                        // replaces the strings of the previous load.
                        if (!Application.Current.Resources.Contains(key))
                        {
                            Application.Current.Resources.Add(key, val);
                        }
                        else
                        {
                            Application.Current.Resources[key] = val;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (reader != null)
                {
                    reader.Dispose();
                    reader = null;
                }
            }
        }

        private static void LoadXamlLanguageResource()
        {
            DictionaryEntry de;
            string strkey = string.Empty;
            string strVal = string.Empty;
            ResourceDictionary localResource = new ResourceDictionary();
            // Unlike the XML loader there is no fallback here; for flag "_ZH" the source is
            // "/CommonRegister;component/Resources/String_ZH.xaml", and a missing dictionary
            // throws out to InitLanguageResource's catch.
            localResource.Source = new Uri(string.Format("/CommonRegister;component/Resources/String{0}.xaml", GetCurrentLangugeFlag()), UriKind.Relative);

            IDictionaryEnumerator enumerator = localResource.GetEnumerator();
            while (enumerator.MoveNext())
            {
                object obj = enumerator.Current;
                // Each entry has its own try, so one failing entry does not stop the rest.
                try
                {
                    if (obj is DictionaryEntry)
                    {
                        de = (DictionaryEntry)obj;
                        // Every value is turned into text with ToString, so each entry lands in
                        // the application resources as a string.
                        strVal = de.Value.ToString();
                        strkey = de.Key.ToString();
                        if (!Application.Current.Resources.Contains(strkey))
                        {
                            Application.Current.Resources.Add(strkey, strVal);
                        }
                        else
                        {
                            Application.Current.Resources[strkey] = strVal;
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns the suffix used in the resource file names: a null culture, zh-CN and zh-TW
        /// (matched by their Windows three-letter names) give "_ZH"; any other culture gives its
        /// bare two-letter code, for example fr-FR gives "fr".
        /// </summary>
        internal static string GetCurrentLangugeFlag()
        {
            string lang = string.Empty;

            if (CurrentCulture == null)
            {
                lang = "_ZH";
            }
            else if (new CultureInfo("zh-CN").ThreeLetterWindowsLanguageName == CurrentCulture.ThreeLetterWindowsLanguageName)
            {
                lang = "_ZH";
            }
            else if (new CultureInfo("zh-TW").ThreeLetterWindowsLanguageName == CurrentCulture.ThreeLetterWindowsLanguageName)
            {
                lang = "_ZH";
            }
            else
            {
                lang = CurrentCulture.TwoLetterISOLanguageName;
            }
            return lang;
        }

        /// <summary>
        /// Unlike the file flag, this keeps the region for Chinese: null gives "zh", zh-TW gives
        /// "zh-tw", and de-DE gives "de"; the result is always lower case.
        /// </summary>
        internal static string GetCurrentCultureName()
        {
            string cultureName;

            if (CurrentCulture == null)
            {
                cultureName = "zh";
            }
            else if (CurrentCulture.TwoLetterISOLanguageName.Equals("zh", StringComparison.InvariantCultureIgnoreCase))
            {
                cultureName = CurrentCulture.Name;
            }
            else
            {
                cultureName = CurrentCulture.TwoLetterISOLanguageName;
            }

            return cultureName.ToLower();
        }

        internal static bool IsArabel
        {
            get
            {
                // True only when the language flag is "ar", that is for any culture whose
                // two-letter code is Arabic, such as ar-SA.
                return CurrentCulture != null && GetCurrentLangugeFlag() == "ar";
            }
        }

        /// <summary>
        /// Turns a color string into a brush. A blank color uses colorDefault, and an unparsable
        /// one such as "notacolor" falls back to colorDefault in the catch. If colorDefault itself
        /// cannot be parsed, the second conversion's exception reaches the caller. The cast holds
        /// because BrushConverter returns a SolidColorBrush for color strings such as "#456afd" or
        /// "Red".
        /// </summary>
        private static SolidColorBrush GetColorBrush(BrushConverter converter, string color, string colorDefault = "#000000")
        {
            try
            {
                if (string.IsNullOrWhiteSpace(color))
                {
                    color = colorDefault;
                }

                return (SolidColorBrush)converter.ConvertFromString(color);
            }
            catch
            {
                return (SolidColorBrush)converter.ConvertFromString(colorDefault);
            }
        }

        /// <summary>
        /// Runs in this order: language strings, ProductInfo.json, Common.xaml, colors and sizes
        /// from RegisterData.json, then browser emulation. Each file step catches its own errors so
        /// a bad file doesn't stop the later ones.
        /// </summary>
        internal static void Init()
        {
            if (_isInit)
            {
                return;
            }

            // Starts from the thread's current culture; a host can switch language later through
            // InitLanguageResource.
            InitLanguageResource(CultureInfo.CurrentCulture);

            try
            {
                // ProductInfo.json is looked up in the AppDomain base directory, and if it does
                // not exist the default ProductInfo stays.
                string productInfoFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProductInfo.json");
                if (File.Exists(productInfoFile))
                {
                    ProductInfo = ConvertHelper.DeserializeObject<ProductInfo>(File.ReadAllText(productInfoFile));
                    // When the file has no ProductName, the Product value is copied into it.
                    if (string.IsNullOrEmpty(ProductInfo.ProductName))
                    {
                        ProductInfo.ProductName = ProductInfo.Product;
                    }
                }
            }
            catch (Exception ex)
            {
                // A read or parse error is only logged, and ProductInfo keeps whatever value it
                // had.
                LogHelper.WriteLog("从ProductInfo.json载入产品信息出现错误：" + ex.Message);
            }

            #region  读取公共资源
            try
            {
                // Merged as a dictionary; keys written directly to Application.Current.Resources
                // later (colors, sizes, styles) are found by WPF before the same keys in merged
                // dictionaries.
                Uri resourceLocater = new Uri("/CommonRegister;component/Resources/Common.xaml", UriKind.RelativeOrAbsolute);
                Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary() { Source = resourceLocater });
            }
            catch (Exception ex)
            {
                LogHelper.WriteLog("读取公共资源异常：" + ex.Message);
            }
            #endregion

            DesignColorOrFont();
            Web.ExtendedWebBrowser.SetBrowserEmulation();

            // Set last, so if anything before it throws, _isInit stays false and a later Init call
            // runs every step again.
            _isInit = true;
        }

        private static void DesignColorOrFont()
        {
            double titleHeight;
            try
            {
                RegisterData data = null;
                try
                {
                    // RegisterData.json is looked up next to the entry assembly, not in the
                    // AppDomain base directory used for ProductInfo.json.
                    string file = Path.Combine(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), "RegisterData.json");
                    if (File.Exists(file))
                    {
                        using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                        {
                            using (StreamReader sr = new StreamReader(fs))
                            {
                                string json = sr.ReadToEnd();
                                // An empty file leaves data null, like a missing or unreadable
                                // one.
                                if (!string.IsNullOrEmpty(json))
                                {
                                    data = ConvertHelper.DeserializeObject<RegisterData>(json);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }

                // With no usable file a default RegisterData is used, so the fallback values below
                // apply.
                if (data == null)
                {
                    data = new RegisterData();
                }

                try
                {
                    BrushConverter brushConverter = new BrushConverter();

                    // Falls back to #456afd for the title bar, and TextBrush to the #000000
                    // default of GetColorBrush.
                    SetResource("TitleBackgroundBrush", GetColorBrush(brushConverter, data.TitleBackColor, "#456afd"));
                    SetResource("TextBrush", GetColorBrush(brushConverter, data.TextForeColor));
                    // TitleHeightPx is parsed as a plain number with the current culture: "32"
                    // gives 32, while a blank value or "32px" gives the default 28.
                    if (double.TryParse(data.TitleHeightPx, out titleHeight))
                    {
                        SetResource("TitleHeight", titleHeight);
                    }
                    else
                    {
                        SetResource("TitleHeight", 28d);
                    }

                    SetResource("FocusBorderBrush", GetColorBrush(brushConverter, data.ButtonBackColor, "#3f458d"));
                    SetResource("BuyButtonBrush", GetColorBrush(brushConverter, data.BuyButtonBackColor, "#3f458d"));
                    SetResource("LinkBrush", GetColorBrush(brushConverter, data.LinkForeColor, "#3CB0FD"));
                    // The color passed is always null, so ErrorBrush always starts as #FF0000;
                    // SetErrorBrush can change it.
                    SetResource("ErrorBrush", GetColorBrush(brushConverter, null, "#FF0000"));
                    double textFontSize;
                    // A missing or non-numeric TextFontSize gives 14.
                    if (!double.TryParse(data.TextFontSize, out textFontSize))
                    {
                        textFontSize = 14d;
                    }
                    SetResource("FontSize", textFontSize);
                    SetResource("CheckBoxAndAddImageColor", GetColorBrush(brushConverter, data.CheckBoxAndAddImageColor, "#929292"));
                    // Copied from the file, or from the default RegisterData; a later
                    // SetIsShowDeviceLimit call overrides it.
                    IsShowDeviceLimit = data.IsShowDeviceLimit;

                    // A blank IconPath keeps the built-in Decide.png path.
                    if (!string.IsNullOrWhiteSpace(data.IconPath))
                    {
                        IconPath = data.IconPath;
                    }
                }
                catch (Exception ex)
                {
                    WriteLog("处理Public_Rader/RegisterData.json错误：" + ex.Message);
                }
            }
            catch (Exception ex)
            {
                WriteLog("处理Public_Rader/RegisterData.json错误：" + ex.Message);
            }
        }

        /// <summary>
        /// Writes through the indexer, which adds or replaces the key, and swallows any error, for
        /// example when there is no Application.
        /// </summary>
        private static void SetResource(string resourceKey, object resourceValue)
        {
            try
            {
                Application.Current.Resources[resourceKey] = resourceValue;
            }
            catch { }
        }

        internal static void WriteLog(string log)
        {
            LogHelper.WriteLog("设置UI：" + log);
        }

        /// <summary>
        /// Used by the public setters: removes the key and sets it again between BeginInit and
        /// EndInit. It has no catch, so with no Application.Current the NullReferenceException
        /// reaches the caller.
        /// </summary>
        private static void ChangeResource(string resourceName, object resourceValue)
        {
            var resources = Application.Current.Resources;
            resources.BeginInit();
            if (resources.Contains(resourceName))
            {
                resources.Remove(resourceName);
            }
            resources[resourceName] = resourceValue;
            resources.EndInit();
        }

        /// <summary>
        /// Written by DesignColorOrFont and by SetIsShowDeviceLimit; whichever runs last wins.
        /// </summary>
        internal static bool IsShowDeviceLimit { get; private set; }

        /// <summary>
        /// “设备数量达到上限，请连接最少一台设备再登录”是否显示已点击的对象
        /// </summary>
        /// <param name="value"></param>
        public static void SetIsShowDeviceLimit(bool value)
        {
            IsShowDeviceLimit = value;
        }

        /// <summary>
        /// 设置CheckBox和“添加”的颜色
        /// </summary>
        /// <param name="value"></param>
        public static void SetCheckBoxAndAddImageColor(Brush value)
        {
            // Because the static constructor has already run, this replaces the color that
            // DesignColorOrFont read from RegisterData.json.
            ChangeResource("CheckBoxAndAddImageColor", value);
        }

        /// <summary>
        /// 设置申请账号按钮样式
        /// </summary>
        /// <param name="value">按钮样式</param>
        public static void SetRegisterButtonStyle(Style value)
        {
            // Writes the style into the top-level dictionary, which WPF searches before merged
            // dictionaries such as Common.xaml.
            ChangeResource("RegisterButtonStyle", value);
        }

        /// <summary>
        /// 设置购买按钮样式
        /// </summary>
        /// <param name="value">按钮样式</param>
        public static void SetBuyButtonStyle(Style value)
        {
            ChangeResource("BuyButtonStyle", value);
        }

        /// <summary>
        /// 设置购买按钮背景色
        /// </summary>
        /// <param name="value">按钮背景色</param>
        public static void SetBuyButtonBrush(Brush value)
        {
            // Replaces the BuyButtonBrush value set from RegisterData.json's BuyButtonBackColor.
            ChangeResource("BuyButtonBrush", value);
        }

        /// <summary>
        /// 设置底部按钮样式
        /// </summary>
        /// <param name="value">按钮样式</param>
        public static void SetBorderButtonStyle(Style value)
        {
            ChangeResource("BorderButtonStyle", value);
        }

        /// <summary>
        /// 设置消息框样式
        /// </summary>
        /// <param name="value">消息框样式</param>
        public static void SetMsgBoxStyle(Style value)
        {
            ChangeResource("MsgBoxStyle", value);
        }

        /// <summary>
        /// 设置错误颜色
        /// </summary>
        /// <param name="value">错误的颜色</param>
        public static void SetErrorBrush(Brush value)
        {
            // Replaces the fixed #FF0000 that DesignColorOrFont sets.
            ChangeResource("ErrorBrush", value);
        }

        /// <summary>
        /// 设置控件焦点边框颜色
        /// </summary>
        /// <param name="value">边框颜色</param>
        public static void SetFocusBorderBrush(Brush value)
        {
            ChangeResource("FocusBorderBrush", value);
        }

        /// <summary>
        /// 设置链接文本颜色
        /// </summary>
        /// <param name="value">链接颜色</param>
        public static void SetLinkBrush(Brush value)
        {
            ChangeResource("LinkBrush", value);
        }

        /// <summary>
        /// 设置文本颜色
        /// </summary>
        /// <param name="value">文本颜色</param>
        public static void SetTextBrush(Brush value)
        {
            ChangeResource("TextBrush", value);
        }

        /// <summary>
        /// 设置标题栏背景色
        /// </summary>
        /// <param name="value"></param>
        public static void SetTitleBackgroundBrush(Brush value)
        {
            ChangeResource("TitleBackgroundBrush", value);
        }

        /// <summary>
        /// 设置字体大小
        /// </summary>
        /// <param name="value"></param>
        public static void SetFontSize(double value)
        {
            // Replaces the TextFontSize value from RegisterData.json or its default of 14.
            ChangeResource("FontSize", value);
        }

        /// <summary>
        /// 设置标题栏高度
        /// </summary>
        /// <param name="value">标题栏高度</param>
        public static void SetTitleHeight(double value)
        {
            // Replaces the TitleHeightPx value from RegisterData.json or its default of 28.
            ChangeResource("TitleHeight", value);
        }

        /// <summary>
        /// 正常图片
        /// </summary>
        internal static string IconPath { get; private set; } = "/CommonRegister;component/Images/Decide.png";

        /// <summary>
        /// 设置正常图片
        /// </summary>
        /// <param name="imagePath"></param>
        public static void SetIconPath(string imagePath)
        {
            // Only the static property changes; unlike the brush setters, nothing is written to
            // the resources. It overrides any IconPath from RegisterData.json.
            IconPath = imagePath;
        }

        /// <summary>
        /// 错误图片
        /// </summary>
        internal static string ErrorImagePath { get; private set; } = "/CommonRegister;component/Images/HaveAError.png";

        /// <summary>
        /// 设置错误图片
        /// </summary>
        /// <param name="imagePath"></param>
        public static void SetErrorImagePath(string imagePath)
        {
            // ErrorImagePath and SmallErrorImagePath start with the same image but can be set
            // separately.
            ErrorImagePath = imagePath;
        }

        /// <summary>
        /// 小错误图片
        /// </summary>
        internal static string SmallErrorImagePath { get; private set; } = "/CommonRegister;component/Images/HaveAError.png";

        /// <summary>
        /// 设置小错误图片
        /// </summary>
        /// <param name="imagePath"></param>
        public static void SetSmallErrorImagePath(string imagePath)
        {
            SmallErrorImagePath = imagePath;
        }

        /// <summary>
        /// 小正常图片
        /// </summary>
        internal static string SuccessImagePath { get; private set; } = "/CommonRegister;component/Images/Success.png";

        /// <summary>
        /// 设置小成功图片
        /// </summary>
        /// <param name="imagePath"></param>
        public static void SetSuccessImagePath(string imagePath)
        {
            // Only the static property changes; unlike the brush setters, nothing is written to
            // the resources.
            SuccessImagePath = imagePath;
        }

        /// <summary>
        /// 窗口圆角
        /// </summary>
        internal static CornerRadius WindowCorner { get; private set; } = new CornerRadius(10);

        /// <summary>
        /// 窗口圆角
        /// </summary>
        /// <param name="corner"></param>
        public static void SetWindowCorner(CornerRadius corner)
        {
            // Defaults to a radius of 10 on all four corners.
            WindowCorner = corner;
        }

        /// <summary>
        /// 窗口阴影
        /// </summary>
        internal static Effect WindowShadow { get; private set; } = null;

        /// <summary>
        /// 窗口阴影
        /// </summary>
        /// <param name="effect"></param>
        public static void SetWindowShadow(Effect effect)
        {
            // Null by default, meaning no shadow effect is set unless a host provides one.
            WindowShadow = effect;
        }

        /// <summary>
        /// 窗口边框
        /// </summary>
        internal static Brush WindowBorderBrush { get; private set; } = new SolidColorBrush(Color.FromRgb(238, 238, 238));

        /// <summary>
        /// 窗口边框
        /// </summary>
        /// <param name="brush"></param>
        public static void SetWindowBorderBrush(Brush brush)
        {
            // Defaults to a light gray brush, RGB 238, 238, 238.
            WindowBorderBrush = brush;
        }

        /// <summary>
        /// 登录前
        /// </summary>
        internal static object LogonBanner { get; private set; } = null;

        /// <summary>
        /// 在登录界面要显示的广告图
        /// </summary>
        /// <param name="banner"></param>
        public static void SetLogonBanner(object banner)
        {
            // Stored as given with no type check; null by default.
            LogonBanner = banner;
        }

        /// <summary>
        /// 登录以前而非登录界面的Header广告
        /// </summary>
        internal static object NoLogonHeader { get; private set; } = null;

        /// <summary>
        /// 在登录界面要显示的header，顶部显示的广告图
        /// </summary>
        /// <param name="obj"></param>
        public static void SetNoLogonHeader(object obj)
        {
            // Stored as given with no type check; null by default.
            NoLogonHeader = obj;
        }

        /// <summary>
        /// 登录后
        /// </summary>
        internal static object LogonHeader { get; private set; } = null;

        /// <summary>
        /// 在登录成功后的广告
        /// </summary>
        /// <param name="obj"></param>
        public static void SetLogonHeader(object obj)
        {
            // Stored as given with no type check; null by default.
            LogonHeader = obj;
        }

        /// <summary>
        /// 设置窗口字体
        /// </summary>
        /// <param name="obj"></param>
        public static void SetFontFamily(FontFamily obj)
        {
            // Passing null makes later SetFontFamilyForWindow calls leave window fonts unchanged.
            _fontFamily = obj;
        }

        /// <summary>
        /// 设置窗口字体
        /// </summary>
        /// <param name="win"></param>
        internal static void SetFontFamilyForWindow(Window win)
        {
            // When no font was set, the window keeps its own or inherited font.
            if (_fontFamily != null)
            {
                win.FontFamily = _fontFamily;
            }
        }

        /// <summary>
        /// 登录成功后，是否显示默认界面
        /// </summary>
        public static bool IsShowDefaultViewAtLogonSuccess { get; protected set; } = true;

        /// <summary>
        /// 登录成功后，要执行的动作，比如桌面解锁
        /// </summary>
        public static Action LogonSuccessAction { get; protected set; } = null;

        /// <summary>
        /// 设置登录成功后，是否显示默认界面(logonSuccessAction是登录成功后要执行的动作，比如桌面解锁)
        /// </summary>
        /// <param name="isShowDefaultView"></param>
        /// <param name="logonSuccessAction">登录成功后，要执行的动作，比如桌面解锁</param>
        public static void SetLogonSuccess(bool isShowDefaultView, Action logonSuccessAction)
        {
            // Both values are set together, so passing a null action clears any action set
            // earlier.
            IsShowDefaultViewAtLogonSuccess = isShowDefaultView;
            LogonSuccessAction = logonSuccessAction;
        }
    }
}
