using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BIOPLUGINACTXLib;
using Stubs;
using Xunit;

public class BioPlugInTests
{
    static readonly byte[] Alice = Encoding.ASCII.GetBytes("alice left"), AliceRight = Encoding.ASCII.GetBytes("alice right"),
                           Bob = Encoding.ASCII.GetBytes("bob left");

    /// <summary>
    /// These two scanner ids are what GetScannerList and GetScannerID report in ListsScanners.
    /// </summary>
    readonly BioPlugInActXStandIn standIn = new BioPlugInActXStandIn("S1", "S2");
    /// <summary>
    /// The same object seen through the COM interface; tests call the control only through this
    /// field and use standIn only to place fingers and to build a second event provider.
    /// </summary>
    readonly BioPlugInActX control;
    /// <summary>
    /// Event names in firing order; Last reads the newest one.
    /// </summary>
    readonly List<string> events = new List<string>();

    public BioPlugInTests()
    {
        // Assigning to the interface type makes the subscriptions below use the
        // _DBioPlugInActXEvents_Event members of the coclass interface.
        control = standIn;
        // Set once, before any step, since many steps below fail on purpose.
        control.SuppressErrorMessages();
        // Each handler records only the event's name, so a test can compare a whole sequence, such
        // as OnScan followed by OnRegister for one enrolment.
        control.SendResult += () => events.Add("SendResult");
        control.OnVerify += () => events.Add("OnVerify");
        control.OnDelete += () => events.Add("OnDelete");
        control.OnChange += () => events.Add("OnChange");
        control.OnIdentify += () => events.Add("OnIdentify");
        control.OnRegister += () => events.Add("OnRegister");
        control.OnScannerStatus += () => events.Add("OnScannerStatus");
        control.OnScan += () => events.Add("OnScan");
        control.OnConfiguration += () => events.Add("OnConfiguration");
        control.OnCapture += () => events.Add("OnCapture");
        control.OnError += () => events.Add("OnError");
    }

    /// <summary>
    /// Throws on an empty list, so a test reads it only after a call that raises an event.
    /// </summary>
    string Last => events[^1];
    /// <summary>
    /// Casts the int from GetLastError to BioPlugInError so that assertions compare named codes.
    /// </summary>
    BioPlugInError Error => (BioPlugInError)control.GetLastError();

    /// <summary>
    /// Places the finger before registering because registration reads what is on the scanner; one
    /// print uses the single-print call, two use RegisterPrint, and any error code other than None
    /// fails the test.
    /// </summary>
    void Enrol(string id, byte[] left, byte[] right = null)
    {
        standIn.PlaceFinger(left, right);
        if (right == null)
            control.RegisterSinglePrint(id);
        else
            control.RegisterPrint(id);
        Assert.Equal(BioPlugInError.None, Error);
    }

    /// <summary>
    /// Runs a query and returns GetErrorDetails, where the control leaves the answer: True or False
    /// from IsRegistered, a count from RefreshCache, or an id from Identify.
    /// </summary>
    string Result(Action query)
    {
        query();
        return control.GetErrorDetails();
    }

    [Fact]
    public void EnrolsPrintsAndWaitsForAFinger()
    {
        // A two-finger enrolment raises exactly OnScan and then OnRegister.
        Enrol("alice", Alice, AliceRight);
        Assert.Equal(new[] { "OnScan", "OnRegister" }, events);
        Assert.Equal("True", Result(() => control.IsRegistered("alice")));

        // The U variant is called with no finger present: bob stays unregistered until a finger is
        // placed, and that placement completes the registration and raises OnRegister.
        control.RegisterSinglePrintShortU("bob");
        Assert.Equal("False", Result(() => control.IsRegistered("bob")));
        standIn.PlaceFinger(Bob);
        Assert.Equal("OnRegister", Last);
        Assert.Equal("True", Result(() => control.IsRegistered("bob")));

        // RegisterPrint with one placed finger gives NoFinger; a second registration of bob and an
        // empty id are refused with their own codes.
        standIn.PlaceFinger(Bob);
        control.RegisterPrint("carol");
        Assert.Equal(BioPlugInError.NoFinger, Error);
        standIn.PlaceFinger(Bob);
        control.RegisterSinglePrint("bob");
        Assert.Equal(BioPlugInError.AlreadyRegistered, Error);
        control.RegisterPrint("");
        Assert.Equal(BioPlugInError.EmptyId, Error);

        // CaptureRegisterFingerData takes no id, still raises OnRegister, and keeps the enrol
        // data, here 32 bytes for the right finger.
        standIn.PlaceFinger(Alice, AliceRight);
        control.CaptureRegisterFingerData();
        Assert.Equal("OnRegister", Last);
        Assert.Equal(32, ((byte[])control.GetRightEnrollData()).Length);
    }

