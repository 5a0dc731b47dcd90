/*
 * Groups style data into an embedded-purchase part and a common part that carries a product name,
 * both exposed as settable properties.
 */
namespace IxdeNia.Models
{
    public class StyleResource
    {
        public EmbeddedPurchase EmbeddedPurchases
        {
            get;
            set;
        }
        public Commons Common
        {
            get;
            set;
        }

        /// <summary>
        /// Sets nothing, so Common stays null until a caller assigns it.
        /// </summary>
        public StyleResource()
        {
        }
    }
    public class Commons
    {
        public string product_name
        {
            get;
            set;
        }
    }
}
