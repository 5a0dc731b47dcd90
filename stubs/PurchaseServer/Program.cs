// 替身：代替厂商的购买（计费）服务器（见 PurchaseServer.cs）。用法：PurchaseServer <端口>，在 127.0.0.1:<端口> 上服务，Ctrl+C 退出。
using System;
using System.Threading;

namespace PurchaseServer
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: PurchaseServer <port>");
                return 1;
            }
            PurchaseServerStub.Start(port);
            Console.WriteLine("purchase server stand-in on http://127.0.0.1:{0}/ (orders stay unpaid); Ctrl+C to stop", port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
