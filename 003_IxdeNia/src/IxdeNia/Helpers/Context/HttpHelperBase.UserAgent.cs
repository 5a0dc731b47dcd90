namespace IxdeNia.Helpers.Context
{
    public partial class HttpHelperBase
    {
        /// <summary>
        /// 请求头 User-Agent
        /// </summary>
        private const string RequestUserAgent = "IxdeNia/2.0.1";
    }
}
