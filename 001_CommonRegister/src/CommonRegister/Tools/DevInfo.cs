/*
 * Reads the current CPU load through a WMI query on Win32_Processor and averages LoadPercentage
 * over every processor the query returns.
 */
using System;
using System.Management;

namespace CommonRegister.Tools
{
    /// <summary>
    /// 本机运行信息
    /// </summary>
    internal class DevInfo
    {
        /// <summary>
        /// 当前 CPU 占用百分比（各处理器的平均值）
        /// </summary>
        public int CpuLoad
        {
            get
            {
                int total = 0;
                int count = 0;
                // Each read of the property runs a fresh query, and the searcher is disposed once
                // enumeration ends.
                using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT LoadPercentage FROM Win32_Processor"))
                {
                    foreach (ManagementObject mo in searcher.Get())
                    {
                        total += Convert.ToInt32(mo["LoadPercentage"]);
                        count++;
                    }
                }
                // Integer division truncates, so loads of 30 and 45 give 75 / 2 = 37. If no
                // processors come back, the result is 0 instead of a division by zero.
                return count == 0 ? 0 : total / count;
            }
        }
    }
}
