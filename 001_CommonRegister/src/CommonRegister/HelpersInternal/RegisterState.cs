/*
 * Three enums hold the states of registration, of the startup check prompt and of feedback
 * sending. FeedbackDialogMessageBox switches on FeedBackState to pick its panel.
 */
namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 旧版注册窗口的状态（名字会被转换器按参数解析）
    /// </summary>
    internal enum RegisterState
    {
        None,
        CanRegister,
        IsRegisting,
        RegisterSuccess,
        RegisterOutOffNetWork,
        RegisterFailed,
        BlackOrWithOutAccount
    }

    /// <summary>
    /// 启动时自动校验的提示状态
    /// </summary>
    internal enum AutoCheckRgState
    {
        None,
        ShowPrompt
    }

    /// <summary>
    /// 反馈发送状态
    /// </summary>
    internal enum FeedBackState
    {
        /// <summary>
        /// IsSending has value 0, so a default FeedBackState means sending.
        /// </summary>
        IsSending,
        SendSuccess,
        SendFailed
    }
}
