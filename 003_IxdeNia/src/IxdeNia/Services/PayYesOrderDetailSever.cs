/*
 * Fetches one payment order's details for a token and keeps the outcome in StatusCode and the
 * static OrderInformation. InitServer clears both, then queries the URL built from _address. It
 * parses the order only when the response's rCode equals Constraints.SubmitOrder. Any other
 * outcome is logged or reported, and exceptions are swallowed.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;

namespace IxdeNia.Services
{
    public partial class PayYesOrderDetailSever
    {
        #region 字段
        private readonly string _address;
        #endregion

        #region 属性
        public string StatusCode { get; set; }

        /// <summary>
        /// Static, so all instances share one value, and each InitServer run overwrites it.
        /// </summary>
        public static OrderInformation OrderInformation { get; set; }
        #endregion

        #region 获取实例
        public static PayYesOrderDetailSever GetInstance(string token)
        {
            return new PayYesOrderDetailSever(token);
        }
        #endregion

        #region 获取支付订单详情
        /// <summary>
        /// 获取支付订单详情
        /// </summary>
        /// <param name="token"></param>
        private void InitServer(string token)
        {
            // Resetting first means an early return or exception never leaves results from an
            // earlier call in place.
            StatusCode = "";
            OrderInformation = null;
            try
            {
                var operation = new Dictionary<string, string> { { "token", token } };
                var http = new HttpHelperBase();
                var url = AidedBase.GetHttpUrlStitchCommon(_address);
                var msgSub = AidedBase.GetHttpPatamenter(operation);

                //拉取订单信息
                var json = http.GetPayYesOrderDetail(url, token, msgSub);
                //返回数据为空
                if (string.IsNullOrEmpty(json))
                {
                    StatusCode = Constraints.DataNull;
                    return;
                }

                StatusCode = AidedBase.ReadJsonObjectKey(json, "rCode");
                // Any other code ends the call with OrderInformation still null from the reset.
                if (StatusCode != Constraints.SubmitOrder)
                {
                    AidedBase.LogProt?.Info("轮询结果0：" + StatusCode);
                    GAHelpers.GAPayFailedReason("订单状态：" + StatusCode);
                    return;
                }

                json = AidedBase.ReadJsonObjectKey(json, "Result");
                // A Result read as empty or as the text "null" is not deserialized.
                if (json != "" && json != "null")
                {
                    //获取订单信息
                    OrderInformation = JsonConvert.DeserializeObject<OrderInformation>(json);
                }
                else
                {
                    OrderInformation = null;
                }
            }
            catch (Exception ex)
            {
                // StatusCode keeps whatever it held when the exception was thrown, for example the
                // rCode if deserialization failed.
                GAHelpers.GAPayFailedReason("支付完成last-3-0");
                AidedBase.LogProt?.Info("支付完成last-3-0" + ex.Message);
            }

        }
        #endregion
    }
}
