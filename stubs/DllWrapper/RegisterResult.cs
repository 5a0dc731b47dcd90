// 桩：代替厂商 DllWrapper.dll 的授权校验结果枚举（数值取代码所隐含的：成功为 0，无网络为 8）。
namespace DllWrapper.Register
{
    /// <summary>
    /// 授权校验结果
    /// </summary>
    public enum RegisterResult
    {
        Success = 0,
        RegisterSuccess = 0,
        UnRegistered = 1,
        FileNotExist = 2,
        BlackDevice = 3,
        BlackAccount = 4,
        RegisterOutOffDate = 5,
        DistributeRegsiterOutOffDate = 6,
        ExceedRegisterCount = 7,
        NoNetwork = 8,
        BlackByCustom = 9
    }

    /// <summary>
    /// 授权校验完成事件
    /// </summary>
    public delegate void CheckRegisterValidEventHandler(object sender, RegisterResult result);
}
