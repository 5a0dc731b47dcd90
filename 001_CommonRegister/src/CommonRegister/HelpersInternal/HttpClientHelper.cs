/*
 * Sends JSON requests over one shared HttpClient and turns each reply into an integer code plus an
 * optional typed payload. Post<T> and Get<T> hand a matching raw sender to Request. Request
 * serializes and optionally encrypts the body, builds the URL from
 * NewRegisterBuyHelper.AccountDomain, calls the sender and parses the reply with GetData. GetData
 * expects an envelope whose Data is encrypted and falls back to a plain envelope. Every call
 * blocks on its task, and failures become empty strings or fixed codes rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using CommonRegister.Helpers;
using CommonRegister.Models.HttpJsons;

namespace CommonRegister.HelpersInternal
{
    class HttpClientHelper
    {
        /// <summary>
        /// One client for the whole process with a 30-second timeout. Headers go on each request,
        /// not on the client, so calls do not share them.
        /// </summary>
        static HttpClient client;

        static HttpClientHelper()
        {
            client = new HttpClient();
            client.Timeout = new TimeSpan(0, 0, 30);
        }

        /// <summary>
        /// Removes one trailing slash from the base and ensures one leading slash on the site:
        /// "host/" and "api" give "host/api". A null base yields just "/api".
        /// </summary>
        public static string CombineUrl(string baseurl, string site)
        {
            if (!string.IsNullOrWhiteSpace(baseurl) && baseurl.EndsWith("/"))
            {
                baseurl = baseurl.Substring(0, baseurl.Length - 1);
            }
            if (!site.StartsWith("/"))
            {
                site = "/" + site;
            }
            return baseurl + site;
        }

        /// <summary>
        /// Blocks on the send. Returns the body only for status 200, and an empty string for any
        /// other status or any exception, including the timeout.
        /// </summary>
        public static string Post(string url, string strJson, Dictionary<string, string> headers = null)
        {
            try
            {
                HttpContent httpContent = new StringContent(strJson);
                httpContent.Headers.ContentType = new MediaTypeHeaderValue("application/json");

                Task<HttpResponseMessage> post;
                var request = new HttpRequestMessage(HttpMethod.Post, url) { Content = httpContent };
                if (headers != null && headers.Count > 0)
                {
                    foreach (var item in headers)
                    {
                        //头部只加在本次请求上；Content-Type 已在内容上
                        request.Headers.TryAddWithoutValidation(item.Key, item.Value);
                    }
                }
                post = client.SendAsync(request);
                if (post.Result.StatusCode == HttpStatusCode.OK)
                {
                    return post.Result.Content.ReadAsStringAsync().Result;
                }
                return string.Empty;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// GetStringAsync throws on a non-success status, so those errors and timeouts also end as
        /// an empty string.
        /// </summary>
        public static string Get(string url)
        {
            try
            {
                return client.GetStringAsync(url).Result;
            }
            catch (Exception)
            {
                return string.Empty;
            }

        }

        /// <summary>
        /// Has Post's signature, so either can be passed to Request as the sender. Unlike Post, it
        /// returns the body for any 2xx status.
        /// </summary>
        public static string Get(string url, string strJson, Dictionary<string, string> headers = null)
        {
            try
            {
                using (var request = new HttpRequestMessage(HttpMethod.Get, url))
                {
                    request.Headers.ExpectContinue = false;
                    request.Method = HttpMethod.Get;
                    Task<HttpResponseMessage> sendTask;

                    if (headers != null && headers.Count > 0)
                    {
                        foreach (var item in headers)
                        {
                            request.Headers.TryAddWithoutValidation(item.Key, item.Value);
                        }
                    }

                    // ResponseHeadersRead completes once the headers arrive. The body is read only
                    // after the status check, and the response is disposed on exit.
                    sendTask = client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead);
                    sendTask.Wait();
                    using var response = sendTask.Result;
                    if (response.IsSuccessStatusCode)
                    {
                        return response.Content.ReadAsStringAsync().Result;
                    }
                    return string.Empty;
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the code ConvertHttpCode maps from the reply's status. It returns 200006 when
        /// the sender gave null or blank text and 200003 on any exception. ActionDealData runs only
        /// when the code is 0.
        /// </summary>
        private static int Request<T>(string webInterface, object jsonobj, Action<T> ActionDealData, Dictionary<string, string> headers, bool isNeedEncrypt, Func<string, string, Dictionary<string, string>, string> actRequest)
        {
            try
            {
                string json = string.Empty;
                // A null payload sends an empty body, which is still encrypted when isNeedEncrypt
                // is set.
                if (jsonobj != null)
                {
                    json = ConvertHelper.SerializeObject(jsonobj);
                }
                if (isNeedEncrypt)
                {
                    json = ConvertHelper.Encrypt(json);
                }
                string url = CombineUrl(NewRegisterBuyHelper.AccountDomain, webInterface);
                // Only header names are logged, not their values such as the bearer token.
                LogHelper.WriteLog("请求地址：" + url + "提交请求：" + json + "请求头部：" + ConvertHelper.SerializeObject(headers?.Keys));
                string strResult = actRequest != null ? actRequest(url, json, headers) : null;
                LogHelper.WriteLog("请求返回：" + strResult);
                if (string.IsNullOrWhiteSpace(strResult))
                {
                    return 200006;
                }
                LogHelper.WriteLog("请求接口：" + strResult);
                T data = GetData<T>(strResult, out int status);
                int code = ConvertHelper.ConvertHttpCode(status);
                if (code == 0 && ActionDealData != null)//成功情况下，返回需要交给代理设置负责处理的数据，本客户端不处理
                {
                    ActionDealData(data);
                }
                return code;
            }
            catch (Exception e)
            {
                LogHelper.WriteExceptionLog("请求出错", e);
                return 200003;
            }
        }

        #region 解密data

        /// <summary>
        /// 解析，如果是加密数据则解密，反之直接返回data数据
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="responsestr"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static T GetData<T>(string responsestr, out int status)
        {
            ResponseData responseData = null;
            T Data = default(T);
            try
            {
                //解密失败抛异常
                responseData = ConvertHelper.DeserializeObject<ResponseData>(responsestr);
                // A null envelope stops here with status 200003 and does not try the plain
                // fallback.
                if (responseData == null)
                {
                    LogHelper.WriteLog("解析数据 -- 加密时序列化ResponseData为null");
                    status = 200003;
                    return Data;
                }
                LogHelper.WriteLog("解析数据 -- 反序列化ResponseData成功");
                // Status is set before decryption. If decryption or either deserialization throws,
                // the fallback reparses the whole reply and sets status again.
                status = responseData.Code;
                string data = responseData.Data;
                data = ConvertHelper.Decrypt(data);
                LogHelper.WriteLog("解析数据 -- 解密并取出Data");
                Data = ConvertHelper.DeserializeObject<T>(data);
                LogHelper.WriteLog("解析数据 -- 反序列化成data成功");
            }
            catch
            {
                LogHelper.WriteLog("解析数据 -- 解密并取出Data出现异常，接下来直接获取data");
                // Exceptions from the fallback are not caught here; Request turns them into
                // 200003.
                return GetNoDecryptData<T>(responsestr, out status);
            }
            return Data;
        }

        /// <summary>
        /// 解析，值只有无加密data
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="responsestr"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static T GetNoDecryptData<T>(string responsestr, out int status)
        {
            ResponseDataBase<T> responseDataBase = ConvertHelper.DeserializeObject<ResponseDataBase<T>>(responsestr);
            //反序列化处理
            if (responseDataBase == null)
            {
                LogHelper.WriteLog("解析数据 -- 序列化ResponseDataBase为null");
                status = 200003;
                return default(T);
            }
            status = responseDataBase.Code;
            return responseDataBase.Data;
        }

        #endregion 解密data

        #region 请求格式：Get和Post请求封装

        internal static int Post<T>(string webInterface, object jsonobj, Action<T> ActionDealData, Dictionary<string, string> headers = null, bool isNeedEncrypt = false)
        {
            // The method group resolves to the three-argument Post(string, string, Dictionary)
            // overload that fits Request's sender delegate.
            return Request<T>(webInterface, jsonobj, ActionDealData, headers, isNeedEncrypt, Post);
        }

        internal static int Get<T>(string webInterface, object jsonobj, Action<T> ActionDealData, Dictionary<string, string> headers = null, bool isNeedEncrypt = false)
        {
            return Request<T>(webInterface, jsonobj, ActionDealData, headers, isNeedEncrypt, Get);
        }

        #endregion 请求格式：Get和Post请求封装

        #region 获取信息通用接口

        /// <summary>
        /// A blank token returns 200002 without sending anything. Otherwise it always sends an
        /// unencrypted GET with a bearer Authorization header.
        /// </summary>
        internal static int GetInfo<TData>(string token, string linksite, object jsonobj, Action<TData> setData)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(token))
                {
                    return 200002;
                }
                Dictionary<string, string> headers = new Dictionary<string, string>();
                headers.Add("Content-Type", "application/json");
                headers.Add("Authorization", "Bearer " + token);

                return Get(linksite, jsonobj, setData, headers);
            }
            catch (Exception e)
            {
                LogHelper.WriteExceptionLog("获取信息 GetMachines 错误", e);
                return 200003;
            }
        }

        #endregion 获取信息通用接口
    }
}