    [Fact]
    public void UpdatesAPrint()
    {
        // UpdateSinglePrint replaces alice's print with Bob's bytes, so afterwards her own finger
        // gives NoMatch and Bob's verifies as alice.
        Enrol("alice", Alice);
        standIn.PlaceFinger(Bob);
        control.UpdateSinglePrint("alice");
        Assert.Equal("OnRegister", Last);
        standIn.PlaceFinger(Alice);
        control.VerifySinglePrint("alice");
        Assert.Equal(BioPlugInError.NoMatch, Error);
        standIn.PlaceFinger(Bob);
        control.VerifySinglePrint("alice");
        Assert.Equal("OnVerify", Last);

        standIn.PlaceFinger(Bob);
        // Updating an id that was never enrolled gives UnknownId.
        control.UpdatePrint("nobody");
        Assert.Equal(BioPlugInError.UnknownId, Error);
    }

    [Fact]
    public void VerifiesAgainstAnId()
    {
        Enrol("alice", Alice, AliceRight);
        standIn.PlaceFinger(Alice, AliceRight);
        control.VerifyPrint("alice");
        Assert.Equal(BioPlugInError.None, Error);
        Assert.Equal("OnVerify", Last);
        // A single finger verifies against either of the id's two enrolled prints, here the right
        // one.
        standIn.PlaceFinger(AliceRight);
        control.VerifySinglePrint("alice");
        Assert.Equal("OnVerify", Last);
        // One matching finger and one foreign finger give NoMatch, and the failure raises OnError.
        standIn.PlaceFinger(Alice, Bob);
        control.VerifyPrint("alice");
        Assert.Equal(BioPlugInError.NoMatch, Error);
        Assert.Equal("OnError", Last);

        // VerifyQuick gives UnknownId for alice until RefreshCache has run; RefreshCache answers
        // 1, the one enrolled id, and VerifyQuickU then matches.
        standIn.PlaceFinger(Alice);
        control.VerifyQuick("alice");
        Assert.Equal(BioPlugInError.UnknownId, Error);
        Assert.Equal("1", Result(() => control.RefreshCache()));
        standIn.PlaceFinger(Alice);
        control.VerifyQuickU("alice");
        Assert.Equal("OnVerify", Last);
    }

