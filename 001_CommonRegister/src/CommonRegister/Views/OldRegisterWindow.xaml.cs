/*
 * Code-behind for the register window, driven by a shared MainViewModel. The constructor registers
 * the window with NewRegisterBuyHelper.CurrentRegisterWin and sets its title. On load, the view
 * model is synced with the registration state that RegisterWrapper reports. On unload, the view
 * model's handler is detached from CheckRegisterValidEvent. On close, the owner's hit testing is
 * restored and the view model is reset.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommonRegister.Helpers;
using CommonRegister.ViewModels;
using DllWrapper.Register;
using CommonRegister.Tools;
using System.Windows.Interop;
using CommonRegister.HelpersInternal;

namespace CommonRegister.Views
{
    /// <summary>
    /// Interaction logic for  OldRegisterWindow.xaml
    /// 旧版的 Win
    /// </summary>
    public partial class OldRegisterWindow : Window
    {
        public OldRegisterWindow()
        {
            InitializeComponent();

            NewRegisterBuyHelper.CurrentRegisterWin = this;
            tb_WindowTitle.Text = LangResource.RegisterWindowTitle;

            DevInfo dev = new DevInfo();

            try
            {
                // Turning Topmost off and on again re-applies the topmost setting when CPU load is
                // above 50. Any exception from reading DevInfo is swallowed, so the window still
                // opens.
                if (dev.CpuLoad > 50)
                {
                    this.Topmost = false;
                    this.Topmost = true;
                }
            }
            catch { }
        }

        private void TitleBarGrid_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws when the left button is not pressed, for example on a right
                // click, so the exception is ignored.
                this.DragMove();
            }
            catch
            {

            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Restores mouse input to the owner window; a window without an owner skips this.
            if (Owner != null)
            {
                Owner.IsHitTestVisible = true;
            }

            MainViewModel.Instance.Reset();
        }

        private void Win_Loaded(object sender, RoutedEventArgs e)
        {
            MainViewModel vm = this.DataContext as MainViewModel;

            //邮件模式的时候，恢复一开始的字符串
            vm.RegisterCode = vm.InitRegisterCode;

            if (!RegisterWrapper.Instance().IsRegsitered())
            {
                vm.SetUnRegisterState();
            }
            else
            {
                vm.SetRegisterState();
                vm.RgErrorVisible = System.Windows.Visibility.Collapsed;
                // IsHasClickRegister is consumed once: after a register click the typed email is
                // kept, and otherwise the initial email is restored.
                if (vm.IsHasClickRegister)
                {
                    vm.IsHasClickRegister = false;
                }
                else
                {
                    vm.EmailAddress = vm.InitEmailAddress;
                }
            }
        }

        private void Win_Unloaded(object sender, RoutedEventArgs e)
        {
            MainViewModel vm = this.DataContext as MainViewModel;
            RegisterWrapper.Instance().CheckRegisterValidEvent -= vm.RegisterEvent;
        }

        private void Btn_close_Click(object sender, RoutedEventArgs e)
        {
            MainViewModel vm = this.DataContext as MainViewModel;
            // In the out-of-network state the close button returns to CanRegister instead of
            // closing the window.
            if (vm.RgState == RegisterState.RegisterOutOffNetWork)
            {
                vm.RgState = RegisterState.CanRegister;
                this.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        /// 平衡窗体坐标系，让窗体居中显示
        /// 让窗体可见
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Win_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Shifting by half the growth keeps the center fixed. For example, a width change from
            // 400 to 500 moves Left 50 to the left.
            this.Left = this.Left - (e.NewSize.Width - e.PreviousSize.Width) / 2.0f;

            this.Top = this.Top - (e.NewSize.Height - e.PreviousSize.Height) / 2.0f;

            // Clamps the top edge so the title bar stays reachable.
            if (this.Top < 0)
            {
                this.Top = 0;
            }
        }
    }
}
