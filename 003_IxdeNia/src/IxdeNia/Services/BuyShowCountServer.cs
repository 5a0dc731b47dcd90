/*
 * Builds a query URL from a static base address, a game id and the running executable's product
 * version, then passes it to an HTTP helper to fetch a displayed buy count. InitServer calls
 * GetServerUrl, which calls GetAppVersion; errors at each level are logged rather than thrown.
 * BuyCountuRL must be set before InitServer, or no request is made.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using IxdeNia.Helpers.Context;

namespace IxdeNia.Services
{
    public class BuyShowCountServer
    {
        #region  属性
        /// <summary>
        ///     渠道商名称
        /// </summary>
        internal static string ProducterNmae { get; set; }

        /// <summary>
        ///     显示购买人数服务器地址
        /// </summary>
        internal static string BuyCountuRL { get; set; }
        #endregion

        #region 获取显示购买人数
        /// <summary>
        /// 获取显示购买人数
        /// </summary>
        internal static void InitServer(int pid)
        {
            try
            {
                var url = GetServerUrl(pid);
                // An empty URL means the version or base address was missing, so no request is
                // sent to an incomplete address.
                if (string.IsNullOrEmpty(url)) return;
                new HttpHelperBase().GetBuyShowCount(url);
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
        }
        #endregion

        #region 获取请求显示购买人数服务器地址
        /// <summary>
        /// 获取请求显示购买人数服务器地址
        /// </summary>
        /// <param name="pid">pid</param>
        /// <returns>服务器地址</returns>
        private static string GetServerUrl(int pid)
        {
            var url = string.Empty;
            try
            {
                var fileVer = GetAppVersion();
                if (!string.IsNullOrEmpty(fileVer) && !string.IsNullOrEmpty(BuyCountuRL))
                {
                    // With pid 7 and version 1.2.0 this gives {base}?fGameID=7&channel=1.2.0;
                    // neither value is URL-encoded.
                    url = $"{BuyCountuRL}?fGameID={pid}&channel={fileVer}";
                }

                // Logs the inputs even when url stays empty, showing which part was missing.
                AidedBase.LogProt?.Info(string.Format("登录请求显示购买人数地址:pfileVer={0};BuyCountuRL={1};pid={2}", fileVer, BuyCountuRL, pid));
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error(MethodBase.GetCurrentMethod().Name, ex);
            }
            return url;
        }
        #endregion

        #region 获取进程版本
        /// <summary>
        /// 获取进程版本
        /// </summary>
        /// <returns>进程版本</returns>
        private static string GetAppVersion()
        {
            string fileVer;
            string path = string.Empty;

            // MainModule is read outside this method's try, so its exceptions are caught in
            // GetServerUrl instead.
            using var proc = Process.GetCurrentProcess();
            path = proc.MainModule.FileName;
            fileVer = string.Empty;

            try
            {
                if (File.Exists(path))
                {
                    var v = FileVersionInfo.GetVersionInfo(path);
                    // ProductVersion can be null, which the caller's IsNullOrEmpty check treats
                    // the same as empty.
                    fileVer = v?.ProductVersion;
                }
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error(MethodBase.GetCurrentMethod().Name, ex);
            }

            return fileVer;
        }
        #endregion
    }
}