    [Fact]
    public void VerifiesDataHandedIn()
    {
        // Captures enrol data without registering an id; the objects returned for left and right
        // are passed back in below together with their lengths.
        standIn.PlaceFinger(Alice, AliceRight);
        control.CaptureRegisterFingerData();
        object left = control.GetLeftEnrollData(), right = control.GetRightEnrollData();
        standIn.PlaceFinger(Alice);
        // A capture for verification raises OnCapture, not OnVerify; its template is then read
        // with GetLeftCaptureData.
        control.CaptureVerifySingleShortFingerData();
        Assert.Equal("OnCapture", Last);
        object capture = control.GetLeftCaptureData();

        // Each data object is followed by its length in bytes; 32 is one finger's template length,
        // and null with 0 leaves that slot empty.
        control.VerifyTemplateData(left, 32, right, 32, capture, 32, null, 0);
        Assert.Equal("OnVerify", Last);
        // Alice's left capture checked against her right template alone gives NoMatch.
        control.VerifyTemplateData(right, 32, null, 0, capture, 32, null, 0);
        Assert.Equal(BioPlugInError.NoMatch, Error);
        // A stated length of 31 against 32-byte data gives BadData, not NoMatch.
        control.VerifyTemplateData(left, 31, right, 32, capture, 32, null, 0);
        Assert.Equal(BioPlugInError.BadData, Error);

        standIn.PlaceFinger(AliceRight);
        // VerifyEnrollData checks the finger on the scanner against the handed-in enrol data, so
        // AliceRight gives None and Bob gives NoMatch.
        control.VerifyEnrollData(left, 32, right, 32);
        Assert.Equal(BioPlugInError.None, Error);
        standIn.PlaceFinger(Bob);
        control.VerifyEnrollData(left, 32, right, 32);
        Assert.Equal(BioPlugInError.NoMatch, Error);

        standIn.PlaceFinger(Alice, AliceRight);
        // Two captured fingers give 64 bytes of finger data; VerifyFingerData accepts it with
        // length 64 and gives BadData for 32.
        control.CaptureFingerData();
        object data = control.GetFingerData();
        standIn.PlaceFinger(AliceRight);
        control.VerifyFingerData(data, 64);
        Assert.Equal("OnVerify", Last);
        standIn.PlaceFinger(AliceRight);
        control.VerifyFingerData(data, 32);
        Assert.Equal(BioPlugInError.BadData, Error);
    }

    [Fact]
    public void IdentifiesAmongEnrolledPrints()
    {
        // Each enrolment is kept under the location set just before it, which IdentifyQuick
        // filters on below: Bob is not found under north but is found under south.
        control.SetLocationID("north");
        Enrol("alice", Alice);
        control.SetLocationID("south");
        Enrol("bob", Bob);
        // The text that Identify returns when nothing matches.
        control.SetNoMatchFoundValue("nobody");
        Assert.Equal("nobody", Result(control.GetNoMatchFoundValue));

        standIn.PlaceFinger(Bob);
        Assert.Equal("bob", Result(control.Identify));
        Assert.Equal("OnIdentify", Last);
        // No match is not an error: Identify returns the no-match text and the code stays None.
        standIn.PlaceFinger(AliceRight);
        Assert.Equal("nobody", Result(control.Identify));
        Assert.Equal(BioPlugInError.None, Error);

        control.RefreshCache();
        standIn.PlaceFinger(Bob);
        Assert.Equal("nobody", Result(() => control.IdentifyQuick("north")));
        standIn.PlaceFinger(Bob);
        Assert.Equal("bob", Result(() => control.IdentifyQuick("south")));

        // While active, every placed finger is identified on its own and the id lands in
        // GetErrorDetails; after StopActiveIdentification a placed finger only raises OnScan.
        control.StartActiveIdentification("");
        standIn.PlaceFinger(Alice);
        Assert.Equal("alice", control.GetErrorDetails());
        standIn.PlaceFinger(Bob);
        Assert.Equal("bob", control.GetErrorDetails());
        control.StopActiveIdentification();
        events.Clear();
        standIn.PlaceFinger(Alice);
        Assert.Equal(new[] { "OnScan" }, events);

        standIn.PlaceFinger(Alice);
        control.CaptureFingerData();
        // One captured finger, passed in with length 32, is matched against the enrolled prints.
        Assert.Equal("alice", Result(() => control.IdentifyFingerData(control.GetFingerData(), 32)));
    }

