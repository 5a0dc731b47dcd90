/*
 * Provides a borderless WPF dialog window with a transparent background that routes the standard
 * system window commands and a browse-back command to its own handlers. The static constructor
 * registers three bool dependency properties, with defaults false, true and true. It also points
 * the default style key at this type. Each instance sets its window appearance and then adds
 * command bindings. Close asks FuncManualCloseResult before closing, and browse-back forwards to
 * ActGoBack. Subclasses can call ClipCornerRadius to round a child element to the window's corner
 * radius.
 */
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
namespace CommonRegister.Views
{
    public partial class DialogBase : Window
    {
        public static readonly DependencyProperty ShowGobackProperty;
        public static readonly DependencyProperty ShowCloseWindowProperty;
        public static readonly DependencyProperty CanGobackProperty;
        private Func<bool> manualCloseResult;

        /// <summary>
        /// Runs once for the type before first use. The default style key override makes WPF look
        /// up the style keyed by DialogBase instead of the one for Window.
        /// </summary>
        static DialogBase()
        {
            Obfuscator.ModuleInitializer.Initialize();
            ShowGobackProperty = DependencyProperty.Register(Obfuscator.ObfuscatedStrings.Get(25136), typeof(bool), typeof(DialogBase), new PropertyMetadata(false));
            ShowCloseWindowProperty = DependencyProperty.Register(Obfuscator.ObfuscatedStrings.Get(25160), typeof(bool), typeof(DialogBase), new PropertyMetadata(true));
            CanGobackProperty = DependencyProperty.Register(Obfuscator.ObfuscatedStrings.Get(25194), typeof(bool), typeof(DialogBase), new PropertyMetadata(true));
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(DialogBase), new FrameworkPropertyMetadata(typeof(DialogBase)));
        }

        public DialogBase()
        {
            Obfuscator.ModuleInitializer.Initialize();
            InitializeDialog(this);
            DefaultStyleKey = typeof(DialogBase);
            this.CommandBindings.Add(new CommandBinding(SystemCommands.CloseWindowCommand, new ExecutedRoutedEventHandler(OnCloseWindow)));
            // Maximize and restore share OnCanResizeWindow, so both are disabled when ResizeMode
            // is NoResize or CanMinimize. Minimize is allowed in every mode except NoResize.
            this.CommandBindings.Add(new CommandBinding(SystemCommands.MaximizeWindowCommand, new ExecutedRoutedEventHandler(OnMaximizeWindow), OnCanResizeWindow));
            this.CommandBindings.Add(new CommandBinding(SystemCommands.MinimizeWindowCommand, new ExecutedRoutedEventHandler(OnMinimizeWindow), OnCanMinimizeWindow));
            this.CommandBindings.Add(new CommandBinding(SystemCommands.RestoreWindowCommand, new ExecutedRoutedEventHandler(OnRestoreWindow), OnCanResizeWindow));
            this.CommandBindings.Add(new CommandBinding(NavigationCommands.BrowseBack, new ExecutedRoutedEventHandler(OnGoBack), OnCanGoBack));
            ResourceDictionaryHelper.SetFontFamilyForWindow(this);
        }

        /// <summary>
        /// 设置弹框窗体的外观
        /// </summary>
        private static void InitializeDialog(DialogBase dialog)
        {
            // WPF requires WindowStyle None whenever AllowsTransparency is true. The transparent
            // background then lets the 10-unit padding around the styled content show through, and
            // SizeToContent.Height makes the height follow the content.
            dialog.WindowStyle = WindowStyle.None;
            dialog.AllowsTransparency = true;
            dialog.Background = Brushes.Transparent;
            dialog.Padding = new Thickness(10);
            dialog.SizeToContent = SizeToContent.Height;
        }

        public bool ShowGoback
        {
            get { return (bool)GetValue(ShowGobackProperty); }
            set { SetValue(ShowGobackProperty, value); }
        }

        public bool ShowCloseWindow
        {
            get { return (bool)GetValue(ShowCloseWindowProperty); }
            set { SetValue(ShowCloseWindowProperty, value); }
        }

        public bool CanGoback
        {
            get { return (bool)GetValue(CanGobackProperty); }
            set { SetValue(CanGobackProperty, value); }
        }

        /// <summary>
        /// Called by OnGoBack for the BrowseBack command. When it is null, the command still
        /// reports that it can execute but does nothing.
        /// </summary>
        public Action<ExecutedRoutedEventArgs> ActGoBack;

        /// <summary>
        /// 子窗口手动关闭
        /// </summary>
        public Func<bool> FuncManualCloseResult
        {
            get { return manualCloseResult; }
            set { manualCloseResult = value; }
        }

        protected void ClipCornerRadius(FrameworkElement grid)
        {
            CornerRadius cornerRadius = CommonAttachedHelper.GetCornerRadius(this);
            // The clip radius is the top-left corner radius minus half the left border thickness,
            // so the clip follows the inner edge of the border. For example, a radius of 8 with a
            // 4-unit border gives 6.
            double radiusX = cornerRadius.TopLeft - BorderThickness.Left / 2.0;
            ViewHelper.ClipCornerRadius(grid, radiusX);
        }

        private void OnCanGoBack(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = true;
        }

        private void OnGoBack(object sender, ExecutedRoutedEventArgs e)
        {
            ActGoBack?.Invoke(e);
        }

        private void OnCanResizeWindow(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ResizeMode == ResizeMode.CanResize || ResizeMode == ResizeMode.CanResizeWithGrip;
        }

        private void OnCanMinimizeWindow(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = ResizeMode != ResizeMode.NoResize;
        }

        private void OnCloseWindow(object target, ExecutedRoutedEventArgs e)
        {
            // A null callback closes the window directly. Otherwise the callback decides, and
            // returning false keeps the window open.
            if (FuncManualCloseResult == null || FuncManualCloseResult())
            {
                SystemCommands.CloseWindow(this);
            }
        }

        private void OnMaximizeWindow(object target, ExecutedRoutedEventArgs e)
        {
            SystemCommands.MaximizeWindow(this);
        }

        private void OnMinimizeWindow(object target, ExecutedRoutedEventArgs e)
        {
            SystemCommands.MinimizeWindow(this);
        }

        private void OnRestoreWindow(object target, ExecutedRoutedEventArgs e)
        {
            SystemCommands.RestoreWindow(this);
        }

        /// <summary>
        /// 当需要把当前内容设置到弹出窗体的时候，把这里的Content设置上去。
        /// </summary>
        /// <param name="content"></param>
        public virtual void SetContent(object content)
        {
            // The base version replaces the window's whole Content. Because it is virtual,
            // subclasses can override it to place the content elsewhere.
            Content = content;
        }
    }
}
