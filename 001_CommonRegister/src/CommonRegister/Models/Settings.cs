/*
 * Holds one empty RunInfo, created once and returned by every read.
 */
namespace CommonRegister.Models
{
    internal static class Settings
    {
        /// <summary>
        /// 空的运行信息
        /// </summary>
        public static RunInfo NullRunInfo { get; } = new RunInfo();
    }
}
