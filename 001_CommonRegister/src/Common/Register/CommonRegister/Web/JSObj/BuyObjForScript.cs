using System;
using System.Runtime.InteropServices;

namespace CommonRegister.Web.JSObj
{
    /// <summary>
    /// 购买页脚本通过 window.external 调用的对象
    /// </summary>
    [ComVisible(true)]
    public class BuyObjForScript
    {
        /// <summary>
        /// 收到订单信息（JSON：Email、Code）
        /// </summary>
        public Action<string> ActionGetOrderInfo { get; set; }

        /// <summary>
        /// 打开协议地址
        /// </summary>
        public Action<string> ActionGetAgreementUrl { get; set; }
    }

    /// <summary>
    /// 购买页的脚本函数名
    /// </summary>
    internal static class ScriptMethods
    {
        /// <summary>
        /// 接收注册结果（bool）的页面函数
        /// </summary>
        public const string 登录注册结果 = "登录注册结果";
    }
}
