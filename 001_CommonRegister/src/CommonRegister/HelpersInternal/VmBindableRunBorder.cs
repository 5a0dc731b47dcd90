using System.Windows.Controls;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 登录中旋转的圆环
    /// </summary>
    internal class VmBindableRunBorder : Border
    {
    }
}
