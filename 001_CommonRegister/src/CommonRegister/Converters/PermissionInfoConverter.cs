/*
 * Turns a LogonAuthData object into a line of text about usage or limits. A parameter of "used",
 * in any letter case, selects the usage text; any other parameter, or none, selects the totals
 * text. Each text is built by formatting a resource string from ViewHelper.GetResource with counts
 * taken from the data. A null value, or a value that is not LogonAuthData, gives null.
 */
using CommonRegister.HelpersInternal;
using CommonRegister.Models.HttpJsons;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace CommonRegister.Converters
{
    /// <summary>
    ///     限制資訊轉換器
    /// </summary>
    internal class PermissionInfoConverter : IValueConverter
    {

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                return null;

            var data = value as LogonAuthData;

            if (data == null)
                return null;

            if (parameter != null && parameter.ToString().ToLower() == "used")
                return UsedInfo(data);

            return TotalInfo(data);

        }

        private string UsedInfo(LogonAuthData data)
        {
            var deviceLimits = data.total_devices;

            var pcUsed = data.used_pcs;

            var deviceUsed = data.used_devices;


            // A device limit of zero or less leaves devices out, so only the used PC count is
            // formatted.
            if (deviceLimits <= 0)
                return string.Format(ViewHelper.GetResource("Cn_Info_UsedPc"), pcUsed);

            return string.Format(ViewHelper.GetResource("Cn_Info_UsedDeviceInPc"), deviceUsed, pcUsed);
        }

        private string TotalInfo(LogonAuthData data)
        {
            int pcLimits = data.total_pcs, deviceLimits = data.total_devices;

            string result = ViewHelper.GetResource("Cn_Info_TotalPc");



            // The limits select one of four texts. Both zero or less gives the plain total-PC
            // resource. Only the PC limit zero or less puts the device-total text in front of it.
            // Only the device limit zero or less reuses the used-PC format with the PC limit.
            // Otherwise, for example with 5 devices and 2 PCs, the device-in-PC format gets 5 and
            // 2.
            if (pcLimits <= 0 && deviceLimits <= 0)
                return result;

            if (pcLimits <= 0)
                return string.Concat(string.Format(ViewHelper.GetResource("Cn_Info_TotalDevice"), deviceLimits), " ", result);

            if (deviceLimits <= 0)
                return string.Format(ViewHelper.GetResource("Cn_Info_UsedPc"), pcLimits);


            return string.Format(ViewHelper.GetResource("Cn_Info_UsedDeviceInPc"), deviceLimits, pcLimits);

        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }


    }
}
