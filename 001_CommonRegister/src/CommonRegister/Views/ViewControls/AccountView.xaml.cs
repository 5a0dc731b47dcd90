/*
 * Code-behind for the account view. On load it selects the account tab, hides the parent window's
 * close option, binds the info grid to the shared logon view-model data, and starts the auth,
 * orders and permissions requests with the current user's access token. Each handler reports an
 * event through CommonUrlAction.OnGACollect before it acts. When the GetAuth operation ends,
 * OnViewProcessEnded hides the loading grid.
 */
using System.Windows;
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using CommonRegister.ViewModels.NewRegister;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Runtime.CompilerServices;
using System.ComponentModel.Design;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// AccountView.xaml 的交互逻辑
    /// </summary>
    public partial class AccountView : ViewControlBase
    {
        public AccountView()
        {
            InitializeComponent();
        }

        #region Method
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnViewLoad()
        {
            // The base load runs first, then the account radio button is set as the default tab.
            base.OnViewLoad();
            radAccount.IsChecked = true;
            this.ParentWindow.ShowCloseWindow = false;
            // The grid is bound before GetAccountInfos runs, so values later set on ViewData can
            // show through the binding.
            this.gdinfo.DataContext = NewRegisterBuyHelper.LogonViewModel.ViewData;
            GetAccountInfos();

            // The test banner is made visible for either the test or the stage environment;
            // otherwise it keeps its XAML visibility.
            if (NewRegisterBuyHelper.IsTestEnv || NewRegisterBuyHelper.IsStageEnv)
            {
                tb_testenv.Visibility = Visibility.Visible;
            }

            CommonUrlAction.OnGACollect("AccountView", "AutoFlushAccountInfoClick", "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnviewUnloaded()
        {
            base.OnviewUnloaded();
            CommonUrlAction.OnGACollect("AccountView", "CloseAccountViewClick", "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void GetAccountInfos()
        {
            // FormatInfos runs before any request starts. All three requests then reuse the one
            // token read from UserInfo, so they share the same token even if UserInfo changes in
            // between.
            NewRegisterBuyHelper.LogonViewModel.FormatInfos();

            string token = NewRegisterBuyHelper.UserInfo.access_token;
            // Each event is reported just before its matching request starts, not when the request
            // completes.
            CommonUrlAction.OnGACollect("AccountUserInfoView", "GetAccountAuth", "");
            NewRegisterBuyHelper.LogonViewModel.GetAuth(token);
            CommonUrlAction.OnGACollect("AccountOrdersView", "GetAccountOrders", "");

            AccountInfoViewModel accountInfoViewModel = NewRegisterBuyHelper.AccountInfoViewModel;
            accountInfoViewModel.GetAccountOrders(token);
            CommonUrlAction.OnGACollect("AccountPermissionsView", "GetAccountPermissions", "");
            accountInfoViewModel.GetAccountPermissions(token);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_ChangeAccount_Click(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect("AccountUserInfoView", "AccountChangeActionClick", "");
            // Changing account hands control to the logon view; this view does not refresh itself
            // here.
            NewRegisterBuyHelper.ShowLogonView();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Button_Buy_Click(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect("AccountUserInfoView", "BuyProduct", "");
            // The purchase is started with EnumBuyType.AccountCenter as its buy type.
            CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.AccountCenter);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void OnViewProcessEnded(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
            base.OnViewProcessEnded(operatetype, viewData);

            // Only the end of GetAuth is handled here; other operation types go to the base
            // handler alone. The loading grid is hidden on both success and failure. Only the
            // reported label differs: a non-success result reports "GetAuthEnd" and a success
            // reports "Loading".
            if (operatetype == EnumCommonRegisterOperateType.GetAuth)
            {
                this.gridLoading.Visibility = Visibility.Collapsed;

                if (viewData.ResultType != EnumResultType.Success)
                {
                    CommonUrlAction.OnGACollect("AccountUserInfoView", "AccountViewProcessEnded", "GetAuthEnd");
                }
                else
                {
                    CommonUrlAction.OnGACollect("AccountUserInfoView", "AccountViewProcessEnded", "Loading");
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RadAccount_Checked(object sender, RoutedEventArgs e)
        {
            // The three radio handlers only report which tab was checked; none of them changes the
            // visible content.
            CommonUrlAction.OnGACollect("AccountUserInfoView", "ShowAccountCheckedActionClick", "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RadPermite_Checked(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect("AccountPermissionsView", "ShowPermissionCheckedActionClick", "");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RadOrder_Checked(object sender, RoutedEventArgs e)
        {
            CommonUrlAction.OnGACollect("AccountOrdersView", "ShowOrderCheckedActionClick", "");
        }
        #endregion
    }
}
