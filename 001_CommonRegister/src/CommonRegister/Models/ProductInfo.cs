namespace CommonRegister.Models
{
    /// <summary>
    /// 硬件产品信息
    /// </summary>
    public class ProductInfo
    {
        /// <summary>
        /// 硬件产品品牌
        /// </summary>
        public string Brand { get; set; }
        /// <summary>
        /// 硬件产品
        /// </summary>
        public string Product { get; set; }
        /// <summary>
        /// 硬件产品ID,SmartDisk版本
        /// </summary>
        public int ProductID { get; set; }
        /// <summary>
        /// 产品名称,用于获取线程卡种类
        /// </summary>
        public string ProductName { get; set; }

        /// <summary>
        /// Leaves the strings null and ProductID zero until assigned, and keeps a public
        /// parameterless constructor available.
        /// </summary>
        public ProductInfo()
        {

        }

    }
}
