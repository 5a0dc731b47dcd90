/*
 * A dialog window whose click handlers set DialogResult and close it, so a caller of ShowDialog
 * gets the user's choice as true or false. The font is set from TSResourceResetHelper once the
 * markup has loaded.
 */
using System.Windows;
using IxdeNia.Helpers;


namespace IxdeNia.Views.LinkText
{
    /// <summary>
    /// WinMessageForm.xaml
    /// </summary>
    public partial class WinMessageForm : Window
    {
        public WinMessageForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the window's elements exist when the font is set.
            TSResourceResetHelper.SetWinFontFamily(this);
        }
        // Cancel the form
        private void CloseWin_Click(object sender, RoutedEventArgs e)
        {
            // Closing the window gives false, the same as the cancel buttons.
            this.DialogResult = false;
            this.Close();
        }

        void Button_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
        void Button_Click_1(object sender, RoutedEventArgs e)
        {
            // Only this handler and ReturnTrue_Click give true.
            this.DialogResult = true;
            this.Close();
        }

        //Cancel the button
        private void ReturnFalse_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void ReturnTrue_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
