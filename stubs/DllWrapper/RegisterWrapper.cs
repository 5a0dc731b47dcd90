// 桩：代替厂商原生授权库的托管包装 RegisterWrapper（与 WeblogIntf 是同一个实例，总是拒绝，不保存设备）。
using DllWrapper.Weblog;

namespace DllWrapper.Register
{
    /// <summary>
    /// 授权库包装（设备绑定）
    /// </summary>
    public class RegisterWrapper : WeblogIntf
    {
        internal RegisterWrapper()
        {
        }

        public static new RegisterWrapper Instance()
        {
            return (RegisterWrapper)WeblogIntf.Instance();
        }

        public bool ExistDeviceID(string deviceId)
        {
            return false;
        }

        public void AddDeviceID(string deviceId)
        {
        }
    }
}
