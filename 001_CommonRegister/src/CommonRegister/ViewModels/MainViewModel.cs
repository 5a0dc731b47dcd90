/*
 * MainViewModel is a single shared WPF view model for the registration window. Its bindable
 * properties raise change notifications using names from MagicStringProvider, and its commands
 * wrap private handlers. Register checks the trimmed email and code against regexes and calls
 * WeblogIntf.Register. It then starts a background task that either subscribes RegisterEvent to
 * CheckRegisterValidEvent and asks for a validity check, or, in local mode, calls RegisterEvent
 * directly with 0. RegisterEvent refreshes InfoModel through GetRegisterInfo, reports the result
 * to CommonUrlAction, and then sets RgState and error text on the UI thread, but only when
 * IsHasClickRegister is set. SetRegisterState and SetUnRegisterState switch the inputs and buttons
 * between the registered and unregistered layouts.
 */
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Views;
using DllWrapper.Weblog;
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using TS.MvvmLight;
using DllWrapper.Register;
using System.Text.RegularExpressions;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Management;
using System.Threading.Tasks;
using System.Windows.Media;
using System.Windows.Media.Imaging;

using System.IO;
using Newtonsoft.Json;
using System.Net.Http;
using System.Globalization;

namespace CommonRegister.ViewModels
{
    /// <summary>
    /// Derives from BindBase, which supplies the RaisePropertyChanged calls that every notifying
    /// property setter below uses.
    /// </summary>
    internal class MainViewModel : BindBase
    {
        /// <summary>
        /// Shared lock that serialises the first creation of the single instance.
        /// </summary>
        private static object _lockObj = new object();
        private static MainViewModel _instance;

