// 替身：代替厂商的购买（计费）服务器（IxdeNia 的服务调用，地址由 PurchaseApi.HttpUrl / HttpUrlCommon 指到本机）：
// GET /product/all.htm?minpid=&pid=            套餐列表（JSON 数组，Combo 的字段）
// GET /product/verifycode.htm?username=        发短信验证码 {status, message}，成功为 "10010"；验证码只打印在控制台（代替短信）
// GET /product/order.htm?cart=&...             下单 {resultCode, msg, orderResultDataVO:{Amount, GoodsName, Body, Token}}，成功为 "000"；
//                                              Body 是二维码图片的 data URL（占位的空白 PNG，代替支付平台画的二维码）
// GET /product/orderdetail.htm?token=          订单状态 {rCode, Result}，已付为 "isPay"，未付为 "isWait"，未知订单为 "isFailed"
// GET /product/buycount.htm?fGameID=&channel=  购买人数统计（EmbeddedPurchases.ShowBuyUrl 指向这里）
// 订单一律未支付：只有测试自己调用 POST /test/pay?token=&email=&type= 才把订单标为已付（并签发激活码）。
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace PurchaseServer
{
    public class PurchaseServerStub
    {
        // 占位的二维码图片（1x1 空白 PNG）
        const string QrPng = "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==";

        // 价目表：Id, Cart, 标题, 现价, 原价, 价格说明, 月均价, 授权数, 推荐
        static readonly object[][] Catalogue =
        {
            new object[] { 101, 1, "1年版", "99", "199", "每年", "8.25", "1", 0 },
            new object[] { 102, 1, "2年版", "159", "398", "两年", "6.63", "1", 1 },
            new object[] { 103, 1, "终身版", "299", "599", "终身", "0", "1", 0 },
            new object[] { 104, 1, "家庭版", "399", "799", "终身", "0", "3", 0 },
        };

        class SmsCode { public string Code; public DateTime Sent; }

        class Order
        {
            public string Token, Oid, Phone, GoodsName, Currency, Email, RegCode;
            public decimal Amount;
            public int PlatformType;
            public bool Paid;
        }

        readonly HttpListener _listener = new HttpListener();
        readonly ConcurrentDictionary<string, SmsCode> _codes = new ConcurrentDictionary<string, SmsCode>();
        readonly ConcurrentDictionary<string, bool> _verifiedPhones = new ConcurrentDictionary<string, bool>();
        readonly ConcurrentDictionary<string, Order> _orders = new ConcurrentDictionary<string, Order>();
        readonly ConcurrentDictionary<string, int> _buyCounts = new ConcurrentDictionary<string, int>();
        readonly Random _random = new Random();
        int _orderSeq;

        /// <summary>
        /// 在 127.0.0.1:port 上开始服务
        /// </summary>
        public static PurchaseServerStub Start(int port)
        {
            var server = new PurchaseServerStub();
            server._listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server._listener.Start();
            Task.Run(server.Loop);
            return server;
        }

        public void Stop()
        {
            _listener.Close();
        }

        /// <summary>
        /// 发给该手机号的最近一条验证码（代替短信收件箱）
        /// </summary>
        public string SentCode(string phone)
        {
            return _codes.TryGetValue(phone, out var sms) ? sms.Code : null;
        }

        async Task Loop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(ctx);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex.Message);
                    ctx.Response.StatusCode = 500;
                }
                ctx.Response.Close();
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            var q = ctx.Request.QueryString;
            object answer;
            switch (ctx.Request.Url.AbsolutePath)
            {
                case "/product/all.htm":
                    answer = Combos(q["minpid"]);
                    break;
                case "/product/verifycode.htm":
                    answer = SendCode(q["username"]);
                    break;
                case "/product/order.htm":
                    answer = CreateOrder(q);
                    break;
                case "/product/orderdetail.htm":
                    answer = OrderStatus(q["token"]);
                    break;
                case "/product/buycount.htm":
                    answer = new { count = _buyCounts.AddOrUpdate(q["fGameID"] ?? "", 1, (k, n) => n + 1) };
                    break;
                case "/test/pay":
                    if (ctx.Request.HttpMethod != "POST" || !_orders.TryGetValue(q["token"] ?? "", out var order))
                    {
                        ctx.Response.StatusCode = 404;
                        return;
                    }
                    order.Email = q["email"] ?? "buyer@example.com";
                    order.PlatformType = q["type"] == "2" ? 2 : 1;
                    order.RegCode = string.Join("-", Enumerable.Range(0, 4).Select(i => _random.Next(0x10000).ToString("X4")));
                    order.Paid = true;
                    answer = new { rCode = "isPay" };
                    break;
                default:
                    ctx.Response.StatusCode = 404;
                    return;
            }
            byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        static bool IsPhone(string phone)
        {
            return phone != null && Regex.IsMatch(phone, @"^1[3-9][0-9]{9}$");
        }

        object Combos(string minpid)
        {
            if (!int.TryParse(minpid, out int pid) || pid <= 0)
                return new object[0];
            return Catalogue.Select(c => new
            {
                Id = (int)c[0], Cart = (int)c[1], SiteId = pid, Currency = "CNY", Language = "zh-CN", Recommend = (int)c[8],
                IsSupportRenewal = 0, Title = (string)c[2], NewPrice = (string)c[3], OldPrice = (string)c[4], PriceLabel = (string)c[5],
                MonthlyPrice = (string)c[6], LicenseCount = (string)c[7], PaymentMethods = new[] { new { Type = 1 }, new { Type = 2 } }
            }).ToArray();
        }

        object SendCode(string phone)
        {
            if (!IsPhone(phone))
                return new { status = "ioc.20100004", message = "手机号格式错误" };
            if (_codes.TryGetValue(phone, out var last) && DateTime.Now - last.Sent < TimeSpan.FromSeconds(60))
                return new { status = "ioc.20100030", message = "验证码发送过于频繁" };
            var sms = new SmsCode { Code = _random.Next(1000000).ToString("D6"), Sent = DateTime.Now };
            _codes[phone] = sms;
            Console.WriteLine("SMS to {0}: {1}", phone, sms.Code);
            return new { status = "10010", message = "发送成功" };
        }

        object CreateOrder(System.Collections.Specialized.NameValueCollection q)
        {
            string phone = q["patientMobile"];
            string idKey = q.AllKeys.FirstOrDefault(k => k != null && k.StartsWith("singleSalesId["));
            var combo = Catalogue.FirstOrDefault(c => idKey == "singleSalesId[" + c[0] + "]");
            if (combo == null)
                return Refuse("ioc.20100009", "订单创建失败：没有这个套餐");
            if (!IsPhone(phone))
                return Refuse("ioc.20100004", "手机号格式错误");
            string verify = q["promotionVerify"];
            if (verify != null)
            {
                if (!_codes.TryGetValue(phone, out var sms) || sms.Code != verify)
                    return Refuse("ioc.20100011", "验证码错误");
                if (DateTime.Now - sms.Sent > TimeSpan.FromMinutes(10))
                    return Refuse("ioc.20100026", "验证码已过期");
                _verifiedPhones[phone] = true;
            }
            else if (!_verifiedPhones.ContainsKey(phone))
            {
                // 刷新二维码时不再带验证码，只认已验证过的手机号
                return Refuse("ioc.20100011", "验证码错误");
            }
            if (!string.IsNullOrEmpty(q["promotionCode"]))
                return Refuse("ioc.20100012", "兑换码无效");
            var order = new Order
            {
                Token = Guid.NewGuid().ToString("N"),
                Oid = DateTime.Now.ToString("yyyyMMdd") + System.Threading.Interlocked.Increment(ref _orderSeq).ToString("D6"),
                Phone = phone,
                GoodsName = (string)combo[2],
                Currency = q["currency"],
                Amount = decimal.Parse((string)combo[3]),
            };
            _orders[order.Token] = order;
            return new
            {
                resultCode = "000",
                msg = "",
                orderResultDataVO = new { Amount = (string)combo[3], GoodsName = order.GoodsName, Body = "data:image/png;base64," + QrPng, Token = order.Token }
            };
        }

        static object Refuse(string code, string msg)
        {
            return new { resultCode = code, msg };
        }

        object OrderStatus(string token)
        {
            if (token == null || !_orders.TryGetValue(token, out var order))
                return new { rCode = "isFailed", Result = (object)null };
            if (!order.Paid)
                return new { rCode = "isWait", Result = (object)null };
            return new
            {
                rCode = "isPay",
                Result = (object)new
                {
                    CustomOid = order.Oid, Phone = order.Phone, Email = order.Email, PlatformType = order.PlatformType,
                    Items = new[] { new { GoodsName = order.GoodsName, Quantity = 1, RegCode = order.RegCode, Currency = order.Currency, Amount = order.Amount } }
                }
            };
        }
    }
}
