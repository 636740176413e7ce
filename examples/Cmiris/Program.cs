// Drives the iris camera through cmirisLib, here against the native stand-in in stubs/.
using System;
using System.IO.MemoryMappedFiles;
using CmirisLibWrapper;

cmirisLib.cmi_getCMIrisVersion(out int major, out int minor, out int revision);
Console.WriteLine($"CMIris version {major}.{minor}.{revision}");

// Disposing the handle at the end of this block destroys the CMIris, so all calls stay inside it,
// even the device-event reads after closing.
using (CMI_HANDLE handle = cmirisLib.cmi_createCMIris(DeviceModel.CMI_MODEL_EMX))
{
    cmirisLib.cmi_openDevice(handle, new CMI_DEVICE_INFO { deviceModel = DeviceModel.CMI_MODEL_EMX });
    Console.WriteLine("device opened");

    cmirisLib.cmi_setWhichEye(handle, WhichEye.CMI_EYE_LEFT_EYE);
    cmirisLib.cmi_getWhichEye(handle, out int eye);
    Console.WriteLine($"which eye: {(WhichEye)eye}");
    try
    {
        // A negative margin is expected to be refused with an ArgumentException; the handler
        // prints its HResult as eight hex digits.
        cmirisLib.cmi_setIrisMargins(handle, -1, 0, 0, 0);
    }
    catch (ArgumentException e)
    {
        Console.WriteLine($"iris margin -1 refused: {e.GetType().Name} 0x{e.HResult:X8}");
    }

    int status = cmirisLib.cmi_setTargetIntensity(handle, 120);
    cmirisLib.cmi_getTargetIntensity(handle, out byte intensity);
    Console.WriteLine($"target intensity 120: status {status}, reads back {intensity}");
    // The message assumes 200 is refused. The returned status is therefore printed next to the
    // value read back, which should still be 120.
    status = cmirisLib.cmi_setTargetIntensity(handle, 200);
    cmirisLib.cmi_getTargetIntensity(handle, out intensity);
    Console.WriteLine($"target intensity 200: status {status}, still {intensity}");

    const int previewFrames = 3;
    int size = cmirisLib.cmi_getBufferSize(handle, previewFrames, 2);
    Console.WriteLine($"buffer size for {previewFrames} preview frames and 2 unselected images: {size}");

    using var map = MemoryMappedFile.CreateNew(null, size);
    using var view = map.CreateViewAccessor();
    cmirisLib.cmi_startCapture(handle, size, view.SafeMemoryMappedViewHandle);
    // The offsets assume 64 by 48 one-byte frames stored back to back, 3072 bytes each, so pixel
    // (5, 0) sits at 5, 3077 and 6149.
    Console.WriteLine($"capture started; pixel (5, 0) of each frame: {view.ReadByte(5)} {view.ReadByte(64 * 48 + 5)} {view.ReadByte(2 * 64 * 48 + 5)}");

    var ev = new CMI_EVENT();
    // Events are read with a wait of 100 until a call returns nonzero, which the next message
    // takes for a timeout; the same event object is refilled on each pass.
    while (cmirisLib.cmi_readEvent(handle, ev, 100) == 0)
        Console.WriteLine($"capture event {ev.event_id}");
    Console.WriteLine("no more capture events (timeout)");

    cmirisLib.cmi_forceCapture(handle);
    cmirisLib.cmi_readEvent(handle, ev, 0);
    Console.WriteLine($"forced capture, event {ev.event_id}");
    cmirisLib.cmi_releasePreviewBuffer(handle, view.SafeMemoryMappedViewHandle.DangerousGetHandle());
    cmirisLib.cmi_stopCapture(handle);
    cmirisLib.cmi_closeDevice(handle);

    var dm = new CMI_DM_EVENT();
    while (cmirisLib.cmi_readDMEvent(handle, dm, 0) == 0)
        Console.WriteLine($"device event {dm.event_id}");
    Console.WriteLine("device closed; disposing the handle destroys the CMIris");
}
