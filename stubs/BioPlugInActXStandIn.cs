// Stand-in for the ActiveX fingerprint control (BioPlugInActXClass), with its scanner and its
// server, none of which is here. It implements BioPlugInActX and, as the real control does,
// IConnectionPointContainer with one connection point for _DBioPlugInActXEvents; its events go
// through the provider that the ComEventInterface attribute of _DBioPlugInActXEvents_Event names.
//
// Its own surface: the scanner ids given to the constructor, and PlaceFinger, which puts a left and
// optionally a right finger on the scanner. Each capture takes the fingers off the scanner. A
// template is the HMAC-SHA256 of a finger's data keyed by the engine name; finger data handed in or
// out (GetFingerData, Get...EnrollData, Get...CaptureData) is a run of such 32-byte templates. The
// enrol and capture getters read the fingers captured last. Images are 24-bit BMP files of the left
// finger's data laid out as a square of grey pixels.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using System.Text;
using BIOPLUGINACTXLib;

namespace Stubs
{
    /// <summary>The codes that GetLastError returns; 0 after a success.</summary>
    public enum BioPlugInError : short
    {
        None, NoMatch, UnknownId, EmptyId, AlreadyRegistered, NoFinger, BadData, BadIndex,
        UnknownEngine, NothingCaptured, Cancelled, UnknownAction
    }

    public class BioPlugInActXStandIn : BioPlugInActX, IConnectionPointContainer, IConnectionPoint
    {
        const int TemplateSize = 32;
        static readonly string[] Engines = { "Standard", "HighSecurity" };

        record Print(List<byte[]> Templates, string Location);

        readonly string[] scanners;
        readonly Dictionary<int, _DBioPlugInActXEvents> sinks = new Dictionary<int, _DBioPlugInActXEvents>();
        int nextCookie;
        _DBioPlugInActXEvents_Event provider;

        Dictionary<string, Print> store = new Dictionary<string, Print>();
        Dictionary<string, Print> cache = new Dictionary<string, Print>();
        byte[] left, right, capturedLeft, capturedRight;
        short leftFingerId = 7, rightFingerId = 2, capturedLeftId, capturedRightId;
        string engine = Engines[0], server = "", locationId = "", noMatchValue = "";
        int port;
        bool suppressErrors, clientRunning;
        Action pendingRegistration;
        string activeLocation;
        string[] request;
        short lastError;
        string details = "";

        public BioPlugInActXStandIn(params string[] scannerIds)
        {
            scanners = scannerIds.Length > 0 ? scannerIds : new[] { "SCANNER-1" };
        }

        /// <summary>Puts fingers on the scanner; a waiting registration or an active identification takes them.</summary>
        public void PlaceFinger(byte[] leftFinger, byte[] rightFinger = null)
        {
            left = leftFinger;
            right = rightFinger;
            Fire(s => s.OnScan());
            var waiting = pendingRegistration;
            pendingRegistration = null;
            if (waiting != null)
                waiting();
            else if (activeLocation != null)
                IdentifyAmong(At(store, activeLocation));
        }

        // Outcomes: GetLastError and GetErrorDetails read what the last operation left.

        void Fire(Action<_DBioPlugInActXEvents> fire)
        {
            foreach (var sink in sinks.Values.ToList())
                fire(sink);
        }

        void Report(string result, Action<_DBioPlugInActXEvents> fire)
        {
            lastError = 0;
            details = result;
            Fire(fire);
        }

        void Succeed(Action<_DBioPlugInActXEvents> fire) => Report("", fire);
        void Ok() => Report("", s => { });
        void Configured() => Succeed(s => s.OnConfiguration());
        void Query(object result) => Report(result.ToString(), s => s.SendResult());

        void Fail(BioPlugInError error, string text)
        {
            lastError = (short)error;
            details = text;
            if (!suppressErrors)
                Console.Error.WriteLine("fingerprint control: " + text);
            Fire(s => s.OnError());
        }

        bool NoId(string id)
        {
            if (!string.IsNullOrEmpty(id))
                return false;
            Fail(BioPlugInError.EmptyId, "no ID given");
            return true;
        }

        // The scanner and the templates.

        byte[] Template(byte[] finger) => HMACSHA256.HashData(Encoding.UTF8.GetBytes(engine), finger);

        List<byte[]> CapturedTemplates() =>
            new[] { capturedLeft, capturedRight }.Where(f => f != null).Select(Template).ToList();

