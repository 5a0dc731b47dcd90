/*
 * View model whose two bindable commands only forward to static methods on
 * TSChinesePurchaseInitHelper; it keeps no state of its own, and its constructor does nothing.
 */
using IxdeNia.Helpers;
using IxdeNia.Helpers.Context;

namespace IxdeNia.ViewModels.LinkText
{
    /// <summary>
    /// 底部连接类
    /// </summary>
    public class WinButtomLinkTextModel : ContextBase
    {
        #region relaycommand
        /// <summary>
        /// 意见反馈
        /// </summary>
        public RelayCommand WinFeedBack => new RelayCommand(() =>
        {
            // The property is expression-bodied, so each read builds a new RelayCommand around
            // this call rather than reusing one instance.
            TSChinesePurchaseInitHelper.FeedBack();
        });

        /// <summary>
        /// 点击跳转网页购买
        /// </summary>
        public RelayCommand WinJumpWebBuy => new RelayCommand(() =>
        {
            TSChinesePurchaseInitHelper.JumpWebBuy();
        });
        #endregion

        #region construct
        /// <summary>
        ///  构造
        /// </summary>
        public WinButtomLinkTextModel()
        {

        }
        #endregion
    }
}
