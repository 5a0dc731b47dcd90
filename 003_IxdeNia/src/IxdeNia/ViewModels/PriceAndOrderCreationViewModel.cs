/*
 * Drives a WPF purchase dialog: it loads product combos on a background task, pages through them
 * three at a time by animating a margin, validates a phone number, a phone verification code and
 * an optional discount code, and submits the order. Product loading, the page animation, the code
 * request and the buy request run on thread-pool tasks, and changes to bound collections and
 * window actions go through the application dispatcher. State kept beyond this object lives in
 * AidedBase: the last phone and discount values, term acceptance, layout choice, and the flag that
 * a code was requested, which submission checks. A code request starts a 60-second countdown
 * timer; DestroyResource stops it, and the close path, a failed code request and a successful
 * purchase call DestroyResource. Server outcomes are read from the returned service instance and
 * from static status-code and message fields on the service classes.
 */
namespace IxdeNia.ViewModels
{
    #region References

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using IxdeNia.Helpers;
    using IxdeNia.Helpers.Context;
    using IxdeNia.Models;
    using IxdeNia.Services;
    using Timer = System.Timers.Timer;

    #endregion

    /// <summary>
    ///     视图操作类/选购软件/兑换码和价格信息
    /// </summary>
    public class PriceAndOrderCreationViewModel : ContextBase
    {
        #region Fields
        /// <summary>
        /// 请求状态定时器
        /// </summary>
        private Timer _timer;

        /// <summary>
        ///     用于取消异步请求
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// 第一次点击商品切换按钮
        /// </summary>
        private bool _isFristPage;

        /// <summary>
        /// Gate for page-number selection: _orderPageChole ignores requests while it is false, and
        /// the arrow handlers clear it only while they call LeftPageChoose or RightPageChoose.
        /// </summary>
        private bool _isSelectedPage;

        /// <summary>
        /// 每滚动一次，图片滚动的距离
        /// </summary>
        private readonly int _marginNumber;

        /// <summary>
        /// 商品列表长度
        /// </summary>
        private int _productListLenght;

        /// <summary>
        /// 最大页数
        /// </summary>
        private int _maxPage;

        /// <summary>
        /// 当前页面，默认第一页
        /// </summary>
        private int _currentPage;

        /// <summary>
        /// 商品条款是否接受
        /// </summary>
        private bool _isAcceptTerms;

        /// <summary>
        /// 是备用布局还是默认布局
        /// </summary>
        private bool _isComboCheckedType;

        /// <summary>
        /// 商品滚动状态显示
        /// </summary>
        private ToastType _currentModeType;

        /// <summary>
        ///     手机格式验证失败提示信息
        /// </summary>
        private string _phoneErrorMes;

        /// <summary>
        ///     手机格式验证结果
        /// </summary>
        private bool _isPhoneTrue;

        /// <summary>
        ///     手机验证码是否发送成功
        /// </summary>
        private bool _isVerifyCodeSuccess;

        /// <summary>
        ///     手机验证码发送按钮
        /// </summary>
        private bool _isVerifyCodeBtn;

        /// <summary>
        ///     手机验证码发倒计时
        /// </summary>
        private int _isVerifyCodeTime;

        /// <summary>
        ///     手机验证码格式验证提示信息
        /// </summary>
        private string _verifyCodeErrorMes;

        /// <summary>
        ///     兑换码
        /// </summary>
        private bool _isRebateCode;

        /// <summary>
        ///     提交数据返回异常时错误信息
        /// </summary>
        private string _submitErrorMes;

        /// <summary>
        ///     提交数据返回是否异常
        /// </summary>
        private bool _isSubmitError;

        /// <summary>
        ///     兑换码是否合法
        /// </summary>
        private bool _isDiscountCodeError;

        /// <summary>
        ///     提交后服务器返回状态
        /// </summary>
        private bool _isSubmitIoc;

        /// <summary>
        ///     展示报价数据请求数据是否成功
        /// </summary>
        private bool _isWinMaskShow;


        /// <summary>
        ///     商品图片移动偏移量
        /// </summary>
        private Thickness _currentMargin;

        /// <summary>
        ///     当前选中页面
        /// </summary>
        private int _currentListPage;

        /// <summary>
        ///     设置左右切换按钮是否是激活状态
        /// </summary>
        private bool _listPageBtnIsEnabled;

        /// <summary>
        ///     是否激活左切换按钮
        /// </summary>
        private bool _isLeftSwitch;

        /// <summary>
        ///     是否激活右切换按钮
        /// </summary>
        private bool _isRightSwitch;

        /// <summary>
        ///     是否激活获取验证码
        /// </summary>
        private bool _isEnabledVerifyCode;

        /// <summary>
        ///     是否激活提交按钮
        /// </summary>
        private bool _isEnabledSubmitBtn;

        /// <summary>
        /// 是否激活提交按钮(设置按钮是否被激活)
        /// </summary>
        private bool _isSubmitBtnIsEnabled;

        /// <summary>
        ///     商品页面切换按钮
        /// </summary>
        private ThreadSafeCollection<int> _productPageNum;

        /// <summary>
        ///     商品数据列表
        /// </summary>
        private ThreadSafeCollection<Combo> _getProductCombos;

        /// <summary>
        ///     加载状态
        /// </summary>
        private bool _isProductCombosDefault;

        /// <summary>
        ///     手机
        /// </summary>
        private string _userPhoneStr;

        /// <summary>
        ///     验证码
        /// </summary>
        private string _phoneVerifyCode;

        /// <summary>
        ///     兑换码
        /// </summary>
        private string _discountCode;



        #endregion

        /// <summary>
        ///     构造：初始化集合与状态，并加载商品
        /// </summary>
        public PriceAndOrderCreationViewModel()
        {
            // Both collections exist before InitProduct runs, because its background task appends
            // to them through the dispatcher.
            _productPageNum = new ThreadSafeCollection<int>();
            _getProductCombos = new ThreadSafeCollection<Combo>();
            // Width in pixels of one product card's shift; every scroll distance is a card count
            // times this value, so a full page of 3 cards is 780.
            _marginNumber = 260;
            // Pages are 1-based here, while CurrentListPage holds the same position 0-based for
            // the page indicator.
            _currentPage = 1;
            // Buttons start enabled and the loading placeholder shown; IsEnabledSubmitBtn stays
            // false until InitProduct has loaded combos.
            _isEnabledVerifyCode = true;
            _isSubmitBtnIsEnabled = true;
            _listPageBtnIsEnabled = true;
            _isProductCombosDefault = true;
            // Terms acceptance and layout choice are read from AidedBase rather than defaulted.
            _isAcceptTerms = AidedBase.AcceptTerms;
            _isComboCheckedType = AidedBase.ComboIsCheckedType;
            // OldPhone and OldDiscount are written by SubmitBuyInformation; a null value becomes
            // an empty string so validation and RemovePhone86 always receive a string.
            _userPhoneStr = AidedBase.OldPhone ?? "";
            _phoneVerifyCode = "";
            _discountCode = AidedBase.OldDiscount ?? "";
            // Loading starts at construction, so the view binds to collections that fill in
            // afterwards.
            InitProduct();
        }

