/*
 * Declares the argument objects for ISO burning and scanning events and the UDiskBootable
 * singleton that raises those events, followed by fixed-size opaque structs for native interop.
 * Callers get the one shared UDiskBootable through Instance() and subscribe to its events.
 * OnCompleted, OnSuccessed, OnFailed and OnProgress wrap their parameters into argument objects or
 * enum values and hand them to the matching protected raise_* method. Each raise_* method reads
 * its event's delegate once and invokes it only when someone has subscribed. SetAsDDMode holds no
 * state of its own and forwards to Module1.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System;

namespace BurnIsoManager
{
    /// <summary>
    /// Result of an ISO scan as handed to ScanIsoEvent handlers; a plain holder that does no
    /// checking of the values it is given.
    /// </summary>
    public class ScanIsoEventArgs
    {
        /// <summary>
        /// Holds -1 until a setter assigns it; the constructor sets it explicitly because an int
        /// field would otherwise start at 0.
        /// </summary>
        private int defaultPartitionType;
        /// <summary>
        /// Null until assigned, and the getter returns the same list object, so readers must check
        /// for null and any change to the list is seen by everyone holding this args object.
        /// </summary>
        private List<int> supportPartitionType;
        private bool isMismatchSize;
        private bool hasWinInst;

        public int DefaultPartitionType
        {
            get { return defaultPartitionType; }
            set { defaultPartitionType = value; }
        }
        public List<int> SupportPartitionType
        {
            get { return supportPartitionType; }
            set { supportPartitionType = value; }
        }

        /// <summary>
        /// MarshalAs U1 makes this bool cross into native code as a single byte instead of the
        /// default four-byte Win32 BOOL.
        /// </summary>
        public bool IsMismatchSize
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return isMismatchSize; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { isMismatchSize = value; }
        }
        public bool HasWinInst
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get { return hasWinInst; }
            [param: MarshalAs(UnmanagedType.U1)]
            set { hasWinInst = value; }
        }

        /// <summary>
        /// IsMismatchSize and HasWinInst are not set here and keep the bool default of false.
        /// </summary>
        public ScanIsoEventArgs()
        {
            defaultPartitionType = -1;
            supportPartitionType = null;
        }
    }

    /// <summary>
    /// Carries one error-position code; unlike BurnIsoProgressEventArgs it does not derive from
    /// EventArgs, and a new instance reports EPEC_NORMAL until the code is overwritten.
    /// </summary>
    public class ExceptionPositionArgs
    {
        private ExceptionPositionErrorCode exceptionErrorCode;

        public ExceptionPositionErrorCode ExceptionErrorCode
        {
            get { return exceptionErrorCode; }
            set { exceptionErrorCode = value; }
        }

        public ExceptionPositionArgs()
        {
            this.exceptionErrorCode = ExceptionPositionErrorCode.EPEC_NORMAL;
        }
    }


    /// <summary>
    /// OnProgress creates a fresh instance for every report, so a handler may keep the object
    /// without later reports overwriting it.
    /// </summary>
    public class BurnIsoProgressEventArgs : EventArgs
    {
        private float progressValue;
        private ACTION_TYPE actionType;

        public float ProgressValue
        {
            get { return progressValue; }
            set { progressValue = value; }
        }

        public ACTION_TYPE ActionType
        {
            get { return actionType; }
            set { actionType = value; }
        }
    }


    /// <summary>
    /// Raises burn, scan and device-refresh events to subscribers; the constructor is protected, so
    /// the shared object comes from Instance() or a derived class builds its own.
    /// </summary>
    public class UDiskBootable : IUDiskBootable
    {
        /// <summary>
        /// Synchronized on an instance event makes its add and remove accessors lock this object,
        /// so concurrent subscribe and unsubscribe calls do not lose each other's updates to the
        /// delegate.
        /// </summary>
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event BurnIsoCompletedEventHandler BurnIsoCompletedEvent;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event BurnIsoSuccessedEventHandler BurnIsoSuccessedEvent;
        
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event BurnIsoErrorEventHandler BurnIsoErrorEvent;
        
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event BurnIsoFailedEventHandler BurnIsoFailedEvent;
        
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event BurnIsoProgressEventHandler BurnIsoProgressEvent;
        
        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event ScanIsoEventHandler ScanIsoEvent;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event RefreshDeviceEventHandler RefreshDeviceEvent;


        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event RefreshDeviceBeginEventHandler RefreshDeviceBeginEvent;

        [method: MethodImpl(MethodImplOptions.Synchronized)]
        public event RefreshDeviceEndEventHandler RefreshDeviceEndEvent;


        /// <summary>
        /// The shared object handed out by Instance(); null until the first call creates it.
        /// </summary>
        private static UDiskBootable s_uDiskBootable;


        protected UDiskBootable()
        {

        }

        /// <summary>
        /// Virtual so a derived class can replace the behaviour; the base version changes nothing
        /// in this object and only calls Module1.SetAsDDModeProxy.
        /// </summary>
        public virtual void SetAsDDMode()
        {
            Module1.SetAsDDModeProxy();
        }

        /// <summary>
        /// Creates the object on the first call and returns that same object on every later call;
        /// this method only ever builds a plain UDiskBootable, never a derived type.
        /// </summary>
        public static UDiskBootable Instance()
        {
            if (UDiskBootable.s_uDiskBootable == null)
            {
                UDiskBootable.s_uDiskBootable = new UDiskBootable();
            }
            return s_uDiskBootable;
        }

        public void OnCompleted()
        {
            raise_BurnIsoCompletedEvent(this);
        }


        public void OnSuccessed()
        {
            raise_BurnIsoSuccessedEvent(this);
        }


        public void OnError(int iErrorCode)
        {

        }

        /// <summary>
        /// The explicit cast does not check that the number is a named ERROR_CODE member, so
        /// handlers can receive values outside the enum's defined set and should cope with unknown
        /// codes.
        /// </summary>
        public void OnFailed(uint iErrorCode)
        {
            raise_BurnIsoFailedEvent(this, (ERROR_CODE)iErrorCode);
        }


        /// <summary>
        /// Copies both parameters unchanged into a new args object; for example OnProgress(type,
        /// 0.5f) reaches handlers with ProgressValue 0.5 and the same ActionType, with no clamping
        /// to any range.
        /// </summary>
        public void OnProgress(ACTION_TYPE actionType, float fRate)
        {
            BurnIsoProgressEventArgs burnIsoProgressEventArgs = new BurnIsoProgressEventArgs();

            burnIsoProgressEventArgs.ActionType = actionType;
            burnIsoProgressEventArgs.ProgressValue = fRate;

            raise_BurnIsoProgressEvent(this, burnIsoProgressEventArgs);
        }

        /// <summary>
        /// Copying the event into a local first means an unsubscribe on another thread between the
        /// check and the call cannot leave a null delegate to invoke. A multicast delegate runs
        /// subscribers in order, and an exception from one stops the rest and propagates to whoever
        /// called the On* method.
        /// </summary>
        protected void raise_BurnIsoCompletedEvent(object sender)
        {
            BurnIsoCompletedEventHandler handler = this.BurnIsoCompletedEvent;
            if (handler != null)
            {
                handler(sender);
            }
        }

        protected void raise_BurnIsoSuccessedEvent(object sender)
        {
            BurnIsoSuccessedEventHandler handler = this.BurnIsoSuccessedEvent;
            if (handler != null)
            {
                handler(sender);
            }
        }

        /// <summary>
        /// The args object is passed on as given, with no default filled in, so a null e reaches
        /// handlers as null.
        /// </summary>
        protected void raise_BurnIsoErrorEvent(object sender, ExceptionPositionArgs e)
        {
            BurnIsoErrorEventHandler handler = this.BurnIsoErrorEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void raise_BurnIsoFailedEvent(object sender, ERROR_CODE errorCode)
        {
            BurnIsoFailedEventHandler handler = this.BurnIsoFailedEvent;
            if (handler != null)
            {
                handler(sender, errorCode);
            }
        }

        protected void raise_BurnIsoProgressEvent(object sender, BurnIsoProgressEventArgs e)
        {
            BurnIsoProgressEventHandler handler = this.BurnIsoProgressEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// Handlers get the caller's ScanIsoEventArgs object itself, so a property changed by one
        /// handler is seen by handlers that run after it and by the caller.
        /// </summary>
        protected void raise_ScanIsoEvent(object sender, ScanIsoEventArgs e)
        {
            ScanIsoEventHandler handler = this.ScanIsoEvent;
            if (handler != null)
            {
                handler(sender, e);
            }
        }

        protected void raise_RefreshDeviceEvent(object sender, string text, int value)
        {
            RefreshDeviceEventHandler handler = this.RefreshDeviceEvent;
            if (handler != null)
            {
                handler(sender, text, value);
            }
        }

        protected void raise_RefreshDeviceBeginEvent(object sender)
        {
            RefreshDeviceBeginEventHandler handler = this.RefreshDeviceBeginEvent;
            if (handler != null)
            {
                handler(sender);
            }
        }

        protected void raise_RefreshDeviceEndEvent(object sender)
        {
            RefreshDeviceEndEventHandler handler = this.RefreshDeviceEndEvent;
            if (handler != null)
            {
                handler(sender);
            }
        }
    }
}

/// <summary>
/// Each NativeBlock struct takes its byte count from the Size in StructLayout, not from its one
/// private long, and exposes no members, so managed code can only reserve or point at that many
/// bytes. UnsafeValueType marks it as holding an unmanaged buffer, which makes the JIT add stack
/// overrun checks around locals of this type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 35), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock35 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock36 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 37), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock37 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 38), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock38 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 39), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock39 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 40), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock40 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 41), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock41 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 42), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock42 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 43), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock43 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 44), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock44 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 47), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock47 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 49), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock49 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 50), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock50 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 51), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock51 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 52), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock52 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 62), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock62 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 66), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock66 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 67), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock67 { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 68), NativeCppClass, UnsafeValueType]
internal unsafe struct NativeBlock68 { private long data; }
/// <summary>
/// The int-based blocks follow the same sized-by-attribute pattern but without UnsafeValueType, so
/// they get no stack overrun checks.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
internal unsafe struct NativeIntBlock20A { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 44), NativeCppClass]
internal unsafe struct NativeIntBlock44A { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass]
internal unsafe struct NativeIntBlock20B { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass]
internal unsafe struct NativeIntBlock28 { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass]
internal unsafe struct NativeIntBlock36 { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 44), NativeCppClass]
internal unsafe struct NativeIntBlock44B { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 52), NativeCppClass]
internal unsafe struct NativeIntBlock52 { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass]
internal unsafe struct NativeIntBlock12 { private int data; }

[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal unsafe struct DevInfo_Entry { private long data; }
/// <summary>
/// A 64-byte opaque record with a nested 32-byte opaque type; CLSCompliant(false) marks the nested
/// struct as outside the Common Language Specification.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 64), NativeCppClass]
internal unsafe struct EHExceptionRecord
{
    private long data;

    [StructLayout(LayoutKind.Sequential, Size = 32), CLSCompliant(false), NativeCppClass]
    public unsafe struct EHParameters { private long data; }
}
/// <summary>
/// The three 4-byte and three 8-byte structs that follow have no members, only a size, so managed
/// code can hold pointers to them without reading their contents.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal unsafe struct HDC__ { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal unsafe struct HINSTANCE__ { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 4), NativeCppClass]
internal unsafe struct HWND__ { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal unsafe struct ICLRRuntimeHost { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal unsafe struct ICorRuntimeHost { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass]
internal unsafe struct IUnknown { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal unsafe struct _CUSTOM_SYSTEM_EVENT_TRIGGER_CONFIG { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass]
internal unsafe struct _Collvec { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass]
internal unsafe struct _Ctypevec { private long data; }
/// <summary>
/// Unlike the three structs before it, this one and the _DEVICE_* structs after it carry
/// UnsafeValueType.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 44), NativeCppClass, UnsafeValueType]
internal unsafe struct _Cvtvec { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 16), NativeCppClass, UnsafeValueType]
internal unsafe struct _DEVICE_DATA_SET_RANGE { private long data; }
[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass, UnsafeValueType]
internal unsafe struct _DEVICE_DSM_DEFINITION { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 28), NativeCppClass, UnsafeValueType]
internal unsafe struct _DEVICE_MANAGE_DATA_SET_ATTRIBUTES { private int data; }
[StructLayout(LayoutKind.Sequential, Size = 36), NativeCppClass, UnsafeValueType]
internal unsafe struct _DEVICE_MANAGE_DATA_SET_ATTRIBUTES_OUTPUT { private int data; }
