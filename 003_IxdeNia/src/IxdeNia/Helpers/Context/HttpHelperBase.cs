/*
 * Sends blocking HTTP GET requests to several remote endpoints and returns the response body as a
 * string, or an empty string or "[]" when the call fails or times out. The static constructor sets
 * process-wide ServicePointManager protocol and certificate rules before any member of the type is
 * used. Each method builds its own HttpClient, appends an optional parameter string to the URL,
 * adds the User-Agent from RequestUserAgent, sends a GET and blocks on the task. Exceptions are
 * caught and logged through AidedBase.LogProt. GetBuyShowCount runs its request on a background
 * task and ignores the response.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Threading.Tasks;

namespace IxdeNia.Helpers.Context
{
    public partial class HttpHelperBase
    {
        /// <summary>
        /// Runs once per process, before the first use of the type, so every request made here
        /// already sees these ServicePointManager settings.
        /// </summary>
        static HttpHelperBase()
        {
            // Replaces the previous protocol set rather than adding to it, so any protocol not
            // listed here is no longer offered.
            ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;

            // The callback is process-wide and replaces any callback set elsewhere, so it governs
            // every ServicePointManager-based connection, not just these helpers.
            ServicePointManager.ServerCertificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);

        }

        private static bool CheckValidationResult(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {

            // Accepts a server certificate only when validation found no errors; a name mismatch
            // or broken chain rejects the connection.
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// 获取邀请码
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetVerifyCode(string url, string parameters = "")
        {
            // Both locals are assigned on every path before the return, including the catch block.
            bool receive;
            string resultValue;
            try
            {
                using (var httpClient = new HttpClient())
                {
                    httpClient.DefaultRequestHeaders.Add("User-Agent", RequestUserAgent);

                    if (!string.IsNullOrEmpty(parameters))
                    {
                        // The suffix is appended as-is with no separator, e.g. "…/code" plus
                        // "?id=7" becomes "…/code?id=7".
                        url += parameters;
                    }
                    //创建请求
                    using (var request = new HttpRequestMessage(HttpMethod.Get, url))
                    {
                        //发送请求
                        var task = httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead);
                        // Waits at most 15000 ms; no HttpClient.Timeout is set, so this wait is
                        // the only 15 s limit on the call.
                        receive = task.Wait(15000);
                        // Result is read only after the wait reported completion; a faulted task
                        // throws here and ends in the catch block.
                        if (receive && task.Result.IsSuccessStatusCode)
                        {
                            resultValue = task.Result.Content.ReadAsStringAsync()?.Result;
                        }
                        else if (!receive)
                        {
                            AidedBase.LogProt?.Info("获取邀请码成功");
                            // A timeout returns "[]" rather than an empty string, so callers can
                            // tell a timeout apart from a non-success status.
                            resultValue = "[]";
                        }
                        else
                        {
                            // A completed request with a non-success status yields an empty
                            // string.
                            resultValue = String.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // One specific HResult is logged at Info with the no-connection message; every
                // other exception is logged at Error with the exception attached.
                if (ex.HResult == -2146233088)
                {
                    AidedBase.LogProt?.Info(string.Format("获取邀请码失败，未连接到互联网 {0}({1})", ex.Message, ex.HResult));
                }
                else
                {
                    AidedBase.LogProt?.Error(string.Format("获取邀请码失败 {0}({1})", ex.Message, ex.HResult), ex);
                }
                // Only the HResult is forwarded to GAHelpers, not the exception message.
                GAHelpers.GAReasonOfGetVerifCodeFailed(string.Format("获取邀请码失败，原因：{0}", ex.HResult));
                resultValue = string.Empty;
            }

            return resultValue;
        }

        /// <summary>
        /// 获取产品列表
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetProduct(string url, string parameters = "")
        {
            try
            {
                if (!string.IsNullOrEmpty(parameters))
                {
                    url += parameters;
                }

                using (var httpClient = new HttpClient())
                {
                    // This 15 s Timeout is what bounds the call, because the Wait below has no
                    // limit; a timeout surfaces as an exception in the catch block.
                    httpClient.Timeout = new TimeSpan(0, 0, 15);
                    httpClient.DefaultRequestHeaders.Add("User-Agent", RequestUserAgent);

                    using (var request = new HttpRequestMessage(HttpMethod.Get, url))
                    {
                        //发送请求
                        var task = httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead);
                        task.Wait();

                        // The 429 check runs before the success check, so a rate-limited reply can
                        // trigger the sleep below.
                        if (task.Result.StatusCode == HttpStatusCode.TooManyRequests)
                        {
                            AidedBase.LogProt?.Info("获取产品列表出现429错误", new object[] { 429 });

                            // Without a Retry-After header the 429 reply falls through to the
                            // success check and returns an empty string.
                            if (task.Result.Headers.Contains("Retry-After"))
                            {
                                var retryAfter = task.Result.Headers.RetryAfter;
                                // A Delta of 30 s gives delay 30; a Date already in the past gives
                                // a negative value, which Math.Max turns into 0.
                                var delay = Math.Max(0, (int)(retryAfter.Delta ?? retryAfter.Date.Value - DateTimeOffset.Now).TotalSeconds);

                                try
                                {
                                    // Blocks the calling thread for the whole delay, e.g. 30 ×
                                    // 1000 = 30000 ms.
                                    Thread.Sleep(delay * 1000);
                                }
                                catch
                                {
                                    AidedBase.LogProt?.Info(string.Format("休眠失败 {0}", delay));
                                }

                                AidedBase.LogProt?.Info(string.Format("等待{0}秒后重新发送请求", delay));

                                // The request is not resent here; the empty result means the
                                // caller has to call again after the wait.
                                return String.Empty;
                            }
                        }

                        //判断请求是否成功
                        if (task.Result.IsSuccessStatusCode)
                        {
                            // Reads the body synchronously; an exception while reading also ends
                            // in the catch block.
                            return task.Result.Content.ReadAsStringAsync()?.Result;
                        }
                        else
                        {
                            return String.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.HResult == -2146233088)
                {
                    AidedBase.LogProt?.Info(String.Format("获取产品列表失败，未连接到互联网 {0}({1})", ex.Message, ex.HResult));
                }
                else
                {
                    AidedBase.LogProt?.Error(String.Format("获取产品列表失败 {0}({1})", ex.Message, ex.HResult), ex);
                }
                return String.Empty;
            }
        }

        /// <summary>
        /// 获取购买信息
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetBuyInformation(string url, string parameters = "")
        {
            bool receive;
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // A fixed Cookie header is sent with every request from this method.
                    httpClient.DefaultRequestHeaders.Add("Cookie", @"DeveloperMachine=76C63196E49411ECA2FBC711A8BF69D1");
                    httpClient.DefaultRequestHeaders.Add("User-Agent", RequestUserAgent);

                    if (!string.IsNullOrEmpty(parameters))
                    {
                        url += parameters;
                    }

                    using (var request = new HttpRequestMessage(HttpMethod.Get, url))
                    {

                        //发送请求
                        var task = httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead);
                        // Same 15000 ms bound as GetVerifyCode, with no HttpClient.Timeout set.
                        receive = task.Wait(15000);

                        // A completed request with a non-success status skips both returns and
                        // reaches the final return "".
                        if (receive)
                        {
                            //判断请求是否成功
                            if (task.Result.IsSuccessStatusCode)
                            {
                                return task.Result.Content.ReadAsStringAsync()?.Result;
                            }
                        }
                        else
                        {
                            AidedBase.LogProt?.Info("无法连接邀请码购买接口，返回结果将被忽略");
                            // As in GetVerifyCode, a timeout yields "[]" instead of an empty
                            // string.
                            return "[]";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.HResult == -2146233088)
                {
                    AidedBase.LogProt?.Info(String.Format("获取购买信息失败，未连接到互联网 {0}({1})", ex.Message, ex.HResult));
                }
                else
                {
                    AidedBase.LogProt?.Error(String.Format("获取购买信息失败 {0}({1})", ex.Message, ex.HResult), ex);
                }

                // Reported only for exceptions; timeouts and non-success statuses are not
                // reported.
                GAHelpers.GAPaySubmitFailedReason(string.Format("获取邀请码失败，原因：{0}", ex.HResult));
            }

            // Reached after a non-success status or after any exception.
            return "";
        }

        /// <summary>
        /// 获取购买信息
        /// </summary>
        /// <param name="url"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetPayYesOrderDetail(string url, string token, string parameters = "")
        {
            try
            {
                using (var httpClient = new HttpClient())
                {
                    // The token is sent as a request header named UserToken, and this 15 s Timeout
                    // bounds the unlimited Wait below.
                    httpClient.Timeout = new TimeSpan(0, 0, 15);
                    ////添加Headers信息
                    httpClient.DefaultRequestHeaders.Add("UserToken", token);
                    httpClient.DefaultRequestHeaders.Add("User-Agent", RequestUserAgent);
                    //添加请求参数
                    if (!string.IsNullOrEmpty(parameters))
                    {
                        // Same raw concatenation as the other methods; parameters must carry their
                        // own "?" or "&".
                        url = url + parameters;
                    }
                    //创建请求
                    using (var request = new HttpRequestMessage(HttpMethod.Get, url))
                    {
                        //发送请求
                        var task = httpClient.SendAsync(request, HttpCompletionOption.ResponseContentRead);
                        // Blocks until the response arrives or the client Timeout raises an
                        // exception.
                        task.Wait();

                        //判断请求是否成功
                        if (task.Result.IsSuccessStatusCode)
                        {
                            return task.Result.Content.ReadAsStringAsync()?.Result;
                        }
                        else
                        {
                            return string.Empty;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Two specific HResult values are logged at Info, labelled in the messages as no
                // connection and request timeout; all others are logged at Error with the
                // exception.
                if (ex.HResult == -2146233088)
                {
                    AidedBase.LogProt?.Info(string.Format("刷新已购页面失败，未连接到互联网 {0}({1})", ex.Message, ex.HResult));
                }
                else if (ex.HResult == -2146233040)
                {
                    AidedBase.LogProt?.Info(string.Format("刷新已购页面失败，请求超时 {0}({1})", ex.Message, ex.HResult));
                }
                else
                {
                    AidedBase.LogProt?.Error(string.Format("刷新已购页面失败 {0}({1})", ex.Message, ex.HResult), ex);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取购买信息
        /// </summary>
        /// <param name="url"></param>
        public void GetBuyShowCount(string url)
        {
            // Fire-and-forget: the method returns before the request is sent, and the task is not
            // returned, so callers cannot await it or see its outcome.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    using (var httpClient = new HttpClient())
                    {
                        httpClient.Timeout = new TimeSpan(0, 0, 15);
                        httpClient.DefaultRequestHeaders.Add("User-Agent", RequestUserAgent);
                        // Unlike the other methods, no parameter string is appended; the URL is
                        // used exactly as passed.
                        using (var request = new HttpRequestMessage(HttpMethod.Get, url))
                        {
                            // The response is discarded and its status is never checked; only
                            // exceptions are noticed.
                            httpClient.SendAsync(request).Wait();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Every failure here is logged at Info, including the cases the other methods
                    // log at Error.
                    if (ex.HResult == -2146233088)
                    {
                        AidedBase.LogProt?.Info(string.Format("获取是否弹保险页面失败，未连接到互联网 {0}({1})", ex.Message, ex.HResult));
                    }
                    else
                    {
                        AidedBase.LogProt?.Info(string.Format("获取是否弹保险页面失败 {0}({1})", ex.Message, ex.HResult));
                    }
                }
            });
        }


    }
}
