/*
 * Declares the burn action kinds, the error codes and the event handler shapes of a USB boot-disk
 * writer, plus the callback interface the writer uses to report progress, success, error, failure
 * and completion. In the console example the host subscribes to events, while the writer side
 * calls the On* methods directly.
 */
namespace BurnIsoManager
{
    /// <summary>
    /// 刻录动作类型
    /// </summary>
    public enum ACTION_TYPE
    {
        /// <summary>
        /// AT_NONE is 0 and the later actions are numbered 1 to 4.
        /// </summary>
        AT_NONE = 0,
        AT_SCAN_ISO,
        AT_FORMAT,
        AT_WRITE_BOOT,
        AT_COPY_FILES
    }

    /// <summary>
    /// 刻录失败的错误码（由刻录器的 uint 错误码转换而来）
    /// </summary>
    public enum ERROR_CODE : uint
    {
        /// <summary>
        /// EC_SUCCESS is 0 and the failures count up from 1, so EC_CANCELED is 5. A raw uint
        /// outside 0–5 has no name in this enum.
        /// </summary>
        EC_SUCCESS = 0,
        EC_OPEN_ISO_FAILED,
        EC_OPEN_DEVICE_FAILED,
        EC_FORMAT_FAILED,
        EC_WRITE_FAILED,
        EC_CANCELED
    }

    /// <summary>
    /// 异常发生位置的错误码
    /// </summary>
    public enum ExceptionPositionErrorCode
    {
        EPEC_NORMAL = 0
    }

    public delegate void BurnIsoCompletedEventHandler(object sender);

    public delegate void BurnIsoSuccessedEventHandler(object sender);

    public delegate void BurnIsoErrorEventHandler(object sender, ExceptionPositionArgs e);

    public delegate void BurnIsoFailedEventHandler(object sender, ERROR_CODE errorCode);

    public delegate void BurnIsoProgressEventHandler(object sender, BurnIsoProgressEventArgs e);

    public delegate void ScanIsoEventHandler(object sender, ScanIsoEventArgs e);

    /// <summary>
    /// Unlike the other handlers, this one carries a text and an int value along with the sender.
    /// </summary>
    public delegate void RefreshDeviceEventHandler(object sender, string text, int value);

    public delegate void RefreshDeviceBeginEventHandler(object sender);

    public delegate void RefreshDeviceEndEventHandler(object sender);

    /// <summary>
    /// 刻录器回调接口：刻录器通过它报告进度与结果
    /// </summary>
    public interface IUDiskBootable
    {
        void SetAsDDMode();

        void OnCompleted();

        void OnSuccessed();

        /// <summary>
        /// Errors arrive as a signed int, while failures come in through OnFailed as an unsigned
        /// code.
        /// </summary>
        void OnError(int iErrorCode);

        void OnFailed(uint iErrorCode);

        void OnProgress(ACTION_TYPE actionType, float fRate);
    }
}
