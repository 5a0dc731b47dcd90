// 桩：代替厂商基础库 TS.Base.dll 的 GA 统计接口。宿主程序实现它，并通过 InitGABase 传入。
namespace TS.Base
{
    /// <summary>
    /// GA 统计接口（由宿主程序实现）
    /// </summary>
    public interface IGABase
    {
        string GetPublicUserKey();

        void SendGAReport(int type, string clientId, string time, string category, string action, string label, bool isEvent);
    }
}
