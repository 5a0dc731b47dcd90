/*
 * Runs view model operations and reports their progress through three static delegates declared on
 * the non-generic base, so every derived view model shares the same start, end and result
 * handlers. A synchronous run calls OnVMProcessStarted, then the work, then OnVMProcessComplete,
 * and stores the final code in ViewData. MultiThreadRun runs that same sequence on a background
 * task. RunSingleStepMethod runs it inside SingleThreadRun, which refuses to start while
 * ViewData.IsRunning is set and then reports through VMActionResult. StopInTask sets
 * ViewData.IsStopping; SingleThreadRun and OnVMNeedStop turn that flag into the code 200001.
 */
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.Models;
using System;
using System.Threading.Tasks;

namespace CommonRegister.ViewModels {
    /// <summary>
    /// 注册流程ViewModel基类
    /// </summary>
    internal class RegisterViewModelBase {
        #region 事件
        /// <summary>
        /// 操作开始事件（带参数）
        /// </summary>
        public static Action<EnumCommonRegisterOperateType, VMArg<object, bool>,ViewDataBase> VMActionProcessStartedWithArg { get; set; }

        /// <summary>
        /// 操作结束
        /// </summary>
        public static Action<EnumCommonRegisterOperateType, ViewDataBase> VMActionProcessEnded { get; set; }

        /// <summary>
        /// ViewModel返回数据
        /// </summary>
        public static Action<EnumResultType, ViewDataBase> VMActionResult { get; set; }


        #endregion
    }

    /// <summary>
    /// ViewModel泛型基类
    /// </summary>
    /// <typeparam name="T">ViewModel传递的数据类型</typeparam>
    internal class RegisterViewModelBase<T> : RegisterViewModelBase where T : ViewDataBase, new() {
        /// <summary>
        /// ViewModel传递的数据
        /// </summary>
        public T ViewData { get; protected set; } = new T();
        /// <summary>
        /// 操作开始
        /// </summary>
        /// <returns>0，操作成功；其他，失败，参考<see cref="ResultCode"/>中的定义</returns>
        protected int OnVMProcessStarted(EnumCommonRegisterOperateType operateType, object arg = null) {
            // CurrentOperate is set before the start handler runs, so the handler can see which
            // operation is starting.
            ViewData.CurrentOperate = operateType;
            LogHelper.WriteLog($"{operateType}（During）--{GetType()}");
            // ReturnObj starts true, so the operation goes ahead when no handler is attached or
            // the handler leaves it alone; a handler that sets it to false makes this method
            // return 200005.
            var argObj = new VMArg<object, bool> (arg)
            {
                ReturnObj = true
            };
            VMActionProcessStartedWithArg?.Invoke(operateType,argObj, ViewData);
            return argObj.ReturnObj ? 0 : 200005;
        }

        /// <summary>
        /// 操作结束
        /// </summary>
        /// <param name="operateType">操作类型</param>
        /// <param name="res">操作结果</param>
        protected void OnVMProcessComplete(EnumCommonRegisterOperateType operateType, int res) {
            // ResultValue is written before the end handler is invoked, so the handler reads this
            // run's result from ViewData.
            ViewData.ResultValue = res;
            LogHelper.WriteLog($"{operateType}（After）--{res}--{ViewData.ResultType}--{GetType()}");
            VMActionProcessEnded?.Invoke(operateType, ViewData);
        }
        /// <summary>
        /// 返回结果
        /// </summary>
        protected virtual void OnVMReturnResult() =>
            VMActionResult?.Invoke(ViewData.ResultType, ViewData);

        /// <summary>
        /// 是否要中断操作
        /// </summary>
        protected bool OnVMNeedStop() {
            // Work functions call this between steps: a pending stop replaces ResultValue with
            // 200001, and any non-zero ResultValue, including one from an earlier failure, returns
            // true.
            if (ViewData.IsStopping) {
                ViewData.ResultValue = 200001;
            }
            return ViewData.ResultValue != 0;
        }

