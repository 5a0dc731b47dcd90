/*
 * Checks two things. First, that LogHelper forwards messages to the ILogBase host given to
 * InitLogger. Second, that HttpClientHelper.GetData decrypts an encrypted answer for the caller
 * but keeps its plain data out of the log. Each test re-initialises the static logger with a fresh
 * HostLogger and then compares the exact lines that logger recorded.
 */
using System;
using System.Collections.Generic;
using CommonRegister.Helpers;
using CommonRegister.HelpersInternal;
using CommonRegister.Models.HttpJsons;
using TS.Base;
using Xunit;

namespace Product.Tests.CommonRegister
{
    // 与同一集合的测试共用 LogHelper 的静态日志，不并行运行
    [Collection("CommonRegister")]
    public class LogHelperTests
    {
        /// <summary>
        /// Records every call as one string tagged with the level or the method used. A line
        /// starting with "Info():" would mean the Info method was called, which the expected list
        /// never contains.
        /// </summary>
        private class HostLogger : ILogBase
        {
            public readonly List<string> Lines = new List<string>();

            public void Log(object message, LogLevel level) => Lines.Add($"{level}:{message}");

            public void Info(string message, params object[] args) => Lines.Add("Info():" + string.Format(message, args));

            public void Error(string message, Exception ex) => Lines.Add($"Error:{message}:{ex.Message}");
        }

        [Fact]
        public void LogsReachTheHostLogger_RepeatedErrorsWithinAMinuteOnce_TimeOnlyWhenLogTest()
        {
            var host = new HostLogger();
            LogHelper.InitLogger(host);
            // With IsLogTest false, WriteTime writes nothing, which is why "skipped" is absent
            // from the expected lines.
            LogHelper.IsLogTest = false;

            LogHelper.WriteLog("加载语言资源：{0}", "zh-CN");
            LogHelper.WriteErrorLog("ViewBase Load Error:{0}", "x");
            // The second error uses the same format within a minute, so it is dropped even though
            // its argument differs ("y" instead of "x").
            LogHelper.WriteErrorLog("ViewBase Load Error:{0}", "y");
            LogHelper.WriteExceptionLog("格式化显示内容出错", new InvalidOperationException("boom"));
            // A repeated exception log with the same text and exception message is also recorded
            // only once.
            LogHelper.WriteExceptionLog("格式化显示内容出错", new InvalidOperationException("boom"));
            LogHelper.WriteTime("skipped");
            // The message contains braces and is passed with no arguments; it must appear
            // unchanged in the log.
            LogHelper.WriteErrorLog("服务器返回：{\"code\":1}");

            Assert.Equal(new[]
            {
                "Info:加载语言资源：zh-CN",
                "Info:错误日志：ViewBase Load Error:x",
                "Error:异常日志：格式化显示内容出错:boom",
                "Info:错误日志：服务器返回：{\"code\":1}",
            }, host.Lines);
        }

        [Fact]
        public void EncryptedAnswer_IsDecryptedForTheCaller_ButItsPlainDataStaysOutOfTheLog()
        {
            var host = new HostLogger();
            LogHelper.InitLogger(host);
            // Builds the Data field the same way a server answer is built: the JSON is serialized
            // and then encrypted.
            string data = ConvertHelper.Encrypt(ConvertHelper.SerializeObject(new LogonResponseData { access_token = "tok-3f9a", email = "someone@example.com" }));

            LogonResponseData parsed = HttpClientHelper.GetData<LogonResponseData>(ConvertHelper.SerializeObject(new ResponseData { Code = 0, Data = data }), out int status);

            Assert.Equal(0, status);
            Assert.Equal("tok-3f9a", parsed.access_token);
            // No logged line may contain the decrypted token, even though the caller received it.
            Assert.DoesNotContain(host.Lines, l => l.Contains("tok-3f9a"));
        }
    }
}
