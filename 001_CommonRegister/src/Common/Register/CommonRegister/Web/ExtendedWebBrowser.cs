using System;
using System.Windows.Forms;

namespace CommonRegister.Web
{
    /// <summary>
    /// 购买页所用的 IE 浏览器控件
    /// </summary>
    public class ExtendedWebBrowser : WebBrowser
    {
        /// <summary>
        /// 页面加载完成
        /// </summary>
        public event EventHandler<DocumentCompleteEventArgs> DocumentComplete;

        /// <summary>
        /// 导航失败
        /// </summary>
        public event EventHandler<WebBrowserNavigateErrorEventArgs> NavigateError;

        /// <summary>
        /// 设置宿主程序的 IE 仿真模式
        /// </summary>
        public static void SetBrowserEmulation()
        {
        }

        /// <summary>
        /// 导航前重置
        /// </summary>
        public void Reset()
        {
        }
    }

    public class DocumentCompleteEventArgs : EventArgs
    {
    }

    public class WebBrowserNavigateErrorEventArgs : EventArgs
    {
    }

    internal static class AppPage
    {
        public const string Function_Browser = "Function_Browser";
    }
}
