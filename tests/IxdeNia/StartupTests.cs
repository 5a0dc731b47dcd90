/*
 * Covers startup behaviour without a UI: the shipped settings file must read into StyleResource,
 * analytics must flow through whatever IGABase the host assigns to the static
 * AidedBase.GABasePort, and version and machine info must be available. GARecorder plays the host
 * and captures each report as a string. The tests change shared static state, so the Collection
 * attribute keeps them from running in parallel with the other tests in that collection.
 */
using System.Collections.Generic;
using System.Linq;
using IxdeNia.Helpers;
using IxdeNia.Helpers.Context;
using IxdeNia.Models;
using TS.Base;
using Xunit;

namespace Product.Tests.IxdeNia
{
    // 启动：随库发布的设置文件、GA 上报经宿主的 IGABase、版本与电脑信息（均不碰 WPF）
    [Collection("IxdeNia")]
    public class StartupTests
    {
        class GARecorder : IGABase
        {
            public readonly List<string> Reports = new List<string>();
            public string GetPublicUserKey() => "user-1";
            public void SendGAReport(int kind, string clientId, string time, string category, string action, string label, bool flag)
            {
                // Each report is recorded as pipe-joined fields without the time argument, so the
                // expected string stays the same from run to run.
                lock (Reports) Reports.Add($"{kind}|{clientId}|{category}|{action}|{label}|{flag}");
            }
        }

        [Fact]
        public void ShippedSettingsFile_IsReadIntoStyleResource()
        {
            StyleResource style = AidedBase.ReadJson<StyleResource>("./buypop/AceBackup.Setting");
            Assert.Equal("Peldabex", style.Common.product_name);
            Assert.EndsWith("/product/buycount.htm", style.EmbeddedPurchases.ShowBuyUrl);
            Assert.Equal(4, style.EmbeddedPurchases.TextboBoxCornerRadius);
            Assert.Equal("#FF6A00", style.EmbeddedPurchases.Accentcolor);
        }

        [Fact]
        public void OpenBuyDialog_IsReportedOnceThroughTheHostsGABase_UntilReset()
        {
            var ga = new GARecorder();
            AidedBase.GABasePort = ga;
            // Setting the flag first lets the first call report; the single expected entry shows
            // the second call sends nothing.
            GAHelpers._isFirstStrat = true;
            GAHelpers.GAOpenBuyDialog();
            GAHelpers.GAOpenBuyDialog();
            string[] opened;
            // Only BuyDialog_Open entries are kept, since other reports may also arrive; the read
            // takes the same lock as the writer.
            lock (ga.Reports) opened = ga.Reports.Where(r => r.Contains("BuyDialog_Open")).ToArray();
            // Kind 0, the recorder's public user key, an empty label and a true flag.
            Assert.Equal(new[] { "0|user-1|BuyModuleTriggered|BuyDialog_Open||True" }, opened);
        }

        [Fact]
        public void VersionAndComputerInformation()
        {
            Assert.Equal("2.0.1.0", TSChinesePurchaseBaseHelper.GetIxdeNiaVersion());
            Assert.False(string.IsNullOrEmpty(TSChinesePurchaseBaseHelper.GetComputerInformation()));
        }
    }
}