        /// <summary>
        /// Read from TSResourceResetHelper on every access; nothing is cached.
        /// </summary>
        public double _titleHeight => TSResourceResetHelper.TitleHeight;

        /// <summary>
        ///     控制订单确认窗体圆角
        /// </summary>
        public int OrderCornerRadius => 5;

        /// <summary>
        ///     控制商品图片窗体圆角
        /// </summary>
        public CornerRadius ImageCornerRadius =>
            new CornerRadius(TSResourceResetHelper.WinCornerRadius.TopLeft, 0, 0, TSResourceResetHelper.WinCornerRadius.BottomRight);

        /// <summary>
        ///     控制遮罩器窗体圆角
        /// </summary>
        public CornerRadius MaskCornerRadius => TSResourceResetHelper.WinCornerRadius;

        /// <summary>
        ///     控制后台返回测试地址服务器标志字样
        /// </summary>
        public bool IsTestShowText => AidedBase.ApiIsTest;

        /// <summary>
        ///     判断产品是否为空
        /// </summary>
        public bool ImageControl => TSResourceResetHelper.OrderPriceWinBanner != null;


        #region 是否接受条款

        /// <summary>
        /// Every assignment, even one repeating the current value, reports a select or deselect
        /// event through GAHelpers before storing it; SubmitBuyInformation sets it true when the
        /// terms dialog is confirmed.
        /// </summary>
        public bool IsAcceptTerms
        {
            get => _isAcceptTerms;
            set
            {
                if (value)
                {
                    GAHelpers.GASelectPrivacy();
                }
                else
                {
                    GAHelpers.GADeselectPrivacy();
                }
                _isAcceptTerms = value;
                OnPropertyChanged("IsAcceptTerms");
            }
        }

        #endregion




        #region 组合商品类型选择

        public bool IsComboCheckedType
        {
            get => _isComboCheckedType;
            set
            {
                _isComboCheckedType = value;
                OnPropertyChanged("IsComboCheckedType");
            }
        }

        #endregion

        #region 当前滚动状态

        /// <summary>
        /// State of the loading overlay: InitProduct moves it from Loading to None, or to Refresh
        /// when no combos come back, and both request paths set Networkerror for one server status
        /// code.
        /// </summary>
        public ToastType CurrentModeType
        {
            get => _currentModeType;
            set
            {
                this._currentModeType = value;
                OnPropertyChanged("CurrentModeType");
            }
        }

        #endregion

        #region 手机号格式错误提示

        public string PhoneErrorMes
        {
            get => _phoneErrorMes;
            set
            {
                _phoneErrorMes = value;
                OnPropertyChanged("PhoneErrorMes");
            }
        }

        #endregion

        #region 当前ip手机格式判断

        public bool IsPhoneTrue
        {
            get => _isPhoneTrue;
            set
            {
                _isPhoneTrue = value;
                OnPropertyChanged("IsPhoneTrue");
            }
        }

        #endregion

        #region 验证码是否发送成功

        /// <summary>
        /// Paired with VerifyCodeErrorMes: IsVerifyCodeRules, SubmitVerifyCodeRules and failed
        /// requests set it false when they set a message, and FetchPhoneVerifyCode resets it to
        /// true before each request.
        /// </summary>
        public bool IsVerifyCodeSuccess
        {
            get => _isVerifyCodeSuccess;
            set
            {
                _isVerifyCodeSuccess = value;
                OnPropertyChanged("IsVerifyCodeSuccess");
            }
        }

        #endregion

        #region 验证码发送按钮显示时间

        /// <summary>
        /// True while the countdown runs; _timer_Elapsed clears it when IsVerifyCodeTime reaches 0,
        /// and a failed code request clears it at once.
        /// </summary>
        public bool IsVerifyCodeBtn
        {
            get => _isVerifyCodeBtn;
            set
            {
                _isVerifyCodeBtn = value;
                OnPropertyChanged("IsVerifyCodeBtn");
            }
        }

        #endregion

        #region 验证码发送倒计时

        /// <summary>
        /// Seconds left, set to 60 per request and decremented once a second by _timer_Elapsed on
        /// the timer's thread.
        /// </summary>
        public int IsVerifyCodeTime
        {
            get => _isVerifyCodeTime;
            set
            {
                _isVerifyCodeTime = value;
                OnPropertyChanged("IsVerifyCodeTime");
            }
        }

        #endregion

        #region 验证码格式提示错误错误类型

        public string VerifyCodeErrorMes
        {
            get => _verifyCodeErrorMes;
            set
            {
                _verifyCodeErrorMes = value;
                OnPropertyChanged("VerifyCodeErrorMes");
            }
        }

        #endregion

        #region 是否包含兑换码

        /// <summary>
        /// In this class only showRebateCode sets it, and only to true.
        /// </summary>
        public bool IsRebateCode
        {
            get => _isRebateCode;
            set
            {
                _isRebateCode = value;
                OnPropertyChanged("IsRebateCode");
            }
        }

        #endregion

        #region 提交信息操作时返回失败提示

        public string SubmitErrorMes
        {
            get => _submitErrorMes;
            set
            {
                _submitErrorMes = value;
                OnPropertyChanged("SubmitErrorMes");
            }
        }

        #endregion

        #region 提交信息操作时返回码是否为ioc状态

        /// <summary>
        /// Shared by discount-code validation and submission failures: IsDiscountCodeRules sets and
        /// clears it, SubmitBuyInformation clears it at the start of each attempt, and focusing the
        /// discount box clears it.
        /// </summary>
        public bool IsSubmitError
        {
            get => _isSubmitError;
            set
            {
                _isSubmitError = value;
                OnPropertyChanged("IsSubmitError");
            }
        }

        #endregion

        #region 兑换码错误提示

        public bool IsDiscountCodeError
        {
            get => _isDiscountCodeError;
            set
            {
                _isDiscountCodeError = value;
                OnPropertyChanged("IsDiscountCodeError");
            }
        }

        #endregion

        #region 提交后服务器返回ioc报价表输出状态判断

        /// <summary>
        /// True from the moment a buy request is sent until a failure reply is handled; a
        /// successful purchase closes the window instead of clearing it.
        /// </summary>
        public bool IsSubmitIoc
        {
            get => _isSubmitIoc;
            set
            {
                _isSubmitIoc = value;
                OnPropertyChanged("IsSubmitIoc");
            }
        }

