/*
 * Fetches the product combo list as soon as an instance is created: GetInstance calls the private
 * constructor, which runs InitServer. InitServer sends the minimum product id and a fixed pid of 1
 * to the product endpoint and deserializes the returned JSON array into _getCombos. An empty
 * response is retried once. When the request or parsing throws, the error is logged and _getCombos
 * keeps the empty list assigned at the start.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
namespace IxdeNia.Services
{
    public class ProductComboServer
    {
        //API接口url
        private readonly string address = "/product/all.htm";
        /// <summary>
        /// 请求的参数
        /// </summary>
        private Dictionary<string, string> _paramenter;
        /// <summary>
        /// 所有的产品集合
        /// </summary>
        public List<Combo> _getCombos { get; set; }

        /// <summary>
        /// 获取产品套餐实列
        /// </summary>
        private ProductComboServer()
        {
            _getCombos = new List<Combo>();
            _paramenter = new Dictionary<string, string>();
            //初始化API
            InitServer();
        }
        public static ProductComboServer GetInstance()
        {
            //初始化API
            return new ProductComboServer();
        }

        /// <summary>
        /// 并初始化
        /// </summary>
        private void InitServer()
        {
            // Replaces the list already created in the constructor, so a throw below leaves an
            // empty list rather than stale data.
            _getCombos = new List<Combo>();
            try
            {
                if (AidedBase.LogProt != null)
                    AidedBase.LogProt.Info("拼接搜索的接口地址使用了GetHttpUrlStitch");
                // minpid is read from AidedBase on every request, while pid is always sent as 1.
                int pid = AidedBase.ProductMinPid;
                if (pid == 0)
                {
                    if (AidedBase.LogProt != null)
                        AidedBase.LogProt.Info("第" + pid + "次请求产品信息");
                }
                HttpHelperBase _https = new HttpHelperBase();
                _paramenter.Add("minpid", pid + "");
                _paramenter.Add("pid", 1 + "");
                string url = AidedBase.GetHttpUrlStitch(address);
                string para = AidedBase.GetHttpPatamenter(_paramenter);
                // If this returns null or empty, GetProduct is tried once more with the same url
                // and parameters; a second empty result leaves the list empty.
                string result = _https.GetProduct(url, para);
                //第一次没有返回数据时再请求一次
                if (string.IsNullOrEmpty(result))
                    result = _https.GetProduct(url, para);
                if (!string.IsNullOrEmpty(result))
                    _getCombos = JsonConvert.DeserializeObject<List<Combo>>(result);
                // Completion is logged only when more than one combo came back, so a single-item
                // list produces no log line.
                if (_getCombos.Count > 1)
                {
                    if (AidedBase.LogProt != null)
                        AidedBase.LogProt.Info("产品信息请求完成");
                }
            }
            catch (Exception ex)
            {
                // Request and JSON errors are swallowed here, and GetInstance still returns the
                // instance.
                if (AidedBase.LogProt != null)
                    AidedBase.LogProt.Error("产品套餐服务端捕捉到的异常", ex);

            }

        }
    }
}
