// 桩：代替厂商 DllWrapper.dll 的授权信息与启动网页类型。
namespace DllWrapper.Register
{
    /// <summary>
    /// 授权信息（设备数、PC 数为 0 表示不限）
    /// </summary>
    public class LicenceInfo
    {
        public string Key { get; set; } = string.Empty;

        public int DeviceLimit { get; set; }

        public int PCLimit { get; set; }

        public ulong ExpireTime { get; set; }

        public ulong TimeLimit { get; set; }
    }

    /// <summary>
    /// 启动时要打开的网页（由宿主读取）
    /// </summary>
    public class WebPage
    {
    }
}
