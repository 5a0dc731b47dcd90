/*
 * Maps integer ids to fixed strings: message texts, XAML file names, colour strings, WMI class and
 * query text, single separator characters and a version text. Get indexes the static dictionary
 * directly, and the dictionary is filled when the class is first used.
 */
using System.Collections.Generic;

namespace Obfuscator
{
    /// <summary>
    /// 混淆器字符串表(按编号取字符串)
    /// </summary>
    internal static class ObfuscatedStrings
    {
        /// <summary>
        /// Ids 18458 and 18506 both map to "#FFFFFF", which is allowed because keys must be unique
        /// but values need not be. A repeated key in this initializer would throw while the class
        /// initializes, so the first Get would fail with TypeInitializationException.
        /// </summary>
        private static readonly Dictionary<int, string> Strings = new Dictionary<int, string>
        {
            { 4962, " " },
            { 8238, "开始加载购买弹窗样式资源" },
            { 8282, "DCThemeColor.xaml" },
            { 8446, "DCZTextBox.xaml" },
            { 8870, "开始加载购买弹窗配置文件" },
            { 8996, "LoadAllDialogStyle 出错" },
            { 9038, "LoadDialogStyleCombo 出错" },
            { 9084, "LoadDialogStyleMinor 出错" },
            { 9130, "LoadDialogStylePay 出错" },
            { 9172, "LoadDialogStyleActivation 出错" },
            { 9228, "打开购买弹窗 ShowPurchaseDialog" },
            { 9302, "ShowPurchaseDialog 出错" },
            { 9344, "打开支付弹窗 ShowProductComboPayDialog" },
            { 9410, "ShowProductComboPayDialog 出错" },
            { 9466, "打开订单详情弹窗 ShowPayOrderInformationDialog" },
            { 9540, "ShowPayOrderInformationDialog 出错" },
            { 9604, "打开消息弹窗 ShowMassageDialog:" },
            { 9656, "GetIxdeNiaVersion 出错" },
            { 9718, "2.0.1.0" },
            { 9736, "获取电脑信息 GetComputerInformation" },
            { 18388, "InitData 出错" },
            { 18428, "ResetResource 出错" },
            { 18458, "#FFFFFF" },
            { 18476, "GetColorBrush 出错" },
            { 18506, "#FFFFFF" },
            { 18524, "GetStrColor 出错" },
            { 18550, "?" },
            { 18556, "=" },
            { 18562, "&" },
            { 18568, "Name" },
            { 18580, "ToString" },
            { 18614, "Value" },
            { 18628, "ReadJsonObjectKey 解析失败:" },
            { 18690, "Win32_OperatingSystem" },
            { 18736, "Microsoft" },
            { 18758, "SELECT * FROM Win32_ComputerSystemProduct" },
            { 18844, "32" },
            { 18852, "64" },
            { 18860, "未知位数" },
            { 18872, "未知系统" },
            { 18884, "#" },
            { 25554, "UUID" }
        };

        /// <summary>
        /// An id missing from the table throws KeyNotFoundException rather than giving null, so a
        /// caller passing an unknown id fails at this call.
        /// </summary>
        internal static string Get(int id)
        {
            return Strings[id];
        }
    }
}
