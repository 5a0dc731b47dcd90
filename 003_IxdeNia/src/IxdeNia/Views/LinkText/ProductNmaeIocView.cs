/*
 * Shows the WinIoc image when the control loads, if TSResourceResetHelper.WinBannerIoc holds an
 * image, and otherwise hides it. The image is shown at a fixed size of 17 by 17.
 */
using System.Windows;
using System.Windows.Controls;
using IxdeNia.Helpers;

namespace IxdeNia.Views.LinkText
{
    /// <summary>
    /// ProductNmaeIocView.xaml 的交互逻辑
    /// </summary>
    public partial class ProductNmaeIocView : UserControl
    {
        public ProductNmaeIocView()
        {
            InitializeComponent();
        }

        private void ProductNmaeIoc_Loaded(object sender, RoutedEventArgs e)
        {
            // WinBannerIoc is read on each Loaded event, so a value set later only shows after the
            // control loads again.
            if (TSResourceResetHelper.WinBannerIoc != null)
            {
                this.WinIoc.Visibility = Visibility.Visible;
                //Set size
                this.WinIoc.Width = 17;
                this.WinIoc.Height = 17;
                this.WinIoc.Source = TSResourceResetHelper.WinBannerIoc;
            }
            else
            {
                this.WinIoc.Visibility = Visibility.Hidden;
                // Hidden still keeps layout space, so the width and height are set to zero to take
                // up none.
                this.WinIoc.Width = 0;
                this.WinIoc.Height = 0;
            }
        }
    }
}