        #endregion

        #region 展示报价表遮罩器显示

        /// <summary>
        /// Set only around the terms confirmation dialog in SubmitBuyInformation and cleared again
        /// whichever way that dialog returns.
        /// </summary>
        public bool IsWinMaskShow
        {
            get => _isWinMaskShow;
            set
            {
                _isWinMaskShow = value;
                OnPropertyChanged("IsWinMaskShow");
            }
        }

        #endregion

        #region 选择商品标识

        /// <summary>
        ///     商品滚动偏移量
        /// </summary>
        public Thickness CurrentMargin
        {
            // Left offset of the product strip; only Left ever changes, starting at 0 and going
            // negative as later pages are shown.
            get => _currentMargin;
            set
            {
                _currentMargin = value;
                OnPropertyChanged("CurrentMargin");
            }
        }

        /// <summary>
        ///     当前选择页面
        /// </summary>
        public int CurrentListPage
        {
            get => _currentListPage;
            set
            {
                _currentListPage = value;
                OnPropertyChanged("CurrentListPage");
            }
        }

        /// <summary>
        ///     禁用商品切换按钮
        /// </summary>
        public bool ListPageBtnIsEnabled
        {
            // Cleared when a scroll starts and set again at the end of its animation task, so
            // bound page buttons are disabled for the roughly 240 ms animation.
            get => _listPageBtnIsEnabled;
            set
            {
                _listPageBtnIsEnabled = value;
                OnPropertyChanged("ListPageBtnIsEnabled");
            }
        }

        /// <summary>
        ///     商品左切换按钮
        /// </summary>
        public bool IsLeftSwitch
        {
            get => _isLeftSwitch;
            set
            {
                _isLeftSwitch = value;
                OnPropertyChanged("IsLeftSwitch");
            }
        }

        /// <summary>
        ///     商品右切换按钮
        /// </summary>
        public bool IsRightSwitch
        {
            get => _isRightSwitch;
            set
            {
                _isRightSwitch = value;
                OnPropertyChanged("IsRightSwitch");
            }
        }

        /// <summary>
        ///     获取验证码按钮状态
        /// </summary>
        public bool IsEnabledVerifyCode
        {
            // Disabled once phone validation passes and a request starts; either outcome of the
            // request enables it again, even while the countdown keeps running after a success.
            get => _isEnabledVerifyCode;
            set
            {
                _isEnabledVerifyCode = value;
                OnPropertyChanged("IsEnabledVerifyCode");
            }
        }

        /// <summary>
        ///     购买按钮
        /// </summary>
        public bool IsEnabledSubmitBtn
        {
            // Becomes true only after InitProduct has added the loaded combos.
            get => _isEnabledSubmitBtn;
            set
            {
                _isEnabledSubmitBtn = value;
                OnPropertyChanged("IsEnabledSubmitBtn");
            }
        }

        /// <summary>
        /// Re-entry guard for SubmitBuyInformation, which does nothing while it is false and clears
        /// it for the duration of an attempt.
        /// </summary>
        public bool IsSubmitBtnIsEnabled
        {
            get => _isSubmitBtnIsEnabled;
            set
            {
                _isSubmitBtnIsEnabled = value;
                OnPropertyChanged("IsSubmitBtnIsEnabled");
            }
        }

        #endregion

        #region 绑定数据获取

        /// <summary>
        ///     商品页面切换按钮
        /// </summary>
        public ThreadSafeCollection<int> ProductPageNum
        {
            // Holds the page numbers 1 to N, appended one at a time by InitProduct on the UI
            // thread.
            get => _productPageNum;
            set
            {
                _productPageNum = value;
                OnPropertyChanged("ProductPageNum");
            }
        }

        /// <summary>
        ///     商品数据列表
        /// </summary>
        public ThreadSafeCollection<Combo> GetProductCombos
        {
            get => _getProductCombos;
            set
            {
                _getProductCombos = value;
                OnPropertyChanged("GetProductCombos");
            }
        }

        /// <summary>
        ///     加载状态
        /// </summary>
        public bool IsProductCombosDefault
        {
            get => _isProductCombosDefault;
            set
            {
                _isProductCombosDefault = value;
                OnPropertyChanged("IsProductCombosDefault");
            }
        }

        #endregion

        #region 文本框数据验证

        /// <summary>
        ///     手机
        /// </summary>
        public string UserPhoneStr
        {
            get => _userPhoneStr;
            set
            {
                // Trimmed on every set so validators and RemovePhone86 never see surrounding
                // spaces; the code and discount properties do the same.
                _userPhoneStr = value.Trim();
                OnPropertyChanged("UserPhoneStr");
            }
        }

        /// <summary>
        ///     验证码
        /// </summary>
        public string PhoneVerifyCode
        {
            get => _phoneVerifyCode;
            set
            {
                _phoneVerifyCode = value.Trim();
                OnPropertyChanged("PhoneVerifyCode");
            }
        }

        /// <summary>
        ///     兑换码
        /// </summary>
        public string DiscountCode
        {
            get => _discountCode;
            set
            {
                _discountCode = value.Trim();
                OnPropertyChanged("DiscountCode");
            }
        }

        #endregion

        #region 业务逻辑处理

        /// <summary>
        ///     关闭窗体事件(关闭按钮)
        /// </summary>
        public RelayCommand<Window> WinClose
        {
            get
            {
                // Each read builds a new RelayCommand around the same private handler; the
                // commands themselves carry no state.
                return new RelayCommand<Window>(windowClose);
            }
        }

        /// <summary>
        ///     兑换码按钮事件
        /// </summary>
        public RelayCommand ShowRebateCode
        {
            get
            {
                return new RelayCommand(showRebateCode);
            }

        }

        /// <summary>
        ///     左滚动事件
        /// </summary>
        public RelayCommand OrderPageChooseLeft
        {
            get
            {
                return new RelayCommand(_orderPageCholeLeft);
            }
        }

        /// <summary>
        ///     右滚
        ///     动事件
        /// </summary>
        public RelayCommand OrderPageChooseRight
        {
            get
            {
                return new RelayCommand(_orderPageCholeRight);
            }
        }

        /// <summary>
        ///     商品切换事件
        /// </summary>
        public RelayCommand<int> OrderPageChoose
        {
            get
            {
                return new RelayCommand<int>(_orderPageChole);
            }
        }

        /// <summary>
        ///     信息查询失败刷新当前信息
        /// </summary>
        public RelayCommand RefreshProductMes
        {
            get
            {
                return new RelayCommand(refreshProductMes);
            }
        }

