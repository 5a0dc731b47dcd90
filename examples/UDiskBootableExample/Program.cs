/*
 * A console demo of the burn callback flow. The host subscribes to the progress, success, failure
 * and completion events of the UDiskBootable instance. It then plays the writer's side by calling
 * On* for one short successful burn and one failed burn, each followed by OnCompleted.
 */
using System;
using BurnIsoManager;

namespace UDiskBootableExample
{
    /// <summary>
    /// 示例：宿主订阅刻录事件并打印；刻录器一方通过 On* 回调报告一次简短的刻录和一次失败
    /// </summary>
    internal static class Program
    {
        private static void Main()
        {
            UDiskBootable bootable = UDiskBootable.Instance();
            bootable.BurnIsoProgressEvent += (sender, e) => Console.WriteLine($"进度: {e.ActionType} {e.ProgressValue:P0}");
            bootable.BurnIsoSuccessedEvent += sender => Console.WriteLine("刻录成功");
            bootable.BurnIsoFailedEvent += (sender, errorCode) => Console.WriteLine($"刻录失败: {errorCode}");
            bootable.BurnIsoCompletedEvent += sender => Console.WriteLine("刻录结束");

            // Sets DD mode before any burn callbacks, then prints Module1.IsDDMode.
            bootable.SetAsDDMode();
            Console.WriteLine($"DD 模式: {Module1.IsDDMode}");

            // 刻录器的一方：一次简短的刻录
            bootable.OnProgress(ACTION_TYPE.AT_FORMAT, 0.2f);
            bootable.OnProgress(ACTION_TYPE.AT_WRITE_BOOT, 0.5f);
            bootable.OnProgress(ACTION_TYPE.AT_COPY_FILES, 1.0f);
            bootable.OnSuccessed();
            bootable.OnCompleted();

            // 以及一次失败
            bootable.OnFailed((uint)ERROR_CODE.EC_WRITE_FAILED);
            bootable.OnCompleted();
        }
    }
}
