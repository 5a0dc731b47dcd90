/*
 * Lists the register-related operations, from logging on to fetching authorization, orders and
 * permissions.
 */
namespace CommonRegister.Enums
{
    /// <summary>
    /// 注册相关的操作类型
    /// </summary>
    internal enum EnumCommonRegisterOperateType
    {
        必须授权,
        None,
        LogOn,
        LogOnBackground,
        GetAuth,
        GetOrders,
        GetPermissions
    }
}
