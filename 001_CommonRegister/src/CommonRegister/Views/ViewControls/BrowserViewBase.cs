/*
 * Base class for browser views that keeps the current address and leaves loading and script calls
 * to virtual hooks, which do nothing here. InvokeScript routes calls through the dispatcher to
 * BrowserInvokeScript. The refresh handler reopens the stored address through OpenUrl. The buy and
 * support handlers run a CommonUrlAction call before an optional tracking callback.
 */
using System;
using System.Windows;
using System.Windows.Input;
using CommonRegister.Helpers;
using CommonRegister.Web;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// BrowserViewBase 的摘要说明
    /// </summary>
    public class BrowserViewBase : ViewControlBase
    {
        /// <summary>
        /// Address of the last OpenUrl call in a subclass, which ButtonRefresh_Click loads again.
        /// </summary>
        protected string _url;

        /// <summary>
        /// 统计浏览页面点击购买按钮
        /// </summary>
        public Action ActionGABuy { get; set; }
        /// <summary>
        /// 统计浏览页面点击售后支持
        /// </summary>
        public Action ActionGASupport { get; set; }

        protected override void OnViewLoad()
        {
            base.OnViewLoad();
            // Sets the parent window's ShowCloseWindow to false after the base load logic has run.
            ParentWindow.ShowCloseWindow = false;
        }

        /// <summary>
        /// Webbrowser打开网页并监测是否加载完毕
        /// </summary>
        /// <param name="url"></param>
        public virtual void OpenUrl(string url)
        {
        }

        /// <summary>
        /// 调用浏览器执行JS函数
        /// </summary>
        /// <param name="scriptName">函数名称</param>
        /// <param name="param">参数</param>
        public void InvokeScript(string scriptName, params object[] param)
        {
            // Invoke blocks until the script call has finished on the dispatcher's thread, so
            // callers on other threads can use this method.
            Dispatcher.Invoke(() =>
                {
                    BrowserInvokeScript(scriptName, param);
                });
        }

        protected virtual void BrowserInvokeScript(string scriptName, object[] param)
        {
        }

        #region Event Handler

        /// <summary>
        /// 导航网页出错-刷新按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ButtonRefresh_Click(object sender, RoutedEventArgs e)
        {
            OpenUrl(_url);
        }

        protected void TextBlock_Buy_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.WebBrowser);
            // The callback runs after the buy action and is skipped when none has been set.
            ActionGABuy?.Invoke();
        }

        protected void TextBlock_Support_MouseDown(object sender, MouseButtonEventArgs e)
        {
            CommonUrlAction.OnSupport();
            ActionGASupport?.Invoke();
        }
        #endregion

    }
}
