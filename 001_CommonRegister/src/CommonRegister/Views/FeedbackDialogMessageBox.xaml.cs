/*
 * Window showing how sending feedback went. The constructor loads the XAML, shows one of three
 * panels for the given FeedBackState, then applies the font family. FeedBackMessageBox can be
 * called again later to switch panels on the same window. When the window loads, its DataContext
 * becomes the MainViewModel singleton. Dragging the title bar moves the window, and the close
 * button closes it.
 */
namespace CommonRegister.Views {
    using CommonRegister;
    using CommonRegister.Models;
    using CommonRegister.Views;
    using CommonRegister.Helpers;
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Input;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    using System.Windows.Shell;
    
    
    /// <summary>
    /// FeedbackDialogMessageBox
    /// </summary>
    public partial class FeedbackDialogMessageBox : System.Windows.Window {
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal FeedbackDialogMessageBox(CommonRegister.HelpersInternal.FeedBackState feedBackState) { 
            // InitializeComponent assigns the PART_ fields, so it must run before
            // FeedBackMessageBox; otherwise those fields are still null.
            this.InitializeComponent();
            this.FeedBackMessageBox(feedBackState);
            CommonRegister.Helpers.ResourceDictionaryHelper.SetFontFamilyForWindow(this);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void FeedBackMessageBox(CommonRegister.HelpersInternal.FeedBackState feedBackState) {
            // Each case collapses two panels and shows the third, so one panel is visible
            // afterwards. A value outside the enum, such as (FeedBackState)7, falls into default
            // and shows the failed panel, as SendFailed does.
            switch (feedBackState) {
                case CommonRegister.HelpersInternal.FeedBackState.IsSending:
                    this.PART_FeedbackSuccess.Visibility = System.Windows.Visibility.Collapsed;
                    this.PART_FeedBackSendFailed.Visibility = System.Windows.Visibility.Collapsed;
                    this.PART_FeedbackSend.Visibility = System.Windows.Visibility.Visible;
                    break;
                case CommonRegister.HelpersInternal.FeedBackState.SendFailed:
                default:
                    this.PART_FeedbackSuccess.Visibility = System.Windows.Visibility.Collapsed;
                    this.PART_FeedbackSend.Visibility = System.Windows.Visibility.Collapsed;
                    this.PART_FeedBackSendFailed.Visibility = System.Windows.Visibility.Visible;
                    break;
                case CommonRegister.HelpersInternal.FeedBackState.SendSuccess:
                    this.PART_FeedBackSendFailed.Visibility = System.Windows.Visibility.Collapsed;
                    this.PART_FeedbackSend.Visibility = System.Windows.Visibility.Collapsed;
                    this.PART_FeedbackSuccess.Visibility = System.Windows.Visibility.Visible;
                    break;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void TitleBarGrid_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e) {
            try {
                // DragMove throws InvalidOperationException unless the left button is down. The
                // empty catch absorbs that, for example when the title bar is right-clicked.
                this.DragMove();
            } catch {
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Btn_close_Click(object sender, System.Windows.RoutedEventArgs e) {
            this.Close();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            // Set only once the window has loaded, so bindings have no data context before then,
            // and any DataContext a caller set beforehand is replaced.
            this.DataContext = CommonRegister.ViewModels.MainViewModel.Instance;
        }
    }
}
