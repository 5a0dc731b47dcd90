/*
 * Holds the relative paths of the account, device, order and product-permission web endpoints as
 * static readonly strings, visible only inside the assembly, none with a leading slash.
 */
namespace CommonRegister.Models.HttpJsons
{
    static class AccountApi
    {
        internal static readonly string LoginApi = "vms/account/login";
        internal static readonly string RefreshAuthApi = "vms/account/refreshAuth";
        internal static readonly string DeviceQueryApi = "vms/device/query";
        internal static readonly string DeviceRegisterApi = "vms/device/register";
        internal static readonly string OrdersApi = "vms/account/orders";
        internal static readonly string ProductsPermissionsApi = "vms/account/products";
    }
}
