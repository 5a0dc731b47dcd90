/*
 * Drives a confirmation window: one shared, lazily built instance offers an OK command that calls
 * the view's Close callback, then sets the main view model's state to CanRegister.
 */
using CommonRegister.HelpersInternal;
using System;
using TS.MvvmLight;

namespace CommonRegister.ViewModels
{
    internal class ConfirmViewModel : BindBase, IViewFace
    {
        /// <summary>
        /// Made by the static constructor so it exists before any Instance read locks it.
        /// </summary>
        static object _lockObj;
        static ConfirmViewModel _instance;
        public Action Cancel { get; set; }
        public Action Close { get; set; }
        public Action Sure { get; set; }
        public static ConfirmViewModel Instance
        {
            get
            {
                // Outer check skips locking once built; inner check stops two racing threads from
                // each creating one.
                if (_instance == null)
                {
                    lock (_lockObj)
                    {
                        if (_instance == null)
                        {
                            _instance = new ConfirmViewModel();
                        }
                    }
                }

                return _instance;
            }
        }

        VMCommand _okCommand;
        public VMCommand OKCommand
        {
            get
            {
                if (_okCommand == null)
                {
                    // Built once on first read and reused.
                    _okCommand = new VMCommand(CloseWin);
                }
                return _okCommand;
            }
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        /// <param name="para"></param>
        private void CloseWin(object para)
        {
            // Close may be unset; the state reset still runs.
            Close?.Invoke();
            MainViewModel.Instance.RgState = RegisterState.CanRegister;
        }

        public ConfirmViewModel()
        {
            ViewModelLocator.SetViewItem(this, false);
        }

        static ConfirmViewModel()
        {
            _lockObj = new object();
        }
    }
}
