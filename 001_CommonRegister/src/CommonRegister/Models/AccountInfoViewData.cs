/*
 * Holds an account's product permissions and orders for binding, along with two busy flags. Every
 * setter stores its value and then raises a change notification under the property's own name, so
 * bound views refresh whenever a whole array or flag is replaced.
 */
using CommonRegister.Models.HttpJsons;
using TS.MvvmLight;

namespace CommonRegister.Models
{
    class AccountInfoViewData : ViewDataBase
    {
        private ProductPermission[] _permissionsData;

        public ProductPermission[] PermissionsData
        {
            get => _permissionsData;

            set
            {
                // Only replacing the array raises a notification. Editing elements inside the
                // existing array raises none, so assign a new array to update the view.
                _permissionsData = value;
                RaisePropertyChanged(nameof(PermissionsData));
            }
        }

        private ProductOrderInfo[] _ordersData;

        public ProductOrderInfo[] OrdersData
        {
            get => _ordersData;

            set
            {
                _ordersData = value;
                RaisePropertyChanged(nameof(OrdersData));
            }
        }

        private bool _isGettingOrders;

        public bool IsGettingOrders
        {
            get => _isGettingOrders;

            set
            {
                _isGettingOrders = value;
                RaisePropertyChanged(nameof(IsGettingOrders));
            }
        }

        private bool _isGettingPermission;

        public bool IsGettingPermission
        {
            get => _isGettingPermission;

            set
            {
                _isGettingPermission = value;
                RaisePropertyChanged(nameof(IsGettingPermission));
            }
        }

    }
}
