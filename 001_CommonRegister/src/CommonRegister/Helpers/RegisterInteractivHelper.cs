/*
 * Keeps one shared instance that listens to the static view-model events and reacts when a
 * register operation finishes. Each finished logon is reported to analytics, and some failures
 * show a "log on again" prompt. Both finish handlers are attached to the same event. They run in
 * the order they were added: the analytics report first, then the prompt check. The start and
 * result handlers are attached but do nothing.
 */
using System;
using CommonRegister.Enums;
using CommonRegister.Helpers;
using CommonRegister.Models;
using CommonRegister.ViewModels;
using Newtonsoft.Json;
using System.Windows;
using CommonRegister.Views.ViewControls;
using CommonRegister;
using CommonRegister.HelpersInternal;
using System.Windows.Threading;
using System.Windows.Controls;
using System.Reflection;

namespace CommonRegister.Helpers
{
    internal class RegisterInteractivHelper
    {

        #region 单件

        private static RegisterInteractivHelper _instance;
        public static RegisterInteractivHelper Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// The static constructor builds the instance once, on first use of the type. Its
        /// constructor attaches the handlers, so touching Instance is what wires up the events.
        /// </summary>
        static RegisterInteractivHelper()
        {
            _instance = new RegisterInteractivHelper();
        }

        protected RegisterInteractivHelper()
        {
            InitViewModelEvents();
        }

        #endregion

        protected void InitViewModelEvents()
        {
            // An exception from any += is swallowed, so the handlers after it stay unattached and
            // nothing reports this.
            try
            {
                RegisterViewModelBase.VMActionProcessStartedWithArg += FunStarted;
                RegisterViewModelBase.VMActionProcessEnded += OnVMActionProcessEndedForGA;

                RegisterViewModelBase.VMActionProcessEnded += OnVMActionProcessEndedForTipsAtUnloginSucces;
                RegisterViewModelBase.VMActionResult += FunResult;
            }
            catch { }
        }

        #region 左键登陆流程

        //左键开始登陆
        protected void FunStarted(EnumCommonRegisterOperateType type,VMArg<object,bool> args, ViewDataBase viewData)
        {
          
        }

        //左键登陆结束，上报GA数据
        [Obfuscation(Feature = "renaming", ApplyToMembers = false, Exclude = true)]
        protected void OnVMActionProcessEndedForGA(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
            // Only foreground and background logons are reported; every other operation type
            // returns without sending anything.
            if (operatetype != EnumCommonRegisterOperateType.LogOn && operatetype != EnumCommonRegisterOperateType.LogOnBackground)
                return;
            // A successful activation sends one success event. Any other result sends the general
            // not-succeeded event and then exactly one detail event from the switch, so a failure
            // makes two calls.
            if (viewData.ResultType == EnumResultType.Actived)
            {
                CommonUrlAction.OnGACollect("01-注册页面", "登录", "查看格式化版权码-成功");
                return;
            }
            CommonUrlAction.OnGACollect("01-注册页面", "登录", "查看格式化版权码-未成功");
            switch (viewData.ResultType)
            {
                case EnumResultType.VertifyCodeError:
                    CommonUrlAction.OnGACollect("01-注册页面", "功能", "查看格式化版权码-验证码错误");
                    return;
                case EnumResultType.VertifyFailed:
                // These three results share the same blacklist event.
                case EnumResultType.BlackList:
                case EnumResultType.AccountBlackList:
                    CommonUrlAction.OnGACollect("01-注册页面", "功能", "查看格式化版权码-账号黑名单");
                    return;
                case EnumResultType.Expired:
                    CommonUrlAction.OnGACollect("01-注册页面", "功能", "查看格式化版权码-授权过期");
                    return;
                case EnumResultType.EmailError:
                    CommonUrlAction.OnGACollect("01-注册页面", "功能", "查看格式化版权码-邮箱错误");
                    return;
                case EnumResultType.PCLimited:
                    CommonUrlAction.OnGACollect("01-注册页面", "功能", "查看格式化版权码-机器数量限制");
                    return;
                case EnumResultType.Cracked:
                    CommonUrlAction.OnGACollect("01-注册页面", "功能", "查看格式化版权码-已破解");
                    return;
                case EnumResultType.NetworkError:
                    CommonUrlAction.OnGACollect("01-注册页面", "功能", "查看格式化版权码-网络异常");
                    return;
                // These named results fall through with default into the generic failure event.
                case EnumResultType.NotLegal:
                case EnumResultType.StatusError:
                case EnumResultType.NotRegister:
                case EnumResultType.DeviceLimited:
                default:
                    CommonUrlAction.OnGACollect("01-注册页面", "功能", "查看格式化版权码-失败");
                    return;
            }
        }

        //左键登陆失败，弹框提示
        [Obfuscation(Feature = "renaming", ApplyToMembers = false, Exclude = true)]
        protected void OnVMActionProcessEndedForTipsAtUnloginSucces(EnumCommonRegisterOperateType operatetype, ViewDataBase viewData)
        {
            // A successful activation never prompts.
            if (viewData.ResultType == EnumResultType.Actived)
                return;

            bool needTips = false;
            // A permissions request prompts only on a blacklist result. It also clears the logon
            // view model's cached user info. A foreground LogOn matches neither branch, so it
            // never prompts here.
            if (operatetype == EnumCommonRegisterOperateType.GetPermissions)
            {
                if (viewData.ResultType == EnumResultType.BlackList || viewData.ResultType == EnumResultType.AccountBlackList)
                {
                    needTips = true;
                    NewRegisterBuyHelper.LogonViewModel.ViewData.UserInfo = null;
                }
            }
            else if (operatetype == EnumCommonRegisterOperateType.LogOnBackground)
            {
                // A background logon prompts for every non-activated result, unless the process
                // runs as a toolkit sub program.
                if (!ToolKitSupport.IsToolkitSubProgram)
                    needTips = true;
            }

            if (!needTips)
                return;

            // If a MessageBoxView is already open, no second dialog is shown; ResultValue is set
            // to 0 instead.
            if (DialogHelper.IsShowing(typeof(MessageBoxView)))
            {
                viewData.ResultValue = 0;
                return;
            }

            // Without a current WPF Application there is no dispatcher, so the prompt is skipped.
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null)
                return;
            // Invoke runs the dialog code on the UI thread and waits for it, so the thread raising
            // the event is held until the delegate returns.
            dispatcher.Invoke(new Action(() =>
            {
                var messageBox = new MessageBoxView(ViewHelper.GetResource("Tips_Title"), ViewHelper.GetResource("Tips_LogonAgain"), "");
                DialogHelper.ShowSingtonDialog(messageBox, 422d, "", null);
                CommonUrlAction.OnGACollect("02-登录提示弹框", "弹出", "");
                // Only an explicit true result records the confirm click and reopens the logon
                // view; false or null ends here.
                if (messageBox.DialogResult == true)
                {
                    CommonUrlAction.OnGACollect("02-登录提示弹框", "点击确定", "");
                    NewRegisterBuyHelper.ShowLogonView();
                }
            }));
        }

        #endregion 左键登陆流程

        //保留
        protected void FunResult(EnumResultType type, ViewDataBase viewData)
        {
        }




    }
}
