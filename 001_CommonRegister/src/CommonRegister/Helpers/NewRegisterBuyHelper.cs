/*
 * Manages registration, login and purchase flows from static members that share one LogonViewModel
 * and AccountInfoViewModel, both created in the static constructor. A purchase page opens in an
 * embedded browser window. When the page reports an order, a supplied register function runs in
 * the background and its result is sent back to the page and to analytics. If the window cannot be
 * shown, the same address opens in the external browser. Device checks, the logon and account
 * dialogs, and token-based account queries all read or update the LogonViewModel's ViewData, so
 * they depend on its current login state.
 */
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using CommonRegister.ViewModels.NewRegister;
using CommonRegister.Views.ViewControls;
using CommonRegister.Web;
using CommonRegister.Web.JSObj;
using DllWrapper.Register;
using DllWrapper.Weblog;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using System.Management;
using CommonRegister.Enums;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// All members are static, so any caller in the process shares one login state and one current
    /// register window.
    /// </summary>
    public class NewRegisterBuyHelper
    {
        /// <summary>
        /// Runs once, before the first use of any static member: it builds both view models, leaves
        /// both environment caches unset, and sets the domain constants before anything can read
        /// them.
        /// </summary>
        static NewRegisterBuyHelper()
        {
            LogonViewModel = new LogonViewModel();

            AccountInfoViewModel = new AccountInfoViewModel();

            _isTestEnv = null;

            _isStageEnv = null;

            OutsideDomain = "account.outside.example";
            CnDomain = "account.cn.example";

            _accountDomain = string.Empty;
            CustomAccountCenter = null;

            // Called here so resource lookups such as LogonBanner and CurrentCulture are ready
            // before any dialog in this class opens.
            ResourceDictionaryHelper.Init();

            // The local is never used; reading Instance only makes its getter run during static
            // initialization.
            RegisterInteractivHelper instance = RegisterInteractivHelper.Instance;
        }

        /// <summary>
        /// Shared by every logon, device and token method below; ViewData on it holds the
        /// registration flag, UserInfo and the last device-registration result.
        /// </summary>
        internal static readonly LogonViewModel LogonViewModel;
        internal static readonly AccountInfoViewModel AccountInfoViewModel;

        /// <summary>
        /// Set from outside this class; CloseRegisterWin closes whatever window it holds.
        /// </summary>
        static Window _currentRegisterWin;
        internal static Window CurrentRegisterWin
        {
            get { return _currentRegisterWin; }
            set { _currentRegisterWin = value; }
        }

        /// <summary>
        /// Reads the flag live from ViewData instead of caching it, so it follows each login or
        /// logout.
        /// </summary>
        public static bool IsRegisted
        {
            get
            {
                return LogonViewModel.ViewData.IsRegisted;
            }
        }
        /// <summary>
        /// Null means not yet computed. The first read fixes the result for the rest of the
        /// process, so edits to the config file after that are not seen.
        /// </summary>
        protected static bool? _isTestEnv;
        public static bool IsTestEnv
        {
            get
            {
                // Sets false before the check, so a missing file or any exception in the try still
                // leaves a cached false. Later reads return early from the else branch.
                if (_isTestEnv == null)
                {
                    _isTestEnv = false;
                }
                else
                {
                    return _isTestEnv.Value;
                }
                // File, version and encryption errors are all swallowed here, and the result stays
                // false.
                try
                {
                    string configpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dpprod.txt");

                    //配置文件存在
                    if (File.Exists(configpath))
                    {
                        string text = File.ReadAllText(configpath);
                        // True only when the whole file text exactly matches the encrypted
                        // FileVersion of CommonRegister.dll. Trailing whitespace or a newline in
                        // the file makes the comparison fail.
                        string version = ConvertHelper.AesEncrypt(FileVersionInfo.GetVersionInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CommonRegister.dll")).FileVersion, "AES_KEY_PLACEHOLDER", "AES_IV_PLACEHOLDER");
                        if (text == version)
                        {
                            _isTestEnv = true;
                        }
                    }
                }
                catch { }
                // Becomes true only through the assignment above; every other path returns the
                // false set before the try.
                return _isTestEnv.Value;

            }
        }

        /// <summary>
        /// Cached in the same way as _isTestEnv and read from the same file, but compared against a
        /// different expected string.
        /// </summary>
        protected static bool? _isStageEnv;
        internal static bool IsStageEnv
        {
            get
            {
                if (_isStageEnv == null)
                {
                    _isStageEnv = false;
                }
                else
                {
                    return _isStageEnv.Value;
                }
                try
                {
                    string configpath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dpprod.txt");

                    //配置文件存在
                    if (File.Exists(configpath))
                    {
                        string text = File.ReadAllText(configpath);
                        // Same encrypted version string as in IsTestEnv with a suffix appended.
                        // The file text has to equal this longer string for the stage result.
                        string version = ConvertHelper.AesEncrypt(FileVersionInfo.GetVersionInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CommonRegister.dll")).FileVersion, "AES_KEY_PLACEHOLDER", "AES_IV_PLACEHOLDER") + "STAGE_SUFFIX_PLACEHOLDER";
                        if (text == version)
                        {
                            _isStageEnv = true;
                        }
                    }
                }
                catch { }
                return _isStageEnv.Value;

            }
        }

        public static readonly string OutsideDomain;

        public static readonly string CnDomain;
        /// <summary>
        /// 账号系统地址
        /// </summary>
        protected static string _accountDomain ;
        /// <summary>
        /// Test is checked first, so when both checks are true the test address wins. The setter's
        /// value is returned only when neither environment matches.
        /// </summary>
        public static string AccountDomain
        {
            get
            {
                if (IsTestEnv)
                {
                    //测试地址
                    return "account.test.example";
                }
                else if (IsStageEnv)
                {
                    return "account.stage.example";
                }
                return _accountDomain;
            }
            set
            {
                _accountDomain = value;
            }
        }


        /// <summary>
        /// Null until a login fills ViewData.UserInfo. IsExceedDeviceLimit treats null as not
        /// logged in.
        /// </summary>
        public static LogonResponseData UserInfo
        {
            get
            {
                return LogonViewModel.ViewData.UserInfo;
            }
        }

        /// <summary>
        /// Delegates to the view model, which holds the login state that the other members read.
        /// </summary>
        public static void AutoLogon()
        {
            LogonViewModel.AutoLogon();
        }


        /// <summary>
        /// Opens url in a BrowserView and wires page callbacks. registerFun gets the email and code
        /// from the page's order info, and checkRegister runs with owner only after a successful
        /// registration. If any step up to the end of the dialog throws, the url opens in the
        /// external browser instead.
        /// </summary>
        private static void ShowBrowser(string url, Window owner,
            double webHeight, Func<string, string, bool> registerFun, Action<Window> checkRegister = null)
        {
            // Becomes false only in the outer catch, which sends control to the fallback path
            // below.
            bool succ = true;
            try
            {
                BrowserViewBase win = null;
                ExtendedWebBrowser.SetBrowserEmulation();

                LogHelper.WriteLog("打开购买页面：" + url);

                // The script object receives the page's calls. The handlers must be assigned
                // before OpenUrl so page events find them in place.
                var obj = new BuyObjForScript();
                win = new BrowserView(obj, webHeight);
                //注册webbrowser到对象
                obj.ActionGetOrderInfo = s =>
                {
                    // Deserialized on the thread that raised the page callback. The try inside the
                    // task does not cover this call.
                    var orderinfo = ConvertHelper.DeserializeObject<OrderInfoJson>(s);
                    // Runs registration off the calling thread. Exceptions inside the task are
                    // logged only, and then the page gets no result.
                    Task.Factory.StartNew(() =>
                    {
                        try
                        {
                            LogHelper.WriteLog("获取订单信息");
                            // Example: on success, the state-changed, navigation and analytics
                            // actions fire, then checkRegister(owner). On failure, only the
                            // WEB_BUY_ERROR analytics event is sent.
                            bool ret = registerFun(orderinfo.Email, orderinfo.Code);
                            LogHelper.WriteLog(string.Format("注册结果：{0}", ret));
                            if (ret)
                            {
                                CommonUrlAction.OnRegisterStateChanged(RegisterResult.RegisterSuccess, null);
                                CommonUrlAction.OnRegisterSuccessNaviWebUrl();
                                CommonUrlAction.OnGACollect(GaCategory.系统.ToString(), "跳转购买网页", "");
                                checkRegister?.Invoke(owner);
                            }
                            else
                            {
                                CommonUrlAction.OnGACollect(GaCategory.系统.ToString(), "WEB_BUY_ERROR", EnumGAActionSucc.orderinfo_process.ToString());
                            }
                            // The page is told the result in both cases, so it can show success or
                            // failure.
                            win.InvokeScript(ScriptMethods.登录注册结果, ret);
                        }
                        catch (Exception ex)
                        {
                            LogHelper.WriteExceptionLog("调用获取信息方法错误", ex);
                        }
                    });
                };

                #region GA收集事件
                //打开协议地址
                obj.ActionGetAgreementUrl = agreementUrl =>
                {
                    CommonUrlAction.OnOpenBrowser(agreementUrl);
                };

                //在页面点击购买
                win.ActionGABuy = () =>
                {
                    CommonUrlAction.OnGACollect(GaCategory.系统.ToString(), "网页点击购买", "");
                };

                //在页面点击支持
                win.ActionGASupport = () =>
                {
                    CommonUrlAction.OnGACollect(GaCategory.系统.ToString(), "网页点击支持", "");
                };
                #endregion

                // Loads the page before the dialog is shown. The open event is sent right after.
                win.OpenUrl(url);
                CommonUrlAction.OnGACollect(GaCategory.系统.ToString(), "打开购买网页", "");
                // The close event on the next line is sent only after ShowNoTransparencyDialog
                // returns.
                DialogHelper.ShowNoTransparencyDialog(win, 675, "选择购买", null);
                CommonUrlAction.OnGACollect(GaCategory.系统.ToString(), "关闭购买网页", "");
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("打开购买窗口错误", ex);
                succ = false;
            }

            // Fallback path: first sends the processor description and OS bitness to analytics,
            // then opens the same url in the external browser.
            if (!succ)
            {
                //如果上面没有成功打开，直接在浏览器打开
                try
                {
                    // Any WMI failure goes to the catch below, which sends the same event with an
                    // empty label.
                    using var processorClass = new ManagementClass("Win32_Processor");
                    using var instances = processorClass.GetInstances();
                    var cpuInfo = string.Empty;
                    // Each pass overwrites cpuInfo, so with several processors only the last
                    // Version is kept. A null Version gives null here.
                    foreach (var processor in instances)
                    {
                        cpuInfo = ((ManagementObject) processor)?["Version"]?.ToString();
                    }

                    // Appending to a null string yields just the suffix. For example, a null
                    // Version on a 64-bit OS gives "，64位".
                    if (Environment.Is64BitOperatingSystem)
                    {
                        cpuInfo += "，64位";
                    }
                    else
                    {
                        cpuInfo += "，32位";
                    }
                    
                    CommonUrlAction.OnGACollect(GaCategory.系统.ToString(), EnumGAActionSucc.WEB_BROWSER_ERROR.ToString(), cpuInfo);
                }
                catch
                {
                    CommonUrlAction.OnGACollect(GaCategory.系统.ToString(), EnumGAActionSucc.WEB_BROWSER_ERROR.ToString(), "");
                }
                // Runs whether or not the WMI query succeeded.
                CommonUrlAction.OnOpenBrowser(url);
            }
        }

        /// <summary>
        /// True only when LogonOnBuyCN returns exactly 0; any other code counts as failure.
        /// </summary>
        public static bool AotoRegisterAccountSystem(string email, string code)
        {
            var reslogon = (LogonViewModel.LogonOnBuyCN(email, code) == 0);

            return reslogon;
        }

        /// <summary>
        /// 新购买页面： 使用购买地址接口获取url
        /// </summary>
        public static void ShowCNBuy(string url, Window owner, bool isNewAccountSystem = false, double webHeight = 477)
        {
            // Finds the first line of this ini file that has text between its last "=" and its
            // last "/", and appends that text to url as a query parameter. Nothing is appended if
            // the file is missing or no line qualifies.
            var path = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Config/translatorStrings.ini");
            if (File.Exists(path))
            {
                var lines = File.ReadAllLines(path, Encoding.UTF8);
                string parameter = "";

                for (int i = 0; i < lines.Length; i++)
                {
                    var line = lines[i];
                    // Both searches use the last occurrence. Example: "a=b/" gives beg 1 and end
                    // 3.
                    var beg = line.LastIndexOf("=");
                    var end = line.LastIndexOf(@"/");

                    if (beg == -1)
                    {
                        continue;
                    }
                    if (end == -1)
                    {
                        continue;
                    }
                    if (end <= beg)
                    {
                        continue;
                    }
                    // Continuing the example, Substring(2, 1) yields "b".
                    parameter = line.Substring(beg + 1, end - beg - 1);
                    if (string.IsNullOrWhiteSpace(parameter))
                    {
                        continue;
                    }
                    // Example: url "buy" becomes "buy?b", and url "buy?x=1" becomes "buy?x=1&b".
                    if (url.IndexOf("?") == -1)
                    {
                        url = url + "?" + parameter;
                    }
                    else
                    {
                        url = url + "&" + parameter;
                    }
                    // Only the first qualifying line is used; any later lines are ignored.
                    break;
                }
            }

            // The new account system registers through a LogonOnBuyCN login and does no follow-up
            // check. The other path registers through the weblog helper, then runs
            // AutoCheckRegisterState on the owner window.
            if (isNewAccountSystem)
            {
                ShowBrowser(url, owner,webHeight, AotoRegisterAccountSystem);
                return;
            }
            ShowBrowser(url, owner,webHeight, WeblogHelper.Instance().Register,
                window => RegisterHelper.AutoCheckRegisterState(ResourceDictionaryHelper.CurrentCulture, ResourceDictionaryHelper.ProductInfo.ProductName, window));

        }

        /// <summary>
        /// 弹出注册窗体
        /// </summary>
        public static void ShowRegister()
        {
            // Not registered opens the logon view. Otherwise a custom account center, if set,
            // takes priority over the built-in account view.
            if (!IsRegisted)
            {
                ShowLogonView();
            }
            else if (CustomAccountCenter != null)
            {
                // The custom handler gets ShowLogonView as a callback, so it can fall back to the
                // logon dialog.
                CustomAccountCenter(ShowLogonView);
            }
            else
            {
                ShowAccountCenterView();
            }
        }

        /// <summary>
        /// 弹出注册窗体
        /// </summary>
        public static void ShowRegister(string mail, string code)
        {
            if (IsRegisted)
            {
                ShowAccountCenterView();
                return;
            }
            // The taller dialog leaves room for the logon banner. Without a banner it is 500 high.
            double height = (ResourceDictionaryHelper.LogonBanner != null) ? 700 : 500;
            DialogHelper.ShowSingtonDialog(new LogonView(mail, code), height, "");
        }


        internal static void ShowLogonView()
        {
            double height = (ResourceDictionaryHelper.LogonBanner != null) ? 700 : 500;
            DialogHelper.ShowSingtonDialog(new LogonView(), height, "");
        }

        internal static void ShowAccountCenterView()
        {
            DialogHelper.ShowSingtonDialog(new AccountView(), 700, "");
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        public static void CloseRegisterWin()
        {
            // Exceptions from closing the window are swallowed. A null window does nothing.
            try
            {
                CurrentRegisterWin?.Close();
            }
            catch
            { }
        }
        /// <summary>
        /// 设备id数量是否超限
        /// </summary>
        /// <returns></returns>
        public static bool IsExceedDeviceLimit(string[] deviceids)
        {
            //如果没有登录，认为超限
            if (UserInfo == null)
            {
                // With no user info there is no account to check devices against, so the limit
                // counts as exceeded.
                return true;
            }

            // Fetched fresh on each call, through the same view model as the registration below.
            string[] ownedDeviceids = LogonViewModel.QueryDevices();

            // Keeps only the ids the account does not own yet. Example: {A, B} against owned {A}
            // leaves {B}.
            string[] unionData = deviceids.Except(ownedDeviceids).ToArray();

            if (unionData == null || unionData.Length <= 0)
            {
                return false;
            }
            // Registers only the missing ids. Any nonzero return counts as exceeding the limit,
            // and an empty difference returns false without registering anything.
            var ret = LogonViewModel.RegisterDevices(unionData);

            return ret != 0;
        }

        /// <summary>
        /// 判断设备id是否已经属于该账户
        /// </summary>
        /// <param name="deviceid"></param>
        /// <returns></returns>
        public static bool ExistDeviceID(string deviceid)
        {
            // Exact, case-sensitive string match against the fetched list.
            var data = LogonViewModel.QueryDevices();

            var ret = false;
            if (data.Contains(deviceid))
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 判断设备id是否已经属于该账户
        /// </summary>
        /// <param name="devices"></param>
        /// <returns></returns>
        public static bool ExistDevicesID(string[] devices)
        {
            bool ret;
            var ownedDeviceids = LogonViewModel.QueryDevices();
            // An account that owns no devices always gives false, even when devices is empty.
            if (ownedDeviceids.Count() == 0)
                ret = false;
            else
            {
                // True only when every given id is already owned. An empty devices array with a
                // non-empty owned list gives true.
                var unionData = devices.Except(ownedDeviceids).ToArray();
                if (unionData.Count() == 0)
                    ret = true;
                else
                    ret = false;
            }
            return ret;
        }

        public static void ShowDeviceLimitDialog()
        {
            // Result code stored by the last device registration. A 0 is shown as the device-limit
            // case.
            var ret = LogonViewModel.ViewData.RegisterDeviceResult;
            LogHelper.WriteLog(string.Format("设备限制提示 RetType:{0},Ret:{1}", (EnumResultType)ret, ret));

            if (ret == 0)
            {
                ret = 200016;

            }
            var title = "";
            var message = ViewHelper.GetResource("EBCMailCodeErrorMessageString");
            var buttonText = "";
            // 200016 is the device-limit case, per the comment below; it gets its own title,
            // message and a buy button. 200006 changes only the title. Any other code keeps the
            // default message with a generic logon-error title.
            if (ret == 200016)
            {
                //设备数量超限
                title = ViewHelper.GetResource("DeviceLimitString");
                buttonText = ViewHelper.GetResource("BuyString");
                message = ViewHelper.GetResource("EBCDeviceLimitMessageString");
            }
            else if (ret == 200006)
            {
                title = ViewHelper.GetResource("LogonMailCodeErrorString");
            }
            else
            {
                title = ViewHelper.GetResource("LogonErrorString");
            }

            var dialog = new MessageBoxView(title, message, buttonText);
            DialogHelper.ShowDialog(dialog, 522, "", null);

            // The follow-up depends on the same code. In the device-limit case, false reopens the
            // logon view, true starts an official purchase, and a null DialogResult does nothing.
            if (ret == 200016)
            {
                CommonUrlAction.OnGACollect("devicelimitdialog", "show", "");
                // Compared against false and true, so a dialog closed without a result does
                // nothing.
                if (false == dialog.DialogResult)
                {
                    CommonUrlAction.OnGACollect("devicelimitdialog", "cancel", "");
                    ShowLogonView();
                }
                else if (true == dialog.DialogResult)
                {
                    CommonUrlAction.OnGACollect("devicelimitdialog", "buy", "");
                    CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.Logon);
                }
            }
            else if (ret == 200006)
            {
                CommonUrlAction.OnGACollect("mailcodeerrordialog", "show", "");
                if (true == dialog.DialogResult)
                {
                    CommonUrlAction.OnGACollect("mailcodeerrordialog", "logon", "");
                }
            }
            else
            {
                if (true == dialog.DialogResult)
                {
                    ShowLogonView();
                }
            }

        }
        /// <summary>
        /// 检测首页是否弹窗
        /// </summary>
        /// <returns></returns>
        public static WebPage CheckWebPageUrlOnStart()
        {
            return WeblogHelper.Instance().CheckWebPageUrlOnStart();
        }

        /// <summary>
        /// When set, ShowRegister calls it for registered users instead of opening AccountView.
        /// </summary>
        public static Action<Action> CustomAccountCenter { get; set; }

        public static LogonResponseData RefreshAuth(string token)
        {
            // All three guards return null when no user is logged in, so the token request is
            // never sent.
            if (LogonViewModel == null)
            {
                return null;
            }
            if (LogonViewModel.ViewData == null)
            {
                return null;
            }
            if (LogonViewModel.ViewData.UserInfo == null)
            {
                return null;
            }

            LogonResponseData res = null;
            // res holds the response only if the callback has run by the time GetInfo returns;
            // otherwise null is returned.
            HttpClientHelper.GetInfo<LogonResponseData>(token, AccountApi.RefreshAuthApi, null, responsejson =>
            {
                res = responsejson;
                if (responsejson == null)
                {
                    return;
                }
                //授权发生变化
                try
                {
                    // Copies just the auth field into the current UserInfo when it differs. A null
                    // current auth makes Equals throw, and the empty catch absorbs that.
                    if (!(LogonViewModel.ViewData.UserInfo.auth.Equals(responsejson.auth)))
                    {
                        LogonViewModel.ViewData.UserInfo.auth = responsejson.auth;
                    }
                }
                catch
                {
                }
            });
            return res;
        }

        public static AccountOrdersResponseData Orders(string token)
        {
            if (LogonViewModel == null)
            {
                return null;
            }
            if (LogonViewModel.ViewData == null)
            {
                return null;
            }
            if (LogonViewModel.ViewData.UserInfo == null)
            {
                return null;
            }
            AccountOrdersResponseData res = null;
            // Same null guards and callback-captured result as RefreshAuth, but nothing in
            // ViewData is changed.
            HttpClientHelper.GetInfo<AccountOrdersResponseData>(token, AccountApi.OrdersApi, null, responsejson =>
            {
                res = responsejson;
            });
            return res;
        }

        public static AccountPermissionsResponseData ProductsPermissions(string token)
        {
            if (LogonViewModel == null)
            {
                return null;
            }
            if (LogonViewModel.ViewData == null)
            {
                return null;
            }
            if (LogonViewModel.ViewData.UserInfo == null)
            {
                return null;
            }
            AccountPermissionsResponseData res = null;
            // Same pattern as Orders, against the permissions endpoint. The response is only
            // returned, never stored.
            HttpClientHelper.GetInfo<AccountPermissionsResponseData>(token, AccountApi.ProductsPermissionsApi, null, responsejson =>
            {
                res = responsejson;
            });
            return res;
        }
    }
}
