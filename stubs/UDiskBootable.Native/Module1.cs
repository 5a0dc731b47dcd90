// 桩：代替 UDiskBootableLib 的 C++/CLI 模块原生部分（Module1：刻录器本身）。
// 真实的刻录器是设备层，这里无法获得；本桩只做调用名所说的简单工作：
// 记录已设置 DD 模式，复制 16 字节的 exception_ptr 块，清空被销毁的块。
using System;

public static unsafe class Module1
{
    private const int ExceptionPtrSize = 16;

    /// <summary>
    /// 刻录器是否已被设置为 DD 模式
    /// </summary>
    public static bool IsDDMode { get; private set; }

    public static void SetAsDDModeProxy()
    {
        IsDDMode = true;
    }

    public static void __ExceptionPtrCopy(void* destination, void* source)
    {
        Buffer.MemoryCopy(source, destination, ExceptionPtrSize, ExceptionPtrSize);
    }

    public static void __ExceptionPtrDestroy(void* pointer)
    {
        new Span<byte>(pointer, ExceptionPtrSize).Clear();
    }
}
