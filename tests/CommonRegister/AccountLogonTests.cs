using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using AccountServer;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Models.HttpJsons;
using Xunit;

namespace Product.Tests.CommonRegister
{
    // 与同一集合的测试共用 LogHelper 的静态日志，不并行运行
    [Collection("CommonRegister")]
    public class AccountLogonTests
    {
        /// <summary>
        /// Binding a TcpListener to port 0 makes the OS choose a free port. The probe is stopped so
        /// the stub can bind that same port. The returned base URL has no trailing slash, and
        /// CombineUrl appends the API path to it.
        /// </summary>
        static string StartServer(out AccountServerStub server)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            server = AccountServerStub.Start(port);
            return "http://127.0.0.1:" + port;
        }

        [Fact]
        public void CodeRules_OldIs6666_8_NewIs5x5_ChecksumIsLastLetter()
        {
            // Old codes are five dash-separated groups of 6-6-6-6-8 characters; a last group of
            // only seven characters is rejected.
            Assert.True(CodeHelper.IsOldVertifyCode("ABCDEF-ABCDEF-ABCDEF-ABCDEF-ABCDEFGH"));
            Assert.False(CodeHelper.IsOldVertifyCode("ABCDEF-ABCDEF-ABCDEF-ABCDEF-ABCDEFG"));
            // New codes are five groups of five characters; a last group of four is rejected.
            Assert.True(CodeHelper.IsNewVertifyCode("ABCDE-FGHIJ-KLMNO-PQRST-UVWXS"));
            Assert.False(CodeHelper.IsNewVertifyCode("ABCDE-FGHIJ-KLMNO-PQRST-UVWX"));
            // Lower-case input passes, while the upper-case code that differs only in its final
            // letter (T instead of S) fails.
            Assert.True(CodeHelper.QuickCheckSN("abcde-fghij-klmno-pqrst-uvwxs"));
            Assert.False(CodeHelper.QuickCheckSN("ABCDE-FGHIJ-KLMNO-PQRST-UVWXT"));
        }

        [Fact]
        public void AuthIsExpired_ZeroNeverExpires_PastExpired_FutureNot()
        {
            // expire_time is in Unix seconds, and 0 means the data never expires; 86400 seconds
            // puts the other two cases one day before and one day after now.
            ulong now = (ulong)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
            Assert.False(new LogonAuthData { expire_time = 0 }.IsExpired);
            Assert.True(new LogonAuthData { expire_time = now - 86400 }.IsExpired);
            Assert.False(new LogonAuthData { expire_time = now + 86400 }.IsExpired);
        }

        [Fact]
        public void LogOnRequest_EncryptedBodyReachesServer_RefusalCodeComesBack()
        {
            string domain = StartServer(out var server);
            try
            {
                var json = new LogonRequestJson { username = "someone@example.com", password = "ABCDE-FGHIJ-KLMNO-PQRST-UVWXS" };
                // The request body is serialized first and then encrypted by
                // ConvertHelper.Encrypt, and only that ciphertext is posted.
                string answer = HttpClientHelper.Post(HttpClientHelper.CombineUrl(domain, AccountApi.LoginApi), ConvertHelper.Encrypt(ConvertHelper.SerializeObject(json)));
                LogonResponseData data = HttpClientHelper.GetData<LogonResponseData>(answer, out int status);
                Assert.Equal(200018, ConvertHelper.ConvertHttpCode(status));
                Assert.Null(data);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void TokenCalls_WithContentTypeAndBearerHeaders_AreRefusedForUnissuedToken()
        {
            string domain = StartServer(out var server);
            try
            {
                // The same header dictionary is passed to both Post and Get. The status is
                // compared raw here, whereas the logon test passes it through ConvertHttpCode
                // first.
                var headers = new Dictionary<string, string> { { "Content-Type", "application/json" }, { "Authorization", "Bearer never-issued" } };
                string register = HttpClientHelper.Post(HttpClientHelper.CombineUrl(domain, AccountApi.DeviceRegisterApi), ConvertHelper.SerializeObject(new DeviceRegisterRequestJson { devices = new[] { "dev1" } }), headers);
                HttpClientHelper.GetData<DeviceRegisterResponseData>(register, out int registerStatus);
                string orders = HttpClientHelper.Get(HttpClientHelper.CombineUrl(domain, AccountApi.OrdersApi), "", headers);
                HttpClientHelper.GetData<AccountOrdersResponseData>(orders, out int ordersStatus);
                Assert.Equal(200013, registerStatus);
                Assert.Equal(200013, ordersStatus);
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
