/*
 * Reports analytics events for a purchase flow and can also append them to a local text log. Each
 * public helper pairs one of four category constants with a fixed action name, plus an optional
 * label, and passes them to SendGAReport. SendGAReport adds a client key and a timestamp, forwards
 * the event to AidedBase.GABasePort, and calls WriteGALogFile only when BuySoftDlg.exe exists in
 * the application base directory. SendGAReport and WriteGALogFile catch every exception and pass
 * it to AidedBase.LogProt. The timing helpers turn the time since a given start into whole
 * seconds, rounded up, and send that number as the label.
 */
using System;
using System.IO;
using System.Text;

namespace IxdeNia.Helpers.Context {
    /// <summary>
    /// Static-only in practice: all members are static and share the category names, the log path
    /// and the first-open flag.
    /// </summary>
    internal class GAHelpers {
        #region Params
        /// <summary>
        /// Category names that group the actions: buy dialog, goods info page, payment page, order
        /// page and performance timings.
        /// </summary>
        private static readonly string _buyModule = "BuyModuleTriggered";
        private static readonly string _goodsInfoPageCollect = "GoodsInfoPageCollect";
        private static readonly string _paymentPageCollect = "PaymentPageCollect";
        private static readonly string _orderPageCollect = "OrderPageCollect";
        private static readonly string _productPerformance = "ProductPerformance";
        /// <summary>
        /// Computed once when the class is first used, so the log path stays fixed at
        /// &lt;base&gt;/gaLog/gaLog.txt for the rest of the process.
        /// </summary>
        private static string gaLogFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "gaLog", "gaLog.txt");
        /// <summary>
        /// Internal rather than private, so other code in the assembly can read it or set it back
        /// to true to allow another open report.
        /// </summary>
        internal static bool _isFirstStrat = true;
        #endregion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SendGAReport(string category, string action, string label = "") {
            try {
                // If GABasePort is null, clientID is null and the send on the next lines is
                // skipped. The local log can still be written in that case.
                var clientID = AidedBase.GABasePort?.GetPublicUserKey();
                // The timestamp uses the parameterless ToString, so its text follows the current
                // culture's date format.
                var dateTimeNowStr = DateTime.Now.ToString();

                AidedBase.GABasePort?.SendGAReport(0, clientID, dateTimeNowStr, category, action, label, true);
                // The file check runs on every report, so adding or removing BuySoftDlg.exe turns
                // local logging on or off without a restart.
                if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BuySoftDlg.exe"))) {
                    WriteGALogFile(category, action, label);
                }
            } catch (Exception ex) {
                // Any failure, including one from the port, is only logged here, so a report never
                // interrupts the calling UI code.
                AidedBase.LogProt?.Error("SendGAReport->" + ex.Message, ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteGALogFile(string category, string action, string label = "") {
            byte[] bytes = null;
            FileStream fileStream = null;

            try {
                StringBuilder stb = new StringBuilder();
                // The first line of each entry is the timestamp with four fractional digits
                // (ten-thousandths of a second), followed by a newline.
                stb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ffff") + "\n");
                stb.Append("Category: " + category);
                // Pads the field to 32 characters so the next field starts at roughly the same
                // column. For example, "BuyModuleTriggered" (18 chars) gets 14 spaces. Math.Max
                // keeps the count at 0 for longer values, because Append(char, repeatCount) throws
                // on a negative count. A null category throws at .Length, and the catch below
                // handles that.
                stb.Append(' ', Math.Max(0, 32 - category.Length));
                // The action and label fields get three tabs before their space padding, so their
                // columns depend on tab width as well as the padding.
                stb.Append("Action: " + action + "\t\t\t");
                stb.Append(' ', Math.Max(0, 32 - action.Length));
                stb.Append("Label: " + label + "\t\t\t");
                stb.Append(' ', Math.Max(0, 32 - label.Length));
                stb.Append("\n");

                // The path is built by string concatenation, which matches the folder in gaLogFile
                // only when BaseDirectory ends with a separator.
                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "gaLog"))
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "gaLog");
                // FileShare.ReadWrite lets other handles keep the file open while this entry is
                // written. OpenOrCreate creates the file on first use.
                using (fileStream = new FileStream(gaLogFile, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite)) {
                    // OpenOrCreate opens at position 0, so moving to the end makes this an append.
                    // Without it, each entry would overwrite the start of the file.
                    fileStream.Position = fileStream.Length;
                    // Encoding.UTF8.GetBytes returns only the text bytes, without a byte order
                    // mark, so appended entries don't add stray marks mid-file.
                    bytes = Encoding.UTF8.GetBytes(stb.ToString());
                    fileStream.Write(bytes, 0, bytes.Length);
                }
            } catch (Exception ex) {
                if (null != fileStream && fileStream.CanWrite) {
                    fileStream.Flush();
                    fileStream.Close();
                    fileStream = null;
                }
                // Write failures are logged and swallowed, so a missing or locked log file never
                // reaches SendGAReport.
                AidedBase.LogProt?.Error("WriteGALogFile:" + ex.Message, ex);
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAOpenBuyDialog() {
            // The flag is cleared before sending, so only the first call reports an open. A later
            // call does nothing until the flag is set back to true.
            if (_isFirstStrat) {
                _isFirstStrat = false;
                SendGAReport(_buyModule, "BuyDialog_Open", "");
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GACloseBuyDialog(string label) {
            // Closes are reported every time, unlike opens, and the caller's label goes with each
            // close.
            SendGAReport(_buyModule, "BuyDialog_Closes", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAOnlineServiceClicks() {
            SendGAReport(_buyModule, "OnlineService_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAWebSiteUrlClicks() {
            SendGAReport(_buyModule, "WebSiteUrl_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAVerificationCodeClickCount() {
            // The helpers from here through GAWebSiteUrlClicksFromToast all report under the goods
            // info page category.
            SendGAReport(_goodsInfoPageCollect, "VerificationCode_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAGetVerificationCodeSuc() {
            SendGAReport(_goodsInfoPageCollect, "GetVerificationCode_Successful", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAGetVerificationCodeFailed() {
            SendGAReport(_goodsInfoPageCollect, "GetVerificationCode_Failed", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAReasonOfGetVerifCodeFailed(string label) {
            // The label carries the caller's failure reason text unchanged.
            SendGAReport(_goodsInfoPageCollect, "ReasonOfGetVerifCodeFailed", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GADiscountCodeClicks() {
            SendGAReport(_goodsInfoPageCollect, "DiscountCode_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPayButtonClicks(string label) {
            // The label is passed through as given. Its content is decided by the caller.
            SendGAReport(_goodsInfoPageCollect, "PayButton_Clicks", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaySubmitSuc() {
            SendGAReport(_goodsInfoPageCollect, "PaySubmit_Successful", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaySubmitFailed() {
            SendGAReport(_goodsInfoPageCollect, "PaySubmit_Failed", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaySubmitFailedReason(string label) {
            // Pairs with GAPaySubmitFailed: that call counts the failure, and this one carries the
            // reason as its label.
            SendGAReport(_goodsInfoPageCollect, "PaySubmit_FailedReason", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAScrollLeftClicks() {
            SendGAReport(_goodsInfoPageCollect, "Scroll_Left_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAScrollRightClicks() {
            SendGAReport(_goodsInfoPageCollect, "Scroll_Right_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAScrollDotsClicks() {
            SendGAReport(_goodsInfoPageCollect, "Scroll_Dots_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GASelectPrivacy() {
            SendGAReport(_goodsInfoPageCollect, "Select_Privacy", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GADeselectPrivacy() {
            SendGAReport(_goodsInfoPageCollect, "Deselect_Privacy", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPrivacyClicks() {
            SendGAReport(_goodsInfoPageCollect, "Privacy_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GATermsConditionsClicks() {
            SendGAReport(_goodsInfoPageCollect, "TermsConditions_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAHttpSecurityToastTimes() {
            SendGAReport(_goodsInfoPageCollect, "HttpSecurity_Toast", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAWebSiteUrlClicksFromToast() {
            SendGAReport(_goodsInfoPageCollect, "WebSiteUrl_Toast", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GARefreshQRCode() {
            // The helpers from here through GAPayFailedReason report under the payment page
            // category.
            SendGAReport(_paymentPageCollect, "RefreshQRCode_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaymentSuccessful() {
            SendGAReport(_paymentPageCollect, "Payment_Successful", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaymentTimeOut() {
            SendGAReport(_paymentPageCollect, "Payment_TimeOut", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaymentMethodOfSuc(string label) {
            // The caller supplies the label naming the successful payment method.
            SendGAReport(_paymentPageCollect, "PaymentMethodOfSuc", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPayGoodsInfo(string label) {
            SendGAReport(_paymentPageCollect, "PayGoodsInfo", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAReturnButtonClicks(string label) {
            SendGAReport(_paymentPageCollect, "Return_Button_Clicks", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPayFailedReason(string label) {
            SendGAReport(_paymentPageCollect, "Pay_Failed_Reason", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAAutoRegisteResultSuc() {
            // The helpers from here through GAActivateClicks report under the order page category.
            SendGAReport(_orderPageCollect, "AutoRegisteResult_Successful", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAAutoRegisteFailedReason(string label) {
            SendGAReport(_orderPageCollect, "AutoRegisteFailed_Reason", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GASysVersionForRegisteFailed(string label) {
            // The label holds the caller's system version text, sent with a failed registration.
            SendGAReport(_orderPageCollect, "SysVersionForRegisteFailed", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GARegistAgainTimes() {
            SendGAReport(_orderPageCollect, "RegistAgain_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GACopyButtonClicks() {
            SendGAReport(_orderPageCollect, "Copy_Button_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAActivateClicks() {
            SendGAReport(_orderPageCollect, "Activate_Clicks", "");
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAGoodsDataLoadTime(DateTime dateTime) {
            // Elapsed ticks divided by TicksPerSecond, rounded up. For example, 15,000,000 ticks
            // is 1.5 s, which becomes 2, and exactly 30,000,000 ticks stays 3. The start should be
            // an earlier DateTime.Now reading, so both values share local time.
            var time = Math.Ceiling((DateTime.Now.Ticks - dateTime.Ticks) * 1.0 / TimeSpan.TicksPerSecond);
            // Math.Ceiling returns a whole double, so the label has no decimal separator.
            string label = time.ToString();
            SendGAReport(_productPerformance, "GoodsDataLoadTime", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaySubmitTime(DateTime dateTime) {
            // Same rounded-up seconds calculation as GAGoodsDataLoadTime, reported under the
            // PaySubmitTime action.
            var time = Math.Ceiling((DateTime.Now.Ticks - dateTime.Ticks) * 1.0 / TimeSpan.TicksPerSecond);
            string label = time.ToString();
            SendGAReport(_productPerformance, "PaySubmitTime", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAReloadQRCodeTime(DateTime dateTime) {
            // Same calculation, reported under the ReLoadQRCodeTime action. That action name is
            // spelled differently from the method name.
            var time = Math.Ceiling((DateTime.Now.Ticks - dateTime.Ticks) * 1.0 / TimeSpan.TicksPerSecond);
            string label = time.ToString();
            SendGAReport(_productPerformance, "ReLoadQRCodeTime", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAPaySucTime(DateTime dateTime) {
            // Same calculation, reported under the PaySuccessfulTime action.
            var time = Math.Ceiling((DateTime.Now.Ticks - dateTime.Ticks) * 1.0 / TimeSpan.TicksPerSecond);
            string label = time.ToString();
            SendGAReport(_productPerformance, "PaySuccessfulTime", label);
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void GAAutoRegistTime(DateTime dateTime) {
            // Same calculation, reported under the AutoRegistTime action, the last of the
            // performance timings.
            var time = Math.Ceiling((DateTime.Now.Ticks - dateTime.Ticks) * 1.0 / TimeSpan.TicksPerSecond);
            string label = time.ToString();
            SendGAReport(_productPerformance, "AutoRegistTime", label);
        }

    }
}
