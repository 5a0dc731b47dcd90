namespace IxdeNia.Models
{
    public class EmbeddedPurchase
    {
        /// <summary>
        /// 购买链接
        /// </summary>
        public string ShowBuyUrl { get; set; }

        /// <summary>
        /// 含{0}或{1}的字符串
        /// </summary>
        public string ComboCheckedStye { get; set; }

        /// <summary>
        /// 是否同意条款
        /// </summary>
        public string IsAcceptTerms { get; set; }

        /// <summary>
        /// 窗体圆角大小
        /// </summary>
        public int WinCornerRadius { get; set; }

        /// <summary>
        /// 文本框圆角
        /// </summary>
        public int TextboBoxCornerRadius { get; set; }

        /// <summary>
        /// 按钮圆角大小
        /// </summary>
        public int ButtonCornerRadius { get; set; }

        /// <summary>
        /// 窗体顶部高度
        /// </summary>
        public int WinTopHeight { get; set; }

        /// <summary>
        /// 重要文本颜色
        /// </summary>
        public string Accentcolor { get; set; }

        /// <summary>
        /// 重点文本背景颜色
        /// </summary>
        public string AccentBackcolor { get; set; }

        /// <summary>
        /// 重要按钮颜色
        /// </summary>
        public string AccentcolorTwo { get; set; }

        /// <summary>
        /// 错误提示字体颜色
        /// </summary>
        public string ErrorPrompt { get; set; }

        /// <summary>
        /// 正文成功字体颜色
        /// </summary>
        public string SuccesPrompt { get; set; }

        /// <summary>
        /// 正文（1个段落）字体颜色
        /// </summary>
        public string OneLevelText { get; set; }

        /// <summary>
        /// 正文（2个段落）字体颜色
        /// </summary>
        public string TwoLevelText { get; set; }

        /// <summary>
        /// 提示性文字和图标
        /// </summary>
        public string PromptAndIocn { get; set; }

        /// <summary>
        /// 深色背景颜色
        /// </summary>
        public string BackgroundGreyVital { get; set; }

        /// <summary>
        /// 普通背景颜色
        /// </summary>
        public string BackgroundGrey { get; set; }

        /// <summary>
        /// 窗体标题色
        /// </summary>
        public string WinTilteColor { get; set; }

        /// <summary>
        /// 窗体边线颜色
        /// </summary>
        public string WinBorderBrush { get; set; }

        /// <summary>
        /// 窗体背景颜色
        /// </summary>
        public string WinBackGround { get; set; }

        /// <summary>
        /// 关闭按钮颜色
        /// </summary>
        public string CloseBtnColor { get; set; }

        /// <summary>
        /// 关闭按钮焦点颜色
        /// </summary>
        public string CloseBtnFouscColor { get; set; }

        /// <summary>
        /// 关闭按钮禁用颜色
        /// </summary>
        public string CloseBtnDisableColor { get; set; }

        /// <summary>
        /// 套餐方案正常边线颜色
        /// </summary>
        public string ComboBorderColor { get; set; }

        /// <summary>
        /// 套餐方案选中边线颜色
        /// </summary>
        public string ComboBorderCheckedColor { get; set; }

        /// <summary>
        /// 套餐方案正常背景内容颜色渐变起始色
        /// </summary>
        public string ComboContentBackColorStart { get; set; }

        /// <summary>
        /// 套餐方案正常背景内容颜色渐变结束色
        /// </summary>
        public string ComboContentBackColorEnd { get; set; }

        /// <summary>
        /// 套餐方案选中背景内容颜色渐变起始色
        /// </summary>
        public string ComboContentBackCheckedColorStart { get; set; }

        /// <summary>
        /// 套餐方案选中背景内容颜色渐变结束色
        /// </summary>
        public string ComboContentBackCheckedColorEnd { get; set; }

        /// <summary>
        /// 推荐标签的半径的颜色
        /// </summary>
        public string ComboRecommendLabelMinRadiuColor { get; set; }

        /// <summary>
        /// 推荐标签的半径选中的颜色
        /// </summary>
        public string ComboRecommendLabelMinRadiuIsCheckedColor { get; set; }

        /// <summary>
        /// 套餐方案选中前景色
        /// </summary>
        public string ComboCheckBoxBackColor { get; set; }

        /// <summary>
        /// 套餐方案折扣大Rircle起始色
        /// </summary>
        public string ComboMaxRircleStartColor { get; set; }

        /// <summary>
        /// 套餐方案折扣大Rircle结束色
        /// </summary>
        public string ComboMaxRircleEndColor { get; set; }

        /// <summary>
        /// 套餐方案折扣大Rircle选中起始色
        /// </summary>
        public string ComboMaxRircleStartCheckedColor { get; set; }

        /// <summary>
        /// 套餐方案折扣大Rircle选中结束色
        /// </summary>
        public string ComboMaxRircleEndCheckedColor { get; set; }

        /// <summary>
        /// 底部小Rircle颜色
        /// </summary>
        public string ComboMinRircleColor { get; set; }

        /// <summary>
        /// 底部小Rircle选中色
        /// </summary>
        public string ComboMinRircleCheckedColor { get; set; }

        /// <summary>
        /// 套餐方案折扣投影色
        /// </summary>
        public string ComboProjectionColor { get; set; }

        /// <summary>
        /// 套餐方案ICOCHECK前景颜色
        /// </summary>
        public string ComboCheckedIocColor { get; set; }

        /// <summary>
        /// 套餐方案ICOCHECK二级前景颜色
        /// </summary>
        public string ComboCheckedIocColorTwo { get; set; }

        /// <summary>
        /// 套餐方案ICOCHECK背景颜色
        /// </summary>
        public string ComboCheckedIocBackColor { get; set; }

        /// <summary>
        /// 套餐方案ICOCHECK二级后景颜色
        /// </summary>
        public string ComboCheckedIocBackColorTwo { get; set; }

        /// <summary>
        /// 套餐推荐标签背景颜色
        /// </summary>
        public string ComboRecommendLabelBackColor { get; set; }

        /// <summary>
        /// 套餐推荐标签题名颜色
        /// </summary>
        public string ComboRecommendLabelTitleColor { get; set; }

        /// <summary>
        /// 套餐推荐文字颜色
        /// </summary>
        public string ComboRecommendTextColor { get; set; }

        /// <summary>
        /// 套餐选中推荐文字颜色
        /// </summary>
        public string ComboRecommendTextCheckedColor { get; set; }

        /// <summary>
        /// 套餐新价格文字颜色
        /// </summary>
        public string ComboNewPriceTextColor { get; set; }

        /// <summary>
        /// 套餐选中新价格文字颜色
        /// </summary>
        public string ComboNewPriceTextCheckedColor { get; set; }

        /// <summary>
        /// 套餐中文字颜色
        /// </summary>
        public string ComboFollowMonthTextColor { get; set; }

        /// <summary>
        /// 套餐选中文字颜色
        /// </summary>
        public string ComboFollowMonthTextCheckedColor { get; set; }

        /// <summary>
        /// 详细页面背景颜色
        /// </summary>
        public string ComboDetailBackColor { get; set; }

        /// <summary>
        /// 详细页面分割背景色
        /// </summary>
        public string ComboDetailBackCheckedColor { get; set; }

        /// <summary>
        /// 左右按钮背景颜色
        /// </summary>
        public string ComboLeftRightBtnBackColor { get; set; }

        /// <summary>
        /// 左右按钮Ioc颜色
        /// </summary>
        public string ComboLeftRightIocColor { get; set; }

        /// <summary>
        /// 左右按钮遮罩颜色
        /// </summary>
        public string ComboLeftRightMaskColor { get; set; }

        /// <summary>
        /// 详细页数标签
        /// </summary>
        public string ComboDetailPageColor { get; set; }

        /// <summary>
        /// 详细页分割色
        /// </summary>
        public string ComboDetailPageCheckedColor { get; set; }

        /// <summary>
        /// 文本框背景颜色
        /// </summary>
        public string TextBoxBackColor { get; set; }

        /// <summary>
        /// 文本框边线颜色
        /// </summary>
        public string TextBoxBorderColor { get; set; }

        /// <summary>
        /// 文本框文字颜色
        /// </summary>
        public string TextBoxTextColor { get; set; }
        /// <summary>
        /// 文本框焦点颜色
        /// </summary>
        public string TextBoxFouseColor { get; set; }

        /// <summary>
        /// 文本框文字错误颜色
        /// </summary>
        public string TextBoxErrorColor { get; set; }

        /// <summary>
        /// 文本框验证码按钮颜色
        /// </summary>
        public string BtnVerifyCodeColor { get; set; }



        /// <summary>
        /// 提交按钮文字颜色
        /// </summary>
        public string SubmitBtnTextColor { get; set; }
        /// <summary>
        /// 提交按钮背景颜色开始色
        /// </summary>
        public string SubmitBtnBackStartColor { get; set; }

        /// <summary>
        /// 提交按钮背景颜色结束色
        /// </summary>
        public string SubmitBtnBackEndColor { get; set; }

        /// <summary>
        /// 提交按钮焦点颜色
        /// </summary>
        public string SubmitBtnFouseColor { get; set; }

        /// <summary>
        /// 提交按钮ioc颜色
        /// </summary>
        public string SubmitBtnIocColor { get; set; }

        /// <summary>
        /// 窗体内部链接颜色
        /// </summary>
        public string WinLinkColor { get; set; }

        /// <summary>
        /// 窗体底部字体颜色
        /// </summary>
        public string WinbottomAidedTextColor { get; set; }

        /// <summary>
        /// 浮标错误图标颜色
        /// </summary>
        public string ToastErrorIocBackColor { get; set; }

        /// <summary>
        /// 信息提示的左按钮文本颜色
        /// </summary>
        public string MassageTextLeftBtnTextColor { get; set; }

        /// <summary>
        /// 信息提示的右按钮文本颜色
        /// </summary>
        public string MassageTextRightBtnTextColor { get; set; }

        /// <summary>
        /// 信息提示的左按钮背景色开始色
        /// </summary>
        public string MassageTextLeftBtnColorStart { get; set; }

        /// <summary>
        /// 信息提示的左按钮背景色结束色
        /// </summary>
        public string MassageTextLeftBtnColorEnd { get; set; }

        /// <summary>
        /// 信息提示的右按钮背景色开始色
        /// </summary>
        public string MassageTextRightBtnColorStart { get; set; }

        /// <summary>
        /// 信息提示的右按钮背景色结束色
        /// </summary>
        public string MassageTextRightBtnColorEnd { get; set; }

        /// <summary>
        /// 信息提示的左按钮焦点色
        /// </summary>
        public string MassageTextLeftBtnFouseColor { get; set; }

        /// <summary>
        /// 信息提示的右按钮焦点色
        /// </summary>
        public string MassageTextRightBtnFouseColor { get; set; }

        /// <summary>
        /// 信息提示返回按钮颜色
        /// </summary>
        public string MassageBackIsOutBuyIocnColor { get; set; }

        /// <summary>
        /// 套餐数据标签背景色
        /// </summary>
        public string PayComboDataBackColor { get; set; }

        /// <summary>
        /// 套餐数据标签返回键颜色
        /// </summary>
        public string PayComboReturnIocColor { get; set; }

        /// <summary>
        /// 套餐数据标签返回键焦点颜色
        /// </summary>
        public string PayComboReturnIocFouseColor { get; set; }

        /// <summary>
        /// 套餐数据标签窗口遮罩颜色
        /// </summary>
        public string PayComboWinMaskColor { get; set; }

        /// <summary>
        /// 套餐数据支付链接二维码图标颜色
        /// </summary>
        public string PayComboQRcodeIocColor { get; set; }

        /// <summary>
        /// 套餐数据支付链接二维码遮罩颜色
        /// </summary>
        public string PayComboQRcodeMaskColor { get; set; }

        /// <summary>
        /// 套餐数据支付链接二维码遮罩IOC背景颜色
        /// </summary>
        public string PayComboQRcodeMaskIocBackColor { get; set; }

        /// <summary>
        /// 套餐数据支付链接二维码遮罩IOC颜色
        /// </summary>
        public string PayComboQRcodeMaskIocColor { get; set; }

        /// <summary>
        /// 激活界面加载图标颜色
        /// </summary>
        public string ActivationLoadingIocColor { get; set; }

        /// <summary>
        /// 激活界面加载图标文本颜色
        /// </summary>
        public string ActivationLoadingTextColor { get; set; }

        /// <summary>
        /// 激活界面成功图标颜色
        /// </summary>
        public string ActivationSuccesIocColor { get; set; }

        /// <summary>
        /// 激活界面成功图标文本颜色
        /// </summary>
        public string ActivationSuccesTextColor { get; set; }

        /// <summary>
        /// 激活界面失败图标颜色
        /// </summary>
        public string ActivationFailedIocColor { get; set; }

        /// <summary>
        /// 激活界面失败文本颜色
        /// </summary>
        public string ActivationFailedTextColor { get; set; }

        /// <summary>
        /// 激活界面复制成功图标颜色
        /// </summary>
        public string ActivationCopySuccesIocColor { get; set; }

        /// <summary>
        /// 激活界面复制成功信息背景颜色
        /// </summary>
        public string ActivationCopySucMesBackColor { get; set; }

        /// <summary>
        /// 激活界面复制成功字体内部背景颜色
        /// </summary>
        public string ActivationCopySucMessBorderInnyColor { get; set; }

        /// <summary>
        /// 激活界面复制字体颜色
        /// </summary>
        public string ActivationCopyTextColor { get; set; }

        /// <summary>
        /// 激活界面复制边线颜色
        /// </summary>
        public string ActivationOrderBorderColor { get; set; }

        /// <summary>
        /// 激活界面复制区域背景颜色
        /// </summary>
        public string ActivationOrderBackColor { get; set; }

        /// <summary>
        /// 激活界面的邮箱区域文本颜色
        /// </summary>
        public string ActivationRegisterEmailTextColor { get; set; }

        /// <summary>
        /// 激活界面的序列码区域文本颜色
        /// </summary>
        public string ActivationRegisterCodeTextColor { get; set; }
    }
}
