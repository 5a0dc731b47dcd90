/*
 * Hosts the WinButtomLinkText markup and binds it to a WinButtomLinkTextModel of its own.
 */
using System.Windows.Controls;
using IxdeNia.ViewModels.LinkText;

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
            // Each instance gets a new model, so the models are not shared.
            this.DataContext = new WinButtomLinkTextModel();
        }
    }
}
