using System.Collections.Generic;

namespace IxdeNia.Models
{
    /// <summary>
    /// 商品套餐(产品接口返回的列表项)
    /// </summary>
    public class Combo
    {
        /// <summary>
        /// 套餐Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 购物车类型
        /// </summary>
        public int Cart { get; set; }

        /// <summary>
        /// 站点Id
        /// </summary>
        public int SiteId { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// 语言
        /// </summary>
        public string Language { get; set; }

        /// <summary>
        /// 是否推荐(1为推荐,默认选中)
        /// </summary>
        public int Recommend { get; set; }

        /// <summary>
        /// 是否支持续费
        /// </summary>
        public int IsSupportRenewal { get; set; }

        /// <summary>
        /// 套餐标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 现价
        /// </summary>
        public string NewPrice { get; set; }

        /// <summary>
        /// 原价
        /// </summary>
        public string OldPrice { get; set; }

        /// <summary>
        /// 价格单位(如 每年)
        /// </summary>
        public string PriceLabel { get; set; }

        /// <summary>
        /// 每月价格
        /// </summary>
        public string MonthlyPrice { get; set; }

        /// <summary>
        /// 授权数量
        /// </summary>
        public string LicenseCount { get; set; }

        /// <summary>
        /// 支持的支付方式
        /// </summary>
        public List<PaymentMethod> PaymentMethods { get; set; }

        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsChecked { get; set; }
    }
}
