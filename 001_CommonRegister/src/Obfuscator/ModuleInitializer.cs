/*
 * Initialize has an empty body, so calling it has no effect.
 */
namespace Obfuscator
{
    /// <summary>
    /// 混淆器的模块初始化（本库无需做任何事）
    /// </summary>
    internal static class ModuleInitializer
    {
        public static void Initialize()
        {
        }
    }
}