        List<byte[]> Scan(bool both)
        {
            if (left == null || both && right == null)
            {
                Fail(BioPlugInError.NoFinger, both ? "two fingers are needed on the scanner" : "no finger on the scanner");
                return null;
            }
            capturedLeft = left;
            capturedRight = both ? right : null;
            capturedLeftId = leftFingerId;
            capturedRightId = rightFingerId;
            left = right = null;
            return CapturedTemplates();
        }

        bool WaitForFinger(Action retry)
        {
            if (left != null)
                return false;
            pendingRegistration = retry;
            return true;
        }

        static bool Matches(List<byte[]> reference, List<byte[]> probe) =>
            probe.Count > 0 && probe.All(p => reference.Any(r => r.SequenceEqual(p)));

        static IEnumerable<KeyValuePair<string, Print>> At(Dictionary<string, Print> prints, object location) =>
            location is string place && place != "" ? prints.Where(p => p.Value.Location == place) : prints;

        List<byte[]> Templates(object data, short size)
        {
            var bytes = data as byte[] ?? Array.Empty<byte>();
            if (data != null && data is not byte[] || bytes.Length != size || size % TemplateSize != 0)
            {
                Fail(BioPlugInError.BadData, $"finger data of {bytes.Length} bytes does not fit size {size}");
                return null;
            }
            return bytes.Chunk(TemplateSize).ToList();
        }

        // Enrolment, verification and identification.

        void Enrol(string id, bool both, bool update)
        {
            if (NoId(id))
                return;
            if (store.ContainsKey(id) != update)
            {
                Fail(update ? BioPlugInError.UnknownId : BioPlugInError.AlreadyRegistered,
                     update ? $"ID {id} is not registered" : $"ID {id} is already registered");
                return;
            }
            if (WaitForFinger(() => Enrol(id, both, update)))
                return;
            var templates = Scan(both);
            if (templates == null)
                return;
            store[id] = new Print(templates, locationId);
            Succeed(s => s.OnRegister());
        }

        void CaptureEnrolData(bool both)
        {
            if (!WaitForFinger(() => CaptureEnrolData(both)) && Scan(both) != null)
                Succeed(s => s.OnRegister());
        }

        void Verify(string id, bool both, bool quick)
        {
            if (NoId(id))
                return;
            if (!(quick ? cache : store).TryGetValue(id, out var print))
            {
                Fail(BioPlugInError.UnknownId, $"ID {id} is not registered");
                return;
            }
            var templates = Scan(both);
            if (templates != null)
                Verified(print.Templates, templates);
        }

        void Verified(List<byte[]> reference, List<byte[]> probe)
        {
            if (Matches(reference, probe))
                Succeed(s => s.OnVerify());
            else
                Fail(BioPlugInError.NoMatch, "the finger does not match");
        }

        void VerifyAgainstScanner(List<byte[]> reference)
        {
            if (reference == null)
                return;
            var templates = Scan(right != null);
            if (templates != null)
                Verified(reference, templates);
        }

        void IdentifyAmong(IEnumerable<KeyValuePair<string, Print>> prints, List<byte[]> probe = null)
        {
            probe ??= Scan(right != null);
            if (probe != null)
                Report(prints.FirstOrDefault(p => Matches(p.Value.Templates, probe)).Key ?? noMatchValue, s => s.OnIdentify());
        }

        void Capture(bool both)
        {
            if (Scan(both) != null)
                Succeed(s => s.OnCapture());
        }

        public void RegisterPrint(string ID) => Enrol(ID, true, false);
        public void RegisterPrintShort(string ID) => RegisterPrint(ID);
        public void RegisterSinglePrint(string ID) => Enrol(ID, false, false);
        public void RegisterSinglePrintShort(string ID) => RegisterSinglePrint(ID);
        public void RegisterSinglePrintU(string ID) => RegisterSinglePrint(ID);
        public void RegisterSinglePrintShortU(string ID) => RegisterSinglePrint(ID);
        public void UpdatePrint(string ID) => Enrol(ID, true, true);
        public void UpdatePrintShort(string ID) => UpdatePrint(ID);
        public void UpdateSinglePrint(string ID) => Enrol(ID, false, true);
        public void UpdateSinglePrintShort(string ID) => UpdateSinglePrint(ID);
        public void UpdateSinglePrintU(string ID) => UpdateSinglePrint(ID);
        public void UpdateSinglePrintShortU(string ID) => UpdateSinglePrint(ID);
        public void CaptureRegisterFingerData(object Location) => CaptureEnrolData(true);
        public void CaptureRegisterShortFingerData(object Location) => CaptureRegisterFingerData(Location);
        public void CaptureRegisterSingleFingerData(object Location) => CaptureEnrolData(false);
        public void CaptureRegisterSingleShortFingerData(object Location) => CaptureRegisterSingleFingerData(Location);
        public void CaptureUpdateFingerData(object Location) => CaptureEnrolData(true);
        public void CaptureUpdateShortFingerData(object Location) => CaptureUpdateFingerData(Location);
        public void CaptureUpdateSingleFingerData(object Location) => CaptureEnrolData(false);
        public void CaptureUpdateSingleShortFingerData(object Location) => CaptureUpdateSingleFingerData(Location);

