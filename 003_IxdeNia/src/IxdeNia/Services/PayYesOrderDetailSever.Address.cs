/*
 * The private constructor sets the relative order-detail endpoint, then calls InitServer with the
 * given token.
 */
namespace IxdeNia.Services
{
    public partial class PayYesOrderDetailSever
    {
        private PayYesOrderDetailSever(string token)
        {
            //API接口url(PurchaseApi.HttpUrlCommon 下的路径)
            _address = "/product/orderdetail.htm";
            InitServer(token);
        }
    }
}
