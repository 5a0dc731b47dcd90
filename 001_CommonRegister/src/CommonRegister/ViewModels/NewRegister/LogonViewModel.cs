/*
 * Handles account login against the account web API and keeps the result in an encrypted registry
 * value under the product path, so a later run can sign in again in the background. AutoLogon
 * reads that value back and replays LogonOn; LogonOnByEmail and LogonOnBuyCN are the interactive
 * entries. A successful LogonOn fills ViewData.UserInfo, saves it through UpdateRegisterInfo, and
 * then makes the registry device list match the server's list. RegisterDevices, GetAuth and
 * FormatInfos all use the UserInfo set by a login, so they only work after one has succeeded.
 * Result codes are integers where 0 is success; the 2000xx codes decide whether cached login data
 * is kept, cleared or deleted from the registry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Management;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using CommonRegister.Converters;
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using CommonRegister.Views.ViewControls;
using DllWrapper.Register;

namespace CommonRegister.ViewModels.NewRegister
{
    /// <summary>
    /// View model for the login page; ViewData.UserInfo is the shared state that login fills and
    /// that device registration, refresh and display all read.
    /// </summary>
    class LogonViewModel : RegisterViewModelBase<LogonViewData>
    {
        /// <summary>
        /// 打开登录页的来源（GA 标签）
        /// </summary>
        public string GAFromType { get; set; }

        /// <summary>
        /// Registry value name for the device list, built from the Base64 of the logged-in user's
        /// uid, so it changes whenever UserInfo is replaced.
        /// </summary>
        private string NewRegisterCodeKey
        {
            get { return ConvertHelper.ToBase64String(ViewData?.UserInfo?.uid); }
        }

        /// <summary>
        /// Loads saved login data from the registry and, if any is usable, logs in again on a
        /// background thread. An empty account domain throws before the try block, so the caller
        /// sees that exception; any exception inside the try only clears UserInfo.
        /// </summary>
        public void AutoLogon()
        {
            if (string.IsNullOrEmpty(CommonRegister.Helpers.NewRegisterBuyHelper.AccountDomain))
            {
                throw new Exception("账户域名为空");
            }
            try
            {
                //从本地文件获取登录信息
                string datatext = (string)CommonRegister.HelpersInternal.RegEditHelper.GetRegistryData(CommonRegister.HelpersInternal.RegEditHelper.ProductInfoPath,
                    CommonRegister.HelpersInternal.RegEditHelper.ReginfoKey);
                // No saved data means there is nothing to restore, and UserInfo is left untouched.
                if (string.IsNullOrEmpty(datatext))
                {
                    return;
                }
                // Decrypt returning its input unchanged is taken to mean the value is not in the
                // encrypted object form, so email, code and expiry are read from RegisterWrapper
                // instead.
                if (ConvertHelper.Decrypt(datatext) == datatext)
                {
                    ViewData.UserInfo = new LogonResponseData();
                    ViewData.UserInfo.email = RegisterWrapper.Instance().GetRegEmail();
                    ViewData.UserInfo.Password = RegisterWrapper.Instance().GetRegCode();
                    ViewData.UserInfo.auth.expire_time = RegisterWrapper.Instance().GetExpiresTime();
                }
                else
                {
                    LogonResponseData responseData = ConvertHelper.DecrypteObject<LogonResponseData>(datatext);
                    // Saved data is bound to one machine: if the stored PCID differs from this
                    // computer's UUID, the registry value is deleted and no user is restored.
                    if (responseData != null && responseData.RegisterPCID != ConvertHelper.GetComputerUUID())
                    {
                        RegEditHelper.DeleteRegistryData(RegEditHelper.ProductInfoPath, new List<string>(new[] { RegEditHelper.ReginfoKey }));
                        responseData = null;
                    }
                    ViewData.UserInfo = responseData;
                }
                FormatInfos();
                if (ViewData.UserInfo != null)
                {
                    CommonUrlAction.OnGACollect("注册内核_自动登录", "收据内", "开始");
                    // Email and code are copied into locals before the background run, because
                    // LogonOn may set ViewData.UserInfo to null while it works.
                    var email = ViewData.UserInfo.email;
                    var code = ViewData.UserInfo.Password;
                    MultiThreadRun(EnumCommonRegisterOperateType.LogOnBackground, () =>
                    {
                        var result = LogonOn(email, code);
                        if (result == 0)
                        {
                            CommonUrlAction.OnRegisterStateChanged(DllWrapper.Register.RegisterResult.Success);
                        }
                        else
                        {
                            // LogonOn clears UserInfo on every nonzero result that comes after the
                            // HTTP request, but its early validation returns (200011, 200007,
                            // 200008) leave it set; only the cleared case reports FileNotExist.
                            if (ViewData.UserInfo == null)
                            {
                                CommonUrlAction.OnRegisterStateChanged(DllWrapper.Register.RegisterResult.FileNotExist);
                            }
                        }
                        return result;
                    });
                }

            }
            catch (Exception ex)
            {
                ViewData.UserInfo = null;
            }
        }

        /// <summary>
        /// 邮箱验证码登录
        /// </summary>
        /// <param name="email"></param>
        /// <param name="code"></param>
        public void LogonOnByEmail(string email, string code)
        {
            // Same success and failure reporting as the background path in AutoLogon, plus opening
            // the post-registration web page on success.
            RunSingleStepMethod(EnumCommonRegisterOperateType.LogOn, () =>
            {
                var result = LogonOn(email, code);
                if (result == 0)
                {
                    CommonUrlAction.OnRegisterSuccessNaviWebUrl();
                    CommonUrlAction.OnRegisterStateChanged(RegisterResult.Success);
                }
                else
                {
                    if (ViewData.UserInfo == null)
                    {
                        CommonUrlAction.OnRegisterStateChanged(RegisterResult.FileNotExist);
                    }

                }
                return result;
            });
        }


        /// <summary>
        /// 登录
        /// </summary>
        /// <param name="email"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        protected int LogonOn(string email, string code)
        {
            var logOnStopWatch = new Stopwatch();
            int returnValue = 0;
            var postjson = new CommonRegister.Models.HttpJsons.LogonRequestJson();
            //邮箱验证码登录
            if (Regex.IsMatch(email, @"^[\w-]+@[\w-]+\.([\w-]+\.)*(com|cn|NET|org|info|com.cn|vip|me|cc|top|edu|gov|app|xyz|ren)$", RegexOptions.IgnoreCase) == false)
            {
                return 200011;
            }
            var oldcodeVerify = CodeHelper.IsOldVertifyCode(code);
            var codeKey = ConvertHelper.ToBase64String(code);
            var uploadedRegKey = codeKey + "_uploaded";
            var packageLogon = false;
            // Old-format codes are sent to RegisterForNewModel once. After a success the
            // "_uploaded" marker is written, so later logins with the same code skip this block
            // and post as an ordinary login.
            if (oldcodeVerify)
            {
                var key = (string)RegEditHelper.GetRegistryData(RegEditHelper.ProductInfoPath, uploadedRegKey);
                if (string.IsNullOrWhiteSpace(key))
                {
                    if (RegisterWrapper.Instance().RegisterForNewModel(email, code) == false)
                    {
                        return 200008;
                    }
                    var info = RegisterWrapper.Instance().GetLicenceInfo();
                    postjson.license_id = info.Key;
                    //打包优先登陆
                    postjson.devices = RegEditHelper.GetRegistryDevices(RegEditHelper.ProductInfoPath, codeKey, false);
                    packageLogon = true;
                }
            }
            else
            {
                if (CodeHelper.IsNewVertifyCode(code) == false)
                {
                    // Failed format or quick checks wait one second before returning, so every
                    // rejected code costs the caller that delay.
                    Thread.Sleep(1000);
                    return 200007;
                }
                if (CommonRegister.Helpers.CodeHelper.QuickCheckSN(code) == false)
                {
                    Thread.Sleep(1000);
                    return 200008;
                }
            }
            var pcid = ConvertHelper.GetComputerUUID();
            postjson.username = email;
            // The server receives the code in upper case, while the callback keeps the code
            // exactly as entered in UserInfo.Password.
            postjson.password = code.ToUpper();
            postjson.pid = ResourceDictionaryHelper.ProductInfo.ProductID;
            postjson.uuid = pcid;
            postjson.equipment = GetSystemInfo();
            // Runs only when the request succeeds. UserInfo must be assigned before SaveDevices,
            // because NewRegisterCodeKey reads the uid from the new UserInfo.
            Action<CommonRegister.Models.HttpJsons.LogonResponseData> action = (responseData) =>
            {
                if (responseData == null)
                {
                    CommonRegister.Helpers.LogHelper.WriteLog("网络请求登陆返回用户数据为空");
                }
                responseData.Password = code;
                responseData.RegisterPCID = pcid;
                if (string.IsNullOrWhiteSpace(responseData.email))
                {
                    responseData.email = email;
                }
                this.ViewData.UserInfo = responseData;
                if (oldcodeVerify)
                {
                    //打包优先登陆
                    RegEditHelper.SetRegistryData(RegEditHelper.ProductInfoPath, uploadedRegKey, "wbj2fmt");
                    this.SaveDevices(postjson.devices);
                    // Legacy pcid values are removed only on the old-code path, after their
                    // devices have been moved to the uid-based key.
                    this.CleanOldRegisterInfo();
                }
                this.UpdateRegisterInfo();
                this.SyncDevicesInfoRemoteAndLocal();
            };

            logOnStopWatch.Start();
            returnValue = CommonRegister.HelpersInternal.HttpClientHelper.Post(AccountApi.LoginApi, postjson, action, null, true);
            logOnStopWatch.Stop();
            CommonUrlAction.OnGACollect("注册内核_自动登录", "内核登陆速度", logOnStopWatch.Elapsed.TotalMilliseconds.ToString());
            LogHelper.WriteLog(string.Format("发起登陆请求，请求结果：{0} {1}", returnValue, (CommonRegister.Enums.EnumResultType)returnValue));
            // packageLogon is true only when RegisterForNewModel ran on this call, so success or
            // failure analytics are sent only for first-time old-code logins.
            if (packageLogon == false)
            {
                CommonUrlAction.OnGACollect("注册内核_自动登录", "浏览器内", "非积分登录");
            }
            else
            {
                if (returnValue != 0)
                {
                    CommonUrlAction.OnGACollect("注册内核_自动登录", "浏览器内", "失败");
                }
                else
                {
                    CommonUrlAction.OnGACollect("注册内核_自动登录", "浏览器内", "成功");
                }               
            }
            // 200013 and 200014 clear both the in-memory user and the stored registry data, so
            // AutoLogon has nothing to replay afterwards.
            if (returnValue == 200013 || returnValue == 200014)
            {
                ViewData.UserInfo = null;
                RegEditHelper.DeleteRegistryData(RegEditHelper.ProductInfoPath, new List<string>(new[] { RegEditHelper.ReginfoKey }));
                return returnValue;
            }
            // For 200006, cached UserInfo for the same email (for example, loaded by AutoLogon) is
            // used as a fallback: not expired gives 0 and the login proceeds from local data,
            // expired gives 200017.
            if (returnValue == 200006 && ViewData.UserInfo != null && ViewData.UserInfo.email == email)
            {
                if (ViewData.UserInfo.auth.IsExpired)
                {
                    LogHelper.WriteLog("用户已过期，阻止登陆。");
                    returnValue = 200017;
                }
                else
                {
                    LogHelper.WriteLog("网络请求登陆返回： 200006错误,本地账户未过期，继续使用本地验证信息");
                    returnValue = 0;
                }
            }
            // Any remaining failure leaves no logged-in user in memory; the registry value is kept
            // unless the code was 200013 or 200014.
            if (returnValue != 0)
            {
                ViewData.UserInfo = null;
            }
            return returnValue;
        }

        /// <summary>
        /// 通过登陆buy系统
        /// </summary>
        /// <param name="email"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        internal int LogonOnBuyCN(string email, string code)
        {
            int result = 0;
            result = LogonOn(email, code);
            RunSingleStepMethod(EnumCommonRegisterOperateType.LogOn, () =>
            {
                if (result == 0)
                {
                    CommonUrlAction.OnRegisterStateChanged(RegisterResult.Success);
                }
                else if (ViewData.UserInfo == null)
                {
                    CommonUrlAction.OnRegisterStateChanged(RegisterResult.FileNotExist);
                }
                return result;
            });
            return result;
        }

        /// <summary>
        /// Adds each device under the current uid-based key; a null or empty array writes nothing.
        /// </summary>
        private void SaveDevices(string[] devices)
        {
            if (devices != null)
            {
                if (devices.Length == 0)
                {
                    return;
                }


                for (int i = 0; i < devices.Length; i++)
                {
                    var device = devices[i];
                    RegEditHelper.AddRegisteryDevice(RegEditHelper.ProductInfoPath, NewRegisterCodeKey, device);
                }
            }
        }

        /// <summary>
        /// Refreshes the auth block with the given token on a background thread; IsGettingAuth
        /// makes a second call return while the first is still running.
        /// </summary>
        public void GetAuth(string token)
        {
            if (ViewData.IsGettingAuth)
            {
                return;
            }
            MultiThreadRun(EnumCommonRegisterOperateType.GetAuth, () =>
            {
                ViewData.IsGettingAuth = true;

                var result = CommonRegister.HelpersInternal.HttpClientHelper.GetInfo<LogonResponseData>(token, AccountApi.RefreshAuthApi, null, (responsejson) =>
                {
                    // Auth is replaced and the display re-formatted only when it differs; the
                    // refreshed auth is not written to the registry here. A null response logs the
                    // user out in memory.
                    if (responsejson != null)
                    {
                        if (!this.ViewData.UserInfo.auth.Equals(responsejson.auth))
                        {
                            this.ViewData.UserInfo.auth = responsejson.auth;
                            this.FormatInfos();
                        }
                        return;
                    }
                    this.ViewData.UserInfo = null;
                });
                // The flag is reset after GetInfo returns, whatever result it gives.
                ViewData.IsGettingAuth = false;
                return result;
            });
        }

        /// <summary>
        /// Writes the whole UserInfo, encrypted, to the value AutoLogon reads; failures are only
        /// logged, so the in-memory login stays valid even if saving fails.
        /// </summary>
        private void UpdateRegisterInfo()
        {
            try
            {
                FormatInfos();
                //保存信息
                var addInfo = ConvertHelper.EncryptObject(ViewData.UserInfo);
                RegEditHelper.SetRegistryData(RegEditHelper.ProductInfoPath,
                    RegEditHelper.ReginfoKey, addInfo);
            }
            catch (Exception ex)
            {
                LogHelper.WriteExceptionLog("更新本地登陆数据", ex);
            }
        }

        /// <summary>
        /// Builds the short display strings from UserInfo; with no user it leaves the previous
        /// values as they are.
        /// </summary>
        public void FormatInfos()
        {
            //格式化显示内容
            var data = this.ViewData.UserInfo;
            if (data != null)
            {
                try
                {
                    var account = data.email;
                    if (string.IsNullOrWhiteSpace(account))
                    {
                        account = data.phone;
                    }
                    account = account.Split('@')[0];
                    ViewData.Account = account.Length >= 3 ? account.Substring(0, 3) : account;
                    CommonRegister.Models.HttpJsons.LogonAuthData logonAuthData = data.auth;
                    // A total of -1 shows a fixed resource text instead of counts; otherwise, for
                    // example, used 2 of total 5 is formatted into the UsedDeviceInfo template.
                    if (logonAuthData.total_devices == -1)
                    {
                        ViewData.UsedDeviceInfo = CommonRegister.HelpersInternal.ViewHelper.GetResource("PressDeviceData");
                    }
                    else
                    {
                        ViewData.UsedDeviceInfo = string.Format(ViewHelper.GetResource("UsedDeviceInfo"), logonAuthData.used_devices,
                            logonAuthData.total_devices);
                    }
                    if (logonAuthData.total_pcs == -1)
                    {
                        ViewData.UsedPCInfo = CommonRegister.HelpersInternal.ViewHelper.GetResource("PressPCData");
                    }
                    else
                    {
                        ViewData.UsedPCInfo =
                            string.Format(ViewHelper.GetResource("UsedPCInfo"), logonAuthData.used_pcs, logonAuthData.total_pcs);
                    }
                    ViewData.ExpireTime = new ExpiredTimeConverter().Convert(logonAuthData.expire_time, null,null,null).ToString();
                }
                catch (Exception ex)
                {
                    LogHelper.WriteExceptionLog("格式化显示内容出错", ex);
                }
            }
        }

        /// <summary>
        /// Registers device ids with the server using the current access token and returns its
        /// result code; an empty array returns 0 with no request and leaves RegisterDeviceResult
        /// unchanged.
        /// </summary>
        internal int RegisterDevices(string[] deviceids)
        {
            int registerResult = 0;
            if (deviceids.Length > 0)
            {

                var access_token = this.ViewData.UserInfo.access_token;
                var requestData = new DeviceRegisterRequestJson()
                {
                    devices = deviceids
                };
                var headdata = new Dictionary<string, string>();
                headdata.Add("Content-Type", "application/json");
                headdata.Add("Authorization", "Bearer " + access_token);
                CommonRegister.Helpers.CommonUrlAction.OnGACollect("注册内核", "注册设备", "");
                var sw = new Stopwatch();
                sw.Start();
                // On success the server's auth replaces the local one and is saved to the registry
                // before the ids are stored locally.
                registerResult = CommonRegister.HelpersInternal.HttpClientHelper.Post<DeviceRegisterResponseData>(AccountApi.DeviceRegisterApi, requestData, (responseData) =>
                {
                    this.ViewData.UserInfo.auth = responseData.auth;
                    this.UpdateRegisterInfo();
                }, headdata, false);
                sw.Stop();
                CommonRegister.Helpers.CommonUrlAction.OnGACollect("注册内核", "注册设备速度", sw.Elapsed.TotalMilliseconds.ToString());
                if (registerResult == 0)
                {
                    CommonRegister.Helpers.CommonUrlAction.OnGACollect("注册内核", "注册设备结果", "响应子进程成功");
                    this.SaveDevices(deviceids);
                }
                else
                {
                    CommonRegister.Helpers.CommonUrlAction.OnGACollect("注册内核", "注册设备结果", "响应子进程错误");
                    switch (registerResult)
                    {
                        // 200006 and 200016 are only recorded for analytics, so the user stays
                        // logged in.
                        case 200006:
                            //结束时间到
                            CommonRegister.Helpers.CommonUrlAction.OnGACollect("注册内核", "注册设备错误", "结束时间到");
                            break;
                        case 200016:
                            CommonRegister.Helpers.CommonUrlAction.OnGACollect("注册内核", "注册设备错误", "钉住设备，无需提示");
                            break;
                        default:
                            // Every other failure logs the user out in memory; 200013 and 200014
                            // also delete the stored login, report the code and show a dialog.
                            ViewData.UserInfo = null;
                            if (registerResult == 200013 || registerResult == 200014)
                            {
                                CommonRegister.HelpersInternal.RegEditHelper.DeleteRegistryData(
                                CommonRegister.HelpersInternal.RegEditHelper.ProductInfoPath,
                                new List<string>(new[] { CommonRegister.HelpersInternal.RegEditHelper.ReginfoKey }));
                                RunSingleStepMethod(EnumCommonRegisterOperateType.None, () => registerResult);
                                // Invoke blocks this thread until the dialog call has run on the
                                // UI dispatcher; nothing is shown when there is no current
                                // Application.
                                System.Windows.Application.Current?.Dispatcher?.Invoke(() =>
                                {
                                    CommonRegister.HelpersInternal.DialogHelper.ShowSingtonDialog(
                                        new MessageBoxView(ViewHelper.GetResource("Tips"), ViewHelper.GetResource("DeviceRegisterFailed"), ""),
                                        422d, "", null);
                                });
                            }
                            break;
                    }
                }
                this.ViewData.RegisterDeviceResult = registerResult;
            }
            else
            {
                return 0;
            }
            return registerResult;
        }

        /// <summary>
        /// Reads the local device list for the logged-in uid; it makes no network call.
        /// </summary>
        internal string[] QueryDevices()
        {
            return CommonRegister.HelpersInternal.RegEditHelper.GetRegistryDevices(RegEditHelper.ProductInfoPath, NewRegisterCodeKey, true);
        }

        /// <summary>
        /// Returns an empty array if the callback never runs, for example when the request fails,
        /// because the result code of Get is not checked.
        /// </summary>
        private string[] QueryDevicesFromService()
        {
            var headdata = new Dictionary<string, string>();
            var access_token = this.ViewData.UserInfo.access_token;
            string[] devices = new string[] { };
            headdata.Add("Content-Type", "application/json");
            headdata.Add("Authorization", "Bearer " + access_token);
            CommonRegister.HelpersInternal.HttpClientHelper.Get<DeviceQueryRequestData>(AccountApi.DeviceQueryApi, null, (responseData) =>
            {
                devices = responseData.devices;
            }, headdata, false);
            return devices;
        }

        /// <summary>
        /// Makes the local list match the server: ids the server has but the registry lacks are
        /// added, and ids only in the registry are removed. If the server query returns nothing,
        /// every local id is removed. Except also drops duplicates.
        /// </summary>
        private bool SyncDevicesInfoRemoteAndLocal()
        {
            var remoteDevices = QueryDevicesFromService();
            var localDevices = CommonRegister.HelpersInternal.RegEditHelper.GetRegistryDevices(RegEditHelper.ProductInfoPath,
                NewRegisterCodeKey, true);

            var localAndNotRemoteDevice = remoteDevices.Except(localDevices).ToArray();
            var remoteAndNotLocalDevice = localDevices.Except(remoteDevices).ToArray();
            if (localAndNotRemoteDevice.Count() > 0)
            {
                this.SaveDevices(localAndNotRemoteDevice);
            }

            foreach (var item in remoteAndNotLocalDevice)
            {
                RegEditHelper.RemoveRegistryDevices(RegEditHelper.ProductInfoPath, NewRegisterCodeKey, item);
            }
            return true;
        }

        /// <summary>
        /// Deletes the two registry values that the old code path kept per machine.
        /// </summary>
        private void CleanOldRegisterInfo()
        {
            var list = new List<string>();
            list.Add("pcidkeyname");
            list.Add("pcids");

            CommonRegister.HelpersInternal.RegEditHelper.DeleteRegistryData(RegEditHelper.ProductInfoPath, list);

        }

        /// <summary>
        /// 获取系统信息
        /// </summary>
        /// <returns></returns>
        private string GetSystemInfo()
        {
            string systeminfo = string.Empty;
            try
            {
                var hardinfo = new ManagementObjectSearcher("Select * From Win32_BIOS").Get().Cast<ManagementObject>().Select(x => x.GetPropertyValue("SerialNumber")).FirstOrDefault();

                object hddinfo;

                hddinfo = new ManagementObjectSearcher("Select * From Win32_DiskDrive where DeviceID like '%PHYSICALDRIVE0'").Get().Cast<ManagementObject>().Select(x => x.GetPropertyValue("SerialNumber")).FirstOrDefault();

                string bits;
                if (Environment.Is64BitOperatingSystem == false)
                {
                    bits = "x86";
                }
                else
                {
                    bits = "x64";
                }
                systeminfo = string.Format("{0} {1} {2}", hardinfo, bits, hddinfo);
            }
            catch
            {
                systeminfo = string.Empty;
            }

            return systeminfo;
        }
    }
}