        /// <summary>
        ///     网络请求失败后跳转到网页购买事件
        /// </summary>
        public RelayCommand NetworkerrorProductGoToBug
        {
            get
            {
                // Reports the click and logs before handing off to
                // TSChinesePurchaseInitHelper.JumpWebBuy.
                return new RelayCommand(() =>
                {
                    GAHelpers.GAWebSiteUrlClicksFromToast();
                    AidedBase.LogProt?.Info("PriceView jump to web purchase", new object[0]);
                    TSChinesePurchaseInitHelper.JumpWebBuy();
                });
            }
        }

        /// <summary>
        ///     鼠标左点击选择文本框
        /// </summary>
        public RelayCommand<TextBox> MouseLeftBut
        {
            get
            {
                return new RelayCommand<TextBox>((p) =>
                {
                    // Keyboard focus is cleared first so the TextBox passed as the parameter
                    // receives focus afresh.
                    Keyboard.ClearFocus();
                    p.Focus();
                });
            }
        }

        /// <summary>
        ///     手机文本框/失去焦点事件
        /// </summary>
        public RelayCommand PhoneBoxLostFocus => new RelayCommand(phoneBoxLostFocus);

        /// <summary>
        ///     验证码文本框/失去焦点事件
        /// </summary>
        public RelayCommand VerifyCodeBoxLostFocus => new RelayCommand(verifyCodeBoxLostFocus);

        /// <summary>
        ///     兑换码输入框获取焦点事件
        /// </summary>
        public RelayCommand DiscountCodeBoxGotFocus => new RelayCommand(discountCodeBoxGotFocus);

        /// <summary>
        ///     兑换码输入框失去焦点事件
        /// </summary>
        public RelayCommand DiscountCodeBoxLostFocus => new RelayCommand(discountCodeBoxLostFocus);

        /// <summary>
        ///     验证码按钮获取验证码协议
        /// </summary>
        public RelayCommand FetchVerifyCode => new RelayCommand(fetchVerifyCode);

        /// <summary>
        ///     购买按钮事件
        /// </summary>
        public RelayCommand<Window> SubmitBuy
        {
            get
            {
                return new RelayCommand<Window>(submitBuy);
            }
        }
        #endregion

        /// <summary>
        ///     初始化异步获取服务器数据
        /// </summary>
        public void InitProduct()
        {
            try
            {
                var time = DateTime.Now;
                // A fresh source per call; windowClose and a successful purchase cancel whichever
                // source is current, and it is also passed as the task's state so the task can
                // test it.
                _cancellationTokenSource = new CancellationTokenSource();
                // The loading overlay stays until the task sets None or Refresh.
                CurrentModeType = ToastType.Loading;
                // Reset on each load so the first page-number selection after it is not reported
                // as a dots click.
                _isFristPage = true;//第一次点击切换按钮
                _isSelectedPage = true;

                // The token prevents the task only if cancellation comes before it starts; once
                // running, the task checks cancellation itself, once, after the product list has
                // been read.
                Task.Factory.StartNew((cancelTokenSource) =>
                {
                    // Reads the combo list from the ProductComboServer singleton; an empty list
                    // leaves the Refresh overlay up so refreshProductMes can start InitProduct
                    // again.
                    List<Combo> combo = ProductComboServer.GetInstance()._getCombos;
                    if (combo.Count <= 0)
                    {
                        CurrentModeType = ToastType.Refresh;
                        return;
                    }

                    if (cancelTokenSource != null && ((CancellationTokenSource)cancelTokenSource).IsCancellationRequested)//取消任务
                    {
                        return;
                    }

                    // Load time is measured from the start of InitProduct, including the time the
                    // task waited to start.
                    GAHelpers.GAGoodsDataLoadTime(time);
                    try
                    {
                        //勾选推荐商品
                        foreach (Combo item in combo)
                        {
                            // Combos with Recommend equal to 1 start checked; SubmitBuyInformation
                            // later buys the first checked one.
                            if (item.Recommend == 1)
                            {
                                item.IsChecked = true;
                            }
                        }

                        //商品切换按钮创建
                        _maxPage = combo.Count % 3 > 0 ? combo.Count / 3 + 1 : combo.Count / 3;
                        // _maxPage above is the page count at three combos per page, rounded up: 7
                        // combos give 7 / 3 + 1 = 3 pages, 6 give 2. The right arrow is enabled
                        // only when there is more than one page.
                        IsRightSwitch = _maxPage > 1;
                        for (int i = 1; i <= _maxPage; i++)
                        {
                            // Dispatcher.Invoke is synchronous, so each number is added before the
                            // loop advances and the captured i still holds the intended value.
                            Application.Current.Dispatcher.Invoke(() => ProductPageNum.Add(i)); //添加切换按钮
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failure while marking or numbering is only logged; the combos are
                        // still added below.
                        AidedBase.LogProt?.Error("Bug2Purchase/InitProduct/Combos", ex);
                    }

                    // The loading placeholder is hidden before the combos are added.
                    IsProductCombosDefault = false;
                    // The bound collection is changed on the UI thread; _productListLenght then
                    // records its count for the scroll distance formulas.
                    Application.Current.Dispatcher.Invoke(() => GetProductCombos.AddRange(combo));//添加数据
                    _productListLenght = GetProductCombos.Count;
                    CurrentModeType = ToastType.None;
                    // Purchase becomes possible only after a successful load.
                    IsEnabledSubmitBtn = true;
                }, _cancellationTokenSource, _cancellationTokenSource.Token);
            }
            catch (Exception ex)
            {
                // Catches failures in starting the task; exceptions thrown inside the task body do
                // not reach this handler.
                AidedBase.LogProt?.Error("Bug2Purchase/InitProduct", ex);
            }
        }

        /// <summary>
        ///     左滚动切换方法
        /// </summary>
        /// <param name="p">滚动按钮触发次数标识变量</param>
        public void LeftPageChoose(int p)
        {
            try
            {
                // Page buttons are disabled before the distance is computed and enabled again only
                // at the end of the animation task.
                ListPageBtnIsEnabled = false;

                // Distance back to page p, in cards times 260. From the last page the strip sits
                // short of a full page, so the cards on that page are counted first: with 7
                // combos, page 3 to 2 gives |7 - 6| + |0| = 1 card, 260 px, and page 3 to 1 gives
                // 1 + 3 = 4 cards, 1040 px. Otherwise it is three cards per page: page 2 to 1
                // gives 780 px.
                var margin = Math.Abs((_maxPage == _currentPage
                    ? Math.Abs(_productListLenght - (_maxPage - 1) * 3) + Math.Abs((p - _currentPage + 1) * 3)
                    : (p - _currentPage) * 3) * _marginNumber);

                // Runs on a thread-pool task so the sleeps between steps do not block the UI
                // thread.
                void action()
                {
                    // Eight steps 30 ms apart, about 240 ms in all; 780 px moves 97.5 px per step,
                    // added to Left so the strip moves right.
                    var step = margin / 8.0;
                    for (int i = 0; i < 8; i++)//使用定时器制作动态滚动效果
                    {
                        Thread.Sleep(30);
                        // CurrentMargin is read and written inside the same dispatcher call, so
                        // each step builds on the previous one.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            CurrentMargin = new Thickness(CurrentMargin.Left + step, 0, 0, 0);
                        });
                    }

                    // Page state changes only after the animation has finished.
                    CurrentListPage = p - 1;
                    _currentPage = p;

                    // Reaching page 1 disables the left arrow and enables the right; other targets
                    // leave the arrow states as they were.
                    if (p == 1)
                    {
                        IsLeftSwitch = false;
                        IsRightSwitch = true;
                    }

                    ListPageBtnIsEnabled = true;
                }

                Task.Factory.StartNew(action);
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error("Bug2Purchase/PriceVeiw/LeftPageChoose", ex);
            }
        }

