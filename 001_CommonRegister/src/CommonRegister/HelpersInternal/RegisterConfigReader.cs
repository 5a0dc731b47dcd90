/*
 * Holds constant lookup keys, each spelled like its constant name. GoOnRegister is the exception:
 * it holds a single full-width semicolon, not a key.
 */
namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 自动校验提示所用的资源键
    /// </summary>
    internal static class RegisterConfigReader
    {
        public const string ThisComputerIsUnRegisterd = "ThisComputerIsUnRegisterd";
        public const string IsAddedUserBlackOne = "IsAddedUserBlackOne";
        public const string IsOutOffDate = "IsOutOffDate";
        public const string DistributeRegistrationCodeIsOutOffDate = "DistributeRegistrationCodeIsOutOffDate";
        public const string IsExceedMaxDevices = "IsExceedMaxDevices";

        /// <summary>
        /// 提示与购买文字之间的分隔
        /// </summary>
        public const string GoOnRegister = "；";
    }
}
