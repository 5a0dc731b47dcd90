/*
 * Checks that the UDiskBootable singleton passes DD mode on to Module1 and relays each burner
 * callback to its matching public event.
 */
using System.Collections.Generic;
using BurnIsoManager;
using Xunit;

namespace Product.Tests.UDiskBootableLib
{
    public class UDiskBootableTests
    {
        [Fact]
        public void SetAsDDMode_ReachesTheBurner()
        {
            UDiskBootable.Instance().SetAsDDMode();

            Assert.True(Module1.IsDDMode);
        }

        [Fact]
        public void BurnerCallbacks_ReachSubscribersWithTheirArguments()
        {
            UDiskBootable bootable = UDiskBootable.Instance();
            var events = new List<string>();
            BurnIsoProgressEventHandler onProgress = (s, e) => events.Add($"progress {e.ActionType} {e.ProgressValue}");
            BurnIsoSuccessedEventHandler onSuccess = s => events.Add("success");
            BurnIsoFailedEventHandler onFailed = (s, code) => events.Add($"failed {code}");
            // Checks that the sender is the singleton itself and not some other object.
            BurnIsoCompletedEventHandler onCompleted = s => events.Add(s == bootable ? "completed" : "completed by another sender");
            bootable.BurnIsoProgressEvent += onProgress;
            bootable.BurnIsoSuccessedEvent += onSuccess;
            bootable.BurnIsoFailedEvent += onFailed;
            bootable.BurnIsoCompletedEvent += onCompleted;
            try
            {
                bootable.OnProgress(ACTION_TYPE.AT_COPY_FILES, 0.5f);
                bootable.OnSuccessed();
                // The code goes in as a uint, but the expected text shows the handler receives a
                // value that prints as the enum name.
                bootable.OnFailed((uint)ERROR_CODE.EC_WRITE_FAILED);
                bootable.OnCompleted();
            }
            finally
            {
                // The singleton outlives this test, so handlers are removed even if a callback
                // throws.
                bootable.BurnIsoProgressEvent -= onProgress;
                bootable.BurnIsoSuccessedEvent -= onSuccess;
                bootable.BurnIsoFailedEvent -= onFailed;
                bootable.BurnIsoCompletedEvent -= onCompleted;
            }

            // The order matches the call order, so each callback raises its event before
            // returning.
            Assert.Equal(new[] { "progress AT_COPY_FILES 0.5", "success", "failed EC_WRITE_FAILED", "completed" }, events);
        }
    }
}