        /// <summary>
        ///     右方法滚动切换方法
        /// </summary>
        /// <param name="p">滚动按钮触发标志变量</param>
        public void RightPageChoose(int p)
        {
            try
            {
                ListPageBtnIsEnabled = false;

                // Distance forward to page p. When page p is not full (p * 3 exceeds the combo
                // count) only its cards plus any full pages skipped are counted: with 7 combos,
                // page 2 to 3 gives 7 - 6 + 0 = 1 card, 260 px, and page 1 to 3 gives 1 + 3 = 4
                // cards, 1040 px, matching the way back in LeftPageChoose. Otherwise page 1 to 2
                // gives 780 px.
                var margin = (p * 3 - _productListLenght > 0
                    ? _productListLenght - (p - 1) * 3 + (p - _currentPage - 1) * 3
                    : (p - _currentPage) * 3) * _marginNumber;

                void Action()
                {
                    // Same eight 30 ms steps as LeftPageChoose, but subtracted from Left so the
                    // strip moves toward later cards.
                    var step = margin / 8.0;
                    for (int i = 0; i < 8; i++)//使用定时器制作动态滚动效果
                    {
                        Thread.Sleep(30);
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            CurrentMargin = new Thickness(CurrentMargin.Left - step, 0, 0, 0);
                        });
                    }

                    // After any forward move the left arrow is enabled; the right arrow is
                    // disabled only on reaching the last page.
                    IsLeftSwitch = true;
                    CurrentListPage = p - 1;
                    _currentPage = p;
                    if (p == _maxPage)
                    {
                        IsRightSwitch = false;
                    }

                    ListPageBtnIsEnabled = true;
                }

