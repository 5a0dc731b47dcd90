/*
 * Holds a shared locator, built by the static constructor, that bindings reach through Instance;
 * LoginUserVM forwards the login view data held by NewRegisterBuyHelper.
 */
using TS.MvvmLight;
using Window = System.Windows.Window;


namespace CommonRegister
{
    public class ViewModelLocator : BindBase
    {
        /// <summary>
        /// 实例
        /// </summary>
        private static ViewModelLocator _instance;

        public static ViewModelLocator Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        static ViewModelLocator()
        {
            // The instance is created before the design-mode check, so Instance is non-null even
            // in the designer, where only ConfigPage is skipped.
            _instance = new ViewModelLocator();
            if (ViewModelBase.IsInDesignModeStatic)
            {
                return;
            }
            ConfigPage();
        }


        #region Easy Way

        private static void ConfigPage()
        {
        }

        public object LoginUserVM
        {
            // This is read on each get, so bindings see whatever ViewData holds at that moment;
            // nothing is cached here.
            get { return Helpers.NewRegisterBuyHelper.LogonViewModel.ViewData; }
        }

        public void Clear()
        {
            
        }

        /// <summary>
        /// 登记视图模型
        /// </summary>
        internal static void SetViewItem(object viewModel, bool flag)
        {
        }
        #endregion

        #region Public 
        public ViewModelLocator()
        {
        }
        #endregion
    }
}
