// 桩：代替厂商原生授权库（weblog）的托管包装 WeblogIntf。
// 真实的授权文件、在线校验与设备绑定在厂商原生 DLL 里，这里无法获得；授权服务器的替身总是拒绝：
// 注册失败、什么都不保存、校验事件报告未注册、授权信息为空。
using DllWrapper.Register;

namespace DllWrapper.Weblog
{
    /// <summary>
    /// 授权库接口（唯一实例同时以 WeblogFactory / WeblogIntf / WeblogHelper / RegisterWrapper 取得）
    /// </summary>
    public class WeblogIntf
    {
        private static readonly RegisterWrapper instance = new RegisterWrapper();

        public static WeblogIntf Instance()
        {
            return instance;
        }

        /// <summary>
        /// 授权校验完成
        /// </summary>
        public event CheckRegisterValidEventHandler CheckRegisterValidEvent;

        public bool IsRegsitered()
        {
            return false;
        }

        public bool Register(string email, string code)
        {
            return false;
        }

        public bool RegisterForNewModel(string email, string code)
        {
            return false;
        }

        /// <summary>
        /// 校验授权，结果通过 CheckRegisterValidEvent 报告
        /// </summary>
        public void CheckRegisterInfoValid(bool isUserRegister)
        {
            CheckRegisterValidEvent?.Invoke(this, RegisterResult.UnRegistered);
        }

        public void RemoveRegisterInfo()
        {
        }

        public string GetRegEmail()
        {
            return string.Empty;
        }

        public string GetRegCode()
        {
            return string.Empty;
        }

        public LicenceInfo GetLicenceInfo()
        {
            return new LicenceInfo();
        }

        public int GetUsedDeviceCount()
        {
            return 0;
        }

        public int GetRecordPCCount()
        {
            return 0;
        }

        public ulong GetExpiresTime()
        {
            return 0;
        }

        /// <summary>
        /// 启动时要打开的网页；没有授权服务器，所以没有
        /// </summary>
        public WebPage CheckWebPageUrlOnStart()
        {
            return null;
        }
    }

    /// <summary>
    /// 授权库实例（同一个实例）
    /// </summary>
    public static class WeblogFactory
    {
        public static WeblogIntf Instance()
        {
            return WeblogIntf.Instance();
        }
    }

    /// <summary>
    /// 授权库实例（同一个实例）
    /// </summary>
    public static class WeblogHelper
    {
        public static WeblogIntf Instance()
        {
            return WeblogIntf.Instance();
        }
    }
}
