/*
 * Holds the registration details a view shows (email, client version, expiry date, device and PC
 * limits and counts) as bindable state, plus flags that switch parts of that display on or off.
 * Each settable property stores its value and then calls BindBase's RaisePropertyChanged with its
 * own name, so bound controls refresh. IsRegisterDeviceInfoVisible has no backing field: it reads
 * ResourceDictionaryHelper.IsShowDeviceLimit on every get and never raises a change notification,
 * so a later change to that setting appears only when the binding is read again.
 */
using CommonRegister.Helpers;
using TS.MvvmLight;

namespace CommonRegister.ViewModels {
    /// <summary>
    /// 用于绑定到控件的注册界面DataContext
    /// </summary>
    public class RegisterInfoModel : BindBase {
        #region 私有字段
        private string _registerEmail;

        /// <summary>
        /// 注册的客户端版本
        /// </summary>
        private string _registerVersion;

        /// <summary>
        /// 注册的过期时间
        /// </summary>
        private string _registerExpDate;

        /// <summary>
        /// 是否显示设备绑定相关信息
        /// </summary>
        private bool _isRegisterPCInfoVisible;

        /// <summary>
        /// 是否显示无限个设备限制文本
        /// </summary>
        private bool _isRegisterDeviceUnlimitedVisible;

        /// <summary>
        /// 是否显示无限台电脑绑定文本
        /// </summary>
        private bool _isRegisterPCUnlimitedVisible;

        /// <summary>
        /// 注册时个数限制
        /// </summary>
        private string _registerDeviceLimitInfo;

        /// <summary>
        /// 已经绑定的个数
        /// </summary>
        private string _registerDeviceUsedInfo;

        /// <summary>
        /// 电脑个数限制
        /// </summary>
        private string _registerPCLimitInfo;

        /// <summary>
        /// 已经绑定的电脑
        /// </summary>
        private string _registerPCUsedInfo;
        #endregion
        #region 属性
        /// <summary>
        /// 用户邮箱
        /// </summary>
        public string RegisterEmail {
            // Get returns the field as stored; the field starts null until something assigns it.
            get => _registerEmail;
            set {
                _registerEmail = value;
                // The notification fires on every assignment, even when the new value equals the
                // old one, because no equality check comes first.
                RaisePropertyChanged(nameof(RegisterEmail));
            }
        }

        /// <summary>
        /// 注册的客户端版本
        /// </summary>
        public string RegisterVersion {
            get => _registerVersion;
            set {
                _registerVersion = value;
                RaisePropertyChanged(nameof(RegisterVersion));
            }
        }

        /// <summary>
        /// 注册的过期时间
        /// </summary>
        public string RegisterExpDate {
            get => _registerExpDate;
            set {
                _registerExpDate = value;
                RaisePropertyChanged(nameof(RegisterExpDate));
            }
        }

        /// <summary>
        /// 是否显示设备注册限制
        /// </summary>
        public bool IsRegisterDeviceInfoVisible => ResourceDictionaryHelper.IsShowDeviceLimit;

        /// <summary>
        /// 是否显示设备绑定相关信息
        /// </summary>
        public bool IsRegisterPCInfoVisible {
            // Controls whether the PC binding details are shown; the constructor makes this true.
            get => _isRegisterPCInfoVisible;
            set {
                _isRegisterPCInfoVisible = value;
                RaisePropertyChanged(nameof(IsRegisterPCInfoVisible));
            }
        }

        /// <summary>
        /// 是否显示无限个设备限制文本
        /// </summary>
        public bool IsRegisterDeviceUnlimitedVisible {
            // The constructor starts this as true, so the unlimited-devices text shows until a
            // caller sets it false.
            get => _isRegisterDeviceUnlimitedVisible;
            set {
                _isRegisterDeviceUnlimitedVisible = value;
                RaisePropertyChanged(nameof(IsRegisterDeviceUnlimitedVisible));
            }
        }

        /// <summary>
        /// 是否显示无限台电脑绑定文本
        /// </summary>
        public bool IsRegisterPCUnlimitedVisible {
            get => _isRegisterPCUnlimitedVisible;
            set {
                _isRegisterPCUnlimitedVisible = value;
                RaisePropertyChanged(nameof(IsRegisterPCUnlimitedVisible));
            }
        }

        /// <summary>
        /// 注册时个数限制
        /// </summary>
        public string RegisterDeviceLimitInfo {
            // Limits and counts are kept as strings, so callers must pass text already formatted
            // for display; nothing here parses or checks it.
            get => _registerDeviceLimitInfo;
            set {
                _registerDeviceLimitInfo = value;
                RaisePropertyChanged(nameof(RegisterDeviceLimitInfo));
            }
        }

        /// <summary>
        /// 已经绑定的个数
        /// </summary>
        public string RegisterDeviceUsedInfo {
            get => _registerDeviceUsedInfo;
            set {
                _registerDeviceUsedInfo = value;
                RaisePropertyChanged(nameof(RegisterDeviceUsedInfo));
            }
        }

        /// <summary>
        /// 电脑个数限制
        /// </summary>
        public string RegisterPCLimitInfo {
            get => _registerPCLimitInfo;
            set {
                _registerPCLimitInfo = value;
                RaisePropertyChanged(nameof(RegisterPCLimitInfo));
            }
        }

        /// <summary>
        /// 已经绑定的电脑
        /// </summary>
        public string RegisterPCUsedInfo {
            get => _registerPCUsedInfo;
            set {
                _registerPCUsedInfo = value;
                RaisePropertyChanged(nameof(RegisterPCUsedInfo));
            }
        }
        #endregion
        /// <summary>
        /// The three visibility flags start true, so the PC details and both unlimited texts show
        /// until a caller turns them off.
        /// </summary>
        public RegisterInfoModel() {
            // These writes go to the fields rather than the properties, so no change notifications
            // are raised while the object is built.
            _isRegisterPCInfoVisible = true;
            _isRegisterDeviceUnlimitedVisible = true;
            _isRegisterPCUnlimitedVisible = true;
        }
    }
}
