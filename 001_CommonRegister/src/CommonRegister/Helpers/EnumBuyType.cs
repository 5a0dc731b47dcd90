/*
 * Names the place where a purchase click came from.
 */
namespace CommonRegister.Helpers
{
    /// <summary>
    /// 点击购买的位置
    /// </summary>
    public enum EnumBuyType
    {
        Logon,
        AccountCenter,
        WebBrowser
    }
}
