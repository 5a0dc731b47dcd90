/*
 * Stores or clears encrypted logon data in the registry for the toolbox interface, beside a static
 * flag marking a toolbox sub-program.
 */
using CommonRegister.HelpersInternal;
using CommonRegister.Models.HttpJsons;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace CommonRegister.Helpers
{
    public class ToolKitSupport
    {
        public static bool IsToolkitSubProgram { [MethodImpl(MethodImplOptions.NoInlining)]
            get; [MethodImpl(MethodImplOptions.NoInlining)]
            set; }

        /// <summary>
        /// 以下方法用于工具箱接口
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLogonInfoToRegedit(LogonResponseData data, string keypath)
        {
            // Non-null data is encrypted with ConvertHelper.EncryptObject and written under
            // ReginfoKey at keypath; null data deletes that value instead.
            if (data != null)
            {
                string info = ConvertHelper.EncryptObject(data);
                
                RegEditHelper.SetRegistryData(keypath, RegEditHelper.ReginfoKey, info, "");
            }
            else
            {
                RegEditHelper.DeleteRegistryData(keypath, new List<string> { RegEditHelper.ReginfoKey }, "");
            }
        }
    }
}
