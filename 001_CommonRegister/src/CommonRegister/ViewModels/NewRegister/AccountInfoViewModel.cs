/*
 * Loads an account's product permissions and its orders over HTTP with a token, and stores each
 * result on ViewData. Each loader sets a busy flag on ViewData before handing its work to
 * MultiThreadRun and clears it at the end of that work, so repeat calls made meanwhile are
 * ignored.
 */
using CommonRegister.Enums;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.Models.HttpJsons;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace CommonRegister.ViewModels.NewRegister {
	internal class AccountInfoViewModel : RegisterViewModelBase<AccountInfoViewData> {

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetAccountPermissions(string token) {
			// Returns early while a permissions request is still in progress, so overlapping calls
			// send no extra request.
			if (ViewData.IsGettingPermission)
				return;

			ViewData.IsGettingPermission = true;
			MultiThreadRun(EnumCommonRegisterOperateType.GetPermissions, () => {
				Stopwatch watch = new Stopwatch();
				watch.Start();

				int result = HttpClientHelper.GetInfo<AccountPermissionsResponseData>(token, AccountApi.ProductsPermissionsApi, null, p => {
					if (p == null)
						ViewData.PermissionsData = null;
					else
						ViewData.PermissionsData = p.products;
				});

				watch.Stop();

				// When no data arrived, the load is padded to last at least 2000 ms; a failure
				// after 500 ms, for example, sleeps 1500 ms more.
				if (ViewData.PermissionsData == null && watch.ElapsedMilliseconds < 2000)
					Thread.Sleep((int)(2000 - watch.ElapsedMilliseconds));

				// The busy flag is cleared only after any padding wait, so a retry cannot start
				// during it.
				ViewData.IsGettingPermission = false;
				return result;
			});


		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GetAccountOrders(string token) {
			if (ViewData.IsGettingOrders)
				return;

			ViewData.IsGettingOrders = true;
			MultiThreadRun(EnumCommonRegisterOperateType.GetOrders, () => {
				Stopwatch watch = new Stopwatch();
				watch.Start();

				// Orders are stored newest first, sorted by create_time descending.
				int result = HttpClientHelper.GetInfo<AccountOrdersResponseData>(token, AccountApi.OrdersApi, null, p => {
					if (p == null)
						ViewData.OrdersData = null;
					else
						ViewData.OrdersData = p.orders.OrderByDescending(x => x.create_time).ToArray();
				});

				watch.Stop();

				// Same minimum 2000 ms duration on failure as the permissions load.
				if (ViewData.OrdersData == null && watch.ElapsedMilliseconds < 2000)
					Thread.Sleep((int)(2000 - watch.ElapsedMilliseconds));


				ViewData.IsGettingOrders = false;
				return result;
			});


		}
	}

}
