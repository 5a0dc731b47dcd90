/*
 * Starts the sample WPF host. It builds two local server URLs from environment ports and wires
 * CommonRegister's logger, language, account domain and URL callbacks. It then initialises
 * IxdeNia's logger, GA, register bridge, callbacks, product id and purchase URLs, and shows the
 * main window last. Most callbacks only write a log line, but BuyProductAction also opens
 * IxdeNia's purchase dialog and OpenBrowserAction launches the URL. The culture, log folder and
 * logger are shared statics that the other host classes reuse.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows;
using CommonRegister.Helpers;
using IxdeNia.ApplicationLayer.Purchase;
using IxdeNia.Helpers;
using TS.Base;

namespace HostExample
{
    /// <summary>
    /// 示例宿主：启动时按两份清单的顺序交给 CommonRegister 和 IxdeNia 它们要的东西，然后显示主窗口
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// This fixed zh-CN culture is used for the language resources, the old register dialogs
        /// and the feedback window.
        /// </summary>
        internal static readonly CultureInfo Culture = new CultureInfo("zh-CN");

        /// <summary>
        /// Logs go in a logs folder beside the executable, and HostLogger creates that folder when
        /// it is constructed.
        /// </summary>
        internal static readonly string LogFolder = Path.Combine(AppContext.BaseDirectory, "logs");

        /// <summary>
        /// This field must stay below LogFolder. Static initializers run in declaration order, so
        /// moving it up would pass a null folder to Path.Combine and throw.
        /// </summary>
        internal static readonly HostLogger Logger = new HostLogger(Path.Combine(LogFolder, "host.log"));

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // 两个替身服务器的端口：环境变量，缺省为本机的固定端口
            string accountUrl = "http://127.0.0.1:" + Port("ACCOUNT_SERVER_PORT", 5101);
            string purchaseUrl = "http://127.0.0.1:" + Port("PURCHASE_SERVER_PORT", 5123);

            // CommonRegister：ProductInfo 由 exe 旁的 ProductInfo.json 给出（首次用到 ResourceDictionaryHelper 时读入）
            ResourceDictionaryHelper.InitLogger(Logger);
            ResourceDictionaryHelper.InitLanguageResource(Culture);
            // Points CommonRegister's new account and buy features at the account server URL built
            // above.
            NewRegisterBuyHelper.AccountDomain = accountUrl;
            CommonUrlAction.OrderFAQAction += () => Logger.Info("OrderFAQAction");
            // A buy click from any EnumBuyType position is logged and then routed to IxdeNia's
            // purchase dialog, which links the two libraries.
            CommonUrlAction.BuyProductAction += type => { Logger.Info("BuyProductAction {0}", type); TSChinesePurchaseBaseHelper.ShowPurchaseDialog(); };
            CommonUrlAction.CustomerCenterAction += () => Logger.Info("CustomerCenterAction");
            CommonUrlAction.SupportAction += () => Logger.Info("SupportAction");
            CommonUrlAction.RegisterQueryAction += () => Logger.Info("RegisterQueryAction");
            CommonUrlAction.ThanksRegisterAction += () => Logger.Info("ThanksRegisterAction");
            CommonUrlAction.UnRegisterSuccessAction += () => Logger.Info("UnRegisterSuccessAction");
            // This one and the next three are assigned with = rather than +=, so each replaces any
            // handler set before instead of adding to it.
            CommonUrlAction.RegisterStateChangedAction = (result, info) => Logger.Info("RegisterStateChangedAction {0}", result);
            CommonUrlAction.GACollectAction = (category, action, label) => Logger.Info("GA {0} {1} {2}", category, action, label);
            // UseShellExecute = true makes Process.Start open the URL with the system's default
            // handler instead of looking for an executable by that name.
            CommonUrlAction.OpenBrowserAction = url => { Logger.Info("OpenBrowserAction {0}", url); Process.Start(new ProcessStartInfo(url) { UseShellExecute = true }); };
            // Hands the library this host's log folder path each time it asks.
            CommonUrlAction.CompressLog = () => LogFolder;

            // IxdeNia：先 InitLogger（同时载入语言、样式字典与设置文件），再 InitGABase、InitRegisters、五个回调，最后产品 pid 与购买服务器地址
            TSChinesePurchaseInitHelper.InitLogger(Logger);
            TSChinesePurchaseInitHelper.InitGABase(new HostGA());
            TSChinesePurchaseInitHelper.InitRegisters(new HostRegisters());
            TSChinesePurchaseInitHelper.FeedBackFunc += ShowFeedBack;
            TSChinesePurchaseInitHelper.JumpWebBuyFunc += () => Logger.Info("JumpWebBuyFunc");
            TSChinesePurchaseInitHelper.PrivacyPolicyFunc += () => Logger.Info("PrivacyPolicyFunc");
            TSChinesePurchaseInitHelper.UserAgreementFunc += () => Logger.Info("UserAgreementFunc");
            TSChinesePurchaseInitHelper.UserRegisterSuccesFunc += () => Logger.Info("UserRegisterSuccesFunc");
            // Takes the product id from CommonRegister's ProductInfo, so IxdeNia and the feedback
            // window use the same id.
            TSResourceResetHelper.SetProductMinPid(ResourceDictionaryHelper.ProductInfo.ProductID);
            // Both purchase URLs point at one server, so relative API paths such as the
            // order-detail endpoint resolve against it as well.
            PurchaseApi.HttpUrl = purchaseUrl;
            PurchaseApi.HttpUrlCommon = purchaseUrl;

            // The main window is created only after both libraries are set up, because its buttons
            // call straight into them.
            MainWindow = new MainWindow();
            MainWindow.Show();
        }

        internal static void ShowFeedBack()
        {
#pragma warning disable CS0618
            // CS0618 is silenced around this call because it uses a member marked obsolete.
            // Current.MainWindow is read at call time, so the window shown at the end of OnStartup
            // is passed here.
            FeedBackHelper.ShowFeedBackWin(Culture, ResourceDictionaryHelper.ProductInfo.ProductID, "", Current.MainWindow);
#pragma warning restore CS0618
        }

        private static int Port(string name, int defaultPort)
        {
            // An unset, empty or non-numeric value such as "abc" gives defaultPort; otherwise the
            // parsed number is used as it is.
            return int.TryParse(Environment.GetEnvironmentVariable(name), out int port) ? port : defaultPort;
        }
    }
}
