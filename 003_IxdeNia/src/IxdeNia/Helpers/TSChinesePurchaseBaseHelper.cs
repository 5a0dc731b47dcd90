/*
 * Opens the modal WPF windows of the purchase flow and returns this library's version and the
 * machine information string. Every dialog method follows one pattern: build a view, set a new
 * view model as its DataContext, keep it out of the taskbar, give it an owner, centre it on that
 * owner, apply the window corner radius from TSResourceResetHelper, and block in ShowDialog until
 * it closes. Most methods catch any exception and log it through Context.AidedBase.LogProt, which
 * may be null, so logging is skipped when no logger is set. The class keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;

namespace IxdeNia.Helpers
{
    public class TSChinesePurchaseBaseHelper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowProductComboPayDialog(Models.ShoppingCart cartmsg, List<Models.PaymentMethod> payment)
        {
            try
            {
                Context.AidedBase.LogProt?.Info(Obfuscator.ObfuscatedStrings.Get(9344));
                Views.BuyProductComboPayView view = new Views.BuyProductComboPayView();
                // The view model gets the view itself along with the cart and payment list. The
                // window is owned by the application's main window.
                view.DataContext = new ViewModels.BuyProductComboPayViewModel(cartmsg, payment, view);
                view.ShowInTaskbar = false;
                view.Owner = Application.Current.MainWindow;
                view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                Attibutes.CommonAttribute.SetCornerRadius(view, TSResourceResetHelper.WinCornerRadius);
                view.ShowDialog();
            }
            catch (Exception ex)
            {
                // Failures while building or showing the dialog are only logged, so the caller
                // cannot tell whether the dialog appeared.
                Context.AidedBase.LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(9410), ex);
            }
        }

        /// <summary>
        /// 显示下单支付结果页面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ShowPayOrderInformationDialog(Models.OrderInformation order)
        {
            try
            {
                Context.AidedBase.LogProt?.Info(Obfuscator.ObfuscatedStrings.Get(9466));
                Views.ActivationAndOrderDetailView view = new Views.ActivationAndOrderDetailView();
                // Unlike the combo payment dialog, this view model receives only the order and not
                // the view.
                view.DataContext = new ViewModels.ActivationAndOrderDetailViewModel(order);
                view.ShowInTaskbar = false;
                view.Owner = Application.Current.MainWindow;
                view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                Attibutes.CommonAttribute.SetCornerRadius(view, TSResourceResetHelper.WinCornerRadius);
                view.ShowDialog();
            }
            catch (Exception ex)
            {
                Context.AidedBase.LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(9540), ex);
            }
        }

        /// <summary>
        /// 显示验证的页面
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool ShowMassageDialog(Window window, string select = "UserDealPrivacyPolicy")
        {
            Context.AidedBase.LogProt?.Info(Obfuscator.ObfuscatedStrings.Get(9604) + select);
            Views.LinkText.WinMessageForm winMessageForm = new Views.LinkText.WinMessageForm();
            winMessageForm.DataContext = new ViewModels.LinkText.WinMessageFormModel(select);
            winMessageForm.ShowInTaskbar = false;
            winMessageForm.Owner = window;
            winMessageForm.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Attibutes.CommonAttribute.SetCornerRadius(winMessageForm, TSResourceResetHelper.WinCornerRadius);
            return winMessageForm.ShowDialog() == true;
        }

        /// <summary>
        /// 获取库内部版本
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetIxdeNiaVersion()
        {
            try
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
            catch (Exception ex)
            {
                Context.AidedBase.LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(9656), ex);
            }
            // Reached only after an exception was logged; the fallback string is returned instead
            // of a version.
            return Obfuscator.ObfuscatedStrings.Get(9718);
        }

        /// <summary>
        /// 获取电脑基础信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetComputerInformation()
        {
            Context.AidedBase.LogProt?.Info(Obfuscator.ObfuscatedStrings.Get(9736));
            // Nothing is caught here, so a null from ComputerInformation would throw at Trim.
            return Context.AidedBase.ComputerInformation().Trim();
        }


        /// <summary>
        /// 购买弹窗
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ShowPurchaseDialog()
        {
            try
            {
                Context.AidedBase.LogProt?.Info(Obfuscator.ObfuscatedStrings.Get(9228));
                // The server setup with ProductMinPid and the GAOpenBuyDialog call run before the
                // view is created, so both happen even if creating the window later fails.
                Services.BuyShowCountServer.InitServer(Context.AidedBase.ProductMinPid);
                Context.GAHelpers.GAOpenBuyDialog();
                IxdeNia.Views.PriceAndOrderCreationView view = new IxdeNia.Views.PriceAndOrderCreationView();
                view.DataContext = new ViewModels.PriceAndOrderCreationViewModel();
                view.ShowInTaskbar = false;
                view.Owner = Application.Current.MainWindow;
                view.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                Attibutes.CommonAttribute.SetCornerRadius(view, TSResourceResetHelper.WinCornerRadius);
                // Only this dialog also gets textbox and button corner radii, on top of the window
                // radius.
                Attibutes.CommonAttribute.SetTextboBoxCornerRadius(view, TSResourceResetHelper.TextboBoxCornerRadius);
                Attibutes.CommonAttribute.SetBtnCornerRadius(view, TSResourceResetHelper.ButtonCornerRadius);
                view.ShowDialog();
            }
            catch (Exception ex)
            {
                Context.AidedBase.LogProt?.Error(Obfuscator.ObfuscatedStrings.Get(9302), ex);
            }
        }
    }
}
