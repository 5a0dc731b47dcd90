/*
 * Looks up fixed strings by integer id in a static dictionary filled when the class is first used.
 * Get throws KeyNotFoundException for any id not listed, so every id a caller passes must appear
 * in the table.
 */
using System.Collections.Generic;

namespace Obfuscator
{
    /// <summary>
    /// 混淆器的字符串表（本库用到的编号）
    /// </summary>
    internal static class ObfuscatedStrings
    {
        private static readonly Dictionary<int, string> table = new Dictionary<int, string>
        {
            { 18056, "yyyy-MM-dd" },
            { 24560, "Cn_Info_NeverExpire" },
            { 24602, "Cn_Info_Expired" },
            { 24664, "Inverse" },
            { 24682, "Hidden" },
            { 24698, "InverseAndHidden" },
            { 24734, "HiddenInverse" },
            { 25136, "ShowGoback" },
            { 25160, "ShowCloseWindow" },
            { 25194, "CanGoback" },
            { 25262, "PART_ClipGrid" },
        };

        public static string Get(int id)
        {
            return table[id];
        }
    }
}
