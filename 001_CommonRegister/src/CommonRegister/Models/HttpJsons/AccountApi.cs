namespace CommonRegister.Models.HttpJsons
{
    static class AccountApi
    {
        internal static readonly string LoginApi = "https://account-server.example:12312/vms/account/login";
        internal static readonly string RefreshAuthApi = "https://account-server.example:12312/vms/account/refreshAuth";
        internal static readonly string DeviceQueryApi = "https://account-server.example:12312/vms/device/query";
        internal static readonly string DeviceRegisterApi = "https://account-server.example:12312/vms/device/register";
        internal static readonly string OrdersApi = "https://account-server.example:12312/vms/account/orders";
        internal static readonly string ProductsPermissionsApi = "https://account-server.example:12312/vms/account/products";
    }
}
