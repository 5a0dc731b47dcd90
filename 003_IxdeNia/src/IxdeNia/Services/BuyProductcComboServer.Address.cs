/*
 * Private constructor that sets the order endpoint path and a new empty parameter dictionary, then
 * hands the combo, phone, verify, discount and isflush values to InitServer.
 */
using System.Collections.Generic;
using IxdeNia.Models;

namespace IxdeNia.Services
{
    public partial class BuyProductcComboServer
    {
        private BuyProductcComboServer(Combo combo, string phone, string verify, string discount, bool isflush)
        {
            //API接口url(PurchaseApi.HttpUrlCommon 下的路径)
            address = "/product/order.htm";
            _paramenter = new Dictionary<string, string>();
            InitServer(combo, phone, verify, discount, isflush);
        }
    }
}
