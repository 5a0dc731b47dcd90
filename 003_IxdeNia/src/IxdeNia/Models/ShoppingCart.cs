namespace IxdeNia.Models
{
    /// <summary>
    /// 下单返回的订单数据(orderResultDataVO)
    /// </summary>
    public class ShoppingCart
    {
        /// <summary>
        /// 待支付金额
        /// </summary>
        public string Amount { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string GoodsName { get; set; }

        /// <summary>
        /// 二维码图片(data:image/png;base64,...)
        /// </summary>
        public string Body { get; set; }

        /// <summary>
        /// 订单Token,用于轮询订单状态
        /// </summary>
        public string Token { get; set; }
    }
}
