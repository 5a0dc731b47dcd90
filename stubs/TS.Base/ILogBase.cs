// 桩：代替厂商基础库 TS.Base.dll 的日志接口。宿主程序实现它，并通过 InitLogger 传入。
using System;

namespace TS.Base
{
    /// <summary>
    /// 日志级别
    /// </summary>
    public enum LogLevel
    {
        Debug,
        Info,
        Warn,
        Error
    }

    /// <summary>
    /// 日志接口（由宿主程序实现）
    /// </summary>
    public interface ILogBase
    {
        void Log(object message, LogLevel level);

        void Info(string message, params object[] args);

        void Error(string message, Exception ex);
    }
}
