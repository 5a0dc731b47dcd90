/*
 * Backs a sample window whose buttons each call one public entry point of CommonRegister or
 * IxdeNia. These cover the old and new register dialogs, the device-limit dialogs, a batch of
 * queries, the CN buy page, feedback, a message box, the purchase dialog and version info. Results
 * and notes are shown in txtInfo. Queries_Click runs each query on its own, records either its
 * JSON form or the exception, and passes the access token from UserInfo to the later token-based
 * calls.
 */
using System;
using System.Text;
using System.Text.Json;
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

        /// <summary>
        /// This sample device id is shared by the device-limit dialog and the query calls, and the
        /// queries add a second id.
        /// </summary>
        private const string SampleDeviceId = "HOSTEXAMPLE-DEVICE-1";

        /// <summary>
        /// Read on every use from CommonRegister's ProductInfo rather than cached here.
        /// </summary>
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

        private void OldDialogs_Click(object sender, RoutedEventArgs e)
        {
            RegisterHelper.ShowErrorDialog(this);
            RegisterHelper.ShowDeviceLimitDialog(new[] { SampleDeviceId }, ProductName, App.Culture, this);
            // txtInfo is updated only after both dialog calls have returned.
            txtInfo.Text = "ShowErrorDialog / ShowDeviceLimitDialog closed";
        }

        /// <summary>
        /// 宿主可调的查询各调一次（示例值），每次调用与其结果（或异常消息）一行
        /// </summary>
        private void Queries_Click(object sender, RoutedEventArgs e)
        {
            string[] deviceIds = { SampleDeviceId, "HOSTEXAMPLE-DEVICE-2" };
            // Starts empty and is set only by the UserInfo call, so if UserInfo is null or throws,
            // the three token calls get an empty string.
            string token = "";
            StringBuilder info = new StringBuilder();
            // Runs one query and records either its JSON form or the exception type and message,
            // so one failing call does not stop the rest.
            void Call(string name, Func<object> call)
            {
                string result;
                try
                {
                    // call() runs inside the try, so exceptions thrown by the query or by
                    // serialising its result are both caught.
                    result = JsonSerializer.Serialize(call());
                }
                catch (Exception ex)
                {
                    result = ex.GetType().Name + ": " + ex.Message;
                }
                info.AppendLine(name + " -> " + result);
            }

            Call("RegisterHelper.IsRegsitered()", () => RegisterHelper.IsRegsitered());
            // Out parameters can't be returned from the lambda, so they are wrapped in an
            // anonymous object, which serialises as {"email":...,"code":...}.
            Call("RegisterHelper.GetRegisterInfo()", () => { RegisterHelper.GetRegisterInfo(out string email, out string code); return new { email, code }; });
            Call("RegisterHelper.IsExceedDeviceLimit(ids)", () => RegisterHelper.IsExceedDeviceLimit(deviceIds));
            // The void call returns "OK" so that its line still shows a success.
            Call("RegisterHelper.AddRegisterDevice(id)", () => { RegisterHelper.AddRegisterDevice(SampleDeviceId); return "OK"; });
            Call("RegisterHelper.AutoRegister(email, code)", () => RegisterHelper.AutoRegister("user@example.com", "SAMPLE-CODE"));
            Call("RegisterHelper.CheckWebPageUrlOnStart()", () => RegisterHelper.CheckWebPageUrlOnStart());
            Call("NewRegisterBuyHelper.IsRegisted", () => NewRegisterBuyHelper.IsRegisted);
            // This call must come before RefreshAuth, Orders and ProductsPermissions, because it
            // is the only place that sets token.
            Call("NewRegisterBuyHelper.UserInfo", () => { var user = NewRegisterBuyHelper.UserInfo; token = user?.access_token ?? ""; return user; });
            Call("NewRegisterBuyHelper.IsExceedDeviceLimit(ids)", () => NewRegisterBuyHelper.IsExceedDeviceLimit(deviceIds));
            Call("NewRegisterBuyHelper.ExistDeviceID(id)", () => NewRegisterBuyHelper.ExistDeviceID(SampleDeviceId));
            Call("NewRegisterBuyHelper.ExistDevicesID(ids)", () => NewRegisterBuyHelper.ExistDevicesID(deviceIds));
            Call("NewRegisterBuyHelper.RefreshAuth(token)", () => NewRegisterBuyHelper.RefreshAuth(token));
            Call("NewRegisterBuyHelper.Orders(token)", () => NewRegisterBuyHelper.Orders(token));
            Call("NewRegisterBuyHelper.ProductsPermissions(token)", () => NewRegisterBuyHelper.ProductsPermissions(token));
            // All lines appear at once after every call has finished, since the calls run one by
            // one on the UI thread.
            txtInfo.Text = info.ToString();
        }

        private void CNBuy_Click(object sender, RoutedEventArgs e)
        {
            // Passes the URL typed into txtBuyUrl, with this window, to the CN buy page.
            NewRegisterBuyHelper.ShowCNBuy(txtBuyUrl.Text, this, true);
        }

        private void FeedBack_Click(object sender, RoutedEventArgs e)
        {
            // Uses App's feedback routine, the same one that IxdeNia's FeedBackFunc calls.
            App.ShowFeedBack();
        }

        private void Message_Click(object sender, RoutedEventArgs e)
        {
            MessageBoxView view = new MessageBoxView("HostExample", "消息对话框示例", "OK");
            DialogHelper.ShowDialog(view, 522);
            // Read after ShowDialog returns, so it shows how the message box was closed.
            txtInfo.Text = "DialogResult: " + view.DialogResult;
        }

        private void Purchase_Click(object sender, RoutedEventArgs e)
        {
            TSChinesePurchaseBaseHelper.ShowPurchaseDialog();
        }

        private void Info_Click(object sender, RoutedEventArgs e)
        {
            // Joins the IxdeNia version and the computer information with a newline.
            txtInfo.Text = "IxdeNia " + TSChinesePurchaseBaseHelper.GetIxdeNiaVersion() + "\n" + TSChinesePurchaseBaseHelper.GetComputerInformation();
        }
    }
}
