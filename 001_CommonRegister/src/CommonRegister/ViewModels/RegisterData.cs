namespace CommonRegister.ViewModels
{
    /// <summary>
    /// 注册页面参数
    /// </summary>
    public class RegisterData
    {
        /// <summary>BoxAndAddImage背景色</summary>
        public string CheckBoxAndAddImageColor { get; set; }
        /// <summary>Title背景色</summary>
        public string TitleBackColor { get; set; }
        /// <summary>关闭图案的颜色</summary>
        public string CloseForeColor { get; set; }
        /// <summary>所有字体的颜色</summary>
        public string TextForeColor { get; set; }
        /// <summary>激活按钮的颜色</summary>
        public string ButtonBackColor { get; set; }
        /// <summary>购买按钮的背景颜色</summary>
        public string BuyButtonBackColor { get; set; }
        /// <summary>链接字体颜色</summary>
        public string LinkForeColor { get; set; }
        /// <summary>字体大小</summary>
        public string TextFontSize { get; set; }
        /// <summary>
        /// Like the colour and font-size values above, this is held as an unvalidated string, and
        /// nothing here checks its format.
        /// </summary>
        public string IconPath { get; set; }
        /// <summary>
        /// Stored as a string rather than a number, so any consumer needing arithmetic must parse
        /// it first.
        /// </summary>
        public string TitleHeightPx { get; set; }
        public string SuccessIconColor { get; set; }
        public string FailedIconColor { get; set; }

        /// <summary>
        /// Defaults to true, unlike a bool's usual false, because the constructor sets it.
        /// </summary>
        public bool IsShowDeviceLimit { get; set; }

        /// <summary>
        /// Only the flag is initialised, so every string property stays null until assigned.
        /// </summary>
        public RegisterData()
        {
            IsShowDeviceLimit = true;
        }
    }
}
