using System.Windows.Controls;

namespace IxdeNia.Views.LinkText
{
    /// <summary>
    /// WinButtomLinkText
    /// </summary>
    public partial class WinButtomLinkText : UserControl
    {
        public WinButtomLinkText()
        {
            InitializeComponent();
        }
    }
}
