namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 单例弹框的标记类型
    /// </summary>
    internal class MessageBoxContentSimple
    {
    }
}
