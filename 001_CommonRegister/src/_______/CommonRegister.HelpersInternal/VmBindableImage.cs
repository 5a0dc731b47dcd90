using System.Windows.Controls;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 头像图片
    /// </summary>
    internal class VmBindableImage : Image
    {
    }
}
