using System.Windows;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Views.ViewControls;
using IxdeNia.Helpers;

namespace HostExample
{
    /// <summary>
    /// 一个按钮一项两库的公开功能
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private static string ProductName
        {
            get { return ResourceDictionaryHelper.ProductInfo.ProductName; }
        }

        private void OldRegister_Click(object sender, RoutedEventArgs e)
        {
            RegisterHelper.ShowReigster(App.Culture, ProductName, this);
        }

        private void AutoCheck_Click(object sender, RoutedEventArgs e)
        {
            RegisterHelper.AutoCheckRegisterState(App.Culture, ProductName, this);
        }

        private void AccountLogon_Click(object sender, RoutedEventArgs e)
        {
            NewRegisterBuyHelper.ShowRegister();
        }

        private void DeviceLimit_Click(object sender, RoutedEventArgs e)
        {
            NewRegisterBuyHelper.ShowDeviceLimitDialog();
        }

        private void CNBuy_Click(object sender, RoutedEventArgs e)
        {
            NewRegisterBuyHelper.ShowCNBuy(txtBuyUrl.Text, this, true);
        }

        private void FeedBack_Click(object sender, RoutedEventArgs e)
        {
            App.ShowFeedBack();
        }

        private void Message_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxView view = new MessageBoxView("HostExample", "消息对话框示例", "OK");
            DialogHelper.ShowDialog(view, 522);
            txtInfo.Text = "DialogResult: " + view.DialogResult;
        }

        private void Purchase_Click(object sender, RoutedEventArgs e)
        {
            TSChinesePurchaseBaseHelper.ShowPurchaseDialog();
        }

        private void Info_Click(object sender, RoutedEventArgs e)
        {
            txtInfo.Text = "IxdeNia " + TSChinesePurchaseBaseHelper.GetIxdeNiaVersion() + "\n" + TSChinesePurchaseBaseHelper.GetComputerInformation();
        }
    }
}