        public void VerifyPrint(string ID) => Verify(ID, true, false);
        public void VerifySinglePrint(string ID) => Verify(ID, false, false);
        public void VerifyQuick(string ID) => Verify(ID, false, true);
        public void VerifyQuickU(string ID) => VerifyQuick(ID);
        public void CaptureVerifyShortFingerData(object Location) => Capture(true);
        public void CaptureVerifySingleShortFingerData(object Location) => Capture(false);
        public void VerifyFingerData(object FingerData, short DataSize) => VerifyAgainstScanner(Templates(FingerData, DataSize));

        public void VerifyEnrollData(object leftEnrollData, short DataSize1, object rightEnrollData, short DataSize2)
        {
            List<byte[]> leftTemplates = Templates(leftEnrollData, DataSize1), rightTemplates = Templates(rightEnrollData, DataSize2);
            if (leftTemplates != null && rightTemplates != null)
                VerifyAgainstScanner(leftTemplates.Concat(rightTemplates).ToList());
        }

        public void VerifyTemplateData(object leftEnrollData, short DataSize1, object rightEnrollData, short DataSize2,
                                       object leftCaptureData, short DataSize3, object rightCaptureData, short DataSize4)
        {
            var parts = new[] { (leftEnrollData, DataSize1), (rightEnrollData, DataSize2), (leftCaptureData, DataSize3), (rightCaptureData, DataSize4) }
                .Select(p => Templates(p.Item1, p.Item2)).ToList();
            if (parts.All(p => p != null))
                Verified(parts[0].Concat(parts[1]).ToList(), parts[2].Concat(parts[3]).ToList());
        }

        public void Identify() => IdentifyAmong(store);
        public void IdentifyQuick(string Location) => IdentifyAmong(At(cache, Location));

        public void IdentifyFingerData(object FingerData, short DataSize)
        {
            var probe = Templates(FingerData, DataSize);
            if (probe != null)
                IdentifyAmong(store, probe);
        }

        public void StartActiveIdentification(string Location)
        {
            activeLocation = Location ?? "";
            Ok();
        }

        public void StopActiveIdentification()
        {
            activeLocation = null;
            Ok();
        }

        // Records.

        public void DeletePrint(string ID, object Location)
        {
            if (NoId(ID))
                return;
            if (!At(store, Location).Any(p => p.Key == ID))
            {
                Fail(BioPlugInError.UnknownId, $"ID {ID} is not registered here");
                return;
            }
            store.Remove(ID);
            Succeed(s => s.OnDelete());
        }

        public void ChangeID(string Old_ID, string New_ID)
        {
            if (NoId(Old_ID) || NoId(New_ID))
                return;
            if (!store.Remove(Old_ID, out var print))
                Fail(BioPlugInError.UnknownId, $"ID {Old_ID} is not registered");
            else if (!store.TryAdd(New_ID, print))
            {
                store[Old_ID] = print;
                Fail(BioPlugInError.AlreadyRegistered, $"ID {New_ID} is already registered");
            }
            else
                Succeed(s => s.OnChange());
        }

        public void IsRegistered(string ID) => Query(store.ContainsKey(ID ?? ""));

        public void RefreshCache(object Location)
        {
            cache = At(store, Location).ToDictionary(p => p.Key, p => p.Value);
            Query(cache.Count);
        }

        public void CancelRegistrationRequest()
        {
            if (pendingRegistration == null)
                return;
            pendingRegistration = null;
            Fail(BioPlugInError.Cancelled, "the registration was cancelled");
        }

        // Captured data.

        public void CaptureFingerData(object Location) => Capture(right != null);

        byte[] Captured(bool rightFinger)
        {
            var finger = rightFinger ? capturedRight : capturedLeft;
            if (finger == null)
                Fail(BioPlugInError.NothingCaptured, $"no {(rightFinger ? "right" : "left")} finger was captured");
            return finger;
        }

        byte[] CapturedTemplate(bool rightFinger) => Captured(rightFinger) is byte[] finger ? Template(finger) : null;

        static string Safe(byte[] data) => data == null ? null : Convert.ToBase64String(data);

