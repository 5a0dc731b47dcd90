/*
 * Control whose button click runs the refresh callback that its host assigns to ActionRefresh.
 */
namespace CommonRegister.Views.ViewControls
{
    public partial class CtlNoData : ViewControlBase
    {
        public CtlNoData()
        {
            InitializeComponent();
        }

        public System.Action ActionRefresh;

        private void Button_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // With no callback assigned, the click does nothing.
            ActionRefresh?.Invoke();
        }
    }
}
