/*
 * Runs the purchase flow end to end against PurchaseServerStub. xUnit creates a new instance for
 * each test, so each test gets a fresh server on a free loopback port, with both PurchaseApi URLs
 * pointed at it; Dispose stops that server. The services store their results in static fields such
 * as _shoppingCart, _serverStatusCode and OrderInformation, and the tests read these right after
 * each call. The Order helper requests an SMS code, takes the first combo, and orders it with the
 * code the stub generated. Paying happens only through the stub's POST /test/pay, and activation
 * goes through a fake IRegisters that always refuses.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using IxdeNia.ApplicationLayer.Purchase;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using IxdeNia.Services;
using IxdeNia.ViewModels;
using PurchaseServer;
using Xunit;

namespace Product.Tests.IxdeNia
{
    // 购买流程：服务与不碰 WPF 的视图模型逻辑，对着测试自己在空闲回环端口上启动的购买服务器替身
    [Collection("IxdeNia")]
    public class PurchaseFlowTests : IDisposable
    {
        /// <summary>
        /// Matches the stub's phone rule: a 1, then a digit from 3 to 9, then nine more digits.
        /// </summary>
        const string Phone = "13800000001";
        readonly PurchaseServerStub _server;
        readonly string _base;

        public PurchaseFlowTests()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = PurchaseServerStub.Start(port);
            _base = "http://127.0.0.1:" + port;
            PurchaseApi.HttpUrl = _base;
            PurchaseApi.HttpUrlCommon = _base;
            // This value is sent as minpid. The stub echoes it back as SiteId (checked as 7 in
            // Combos_AreRead) and returns an empty list for a value of 0 or less.
            AidedBase.ProductMinPid = 7;
            AidedBase.InitData();
        }

        public void Dispose()
        {
            _server.Stop();
        }

        // 取短信验证码并下第一个套餐的单
        BuyProductcComboServer Order(string code = null)
        {
            Assert.True(PhoneVerifyCodeServer.GetInstance(Phone)._getVerifyCodeSuccess);
            var combo = ProductComboServer.GetInstance()._getCombos.First();
            // Without an explicit code, the order uses the six-digit code the stub recorded for
            // Phone. Passing a code replaces it, which is how the wrong-code test works.
            return BuyProductcComboServer.GetInstance(combo, Phone, code ?? _server.SentCode(Phone), "", true);
        }

        [Fact]
        public void Combos_AreRead()
        {
            var combos = ProductComboServer.GetInstance()._getCombos;
            // The stub's catalogue has four entries, and only the two-year one has Recommend 1;
            // every entry lists payment types 1 and 2.
            Assert.Equal(4, combos.Count);
            Assert.Equal(7, combos[0].SiteId);
            Assert.Contains(combos, c => c.Recommend == 1);
            Assert.Equal(new[] { 1, 2 }, combos[0].PaymentMethods.Select(p => p.Type));
        }

        [Fact]
        public void SmsCode_RequestSucceeds()
        {
            Assert.True(PhoneVerifyCodeServer.GetInstance(Phone)._getVerifyCodeSuccess);
            Assert.Equal("10010", PhoneVerifyCodeServer._serverStatusCode);
            // The stub formats Next(1000000) with D6, so the code is always six digits, including
            // leading zeros.
            Assert.Matches("^[0-9]{6}$", _server.SentCode(Phone));
        }

        [Fact]
        public void Order_IsCreated_WithQrAndToken()
        {
            Assert.True(Order()._isBuyComboSuccess);
            var cart = BuyProductcComboServer._shoppingCart;
            Assert.False(string.IsNullOrEmpty(cart.Token));
            // "99" is the price of the first catalogue entry, the one this order used.
            Assert.Equal("99", cart.Amount);
            // 支付页把 data URL 逗号后的 base64 解成二维码图片
            var payVm = RuntimeHelpers.GetUninitializedObject(typeof(BuyProductComboPayViewModel));
            // GetUninitializedObject builds the view model without running its constructor, and
            // reflection calls the non-public CreateQRCodeBtye on it. The result must start with
            // the PNG signature 0x89 'P' 'N' 'G'.
            var png = (byte[])typeof(BuyProductComboPayViewModel).GetMethod("CreateQRCodeBtye", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(payVm, new object[] { cart.Body });
            Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, png.Take(4));
            // 刷新二维码:重发保存的参数(不带验证码),得到新订单
            Assert.True(BuyProductcComboServer.GetInstance(new Combo(), "", "", "", false)._isBuyComboSuccess);
            Assert.NotEqual(cart.Token, BuyProductcComboServer._shoppingCart.Token);
        }

        [Fact]
        public void Polling_SeesUnpaid_ThenPaidAfterTestPays_AndOrderDetailsAreRead_ActivationRefused()
        {
            Assert.True(Order()._isBuyComboSuccess);
            string token = BuyProductcComboServer._shoppingCart.Token;
            // Before paying, the stub answers isWait, so the status is not SubmitOrder and no
            // order information is stored.
            Assert.NotEqual(Constraints.SubmitOrder, PayYesOrderDetailSever.GetInstance(token).StatusCode);
            Assert.Null(PayYesOrderDetailSever.OrderInformation);

            using (var http = new HttpClient())
                Assert.True(http.PostAsync(_base + "/test/pay?token=" + token + "&email=buyer@example.com", null).Result.IsSuccessStatusCode);
            Assert.Equal(Constraints.SubmitOrder, PayYesOrderDetailSever.GetInstance(token).StatusCode);
            var order = PayYesOrderDetailSever.OrderInformation;
            Assert.Equal(Phone, order.Phone);

            // 订单详情;激活走宿主的 IRegisters,授权替身一律拒绝 -> 失败状态
            var refuse = new RefusingRegisters();
            AidedBase.RegistersPort = refuse;
            var vm = new ActivationAndOrderDetailViewModel(order);
            // Activation finishes asynchronously, so the test polls at most 100 times 50 ms (5 s)
            // while the view model is still Loading.
            for (int i = 0; i < 100 && vm.ActivationModeType == ActivationType.Loading; i++)
                Thread.Sleep(50);
            Assert.Equal(ActivationType.Failed, vm.ActivationModeType);
            // Shows that activation passed on the email given to /test/pay and the order's
            // registration code.
            Assert.Equal(("buyer@example.com", order.Items[0].RegCode), refuse.Last);
            Assert.Contains(order.Items[0].RegCode, vm.CopyContent());
        }

        [Fact]
        public void ServerErrorCode_ReachesCaller_AsItsMessage()
        {
            // "000000x" can never equal the six-digit code, so the stub refuses with ioc.20100011.
            Assert.False(Order("000000x")._isBuyComboSuccess);
            Assert.Equal("ioc.20100011", BuyProductcComboServer._serverStatusCode);
            Assert.Equal("验证码错误", BuyProductcComboServer._massage);
        }

        /// <summary>
        /// Records the last email and code it was asked to register and always returns false.
        /// </summary>
        class RefusingRegisters : IRegisters
        {
            public (string, string) Last;
            public bool IEmailAndCodeRegister(string email, string code) { Last = (email, code); return false; }
            public void SetEmailAndCodeOnRegisterWin(string email, string code) { }
        }
    }
}
