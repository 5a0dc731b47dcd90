/*
 * Backs an order-detail window: the constructor copies the order and its first item into bindable
 * properties, then starts a thread that tries to register with the order's email and activation
 * code through AidedBase.RegistersPort. That thread reports its result only by setting
 * ActivationModeType, and on retry also CurrentModeType, which the view can bind to. Commands let
 * the user retry activation, copy the order as labelled text, close the window, or close it and
 * pass the email and code to the register window. The initial load and the retry both store their
 * thread in the shared activationThread field, replacing the reference before starting anew.
 */
using System;
using System.Linq;
using System.Windows;
using IxdeNia.Helpers;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using System.Threading;
using System.Threading.Tasks;

namespace IxdeNia.ViewModels {
    /// <summary>
    /// Each setter below raises OnPropertyChanged with its own name even when the value is
    /// unchanged, so bound controls refresh on every assignment, including those made from the
    /// activation threads.
    /// </summary>
    public class ActivationAndOrderDetailViewModel : ContextBase {
        /// <summary>
        /// Read-only pass-through to TSResourceResetHelper.TitleHeight; it raises no change
        /// notification, so the view sees the value present when it binds.
        /// </summary>
        public double _titleHeight { get { return TSResourceResetHelper.TitleHeight; } }
        #region 窗口刷新激活状态
        /// <summary>
        /// Holds the most recently started activation thread; the commands and
        /// ActivationRegisterLoad only drop this reference before starting or closing, never
        /// joining or waiting on the thread.
        /// </summary>
        Thread activationThread;
        #endregion
        /// <summary>
        /// Set only by the retry thread: None after success, Activation after failure.
        /// </summary>
        private ToastType _currentModeType;
        public ToastType CurrentModeType {
            get { return _currentModeType; }
            set {
                _currentModeType = value;
                OnPropertyChanged("CurrentModeType");
            }
        }
        /// <summary>
        /// On retry this moves from Loading to Succes or Failed; the initial load sets only Succes
        /// or Failed.
        /// </summary>
        private ActivationType _activationModeType;
        public ActivationType ActivationModeType {
            get { return _activationModeType; }
            set {
                _activationModeType = value;
                OnPropertyChanged("ActivationModeType");
            }
        }
        /// <summary>
        /// 点击复制获取焦点， 是否展示复制提示
        /// </summary>
        private bool _isCopySuccesMes;
        /// <summary>
        /// Set true by CopyOrderInformation and reset to false about two seconds later by a pool
        /// task.
        /// </summary>
        public bool IsCopySuccesMes {
            get { return _isCopySuccesMes; }
            set {
                _isCopySuccesMes = value;
                OnPropertyChanged("IsCopySuccesMes");
            }
        }
        /// <summary>
        /// 订单Id
        /// </summary>
        private string _customOid;
        public string CustomOid {
            get { return _customOid; }
            set {
                _customOid = value;
                OnPropertyChanged("CustomOid");
            }
        }

        /// <summary>
        /// 订单title
        /// </summary>
        private string _goodsName;
        public string GoodsName {
            get { return _goodsName; }
            set {
                _goodsName = value;
                OnPropertyChanged("GoodsName");
            }
        }

        /// <summary>
        /// 数量
        /// </summary>
        private int _quantity;
        /// <summary>
        /// Filled from the first order item, or 0 when the order has no items.
        /// </summary>
        public int Quantity {
            get { return _quantity; }
            set {
                _quantity = value;
                OnPropertyChanged("Quantity");
            }
        }

        /// <summary>
        /// 手机号
        /// </summary>
        private string _phone;
        public string Phone {
            get { return _phone; }
            set {
                _phone = value;
                OnPropertyChanged("Phone");
            }
        }
        /// <summary>
        /// 价钱
        /// </summary>
        private string _amount;
        /// <summary>
        /// Holds text built by CurrencyType, not a number.
        /// </summary>
        public string Amount {
            get { return _amount; }
            set {
                _amount = value;
                OnPropertyChanged("Amount");
            }
        }

        /// <summary>
        /// 邮箱
        /// </summary>
        private string _email;
        public string Email {
            get { return _email; }
            set {
                _email = value;
                OnPropertyChanged("Email");
            }
        }

        /// <summary>
        /// 激活码
        /// </summary>
        private string _regCode;
        /// <summary>
        /// Taken from the first order item; together with Email it forms the pair sent to
        /// IEmailAndCodeRegister.
        /// </summary>
        public string RegCode {
            get { return _regCode; }
            set {
                _regCode = value;
                OnPropertyChanged("RegCode");
            }
        }

