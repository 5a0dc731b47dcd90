namespace cH8IXcwQY4Peh2qpAn
{
    /// <summary>
    /// 混淆器的模块初始化（本库无需做任何事）
    /// </summary>
    internal static class xrUtBVoaXtCT6B0w6a
    {
        public static void L5DAYyDzRZQWR()
        {
        }
    }
}
