/*
 * Maps operation results to numeric codes, where zero is success and every nonzero value is an
 * error code.
 */
namespace CommonRegister.Enums
{
    /// <summary>
    /// 操作结果（0 为成功，其余为服务器或本地的 2000xx 错误码）
    /// </summary>
    internal enum EnumResultType
    {
        /// <summary>
        /// Actived shares the value 0 with Success, so both compare equal, and turning 0 back into
        /// a name may give either one.
        /// </summary>
        Success = 0,
        /// <summary>
        /// 已激活（即成功）
        /// </summary>
        Actived = 0,
        /// <summary>
        /// The error codes run from 200006 to 200018 in steps of one, with no gaps.
        /// </summary>
        NetworkError = 200006,
        VertifyCodeError = 200007,
        VertifyFailed = 200008,
        Cracked = 200009,
        NotLegal = 200010,
        EmailError = 200011,
        StatusError = 200012,
        BlackList = 200013,
        AccountBlackList = 200014,
        PCLimited = 200015,
        DeviceLimited = 200016,
        Expired = 200017,
        NotRegister = 200018
    }
}
