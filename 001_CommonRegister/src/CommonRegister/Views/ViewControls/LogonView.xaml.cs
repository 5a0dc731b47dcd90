/*
 * Drives a WPF logon panel where the user enters an email and a code, passes them to the shared
 * LogonViewModel, and reacts to the result it reports back. Loading the view registers its parent
 * window with NewRegisterBuyHelper and shows the banner. It also refills the boxes from the static
 * _mail and _code when a logon is already running or the two-argument constructor was used.
 * Clicking register locks the inputs, stores the trimmed entries and calls LogonOnByEmail.
 * OnViewShowResult then unlocks input and marks the faulty box, shows success or closes the
 * window, or shows a tip for that result. Analytics events are sent on load, unload and each
 * click.
 */
using CommonRegister.Helpers;
using CommonRegister.Models;
using CommonRegister.Enums;
using CommonRegister.ViewModels.NewRegister;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommonRegister.HelpersInternal;
using System.Windows.Threading;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// LogonView.xaml 的交互逻辑
    /// </summary>
    public partial class LogonView : ViewControlBase
    {
        #region Construct
        /// <summary>
        /// The shared entries start as empty strings, so the auto-fill in OnViewLoad has non-null
        /// text before any input was stored.
        /// </summary>
        static LogonView()
        {
            _mail = string.Empty;
            _code = string.Empty;
        }

        public LogonView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The values go into the static fields, which every instance shares, and the flag makes
        /// the next OnViewLoad copy them into the text boxes.
        /// </summary>
        public LogonView(string mail, string code) : this()
        {
            _mail = mail;
            _code = code;
            _viewLoadAtAutoFill = true;
        }
        #endregion

        #region Fields

        /// <summary>
        /// Read from NewRegisterBuyHelper when the instance is created, so this view keeps talking
        /// to the view model that existed at that moment.
        /// </summary>
        LogonViewModel vm = NewRegisterBuyHelper.LogonViewModel;
        private bool _viewLoadAtAutoFill = false;
        // 暂存用户的输入
        static string _mail;
        // 暂存用户的输入
        static string _code;
        #endregion


        #region Protected

        protected override void OnViewLoad()
        {
            base.OnViewLoad();
            NewRegisterBuyHelper.CurrentRegisterWin = this.ParentWindow;
            this.ParentWindow.ShowCloseWindow = true;
            vm.ViewData.ResultValue = 0;

            this.contentPrensent.Content = ResourceDictionaryHelper.LogonBanner;

            // A logon still in progress refills the boxes from the stored entries and keeps them
            // locked until OnViewShowResult unlocks them.
            if (vm.ViewData.IsRunning)
            {
                _viewLoadAtAutoFill = true;
                EnableUI(false);
            }

            if (_viewLoadAtAutoFill)
            {
                this.txtEmail.Text = _mail;
                this.txtCode.Text = _code;
                // Cleared after one fill, so a later load of this instance keeps whatever the
                // boxes hold unless the flag is set again.
                _viewLoadAtAutoFill = false;
            }

            CommonUrlAction.OnGACollect("System", "AccountPage.Logon", "");

            if (NewRegisterBuyHelper.IsTestEnv || NewRegisterBuyHelper.IsStageEnv)
            {
                this.tb_testenv.Visibility = Visibility.Visible;
            }
        }

        protected override void OnviewUnloaded()
        {
            base.OnviewUnloaded();
            CommonUrlAction.OnGACollect("System", "AccountPageClose.Logon", "");
        }
        #endregion


        #region Private


        #region Event Handlers

        private void Contactus_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            CommonUrlAction.OnSupport();
            CommonUrlAction.OnGACollect("Logon", "ContactUs", NewRegisterBuyHelper.LogonViewModel.GAFromType);
        }

        private void ClickToCheck_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            CommonUrlAction.OnRegisterQuery();
            CommonUrlAction.OnGACollect("System", "Logon", "orderDisj");
        }


        private void Btn_buy_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.Logon);
            CommonUrlAction.OnGACollect("Logon", "Order", "");
        }


        private void Btn_register_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            EnableUI(false);
            // Clears the error marks that OnViewShowResult sets on a box, so a retry starts
            // without a stale highlight.
            CommonAttachedHelper.SetBoolValue(this.txtEmail, false);
            CommonAttachedHelper.SetBoolValue(this.txtCode, false);
            this.tbTips.Text = string.Empty;

            CommonUrlAction.OnGACollect("Logon", "LogonBt", "");

            // The code is kept in the static field so it survives a reload of the view. The checks
            // below only send analytics events, and the flow reaches the logon call in every case.
            _code = this.txtCode.Text.Trim();

            // 验证数据
            if (CodeHelper.IsOldVertifyCode(_code))
            {
                CommonUrlAction.OnGACollect("System", "LogonBt", "BeOldCode");
            }
            else if (!CodeHelper.IsNewVertifyCode(_code))
            {
                CommonUrlAction.OnGACollect("Logon", "LogonBt", "CodeError");
            }

            CommonUrlAction.OnGACollect("Logon", "LogonBt", "Formerok");
            _mail = this.txtEmail.Text.Trim();
            // The outcome arrives later through OnViewShowResult, the only place in this class
            // that unlocks the inputs after a click.
            vm.LogonOnByEmail(_mail, _code);
        }

        private void EnableUI(bool isEnable)
        {
            this.dpButtons.IsEnabled = isEnable;
            this.txtCode.IsEnabled = isEnable;
            this.txtEmail.IsEnabled = isEnable;
        }

        /// <summary>
        /// Registr complete :
        /// 1. close window
        /// </summary>
        internal override void OnViewShowResult(EnumResultType iresult, ViewDataBase operateResultInfo)
        {
            base.OnViewShowResult(iresult, operateResultInfo);
            // Input is unlocked for every result, including success, before any panel is shown or
            // the window closes.
            EnableUI(true);

            if (iresult == EnumResultType.VertifyCodeError)
            {
                this.txtCode.Focus();
                CommonAttachedHelper.SetBoolValue(this.txtCode, true);
            }
            else if (iresult == EnumResultType.EmailError)
            {
                this.txtEmail.Focus();
                CommonAttachedHelper.SetBoolValue(this.txtEmail, true);
            }

            #region LogonSuccess
            // -> LogonSuccess
            else if (iresult == EnumResultType.Success)
            {
                // With the default success view configured, the panel is bound to the view model's
                // data and the window stays open until Btn_registerOK_Click closes it. Otherwise
                // the window closes at once and LogonSuccessAction, if set, runs.
                if (ResourceDictionaryHelper.IsShowDefaultViewAtLogonSuccess)
                {
                    this.panelSuccess.Visibility = Visibility.Visible;
                    this.panelSuccess.DataContext = NewRegisterBuyHelper.LogonViewModel.ViewData;
                    CommonUrlAction.OnGACollect("System", "LogonOK", "");
                    return;
                }

                CloseParentWindow();
                ResourceDictionaryHelper.LogonSuccessAction?.Invoke();
            }

            #endregion

            // 其他结果（服务器拒绝、网络、设备数等）：显示对应提示，没有专门提示的显示登录失败
            else
            {
                // Looks up a resource keyed by the enum name, so a result named X looks up
                // "Logon_X". If there is none, LogonErrorString is used, and if that is missing
                // too the tip becomes null.
                this.tbTips.Text = (this.TryFindResource("Logon_" + iresult) ?? this.TryFindResource("LogonErrorString"))?.ToString();
            }
        }

        private void Btn_registerOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.CloseParentWindow();
        }

        #endregion

        #region Resize grid content

        private void GridContent_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Because either height may pass the check, a change to zero height is still copied to
            // the banner when the grid already had a nonzero ActualHeight.
            if (e.NewSize.Height > 0 || this.gridContent.ActualHeight > 0)
            {
                this._gridContentBanner.Height = e.NewSize.Height;
            }
        }

        private void GridContent_Loaded(object sender, RoutedEventArgs e)
        {
            // Invoke waits at Loaded priority, which is below layout and render, so ActualHeight
            // has been measured by the time AdjustBannerHeight reads it.
            this.Dispatcher.Invoke(new Action(this.AdjustBannerHeight), DispatcherPriority.Loaded);
        }
        private void AdjustBannerHeight()
        {
            this._gridContentBanner.Height = this.gridContent.ActualHeight;
        }


        #endregion


        #endregion
    }
}
