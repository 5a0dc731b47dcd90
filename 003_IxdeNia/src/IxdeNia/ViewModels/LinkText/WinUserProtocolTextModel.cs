/*
 * View model whose two bindable commands, PrivacyPolicyWeb and UserAgreementWeb, each forward to a
 * static TSChinesePurchaseInitHelper method; it keeps no state, and its constructor does nothing.
 */
using IxdeNia.Helpers;
using IxdeNia.Helpers.Context;

namespace IxdeNia.ViewModels.LinkText
{
    /// <summary>
    /// 底部内嵌用户协议类
    /// </summary>
    public class WinUserProtocolTextModel : ContextBase
    {
        #region relaycommand
        /// <summary>
        /// 点击隐私政策
        /// </summary>
        public RelayCommand PrivacyPolicyWeb => new RelayCommand(() =>
        {
            // Because the getter uses =>, every read of PrivacyPolicyWeb creates a fresh
            // RelayCommand wrapping this call.
            TSChinesePurchaseInitHelper.PrivacyPolicy();
        });

        /// <summary>
        /// 点击用户协议
        /// </summary>
        public RelayCommand UserAgreementWeb => new RelayCommand(() =>
        {
            // No argument or result passes through the command; its whole effect is this helper
            // call.
            TSChinesePurchaseInitHelper.UserAgreement();
        });
        #endregion

        #region construct
        /// <summary>
        /// 构造
        /// </summary>
        public WinUserProtocolTextModel()
        {

        }
        #endregion

    }
}
