namespace CommonRegister.Views {
    using CommonRegister;
    using CommonRegister.Converter;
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
    public class FeedbackDialogMessageBox : System.Windows.Window, System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.Border bd;
        
        internal System.Windows.Controls.Grid TitleBarGrid;
        
        internal System.Windows.Controls.Button btn_close;
        
        internal System.Windows.Controls.Grid PART_FeedbackSend;
        
        internal System.Windows.Media.RotateTransform trans;
        
        internal System.Windows.Controls.Grid PART_FeedbackSuccess;
        
        internal System.Windows.Controls.Button btn_OK;
        
        internal System.Windows.Controls.Grid PART_FeedBackSendFailed;
        
        internal System.Windows.Controls.Button btn_FailedOK;
        
        private bool _contentLoaded;
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal FeedbackDialogMessageBox(CommonRegister.HelpersInternal.FeedBackState feedBackState) { 
            #pragma warning disable 436
            this.InitializeComponent();
            this.FeedBackMessageBox(feedBackState);
            CommonRegister.Helpers.ResourceDictionaryHelper.SetFontFamilyForWindow(this);
            #pragma warning restore 436
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void FeedBackMessageBox(CommonRegister.HelpersInternal.FeedBackState feedBackState) {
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
                #pragma warning disable 436
                this.DragMove();
                #pragma warning restore 436
            } catch {
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Btn_close_Click(object sender, System.Windows.RoutedEventArgs e) {
            #pragma warning disable 436
            this.Close();
            #pragma warning restore 436
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            #pragma warning disable 436
            this.DataContext = CommonRegister.ViewModels.MainViewModel.Instance;
            #pragma warning restore 436
        }
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater;
            resourceLocater = new System.Uri("/CommonRegister.New;component/views/feedbackdialogmessagebox.xaml", System.UriKind.Relative);
            #pragma warning disable 436
            System.Windows.Application.LoadComponent(this, resourceLocater);
            #pragma warning restore 436
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            
            #line 9 "..\..\..\Views\FeedbackDialogMessageBox.xaml"
            this.Loaded += new System.Windows.RoutedEventHandler(this.Window_Loaded);
            
            #line default
            #line hidden
            return;
            case 2:
            this.bd = ((System.Windows.Controls.Border)(target));
            return;
            case 3:
            this.TitleBarGrid = ((System.Windows.Controls.Grid)(target));
            
            #line 29 "..\..\..\Views\FeedbackDialogMessageBox.xaml"
            this.TitleBarGrid.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.TitleBarGrid_MouseDown);
            
            #line default
            #line hidden
            return;
            case 4:
            this.btn_close = ((System.Windows.Controls.Button)(target));
            
            #line 42 "..\..\..\Views\FeedbackDialogMessageBox.xaml"
            this.btn_close.Click += new System.Windows.RoutedEventHandler(this.Btn_close_Click);
            
            #line default
            #line hidden
            return;
            case 5:
            this.PART_FeedbackSend = ((System.Windows.Controls.Grid)(target));
            return;
            case 6:
            this.trans = ((System.Windows.Media.RotateTransform)(target));
            return;
            case 7:
            this.PART_FeedbackSuccess = ((System.Windows.Controls.Grid)(target));
            return;
            case 8:
            this.btn_OK = ((System.Windows.Controls.Button)(target));
            
            #line 92 "..\..\..\Views\FeedbackDialogMessageBox.xaml"
            this.btn_OK.Click += new System.Windows.RoutedEventHandler(this.Btn_close_Click);
            
            #line default
            #line hidden
            return;
            case 9:
            this.PART_FeedBackSendFailed = ((System.Windows.Controls.Grid)(target));
            return;
            case 10:
            this.btn_FailedOK = ((System.Windows.Controls.Button)(target));
            
            #line 96 "..\..\..\Views\FeedbackDialogMessageBox.xaml"
            this.btn_FailedOK.Click += new System.Windows.RoutedEventHandler(this.Btn_close_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}
