/*
 * Hosts the WinUserProtocolText markup and gives each instance its own WinUserProtocolTextModel as
 * the DataContext for its bindings.
 */
using System.Windows.Controls;
using IxdeNia.ViewModels.LinkText;


namespace IxdeNia.Views.LinkText
{
	
    /// <summary>
    /// WinUserProtocolText.xaml
    /// </summary>
    public partial class WinUserProtocolText : UserControl
    {
        public WinUserProtocolText()
        {
            InitializeComponent();
			this.DataContext = new WinUserProtocolTextModel();

        }
    }
}
