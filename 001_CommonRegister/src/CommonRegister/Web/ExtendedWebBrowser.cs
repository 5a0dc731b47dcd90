/*
 * WinForms WebBrowser subclass that adds two events. DocumentComplete is raised after the base
 * DocumentCompleted. NavigateError is raised from a COM sink that listens to IE's
 * DWebBrowserEvents2. CreateSink and DetachSink connect and disconnect that sink along with the
 * control's ActiveX instance, keeping the connection in _cookie. SetBrowserEmulation writes a
 * per-user registry value naming the running executable, which the IE engine reads to choose its
 * rendering mode.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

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
        /// Set by CreateSink and cleared by DetachSink; a non-null value means the sink is
        /// connected.
        /// </summary>
        private AxHost.ConnectionPointCookie _cookie;

        /// <summary>
        /// 设置宿主程序的 IE 仿真模式（IE11）
        /// </summary>
        public static void SetBrowserEmulation()
        {
            try
            {
                // CreateSubKey opens or creates the key under the current user's hive, so no
                // machine-wide rights are needed. Any failure is ignored and the control keeps its
                // default mode.
                using (var key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION"))
                {
                    // The value name is the executable's file name alone, for example "app.exe",
                    // so it applies to every program of that name for this user.
                    key.SetValue(Path.GetFileName(Environment.ProcessPath), 11001, RegistryValueKind.DWord);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 导航前重置：停止正在进行的导航
        /// </summary>
        public void Reset()
        {
            // Only stops the current navigation; the loaded page and history stay.
            Stop();
        }

        protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
        {
            base.OnDocumentCompleted(e);
            // The event args carry no data, so listeners cannot tell which document finished.
            DocumentComplete?.Invoke(this, new DocumentCompleteEventArgs());
        }

        protected override void CreateSink()
        {
            base.CreateSink();
            // base.CreateSink runs first so that ActiveXInstance exists before the sink is
            // attached to it.
            _cookie = new AxHost.ConnectionPointCookie(ActiveXInstance, new WebBrowserEventSink(this), typeof(DWebBrowserEvents2));
        }

        protected override void DetachSink()
        {
            // The null check lets DetachSink run when no sink was connected or it was already
            // disconnected.
            if (_cookie != null)
            {
                _cookie.Disconnect();
                _cookie = null;
            }
            base.DetachSink();
        }

        /// <summary>
        /// IE 的 DWebBrowserEvents2 事件接口（只取 NavigateError）
        /// </summary>
        [ComImport, Guid("34A715A0-6587-11D0-924A-0020AFC7AC4D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FHidden)]
        public interface DWebBrowserEvents2
        {
            /// <summary>
            /// Only NavigateError is declared, so the sink answers just this dispatch id.
            /// </summary>
            [DispId(271)]
            void NavigateError([In, MarshalAs(UnmanagedType.IDispatch)] object pDisp, [In] ref object url, [In] ref object frame, [In] ref object statusCode, [In, Out] ref bool cancel);
        }

        /// <summary>
        /// ClassInterfaceType.None exposes only DWebBrowserEvents2 to COM. StandardOleMarshalObject
        /// has IE's calls come through standard OLE marshaling rather than the free-threaded
        /// marshaler.
        /// </summary>
        [ClassInterface(ClassInterfaceType.None)]
        [ComVisible(true)]
        public class WebBrowserEventSink : StandardOleMarshalObject, DWebBrowserEvents2
        {
            private readonly ExtendedWebBrowser _browser;

            public WebBrowserEventSink(ExtendedWebBrowser browser)
            {
                _browser = browser;
            }

            public void NavigateError(object pDisp, ref object url, ref object frame, ref object statusCode, ref bool cancel)
            {
                //不显示 IE 自带的错误页，由界面显示错误面板
                cancel = true;
                // The URL and status code are not passed on; listeners learn only that a
                // navigation failed.
                _browser.NavigateError?.Invoke(_browser, new WebBrowserNavigateErrorEventArgs());
            }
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
