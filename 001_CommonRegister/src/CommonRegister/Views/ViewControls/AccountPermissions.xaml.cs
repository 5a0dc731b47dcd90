/*
 * Shows the products the signed-in user holds authorisations for, and offers a button to buy
 * again. Refresh from the no-data control fetches permissions through the shared account view
 * model using the user's access token. When the base class reports a finished GetPermissions
 * operation, the list is rebound from the view model's result and the outcome is logged for
 * analytics.
 */
using System.Windows;
using System.Windows.Controls;
using CommonRegister.Helpers;
using CommonRegister.ViewModels.NewRegister;
using CommonRegister.Models.HttpJsons;
using CommonRegister.Models;
using CommonRegister.Enums;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// AccountPermissions.xaml 的交互逻辑
    /// </summary>
    public partial class AccountPermissions : ViewControlBase
    {
        public AccountPermissions()
        {
            InitializeComponent();
            ctlNoData.ActionRefresh = Refresh;
        }

        AccountInfoViewModel vm = NewRegisterBuyHelper.AccountInfoViewModel;

        void Refresh()
        {
            CommonUrlAction.OnGACollect("账户中心页面", "获取购买授权", "");
            // Reads the shared view model again instead of using the vm field; LoadData still
            // reads results from vm.
            AccountInfoViewModel accountVm = NewRegisterBuyHelper.AccountInfoViewModel;
            string token = null;
            // With no signed-in user, nothing is fetched and only the first analytics event is
            // sent.
            if (NewRegisterBuyHelper.UserInfo != null)
                token = NewRegisterBuyHelper.UserInfo.access_token;
            else
                return;
            CommonUrlAction.OnGACollect("账户中心页面", "开始获取购买授权", "");
            accountVm.GetAccountPermissions(token);
        }

        internal override void OnViewProcessEnded(Enums.EnumCommonRegisterOperateType operatetype, Models.ViewDataBase viewData)
        {
            base.OnViewProcessEnded(operatetype, viewData);
            if (operatetype == Enums.EnumCommonRegisterOperateType.GetPermissions)
            {
                // Re-enabled before loading, whatever the result.
                ctlNoData.IsEnabled = true;
                LoadData();
                if (viewData.ResultType != Enums.EnumResultType.Success)
                    CommonUrlAction.OnGACollect("账户中心页面", "购买授权", "失败");
                else
                    CommonUrlAction.OnGACollect("账户中心页面", "购买授权", "成功");
            }
        }

        void LoadData()
        {
            // Unlike the orders view, this does not return on failure. If ResultValue is nonzero
            // and PermissionsData is not empty, the no-data panel and the list both show.
            ctlNoData.Visibility = vm.ViewData.ResultValue != 0 ? Visibility.Visible : Visibility.Collapsed;
            ProductPermission[] permissions = vm.ViewData.PermissionsData;
            // A null or empty array clears the list.
            if (permissions == null)
            {
                ic.ItemsSource = null;
                return;
            }
            if (permissions.Length == 0)
            {
                ic.ItemsSource = null;
                return;
            }
            ic.ItemsSource = permissions;
        }

        private void Button_BuyAgain_Click(object sender, RoutedEventArgs e)
        {
            // Starts the official purchase flow, tagged with the account-centre buy type.
            CommonUrlAction.OnOfficalBuyProduct(EnumBuyType.AccountCenter);
        }
    }
}