    [Fact]
    public void ManagesRecords()
    {
        Enrol("alice", Alice);
        Enrol("bob", Bob);
        // A rename onto an existing id gives AlreadyRegistered; a rename to a free id raises
        // OnChange, and the old id then answers False and gives UnknownId for a further rename.
        control.ChangeID("bob", "alice");
        Assert.Equal(BioPlugInError.AlreadyRegistered, Error);
        control.ChangeID("bob", "robert");
        Assert.Equal("OnChange", Last);
        Assert.Equal("False", Result(() => control.IsRegistered("bob")));
        control.ChangeID("bob", "bobby");
        Assert.Equal(BioPlugInError.UnknownId, Error);

        // Deleting alice under a location that does not hold her gives UnknownId; without a
        // location, the delete succeeds.
        control.DeletePrint("alice", "elsewhere");
        Assert.Equal(BioPlugInError.UnknownId, Error);
        control.DeletePrint("alice");
        Assert.Equal("OnDelete", Last);
        Assert.Equal("False", Result(() => control.IsRegistered("alice")));
        // Only robert is left, so RefreshCache answers 1.
        Assert.Equal("1", Result(() => control.RefreshCache()));

        // With no finger placed, the registration stays pending; cancelling sets Cancelled, and a
        // finger placed afterwards registers nothing.
        control.RegisterSinglePrint("carol");
        control.CancelRegistrationRequest();
        Assert.Equal(BioPlugInError.Cancelled, Error);
        standIn.PlaceFinger(Alice);
        Assert.Equal("False", Result(() => control.IsRegistered("carol")));
    }

    [Fact]
    public void CapturesFingerDataAndSavesTheImage()
    {
        // Before any capture, GetFingerData returns null with NothingCaptured, and saving a bitmap
        // returns non-zero.
        Assert.Null(control.GetFingerData());
        Assert.Equal(BioPlugInError.NothingCaptured, Error);
        Assert.NotEqual(0, control.SaveAsBitmap(Path.GetTempFileName()));

        // The two finger types set here come back as strings from GetLeftFingerType and
        // GetRightFingerType.
        control.SetDefaultFinger(6, 1);
        standIn.PlaceFinger(Alice, AliceRight);
        control.CaptureFingerData();
        Assert.Equal("OnCapture", Last);
        // The 64 bytes are the left template followed by the right: the first 32 equal the left
        // capture data, and the last 32 in Base64 equal the right capture template, while the Safe
        // left and right finger data are the scanned bytes in Base64.
        var data = (byte[])control.GetFingerData();
        Assert.Equal(64, data.Length);
        Assert.Equal(Convert.ToBase64String(data), control.GetSafeFingerData());
        Assert.Equal(Convert.ToBase64String(data[32..]), control.GetSafeRightCaptureTemplate());
        Assert.Equal(data[..32], (byte[])control.GetLeftCaptureData());
        Assert.Equal(Alice, Convert.FromBase64String(control.GetSafeLeftFingerData()));
        Assert.Equal(AliceRight, Convert.FromBase64String(control.GetSafeRightFingerData()));
        Assert.Equal(("6", "1"), (control.GetLeftFingerType(), control.GetRightFingerType()));

        // SaveAsImage with 0 writes a bitmap that starts with BM and shares its first 38 bytes
        // with the Base64 image data; offset 38 holds the horizontal pixels per metre, 39370 for
        // 1000 dpi, since 1000 / 0.0254 ≈ 39370.
        string file = Path.GetTempFileName();
        Assert.Equal(0, control.SaveAsImage(file, 0, 1000));
        byte[] bmp = File.ReadAllBytes(file);
        Assert.Equal(Convert.FromBase64String(control.GetFingerprintImageData())[..38], bmp[..38]);
        Assert.Equal("BM", Encoding.ASCII.GetString(bmp, 0, 2));
        Assert.Equal(39370, BitConverter.ToInt32(bmp, 38));
        // A path that runs through a file cannot be written, and 9 is not accepted as the second
        // argument; both return non-zero.
        Assert.NotEqual(0, control.SaveAsBitmap(Path.Combine(file, "no", "such.bmp")));
        Assert.NotEqual(0, control.SaveAsImage(file, 9, 500));
    }

    [Fact]
    public void ListsScanners()
    {
        // The count and the list come back as text, and the list joins scanner ids with
        // semicolons.
        Assert.Equal("2", Result(control.GetScannerCount));
        Assert.Equal("S1;S2", Result(control.GetScannerList));
        Assert.Equal("S2", control.GetScannerID(1));
        // An index past the last scanner returns null and sets BadIndex.
        Assert.Null(control.GetScannerID(2));
        Assert.Equal(BioPlugInError.BadIndex, Error);
        // GetScannerStatus raises OnScannerStatus, and its text changes once a finger is placed.
        Assert.Equal("ready", Result(control.GetScannerStatus));
        Assert.Equal("OnScannerStatus", Last);
        standIn.PlaceFinger(Alice);
        Assert.Equal("finger on scanner", Result(control.GetScannerStatus));
    }

