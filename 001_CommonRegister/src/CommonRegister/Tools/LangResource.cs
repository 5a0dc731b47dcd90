/*
 * Looks up UI text in the current WPF application's resources.
 */
using System.Windows;

namespace CommonRegister.Tools
{
    /// <summary>
    /// 当前语言的文字
    /// </summary>
    internal static class LangResource
    {
        /// <summary>
        /// 注册窗口标题
        /// </summary>
        public static string RegisterWindowTitle
        {
            // Returns null when there is no current Application, no such key, or a resource that
            // is not a string.
            get { return Application.Current?.TryFindResource("RegisterWindowTitle") as string; }
        }
    }
}
