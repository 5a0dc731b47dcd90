/*
 * Drives a WPF payment window that shows a purchase QR code, tracks when it expires and polls the
 * order until it is paid, fails or times out. The constructor calls InitPayPageData, which decodes
 * the QR image, fills price and name and picks which payment options to show. It then starts a
 * background polling loop and a five-minute expiry timer. The loop and timer share the stop flag
 * and the current stopwatch, and DestroyTimerResource stops both. Refresh, close and return all
 * call it before acting, and a refresh then starts a new loop and timer through
 * InitPayPageDataRetry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using IxdeNia.Helpers;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using IxdeNia.Services;
using Timer = System.Timers.Timer;

namespace IxdeNia.ViewModels
{
    /// <summary>
    /// Every property setter raises change notification even when the value is unchanged, and
    /// several are written from the timer thread or the polling task rather than the UI thread.
    /// </summary>
    public class BuyProductComboPayViewModel : ContextBase
    {
        private Window _thisWin;
        /// <summary>
        /// Set by DestroyTimerResource and cleared when polling starts; the close and return
        /// commands report a payment failure only while it is still false, meaning nothing has
        /// stopped the payment yet.
        /// </summary>
        private bool _isStopFlag;
        private Timer _flushQRCodeTimer;
        /// <summary>
        /// Holds the stopwatch of the most recent polling loop; stopping it through
        /// DestroyTimerResource is what makes that loop exit.
        /// </summary>
        private Stopwatch _timeoutWatcher;
        /// <summary>
        /// Reset each time the expiry timer starts, so the success timing sent through GAPaySucTime
        /// is measured from the latest QR code, not from window creation.
        /// </summary>
        private DateTime _dateTime;
        /// <summary>
        /// Read by the polling loop on every pass; while it is empty, the loop skips the status
        /// query.
        /// </summary>
        private string _orderToken = "";
        private string _paymentMethodsText;
        private string _toBePaidPrice;
        private byte[] _imageQRCode;
        private string _buyProductName;
        private bool _isWinMaskShow;
        private bool _isQRCodeMaskShow;
        private bool _isQRCodeFlush;
        private bool _isAlipayShow;
        private bool _isWechatShow;
        private ToastType _currentModeType;

        public double _titleHeight => TSResourceResetHelper.TitleHeight;

        public CornerRadius MaskCornerRadius => TSResourceResetHelper.WinCornerRadius;
        public string PaymentMethodsText
        {
            get => _paymentMethodsText;
            set
            {
                _paymentMethodsText = value;
                OnPropertyChanged(nameof(PaymentMethodsText));
            }
        }

        public string ToBePaidPrice
        {
            get => _toBePaidPrice;
            set
            {
                _toBePaidPrice = value;
                OnPropertyChanged(nameof(ToBePaidPrice));
            }
        }

        public byte[] ImageQRCode
        {
            get => _imageQRCode;
            set
            {
                _imageQRCode = value;
                OnPropertyChanged(nameof(ImageQRCode));
            }
        }

        public string BuyProductName
        {
            get => _buyProductName;
            set
            {
                _buyProductName = value;
                OnPropertyChanged(nameof(BuyProductName));
            }
        }

        public bool IsWinMaskShow
        {
            get => _isWinMaskShow;
            set
            {
                _isWinMaskShow = value;
                OnPropertyChanged(nameof(IsWinMaskShow));
            }
        }

        public bool IsQRCodeMaskShow
        {
            get => _isQRCodeMaskShow;
            set
            {
                _isQRCodeMaskShow = value;
                OnPropertyChanged(nameof(IsQRCodeMaskShow));
            }
        }

        public bool IsQRCodeFlush
        {
            get => _isQRCodeFlush;
            set
            {
                _isQRCodeFlush = value;
                OnPropertyChanged(nameof(IsQRCodeFlush));
            }
        }


        public bool IsAlipayShow
        {
            get => _isAlipayShow;
            set
            {
                _isAlipayShow = value;
                OnPropertyChanged(nameof(IsAlipayShow));
            }
        }

        public bool IsWechatShow
        {
            get => _isWechatShow;
            set
            {
                _isWechatShow = value;
                OnPropertyChanged(nameof(IsWechatShow));
            }
        }

        public ToastType CurrentModeType
        {
            get => _currentModeType;
            set
            {
                _currentModeType = value;
                OnPropertyChanged(nameof(CurrentModeType));
            }
        }



        /// <summary>
        /// The window is kept because a successful payment closes it from the polling loop. The
        /// default payment text goes straight into the field here, and InitPayPageData may then
        /// replace it with an Alipay-only or WeChat-only text.
        /// </summary>
        public BuyProductComboPayViewModel(ShoppingCart data,List<PaymentMethod> payment, Window window)
        {
            _dateTime = DateTime.Now;
            _paymentMethodsText = Application.Current.TryFindResource("TS_PaymentMethodsText").ToString();
            _thisWin = window;
            InitPayPageData(data, payment);
        }



        /// <summary>
        /// Commands are expression-bodied, so each read builds a new RelayCommand. Timers are
        /// destroyed before closing so the polling loop ends at its next check instead of opening
        /// the order dialog later.
        /// </summary>
        public RelayCommand<Window> WinClose => new RelayCommand<Window>(window =>
        {
            if (!_isStopFlag)
            {
                GAHelpers.GAPayFailedReason("关闭");
            }
            DestroyTimerResource();
            GAHelpers.GACloseBuyDialog("Buy3");
            window.Close();
        });


        public RelayCommand WinFeedBack => new RelayCommand(() => { TSChinesePurchaseInitHelper.FeedBack(); });
        /// <summary>
        /// Sends refresh analytics, then takes the same path as RefreshPayMes.
        /// </summary>
        public RelayCommand QRCodeFlushBtn => new RelayCommand(() =>
        {
            GAHelpers.GARefreshQRCode();
            QRCodeFlushRetry();
        });
        public RelayCommand CloseToast => new RelayCommand(() => { CurrentModeType = ToastType.None; });

        public RelayCommand RefreshPayMes => new RelayCommand(() =>
        {
            AidedBase.LogProt?.Info("支付页面刷新");
            QRCodeFlushRetry();
        });
        public RelayCommand<Window> ReturnComboView => new RelayCommand<Window>(window =>
        {
            try
            {
                AidedBase.LogProt?.Info("取消支付,返回套餐页面");
                // The mask dims the window while the confirmation dialog is open; it is cleared
                // only when the user declines, since confirming closes the window.
                IsWinMaskShow = true;
                //弹出窗体
                if (!TSChinesePurchaseBaseHelper.ShowMassageDialog(window, "TS_PurchaseStatusMassage"))
                {
                    GAHelpers.GAReturnButtonClicks("Buy1Cancel");
                    IsWinMaskShow = false;
                    return;
                }

                if (!_isStopFlag)
                {
                    GAHelpers.GAPayFailedReason("关闭");
                }
                GAHelpers.GAReturnButtonClicks("Buy1");
                DestroyTimerResource();
                // The window closes before the purchase dialog reopens with an emptied
                // OldParamenter dictionary.
                window.Close();
                AidedBase.OldParamenter = new Dictionary<string, string>();
                TSChinesePurchaseBaseHelper.ShowPurchaseDialog();
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("取消购买==>运行出错", e);
            }
        });

        #region 公共函数
        public void InitPayPageData(ShoppingCart data, List<PaymentMethod> payment)
        {
            try
            {
                AidedBase.LogProt?.Info($"进入{_thisWin}初始化函数");
                _orderToken = "";
                ToBePaidPrice = data.Amount;
                BuyProductName = data.GoodsName;
                ImageQRCode = CreateQRCodeBtye(data.Body);
                _orderToken = data.Token;
                GetPaymentMethodsText(payment);
                // Type 2 turns on the Alipay option and type 1 the WeChat option; other types are
                // ignored, and both can be shown together.
                foreach (var p in payment)
                {
                    if (p.Type==2)
                    {
                        IsAlipayShow = true;
                    }

                    if (p.Type==1)
                    {
                        IsWechatShow = true;
                    }
                }

                AidedBase.LogProt?.Info("开始开启支付二维码超时线程和订单查询线程");
                // Polling starts just before the expiry timer, so the timer normally fires at five
                // minutes, before the loop reaches its own limit.
                PollingOrderInformation();
                QRCodeOverdueThread();
                AidedBase.LogProt?.Info("初始化二维码线程已开启");
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("InitPayPageData==>初始化支付页,出错。", e);
            }
        }

        /// <summary>
        /// Refresh path, called on the UI thread after the old timer and stopwatch were stopped.
        /// Payment options and their text stay as first set; only price, name, image and token are
        /// replaced before a new polling loop and expiry timer start.
        /// </summary>
        public void InitPayPageDataRetry(ShoppingCart data)
        {
            try
            {
                ToBePaidPrice = data.Amount;
                BuyProductName = data.GoodsName;
                ImageQRCode = CreateQRCodeBtye(data.Body);
                _orderToken = data.Token;
                PollingOrderInformation();
                QRCodeOverdueThread();
                AidedBase.LogProt?.Info("刷新回调数据：C213B4B444");
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("InitPayPageDataRetry==>硬件出错", e);
            }
        }

        /// <summary>
        ///     创建二维码图片，
        /// </summary>
        /// <param name="body">解析得到脚本信息的字符串</param>
        /// <returns>Base64转成byte[]的字符数组，将字符数组赋值给二维码</returns>
        private byte[] CreateQRCodeBtye(string body)
        {
            try
            {
                int location;
                byte[] bmBytes;
                if (string.IsNullOrEmpty(body))
                {
                    bmBytes = new byte[0];
                }
                else
                {
                    // Everything up to and including the first comma is dropped, so "header,QUJD"
                    // leaves "QUJD" to decode. With no comma, IndexOf gives -1, location becomes 0
                    // and the whole string is decoded.
                    location = body.IndexOf(",", StringComparison.Ordinal) + 1;
                    bmBytes = Convert.FromBase64String(body.Substring(location, body.Length - location));
                }
                return bmBytes;
            }
            catch (Exception e)
            {
                // Invalid Base64 throws FormatException, which ends here with an empty image
                // instead of reaching the caller.
                AidedBase.LogProt?.Error("CreateQRCodeBtye==>创建图片出错", e);
                return new byte[0];
            }
        }


        /// <summary>
        ///     二维码GIF是否过期线程启动函数
        /// </summary>
        private void QRCodeOverdueThread()
        {
            try
            {
                _dateTime = DateTime.Now;
                // 300000 ms is five minutes.
                _flushQRCodeTimer = new Timer
                {
                    Interval = 300000
                };
                // AutoReset is true, but the handler calls DestroyTimerResource, which stops this
                // timer after its first tick.
                _flushQRCodeTimer.AutoReset = true;
                // Runs on a thread-pool thread. An existing toast such as an order failure is
                // kept, otherwise the delay toast is shown; the mask covers the expired code and
                // the polling stopwatch is stopped with the timer.
                _flushQRCodeTimer.Elapsed += (sender, e) =>
                {
                    AidedBase.LogProt?.Info("二维码超时");
                    GAHelpers.GAPaymentTimeOut();
                    if (CurrentModeType == ToastType.None)
                    {
                        CurrentModeType = ToastType.PayDelayFeedBack;
                    }
                    IsQRCodeMaskShow = true;
                    DestroyTimerResource();
                };

                _flushQRCodeTimer.Enabled = true;
                _flushQRCodeTimer.Start();
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("QrCodeOverdueThread==>计时器运行出错", e);
            }
        }

        /// <summary>
        /// 刷新按钮触发函数
        /// </summary>
        public void QRCodeFlushRetry()
        {
            try
            {
                // Clears any toast and shows the refresh spinner; the time is captured now so
                // GAReloadQRCodeTime receives the moment of the click.
                CurrentModeType = ToastType.None;
                var time = DateTime.Now;
                IsQRCodeFlush = true;
                Task.Run(() =>
                {
                    // The request runs off the UI thread. On failure the Refresh toast replaces
                    // the spinner, and the current timer and polling are left as they are.
                    if (!BuyProductcComboServer.GetInstance(new Combo(),"","","",false)._isBuyComboSuccess)
                    {
                        CurrentModeType = ToastType.Refresh;
                        IsQRCodeFlush = false;
                        return;
                    }

                    // The swap happens on the UI thread: the old timer and stopwatch are stopped
                    // first, so the old loop exits at its next check, and the new cart from
                    // BuyProductcComboServer._shoppingCart then starts a new pair.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        GAHelpers.GAReloadQRCodeTime(time);
                        DestroyTimerResource();
                        InitPayPageDataRetry(BuyProductcComboServer._shoppingCart);
                        IsQRCodeMaskShow = false;
                        IsQRCodeFlush = false;
                    });
                });


            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("QrCodeFlushRetry==>函数运行出错", e);
            }
        }
        /// <summary>
        ///     轮询线程监听订单状态
        /// </summary>
        public void PollingOrderInformation()
        {
            try
            {
                AidedBase.LogProt?.Info("开启订单状态长查询");
                // The loop checks this local copy, while the field is overwritten by later calls
                // and DestroyTimerResource stops whichever stopwatch the field holds at that
                // moment.
                var timeoutWatcher = _timeoutWatcher = new Stopwatch();
                _timeoutWatcher.Start();
                _isStopFlag = false;
                Task.Factory.StartNew(() =>
                {
                    var orderStatus = "";

                    //每个轮询只看自己的计时器：销毁时它被停下，刷新后新开的轮询不会让旧轮询继续
                    while (timeoutWatcher.Elapsed.Minutes <= 5)
                    {
                        // Checks come every five seconds, and the stopwatch is checked again after
                        // the sleep and after each query, so a loop stopped in the meantime exits
                        // without acting.
                        Thread.Sleep(5000);
                        if (!timeoutWatcher.IsRunning) return;

                        if (string.IsNullOrEmpty(_orderToken))
                        {
                            AidedBase.LogProt?.Info("订单Token为空");
                            continue;
                        }

                        orderStatus=PayYesOrderDetailSever.GetInstance(_orderToken).StatusCode;
                        if (!timeoutWatcher.IsRunning) return;
                        // This status never counts as success; the network toast is set and the
                        // next pass is awaited.
                        if (orderStatus == "isLOADING")
                        {
                            //异常情况也不能成功
                            CurrentModeType = ToastType.InternetError;
                            continue;
                        }

                        //如果之前出现了超时，后来恢复了
                        if (CurrentModeType == ToastType.InternetError)CurrentModeType=ToastType.None;

                        // A failure is confirmed with a second query, and only two failures in a
                        // row show the failure toast and stop everything. If the second query
                        // returns isPay, control falls through to the success path below.
                        if (orderStatus == "isFailed")
                        {
                            if (!timeoutWatcher.IsRunning) return;
                            orderStatus = PayYesOrderDetailSever.GetInstance(_orderToken).StatusCode;
                            if (!timeoutWatcher.IsRunning) return;
                            if (orderStatus == "isFailed")
                            {
                                CurrentModeType = ToastType.OrderFailedFeedBack;
                                DestroyTimerResource();
                            }
                        }

                        // Success needs both isPay and non-null order information; anything else
                        // waits for the next pass.
                        if (orderStatus != "isPay" || PayYesOrderDetailSever.OrderInformation == null)
                        {
                            continue;
                        }

                        AidedBase.LogProt?.Info($"获取到订单的内容,{PayYesOrderDetailSever.OrderInformation?.CustomOid}");
                        GAHelpers.GAPaymentSuccessful();
                        var http = AidedBase.HttpComboGA;
                        GAHelpers.GAPayGoodsInfo(http);
                        // PlatformType 1 is reported as wechatpay and every other value as alipay.
                        GAHelpers.GAPaymentMethodOfSuc(PayYesOrderDetailSever.OrderInformation?.PlatformType == 1 ? "wechatpay" : "alipay");
                        GAHelpers.GAPaySucTime(_dateTime);
                        // Stopping here keeps this loop from reporting the same payment again,
                        // because it returns at its next check after the sleep.
                        DestroyTimerResource();
                        // Closing the window and opening the dialog are marshalled to the UI
                        // thread because this loop runs on a background task.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            _thisWin?.Close();
                            TSChinesePurchaseBaseHelper.ShowPayOrderInformationDialog(PayYesOrderDetailSever.OrderInformation);
                        });
                    }
                });
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Info("PollingOrderInformation==>轮询线程回调报错" + e.Message);
            }
        }

        /// <summary>
        /// 销毁所有启动线程
        /// </summary>
        public void DestroyTimerResource()
        {
            try
            {
                AidedBase.LogProt?.Info("销毁支付按钮线程");
                // Stopping the stopwatch, not setting the flag, is what ends a polling loop; the
                // flag only tells the close commands that nothing is pending.
                _isStopFlag = true;
                _flushQRCodeTimer?.Stop();
                _timeoutWatcher?.Stop();
            }
            catch (Exception e)
            {
                AidedBase.LogProt?.Error("销毁线程错误：", e);
            }
        }
        #endregion

        #region 成员方法

        public void GetPaymentMethodsText(List<PaymentMethod> payment)
        {
            // An empty list keeps the default text set in the constructor.
            if (payment.Count() < 1)
            {
                return;
            }

            bool aliPayPaymentMethod = false, wechatPayPaymentMethod = false;
            foreach (var p in payment)
            {
                if (p.Type == 2) { aliPayPaymentMethod = true; }

                if (p.Type == 1) { wechatPayPaymentMethod = true; }
            }
            // Only a single available method changes the text; when both or neither are present,
            // the current text stays.
            if (aliPayPaymentMethod && !wechatPayPaymentMethod)
            {
                PaymentMethodsText = Application.Current.TryFindResource("TS_AlipayOnlyText").ToString();
            }
            if (!aliPayPaymentMethod && wechatPayPaymentMethod)
            {
                PaymentMethodsText = Application.Current.TryFindResource("TS_WechatpayOnlyText").ToString();
            }
        }
        #endregion

        
    }
}
