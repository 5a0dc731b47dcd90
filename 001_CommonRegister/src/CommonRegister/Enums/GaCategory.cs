namespace CommonRegister.Enums
{
    /// <summary>
    /// GA 分类（用名字上报）
    /// </summary>
    internal enum GaCategory
    {
        系统
    }

    /// <summary>
    /// GA 动作（用名字上报）
    /// </summary>
    internal enum EnumGAActionSucc
    {
        WEB_BROWSER_ERROR,
        orderinfo_process
    }
}
