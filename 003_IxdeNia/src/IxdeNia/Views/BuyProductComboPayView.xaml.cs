/*
 * Builds the window from its XAML and applies the helper's font family afterwards, once the XAML
 * content exists; a left-button press starts moving the window.
 */
using System.Windows;
using System.Windows.Input;
using IxdeNia.Helpers;

namespace IxdeNia.Views
{
    /// <summary>
    /// BuyProductComboPayView.xaml 的交互逻辑
    /// </summary>
    public partial class BuyProductComboPayView : Window
    {
        public BuyProductComboPayView()
        {
            InitializeComponent();
            TSResourceResetHelper.SetWinFontFamily(this);
        }

        /// <summary>
        /// 实现窗体拖拽的事件处理
        /// </summary>
        private void ProductComboPay_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Runs from MouseLeftButtonDown, so the left button is down as DragMove requires.
            this.DragMove();
        }
    }
}
