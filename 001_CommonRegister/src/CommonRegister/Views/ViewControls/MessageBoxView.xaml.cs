/*
 * A message dialog view whose constructor fills the title, message and optional second-button
 * text, and whose two buttons each record a DialogResult before closing the parent window.
 */
using CommonRegister.Tools;
using System.Windows;
namespace CommonRegister.Views.ViewControls
{
    public partial class MessageBoxView
    {
        public MessageBoxView()
        {
            InitializeComponent();
        }

        public MessageBoxView(string title, string message, string buttonText) : this()
        {
            txtTitle.Text = title;
            txtmsg.Text = message;
            // A null or empty buttonText keeps btn2's default content.
            if (!string.IsNullOrEmpty(buttonText))
            {
                btn2.Content = buttonText;
            }
        }

        /// <summary>
        /// Stays null until a button is clicked, and only this class can set it.
        /// </summary>
        public bool? DialogResult
        {
            get;
            private set;
        }
        protected override void OnViewLoad()
        {
            base.OnViewLoad();
            ParentWindow.ShowCloseWindow = false;
        }

        /// <summary>
        /// Btn1 records false and Btn2 records true.
        /// </summary>
        private void Btn1_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        //所有消息都要关闭父窗口
        CloseParentWindow();
        }

        private void Btn2_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        //所有消息都要关闭父窗口
        CloseParentWindow();
        }
    }
}
