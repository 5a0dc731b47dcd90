/*
 * Defines the states a window toast can show and the three activation states. Both enums start at
 * zero.
 */
namespace IxdeNia.Models
{
    /// <summary>
    /// 窗体提示状态
    /// </summary>
    public enum ToastType
    {
        None = 0,
        Loading,
        Refresh,
        Networkerror,
        InternetError,
        PayDelayFeedBack,
        OrderFailedFeedBack,
        Activation
    }

    /// <summary>
    /// 激活状态
    /// </summary>
    public enum ActivationType
    {
        Loading = 0,
        Succes,
        Failed
    }
}
