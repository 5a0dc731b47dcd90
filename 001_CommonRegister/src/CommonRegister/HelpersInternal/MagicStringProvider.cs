/*
 * Holds property-name strings as constants so every use shares one spelling. Each value equals its
 * constant's name without the Property prefix, for example PropertyRgState holds "RgState". If a
 * property named here is renamed, its string must change with it. Otherwise anything that looks
 * the property up or announces a change by this text will use a name nothing matches, and no
 * compile error will show it.
 */
namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 属性名
    /// </summary>
    internal static class MagicStringProvider
    {
        public const string PropertyImgSource = "ImgSource";
        public const string PropertyLocalModel = "LocalModel";
        public const string PropertyImgErrorSource = "ImgErrorSource";
        public const string PropertyImgSmallErrorSource = "ImgSmallErrorSource";
        public const string PropertyImgSuccessSource = "ImgSuccessSource";
        public const string PropertyProductName = "ProductName";
        public const string PropertyEmailAddress = "EmailAddress";
        public const string PropertyRegisterCode = "RegisterCode";
        public const string PropertyRgErrorVisible = "RgErrorVisible";
        public const string PropertyIsEmailAddressError = "IsEmailAddressError";
        public const string PropertyIsRegisterCodeError = "IsRegisterCodeError";
        public const string PropertyIsUnRgVisible = "IsUnRgVisible";
        public const string PropertyIsRgBtnVisible = "IsRgBtnVisible";
        public const string PropertyCurrentLanguage = "CurrentLanguage";
        public const string PropertyRgState = "RgState";
        public const string PropertyCloseBtnVisibility = "CloseBtnVisibility";
        public const string PropertyAutoRgState = "AutoRgState";
        public const string PropertyIsEmailAddressEnable = "IsEmailAddressEnable";
        public const string PropertyIsRgCodeEnable = "IsRgCodeEnable";
        public const string PropertyInfoModel = "InfoModel";
        public const string PropertyRegisterErrorInfo = "RegisterErrorInfo";
        public const string PropertyWelcomeString = "WelcomeString";
    }
}