        public object GetFingerData() => Captured(false) == null ? null : CapturedTemplates().SelectMany(t => t).ToArray();
        public string GetSafeFingerData() => Safe((byte[])GetFingerData());
        public string GetSafeLeftFingerData() => Safe(Captured(false));
        public string GetSafeRightFingerData() => Safe(Captured(true));
        public string GetSafeLeftCaptureTemplate() => Safe(CapturedTemplate(false));
        public string GetSafeRightCaptureTemplate() => Safe(CapturedTemplate(true));
        public object GetLeftEnrollData() => CapturedTemplate(false);
        public object GetRightEnrollData() => CapturedTemplate(true);
        public object GetLeftCaptureData() => CapturedTemplate(false);
        public object GetRightCaptureData() => CapturedTemplate(true);
        public string GetLeftFingerType() => Captured(false) == null ? null : capturedLeftId.ToString();
        public string GetRightFingerType() => Captured(true) == null ? null : capturedRightId.ToString();

        static byte[] Bitmap(byte[] finger, short dpi)
        {
            int side = Math.Max(1, (int)Math.Ceiling(Math.Sqrt(finger.Length))), stride = (side * 3 + 3) & ~3;
            int pixelsPerMetre = (int)Math.Round(dpi / 0.0254);
            var bmp = new byte[54 + stride * side];
            var w = new BinaryWriter(new MemoryStream(bmp));
            w.Write("BM"u8.ToArray());
            w.Write(bmp.Length); w.Write(0); w.Write(54);
            w.Write(40); w.Write(side); w.Write(side); w.Write((short)1); w.Write((short)24);
            w.Write(0); w.Write(stride * side); w.Write(pixelsPerMetre); w.Write(pixelsPerMetre); w.Write(0); w.Write(0);
            for (int i = 0; i < side * side; i++)
                bmp.AsSpan(54 + i / side * stride + i % side * 3, 3).Fill(finger.Length == 0 ? (byte)0 : finger[i % finger.Length]);
            return bmp;
        }

        public string GetFingerprintImageData() => Safe(Captured(false) is byte[] finger ? Bitmap(finger, 500) : null);

        public short SaveAsBitmap(string FileName) => SaveAsImage(FileName, 0, 500);

        /// <summary>Format 0 is BMP, the one format of the stand-in; Resolution is in dots per inch.</summary>
        public short SaveAsImage(string FileName, short FileFormatNo, short Resolution)
        {
            var finger = Captured(false);
            if (finger == null)
                return lastError;
            if (FileFormatNo != 0)
            {
                Fail(BioPlugInError.BadData, $"unknown image format {FileFormatNo}");
                return lastError;
            }
            try
            {
                File.WriteAllBytes(FileName, Bitmap(finger, Resolution));
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException)
            {
                Fail(BioPlugInError.BadData, $"cannot write {FileName}: {e.Message}");
                return lastError;
            }
            Ok();
            return 0;
        }

        // Scanners.

        public void GetScannerStatus() => Report(left == null ? "ready" : "finger on scanner", s => s.OnScannerStatus());
        public void GetScannerCount() => Query(scanners.Length);
        public void GetScannerList() => Query(string.Join(";", scanners));

        public string GetScannerID(short index)
        {
            if (index < 0 || index >= scanners.Length)
            {
                Fail(BioPlugInError.BadIndex, $"no scanner at index {index}");
                return null;
            }
            Ok();
            return scanners[index];
        }

        // Settings.

        public void SetServerInfo(string name, int port)
        {
            server = name;
            this.port = port;
            Configured();
        }

        public void GetServerInfo() => Query($"{server}:{port}");

        public void SetLocationID(string ID)
        {
            locationId = ID ?? "";
            Configured();
        }

        public void GetLocationID() => Query(locationId);

        public void SetEngineType(string Engine_Name)
        {
            if (!Engines.Contains(Engine_Name))
            {
                Fail(BioPlugInError.UnknownEngine, $"unknown engine {Engine_Name}");
                return;
            }
            engine = Engine_Name;
            Configured();
        }

        public void GetEngineType() => Query(engine);
        public void GetAvailableEngines() => Query(string.Join(";", Engines));

        public void SetNoMatchFoundValue(string Value)
        {
            noMatchValue = Value ?? "";
            Configured();
        }

        public void GetNoMatchFoundValue() => Query(noMatchValue);

        public void SetDefaultFinger(short LeftFingerID, short RightFingerID)
        {
            leftFingerId = LeftFingerID;
            rightFingerId = RightFingerID;
            Configured();
        }

