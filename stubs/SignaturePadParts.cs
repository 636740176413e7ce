// Part of the stand-in for the signature pad and its vendor library (see SignaturePad.cs): the
// objects that the pad's side hands out through the ralleNix interfaces, and the values that an
// application can hand to the pad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Threading;
using ralleNix;

namespace Stubs
{
    public record UsbDevice(ushort idVendor, ushort idProduct, ushort bcdDevice, string fileName, string bulkFileName, string Serial) : IUsbDevice;

    public class UsbDevices : IUsbDevices
    {
        readonly List<IUsbDevice> devices;

        public UsbDevices(params IUsbDevice[] devices) => this.devices = new List<IUsbDevice>(devices);

        public int Count => devices.Count;
        public IUsbDevice this[object index] => devices[Convert.ToInt32(index)];
        public IEnumerator GetEnumerator() => devices.GetEnumerator();
    }

    public record PadInterface(IUsbDevice Device) : IInterface2;
    public record PadInformation(string ModelName, string FirmwareVersion) : IInformation;
    public record PadCapability(ushort TabletMaxX, ushort TabletMaxY, ushort TabletMaxPressure, ushort ScreenWidth, ushort ScreenHeight) : ICapability2;
    public record PadRectangle(ushort X, ushort Y, ushort Width, ushort Height) : Rectangle;
    public record PadInkThreshold(ushort OnPressure, ushort OffPressure) : inkThreshold;
    public record PadThicknessColor(byte Thickness, ushort Color) : handwritingThicknessColor;
    public record PadThicknessColor24(byte Thickness, uint Color) : HandwritingThicknessColor24;
    public record PadEncryptionCommand(encryptionCommandNumber Number, byte[] Parameters) : encryptionCommand;
    public record PadEncryptionStatus(symmetricKeyType SymmetricKeyType, asymmetricPaddingType AsymmetricPaddingType,
                                      asymmetricKeyType AsymmetricKeyType, StatusCodeRSA StatusCodeRSA) : IEncryptionStatus;
    public record Decrypted(byte[] Data) : IDecrypt;
    public record PadStatus(byte statusCode, byte lastResultCode, ushort statusWord) : IStatus;

    /// <summary>One pen sample, in whichever of the pen data forms a report carried.</summary>
    public class PenSample : IPenDataOption, IPenDataTimeCountSequenceEncrypted
    {
        public bool rdy { get; init; }
        public byte sw { get; init; }
        public ushort pressure { get; init; }
        public ushort x { get; init; }
        public ushort y { get; init; }
        public ushort option { get; init; }
        public ushort timeCount { get; init; }
        public ushort sequence { get; init; }
        public uint sessionId { get; init; }
    }

    public record EncryptedPenData(uint sessionId, IPenData penData1, IPenData penData2, ushort option1, ushort option2) : IPenDataEncryptedOption;

    /// <summary>A report that could not be read; getException throws why.</summary>
    public class ReportException : ITabletEventsException
    {
        public ReportException(Exception reason) => Reason = reason;
        public Exception Reason { get; }
        public void getException() => ExceptionDispatchInfo.Throw(Reason);
    }

    public class Report : IReport
    {
        readonly byte[] bytes;

        public Report(byte[] bytes) => this.bytes = (byte[])bytes.Clone();

        public byte[] data => (byte[])bytes.Clone();
    }

    /// <summary>
    /// The raw reports that the pad sent, oldest first. waitGetReportPredicate waits until a report
    /// comes or the predicate returns true, in which case it returns null; the predicate is asked
    /// when the wait starts and again on each notify and notifyAll.
    /// </summary>
    public class ReportQueue : IInterfaceQueue
    {
        readonly Queue<IReport> reports = new Queue<IReport>();

        public void Add(byte[] report)
        {
            lock (reports)
            {
                reports.Enqueue(new Report(report));
                Monitor.PulseAll(reports);
            }
        }

        public void clear()
        {
            lock (reports)
                reports.Clear();
        }

        public bool empty()
        {
            lock (reports)
                return reports.Count == 0;
        }

        public void notify()
        {
            lock (reports)
                Monitor.Pulse(reports);
        }

        public void notifyAll()
        {
            lock (reports)
                Monitor.PulseAll(reports);
        }

        public bool tryGetReport(out byte[] report)
        {
            lock (reports)
                report = reports.Count > 0 ? reports.Dequeue().data : null;
            return report != null;
        }

        public byte[] waitGetReportPredicate(IPredicate predicate)
        {
            lock (reports)
            {
                while (reports.Count == 0)
                {
                    if (predicate.predicate())
                        return null;
                    Monitor.Wait(reports);
                }
                return reports.Dequeue().data;
            }
        }
    }
}
