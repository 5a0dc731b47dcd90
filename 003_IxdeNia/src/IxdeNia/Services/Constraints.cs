namespace IxdeNia.Services
{
    /// <summary>
    /// 订单状态常量
    /// </summary>
    public static class Constraints
    {
        /// <summary>
        /// 返回数据为空(网络异常)
        /// </summary>
        public const string DataNull = "isLOADING";

        /// <summary>
        /// 订单已支付
        /// </summary>
        public const string SubmitOrder = "isPay";
    }
}
