/*
 * Image subclass whose constructor sets Source to HeadImg.png packed in the CommonRegister
 * assembly, so XAML using it needs no Source.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace CommonRegister.HelpersInternal
{
    /// <summary>
    /// 头像图片（库自带的头像，32×32）
    /// </summary>
    internal class VmBindableImage : Image
    {
        public VmBindableImage()
        {
            Source = new BitmapImage(new Uri("pack://application:,,,/CommonRegister;component/Images/HeadImg.png"));
        }
    }
}
