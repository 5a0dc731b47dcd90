/*
 * Resolves four fixed integer tokens to the runtime type handles of IEnumerable, AidedBase, string
 * and the Convert type in scope.
 */
using System;
using System.Collections;
using IxdeNia.Helpers.Context;

namespace Obfuscator
{
    /// <summary>
    /// 混淆器元数据标记到类型的映射(AidedBase.ReadJsonObjectKey 的动态调用点使用)
    /// </summary>
    internal static class TypeTokens
    {
        internal static RuntimeTypeHandle Resolve(int token)
        {
            switch (token)
            {
                case 16777339:
                    return typeof(IEnumerable).TypeHandle;
                case 33554485:
                    return typeof(AidedBase).TypeHandle;
                case 16777225:
                    return typeof(string).TypeHandle;
                case 16777311:
                    //值转文本:字符串值原样返回,对象返回 JSON 文本
                    return typeof(Convert).TypeHandle;
                // Any other token throws instead of returning a default handle, so every token a
                // caller passes must be listed above.
                default:
                    throw new ArgumentOutOfRangeException(nameof(token));
            }
        }
    }
}