        /// <summary>
        /// Activation starts during construction, because InitOrderDetail ends by calling
        /// ActivationRegisterLoad.
        /// </summary>
        public ActivationAndOrderDetailViewModel(OrderInformation order) {
            InitOrderDetail(order);
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public RelayCommand<Window> WinClose {
            get {
                // A new command object is built on every get of the property; p is the window to
                // close and is used without a null check.
                return new RelayCommand<Window>((p) => {
                    GAHelpers.GACloseBuyDialog("OrderDetail");

                    #region 主动退出激活线程
                    if (activationThread != null)
                        activationThread = null; //.NET 10 不支持 Thread.Abort：放弃该线程,由其自行结束
                    #endregion

                    p.Close();
                });
            }
        }
        public RelayCommand ActivationFailedRetry {
            get {
                // The worker reads the Email and RegCode properties when it runs, not when the
                // command is invoked.
                return new RelayCommand(() => {
                    try {
                        AidedBase.LogProt?.Info("天真订单详情之激活失败重试");
                        GAHelpers.GARegistAgainTimes();
                        // Captured before the thread starts, so the time passed to
                        // GAAutoRegistTime includes thread start-up and the register call.
                        var timeRetry = DateTime.Now;
                        #region 强制激活线程
                        if (activationThread != null)
                            activationThread = null;
                        #endregion

                        // Set on the calling thread before the worker starts, so the view can show
                        // the loading state at once.
                        ActivationModeType = ActivationType.Loading;
                        activationThread = new Thread(() => {
                            #region 线程激活
                            // With no register port the worker returns without touching
                            // ActivationModeType, which then stays at Loading.
                            if (AidedBase.RegistersPort == null) {
                                AidedBase.LogProt?.Info("天真订单详情之重试激活:注册接口为空");
                                return;
                            }
                            if (AidedBase.RegistersPort.IEmailAndCodeRegister(Email, RegCode)) {
                                GAHelpers.GAAutoRegistTime(timeRetry);
                                CurrentModeType = ToastType.None;
                                ActivationModeType = ActivationType.Succes;
                            } else {
                                AidedBase.LogProt?.Info("天真订单详情之-Buy购买完成之邮箱和激活码激活:Failed");
                                // Unlike the success path, failure also sets CurrentModeType to
                                // Activation.
                                CurrentModeType = ToastType.Activation;
                                ActivationModeType = ActivationType.Failed;
                            }
                            #endregion
                        });
                        activationThread.Start();
                    } catch (Exception ex) {
                        // Covers only exceptions from creating or starting the thread; an
                        // exception inside the worker lambda is not caught here.
                        GAHelpers.GAAutoRegisteFailedReason("断网");
                        AidedBase.LogProt?.Error("天真自动化注册时刻:未知", ex);
                    }
                });
            }
        }
        /// <summary>
        /// 复制订单信息
        /// </summary>
        public RelayCommand CopyOrderInformation {
            get {
                return new RelayCommand(() => {
                    try {
                        if (AidedBase.LogProt != null)
                            AidedBase.LogProt.Info("天真-复制成功前提示");
                        GAHelpers.GACopyButtonClicks();
                        // Keeps the data on the clipboard after the process exits and retries up
                        // to 3 times, 200 ms apart, if the clipboard is busy.
                        System.Windows.Forms.Clipboard.SetDataObject(CopyContent(), true, 3, 200);
                        IsCopySuccesMes = true;

                        // Sleeps on a pool thread so the UI thread is not blocked; a second click
                        // within two seconds starts another timer, and the earlier one can clear
                        // the message before the new two seconds pass.
                        Task.Run(() => {
                            Thread.Sleep(2000);
                            IsCopySuccesMes = false;
                        });
                    } catch (Exception ex) {
                        AidedBase.LogProt?.Error("天真自动化注册时刻:未知", ex);
                    }
                });
            }
        }
        /// <summary>
        /// Records the activate and close events, closes the window, then hands Email and RegCode
        /// to the register port.
        /// </summary>
        public RelayCommand<Window> JumpRegisterPage {
            get {
                return new RelayCommand<Window>((p) => {
                    GAHelpers.GAActivateClicks();
                    GAHelpers.GACloseBuyDialog("OrderDetail");
                    #region 强制激活线程
                    if (activationThread != null)
                        activationThread = null;
                    #endregion
                    // The window closes before the register port is checked, so with a null
                    // RegistersPort the command only closes the window.
                    p.Close();

                    #region 阻停至支付完成
                    var registerRunWindow = AidedBase.RegistersPort;
                    if (registerRunWindow == null)
                        return;

                    registerRunWindow.SetEmailAndCodeOnRegisterWin(Email, RegCode);
                    #endregion
                });
            }
        }

        /// <summary>
        /// 订单详情
        /// </summary>
        public void InitOrderDetail(OrderInformation order) {
            // A null order throws at the first property read, is logged here, and no activation
            // thread is started.
            try {
                AidedBase.LogProt?.Info("天真进入订单详情初始化");
                CustomOid = order.CustomOid;
                // Only the first item is used; with a null or empty Items list, GoodsName, RegCode
                // stay null, Quantity is 0 and Amount is "¥ ".
                var itemPro = order.Items?.FirstOrDefault();
                GoodsName = itemPro?.GoodsName;
                Quantity = itemPro == null ? 0 : itemPro.Quantity;
                Phone = order.Phone;
                Email = order.Email;
                RegCode = itemPro?.RegCode;
                Amount = CurrencyType(itemPro?.Currency, itemPro != null ? itemPro.Amount.ToString() : null);
                AidedBase.LogProt?.Info("天真订单详情之订单赋值");
                // Called last, so the thread captures the Email and RegCode just assigned above.
                ActivationRegisterLoad(Email, RegCode);
            } catch (Exception ex) {

                AidedBase.LogProt?.Error("天真自动化注册时刻:未知", ex);
            }
        }

        /// <summary>
        /// The type argument is not read; the amount comes first and "¥ " follows, so (null,
        /// "49.9") gives "49.9¥ " and a null amount gives "¥ ".
        /// </summary>
        public string CurrencyType(string type, string amount) {

            if (amount != null) {
                return amount + "¥ ";
            }
            return "¥ ";
        }
        /// <summary>
        /// email and code are captured as arguments, so later changes to the Email or RegCode
        /// properties do not affect this attempt.
        /// </summary>
        public void ActivationRegisterLoad(string email, string code) {
            try {
                #region 线程激活
                AidedBase.LogProt?.Info("天真订单详情之-Buy购买完成之邮箱和激活码激活");
                var time = DateTime.Now;
                if (activationThread != null)
                    activationThread = null;
                activationThread = new Thread(() => {
                    if (AidedBase.RegistersPort == null) {
                        AidedBase.LogProt?.Info("天真订单详情之激活:注册接口为空");
                        return;
                    }
                    // Only a success on this first call also runs
                    // TSChinesePurchaseInitHelper.UserRegisterSucces.
                    if (AidedBase.RegistersPort.IEmailAndCodeRegister(email, code)) {
                        GAHelpers.GAAutoRegisteResultSuc();
                        GAHelpers.GAAutoRegistTime(time);
                        TSChinesePurchaseInitHelper.UserRegisterSucces();
                        ActivationModeType = ActivationType.Succes;
                    } else if (AidedBase.RegistersPort.IEmailAndCodeRegister(email, code)) {
                        GAHelpers.GAAutoRegisteResultSuc();
                        GAHelpers.GAAutoRegistTime(time);
                        ActivationModeType = ActivationType.Succes;
                    } else {
                        GAHelpers.GAAutoRegisteFailedReason("激活码激活失败");
                        AidedBase.LogProt?.Info("订单-拿code没激活成功");
                        ActivationModeType = ActivationType.Failed;
                    }
                });
                // A thread from new Thread is a foreground thread by default, so it can keep the
                // process alive until the register calls return.
                activationThread.Start();
                #endregion
            } catch (Exception ex) {
                GAHelpers.GAAutoRegisteFailedReason("断网");
                AidedBase.LogProt?.Error("天真自动化注册时刻:未知", ex);
            }
        }
        /// <summary>
        /// Builds one "label:value" line per field, each ended by Environment.NewLine, skipping
        /// string fields that are null or empty.
        /// </summary>
        public string CopyContent() {
            var content = "";
            if (!string.IsNullOrEmpty(CustomOid)) {
                content = content + "订单号:" + CustomOid + Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(GoodsName)) {
                content = content + "商品名称:" + GoodsName + Environment.NewLine;
            }
            // Quantity.ToString() is never empty, so this line is always written, for example
            // "数量:0" for an order without items.
            if (!string.IsNullOrEmpty(Quantity.ToString())) {
                content = content + "数量:" + Quantity.ToString() + Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(Phone)) {
                content = content + "手机号:" + Phone + Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(Amount)) {
                content = content + "订单金额:" + Amount + Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(Email)) {
                content = content + "邮箱:" + Email + Environment.NewLine;
            }
            if (!string.IsNullOrEmpty(RegCode)) {
                content = content + "激活码:" + RegCode + Environment.NewLine;
            }
            // Because the quantity line is always present, the result is never an empty string.
            return content;
        }
    }
}