        /// <summary>The stand-in has no screen to show images on, nor another way to call back than its events.</summary>
        public void SetImageDisplayMode() => Configured();
        public void RegisterCallBack(string mechanism) => Configured();

        /// <summary>Error messages go to standard error until this is called.</summary>
        public void SuppressErrorMessages()
        {
            suppressErrors = true;
            Configured();
        }

        public void RegisterControl()
        {
            clientRunning = true;
            Configured();
        }

        public bool IsClientInstalled() => true;
        public bool IsClientRunning() => clientRunning;

        public void ProcessRequest(string action, string ID)
        {
            request = new[] { action, ID };
            Ok();
        }

        /// <summary>Runs the operation that ProcessRequest named last: any member that takes an ID and nothing else required.</summary>
        public void DoProcess()
        {
            var method = request == null ? null : typeof(_DBioPlugInActX).GetMethod(request[0]);
            var parameters = method?.GetParameters();
            if (parameters == null || parameters.Length == 0 || parameters[0].ParameterType != typeof(string) || !parameters.Skip(1).All(p => p.IsOptional))
            {
                Fail(BioPlugInError.UnknownAction, $"no operation {request?[0]} to process");
                return;
            }
            method.Invoke(this, parameters.Select((p, i) => i == 0 ? request[1] : Type.Missing).ToArray());
        }

        public short GetLastError() => lastError;
        public string GetErrorDetails() => details;

        // Events: handed on to the provider that the ComEventInterface attribute names, as the
        // runtime does for the real control.

        _DBioPlugInActXEvents_Event Events => provider ??= (_DBioPlugInActXEvents_Event)Activator.CreateInstance(
            typeof(_DBioPlugInActXEvents_Event).GetCustomAttribute<ComEventInterfaceAttribute>().EventProvider, this);

        public event _DBioPlugInActXEvents_SendResultEventHandler SendResult { add => Events.SendResult += value; remove => Events.SendResult -= value; }
        public event _DBioPlugInActXEvents_OnVerifyEventHandler OnVerify { add => Events.OnVerify += value; remove => Events.OnVerify -= value; }
        public event _DBioPlugInActXEvents_OnDeleteEventHandler OnDelete { add => Events.OnDelete += value; remove => Events.OnDelete -= value; }
        public event _DBioPlugInActXEvents_OnChangeEventHandler OnChange { add => Events.OnChange += value; remove => Events.OnChange -= value; }
        public event _DBioPlugInActXEvents_OnIdentifyEventHandler OnIdentify { add => Events.OnIdentify += value; remove => Events.OnIdentify -= value; }
        public event _DBioPlugInActXEvents_OnRegisterEventHandler OnRegister { add => Events.OnRegister += value; remove => Events.OnRegister -= value; }
        public event _DBioPlugInActXEvents_OnScannerStatusEventHandler OnScannerStatus { add => Events.OnScannerStatus += value; remove => Events.OnScannerStatus -= value; }
        public event _DBioPlugInActXEvents_OnScanEventHandler OnScan { add => Events.OnScan += value; remove => Events.OnScan -= value; }
        public event _DBioPlugInActXEvents_OnConfigurationEventHandler OnConfiguration { add => Events.OnConfiguration += value; remove => Events.OnConfiguration -= value; }
        public event _DBioPlugInActXEvents_OnCaptureEventHandler OnCapture { add => Events.OnCapture += value; remove => Events.OnCapture -= value; }
        public event _DBioPlugInActXEvents_OnErrorEventHandler OnError { add => Events.OnError += value; remove => Events.OnError -= value; }

        // The one connection point, for _DBioPlugInActXEvents.

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ppCP = riid == typeof(_DBioPlugInActXEvents).GUID ? this : null;
            if (ppCP == null)
                throw new COMException("no connection point for that interface", unchecked((int)0x80040200));
        }

        /// <summary>
        /// Throws NotSupportedException here, while a COM connection point container hands back an
        /// enumerator over its connection points.
        /// </summary>
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotSupportedException();
        public void GetConnectionInterface(out Guid pIID) => pIID = typeof(_DBioPlugInActXEvents).GUID;
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = this;

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            // The cast throws InvalidCastException for a sink without _DBioPlugInActXEvents, where
            // a COM connection point instead fails Advise with CONNECT_E_CANNOTCONNECT.
            sinks.Add(pdwCookie = ++nextCookie, (_DBioPlugInActXEvents)pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!sinks.Remove(dwCookie))
                throw new COMException("no such connection", unchecked((int)0x80040200));
        }

        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotSupportedException();
    }
}
