/*
 * Holds one process-wide flag for non-strict mode, which any caller can set.
 */
namespace IxdeNia.Helpers
{
    public static class ConstConfig
    {
        /// <summary>
        /// 是否使用非严格模式
        /// </summary>
        public static bool IsUseNotStrictMode { get; set; }
    }
}
