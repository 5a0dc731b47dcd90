/*
 * Static helper that drives product registration through a RegisterWrapper taken from the weblog
 * factory and the shared MainViewModel singleton. It opens the registration window in different
 * states, checks device limits, registers and runs an automatic validity check. The static fields
 * _owner, _languageTP, IsAutoCheck and _registerWindow are shared between the public entry points
 * and the event handler. Every show path calls SetInfos first, so language resources and the
 * product name are set before any resource lookup. An automatic check subscribes a handler and
 * starts the check; the handler opens a non-modal prompt only while IsAutoCheck is still true,
 * then unsubscribes itself.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using CommonRegister.HelpersInternal;
using CommonRegister.ViewModels;
using DllWrapper.Register;
using CommonRegister.Views;
using System.Windows.Threading;

namespace CommonRegister.Helpers
{
  /// <summary>
  /// 检查并弹出注册提示窗口
  /// </summary>
  public class RegisterHelper
  {
    /// <summary>
    /// Culture used by the auto-check handler for the prompt's language and flow direction; it
    /// starts as zh-CN and is replaced by AutoCheckRegisterState.
    /// </summary>
    private static System.Globalization.CultureInfo _languageTP = null;
    /// <summary>
    /// Owner for the auto-check prompt; the handler disables its hit testing while the prompt is
    /// open.
    /// </summary>
    private static Window _owner = null;
    /// <summary>
    /// True from AutoCheckRegisterState until a manual window is shown, which resets it; the
    /// handler builds a prompt only while this is true.
    /// </summary>
    private static bool IsAutoCheck = false;

    /// <summary>
    /// Last window opened by any show path, so CloseRegisterWin can close it from outside.
    /// </summary>
    protected static Window _registerWindow = null;

		/// <summary>
		/// Runs once before the first member is used: it loads the resource dictionaries and sets
		/// the default culture.
		/// </summary>
		static RegisterHelper()
    {
      ResourceDictionaryHelper.Init();
      _languageTP = new System.Globalization.CultureInfo("zh-CN");
    }


    #region public

    /// <summary>
    /// If the register information is from local file or online which means if the register information is from web log
    /// LocalModel=true: local license file
    /// LocalModel=false: register on line
    /// </summary>
    public static bool LocalModel
    {
      get
      {
        // The helper keeps no copy of this flag; reads and writes go straight to the view model
        // singleton.
        return MainViewModel.Instance.LocalModel;
      }
      set
      {
        MainViewModel.Instance.LocalModel = value;
      }
    }

    internal static void WriteLog(string log)
    {
      // Each log line written through here is prefixed with "TS".
      LogHelper.WriteLog("TS" + log);
    }

    /// <summary>
    /// To display a message box notifies that device exceed device limit
    /// </summary>
    /// <param name="owner">The parent owner of the window</param>
    public static void ShowDeviceLimitDialog(string[] deviceids, string productName, System.Globalization.CultureInfo culture, System.Windows.Window owner)
    {
      // SetInfos runs first so that the resource lookups below use the requested culture and
      // product name.
      SetInfos(culture, productName);
      // The message is the unregistered text, then GoOnRegister, then the buy text formatted with
      // the ProductName resource.
      MainViewModel.Instance.RegisterErrorInfo = Application.Current.TryFindResource(RegisterConfigReader.ThisComputerIsUnRegisterd).ToString() + RegisterConfigReader.GoOnRegister + string.Format(Application.Current.TryFindResource(ResourceDictionaryHelper.Buy).ToString(), Application.Current.Resources[ResourceDictionaryHelper.ProductName]);
      ShowRegisterWin(culture, productName, owner, RegisterState.BlackOrWithOutAccount);
    }

    /// <summary>
    /// To displays a message box notifies that the current computer has never been register.
    /// </summary>
    /// <param name="owner">The parent owner of the window</param>
    public static void ShowErrorDialog(System.Windows.Window owner, string errorMsg = "")
    {
      // A non-blank custom message replaces the default one; null, empty or whitespace falls back
      // to the composed default.
      if(!string.IsNullOrWhiteSpace(errorMsg))
      {
        MainViewModel.Instance.RegisterErrorInfo = errorMsg;
      }
      else
      {
        MainViewModel.Instance.RegisterErrorInfo = Application.Current.TryFindResource(RegisterConfigReader.ThisComputerIsUnRegisterd).ToString() + RegisterConfigReader.GoOnRegister + string.Format(Application.Current.TryFindResource(ResourceDictionaryHelper.Buy).ToString(), Application.Current.Resources[ResourceDictionaryHelper.ProductName]);
      }
      // Culture and product name come from ResourceDictionaryHelper's current values, not from
      // parameters.
      ShowRegisterWin(ResourceDictionaryHelper.CurrentCulture, ResourceDictionaryHelper.ProductInfo.ProductName, owner, RegisterState.BlackOrWithOutAccount);
    }

    /// <summary>
    /// 判断当前设备申请的设备ID已经达到授权的设备限制
    /// </summary>
    /// <returns>true:达到限制，false：未达到限制</returns>
    public static bool IsExceedDeviceLimit(string[] deviceids)
    {
      RegisterWrapper rw = (RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance();
      int DeviceLimit = rw.GetLicenceInfo().DeviceLimit;
      // A limit of zero is treated as no limit, so the device count is not queried at all.
      if (DeviceLimit == 0)
      {
        return false;
      }
      int usedCount = rw.GetUsedDeviceCount();
      WriteLog(string.Format("Device limit is {0}, used device count is {1}", DeviceLimit, usedCount));

      // Only IDs not yet registered count toward the limit. Example: limit 5, used 3, IDs [A new,
      // B known, C new, D new]: A gives 3+1=4, B is skipped, C gives 5 (not over), D gives 6 > 5,
      // so true.
      int count = 0;
      string[] allDeviceIDs = deviceids;
      foreach (string item in allDeviceIDs)
      {
        if (!rw.ExistDeviceID(item))
        {
          count++;
          WriteLog(string.Format("Device {0} has been used, and it is checked for {1} time", item, count));
          if (usedCount + count > DeviceLimit)
          {
            return true;
          }
        }
      }
      // Also reached for an empty array or when every ID is already registered.
      return false;
    }

    public static bool IsRegsitered()
    {
      return DllWrapper.Weblog.WeblogFactory.Instance().IsRegsitered();
    }

    public static void GetRegisterInfo(out string email, out string code)
    {
      RegisterWrapper rw = (RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance();
      email = rw.GetRegEmail();
      // Both values are read from the wrapper's stored registration.
      code = rw.GetRegCode();
    }

    /// <summary>
    /// 若当前计算机没有注册合法，则将此台计算机注册到关联此账号下
    /// </summary>
    public static void AddRegisterDevice(string deviceid)
    {
      RegisterWrapper rw = (RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance();
      // The existence check keeps a device ID from being added twice.
      if (!rw.ExistDeviceID(deviceid))
      {
        rw.AddDeviceID(deviceid);
      }
    }
    #endregion public

    #region private
    internal static void SetInfos(CultureInfo culture, string productName)
    {
      // The language resources are loaded before the product name is written, so the name set here
      // is the value left in the resources afterwards.
      ResourceDictionaryHelper.InitLanguageResource(culture);
      // A blank product name keeps whatever ProductName resource is already set.
      if (!string.IsNullOrWhiteSpace(productName))
      {
        Application.Current.Resources[ResourceDictionaryHelper.ProductName] = productName;
      }
      MainViewModel.Instance.CurrentLanguage = culture;
    }

        /// <summary>
        /// Unregistered machines get the form in CanRegister state with empty email and code;
        /// registered ones get the info window.
        /// </summary>
        public static void ShowReigster(CultureInfo culture, string productName, Window owner)
    {
      if (!IsRegsitered())
      {
        ShowRegisterWin(culture, productName, owner, RegisterState.CanRegister);
        return;
      }
      ShowRegisterInfoWin(culture, productName, owner);
     }
      
    /// <summary>
    ///  If customer want to automatic round-trip, call this function, we will display details of register info, with email amd key.
    ///  If those details are not what you want, call another ShowReigster, with 3 prameters that mean nothing, its little trick,sorry for that
    /// </summary>
    /// <param name="culture"></param>
    /// <param name="productName"></param>
    /// <param name="mail"></param>
    /// <param name="code"></param>
          public static void ShowReigster(CultureInfo culture, string productName, string mail, string code,Window owner)
    {
      // Same routing as the three-argument overload, but the form is prefilled with the given
      // email and code.
      if (!IsRegsitered())
      {
        ShowRegisterWin(culture, productName, mail, code, owner, RegisterState.CanRegister);
        return;
      }
		  ShowRegisterInfoWin(culture, productName, owner);
    }

    private static void ShowRegisterWin(CultureInfo culture, string productName, Window owner, RegisterState state = RegisterState.CanRegister)
    {
      // Passing empty strings clears any email and code left in the shared view model.
      ShowRegisterWin(culture, productName, string.Empty, string.Empty, owner, state);
    }

    private static void ShowRegisterWin(CultureInfo culture, string productName, string mail, string code, Window owner, RegisterState state = RegisterState.CanRegister)
    {
      SetInfos(culture, productName);
      // Showing a manual window cancels a pending auto-check prompt.
      IsAutoCheck = false;

      // Dispatcher.Invoke runs synchronously on the UI thread and ShowDialog blocks, so the caller
      // waits until the window closes.
      Application.Current.Dispatcher.Invoke(() =>
      {
        try
        {
          OldRegisterWindow win = new OldRegisterWindow();
          win.DataContext = MainViewModel.Instance;
          MainViewModel.Instance.RgState = state;
          MainViewModel.Instance.InitImages();
          MainViewModel.Instance.EmailAddress = mail;
          MainViewModel.Instance.RegisterCode = code;

          // Arabic gets a mirrored right-to-left layout.
          if (culture.TwoLetterISOLanguageName == "ar")
          {
            win.FlowDirection = System.Windows.FlowDirection.RightToLeft;
          }
          if (owner != null)
          {
            win.Owner = owner;
          }

          //Close until invoked by register successed message
          _registerWindow = win;
          // Any exception while building or showing the window is swallowed by the empty catch.
          win.ShowDialog();
        }
        catch (Exception)
        {
        }
      });


    }


    /// <summary>
    /// 自动注册用的
    /// </summary>
    public static void AutoCheckRegisterState(CultureInfo culture, string productName, Window winOwner)
    {
      // The handler is removed before being added so repeated calls leave a single subscription;
      // culture and owner are stored because the event carries only the result, and
      // CheckRegisterInfoValid(false) then starts the check.
      SetInfos(culture, productName);
      ((RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance()).CheckRegisterValidEvent -= RegisterHelper_CheckRegisterValidEvent;
      ((RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance()).CheckRegisterValidEvent += RegisterHelper_CheckRegisterValidEvent;
      IsAutoCheck = true;
      _languageTP = culture;
      _owner = winOwner;
      ((RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance()).CheckRegisterInfoValid(false);
    }



    private static void ShowRegisterInfoWin(CultureInfo culture, string productName, Window owner)
    {
      try
      {
        // Same order as ShowRegisterWin: resources first, then the auto-check prompt is cancelled.
        SetInfos(culture, productName);
        IsAutoCheck = false;
        Application.Current.Dispatcher.Invoke(new Action(() =>
        {
          try
          {
            OldRegisterWindow win = new OldRegisterWindow() { DataContext = MainViewModel.Instance };
            MainViewModel.Instance.RgState = RegisterState.RegisterSuccess;
            MainViewModel.Instance.InitImages();
            // The welcome text is formatted with the ProductName resource just set by SetInfos.
            MainViewModel.Instance.WelcomeString = string.Format(Application.Current.TryFindResource(ResourceDictionaryHelper.Welcome).ToString(), Application.Current.TryFindResource(ResourceDictionaryHelper.ProductName).ToString());
            // Loads the stored registration details into the view model so the success view can
            // display them.
            MainViewModel.Instance.GetRegisterInfo();
            if (culture.TwoLetterISOLanguageName == "ar")
            {
              win.FlowDirection = FlowDirection.RightToLeft;
            }
            if (owner != null)
            {
              win.Owner = owner;
            }
            _registerWindow = win;
            win.ShowDialog();
          }
          catch (Exception)
          { }
        }));
      }
      catch
      { }
    }

    /// <summary>
    /// Maps the check result to view-model states and a message on the UI thread, opens the prompt
    /// for failures, then clears local registration for any non-success result and unsubscribes
    /// itself.
    /// </summary>
    static void RegisterHelper_CheckRegisterValidEvent(object sender, RegisterResult state)
    {
      try
      {
        MainViewModel.Instance.GetRegisterInfo();
        Application.Current.Dispatcher.Invoke(new Action(() =>
        {
          try
          {
            string str = string.Empty;
            // BlackAccount and BlackByCustom leave RgState unchanged. An unlisted result leaves
            // str empty, so a prompt shows only if AutoRgState was already ShowPrompt.
            switch (state)
            {
              case RegisterResult.UnRegistered:
                MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                str = Application.Current.TryFindResource(RegisterConfigReader.ThisComputerIsUnRegisterd).ToString();
                break;
              case RegisterResult.BlackDevice:
                MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                str = Application.Current.TryFindResource(RegisterConfigReader.IsAddedUserBlackOne).ToString();
                break;
              case RegisterResult.BlackAccount:
              case RegisterResult.BlackByCustom:
                MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                str = Application.Current.TryFindResource(RegisterConfigReader.IsAddedUserBlackOne).ToString();
                break;
              case RegisterResult.RegisterOutOffDate:
                MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                str = Application.Current.TryFindResource(RegisterConfigReader.IsOutOffDate).ToString();
                break;
              case RegisterResult.DistributeRegsiterOutOffDate:
                MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                str = Application.Current.TryFindResource(RegisterConfigReader.DistributeRegistrationCodeIsOutOffDate).ToString();
                break;
              case RegisterResult.ExceedRegisterCount:
                MainViewModel.Instance.AutoRgState = AutoCheckRgState.ShowPrompt;
                MainViewModel.Instance.RgState = RegisterState.BlackOrWithOutAccount;
                str = Application.Current.TryFindResource(RegisterConfigReader.IsExceedMaxDevices).ToString();
                break;
              case RegisterResult.RegisterSuccess:
                // This return only leaves the UI lambda; the code after Invoke still runs and
                // unsubscribes the handler.
                return;
              case RegisterResult.NoNetwork:
                // No network changes RgState but shows no prompt; it still counts as non-success
                // below.
                MainViewModel.Instance.RgState = RegisterState.RegisterOutOffNetWork;
                return;
              default:
                break;
            }
            str += RegisterConfigReader.GoOnRegister + string.Format(Application.Current.TryFindResource(ResourceDictionaryHelper.Buy).ToString(), Application.Current.Resources[ResourceDictionaryHelper.ProductName]);
            // Show is non-modal, so this handler returns while the prompt stays open.
            if (AutoCheckRgState.ShowPrompt == MainViewModel.Instance.AutoRgState && IsAutoCheck)
            {
              MainViewModel.Instance.RegisterErrorInfo = str;
              OldRegisterWindow win = new OldRegisterWindow() { DataContext = MainViewModel.Instance };
              MainViewModel.Instance.InitImages();
              MainViewModel.Instance.CurrentLanguage = _languageTP;
              if (_languageTP.TwoLetterISOLanguageName == "ar")
              {
                win.FlowDirection = System.Windows.FlowDirection.RightToLeft;
              }
              if (_owner != null)
              {
                win.Owner = _owner;
                _owner.IsHitTestVisible = false;//当注册提示窗口弹出的时候屏蔽父窗口的响应
              }
              _registerWindow = win;
              win.Show();
            }
          }
          catch (Exception ex)
          {
            WriteLog("ES:RegisterHelper_CheckRegisterValidEvent" + ex.Message + RegisterConfigReader.GoOnRegister);
          }
        }));

        // Every result other than RegisterSuccess, NoNetwork included, removes the stored
        // registration and raises the unregister and state-changed notifications.
        if (state != RegisterResult.RegisterSuccess)
        {
          ((RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance()).RemoveRegisterInfo();
          CommonUrlAction.OnUnRegisterSuccess();
          CommonUrlAction.OnRegisterStateChanged(state, null);
        }
        ((RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance()).CheckRegisterValidEvent -= RegisterHelper_CheckRegisterValidEvent;
      }
      catch
      {
      }
    }

          /// <summary>
          /// Returns the wrapper's result unchanged.
          /// </summary>
          public static DllWrapper.Register.WebPage CheckWebPageUrlOnStart()
    {
      return ((RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance()).CheckWebPageUrlOnStart();
    }

    /// <summary>
    /// Register runs synchronously. On success a background task subscribes the view model's
    /// RegisterEvent once and starts CheckRegisterInfoValid(true); the method returns without
    /// waiting for that task.
    /// </summary>
    public static bool AutoRegister(string email, string code)
    {
      //不采取同步更新注册信息。利用视图模型的属性绑定来实时更新相关信息
      bool syncres = ((RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance()).Register(email, code);
      if (syncres) //是否需要同步登录账号信息
      {
        System.Threading.Tasks.Task.Factory.StartNew(() =>
        {
          ((RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance()).CheckRegisterValidEvent -= MainViewModel.Instance.RegisterEvent;
          ((RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance()).CheckRegisterValidEvent += MainViewModel.Instance.RegisterEvent;
          ((RegisterWrapper)DllWrapper.Weblog.WeblogFactory.Instance()).CheckRegisterInfoValid(true);
        });
      }
      return syncres;
    }

    public static void CloseRegisterWin()
    {
      try
      {
        // Null-safe, and any exception from Close is ignored.
        _registerWindow?.Close();
      }
      catch
      {
      }
    }

    #endregion
  }
}
