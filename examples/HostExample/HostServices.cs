/*
 * Supplies the three host-side services the libraries ask for. The logger writes each line to
 * Debug output and appends it to a file. The GA reporter only logs events under a random user key
 * for each run. The register bridge forwards IxdeNia's email-and-code requests to CommonRegister's
 * account system.
 */
using System;
using System.Diagnostics;
using System.IO;
using CommonRegister.Helpers;
using IxdeNia.Services;
using TS.Base;

namespace HostExample
{
    /// <summary>
    /// 宿主的日志：写入 logs/host.log，同时写到 Debug
    /// </summary>
    internal class HostLogger : ILogBase
    {
        private readonly string _path;
        /// <summary>
        /// Lets only one thread append to the file at a time, while Debug output is written outside
        /// the lock.
        /// </summary>
        private readonly object _lock = new object();

        public HostLogger(string path)
        {
            _path = path;
            // Creates the folder at construction, with no error if it already exists, so later
            // appends need only the file, which AppendAllText creates on first use.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
        }

        public void Log(object message, LogLevel level)
        {
            // Each line holds the local time to the millisecond, the level in brackets, then the
            // message.
            string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, message);
            Debug.WriteLine(line);
            lock (_lock)
            {
                File.AppendAllText(_path, line + Environment.NewLine);
            }
        }

        public void Info(string message, params object[] args)
        {
            // Formatting is skipped when there are no args, so a message with literal braces is
            // logged unchanged. With args, a malformed placeholder throws FormatException.
            Log(args == null || args.Length == 0 ? message : string.Format(message, args), LogLevel.Info);
        }

        public void Error(string message, Exception ex)
        {
            // Appends the exception's ToString, stack trace included, after a space. A null ex
            // leaves only the trailing space.
            Log(message + " " + ex, LogLevel.Error);
        }
    }

    /// <summary>
    /// 宿主的 GA：只把事件记进日志
    /// </summary>
    internal class HostGA : IGABase
    {
        /// <summary>
        /// A random 32-hex-digit key without dashes, made once per HostGA instance.
        /// </summary>
        private readonly string _userKey = Guid.NewGuid().ToString("N");

        public string GetPublicUserKey()
        {
            return _userKey;
        }

        public void SendGAReport(int type, string clientId, string time, string category, string action, string label, bool isEvent)
        {
            App.Logger.Info("GA type={0} client={1} time={2} {3}/{4}/{5} event={6}", type, clientId, time, category, action, label, isEvent);
        }
    }

    /// <summary>
    /// IxdeNia 的注册端口，交给 CommonRegister 的账号系统
    /// </summary>
    internal class HostRegisters : IRegisters
    {
        public bool IEmailAndCodeRegister(string email, string code)
        {
            // Passes the pair unchanged to CommonRegister and returns its result.
            return NewRegisterBuyHelper.AotoRegisterAccountSystem(email, code);
        }

        public void SetEmailAndCodeOnRegisterWin(string email, string code)
        {
            // Hands the pair to CommonRegister's two-argument ShowRegister overload.
            NewRegisterBuyHelper.ShowRegister(email, code);
        }
    }
}
