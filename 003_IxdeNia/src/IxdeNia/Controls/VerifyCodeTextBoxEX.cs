/*
 * Extends the WPF text box with two dependency properties: a command, null by default, and a flag,
 * true by default. The class never invokes the command or reads the flag; it only stores both for
 * templates, styles or bindings to use.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace IxdeNia.Controls
{
    public class VerifyCodeTextBoxEX:TextBox
    {
        public static readonly DependencyProperty CodeCmdProperty =
            DependencyProperty.Register("CodeCmd", typeof(ICommand), typeof(VerifyCodeTextBoxEX), new PropertyMetadata(null));

        public static readonly DependencyProperty IsEnabledLinkProperty =
            DependencyProperty.Register("IsEnabledLink", typeof(bool), typeof(VerifyCodeTextBoxEX), new PropertyMetadata(true));

        public ICommand CodeCmd
        {
            get { return (ICommand)GetValue(CodeCmdProperty); }
            set { SetValue(CodeCmdProperty, value); }
        }

        public bool IsEnabledLink
        {
            get { return (bool)GetValue(IsEnabledLinkProperty); }
            set { SetValue(IsEnabledLinkProperty, value); }
        }
    }
}
