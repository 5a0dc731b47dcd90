/*
 * Keeps a static registry of every loaded view and passes view-model operation events to all of
 * them. The static constructor subscribes once to three static events on RegisterViewModelBase.
 * Each handler snapshots the registry under a lock and calls a private relay method on every view.
 * Views join the registry on Loaded and leave it on Unloaded, so only views in the visual tree get
 * notified. Subclasses override the virtual OnView hooks: start notifications run on the raising
 * thread, while end and result notifications are queued to the view's dispatcher.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Models;
using CommonRegister.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace CommonRegister.Views.ViewControls
{
    public class ViewControlBase : UserControl
    {
        /// <summary>
        /// Views between their Loaded and Unloaded events, shared by all instances and always read
        /// or changed under lockobj.
        /// </summary>
        private static List<ViewControlBase> _lstLoadedView;
        private static object lockobj;

        /// <summary>
        /// Runs once, on first use of the type; the subscriptions made here are never removed in
        /// this code, so they last for the life of the process.
        /// </summary>
        static ViewControlBase()
        {
            InitViewModelEvents();
            lockobj = new object();

            _lstLoadedView = new System.Collections.Generic.List<ViewControlBase>();

        }

        #region VM Event
        private static void InitViewModelEvents()
        {
            try
            {
                // This handler runs synchronously on the thread that raised the event, so whatever
                // a view writes into the arg is in place when the event call returns.
                RegisterViewModelBase.VMActionProcessStartedWithArg += (o, b, d) =>
                {
                    NotifyEveryView((view) =>
                    {
                        view.VMOperateStarted(o, b, d);
                    });
                };
                RegisterViewModelBase.VMActionProcessEnded += (o, d) =>
                {
                    NotifyEveryView((view) =>
                    {
                        view.VMProcessEnded(o, d);
                    });
                };
                RegisterViewModelBase.VMActionResult += (r, d) =>
                {
                    NotifyEveryView((view) =>
                    {
                        view.VMResult(r, d);
                    });
                };
            }
            catch
            {
            }
        }
        /// <summary>
        /// Copies the list under the lock and iterates the copy outside it, so callbacks do not
        /// hold the lock and a callback that loads or unloads views cannot change the collection
        /// mid-loop.
        /// </summary>
        static void NotifyEveryView(Action<ViewControlBase> act)
        {
            List<ViewControlBase> lstView;
            lock (lockobj)
            {
                lstView = new List<ViewControlBase>(_lstLoadedView);
            }
            for (int i = 0; i < lstView.Count; i++)
            {
                // Each view gets its own try, so an exception from one view is swallowed and the
                // remaining views are still notified.
                try
                {
                    var view = lstView[i];

                    if (act != null) { act(view); }
                }
                catch (Exception)
                {
                }
            }
        }
        #endregion

        public DialogBase ParentWindow
        {
            get;
            private set;
        }



        public ViewControlBase()
        {
            this.Loaded += ViewsBase_Loaded;
            this.Unloaded += ViewsBase_Unloaded;
        }

        private void ViewsBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Null when the hosting window is not a DialogBase, and stays unset until the first
            // Loaded.
            ParentWindow = Window.GetWindow(this) as DialogBase;

            LogHelper.WriteLog(@"View Loaded:" + this.GetType());

            try
            {
                try
                {
                    lock (lockobj)
                    {
                        // Registered before OnViewLoad runs, so the view can already receive VM
                        // events raised during its own load hook.
                        _lstLoadedView.Add(this);
                    }

                    this.OnViewLoad();
                    // Only an exact true selects right-to-left; false or null gives left-to-right.
                    if (ResourceDictionaryHelper.IsArabel == true)
                    {
                        ViewHelper.SetFlowDirection(this, FlowDirection.RightToLeft);
                    }
                    else
                    {
                        ViewHelper.SetFlowDirection(this, FlowDirection.LeftToRight);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.WriteErrorLog(@"ViewBase Load Error:{0},{1}",
                        ex.Message,
                        this.GetType());
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog(@"ViewBase Loaded Error:{0},{1}",
                    ex.Message,
                    this.GetType());
            }
        }



        private void ViewsBase_Unloaded(object sender, RoutedEventArgs e)
        {
            try
            {
                LogHelper.WriteLog(string.Format(@"View Unloaded:{0}", this.GetType()));
                OnviewUnloaded();
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog(@"ViewBase Unload Error:{0},{1}",
                    ex.Message,
                    this.GetType());
            }
            finally
            {
                // In finally so the view leaves the registry even when OnviewUnloaded throws;
                // Remove drops one occurrence, matching one Add per Loaded.
                lock (lockobj)
                {
                    _lstLoadedView.Remove(this);
                }
            }
        }

        protected void CloseParentWindow()
        {
            // Invoke blocks the calling thread until the close has run on the UI thread.
            this.Dispatcher.Invoke(() =>
            {
                this.ParentWindow.Close();

            });

        }


        protected virtual void OnViewLoad()
        {

        }
        protected virtual void OnviewUnloaded()
        {

        }
        /// <summary>
        /// Called on the thread that raised the VM event, not through the dispatcher, so overrides
        /// touching UI elements must marshal themselves.
        /// </summary>
        internal virtual void OnViewStartOperate(EnumCommonRegisterOperateType operatetype, VMArg<object, bool> arg, ViewDataBase viewdata)
        {
        }
        internal virtual void OnViewUpdateProgress(EnumCommonRegisterOperateType operateType, double percent, RunInfo progressInfo, ViewDataBase viewdata)
        {
        }
        internal virtual void OnViewProcessEnded(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
        }
        internal virtual void OnViewShowResult(EnumResultType iresult, ViewDataBase operateResultInfo)
        {
        }

        private void VMOperateStarted(EnumCommonRegisterOperateType operatetype, VMArg<object, bool> arg, ViewDataBase viewdata)
        {
            try
            {
                LogHelper.WriteLog(string.Format(@"VM OperateStarted:{0},{1}", operatetype, this.GetType()));
                OnViewStartOperate(operatetype, arg, viewdata);
            }
            catch (Exception ex)
            {
                // An exception in the hook is reported back to the raiser as a false ReturnObj on
                // the shared arg.
                arg.ReturnObj = false;
                LogHelper.WriteErrorLog(@"VM OperateStarted Error:{0},{1}",
                    ex.Message,
                    this.GetType());

            }
        }


        private void VMProcessEnded(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
            // BeginInvoke queues the hook on the UI thread at Normal priority and returns at once,
            // so the raising thread does not wait; the try sits inside the queued action because
            // the exception is thrown there, not here.
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    this.OnViewProcessEnded(operatetype, viewData);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteErrorLog(@"VM OperateEnded Error:{0},{1}",
                        ex.Message,
                        this.GetType());
                }
            }));
        }

        private void VMResult(EnumResultType resultType, ViewDataBase viewData)
        {
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new Action(() =>
            {
                try
                {
                    // CurrentOperate comes from viewData, so the log line names the operation the
                    // result belongs to.
                    LogHelper.WriteLog(string.Format(@"VM Result:{0},{1},{2}", viewData.CurrentOperate, resultType, this.GetType()));
                    this.OnViewShowResult(resultType, viewData);
                }
                catch (Exception ex)
                {
                    LogHelper.WriteErrorLog(@"VM Result Error:{0},{1}",
                        ex.Message,
                        this.GetType());
                }
            }));
        }
    }
}
