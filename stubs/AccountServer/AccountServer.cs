// 替身：代替厂商的账号服务器（CommonRegister 新账号系统调用的 HTTPS 服务：
// POST vms/account/login、GET vms/account/refreshAuth、vms/account/orders、vms/account/products、
// GET vms/device/query、POST vms/device/register），回包为代码约定的信封 {code, msg, data}。
// 它是授权服务器，一律拒绝：登录得到拒绝码 200018（未注册，本服务器未签发任何授权），
// 带令牌的调用得到 200013（令牌不是本服务器签发的）；它从不签发令牌。
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace AccountServer
{
    public class AccountServerStub
    {
        // 与 CommonRegister 的 ConvertHelper.Encrypt/Decrypt 相同的固定密钥（登录请求体是它加密的）
        const string FixedKey = "Cr#2019@AcntSvr!";
        const string FixedIv = "Cr$Iv@AcntSvr#16";

        readonly HttpListener _listener = new HttpListener();

        /// <summary>
        /// 在 127.0.0.1:port 上开始服务
        /// </summary>
        public static AccountServerStub Start(int port)
        {
            var server = new AccountServerStub();
            server._listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server._listener.Start();
            Task.Run(server.Loop);
            return server;
        }

        public void Stop()
        {
            _listener.Close();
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
                }
                ctx.Response.Close();
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string path = ctx.Request.Url.AbsolutePath.TrimEnd('/');
            string method = ctx.Request.HttpMethod;
            string body;
            using (var reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            int code;
            string msg;
            switch (path)
            {
                case "/vms/account/login":
                    if (method != "POST")
                    {
                        ctx.Response.StatusCode = 405;
                        return;
                    }
                    (code, msg) = LogOn(body);
                    break;
                case "/vms/device/register":
                    if (method != "POST")
                    {
                        ctx.Response.StatusCode = 405;
                        return;
                    }
                    (code, msg) = TokenCall(ctx.Request.Headers["Authorization"]);
                    break;
                case "/vms/account/refreshAuth":
                case "/vms/account/orders":
                case "/vms/account/products":
                case "/vms/device/query":
                    if (method != "GET")
                    {
                        ctx.Response.StatusCode = 405;
                        return;
                    }
                    (code, msg) = TokenCall(ctx.Request.Headers["Authorization"]);
                    break;
                default:
                    ctx.Response.StatusCode = 404;
                    return;
            }
            Console.WriteLine("{0} {1} -> {2} {3}", method, path, code, msg);
            byte[] bytes = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { code, msg, data = (object)null }));
            ctx.Response.StatusCode = 200;
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// 登录：请求体是加密后的 LogonRequestJson；本服务器没有签发过任何授权，所以拒绝
        /// </summary>
        static (int, string) LogOn(string body)
        {
            string username;
            try
            {
                using (var doc = JsonDocument.Parse(Decrypt(body)))
                {
                    username = doc.RootElement.GetProperty("username").GetString();
                }
            }
            catch (Exception)
            {
                return (200010, "request body is not an encrypted logon request");
            }
            return (200018, "no licence is registered for " + username);
        }

        /// <summary>
        /// 带令牌的调用：本服务器从不签发令牌，任何令牌都不是它签发的
        /// </summary>
        static (int, string) TokenCall(string authorization)
        {
            if (string.IsNullOrWhiteSpace(authorization) || !authorization.StartsWith("Bearer "))
            {
                return (200013, "no access token");
            }
            return (200013, "access token was not issued by this server");
        }

        static string Decrypt(string value)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Key = Encoding.UTF8.GetBytes(FixedKey);
                aes.IV = Encoding.UTF8.GetBytes(FixedIv);
                byte[] cipher = Convert.FromBase64String(value);
                return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(cipher, 0, cipher.Length));
            }
        }
    }
}
