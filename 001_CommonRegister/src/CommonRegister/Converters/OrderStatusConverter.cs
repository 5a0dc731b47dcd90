/*
 * Works as a WPF binding converter that turns a numeric order status into localized display text,
 * folding the codes into four groups: paid, processing, unpaid and cancelled.
 */
using System.Windows.Data;
using CommonRegister.HelpersInternal;
using System;
using System.Globalization;

namespace CommonRegister.Converters
{
    /// <summary>
    ///     訂單轉換器
    /// </summary>
    internal class OrderStatusConverter : IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // A null value gives an empty string rather than any status text.
            if (value == null)
                return string.Empty;

            // 利用 enum-int 自動轉換
            int orderStatus = 0;
            // If the text doesn't parse as an integer, orderStatus stays 0; for example, "abc"
            // reaches the switch as 0 and ends up with the cancelled text.
            int.TryParse(value.ToString(), out orderStatus);


            switch (orderStatus)
            {
                case 1: // 已付款
                case 8: // 已發送序號
                case 9: // 已發送 code, 已隨附
                    return ViewHelper.GetResource("Cn_Order_Status_Paid");

                case 2: // 處理中
                case 3: // 處理中(New)
                case 4: // 已發送 code
                    return ViewHelper.GetResource("Cn_Order_Status_Processing");

                case 5: // 未付款
                    return ViewHelper.GetResource("Cn_Order_Status_Unpaid");


                case 6: // 訂單作廢
                case 7: // 取消訂單
                    return ViewHelper.GetResource("Cn_Order_Status_Cancel");
            }

            // Any code outside 1 to 9, including 0 and negatives, is shown as cancelled.
            return ViewHelper.GetResource("Cn_Order_Status_Cancel");


        }

        public object ConvertBack(object value, Type targetType, object parameter,
            CultureInfo culture)
        {
            // No status is rebuilt from the displayed text, so this returns null.
            return null;
        }

        #endregion
    }

}
