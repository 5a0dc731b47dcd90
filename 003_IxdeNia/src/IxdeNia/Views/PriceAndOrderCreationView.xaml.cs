/*
 * Builds an order window whose text boxes forward focus changes to commands on a
 * PriceAndOrderCreationViewModel held in DataContext. On Loaded, the window picks one of two fixed
 * widths, depending on whether TSResourceResetHelper supplies a banner. The font family is applied
 * after InitializeComponent in both constructor branches, and dragging with the left button moves
 * the window.
 */
using System.Windows;
using System.Windows.Input;
using IxdeNia.Helpers;
using IxdeNia.ViewModels;

namespace IxdeNia.Views
{
    /// <summary>
    /// PriceAndOrderCreationView.xaml 的交互逻辑
    /// </summary>
    public partial class PriceAndOrderCreationView : Window
    {
        public PriceAndOrderCreationView()
        {
            if (ConstConfig.IsUseNotStrictMode)
            {
                InitializeComponent();
                TSResourceResetHelper.SetWinFontFamily(this);
            }
            else
            {
                InitializeComponent();


                TSResourceResetHelper.SetWinFontFamily(this);
            }
        }

        /// <summary>
        /// 实现窗体拖拽的事件处理
        /// </summary>
        private void PriceAndOrderCreation_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
        /// <summary>
        /// 文本框焦点事件交给视图模型的命令(校验手机号、验证码、兑换码)
        /// </summary>
        private void PhoneBox_LostFocus(object sender, RoutedEventArgs e) => (DataContext as PriceAndOrderCreationViewModel)?.PhoneBoxLostFocus.Execute(null);
        /// <summary>
        /// Each handler uses a null-conditional call, so nothing runs when DataContext is not a
        /// PriceAndOrderCreationViewModel; commands receive a null parameter.
        /// </summary>
        private void VerifyCodeBox_LostFocus(object sender, RoutedEventArgs e) => (DataContext as PriceAndOrderCreationViewModel)?.VerifyCodeBoxLostFocus.Execute(null);
        private void DiscountCodeBox_GotFocus(object sender, RoutedEventArgs e) => (DataContext as PriceAndOrderCreationViewModel)?.DiscountCodeBoxGotFocus.Execute(null);
        private void DiscountCodeBox_LostFocus(object sender, RoutedEventArgs e) => (DataContext as PriceAndOrderCreationViewModel)?.DiscountCodeBoxLostFocus.Execute(null);

        /// <summary>
        /// MinWidth and MaxWidth differ by one pixel, which in effect fixes the width. With no
        /// banner, the window is 890–891 wide and the mask 882. With a banner, the window widens to
        /// 1130–1131, the mask to 1122, and the banner fills contentPresenter. The mask stays 8–9
        /// pixels narrower in both cases.
        /// </summary>
        private void PriceAndOrderCreation_Loaded(object sender, RoutedEventArgs e)
        {
            if (TSResourceResetHelper.OrderPriceWinBanner == null)
            {
                WinMask.Width = 882;
                this.MaxWidth = 891;
                this.MinWidth = 890;
            }
            else
            {
                this.MaxWidth = 1131;
                this.MinWidth = 1130;
                WinMask.Width = 1122;
                contentPresenter.Content = TSResourceResetHelper.OrderPriceWinBanner;
            }
        }
    }
}
