/*
 * Hosts a web browser that loads a page, exposes a script object to it, and switches between a
 * loading panel, the page and an error panel. OpenUrl records the start time and shows the loading
 * panel. The DocumentComplete or NavigateError handler then reports the elapsed seconds and
 * reveals either the page or the error panel. Both handlers share one flag, so only the first
 * outcome in the control's lifetime is reported, even after a refresh.
 */
using CommonRegister.Helpers;
using System;
using System.Windows.Threading;
using CommonRegister.Web;
using CommonRegister.Web.JSObj;
using System.Windows;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// BrowserView.xaml 的交互逻辑
    /// </summary>
    public partial class BrowserView : BrowserViewBase
    {
        /// <summary>
        /// The script object is set before any navigation so that pages loaded later can reach it,
        /// and webHeight fixes the height of the grid around the browser.
        /// </summary>
        public BrowserView(BuyObjForScript obj, double webHeight)
        {
            InitializeComponent();
            browser.ObjectForScripting = obj;
            gridWeb.Height = webHeight;
            browser.DocumentComplete += Browser_NavigateSuccess;
            browser.NavigateError += Browser_NavigateError;
        }

        #region 字段变量
        /// <summary>
        /// Start time of the latest OpenUrl call, which both handlers use to compute the load
        /// duration.
        /// </summary>
        protected DateTime _beginLoad = new DateTime();
        /// <summary>
        /// Set by whichever handler runs first and never cleared, so later loads send no timing
        /// report.
        /// </summary>
        protected bool _gaUploadFlag = false;
        #endregion

        /// <summary>
        /// Webbrowser打开网页并监测是否加载完毕
        /// </summary>
        /// <param name="url"></param>
        public override void OpenUrl(string url)
        {
            _beginLoad = DateTime.Now;
            _url = url;
            browserHost.Visibility = Visibility.Collapsed;
            gridNavigating.Visibility = Visibility.Visible;
            gridNavigateError.Visibility = Visibility.Collapsed;
            // The browser is reset before the new Url is assigned, and the page host stays hidden
            // until DocumentComplete fires.
            browser.Reset();
            browser.Url = new Uri(url, UriKind.RelativeOrAbsolute);
        }
        protected override void BrowserInvokeScript(string scriptName, object[] param)
        {
            browser.Document.InvokeScript(scriptName, param);
        }

        #region 事件
        /// <summary>
        /// 加载完成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Browser_NavigateSuccess(object sender, DocumentCompleteEventArgs e)
        {
            // Any failure while reporting is swallowed, so the page is still shown below.
            try
            {
                if (!_gaUploadFlag)
                {
                    _gaUploadFlag = true;
                    var time = DateTime.Now - _beginLoad;
                    // The cast truncates, so a load of 2.9 seconds is reported as "2".
                    var totalSeconds = (int) time.TotalSeconds;
                    CommonUrlAction.OnGACollect(AppPage.Function_Browser, "LoadStatics", string.Format("{0}", totalSeconds));
                }
            }
            catch
            {
            }
            // Only the page host is made visible here, and the other panels keep their current
            // state.
            Dispatcher.Invoke(() =>
                {
                    browserHost.Visibility = Visibility.Visible;
                });
        }

        /// <summary>
        /// 导航失败
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Browser_NavigateError(object sender, WebBrowserNavigateErrorEventArgs e)
        {
            try
            {
                if (!_gaUploadFlag)
                {
                    _gaUploadFlag = true;
                    var time = DateTime.Now - _beginLoad;
                    var totalSeconds = (int)time.TotalSeconds;
                    CommonUrlAction.OnGACollect(AppPage.Function_Browser, "LoadError", string.Format("{0}", totalSeconds));
                }
            }
            catch
            {
            }

            // Unlike the success path, these visibility changes are made directly, without going
            // through the dispatcher.
            browserHost.Visibility = Visibility.Collapsed;
            gridNavigating.Visibility = Visibility.Collapsed;
            gridNavigateError.Visibility = Visibility.Visible;
            imgError.Visibility = Visibility.Visible;
        }
        #endregion
    }
}
