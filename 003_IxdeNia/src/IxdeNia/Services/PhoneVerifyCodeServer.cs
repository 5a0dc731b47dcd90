/*
 * Requests a phone verification code as soon as an instance is built: GetInstance runs the private
 * constructor, which calls InitServer to send the phone number as "username" to the verification
 * endpoint and record the outcome. The success flag belongs to the instance, but the status code
 * and message are static. Every instance therefore shares them, and each new request overwrites
 * the previous result. Callers read _getVerifyCodeSuccess, _serverStatusCode and _massage after
 * GetInstance returns, because there is no separate send call.
 */
using System;
using System.Collections.Generic;
using IxdeNia.Helpers.Context;
namespace IxdeNia.Services
{
    public class PhoneVerifyCodeServer
    {
        //API接口url
        private readonly string address = "/product/verifycode.htm";
        /// <summary>
        /// 请求的参数
        /// </summary>
        private Dictionary<string, string> _paramenter;
        //暂时放个默认值，请求成功赋值为true
        public bool _getVerifyCodeSuccess { get; set; }

        /// <summary>
        /// Backing fields shared by all instances; InitServer resets both to empty at the start of
        /// each request.
        /// </summary>
        private static string _statusCode = "";
        private static string _message = "";

        /// <summary>
        /// 返回前端页面的状态码
        /// </summary>
        public static string _serverStatusCode
        {
            get { return _statusCode; }
            set { _statusCode = value; }
        }
        /// <summary>
        /// 返回服务器的某些信息
        /// </summary>
        public static string _massage
        {
            get { return _message; }
            set { _message = value; }
        }

        /// <summary>
        /// 获取手机验证码实例
        /// </summary>
        /// <param name="phone"></param>
        /// <returns></returns>
        public static PhoneVerifyCodeServer GetInstance(string phone)
        {
            //初始化API
            return new PhoneVerifyCodeServer(phone);
        }

        private PhoneVerifyCodeServer(string phone)
        {
            // A fresh dictionary per instance, so the single Add of "username" in InitServer
            // cannot hit a duplicate key.
            _paramenter = new Dictionary<string, string>();
            InitServer(phone);
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void InitServer(string phone)
        {
            // Reset before the request so that, if an exception is caught below, callers see an
            // empty status, an empty message and false rather than the previous request's values.
            _serverStatusCode = "";
            _getVerifyCodeSuccess = false;
            _massage = "";
            try
            {
                if (AidedBase.LogProt != null)
                    AidedBase.LogProt.Info("拼接搜索的接口地址使用了GetHttpUrlStitchCommon");

                string result = "";
                HttpHelperBase _https = new HttpHelperBase();
                _paramenter.Add("username", phone);
                string url = AidedBase.GetHttpUrlStitchCommon(address);
                string para = AidedBase.GetHttpPatamenter(_paramenter);
                result = _https.GetVerifyCode(url, para);

                // The sentinel "-9988" returned by GetVerifyCode is handled as a timeout: the
                // status becomes "0", the message is set and a failure reason is sent to
                // analytics.
                if (result == "-9988")
                {
                    _getVerifyCodeSuccess = false;
                    //GA分析
                    _massage = "请求超时";
                    PhoneVerifyCodeServer._serverStatusCode = "0";
                    GAHelpers.GAReasonOfGetVerifCodeFailed("获取验证码失败，请求超时");
                }
                else if (!string.IsNullOrEmpty(result))
                {
                    _serverStatusCode = AidedBase.ReadJsonObjectKey(result, "status");
                    // Success only when the JSON "status" equals "10010"; any other value,
                    // including an empty one, leaves the flag false.
                    _getVerifyCodeSuccess = _serverStatusCode == "10010" ? true : false;
                    if (string.IsNullOrEmpty(_serverStatusCode))
                        GAHelpers.GAReasonOfGetVerifCodeFailed("获取验证码失败，状态码为空");
                    if (AidedBase.LogProt != null)
                        AidedBase.LogProt.Info("手机验证的请求状态码  == " + _serverStatusCode);
                    //返回的错误信息
                    PhoneVerifyCodeServer._massage = AidedBase.ReadJsonObjectKey(result, "message").Replace("\"", "");
                    //GA-分析: 获取验证码失败的原因
                    if (!_getVerifyCodeSuccess)
                    {
                        GAHelpers.GAReasonOfGetVerifCodeFailed(("请求失败" + _serverStatusCode));
                        if (AidedBase.LogProt != null)
                            AidedBase.LogProt.Info("获取验证码失败，服务器返回信息: " + _massage);
                    }
                }
                else
                {
                    // A null or empty response gets the same status "0" as the timeout branch, but
                    // with a different message and no analytics report.
                    _getVerifyCodeSuccess = false;
                    _massage = "请求失败！！！";
                    PhoneVerifyCodeServer._serverStatusCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Exceptions are only logged; the fields keep the reset values or whatever was
                // assigned before the throw.
                if (AidedBase.LogProt != null)
                    AidedBase.LogProt.Error("手机验证从服务器获取数据过程中捕捉到的异常", ex);
            }
        }
    }
}
