using System.Collections.Generic;

namespace IxdeNia.Models
{
    /// <summary>
    /// 已支付订单详情(Result)
    /// </summary>
    public class OrderInformation
    {
        /// <summary>
        /// 订单号
        /// </summary>
        public string CustomOid { get; set; }

        /// <summary>
        /// 手机号
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        public string Email { get; set; }

        /// <summary>
        /// 支付平台 1:微信 2:支付宝
        /// </summary>
        public int PlatformType { get; set; }

        /// <summary>
        /// 订单商品
        /// </summary>
        public List<OrderItem> Items { get; set; }
    }

    /// <summary>
    /// 订单商品
    /// </summary>
    public class OrderItem
    {
        public string GoodsName { get; set; }

        public int Quantity { get; set; }

        /// <summary>
        /// 激活码
        /// </summary>
        public string RegCode { get; set; }

        public string Currency { get; set; }

        public decimal Amount { get; set; }
    }
}