    [Fact]
    public void KeepsSettingsAndProcessesRequests()
    {
        // Server info reads back as host:port.
        control.SetServerInfo("fingerprints.local", 4100);
        Assert.Equal("fingerprints.local:4100", Result(control.GetServerInfo));
        control.SetLocationID("gate");
        Assert.Equal("gate", Result(control.GetLocationID));
        Assert.Equal("Standard;HighSecurity", Result(control.GetAvailableEngines));
        // An unknown engine name gives UnknownEngine and leaves the engine at Standard.
        control.SetEngineType("Unknown");
        Assert.Equal(BioPlugInError.UnknownEngine, Error);
        Assert.Equal("Standard", Result(control.GetEngineType));
        Enrol("alice", Alice);
        // Under HighSecurity, the finger that was enrolled under Standard no longer matches.
        control.SetEngineType("HighSecurity");
        standIn.PlaceFinger(Alice);
        control.VerifySinglePrint("alice");
        Assert.Equal(BioPlugInError.NoMatch, Error);

        events.Clear();
        // Together, these calls raise three OnConfiguration events; IsClientRunning is false until
        // RegisterControl has run.
        control.SetImageDisplayMode();
        control.RegisterCallBack("events");
        Assert.False(control.IsClientRunning());
        control.RegisterControl();
        Assert.True(control.IsClientInstalled() && control.IsClientRunning());
        Assert.Equal(new[] { "OnConfiguration", "OnConfiguration", "OnConfiguration" }, events);

        // A request names a control method and its argument; after DoProcess, bob is registered
        // from the finger placed between the two calls.
        control.ProcessRequest("RegisterSinglePrint", "bob");
        standIn.PlaceFinger(Bob);
        control.DoProcess();
        Assert.Equal("True", Result(() => control.IsRegistered("bob")));
        // ProcessRequest does not accept SetServerInfo, so DoProcess sets UnknownAction.
        control.ProcessRequest("SetServerInfo", "x");
        control.DoProcess();
        Assert.Equal(BioPlugInError.UnknownAction, Error);
    }

    [Fact]
    public void ReportsTheLastErrorUntilTheNextSuccess()
    {
        // A failure sets the code, names the id in the details and raises OnError; the next
        // successful call, even a plain setter, resets GetLastError to 0.
        standIn.PlaceFinger(Alice);
        control.VerifySinglePrint("nobody");
        Assert.Equal(BioPlugInError.UnknownId, Error);
        Assert.Contains("nobody", control.GetErrorDetails());
        Assert.Equal("OnError", Last);
        control.SetLocationID("gate");
        Assert.Equal(0, control.GetLastError());
    }

    [Fact]
    public void EventsReachHandlersThroughTheProviderUntilRemovedOrDisposed()
    {
        // An extra OnVerify handler besides the constructor's one, so the test can check that -=
        // detaches only this handler.
        int verified = 0;
        _DBioPlugInActXEvents_OnVerifyEventHandler handler = () => verified++;
        control.OnVerify += handler;
        Enrol("alice", Alice);
        standIn.PlaceFinger(Alice);
        control.VerifySinglePrint("alice");
        control.OnVerify -= handler;
        standIn.PlaceFinger(Alice);
        control.VerifySinglePrint("alice");
        Assert.Equal(1, verified);
        // The constructor's handler saw both verifies, while the removed handler saw only the
        // first.
        Assert.Equal(2, events.FindAll(e => e == "OnVerify").Count);

        var provider = new _DBioPlugInActXEvents_EventProvider(standIn);
        int deleted = 0;
        provider.OnDelete += () => deleted++;
        control.DeletePrint("alice");
        provider.Dispose();
        Enrol("alice", Alice);
        control.DeletePrint("alice");
        Assert.Equal(1, deleted);
    }
}