        #region 任务执行
        /// <summary>
        /// 同步运行操作流程（例如点击登录按钮这样的同步操作）
        /// </summary>
        /// <param name="oper">操作名称</param>
        /// <param name="func">要运行的方法</param>
        /// <returns>0，操作成功；其他，失败，参考<see cref="ResultCode"/>中的定义</returns>
        protected int SyncRunWithEvents(EnumCommonRegisterOperateType oper, Func<int> func, object arg = null,bool isMultiThread = false) {
            // When the start handler vetoes, func is skipped and 200005 goes to
            // OnVMProcessComplete. An exception from the handler or from func becomes 200003. The
            // end event is raised in every case, so each start event gets a matching end event.
            int res = 0;
            try {
                res = OnVMProcessStarted(oper, arg);
                if (res == 0) {
                    // If start succeeds but func is null, the result stays 0 and the operation
                    // counts as successful.
                    if(func != null) {
                        res = func();
                    }
                }
            }
            catch (Exception ex) {
                LogHelper.WriteErrorLog($"{oper}:{ex.Message}--{GetType()}");
                res = 200003;
            }
            OnVMProcessComplete(oper, res);
            return res;
        }

        /// <summary>
        /// 单线程执行，没过程事件，没结束事件（例如点击【发送邮件】这样不需要响应最终结果的操作）
        /// </summary>
        /// <param name="func">要运行的方法</param>
        private void SingleThreadRun(Func<int> func) {
            // A call made while a run is active is only logged; it gets no result event.
            if (ViewData.IsRunning) {
                LogHelper.WriteLog("正在运行中，不能执行:" + func.Method.Name + "--" + GetType().Name + "--");
                return;
            }
            ViewData.IsRunning = true;
            Task.Factory.StartNew(() => {
                int res = 0;
                // The stop flag and result are reset at the start of each run, so leftovers from a
                // previous run cannot end this one early.
                ViewData.IsStopping = false;
                ViewData.ResultValue = 0;
                try {
                    res = func();
                }
                catch (Exception ex) {
                    LogHelper.WriteErrorLog($"执行单线程过程中{func.Method.Name}出错。" + ex.Message + "---" + GetType().Name);
                    res = 200003;
                }
                // IsRunning is cleared before the result is reported, so a VMActionResult handler
                // can start the next run.
                ViewData.IsRunning = false;
                // A stop request overrides whatever the work returned: if func returns 0 but
                // StopInTask(act, true) ran during it, the reported result is 200001.
                if (ViewData.IsStopping) {
                    res = 200001;
                }
                ViewData.IsStopping = false;
                ViewData.ResultValue = res;
                OnVMReturnResult();
            });
        }
        /// <summary>
        /// 另启线程执行UI动作流程
        /// </summary>
        /// <param name="oper">操作名称</param>
        /// <param name="func">要运行的方法</param>
        protected void MultiThreadRun(EnumCommonRegisterOperateType oper, Func<int> func, object arg = null) =>
             Task.Factory.StartNew(() => this.SyncRunWithEvents(oper,func,arg,true));
        /// <summary>
        /// 另启线程执行单步动作，没过程事件，没结束事件
        /// </summary>
        /// <param name="operateType">操作类型</param>
        /// <param name="method">要运行的方法</param>
        protected void RunSingleStepMethod(EnumCommonRegisterOperateType operateType, Func<int> method) =>
            SingleThreadRun(() => this.SyncRunWithEvents(operateType,() => method()));
        #endregion
        #region 中断任务
        /// <summary>
        /// 另启线程中断任务
        /// </summary>
        /// <param name="act">自定义中断产品服务器的动作</param>
        protected void StopInTask(Action act,bool isShowCancel) {
            // With isShowCancel false, act still runs but IsStopping stays unset, so the run's own
            // result is reported instead of 200001.
            if (isShowCancel) {
                ViewData.IsStopping = true;
            }
            // act runs on its own task and any exception it throws is swallowed, so a failed stop
            // action produces no log entry and no result.
            Task.Factory.StartNew(() => {
                try {
                    act?.Invoke();
                }
                catch {
                }
            });
        }
        #endregion
    }
}
