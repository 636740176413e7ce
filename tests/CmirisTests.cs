/*
 * Exercises the cmirisLib wrapper: handle lifetime, opening and closing the device, preview
 * capture into a caller's buffer, the event and device event queues with their timed and blocking
 * reads, and the settings. Failures show up in two ways. Some calls throw, and the tests compare
 * the exception's HResult with the three constants. Others return a status int, where 0 means
 * success and 1 means a refusal or an empty read. Most tests hold the handle in a using, so its
 * release destroys the CMIris; tests that destroy one by hand mark the handle invalid afterwards
 * so it is not destroyed twice.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Threading;
using CmirisLibWrapper;
using Xunit;

public class CmirisTests
{
    /// <summary>
    /// Standard HRESULTs for an invalid handle, an invalid argument and a call in the wrong state,
    /// in the signed form that Exception.HResult uses.
    /// </summary>
    const int E_HANDLE = unchecked((int)0x80070006), E_INVALIDARG = unchecked((int)0x80070057), E_NOT_VALID_STATE = unchecked((int)0x8007139F);
    /// <summary>
    /// One preview frame, 64 bytes wide and 48 rows high, at one byte per pixel, as the reads at
    /// row * 64 + column below assume.
    /// </summary>
    const int FrameSize = 64 * 48;

    /// <summary>
    /// Fails the test unless the call throws, and returns the HResult of the exception it threw.
    /// </summary>
    static int HResultOf(Action call) => Assert.ThrowsAny<Exception>(call).HResult;

    /// <summary>
    /// Creates an EMX CMIris and opens its device; the caller owns and disposes the handle.
    /// </summary>
    static CMI_HANDLE Open()
    {
        var handle = cmirisLib.cmi_createCMIris(DeviceModel.CMI_MODEL_EMX);
        cmirisLib.cmi_openDevice(handle, new CMI_DEVICE_INFO { deviceModel = DeviceModel.CMI_MODEL_EMX });
        return handle;
    }

    [Fact]
    public void ReadsTheLibraryVersion()
    {
        cmirisLib.cmi_getCMIrisVersion(out int major, out int minor, out int revision);
        // The wrapper reports version 1.2.0.
        Assert.Equal((1, 2, 0), (major, minor, revision));
    }

    [Fact]
    public void DisposingTheHandleDestroysTheCMIris()
    {
        var handle = cmirisLib.cmi_createCMIris(DeviceModel.CMI_MODEL_EMX);
        // The raw pointer is kept so the CMIris can be named after Dispose; destroying it again
        // then throws E_HANDLE, which shows that Dispose ran ReleaseHandle.
        IntPtr raw = handle.DangerousGetHandle();
        Assert.False(handle.IsInvalid);
        handle.Dispose();
        Assert.Equal(E_HANDLE, HResultOf(() => cmirisLib.cmi_destroyCMIris(raw)));
        // 0 is no DeviceModel member, so creation refuses it.
        Assert.Equal(E_INVALIDARG, HResultOf(() => cmirisLib.cmi_createCMIris((DeviceModel)0)));
    }

    [Fact]
    public void OpensAndClosesTheDeviceOnce()
    {
        using var handle = cmirisLib.cmi_createCMIris(DeviceModel.CMI_MODEL_EMX);
        // A default CMI_DEVICE_INFO carries model 0 and is refused; closing before any open is a
        // state error.
        Assert.Equal(E_INVALIDARG, HResultOf(() => cmirisLib.cmi_openDevice(handle, new CMI_DEVICE_INFO())));
        Assert.Equal(E_NOT_VALID_STATE, HResultOf(() => cmirisLib.cmi_closeDevice(handle)));
        cmirisLib.cmi_openDevice(handle, new CMI_DEVICE_INFO { deviceModel = DeviceModel.CMI_MODEL_EMX });
        // The device opens only once: a second open and a second close both give
        // E_NOT_VALID_STATE.
        Assert.Equal(E_NOT_VALID_STATE, HResultOf(() => cmirisLib.cmi_openDevice(handle, new CMI_DEVICE_INFO { deviceModel = DeviceModel.CMI_MODEL_EMX })));
        cmirisLib.cmi_closeDevice(handle);
        Assert.Equal(E_NOT_VALID_STATE, HResultOf(() => cmirisLib.cmi_closeDevice(handle)));
    }

    [Fact]
    public void CapturesPreviewFramesIntoTheCallersBuffer()
    {
        using var handle = Open();
        // The two ints decide the buffer size: 2 and 1 need three frames, 3 * 3072 = 9216 bytes,
        // while 2 and 31 are refused.
        Assert.Equal(E_INVALIDARG, HResultOf(() => cmirisLib.cmi_getBufferSize(handle, 2, 31)));
        int size = cmirisLib.cmi_getBufferSize(handle, 2, 1);
        Assert.Equal(3 * FrameSize, size);

        // An anonymous memory-mapped file provides memory behind a SafeHandle that
        // cmi_startCapture writes into; the accessor reads the frames back.
        using var map = MemoryMappedFile.CreateNew(null, size);
        using var view = map.CreateViewAccessor();
        var buffer = view.SafeMemoryMappedViewHandle;
        // A buffer one byte short of the size from cmi_getBufferSize is refused, and forcing a
        // capture before a start is a state error.
        Assert.Equal(E_INVALIDARG, HResultOf(() => cmirisLib.cmi_startCapture(handle, size - 1, buffer)));
        Assert.Equal(E_NOT_VALID_STATE, HResultOf(() => cmirisLib.cmi_forceCapture(handle)));
        cmirisLib.cmi_startCapture(handle, size, buffer);
        Assert.Equal(E_NOT_VALID_STATE, HResultOf(() => cmirisLib.cmi_startCapture(handle, size, buffer)));
        // Checks the pixel at row 2, column 3: the first frame holds 3 + 2 there and the second
        // frame holds 16 more.
        Assert.Equal((byte)(3 + 2), view.ReadByte(2 * 64 + 3));
        Assert.Equal((byte)(3 + 2 + 16), view.ReadByte(FrameSize + 2 * 64 + 3));

        // The start leaves two events to read: the second read with timeout 0 gives id 1, and
        // cmi_forceCapture then queues id 2.
        var ev = new CMI_EVENT();
        Assert.Equal(0, cmirisLib.cmi_readEvent(handle, ev, 0));
        Assert.Equal(0, cmirisLib.cmi_readEvent(handle, ev, 0));
        Assert.Equal(1, ev.event_id);
        cmirisLib.cmi_forceCapture(handle);
        Assert.Equal(0, cmirisLib.cmi_readEvent(handle, ev, 0));
        Assert.Equal(2, ev.event_id);

        // cmi_clearEventQueue drops what the restart queued, so the next read gives id 3, left by
        // cmi_stopCapture.
        cmirisLib.cmi_startCapture(handle, size, buffer);
        cmirisLib.cmi_clearEventQueue(handle);
        cmirisLib.cmi_stopCapture(handle);
        Assert.Equal(0, cmirisLib.cmi_readEvent(handle, ev, 0));
        Assert.Equal(3, ev.event_id);

        // Releasing a null pointer is refused, and so is releasing the same buffer a second time.
        Assert.Equal(E_INVALIDARG, HResultOf(() => cmirisLib.cmi_releasePreviewBuffer(handle, IntPtr.Zero)));
        cmirisLib.cmi_releasePreviewBuffer(handle, buffer.DangerousGetHandle());
        Assert.Equal(E_INVALIDARG, HResultOf(() => cmirisLib.cmi_releasePreviewBuffer(handle, buffer.DangerousGetHandle())));

        cmirisLib.cmi_closeDevice(handle);
        // After the device is closed, capture cannot start.
        Assert.Equal(E_NOT_VALID_STATE, HResultOf(() => cmirisLib.cmi_startCapture(handle, size, buffer)));
    }

    [Fact]
    public void ReadsDeviceEventsAndTimesOut()
    {
        using var handle = Open();
        // Two device events are waiting: timeout 0 reads id 1, and timeout -1 reads id 2 without
        // blocking because one is there.
        cmirisLib.cmi_closeDevice(handle);
        var dm = new CMI_DM_EVENT();
        Assert.Equal(0, cmirisLib.cmi_readDMEvent(handle, dm, 0));
        Assert.Equal(1, dm.event_id);
        Assert.Equal(0, cmirisLib.cmi_readDMEvent(handle, dm, -1));
        Assert.Equal(2, dm.event_id);

        // 9 is a marker: on an empty queue the read returns 1 and leaves event_id as it was, and a
        // 100 ms timeout blocks about that long, with 90 allowing for timer granularity.
        dm.event_id = 9;
        Assert.Equal(1, cmirisLib.cmi_readDMEvent(handle, dm, 0));
        var started = DateTime.UtcNow;
        Assert.Equal(1, cmirisLib.cmi_readDMEvent(handle, dm, 100));
        Assert.True(DateTime.UtcNow - started >= TimeSpan.FromMilliseconds(90));
        Assert.Equal(9, dm.event_id);

        // cmi_clearDMEventQueue returns 0, and nothing is left for the next read.
        cmirisLib.cmi_openDevice(handle, new CMI_DEVICE_INFO { deviceModel = DeviceModel.CMI_MODEL_EMX });
        Assert.Equal(0, cmirisLib.cmi_clearDMEventQueue(handle));
        Assert.Equal(1, cmirisLib.cmi_readDMEvent(handle, dm, 0));
    }

    /// <summary>
    /// Runs the read on another thread, asserts it is still blocked after 200 ms, then cancels and
    /// requires it to end within 5 s; returns the read's result, or -1 if it never set one.
    /// </summary>
    static int ReadBlocked(Func<int> read, Action cancel)
    {
        int result = -1;
        var reader = new Thread(() => result = read());
        reader.Start();
        Assert.False(reader.Join(200));
        cancel();
        Assert.True(reader.Join(5000));
        return result;
    }

    [Fact]
    public void CancelsABlockedRead()
    {
        using var handle = Open();
        // Empties the device queue so that the -1 read below has nothing to take and blocks.
        cmirisLib.cmi_clearDMEventQueue(handle);
        var ev = new CMI_EVENT { event_id = 5 };
        // A cancelled read returns 0 and sets event_id to 0, EVENT_ID_NONE, and the cancel that
        // woke it returns 0.
        Assert.Equal(0, ReadBlocked(() => cmirisLib.cmi_readEvent(handle, ev, -1), () => Assert.Equal(0, cmirisLib.cmi_cancelPendingReadEvent(handle))));
        Assert.Equal(0, ev.event_id);

        var dm = new CMI_DM_EVENT { event_id = 5 };
        Assert.Equal(0, ReadBlocked(() => cmirisLib.cmi_readDMEvent(handle, dm, -1), () => cmirisLib.cmi_cancelPendingReadDMEvent(handle)));
        Assert.Equal(0, dm.event_id);

        cmirisLib.cmi_getBufferSize(handle, 1, 0);
        using var map = MemoryMappedFile.CreateNew(null, FrameSize);
        using var view = map.CreateViewAccessor();
        cmirisLib.cmi_startCapture(handle, FrameSize, view.SafeMemoryMappedViewHandle);
        // With no read pending, the cancel returns 1 and the capture's event stays queued for the
        // next read.
        Assert.Equal(1, cmirisLib.cmi_cancelPendingReadEvent(handle));
        Assert.Equal(0, cmirisLib.cmi_readEvent(handle, ev, 0));
        Assert.Equal(1, ev.event_id);
    }

    [Fact]
    public void DestroyWakesABlockedRead()
    {
        // No using here: destroying the CMIris by hand wakes the blocked read with 0 and
        // EVENT_ID_NONE, and SetHandleAsInvalid then keeps the release from destroying it again.
        var handle = cmirisLib.cmi_createCMIris(DeviceModel.CMI_MODEL_EMX);
        var ev = new CMI_EVENT { event_id = 5 };
        Assert.Equal(0, ReadBlocked(() => cmirisLib.cmi_readEvent(handle, ev, -1), () => cmirisLib.cmi_destroyCMIris(handle.DangerousGetHandle())));
        Assert.Equal(0, ev.event_id);
        handle.SetHandleAsInvalid();
    }

    [Fact]
    public void ThrowingSettingsKeepWhatWasSetAndRefuseWithAnHResult()
    {
        using var handle = cmirisLib.cmi_createCMIris(DeviceModel.CMI_MODEL_EMX);
        cmirisLib.cmi_setWhichEye(handle, WhichEye.CMI_EYE_RIGHT_EYE);
        // A setter that throws leaves the earlier value in place.
        Assert.Equal(E_INVALIDARG, HResultOf(() => cmirisLib.cmi_setWhichEye(handle, (WhichEye)4)));
        Assert.Equal(0, cmirisLib.cmi_getWhichEye(handle, out int eye));
        Assert.Equal(WhichEye.CMI_EYE_RIGHT_EYE, (WhichEye)eye);
        var destroyed = cmirisLib.cmi_createCMIris(DeviceModel.CMI_MODEL_EMX);
        cmirisLib.cmi_destroyCMIris(destroyed.DangerousGetHandle());
        // A getter on a destroyed CMIris returns 1 instead of throwing; the handle is marked
        // invalid before the assertion, so even a failing assert never releases it again.
        int status = cmirisLib.cmi_getWhichEye(destroyed, out _);
        destroyed.SetHandleAsInvalid();
        Assert.Equal(1, status);

        cmirisLib.cmi_setIrisMargins(handle, 1, 2, 3, 4);
        // Negative margins are refused, and all four earlier margins stay.
        Assert.Equal(E_INVALIDARG, HResultOf(() => cmirisLib.cmi_setIrisMargins(handle, 1, 2, -3, 4)));
        cmirisLib.cmi_getIrisMargins(handle, out int left, out int right, out int top, out int bottom);
        Assert.Equal((1, 2, 3, 4), (left, right, top, bottom));

        // A new CMIris starts in CMI_BMT_CONTINUOUS_LIGHTING; 3 lies past the last BMTCaptureMode
        // member and is refused.
        Assert.Equal(BMTCaptureMode.CMI_BMT_CONTINUOUS_LIGHTING, cmirisLib.cmi_getBMTMode(handle));
        cmirisLib.cmi_setBMTMode(handle, BMTCaptureMode.CMI_BMT_QUIT_AFTER_IRIS);
        Assert.Equal(E_INVALIDARG, HResultOf(() => cmirisLib.cmi_setBMTMode(handle, (BMTCaptureMode)3)));
        Assert.Equal(BMTCaptureMode.CMI_BMT_QUIT_AFTER_IRIS, cmirisLib.cmi_getBMTMode(handle));
    }

    [Fact]
    public void StatusSettingsReadBackWhatWasSet()
    {
        using var h = cmirisLib.cmi_createCMIris(DeviceModel.CMI_MODEL_EMX);
        // With statuses of 0 or 1, the sum is 0 only when each setter succeeded.
        Assert.Equal(0, cmirisLib.cmi_setGazeDetectionEnabled(h, 1) + cmirisLib.cmi_setLivenessDetectionEnabled(h, 1)
            + cmirisLib.cmi_setTargetIntensity(h, 160) + cmirisLib.cmi_setMaxXYMovement(h, 7) + cmirisLib.cmi_setMaxZMovement(h, 8)
            + cmirisLib.cmi_setLeftOffset(h, -3, 4) + cmirisLib.cmi_setRightOffset(h, 5, -6)
            + cmirisLib.cmi_setIndicatorBrightness(h, 1, 2, 3, 4) + cmirisLib.cmi_setWhiteBrightness(h, 250)
            + cmirisLib.cmi_setIndicatorEventEnabled(h, 0) + cmirisLib.cmi_setVoiceCueTimeInterval(h, 11, 22)
            + cmirisLib.cmi_setMaxFrameDiffInEitherEyeMode(h, 9) + cmirisLib.cmi_setFaceCaptureMode(h, 2)
            + cmirisLib.cmi_setMotorReturnToInitEnabled(h, 0) + cmirisLib.cmi_setInOutDepthOfField(h, 12, 13)
            + cmirisLib.cmi_setPSDEnabled(h, 1) + cmirisLib.cmi_setFacePreviewEnabled(h, 1));

        // The getters answer through out parameters; the byte outs widen to int in the array
        // below.
        Assert.Equal(0, cmirisLib.cmi_getGazeDetectionEnabled(h, out int gaze) + cmirisLib.cmi_getLivenessDetectionEnabled(h, out int liveness)
            + cmirisLib.cmi_getTargetIntensity(h, out byte intensity) + cmirisLib.cmi_getMaxXYMovement(h, out int xy)
            + cmirisLib.cmi_getMaxZMovement(h, out int z) + cmirisLib.cmi_getLeftOffset(h, out int lx, out int ly)
            + cmirisLib.cmi_getRightOffset(h, out int rx, out int ry)
            + cmirisLib.cmi_getIndicatorBrightness(h, out byte red, out byte green, out byte brightGreen, out byte blue)
            + cmirisLib.cmi_getWhiteBrightness(h, out byte white) + cmirisLib.cmi_getIndicatorEventEnabled(h, out int indicatorEvents)
            + cmirisLib.cmi_getVoiceCueTimeInterval(h, out int first, out int next)
            + cmirisLib.cmi_getMaxFrameDiffInEitherEyeMode(h, out int frameDiff) + cmirisLib.cmi_getFaceCaptureMode(h, out int faceMode)
            + cmirisLib.cmi_getMotorReturnToInitEnabled(h, out int motor) + cmirisLib.cmi_getInOutDepthOfField(h, out int inDof, out int outDof)
            + cmirisLib.cmi_getPSDEnabled(h, out int psd) + cmirisLib.cmi_getFacePreviewEnabled(h, out int facePreview)
            + cmirisLib.cmi_getOperatingRangeCenter(h, out int center) + cmirisLib.cmi_getDepthOfField(h, out int depth));

        // Values come back as they were set, in the order of the out parameters.
        Assert.Equal(new[] { 1, 1, 160, 7, 8, -3, 4, 5, -6, 1, 2, 3, 4, 250, 0, 11, 22, 9, 2, 0, 12, 13, 1, 1 },
            new[] { gaze, liveness, intensity, xy, z, lx, ly, rx, ry, red, green, brightGreen, blue, white, indicatorEvents, first, next, frameDiff, faceMode, motor, inDof, outDof, psd, facePreview });
        // No setter touches the operating range centre or the depth of field, so the test checks
        // only that both are positive.
        Assert.True(center > 0 && depth > 0);
    }

    [Fact]
    public void StatusSettersReturnOneAndKeepTheOldValueForWhatTheyRuleOut()
    {
        using var h = cmirisLib.cmi_createCMIris(DeviceModel.CMI_MODEL_EMX);
        // 40 is accepted (and 160 was accepted earlier), while 39 and 161 return 1 and leave 40 in
        // place.
        cmirisLib.cmi_setTargetIntensity(h, 40);
        Assert.Equal(1, cmirisLib.cmi_setTargetIntensity(h, 39));
        Assert.Equal(1, cmirisLib.cmi_setTargetIntensity(h, 161));
        cmirisLib.cmi_getTargetIntensity(h, out byte intensity);
        Assert.Equal(40, intensity);

        // Each on/off setter returns 1 for 2; motor return keeps its starting value, 1, as the
        // read shows.
        Func<CMI_HANDLE, int, int>[] flagSetters = { cmirisLib.cmi_setGazeDetectionEnabled, cmirisLib.cmi_setLivenessDetectionEnabled,
            cmirisLib.cmi_setIndicatorEventEnabled, cmirisLib.cmi_setMotorReturnToInitEnabled, cmirisLib.cmi_setPSDEnabled, cmirisLib.cmi_setFacePreviewEnabled };
        foreach (var set in flagSetters)
            Assert.Equal(1, set(h, 2));
        cmirisLib.cmi_getMotorReturnToInitEnabled(h, out int motor);
        Assert.Equal(1, motor);
    }
}
