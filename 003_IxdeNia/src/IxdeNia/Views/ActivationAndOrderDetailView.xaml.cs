/*
 * Builds the window from its XAML, then applies the font family from TSResourceResetHelper, and
 * lets the user move the window by dragging with the left mouse button.
 */
using System.Windows;
using System.Windows.Input;
using IxdeNia.Helpers;

namespace IxdeNia.Views
{
    /// <summary>
    /// ActivationAndOrderDetailView.xaml 的交互逻辑
    /// </summary>
    public partial class ActivationAndOrderDetailView : Window
    {
        public ActivationAndOrderDetailView()
        {
            InitializeComponent();
            TSResourceResetHelper.SetWinFontFamily(this);
        }

        /// <summary>
        /// 实现窗体拖拽的事件处理
        /// </summary>
        private void ActivationAndOrderDetail_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left button is held, which this MouseLeftButtonDown
            // handler guarantees.
            this.DragMove();
        }
    }
}
