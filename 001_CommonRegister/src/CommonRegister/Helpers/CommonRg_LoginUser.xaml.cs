/*
 * A user control that starts automatic logon only on the first load across all instances, opens
 * registration on a mouse press, and clips the resized element to a circle.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
namespace CommonRegister.Helpers
{
	public partial class CommonRg_LoginUser : UserControl
	{
		public CommonRg_LoginUser()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Static, so one flag is shared by every instance of the control.
		/// </summary>
		protected static bool _isInvokeAutoLogon = false;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CommonRg_LoginUser_Loaded(object sender, RoutedEventArgs e)
		{
			if (_isInvokeAutoLogon)
			{
				return;
			}
			// Set before AutoLogon runs, so any later Loaded event returns early.
			_isInvokeAutoLogon = true;
			NewRegisterBuyHelper.AutoLogon();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CommonRg_LoginUser_PreviewMouseDown(object sender, MouseButtonEventArgs e)
		{
			NewRegisterBuyHelper.ShowRegister();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void Grid_SizeChanged(object sender, SizeChangedEventArgs e)
		{
			FrameworkElement element = sender as FrameworkElement;
			ViewHelper.ClipCircle(element);
		}
	}
}