        /// <summary>
        /// Double-checked locking: the unlocked null test skips the lock once the instance exists,
        /// and the second test inside the lock stops two threads that both saw null from each
        /// creating an instance.
        /// </summary>
        public static MainViewModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (_lockObj)
                    {
                        if (_instance == null)
                        {
                            _instance = new MainViewModel();
                        }
                    }
                }
                return _instance;
            }
        }

        #region 属性

        private System.Windows.Media.ImageSource _imgSource;
        public System.Windows.Media.ImageSource ImgSource
        {
            get { return _imgSource; }
            set
            {
                _imgSource = value;
                RaisePropertyChanged(MagicStringProvider.PropertyImgSource);
            }
        }

        /// <summary>
        /// When true, Register skips the WeblogIntf validity check and calls RegisterEvent directly
        /// with 0, and RegisterEvent's success branch skips navigating to the web page.
        /// </summary>
        private bool _localModel = false;
        public bool LocalModel
        {
            get
            {
                return _localModel;
            }
            set
            {
                _localModel = value;
                RaisePropertyChanged(MagicStringProvider.PropertyLocalModel);
            }
        }

        /// <summary>
        /// Resets only the input flags and the click marker; RgState, the entered text and button
        /// visibility are left as they are.
        /// </summary>
        internal void Reset()
        {
            IsHasClickRegister = false;
            IsEmailAddressEnable = true;
            IsEmailAddressError = false;
            IsRegisterCodeError = false;
            IsRgCodeEnable = true;
        }
        /// <summary>
        /// 发生系统错误的图片
        /// </summary>
        private System.Windows.Media.ImageSource _imgErrorSource;
        /// <summary>
        /// 发生系统错误的图片
        /// </summary>
        public System.Windows.Media.ImageSource ImgErrorSource
        {
            get { return _imgErrorSource; }
            set
            {
                _imgErrorSource = value;
                RaisePropertyChanged(MagicStringProvider.PropertyImgErrorSource);
            }
        }

        private ImageSource _imgSmallErrorSource;
        public ImageSource ImgSmallErrorSource
        {
            get { return _imgSmallErrorSource; }
            set { _imgSmallErrorSource = value; RaisePropertyChanged(MagicStringProvider.PropertyImgSmallErrorSource); }
        }

        private ImageSource _imgSuccessSource;
        public ImageSource ImgSuccessSource
        {
            get { return _imgSuccessSource; }
            set { _imgSuccessSource = value; RaisePropertyChanged(MagicStringProvider.PropertyImgSuccessSource); }
        }

        private string _productName;
        public string ProductName
        {
            get { return _productName; }
            set
            {
                _productName = value;
                RaisePropertyChanged(MagicStringProvider.PropertyProductName);
            }
        }

        private string _emailAddress;
        public string EmailAddress
        {
            get { return _emailAddress; }
            set
            {
                _emailAddress = value;
                RaisePropertyChanged(MagicStringProvider.PropertyEmailAddress);
            }
        }

        private string _registerCode;
        public string RegisterCode
        {
            get { return _registerCode; }
            set
            {
                _registerCode = value;
                RaisePropertyChanged(MagicStringProvider.PropertyRegisterCode);
            }
        }
        /// <summary>
        /// Made visible by Register when either regex check fails or WeblogIntf.Register returns
        /// false, and collapsed again once a check passes.
        /// </summary>
        private System.Windows.Visibility _rgErrorVisible;
        public System.Windows.Visibility RgErrorVisible
        {
            get { return _rgErrorVisible; }
            set
            {
                _rgErrorVisible = value;
                RaisePropertyChanged(MagicStringProvider.PropertyRgErrorVisible);
            }
        }


        private bool _isEmailAddressError;

        public bool IsEmailAddressError
        {
            get { return _isEmailAddressError; }
            set
            {
                _isEmailAddressError = value;
                RaisePropertyChanged(MagicStringProvider.PropertyIsEmailAddressError);
            }
        }

        private bool _isRegisterCodeError;

        public bool IsRegisterCodeError
        {
            get { return _isRegisterCodeError; }
            set
            {
                _isRegisterCodeError = value;
                RaisePropertyChanged(MagicStringProvider.PropertyIsRegisterCodeError);
            }
        }

        private System.Windows.Visibility _isUnRgVisible;

        /// <summary>
        /// 取消注册按钮的Visibility
        /// </summary>
        public System.Windows.Visibility IsUnRgVisible
        {
            get { return _isUnRgVisible; }
            set
            {
                _isUnRgVisible = value;
                RaisePropertyChanged(MagicStringProvider.PropertyIsUnRgVisible);
            }
        }

        private System.Windows.Visibility _isRgBtnVisible;
        /// <summary>
        ///  注册按钮的visibility
        /// </summary>
        public System.Windows.Visibility IsRgBtnVisible
        {
            get { return _isRgBtnVisible; }
            set
            {
                _isRgBtnVisible = value;
                RaisePropertyChanged(MagicStringProvider.PropertyIsRgBtnVisible);
            }
        }

        private System.Globalization.CultureInfo _currentLanguage;
        public System.Globalization.CultureInfo CurrentLanguage
        {
            get { return _currentLanguage; }
            set { _currentLanguage = value; RaisePropertyChanged(MagicStringProvider.PropertyCurrentLanguage); }
        }

        /// <summary>
        /// Backing field for RgState; CloseBtnVisibility reads it directly.
        /// </summary>
        private CommonRegister.HelpersInternal.RegisterState _rgState;
        /// <summary>
        /// 注册状态
        /// </summary>
        public CommonRegister.HelpersInternal.RegisterState RgState
        {
            get { return _rgState; }
            // Also raises CloseBtnVisibility, because that property has no field of its own and is
            // recomputed from RgState on every read.
            set
            {
                _rgState = value;
                RaisePropertyChanged(MagicStringProvider.PropertyRgState);
                RaisePropertyChanged(MagicStringProvider.PropertyCloseBtnVisibility);
            }
        }

        private AutoCheckRgState _autoRgState;

        public AutoCheckRgState AutoRgState
        {
            get { return _autoRgState; }
            set
            {
                _autoRgState = value;
                RaisePropertyChanged(MagicStringProvider.PropertyAutoRgState);
            }
        }

        private bool _isEmailAddressEnable;
        /// <summary>
        /// 邮箱文本是否可修改
        /// </summary>
        public bool IsEmailAddressEnable
        {
            get { return _isEmailAddressEnable; }
            set
            {
                _isEmailAddressEnable = value;
                RaisePropertyChanged(MagicStringProvider.PropertyIsEmailAddressEnable);
            }
        }

        private bool _isRgCodeEnable;
        /// <summary>
        /// 注册码文本框是否可修改
        /// </summary>
        public bool IsRgCodeEnable
        {
            get { return _isRgCodeEnable; }
            set
            {
                _isRgCodeEnable = value;
                RaisePropertyChanged(MagicStringProvider.PropertyIsRgCodeEnable);
            }
        }

        private RegisterInfoModel _infoModel = new RegisterInfoModel();
        /// <summary>
        /// 注册信息Model
        /// </summary>
        public RegisterInfoModel InfoModel
        {
            get { return _infoModel; }
            set
            {
                _infoModel = value; RaisePropertyChanged(MagicStringProvider.PropertyInfoModel);
            }
        }

        private string _registerErrorInfo;

        public string RegisterErrorInfo
        {
            get { return _registerErrorInfo; }
            set
            {
                _registerErrorInfo = value;
                RaisePropertyChanged(MagicStringProvider.PropertyRegisterErrorInfo);
            }
        }

        private string _welcomeString;
        public string WelcomeString
        {
            get { return _welcomeString; }
            set { _welcomeString = value; RaisePropertyChanged(MagicStringProvider.PropertyWelcomeString); }
        }


        /// <summary>
        /// Collapsed only while RgState is IsRegisting, so the window cannot be closed while a
        /// registration check is pending; visible in every other state.
        /// </summary>
        public System.Windows.Visibility CloseBtnVisibility
        {
            get
            {
                if (_rgState == RegisterState.IsRegisting)
                    return System.Windows.Visibility.Collapsed;
                return System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Set to true by Register just before it starts the background check; RegisterEvent
        /// changes RgState only while this is true and clears it at the end. It raises no change
        /// notification.
        /// </summary>
        private bool _hasClickRegister = false;

        public bool IsHasClickRegister
        {
            get { return _hasClickRegister; }
            set { _hasClickRegister = value; }
        }

        /// <summary>
        /// Trimmed address captured when Register succeeds locally; result case 7 in RegisterEvent
        /// copies it into InfoModel.RegisterEmail.
        /// </summary>
        private string _initEmailAddress;

        public string InitEmailAddress
        {
            get { return _initEmailAddress; }
            set { _initEmailAddress = value; }
        }

        private string initRegisterCode;
        public string InitRegisterCode
        {

            get { return initRegisterCode; }
            set { initRegisterCode = value; }
        }

        #endregion

        #region  命令
        /// <summary>
        /// Each command is created on first access and then reused, so bindings always receive the
        /// same instance.
        /// </summary>
        private VMCommand _registerCommand;
        public VMCommand RegisterCommand
        {
            get
            {
                if (this._registerCommand == null)
                {
                    this._registerCommand = new VMCommand(Register);
                }
                return this._registerCommand;
            }
        }

        /// <summary>
        /// Checks the email first and then the code, stopping at the first failure. Only when both
        /// pass and WeblogIntf.Register returns true does it enter the registering state and start
        /// the background check.
        /// </summary>
        private void Register(object para)
        {
            // Only space characters are removed from both ends; other whitespace stays and will
            // fail the regexes.
            string emailAddress = EmailAddress.TrimStart(' ').TrimEnd(' ');
            string registerCode = RegisterCode.TrimStart(' ').TrimEnd(' ');
            var emailRegexSuccess = Regex.IsMatch(emailAddress, @"^([\w-]+\.)*?[\w-]+@[\w-]+\.([\w-]+\.)*?[\w]+$", RegexOptions.IgnoreCase);

            // Four groups of four letters or digits joined by hyphens, for example
            // "AB12-CD34-EF56-GH78" (19 characters); missing hyphens or extra characters fail.
            var ss = Regex.IsMatch(registerCode, @"^[A-Za-z0-9]{4}(?:-[A-Za-z0-9]{4}){3}$", RegexOptions.IgnoreCase);

            // If the email fails, IsRegisterCodeError keeps whatever value it had, because the
            // method returns before the code is checked.
            if (!emailRegexSuccess)
            {
                IsEmailAddressError = true;
                RgErrorVisible = Visibility.Visible;
                return;
            }
            else
                IsEmailAddressError = false;

            RgErrorVisible = Visibility.Collapsed;
            if (!ss)
            {
                IsRegisterCodeError = true;
                RgErrorVisible = Visibility.Visible;
                return;
            }
            else
                IsRegisterCodeError = false;

            RgErrorVisible = Visibility.Collapsed;

            // If this returns false, the error panel shows RegisterText9 joined to
            // Label_RegisterErrorTip, formatted with ProductName. RgState is left unchanged and
            // IsHasClickRegister stays false.
            var isSuccessRegister = WeblogIntf.Instance().Register(emailAddress, registerCode);
            if (!isSuccessRegister)
            {
                RgErrorVisible = Visibility.Visible;
                RegisterErrorInfo = Application.Current.TryFindResource("RegisterText9").ToString() + "；" + string.Format(Application.Current.TryFindResource("Label_RegisterErrorTip").ToString(),
                        Application.Current.Resources["ProductName"]);
                return;
            }

            // The trimmed values are stored before the state changes so that RegisterEvent can use
            // them later. Setting IsRegisting also hides the close button.
            InitEmailAddress = emailAddress;
            InitRegisterCode = registerCode;
            RgState = RegisterState.IsRegisting;

            // Must be set before the task starts, because RegisterEvent reads this flag to decide
            // whether to update the UI.
            IsHasClickRegister = true;

            // The check runs off the UI thread. RegisterEvent then marshals its property changes
            // back through the dispatcher.
            Task.Factory.StartNew(() =>
                {
                    if (!this.LocalModel)
                    {
                        // Removing before adding keeps at most one subscription of this handler,
                        // even after repeated clicks. Delegates with the same target and method
                        // compare equal, so the freshly created delegate removes the earlier one.
                        WeblogIntf.Instance().CheckRegisterValidEvent -= new CheckRegisterValidEventHandler(RegisterEvent);
                        WeblogIntf.Instance().CheckRegisterValidEvent += new CheckRegisterValidEventHandler(RegisterEvent);
                        // RegisterEvent runs when WeblogIntf raises CheckRegisterValidEvent, not
                        // as a return value of this call.
                        WeblogIntf.Instance().CheckRegisterInfoValid(true);
                    }
                    else
                    {
                        // Local mode skips the network check: passing 0 takes the success branch
                        // of RegisterEvent.
                        RegisterEvent(this, 0);
                    }
                });
        }


        private VMCommand _unRgCommand;
        public VMCommand UnRgCommand
        {
            get
            {
                if (this._unRgCommand == null)
                {
                    this._unRgCommand = new VMCommand(UnRegister);
                }
                return _unRgCommand;
            }
        }
        /// <summary>
        /// Clears the stored registration, empties and unlocks the inputs, and then notifies
        /// CommonUrlAction. RgState and InfoModel are not changed here.
        /// </summary>
        private void UnRegister(object para)
        {
            WeblogIntf.Instance().RemoveRegisterInfo();
            SetUnRegisterState();
            CommonUrlAction.OnUnRegisterSuccess();
        }


        private VMCommand _purchaseCommand;
        public VMCommand PurchaseCommand
        {
            get
            {
                if (this._purchaseCommand == null)
                {
                    this._purchaseCommand = new VMCommand(PurChase);
                }
                return _purchaseCommand;
            }
        }

        private void PurChase(object para)
        {
            CommonUrlAction.OnOfficalBuyProduct(Helpers.EnumBuyType.Logon);
        }

        private VMCommand _winUnLoadedCommand;
        public VMCommand WinUnLoadedCommand
        {
            get
            {
                if (this._winUnLoadedCommand == null)
                {
                    this._winUnLoadedCommand = new VMCommand(UnRegisterEvent);
                }
                return _winUnLoadedCommand;
            }
        }
        /// <summary>
        /// Runs when the window unloads. Detaching the handler means that check results raised
        /// later no longer reach RegisterEvent on this shared instance.
        /// </summary>
        private void UnRegisterEvent(object para)
        {
            WeblogIntf.Instance().CheckRegisterValidEvent -= new CheckRegisterValidEventHandler(RegisterEvent);
        }


        private VMCommand _closeCommand;
        /// <summary>
        /// 注册窗口的关闭命令
        /// </summary>
        public VMCommand CloseCommand
        {
            get
            {
                if (this._closeCommand == null)
                {
                    this._closeCommand = new VMCommand(CloseWin);
                }
                return _closeCommand;
            }
        }

        /// <summary>
        /// Expects the window itself as the command parameter. If the parameter is not a Window, or
        /// the window has no owner, nothing happens and the window stays open.
        /// </summary>
        private void CloseWin(object para)
        {
            Window win = para as Window;
            if (win == null)
                return;
            if (win.Owner == null)
                return;
            // Setting Topmost to true and then false brings the owner window to the front without
            // leaving it permanently topmost, so focus returns to it when this window closes.
            win.Owner.Topmost = true;
            win.Owner.Topmost = false;
            win.Close();
        }


        private VMCommand _helpCommand;
        public VMCommand HelpCommand
        {
            get
            {
                if (this._helpCommand == null)
                {
                    this._helpCommand = new VMCommand(OpenHelpUrl);
                }
                return _helpCommand;
            }
        }

        private void OpenHelpUrl(object para)
        {
            CommonUrlAction.OnSupport();
        }

        private VMCommand _queryAccountCommand;
        public VMCommand QueryAccountCommand
        {
            get
            {
                if (this._queryAccountCommand == null)
                {
                    this._queryAccountCommand = new VMCommand(QueryAccount);
                }
                return _queryAccountCommand;
            }
        }

        private void QueryAccount(object para)
        {
            CommonUrlAction.OnRegisterQuery();
        }

        private VMCommand _ProductSupportCommand;
        public VMCommand ProductSupportCommand
        {
            get
            {
                if (this._ProductSupportCommand == null)
                {
                    this._ProductSupportCommand = new VMCommand(ProductSupport);
                }
                return _ProductSupportCommand;
            }
        }

        private void ProductSupport(object para)
        {
            CommonUrlAction.OnSupport();
        }

        private VMCommand _OrderProblemCommand;
        public VMCommand OrderProblemCommand
        {
            get
            {
                if (this._OrderProblemCommand == null)
                {
                    this._OrderProblemCommand = new VMCommand(OrderProblem);
                }
                return _OrderProblemCommand;
            }
        }

        private void OrderProblem(object para)
        {
            CommonUrlAction.OnOrderProblem();
        }


        #region 未申请添加
        private VMCommand _changeAccountCommand;
        public VMCommand ChangeAccountCommand
        {
            get
            {
                if (this._changeAccountCommand == null)
                {
                    this._changeAccountCommand = new VMCommand(ChangeAccount);
                }
                return _changeAccountCommand;
            }
        }
        /// <summary>
        /// Returns the window to the CanRegister state, shows the welcome text formatted with
        /// ProductName, and clears the inputs. It does not call RemoveRegisterInfo, so stored
        /// registration data is left as it is.
        /// </summary>
        private void ChangeAccount(object para)
        {
            RgState = RegisterState.CanRegister;
            WelcomeString = string.Format(Application.Current.TryFindResource("RegisterTipMsg").ToString(),
                Application.Current.TryFindResource("ProductName").ToString());
            SetUnRegisterState();
        }
        #endregion
        #endregion


        #region 方法

        /// <summary>
        /// Hides all but the last four characters so that logs never hold the full code. For
        /// example, "AB12-CD34-EF56-GH78" gives fifteen asterisks followed by "GH78". Null, empty
        /// or codes of four characters or fewer give "****".
        /// </summary>
        private static string MaskCode(string code)
        {
            if (string.IsNullOrEmpty(code) || code.Length <= 4)
                return "****";
            return new string('*', code.Length - 4) + code.Substring(code.Length - 4);
        }

        /// <summary>
        /// Locks both inputs, shows the unregister button instead of the register button, and
        /// reloads the email and code from WeblogIntf rather than from what was typed.
        /// </summary>
        internal void SetRegisterState()
        {
            IsRgCodeEnable = false;
            IsEmailAddressEnable = false;
            IsUnRgVisible = Visibility.Visible;
            IsRgBtnVisible = Visibility.Collapsed;

            RegisterCode = WeblogIntf.Instance().GetRegCode();
            EmailAddress = WeblogIntf.Instance().GetRegEmail();
            RegisterHelper.WriteLog("邮箱：" + EmailAddress + "用户码：" + MaskCode(RegisterCode));
        }
        /// <summary>
        /// Unlocks both inputs, shows the register button instead of the unregister button, and
        /// blanks the email and code fields.
        /// </summary>
        internal void SetUnRegisterState()
        {
            IsEmailAddressEnable = true;
            IsRgCodeEnable = true;
            IsUnRgVisible = Visibility.Collapsed;
            IsRgBtnVisible = Visibility.Visible;
            EmailAddress = string.Empty;
            RegisterCode = string.Empty;
        }

        /// <summary>
        /// Fills InfoModel with the email, license key, device and PC usage, and expiry from
        /// WeblogIntf. Any exception is logged and swallowed, so InfoModel can be left partly
        /// updated.
        /// </summary>
        internal void GetRegisterInfo()
        {
            try
            {
                LicenceInfo license = WeblogIntf.Instance().GetLicenceInfo();

                int deviceCount = WeblogIntf.Instance().GetUsedDeviceCount();
                int useCount = WeblogIntf.Instance().GetRecordPCCount();

                InfoModel.RegisterEmail = WeblogIntf.Instance().GetRegEmail();
                // The license key is shown as RegisterVersion, while the registration code is used
                // only in masked form for logging.
                InfoModel.RegisterVersion = license.Key;

                string key = WeblogIntf.Instance().GetRegCode();

                StringBuilder sbLog = new StringBuilder("序列号信息为: ");
                sbLog.Append("邮箱：" + InfoModel.RegisterEmail + "用户码：" + MaskCode(key) + "、");
                sbLog.Append(string.Format("已使用设备数=[{0}]、已使用PC数=[{1}]、", deviceCount, useCount));
                sbLog.Append(string.Format("设备数=[{0}]、到期时间=[{1}]、PC数=[{2}]、时长=[{3}]",
                    license.DeviceLimit,
                    license.ExpireTime,
                    license.PCLimit,
                    license.TimeLimit));
                RegisterHelper.WriteLog(sbLog.ToString());

                // Clamps the PC count shown to the user: with PCLimit 3 and 5 recorded uses, 3 is
                // shown; with 0 recorded uses, 1 is shown. When PCLimit is 0, any positive count
                // becomes 0, but that branch displays the unlimited text instead of a count.
                if (useCount > license.PCLimit)
                {
                    useCount = license.PCLimit;
                }
                else if (useCount == 0)
                {
                    useCount = 1;
                }

                // A DeviceLimit of 0 is treated as unlimited: only the limit text is set, and
                // RegisterDeviceUsedInfo keeps its previous value.
                if (license.DeviceLimit == 0)
                {
                    InfoModel.RegisterDeviceLimitInfo = Application.Current.TryFindResource("RegisterInfoPCUnlimitedMsg").ToString();
                    InfoModel.IsRegisterDeviceUnlimitedVisible = false;
                }
                else
                {
                    InfoModel.RegisterDeviceUsedInfo = string.Format(Application.Current.TryFindResource("RegisterInfoDeviceUsedMsg").ToString(), deviceCount);
                    InfoModel.RegisterDeviceLimitInfo = string.Format(Application.Current.TryFindResource("RegisterInfoDeviceMsg").ToString(), license.DeviceLimit);
                    InfoModel.IsRegisterDeviceUnlimitedVisible = true;
                }

                // The same rule applies to PCs: a PCLimit of 0 shows the unlimited text and leaves
                // RegisterPCUsedInfo unchanged.
                if (license.PCLimit == 0)
                {
                    InfoModel.RegisterPCLimitInfo = Application.Current.TryFindResource("RegisterInfoPCUnlimitedMsg").ToString();
                    InfoModel.IsRegisterPCUnlimitedVisible = false;
                }
                else
                {
                    InfoModel.RegisterPCUsedInfo = string.Format(Application.Current.TryFindResource("RegisterInfoPCUsedMsg").ToString(), useCount);
                    InfoModel.RegisterPCLimitInfo = string.Format(Application.Current.TryFindResource("RegisterInfoPCMsg").ToString(), license.PCLimit);
                    InfoModel.IsRegisterPCUnlimitedVisible = true;
                }

                // The expiry is a count of seconds added to 1970-01-01 after that date is passed
                // through the current time zone. For example, 86400 gives the day after the
                // converted epoch. A value of 0 shows the unlimited-expiry text.
                ulong secondsint = WeblogIntf.Instance().GetExpiresTime();

                if (secondsint != 0)
                    InfoModel.RegisterExpDate = TimeZone.CurrentTimeZone.ToLocalTime(
                        new DateTime(1970, 1, 1)).AddSeconds(secondsint).ToString("yyyy-MM-dd");
                else
                    InfoModel.RegisterExpDate = Application.Current.TryFindResource("RegisterInfoExpUnlimitedMsg").ToString();
            }
            catch (Exception ex)
            {
                RegisterHelper.WriteLog("获取License错误 OperateWindow_Loaded:"+ ex.Message +"");
            }
        }


        /// <summary>
        /// Runs on whichever thread raised the event, or on the task thread in local mode. Work
        /// that touches data runs there, and bound state is changed only inside the dispatcher
        /// call.
        /// </summary>
        internal void RegisterEvent(object p, RegisterResult q)
        {
            RegisterHelper.WriteLog(string.Format("多线程获取到的结果是{0}", q));
            // For any nonzero result, the stored registration is removed and the unregister notice
            // is sent before InfoModel is refreshed.
            if (q != 0)
            {
                WeblogIntf.Instance().RemoveRegisterInfo();
                CommonUrlAction.OnUnRegisterSuccess();
            }
            GetRegisterInfo();

            // Every result, including ones not caused by a click, is passed to CommonUrlAction
            // together with the freshly filled InfoModel.
            CommonUrlAction.OnRegisterStateChanged(q, this.InfoModel);

            // Invoke waits for the UI thread, so this method does not return until the state
            // update below has finished.
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    // Results 1 and 2 set RegisterFailed; 3 to 7 set BlackOrWithOutAccount, each
                    // with its own message plus the product tip; 8 sets RegisterOutOffNetWork with
                    // no text; 0 is success. Any other value changes nothing except clearing the
                    // click flag.
                    switch ((int)q)
                    {
                        case 1:
                        case 2:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.RegisterFailed;
                                RegisterErrorInfo = Application.Current.TryFindResource("RegisterText10").ToString();
                            }
                            break;
                        case 3:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.BlackOrWithOutAccount;
                                RegisterErrorInfo = Application.Current.TryFindResource("RegisterText7").ToString();
                                RegisterErrorInfo += "；" + string.Format(Application.Current.TryFindResource("Label_RegisterErrorTip").ToString(),
                                        Application.Current.Resources["ProductName"]);
                            }
                            break;
                        case 4:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.BlackOrWithOutAccount;
                                // Case 4 shows the address currently in the input box, while case
                                // 7 below uses the address captured when Register was clicked.
                                InfoModel.RegisterEmail = MainViewModel.Instance.EmailAddress;
                                RegisterErrorInfo = Application.Current.TryFindResource("RegisterText9").ToString();
                                RegisterErrorInfo += "；" + string.Format(Application.Current.TryFindResource("Label_RegisterErrorTip").ToString(),
                                        Application.Current.Resources["ProductName"]);
                            }
                            break;
                        case 5:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.BlackOrWithOutAccount;
                                RegisterErrorInfo = Application.Current.TryFindResource("RegisterText10").ToString();
                                RegisterErrorInfo += "；" + string.Format(Application.Current.TryFindResource("Label_RegisterErrorTip").ToString(),
                                          Application.Current.Resources["ProductName"]);
                            }
                            break;
                        case 6:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.BlackOrWithOutAccount;
                                RegisterErrorInfo = Application.Current.TryFindResource("RegisterText1").ToString();
                                RegisterErrorInfo += "；" + string.Format(Application.Current.TryFindResource("Label_RegisterErrorTip").ToString(),
                                        Application.Current.Resources["ProductName"]);
                            }
                            break;
                        case 7:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.BlackOrWithOutAccount;
                                InfoModel.RegisterEmail = MainViewModel.Instance.InitEmailAddress;
                                RegisterErrorInfo = Application.Current.TryFindResource("RegisterText12").ToString();
                                RegisterErrorInfo += "；" + string.Format(Application.Current.TryFindResource("Label_RegisterErrorTip").ToString(),
                                        Application.Current.Resources["ProductName"]);
                            }
                            break;
                        case 8:
                            if (IsHasClickRegister)
                            {
                                RgState = RegisterState.RegisterOutOffNetWork;
                            }
                            break;
                        // On success, the welcome text is replaced, the web page opens unless in
                        // local mode, and InfoModel is read again before RgState becomes
                        // RegisterSuccess.
                        case 0:
                            {
                                LogHelper.WriteLog(string.Format("开始update， 用户是否点击激活 {0}", IsHasClickRegister));
                                if (IsHasClickRegister)
                                {
                                    WelcomeString = Application.Current.TryFindResource("RegisterSuccessMsg").ToString();
                                    if (!LocalModel)
                                    {
                                        CommonUrlAction.OnRegisterSuccessNaviWebUrl();
                                    }
                                    GetRegisterInfo();
                                    RgState = RegisterState.RegisterSuccess;
                                }
                            }
                            break;
                    }

                    // Cleared after every result, so later events leave RgState alone until the
                    // next Register click sets the flag again.
                    IsHasClickRegister = false;
                }
                catch (Exception ex)
                {
                    // An error here leaves the flag unchanged, because the clearing line above it
                    // was skipped.
                    RegisterHelper.WriteLog("RegisterEvent Error:" + ex.Message + "");
                }
            }));
        }

        /// <summary>
        /// Loads the four bound images from paths supplied by ResourceDictionaryHelper; any path
        /// that fails to load leaves its image null.
        /// </summary>
        internal void InitImages()
        {
            ImgSource = NewBitmapImage(ResourceDictionaryHelper.IconPath);
            ImgErrorSource = NewBitmapImage(ResourceDictionaryHelper.ErrorImagePath);
            ImgSuccessSource = NewBitmapImage(ResourceDictionaryHelper.SuccessImagePath);
            ImgSmallErrorSource = NewBitmapImage(ResourceDictionaryHelper.SmallErrorImagePath);
        }

        /// <summary>
        /// A path starting with "/" is passed straight to a Uri. Any other path is first looked for
        /// beside the entry assembly, and the raw path is used if no such file exists. Any
        /// exception is written to the console and null is returned.
        /// </summary>
        private ImageSource NewBitmapImage(string iconPath)
        {
            try
            {
                BitmapImage bitMap = null;
                if (iconPath.StartsWith("/"))
                {
                    bitMap = new BitmapImage(new Uri(iconPath, UriKind.RelativeOrAbsolute));
                }
                else
                {
                    string imagePath = System.IO.Path.Combine(
                        System.IO.Path.GetDirectoryName(
                            System.Reflection.Assembly.GetEntryAssembly().Location),
                            iconPath);
                    if (System.IO.File.Exists(imagePath))
                    {
                        bitMap = new BitmapImage(new Uri(imagePath, UriKind.RelativeOrAbsolute));
                    }
                    else
                    {
                        bitMap = new BitmapImage(new Uri(iconPath, UriKind.RelativeOrAbsolute));
                    }
                }
                return bitMap;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(string.Format("获取资源成功{0}", e));
            }
            return null;
        }

        #endregion
    }
}
