/*
 * Places an order for a combo by posting form parameters to a remote endpoint and keeps the
 * outcome in fields, most of them static. InitServer either builds a fresh parameter set or reuses
 * the one saved in AidedBase.OldParamenter. It saves the set back, builds the URL from the address
 * and posts the request. It then reads resultCode from the JSON reply: "000" means success and
 * fills the static shopping cart; any other code keeps the reply's msg text. Status code, message
 * and cart are static, so every instance shares them, and each InitServer call resets them first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;

namespace IxdeNia.Services
{
    public partial class BuyProductcComboServer
    {
        /// <summary>
        /// Endpoint part passed to AidedBase.GetHttpUrlStitchCommon to build the request URL.
        /// </summary>
        private readonly string address;
        /// <summary>
        /// On repeat purchases this refers to the same dictionary object as
        /// AidedBase.OldParamenter, so removing a key here also changes the saved set.
        /// </summary>
        private Dictionary<string, string> _paramenter;
        private bool __isBuyComboSuccess;
        /// <summary>
        /// True only when the reply's resultCode is exactly "000".
        /// </summary>
        public bool _isBuyComboSuccess
        {
            get
            {
                return __isBuyComboSuccess;
            }
            set
            {
                __isBuyComboSuccess = value;
            }
        }
        /// <summary>
        /// "-1" for an empty or server-error reply, otherwise the raw resultCode, which may be
        /// empty.
        /// </summary>
        public static string _serverStatusCode
        {
            get
            {
                return __serverStatusCode;
            }
            set
            {
                __serverStatusCode = value;
            }
        }
        public static string _massage
        {
            get
            {
                return __massage;
            }
            set
            {
                __massage = value;
            }
        }
        private static string __serverStatusCode = string.Empty;
        private static string __massage = string.Empty;
        /// <summary>
        /// Replaced with an empty cart at the start of each InitServer call and filled only on
        /// success with non-empty order data.
        /// </summary>
        public static ShoppingCart _shoppingCart = new ShoppingCart();
        /// <summary>
        /// 第一步记录订单信息并获取Token
        /// </summary>
        public static BuyProductcComboServer GetInstance(Combo combo, string phone, string verify = "", string discount = "", bool isflush = true)
        {
            return new BuyProductcComboServer(combo, phone, verify, discount, isflush);
        }
        private void InitServer(Combo combo, string phone, string verify = "", string discount = "", bool isflush = true)
        {
            // Clears shared results so values from an earlier purchase are not read as this one's.
            _isBuyComboSuccess = false;
            _serverStatusCode = string.Empty;
            _massage = "";
            _shoppingCart = new ShoppingCart();
            try
            {
                HttpHelperBase httpHelper = new HttpHelperBase();
                // Builds fresh parameters when isflush is true (the default) or the saved set has
                // at most one entry. With isflush false and ten saved entries, the saved set is
                // reused.
                if (AidedBase.OldParamenter.Count() <= 1 || isflush)
                {
                    #region====== 从本地获物品ID等拼接 =============
                    AidedBase.LogProt?.Info("第一次购买,拼接订单参数");
                    _paramenter.Add("cart", combo.Cart.ToString());
                    _paramenter.Add("dramaId", combo.SiteId.ToString());
                    // The key embeds the combo id: an Id of 42 gives "singleSalesId[42]" with
                    // quantity "1".
                    _paramenter.Add("singleSalesId[" + combo.Id.ToString() + "]", "1");
                    _paramenter.Add("currency", combo.Currency);
                    _paramenter.Add("language", combo.Language.ToString());
                    _paramenter.Add("payStyle", "WECAHT");
                    _paramenter.Add("payWay", "");
                    _paramenter.Add("patientMobile", phone);
                    _paramenter.Add("promotionVerify", verify);
                    #endregion
                    // promotionCode is sent only for a non-empty discount, while promotionVerify
                    // is always sent, even when empty.
                    if (!string.IsNullOrEmpty(discount))
                        _paramenter.Add("promotionCode", discount);
                    // The three channel fields are added only when a channel value is found in
                    // appsetting.json.
                    string channelID = IsAdvertisChannel();
                    if (!string.IsNullOrEmpty(channelID))
                    {
                        _paramenter.Add("channelId", channelID);
                        _paramenter.Add("channelType", "1");
                        _paramenter.Add("channelSource", "1");
                    }
                }
                else
                {
                    #region===== 不是第一次购,清除已获取的参数======
                    AidedBase.LogProt?.Info("不是第一次购买,使用已获取的参数");
                    _paramenter = AidedBase.OldParamenter;
                    // Drops the earlier verification code so it is not sent again on reuse.
                    if (_paramenter.ContainsKey("promotionVerify"))
                        _paramenter.Remove("promotionVerify");
                    #endregion
                }
                // Saves the set so a later call with isflush false can reuse it.
                AidedBase.OldParamenter = _paramenter;
                string httpUrl = AidedBase.GetHttpUrlStitchCommon(this.address);
                string pramentr = AidedBase.GetHttpPatamenter(_paramenter);
                string result = httpHelper.GetBuyInformation(httpUrl, pramentr);
                // An empty reply is treated as a network failure.
                if (string.IsNullOrEmpty(result))
                {
                    _isBuyComboSuccess = false;
                    _massage = "网络异常,请稍后重试";
                    _serverStatusCode = "-1";
                    return;
                }
                // An exact match with this fixed reply marks a server error and is reported as a
                // failed payment submit.
                if (result == "<title>ͭ")
                {
                    _isBuyComboSuccess = false;
                    _massage = "服务器异常";
                    _serverStatusCode = "-1";
                    GAHelpers.GAPaySubmitFailedReason("服务器异常");
                    return;
                }
                string judgment = AidedBase.ReadJsonObjectKey(result, "resultCode");
                _serverStatusCode = judgment;
                _isBuyComboSuccess = judgment == "000";
                // A missing resultCode leaves success false and the status empty.
                if (string.IsNullOrEmpty(judgment))
                    GAHelpers.GAPaySubmitFailedReason("网络异常");
                if (_isBuyComboSuccess)
                {
                    string order = AidedBase.ReadJsonObjectKey(result, "orderResultDataVO");
                    // If the order data is empty, the cart stays the empty one set at the start.
                    if (order != "")
                        _shoppingCart = JsonConvert.DeserializeObject<ShoppingCart>(order);
                    else
                        AidedBase.LogProt?.Info("ͭ" + _massage);
                }
                else
                {
                    AidedBase.LogProt?.Info("下单失败:" + judgment);
                    GAHelpers.GAPaySubmitFailedReason("下单失败:" + judgment);
                    // Strips double quotes from the reply's msg value.
                    _massage = AidedBase.ReadJsonObjectKey(result, "msg").Replace("\"", "");
                    AidedBase.LogProt?.Info("ͭ" + _massage);
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, and any results set before the throw stay as they
                // were.
                AidedBase.LogProt?.Error("第1次请求出错", ex);
            }
        }
        /// <summary>
        /// Returns the trimmed text between the last '{' and the last '}' of appsetting.json. For
        /// "{ abc }", start is 1 and end is 6, giving "abc". With no '{', start becomes 0.
        /// </summary>
        private string IsAdvertisChannel()
        {
            string judge;
            try
            {
                var filepath = Path.Combine((AppDomain.CurrentDomain.BaseDirectory), "appsetting.json");
                if (File.Exists(filepath))
                {
                    FileStream fileStream = new FileStream(filepath, FileMode.Open);
                    judge = new StreamReader(fileStream, Encoding.GetEncoding("utf-8"), true).ReadToEnd();
                    fileStream.Close();
                    int startpos = judge.LastIndexOf("{") + 1;
                    int endpos = judge.LastIndexOf("}");
                    judge = judge.Substring(startpos, endpos - startpos).Trim();
                }
                else judge = string.Empty;
            }
            catch (Exception ex)
            {
                // Any failure, such as a '}' that comes before the last '{', returns empty, so no
                // channel fields are sent.
                AidedBase.LogProt?.Error("获取当前投屏位置参数", ex);
                judge = string.Empty;
            }
            return judge;
        }
    }
}
