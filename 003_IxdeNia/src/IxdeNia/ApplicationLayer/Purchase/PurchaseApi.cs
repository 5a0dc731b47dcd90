namespace IxdeNia.ApplicationLayer.Purchase
{
    /// <summary>
    /// 购买服务器地址(由宿主程序设置,接口地址为其下的路径)
    /// </summary>
    public static class PurchaseApi
    {
        /// <summary>
        /// 产品套餐接口的服务器地址,如 http://127.0.0.1:5000
        /// </summary>
        public static string HttpUrl { get; set; } = string.Empty;

        /// <summary>
        /// 验证码、下单、订单详情接口的服务器地址
        /// </summary>
        public static string HttpUrlCommon { get; set; } = string.Empty;
    }
}