                Task.Factory.StartNew(Action);
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error("Bug2Purchase/PriceVeiw/LeftPageChoose", ex);
            }


        }

        /// <summary>
        ///     验证手机号格式(中国)
        /// </summary>
        /// <param name="phone">手机号</param>
        /// <param name="isnull">判断是否允许为空，默认允许</param>
        /// <returns>格式是否正确</returns>
        public bool ISPhoneVerifyRules(string phone, bool isnull = true)
        {
            // With isnull true, the default, an empty or null number fails with the format
            // message; with isnull false it goes straight to the pattern check.
            if (isnull && string.IsNullOrEmpty(phone))
            {
                PhoneErrorMes = Application.Current.TryFindResource("PurchasePhoneErrorFormat").ToString();
                IsPhoneTrue = false;
                return false;
            }
            else
            {

                // Eleven digits whose first two are 13 to 19, checked after a leading 86 or +86 is
                // removed, so +86 followed by such an 11-digit number is reduced to those digits
                // and passes.
                Regex reg = new Regex(@"^(13|14|15|16|17|18|19)[0-9]{9}$");

                if (reg.IsMatch(RemovePhone86(phone)))
                {
                    IsPhoneTrue = true;
                    return true;
                }
                // A non-empty number that does not match gets a different message from the empty
                // case.
                PhoneErrorMes = Application.Current.TryFindResource("PurchaseTipsPhone").ToString();
                IsPhoneTrue = false;
            }
            return false;
        }

        /// <summary>
        ///     兑换码格式验证
        /// </summary>
        /// <param name="code">兑换码</param>
        /// <returns>格式是否正确</returns>
        public bool IsDiscountCodeRules(string code)
        {
            // Nine characters: L, M or D followed by eight uppercase letters or digits; lowercase
            // input fails, because the setter only trims.
            Regex reg = new Regex(@"^[LMD][A-Z0-9]{8}$");
            // An empty code passes, so the discount code is optional; passing also clears both
            // error flags.
            if (string.IsNullOrEmpty(code) || reg.IsMatch(code))
            {
                IsSubmitError = false;
                IsDiscountCodeError = false;
                return true;
            }
            else
            {
                SubmitErrorMes = Application.Current.TryFindResource("PurchaseDiscountCodeAlert").ToString();
                // IsSubmitError and its message SubmitErrorMes are the same pair that server
                // submission failures use.
                IsSubmitError = true;
                IsDiscountCodeError = true;
            }

            return false;
        }

        /// <summary>
        ///     验证码校验根则
        /// </summary>
        /// <param name="verifycode">验证码</param>
        /// <param name="isnull">默认为true,表示不允许为空</param>
        /// <returns>是否符合编写要求</returns>
        public bool IsVerifyCodeRules(string verifycode, bool isnull = true)
        {
            // Exactly six digits.
            Regex reg = new Regex(@"^[0-9]{6}$");
            // The empty case and a wrong format both show the same format message; only the wrong
            // format is logged.
            if (isnull && string.IsNullOrEmpty(verifycode))
            {
                VerifyCodeErrorMes = Application.Current.TryFindResource("PurchaseVeriCodeErrorFormat").ToString();
                IsVerifyCodeSuccess = false;
                return false;
            }
            else
            {
                if (reg.IsMatch(verifycode))
                {
                    IsVerifyCodeSuccess = true;
                    return true;
                }
                else
                {
                    AidedBase.LogProt?.Info("验证码验证输入格式错误", new object[0]);
                    VerifyCodeErrorMes = Application.Current.TryFindResource("PurchaseVeriCodeErrorFormat").ToString();
                    IsVerifyCodeSuccess = false;
                    return false;
                }
            }
        }

        /// <summary>
        ///     获取手机验证码
        /// </summary>
        public void FetchPhoneVerifyCode()
        {
            try
            {
                // Clears a network-error overlay left by an earlier request before trying again.
                if (CurrentModeType == ToastType.Networkerror)
                {
                    CurrentModeType = ToastType.None;
                }

                //验证码成功状态的显示

                IsVerifyCodeSuccess = true;

                // IsVerifyCodeSuccess was just reset to true to clear any earlier code error; the
                // click is reported before the phone is checked.
                GAHelpers.GAVerificationCodeClickCount();
                // An invalid phone starts no timer and sends no request; ISPhoneVerifyRules has
                // already set the message.
                if (!ISPhoneVerifyRules(UserPhoneStr))
                {
                    GAHelpers.GAReasonOfGetVerifCodeFailed("手机号格式错误");
                    GAHelpers.GAGetVerificationCodeFailed();
                    IsPhoneTrue = false;
                    return;
                }

                IsEnabledVerifyCode = false;
                IsVerifyCodeBtn = true;

                // A new one-second auto-reset timer per request; _timer_Elapsed counts
                // IsVerifyCodeTime down from 60 and stops at 0. The field is replaced on each
                // request, and DestroyResource stops only the timer it holds at that moment.
                _timer = new Timer();
                _timer.AutoReset = true;
                _timer.Interval = 1000;
                IsVerifyCodeTime = 60;
                _timer.Elapsed += _timer_Elapsed;
                _timer.Enabled = true;
                _timer.Start();

                // The request runs off the UI thread; success is read from the returned instance
                // and failure details from PhoneVerifyCodeServer's static status-code and message
                // fields.
                Task.Run(() =>
                {
                    // The number is sent without its 86 or +86 prefix.
                    var reuslt = PhoneVerifyCodeServer.GetInstance(RemovePhone86(UserPhoneStr));
                    // On success the send button is enabled again while the countdown keeps
                    // running until it reaches 0.
                    if (reuslt._getVerifyCodeSuccess)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            GAHelpers.GAGetVerificationCodeSuc();
                            IsVerifyCodeSuccess = true;
                            IsEnabledVerifyCode = true;
                        });
                        return;
                    }

                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        GAHelpers.GAGetVerificationCodeFailed();
                        // Any failure stops the countdown before the status code is examined.
                        DestroyResource();

                        // The first two status codes mark the phone invalid, one with a phone
                        // message and one with the network-error overlay, and return early; the
                        // codes after them only choose which message VerifyCodeErrorMes shows.
                        if (PhoneVerifyCodeServer._serverStatusCode == "ioc.20100003")
                        {
                            //手机号不可用
                            PhoneErrorMes = Application.Current.TryFindResource("PurchasePhoneNotSupported").ToString();
                            IsPhoneTrue = false;
                            IsEnabledVerifyCode = true;
                            IsVerifyCodeBtn = false;
                            return;
                        }

                        if (PhoneVerifyCodeServer._serverStatusCode == "ioc.20100007")
                        {
                            //超过10次请求
                            CurrentModeType = ToastType.Networkerror;
                            GAHelpers.GAHttpSecurityToastTimes();
                            IsPhoneTrue = false;
                            IsEnabledVerifyCode = true;
                            IsVerifyCodeBtn = false;
                            return;
                        }

                        if (PhoneVerifyCodeServer._serverStatusCode == "ioc.20100026")
                        {
                            //验证超时
                            VerifyCodeErrorMes = Application.Current.TryFindResource("PurchaseVeriCodeOverTime").ToString();
                        }
                        else if (PhoneVerifyCodeServer._serverStatusCode == "ioc.20100004")
                        {
                            //验证码错误
                            VerifyCodeErrorMes = Application.Current.TryFindResource("PurchaseVeriCodeErrorFormat").ToString();
                        }
                        else if (PhoneVerifyCodeServer._serverStatusCode == "ioc.20100030")
                        {
                            //验证码发送频率
                            VerifyCodeErrorMes = Application.Current.TryFindResource("PurchaseTipsTime").ToString();
                        }
                        else if (PhoneVerifyCodeServer._serverStatusCode == "ioc.20100008")
                        {
                            VerifyCodeErrorMes = Application.Current.TryFindResource("PurchaseVeriCodeSendFailed").ToString();
                        }
                        else
                        {
                            // Unrecognised codes show the server's own message text.
                            VerifyCodeErrorMes = PhoneVerifyCodeServer._massage;
                        }

                        // Shared ending for the message branches: flags the code error and
                        // restores the send button.
                        IsVerifyCodeSuccess = false;
                        IsEnabledVerifyCode = true;
                        IsVerifyCodeBtn = false;
                    });
                });
            }
            catch (Exception ex)
            {
                // Catches failures in setting up the request; exceptions inside the task body do
                // not reach this handler.
                AidedBase.LogProt?.Error("/PriceVeiw/FetchPhoneVerifyCode", ex);
            }
        }

        /// <summary>
        ///     点击购买提交信息
        /// </summary>
        /// <param name="window">购买窗体</param>
        public void SubmitBuyInformation(Window window)
        {
            try
            {
                // A click while an attempt is in progress does nothing, because the flag is
                // cleared below and restored on every exit path except a successful purchase.
                if (IsSubmitBtnIsEnabled)
                {
                    if (CurrentModeType == ToastType.Networkerror)
                    {
                        CurrentModeType = ToastType.None;
                    }

                    IsSubmitBtnIsEnabled = false;
                    IsSubmitError = false;//默认提交状态正确

                    //手机号
                    bool passPhone = true;
                    // Phone and code results are kept in locals before the combined test so each
                    // field gets its own error in one pass.
                    if (!ISPhoneVerifyRules(UserPhoneStr))
                    {
                        GAHelpers.GAPaySubmitFailedReason("手机号错误");//push数据
                        passPhone = false;
                    }

                    //验证码
                    bool passVerifyCode = SubmitVerifyCodeRules();

                    //兑换码
                    if (!IsDiscountCodeRules(DiscountCode) || !passVerifyCode || !passPhone)
                    {
                        // IsDiscountCodeRules comes first in the condition above and is always
                        // evaluated, so all three fields are validated even when one has already
                        // failed.
                        GAHelpers.GAPaySubmitFailed();//数据统计
                        IsSubmitBtnIsEnabled = true;
                        return;
                    }

                    // Unaccepted terms open a modal confirmation with the mask shown; confirming
                    // sets IsAcceptTerms, which also reports the selection, and submission carries
                    // on.
                    if (!IsAcceptTerms)
                    {
                        IsWinMaskShow = true;
                        if (TSChinesePurchaseBaseHelper.ShowMassageDialog(window, "PurchaseBuyAlert"))
                        {
                            IsWinMaskShow = false;
                            IsAcceptTerms = true;
                        }
                        else
                        {
                            IsWinMaskShow = false;
                            IsSubmitBtnIsEnabled = true;
                            return;
                        }
                    }

                    // Submit time is measured from here, after validation and any terms dialog.
                    var time = DateTime.Now;
                    // Buys the first checked combo in list order; InitProduct checks the
                    // recommended ones at load.
                    Combo product = GetProductCombos.FirstOrDefault(p => p.IsChecked);

                    // Fills AidedBase.HttpComboGA, which the next line reports.
                    ProdouctComboHttpData(product);
                    GAHelpers.GAPayButtonClicks(AidedBase.HttpComboGA);//push数据

                    // The request gets the number without its prefix, while OldPhone keeps it as
                    // typed for the next dialog's phone box.
                    string phoneData = RemovePhone86(UserPhoneStr);
                    AidedBase.OldDiscount = DiscountCode;
                    AidedBase.OldPhone = UserPhoneStr;
                    // Marks a request in flight until a failure reply clears it.
                    IsSubmitIoc = true;

                    Task.Run(() =>
                    {
                        // Runs off the UI thread; success is read from the returned instance, and
                        // failure details from BuyProductcComboServer's static status code and
                        // message.
                        if (BuyProductcComboServer.GetInstance(product, phoneData, PhoneVerifyCode, DiscountCode, true)._isBuyComboSuccess)//判断是否提交成功
                        {
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                GAHelpers.GAPaySubmitSuc();
                                GAHelpers.GAPaySubmitTime(time);
                                //关流
                                _cancellationTokenSource?.Cancel();
                                // After cancelling any product load still pending, the countdown
                                // is stopped, the purchase window closed, and the payment dialog
                                // opened with the server's shopping cart and the combo's payment
                                // methods.
                                DestroyResource();
                                window.Close();
                                TSChinesePurchaseBaseHelper.ShowProductComboPayDialog(BuyProductcComboServer._shoppingCart, product.PaymentMethods);
                            });
                            return;
                        }

                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            GAHelpers.GAPaySubmitFailed();
                            // One status code shows the network-error overlay and returns with its
                            // own cleanup; the rest only pick a message or mark a field.
                            if (BuyProductcComboServer._serverStatusCode == "ioc.20100007")
                            {
                                CurrentModeType = ToastType.Networkerror;
                                GAHelpers.GAHttpSecurityToastTimes();
                                IsSubmitError = true;
                                IsSubmitBtnIsEnabled = true;
                                IsSubmitIoc = false;
                                return;
                            }

                            // Code-related replies mark the verification code, one marks the
                            // phone, the rest set SubmitErrorMes with IsSubmitError, and unknown
                            // codes show the server's message.
                            if (BuyProductcComboServer._serverStatusCode == "ioc.20100026")
                            {
                                VerifyCodeErrorMes = Application.Current.TryFindResource("PurchaseVeriCodeOverTime").ToString();
                                IsVerifyCodeSuccess = false;//验证失败
                            }
                            else if (BuyProductcComboServer._serverStatusCode == "ioc.20100004")
                            {
                                PhoneErrorMes = Application.Current.TryFindResource("PurchasePhoneErrorFormat").ToString();
                                IsPhoneTrue = false;
                            }
                            else if (BuyProductcComboServer._serverStatusCode == "ioc.20100005")
                            {
                                SubmitErrorMes = Application.Current.TryFindResource("PurchasePhoneStateErrorFormat").ToString();
                                IsSubmitError = true;
                            }
                            else if (BuyProductcComboServer._serverStatusCode == "ioc.20100006")
                            {
                                SubmitErrorMes = Application.Current.TryFindResource("PurchaseTipsAlreadyExist").ToString();
                                IsSubmitError = true;
                            }
                            else if (BuyProductcComboServer._serverStatusCode == "ioc.20100010")
                            {
                                SubmitErrorMes = Application.Current.TryFindResource("PurchaseTipsOverLimit").ToString();
                                IsSubmitError = true;
                            }
                            else if (BuyProductcComboServer._serverStatusCode == "ioc.20100002")
                            {
                                SubmitErrorMes = Application.Current.TryFindResource("PurchaseTipsServerDownMessage").ToString();
                                IsSubmitError = true;
                            }
                            else if (BuyProductcComboServer._serverStatusCode == "ioc.20100009")
                            {
                                SubmitErrorMes = Application.Current.TryFindResource("PurchaseTipsOrderFailed").ToString();
                                IsSubmitError = true;
                            }
                            else
                            {
                                SubmitErrorMes = BuyProductcComboServer._massage;
                                IsSubmitError = true;
                            }

                            // Every failure that reaches here re-enables submission and clears the
                            // in-flight flag.
                            IsSubmitBtnIsEnabled = true;
                            IsSubmitIoc = false;//服务返回错误,置为false
                        });
                    });
                }
            }
            catch (Exception ex)
            {
                // Only exceptions raised before the task starts land here.
                AidedBase.LogProt?.Error("Bug2Purchase/PriceVeiw/SubmitBuyInformation", ex);
            }

        }

        /// <summary>
        ///     统计所选商品数据
        /// </summary>
        /// <param name="combo">所选商品</param>
        private void ProdouctComboHttpData(Combo combo)
        {
            try
            {
                // 1-based position of the combo in the displayed list, matched by Id; if no Id
                // matches, index ends one past the list's count.
                int index = 1;
                foreach (Combo item in GetProductCombos)
                {
                    if (item.Id == combo.Id)
                    {
                        break;
                    }
                    index++;
                }

                // Joined with underscores: position, Recommend, IsSupportRenewal, and 1 if a
                // discount code was entered else 0; the second combo, recommended, with a code,
                // gives "2_1_", then IsSupportRenewal, then "_1".
                AidedBase.HttpComboGA = string.Concat(new object[]
                {
                    index, "_", combo.Recommend, "_", combo.IsSupportRenewal, "_",
                    string.IsNullOrEmpty(DiscountCode) ? "0" : "1"
                });
            }
            catch (Exception ex)
            {
                // Errors are only logged and leave HttpComboGA unchanged.
                AidedBase.LogProt?.Error("Bug2Purchase/PriceVeiw/SubmitBuyInformation", ex);
            }
        }

        /// <summary>
        ///     验证验证码是否通过
        /// </summary>
        /// <returns>验证码验证是否通过</returns>
        internal bool SubmitVerifyCodeRules()
        {
            // Format is checked first; a well-formed code still fails unless
            // AidedBase.IsClickVerifyCode is set, which fetchVerifyCode does on every click of the
            // send button.
            if (!IsVerifyCodeRules(PhoneVerifyCode))
            {
                //push手机验证信息失败的原因
                GAHelpers.GAPaySubmitFailedReason("手机验证码错误");
                return false;
            }
            else
            {
                if (!AidedBase.IsClickVerifyCode)
                {
                    //push手机验证信息失败的原因
                    GAHelpers.GAPaySubmitFailedReason("手机验证码错误");//push数据
                    AidedBase.LogProt?.Info("PriceView verify code not requested", new object[0]);
                    VerifyCodeErrorMes = Application.Current.TryFindResource("PurchaseTipVerifi").ToString();
                    IsVerifyCodeSuccess = false;//验证失败
                    return false;
                }
            }
            return true;
        }


        /// <summary>
        ///     释放资源
        /// </summary>
        public void DestroyResource()
        {
            try
            {
                AidedBase.LogProt?.Info("PriceView DestroyResource", new object[0]);

                // Only stops the countdown timer; callers that must also stop product loading call
                // Cancel themselves first.
                if (_timer is not null)
                {
                    _timer.Stop();
                }
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error("Bug2Purchase/PriceVeiw/DestroyResource", ex);
            }
        }

        /// <summary>
        ///     去除电话前面的86
        /// </summary>
        /// <param name="phone">电话号</param>
        /// <returns></returns>
        internal string RemovePhone86(string phone)
        {
            string removePhone;
            try
            {
                // A leading "86" is cut off; otherwise every "+86" in the string is removed. A
                // string shorter than two characters makes Substring throw, and the catch returns
                // it unchanged, so "1" stays "1".
                if (phone.Substring(0, 2) == "86")
                {
                    removePhone = phone.Substring(2, phone.Length - 2).Trim();
                }
                else
                {
                    removePhone = phone.Replace("+86", "").Trim();
                }
            }
            catch (Exception ex)
            {
                AidedBase.LogProt?.Error("Bug2Purchase/RemovePhone86", ex);
                removePhone = phone;
            }

            return removePhone;
        }

        #region 命令处理

        /// <summary>
        ///     关闭窗体
        /// </summary>
        private void windowClose(Window p)
        {
            AidedBase.LogProt?.Info("PriceView WinClose", new object[0]);
            // Cancels first so a product load that has not reached its cancellation check returns
            // without filling the list, then stops the countdown before closing.
            _cancellationTokenSource?.Cancel();
            DestroyResource();
            GAHelpers.GACloseBuyDialog("CloseButton");
            p.Close();
        }

        /// <summary>
        ///     显示兑换码输入框
        /// </summary>
        private void showRebateCode()
        {
            AidedBase.LogProt?.Info("PriceView ShowRebateCode", new object[0]);
            GAHelpers.GADiscountCodeClicks();
            IsRebateCode = true;
        }

        /// <summary>
        ///     向左切换商品
        /// </summary>
        private void _orderPageCholeLeft()
        {
            AidedBase.LogProt?.Info("PriceView OrderPageChooseLeft", new object[0]);
            GAHelpers.GAScrollLeftClicks();
            // On page 1 nothing scrolls; the arrow states are just reset.
            if (_currentPage == 1)
            {
                IsLeftSwitch = false;
                IsRightSwitch = true;
                return;
            }

            // LeftPageChoose only starts its animation task and returns, so _isSelectedPage is
            // false just for that synchronous call.
            _isSelectedPage = false;
            LeftPageChoose(_currentPage - 1);
            _isSelectedPage = true;
        }

        /// <summary>
        ///     向右切换商品
        /// </summary>
        private void _orderPageCholeRight()
        {
            AidedBase.LogProt?.Info("PriceView OrderPageChooseRight", new object[0]);
            GAHelpers.GAScrollRightClicks();
            // On the last page nothing scrolls; the arrows are set to allow only left.
            if (_currentPage == _maxPage)
            {
                IsLeftSwitch = true;
                IsRightSwitch = false;
                return;
            }

            _isSelectedPage = false;
            RightPageChoose(_currentPage + 1);
            _isSelectedPage = true;
        }

        /// <summary>
        ///     按页码切换商品
        /// </summary>
        /// <param name="page">页码</param>
        private void _orderPageChole(int page)
        {
            AidedBase.LogProt?.Info("PriceView OrderPageChoose", new object[0]);
            // Ignores page 0 or less, and calls made while an arrow handler holds _isSelectedPage
            // false.
            if (page > 0 && _isSelectedPage)
            {
                // The first selection after each InitProduct is not reported as a dots click.
                if (!_isFristPage)
                {
                    GAHelpers.GAScrollDotsClicks();
                }

                _isFristPage = false;

                // Moves forward only up to _maxPage; choosing the current page matches neither
                // branch and does nothing.
                if (page > _currentPage && page <= _maxPage)
                {
                    RightPageChoose(page);
                }

                if (page < _currentPage)
                {
                    LeftPageChoose(page);
                }
            }
        }

        /// <summary>
        ///     重新获取商品信息
        /// </summary>
        private void refreshProductMes()
        {
            AidedBase.LogProt?.Info("PriceView RefreshProductMes", new object[0]);
            // Starts a new load with a new cancellation source; the page and combo collections are
            // appended to, not replaced.
            InitProduct();
        }

        /// <summary>
        /// Focus-change handlers reuse the submission validators, so messages appear before the buy
        /// button is pressed.
        /// </summary>
        private void phoneBoxLostFocus()
        {
            ISPhoneVerifyRules(UserPhoneStr);
        }

        private void verifyCodeBoxLostFocus()
        {
            IsVerifyCodeRules(PhoneVerifyCode);
        }

        private void discountCodeBoxGotFocus()
        {
            // Clears the shared submit error while the discount code is edited; leaving the box
            // validates the code again.
            IsSubmitError = false;
        }

        private void discountCodeBoxLostFocus()
        {
            IsDiscountCodeRules(DiscountCode);
        }

        /// <summary>
        ///     点击获取验证码
        /// </summary>
        private void fetchVerifyCode()
        {
            AidedBase.LogProt?.Info("PriceView FetchVerifyCode", new object[0]);
            // Set before phone validation, so SubmitVerifyCodeRules sees a click even when this
            // request was refused for a bad phone.
            AidedBase.IsClickVerifyCode = true;
            FetchPhoneVerifyCode();
        }

        /// <summary>
        ///     点击购买
        /// </summary>
        private void submitBuy(Window p)
        {
            AidedBase.LogProt?.Info("PriceView SubmitBuy", new object[0]);
            SubmitBuyInformation(p);
        }

        /// <summary>
        ///     验证码倒计时
        /// </summary>
        private void _timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Raised on a System.Timers thread-pool thread, not the UI thread; counts 60 down to 0
            // once a second, and at 0 hides the countdown and stops the timer.
            if (IsVerifyCodeTime >= 1)
            {
                IsVerifyCodeTime = IsVerifyCodeTime - 1;
            }

            if (IsVerifyCodeTime == 0)
            {
                IsVerifyCodeBtn = false;
                _timer.Enabled = false;
                _timer?.Stop();
            }
        }

        #endregion
    }
}
