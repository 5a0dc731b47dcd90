/*
 * Shows the signed-in user's order history. The no-data control's refresh action asks the shared
 * account view model to fetch orders with the user's access token. When the base class reports a
 * finished GetOrders operation, the control binds the view model's result to the list and records
 * success or failure for analytics.
 */
using System.Windows;
using System.Windows.Controls;
using CommonRegister.Helpers;
using CommonRegister.ViewModels.NewRegister;
using CommonRegister.Models.HttpJsons;
using CommonRegister.Models;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// AccountOrders.xaml 的交互逻辑
    /// </summary>
    public partial class AccountOrders : ViewControlBase
    {
        public AccountOrders()
        {
            InitializeComponent();
            // The no-data control's refresh action is the only trigger for fetching orders that
            // this class sets up.
            ctlNoData.ActionRefresh = Refresh;
        }

        /// <summary>
        /// Taken once, when the control is constructed, from the shared helper; LoadData later
        /// reads the fetch result from this instance.
        /// </summary>
        AccountInfoViewModel vm = NewRegisterBuyHelper.AccountInfoViewModel;

        void Refresh()
        {
            CommonUrlAction.OnGACollect("账户中心页面", "获取订单记录", "");
            string token = null;
            // If no user is signed in, the method returns before fetching, so only the first
            // analytics event is sent.
            if (NewRegisterBuyHelper.UserInfo != null)
                token = NewRegisterBuyHelper.UserInfo.access_token;
            else
                return;
            CommonUrlAction.OnGACollect("账户中心页面", "开始获取订单记录", "");
            vm.GetAccountOrders(token);
        }

        internal override void OnViewProcessEnded(Enums.EnumCommonRegisterOperateType operatetype, Models.ViewDataBase viewData)
        {
            base.OnViewProcessEnded(operatetype, viewData);
            if (operatetype == Enums.EnumCommonRegisterOperateType.GetOrders)
            {
                // Re-enabled before loading, whatever the result.
                ctlNoData.IsEnabled = true;
                LoadData();
                if (viewData.ResultType != Enums.EnumResultType.Success)
                    CommonUrlAction.OnGACollect("账户中心页面", "获取订单记录", "获取订单记录失败");
                else
                    CommonUrlAction.OnGACollect("账户中心页面", "获取订单记录", "获取订单记录成功");
            }
        }

        void LoadData()
        {
            // A nonzero ResultValue counts as failure: the no-data panel is shown and the current
            // list is left as it is.
            if (vm.ViewData.ResultValue != 0)
            {
                ctlNoData.Visibility = Visibility.Visible;
                return;
            }
            ctlNoData.Visibility = Visibility.Collapsed;
            ProductOrderInfo[] orders = vm.ViewData.OrdersData;
            // A successful result with a null or empty array hides the no-data panel and empties
            // the list.
            if (orders == null || orders.Length == 0)
            {
                LogHelper.WriteLog("对象为空");
                ic.ItemsSource = null;
                return;
            }
            
            ic.ItemsSource = orders;
        }
    }
}
