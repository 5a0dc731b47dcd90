/*
 * Holds logon state for binding: the server's logon response, account text, expiry and usage
 * strings, a result code and a busy flag. Setting UserInfo also notifies IsRegisted and IsLogin,
 * because both are computed from it. Setting a usage string notifies its brush, which turns red
 * once the used count reaches the limit. The brushes read UserInfo, but the UserInfo setter does
 * not notify them, so set UserInfo before the usage strings for the colors to reflect the new
 * counts.
 */
using CommonRegister.Helpers;
using CommonRegister.Models.HttpJsons;
using System.Windows.Media;
using TS.MvvmLight;

namespace CommonRegister.Models
{
    class LogonViewData : ViewDataBase
    {
        private LogonResponseData _data;

        public LogonResponseData UserInfo
        {
            get => _data;

            set
            {
                _data = value;
                RaisePropertyChanged(nameof(UserInfo));
                // IsRegisted and IsLogin have no backing fields and are computed from UserInfo, so
                // they must be notified here or bound views keep stale values.
                RaisePropertyChanged(nameof(IsRegisted));
                RaisePropertyChanged(nameof(IsLogin));
            }
        }

        private string _account;

        public string Account
        {
            get => _account;

            set
            {
                _account = value;
                RaisePropertyChanged(nameof(Account));
            }
        }

        private string _ExpireTime;

        public string ExpireTime
        {
            get => _ExpireTime;

            set
            {
                _ExpireTime = value;
                RaisePropertyChanged(nameof(ExpireTime));
            }
        }

        private string _UsedPCInfo;

        public string UsedPCInfo
        {
            get => _UsedPCInfo;
            set
            {
                _UsedPCInfo = value;
                RaisePropertyChanged(nameof(UsedPCInfo));
                RaisePropertyChanged(nameof(UsedpcInfoBrush));
            }
        }
        public Brush UsedpcInfoBrush
        {
            get
            {
                Brush result = null;
                try
                {
                    // A total of -1 is treated as no limit and gives black. Otherwise, used at or
                    // above total gives red (255, 47, 47). For example, 3 used of 3 is red, while
                    // 2 of 3 is black.
                    if (UserInfo.auth.total_pcs == -1) { result = new SolidColorBrush(Colors.Black); }
                    else if (UserInfo.auth.used_pcs >= UserInfo.auth.total_pcs)
                    {
                        result = new SolidColorBrush(Color.FromRgb(255, 47, 47));
                    }
                    else
                    {
                        result = new SolidColorBrush(Colors.Black);
                    }
                }
                catch (System.Exception)
                {
                    result = new SolidColorBrush(Colors.Black);
                }
                return result;
            }
        }


        private string _UsedDeviceInfo;

        public string UsedDeviceInfo
        {
            get => _UsedDeviceInfo;
            set
            {
                _UsedDeviceInfo = value;
                RaisePropertyChanged(nameof(UsedDeviceInfo));
                RaisePropertyChanged(nameof(UsedDeviceInfoBrush));
            }
        }

        public Brush UsedDeviceInfoBrush
        {
            get
            {
                Brush result = null;
                try
                {
                    // Applies the same rule as UsedpcInfoBrush, using device counts instead of PC
                    // counts, and also falls back to black on any exception.
                    if (UserInfo.auth.total_devices == -1) { result = new SolidColorBrush(Colors.Black); }
                    else if (UserInfo.auth.used_devices >= UserInfo.auth.total_devices)
                    {
                        result = new SolidColorBrush(Color.FromRgb(255, 47, 47));
                    }
                    else
                    {
                        result = new SolidColorBrush(Colors.Black);
                    }
                }
                catch (System.Exception)
                {
                    result = new SolidColorBrush(Colors.Black);
                }
                return result;
            }
        }

        private bool _isGettingAuth;

        public bool IsGettingAuth
        {
            get => _isGettingAuth;

            set
            {
                _isGettingAuth = value;
                RaisePropertyChanged(nameof(IsGettingAuth));
            }
        }

        /// <summary>
        /// 设备注册，激活，登录结果
        /// </summary>
        private int _registerDeviceResult;

        public int RegisterDeviceResult
        {
            get => _registerDeviceResult;

            set
            {
                _registerDeviceResult = value;
                RaisePropertyChanged(nameof(RegisterDeviceResult));
            }
        }

        public bool IsRegisted
        {
            get
            {
                LogonResponseData data = UserInfo;
                // With no logon response yet, the user counts as not registered.
                if (data == null) return false;
                // When CodeHelper.IsOldVertifyCode accepts the password, the user counts as
                // registered even without an access token. Otherwise a non-blank access_token is
                // required.
                if (CodeHelper.IsOldVertifyCode((string)data.Password)) return true;
                return !string.IsNullOrWhiteSpace(data.access_token);
            }
        }

        /// <summary>
        /// 是否已登录（界面绑定用，同 IsRegisted）
        /// </summary>
        public bool IsLogin => IsRegisted;
    }
}
