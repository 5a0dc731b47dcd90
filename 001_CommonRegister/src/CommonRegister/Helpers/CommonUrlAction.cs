/*
 * A static hub of hooks: the host application attaches handlers to the public events and delegate
 * fields, and library code raises them through the internal On methods. Each On method wraps its
 * raise in TryInvoke, so an exception from a handler is logged rather than passed back to the
 * caller. Everything here is shared static state. A handler attached after an On method runs does
 * not see that call.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using CommonRegister.ViewModels;
using DllWrapper.Register;

namespace CommonRegister.Helpers
{
    public class CommonUrlAction
    {
        #region ActionEvent

        /// <summary>
        /// Raised by OnOrderProblem.
        /// </summary>
        public static event Action OrderFAQAction;

        /// <summary>
        /// 购买或续费软件
        /// </summary>
        public static event Action<EnumBuyType> BuyProductAction;

        /// <summary>
        /// 联系我们界面
        /// </summary>
        public static event Action CustomerCenterAction;

        /// <summary>
        /// 客户支持
        /// </summary>
        public static event Action SupportAction;

        /// <summary>
        /// 注册查询界面
        /// </summary>
        public static event Action RegisterQueryAction;

        /// <summary>
        /// 注册成功继续跳转下一个界面
        /// </summary>
        public static event Action ThanksRegisterAction;

        /// <summary>
        /// 成功反注册
        /// </summary>
        public static event Action UnRegisterSuccessAction;

        /// <summary>
        /// 注册状态改变的时候
        /// </summary>
        public static Action<RegisterResult, RegisterInfoModel> RegisterStateChangedAction;

        /// <summary>
        /// Like RegisterStateChangedAction, these are public delegate fields, not events: outside
        /// code can assign them with =, which replaces any earlier handler, and can invoke them
        /// directly.
        /// </summary>
        public static Action<string, string, string> GACollectAction;
        /// <summary>
        /// Receives the url passed to OnOpenBrowser.
        /// </summary>
        public static Action<string> OpenBrowserAction;
        #endregion

        /// <summary>
        /// 尝试调用这个Action
        /// </summary>
        /// <param name="p"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [SuppressMessage("ReSharper", "RedundantCatchClause")]
        private static void TryInvoke(Action p)
        {
            try
            {
                // With several handlers attached, an exception from one stops the handlers after
                // it, and only that first exception is logged.
                p();
            }
            catch (Exception ex)
            {
                // The name logged is that of the delegate passed in, the wrapper lambda, not that
                // of the event's handlers.
                string action = p.Method.Name;
                LogHelper.WriteExceptionLog("执行Invoke"+action+"失败", ex);
            }
        }

        #region OfficalAction
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnOfficalBuyProduct(EnumBuyType buyType)
        {
            // With no handler attached, the null-conditional makes this a no-op, and nothing is
            // logged.
            TryInvoke(() => BuyProductAction?.Invoke(buyType));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnOpenBrowser(string url)
        {
            TryInvoke(() => OpenBrowserAction?.Invoke(url));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnContactUs()
        {
            TryInvoke(() => CustomerCenterAction?.Invoke());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnSupport()
        {
            TryInvoke(() => SupportAction?.Invoke());
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnRegisterQuery()
        {
            TryInvoke(() => RegisterQueryAction?.Invoke());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnRegisterSuccessNaviWebUrl()
        {
            TryInvoke(() => ThanksRegisterAction?.Invoke());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnUnRegisterSuccess()
        {
            TryInvoke(() => UnRegisterSuccessAction?.Invoke());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnRegisterStateChanged(RegisterResult result, RegisterInfoModel infoModel = null)
        {
            // infoModel defaults to null, so handlers must accept a null model.
            TryInvoke(() => RegisterStateChangedAction?.Invoke(result, infoModel));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnGACollect(string cate, string action, string label = "")
        {
            // label defaults to an empty string when callers pass only the category and action.
            TryInvoke(() => GACollectAction?.Invoke(cate, action, label));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void OnOrderProblem()
        {
            TryInvoke(() => OrderFAQAction?.Invoke());
        }
        #endregion

        /// <summary>
        /// AD日志压缩
        /// </summary>
        public static Func<string> CompressLog = null;


        /// <summary>
        /// The error flag makes any use of Instance fail at compile time, so callers must use the
        /// static members directly.
        /// </summary>
        [Obsolete("此方法已无效，该对象的方法已全部改成静态方法，将解决方案中所有的CommonUrlAction.Instance替换成CommonUrlAction即可", true)]
        public static CommonUrlAction Instance;


    }
}
