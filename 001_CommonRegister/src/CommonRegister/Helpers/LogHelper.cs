using System;

namespace CommonRegister.Helpers
{
    /// <summary>
    /// 日志记录
    /// </summary>
    class LogHelper
    {
        /// <summary>
        /// Null until InitLogger runs; earlier calls are silently dropped.
        /// </summary>
        static TS.Base.ILogBase _logger = null;

        static bool _isLogTest;

        public static bool IsLogTest { get => _isLogTest; set => _isLogTest = value; }

        /// <summary>
        /// 初始化日志
        /// </summary>
        /// <param name="logger">日志对象</param>
        public static void InitLogger(TS.Base.ILogBase logger)
        {
            _logger = logger;
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        public static void WriteLog(string format, params object[] paras)
        {
            // Failures are swallowed so logging never throws into the caller.
            try
            {
                // Without arguments the text is used verbatim, so braces in it cannot raise a
                // FormatException.
                string logMsg = paras == null || paras.Length == 0 ? format : string.Format(format, paras);
                _logger?.Log(logMsg, TS.Base.LogLevel.Info);
            }
            catch (Exception)
            { }
        }

        public static void WriteLog(string logMsg)
        {
            try
            {
                _logger?.Log(logMsg, TS.Base.LogLevel.Info);
            }
            catch (Exception)
            { }
        }

        static string _lastError = string.Empty;
        static DateTime _lastErrorTime = DateTime.Now;

        /// <summary>
        /// 写入错误日志
        /// </summary>
        /// <param name="format">日志信息</param>
        /// <param name="paras">格式化参数</param>
        public static void WriteErrorLog(string format, params object[] paras)
        {
            // Throttles by the unformatted format string, not the arguments, so the same format is
            // logged at most once a minute even with different values. An error at 10:00:00 hides
            // a repeat at 10:00:30 and allows one at 10:01:00.
            if (_lastError != format || DateTime.Now >= _lastErrorTime.AddMinutes(1))
            {
                _lastError = format;
                _lastErrorTime = DateTime.Now;
                WriteLog("错误日志：" + format, paras);
            }
        }

        /// <summary>
        /// 记录执行时间
        /// </summary>
        public static void WriteTime(string descprition)
        {
            if (!IsLogTest)
                return;
            WriteLog(descprition + "-time:" + DateTime.Now.ToString("HH:mm:ss.ffff"));
        }

        static string _lastException = string.Empty;
        static DateTime lastExceptionTime = DateTime.Now;
        /// <summary>
        /// 写入异常日志
        /// </summary>
        public static void WriteExceptionLog(string format, Exception exception)
        {
            try
            {
                string message = exception.Message;

                if (_lastException == message)
                {
                    // A repeated message within a minute is dropped unless IsLogTest is set, which
                    // logs every occurrence.
                    if (DateTime.Now < lastExceptionTime.AddMinutes(1) && !IsLogTest)
                        return;
                }
                _lastException = message;
                lastExceptionTime = DateTime.Now;

                _logger?.Error("异常日志：" + format, exception);
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// 记录调试日志
        /// </summary>
        public static void WriteLog(object obj)
        {
            try
            {
                _logger?.Log(obj, TS.Base.LogLevel.Info);
            }
            catch
            { }
        }
    }
}
