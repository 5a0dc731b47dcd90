// 替身：代替厂商的账号服务器（见 AccountServer.cs）。用法：AccountServer <端口>，在 127.0.0.1:<端口> 上服务，Ctrl+C 退出。
using System;
using System.Threading;

namespace AccountServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: AccountServer <port>");
                return 1;
            }
            AccountServerStub.Start(port);
            Console.WriteLine("account server stand-in on http://127.0.0.1:{0}/ (always refuses); Ctrl+C to stop", port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
