/*
 * Button control that passes itself to ViewHelper.ClipCircle each time its size changes, so the
 * call repeats for every new size.
 */
using CommonRegister.HelpersInternal;
using System.Windows;

namespace CommonRegister.Views.ViewControls
{
    /// <summary>
    /// CtlCircleButton.xaml 的交互逻辑
    /// </summary>
    public partial class CtlCircleButton : ViewControlBase
    {
        public CtlCircleButton()
        {
            InitializeComponent();
        }

        private void CtlCircleButton_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            ViewHelper.ClipCircle(this);
        }
    }
}
